/*
 * Reads and writes invoice header rows in the facturas table of the company database picked by
 * instancia and numEmpresa. The update builds its SET list from crearParametrosFactura and finds
 * the row by the old four-part key (yearfact, inumfactura, codsubusu, serie), so the key itself
 * can be changed. Both lookups go through buscarFacturaDataTable: one maps the first row to a
 * facturas entity and the other only tests whether any row came back.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using System.Management.Instrumentation;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// Actualiza todas las columnas de crearParametrosFactura en la factura guardada con la clave
        /// antigua (la clave puede cambiar). Devuelve las filas actualizadas.
        /// </summary>
        public int actualizarFactura(string instancia, int numEmpresa, int old_yearfact, int old_inumfactura, int old_codsubusu, string old_serie, facturas factura)
        {
            List<Parametro> parametros = crearParametrosFactura(factura);
            // The SET list is built before the old_ key values are appended, so those four never
            // appear in SET. Each column name is also its parameter name, so columns yearfact and
            // serie give "yearfact = @yearfact, serie = @serie".
            string consulta = "UPDATE facturas SET " + string.Join(", ", parametros.Select(p => p.nombre + " = @" + p.nombre)) +
                " WHERE yearfact = @old_yearfact AND inumfactura = @old_inumfactura AND codsubusu = @old_codsubusu AND serie = @old_serie";
            parametros.Add(new Parametro(DbType.Int32, "old_yearfact", old_yearfact));
            parametros.Add(new Parametro(DbType.Int32, "old_inumfactura", old_inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "old_codsubusu", old_codsubusu));
            parametros.Add(new Parametro(DbType.String, "old_serie", old_serie));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public int actualizarFactura(string instancia, int numEmpresa, facturas factura)
        {
            // Uses the record's own key as the old key, so it only fits when the key fields were
            // not edited; otherwise the WHERE matches nothing and 0 is returned.
            return actualizarFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, factura);
        }

        /// <summary>
        /// La factura con esa clave; si no existe, InstanceNotFoundException o, sin throwIfNotExists, null.
        /// </summary>
        public facturas buscarFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, bool throwIfNotExists = true)
        {
            DataTable tabla = buscarFacturaDataTable(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            if (tabla.Rows.Count == 0)
            {
                if (throwIfNotExists)
                    throw new InstanceNotFoundException(yearfact + " " + inumfactura + " " + codsubusu + " " + serie + " facturas");
                return null;
            }
            // Only the first row is mapped; any other rows with the same key are ignored.
            DataRow fila = tabla.Rows[0];
            facturas factura = GenericEntityHelper.FromDataRow<facturas>(fila);
            // relacionClienteFirma is copied into relCliFirma only when the result has that
            // column; otherwise relCliFirma keeps whatever FromDataRow set.
            if (fila.Table.Columns.Contains("relacionClienteFirma"))
                factura.relCliFirma = FactoriaConexionSqlServer.getNullableString(fila["relacionClienteFirma"]);
            return factura;
        }

        /// <summary>
        /// True si buscarFacturaDataTable encuentra alguna factura (codsubusu null: de cualquier usuario).
        /// </summary>
        public bool existeNúmeroFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int? codsubusu, string serie)
        {
            return buscarFacturaDataTable(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie).Rows.Count > 0;
        }
    }
}
