/*
 * Data holder for an account line tied to icodopor. It holds a description, chapter fields, money
 * amounts, an article link and hono data, plus a factory method that builds one from a DataRow.
 */
namespace Modelo.Entidades {
    using Modelo.DAOs.Factorias;
    using System;
    using System.Data;

    public class oporPredefCuentas
    {
        public int id { get; set; }
        public Nullable<int> icodopor { get; set; }
        public string sdescripcion { get; set; }
        public string capituloconcepto { get; set; }
        public string subcapitulo { get; set; }
        /// <summary>
        /// Amounts are nullable decimals, so a missing price, total, forecast, quantity or discount
        /// stays null instead of 0.
        /// </summary>
        public Nullable<decimal> fpreciounitario { get; set; }
        public Nullable<decimal> total { get; set; }
        public Nullable<decimal> previsto { get; set; }
        public Nullable<decimal> unidades { get; set; }
        public string tipocuenta { get; set; }
        public Nullable<int> idarticulo { get; set; }
        public Nullable<int> indicehono { get; set; }
        public Nullable<int> ordenhono { get; set; }
        public string descriphono { get; set; }
        public Nullable<decimal> dcto { get; set; }
       

        /// <summary>
        /// Builds an entity from a row that must contain every column read here, because the
        /// DataRow indexer throws ArgumentException for a missing column name.
        /// </summary>
        public static oporPredefCuentas FromDataRow(DataRow fila) {
            oporPredefCuentas entidad = new oporPredefCuentas();
            // id is cast directly, so a DBNull or a non-int value in that column throws
            // InvalidCastException instead of giving null.
            entidad.id = (int)fila["id"];
            // capituloconcepto and subcapitulo are not read from the row, so they stay null on the
            // returned entity.
            entidad.sdescripcion = FactoriaConexionSqlServer.getNullableString(fila["sdescripcion"]);
            entidad.descriphono = FactoriaConexionSqlServer.getNullableString(fila["descriphono"]);
            entidad.fpreciounitario = FactoriaConexionSqlServer.getNullableDecimal(fila["fpreciounitario"]);
            entidad.icodopor = FactoriaConexionSqlServer.getNullableInt(fila["icodopor"]);
            entidad.idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]);
            entidad.indicehono = FactoriaConexionSqlServer.getNullableInt(fila["indicehono"]);
            entidad.ordenhono = FactoriaConexionSqlServer.getNullableInt(fila["ordenhono"]);
            entidad.tipocuenta = FactoriaConexionSqlServer.getNullableString(fila["tipocuenta"]);
            entidad.total = FactoriaConexionSqlServer.getNullableDecimal(fila["total"]);
            entidad.unidades = FactoriaConexionSqlServer.getNullableDecimal(fila["unidades"]);
            entidad.dcto = FactoriaConexionSqlServer.getNullableDecimal(fila["dcto"]);
            entidad.previsto = FactoriaConexionSqlServer.getNullableDecimal(fila["previsto"]);
            return entidad;
        }
    }
}
