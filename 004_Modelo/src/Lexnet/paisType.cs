/*
 * Country code and description pair, with no behaviour of its own.
 */
namespace Modelo.Lexnet
{
	public class paisType
	{
		public string codigo { get; set; }
		public string descripcion { get; set; }
	}
}
