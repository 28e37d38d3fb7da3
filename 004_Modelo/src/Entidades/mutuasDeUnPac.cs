/*
 * Plain record with no logic that pairs icodpaciente with icodmutua under its own id, with six
 * free text estado fields.
 */
namespace Modelo.Entidades
{
	public class mutuasDeUnPac
	{
		public int id { get; set; }
		public int icodpaciente { get; set; }
		public int icodmutua { get; set; }
		public string estado1 { get; set; }
		public string estado2 { get; set; }
		public string estado3 { get; set; }
		public string estado4 { get; set; }
		public string estado5 { get; set; }
		public string estado6 { get; set; }
	}
}
