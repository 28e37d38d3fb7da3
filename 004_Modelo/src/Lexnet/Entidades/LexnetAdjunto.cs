/*
 * Plain data holder for one attachment linked to idLexnet, with its name, path, description, type,
 * subtype, an optional esPrincipal flag and its raw bytes in contenido.
 */
using System.Security.Cryptography;
using static Modelo.Conversores.ExtensionMethods;

namespace Modelo.Lexnet.Entidades
{
	public class LexnetAdjunto
	{
		public int idAdjunto { get; set; }
		public long idLexnet { get; set; }
		public string nombreAdjunto { get; set; }
		public short? esPrincipal { get; set; }
		public string ruta { get; set; }
		public string descripcion { get; set; }
		public string tipo { get; set; }
		public string subtipo { get; set; }
        public byte[] contenido { get; set; }
	}
}
