namespace Modelo.Entidades
{
	/// <summary>
	///     Clase que representa un registro de la tabla mandrillEnvio
	/// </summary>
	public class mandrillEnvio
	{
		#region Propiedades

		/// <summary>
		///     Identificador interno
		/// </summary>
		public int id { get; set; }

		/// <summary>
		///     Asunto del envío
		/// </summary>
		public string asunto { get; set; }

		/// <summary>
		///     Código HTML del envío
		/// </summary>
		public string html { get; set; }

		/// <summary>
		///     Cuerpo de texto plano del envío
		/// </summary>
		public string texto { get; set; }

		/// <summary>
		///     Id de la campaña asociada
		/// </summary>
		public int idMandrillCampana { get; set; }

		/// <summary>
		///     Id de la plantilla asociada (para obtener las opciones de Mailer adicionales)
		/// </summary>
		public int? idMailplantillasemailer { get; set; }

		/// <summary>
		///     ID sender: idmandrillsenders
		/// </summary>
		public int? idMandrillSenders { get; set; }

		#endregion
	}
}
