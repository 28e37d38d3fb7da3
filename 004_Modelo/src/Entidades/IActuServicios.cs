/*
 * Holds one service line of an actuation (units, unit type, unit price, discount, accounting
 * accounts, billing flag and free fields) and converts it to and from database values.
 * crearParametros turns each of the 24 properties into a typed Parametro named after its column.
 * FillEntityWithDataRow reads the same 24 columns back from a DataRow into an existing instance.
 * The two lists must be kept in step whenever a column is added or renamed. The class is abstract
 * and crearParametros is virtual, so subclasses can append their own parameters to the list this
 * base builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public abstract class IActuServicios
    {
        public int id { get; set; }
        public decimal? unidades { get; set; }
        public string descripcion { get; set; }
        public string tipounidad { get; set; }
        public double? preciounidad { get; set; }
        public double? dcto { get; set; }
        public string notas { get; set; }
        public string campo1 { get; set; }
        public string campo2 { get; set; }
        public string campo3 { get; set; }
        public string campo4 { get; set; }
        public DateTime? campo5 { get; set; }
        public DateTime? campo6 { get; set; }
        public string referencia { get; set; }
        public bool? facturar { get; set; }
        public string ctaingreso { get; set; }
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        public double? fimporte { get; set; }
        public int? indicehono { get; set; }
        public int? ordenhono { get; set; }
        public string descriphono { get; set; }
        public Int16? bhonoarticulo { get; set; }
        public int? idarticulo { get; set; }

        /// <summary>
        /// Builds a fresh list on every call, so callers may add to it without affecting other
        /// calls. Nullable properties are handed to Parametro as they stand, so a null unidades or
        /// campo5 reaches the parameter as null. Each DbType follows the property's type: unidades
        /// is Decimal, preciounidad, dcto and fimporte are Double, and bhonoarticulo is Int16.
        /// </summary>
        public virtual List<Parametro> crearParametros()
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Decimal, "unidades", unidades));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            parametros.Add(new Parametro(DbType.String, "tipounidad", tipounidad));
            parametros.Add(new Parametro(DbType.Double, "preciounidad", preciounidad));
            parametros.Add(new Parametro(DbType.Double, "dcto", dcto));
            parametros.Add(new Parametro(DbType.String, "notas", notas));
            parametros.Add(new Parametro(DbType.String, "campo1", campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", campo4));
            parametros.Add(new Parametro(DbType.DateTime, "campo5", campo5));
            parametros.Add(new Parametro(DbType.DateTime, "campo6", campo6));
            parametros.Add(new Parametro(DbType.String, "referencia", referencia));
            parametros.Add(new Parametro(DbType.Boolean, "facturar", facturar));
            parametros.Add(new Parametro(DbType.String, "ctaingreso", ctaingreso));
            parametros.Add(new Parametro(DbType.String, "ctaiva", ctaiva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", ctairpf));
            parametros.Add(new Parametro(DbType.Double, "fimporte", fimporte));
            parametros.Add(new Parametro(DbType.Int32, "indicehono", indicehono));
            parametros.Add(new Parametro(DbType.Int32, "ordenhono", ordenhono));
            parametros.Add(new Parametro(DbType.String, "descriphono", descriphono));
            parametros.Add(new Parametro(DbType.Int16, "bhonoarticulo", bhonoarticulo));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idarticulo));

            return parametros;
        }

        /// <summary>
        /// Fills an instance the caller already created, which is needed because the class is
        /// abstract and only a concrete subclass can be passed in. Every column named here must
        /// exist in the row's table, or the DataRow indexer throws ArgumentException. Column order
        /// does not matter, because each assignment stands alone.
        /// </summary>
        public static void FillEntityWithDataRow(IActuServicios entidad, DataRow fila)
        {
            // id is the only column read with Convert.ToInt32 and not with a nullable helper, so a
            // DBNull id throws InvalidCastException instead of loading.
            entidad.id = Convert.ToInt32(fila["id"]);
            entidad.unidades = FactoriaConexionSqlServer.getNullableDecimal(fila["unidades"]);
            entidad.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            entidad.tipounidad = FactoriaConexionSqlServer.getNullableString(fila["tipounidad"]);
            entidad.preciounidad = FactoriaConexionSqlServer.getNullableDouble(fila["preciounidad"]);
            entidad.dcto = FactoriaConexionSqlServer.getNullableDouble(fila["dcto"]);
            entidad.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            entidad.campo1 = FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
            entidad.campo2 = FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
            entidad.campo3 = FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
            entidad.campo4 = FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
            entidad.campo5 = FactoriaConexionSqlServer.getNullableDateTime(fila["campo5"]);
            entidad.campo6 = FactoriaConexionSqlServer.getNullableDateTime(fila["campo6"]);
            entidad.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            entidad.facturar = FactoriaConexionSqlServer.getNullableBool(fila["facturar"]);
            entidad.ctaingreso = FactoriaConexionSqlServer.getNullableString(fila["ctaingreso"]);
            entidad.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            entidad.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            entidad.fimporte = FactoriaConexionSqlServer.getNullableDouble(fila["fimporte"]);
            entidad.indicehono = FactoriaConexionSqlServer.getNullableInt(fila["indicehono"]);
            entidad.ordenhono = FactoriaConexionSqlServer.getNullableInt(fila["ordenhono"]);
            entidad.descriphono = FactoriaConexionSqlServer.getNullableString(fila["descriphono"]);
            entidad.idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]);
            entidad.bhonoarticulo = FactoriaConexionSqlServer.getNullableShort(fila["bhonoarticulo"]);
        }
    }
}
