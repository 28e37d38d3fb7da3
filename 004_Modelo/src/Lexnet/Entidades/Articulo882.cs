/*
 * Nine independent boolean flags, a to i, all false on a new instance.
 */
namespace Modelo.Lexnet.Entidades
{
	public class Articulo882
	{
		public bool a { get; set; }
		public bool b { get; set; }
		public bool c { get; set; }
		public bool d { get; set; }
		public bool e { get; set; }
		public bool f { get; set; }
		public bool g { get; set; }
		public bool h { get; set; }
		public bool i { get; set; }
	}
}
