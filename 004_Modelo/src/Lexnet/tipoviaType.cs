/*
 * Street type code and description pair, with no behaviour.
 */
namespace Modelo.Lexnet
{
	public class tipoviaType
	{
		public string codigo { get; set; }
		public string descripcion { get; set; }
	}
}
