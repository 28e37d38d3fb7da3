/*
 * Reads and updates rows of the segexp table, the actuaciones of each expediente, on the SQL
 * Server database of the company chosen by instancia and numEmpresa. Every method builds
 * parameterized SQL with a list of Parametro and runs it through FactoriaConexionSqlServer, as a
 * write for the two state changes and as a read for everything else. Single-row lookups turn the
 * first matching row into a segexp through parsearSegexp. The DataTable listings for one
 * expediente or for one client all go through a single private query builder, whose columns and
 * joins depend on the company's config flags and on the class's consultaOcupacion text.
 */
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;


namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Cambia el estado de la actuación y a la par fija la fecha correspondiente al nuevo estado de la actuación cuyos datos se especifican
        /// Esta función no se puede usar para fijar un nuevo estado EN_CURSO o DESCONOCIDO porque esos estados son resultado de computación y no
        /// forman parte de la tabla de estados de actuación
        /// </summary>
        public void cambiarEstadoActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, 
            Servicios.ServicioHistorial.EstadoActuacion nuevoEstado, DateTime fechaNuevoEstado)
        {
            String extrasUpdate = "";
            // Each storable state has its own date column, so the switch picks the column to stamp
            // together with the new state. For example, CANCELADA selects fechaCancelacion.
            switch (nuevoEstado)
            {
                case Servicios.ServicioHistorial.EstadoActuacion.PENDIENTE:
                    extrasUpdate = "dfechanotificacion";
                    break;
                case Servicios.ServicioHistorial.EstadoActuacion.CANCELADA:
                    extrasUpdate = "fechaCancelacion";
                    break;
                case Servicios.ServicioHistorial.EstadoActuacion.CONFIRMADA:
                    extrasUpdate = "fechaConfirmacion";
                    break;
                case Servicios.ServicioHistorial.EstadoActuacion.REALIZADA:
                    extrasUpdate = "fecharealizacion";
                    break;
                // These two states are rejected before any SQL is built, so an invalid call never
                // reaches the database.
                case Servicios.ServicioHistorial.EstadoActuacion.DESCONOCIDO:
                case Servicios.ServicioHistorial.EstadoActuacion.EN_CURSO:
                    throw new Exception("Este método no se puede usar para hacer este cambio");
            }

            // The leading comma and trailing space place the date assignment after the state
            // assignment and keep it apart from the WHERE that follows. For CANCELADA this yields
            // ", fechaCancelacion = @fechaNuevoEstado ".
            extrasUpdate = String.Format(", {0} = @fechaNuevoEstado ", extrasUpdate);

            // The row is identified by the four-column key inumexp, iyear, dfechaact, linea. The
            // company is never filtered inside the SQL because it is chosen by the connection.
            string consulta = @"UPDATE segexp 
								SET idEstadoActuacion = @nuevoEstado" + extrasUpdate + @"WHERE inumexp = @inumexp
									AND iyear = @iyear
									AND dfechaact = @dfechaact
									AND linea = @linea";

            

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            // The state is stored as the integer value of the enum in idEstadoActuacion.
            parametros.Add(new Parametro(DbType.Int32, "nuevoEstado", (int)nuevoEstado));
            parametros.Add(new Parametro(DbType.DateTime, "fechaNuevoEstado", fechaNuevoEstado));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }



        /// <summary>
        /// Cambia el estado de comunicación de la actuación a la que se hace referencia con los parámetros del método
        /// </summary>
        public void cambiarEstadoComunicacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea,
            string nuevoEstadoComunicacion)
        {
            // Uses the same four-column key as cambiarEstadoActuacion and writes the given text as
            // it is, with no check against a list of states.
            string consulta = @"UPDATE segexp 
								SET estadocomunicacion = @nuevoEstadoComunicacion
								WHERE inumexp = @inumexp
								AND iyear = @iyear
								AND dfechaact = @dfechaact
								AND linea = @linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "nuevoEstadoComunicacion", nuevoEstadoComunicacion));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /// <summary>
        /// All lookups in this file that return segexp entities map rows through this single
        /// method. The conversion itself is delegated to GenericEntityHelper.FromDataRow.
        /// </summary>
        public segexp parsearSegexp(DataRow fila)
        {
            return Modelo.Entidades.Generic.GenericEntityHelper.FromDataRow<segexp>(fila);
        }

        /// <summary>
        /// Looks a row up by its id column and returns null when no row matches, rather than
        /// throwing.
        /// </summary>
        public segexp buscar(string instancia, int numEmpresa, int id)
        {
            string consulta = "SELECT * FROM segexp WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (dt.Rows.Count > 0)
                return parsearSegexp(dt.Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// Looks a row up by its four-column key. When no row matches, it throws by default and
        /// returns null only when throwIfNotExists is false.
        /// </summary>
        public segexp buscar(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool throwIfNotExists = true)
        {
            string consulta = "SELECT * from segexp WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return parsearSegexp(fila);
            }
            else
            {
                // The message joins the key parts with spaces. For inumexp 12 and linea 3 it reads
                // "12 <iyear> <short date of dfechaact> 3 segexp".
                if (throwIfNotExists)
                    throw new InstanceNotFoundException(inumexp.ToString() + " " + iyear.ToString() + " " + dfechaact.ToShortDateString() + " " + linea.ToString() + " segexp");
                else
                    return null;
            }

        }

        public segexp BuscarActuacionRelacionadaCuencli(string instancia, int numEmpresa, cuencli cuenta)
        {
            // A null account returns null without touching the database.
            if (cuenta == null)
                return null;
            // basado en primary key
            string consulta = @"select * from segexp  inner join segexp_cuencli as relacion on segexp.inumexp = relacion.inumexp_segexp and 
                segexp.iyear = relacion.iyear_segexp and 
                segexp.dfechaact = relacion.dfechaact_segexp and 
                segexp.linea = relacion.linea_segexp 
                where relacion.icodcli_cuencli = @icodcli and relacion.linea_cuencli = @linea and relacion.dfecha_cuencli = @dfecha";

            // The three parameters are the key of the cuencli row. The segexp_cuencli relation
            // table maps them to the four-part segexp key.
            List<Parametro> lparam = new List<Parametro>();
            lparam.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
            lparam.Add(new Parametro(DbType.Int32, "linea", cuenta.linea));
            lparam.Add(new Parametro(DbType.DateTime, "dfecha", cuenta.dfecha));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lparam);
            // If several actuaciones are related to the same account, only the first row returned
            // is used.
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return parsearSegexp(fila);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when another actuación on the same day overlaps the time span, optionally
        /// limited to one aula or resource and optionally excluding the actuación being edited.
        /// </summary>
        public bool hayActuacionesEnHora(string instancia, int numEmpresa, DateTime dfechaact, DateTime horaini, DateTime horafin, string aulaOrecurso, int? linea, int? codigo, int? iyear)
        {
            // A row conflicts in three cases: the new start falls inside it, the new end falls
            // inside it, or the new span contains it. CONVERT style 108 gives hh:mi:ss, and the
            // parameters are TimeSpan strings in the same hh:mm:ss form, so text order matches
            // time order.
            string consulta = @"SELECT inumexp, sactuacion FROM segexp
				WHERE dfechaact = @dfechaact AND 
				((@horaini >= CONVERT(VARCHAR(8),horainiact,108) AND @horaini <= CONVERT(VARCHAR(8),horafinact,108)) 
				OR (@horafin >= CONVERT(VARCHAR(8),horainiact,108) AND @horafin <= CONVERT(VARCHAR(8),horafinact,108)) 
				OR (@horaini <= CONVERT(VARCHAR(8),horainiact,108) AND @horafin >= CONVERT(VARCHAR(8),horafinact,108)))";

           


            List<Parametro> parametros = new List<Parametro>();
            // Only the date part is compared, because dfechaact holds the day and the hours are
            // checked separately.
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact.Date));
            // The span is narrowed by one minute at each end so that touching spans are not
            // counted. For a new 10:00–11:00 against an existing 09:00–10:00, @horaini becomes
            // "10:01:00" and @horafin "10:59:00", so none of the three conditions holds.
            parametros.Add(new Parametro(DbType.String, "horaini", horaini.AddMinutes(1).TimeOfDay.ToString()));
            parametros.Add(new Parametro(DbType.String, "horafin",  horafin.AddMinutes(-1).TimeOfDay.ToString()));

            // The exclusion applies only when all three key parts are given. It drops the
            // actuación itself, so re-saving it does not clash with its own stored hours.
            if (linea != null && codigo != null && iyear != null)
            {
                // The clause follows the closing parenthesis directly. Its trailing space keeps it
                // apart from the aula clause that may follow.
                consulta += "AND (linea <> @linea OR inumexp <> @codigo OR iyear <> @iyear) ";
                parametros.Add(new Parametro(DbType.Int32, "linea", linea));
                parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            }

            // With a null or empty aula, an actuación in any aula on that day counts as a
            // conflict.
            if (aulaOrecurso != null && aulaOrecurso != "")
            {
                consulta += "AND aula = @recursoOaula";
                parametros.Add(new Parametro(DbType.String, "recursoOaula", aulaOrecurso));
            }
                
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado.Rows.Count > 0;
        }

        /// <summary>
        /// Lists the actuaciones of one user, of one type, on one day, as text ready for a message.
        /// The result is an empty string when there are none.
        /// </summary>
        public string ActuacionesDeTipoEnDia(string instancia, int numEmpresa, int subusu, string tipoactu, DateTime fecha, Nullable<int> idExcluir)
        {
            // ISNULL turns missing parts into empty text so that one NULL does not make the whole
            // concatenation NULL. The type is matched against either the tipoactu column or the
            // tipo column.
            string consulta = @"SELECT ISNULL(e.snumasunto, '') + ' - ' + ISNULL(e.descripcion, '') + ' - ' + ISNULL(s.sactuacion, '')
									FROM segexp s
									LEFT JOIN expedien e ON e.inumexp = s.inumexp AND e.iyear = s.iyear
									WHERE subusu = @subusu
									AND (tipoactu = @tipoactu OR s.tipo = @tipoactu) 
									AND dfechaact = @fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", subusu));
            parametros.Add(new Parametro(DbType.String, "tipoactu", tipoactu));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            // idExcluir lets the caller leave out the actuación being edited so that it does not
            // report itself.
            if (idExcluir.HasValue)
            {
                consulta += " AND s.id <> @id";
                parametros.Add(new Parametro(DbType.Int32, "id", idExcluir));
            }
                
            string resultado = "";
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // Each row is prefixed with a line break, so the result starts with one. Two rows give
            // "\r\nA - x - y\r\nB - z - w" on Windows.
            foreach (DataRow fila in dt.Rows)
                resultado += Environment.NewLine + fila[0];
            return resultado;
        }

        /// <summary>
        /// Both date bounds are inclusive, and the rows come ordered by day and then by start and
        /// end hour.
        /// </summary>
        public DataTable obtenerActuacionesPorAula(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string aula)
        {
            string consulta = @"SELECT inumexp, iyear, dfechaact, linea, horainiact, horafinact
				FROM segexp 
				WHERE dfechaact >= @fechaInicio AND dfechaact <= @fechaFin AND aula = @aula
				ORDER BY dfechaact ASC, horainiact ASC, horafinact ASC";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio));
            parametros.Add(new Parametro(DbType.DateTime, "fechafin", fechaFin));
            parametros.Add(new Parametro(DbType.String, "aula", aula));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// This overload is for callers that need no occupancy columns. It fixes tipoactu and max
        /// to null and the order to descending.
        /// </summary>
        public DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, int codExpediente, int iyear, string filtro)
        {
            return obtenerActuacionesExpediente(instancia, numEmpresa, codExpediente, iyear, filtro, null, null, Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente);
        }

        public DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, int codExpediente, int iyear, string filtro, string tipoactu, string max,
            Servicios.ServicioHistorial.ServicioHistorial.Orden orden = Servicios.ServicioHistorial.ServicioHistorial.Orden.Descendente)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", codExpediente));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Loads the company config to pick optional columns. It limits rows to one expediente,
            // sets rowLimit 0 so there is no TOP, and adds no extra expediente columns or joins.
            return obtenerActuacionesExpediente(instancia, numEmpresa, Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa),
                "segexp.inumexp = @inumexp AND segexp.iyear = @iyear ", parametros, filtro, tipoactu, max, orden, 0, "", "");
        }

        /// <summary>
        /// Las actuaciones de todos los expedientes del cliente, con las columnas de obtenerActuacionesExpediente
        /// más las del expediente de cada una (expediente, tipoexp, descripcionexp, srefabogado, snumasunto) y en
        /// codigo el inumexp de su expediente. Los expedientes del cliente son los que lo tienen en exclipro: al
        /// añadir un cliente a un expediente se crea su fila de exclipro (también la del principal, que además queda
        /// en expedien.codcliente), y por exclipro.icodcli van el historial de expedientes del rol Cliente
        /// (ServicioHistorial.obtenerActuacionesExpedientesCliente) y el número de expedientes del resumen del cliente.
        /// Con rowLimit > 0 devuelve como mucho esas filas (TOP).
        /// </summary>
        public DataTable obtenerActuacionesExpedientesDeCliente(string instancia, int numEmpresa, int icodcli, string filtro, string tipoactu, string max,
            Servicios.ServicioHistorial.ServicioHistorial.Orden orden, int rowLimit, Entidades.config v_conf)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // EXISTS is used instead of a join so that each actuación appears once, even if the
            // client has several exclipro rows for the same expediente.
            return obtenerActuacionesExpediente(instancia, numEmpresa, v_conf,
                "EXISTS (select 1 from exclipro where exclipro.inumexp = segexp.inumexp and exclipro.iyear = segexp.iyear and exclipro.icodcli = @icodcli) ", parametros, filtro, tipoactu, max, orden, rowLimit,
                ", expedien.expediente, tipoexp.tipoexp, expedien.descripcion as descripcionexp, expedien.srefabogado, expedien.snumasunto ",
                "left join expedien on expedien.inumexp = segexp.inumexp and expedien.iyear = segexp.iyear left join tipoexp on tipoexp.codigo = expedien.itipoexp ");
        }

        /// <summary>
        /// La consulta de las actuaciones de expediente: las de condicion (con sus parámetros), filtradas por filtro, con
        /// camposExpediente y joinsExpediente añadidos y, si rowLimit > 0, como mucho rowLimit filas.
        /// </summary>
        private DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, Entidades.config v_conf, string condicion, List<Parametro> parametros,
            string filtro, string tipoactu, string max, Servicios.ServicioHistorial.ServicioHistorial.Orden orden, int rowLimit, string camposExpediente, string joinsExpediente)
        {
            // The same direction applies to all three ORDER BY keys. Because the text is
            // concatenated as "where " + condicion + filtro, condicion must end with a space and
            // filtro must be empty or start with AND. A null filtro throws at filtro.Contains.
            String ordenStr = orden.ToDescription();

            // Optional columns and their joins are switched on in pairs by the same flag, such as
            // actuaci with verrefseg and juzgado, expjuzga and procedi with bVerJuzgadoSeg. TOP
            // appears only when rowLimit > 0. nomsubusucre shows 'DESPACHO' when subusucre is 0.
            // nomalumnos concatenates names with a trailing comma, as in "Ana,Luis,".
            // c_juzgadodesc skips the " - " separator of each NULL part, so "J1 - 45" is possible.
            // camposExpediente must start with a comma.
            string consulta = "select " + (rowLimit > 0 ? "TOP " + rowLimit + " " : "") + "segexp.inumexp as codigo, segexp.iyear, segexp.dfechaact, segexp.dfechanotificacion, segexp.subusu,segexp.icodcli,segexp.inumexp,segexp.linea, segexp.sactuacion, segexp.sdescripcion2, segexp.fecharealizacion, segexp.tiempo,segexp.tiempoprevisto, segexp.precio, segexp.horainiact, segexp.horafinact, segexp.tipoactu, segexp.tipo, segexp.tipohisto, segexp.tipohistotr, segexp.dfechaavi, segexp.preciocoste, segexp.acturealizada, segexp.notas, segexp.notas2, segexp.notas3, segexp.notas4, segexp.notas5, segexp.notas6, segexp.alertas, segexp.facturable, segexp.agenda, segexp.publicar, segexp.numfactura, segexp.yearfact, subusu.nombre as usuario, segexp.tipoplantrabajo, segexp.estado, segexp.estado2, segexp.estado3, segexp.estado4, segexp.estado5, segexp.estado6, segexp.estado7, segexp.estado8, segexp.estado9, segexp.estado10, segexp.estado11, segexp.estado12, segexp.fcostetotalcoste, "  
                + (v_conf.verrefseg == 1 ? "actuaci.referencia, " : "")
            + "null as oportunidad, segexp.linea_per, SF.fase, segexp.backcolor, segexp.cancelada, segexp.motivocancelacion, segexp.facturado, segexp.idlineprevcobros, segexp.idEstadoActuacion, segexp.fechaConfirmacion, segexp.fechaCancelacion, segexp.incluiractufechatipo, segexp.emailCliRealizarActuacion, segexp.emailCliRealizarActuacionPlantillaID, segexp.infEmailUsu, segexp.InfIdPlantillaEmailUsu, segexp.infPlantillaEmailUsu, segexp.infEmailUsuRealizarActu, segexp.InfConEmailCli, segexp.InfIdPlantillaEmailCli, segexp.InfPlantillaEmailCli, segexp.InfEmailCorreoenaltas "
            + ((v_conf.bverusucreadoractu) ? " , case when segexp.subusucre = 0 then 'DESPACHO' else sbcre.nombre end as nomsubusucre " : " ")
            + ((tipoactu != null && max != null) ? ", CASE WHEN tablaocupacion.ocupacion IS NULL THEN  CAST('0/' AS VARCHAR) + CAST(@max AS VARCHAR) ELSE CAST(tablaocupacion.ocupacion AS VARCHAR) + CAST('/' AS VARCHAR) + CAST(@max AS VARCHAR) END AS ocupacion, CASE WHEN ISNULL(tablaocupacion.ocupacion, 0) = @max THEN 1 ELSE 0 END AS cursoCompleto " : " ")
            
            + (v_conf.bVerJuzgadoSeg ? ", juzgado.juzgado, expjuzga.numasunto, expjuzga.faseproc, segexp.codjuzga, segexp.lineajuzga, case when segexp.codjuzga is null then null else ( juzgado.juzgado + ISNULL(' - '+expjuzga.numasunto,'') + ISNULL(' - '+procedi.procedimiento,'') + ISNULL(' - '+expjuzga.faseproc,'') ) end c_juzgadodesc " : " ")
            + ( (v_conf.bveralumno > 0 && v_conf.bvergestionclases) 
                ? ", (select snombrecli + ',' from segexpAlumnos segal left join clientes alumn on segal.icodalum = alumn.icodcli where segal.inumexp = segexp.inumexp and segal.iyear = segexp.iyear and segal.dfechaact = segexp.dfechaact and segal.linea = segexp.linea FOR XML PATH('')) as nomalumnos " 
                : "") 
            + ", segexp.aula, segexp.id, DATENAME(weekday, segexp.dfechaact) AS diaSemana, segexp.id, segexp.dfecharesolucion, segexp.estadoFirma, segexp.inivelprivacidad, segexp.comunicadoMn, segexp.estadocomunicacion --[camposperso] "
            + (v_conf.moduloValoracionesServicio ? ", val.puntuacion, val.comentario " : "")
            + (Configuracion.EtiquetasIni.expe_con == "1" ? ", contacto.nombre as nomContacto " : "")
            + camposExpediente
            + ",costetrabajador.sdescripcion as descriptarifa, segexp.leido from segexp left join subusu on segexp.subusu = subusu.icodsubusu " +
                "LEFT JOIN fasesegexp FS ON segexp.inumexp = FS.inumexp AND segexp.iyear = FS.iyear AND segexp.dfechaact = FS.dfechaact AND segexp.linea = FS.ilinea " +
                "LEFT JOIN segfase SF ON FS.id_segfase = SF.id "
            + (filtro.Contains("idcentros") ? "left join clientes trabajador on trabajador.codsubusu = subusu.icodsubusu and trabajador.tipobd = 1 " : "")
            + ((v_conf.bverusucreadoractu) ? " left join subusu sbcre on sbcre.icodsubusu=segexp.subusucre " : " ")
            + ( v_conf.verrefseg == 1 ? " left join actuaci on actuaci.codigo=segexp.icodigoactupredef " : " " )
            + (v_conf.bVerJuzgadoSeg ? " left join juzgado on juzgado.codjuzga = segexp.codjuzga left join expjuzga on expjuzga.codjuzga = segexp.codjuzga and expjuzga.numexp = segexp.inumexp and expjuzga.iyear = segexp.iyear and expjuzga.linea = segexp.lineajuzga left join procedi on procedi.codproce = expjuzga.codTipoProcedimiento " : " ")
            + ((tipoactu != null && max != null) ? consultaOcupacion : " ")
            + "--[leftjoinperso] "
            + (v_conf.moduloValoracionesServicio ? " left join ValoracionActuacionCliente val on val.actuacion = segexp.id and val.tipoActuacion = 1 " : "")
            + (Configuracion.EtiquetasIni.expe_con == "1" ? " left join contacto on segexp.icodContacto = contacto.codcontacto " : "")
            + joinsExpediente
            + "left join costetrabajador on segexp.idcostetrabajador=costetrabajador.id where " + condicion + filtro
            + string.Format("order by segexp.dfechaact {0}, segexp.horainiact {1}, segexp.linea {2}", ordenStr, ordenStr, ordenStr);

            // The markers --[camposperso] and --[leftjoinperso] are in the text when it is handed
            // to IncluirConsultaPerso with 2. The text has no line breaks, so SQL would read
            // everything after a remaining -- as a comment.
            consulta = Modelo.Factorias.Servicios.ServicioPerso.IncluirConsultaPerso(instancia,numEmpresa, consulta, 2);

            // @tipoactu and @max are added only in the case that inserts the occupancy columns and
            // consultaOcupacion, and they are added to the caller's list. The ocupacion column
            // reads "3/10" for 3 of max "10", or "0/10" when there is none. cursoCompleto is 1
            // only when ocupacion equals max.
            if (tipoactu != null && max !=null)
            {
                parametros.Add(new Parametro(DbType.String, "tipoactu", tipoactu));
                parametros.Add(new Parametro(DbType.String, "max", max));
            }
            // An empty column list is passed along with the query to ejecutarConsultaLectura.
            List<String> columnas = new List<string>();
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, columnas);
        }

        /// <summary>
        /// Adds up the tiempo of the actuaciones a user has marked as done on one day, and returns
        /// 0 when there are none.
        /// </summary>
        public int obtenerTiempoActuacionesUsuario(string instancia, int numEmpresa, int codSubusu, DateTime fecha)
        {
            int resultado = 0;

            string consulta = "SELECT * FROM segexp WHERE acturealizada = 1 and dfechaact = @dfechaact and subusu = @subusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", fecha));
            parametros.Add(new Parametro(DbType.Int32, "subusu", codSubusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros);
            if (dt.Rows.Count > 0)
            {
                // Field<int> throws on a NULL tiempo, so every done actuación must have a time
                // recorded.
                foreach (DataRow fila in dt.Rows)
                    resultado += fila.Field<int>("tiempo");
            }
            return resultado;
        }

        /// <summary>
        /// Returns every actuación of one expediente as entities, in no set order. Each row also
        /// carries the joined subusu columns.
        /// </summary>
        public IEnumerable<segexp> obtenerActuacionesExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = "select * from segexp left join subusu on segexp.subusu = subusu.icodsubusu where inumexp = @inumexp AND iyear = @iyear ";

            
            List<Parametro> parametros = new List<Parametro>();
            // These parameters are given only a name and a value, with no DbType, unlike the rest
            // of the file.
            parametros.Add(new Parametro() { nombre = "inumexp", valor = inumexp});
            parametros.Add(new Parametro() { nombre = "iyear", valor = iyear});
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            List<segexp> resultado = new List<segexp>();

            foreach(DataRow fila in dt.Rows)
                resultado.Add(parsearSegexp(fila));

            // Returns an array copy of the list, so the caller gets a fixed set.
            return resultado.ToArray();
        }


        /// <summary>
        /// Builds an agenda for one procurador, taken from expropro.icodpro. A row is included when
        /// either its action date or its alert date falls inside the inclusive range.
        /// </summary>
        public DataTable obtenerActuacionesExpedienteAgendaAbogados(string instancia, int numEmpresa, int codAbogado, DateTime fechaDesde, DateTime fechaHasta)
        {

                    // All joins are LEFT, so actuaciones whose expediente, court, client, opposing
                    // party or lawyer is missing still appear with NULLs. The ORDER BY puts rows
                    // by day and hour, then by alert, and then by expediente.
                    string consulta = "SELECT S.inumexp,S.iyear,thoraavi,dfechaact,sactuacion,dfechaavi,S.horainiact,expedien.expediente,tipoexp.tipoexp,S.tipoactu, expedien.snumasunto, procedi.procedimiento, juzg.juzgado, cli.snombrecli, cont.snombreclicon, abo.snombreabo  "
                    + "FROM segexp S "
                        + "LEFT JOIN expedien ON S.inumexp=expedien.inumexp AND S.iyear=expedien.iyear "
                        + "LEFT JOIN tipoexp ON expedien.itipoexp=tipoexp.codigo "
                        + "LEFT JOIN expropro A ON S.inumexp=A.inumexp and S.iyear=A.iyear "
                        + "LEFT JOIN procedi ON procedi.codproce = expedien.codproce "
                        + "LEFT JOIN juzgado juzg on juzg.codjuzga=expedien.codjuzga "
                        + "LEFT JOIN clientes cli ON cli.icodcli = expedien.codcliente "
                        + "LEFT JOIN cliecont cont ON cont.icodclicon = expedien.codcontrario "
                        + "LEFT JOIN abogados abo ON abo.icodabo = expedien.codabopro "
                    + "WHERE (((dfechaact>=@desde) AND (dfechaact<=@hasta)) OR ((dfechaavi>=@desde) AND (dfechaavi<=@hasta))) AND icodpro=@codabogado "
                    + " ORDER BY dfechaact, horainiact, dfechaavi, thoraavi, s.iyear, s.inumexp ";

            // @desde and @hasta bound both date columns, dfechaact and dfechaavi.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codabogado", codAbogado));
            parametros.Add(new Parametro(DbType.DateTime, "desde", fechaDesde));
            parametros.Add(new Parametro(DbType.DateTime, "hasta", fechaHasta));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

    }
}
