using System;
using System.Collections.Generic;
using Modelo.DAOs.BusquedaDao;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.Servicios.ServicioAgenda;
using static Modelo.Factorias.Servicios;
using System.Data;
using Modelo.Servicios.ServicioComun;
using Modelo.Conversores;
using System.Management.Instrumentation;
using Modelo.Servicios.ServicioOporResumen;


namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial {

        public class filtroActuaciones
        {
            public bool soloWeb { get; set; }
            public bool soloFuturas { get; set; }
            public bool planTrabajo { get; set; }
            public bool soloCliente { get; set; }
            public bool soloRecobros { get; set; }
            public List<int> filtroCentros { get; set; }
            public List<int> filtroUsuarios { get; set; }
            public int rowLimit { get; set; }
            public bool soloAgenda { get; set; }
            public string filtroSQL { get; set; }

            public string ToWhere(string tabla)
            {
                string where = " ";
                if (soloWeb)
                    where += string.Format(" AND {0}.publicar = 1 ", tabla);
                if (soloFuturas)
                    where += string.Format(" AND {0}.dfechaact > @dateNow ", tabla);
                where += string.Format(" AND ISNULL({0}.tipoactu, ' ') {1} 'Plan Individual' ", tabla, planTrabajo ? "like" : "not like");
                if (soloRecobros)
                    where += string.Format(" AND {0}.tipo like 'Recobro' ", tabla);
                if (soloCliente)
                    where += string.Format(" AND {0}.icodopor IS NULL ", tabla);
                if (filtroUsuarios != null && filtroUsuarios.Count > 0)
                    where += string.Format(" AND {0}.subusu IN ({1}) ", tabla, string.Join(",", filtroUsuarios));
                where += Factorias.FactoriaDAOs.CentrosDao.getWhereCentros("AND", "trabajador.idcentros", filtroCentros);
                if (soloAgenda)
                    where += string.Format(" AND {0}.agenda = 1 ", tabla);
                if (!string.IsNullOrEmpty(filtroSQL))
                    where += " AND (" + filtroSQL.Replace("{0}", tabla + ".") + ") ";
                return where;
            }
        }

        /// <summary>
        /// Actualiza una actuación de cliente 
        /// </summary>
        /// <param name="instancia">Instancia donde se encuentran los datos</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="actuacion">Actuacion a actualizar</param>
        /// <param name="nuevaFecha">Nueva fecha para la actuacion</param>
        /// <param name="office">True si la operación llega del office</param>
        /// <param name="cambiarEstadoCita">Si es cita, calcular y actualizar la propiedad acturealizada</param>  
        public int actualizarActuacionCliente(string instancia, int numEmpresa, segcli actuacion, DateTime? nuevaFecha = null, bool office = false, bool cambiarEstadoCita = false, string nombreUsuario = null)  {
            try  {  
                // Writes the activity first and keeps the line it returns. Every later sync step
                // uses this line as the new key, because a date change can give the activity a
                // different line than actuacion.linea.
                int linea = HistorialClientesDao.actualizar(instancia, numEmpresa, actuacion, nuevaFecha);
               
                // Runs after the update and changes only the object in memory: acturealizada is
                // not written back to the activity row here. The agenda, the project entry and the
                // reminders read this new value.
                if (cambiarEstadoCita)  actuacion.acturealizada = Factorias.Servicios.ServicioEstadosCita.CambiarEstadoCita(instancia, numEmpresa, actuacion, nombreUsuario);

                /** Actualizar la agenda  **/ 
                if(actuacion.agenda==0) servicioAgenda.borrarTodosEventos(instancia, numEmpresa, actuacion.icodcli, null, actuacion.dfechaact, actuacion.linea);

                else { 

                    // Builds the event start from the new date when one is given, otherwise the
                    // stored date, plus the start time; with no start time it falls back to
                    // 08:00:00. Example: a new date of 3 March with horainiact 10:30 gives 3 March
                    // 10:30:00. The date and time go through strings and Convert.ToDateTime, so
                    // they rely on the current culture's short date format parsing back.
                    DateTime horaInicio = Convert.ToDateTime( (nuevaFecha!=null? nuevaFecha.Value.ToShortDateString():actuacion.dfechaact.ToShortDateString())+" "+(actuacion.horainiact!=null? actuacion.horainiact.Value.ToString("HH:mm:ss"):"08:00:00"));
                    // The end time is the start plus tiempo taken as seconds: tiempo 5400 ends 90
                    // minutes after the start.
                    DateTime horaFin = horaInicio.AddSeconds(actuacion.tiempo);
                    // The notice start is set only when dfechaavi has a value, with thoraavi or
                    // 08:00:00 as the time; otherwise it stays null.
                    DateTime? horaInicioAviso = actuacion.dfechaavi!=null? Convert.ToDateTime(actuacion.dfechaavi.Value.ToShortDateString()+" "+(actuacion.thoraavi!=null? actuacion.thoraavi.Value.ToString("HH:mm:ss"):"08:00:00")):(DateTime?)null;
                    // The key passed here is the old date (actuacion.dfechaact) with the old line,
                    // while linea, the value returned by the update, is passed separately. This
                    // lets the existing event be found even after the date or line has changed.
                    // When alarmaven is 1, indexalven must not be null or .Value throws; any other
                    // alarmaven sends -1. A null acturealizada is sent as 0. When icodcli_per is
                    // set, -1 is sent in the following position; otherwise null is sent.
                    servicioAgenda.actualizarEventos(instancia, numEmpresa, actuacion.icodcli, null, actuacion.dfechaact, actuacion.linea, 5, actuacion.sactuacion, horaInicio, horaFin, DateTime.Now, horaInicioAviso, obtenerTipo(actuacion.tipoactu), actuacion.subusu, actuacion.acturealizada!=null?actuacion.acturealizada.Value:0, (actuacion.alarmaven==1? actuacion.indexalven:-1).Value, actuacion.notas, linea, actuacion.backcolor, actuacion.icodcli_per,   actuacion.icodcli_per != null ? -1 : (int?)null , actuacion.dfechaact_per , actuacion.linea_per, actuacion.idEstadoActuacion);
                }

                /**
                 * Si ha habido cambios en la fecha , actualizar todos los campos de fecha que contengan este valor
                 * - Correo electrónico
                 * - Cuenta cliente
                 * - Proformas
                 * - Facturas asociadas
                 * */
                if (nuevaFecha != null && nuevaFecha != actuacion.dfechaact){ 
                    // Each linked record is found by its old key (old date and old line) and moved
                    // to the new date and the new line. This only runs when the date really
                    // changed. It has to run before anything reloads by the new key.
                    servicioComun.actualizarFechaLineaActuacionCorreos(instancia, numEmpresa, 5, actuacion.icodcli, null, actuacion.dfechaact, actuacion.linea, nuevaFecha.Value, linea);
                    
                    // The account, invoice and proforma rows of this client are moved in the same
                    // way, using the old key to find them and the new key to rewrite them.
                    Factorias.Servicios.ServicioFacturacion.cambiarFechaLineaCuentaCliente(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea, nuevaFecha.Value, linea);
                    Factorias.Servicios.ServicioFacturacion.cambiarFechaLineaSegFacturaCliente(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea, nuevaFecha.Value, linea);
                    Factorias.Servicios.ServicioFacturacion.cambiarFechaLineaSegProformaCliente(instancia, numEmpresa, actuacion.icodcli, actuacion.dfechaact, actuacion.linea, nuevaFecha.Value, linea);
                }

                /**
                 * Si la actuación se ha asoociado a un proyecto, sincronizarla en la tabla proyectoseg
                 * */
                if (actuacion.idproyecto != null) {
                    // The project entry is searched with the activity's old date and old line,
                    // the key it was created with; nothing moves that key when the date changes.
                    // It is a lookup only, so if the entry is not found nothing is written.
                    proyectoseg actuacionProyecto = Factorias.Servicios.ServicioProyectos.buscarActuacion (instancia, numEmpresa, actuacion.idproyecto.Value, actuacion.icodcli, actuacion.dfechaact, actuacion.linea);
                    

                    if (actuacionProyecto != null) {
                        actuacionProyecto.horainiact = actuacion.horainiact;
                        actuacionProyecto.horafinact = actuacion.horafinact;
                        actuacionProyecto.descripcion = actuacion.sactuacion;
                        // A null acturealizada counts as not done. Only the value 1 marks the
                        // project entry as done.
                        actuacionProyecto.realizada = (actuacion.acturealizada != null) ? actuacion.acturealizada == 1 : false;
                        actuacionProyecto.subusu = actuacion.subusu;

                        // fechaCreacion is rebuilt only when both the notification date and the
                        // start hour are present. It takes the day from the first and the time
                        // from the second. Without both, the stored creation date is kept.
                        if (actuacion.dfechanotificacion != null && actuacion.horainicio != null) { 
                            actuacionProyecto.fechaCreacion = new DateTime(actuacion.dfechanotificacion.Value.Year,actuacion.dfechanotificacion.Value.Month,actuacion.dfechanotificacion.Value.Day,actuacion.horainicio.Value.Hour,actuacion.horainicio.Value.Minute,actuacion.horainicio.Value.Second);
                        }
                        Factorias.Servicios.ServicioProyectos.actualizarActuacion(instancia, numEmpresa, actuacionProyecto);
                    }

                }

                /**Ahora creamos una copia de la actuacion principal para crear el recordatorio**/
                segcli _actuacionPrincipal = (segcli)actuacion.Clone();
                _actuacionPrincipal.dfechaact = nuevaFecha ?? actuacion.dfechaact;
                _actuacionPrincipal.linea = linea;
                // The reminder lists are assigned again by reference so the clone uses the
                // caller's lists whatever Clone does with them.
                _actuacionPrincipal.Recordatorios = actuacion.Recordatorios;
                _actuacionPrincipal.UsuariosRecordatorios = actuacion.UsuariosRecordatorios;

                
                Factorias.Servicios.ServicioRecordatorios.SincronizarRecordatoriosActuacion (instancia, numEmpresa, _actuacionPrincipal, _actuacionPrincipal.Recordatorios, _actuacionPrincipal.UsuariosRecordatorios, OrigenRecordatorio.ActuacionCliente);

                // Si es actuación del bloc de notas de técnico actualizar el resumen de la oportunidad
               if (actuacion.EsActuacionTR && actuacion.icodopor != null && actuacion.icodopor > 0)
                {
                    Factorias.Servicios.ServicioOporResumen.recalcularTiempoTRActuacionesRelacionadas(instancia, numEmpresa, actuacion.icodopor.Value);
                    Factorias.Servicios.ServicioOporResumen.recalcularCostesTRActuacionesRelacionadas(instancia, numEmpresa, actuacion.icodopor.Value);
                }

                /**Ahora actualizamos o creamos la actuación de aviso relacionada**/
                if (!Conversores.Fechas.esFechaVacia(actuacion.dfechaavi))
                {
                    // With a notice date, an existing linked notice activity is updated in place,
                    // or a new one is created if none is found.
                    IActuacion actuDeAvisoExistente = ObtenerActuacionDeAvisoRelacionada(instancia, numEmpresa, actuacion.id, true);

                    if (actuDeAvisoExistente != null)
                    {
                        CopiarCamposPrincipalEnActuDeAviso(actuacion, ref actuDeAvisoExistente, true);
                        // The notice activity stores only the date part. Its start and end come
                        // from the notice times, not from the main activity's times.
                        actuDeAvisoExistente.dfechaavi = actuacion.dfechaavi.Value.Date;
                        actuDeAvisoExistente.horainiact = actuacion.thoraavi;
                        actuDeAvisoExistente.horafinact = actuacion.thorafinavi;
                        // The notice activity is keyed by its own notice date, so that date is
                        // passed as its new date.
                        HistorialClientesDao.actualizar(instancia, numEmpresa, (segcli)actuDeAvisoExistente, actuDeAvisoExistente.dfechaavi);
                    }
                    else
                    {
                        CrearActuacionDeAvisoRelacionada(instancia, numEmpresa, actuacion, true);
                    }
                }
                else {
                    // Si tenía idactuprincipal busco la relacionada y destruyo los datos del aviso
                    if (actuacion.idactuprincipal != null && actuacion.idactuprincipal > 0)
                    {
                        // Here the activity has no notice date, and its idactuprincipal points to
                        // a main activity. That main activity is looked up so its notice fields
                        // can be rewritten from this activity.
                        segcli actuacionPrincipal = HistorialClientesDao.buscarActuacionPorIDActuacion(instancia, numEmpresa, actuacion.idactuprincipal.Value);
                        if (actuacionPrincipal != null)
                        {
                            // The main activity's notice fields get this activity's new or current
                            // date and its times.
                            HistorialExpedientesDao.ActualizarCamposAviso(instancia, numEmpresa, actuacionPrincipal.id, nuevaFecha ?? actuacion.dfechaact, actuacion.horainiact, actuacion.horafinact, true);
                        }
                    }
                }


                // Returns the line after the update, which may differ from the line passed in;
                // callers should use it as the new key.
                return linea;
            }
            catch(Exception e){
                // Logs and rethrows the original exception. Any sync steps that already ran are
                // not undone here.
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }



         /// <summary>
        /// Busca una actuación de cliente dada la chave princiapl
        /// </summary>
        /// <param name="instancia">Instancia donde se encuentran los datos</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="icodcli">Número de cliente</param>
        /// <param name="dfechaact">Fecha de la actuación</param>
        /// <param name="linea">Línea de la actuación</param>
        /// <returns>actuacion</returns>
        public segcli buscarActuacionCliente(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, bool throwIfNotExists=true, bool obtenerRecordatorios = false) {
            try {
                // With throwIfNotExists false the DAO may return null; with obtenerRecordatorios
                // true the next lines then fail and surface as the not-found message.
                segcli actuacion = this.HistorialClientesDao.buscar(instancia, numEmpresa, icodcli, dfechaact, linea, throwIfNotExists);
                if (obtenerRecordatorios)
                {
                    actuacion.Recordatorios = Factorias.Servicios.ServicioRecordatorios.BuscarListaRecordatoriosDeActuacion(instancia, numEmpresa, actuacion.id, OrigenRecordatorio.ActuacionCliente);
                    // User reminders are looked up by client, line and date, while the reminder
                    // list is looked up by id.
                    actuacion.UsuariosRecordatorios = Factorias.Servicios.ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, icodcli, null, linea, dfechaact);
                }
                return actuacion;
            }
            catch(Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                // Every failure, not only a missing row, is replaced by this message; the original
                // error survives only in the log.
                throw new Exception("No se ha encontrado la actuación. Es posible que otro usuario la haya movido o eliminado.");
            }
        }

        public segcli buscarActuacionClienteRelacionadaExp(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, bool throwIfNotExists = true)
        {
            try
            {
                segcli actuacion = this.HistorialClientesDao.buscar(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, throwIfNotExists);
                return actuacion;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha encontrado la actuación. Es posible que otro usuario la haya movido o eliminado.");
            }
        }


        /// <summary>
        /// Busca la última actuación de cliente de un tipo dado
        /// </summary>
        /// <param name="instancia">Instancia donde se encuentran los datos</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="icodcli">Número de cliente</param>
        /// <param name="dfechaact">Fecha de la actuación</param>
        /// <param name="horaIni">Hora de inicio de la actuación</param>
        /// <param name="tipo">Tipo de la actuación</param>
        /// <returns>actuacion</returns>
        public segcli buscarActuacionClienteUltimaPorTipo(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, DateTime horaIni, string tipo) {
            try {
                segcli actuacion = this.HistorialClientesDao.buscar(instancia, numEmpresa, icodcli, dfechaact, horaIni, tipo);
                return actuacion;
            }
            catch(Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("No se ha encontrado la actuación. Es posible que otro usuario la haya movido o eliminado.");
            }
        }     
            

        /// <summary>
        /// Busca una actuación de cliente dado su identificador
        /// </summary>
        /// <param name="instancia">Instancia donde se encuentran los datos</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="idActuacion">ID de la actuación a buscar</param>
        /// <returns>actuacion</returns>
        public segcli buscarActuacionCliente(string instancia, int numEmpresa, int idActuacion, bool obtenerRecordatorios = true) {
            try {
                // Defaults to loading reminders, unlike the overload keyed by date and line.
                segcli actuacion = this.HistorialClientesDao.buscarActuacionPorIDActuacion(instancia, numEmpresa, idActuacion);
                if (obtenerRecordatorios)
                {
                    actuacion.Recordatorios = Factorias.Servicios.ServicioRecordatorios.BuscarListaRecordatoriosDeActuacion(instancia, numEmpresa, actuacion.id, OrigenRecordatorio.ActuacionCliente);
                    actuacion.UsuariosRecordatorios = Factorias.Servicios.ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, actuacion.icodcli, null, actuacion.linea, actuacion.dfechaact);
                }
                return actuacion;
            }
            catch (Exception e)
            {
                // Logs without the instance name, unlike the other methods.
                LogManager.RecordError("Excepción no contemplada: " + e);
                throw new Exception("No se ha podido encontrar la actuación con el identificador indicado.");
            }
        }            



        /// <summary>
        /// Busca la actividad de un cliente en una fecha dada
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="icodcli">Número de cliente</param>
        /// <param name="dfechaact">Fecha de la actuación cliente</param>
        /// <returns>Un data set con la información de la actividad de un cliente</returns>
        public DataTable buscarHistorialEnfecha(string instancia, int numEmpresa, int icodcli, DateTime dfechaact) {
            try {
                return this.HistorialClientesDao.buscarHistorialEnfecha(instancia: instancia, numEmpresa: numEmpresa, icodcli: icodcli, dfechaact: dfechaact);
                
            }
            catch (InstanceNotFoundException exce){
                LogManager.RecordMessage(exce.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


        /// <summary>
        /// Busca el máximo número de actuacion cliente del cliente indicado
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="icodcli">Número de cliente</param>
        public int buscarMaxContadorCliente(string instancia, int numEmpresa, int icodcli) {
            try {
                return this.HistorialClientesDao.buscarMaxContador(instancia, numEmpresa, icodcli);
            }
            catch (Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Busca la utlima actuación del cliente. Lo obtiene por contador del cliente, asociado con la linea
        /// para cuadrar todos aquellos expedientes que no están en el registro de contador del cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="icodcli">Número de cliente</param>
        /// <param name="realizada">True para ignorar el contador cliente</param>
        public segcli buscarUltimaActuacionCliente(string instancia, int numEmpresa, int icodcli, bool realizada) {
            try {
                return this.HistorialClientesDao.buscarUltima(instancia, numEmpresa, icodcli, realizada);
            }
            catch (InstanceNotFoundException exce){
                LogManager.RecordMessage(exce.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
            catch (Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Indica si hay una actuación y expediente que se cruzen total o parcialmente con el intervalo pasado por parámetro
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
		/// <param name="numEmpresa">Almacen donde realizar la operacion</param>
		/// <param name="dfechaact">Fecha de la actuación a comprobar</param>
		/// <param name="horaini">Hora de inicio de la actuación</param>
		/// <param name="horafin">Hora de fin de la actuación</param>
		/// <param name="aulaOrecurso">Aula o recurso de la actuación</param>
		/// <param name="linea">Linea de actuacion cliente a excluir de la comprobación</param>
        /// <param name="anho">Anho del expediente a excluir de la comprobación</param>
        /// <param name="codigo">Código del expediente a excluir de la comprobación</param>
        public bool hayActuacionesEnHora(string instancia, int numEmpresa, DateTime dfechaact, DateTime horaini, DateTime horafin, string aulaOrecurso, int? linea, int? anho, int? codigo)
        {
            bool hayActuClienteEnHora = false;

            try {
                // A positive anho means the excluded item is a file rather than a client activity.
                // The exclusions are then passed only to the file query, and the client query gets
                // nulls.
                bool estaEnCliente = anho != null && anho > 0;

                hayActuClienteEnHora = this.HistorialClientesDao.hayActuacionesEnHora(instancia, numEmpresa, dfechaact, horaini, horafin, aulaOrecurso, estaEnCliente ? (int?)null : linea, estaEnCliente ? (int?)null : codigo);
                // The file activities are checked only when no client activity clashes, so the
                // first match stops the search.
                if (!hayActuClienteEnHora)
                {
                    hayActuClienteEnHora = this.HistorialExpedientesDao.hayActuacionesEnHora(instancia, numEmpresa, dfechaact, horaini, horafin, aulaOrecurso, estaEnCliente ? linea : (int?)null, estaEnCliente ? codigo : (int?)null, estaEnCliente ? anho : (int?)null);
                }
                

                return hayActuClienteEnHora;
            }
            
            catch (Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Comprueba si hay actuaciones de un tipo dado en el día de la actuación pasada por parámetro
        /// </summary>
		/// <param name="instancia">Instancia donde esta la información de la empresa</param>
		/// <param name="numEmpresa">Almacen donde realizar la operacion</param>
		/// <param name="subusu">Subusuario</param>
		/// <param name="tipoactu">Tipo de la actuación a comprobar</param>
        /// <param name="fecha">Día en el que sse desea consultar</param>
        /// <param name="idExcluir">Identificador de la actuación a excluir de la comprobación</param>
        public string ActuacionesDeTipoEnDia(string instancia, int numEmpresa, int subusu, string tipoactu, DateTime fecha, int? idExcluir = null)
        {
            try
            {
                return HistorialExpedientesDao.ActuacionesDeTipoEnDia(instancia, numEmpresa, subusu, tipoactu, fecha, idExcluir);
            }
            catch (Exception e){
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al comprobar si existen actuaciones de un tipo en un día");
            }
        }

       /// <summary>
		/// Obtiene las actuaciones que cuelgan de un aula o recurso en un rango data dos fechas
		/// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Número de empresa(Numerica) </param>
		/// <param name="fechaInicio">fecha de inicilalización</param>
		/// <param name="fechaFin">fecha de finalización</param>
		/// <param name="aula">Aula o recurso para el que se quiere obtener las actividades</param>
		public DataTable obtenerActuacionesClientePorAula(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string aula)
        {
            try
            {
                return HistorialClientesDao.obtenerActuacionesPorAula(instancia, numEmpresa, fechaInicio, fechaFin, aula);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener el listado de actuaciones de un aula/recurso");
            }
        }

        /// <summary>
        /// Obtiene las actuaciones que cuelgan de un aula o recurso en un rango data dos fechas
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Número de empresa(Numerica) </param>
        /// <param name="fechaInicio">fecha de inicilalización</param>
        /// <param name="fechaFin">fecha de finalización</param>
        /// <param name="aula">Aula o recurso para el que se quiere obtener las actividades</param>
        public DataTable obtenerActuacionesExpedientePorAula(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string aula)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPorAula(instancia, numEmpresa, fechaInicio, fechaFin, aula);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener el listado de actuaciones de un aula/recurso");
            }
        }

        /// <summary>
        /// Buscar la primera actuacion creada en relación con la línea de prevision de cobros especificada
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Número de cliente relacionado con la actuación</param>
        /// <param name="idlineprevcobros">Identificador de la linea de la prevision de cobros asociada a la actuacion</param>
        /// <returns></returns>
        public segcli buscarActuacionClienteLineaPrevisionCobro(string instancia, int numEmpresa, int icodcli, int idlineprevcobros)
        {
            try
            {
                return this.HistorialClientesDao.buscarActuacionClienteLineaPrevisionCobro(instancia, numEmpresa, icodcli, idlineprevcobros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }

        /// <summary>
        /// Buscar la primera actuación creada en relación con la cuenta de prevision cliente especificada
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="icodcli">Número de cliente relacionado con la actuación</param>
        /// <param name="lineacuenta">Linea de la cuenta a relacionar con la actuación</param>
        /// <param name="fechacuenta">Fecha de la cuenta a relacionar con la actuación</param>
        /// <returns></returns>
        public segcli buscarActuacionClienteCuentaCliente(string instancia, int numEmpresa, int icodcli, int lineacuenta, DateTime fechacuenta)
        {
            try
            {
                return this.HistorialClientesDao.buscarActuacionClienteCuentaCliente(instancia, numEmpresa, icodcli, lineacuenta, fechacuenta);

            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, bool soloWeb) {
            // Passing null with "as List<int>" picks the overload that takes a list of centres
            // instead of the bool one.
            return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, soloWeb, null as List<int>);
        }

        /// <summary>
        /// Obtiene todas las actuaciones, pero sin tener en cuenta las actuaciones relacionadas con oportunidades
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesClienteSinOpor(string instancia, int numEmpresa, int codCliente)
        {
            // Calls the full overload with ascending set to descending and soloCliente true. This
            // leaves out activities tied to opportunities.
            return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, false, null as List<int>, false, false,false,null as List<int>, Orden.Descendente, true);
        }


        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <param name="filtroCentros">Filtro de centros</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, bool soloWeb, List<int> filtroCentros)
        {
            try
            {
                return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, soloWeb,false, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <param name="soloWeb">Para tomar solo las actividades web</param>
        /// <param name="soloFuturas">Solo actuaciones futuras</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, bool soloWeb, bool soloFuturas) {
            return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, soloWeb, soloFuturas, null);
        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <param name="soloWeb">Para tomar solo las actividades web</param>
        /// <param name="soloFuturas">Solo actuaciones futuras</param>
        /// <param name="filtroCentros">Filtro de centros</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, bool soloWeb, bool soloFuturas, List<int> filtroCentros)
        {
            try
            {
                return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, soloWeb, soloFuturas,false, filtroCentros);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesClienteCompletas(string instancia, int numEmpresa, int codCliente)
        {
            return obtenerActuacionesClienteCompletas(instancia, numEmpresa, codCliente, null as List<int>);
        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <param name="filtroCentros">Filtro de centros</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesClienteCompletas(string instancia, int numEmpresa, int codCliente, List<int> filtroCentros)
        {
            return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, false, false,filtroCentros);
        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <param name="soloWeb">Para tomar solo las actividades web</param>
        /// <param name="soloFuturas">Solo actuaciones futuras</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, bool soloWeb, bool soloFuturas,bool planTrabajo)
        {
            // The two nulls are the centre and user filters.
            return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, soloWeb, soloFuturas,planTrabajo, null,null);
        }

        

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <param name="filtroUsuarios">Filtro de usuarios</param>
        /// <param name="soloWeb">Para tomar solo las actividades web</param>
        /// <param name="soloFuturas">Solo actuaciones futuras</param>
        /// <param name="filtroCentros">Filtro de centros</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, bool soloWeb, bool soloFuturas, bool planTrabajo, List<int> filtroCentros, List<int> filtroUsuarios = null)
        {
            // soloRecobros is always false from here. The user filter goes before the other flags
            // in the full overload.
            return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, false,filtroUsuarios, soloWeb, soloFuturas, planTrabajo, filtroCentros);
        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente
        /// 
        /// SOLO ACTUACIONES DE CLIENTE
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="numEmpresa">Almacen donde realizar la operacion</param>
        /// <param name="codCliente">Cliente del que obtener la actividad</param>
        /// <param name="soloWeb">Para tomar solo las actividades web</param>
        /// <param name="soloFuturas">Solo actuaciones futuras</param>
        /// <param name="filtroCentros">Filtro de centros</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa, int codCliente, bool soloRecobros, List<int>filtroUsuarios,bool soloWeb, bool soloFuturas, bool planTrabajo, List<int> filtroCentros, Orden orden=Orden.Descendente,bool soloCliente=false)
        {
            try
            {
                filtroActuaciones filtro = new filtroActuaciones {
                    soloWeb = soloWeb,
                    soloFuturas = soloFuturas,
                    planTrabajo = planTrabajo,
                    filtroCentros = filtroCentros,
                    filtroUsuarios = filtroUsuarios,
                    soloCliente = soloCliente,
                    soloRecobros=soloRecobros
                };

                return obtenerActuacionesCliente(instancia, numEmpresa, codCliente, filtro,orden);
            }
            catch(Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerActuacionesconMarcaCobro(string instancia, int numEmpresa, int codigo, int iyear=0)
        {
            try
            {
                // A positive iyear means codigo is a file number from that year. Zero or less
                // means it is a client code.
                if (iyear > 0)
                    return this.HistorialClientesDao.obtenerActuacionesExpedienteconMarcaCobro(instancia, numEmpresa, codigo, iyear);
                else
                {
                    return this.HistorialClientesDao.obtenerActuacionesClienteconMarcaCobro(instancia, numEmpresa, codigo);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener las actuaciones con marca de cobro ", e);
            }
        }


        public DataTable obtenerActuacionesCliente(string instancia, int numEmpresa,int codCliente, filtroActuaciones filtro, Orden orden = Orden.Descendente) {
            try {
                // The filter is turned into a WHERE clause on segcli. The DAO is also told whether
                // a non-empty centre filter is present.
                return HistorialClientesDao.obtenerActuacionesCliente(instancia, numEmpresa, codCliente, filtro.ToWhere("segcli"), filtro.rowLimit,(filtro.filtroCentros != null && filtro.filtroCentros.Count>0), orden);
            }
            catch (Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener el historial del cliente", e);
            }
        }
         


        /// <summary>
        /// Importación de actuaciones para buscador
        /// </summary>            
        public DataTable obtenerActuacionesClienteResumen(string instancia, int numEmpresa, int codCliente) {
            try {
                return HistorialClientesDao.obtenerActuacionesClienteResumen(instancia, numEmpresa, codCliente);
            }
            catch (Exception e){
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        public DataTable obtenerActuacionesClienteFiltrado(string instancia, int numEmpresa, int icodcli, actbusc actbusc)
        {
            return BusquedaDao.obtenerActuacionesCliente(instancia, numEmpresa, icodcli, actbusc);
        }

        /// <summary>
        /// Obtiene todas las actuaciones de un cliente para la aplicación movil
        /// </summary>
        /// <param name="instancia">Instancia donde esta la información de la empresa</param>
        /// <param name="codCliente">Cliente del que obtener la presencia</param>
        /// <returns>Actividad del cliente</returns>
        public DataTable obtenerActuacionesClienteMovil(string instancia, int numEmpresa, int codCliente, bool soloWeb) {
            try
            {
                // Uses false and false for the other flags and -1 for the last argument.
                return obtenerActuacionesClienteMovil(instancia, numEmpresa, codCliente, soloWeb, false, false, -1);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e, LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }
    }   
}
