/*
 * Manages the activity entries (segexp rows) of a case file: it fills in defaults, creates,
 * updates, toggles the done state, deletes and queries them, mostly by handing off to the DAO
 * objects and to other services reached through the Servicios factory. An entry is found either by
 * its id or by the composite key inumexp, iyear, dfechaact and linea within an instancia and
 * numEmpresa. An update can move an entry to another date and line, and its dependents are then
 * re-keyed or synchronised in a fixed order: agenda events, mails, accounts, invoices, proformas,
 * reminders and the linked notice entry. Deletion removes the dependents first, then the row, and
 * then recomputes the case file's cached last activity. The listing methods are layers of
 * overloads that fill in defaults and end in one query, whose extra WHERE text comes from
 * whereActuacionesExpediente.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using static Modelo.Servicios.ServicioComun.LoginResult;
using static Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioHistorial
{
    /// <summary>
    /// Esta clase sirve de gestión entre la clase que obtiene datos de la BD y los DaTaSets que hay en ServicioEspedientes
    /// Se debe crear un objeto de esta clase y luego a través de sus metodos obtenemos los valores relativos a la bd.
    /// esta clase tiene may metodos con los que trabajan los tab.
    /// </summary>
    public partial class ServicioHistorial
    {
        #region Metodos
        /// <summary>
        /// Fills only fields that are still null or empty, so values the caller already set are
        /// kept and a second call changes nothing except truncating dfechaact again. It takes
        /// IActuacion, so it works on any entry type that implements that interface.
        /// </summary>
        public void ColocarValoresPredeterminados(IActuacion actuacion)
        {

            // The hour fields are read for their time of day. All six defaults share one value at
            // 08:00:00, so an entry with no hours gets a zero-length 08:00 to 08:00 slot for its
            // deadline, hearing and reminder groups.
            DateTime fechaInicioHoraVen = new DateTime(1900, 1, 1, 8, 0, 0);
            DateTime fechaInicioHoraSNL = new DateTime(1900, 1, 1, 8, 0, 0);
            DateTime fechaInicioHoraREC = new DateTime(1900, 1, 1, 8, 0, 0);

            DateTime fechaFinVen = new DateTime(1900, 1, 1, 8, 0, 0);
            DateTime fechaFinSNL = new DateTime(1900, 1, 1, 8, 0, 0);
            DateTime fechaFinREC = new DateTime(1900, 1, 1, 8, 0, 0);

            // Drops any time part from the activity date, because dfechaact is part of the entry's
            // key and is compared by exact value, for example against expedien.ultActuFechaAct in
            // borrarActuacionExpediente.
            actuacion.dfechaact = actuacion.dfechaact.Date;

            if (!actuacion.thoraven.HasValue) actuacion.thoraven = fechaInicioHoraVen;
            if (!actuacion.thorafinven.HasValue) actuacion.thorafinven = fechaFinVen;
            // The notice and reminder groups default to no alarm (0) with index -1. The hearing
            // group below is different: alarmase defaults to -1 rather than 0.
            if (!actuacion.alarmaavi.HasValue) actuacion.alarmaavi = 0;
            if (!actuacion.indexalavi.HasValue) actuacion.indexalavi = -1;

            if (!actuacion.thorarec.HasValue) actuacion.thorarec = fechaInicioHoraREC;
            if (!actuacion.thorafinrec.HasValue) actuacion.thorafinrec = fechaFinREC;
            if (!actuacion.alarmarec.HasValue) actuacion.alarmarec = 0;
            if (!actuacion.indexalrec.HasValue) actuacion.indexalrec = -1;

            if (!actuacion.thorase.HasValue) actuacion.thorase = fechaInicioHoraSNL;
            if (!actuacion.thorafinse.HasValue) actuacion.thorafinse = fechaFinSNL;
            if (!actuacion.alarmase.HasValue) actuacion.alarmase = -1;
            if (!actuacion.indexalse.HasValue) actuacion.indexalse = -1;

            if (!actuacion.realizada.HasValue) actuacion.realizada = 0;
            if (!actuacion.acturealizada.HasValue) actuacion.acturealizada = 0;
            if (!actuacion.conactuenlace.HasValue) actuacion.conactuenlace = 0;
            if (!actuacion.modifactu.HasValue) actuacion.modifactu = 0;
            if (!actuacion.actuenaltas.HasValue) actuacion.actuenaltas = 0;
            if (!actuacion.concodopeemail.HasValue) actuacion.concodopeemail = 0;
            if (!actuacion.codopeemailenaltas.HasValue) actuacion.codopeemailenaltas = 0;
            if (!actuacion.codopeemail.HasValue) actuacion.codopeemail = -1;
            if (!actuacion.autoimportecuentas.HasValue) actuacion.autoimportecuentas = 0;
            if (!actuacion.fraccion.HasValue) actuacion.fraccion = 0;
            // indexalven defaults to 0, unlike the other alarm indexes, which default to -1.
            // actualizarActuacionExpediente reads it only when alarmaven is 1 and otherwise sends
            // -1 to the agenda.
            if (!actuacion.indexalven.HasValue) actuacion.indexalven = 0;
            if (!actuacion.alarmaven.HasValue) actuacion.alarmaven = 0;
            if (!actuacion.agenda.HasValue) actuacion.agenda = 0;
            // Both type strings default to the plain activity type, the same text
            // crearActuacionExpediente writes for TipoActuacion.Actuacion.
            if (String.IsNullOrEmpty(actuacion.tipoactu)) actuacion.tipoactu = "Actuación";
            if (String.IsNullOrEmpty(actuacion.tipo)) actuacion.tipo = "Actuación";
            if (!actuacion.alertas.HasValue) actuacion.alertas = 0;
            if (!actuacion.publicar.HasValue) actuacion.publicar = 0;
            if (!actuacion.facturable.HasValue) actuacion.facturable = 0;

            // The duration is derived only when none was given, both hours exist and they differ.
            // A non-zero tiempo is never overwritten, and equal or missing hours leave it at 0.
            if (actuacion.tiempo == 0 && actuacion.horainiact.HasValue && actuacion.horafinact.HasValue
                && actuacion.horainiact.Value != actuacion.horafinact.Value)
            {
                // actualizarActuacionExpediente adds tiempo to the event start with AddSeconds, so
                // this value is used as a length in seconds.
                actuacion.tiempo = Modelo.Conversores.Fechas.calcularTiempo(actuacion.horainiact.Value, actuacion.horafinact.Value);
            }

            // The channel flags for reminders and notifications to the client and the user all
            // default to 0.
            if (!actuacion.RecConWordCli.HasValue) actuacion.RecConWordCli = 0;
            if (!actuacion.RecConSmsCli.HasValue) actuacion.RecConSmsCli = 0;
            if (!actuacion.RecConUsu.HasValue) actuacion.RecConUsu = 0;
            if (!actuacion.RecConWordUsu.HasValue) actuacion.RecConWordUsu = 0;
            if (!actuacion.RecConPlantillaCli.HasValue) actuacion.RecConPlantillaCli = 0;
            if (!actuacion.emailCliRealizarActuacion.HasValue) actuacion.emailCliRealizarActuacion = 0;

        }

        /// <summary>
        /// Procedimiento para insertar un nuevo registro de segexp en la BD, igual que guardar
        /// </summary>
        /// <param name="actuacion">Datos a insertar</param>
        /// <returns> linea (int)</returns>
        /// <exception cref="System.Exception">En caso de error en la inserción</exception>
        public int crearActuacionExpediente(string instancia, int numEmpresa, segexp actuacion, TipoActuacion TipoActuacion)
        {
            // Maps the requested kind onto tipoactu, overriding whatever type the entry had. A
            // TipoActuacion value outside these three cases leaves tipoactu as the caller set it.
            switch (TipoActuacion)
            {
                case TipoActuacion.Actuacion:
                    actuacion.tipoactu = "Actuación";
                    break;
                case TipoActuacion.Senhalamiento:
                    actuacion.tipoactu = TIPO_PLAZO_SNL;
                    break;
                case TipoActuacion.Vencimiento:
                    actuacion.tipoactu = TIPO_PLAZO_VEN;
                    break;
            }
            // The three-argument overload does the insert and returns the line number the new
            // entry received.
            return crearActuacionExpediente(instancia, numEmpresa, actuacion);
        }

        public List<string> loadFromFile(string instancia, int numEmpresa, string fileName)
        {
            // Returns the file's lines through Parametr.obtenerContenidoFichero with both flags
            // false. numEmpresa is not used.
            return Modelo.Configuracion.Parametr.obtenerContenidoFichero(instancia, fileName, false, false);
        }

        /// <summary>
        /// Procedimiento para borrar una o varias actuaciones de un expediente (incluye sus asociados, p.e. clientes-actuacion; eventos de agenda...)
        /// </summary>
        /// <param name="inumexp">id del expediente a eliminar</param>
        /// <param name="dfechaact">Fecha de la actuación del expediente</param>
        /// <param name="linea">línea de la actuación a eliminar</param>
        /// <exception cref="System.Exception">En caso de error en la eliminación de la actuación</exception>
        public void borrarActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool borrarAdjuntos = false)
        {
            // Dependents are removed first and the segexp row last, all by the same composite key:
            // client, patient and student links, agenda events, reminders and, only when
            // borrarAdjuntos is set, attachments.
            try
            {
                eliminarISegexpclientesPorActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
                eliminarISegexpclientesPorActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
                eliminarISegexpclientesPorActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
                servicioAgenda.borrarTodosEventos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                Modelo.Factorias.Servicios.ServicioRecordatorios.EliminarRecordatoriosActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                if (borrarAdjuntos)
                    servicioAdjuntos.EliminarDocsAdjuntos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);

                // The entry must still exist here, because HistorialExpedientesDao.borrar runs
                // only later. If it is gone, buscarActuacionExpediente throws and the catch below
                // logs and rethrows, so nothing after this point runs, although the dependents
                // above are already removed.
                segexp actuBorrada = buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                // A main entry and its notice entry are linked both ways. The main entry finds its
                // notice through ObtenerActuacionDeAvisoRelacionada, and the notice points back
                // through idactuprincipal.
                var actuRelacionada = (segexp)ObtenerActuacionDeAvisoRelacionada(instancia, numEmpresa, actuBorrada.id);
                // If the deleted entry has a notice entry, that notice is deleted by its own key.
                // Otherwise, if the deleted entry is itself a notice (idactuprincipal above 0),
                // the main entry stays but its notice date and hours are set to DBNull.
                if (actuRelacionada != null)
                    HistorialExpedientesDao.borrar(instancia, numEmpresa, actuRelacionada.inumexp, actuRelacionada.iyear, actuRelacionada.dfechaact, actuRelacionada.linea);
                else if (actuBorrada.idactuprincipal != null && actuBorrada.idactuprincipal > 0)
                {
                    // A main entry that is not found (null) is skipped without error.
                    var principal = HistorialExpedientesDao.buscar(instancia, numEmpresa, actuBorrada.idactuprincipal.Value);
                    if (principal != null)
                        HistorialExpedientesDao.ActualizarCamposAviso(instancia, numEmpresa, principal.id, DBNull.Value, DBNull.Value, DBNull.Value, false);
                }

                // The row itself is deleted only after every dependent above.
                HistorialExpedientesDao.borrar(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);

                // The phase lookup returns null when there is no phase table, and that case is
                // passed on as id 0.
                int? idfase = obtenerFasesegexpDeActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
                Modelo.Factorias.Servicios.ServicioFases.eliminarFasesegexp(instancia, numEmpresa, idfase.HasValue ? idfase.Value : 0);
                // The case file is read with discardChanges set, and its cached last activity
                // (ultActuFechaAct, ultActuLinea) is compared with the deleted key.
                expedien expediente = ExpedientesDao.Find(instancia, numEmpresa, inumexp, iyear, discardChanges: true);
                // Only when the deleted entry was the cached last activity is the cache
                // recomputed. The row is already deleted, so obtenerUltimaActuacion returns a
                // remaining entry, or null when the case file has none left, and then all three
                // cache fields are cleared.
                if (expediente.ultActuFechaAct == dfechaact && expediente.ultActuLinea == linea)
                {

                    var ultima = HistorialExpedientesDao.obtenerUltimaActuacion(instancia, numEmpresa, inumexp, iyear);
                    if (ultima != null)
                    {
                        expediente.ultActuFechaAct = ultima.dfechaact;
                        expediente.ultactu = ultima.sactuacion;
                        expediente.ultActuLinea = ultima.linea;
                    }
                    else
                    {
                        expediente.ultActuFechaAct = null;
                        expediente.ultactu = null;
                        expediente.ultActuLinea = null;
                    }
                    // The case file is written back only in this branch; otherwise its cached last
                    // activity already points at another entry.
                    ExpedientesDao.Update(instancia, numEmpresa, expediente);
                }
            }
            catch (System.Management.Instrumentation.InstanceNotFoundException ex)
            {
                // Both handlers log and rethrow with throw, so the caller gets the original
                // exception and stack trace. InstanceNotFoundException is logged without the
                // prefix used for the rest.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void eliminarISegexpclientesPorActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // One DAO call removes every link of the given type (student, patient or client) from
            // the entry.
            FactoriaDAOs.SegexpAlumnosDaoSqlServer.eliminarISegexpclientesPorActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, tipo);
        }

        public void eliminarClienteDeActuacion(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            // Removes one client's link to the entry, found by the client code plus the entry's
            // composite key. The patient and student variants below use the same DAO call with
            // their own type.
            FactoriaDAOs.SegexpAlumnosDaoSqlServer.eliminarISegexpclientesPorClave(instancia, numEmpresa, icodcli, inumexp, iyear, dfechaact, linea, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
        }

        public void eliminarPacienteDeActuacion(string instancia, int numEmpresa, int icodpaciente, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            // Same DAO call as eliminarClienteDeActuacion, with the patient code and the Paciente
            // type.
            FactoriaDAOs.SegexpAlumnosDaoSqlServer.eliminarISegexpclientesPorClave(instancia, numEmpresa, icodpaciente, inumexp, iyear, dfechaact, linea, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
        }

        public void eliminarAlumnoDeActuacion(string instancia, int numEmpresa, int icodalumno, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            // Same DAO call as eliminarClienteDeActuacion, with the student code and the Alumno
            // type.
            FactoriaDAOs.SegexpAlumnosDaoSqlServer.eliminarISegexpclientesPorClave(instancia, numEmpresa, icodalumno, inumexp, iyear, dfechaact, linea, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
        }

        public int ObtenerIdActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            // Returns the numeric id of a case entry from its composite key.
            return HistorialExpedientesDao.ObtenerIdActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
        }

        public int ObtenerIdActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // Client entries have no case number or year, so this overload keys them by icodcli,
            // date and line and asks HistorialClientesDao instead.
            return HistorialClientesDao.ObtenerIdActuacion(instancia, numEmpresa, icodcli, dfechaact, linea);
        }

        public void marcarRealizadaNoRealizadaSegexp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool agenda)
        {
            // Toggles the done state. A null or 0 acturealizada becomes 1 and fecharealizacion
            // becomes today's date; 1 becomes 0 and the date is cleared. Example: null gives 1
            // with today's date, and a second call gives 0 with null.
            segexp actuacion = buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            actuacion.acturealizada = (short)((actuacion.acturealizada ?? 0) == 1 ? 0 : 1);
            actuacion.fecharealizacion = actuacion.acturealizada == 1 ? DateTime.Now.Date : (DateTime?)null;
            // Saved with a null new date, so the entry is written under its current date.
            HistorialExpedientesDao.actualizar(instancia, numEmpresa, actuacion, null);
            // When agenda is set, the matching agenda event is recoloured from the new done flag
            // and the entry's backcolor.
            if (agenda)
                servicioAgenda.setBackcolorEvento(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, actuacion.acturealizada == 1, actuacion.backcolor);
        }

        public void marcarRealizadaNoRealizadaSegcli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, bool agenda)
        {
            // Same toggle as marcarRealizadaNoRealizadaSegexp, but on a client entry, saved
            // through HistorialClientesDao.
            segcli actuacion = buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea);
            actuacion.acturealizada = (short)((actuacion.acturealizada ?? 0) == 1 ? 0 : 1);
            actuacion.fecharealizacion = actuacion.acturealizada == 1 ? DateTime.Now.Date : (DateTime?)null;
            HistorialClientesDao.actualizar(instancia, numEmpresa, actuacion, null);
            if (agenda)
                servicioAgenda.setBackcolorEvento(instancia, numEmpresa, icodcli, null, dfechaact, linea, actuacion.acturealizada == 1, actuacion.backcolor);
        }

        public List<actuaciPestana> obtenerListaTiposActuacionPredefinida(string instancia, int padre)
        {
            // Builds the tabs under padre from the DAO's rows. id must be present, while padre and
            // snombre may be database nulls and come back as null.
            List<actuaciPestana> lista = new List<actuaciPestana>();
            foreach (DataRow fila in HistorialExpedientesDao.obtenerListaTiposActuacionPredefinida(instancia, padre).Rows)
            {
                actuaciPestana pestana = new actuaciPestana();
                pestana.id = Convert.ToInt32(fila["id"]);
                pestana.padre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["padre"]);
                pestana.snombre = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["snombre"]);
                lista.Add(pestana);
            }
            return lista;
        }

        public List<actuaciPestana> obtenerListaTiposActuacionPredefinida(string instancia, int numEmpresa, int padre)
        {
            // numEmpresa is ignored; tabs are read per instance only.
            return obtenerListaTiposActuacionPredefinida(instancia, padre);
        }

        public actuaciPestana buscarTipoActuacionPredefinida(string instancia, int id)
        {
            // Looks up one predefined-type tab by id, per instance only.
            return HistorialExpedientesDao.buscarTipoActuacionPredefinida(instancia, id);
        }

        /// <summary>
        /// Creates a predefined-activity tab at the given level of the tree (class, type or group)
        /// and returns its id, which is also set on the tab. Only a class may have no parent.
        /// </summary>
        public int crearTipoActuacionPredefinida(string instancia, actuaciPestana pestana, NivelActuaciPestana nivel)
        {
            // The parent check runs before the try, so the ArgumentException reaches the caller
            // unchanged, unlike DAO failures.
            if (nivel != NivelActuaciPestana.Clase && pestana.padre == null)
                throw new ArgumentException("Una pestaña de tipo o grupo necesita una pestaña padre", nameof(pestana));
            try
            {
                // The new id from the DAO is stored on the passed tab and also returned.
                pestana.id = HistorialExpedientesDao.crearTipoActuacionPredefinida(instancia, pestana);
                return pestana.id;
            }
            catch (Exception e)
            {
                // The caller sees only a generic message; the details of the failure are kept only
                // in the log.
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear la pestaña de actuaciones predefinidas");
            }
        }

        /// <summary>
        /// The client activities done on that date and time towards that phone number (used to
        /// match a call of the virtual switchboard with its activity).
        /// </summary>
        public List<segcli> ObtenerActuacionesPorFecha(string instancia, int numEmpresa, string fechaActuacion, string horaActuacion, string telefonoDestino)
        {
            // Passes the date, time and phone number through as strings to HistorialClientesDao,
            // in whatever format that DAO reads.
            return HistorialClientesDao.ObtenerActuacionesPorFecha(instancia, numEmpresa, fechaActuacion, horaActuacion, telefonoDestino);
        }

        /// <summary>
        /// The activities of opportunity icodopor (reminders left out), only the collection ones
        /// when soloRecobros is set, sorted by date in the given order.
        /// </summary>
        public DataTable obtenerActuacionesPorOportunidad(string instancia, int numEmpresa, int icodopor, bool soloRecobros, Orden orden = Orden.Descendente)
        {
            try
            {
                // DAO errors are logged and replaced by a generic message, and the original
                // exception is not attached.
                return HistorialClientesDao.obtenerActuacionesPorOportunidad(instancia, numEmpresa, icodopor, soloRecobros, orden);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las actuaciones de la oportunidad");
            }
        }

        /// <summary>
        /// The activities of the opportunities related to case file inumexp/iyear, sorted by date.
        /// </summary>
        public DataTable obtenerActuacionesOportunidadPorExpRelacionado(string instancia, int numEmpresa, int inumexp, int iyear, Orden orden = Orden.Descendente)
        {
            try
            {
                // Same handling as obtenerActuacionesPorOportunidad: the failure is logged, then a
                // generic exception without an inner exception is thrown.
                return HistorialClientesDao.obtenerActuacionesOportunidadPorExpRelacionado(instancia, numEmpresa, inumexp, iyear, orden);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las actuaciones de la oportunidad");
            }
        }

        /// <summary>
        /// The case activity billed through the client account cuenta, or null when there is none
        /// (or no account).
        /// </summary>
        public segexp ObtenerActuacionExpedienteAsociado(string instancia, int numEmpresa, cuencli cuenta)
        {
            // A null account returns null without a query. Otherwise the account line's key
            // (icodcli, dfecha, linea) identifies the case entry.
            if (cuenta == null) return null;
            return HistorialExpedientesDao.obtenerActuacionExpedienteDeCuentaCliente(instancia, numEmpresa, cuenta.icodcli, cuenta.dfecha, cuenta.linea);
        }

        /// <summary>
        /// The related cases recorded on a case activity (rows of segexprelexp).
        /// </summary>
        public DataTable obtenerExpRelSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            return HistorialExpedientesDao.obtenerExpRelSegExpRelExp(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
        }

        public DataTable obtenerExpedientesSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            // A separate DAO query over the same entry key as obtenerExpRelSegExpRelExp.
            return HistorialExpedientesDao.obtenerExpedientesSegExpRelExp(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
        }

        public void asociarExpedienteSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, int inumexprel, int iyearrel)
        {
            // Adds one related case (inumexprel, iyearrel) to the entry.
            HistorialExpedientesDao.asociarExpedienteSegExpRelExp(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, inumexprel, iyearrel);
        }

        public void desasociarExpedientesSegExpRelExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            // Removes the related cases of the entry, keyed only by the entry, with no related
            // case given.
            HistorialExpedientesDao.desasociarExpedientesSegExpRelExp(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
        }

        /// <summary>
        /// Editing or deleting an existing entry needs the operator's history modify permission.
        /// </summary>
        public bool OperadorPuedeModificarActuacion(string instancia, int numEmpresa, Operador operador, IActuacion actuacion)
        {
            // Only the operator's siModHist flag decides. The entry, instance and company are not
            // consulted, and a null operator gets false.
            return operador != null && operador.siModHist == 1;
        }

        public int? obtenerFasesegexpDeActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            // A null table means there is no phase. Otherwise the id is read from the first row
            // only.
            DataTable tabla = FactoriaDAOs.FasesDAO.obtenerFasesegexpActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, linea);
            if (tabla == null)
                return null;
            return Convert.ToInt32(tabla.Rows[0]["id"]);
        }

        /// <summary>
        /// Procedimiento para actualizar un registro de segexp de la BD
        /// </summary>
        /// <param name="actuacionNueva">Datos de la actuación a actualizar</param>
        /// <param name="fechaNueva">Nueva fecha de la actuación</param>
        /// <returns> linea (int) </returns>
        /// <exception cref="System.Exception">En caso de error al actualizar la fila de segexp</exception>
        public int actualizarActuacionExpediente(string instancia, int numEmpresa, segexp actuacionNueva, DateTime? fechaNueva = null, bool office = false, bool cambiarEstadoCita = false, string nombreUsuario = null)
        {
            try
            {
                // The DAO returns the entry's line after saving, which can differ from
                // actuacionNueva.linea when fechaNueva moves the entry to another date.
                // actuacionNueva still holds the old date and line, and the steps below use that
                // old key to find the dependents.
                int linea = HistorialExpedientesDao.actualizar(instancia, numEmpresa, actuacionNueva, fechaNueva);
                // The state returned by CambiarEstadoCita is set on actuacionNueva after the DAO
                // save above, and the agenda event built below uses it.
                if (cambiarEstadoCita)
                    actuacionNueva.acturealizada = Factorias.Servicios.ServicioEstadosCita.CambiarEstadoCita(instancia, numEmpresa, actuacionNueva, nombreUsuario);
                // agenda 0 removes all of the entry's agenda events; any other value rebuilds them
                // from the current data.
                if (actuacionNueva.agenda == 0)
                    servicioAgenda.borrarTodosEventos(instancia, numEmpresa, actuacionNueva.inumexp, actuacionNueva.iyear, actuacionNueva.dfechaact, actuacionNueva.linea);
                else
                {
                    // The start is the new date when given, else the current one, plus
                    // horainiact's time or 08:00:00. Date and time are joined as text and parsed
                    // back with Convert.ToDateTime, so the short-date text must round-trip in the
                    // current culture.
                    DateTime fechaInicioCita = Convert.ToDateTime(((fechaNueva != null ? ((DateTime)fechaNueva).ToShortDateString() : actuacionNueva.dfechaact.ToShortDateString())) + " " + (actuacionNueva.horainiact != null ? ((DateTime)actuacionNueva.horainiact).ToString("HH:mm:ss") : "08:00:00"));
                    // tiempo is added as seconds. Example: horainiact 09:30 and tiempo 5400 give
                    // an event from 09:30 to 11:00.
                    DateTime fechaFinCita = fechaInicioCita.AddSeconds(actuacionNueva.tiempo);
                    // The alarm time is dfechaavi plus thoraavi, or 08:00:00 when there is no
                    // hour. Without dfechaavi there is no alarm time.
                    DateTime? reminderTime = actuacionNueva.dfechaavi != null ? Convert.ToDateTime(((DateTime)actuacionNueva.dfechaavi).ToShortDateString() + " " + (actuacionNueva.thoraavi != null ? ((DateTime)actuacionNueva.thoraavi).ToString("HH:mm:ss") : "08:00:00")) : (DateTime?)null;
                    // Events are found by the old date and line and receive the saved line. The
                    // alarm index is indexalven only when alarmaven is 1, else -1, and a null
                    // acturealizada is sent as 0.
                    servicioAgenda.actualizarEventos(instancia, numEmpresa, actuacionNueva.inumexp, actuacionNueva.iyear, actuacionNueva.dfechaact, actuacionNueva.linea, 1, actuacionNueva.sactuacion, fechaInicioCita, fechaFinCita, DateTime.Now, reminderTime, obtenerTipo(actuacionNueva.tipoactu), actuacionNueva.subusu, actuacionNueva.acturealizada != null ? (int)actuacionNueva.acturealizada : 0, actuacionNueva.alarmaven == 1 ? actuacionNueva.indexalven.Value : -1, actuacionNueva.notas, linea, actuacionNueva.backcolor != null ? (decimal?)actuacionNueva.backcolor : null, actuacionNueva.inumexp_per, actuacionNueva.iyear_per, actuacionNueva.dfechaact_per, actuacionNueva.linea_per, actuacionNueva.idEstadoActuacion);
                }
                // Only a real date change re-keys the dependent mails, account lines, invoice
                // lines and proforma lines from the old date and line to fechaNueva and the saved
                // line.
                if (fechaNueva != null && fechaNueva != actuacionNueva.dfechaact)
                {
                    servicioComun.actualizarFechaLineaActuacionCorreos(instancia, numEmpresa, 1, actuacionNueva.inumexp, actuacionNueva.iyear, actuacionNueva.dfechaact, actuacionNueva.linea, (DateTime)fechaNueva, linea);
                    Factorias.Servicios.ServicioFacturacion.cambiarFechaLineaCuentaExpediente(instancia, numEmpresa, actuacionNueva.inumexp, actuacionNueva.iyear, actuacionNueva.dfechaact, actuacionNueva.linea, (DateTime)fechaNueva, linea);
                    Factorias.Servicios.ServicioFacturacion.cambiarFechaLineaSegFacturaExpediente(instancia, numEmpresa, actuacionNueva.inumexp, actuacionNueva.iyear, actuacionNueva.dfechaact, actuacionNueva.linea, (DateTime)fechaNueva, linea);
                    Factorias.Servicios.ServicioFacturacion.cambiarFechaLineaSegProformaExpediente(instancia, numEmpresa, actuacionNueva.inumexp, actuacionNueva.iyear, actuacionNueva.dfechaact, actuacionNueva.linea, (DateTime)fechaNueva, linea);
                }

                // Reminders are synchronised against a clone that carries the saved date and line,
                // so they attach to the entry's new key while actuacionNueva keeps the old one.
                segexp actuacionGuardada = (segexp)actuacionNueva.Clone();
                actuacionGuardada.dfechaact = fechaNueva ?? actuacionGuardada.dfechaact;
                actuacionGuardada.linea = linea;

                // The reminder lists are assigned from the original so that the clone carries the
                // lists the caller edited.
                actuacionGuardada.Recordatorios = actuacionNueva.Recordatorios;
                actuacionGuardada.UsuariosRecordatorios = actuacionNueva.UsuariosRecordatorios;


                // Sync runs on every update, whether or not the date changed, with
                // ActuacionExpediente as the origin.
                Modelo.Factorias.Servicios.ServicioRecordatorios.SincronizarRecordatoriosActuacion(instancia, numEmpresa, actuacionGuardada, actuacionGuardada.Recordatorios, actuacionGuardada.UsuariosRecordatorios, OrigenRecordatorio.ActuacionExpediente);


                // A filled notice date means this is a main entry with a notice, whose notice
                // entry is updated or, if missing, created. Otherwise, if this entry is itself a
                // notice (idactuprincipal above 0), the main entry's notice fields take this
                // entry's date and hours; borrarActuacionExpediente clears the same fields.
                if (!Fechas.esFechaVacia(actuacionNueva.dfechaavi))
                {
                    var actuacionAvisoRelacionada = ObtenerActuacionDeAvisoRelacionada(instancia, numEmpresa, actuacionNueva.id);
                    if (actuacionAvisoRelacionada != null)
                    {
                        // The notice entry copies the main entry's fields, then takes dfechaavi
                        // (date only) as its notice date and thoraavi and thorafinavi as its start
                        // and end hours.
                        CopiarCamposPrincipalEnActuDeAviso(actuacionNueva, ref actuacionAvisoRelacionada);
                        actuacionAvisoRelacionada.dfechaavi = actuacionNueva.dfechaavi.Value.Date;
                        actuacionAvisoRelacionada.horainiact = actuacionNueva.thoraavi;
                        actuacionAvisoRelacionada.horafinact = actuacionNueva.thorafinavi;
                        // Saved with dfechaavi as the new date, so changing the notice date also
                        // moves the notice entry to that date.
                        HistorialExpedientesDao.actualizar(instancia, numEmpresa, (segexp)actuacionAvisoRelacionada, actuacionAvisoRelacionada.dfechaavi);
                    }
                    else
                    {
                        CrearActuacionDeAvisoRelacionada(instancia, numEmpresa, actuacionNueva);
                    }
                }
                else if (actuacionNueva.idactuprincipal != null && actuacionNueva.idactuprincipal > 0)
                {
                    //Actualitzem l'actu principal
                    var principal = HistorialExpedientesDao.buscar(instancia, numEmpresa, actuacionNueva.idactuprincipal.Value);
                    if (principal != null)
                        HistorialExpedientesDao.ActualizarCamposAviso(instancia, numEmpresa, principal.id, fechaNueva ?? actuacionNueva.dfechaact, actuacionNueva.horainiact, actuacionNueva.horafinact, false);
                }

                // Returns the saved line, which callers need when the date changed.
                return linea;
            }
            catch (Exception ex)
            {
                // Logs with the prefix and rethrows the original exception unchanged.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Procedimiento para buscar determinadas actuaciones de un expediente
        /// </summary>
        /// <param name="key">key del expediente</param>
        /// <returns> segexp </returns>
        /// <exception cref="System.Exception">En caso de error al obtener la actuación</exception>
        public segexp buscarActuacionExpediente(string instancia, int numEmpresa, Modelo.Entidades.KeyManager.Key<Modelo.Entidades.segexp> key, bool obtenerRecordatorios = false)
        {
            // This overload always passes throwIfNotExists as true, so a missing entry throws.
            return buscarActuacionExpediente(instancia, numEmpresa, key.getInt("inumexp"), key.getInt("iyear"), key.getDate("dfechaact"), key.getInt("linea"), true, obtenerRecordatorios);
        }

        public segexp buscarActuacionExpediente(string instancia, int numEmpresa, int idSegexp, bool obtenerRecordatorios = false)
        {
            // Any failure, including a missing entry, is logged and replaced by a message saying
            // another user may have moved or deleted the entry; the original exception is not
            // attached.
            try
            {
                var actuacion = HistorialExpedientesDao.buscar(instancia, numEmpresa, idSegexp);
                // Reminders are loaded only on request: the reminder list by the entry's id, and
                // the per-user reminders by its composite key.
                if (obtenerRecordatorios)
                {
                    actuacion.Recordatorios = Modelo.Factorias.Servicios.ServicioRecordatorios.BuscarListaRecordatoriosDeActuacion(instancia, numEmpresa, actuacion.id, OrigenRecordatorio.ActuacionExpediente);
                    actuacion.UsuariosRecordatorios = Modelo.Factorias.Servicios.ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear, actuacion.linea, actuacion.dfechaact, null);
                }
                return actuacion;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la actuación. Es posible que otro usuario la haya movido o eliminado.");
            }
        }
        public segexp buscarActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool throwIfNotExists = true, bool obtenerRecordatorios = false)
        {
            // throwIfNotExists is passed to the DAO. On failure the same logging and replacement
            // message apply as in the id overload.
            try
            {
                var actuacion = HistorialExpedientesDao.buscar(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, throwIfNotExists);

                if (obtenerRecordatorios)
                {
                    actuacion.Recordatorios = Modelo.Factorias.Servicios.ServicioRecordatorios.BuscarListaRecordatoriosDeActuacion(instancia, numEmpresa, actuacion.id, OrigenRecordatorio.ActuacionExpediente);
                    // Per-user reminders are looked up with the key passed in, not with values
                    // read back from the loaded entry.
                    actuacion.UsuariosRecordatorios = Modelo.Factorias.Servicios.ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, inumexp, iyear, linea, dfechaact, null);
                }

                return actuacion;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la actuación. Es posible que otro usuario la haya movido o eliminado.");
            }
        }

        /// <summary>
        /// Procedimiento para obtener las actuaciones de un expedito
        /// </summary>
        /// <param name="expediente">Expediente del que extraer las actuaciones</param>
        /// <returns> segexp </returns>
        /// <exception cref="System.Exception">En caso de error al obtener las actuaciones</exception>
        public IEnumerable<segexp> buscarActuacionesExpediente(string instancia, int numEmpresa, expedien expediente)
        {
            try
            {
                // Unlike most methods here, the wrapping exception keeps the original as its inner
                // exception, and the log goes through RecordError without an instance.
                return HistorialExpedientesDao.obtenerActuacionesExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());
                throw new Exception("Error al obtener las actuaciones del expediente", ex);
            }
        }

        /// <summary>
        /// Procedimiento para obtener un campo de la actuación del expediente
        /// </summary>
        /// <param name="campo">Campo de segexp a consultar</param>
        /// <returns> Object </returns>
        /// <exception cref="System.Exception">En caso de error al obtener la actuación</exception>
        public object buscarActuacionExpedienteCampo(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, string campo)
        {
            try
            {
                // Asks the DAO for this one field only and returns its first value, or null when
                // nothing comes back.
                var resultado = HistorialExpedientesDao.obtenerCampos(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, new string[] { campo });
                return resultado.FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el campo de la actuación", ex);
            }
        }

        /// <summary>
        /// Procedimiento para obtener las actuaciones de un expediente
        /// </summary>
        /// <param name="instancia">Instancia a obtener las actuaciones</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="codExpediente"></param>
        /// <param name="iyear"></param>
        /// <returns> DataTable </returns>
        /// <exception cref="System.Exception">En caso de error al obtener las actuaciones</exception>
        public DataTable obtenerActuacionesExpedienteCompletas(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb)
        {
            // The listing overloads differ only in which filters they fill in by default. Each
            // chain ends in the thirteen-parameter obtenerActuacionesExpedienteCompletas, with
            // null filter lists, planTrabajo false, and null type and maximum unless given.
            return obtenerActuacionesExpedienteCompletas(instancia, numEmpresa, codExpediente, iyear, soloWeb, (List<int>)null);
        }
        public DataTable obtenerActuacionesExpedienteCompletas(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb, List<int> filtroCentros)
        {
            try
            {
                // The inner call already logs and throws a generic exception; this handler logs
                // that one again and rethrows it.
                return obtenerActuacionesExpedienteCompletas(instancia, numEmpresa, codExpediente, iyear, null, soloWeb, false, filtroCentros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Procedimiento para obtener las actuaciones de un expediente
        /// </summary>
        /// <param name="instancia">Instancia a obtener las actuaciones</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="codExpediente"></param>
        /// <param name="iyear"></param>
        /// <returns> DataTable </returns>
        /// <exception cref="System.Exception">En caso de error al obtener las actuaciones</exception>
        public DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb)
        {
            return obtenerActuacionesExpediente(instancia, numEmpresa, codExpediente, iyear, soloWeb, (List<int>)null);
        }
        public DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb, List<int> filtroCentros)
        {
            try
            {
                // Defaults planTrabajo to false and the user filter to null before going to the
                // eight-parameter overload.
                return obtenerActuacionesExpediente(instancia, numEmpresa, codExpediente, iyear, soloWeb, false, filtroCentros, (List<int>)null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb, bool planTrabajo)
        {
            // No center or user filters.
            return obtenerActuacionesExpediente(instancia, numEmpresa, codExpediente, iyear, soloWeb, planTrabajo, null, null);
        }

        /// <summary>
        /// Procedimiento para obtener las actuaciones de un expediente
        /// </summary>
        /// <param name="instancia">Instancia a obtener las actuaciones</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="codExpediente"></param>
        /// <param name="iyear"></param>
        /// <returns> DataTable </returns>
        /// <exception cref="System.Exception">En caso de error al obtener las actuaciones</exception>
        public DataTable obtenerActuacionesExpediente(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb, bool planTrabajo, List<int> filtroCentros, List<int> filtroUsuarios = null)
        {
            // Here the parameter order changes: filtroUsuarios moves ahead of soloWeb in the
            // Completas signature.
            return obtenerActuacionesExpedienteCompletas(instancia, numEmpresa, codExpediente, iyear, filtroUsuarios, soloWeb, planTrabajo, filtroCentros);
        }

        public DataTable obtenerActuacionesExpedienteCompletas(string instancia, int numEmpresa, int codExpediente, int iyear, bool soloWeb, bool planTrabajo)
        {
            // No user or center filters, and the default descending order.
            return obtenerActuacionesExpedienteCompletas(instancia, numEmpresa, codExpediente, iyear, null, soloWeb, planTrabajo, null);
        }

        /// <summary>
        /// Procedimiento para obtener las actuaciones de un expediente
        /// </summary>
        /// <param name="instancia">Instancia a obtener las actuaciones</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="codExpediente"></param>
        /// <param name="iyear"></param>
        /// <returns> DataTable </returns>
        /// <exception cref="System.Exception">En caso de error al obtener las actuaciones</exception>
        public DataTable obtenerActuacionesExpedienteCompletas(string instancia, int numEmpresa, int codExpediente, int iyear, List<int> filtroUsuarios, bool soloWeb, bool planTrabajo, List<int> filtroCentros, Orden orden = Orden.Descendente)
        {
            // Passes null type and null maximum, keeping the given order.
            return obtenerActuacionesExpedienteCompletas(instancia, numEmpresa, codExpediente, iyear, filtroUsuarios, soloWeb, planTrabajo, filtroCentros, null, null, orden);
        }

        public DataTable obtenerActuacionesExpedienteFiltrado(string instancia, int numEmpresa, int codExpediente, int iyear, actbusc actbusc, Orden orden = Orden.Descendente)
        {
            // Uses the criteria in actbusc through BusquedaDao rather than the WHERE text from
            // whereActuacionesExpediente.
            return BusquedaDao.obtenerActuacionesExpediente(instancia, numEmpresa, codExpediente, iyear, actbusc, orden);
        }

        /// <summary>
        /// Procedimiento para obtener las actuaciones de un expediente
        /// </summary>
        /// <param name="max">Máximo número de registros a mostrar</param>
        /// <param name="instancia">Instancia a obtener las actuaciones</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="codExpediente"></param>
        /// <param name="iyear"></param>
        /// <param name="tipoactu">Tipo de actuación</param>
        /// <returns> DataTable </returns>
        /// <exception cref="System.Exception">En caso de error al obtener las actuaciones</exception>
        public DataTable obtenerActuacionesExpedienteCompletas(string instancia, int numEmpresa, int codExpediente, int iyear, List<int> filtroUsuarios, bool soloWeb, bool planTrabajo, List<int> filtroCentros, string tipoactu, string max, Orden orden = Orden.Descendente, string filtroSQL = null, bool soloAgenda = false)
        {
            try
            {
                // The built WHERE fragment, the type and the maximum go to the DAO unchanged.
                // Failures are logged and replaced by a generic message without the original
                // exception.
                return HistorialExpedientesDao.obtenerActuacionesExpediente(instancia, numEmpresa, codExpediente, iyear, whereActuacionesExpediente(filtroUsuarios, soloWeb, planTrabajo, filtroCentros, filtroSQL, soloAgenda), tipoactu, max, orden);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las actuaciones del expediente");
            }
        }

        /// <summary>
        /// Las actuaciones de todos los expedientes del cliente icodcli (los que lo tienen en exclipro, véase
        /// HistorialExpedientesDao.obtenerActuacionesExpedientesDeCliente), con las columnas y los filtros de
        /// obtenerActuacionesExpedienteCompletas, más los datos del expediente de cada una; rowLimit > 0 limita las filas.
        /// </summary>
        public DataTable obtenerActuacionesExpedienteDeCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroUsuarios, bool soloWeb, bool planTrabajo, List<int> filtroCentros, string tipoactu, string max, Orden orden, string filtroSQL, int rowLimit, config configuracion, bool soloAgenda)
        {
            try
            {
                // Uses the same WHERE fragment as obtenerActuacionesExpedienteCompletas, so the
                // filters behave the same across all the client's case files.
                return HistorialExpedientesDao.obtenerActuacionesExpedientesDeCliente(instancia, numEmpresa, icodcli, whereActuacionesExpediente(filtroUsuarios, soloWeb, planTrabajo, filtroCentros, filtroSQL, soloAgenda), tipoactu, max, orden, rowLimit, configuracion);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener las actuaciones de los expedientes del cliente");
            }
        }

        /// <summary>
        /// Builds extra WHERE text in which each fragment begins with "and". Example: soloWeb true,
        /// planTrabajo false, soloAgenda true and no other filters give " and segexp.publicar = 1
        /// ", then the not-like Plan Individual clause, the not-Aviso clause, whatever the center
        /// and user helpers return for null lists, and " and segexp.agenda = 1 ".
        /// </summary>
        private string whereActuacionesExpediente(List<int> filtroUsuarios, bool soloWeb, bool planTrabajo, List<int> filtroCentros, string filtroSQL, bool soloAgenda)
        {
            // where starts as one space and only grows, so it is never empty. The IsNullOrEmpty
            // checks below therefore always pass "and" to the center and user helpers.
            string where = " ";
            // soloWeb replaces the starting space rather than appending to it. planTrabajo
            // switches between only and no Plan Individual entries, notice ('Aviso') entries are
            // always left out, and ISNULL makes a null type count as a single space.
            if (soloWeb)
                where = " and segexp.publicar = 1 ";

            where += $" and ISNULL(segexp.tipoactu, ' ') {(planTrabajo ? "like" : "not like")} 'Plan Individual' ";

            where +=
                $" and ISNULL(segexp.tipoactu, ' ') != 'Aviso' ";

            where += FactoriaDAOs.CentrosDao.getWhereCentros(string.IsNullOrEmpty(where) ? "" : "and", "trabajador.idcentros", filtroCentros);
            where += FactoriaDAOs.OperadorDAO.getWhereUsuariosHistorial(string.IsNullOrEmpty(where) ? "" : "and", "subusu", filtroUsuarios);
            // soloAgenda keeps only entries shown in the agenda (segexp.agenda = 1).
            if (soloAgenda)
                where += " and segexp.agenda = 1 ";
            // Each {0} in filtroSQL becomes the segexp. prefix, and the whole filter is wrapped in
            // brackets. Example: "{0}acturealizada = 1" becomes " and (segexp.acturealizada = 1)
            // ".
            if (!string.IsNullOrEmpty(filtroSQL))
                where += " and (" + filtroSQL.Replace("{0}", "segexp.") + ") ";

            return where;
        }

        public DataTable obtenerActuacionesExpedienteAgendaAbogados(string instancia, int numEmpresa, int codAbogado, DateTime fechaDesde, DateTime fechaHasta)
        {
            try
            {
                // Returns the lawyer's case entries between the two dates; errors are logged and
                // rethrown unchanged.
                return HistorialExpedientesDao.obtenerActuacionesExpedienteAgendaAbogados(instancia, numEmpresa, codAbogado, fechaDesde, fechaHasta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Procedimiento para obtener las actuaciones de los expedientes de un cliente
        /// </summary>
        /// <param name="instancia">Instancia a obtener las actuaciones</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="soloWeb">Sólo las publicadas</param>
        /// <param name="idCliente">Código del cliente</param>
        /// <returns> DataTable </returns>
        /// <exception cref="System.Exception">En caso de error al obtener las actuaciones</exception>
        public DataTable obtenerActuacionesExpedientesCliente(string instancia, int numEmpresa, bool soloWeb, bool soloFuturas, tipoRol tipoCliente, int idCliente)
        {
            // Defaults soloPrioritarias to false.
            return obtenerActuacionesExpedientesCliente(instancia, numEmpresa, soloWeb, soloFuturas, false, tipoCliente, idCliente);
        }
        public DataTable obtenerActuacionesExpedientesCliente(string instancia, int numEmpresa, bool soloWeb, bool soloFuturas, bool soloPrioritarias, tipoRol tipoCliente, int idCliente)
        {
            // Adds a null date argument and calls the overload that runs the query.
            return obtenerActuacionesExpedientesCliente(instancia, numEmpresa, soloWeb, soloFuturas, soloPrioritarias, (DateTime?)null, tipoCliente, idCliente);
        }
        #endregion
    }
}
