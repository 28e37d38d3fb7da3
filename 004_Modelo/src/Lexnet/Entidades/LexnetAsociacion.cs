/*
 * Plain data holder linking an idLexnet to user, origen, dcto, ano, fechaseg and lineaseg values,
 * plus an optional expediente.
 */
using System;

namespace Modelo.Lexnet.Entidades
{
	public class LexnetAsociacion
	{
		public int id { get; set; }
		public long idLexnet { get; set; }
		public int? usuario { get; set; }
        public int? origen { get; set; }
		public int dcto { get; set; }
		public int ano { get; set; }
		public DateTime fechaseg { get; set; }
		public int lineaseg { get; set; }
        public int? expediente { get; set; }
	}
}
