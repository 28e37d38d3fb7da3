/*
 * Converts one row of IMAP header data between a DataRow and an object. fromDataRow reads each
 * column through the factory's nullable helpers or Convert and builds a new instance. fillDataRow
 * writes the properties back into a row the caller supplies, using the same column names. A header
 * can therefore be loaded from one table and copied into another table with the same schema.
 */
namespace Modelo.Entidades
{
	#region

	using System;
	using System.Data;
	using Conversores;
	using DAOs.Factorias;

	#endregion

	/// <summary>
	///     Clase cabecerasImap
	/// </summary>
	public class cabecerasImap
	{
		#region Propiedades publicas

		public int id { get; set; }
		public int idTreeviewImap { get; set; }
		public string remitente { get; set; }
		public string destinatario { get; set; }
		public string asunto { get; set; }
		public DateTime? fecha { get; set; }
		public short? leido { get; set; }
		public string prioridad { get; set; }
		public int adjuntos { get; set; }
		public int marca { get; set; }
		public int? tipo { get; set; }
		public string cc { get; set; }

		#endregion

		#region Metodos publicos

		public static cabecerasImap fromDataRow(DataRow fila, int? idTreeview = null)
		{
			var entidad = new cabecerasImap();
			entidad.id = Convert.ToInt32(fila["id"]);
			// A passed idTreeview takes the place of the row's value. The column is then never
			// read, so fromDataRow(fila, 7) gives 7 even if the row has no idTreeviewImap column.
			entidad.idTreeviewImap = idTreeview != null ? (int)idTreeview : Convert.ToInt32(fila["idTreeviewImap"]);
			entidad.remitente = FactoriaConexionSqlServer.getNullableString(fila["remitente"]).truncar(255);
			entidad.destinatario = FactoriaConexionSqlServer.getNullableString(fila["destinatario"]);
			entidad.cc = FactoriaConexionSqlServer.getNullableString(fila["cc"]);
			entidad.asunto = FactoriaConexionSqlServer.getNullableString(fila["asunto"]).truncar(400);
			entidad.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
			entidad.leido = FactoriaConexionSqlServer.getNullableShort(fila["leido"]);
			entidad.prioridad = FactoriaConexionSqlServer.getNullableString(fila["prioridad"]);
			// This is a direct unboxing cast, so the column must hold an Int32 exactly. A DBNull,
			// or any other numeric type, throws InvalidCastException.
			entidad.adjuntos = (int) fila["adjuntos"];
			entidad.marca = Convert.ToInt32(fila["marca"]);
			// A DBNull gives 0 rather than null, even though tipo is nullable.
			entidad.tipo = fila["tipo"] != DBNull.Value ? Convert.ToInt32(fila["tipo"]) : 0;

			return entidad;
		}

		public void fillDataRow(DataRow nuevaFila)
		{
			// A null row is ignored without an error, and nothing is written.
			if (nuevaFila == null) return;

			nuevaFila["id"] = id;
			nuevaFila["idTreeviewImap"] = idTreeviewImap;
			nuevaFila["remitente"] = remitente;
			nuevaFila["destinatario"] = destinatario;
			nuevaFila["asunto"] = asunto;
			nuevaFila["fecha"] = fecha;
			nuevaFila["leido"] = leido;
			nuevaFila["prioridad"] = prioridad;
			nuevaFila["adjuntos"] = adjuntos;
			nuevaFila["tipo"] = tipo;
			nuevaFila["marca"] = marca;
		}

		#endregion
	}
}
