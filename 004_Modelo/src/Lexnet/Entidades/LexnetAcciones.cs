/*
 * Stores an action id and a description that the setter cuts to its first 255 characters.
 */
namespace Modelo.Lexnet.Entidades
{
	public class LexnetAcciones
	{
		public long idAccion;
		string _desAccion;
		public string desAccion { get { return _desAccion; } set { _desAccion = string.IsNullOrEmpty(value) ? value : value.Length > 255 ? value.Substring(0, 255) : value; } }
	}
}
