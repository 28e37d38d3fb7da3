namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	/// <summary>
	///     Clase que representa un registro de la tabla mandrillBlacklist
	/// </summary>
	public class mandrillBlacklist
	{
		#region Propiedades

		/// <summary>
		///     Identificador interno
		/// </summary>
		public int id { get; set; }

		/// <summary>
		///     Código de operación del negocio al que pertenece el registro
		/// </summary>
		public int CodOpe { get; set; }

		/// <summary>
		///     Correo electrónico en lista negra
		/// </summary>
		public string email { get; set; }

		/// <summary>
		///     Correo electrónico remitente de las estadísticas
		/// </summary>
		public string remitente { get; set; }

		/// <summary>
		///     Motivo por el que se añade el destinatario a la lista negra
		/// </summary>
		public motivoBlacklist motivo { get; set; }

		/// <summary>
		///     Fecha límite para mantener las estadísticas en la lista negra
		/// </summary>
		public DateTime? caducidad { get; set; }

		#endregion
	}
}
