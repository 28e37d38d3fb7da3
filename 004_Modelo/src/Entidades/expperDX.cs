using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{

	/// <summary>
	/// Nombre: expperDX
	/// Nombre para clases asociadas: ExpstImpagadoDX
	/// Descripción: Clase que representa una tupla de la tabla expperDX
	/// </summary>

	public class expperDX
	{

		/// <summary>
		/// Propiedad que representa al campo INumExp
		/// </summary>
		public int INumExp { get; set; }

		/// <summary>
		/// Propiedad que representa al campo IYear
		/// </summary>
		public int IYear { get; set; }

		/// <summary>
		/// Propiedad que representa al campo Linea
		/// </summary>
		public int Linea { get; set; }

		/// <summary>
		/// Propiedad que representa al campo Codigo
		/// </summary>
		public int? Codigo { get; set; }

		/// <summary>
		/// Propiedad que representa al campo estado1
		/// </summary>
		public string estado1 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo estado2
		/// </summary>
		public string estado2 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo estado3
		/// </summary>
		public string estado3 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo estado4
		/// </summary>
		public string estado4 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo estado5
		/// </summary>
		public string estado5 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo estado6
		/// </summary>
		public string estado6 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosnum1
		/// </summary>
		public decimal? otrosnum1 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosnum2
		/// </summary>
		public decimal? otrosnum2 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosnum3
		/// </summary>
		public decimal? otrosnum3 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosnum4
		/// </summary>
		public decimal? otrosnum4 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosnum5
		/// </summary>
		public decimal? otrosnum5 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosnum6
		/// </summary>
		public decimal? otrosnum6 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosnum7
		/// </summary>
		public decimal? otrosnum7 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrostexto1
		/// </summary>
		public string otrostexto1 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrostexto2
		/// </summary>
		public string otrostexto2 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrostexto3
		/// </summary>
		public string otrostexto3 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrostexto4
		/// </summary>
		public string otrostexto4 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrostexto5
		/// </summary>
		public string otrostexto5 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrostexto6
		/// </summary>
		public string otrostexto6 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrostexto7
		/// </summary>
		public string otrostexto7 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosfecha1
		/// </summary>
		public System.DateTime? otrosfecha1 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosfecha2
		/// </summary>
		public System.DateTime? otrosfecha2 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosfecha3
		/// </summary>
		public System.DateTime? otrosfecha3 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosfecha4
		/// </summary>
		public System.DateTime? otrosfecha4 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosfecha5
		/// </summary>
		public System.DateTime? otrosfecha5 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosfecha6
		/// </summary>
		public System.DateTime? otrosfecha6 { get; set; }

		/// <summary>
		/// Propiedad que representa al campo otrosfecha7
		/// </summary>
		public System.DateTime? otrosfecha7 { get; set; }

		/// <summary>
		/// Builds one query parameter per mapped column, named exactly after the column, so a
		/// statement can bind them by name. The list always holds all 31 parameters, in declaration
		/// order, whatever the values; null properties still get a parameter and are passed through
		/// as null rather than left out. Adding a column means adding both a property and a line
		/// here, or the statement that expects it will find no value to bind.
		/// </summary>
		public List<Parametro> CrearParametros()
		{
			var parametros = new List<Parametro>();

			parametros.Add(new Parametro(DbType.Int32, "INumExp", INumExp));
			parametros.Add(new Parametro(DbType.Int32, "IYear", IYear));
			parametros.Add(new Parametro(DbType.Int32, "Linea", Linea));
			// Codigo is the only nullable key-like field; it is typed Int32 like the three key
			// fields above, but unlike them its value may be null.
			parametros.Add(new Parametro(DbType.Int32, "Codigo", Codigo));
			parametros.Add(new Parametro(DbType.String, "estado1", estado1));
			parametros.Add(new Parametro(DbType.String, "estado2", estado2));
			parametros.Add(new Parametro(DbType.String, "estado3", estado3));
			parametros.Add(new Parametro(DbType.String, "estado4", estado4));
			parametros.Add(new Parametro(DbType.String, "estado5", estado5));
			parametros.Add(new Parametro(DbType.String, "estado6", estado6));
			// The seven numeric, seven text and seven date extras are passed in matching numbered
			// groups; the name string must match the column so that a renamed property does not
			// silently bind to the wrong column.
			parametros.Add(new Parametro(DbType.Decimal, "otrosnum1", otrosnum1));
			parametros.Add(new Parametro(DbType.Decimal, "otrosnum2", otrosnum2));
			parametros.Add(new Parametro(DbType.Decimal, "otrosnum3", otrosnum3));
			parametros.Add(new Parametro(DbType.Decimal, "otrosnum4", otrosnum4));
			parametros.Add(new Parametro(DbType.Decimal, "otrosnum5", otrosnum5));
			parametros.Add(new Parametro(DbType.Decimal, "otrosnum6", otrosnum6));
			parametros.Add(new Parametro(DbType.Decimal, "otrosnum7", otrosnum7));
			parametros.Add(new Parametro(DbType.String, "otrostexto1", otrostexto1));
			parametros.Add(new Parametro(DbType.String, "otrostexto2", otrostexto2));
			parametros.Add(new Parametro(DbType.String, "otrostexto3", otrostexto3));
			parametros.Add(new Parametro(DbType.String, "otrostexto4", otrostexto4));
			parametros.Add(new Parametro(DbType.String, "otrostexto5", otrostexto5));
			parametros.Add(new Parametro(DbType.String, "otrostexto6", otrostexto6));
			parametros.Add(new Parametro(DbType.String, "otrostexto7", otrostexto7));
			parametros.Add(new Parametro(DbType.DateTime, "otrosfecha1", otrosfecha1));
			parametros.Add(new Parametro(DbType.DateTime, "otrosfecha2", otrosfecha2));
			parametros.Add(new Parametro(DbType.DateTime, "otrosfecha3", otrosfecha3));
			parametros.Add(new Parametro(DbType.DateTime, "otrosfecha4", otrosfecha4));
			parametros.Add(new Parametro(DbType.DateTime, "otrosfecha5", otrosfecha5));
			parametros.Add(new Parametro(DbType.DateTime, "otrosfecha6", otrosfecha6));
			parametros.Add(new Parametro(DbType.DateTime, "otrosfecha7", otrosfecha7));

			return parametros;
		}

		/// <summary>
		/// Crear una clase expperDX dado un DataRow
		/// </summary>
		/// <param name="fila">DataRow con los datos</param>
		/// <returns>clase expperDX</returns>
		public static expperDX FromDataRow(DataRow fila)
		{
			// Reads one row back into a new object. Every column named here must exist in the
			// row's table, because an absent column makes the DataRow indexer throw; a query
			// feeding this method must therefore select all 31 columns.
			var nuevoexpperdx = new expperDX();
		
			// The three key columns go through Convert.ToInt32, which throws on DBNull, so a row
			// with a null INumExp, IYear or Linea cannot be loaded.
			nuevoexpperdx.INumExp = System.Convert.ToInt32 (fila["INumExp"]);
			nuevoexpperdx.IYear = System.Convert.ToInt32 (fila["IYear"]);
			nuevoexpperdx.Linea = System.Convert.ToInt32 (fila["Linea"]);
			// Nullable columns go through the factory helpers, which map a database null to a null
			// property, keeping null distinct from zero or an empty value.
			nuevoexpperdx.Codigo = FactoriaConexionSqlServer.getNullableInt (fila["Codigo"]);
			// Convert.ToString turns DBNull into an empty string, so the estado fields never come
			// back null from a row even though CrearParametros will send null if one is set to
			// null later. The otrostexto fields below use getNullableString instead and keep the
			// null.
			nuevoexpperdx.estado1 = System.Convert.ToString (fila["estado1"]);
			nuevoexpperdx.estado2 = System.Convert.ToString (fila["estado2"]);
			nuevoexpperdx.estado3 = System.Convert.ToString (fila["estado3"]);
			nuevoexpperdx.estado4 = System.Convert.ToString (fila["estado4"]);
			nuevoexpperdx.estado5 = System.Convert.ToString (fila["estado5"]);
			nuevoexpperdx.estado6 = System.Convert.ToString (fila["estado6"]);
			nuevoexpperdx.otrosnum1 = FactoriaConexionSqlServer.getNullableDecimal (fila["otrosnum1"]);
			nuevoexpperdx.otrosnum2 = FactoriaConexionSqlServer.getNullableDecimal (fila["otrosnum2"]);
			nuevoexpperdx.otrosnum3 = FactoriaConexionSqlServer.getNullableDecimal (fila["otrosnum3"]);
			nuevoexpperdx.otrosnum4 = FactoriaConexionSqlServer.getNullableDecimal (fila["otrosnum4"]);
			nuevoexpperdx.otrosnum5 = FactoriaConexionSqlServer.getNullableDecimal (fila["otrosnum5"]);
			nuevoexpperdx.otrosnum6 = FactoriaConexionSqlServer.getNullableDecimal (fila["otrosnum6"]);
			nuevoexpperdx.otrosnum7 = FactoriaConexionSqlServer.getNullableDecimal (fila["otrosnum7"]);
			nuevoexpperdx.otrostexto1 = FactoriaConexionSqlServer.getNullableString (fila["otrostexto1"]);
			nuevoexpperdx.otrostexto2 = FactoriaConexionSqlServer.getNullableString (fila["otrostexto2"]);
			nuevoexpperdx.otrostexto3 = FactoriaConexionSqlServer.getNullableString (fila["otrostexto3"]);
			nuevoexpperdx.otrostexto4 = FactoriaConexionSqlServer.getNullableString (fila["otrostexto4"]);
			nuevoexpperdx.otrostexto5 = FactoriaConexionSqlServer.getNullableString (fila["otrostexto5"]);
			nuevoexpperdx.otrostexto6 = FactoriaConexionSqlServer.getNullableString (fila["otrostexto6"]);
			nuevoexpperdx.otrostexto7 = FactoriaConexionSqlServer.getNullableString (fila["otrostexto7"]);
			nuevoexpperdx.otrosfecha1 = FactoriaConexionSqlServer.getNullableDateTime (fila["otrosfecha1"]);
			nuevoexpperdx.otrosfecha2 = FactoriaConexionSqlServer.getNullableDateTime (fila["otrosfecha2"]);
			nuevoexpperdx.otrosfecha3 = FactoriaConexionSqlServer.getNullableDateTime (fila["otrosfecha3"]);
			nuevoexpperdx.otrosfecha4 = FactoriaConexionSqlServer.getNullableDateTime (fila["otrosfecha4"]);
			nuevoexpperdx.otrosfecha5 = FactoriaConexionSqlServer.getNullableDateTime (fila["otrosfecha5"]);
			nuevoexpperdx.otrosfecha6 = FactoriaConexionSqlServer.getNullableDateTime (fila["otrosfecha6"]);
			nuevoexpperdx.otrosfecha7 = FactoriaConexionSqlServer.getNullableDateTime (fila["otrosfecha7"]);

			// The returned object is new on each call and shares nothing with the row, so changing
			// it does not alter the DataTable.
			return nuevoexpperdx;
		}
	}
}
