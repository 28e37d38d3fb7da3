/*
 * codigoComunidad holds the community code, as TablasLexnet.ListaProvincias fills it in.
 */
namespace Modelo.Lexnet
{
	public class provinciasProvincia
	{
		public string codigo { get; set; }
		public string denominacion { get; set; }
		public string codigoComunidad { get; set; }
	}
}
