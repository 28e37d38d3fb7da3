/*
 * Plain property bag with no logic: both prices are doubles and the ctaiva and ctairpf fields are
 * strings.
 */
namespace Modelo.Entidades
{
	#region

	using System;

	#endregion

	public class tarifasartcli
	{
		public int id { get; set; }
		public int idart { get; set; }
		public int icodcli { get; set; }
		public DateTime fecha { get; set; }
		public double precioSI { get; set; }
		public double precioVE { get; set; }
		public string ctaiva { get; set; }
		public string ctairpf { get; set; }
	}
}
