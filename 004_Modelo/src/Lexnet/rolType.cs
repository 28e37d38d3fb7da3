/*
 * Role row; dn and entityDn are numeric longs, not strings.
 */
namespace Modelo.Lexnet
{
	public class rolType
	{
		public int idRol { get; set; }
		public string descripcion { get; set; }
		public long dn { get; set; }
		public long entityDn { get; set; }
	}
}
