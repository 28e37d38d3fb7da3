/*
 * Runs read-only sales-history queries against SQL Server and returns the rows as a DataTable.
 * Both methods build the same aggregate query over invoice lines joined to invoice, client,
 * article and representative. They differ only in the filter: one restricts to a representative
 * and a client, and the other to a client alone. Parameters travel as Parametro objects to
 * FactoriaConexionSqlServer.ejecutarConsultaLectura, and any failure is logged through LogManager
 * and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Modelo.Logs;
using Modelo.DAOs.Factorias;

namespace Modelo.Auxiliar.Quadabex
{
    public class ConsultasQuadabex
    {
        /// <summary>
        /// Obtiene una lista de artículos comprados por un cliente a un trabajador, agrupados por año
        /// </summary>
        /// <param name="cliente">Código del cliente</param>
        public DataTable obtenerListaArticulos(string trabajador, string cliente)
        {
            try
            {
                // Rows are grouped by year, description, article, unit price, representative and
                // client, so the same article sold at two prices in one year gives two rows.
                // Quantities are summed with their sign, so a return lowers the total. For
                // example, two lines of 5 units with net 50 each (Signo 1, base units 1) give
                // precio 10 and cantidad 10. A return line with Signo -1, 2 units and net -20 also
                // has precio 10, so it joins the same group and brings cantidad to 8.
                string sql = "SELECT"
                     + "    year(FAC.FechaFactura) as anho,"
                     + "    CASE ALBL.DescripcionComodin"
                     + "    WHEN '' THEN ART.Descripcion"
                     + "    ELSE ALBL.DescripcionComodin END as descripcion,"
                     + "    ART.CodigoArticulo as codigoarticulo,"
                     + "    sum(ALBL.Signo * ALBL.CantidadPrincipal) as cantidad,"
                     + "    (ALBL.ImporteNetoEstadistica / (ALBL.Signo * ALBL.CantidadPrincipal))"
                     + "    / ALBL.UnidadesBasePrecio as precio,"
                     + "    R.CodigoRepresentante as codigorepresentante,"
                     + "    CLI.CodigoCliente as codigocliente"
                     + " FROM v_HistoricoVentaLinea as ALBL"
                     + " LEFT JOIN v_Factura AS FAC ON FAC.FacturaID = ALBL.FacturaID"
                     + " LEFT JOIN v_Cliente AS CLI ON CLI.ClienteID = FAC.ClienteID"
                     + " LEFT JOIN e_Articulo AS ART ON ART.ArticuloID = ALBL.ArticuloID"
                     + " LEFT JOIN v_Representante AS R ON R.RepresentanteID = FAC.RepresentanteID"
                     + " WHERE (R.CodigoRepresentante = @representante AND CLI.CodigoCliente = @cliente)"
                     + " GROUP BY year(FAC.FechaFactura),"
                     + "    CASE ALBL.DescripcionComodin"
                     + "    WHEN '' THEN ART.Descripcion"
                     + "    ELSE ALBL.DescripcionComodin END,"
                     + "    ART.CodigoArticulo,"
                     + "    (ALBL.ImporteNetoEstadistica / (ALBL.Signo * ALBL.CantidadPrincipal))"
                     + "    / ALBL.UnidadesBasePrecio,"
                     + "    R.CodigoRepresentante,"
                     + "    CLI.CodigoCliente";

                string CS = "Server=sqlserver.example;Database=VentasDb;User Id=app_user;Password=<password>;";
                List<Parametro> listaParametros = new List<Parametro>();
                // The trabajador argument binds to the @representante placeholder and is compared
                // with the representative code, while cliente binds to @cliente.
                listaParametros.Add(
                    new Parametro(DbType.String, "representante", trabajador));
                listaParametros.Add(
                    new Parametro(DbType.String, "cliente", cliente));

                // The columns of the query are named by the aliases in the SELECT list: anho,
                // descripcion, codigoarticulo, cantidad, precio, codigorepresentante and
                // codigocliente.
                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(CS, sql, listaParametros, null);
                return tabla;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR);
                // A bare throw keeps the original stack trace, so callers see the same exception
                // after it has been logged.
                throw;
            }
       }

        /// <summary>
        /// Obtiene una lista de artículos comprados por un cliente a todos los trabajadores, agrupados por año
        /// </summary>
        /// <param name="cliente">Código del cliente</param>
        public DataTable obtenerListaArticulosAllWorkers(string cliente)
        {
            try
            {
                // Only an empty DescripcionComodin falls back to the article description; a NULL
                // one does not match WHEN '' and comes through as NULL. Because the WHERE clause
                // filters on CLI, lines whose invoice has no matching client are excluded even
                // though the joins are LEFT JOINs.
                string sql = "SELECT"
                     + "    year(FAC.FechaFactura) as anho,"
                     + "    CASE ALBL.DescripcionComodin"
                     + "    WHEN '' THEN ART.Descripcion"
                     + "    ELSE ALBL.DescripcionComodin END as descripcion,"
                     + "    ART.CodigoArticulo as codigoarticulo,"
                     + "    sum(ALBL.Signo * ALBL.CantidadPrincipal) as cantidad,"
                     + "    (ALBL.ImporteNetoEstadistica / (ALBL.Signo * ALBL.CantidadPrincipal))"
                     + "    / ALBL.UnidadesBasePrecio as precio,"
                     + "    R.CodigoRepresentante as codigorepresentante,"
                     + "    CLI.CodigoCliente as codigocliente"
                     + " FROM v_HistoricoVentaLinea as ALBL"
                     + " LEFT JOIN v_Factura AS FAC ON FAC.FacturaID = ALBL.FacturaID"
                     + " LEFT JOIN v_Cliente AS CLI ON CLI.ClienteID = FAC.ClienteID"
                     + " LEFT JOIN e_Articulo AS ART ON ART.ArticuloID = ALBL.ArticuloID"
                     + " LEFT JOIN v_Representante AS R ON R.RepresentanteID = FAC.RepresentanteID"
                     + " WHERE (CLI.CodigoCliente = @cliente)"
                     + " GROUP BY year(FAC.FechaFactura),"
                     + "    CASE ALBL.DescripcionComodin"
                     + "    WHEN '' THEN ART.Descripcion"
                     + "    ELSE ALBL.DescripcionComodin END,"
                     + "    ART.CodigoArticulo,"
                     + "    (ALBL.ImporteNetoEstadistica / (ALBL.Signo * ALBL.CantidadPrincipal))"
                     + "    / ALBL.UnidadesBasePrecio,"
                     + "    R.CodigoRepresentante,"
                     + "    CLI.CodigoCliente";

                string CS = "Server=sqlserver.example;Database=VentasDb;User Id=app_user;Password=<password>;";
                List<Parametro> listaParametros = new List<Parametro>();
                // Only the client parameter is sent, matching the single @cliente placeholder, so
                // rows for every representative who invoiced that client come back as separate
                // groups.
                listaParametros.Add(
                    new Parametro(DbType.String, "cliente", cliente));

                DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(CS, sql, listaParametros, null);
                return tabla;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(),
                    LogManager.MessageType.ERROR);
                throw;
            }
        }
    }
}
