/*
 * Read queries over expediente actuaciones (segexp) and the data attached to them: client and
 * billing lists, a mobile listing with attachment counts, attendance grids, and checks for
 * documents, attachments, links, stock-linked concepts and mails. Every method builds its SQL text
 * and a list of named Parametro values and hands both to
 * FactoriaConexionSqlServer.ejecutarConsultaLectura. The connection is the company one from
 * ObtenerConfiguracion, except for the mail queries, which use the instance's common-table
 * connection. The attendance methods send one multi-statement batch that fills #TempDatos, builds
 * a column list @cols from its header strings and then executes a dynamic PIVOT, giving one row
 * per person and one column per header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Google.Apis.Calendar.v3.Data;
using Modelo.Clases;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// The caller's join is inserted after the fixed joins, and filtro goes after "where 1 =
        /// 1". Because of this, filtro must start with AND or OR, and both fragments need their own
        /// surrounding spaces.
        /// </summary>
        public DataTable obtenerActuacionesPendientesExpedientesCliente(string instancia, int numEmpresa, string filtro, string join, string union, int idCliente)
        {
            string consulta = "select segexp.inumexp, expedien.expediente as codigo, segexp.iyear, segexp.dfechaact, dfechanotificacion, segexp.linea, sactuacion, fecharealizacion, segexp.tiempo, horainiact, horafinact, segexp.publicar, subusu.nombre as usuario, " +
                               " expedien.descripcion, 0 as icodcli, segexp.acturealizada as realizado from segexp INNER JOIN expedien ON expedien.inumexp = segexp.inumexp AND expedien.iyear = segexp.iyear " +
                               "left join subusu on segexp.subusu = subusu.icodsubusu " + join + "where 1 = 1 " + filtro;

            // A non-empty union is added as a second SELECT, so it must return the same columns in
            // the same order. The ORDER BY added next then sorts the combined result, newest
            // dfechaact first.
            if (union.Length > 0)
                    consulta += "UNION " + union;

            // Nothing separates this text from what came before, so the last fragment appended
            // (filtro or union) has to end in a space.
            consulta += "order by dfechaact desc";

            List<Parametro> parametros = new List<Parametro>();
            // The base query references neither @dateNow nor @icodcli. Both exist only for the
            // caller's filtro, join or union text to use.
            parametros.Add(new Parametro(DbType.DateTime, "dateNow", DateTime.Now));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", idCliente));            
            
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
        }

        /// <summary>
        /// Lists one expediente's actuaciones, newest first. Each row carries counts of linked
        /// expedcto, expimage and googledocs rows, matched on expediente, year, date and line.
        /// filtro follows the WHERE and must start with AND.
        /// </summary>
        public DataTable obtenerActuacionesExpedienteMovil(string instancia, int numEmpresa, int codExpediente, int iyear, string filtro, bool todosLosCampos = false)
        {
            string consulta = "select S.inumexp as codigo, S.iyear, dfechaact, linea, sactuacion, subusu.nombre as usuario, acturealizada, " +
                "(SELECT count(lineadcto) FROM expedcto WHERE inumexp = S.inumexp AND iyear = S.iyear AND fechaactuacion = S.dfechaact AND linea = S.linea) as documentos, " +
                "(SELECT count(linea) FROM expimage WHERE inumexp = S.inumexp AND iyear = S.iyear AND dfechaactuacion = S.dfechaact AND lineaactu = S.linea) as adjuntos, " +
                "(SELECT count(id) FROM googledocs WHERE dcto = S.inumexp AND ano = S.iyear AND dfechaact = S.dfechaact AND linea = S.linea) as googledocs " +
                (todosLosCampos ? ", coalesce(e.descripcion, '') descripcionexpcli, S.horainiact, S.horafinact, S.tipo, S.tipoactu, S.backcolor, S.alertas, S.agenda, S.alarmaven, S.notas, S.notas2, S.notas3, S.notas4, S.notas5, S.notas6 " : "") +
                "from segexp S left join subusu on S.subusu = subusu.icodsubusu " +
                (todosLosCampos ? "left join expedien e on e.iyear = S.iyear and e.inumexp = S.inumexp " : "") +
                "where S.inumexp = @inumexp AND S.iyear = @iyear " + filtro + " order by S.dfechaact desc";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            // Names the four result columns that together identify an actuación (codigo is
            // S.inumexp under its alias). They are passed as the fourth argument of
            // ejecutarConsultaLectura.
            List<string> camposTablaExclipros = new List<string>();
            camposTablaExclipros.Add("dfechaact");
            camposTablaExclipros.Add("iyear");
            camposTablaExclipros.Add("codigo");
            camposTablaExclipros.Add("linea");

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros, camposTablaExclipros);
        }

        public DataTable obtenerListaActuacionesPendientesFacturar(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Returns the billable actuaciones of one expediente that are not yet invoiced.
            // facturable must be non-zero, with null counted as 0, and facturado must be -1 or
            // null. Every row starts with the constant column Selec = 1.
            string consulta = " select 1 as Selec,inumexp, iyear ,dfechaact,linea,sactuacion,tiempo,subusu,precio,unidad,importe, "
                    + " fechacuentas,facturado,numfactura,subusufact,yearfact,serie,origenfact, "
                    + " subusu.nombre as susuario, acturealizada "                    
                    + " from segexp "
                    + " LEFT JOIN subusu ON segexp.subusu = subusu.icodsubusu "
                    + " where isnull(facturable,0)<>0 and (facturado=-1 or facturado is null) "
                    + " and inumexp=@inumexp and iyear=@iyear";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
        }

        /// <summary>
        /// Builds an attendance grid for one expediente. It has one row per person (icodcli,
        /// repeated as foto, and snombrecli) and one column per actuación of type tipoActuacion
        /// between fechaini and fechafin. Each cell holds the attendance estado, 'SinEstado' or
        /// 'SinMatricula'. clientesPorExp chooses where the people come from: the expediente
        /// enrolment tables or the per-actuación participant tables.
        /// </summary>
        public DataTable obtenerActuacionesAsistenciaExpedientesCliente(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fechaini, DateTime fechafin, string tipoActuacion, string filtroEstado, bool verAlumnos, bool verPacientes, bool verClientes, bool clientesPorExp = true)
        {
            string consulta = "";            
            string consultaTablas = "";
            string consultaWhere = "";

            // In this mode every enrolled person of the chosen kinds is paired with every matching
            // actuación. Asistencia is 'SinMatricula' when the enrolment estadocurso has no
            // combovalores entry or its selec2 is 0. Otherwise it is the ControlAsistencia estado,
            // or 'SinEstado' when no attendance row exists.
            if (clientesPorExp)
            {
                // filtroEstado is a ready comma-separated list placed straight into an IN on the
                // enrolment estadocurso. An empty string adds no filter.
                if (filtroEstado != "") filtroEstado = " AND E.estadocurso IN (" + filtroEstado + ") ";
                consultaTablas = " ( ";
                // The opening " ( " is 3 characters long. Comparing against this length tells
                // whether a table was already added, so UNION ALL is written only between tables.
                // With verAlumnos and verPacientes set, the result is " ( SELECT … FROM expalumnos
                // UNION ALL (SELECT … FROM exppacientes) )".
                int largoConsultaTablas = consultaTablas.Length;

                // Each chosen source also adds its tipobd value to the clientes condition: 0 for
                // exclipro, 5 for expalumnos and 4 for exppacientes, joined by OR. For example, "(
                // C.tipobd = 5 OR C.tipobd = 4 )".
                consultaWhere = "(";
                if (verClientes)
                {
                    consultaTablas += " SELECT inumexp, iyear, linea, icodcli, estadocurso FROM exclipro ";
                    consultaWhere += " C.tipobd = 0 ";
                }
                if (verAlumnos)
                {
                    if (consultaTablas.Length > largoConsultaTablas) consultaTablas += " UNION ALL ";
                    consultaTablas += " SELECT inumexp, iyear, linea, icodcli, estadocurso FROM expalumnos ";

                    if (consultaWhere.Length > 1) consultaWhere += " OR ";
                    consultaWhere += " C.tipobd = 5 ";
                }
                if (verPacientes)
                {
                    if (consultaTablas.Length > largoConsultaTablas) consultaTablas += " UNION ALL ";
                    consultaTablas += " (SELECT inumexp, iyear, linea, icodcli, estadocurso FROM exppacientes) ";

                    if (consultaWhere.Length > 1) consultaWhere += " OR ";
                    consultaWhere += " C.tipobd = 4 ";
                }
                if (consultaTablas.Length == largoConsultaTablas) consultaTablas = "";
                else consultaTablas += " )";

                if (consultaWhere.Length == 1) consultaWhere = "";
                else consultaWhere += " )";

                consulta = "SELECT CONVERT(VARCHAR, S.dfechaact, 103) + ' ' + convert(char(5), S.horainiact, 108) + ' *' + CONVERT(varchar(10), S.inumexp)  + ';' + CONVERT(varchar(10), S.iyear) + ';' + CONVERT(varchar(10), S.linea) + ';' + ';' + convert(char(5), S.horainiact, 108) + ';' + convert(char(5), S.horafinact, 108) + ';' + CONVERT(varchar(10), ISNULL(S.precio,0)) + ';' + CONVERT(varchar(10), ISNULL(S.tiempo,0)) + ';' +  CONVERT(varchar(10), ISNULL(S.unidad,0)) + '*' AS dfechaact, C.snombrecli, C.icodcli, " +
                        "CASE WHEN CV.selec2 = 0 OR CV.selec2 IS NULL THEN 'SinMatricula' ELSE ISNULL(CA.estado,'SinEstado') END  AS Asistencia " +
                        "INTO #TempDatos " +
                        "FROM segexp S INNER JOIN " + consultaTablas + " E ON S.inumexp = E.inumexp AND S.iyear = E.iyear " +
                        " INNER JOIN clientes C ON E.icodcli = C.icodcli AND " + consultaWhere + " " +
                        "LEFT OUTER JOIN ControlAsistencia CA ON S.inumexp = CA.inumexp AND S.iyear = CA.iyear AND S.dfechaact = CA.dfechaact AND S.linea = CA.linea AND C.icodcli = CA.icodcli " +
                        "LEFT OUTER JOIN [" + (instancia ?? "").Replace("]", "]]") + "advAboCom].dbo.combovalores CV ON E.estadocurso = CV.valor AND CV.tabla = 'expalumnos' AND CV.campo = 'estadocurso' " +
                        "WHERE S.inumexp = @inumexp AND S.iyear= @iyear " + filtroEstado +
                        "AND S.dfechaact>= @fechaini AND  S.dfechaact <= @fechafin AND S.tipo = @tipoActuacion " +                        
                        "DECLARE @cols AS NVARCHAR(MAX), @query  AS NVARCHAR(MAX); " +
                        "SET @cols = STUFF((SELECT ',' + '[' + CONVERT(VARCHAR(MAX), dfechaact, 103) + ']' FROM #TempDatos S GROUP BY dfechaact ORDER BY convert(datetime, SUBSTRING(dfechaact, 0, 17), 103) FOR XML PATH(''), TYPE " +
                            ").value('.', 'NVARCHAR(MAX)') ,1,1,'') ";
            }
            else
            {
                // In this mode people come from each actuación's participant tables. icodalum and
                // icodpac are renamed to icodcli so the three tables can be stacked with UNION
                // ALL.
                consultaTablas = " ( ";
                int largoConsultaTablas = consultaTablas.Length;

                consultaWhere = "(";
                if (verClientes)
                {
                    consultaTablas += "  SELECT inumexp, iyear, dfechaact, linea, icodcli AS icodcli FROM segexpClientes ";
                    consultaWhere += " C.tipobd = 0 ";
                }
                if (verAlumnos)
                {
                    if (consultaTablas.Length > largoConsultaTablas) consultaTablas += " UNION ALL ";
                    consultaTablas += " SELECT inumexp, iyear, dfechaact, linea, icodalum AS icodcli FROM segexpAlumnos ";

                    if (consultaWhere.Length > 1) consultaWhere += " OR ";
                    consultaWhere += " C.tipobd = 5 ";
                }
                if (verPacientes)
                {
                    if (consultaTablas.Length > largoConsultaTablas) consultaTablas += " UNION ALL ";
                    consultaTablas += " SELECT inumexp, iyear, dfechaact, linea, icodpac AS icodcli FROM segexpPacientes ";

                    if (consultaWhere.Length > 1) consultaWhere += " OR ";
                    consultaWhere += " C.tipobd = 4  ";
                }
                if (consultaTablas.Length == largoConsultaTablas) consultaTablas = "";
                else consultaTablas += " )";

                if (consultaWhere.Length == 2) consultaWhere = "";
                else consultaWhere += ") AND C.icodcli = SA.icodcli ";


                // #TablaDias holds one header per actuación of the type in range, in the same
                // format as the other mode, plus the raw date as fechaOriginal for joining back.
                // @cols is built from #TablaDias, so an actuación with no participants still
                // becomes a column. #TempDatos gets one row per participant and actuación.
                // Asistencia there is 'SinMatricula' when no #TablaDias row matches, otherwise the
                // ControlAsistencia estado or 'SinEstado'. consultaWhere is the whole ON condition
                // of the clientes join, which is why it carries C.icodcli = SA.icodcli.
                consulta = "SELECT CONVERT(VARCHAR, S.dfechaact, 103) +' ' + convert(char(5), S.horainiact, 108) + ' *' + CONVERT(varchar(10), S.inumexp) + ';'  + CONVERT(varchar(10), S.iyear) + ';' + CONVERT(varchar(10), S.linea) + ';;' + convert(char(5), S.horainiact, 108) + ';' + convert(char(5), S.horafinact, 108) + ';' + CONVERT(varchar(10), ISNULL(S.precio,0)) + ';' + CONVERT(varchar(10), ISNULL(S.tiempo,0)) + ';' + CONVERT(varchar(10), ISNULL(S.unidad,0)) + '*' AS dfechaact, " +
                    "S.inumexp, S.iyear, S.dfechaact AS fechaOriginal, S.tipo, S.linea " +
                    "INTO #TablaDias " +
                    "FROM segexp S " + 
                    "WHERE S.inumexp = @inumexp AND S.iyear = @iyear AND S.dfechaact >= @fechaini AND S.dfechaact <= @fechafin AND S.tipo = @tipoActuacion " +
                    "DECLARE @cols AS NVARCHAR(MAX), @query  AS NVARCHAR(MAX); " +
                    "SET @cols = STUFF((SELECT ',' + '[' + CONVERT(VARCHAR(MAX), dfechaact, 103) + ']' FROM #TablaDias S GROUP BY dfechaact ORDER BY convert(datetime, SUBSTRING(dfechaact, 0, 17), 103) " +
                        " FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'),1,1,'') " +
                    " SELECT C.snombrecli, C.icodcli, T.dfechaact, " +
                    " CASE WHEN T.inumexp IS NULL THEN 'SinMatricula' ELSE ISNULL(CA.estado, 'SinEstado') END AS Asistencia " +                    
                    " INTO #TempDatos " +

                    " FROM " + consultaTablas + " SA " +
                    " INNER JOIN segexp S ON S.inumexp = SA.inumexp AND S.iyear = SA.iyear AND S.dfechaact = SA.dfechaact AND S.linea = SA.linea " +  

                    " AND S.tipo = @tipoActuacion " +

                    " INNER JOIN clientes C ON " + consultaWhere +
                    " LEFT OUTER JOIN ControlAsistencia CA ON SA.inumexp = CA.inumexp AND SA.iyear = CA.iyear AND SA.dfechaact = CA.dfechaact AND SA.linea = CA.linea AND C.icodcli = CA.icodcli " +
                    " LEFT OUTER JOIN #TablaDias T ON T.inumexp = SA.inumexp AND T.iyear = SA.iyear AND T.fechaOriginal = SA.dfechaact AND T.linea = SA.linea " +

                    " WHERE SA.inumexp = @inumexp AND SA.iyear = @iyear AND SA.dfechaact >= @fechaini AND SA.dfechaact <= @fechafin ";

                filtroEstado = "";
            }


            // Both modes leave #TempDatos and @cols ready for this shared PIVOT. @cols is the
            // distinct headers in brackets, joined by commas, with the leading comma removed by
            // STUFF. They are sorted by their first 16 characters read back as a dd/mm/yyyy hh:mm
            // datetime (SUBSTRING from 0 with length 17 yields characters 1–16), so columns run in
            // time order rather than text order. The statement is built as text because PIVOT
            // needs its column list written into the query.
            string final = consulta + "SET @query = 'SELECT icodcli, icodcli as foto, snombrecli, ' + @cols + ' FROM ( SELECT * FROM #TempDatos ) x PIVOT ( MAX (Asistencia) FOR dfechaact IN (' + @cols + ')) p ' EXECUTE(@query) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaini", fechaini));
            parametros.Add(new Parametro(DbType.DateTime, "fechafin", fechafin));
            // tipoActuacion is compared for equality with S.tipo, so only actuaciones of exactly
            // that type appear.
            parametros.Add(new Parametro(DbType.String, "tipoActuacion", tipoActuacion));

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, final, parametros);
        }

        /// <summary>
        /// Builds a single-day attendance grid for one expediente. Its columns are the visible
        /// labels (bocultar = 0) configured for 'gridasistencia' in etiexcel, not actuaciones. Both
        /// etiexcel and combovalores are read from the database named instancia plus "advAboCom",
        /// with any ']' doubled so the name stays inside its brackets. People are chosen with the
        /// same enrolment tables, tipobd values and filtroEstado rule as the enrolment mode of the
        /// full grid.
        /// </summary>
        public DataTable obtenerControlAsistenciaBasicoExpedientes(string instancia, int numEmpresa, int codExpediente, int iyear, DateTime fechaini, string filtroEstado, bool verAlumnos, bool verPacientes, bool verClientes)
        {
            string consulta = "";
            string consultaTablas = "";
            string consultaWhere = "";

            if (filtroEstado != "") filtroEstado = " AND E.estadocurso IN (" + filtroEstado + ") ";
            consultaTablas = " ( ";
            int largoConsultaTablas = consultaTablas.Length;

            consultaWhere = "(";
            if (verClientes)
            {
                consultaTablas += " SELECT inumexp, iyear, linea, icodcli, estadocurso FROM exclipro ";
                consultaWhere += " C.tipobd = 0 ";
            }
            if (verAlumnos)
            {
                if (consultaTablas.Length > largoConsultaTablas) consultaTablas += " UNION ALL ";
                consultaTablas += " SELECT inumexp, iyear, linea, icodcli, estadocurso FROM expalumnos ";

                if (consultaWhere.Length > 1) consultaWhere += " OR ";
                consultaWhere += " C.tipobd = 5 ";
            }
            if (verPacientes)
            {
                if (consultaTablas.Length > largoConsultaTablas) consultaTablas += " UNION ALL ";
                consultaTablas += " (SELECT inumexp, iyear, linea, icodcli, estadocurso FROM exppacientes) ";

                if (consultaWhere.Length > 1) consultaWhere += " OR ";
                consultaWhere += " C.tipobd = 4 ";
            }
            if (consultaTablas.Length == largoConsultaTablas) consultaTablas = "";
            else consultaTablas += " )";

            if (consultaWhere.Length == 1) consultaWhere = "";
            else consultaWhere += " )";

            // The header keeps the actuación layout with linea fixed at 0, the label's campo in
            // the fourth slot and @fechaini's hh:mm twice. Inside campo, '[' and ']' become '/{/'
            // and '/}/', and ';' and '*' become '/¨/' and '/#/'. This stops the value from closing
            // the bracketed column name or being read as a separator. Attendance matches on that
            // campo, with CA.linea null and CA.dfechaact equal to @fechaini. The etiexcel subquery
            // carries @inumexp and @iyear, so every label joins to every enrolled person.
            consulta = "SELECT TE.etiqueta + ' *' + CONVERT(varchar(10), E.inumexp) + ';' + CONVERT(varchar(10), E.iyear) + ';0;' + REPLACE(REPLACE(REPLACE(REPLACE(TE.campo,'[','/{/'), ']', '/}/'),';','/¨/'),'*','/#/') + ';' + convert(char(5), @fechaini, 108) + ';' + convert(char(5), @fechaini, 108) + '*' AS dfechaact, C.snombrecli, C.icodcli, " +
                        "CASE WHEN CV.selec2 = 0 OR CV.selec2 IS NULL THEN 'SinMatricula' ELSE ISNULL(CA.estado, 'SinEstado') END AS Asistencia " +
                        "INTO #TempDatos " +
                        "FROM " + consultaTablas + " E " +

                        "INNER JOIN(SELECT @inumexp AS inumexp, @iyear AS iyear, * FROM[" + (instancia ?? "").Replace("]", "]]") + "advAboCom].dbo.etiexcel " +
                                    "WHERE tabla = 'gridasistencia' AND bocultar = 0) TE ON E.inumexp = TE.inumexp AND E.iyear = TE.iyear " +

                        "INNER JOIN clientes C ON E.icodcli = C.icodcli AND " + consultaWhere +
                        "LEFT OUTER JOIN ControlAsistencia CA ON E.inumexp = CA.inumexp AND E.iyear = CA.iyear AND @fechaini = CA.dfechaact AND CA.linea IS NULL AND TE.campo = CA.campo AND C.icodcli = CA.icodcli " +
                        "LEFT OUTER JOIN[" + (instancia ?? "").Replace("]", "]]") + "advAboCom].dbo.combovalores CV ON E.estadocurso = CV.valor AND CV.tabla = 'expalumnos' AND CV.campo = 'estadocurso' " +

                        "WHERE E.inumexp = @inumexp AND E.iyear = @iyear " + filtroEstado +

                        "DECLARE @cols AS NVARCHAR(MAX), @query  AS NVARCHAR(MAX); " +

                        "SET @cols = STUFF((SELECT ',' + '[' + CONVERT(VARCHAR(MAX), dfechaact, 103) + ']' FROM #TempDatos S GROUP BY dfechaact ORDER BY dfechaact FOR XML PATH(''), TYPE " +
                        ").value('.', 'NVARCHAR(MAX)') ,1,1,'') " +
                        "SET @query = 'SELECT icodcli, icodcli as foto, snombrecli, ' + @cols + ' FROM ( SELECT * FROM #TempDatos ) x PIVOT ( MAX (Asistencia) FOR dfechaact IN (' + @cols + ')) p ' EXECUTE(@query) ";

            // Here @cols is sorted by the plain header text, so label columns come out in the text
            // order of etiqueta.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaini", fechaini)); 

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
        }

        /// <summary>
        /// Takes the last row of obtenerActuacionesExpediente's unfiltered result, in the order
        /// returned. It loads that row with buscar using its dfechaact and linea, and returns null
        /// for an expediente with no actuaciones. The cast requires linea to be an Int32.
        /// </summary>
        public segexp obtenerUltimaActuacion(string instancia, int numEmpresa, int codExpediente, int iyear)
        {
            DataTable dtActuacionesExpediente = obtenerActuacionesExpediente(instancia, numEmpresa, codExpediente, iyear, "");
            if(dtActuacionesExpediente.Rows.Count > 0)
                return buscar(instancia, numEmpresa, codExpediente, iyear, Convert.ToDateTime(dtActuacionesExpediente.Rows[dtActuacionesExpediente.Rows.Count - 1]["dfechaact"]), (int)dtActuacionesExpediente.Rows[dtActuacionesExpediente.Rows.Count - 1]["linea"], true);
            else return null;
        }

        /// <summary>
        /// Returns true when the expediente already has a 'Hito' actuación created from the given
        /// predefined actuación code. The pattern has no wildcards, so the LIKE works as an
        /// equality test on tipo.
        /// </summary>
        public bool ExsiteActuExpConPredefinida(string instancia, int numEmpresa, int inumexp, int iyear, int? icodigoactupredef)
        {
            string consulta = "SELECT linea FROM segexp WHERE inumexp = @inumexp AND iyear = @iyear AND tipo like 'Hito' AND icodigoactupredef = @icodigoactupredef";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodigoactupredef", icodigoactupredef));

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// These checks share an actuación's key (expediente, year, date, line), but each child
        /// table names the date and line columns differently. expedcto uses fechaactuacion and
        /// linea, expimage uses dfechaactuacion and lineaactu, and expLink uses dfechaactuacion and
        /// lineaactuacion. Any returned row gives true.
        /// </summary>
        public bool tieneDocumentos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            string consulta = "SELECT lineadcto FROM expedcto WHERE inumexp = @inumexp AND iyear = @iyear AND fechaactuacion = @fechaactuacion AND linea = @linea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// This is the same match used for the adjuntos count in obtenerActuacionesExpedienteMovil,
        /// returned as a boolean.
        /// </summary>
        public bool tieneAdjuntos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            string consulta = "SELECT linea FROM expimage WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaactuacion = @dfechaactuacion AND lineaactu = @lineaactu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "lineaactu", linea));

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
            return dt.Rows.Count > 0;
        }

        public bool tieneLinks(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            string consulta = "SELECT lineaLink FROM expLink WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaactuacion = @dfechaactuacion AND lineaactuacion = @lineaactuacion";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaactuacion", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "lineaactuacion", linea));

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Counts the segclider rows tied to the actuación through dfechaactexp and lineaexp that
        /// have at least one movstock row pointing at them. COUNT always returns exactly one row,
        /// so Rows[0] is always present.
        /// </summary>
        public bool tieneSegclider(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            string consulta = @"select count(segclider.id) as numconceptos
				from segclider
				where inumexp = @inumexp and iyear = @iyear and dfechaactexp = @dfechaact and lineaexp = @linea
				and (select count(movstock.idsegclider) from movstock where movstock.idsegclider = segclider.id) > 0";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, consulta, parametros);
            return Convert.ToInt32(dt.Rows[0]["numconceptos"]) > 0;
        }

        /// <summary>
        /// Lists the mails tied to one actuación, with tipo 0 from mailasociacion and tipo 1 from
        /// mailemailer; an empty table means there are none. Both sources are in the instance's
        /// common tables, where numEmpresa is matched against usuario and only origen 1 rows count.
        /// UNION drops duplicate pairs.
        /// </summary>
        public DataTable tieneCorreos(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fechaActuacion, int linea)
        {
            string consulta = "SELECT M.id as id, 0 as tipo FROM mail M JOIN mailasociacion A ON M.id = A.idmail WHERE A.origen = 1 AND A.usuario = @usuario AND A.dcto = @dcto AND A.ano = @ano AND A.fechaseg = @fechaseg AND A.lineaseg = @lineaseg " +
                               "UNION " +
                               "SELECT id as id, 1 as tipo FROM mailemailer WHERE origen = 1 AND usuario = @usuario AND dcto = @dcto AND ano = @ano AND fechaseg = @fechaseg AND lineaseg = @lineaseg ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseg", fechaActuacion));
            parametros.Add(new Parametro(DbType.Int32, "lineaseg", linea));
            parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Lists every mail linked to any actuación of the expediente, with the link columns
        /// renamed to the segexp names dfechaact, linea, inumexp and iyear. Only the mailemailer
        /// branch skips rows whose fechaseg is null.
        /// </summary>
        public DataTable obtenerIdsCorreos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = "SELECT A.idmail as id, 0 as tipo, A.fechaseg as dfechaact, A.lineaseg as linea, A.dcto as inumexp, A.ano as iyear FROM mailasociacion A WHERE A.origen = 1 AND A.usuario = @usuario AND A.dcto = @dcto AND A.ano = @ano " +
                               "UNION " +
                                "SELECT id as id, 1 as tipo, fechaseg as dfechaact, lineaseg as linea, dcto as inumexp, ano as iyear  FROM mailemailer WHERE origen = 1 AND usuario = @usuario AND dcto = @dcto AND ano = @ano AND fechaseg IS NOT NULL";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "ano", iyear));
            parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
    }
}
