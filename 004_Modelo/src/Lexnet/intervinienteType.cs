/*
 * Data of one party: role, identity, birth data and address. A new instance has fechanacimiento at
 * DateTime.MinValue and fechanacimientoSpecified false, and the two properties are set
 * independently. Nested country and address objects stay null until assigned.
 */
using System;

namespace Modelo.Lexnet
{
	public class intervinienteType
	{
		public string tipoPersona { get; set; }
		public string tipoDocumento { get; set; }
		public string idTipoDocumento { get; set; }
		public string idFuncion { get; set; }
		public string nombreFuncion { get; set; }
		public string nombre { get; set; }
		public string apellido1 { get; set; }
		public string apellido2 { get; set; }
		public string razonSocial { get; set; }
		public string sexo { get; set; }
		public DateTime fechanacimiento { get; set; }
		public bool fechanacimientoSpecified { get; set; }
		public string lugarnacimiento { get; set; }
		public paisType paisnacimiento { get; set; }
		public paisType nacionalidad { get; set; }
		public string nombrepadre { get; set; }
		public string nombremadre { get; set; }
		public domicilioType domicilio { get; set; }
		public string infoComplementaria { get; set; }
	}
}
