namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	/// <summary>
	///     Clase que representa un registro de la tabla mandrillSenders
	/// </summary>
	public class mandrillSenders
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
		///     Dirección de correo electrónico
		/// </summary>
		public string direccion { get; set; }

		/// <summary>
		///     Nombre del remitente
		/// </summary>
		public string nombre { get; set; }

		public string DisplayText
		{
			get { return String.Format("{0}<{1}>", string.IsNullOrEmpty(nombre) ? String.Empty : String.Format("{0} ", nombre), direccion); }
		}

		#endregion
	}
}
