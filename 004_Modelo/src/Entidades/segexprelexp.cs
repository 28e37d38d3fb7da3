/*
 * Maps one row of the entity tagged segexprelexp between a typed object and database access code.
 * Each property carries an EntidadCampo attribute naming its column constant in DB.segexprelexp.
 * The same constants drive CrearParametros, which turns the object into a typed parameter list,
 * and FromDataRow, which rebuilds an object from a DataRow. The two methods mirror each other over
 * the same 28 columns, including id from the base Entidad. A new column therefore has to be added
 * to the properties, both methods and DB.segexprelexp together.
 */
using System;
using System.Collections.Generic;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
	/// <summary>
	/// The EntidadClase name matches the class name in lower case, and the id used in both methods
	/// below is not declared here, so it comes from Entidad.
	/// </summary>
	[EntidadClase("segexprelexp")]
    public class segexprelexp : Entidad
    {
		/// <summary>
		/// The six fields from inumexp to iyearrel are non-nullable, and FromDataRow reads them
		/// with Convert, so a DBNull in any of these columns makes the read throw instead of giving
		/// a default.
		/// </summary>
		[EntidadCampo(DB.segexprelexp.inumexp)]
		public Int32 inumexp { get; set; }

		[EntidadCampo(DB.segexprelexp.iyear)]
		public Int32 iyear { get; set; }

		[EntidadCampo(DB.segexprelexp.dfechaact)]
		public DateTime dfechaact { get; set; }

		[EntidadCampo(DB.segexprelexp.linea)]
		public Int32 linea { get; set; }

		[EntidadCampo(DB.segexprelexp.inumexprel)]
		public Int32 inumexprel { get; set; }

		[EntidadCampo(DB.segexprelexp.iyearrel)]
		public Int32 iyearrel { get; set; }

		/// <summary>
		/// Seven optional decimals come first, then seven strings and seven optional dates; these
		/// 21 slots can all hold null, unlike the six fields above.
		/// </summary>
		[EntidadCampo(DB.segexprelexp.otrosnum1)]
		public Nullable<Decimal> otrosnum1 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosnum2)]
		public Nullable<Decimal> otrosnum2 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosnum3)]
		public Nullable<Decimal> otrosnum3 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosnum4)]
		public Nullable<Decimal> otrosnum4 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosnum5)]
		public Nullable<Decimal> otrosnum5 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosnum6)]
		public Nullable<Decimal> otrosnum6 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosnum7)]
		public Nullable<Decimal> otrosnum7 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrostexto1)]
		public String otrostexto1 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrostexto2)]
		public String otrostexto2 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrostexto3)]
		public String otrostexto3 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrostexto4)]
		public String otrostexto4 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrostexto5)]
		public String otrostexto5 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrostexto6)]
		public String otrostexto6 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrostexto7)]
		public String otrostexto7 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosfecha1)]
		public Nullable<DateTime> otrosfecha1 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosfecha2)]
		public Nullable<DateTime> otrosfecha2 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosfecha3)]
		public Nullable<DateTime> otrosfecha3 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosfecha4)]
		public Nullable<DateTime> otrosfecha4 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosfecha5)]
		public Nullable<DateTime> otrosfecha5 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosfecha6)]
		public Nullable<DateTime> otrosfecha6 { get; set; }

		[EntidadCampo(DB.segexprelexp.otrosfecha7)]
		public Nullable<DateTime> otrosfecha7 { get; set; }

		#region "Métodos genéricos"
		/// <summary>
		/// Builds one Parametro per column, starting with id and then following the declaration
		/// order. Each column constant is paired with a DbType that matches the property's C# type:
		/// Int32, DateTime, Decimal or String. The list always has 28 entries, and each call builds
		/// a fresh list.
		/// </summary>
		public List<Parametro> CrearParametros()
        {
            List<Parametro> parametros = new List<Parametro>();
			// id comes from the base Entidad and is sent like any other column.
			parametros.Add(new Parametro(System.Data.DbType.Int32, DB.segexprelexp.id, id));
			parametros.Add(new Parametro(System.Data.DbType.Int32, DB.segexprelexp.inumexp, inumexp));
			parametros.Add(new Parametro(System.Data.DbType.Int32, DB.segexprelexp.iyear, iyear));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.dfechaact, dfechaact));
			parametros.Add(new Parametro(System.Data.DbType.Int32, DB.segexprelexp.linea, linea));
			parametros.Add(new Parametro(System.Data.DbType.Int32, DB.segexprelexp.inumexprel, inumexprel));
			parametros.Add(new Parametro(System.Data.DbType.Int32, DB.segexprelexp.iyearrel, iyearrel));
			// Nullable values are passed as they are: a null Nullable<Decimal> boxes to a null
			// object, so Parametro receives null rather than 0.
			parametros.Add(new Parametro(System.Data.DbType.Decimal, DB.segexprelexp.otrosnum1, otrosnum1));
			parametros.Add(new Parametro(System.Data.DbType.Decimal, DB.segexprelexp.otrosnum2, otrosnum2));
			parametros.Add(new Parametro(System.Data.DbType.Decimal, DB.segexprelexp.otrosnum3, otrosnum3));
			parametros.Add(new Parametro(System.Data.DbType.Decimal, DB.segexprelexp.otrosnum4, otrosnum4));
			parametros.Add(new Parametro(System.Data.DbType.Decimal, DB.segexprelexp.otrosnum5, otrosnum5));
			parametros.Add(new Parametro(System.Data.DbType.Decimal, DB.segexprelexp.otrosnum6, otrosnum6));
			parametros.Add(new Parametro(System.Data.DbType.Decimal, DB.segexprelexp.otrosnum7, otrosnum7));
			// Strings are passed unchanged, so a null property reaches Parametro as null and an
			// empty string stays empty.
			parametros.Add(new Parametro(System.Data.DbType.String, DB.segexprelexp.otrostexto1, otrostexto1));
			parametros.Add(new Parametro(System.Data.DbType.String, DB.segexprelexp.otrostexto2, otrostexto2));
			parametros.Add(new Parametro(System.Data.DbType.String, DB.segexprelexp.otrostexto3, otrostexto3));
			parametros.Add(new Parametro(System.Data.DbType.String, DB.segexprelexp.otrostexto4, otrostexto4));
			parametros.Add(new Parametro(System.Data.DbType.String, DB.segexprelexp.otrostexto5, otrostexto5));
			parametros.Add(new Parametro(System.Data.DbType.String, DB.segexprelexp.otrostexto6, otrostexto6));
			parametros.Add(new Parametro(System.Data.DbType.String, DB.segexprelexp.otrostexto7, otrostexto7));
			// The optional dates follow the same boxing rule as the decimals, so an unset date
			// arrives as null, not DateTime.MinValue.
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.otrosfecha1, otrosfecha1));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.otrosfecha2, otrosfecha2));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.otrosfecha3, otrosfecha3));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.otrosfecha4, otrosfecha4));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.otrosfecha5, otrosfecha5));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.otrosfecha6, otrosfecha6));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, DB.segexprelexp.otrosfecha7, otrosfecha7));
			
            return parametros;
        }

		/// <summary>
		/// Rebuilds an entity from a DataRow using the same column constants as CrearParametros, so
		/// every field read here maps back to the same parameter. The DataRow indexer throws if a
		/// named column is missing from the row's table, so the query that feeds this method must
		/// select all 28 columns.
		/// </summary>
		public static segexprelexp FromDataRow(System.Data.DataRow fila)
        {
            // The local has the same name as the class; inside this method segexprelexp refers to
            // the instance being filled.
            segexprelexp segexprelexp = new segexprelexp();
			// The seven required columns go straight through Convert, and Convert.ToInt32 or
			// ToDateTime on DBNull throws InvalidCastException, so these columns must hold a value
			// in every row.
			segexprelexp.id = Convert.ToInt32(fila[DB.segexprelexp.id]);
			segexprelexp.inumexp = Convert.ToInt32(fila[DB.segexprelexp.inumexp]);
			segexprelexp.iyear = Convert.ToInt32(fila[DB.segexprelexp.iyear]);
			segexprelexp.dfechaact = Convert.ToDateTime(fila[DB.segexprelexp.dfechaact]);
			segexprelexp.linea = Convert.ToInt32(fila[DB.segexprelexp.linea]);
			segexprelexp.inumexprel = Convert.ToInt32(fila[DB.segexprelexp.inumexprel]);
			segexprelexp.iyearrel = Convert.ToInt32(fila[DB.segexprelexp.iyearrel]);
			// Optional columns go through the FactoriaConexionSqlServer helpers, one helper per
			// target type, so each helper has to match the property it fills: decimal, string or
			// DateTime.
			segexprelexp.otrosnum1 = FactoriaConexionSqlServer.getNullableDecimal(fila[DB.segexprelexp.otrosnum1]);
			segexprelexp.otrosnum2 = FactoriaConexionSqlServer.getNullableDecimal(fila[DB.segexprelexp.otrosnum2]);
			segexprelexp.otrosnum3 = FactoriaConexionSqlServer.getNullableDecimal(fila[DB.segexprelexp.otrosnum3]);
			segexprelexp.otrosnum4 = FactoriaConexionSqlServer.getNullableDecimal(fila[DB.segexprelexp.otrosnum4]);
			segexprelexp.otrosnum5 = FactoriaConexionSqlServer.getNullableDecimal(fila[DB.segexprelexp.otrosnum5]);
			segexprelexp.otrosnum6 = FactoriaConexionSqlServer.getNullableDecimal(fila[DB.segexprelexp.otrosnum6]);
			segexprelexp.otrosnum7 = FactoriaConexionSqlServer.getNullableDecimal(fila[DB.segexprelexp.otrosnum7]);
			segexprelexp.otrostexto1 = FactoriaConexionSqlServer.getNullableString(fila[DB.segexprelexp.otrostexto1]);
			segexprelexp.otrostexto2 = FactoriaConexionSqlServer.getNullableString(fila[DB.segexprelexp.otrostexto2]);
			segexprelexp.otrostexto3 = FactoriaConexionSqlServer.getNullableString(fila[DB.segexprelexp.otrostexto3]);
			segexprelexp.otrostexto4 = FactoriaConexionSqlServer.getNullableString(fila[DB.segexprelexp.otrostexto4]);
			segexprelexp.otrostexto5 = FactoriaConexionSqlServer.getNullableString(fila[DB.segexprelexp.otrostexto5]);
			segexprelexp.otrostexto6 = FactoriaConexionSqlServer.getNullableString(fila[DB.segexprelexp.otrostexto6]);
			segexprelexp.otrostexto7 = FactoriaConexionSqlServer.getNullableString(fila[DB.segexprelexp.otrostexto7]);
			segexprelexp.otrosfecha1 = FactoriaConexionSqlServer.getNullableDateTime(fila[DB.segexprelexp.otrosfecha1]);
			segexprelexp.otrosfecha2 = FactoriaConexionSqlServer.getNullableDateTime(fila[DB.segexprelexp.otrosfecha2]);
			segexprelexp.otrosfecha3 = FactoriaConexionSqlServer.getNullableDateTime(fila[DB.segexprelexp.otrosfecha3]);
			segexprelexp.otrosfecha4 = FactoriaConexionSqlServer.getNullableDateTime(fila[DB.segexprelexp.otrosfecha4]);
			segexprelexp.otrosfecha5 = FactoriaConexionSqlServer.getNullableDateTime(fila[DB.segexprelexp.otrosfecha5]);
			segexprelexp.otrosfecha6 = FactoriaConexionSqlServer.getNullableDateTime(fila[DB.segexprelexp.otrosfecha6]);
			segexprelexp.otrosfecha7 = FactoriaConexionSqlServer.getNullableDateTime(fila[DB.segexprelexp.otrosfecha7]);

            return segexprelexp;
        }
		#endregion
	}
}
