/*
 * Plain data for one subject, plus a formatter for its name.
 */
using System.Linq;
namespace Modelo.Lexnet.Entidades
{
	public class LexnetSujetos
	{
		public string dn { get; set; }
		public string nombre { get; set; }
		public short? tipoSujeto { get; set; }
		public bool? esDestino { get; set; }
		public string apellido1 { get; set; }
		public string apellido2 { get; set; }
		public string email { get; set; }
		public string codigoColegiado { get; set; }
		public string nif { get; set; }
		public string codigo { get; set; }
		public string subtipo { get; set; }
		public string partidoJudicial { get; set; }
		public string numeroOrgano { get; set; }
		public string dnColectivo { get; set; }
		public short activo { get; set; }
		public string codigoConsejo { get; set; }
		public string comunidad { get; set; }
		public string provincia { get; set; }

		/// <summary>
		/// Nombre del sujeto con sus apellidos, si los tiene.
		/// </summary>
		public string ToString(PropiedadesLexnet propiedades)
		{
			// Skips null or empty parts and joins the rest with single spaces: nombre "A", no
			// apellido1 and apellido2 "C" give "A C", and all parts empty give an empty string.
			// This is an overload, so object.ToString is unchanged.
			return string.Join(" ", new[] { nombre, apellido1, apellido2 }.Where(x => !string.IsNullOrEmpty(x)));
		}
	}
}
