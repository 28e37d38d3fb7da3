/*
 * Procedure type row: code, text and a leyAntigua flag, false by default.
 */
namespace Modelo.Lexnet.Entidades
{
	public class LexnetTipoProcedimiento
	{
		public string codigo { get; set; }
		public string texto { get; set; }
		public bool leyAntigua { get; set; }
	}
}
