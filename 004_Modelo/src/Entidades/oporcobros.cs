/*
 * Builds a record from a DataRow through FromDataRow. The dfecha, importe and aceptada fields stay
 * nullable. The four link fields are non-nullable, so a missing value in any of them is replaced
 * by a placeholder.
 */
namespace Modelo.Entidades
{
	#region

	using System;
	using System.Data;
	using DAOs.Factorias;

	#endregion

	public class oporcobros
	{
		public int id { get; set; }
		public int icodopor { get; set; }
		public int icodcliopor { get; set; }
		public int lineaopor { get; set; }
		public DateTime dfechaopor { get; set; }
		public DateTime? dfecha { get; set; }
		public double? importe { get; set; }
		public short? aceptada { get; set; }

		public static oporcobros FromDataRow(DataRow fila)
		{
			var entidad = new oporcobros();
			// Convert.ToInt32 throws InvalidCastException on DBNull, so id must always have a
			// value.
			entidad.id = Convert.ToInt32(fila["id"]);
			entidad.dfecha = FactoriaConexionSqlServer.getNullableDateTime(fila["dfecha"]);
			entidad.importe = FactoriaConexionSqlServer.getNullableDouble(fila["importe"]);
			entidad.aceptada = FactoriaConexionSqlServer.getNullableShort(fila["aceptada"]);
			// A DBNull in icodopor, icodcliopor or lineaopor becomes -1; a row with no icodopor,
			// for example, gives icodopor = -1.
			entidad.icodopor = (int) (FactoriaConexionSqlServer.getNullableInt(fila["icodopor"]) ?? -1);
			entidad.icodcliopor = (int) (FactoriaConexionSqlServer.getNullableInt(fila["icodcliopor"]) ?? -1);
			// A missing dfechaopor becomes DateTime.MinValue instead of null.
			entidad.dfechaopor = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaopor"]) ?? DateTime.MinValue;
			entidad.lineaopor = (int) (FactoriaConexionSqlServer.getNullableInt(fila["lineaopor"]) ?? -1);
			return entidad;
		}
	}
}
