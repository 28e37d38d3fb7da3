/*
 * Five independent boolean flags, a to e, all false by default.
 */
namespace Modelo.Lexnet.Entidades
{
	public class Articulo883
	{
		public bool a { get; set; }
		public bool b { get; set; }
		public bool c { get; set; }
		public bool d { get; set; }
		public bool e { get; set; }
	}
}
