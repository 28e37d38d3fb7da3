/*
 * Holds a folder node with an optional parent; stringPendientes shows the name plus the pending
 * count in parentheses only when that count is non-zero, e.g. nombre followed by " (3)".
 */
namespace Modelo.Lexnet.Entidades
{
	public class LexnetCarpeta
	{
		public int id { get; set; }
		public int? idPadre { get; set; }
		public string nombre { get; set; }
		public int iCodUsu { get; set; }
		public int posicion { get; set; }
		public int tipo { get; set; }
		public int pendientes { get; set; }
		public string stringPendientes { get { return this.nombre + (this.pendientes != 0 ? $" ({this.pendientes})" : ""); } }
	}
}
