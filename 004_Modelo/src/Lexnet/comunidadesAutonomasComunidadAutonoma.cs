/*
 * Code and name pair for one community, with no behaviour.
 */
namespace Modelo.Lexnet
{
	public class comunidadesAutonomasComunidadAutonoma
	{
		public string codigo { get; set; }
		public string denominacion { get; set; }
	}
}
