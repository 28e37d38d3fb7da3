/*
 * Checks whether any commission row refers to a given invoice, identified by number, year,
 * sub-user and series together. It runs a parameterised count query on the company connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioContabilidad
{
    public partial class ServicioContabilidad
    {
        /// <summary>
        /// Hay comisiones relacionadas con la factura.
        /// </summary>
        public bool tieneComisionesAsociadas(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string sql = "select count(*) from comision where inumfacturarelacionado = @inumfactura and yearfactrelacionado = @yearfact " +
                         "and subusufactrelacionado = @codsubusu and serierelacionado = @serie";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            // A null series is sent as an empty string, so it matches only commissions whose
            // serierelacionado is empty, not those where it is NULL.
            parametros.Add(new Parametro(DbType.String, "serie", serie ?? ""));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // count(*) always yields one row, so the row check only guards against an empty result
            // table.
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }
    }
}
