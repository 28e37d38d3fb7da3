/*
 * Public-field record of one action on a message: its ids, the action date, dnOrigen and
 * dnDestino.
 */
using System;

namespace Modelo.Lexnet.Entidades
{
	public class LexnetHistoricoMensajes
	{
		public long id;
		public long idLexnet;
		public long idAccion;
		public DateTime fechaAccion;
		public string dnOrigen;
		public string dnDestino;
	}
}
