/*
 * Serializable set of search values with no logic. Every member is nullable, so any of them can be
 * left without a value. Date filters come in Inicio/Fin pairs, and totals come as a Desde/Hasta
 * pair.
 */
namespace Modelo.Entidades
{
	using System;

	/// <summary>
	/// Lets serializers that require the attribute handle instances of this class; every member is
	/// a primitive, a string, a decimal or a DateTime.
	/// </summary>
	[Serializable]
	public class prevcobrosbusc
	{
		public int? tipoCliente { get; set; }
		public int? icodcli { get; set; }
		public int? inumexprelacionado { get; set; }

		public int? iyearrelacionado { get; set; }

		public int? codsubusu { get; set; }
		public string concepto { get; set; }
		public string formapago { get; set; }
		public DateTime? fechaInicio { get; set; }
		public DateTime? fechaFin { get; set; }
		public DateTime? fechaingresoInicio { get; set; }
		public DateTime? fechaingresoFin { get; set; }
		public DateTime? fechacobroInicio { get; set; }
		public DateTime? fechacobroFin { get; set; }
		public DateTime? fechaVencimientoInicio { get; set; }
		public DateTime? fechaVencimientoFin { get; set; }
		public DateTime? fechaAltaClienteInicio { get; set; }
		public DateTime? fechaAltaClienteFin { get; set; }
		public decimal? totalDesde { get; set; }
		public decimal? totalHasta { get; set; }
		public bool? marcaFacturar { get; set; }
		public bool? cobroFacturado { get; set; }
		/// <summary>
		/// cobrado is an int?, not a bool? like the two flags above it.
		/// </summary>
		public int? cobrado { get; set; }
	}
}
