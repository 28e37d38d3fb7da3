/*
 * Recomputes per-client summary columns of the clientesresumen table. Each private method issues
 * one SQL UPDATE that derives a single column from related tables such as segcli, clientes,
 * diremailcli, oporcli and clientesobligdetalles. Every method follows the same path: it builds
 * the statement text, passes it with the caller's parameter list and a key column name or null to
 * PrepararConsulta, and runs the returned text through
 * FactoriaConexionSqlServer.ejecutarConsultaEscritura with QUERY_SECONDS_TIMEOUT. The parameter
 * list belongs to the caller, and some methods append their own date or integer parameter to it
 * after preparation. Most statements limit the rewritten rows with a {tipobd} list placeholder,
 * and the diassindatouso update reads fechaultimodatouso, which another method here writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;


namespace Modelo.DAOs.ClientesResumenDao
{
    public partial class ClientesResumenDao
    {
        /// <summary>
        /// Stores in numCanceladas, for each clientesresumen row in the tipobd list, the count of
        /// joined clientes–segcli rows for that client where cancelada is 1. COUNT over no matching
        /// rows yields 0 rather than NULL, so every targeted row gets a number. The same tipobd
        /// list also restricts the inner clientes rows.
        /// </summary>
        private void clientesresumenNumCanceladas(string connectionString, List<Parametro> parametros)
        {
            string query ="UPDATE CR\r\n"
									 +"				        SET numCanceladas = \r\n"
									 +"				        (\r\n"
									 +"							SELECT count(cancelada) FROM clientes C\r\n"
									 +"							INNER JOIN  segcli S ON C.icodcli = S.icodcli AND cancelada=1 \r\n"
									 +"							WHERE C.icodcli =  CR.icodcli AND C.tipobd IN ({tipobd})\r\n"
									 +"				        )\r\n"
									 +"				        FROM clientesresumen CR\r\n"
									 +"				        WHERE CR.tipobd IN ({tipobd})";
			// PrepararConsulta receives the text with the {tipobd} placeholders still in it, plus
			// "CR.icodcli". The column is qualified with the alias because the UPDATE targets
			// clientesresumen through CR. The text that is executed is whatever PrepararConsulta
			// returns.
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			// The executor gets the connection string, the prepared text, the caller's parameter
			// list and the class-wide QUERY_SECONDS_TIMEOUT.
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Same count as numCanceladas, narrowed to motivocancelacion 'Con Aviso'. The
        /// reason-specific counts add up to numCanceladas only when no cancelled row carries
        /// another reason or NULL.
        /// </summary>
        private void clientesresumenNumCancelConAviso(string connectionString, List<Parametro> parametros)
        {
            string query ="UPDATE CR\r\n"
									 +"				        SET numCancelConAviso = \r\n"
									 +"				        (\r\n"
									 +"							SELECT count(cancelada) FROM clientes C\r\n"
									 +"							INNER JOIN  segcli S ON C.icodcli = S.icodcli AND cancelada=1 and motivocancelacion = 'Con Aviso'\r\n"
									 +"							WHERE C.icodcli =  CR.icodcli AND C.tipobd IN ({tipobd})\r\n"
									 +"				        )\r\n"
									 +"				        FROM clientesresumen CR\r\n"
									 +"				        WHERE CR.tipobd IN ({tipobd})";
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Same shape as the 'Con Aviso' count, but for 'Sin Aviso', written to numCancelSinAviso.
        /// </summary>
        private void clientesresumenNumCancelSinAviso(string connectionString, List<Parametro> parametros)
        {
            string query ="UPDATE CR\r\n"
									 +"				        SET numCancelSinAviso = \r\n"
									 +"				        (\r\n"
									 +"							SELECT count(cancelada) FROM clientes C\r\n"
									 +"							INNER JOIN  segcli S ON C.icodcli = S.icodcli AND cancelada=1 and motivocancelacion = 'Sin Aviso'\r\n"
									 +"							WHERE C.icodcli =  CR.icodcli AND C.tipobd IN ({tipobd})\r\n"
									 +"				        )\r\n"
									 +"				        FROM clientesresumen CR\r\n"
									 +"				        WHERE CR.tipobd IN ({tipobd})";
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts cancellations whose reason is 'Aplazada' into numCancelAplazada, with the same
        /// join and tipobd filtering as the other cancellation counts.
        /// </summary>
        private void clientesresumenNumCancelAplazadas(string connectionString, List<Parametro> parametros)
        {
            string query ="UPDATE CR\r\n"
									 +"				        SET numCancelAplazada = \r\n"
									 +"				        (\r\n"
									 +"							SELECT count(cancelada) FROM clientes C\r\n"
									 +"							INNER JOIN  segcli S ON C.icodcli = S.icodcli AND cancelada=1 and motivocancelacion = 'Aplazada'\r\n"
									 +"							WHERE C.icodcli =  CR.icodcli AND C.tipobd IN ({tipobd})\r\n"
									 +"				        )\r\n"
									 +"				        FROM clientesresumen CR\r\n"
									 +"				        WHERE CR.tipobd IN ({tipobd})";
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts every segcli row of the client into numTotalActuaciones, with no condition on the
        /// segcli row itself. Only the outer WHERE limits which summary rows are rewritten, and a
        /// client with no segcli rows gets 0.
        /// </summary>
        private void clientesresumenTotalActuaciones(string connectionString, List<Parametro> parametros)
        {
            string query = "UPDATE CR\r\n"
									 + "				        SET numTotalActuaciones = \r\n"
									 + "				        (\r\n"
                                     + "					        SELECT count(s.icodcli)\r\n"
                                     + "					        FROM segcli S\r\n"
                                     + "					        WHERE S.icodcli = CR.icodcli \r\n"
                                     + "				        )\r\n"
                                     + "				        FROM clientesresumen CR\r\n"
                                    + "				        WHERE CR.tipobd IN ({tipobd})";

			query = PrepararConsulta(query, parametros, "CR.icodcli");
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);


		}

        /// <summary>
        /// Counts clientesobligdetalles rows with realizada = 0 whose fecha falls in the current
        /// calendar year of the database server clock, so the count starts over when the year
        /// changes. For example, a row dated on the last day of the previous year is ignored.
        /// </summary>
        private void clientesresumenObligacionesPendientes(string connectionString, List<Parametro> parametros)
        {
            string query = "UPDATE CR\r\n"
									 + "				        SET obligacionesPendientes = \r\n"
									 + "				        (\r\n"
                                     + "					        SELECT COUNT (*)\r\n"
									 + "							FROM clientesobligdetalles \r\n"
									 + "							WHERE realizada = 0 \r\n"
									 + "								AND DATEPART(YEAR,fecha) = DATEPART(YEAR,GETDATE())\r\n"
									 + "								AND icodcli = CR.icodcli\r\n"
                                     + "				        )\r\n"
                                     + "				        FROM clientesresumen CR\r\n"
                                    + "				        WHERE CR.tipobd IN ({tipobd})";
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);


		}
        /// <summary>
        /// Mirror of the pending count with realizada = 1, written to obligacionesRealizadas. Both
        /// share the same year window, so together they cover every row of the year whose realizada
        /// is 0 or 1.
        /// </summary>
        private void clientesresumenObligacionesRealizadas(string connectionString, List<Parametro> parametros)
        {
            string query = "UPDATE CR\r\n"
									 + "				        SET obligacionesRealizadas = \r\n"
									 + "				        (\r\n"
                                     + "					        SELECT COUNT (*)\r\n"
									 + "							FROM clientesobligdetalles \r\n"
									 + "							WHERE realizada = 1\r\n"
									 + "								AND DATEPART(YEAR,fecha) = DATEPART(YEAR,GETDATE())\r\n"
									 + "								AND icodcli = CR.icodcli\r\n"
                                     + "				        )\r\n"
                                     + "				        FROM clientesresumen CR\r\n"
                                    + "				        WHERE CR.tipobd IN ({tipobd})";
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
		}

		/// <summary>
		/// Picks the sactuacion text of the latest completed segcli row. Rows are ordered by
		/// dfechaact descending, and ties are broken by horainiact turned into a style-108 hh:mi:ss
		/// string; that fixed-width format makes text order match time order. A client without
		/// completed rows gets NULL.
		/// </summary>
		private void clientesresumenDescripcionUltimaActuacion(string connectionString, List<Parametro> parametros)
		{
			string query ="UPDATE CR\r\n"
									 +"					SET descripcionultimaactu = \r\n"
									 +"					(\r\n"
									 +"						SELECT top 1 sactuacion\r\n"
									 +"						FROM segcli S\r\n"
									 +"						WHERE S.icodcli = CR.icodcli \r\n"
									 +"							AND S.acturealizada = 1\r\n"
                                     + "                        order by dfechaact desc ,CONVERT(VARCHAR, horainiact, 108) desc\r\n"
                                    +"					)\r\n"
									 +"					FROM clientesresumen CR\r\n"
									 +"					WHERE CR.tipobd IN ({tipobd})";
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
		}

		/// <summary>
		/// Picks the earliest pending segcli row dated today or later, ordered by dfechaact and
		/// then start time ascending. A client with nothing pending from today on gets NULL.
		/// </summary>
		private void clientesresumenDescripcionProximaActuacion(string connectionString, List<Parametro> parametros)
		{
			string query ="UPDATE CR\r\n"
									 +"					SET descripcionproximaactu = \r\n"
									 +"					(\r\n"
									 +"						SELECT top 1 sactuacion\r\n"
									 +"						FROM segcli S\r\n"
									 +"						WHERE S.icodcli = CR.icodcli \r\n"
									 +"							AND S.acturealizada = 0 AND S.dfechaact >= @fecha\r\n"
                                     + "                        order by dfechaact asc ,CONVERT(VARCHAR, horainiact, 108) asc\r\n"
                                     +"					)\r\n"
									 +"					FROM clientesresumen CR\r\n"
									 +"					WHERE CR.tipobd IN ({tipobd})";
			query = PrepararConsulta(query, parametros, "CR.icodcli");
			// @fecha is today's date with the time cut to midnight, so pending rows dated earlier
			// today still qualify. It is appended to the caller's list after PrepararConsulta, so
			// the list passed in gains a "fecha" entry.
			parametros.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now.Date));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
		}

        /// <summary>
        /// Adds two totals per client into TRtiempoReal: tiempo from its segcli rows, and tiempo
        /// from segexp rows of the expedien records whose codcliente is that client, matched on
        /// inumexp and iyear. Both totals are limited to tipohistotr &gt; 0. Each sum is wrapped in
        /// coalesce, so a missing side counts as 0: for example, 30 from segcli and no segexp rows
        /// gives 30, not NULL.
        /// </summary>
        private void clientesResumenTRtiempoReal(string connectionString, List<Parametro> parametros)
        {
            string query = @"UPDATE CR SET TRtiempoReal = (
				SELECT (
				(SELECT coalesce(SUM(tiempo), 0) FROM segcli WHERE segcli.icodcli = CR.icodcli AND tipohistotr > 0) +
				(SELECT coalesce(SUM(seg.tiempo), 0) FROM segexp seg JOIN expedien e ON seg.inumexp = e.inumexp AND seg.iyear = e.iyear WHERE tipohistotr > 0 AND e.codcliente = CR.icodcli)
				)) FROM clientesresumen CR WHERE CR.tipobd IN ({tipobd})";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }


        /// <summary>
        /// Counts diremailcli rows with estado 'Activo' per client into correosactivos. The update
        /// goes through the derived table T1 over clientesresumen, which SQL Server allows because
        /// its updated column comes from one base table. The LEFT JOIN keeps clients that have no
        /// such address, and ISNULL turns their missing count into 0.
        /// </summary>
        private void clientesresumenCorreosActivos(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.correosactivos = ISNULL(indicador, 0)
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.correosactivos, taux.indicador FROM clientesresumen CR
                                    LEFT JOIN 
                                    (
                                        SELECT d.icodcli, COUNT(*) as indicador
                                        FROM diremailcli d
                                        LEFT JOIN clientes c ON d.icodcli = c.icodcli
                                        WHERE	c.tipobd IN ({tipobd})
                                            AND d.estado = 'Activo'
                                        GROUP BY d.icodcli
                                    ) taux
                                    ON CR.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Same shape as correosactivos, counting addresses with estado 'baja' into correosbaja.
        /// The WHERE on c.tipobd drops addresses whose icodcli has no clientes row, so the LEFT
        /// JOIN to clientes acts as an inner join here.
        /// </summary>
        private void clientesresumenCorreosBaja(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.correosbaja = ISNULL(indicador, 0)
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.correosbaja, taux.indicador FROM clientesresumen cr
                                    LEFT JOIN 
                                    (
                                        SELECT d.icodcli, COUNT(*) as indicador
                                        FROM diremailcli d
                                        LEFT JOIN clientes c ON d.icodcli = c.icodcli
                                        WHERE	c.tipobd IN ({tipobd})
                                            AND d.estado = 'baja'
                                        GROUP BY d.icodcli
                                    ) taux
                                    ON cr.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts addresses in the 'rechazado' state into correosrechazados, with the same 0
        /// default for clients that have none.
        /// </summary>
        private void clientesresumenCorreosRechazados(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.correosrechazados = ISNULL(indicador, 0)
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.correosrechazados, taux.indicador FROM clientesresumen cr
                                    LEFT JOIN 
                                    (				
                                        SELECT d.icodcli, COUNT(*)  as indicador
                                        FROM diremailcli d
                                        LEFT JOIN clientes c ON d.icodcli = c.icodcli
                                        WHERE	c.tipobd IN ({tipobd})
	                                        AND d.estado = 'rechazado'
                                        GROUP BY d.icodcli
                                    ) taux
                                    ON cr.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts addresses in the 'Sin Actividad' state into correossinactividad, again defaulting
        /// to 0 through ISNULL.
        /// </summary>
        private void clientesresumenCorreosSinActividad(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.correossinactividad = ISNULL(indicador, 0)
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.correossinactividad, taux.indicador FROM clientesresumen cr
                                    LEFT JOIN 
                                    (				
                                        SELECT d.icodcli, COUNT(*) as indicador
                                        FROM diremailcli d
                                        LEFT JOIN clientes c ON d.icodcli = c.icodcli
                                        WHERE	c.tipobd IN ({tipobd}) 
	                                        AND d.estado = 'Sin Actividad'
                                        GROUP BY d.icodcli
                                    ) taux
                                    ON cr.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Writes the latest fecharealizacion among segcli rows whose sactuacion contains 'correo
        /// captado'. Unlike the counts, there is no ISNULL, so a client without such a row has
        /// fechaultimocorreo set to NULL, replacing any earlier value.
        /// </summary>
        private void clientesresumenFechaUltimoCorreo(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.fechaultimocorreo = fecharealizacion
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.fechaultimocorreo, taux.fecharealizacion FROM clientesresumen cr
                                    LEFT JOIN 
                                    (				
                                        SELECT c.icodcli, MAX(s.fecharealizacion) as fecharealizacion
                                        FROM segcli s
                                        LEFT JOIN clientes c ON s.icodcli = c.icodcli
                                        WHERE	 c.tipobd IN ({tipobd}) AND s.sactuacion like '%correo captado%' 
                                        GROUP BY c.icodcli
                                    ) taux
                                    ON cr.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Writes the latest CampoFecha1 of the client's oporcli rows into fechaultimademo, with no
        /// filter on the oporcli row type. Clients without rows get NULL.
        /// </summary>
        private void clientesresumenFechaUltimaDemo(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.fechaultimademo = fechademo
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.fechaultimademo, taux.fechademo FROM clientesresumen cr
                                    LEFT JOIN 
                                    (				
                                        SELECT c.icodcli, MAX(o.CampoFecha1) as fechademo
                                        FROM oporcli o
                                        LEFT JOIN clientes c ON c.icodcli = o.icodcli
                                        WHERE c.tipobd IN ({tipobd}) 
                                        GROUP BY c.icodcli
                                    ) taux
                                    ON cr.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts all of the client's diremailcli rows whatever their estado. correostotal
        /// therefore exceeds the sum of the state-specific counts whenever addresses hold other
        /// states.
        /// </summary>
        private void clientesresumenCorreosTotal(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.correostotal = ISNULL(indicador, 0)
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.correostotal, taux.indicador FROM clientesresumen cr
                                    LEFT JOIN 
                                    (				
                                        SELECT d.icodcli, COUNT(*) as indicador
                                        FROM diremailcli d
                                        LEFT JOIN clientes c ON d.icodcli = c.icodcli
                                        WHERE	c.tipobd IN ({tipobd})
                                        GROUP BY d.icodcli
                                    ) taux
                                    ON cr.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts addresses whose estado is NULL or empty into correossinestado, covering rows that
        /// the state-named counts leave out.
        /// </summary>
        private void clientesresumenCorreosSinEstado(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.correossinestado = ISNULL(indicador, 0)
                                FROM 
                                (
                                    SELECT cr.icodcli, cr.correossinestado, taux.indicador FROM clientesresumen cr
                                    LEFT JOIN 
                                    (				
                                        SELECT d.icodcli, COUNT(*) as indicador
                                        FROM diremailcli d
                                        LEFT JOIN clientes c ON d.icodcli = c.icodcli
                                        WHERE	c.tipobd IN ({tipobd})
											AND (d.estado IS NULL OR d.estado LIKE '')
                                        GROUP BY d.icodcli
                                    ) taux
                                    ON cr.icodcli = taux.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";
            query = PrepararConsulta(query, parametros, "CR.icodcli");
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        private void clientesresumenNumActuacionesMailClic(string connectionString, List<Parametro> parametros)
        {
            string query = @"   UPDATE T1 SET T1.numActuacionesMailClic = ISNULL(indicador, 0)
                                FROM 
                                (
                                    SELECT CR.icodcli, CR.numActuacionesMailClic, TAUX.indicador FROM clientesresumen CR
                                    LEFT JOIN 
                                    (				
                                        SELECT S.icodcli, COUNT(*) as indicador
                                        FROM segcli S
                                        LEFT JOIN clientes C ON S.icodcli = C.icodcli
                                        WHERE	C.tipobd IN ({tipobd})
											AND S.tipo = 'MailClic' AND S.dfechaact >= @fecha
                                        GROUP BY S.icodcli
                                    ) TAUX
                                    ON CR.icodcli = TAUX.icodcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            // @fecha is today at midnight minus two months. AddMonths keeps the day of month when
            // it can and otherwise clamps it to the month's last day, so a 31st whose target month
            // has 30 days maps to the 30th. Like the other added parameters, it is appended after
            // PrepararConsulta.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now.Date.AddMonths(-2)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Writes the latest persofecha1 from clipers1, joined through codcli, into
        /// fechaUltimoDatoUso, or NULL for clients without rows. This method passes null instead of
        /// a column name to PrepararConsulta.
        /// </summary>
        private void clientesresumenFechaUltimoDatoUso(string connectionString, List<Parametro> parametros)
        {
            string query = @"UPDATE T1 SET T1.fechaUltimoDatoUso = indicador
                                FROM 
                                (
                                    SELECT CR.icodcli, CR.fechaUltimoDatoUso, TAUX.indicador FROM clientesresumen CR
                                    LEFT JOIN 
                                    (				
                                        SELECT CP.codcli,max(CP.persofecha1) as indicador
										FROM clipers1 CP 
                                        LEFT JOIN clientes C ON C.icodcli = CP.codcli
                                        WHERE	C.tipobd IN ({tipobd})
                                        GROUP BY CP.codcli
                                    ) TAUX
                                    ON CR.icodcli = TAUX.codcli 
									WHERE CR.tipobd IN ({tipobd})
                                ) T1";

            query = PrepararConsulta(query, parametros, null);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Recomputes diassindatouso from fechaultimodatouso, so it reflects whatever value the
        /// fechaUltimoDatoUso update last stored, and a NULL date yields NULL. The count runs up to
        /// the server's current date and starts from a later day when the weekday number is 5, 6 or
        /// 7.
        /// </summary>
        private void clientesresumenDiassindatouso(string connectionString, List<Parametro> parametros)
        {
            // DATEPART(weekday) depends on the session DATEFIRST. With the us_english default of
            // 7, the values 5, 6 and 7 are Thursday, Friday and Saturday, and adding 3, 2 or 1
            // days moves each to the following Sunday. For example, a Friday date with today the
            // Wednesday after gives 3 days instead of 5. The result is negative when today falls
            // before that Sunday.
            string query = @"update clientesresumen
								set diassindatouso = case DATEPART(weekday, fechaultimodatouso) 
									when 5 then datediff(dd, dateadd(dd, 3, fechaultimodatouso), getdate()) 
									when 6 then datediff(dd, dateadd(dd, 2, fechaultimodatouso), getdate()) 
									when 7 then datediff(dd, dateadd(dd, 1, fechaultimodatouso), getdate()) 
									else datediff(dd, fechaultimodatouso, getdate()) end
								WHERE tipobd IN ({tipobd})";


            query = PrepararConsulta(query, parametros, null);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);

        }

        /// <summary>
        /// Stores the days from the client's latest segcli dfechaact whose tipo contains 'contacto'
        /// up to today's date. The statement has no tipobd clause, so every clientesresumen row is
        /// rewritten, with NULL where no such segcli row exists.
        /// </summary>
        private void clientesresumenEdadUltimaLlamada(string connectionString, List<Parametro> parametros)
        {
            string query = @"update clires set clires.edadUltimaLlamada = DATEDIFF(dd, histo.fecha, cast(getdate() as date))
								from clientesresumen clires left join
								(select max(dfechaact) as fecha ,icodcli
								from segcli
								where tipo like '%contacto%' group by icodcli
											) histo on clires.icodcli = histo.icodcli";

            query = PrepararConsulta(query, parametros, null);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);

        }

        /// <summary>
        /// Same day count into edadUltimoContacto, but selecting segcli rows whose sactuacion
        /// contains any of four text fragments. This statement also has no tipobd clause.
        /// </summary>
        private void clientesresumenEdadUltimoContacto(string connectionString, List<Parametro> parametros)
        {
            string query = @"update clires set clires.edadUltimoContacto = DATEDIFF(dd, histo.fecha, cast(getdate() as date))
								from clientesresumen clires left join
								(select max(dfechaact) as fecha ,icodcli
								from segcli
								where (sactuacion like '%responsable%') or (sactuacion like '%secretar%') or (sactuacion like '%no inter%') 
								or (sactuacion like '%no respon%')group by icodcli
											) histo on clires.icodcli = histo.icodcli";

            query = PrepararConsulta(query, parametros, null);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);

        }

        /// <summary>
        /// Counts oporcli rows with tipooportunidad = 1 per client into numTareas. The {fechadesde}
        /// and {fechahasta} placeholders sit right after the WHERE condition, so the text placed
        /// there has to continue that clause for the statement to parse. Clients without rows get
        /// NULL rather than 0, since there is no ISNULL.
        /// </summary>
        private void clientesresumenNumeroTareas(string connectionString, List<Parametro> parametros)
        {
            string query = @"update clires set clires.numTareas = opor.total
								from clientesresumen clires 
								left join 
								(select count(icodcli) as total, icodcli 
									from oporcli where tipooportunidad=1 {fechadesde} {fechahasta}
									group by icodcli
								) opor on clires.icodcli=opor.icodcli";

            query = PrepararConsulta(query, parametros, null);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Runs the same statement text as clientesresumenNumeroTareas, writing numTareas from the
        /// same oporcli count.
        /// </summary>
        private void clientesresumenNumeroTrabajos(string connectionString, List<Parametro> parametros)
        {
            string query = @"update clires set clires.numTareas = opor.total
								from clientesresumen clires 
								left join 
								(select count(icodcli) as total, icodcli 
									from oporcli where tipooportunidad=1 {fechadesde} {fechahasta}
									group by icodcli
								) opor on clires.icodcli=opor.icodcli";

            query = PrepararConsulta(query, parametros, null);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Stamps every summary row in the tipobd list with the current local date and time in
        /// fecha. Unlike the other date parameters here, this one keeps the time of day.
        /// </summary>
        private void actualizarDatetime(string connectionString, List<Parametro> parametros)
        {
            string query = @"UPDATE clientesresumen
                        SET fecha = @fecha
						WHERE tipobd IN ({tipobd})";

            // The column passed is the unqualified "icodcli" because this statement uses no alias.
            query = PrepararConsulta(query, parametros, "icodcli");
            parametros.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }

        private void clientesresumenNumExpedientesAbiertosCliente(string connectionString, List<Parametro> parametros)
        {
            string query = @"UPDATE CR
					SET numExpedientesAbiertos = 
					(
						SELECT COUNT(*)
						FROM exclipro E inner join expedien EX on e.inumexp = ex.inumexp and e.iyear = ex.iyear
						WHERE E.icodcli = CR.icodcli and ex.estado = 'Abierto'
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";

            query = PrepararConsulta(query, parametros, "CR.icodcli");
            // @Stipobd is bound to 0, so only summary rows whose tipobd equals 0 are updated. Like
            // the other added parameters, it is appended after PrepararConsulta.
            parametros.Add(new Parametro(DbType.Int32, "Stipobd", 0));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, query, parametros, QUERY_SECONDS_TIMEOUT);
        }


    }
}
