/*
 * Runs the follow-up actions attached to client and case activities, and checks whether an
 * activity may be created at a given time or in a given room. Reports gathered from
 * ServicioHistorial, through ObtenerInformesAutomaticos and through the linked activities saved in
 * AccionesSecundariasActuacion, are appended to caller-owned lists. RealizarOperacionesAutomaticas
 * takes such a list, groups it per activity and type, and dispatches reminders, template e-mails,
 * Word-template reports and Word documents in that order, pausing between calls. The permission
 * helpers ask the user through modal message boxes. They return false only when a rule fires and
 * the user declines, or when room availability is enforced. Most methods read the instance,
 * company, operator and configuration cached in static fields, while the room checks and the
 * tooltip loader take instance and company as parameters.
 */
using System;
using System.Collections.Generic;
using Comun.Auxiliar;
using Comun.AppContext;
using DevExpress.XtraScheduler;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Conversores;

using static Modelo.Plantillas.InformeAutomatico;
using Modelo.Configuracion;
using System.Threading;
using System.Windows.Forms;
using Modelo.Plantillas;
using System.Drawing;
using System.Linq;
using System.Data;
using static Comun.Auxiliar.EnviarDatos;
using ServicioOportunidades = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;

namespace Comun.Historial.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Every member is static and several paths show modal dialogs, so these helpers must run on
    /// the UI thread.
    /// </summary>
    public static class ActuacionAuxiliar
    {
        #region Variables globales
        /// <summary>
        /// These fields copy the AppContext values once, when the class is first used. If those
        /// AppContext members are later reassigned, the methods here keep working with the earlier
        /// instance, company, operator and configuration.
        /// </summary>
        private static ContextoUsu contexto = Comun.AppContext.AppContext.ContextoUsu;
        private static string instancia = Comun.AppContext.AppContext.instancia;
        private static int numEmpresa = Comun.AppContext.AppContext.numEmpresa;
        private static Modelo.Entidades.Operador operador = Comun.AppContext.AppContext.operador;
        private static Modelo.Entidades.config configuracion = Comun.AppContext.AppContext.configuracion;

        #endregion

        #region Informes Automáticos

        /// <summary>
        /// Realizar las Acciones Secundarias o Informes Automáticos en las diferentes Actuaciones generadas
        /// </summary>
        /// <param name="informes"></param>
        /// <param name="actuacionesCreadas"></param>
        /// <param name="errorAdjuntos"></param>
        public static void RealizarOperacionesAutomaticas(List<InformeAutomatico> informes, Dictionary<IActuacion, List<int>> actuacionesCreadas = null, string errorAdjuntos = "", bool verPopup = false, string emailDestinatario = null, ServicioOportunidades.TipoOportunidad? tipoOportunidad = null)
        {
            // Requests are grouped per activity before anything runs. Word generation and
            // reminders keep one entry per activity, so a later request for the same activity
            // replaces an earlier one through the indexer. Template e-mails and Word-template
            // e-mails accumulate in lists, so several can run for one activity.
            Dictionary<IActuacion, string> infoWordGenerar = new Dictionary<IActuacion, string>();
            Dictionary<IActuacion, List<segtrab>> infoRecordatorios = new Dictionary<IActuacion, List<segtrab>>();
            Dictionary<IActuacion, List<Tuple<string, int>>> infoEmails = new Dictionary<IActuacion, List<Tuple<string, int>>>();
            Dictionary<IActuacion, List<Tuple<ValoresInfo, string>>> infoInformeAutomatico = new Dictionary<IActuacion, List<Tuple<ValoresInfo, string>>>();
            // valor is overwritten for each Word-template e-mail request before it is stored, so
            // its initial value is never queued on its own.
            ValoresInfo valor = ValoresInfo.EnviarCorreoWord; //Inicializado en correo automático
            foreach (var informe in informes)
            {
                switch (informe._tipo)
                {
                    case TipoInforme.GenerarWord:
                        infoWordGenerar[informe._actuacion] = informe._plantilla;
                        break;
                    case TipoInforme.EnviarEmailConPlantillaCorreo:
                        // Usuario sends to the e-mail of the activity's user. Otherwise a
                        // non-blank emailDestinatario takes the place of the client's address.
                        string destinatario = informe._tipoDes == TipoDestinatario.Usuario ? ObtenerEmailUsuarioActuacion(informe._actuacion) : (string.IsNullOrWhiteSpace(emailDestinatario) ? ObtenerEmailClienteActuacion(informe._actuacion) : emailDestinatario);
                        // The e-mail template id travels in _plantilla as text and is parsed with
                        // Convert.ToInt32. A non-numeric value throws and stops the whole run,
                        // because nothing here catches it.
                        if (infoEmails.ContainsKey(informe._actuacion)) infoEmails[informe._actuacion].Add(new Tuple<string, int>(destinatario, Convert.ToInt32(informe._plantilla)));
                        else infoEmails[informe._actuacion] = new List<Tuple<string, int>> { new Tuple<string, int>(destinatario, Convert.ToInt32(informe._plantilla)) };
                        break;
                    case TipoInforme.Notificacion:
                        // Reminder recipients are resolved now, while grouping, not at the moment
                        // the reminder is sent.
                        infoRecordatorios[informe._actuacion] = UsuariosSeleccionadosEnRecordatorio(informe._actuacion);
                        break;
                    case TipoInforme.EnviarEmailConPlantillaWord:
                        // Usuario recipients map to CorreoUsuariosWord, which later sends a
                        // separate report to each assigned user. Any other recipient type maps to
                        // EnviarCorreoWord.
                        valor = informe._tipoDes == TipoDestinatario.Usuario ? ValoresInfo.CorreoUsuariosWord : ValoresInfo.EnviarCorreoWord;
                       if (infoInformeAutomatico.ContainsKey(informe._actuacion)) infoInformeAutomatico[informe._actuacion].Add(new Tuple<ValoresInfo, string>(valor, informe._plantilla)); 
                        else infoInformeAutomatico[informe._actuacion] = new List<System.Tuple<ValoresInfo, string>>{new Tuple<ValoresInfo, string>(valor, informe._plantilla)};                        
                        break;
                }
            }

            // These flags tell each earlier batch whether more work follows, so a pause is skipped
            // when a single call is the only work of the run.
            bool existeEnvioCorreo = infoEmails.Count > 0;
            bool existeInformeAutom = infoInformeAutomatico.Count > 0;
            bool existeInformesWord = infoWordGenerar.Count > 0;
            // Pause of 3000 ms between successive calls. The branch used when
            // busarplantillaswordnet is off waits 15000 ms instead.
            int timeSleep = 3000; //3s de espera entre llamada y llamada las API del servicio para que lleguen de forma ordenada

            //Recordatorios Internos
            foreach (var actuacion in infoRecordatorios.Keys)
            {
                var parActuacion = IActuacion.getParCodigoIyear(actuacion, -1);
                EnviarCorreoAvisoAgenda(instancia, numEmpresa, operador, parActuacion.Item1, parActuacion.Item2, infoRecordatorios[actuacion], actuacion);
                // Example: one reminder with nothing else queued gives no pause. Two reminders, or
                // one reminder plus any e-mail or report, give a 3 s pause after each reminder,
                // including the last.
                if (infoRecordatorios.Count > 1 || existeEnvioCorreo || existeInformeAutom || existeInformesWord) Thread.Sleep(timeSleep);
            }

            //Envio de correos sin documentos adjuntos
            foreach (var actuacion in infoEmails.Keys)
            {
                var parEmailPlantilla = infoEmails[actuacion];
                foreach (var parEmailPlantillaBucle in parEmailPlantilla)
                {
                    // The parameter dictionary is rebuilt for every template of the activity.
                    // tipoOportunidad lets EnviarEmail choose the sending account type.
                    EnviarEmail(parEmailPlantillaBucle.Item1, parEmailPlantillaBucle.Item2, ObtenerParametrosEmail(actuacion), tipoOportunidad);
                    if ((infoEmails.Count > 1 || infoEmails[actuacion].Count > 1) || existeInformeAutom || existeInformesWord) Thread.Sleep(timeSleep);
                }
            }
            //Enviar Correo y generar Word
            foreach (var actuacion in infoInformeAutomatico.Keys)
            {
                // Item2 may be null and is sent as -1 in that case on the path below.
                var parActuacion = IActuacion.getParCodigoIyear(actuacion, -1); 
                foreach (Tuple<ValoresInfo, string> tuple in infoInformeAutomatico[actuacion])
                {
                    // busarplantillaswordnet selects generation through WordHelper in this
                    // process. Otherwise each request is handed to
                    // EnviarDatos.LlamadaPlajuInformeAutomatico.
                    if (configuracion.busarplantillaswordnet)
                    {
                        if(tuple.Item1 == ValoresInfo.CorreoUsuariosWord) //Puede haber muchos destinatarios. Generar PDF y enviar correo diferenciado para cada uno de ellos
                        {
                            // One report is produced per address returned, so a user listed twice
                            // receives it twice. An empty list produces nothing for this request.
                            var correos = ObtenerCorreosUsuariosConPlantillaWord(instancia, numEmpresa, actuacion);
                            foreach(string correo in correos)
                            {
                                Comun.PlantillasWord.Auxiliar.WordHelper.InformeAutomatico(contexto, tuple.Item1, actuacion, tuple.Item2, correo);
                                if ((infoInformeAutomatico.Count > 1 || infoInformeAutomatico[actuacion].Count > 1) || existeInformesWord || correos.Count > 1) Thread.Sleep(timeSleep);
                            }
                        }
                        else
                        {
                            // Other values go to the single recipient given by the caller, which
                            // may be null. No pause follows this call.
                            Comun.PlantillasWord.Auxiliar.WordHelper.InformeAutomatico(contexto, tuple.Item1, actuacion, tuple.Item2, emailDestinatario);
                        }
                    }
                    else
                    {
                        Comun.Auxiliar.EnviarDatos.LlamadaPlajuInformeAutomatico(tuple.Item1, parActuacion.Item1, parActuacion.Item2 ?? -1, actuacion.linea, actuacion.dfechaact, tuple.Item2);
                        // On this path the wait is 15000 ms. It is taken when more requests of
                        // this or another activity, or Word documents, still follow.
                        if ((infoInformeAutomatico.Count > 1 || infoInformeAutomatico[actuacion].Count > 1) || existeInformesWord) Thread.Sleep(15000);
                    }
                }
            }

            //Generar informes Word
            if (infoWordGenerar.Count > 0)
            {
                if (configuracion.busarplantillaswordnet)
                {
                    foreach (var informeWord in infoWordGenerar)
                    {
                        // Each activity's Word template is generated in turn with no recipient and
                        // no pause between documents.
                        Comun.PlantillasWord.Auxiliar.WordHelper.InformeAutomatico(contexto, ValoresInfo.GenerarVariosWord, informeWord.Key, informeWord.Value, null);
                    }
                }
                else
                {
                    // The reminder and e-mail loops already pause after their calls when Word
                    // documents are pending. This extra pause is only taken when there were no
                    // reminders, e-mails or Word-template reports.
                    if (infoRecordatorios.Count == 0 && (!existeEnvioCorreo && !existeInformeAutom)) Thread.Sleep(timeSleep);
                    // All pending Word documents go out in one call carrying the whole
                    // activity-to-template dictionary.
                    Comun.Auxiliar.EnviarDatos.LlamadaPlajuInformeAutomaticoMultiple(ValoresInfo.GenerarVariosWord, infoWordGenerar);
                }
            }

            //Mostrar popup de confirmación
            if (verPopup)
            {
                // With verPopup set, actuacionesCreadas must be supplied. The total is the sum of
                // all its lists: two activities with 2 and 1 created ids give 3 and the plural
                // wording, while a total of 1 gives the singular.
                string mensaje = "";
                if (actuacionesCreadas.Count == 0)
                    mensaje = "No se ha generado ninguna actuación";
                else
                {
                    int nActuaciones = 0;
                    foreach (var dicAct in actuacionesCreadas.Keys) nActuaciones += actuacionesCreadas[dicAct].Count;
                    bool esHan = nActuaciones > 1;
                    mensaje = string.Format("Se {0} generado {1} {2}", esHan ? "han" : "ha", nActuaciones.ToString(), esHan ? " actuaciones" : " actuación");
                    // Attachment errors are shown only inside this branch, so with an empty
                    // dictionary the error text is not displayed.
                    if (!string.IsNullOrEmpty(errorAdjuntos))
                        mensaje += Environment.NewLine + string.Format("No se han podido adjuntar algunos archivos a las siguientes actuaciones debido a un error: {0}{1}", Environment.NewLine, errorAdjuntos);
                }

                // The dialog is modal, so the caller stays blocked until the user closes it.
                var info = new frmMessageBoxAuxiliar("Información", mensaje, SystemIcons.Information, MessageBoxButtons.OK);
                info.BringToFront();
                info.ShowDialog();
            }
        }

        /// <summary>
        /// Returns the reminder entries of the activity restricted to internal users
        /// (TipoUsu.interno). RealizarOperacionesAutomaticas passes them to
        /// EnviarCorreoAvisoAgenda.
        /// </summary>
        public static List<segtrab> UsuariosSeleccionadosEnRecordatorio(IActuacion actuacion)
        {
            var parActuacion = IActuacion.getParCodigoIyear(actuacion);
            return ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, parActuacion.Item1, parActuacion.Item2, actuacion.linea, actuacion.dfechaact, new List<Modelo.Entidades.actuoperadores.TipoUsu>() { Modelo.Entidades.actuoperadores.TipoUsu.interno });
        }

        public static void CargarActuacionesEnlazadas(IActuacion actuacion, actuaci predefinida, List<IActuacion> actEnlazadas, bool esExpediente)
        {
            // Nothing is loaded unless a predefined activity exists with conactuenlace equal to 1
            // and a linked predefined id in actuenlace.
            if (actuacion == null || predefinida == null || predefinida.conactuenlace != 1 || predefinida.actuenlace == null)
                return;

            int? codigoSubUsu = null;
            var parActuacion = IActuacion.getParCodigoIyear(actuacion);
            // The default date is today plus diasfechaact calendar days; for example, 5 on a
            // Monday gives Saturday.
            var fechaActMasDias = DateTime.Today.AddDays(predefinida.diasfechaact).Date;
            // With diashabiles equal to 1, the date is recomputed by
            // ServicioExpedientes.CalcularProximaFechaLaborable starting from today. Case
            // activities pass their case number and year, and any other activity passes -1 and -1.
            if (configuracion.diashabiles == 1)
            {
                int inumexp = -1;
                int iyear = -1;
                if (actuacion is segexp)
                {
                    inumexp = ((segexp)actuacion).inumexp;
                    iyear = ((segexp)actuacion).iyear;
                }
                fechaActMasDias = ServicioExpedientes.CalcularProximaFechaLaborable(instancia, numEmpresa, inumexp, iyear, 
                    DateTime.Today, predefinida.diasfechaact, configuracion.diashabiles == 1, configuracion.bdiashabilesjuzga);
            }


            // Only client activities supply an operator code (icodopor), passed on as
            // codigoSubUsu. For case activities it stays null.
            if (actuacion is segcli)
                codigoSubUsu = ((segcli)actuacion).icodopor;

            // The caller's actEnlazadas list, the computed date and the linked predefined id are
            // handed to ServicioHistorial together.
            ServicioHistorial.CargarActuacionesEnlazadas(instancia, numEmpresa, configuracion, esExpediente, predefinida.actuenlace.Value,
                parActuacion.Item1, parActuacion.Item2 ?? -1, fechaActMasDias, actEnlazadas, codigoSubUsu);
        }

        public static List<InformeAutomatico> GuardarActuacionesEnlazadas(ref List<int> actuacionesCreadas, ref string errorAdjuntos, actuaci predefinida, List<IActuacion> actEnlazadas, bool esRealizada, DateTime dfechaalta, bool esNueva = true, DateTime? horaInicio = null, int? codsubusu = null, DateTime? fecharealizada = null)
        {
            // Linked activities are saved in two cases. The first is a new activity whose
            // predefined has actuenaltas equal to 1. The second is an activity marked as done
            // whose predefined has any other actuenaltas value. Example: new, not done,
            // actuenaltas 0 returns an empty list without saving.
            if (predefinida != null && ((esNueva && predefinida.actuenaltas == 1) || (esRealizada && predefinida.actuenaltas != 1)))
                return ServicioHistorial.GuardarActuacionesEnlazadas(ref actuacionesCreadas, ref errorAdjuntos, instancia, numEmpresa, actEnlazadas, dfechaalta, horaInicio, codsubusu, predefinida, fecharealizada, esRealizada);

            return new List<InformeAutomatico>();
        }

        

        /// <summary>
        /// Comprobará si la actuacion que se va a modificar está solapada con otra
        /// </summary>
        /// <param name="actu"></param>
        /// <returns></returns>
        public static bool actuacionesSolapadas(IActuacion actu)
        {
            // Overlap is checked only when bActuDisponibilidad is on. The user can still accept an
            // overlap, and only a refusal returns false.
            if (configuracion.bActuDisponibilidad)
            {
                bool actuacionesEnIntervalo = ServicioHistorial.hayActuacionesEnIntervalo(instancia, numEmpresa, actu.subusu, actu.dfechaact.Date, actu.horainiact, actu.horafinact);
                if (actuacionesEnIntervalo)
                {
                    if (!(MessageBoxHelper.ShowQuestion("Ya hay una actuación de este usuario en este intervalo horario, {0}¿ deseas continuar ?", Environment.NewLine) == DialogResult.Yes))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Obtiene si se puede crear una actuación fuera del horario laboral del cliente de la actuación
        /// </summary>
        /// <param name="actu"></param>
        /// <param name="comprobarSolapamiento">Indica si se quiere comprobar el solapamiento con otras actuaciones</param>
        /// <param name="fechaact">Indica si la actuación pudiera tener una fecha diferente de la inicial</param>
        /// <returns></returns>
        public static bool PermitirCrearActuacion(IActuacion actu, bool comprobarSolapamiento, DateTime? fechaact = null)
        {
            bool fueraHorario = false;
            // The activity's user is mapped to the client record of its worker. A user with no
            // such client skips every check below, including the overlap check.
            int? codCliente = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, actu.subusu);
            if (codCliente == null)
            {
                return true;
            }
            else
            {
                if (configuracion.bActuDisponibilidad && comprobarSolapamiento)
                {
                    // When fechaact is given, it overwrites dfechaact on the caller's object
                    // before the check, and that change stays after the method returns.
                    if (fechaact != null)
                        actu.dfechaact = fechaact.Value;
                    // Unlike actuacionesSolapadas, this passes the full dfechaact value rather
                    // than only its Date part.
                    bool actuacionesEnIntervalo = ServicioHistorial.hayActuacionesEnIntervalo(instancia, numEmpresa, actu.subusu, actu.dfechaact, actu.horainiact, actu.horafinact);
                    if (actuacionesEnIntervalo)
                    {
                        if (!(MessageBoxHelper.ShowQuestion("Ya hay una actuación de este usuario en este intervalo horario, {0}¿ deseas continuar ?", Environment.NewLine) == DialogResult.Yes))
                        {
                            return false;
                        }
                    }
                }


                var cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, codCliente.Value);
                // The schedule rules apply only to clients with tipobd 1 and bnocrearactuhorario
                // 1. A missing client, or any other client, allows creation.
                if (cliente == null || cliente.tipobd != 1 || cliente.bnocrearactuhorario != 1) { return true; }
                else
                {
                    // bverhorariolab selects the client's weekly schedule. Otherwise the shifts
                    // for the activity's date are used, falling back to the weekly schedule when
                    // there are none.
                    if (configuracion.bverhorariolab)
                        fueraHorario = ComprobarFueraHorarioSimple(actu, cliente);
                    else
                    {
                        List<Turno> turnos = ServicioTurnos.obtenerTurnos(instancia, numEmpresa, actu.dfechaact.Date, cliente.icodcli);
                        if (turnos.Count > 0)
                        {
                            // From here on, horainiact and horafinact must have values, and only
                            // their time of day is used.
                            TimeOfDayInterval actIntervalo = new TimeOfDayInterval(new TimeSpan(actu.horainiact.Value.Hour, actu.horainiact.Value.Minute, actu.horainiact.Value.Second), new TimeSpan(actu.horafinact.Value.Hour, actu.horafinact.Value.Minute, actu.horafinact.Value.Second));
                            List<Turno> LTurnosCDispon = turnos.Where(t => t.disponibilidad.HasValue && t.disponibilidad.Value).ToList();
                            List<Turno> LTurnosSDispon = turnos.Where(t => !t.disponibilidad.HasValue || !t.disponibilidad.Value).ToList();

                            // Availability shifts take precedence, and when any exist the
                            // non-availability shifts are ignored. The activity is inside only if
                            // its start and end both fall within the same availability shift. For
                            // example, shifts 08:00-14:00 and 16:00-20:00 reject 13:00-15:00 but
                            // accept 16:30-17:00.
                            if (LTurnosCDispon.Count > 0)
                            {
                                bool turnosCD = false;
                                //Si tiene turnos de disponibilidad, va a comprobar que la hora actuación queda dentro de estos
                                foreach (Turno turno in LTurnosCDispon)
                                {
                                    TimeOfDayInterval turnoInter = new TimeOfDayInterval(new TimeSpan(turno.horaIni.Value.Hour, turno.horaIni.Value.Minute, turno.horaIni.Value.Second), new TimeSpan(turno.horaFin.Value.Hour, turno.horaFin.Value.Minute, turno.horaFin.Value.Second));
                                    turnosCD |= turnoInter.Contains(new TimeSpan(actu.horainiact.Value.Hour, actu.horainiact.Value.Minute, actu.horainiact.Value.Second)) && turnoInter.Contains(new TimeSpan(actu.horafinact.Value.Hour, actu.horafinact.Value.Minute, actu.horafinact.Value.Second));
                                }
                                fueraHorario = !turnosCD;
                            }
                            else if (LTurnosSDispon.Count > 0)
                            {
                                //Si sólo tenemos turnos de no disponibilidad, va a comprobar si la actuación coincide con estos o queda fuera del horario laboral
                                DateTime fechaIniLaboral = ServicioAgenda.getHorarioLaboralDefaultIni(instancia, numEmpresa);
                                DateTime fechaFinLaboral = ServicioAgenda.getHorarioLaboralDefaultFin(instancia, numEmpresa);

                                foreach (Turno turno in LTurnosSDispon)
                                {
                                    TimeOfDayInterval turnoInter = new TimeOfDayInterval(new TimeSpan(turno.horaIni.Value.Hour, turno.horaIni.Value.Minute, turno.horaIni.Value.Second), new TimeSpan(turno.horaFin.Value.Hour, turno.horaFin.Value.Minute, turno.horaFin.Value.Second));
                                    // The activity is marked outside when it overlaps any
                                    // non-availability shift (shared end points do not count),
                                    // starts before the default working start, or ends after the
                                    // default working end. For example, a 12:00-13:00 block
                                    // rejects 12:30-13:30 but not 13:00-14:00 within default
                                    // hours.
                                    fueraHorario |= turnoInter.IntersectsWithExcludingBounds(actIntervalo) || actu.horainiact < fechaIniLaboral || actu.horafinact > fechaFinLaboral;
                                }
                            }
                        }
                        else
                        {
                            fueraHorario = ComprobarFueraHorarioSimple(actu, cliente);
                        }
                    }

                    // The user may accept an activity outside hours; only a refusal blocks
                    // creation.
                    if (fueraHorario)
                    {
                        if (MessageBoxHelper.ShowQuestion("La actuación está fuera del horario laboral configurado, {0}¿ deseas continuar ?", Environment.NewLine) == DialogResult.Yes)
                            return true;
                        else
                            return false;
                    }
                    else
                        return true;
                }
            }
        }
        #endregion

        #region Horario laboral
        /// <summary>
        /// Función que comprueba si una actuación está fuera del horario laboral (sin turnos)
        /// </summary>
        /// <param name="actu"></param>
        /// <param name="cliente"></param>
        /// <returns></returns>
        private static bool ComprobarFueraHorarioSimple(IActuacion actu, clientes cliente)
        {
            bool fueraHorario = false;
            // DayOfWeek numbers Sunday as 0, so it is remapped to 7 and days run from Monday 1 to
            // Sunday 7. For example, a Sunday asks for day 7 and a Wednesday for day 3.
            int dia = (int)actu.dfechaact.Date.DayOfWeek <= 0 ? 7 : (int)actu.dfechaact.Date.DayOfWeek;
            TimeEmployed horario = ServicioClientes.obtenerHorarioLaboral(instancia, numEmpresa, cliente.icodcli, dia);

            // A client without a schedule for that day never makes the activity outside hours.
            if (horario != null)
            {
                // Full DateTime values are compared. A null bound makes its comparison false, so
                // that bound never marks the activity outside.
                fueraHorario = ((actu.horainiact < horario.horaini1) || (actu.horafinact > horario.horafin1));
                if (horario.horaini2 != null && horario.horafin2 != null)
                {
                    // With a split schedule the activity counts as outside only if it does not fit
                    // within the first band nor within the second band.
                    // With bands 9-13 and 15-19, 13:30-14:00 is outside, but 16:00-17:00 is not.
                    fueraHorario = fueraHorario && ((actu.horainiact < horario.horaini2) || (actu.horafinact > horario.horafin2));
                }
            }

            return fueraHorario;
        }
        #endregion

        #region Agenda
        /// <summary>
        /// Permite o no permite crear una nueva actuación en relación a aula seleccionado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="configuracion"></param>
        /// <param name="actu"></param>
        /// <param name="codigo"></param>
        /// <param name="iyear"></param>
        /// <returns></returns>
        public static bool PermitirActuacionEnAula(string instancia, int numEmpresa, config configuracion, IActuacion actu, int codigo, int iyear)
        {
            // Room checks run only when a room is set and an availability option is on; otherwise
            // creation is allowed.
            if (!ComprobarUsoAula(configuracion, actu.aula))
                return true;

            //Establecemos un máximo de 15' para la actuación en caso de ser nula la hora fin
            DateTime? ini = actu.horainiact.HasValue ? actu.horainiact.Value : new DateTime(1899, 12, 30, 9, 0, 0);
            // Example: with no times, the room is checked for 09:00-09:15; with only a start of
            // 10:00, it is checked for 10:00-10:15.
            DateTime? fin = actu.horafinact.HasValue ? actu.horafinact.Value : ini.Value.AddMinutes(15);


            if (ServicioHistorial.hayActuacionesEnHora(instancia, numEmpresa, actu.dfechaact, ini.Value, fin.Value, actu.aula, actu.linea, iyear, codigo))
            {
                string string1 = string.Format("El {0} {1} está ocupado/a el {2} entre las {3} y las {4}.", EtiquetasIni.EtiqAula(false), actu.aula, actu.dfechaact.ToShortDateString(), ini.Value.ToShortTimeString(), fin.Value.ToShortTimeString());
                // With bActuDisponibilidad, an occupied room is a hard stop with no option to
                // continue.
                if (configuracion.bActuDisponibilidad)
                {
                    MessageBoxHelper.ShowInfo("No es posible crear la actuación. {0}", string1);
                    return false;
                }

                // ComprobarUsoAula only lets execution reach here when one of the three flags is
                // set. So without bActuDisponibilidad, one of these two flags is on and the user
                // is always asked.
                if (configuracion.bveravirecursos == 1 || configuracion.verDisponibilidad == 1)
                {
                    if (!MessageBoxHelper.Confirm("{0} ¿Deseas continuar?", string1))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Permite o no permite crear una nueva actuación en relación a aula seleccionado
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="configuracion"></param>
        /// <param name="aula"></param>
        /// <param name="fechas"></param>
        /// <param name="horaInicio"></param>
        /// <param name="horaFin"></param>
        /// <param name="codigo"></param>
        /// <param name="iyear"></param>
        /// <returns></returns>
        public static bool PermitirActuacionEnAula(string instancia, int numEmpresa, config configuracion, string aula, List<DateTime> fechas, DateTime horaInicio, DateTime horaFin, int codigo, int iyear)
        {
            if (!ComprobarUsoAula(configuracion, aula))
                return true;

            // A single temporary segcli carries the room and times, and only its date changes on
            // each iteration. The first refused date ends the loop, and an empty date list allows
            // creation.
            IActuacion actu = new segcli();
            actu.horainiact = horaInicio;
            actu.horafinact = horaFin;
            actu.aula = aula;

            foreach (DateTime fecha in fechas)
            {
                actu.dfechaact = fecha;
                if (!PermitirActuacionEnAula(instancia, numEmpresa, configuracion, actu, codigo, iyear))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Comprueba si el aula puede usarse o no, en base a su uso
        /// </summary>
        /// <param name="aula"></param>
        /// <returns></returns>
        private static bool ComprobarUsoAula(config configuracion, string aula)
        {
            // The empty test is delegated to strVacio; with no room there is nothing to check.
            if (aula.strVacio())
                return false;

            if (configuracion.bActuDisponibilidad || configuracion.bveravirecursos == 1 || configuracion.verDisponibilidad == 1)
                return true;

            return false;
        }
        #endregion

        public static void EnviarEmail(
            string destinatario, int idPlantillaEmail, Dictionary<string, object> parameters, ServicioOportunidades.TipoOportunidad? tipoOportunidad = null)
        {
            // A blank recipient sends nothing. This also absorbs the empty addresses returned by
            // the e-mail lookups.
            if (string.IsNullOrEmpty(destinatario.Trim()))
                return;

            // The sending type stays Otros unless the request comes from a task or an opportunity.
            // In that case, the per-type configuration must enable mail with valor 1 and point, by
            // operator code and line, to an account with a non-empty CuentaMail; only then is
            // Automatizaciones used.
            TipoEnvioPlantillaCorreo tipoEnvio = TipoEnvioPlantillaCorreo.Otros;
            if (tipoOportunidad != null && (tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas || tipoOportunidad == ServicioOportunidades.TipoOportunidad.Oportunidades))
            {
                var cvOptEnviaEmail = ServicioConfigValores.buscarConfigValores(instancia, numEmpresa,
                    tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas ? "indexenviarcorreotarea" : "indexenviarcorreooportunidad");
                var cvOptCodOpe = ServicioConfigValores.buscarConfigValores(instancia, numEmpresa,
                    tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas ? "icodopecorreotarea" : "icodopecorreooportunidad");
                var cvOptCodLinea = ServicioConfigValores.buscarConfigValores(instancia, numEmpresa,
                    tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas ? "ilineacorreotarea" : "ilineacorreooportunidad");
                cuencorreo cuenta = null;
                if (cvOptCodOpe != null && cvOptCodLinea != null)
                    cuenta = ServicioCorreo.buscarCuentaCorreo(instancia, Convert.ToInt32(cvOptCodOpe.valor), Convert.ToInt32(cvOptCodLinea.valor));
                if (cvOptEnviaEmail?.valor == 1 && cuenta != null && !string.IsNullOrEmpty(cuenta.CuentaMail))
                    tipoEnvio = TipoEnvioPlantillaCorreo.Automatizaciones;
            }
            
            // The mail goes out under the logged-in operator's code, which requires operador to be
            // an OperadorLogin.
            EnviarDatos.EnviarCorreoConPlantilla(numEmpresa, ((OperadorLogin)operador).CodOpe, destinatario, idPlantillaEmail, parameters, tipoEnvio);
        }

        public static Dictionary<string, object> ObtenerParametrosEmail(IActuacion actuacion)
        {
            // Case activities are described by case number and year. Any other activity is treated
            // as a segcli and described by client code.
            if (actuacion is segexp)
                return EnviarDatos.GenerateParameters(((segexp)actuacion).inumexp, ((segexp)actuacion).iyear, actuacion.linea, actuacion.dfechaact);

            Dictionary<string, object> parametros = EnviarDatos.GenerateParameters(((segcli)actuacion).icodcli, actuacion.linea, actuacion.dfechaact);

            // Si la actuación del cliente tiene operador, incluimos su código en los parámetros
            if (((segcli)actuacion).icodopor > 0)
                parametros.Add("icodopor", ((segcli)actuacion).icodopor);

            return parametros;
        }


        /// <summary>
        /// Obtiene el email del cliente dada una actuación.
        /// </summary>
        /// <param name="actuacion"></param>
        /// <returns></returns>
        private static string ObtenerEmailClienteActuacion(IActuacion actuacion)
        {
            // For a client activity, Item1 is used directly as the client code. For a case
            // activity, the case is loaded first to find its client.
            var parActuacion = IActuacion.getParCodigoIyear(actuacion);
            if (actuacion is segexp)
            {
                var exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, parActuacion.Item1, parActuacion.Item2 ?? -1);
                // A missing case, or one without a client, yields an empty address, which
                // EnviarEmail then skips.
                if ((exp?.codcliente ?? 0) > 0) return EnviarDatos.ObtenerDireccionCorreoCliente(instancia, numEmpresa, exp.codcliente.Value);
                else return string.Empty;
            }
            else
                return EnviarDatos.ObtenerDireccionCorreoCliente(instancia, numEmpresa, parActuacion.Item1);
        }

        /// <summary>
        /// Busca si el icodopor está a su vez dado de alta como codsubusu da entada en agenda.
        /// </summary>
        /// <param name="actuacion"></param>
        /// <returns></returns>
        private static string ObtenerEmailUsuarioActuacion(IActuacion actuacion)
        {
            // Users with a code of 0 or below, or without a worker record, get an empty address.
            if (actuacion.subusu > 0)
            {
                var tablaUsuarios = ServicioClientes.obtenerListaClientesPorUsuario(instancia, numEmpresa, actuacion.subusu, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
                // Only the first worker record of the user is used.
                if (tablaUsuarios.Rows.Count > 0) return (string)tablaUsuarios.Rows[0]["email"];
            }

            return string.Empty;
        }

        /// <summary>
        /// Obtiene los correos de los usuarios asignados a la actuación
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="actuaciInfAutomatico"></param>
        /// <returns></returns>
        private static List<string> ObtenerCorreosUsuariosConPlantillaWord(string instancia, int numEmpresa, IInformesAutomaticosActuacion actuaciInfAutomatico)
        {
            var tipoUsuario = Modelo.Entidades.actuoperadores.TipoUsu.usuario;
            var correosUsuarios = new List<string>();
            // A predefined template is checked before IActuacion. Users without CodSubUsu or
            // without a worker record are left out.
            if (actuaciInfAutomatico is actuaci)
            {
                // For a predefined activity, the assigned users are read by its
                // infAutomaticoActuacionID and limited to TipoUsu.usuario.
                var lActuoperadores = ServicioRecordatorios.obtenerRecordatorioUsuarioActuaci(instancia, numEmpresa, actuaciInfAutomatico.infAutomaticoActuacionID, new List<Modelo.Entidades.actuoperadores.TipoUsu> { tipoUsuario });
                foreach (actuoperadores actuoperador in lActuoperadores)
                {
                    if (actuoperador.CodSubUsu.HasValue) 
                    { 
                        var tablaUsuarios = ServicioClientes.obtenerListaClientesPorUsuario(instancia, numEmpresa, actuoperador.CodSubUsu.Value, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
                        if (tablaUsuarios.Rows.Count > 0) correosUsuarios.Add((string)tablaUsuarios.Rows[0]["email"]);
                    }
                }
            }
            else if (actuaciInfAutomatico is IActuacion)
            {
                var actuacion = actuaciInfAutomatico as IActuacion;
                var parametrosActuacion = IActuacion.getParCodigoIyear(actuacion);
                // For a real activity, the users come from its reminder entries of type usuario,
                // located by code, year, line and date.
                var recordatorios = ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, parametrosActuacion.Item1, parametrosActuacion.Item2, actuacion.linea, actuacion.dfechaact, new List<Modelo.Entidades.actuoperadores.TipoUsu> { tipoUsuario });
                foreach (segtrab recordatorio in recordatorios)
                {
                    if (recordatorio.codsubusu.HasValue)
                    {
                        var tablaUsuarios = ServicioClientes.obtenerListaClientesPorUsuario(instancia, numEmpresa, recordatorio.codsubusu.Value, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
                        if (tablaUsuarios.Rows.Count > 0) correosUsuarios.Add((string)tablaUsuarios.Rows[0]["email"]);
                    }
                }
            }

            // Addresses are not deduplicated, so a user assigned twice appears twice and receives
            // two reports.
            return correosUsuarios;
        }

        public static void ObtenerInformesAutomaticos(IActuacion ficha, List<InformeAutomatico> informes, bool crearNueva = false, bool esRealizada = false, bool esExpediente = false)
        {
            // Results are appended to the caller's list rather than returned, so one list can
            // gather reports from several calls.
            informes.AddRange(ServicioHistorial.ObtenerInformesAutomaticos(instancia, numEmpresa, ficha, esRealizada, crearNueva, esExpediente));
        }

        public static void AccionesSecundariasActuacion(List<InformeAutomatico> informes, IActuacion actuacion, Modelo.Entidades.actuaci actuacionPredefinida, List<IActuacion> actuacionesEnlazadas = null, bool crearNueva = false, bool esRealizada = false, bool esModificacion = false, bool descartarLinks = true, bool bloquearAccion = false)
        {
            // This overload discards the created ids and the attachment errors. The ref overload
            // keeps them for the confirmation popup.
            var actuaciones = new Dictionary<IActuacion, List<int>>();
            var errorAdjuntos = string.Empty;
            AccionesSecundariasActuacion(ref actuaciones, ref errorAdjuntos, informes, actuacion, actuacionPredefinida, actuacionesEnlazadas, crearNueva, esRealizada, esModificacion, descartarLinks, bloquearAccion);
        }

        public static void AccionesSecundariasActuacion(ref Dictionary<IActuacion, List<int>> actuacionesCreadas, ref string errorAdjuntos, List<InformeAutomatico> informes, IActuacion actuacion, Modelo.Entidades.actuaci actuacionPredefinida, List<IActuacion> actuacionesEnlazadas = null, bool crearNueva = false, bool esRealizada = false, bool esModificacion = false, bool descartarLinks = true, bool bloquearAccion = false, int? codsubusu = null)
        {
            try
            {
                //No llamar a AccionesSecundariasActuacion desde una nueva actuación desde el usuario vía plaju
                if (bloquearAccion)
                    return;

                // Ids of the created linked activities are collected here. They are added to the
                // caller's entry only if the dictionary already holds this activity as a key;
                // otherwise they are dropped.
                var informesActuacionesEnlazadas = new List<int>();
                // dfechanotificacion must have a value. Reports of the saved linked activities are
                // added to informes so the caller can dispatch them with the rest.
                informes.AddRange(GuardarActuacionesEnlazadas(ref informesActuacionesEnlazadas, ref errorAdjuntos, actuacionPredefinida, actuacionesEnlazadas, esRealizada, actuacion.dfechanotificacion.Value, crearNueva, actuacion.horainiact, codsubusu, actuacion.fecharealizacion));

                // Añadimos los informes generados del diccionario al resultado de la operación general
                if (actuacionesCreadas.ContainsKey(actuacion)) actuacionesCreadas[actuacion].AddRange(informesActuacionesEnlazadas);

                // Evitamos que un guardado desencadene guardados de otros informes automáticos y molestias en la interfaz
                if (!esRealizada && esModificacion) return;
                // Modifications return above unless the activity is marked as done, so links
                // are created for new activities and for modified activities marked as done.

                // Crear el link 
                if (actuacionPredefinida != null && (!descartarLinks || actuacion.acturealizada == 1))
                    ServicioAdjuntos.CrearLink(instancia, numEmpresa, actuacion, actuacionPredefinida.link, actuacionPredefinida.titulolink, actuacionPredefinida.tipodocumentolink);
            }
            catch (Exception ex)
            {
                // Any exception, including a missing notification date or a failing service, is
                // logged and swallowed. informes may already contain the linked reports when this
                // happens.
                LogManager.RecordError(string.Format("Error al desencadenar las Acciones Automáticas de la Actuación {0}", ex.ToString()));
            }
        }
        #region Historial
        /// <summary>
        /// Name of the grid column whose cells show, as a tooltip, the users who marked the
        /// activity as read.
        /// </summary>
        private const string COL_LEIDO = "leido";
        public static void CargarTooltip(string instancia, int numEmpresa, DataGridView dgvDatos, int nRow, int nCol)
        {
            // Header cells report index -1 and are ignored. A cell whose tooltip is already set is
            // not queried again, so each cell reaches the database once unless the result was
            // empty.
            if (nRow == -1 || nCol == -1)
                return;

            var row = dgvDatos.Rows[nRow];
            var cell = row.Cells[nCol];
            if (!string.IsNullOrEmpty(cell.ToolTipText))
                return;

            var leidoCol = dgvDatos.Columns.Contains(COL_LEIDO) ? dgvDatos.Columns[COL_LEIDO].Index : -1;
            // Only the read column gets a tooltip. The grid must be bound to DataTable rows, since
            // DataBoundItem is cast to DataRowView.
            if (leidoCol == nCol)
            {
                DataRow dataRow = ((DataRowView)dgvDatos.Rows[nRow].DataBoundItem).Row;
                if (dataRow == null)
                    return;

                // Any non-null value counts as read, and unread rows get no tooltip.
                var leido = DBNull.Value.Equals(dataRow[COL_LEIDO]) ? 0 : 1;
                if (0 == leido)
                    return;

                IActuacion ficha = null;
                int linea = (int)dataRow["linea"];
                DateTime dfechaact = (DateTime)dataRow["dfechaact"];
                // The row is treated as a case activity when both inumexp and iyear exist and are
                // non-null; otherwise it is a client activity if icodcli is present. A row with
                // neither leaves ficha null and gets no tooltip.
                if (dataRow.Table.Columns.Contains("inumexp") && dataRow["inumexp"] != DBNull.Value &&
                   dataRow.Table.Columns.Contains("iyear") && dataRow["iyear"] != DBNull.Value
                    )
                {
                    int inumexp = Convert.ToInt32(dataRow["inumexp"]),
                        iyear = Convert.ToInt32(dataRow["iyear"]);
                    ficha = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, false);
                }
                else if (dataRow.Table.Columns.Contains("icodcli") && dataRow["icodcli"] != DBNull.Value)
                {
                    int icodcli = Convert.ToInt32(dataRow["icodcli"]);
                    ficha = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea, false);
                }

                if (ficha != null)
                {
                    Dictionary<int, string> leidoPorUsuarios = ServicioHistorial.ObtenerUsuariosMarcaLeidoActuacion(instancia, numEmpresa, ficha);
                    // The dictionary values are joined with a comma and a space, so two readers
                    // give "A, B". An empty result leaves the text empty, and the next hover
                    // queries again.
                    cell.ToolTipText = string.Join(", ", leidoPorUsuarios.Values);
                }
            }
        }
        #endregion
    }
}
