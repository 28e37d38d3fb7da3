/*
 * Property bag with no logic for one record: id, numhabitacion, numplanta, tipohabitacion and
 * notes, then fourteen generic text fields (campo1 to campo14) and seven nullable dates (fecha1 to
 * fecha7).
 */
namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	/// <summary>
	///     Clase habitaciones
	/// </summary>
	public class habitaciones
	{
		#region Propiedades publicas

		public int id { get; set; }
		/// <summary>
		/// Room and floor numbers are held as strings, not numbers, so values keep any leading
		/// zeros or letters exactly as stored.
		/// </summary>
		public string numhabitacion { get; set; }
		public string numplanta { get; set; }
		public string tipohabitacion { get; set; }
		public string notas { get; set; }
		public string campo1 { get; set; }
		public string campo2 { get; set; }
		public string campo3 { get; set; }
		public string campo4 { get; set; }
		public string campo5 { get; set; }
		public string campo6 { get; set; }
		public string campo7 { get; set; }
		public string campo8 { get; set; }
		public string campo9 { get; set; }
		public string campo10 { get; set; }
		public string campo11 { get; set; }
		public string campo12 { get; set; }
		public string campo13 { get; set; }
		public string campo14 { get; set; }
		public DateTime? fecha1 { get; set; }
		public DateTime? fecha2 { get; set; }
		public DateTime? fecha3 { get; set; }
		public DateTime? fecha4 { get; set; }
		public DateTime? fecha5 { get; set; }
		public DateTime? fecha6 { get; set; }
		public DateTime? fecha7 { get; set; }

		#endregion
	}
}
