namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	/// <summary>
	///     Clase que representa un registro de la tabla mandrillCampana
	/// </summary>
	public class mandrillCampana
	{
		#region Propiedades

		/// <summary>
		///     Identificador interno
		/// </summary>
		public int id { get; set; }

		/// <summary>
		///     Estado de envío de la campaña
		/// </summary>
		public estadoCampaña estado { get; set; }

		/// <summary>
		///     Código del negocio
		/// </summary>
		public int CodOpe { get; set; }

		/// <summary>
		///     Fecha y hora de creación de la campaña
		/// </summary>
		public DateTime fechaCreacion { get; set; }

		/// <summary>
		///     Fecha y hora en las que se realizó el envío de la campaña
		/// </summary>
		public DateTime? fechaEnvio { get; set; }

		/// <summary>
		///     Nombre de la campaña
		/// </summary>
		public string nombre { get; set; }

		/// <summary>
		///     Número de empresa a la que pertenece: numconta
		/// </summary>
		public int numEmpresa { get; set; }

		/// <summary>
		///     Error producido: descripcion o QUEJA_PROTECCION_DATOS
		/// </summary>
		public string error { get; set; }

		/// <summary>
		///     Tipo de base de datos: 1 Clientes, 2 Proveedores, 3 Colaboradores
		/// </summary>
		public int? tipobd { get; set; }

		/// <summary>
		///     Id del grupo de consulta: mailgrupo
		/// </summary>
		public int? idGrupoconsulta { get; set; }

		#endregion
	}
}
