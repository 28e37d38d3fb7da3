/*
 * Extends a base type with extra fields. It adds those fields to the parameter list that the base
 * GetParametros builds, and to the row reader. GetParametros starts from the base list and appends
 * one Parametro per extra field, each with its matching DbType. It appends precioalum only when
 * that field has a value. FromDataRow lets the inherited FillEntityWithDataRow fill the base
 * fields on a new instance, then reads the extra columns. It takes precioalum only when the row's
 * table has that column.
 */
namespace Modelo.Entidades
{
    #region

    using System.Collections.Generic;
    using System.Data;

    using Modelo.DAOs.Factorias;

    #endregion

    public class exclipro : IExcliproalumpac
    {
        public enum _Fields { inumexp, iyear, linea }

        public int? icodclipers7 { get; set; }
        public string responsable { get; set; }
        public string bonificacion { get; set; }
        public double? tarifa { get; set; }
        public string posicion { get; set; }
        public string numreferencia { get; set; }
        public decimal? otrosgastosprevistos { get; set; }
        public int? tiempoprevistoTR { get; set; }
        public string tipoimparticionbonif { get; set; }
        public string tipoactividadbonif { get; set; }
        public string tipotutoriabonif { get; set; }

        public override List<Parametro> GetParametros()
        {
            // The extra parameters are added after those from the base class, in the order written
            // below.
            var parametros = base.GetParametros();
            parametros.Add(
                new Parametro(DbType.Int32, "icodclipers7", this.icodclipers7));
            parametros.Add(
                new Parametro(DbType.String, "responsable", this.responsable));
            parametros.Add(
                new Parametro(DbType.String, "bonificacion", this.bonificacion));
            // tarifa is a double, so it is sent as DbType.Double, not Decimal.
            parametros.Add(
                new Parametro(DbType.Double, "tarifa", this.tarifa));
            parametros.Add(
                new Parametro(DbType.String, "posicion", this.posicion));
            parametros.Add(
                new Parametro(DbType.String, "numreferencia", this.numreferencia));
            parametros.Add(
                new Parametro(DbType.Decimal, "otrosgastosprevistos", this.otrosgastosprevistos));
            parametros.Add(
                new Parametro(DbType.Int32, "tiempoprevistoTR", this.tiempoprevistoTR));
            parametros.Add(
                new Parametro(DbType.String, "tipoimparticionbonif", this.tipoimparticionbonif));
            parametros.Add(
                new Parametro(DbType.String, "tipoactividadbonif", this.tipoactividadbonif));
            parametros.Add(
                new Parametro(DbType.String, "tipotutoriabonif", this.tipotutoriabonif));
            // A null precioalum adds no parameter at all, rather than a null-valued one. The list
            // therefore gains 11 extra entries, or 12 when precioalum is set.
            if (this.precioalum != null)
                parametros.Add(
                    new Parametro(DbType.Decimal, "precioalum", this.precioalum));

            return parametros;
        }


        /// <summary>
        /// Fills the base fields first, then the fields specific to exclipro. The three *bonif text
        /// fields are sent as parameters and are read here as well.
        /// </summary>
        public static exclipro FromDataRow(DataRow fila)
        {
            var entity = new exclipro();
            // The inherited fields are filled by the base helper before any extra column is read.
            FillEntityWithDataRow(entity, fila);
            entity.icodclipers7 = FactoriaConexionSqlServer.getNullableInt(fila["icodclipers7"]);
            entity.responsable = FactoriaConexionSqlServer.getNullableString(fila["responsable"]);
            entity.bonificacion = FactoriaConexionSqlServer.getNullableString(fila["bonificacion"]);
            entity.tarifa = FactoriaConexionSqlServer.getNullableDouble(fila["tarifa"]);
            entity.posicion = FactoriaConexionSqlServer.getNullableString(fila["posicion"]);
            entity.numreferencia = FactoriaConexionSqlServer.getNullableString(fila["numreferencia"]);
            entity.otrosgastosprevistos = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosgastosprevistos"]);
            entity.tiempoprevistoTR = FactoriaConexionSqlServer.getNullableInt(fila["tiempoprevistoTR"]);
            entity.tipoimparticionbonif = FactoriaConexionSqlServer.getNullableString(fila["tipoimparticionbonif"]);
            entity.tipoactividadbonif = FactoriaConexionSqlServer.getNullableString(fila["tipoactividadbonif"]);
            entity.tipotutoriabonif = FactoriaConexionSqlServer.getNullableString(fila["tipotutoriabonif"]);
            // The Contains check lets rows from tables without a precioalum column still load.
            // Without it, the DataRow indexer would throw ArgumentException for the unknown column
            // name.
            if (fila.Table.Columns.Contains("precioalum")) entity.precioalum = FactoriaConexionSqlServer.getNullableDecimal(fila["precioalum"]);

            return entity;
        }
        /// <summary>
        /// Nullable: it is read only when the column exists and sent only when it is non-null.
        /// </summary>
        public decimal? precioalum { get; set; }
    }
}
