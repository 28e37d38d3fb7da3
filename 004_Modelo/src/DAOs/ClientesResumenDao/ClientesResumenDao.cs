/*
 * Recomputes the columns of clientesresumen, one column per private method, each with a single
 * UPDATE that fills the column from segcli, expalumnos/expedien, relation tables or payment
 * tables. Each method builds a SQL template and passes it through PrepararConsulta.
 * PrepararConsulta fills the {tipobd}, {fechadesde} and {fechahasta} placeholders from the
 * caller's parameter list and appends an optional single-client filter. The method then sends the
 * finished SQL to FactoriaConexionSqlServer.ejecutarConsultaEscritura. Several methods add their
 * own parameter (Stipobd or fecha) to the caller's list after preparing, so the list passed in is
 * changed by the call. Two public methods read back a client's whole summary row or one of its
 * columns from the company database chosen by instancia and numEmpresa.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;


using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ClientesResumenDao
{
    public partial class ClientesResumenDao
    {
        #region CONSULTAS TABLA CLIENTESRESUMEN (DATOS CALCULADOS POR ALGORITMO)

        /// <summary>
        /// Sets fechaUltimaActuacion to the latest dfechaact among each client's completed segcli
        /// actions (acturealizada = 1). A client with none gets NULL, since MAX over no rows is
        /// NULL. Only rows whose tipobd is among the caller's tipobd parameters are touched.
        /// </summary>
        private void clientesresumenFechaUltimaActuacion(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET fechaUltimaActuacion = 
					(
						SELECT MAX(S.dfechaact)
						FROM segcli S
						WHERE S.icodcli = CR.icodcli 
							AND S.acturealizada = 1
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            // No date field is passed, so any fechadesde or fechahasta in the list is ignored
            // here; only the type list and the optional single-client filter apply.
            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Sets fechaProximaActuacion to the earliest pending action (acturealizada = 0) dated
        /// today or later. Overdue pending actions are not counted, and a client with no future
        /// pending action gets NULL.
        /// </summary>
        private void clientesresumenFechaProximaActuacion(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET fechaProximaActuacion = 
					(
						SELECT MIN(S.dfechaact)
						FROM segcli S
						WHERE S.icodcli = CR.icodcli 
							AND S.acturealizada = 0 AND S.dfechaact >= @fecha
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            // Today's date with the time cut off, so a pending action dated earlier today still
            // counts as upcoming.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now.Date));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Stores the days between fechaalta and fechaBaja, using the current date for whichever is
        /// missing. A client registered 10 days ago with no fechaBaja gets 10, and one with neither
        /// date gets 0.
        /// </summary>
        private void clientesresumenDiasActivo(String connectionString, List<Parametro> parametros)
        {
            // The type filter reads C.tipobd from clientes, not CR.tipobd. A summary row with no
            // matching clientes row therefore has a NULL type and is left out by the IN test.
            string consulta = @"UPDATE CR
					SET diasActivo = DATEDIFF(DAY, COALESCE(fechaalta, getdate()), COALESCE(fechaBaja, getdate()))
					FROM clientesresumen CR
					LEFT JOIN clientes C ON C.icodcli = CR.icodcli
					WHERE C.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts exclipro rows per client, for summary rows of the Cliente type only. The type is
        /// fixed through Stipobd rather than the caller's tipobd list, so {tipobd} parameters play
        /// no part. COUNT(*) gives 0, not NULL, for clients with no rows.
        /// </summary>
        private void clientesresumenNumExpedientesCliente(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET numExpedientes = 
					(
						SELECT COUNT(*)
						FROM exclipro E
						WHERE E.icodcli = CR.icodcli
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            // Added after PrepararConsulta. Its name does not start with "tipobd", so it never
            // joins the expanded IN list in any case.
            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Cliente));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Same count as the Cliente version but over expalumnos, limited to Alumno rows; both
        /// methods write numExpedientes, each for its own type.
        /// </summary>
        private void clientesresumenNumExpedientesAlumno(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET numExpedientes = 
					(
						SELECT COUNT(*)
						FROM expalumnos E
						WHERE E.icodcli = CR.icodcli
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts clirelcli links where the client is on either side, principal or related, so each
        /// link counts once for each of its two clients.
        /// </summary>
        private void clientesresumenNumClientesCliente(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET numClientes = 
					(
						SELECT COUNT(*)
						FROM clirelcli
						WHERE clirelcli.icodcliprincipal = CR.icodcli OR clirelcli.icodclirelacionado = CR.icodcli
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Cliente));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// For Financiador rows, counts clifinanciador rows that name the client either as the
        /// financier or as the financed client.
        /// </summary>
        private void clientesresumenNumClientesFinanciador(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET numClientes = 
					(
						SELECT COUNT(*)
						FROM clifinanciador
						WHERE clifinanciador.icodclifinanciador = CR.icodcli OR clifinanciador.icodcli = CR.icodcli
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Financiador));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// For Paciente rows, counts clipacientes rows whose icodpaciente is the client. The four
        /// numClientes methods each fill the same column for a different type.
        /// </summary>
        private void clientesresumenNumClientesPaciente(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET numClientes = 
					(
						SELECT COUNT(*)
						FROM clipacientes
						WHERE clipacientes.icodpaciente = CR.icodcli
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Paciente));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Alumno version of numClientes, counting clialumnos rows whose icodalumnos is the client.
        /// </summary>
        private void clientesresumenNumClientesAlumno(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET numClientes = 
					(
						SELECT COUNT(*)
						FROM clialumnos
						WHERE clialumnos.icodalumnos = CR.icodcli
					)
					FROM clientesresumen CR
					WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Averages the numeric scores held as text in campo1 of completed actions. Commas become
        /// dots before the cast, so "7,5" becomes 7.50. Values that are empty, longer than seven
        /// characters or rejected by ISNUMERIC are skipped, and with no usable score the average is
        /// NULL.
        /// </summary>
        private void clientesresumenSatisfaccion(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET satisfaccion = 
					(
						SELECT AVG(CAST(REPLACE(S.campo1,',','.') AS DECIMAL(9, 2)))
						FROM segcli S
						WHERE S.icodcli = CR.icodcli
							AND S.acturealizada = 1 
							AND ISNULL(S.campo1, '') <> '' AND len(S.campo1) <= 7 AND ISNUMERIC(S.campo1) = 1
							{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            // Dates are matched on fecharealizacion. The placeholders become "AND fecharealizacion
            // >= @fechadesde" and "AND fecharealizacion <= @fechahasta" only when the caller
            // supplied those parameters.
            consulta = PrepararConsulta(consulta, parametros, "fecharealizacion", "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Takes campo1 from the newest completed action by dfechaact that passes the same text
        /// checks as satisfaccion, and casts it to DECIMAL(9, 2).
        /// </summary>
        private void clientesresumenUltimaValoracion(String connectionString, List<Parametro> parametros)
        {
            // The cast wraps the whole subquery, so a client with no qualifying action gets NULL,
            // because CAST of NULL stays NULL.
            string consulta = @"UPDATE CR
					SET ultimavaloracion = 
					CAST((
						SELECT TOP 1 (REPLACE(S.campo1,',','.'))
						FROM segcli S
						WHERE S.icodcli = CR.icodcli
							AND S.acturealizada = 1 
							AND ISNULL(S.campo1, '') <> '' AND len(S.campo1) <= 7 AND ISNUMERIC(S.campo1) = 1
							{fechadesde} {fechahasta}
						ORDER BY S.dfechaact DESC
					)AS DECIMAL(9, 2))
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "fecharealizacion", "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Among actions whose sactuacion mentions "encuesta", stores the share that are completed
        /// and of type 'Calidad de Servicio'. With four such actions of which three qualify, AVG of
        /// 1.0, 1.0, 1.0 and 0.0 gives 0.75; no survey actions gives NULL.
        /// </summary>
        private void clientesresumenParticipacionEnEncuestas(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET participacionencuestas = 
					(
						SELECT AVG(CASE WHEN S.acturealizada = 1 AND S.tipo LIKE 'Calidad de Servicio' THEN 1.0 ELSE 0.0 END)
						FROM segcli S
						WHERE S.icodcli = CR.icodcli
							AND sactuacion LIKE '%encuesta%'
							{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            // This method and several counts filter dates on dfechaact, while satisfaccion,
            // ultimavaloracion, comunicaciones, ausencias and asistencias use fecharealizacion.
            // Changing the field changes which actions fall in the range.
            consulta = PrepararConsulta(consulta, parametros, "dfechaact", "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts completed actions whose sactuacion contains 'Reclamación'. LIKE follows the
        /// column collation, so whether accents and case must match depends on the database.
        /// </summary>
        private void clientesresumenReclamacion(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET reclamacion = 
					(
						SELECT COUNT(*)
						FROM segcli S
						WHERE S.icodcli = CR.icodcli
							AND S.acturealizada = 1 AND sactuacion LIKE '%Reclamación%'
							{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "dfechaact", "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Same pattern as reclamacion, counting completed actions whose sactuacion contains
        /// 'Incidencia'.
        /// </summary>
        private void clientesresumenIncidencias(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET incidencias = 
					(
						SELECT COUNT(*)
						FROM segcli S
						WHERE S.icodcli = CR.icodcli
							AND S.acturealizada = 1 AND sactuacion LIKE '%Incidencia%'
							{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "dfechaact", "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts completed actions whose tipo contains llamada, correo or fax. The parentheses
        /// keep the OR group together, so acturealizada and the date bounds apply to all three.
        /// </summary>
        private void clientesresumenComunicaciones(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET comunicaciones = 
					(
						SELECT COUNT(*)
						FROM segcli S
						WHERE S.icodcli = CR.icodcli
							AND S.acturealizada = 1 
							AND (
								tipo LIKE '%llamada%' OR tipo LIKE '%correo%' OR tipo LIKE '%fax%'
							)
							{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "fecharealizacion", "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts pending actions (acturealizada = 0) that mention 'Informe', within a dfechaact
        /// range when one is given.
        /// </summary>
        private void clientesresumenInformesPendientes(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
					SET informespendientes = 
					(
						SELECT COUNT(*)
						FROM segcli S
						WHERE S.icodcli = CR.icodcli
							AND S.acturealizada = 0 AND sactuacion LIKE '%Informe%'	
							{fechadesde} {fechahasta}
					)
					FROM clientesresumen CR
					WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "dfechaact", "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Alumno-only count of completed actions whose tipo is 'Ausencia'. A LIKE pattern with no
        /// wildcard matches the whole value, acting as equality under the column collation.
        /// </summary>
        private void clientesresumenAusencias(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
						SET ausencias = 
						(
							SELECT COUNT(*)
							FROM segcli S
							WHERE S.icodcli = CR.icodcli
								AND S.acturealizada = 1 AND tipo LIKE 'Ausencia'
								{fechadesde} {fechahasta}
						)
						FROM clientesresumen CR
						WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "fecharealizacion", "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Mirror of ausencias for tipo 'Asistencia', with the same Alumno type and
        /// fecharealizacion range.
        /// </summary>
        private void clientesresumenAsistencias(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
						SET asistencias = 
						(
							SELECT COUNT(*)
							FROM segcli S
							WHERE S.icodcli = CR.icodcli
								AND S.acturealizada = 1 AND tipo LIKE 'Asistencia'
								{fechadesde} {fechahasta}
						)
						FROM clientesresumen CR
						WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "fecharealizacion", "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts pending 'Entrega de material' actions for Alumno rows, filtering dates on
        /// dfechaact.
        /// </summary>
        private void clientesresumenMaterialPendiente(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
						SET materialpendiente = 
						(
							SELECT COUNT(*)
							FROM segcli S
							WHERE S.icodcli = CR.icodcli
								AND S.acturealizada = 0 AND tipo LIKE 'Entrega de material'	
								{fechadesde} {fechahasta}
						)
						FROM clientesresumen CR
						WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "dfechaact", "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts the student's expalumnos rows in state 'Matriculado' whose expedien, joined on
        /// inumexp and iyear, is 'Abierto'. Testing EX.estado in WHERE drops rows with no matching
        /// expedien, so the LEFT JOIN behaves as an inner join here.
        /// </summary>
        private void clientesresumenMatriculas(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
						SET matriculas = 
						(
							SELECT COUNT(*)
							FROM expalumnos EA
							LEFT JOIN expedien EX ON EA.inumexp = EX.inumexp AND EA.iyear = EX.iyear
							WHERE EA.icodcli = CR.icodcli 
								AND EA.estadocurso LIKE 'Matriculado' 
								AND EX.estado LIKE 'Abierto'
						)
						FROM clientesresumen CR
						WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "EA.dfmatricula", "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Same count as matriculas, for courses in state 'Interesado' on open expedientes.
        /// </summary>
        private void clientesresumenNumCursosInteresado(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
						SET numCursosInteresado = 
						(
							SELECT COUNT(*)
							FROM expalumnos EA
							LEFT JOIN expedien EX ON EA.inumexp = EX.inumexp AND EA.iyear = EX.iyear
							WHERE EA.icodcli = CR.icodcli 
								AND EA.estadocurso LIKE 'Interesado' 
								AND EX.estado LIKE 'Abierto'
						)
						FROM clientesresumen CR
						WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "EA.dfmatricula", "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Same count, for courses in state 'Baja' on open expedientes.
        /// </summary>
        private void clientesresumenNumCursosBaja(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
						SET numCursosBaja = 
						(
							SELECT COUNT(*)
							FROM expalumnos EA
							LEFT JOIN expedien EX ON EA.inumexp = EX.inumexp AND EA.iyear = EX.iyear
							WHERE EA.icodcli = CR.icodcli 
								AND EA.estadocurso LIKE 'Baja' 
								AND EX.estado LIKE 'Abierto'
						)
						FROM clientesresumen CR
						WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Counts 'Reservado' courses on open expedientes. Among the expalumnos counts, only this
        /// one has date placeholders, which are filled on EA.dfmatricula.
        /// </summary>
        private void clientesresumenReservas(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
						SET reservas = 
						(
							SELECT COUNT(*)
							FROM expalumnos EA
							LEFT JOIN expedien EX ON EA.inumexp = EX.inumexp AND EA.iyear = EX.iyear
							WHERE EA.icodcli = CR.icodcli 
								AND EA.estadocurso LIKE 'Reservado' 
								AND EX.estado LIKE 'Abierto'
								{fechadesde} {fechahasta}
						)
						FROM clientesresumen CR
						WHERE CR.tipobd = @Stipobd";

            consulta = PrepararConsulta(consulta, parametros, "EA.dfmatricula", "CR.icodcli");

            parametros.Add(new Parametro(DbType.Int32, "Stipobd", TiposBaseDatos.Alumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Sums treatment prices from segodont, joined to segcli on client, action date and line,
        /// for actions flagged estratamiento and saldotratamiento. Each price is reduced by
        /// dctoGeneralPresupuesto as a percentage, with a NULL discount counted as 0. A client with
        /// no such lines gets NULL, not 0.
        /// </summary>
        private void clientesresumenTotalTratamientos(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
				        SET totalTratamientos = 
				        (
					       SELECT sum(precio * (1-(ISNULL(SO.dctoGeneralPresupuesto,0)/100)))
					        FROM segcli SC
							inner join segodont SO
							on SO.icodcli = SC.icodcli and SO.dfechaact = SC.dfechaact and SO.linea = SC.linea
					        WHERE SC.icodcli = CR.icodcli
						        AND SC.estratamiento = 1 and SC.saldotratamiento=1

				        )
				        FROM clientesresumen CR
				        WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Sums total over prevcobros rows that are collected (cobrado = 1), flagged
        /// bSaldoOdontograma and have origen 'cli'. The client is matched through inumexp rather
        /// than an icodcli column, and the result is NULL when nothing matches.
        /// </summary>
        private void clientesresumenTotalCobrosTratamientos(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
				        SET totalCobrosTratamientos = 
				        (
					        SELECT sum(total)
					        FROM prevcobros p
					        WHERE p.inumexp = CR.icodcli 
						        AND p.cobrado = 1 AND p.bSaldoOdontograma=1 AND p.origen = 'cli'
				        )
				        FROM clientesresumen CR
				        WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }

        /// <summary>
        /// Sums fimporte of the client's controlmutua rows flagged bSaldoOdontograma; NULL when
        /// there are none.
        /// </summary>
        private void clientesresumenTotalCobrosMutua(String connectionString, List<Parametro> parametros)
        {
            string consulta = @"UPDATE CR
				        SET totalCobrosMutua = 
				        (
					        SELECT sum(fimporte)
					        FROM controlmutua cm
					        WHERE cm.icodcli = CR.icodcli 
						        AND cm.bSaldoOdontograma=1
				        )
				        FROM clientesresumen CR
				        WHERE CR.tipobd IN ({tipobd})";

            consulta = PrepararConsulta(consulta, parametros, "CR.icodcli");

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(connectionString, consulta, parametros, QUERY_SECONDS_TIMEOUT);
        }
        #endregion

        /// <summary>
        /// Reads the full summary row for one client from the company database chosen by instancia
        /// and numEmpresa. Returns null when no row exists; otherwise maps the first row through
        /// GenericEntityHelper.FromDataRow.
        /// </summary>
        public clientesresumen buscarClientesresumen(string instancia, int numEmpresa, int icodcli)
        {
            string consulta = "SELECT * FROM clientesresumen WHERE icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count == 0)
                return null;

            return Modelo.Entidades.Generic.GenericEntityHelper.FromDataRow<clientesresumen>(tabla.Rows[0]);
        }

        /// <summary>
        /// Returns one column of a client's summary as text: null when there is no row or the value
        /// is DBNull, otherwise its ToString form. The column name is written into the SQL between
        /// brackets, because SQL parameters can carry values but not column names; only icodcli is
        /// bound as a parameter.
        /// </summary>
        public string buscarClientesResumenCampo(string instancia, int numEmpresa, int icodcli, string campo)
        {
            string consulta = "SELECT [" + campo + "] FROM clientesresumen WHERE icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return (valor == null || valor is DBNull) ? null : valor.ToString();
        }

        private static class TiposBaseDatos
        {
            public const int Cliente = 0;
            public const int Paciente = 4;
            public const int Alumno = 5;
            public const int Financiador = 11;
        }

        /// <summary>
        /// Overload for queries without a date filter. It passes a null date field, so both date
        /// placeholders are replaced with nothing.
        /// </summary>
        private string PrepararConsulta(string consulta, List<Parametro> parametros, string campoIcodcli)
        {
            return PrepararConsulta(consulta, parametros, null, campoIcodcli);
        }

        private string PrepararConsulta(string consulta, List<Parametro> parametros, string campoFecha, string campoIcodcli)
        {
            List<string> tipos = parametros.Where(p => p.nombre.StartsWith("tipobd")).Select(p => "@" + p.nombre).ToList();
            consulta = consulta.Replace("{tipobd}", tipos.Count > 0 ? string.Join(", ", tipos) : "NULL");

            // A date bound is added only when a date field was given and the matching parameter
            // exists. Each bound is independent, so a list with only fechadesde yields an
            // open-ended range.
            bool hayDesde = campoFecha != null && parametros.Any(p => p.nombre == "fechadesde");
            bool hayHasta = campoFecha != null && parametros.Any(p => p.nombre == "fechahasta");
            consulta = consulta.Replace("{fechadesde}", hayDesde ? " AND " + campoFecha + " >= @fechadesde" : string.Empty);
            consulta = consulta.Replace("{fechahasta}", hayHasta ? " AND " + campoFecha + " <= @fechahasta" : string.Empty);

            // Limits the run to one client when an icodcli parameter exists. The condition is
            // appended to the end of the text, so it joins the outer UPDATE's WHERE only because
            // every template ends with that clause; a template ending otherwise would produce
            // broken SQL.
            if (campoIcodcli != null && parametros.Any(p => p.nombre == "icodcli"))
                consulta += " AND " + campoIcodcli + " = @icodcli";

            return consulta;
        }
    }
}
