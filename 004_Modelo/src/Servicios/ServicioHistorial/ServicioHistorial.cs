/*
 * Manages actuaciones stored as segcli or segexp records, mainly creating and deleting segcli ones
 * along with the records that hang off them. crearActuacionCliente applies defaults and inserts
 * the row, then adds any agenda events, project entry, predefined services, reminders and Time
 * Report recalculations the fields call for, and finally an "Aviso" actuación when a notice date
 * is present. borrarActuacionCliente works in the reverse direction: it removes the dependents
 * first, resolves the aviso link, and deletes the row itself last. An aviso is tied to its
 * principal through idactuprincipal and copies the principal's description, user, notes and owner
 * keys. Helpers map real states to displayed ones, map tipoactu texts to short codes, and copy any
 * IActuacion field by field into a new segexp.
 */
using System;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioHistorial
{
    using Conversores;
    using DAOs.HistorialClientesDao;
    using DAOs.HistorialExpedientesDao;
    using Entidades;
    using Logs;
    using Servicios.ServicioAdjuntos;
    using Servicios.ServicioAgenda;

    public partial class ServicioHistorial
    {
        public enum NivelActuaciPestana { Clase, Tipo, Grupo }

        /// <summary>
        /// The numeric value 5 is cast to int and passed to crearEventos as the agenda type of
        /// events created for actuaciones.
        /// </summary>
        public enum TIPO_AGENDA { ACTUACIONES = 5 }

        public enum ConfFechaAviso { PONER_DIAS = 1 }

        /// <summary>
        /// El Time Report se muestra si está activo en la configuración y el operador puede ver su pestaña.
        /// </summary>
        public bool TimeReportVisible(Operador operador, config configuracion)
        {
            return configuracion.bVerTimeReport && operador.bMostrarPestanaTR;
        }

        /// <summary>
        /// TIPO_PLAZO_ACT and C_TIPO_ACT_DEFECTO hold the same text, so obtenerTipo gives "AC" for
        /// either constant.
        /// </summary>
        public const string TIPO_PLAZO_ACT = "Actuación";
        public const string TIPO_PLAZO_VEN = "Vencimiento";
        public const string TIPO_PLAZO_SNL = "Señalamiento";
        public const string C_TIPO_ACT_DEFECTO = "Actuación";
        public const string C_TIPO_SERV_DEFECTO = "Servicio";

        public const string HISTORIAL_TRATAMIENTO = "Tratamiento";
        /// <summary>
        /// Tipo hora/coste del trabajador
        /// </summary>
        public const string COSTE_HORA_TRABAJADOR = "Coste/Hora del Trabajador";
        /// <summary>
        /// Tipo Coste predefinido
        /// </summary>
        public const string COSTE_ACTO_PREDEFINIDO = "Coste Acto Predefinido";
        public const string ACTUACION_DE_AVISO = "Aviso";
        /// <summary>
        /// Actuación liquidación de cobros
        /// </summary>
        public const string ACTU_LIQUIDACION_COBROS = "Liquidación de Cobros";

        /// <summary>
        /// Tipo de actuación para Gasto
        /// </summary>
        public const string C_TIPO_ACT_GASTO = "Gastos";

        /// <summary>
        /// These three descriptions are the ones DescripcionTipoActuacionModificable refuses, which
        /// is why they are kept private or internal rather than exposed for free use.
        /// </summary>
        private const string TIPO_ACTU_RECOBRO = "Recobro";
        private const string TIPO_ACTU_COBRO_CONTRARIO = "Cobro a Contrario";
        internal const string TIPO_ACTU_LIQUIDACION_COBROS = "Liquidación a Client";
        public const string MACRO_CORREO_ZALVAZA = "ZalvaZa";
        public const string MACRO_CORREO_INTERVINIENTES = "Intervinientes";
        /// <summary>
        /// Holds the same text as COSTE_ACTO_PREDEFINIDO, so a comparison against either constant
        /// gives the same result.
        /// </summary>
        public const string ACTO_PREDEFINIDO = "Coste Acto Predefinido";
        public const string ACTO_COSTEHORA = "Coste Hora/Trabajador";
        private const string CONTROL_ASISTENCIA = "controlasistencia";
        private const string TIPOACTU_CONTROL = "tipoact";

        public bool DescripcionTipoActuacionModificable(string descripcion)
        {
            // Uses C# string inequality, which is ordinal and case-sensitive, so "recobro" in
            // lower case counts as modifiable; a null description differs from all three and also
            // returns true.
            return descripcion != TIPO_ACTU_RECOBRO && descripcion != TIPO_ACTU_COBRO_CONTRARIO && descripcion != TIPO_ACTU_LIQUIDACION_COBROS;
        }

        /// <summary>
        /// Decides which state the window shows. The real state passes through when the
        /// configuration uses window states, or when it is CANCELADA and cancellation history is
        /// visible. Otherwise only REALIZADA survives and everything else shows as PENDIENTE. For
        /// example, with both flags off a CANCELADA actuación shows as PENDIENTE, while with
        /// bVerHistorialCancelacion on it stays CANCELADA.
        /// </summary>
        public static EstadoActuacion obtenerEstadoAparente(config config, EstadoActuacion estadoReal)
        {
            if (config.bUsarEstadosVentanaActuacion || (estadoReal == EstadoActuacion.CANCELADA && config.bVerHistorialCancelacion))
            {
                return estadoReal;
            }
            else
            {
                if (estadoReal == EstadoActuacion.REALIZADA)
                    return estadoReal;
                else
                    return EstadoActuacion.PENDIENTE;
            }
        }


        /// <summary>
        /// Turns a tipoactu text into the short type code that crearActuacionCliente sends to the
        /// agenda. "Actuación" gives "AC", "Aviso" gives "A", and any text not listed, including
        /// null, gives an empty string.
        /// </summary>
        private string obtenerTipo(string tipoactu)
        {
            switch (tipoactu)
            {
                case TIPO_PLAZO_ACT:
                    return "AC";
                case TIPO_PLAZO_VEN:
                    return "V";
                case ACTUACION_DE_AVISO:
                    return "A";
                case TIPO_PLAZO_SNL:
                    return "S";
                case "Plan de trabajo":
                    return "P";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Obtiene la actuación relacionada con este aviso
        /// </summary>
        public Entidades.IActuacion ObtenerActuacionDeAvisoRelacionada(string instancia, int numEmpresa, int idActuPrincipal, bool esSegcli = false)
        {
            try
            {
                // The DAO receives esSegcli and returns a single DataRow, or null when the
                // principal has no aviso.
                var dataRow = this.HistorialExpedientesDao.obtenerActuacionDeAvisoRelacionada(instancia, numEmpresa, idActuPrincipal, esSegcli);

                if (dataRow != null)
                {
                    // The row is parsed with the DAO that matches the flag, so the concrete type
                    // returned is segcli when esSegcli is true and segexp otherwise.
                    if (esSegcli)
                        return this.HistorialClientesDao.parsearSegcli(dataRow);
                    else
                        return this.HistorialExpedientesDao.parsearSegexp(dataRow);
                }

                return null;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // The original exception goes only to the log; callers get a new Exception with a
                // fixed message and no InnerException attached.
                throw new Exception("Error al obtener las actuaciones de aviso relacionadas");
            }
        }

        /// <summary>
        /// Copies the fields an aviso shares with its principal: description, user, notification
        /// date, the six notes fields and the owner key (icodcli for segcli, or inumexp plus iyear
        /// for segexp). Both arguments must have the concrete type that esSegcli selects, otherwise
        /// the casts below throw InvalidCastException.
        /// </summary>
        private void CopiarCamposPrincipalEnActuDeAviso(Entidades.IActuacion actuPrincipal, ref Entidades.IActuacion actuAviso, bool esSegcli = false)
        {
            actuAviso.sactuacion = actuPrincipal.sactuacion;
            actuAviso.subusu = actuPrincipal.subusu;
            actuAviso.dfechanotificacion = actuPrincipal.dfechanotificacion;
            actuAviso.notas = actuPrincipal.notas;
            actuAviso.notas2 = actuPrincipal.notas2;
            actuAviso.notas3 = actuPrincipal.notas3;
            actuAviso.notas4 = actuPrincipal.notas4;
            actuAviso.notas5 = actuPrincipal.notas5;
            actuAviso.notas6 = actuPrincipal.notas6;

            if (esSegcli)
            {
                ((Entidades.segcli)actuAviso).icodcli = ((Entidades.segcli)actuPrincipal).icodcli;
            }
            else
            {
                ((Entidades.segexp)actuAviso).inumexp = ((Entidades.segexp)actuPrincipal).inumexp;
                ((Entidades.segexp)actuAviso).iyear = ((Entidades.segexp)actuPrincipal).iyear;
            }
        }

        public void CrearActuacionDeAvisoRelacionada(string instancia, int numEmpresa, Entidades.IActuacion actuPrincipal, bool esSegcli = false)
        {
            // The concrete type follows the flag, so the casts in
            // CopiarCamposPrincipalEnActuDeAviso and in the crear calls below match it.
            Entidades.IActuacion actu = esSegcli ? new Entidades.segcli() : (Entidades.IActuacion)new Entidades.segexp();
            CopiarCamposPrincipalEnActuDeAviso(actuPrincipal, ref actu, esSegcli);

            // The aviso is placed on the agenda and typed "Aviso" in both tipoactu and tipo. It
            // points back to the principal through idactuprincipal, which is the link
            // ObtenerActuacionDeAvisoRelacionada and borrarActuacionCliente follow.
            actu.agenda = 1;
            actu.tipoactu = ACTUACION_DE_AVISO;
            actu.tipo = ACTUACION_DE_AVISO;
            actu.idactuprincipal = actuPrincipal.id;
            // The principal's notice date becomes the aviso's own activity date, with its time
            // part dropped, and the notice start and end hours become its activity hours.
            // dfechaavi must be non-null here or Value throws InvalidOperationException;
            // crearActuacionCliente calls this method only after checking the date is not empty.
            actu.dfechaact = actuPrincipal.dfechaavi.Value.Date;
            actu.horainiact = actuPrincipal.thoraavi;
            actu.horafinact = actuPrincipal.thorafinavi;

            // Defaults are applied after every aviso-specific field is set and before the record
            // is inserted.
            this.ColocarValoresPredeterminados(actu);

            if (esSegcli)
            {
                this.HistorialClientesDao.crear(instancia, numEmpresa, (Entidades.segcli)actu);
            }
            else
            {
                this.HistorialExpedientesDao.crear(instancia, numEmpresa, (Entidades.segexp)actu);
            }
        }

        /// <summary>
        /// Returns the id produced by HistorialClientesDao.crear. Every step after the insert
        /// depends on the fields of actuacion, and any exception is logged and rethrown with its
        /// stack trace intact.
        /// </summary>
        public int crearActuacionCliente(string instancia, int numEmpresa, Entidades.segcli actuacion)
        {
            try
            {
                this.ColocarValoresPredeterminados(actuacion);
                var actuId = this.HistorialClientesDao.crear(instancia, numEmpresa, actuacion);

                // Only an actuación flagged with agenda == 1 gets agenda events.
                if (actuacion.agenda == 1)
                {
                    // Builds the start by joining the short date text with the start hour, using
                    // 08:00:00 when horainiact is null, and parsing the result back. The end adds
                    // tiempo as seconds: a start of 09:30 with tiempo 3600 ends at 10:30.
                    var fechaini = Convert.ToDateTime(actuacion.dfechaact.ToShortDateString() + " " + (actuacion.horainiact?.ToString("HH:mm:ss") ?? "08:00:00"));
                    var fechafin = fechaini.AddSeconds(actuacion.tiempo);
                    // The notice moment follows the same rule with thoraavi, and stays null when
                    // there is no notice date.
                    var fechaavi = actuacion.dfechaavi == null ? (DateTime?)null : Convert.ToDateTime(actuacion.dfechaavi.Value.ToShortDateString() + " " + (actuacion.thoraavi?.ToString("HH:mm:ss") ?? "08:00:00"));


                    this.servicioAgenda.crearEventos(instancia, numEmpresa, actuacion.icodcli, null, actuacion.dfechaact,
                        actuacion.linea, (int)TIPO_AGENDA.ACTUACIONES, actuacion.sactuacion,
                        fechaini, fechafin, DateTime.Now, fechaavi, obtenerTipo(actuacion.tipoactu), actuacion.subusu,
                        actuacion.acturealizada ?? 0, (actuacion.alarmaven == 1 ? actuacion.indexalven : -1).Value, actuacion.notas, actuacion.backcolor,
                        actuacion.icodcli_per, actuacion.icodcli_per == null ? (int?)null : -1, actuacion.dfechaact_per, actuacion.linea_per, actuacion.idEstadoActuacion);
                }

                // A project id creates a matching proyectoseg that copies the keys, state, hours,
                // description and user of the actuación, with realizada true only when
                // acturealizada is exactly 1.
                if (actuacion.idproyecto != null)
                {
                    var actuacionProyecto = new proyectoseg()
                    {
                        idproyecto = actuacion.idproyecto.Value,
                        fecha = DateTime.Now,
                        icodcli = actuacion.icodcli,
                        fechaact = actuacion.dfechaact,
                        lineaact = actuacion.linea,
                        estado = actuacion.estadoactu,
                        horainiact = actuacion.horainiact,
                        horafinact = actuacion.horafinact,
                        descripcion = actuacion.sactuacion,
                        realizada = actuacion.acturealizada == 1,
                        subusu = actuacion.subusu
                    };

                    // fechaCreacion takes its date from dfechanotificacion and its time from
                    // horainicio. For example, a horainicio of 10:15:30 gives a creation time of
                    // 10:15:30 on the notification day. When either value is null the field is not
                    // set here.
                    if (actuacion.dfechanotificacion != null && actuacion.horainicio != null)
                        actuacionProyecto.fechaCreacion = new DateTime(
                            actuacion.dfechanotificacion.Value.Year,
                            actuacion.dfechanotificacion.Value.Month,
                            actuacion.dfechanotificacion.Value.Day,
                            actuacion.horainicio.Value.Hour,
                            actuacion.horainicio.Value.Minute,
                            actuacion.horainicio.Value.Second);

                    Factorias.Servicios.ServicioProyectos.crearActuacion(instancia, numEmpresa, actuacionProyecto);
                }

                // Only a positive predefined code creates the linked services, keyed by client,
                // activity date and line.
                if (actuacion.icodigoactupredef != null && actuacion.icodigoactupredef > 0)
                {
                    Modelo.Factorias.Servicios.ServicioSegCliDer.crearServiciosActuacion(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea, actuacion.icodigoactupredef.Value);
                }

                // When Recordatorios is null the null-conditional Count yields null and the
                // comparison is false, so no sync happens; an empty list is skipped too.
                if (actuacion.Recordatorios?.Count > 0)
                    Factorias.Servicios.ServicioRecordatorios.SincronizarRecordatoriosActuacion(instancia, numEmpresa, actuacion, actuacion.Recordatorios,
                        actuacion.UsuariosRecordatorios, OrigenRecordatorio.ActuacionCliente);

                // A null icodopor compares false against 0, so the recalculation runs only for
                // Time Report actuaciones with a positive icodopor. Time is recalculated before
                // costs.
                if (actuacion.EsActuacionTR && actuacion.icodopor > 0)
                {
                    Factorias.Servicios.ServicioOporResumen.recalcularTiempoTRActuacionesRelacionadas(instancia, numEmpresa, actuacion.icodopor.Value);
                    Factorias.Servicios.ServicioOporResumen.recalcularCostesTRActuacionesRelacionadas(instancia, numEmpresa, actuacion.icodopor.Value);
                }

                // The aviso is created last, as a segcli, after the principal and its dependents
                // exist.
                if (!Fechas.esFechaVacia(actuacion.dfechaavi))
                    CrearActuacionDeAvisoRelacionada(instancia, numEmpresa, actuacion, true);

                return actuId;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The actuación is identified by client, activity date and line. Dependents are removed
        /// first, the aviso link is resolved while the row can still be read, and the row is
        /// deleted last.
        /// </summary>
        public void borrarActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, bool borrarAdjuntos = false)
        {
            try
            {
                //Borrar odontogramas
                var odonts = Modelo.Factorias.Servicios.ServicioOdontogramas.obtenerSegodontsDeSegcli(instancia, numEmpresa, icodcli, dfechaact, linea);
                // Each odontogram history linked to the actuación is deleted one by one by its
                // integer "id" column.
                foreach (DataRow row in odonts.Rows)
                {
                    Modelo.Factorias.Servicios.ServicioOdontogramas.borrarHistorialOdontograma(instancia, numEmpresa, row.Field<int>("id"));
                }

                this.servicioAgenda.borrarTodosEventos(instancia, numEmpresa, icodcli, null, dfechaact, linea);

                Modelo.Factorias.Servicios.ServicioRecordatorios.EliminarRecordatoriosActuacion(instancia, numEmpresa, icodcli, dfechaact, linea);
                // Attachments are removed only on request; -1 is passed in the position after
                // icodcli.
                if (borrarAdjuntos)
                    this.servicioAdjuntos.EliminarDocsAdjuntos(instancia, numEmpresa, icodcli, -1, dfechaact, linea);


                //Borrar aviso si lo hubiera...
                var actuacionAParrir = this.buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, true, false);
                // The row is read before it is deleted because the aviso is found through its id.
                var avisoActua = (Entidades.segcli)this.ObtenerActuacionDeAvisoRelacionada(instancia, numEmpresa, actuacionAParrir.id, true);
                // When this actuación is a principal, its aviso row is deleted. When it is itself
                // an aviso (idactuprincipal > 0), the principal's three aviso values are set to
                // DBNull.Value instead, so the principal keeps no notice data for an aviso that no
                // longer exists.
                if (avisoActua != null)
                {
                    this.HistorialClientesDao.borrar(instancia, numEmpresa, avisoActua.icodcli, avisoActua.dfechaact, avisoActua.linea);
                }
                else if (actuacionAParrir.idactuprincipal > 0)
                {
                    var actuCli = this.HistorialClientesDao.buscarActuacionPorIDActuacion(instancia, numEmpresa, actuacionAParrir.idactuprincipal.Value);
                    if (actuCli != null)
                        this.HistorialExpedientesDao.ActualizarCamposAviso(instancia, numEmpresa, actuCli.id, DBNull.Value, DBNull.Value, DBNull.Value, true);
                }

                this.HistorialClientesDao.borrar(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Both handlers log and rethrow the same exception; they differ only in the log
                // text.
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex, LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Copies every field listed from any IActuacion into a new segexp. fcambio, icodcli,
        /// iusuariotarifa, me, preciome, tarifa and tarifame are set to null, and inumexp and iyear
        /// are not assigned, so they keep whatever segexp sets by default.
        /// </summary>
        public segexp crearSegExpDeSegCli(Entidades.IActuacion iact)
        {
            var segexp = new segexp();
            segexp.actuenaltas = iact.actuenaltas;
            segexp.actuenlace = iact.actuenlace;
            segexp.acturealizada = iact.acturealizada;
            segexp.acturecordada = iact.acturecordada;
            segexp.acturecordadaclisms = iact.acturecordadaclisms;
            segexp.acturecordadacliword = iact.acturecordadacliword;
            segexp.acturecordadausu = iact.acturecordadausu;
            segexp.acturecordadausuword = iact.acturecordadausuword;
            segexp.agenda = iact.agenda;
            segexp.alarmaavi = iact.alarmaavi;
            segexp.alarmarec = iact.alarmarec;
            segexp.alarmase = iact.alarmase;
            segexp.alarmaven = iact.alarmaven;
            segexp.alertas = iact.alertas;
            segexp.aula = iact.aula;
            segexp.autoimporte = iact.autoimporte;
            segexp.autoimportecuentas = iact.autoimportecuentas;
            segexp.campo = iact.campo;
            segexp.campo1 = iact.campo1;
            segexp.campo10 = iact.campo10;
            segexp.campo11 = iact.campo11;
            segexp.campo12 = iact.campo12;
            segexp.campo13 = iact.campo13;
            segexp.campo14 = iact.campo14;
            segexp.campo15 = iact.campo15;
            segexp.campo16 = iact.campo16;
            segexp.campo17 = iact.campo17;
            segexp.campo18 = iact.campo18;
            segexp.campo2 = iact.campo2;
            segexp.campo3 = iact.campo3;
            segexp.campo4 = iact.campo4;
            segexp.campo5 = iact.campo5;
            segexp.campo6 = iact.campo6;
            segexp.campo7 = iact.campo7;
            segexp.campo8 = iact.campo8;
            segexp.campo9 = iact.campo9;
            segexp.campofecha1 = iact.campofecha1;
            segexp.campofecha10 = iact.campofecha10;
            segexp.campofecha11 = iact.campofecha11;
            segexp.campofecha12 = iact.campofecha12;
            segexp.campofecha2 = iact.campofecha2;
            segexp.campofecha3 = iact.campofecha3;
            segexp.campofecha4 = iact.campofecha4;
            segexp.campofecha5 = iact.campofecha5;
            segexp.campofecha6 = iact.campofecha6;
            segexp.campofecha7 = iact.campofecha7;
            segexp.campofecha8 = iact.campofecha8;
            segexp.campofecha9 = iact.campofecha9;
            segexp.codopeemail = iact.codopeemail;
            segexp.codopeemailenaltas = iact.codopeemailenaltas;
            segexp.conactuenlace = iact.conactuenlace;
            segexp.concodopeemail = iact.concodopeemail;
            segexp.concodopeemailword = iact.concodopeemailword;
            segexp.condcto = iact.condcto;
            segexp.conemail = iact.conemail;
            segexp.conlink = iact.conlink;
            segexp.conlinkaltas = iact.conlinkaltas;
            segexp.dctoenaltas = iact.dctoenaltas;
            segexp.dfechaact = iact.dfechaact;
            segexp.dfechaavi = iact.dfechaavi;
            segexp.dfechanotificacion = iact.dfechanotificacion;
            segexp.dfecharec = iact.dfecharec;
            segexp.dfecharesolucion = iact.dfecharesolucion;
            segexp.dfechase = iact.dfechase;
            segexp.dfechaven = iact.dfechaven;
            segexp.diasnotificacion = iact.diasnotificacion;
            segexp.diashabiles = iact.diashabiles;
            segexp.emailenaltas = iact.emailenaltas;
            segexp.emailwordenaltas = iact.emailwordenaltas;
            segexp.estado = iact.estado;
            segexp.estado10 = iact.estado10;
            segexp.estado11 = iact.estado11;
            segexp.estado12 = iact.estado12;
            segexp.estado2 = iact.estado2;
            segexp.estado3 = iact.estado3;
            segexp.estado4 = iact.estado4;
            segexp.estado5 = iact.estado5;
            segexp.estado6 = iact.estado6;
            segexp.estado7 = iact.estado7;
            segexp.estado8 = iact.estado8;
            segexp.estado9 = iact.estado9;
            segexp.facturable = iact.facturable;
            segexp.facturado = iact.facturado;
            segexp.fase = iact.fase;
            // Reset rather than copied, like the other explicit nulls in this method.
            segexp.fcambio = null;
            segexp.fechaaltar = iact.fechaaltar;
            segexp.fechacuentas = iact.fechacuentas;
            segexp.fecharealizacion = iact.fecharealizacion;
            segexp.fechatareaini = iact.fechatareaini;
            segexp.fechatareaven = iact.fechatareaven;
            segexp.fraccion = iact.fraccion;
            segexp.honogasto = iact.honogasto;
            segexp.horaaltar = iact.horaaltar;
            segexp.horafin = iact.horafin;
            segexp.horafinact = iact.horafinact;
            segexp.horainiact = iact.horainiact;
            segexp.horainicio = iact.horainicio;
            // The client key is cleared, so the result carries no icodcli link to the source.
            segexp.icodcli = null;
            segexp.icodigoactupredef = iact.icodigoactupredef;
            segexp.id_plantillasms = iact.id_plantillasms;
            segexp.importe = iact.importe;
            segexp.incluirlineasel = iact.incluirlineasel;
            segexp.indexalavi = iact.indexalavi;
            segexp.indexalrec = iact.indexalrec;
            segexp.indexalse = iact.indexalse;
            segexp.indexalven = iact.indexalven;
            segexp.IndexTimeRecSmsCli = iact.IndexTimeRecSmsCli;
            segexp.IndexTimeRecUsu = iact.IndexTimeRecUsu;
            segexp.IndexTimeRecWordCli = iact.IndexTimeRecWordCli;
            segexp.IndexTimeRecWordUsu = iact.IndexTimeRecWordUsu;
            segexp.IndexTiempoRecordaCli = iact.IndexTiempoRecordaCli;
            segexp.IndexIncluirRecordaCli = iact.IndexIncluirRecordaCli;
            // The tariff user, together with me, preciome, tarifa and tarifame below, is set to
            // null instead of being copied.
            segexp.iusuariotarifa = null;
            segexp.linea = iact.linea;
            segexp.me = null;
            segexp.modifactu = iact.modifactu;
            segexp.notas = iact.notas;
            segexp.notas2 = iact.notas2;
            segexp.notas3 = iact.notas3;
            segexp.notas4 = iact.notas4;
            segexp.notas5 = iact.notas5;
            segexp.notas6 = iact.notas6;
            segexp.notificada = iact.notificada;
            segexp.numfactura = iact.numfactura;
            segexp.orden = iact.orden;
            segexp.origenfact = iact.origenfact;
            segexp.origenimporte = iact.origenimporte;
            segexp.plantilladcto = iact.plantilladcto;
            segexp.plantillaemail = iact.plantillaemail;
            segexp.plantillaemailusu = iact.plantillaemailusu;
            segexp.precio = iact.precio;
            segexp.preciocoste = iact.preciocoste;
            segexp.preciome = null;
            segexp.publicar = iact.publicar;
            segexp.realizada = iact.realizada;
            segexp.RecConSmsCli = iact.RecConSmsCli;
            segexp.RecConUsu = iact.RecConUsu;
            segexp.RecConWordCli = iact.RecConWordCli;
            segexp.RecConWordUsu = iact.RecConWordUsu;
            segexp.RecPlantillaWordCli = iact.RecPlantillaWordCli;
            segexp.RecPlantillaWordUsu = iact.RecPlantillaWordUsu;
            segexp.RecConPlantillaCli = iact.RecConPlantillaCli;
            segexp.RecPlantillaCli = iact.RecPlantillaCli;
            segexp.sactuacion = iact.sactuacion;
            segexp.sdescripcion2 = iact.sdescripcion2;
            segexp.serie = iact.serie;
            segexp.slink = iact.slink;
            segexp.subusu = iact.subusu;
            segexp.subusufact = iact.subusufact;
            segexp.tarifa = null;
            segexp.tarifame = null;
            segexp.thoraavi = iact.thoraavi;
            segexp.thorafinavi = iact.thorafinavi;
            segexp.thorafinrec = iact.thorafinrec;
            segexp.thorafinse = iact.thorafinse;
            segexp.thorafinven = iact.thorafinven;
            segexp.thorarec = iact.thorarec;
            segexp.thorase = iact.thorase;
            segexp.thoraven = iact.thoraven;
            segexp.tiempo = iact.tiempo;
            segexp.tiempoprevisto = iact.tiempoprevisto;
            segexp.tipo = iact.tipo;
            segexp.tipoactu = iact.tipoactu;
            segexp.tipocuenta = iact.tipocuenta;
            segexp.tipohisto = iact.tipohisto;
            segexp.tipoplantrabajo = iact.tipoplantrabajo;
            segexp.tipotarifa = iact.tipotarifa;
            segexp.unidad = iact.unidad;
            segexp.yearfact = iact.yearfact;
            segexp.emailCliRealizarActuacion = iact.emailCliRealizarActuacion;
            segexp.emailCliRealizarActuacionPlantillaID = iact.emailCliRealizarActuacionPlantillaID;
            segexp.diagnostico = iact.diagnostico;
            // Both reminder values are assigned as they are, so the new segexp refers to the same
            // objects as the source.
            segexp.Recordatorios = iact.Recordatorios;
            segexp.UsuariosRecordatorios = iact.UsuariosRecordatorios;
            return segexp;
        }
    }
}
