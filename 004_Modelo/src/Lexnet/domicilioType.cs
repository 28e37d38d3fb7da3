/*
 * Address parts held as strings, with street type and country as nested objects that stay null
 * until set; province, town and postcode are held as codes.
 */
namespace Modelo.Lexnet
{
	public class domicilioType
	{
		public tipoviaType tipovia { get; set; }
		public string nombrevia { get; set; }
		public string numerovia { get; set; }
		public string bloque { get; set; }
		public string escalera { get; set; }
		public string piso { get; set; }
		public string letra { get; set; }
		public paisType pais { get; set; }
		public string codigoprovincia { get; set; }
		public string codigoPoblacion { get; set; }
		public string codigoPostal { get; set; }
		public string direccionExtrangero { get; set; }
	}
}
