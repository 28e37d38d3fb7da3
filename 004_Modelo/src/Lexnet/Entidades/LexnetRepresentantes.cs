/*
 * Plain link row: an integer id, idLexnetIntervinientes and the dnLexnetSujetos string.
 */
namespace Modelo.Lexnet.Entidades
{
	public class LexnetRepresentantes
	{
		public int id { get; set; }
		public int idLexnetIntervinientes { get; set; }
		public string dnLexnetSujetos { get; set; }
	}
}
