/*
 * Plain data holder for a send id, a block size, MIME content as a string and a token.
 */
namespace Modelo.Lexnet.Entidades
{
	public class LexnetDetalleEnvio
	{
		public string idEnvio { get; set; }
		public int tamBloque { get; set; }
		public string bytesMIME { get; set; }
		public string token { get; set; }
	}
}
