/*
 * Checks whether any row of segcli or segexp is linked to a given proforma by its origin code,
 * invoice number, year and subusufact.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.FacturasDao
{
    public partial class FacturasDaoSqlServer
    {
        /// <summary>
        /// Alguna actuación de cliente o de expediente está facturada en la proforma (origenfact es
        /// el código de origen de su tipo, ver ServicioFacturacion.obtenerOrigenFact).
        /// </summary>
        public bool EsProformaConActuacionRelacionada(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof, string origenfact)
        {
            // Both subqueries share the same WHERE text and parameters, and their counts are added
            // in one query. One row in segcli and two in segexp give 3, which is above 0, so the
            // result is true.
            string filtro = " WHERE origenfact = @origenfact AND numfactura = @numfactura AND yearfact = @yearfact AND subusufact = @subusufact";
            string sql = "SELECT (SELECT COUNT(*) FROM segcli" + filtro + ") + (SELECT COUNT(*) FROM segexp" + filtro + ")";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "origenfact", origenfact));
            parametros.Add(new Parametro(DbType.Int32, "numfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", codsubusu));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // The outer SELECT always yields one row; the Rows check only guards the index.
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }
    }
}
