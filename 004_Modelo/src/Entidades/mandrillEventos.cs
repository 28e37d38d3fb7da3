namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	/// <summary>
	///     Clase que representa un registro de la tabla mandrillEventos
	/// </summary>
	public class mandrillEventos
	{
		#region Propiedades

		/// <summary>
		///     Identificador interno
		/// </summary>
		public int id { get; set; }

		/// <summary>
		///     Id del envío asociado
		/// </summary>
		public int idMandrillDestinatarios { get; set; }

		/// <summary>
		///     Tipo de evento
		/// </summary>
		public tipoEvento tipo { get; set; }

		/// <summary>
		///     Fecha y hora que se produce el evento
		/// </summary>
		public DateTime? fecha { get; set; }

		/// <summary>
		///     Url del evento
		/// </summary>
		public string url { get; set; }

		/// <summary>
		///     Ip origen del evento
		/// </summary>
		public string ip { get; set; }

		/// <summary>
		///     Data de user_agent
		/// </summary>
		public string user_agent { get; set; }

		/// <summary>
		///     Data de location
		/// </summary>
		public string location { get; set; }

		#endregion
	}
}
