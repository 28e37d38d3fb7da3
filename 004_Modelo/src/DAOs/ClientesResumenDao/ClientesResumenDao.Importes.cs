/*
 * Recomputes per-client totals held in the clientesresumen table: open-case counts, taxable base
 * of invoices and net balance of the previcli tables. Each method builds one SQL Server UPDATE
 * that fills a column of clientesresumen through a correlated subquery per row. It hands the text,
 * the caller's parameter list and the column names to filter on to PrepararConsulta. The prepared
 * statement then runs through FactoriaConexionSqlServer with the shared QUERY_SECONDS_TIMEOUT.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.DAOs.Factorias;
using System.Data;
using Modelo.DTOs;
using Modelo.DTOs.Enumeraciones;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using static Modelo.DAOs.Factorias.FactoriaConexionSqlServer;

namespace Modelo.DAOs.ClientesResumenDao {
    public partial class ClientesResumenDao {
        private int QUERY_SECONDS_TIMEOUT = -1;

        /// <summary>
        /// COUNT(*) yields 0 rather than NULL for a client with no open cases.
        /// </summary>
        private void clientesresumenNumExpedientesAbiertosAlumno(string connectionString, List<Parametro> parametros) {
            string consulta = @"UPDATE CR
					SET numExpedientesAbiertos = 
					(
						SELECT COUNT(*)
						FROM expalumnos E inner join expedien EX on e.inumexp = ex.inumexp and e.iyear = ex.iyear
						WHERE E.icodcli = CR.icodcli and ex.estado = 'Abierto'
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";
            // Only the client column is passed here, since this query has no date or tipobd
            // placeholders.
            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");
            // Added after PrepararConsulta, so preparation never sees it. It also stays in the
            // caller's list for any later use of that list.
            parametros.Add(new Parametro(DbType.Int32, "Stipobd", 5));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        private void clientesresumenTotalBaseImponible(string connectionString, List<Parametro> parametros) {
            string consulta = @"UPDATE CR
					SET totalbaseimponible = 
					(
						SELECT SUM(ROUND(ISNULL(totalderechoseuro,0)-ISNULL(totaldctoeuro,0),2))
						FROM facturas F
						WHERE F.origen LIKE 'cli' and F.inumexp = CR.icodcli 
						{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";
            consulta = PrepararConsulta(consulta, parametros, "fecha", "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        private void clientesresumenTotalSaldoPrevias(string connectionString, List<Parametro> parametros) {
            string consulta = @"UPDATE CR
				SET TOTSALDOPREVIAS = 
				( 
					SELECT SUM(total) FROM(
					SELECT (ISNULL(sum(fentradaseuro),0) - ISNULL(SUM(FSALIDASEURO),0)) as total FROM previcli WHERE icodcli=CR.ICODCLI {fechadesde} {fechahasta}
					UNION ALL
					SELECT (ISNULL(sum(fentradaseuro),0) - ISNULL(SUM(FSALIDASEURO),0)) as total FROM previcli1 WHERE icodcli=CR.ICODCLI {fechadesde} {fechahasta}
					UNION ALL
					SELECT (ISNULL(sum(fentradaseuro),0) - ISNULL(SUM(FSALIDASEURO),0)) as total FROM previcli2 WHERE icodcli=CR.ICODCLI {fechadesde} {fechahasta}
					UNION ALL
					SELECT (ISNULL(sum(fentradaseuro),0) - ISNULL(SUM(FSALIDASEURO),0)) as total FROM previcli3 WHERE icodcli=CR.ICODCLI {fechadesde} {fechahasta}
					) as tabla
					WHERE 1=1
				)
				FROM CLIENTESRESUMEN CR
				WHERE CR.tipobd IN ({tipobd})";
            consulta = PrepararConsulta(consulta, parametros, "dfecha", "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        private void clientesresumenTotalBaseImponibleconExp(string connectionString, List<Parametro> parametros) {
            string consulta = @"UPDATE CR
					SET totalbaseimponibleexp = 
					(
						SELECT SUM(ROUND(ISNULL(totalderechoseuro,0)-ISNULL(totaldctoeuro,0),2))
						FROM facturas F
						WHERE  F.origen = 'Exp' and F.nifcli = (select snifcli from clientes C where icodcli = CR.icodcli )
						{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";
            consulta = PrepararConsulta(consulta, parametros, "fecha", "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }
    }
}
