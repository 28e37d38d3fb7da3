using Modelo.DAOs.AgendaDao;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Entidades;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Data;

using System.Management.Instrumentation;
using Modelo.GoogleApi;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Cita_Online;
using static Modelo.Factorias.Servicios;
using Modelo.Servicios.ServicioComun;

namespace Modelo.Servicios.ServicioAgenda
{
    public partial class ServicioAgenda
    {
        /// <summary>
        /// Two color values that esColorEquivalente treats as the same color. colorVacio is also
        /// the fallback whenever a null backcolor is stored.
        /// </summary>
        const decimal colorVacio = 16777215, colorBlanco = 536870912;
        AgendaDaoSqlServer AgendaDao = FactoriaDAOs.AgendaDAO;
        HistorialClientesDaoSqlServer HistorialClientesDao = FactoriaDAOs.HistorialClientesDAO;
        public HistorialExpedientesDaoSqlServer HistorialExpedientesDao = FactoriaDAOs.HistorialExpedientesDAO;

        #region alarmas

        /// <summary>
        /// Obtiene la hora en que arranca el horario laboral para la hora de despertado
        /// de las alarmas.
        /// La hora se guarda en la tabla de configuración y se puede cambiar en la configuración del programa
        /// </summary>
        /// <param name="instancia">Base de datos desde la que se llama</param>
        /// <param name="numEmpresa">Código de la empresa que obtiene el horario laboral para la hora de despertado</param>
        /// <returns>Devuelve la hora donde arranca el horario laboral para las alarmas</returns>
        public DateTime getHorarioLaboralDefaultIni(String instancia, int numEmpresa)
        {
            ConfigValores configValores = Modelo.Factorias.Servicios.ServicioConfigValores.
                buscarConfigValores(instancia, numEmpresa, "horainiofic");
            return Fechas.ObtenerHoraEnDateTime(configValores?.valor) ?? Fechas.fechaCeroDelphi.AddHours(8);
        }

        /// <summary>
        /// Obtiene la hora en que finaliza el horario laboral para la hora de despertado
        /// de las alarmas.
        /// La hora se guarda en la tabla de configuración y se puede cambiar en la configuración del programa
        /// </summary>
        /// <param name="instancia">Base de datos desde la que se llama</param>
        /// <param name="numEmpresa">Código de la empresa que obtiene el horario laboral para la hora de despertado</param>
        /// <returns>Devuelve la hora donde finaliza el horario laboral para las alarmas</returns>
        public DateTime getHorarioLaboralDefaultFin(String instancia, int numEmpresa)
        {
            ConfigValores configValores = Modelo.Factorias.Servicios.ServicioConfigValores.
                buscarConfigValores(instancia, numEmpresa, "horafinofic");
            return Fechas.ObtenerHoraEnDateTime(configValores?.valor) ?? Fechas.fechaCeroDelphi.AddHours(20);
        }

        /// <summary>
        /// Obtiene el deslizante de la alarma pasándole el tiempo por parámetros
        /// </summary>
        /// <param name="tiempo">El tiempo en minutos</param>
        public int obtenerIndice(TimeSpan tiempo)
        {
            int indice = 0;
            TimeSpan? tiempoLoco;

            // Index 0 and any index outside 1..27 map to a zero span. The loop therefore returns 0
            // for any tiempo >= 0.
            while (indice <= 26)
            {
                tiempoLoco = obtenerTiempo(indice);
                if (tiempoLoco == null) return -1;
                // Spans grow more negative as the index rises, so the first index whose span
                // tiempo reaches is returned. Example: tiempo = -20 min skips 1 (-5), 2 (-10) and
                // 3 (-15), then returns 4 (-30).
                if (tiempo >= tiempoLoco) return indice;
                indice++;
            }

            // Reached only when tiempo lies beyond -21 days. The result is then the longest lead,
            // 28 days.
            return 27;
        }

        /// <summary>
        /// Obtiene el tiempo por deslizante.
        /// </summary>
        /// <param name="indice">El número del deslizante</param>
        /// <returns>Devuelve el número de minutos correspondiente al deslizante</returns>
        public TimeSpan? obtenerTiempo(int indice)
        {
            // Every span is negative, so adding one moves a date earlier. Index -1 means "no
            // alarm" and gives null. Index 0 and unknown indices give a zero span.
            switch (indice)
            {
                case -1: return null;
                // Ninguno (0 minutos)
                case 1: return new TimeSpan(0, -5, 0);
                // 5 minutos antes
                case 2: return new TimeSpan(0, -10, 0);
                // 10 minutos antes
                case 3: return new TimeSpan(0, -15, 0);
                // 15 minutos antes
                case 4: return new TimeSpan(0, -30, 0);
                // 30 minutos antes
                case 5: return new TimeSpan(0, -45, 0);
                // 45 minutos antes
                case 6: return new TimeSpan(-1, 0, 0);
                // 1 hora antes
                case 7: return new TimeSpan(-2, 0, 0);
                // 2 hora antes
                case 8: return new TimeSpan(-3, 0, 0);
                // 3 hora antes
                case 9: return new TimeSpan(-4, 0, 0);
                // 4 hora antes
                case 10: return new TimeSpan(-5, 0, 0);
                // 5 hora antes
                case 11: return new TimeSpan(-6, 0, 0);
                // 6 hora antes
                case 12: return new TimeSpan(-7, 0, 0);
                // 7 hora antes
                case 13: return new TimeSpan(-8, 0, 0);
                // 8 hora antes
                case 14: return new TimeSpan(-9, 0, 0);
                // 9 hora antes
                case 15: return new TimeSpan(-10, 0, 0);
                // 10 hora antes
                case 16: return new TimeSpan(-11, 0, 0);
                // 11 hora antes
                case 17: return new TimeSpan(-12, 0, 0);
                // 12 hora antes
                case 18: return new TimeSpan(-1, 0, 0, 0);
                // 1 día antes
                case 19: return new TimeSpan(-2, 0, 0, 0);
                // 2 días antes
                case 20: return new TimeSpan(-3, 0, 0, 0);
                // 3 días antes
                case 21: return new TimeSpan(-4, 0, 0, 0);
                // 4 días antes
                case 22: return new TimeSpan(-5, 0, 0, 0);
                // 5 días antes
                case 23: return new TimeSpan(-6, 0, 0, 0);
                // 6 días antes
                case 24: return new TimeSpan(-7, 0, 0, 0);
                // 7 días antes
                case 25: return new TimeSpan(-14, 0, 0, 0);
                // 14 días antes
                case 26: return new TimeSpan(-21, 0, 0, 0);
                // 21 días antes
                case 27: return new TimeSpan(-28, 0, 0, 0);
                // 28 días antes
                default: return new TimeSpan(0, 0, 0, 0);
                // 0 minutos
            }
        }

        /// <summary>
        /// Le resta fechas a una fecha dado un indice del tooltip
        /// </summary>
        /// <param name="fecha">La fecha que se va a restar</param>
        /// <param name="indice">El número del tooltip</param>
        /// <returns>Devuelve la fecha ya restada</returns>
        public DateTime restarFecha(DateTime fecha, int indice)
        {
            // Example: fecha 10:00 with indice 4 (-30 min) gives 09:30. With indice -1 the date is
            // returned unchanged.
            TimeSpan? tiempo = obtenerTiempo(indice);

            if (tiempo != null)
                return fecha.Add((TimeSpan)tiempo);
            return fecha;
        }

        #endregion

        #region evento

        /// <summary>
        /// Maps the one- or two-letter activity type to its display name. An unknown type gives an
        /// empty string.
        /// </summary>
        private string obtenerTipoActu(String tipo)
        {
            switch (tipo)
            {
                case "AC":
                    return "Actuación";
                case "V":
                    return "Vencimiento";
                case "A":
                    return "Aviso";
                case "S":
                    return "Señalamiento";
                case "P":
                    return "Plan de trabajo";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Icon index for each activity type. It must agree with the literal mapping in
        /// actualizarEventos. An unknown type gives -1.
        /// </summary>
        private int obtenerIconIndex(String tipo)
        {
            switch (tipo)
            {
                case "AC":
                    return 2;
                case "V":
                    return 3;
                case "A":
                    return 1;
                case "S":
                    return 4;
                case "P":
                    return 0;
                default:
                    return -1;
            }
        }

        public void crearEventos(String instancia, int numEmpresa, int codigo, int? anho, DateTime dfechaact, int linea, int origen,
            String descripcion, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, DateTime? fechaAviso, String tipo, int codUsuario)
        {
            crearEventos(instancia, numEmpresa, codigo, anho, dfechaact, linea, origen, descripcion, fechaInicio, fechaFin, fechaCreacion, fechaAviso, tipo,
                codUsuario, 0, 0, null, null, null, null, null, null);
        }

        /// <summary>
        /// Crea un evento en la tabla events.
        /// </summary>
        /// <param name="instancia">: La base de datos desde la que se llama</param>
        /// <param name="codEmpresa">: La base de datos desde la que se llama</param>
        /// <param name="codigo">El código del expediente o de la actuación del cliente</param>
        /// <param name="anho">El año del expediente</param>
        /// <param name="dfechaact">La fecha de entrada del expediente o de la actuación del cliente</param>
        /// <param name="linea">La línea del expediente o de la actuación del cliente</param>
        /// <param name="origen">El origen de la actuación (cliente = 5 y expediente = 1)</param>
        /// <param name="descripcion">La descripción de la actuación que ha generado esta alarma</param>
        /// <param name="fechaInicio">La fecha de inicio del evento</param>
        /// <param name="fechaFin">La fecha de fin del evento</param>
        /// <param name="fechaCreacion">La fecha de la creación del evento</param>
        /// <param name="fechaAviso">La fecha en que saldrá el evento</param>
        /// <param name="tipo">Tipo de actuación del evento</param>
        /// <param name="codUsuario">Código de usuario al que pertenece la actuación</param>
        /// <param name="realizada">1 si la actuación está realizada y 0 si no</param>
        /// <param name="notas">Las notas de la actuación</param>
        /// <param name="backcolor">Color con el que saldrá la actuación</param>
        /// <param name="inumexp_per">Código del expediente de la actuación original de la actuación periódica</param>
        /// <param name="iyear_per">Año del expediente de la actuación original de la actuación periódica</param>
        /// <param name="dfechaact_per">Fecha de entrada del expediente o actuación del cliente de la actuación original de la actuación periódica</param>
        /// <param name="linea_per">Línea del expediente o actuación del cliente de la actuación original de la actuación periódica</param>
        public void crearEventos(String instancia, int numEmpresa, int codigo, int? anho, DateTime dfechaact, int linea, int origen,
            String descripcion, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, DateTime? fechaAviso, String tipo,
            int codUsuario, int realizada, int indiceAlarma, String notas, decimal? backcolor,
            int? inumexp_per, int? iyear_per, DateTime? dfechaact_per, int? linea_per, int? idEstadoActuacion = null)
        {
            try
            {
                events evento = new Modelo.Entidades.events();
                evento.inumexp = codigo;
                evento.iyear = anho;
                evento.dfechaact = dfechaact;
                evento.lineaact = linea;
                evento.subject = descripcion;
                // The ToShortDateString round trip drops the time part and keeps only the day. The
                // same pattern is used for every date-only field below.
                evento.startdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                evento.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
                evento.starttime = fechaInicio.ToString("HH:mm:ss");
                evento.endtime = fechaFin.ToString("HH:mm:ss");
                evento.startdatetime = fechaInicio;
                evento.enddatetime = fechaFin;
                evento.duedate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                evento.createdon = fechaCreacion;
                evento.eventtypename = obtenerTipoActu(tipo);
                evento.tipo = tipo;
                evento.iconindex = obtenerIconIndex(tipo);
                evento.backcolor = backcolor ?? colorVacio;
                // El blanco
                evento.eventrealizado = Convert.ToInt16(realizada);

                // -1 means no alarm. 1899-12-31 with an empty time is stored as the "no reminder"
                // value, and reminder is set to 0 further down.
                if (indiceAlarma == -1)
                {
                    evento.reminderdate = new DateTime(1899, 12, 31);
                    evento.remindertime = "";
                }
                else
                {
                    evento.reminderdate = restarFecha(fechaInicio, indiceAlarma);
                    evento.remindertime = restarFecha(fechaInicio, indiceAlarma).ToString("HH:mm:ss");
                }

                if (fechaAviso != null)
                {
                    // The recursive call passes fechaAviso = null and tipo "A", so it never
                    // recurses again. The aviso lasts 15 minutes from fechaAviso.
                    if (tipo != "A") // Solo se crea aviso si el evento no es un aviso (fecha y alerta en ficha de actuaciones)
                    {
                        // An existing aviso for the same activity key is updated in place instead
                        // of duplicated.
                        if (!AgendaDao.existe(instancia, numEmpresa, codigo, anho, dfechaact, linea, "A"))
                        {
                            crearEventos(instancia, numEmpresa, codigo, anho, dfechaact, linea, origen, descripcion, (DateTime)fechaAviso,
                                ((DateTime)fechaAviso).AddMinutes(15), fechaCreacion, null, "A", codUsuario, realizada, indiceAlarma, notas, null,
                                null, null, null, null, idEstadoActuacion);
                        }
                        else
                        {
                            actualizarEventos(instancia, numEmpresa, codigo, anho, dfechaact, linea, origen, descripcion, (DateTime)fechaAviso,
                                ((DateTime)fechaAviso).AddMinutes(15), fechaCreacion, new DateTime?(dfechaact), "A", codUsuario, realizada, indiceAlarma, notas,
                                linea, null, null, null, null, null, idEstadoActuacion);
                        }
                    }
                }

                // reminder is 1 exactly when an alarm index other than -1 was given.
                evento.reminder = Convert.ToInt16(indiceAlarma == -1 ? 0 : 1);
                evento.alarmleadindex = indiceAlarma;
                // origen 1 is a case file (expediente). Any other origen, 5 in practice, is shown
                // as client.
                evento.showtimeas = origen == 1 ? "Expediente" : "Cliente";
                evento.origen = origen;
                evento.notes = notas;
                evento.subusu = codUsuario;
                evento.inumexp_per = inumexp_per;
                evento.iyear_per = iyear_per;
                evento.dfechaact_per = dfechaact_per;
                evento.linea_per = linea_per;

                eventsit eventit = new eventsit();
                eventit.eventdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                eventit.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
                eventit.dfechaact = dfechaact;
                eventit.lineaact = linea;
                eventit.inumexp = codigo;
                eventit.iyear = anho;
                eventit.subusu = codUsuario;
                eventit.tipo = tipo;
                eventit.origen = origen;
                eventit.inumexp_per = inumexp_per;
                eventit.iyear_per = iyear_per;
                eventit.dfechaact_per = dfechaact_per;
                eventit.linea_per = linea_per;
                // A null state is stored as 0.
                evento.idEstadoActuacion = idEstadoActuacion ?? 0;

                AgendaDao.crear(instancia, numEmpresa, evento, eventit);
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so callers still see the original exception.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Crea un evento para una cita/llamada
        /// </summary>
        /// <param name="instancia">: La base de datos desde la que se llama</param>
        /// <param name="codEmpresa">: La base de datos desde la que se llama</param>
        /// <param name="fechaInicio">La fecha/hora de inicio de la cita</param>
        /// <param name="fechaFin">La fecha/hora de fin de la cita</param>
        /// <param name="fechaCreacion">La fecha de creación de la cita</param>
        /// <param name="codUsuario">El usuario al que se le asocia al la cita</param>
        /// <param name="realizada">Indica si la cita se ha realizado o no</param>
        /// <param name="notas">Las notas de la cita</param>
        /// <param name="asunto">El asunto de la cita</param>
        /// <param name="ubicacion">La ubicaión de la cita</param>
        /// <param name="indiceAlarma">El índice que indica el tiempo del aviso de la cita</param>
        /// <param name="privada">Indica si la cita es privada o no</param>
        /// <param name="backcolor">El color de la cita</param>
        /// <returns></returns>
        public String crearCitaLlamada(String instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, int codUsuario,
            Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, decimal? backcolor)
        {
            return crearCitaLlamada(instancia, numEmpresa, fechaInicio, fechaFin, fechaCreacion, codUsuario, realizada, notas, asunto, ubicacion,
                indiceAlarma, privada, backcolor, null);
        }

        /// <summary>
        /// Creates a free appointment or call that is not linked to any case or client activity, so
        /// tipo, origen and the activity keys stay unset. When info is given, fechaGoogle and
        /// modified_on take Google's update stamp, so the sync sees the event as already current.
        /// </summary>
        public String crearCitaLlamada(String instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, int codUsuario,
            Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, decimal? backcolor, GoogleCalendarEventInfo info)
        {
            int defaultAlarmLeadIndex = -1;
            events nuevoEvento = new events();
            nuevoEvento.subject = asunto;
            nuevoEvento.location = ubicacion;
            nuevoEvento.notes = notas;
            // Same reminder rule as crearEventos: -1 stores the 1899-12-31 "no reminder" value.
            if (indiceAlarma != -1)
            {
                nuevoEvento.reminder = 1;
                nuevoEvento.alarmleadindex = indiceAlarma;
                nuevoEvento.reminderdate = restarFecha(fechaInicio, indiceAlarma);
                nuevoEvento.remindertime = restarFecha(fechaInicio, indiceAlarma).ToString("HH:mm:ss");
            }
            else
            {
                nuevoEvento.reminder = 0;
                nuevoEvento.alarmleadindex = defaultAlarmLeadIndex;
                nuevoEvento.reminderdate = new DateTime(1899, 12, 31);
                nuevoEvento.remindertime = "";
            }
            nuevoEvento.subusu = codUsuario;
            nuevoEvento.backcolor = backcolor ?? colorVacio;
            nuevoEvento.eventrealizado = Convert.ToInt16(realizada);
            nuevoEvento.showtimeas = "Cita/Llamada";
            nuevoEvento.eventtypename = "Cita/Llamada";
            nuevoEvento.iconindex = Convert.ToDecimal("0");
            nuevoEvento.createdon = fechaCreacion;
            nuevoEvento.startdatetime = fechaInicio;
            nuevoEvento.startdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
            nuevoEvento.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
            nuevoEvento.enddatetime = fechaFin;
            nuevoEvento.starttime = fechaInicio.ToString("HH:mm:ss");
            nuevoEvento.endtime = fechaFin.ToString("HH:mm:ss");
            nuevoEvento.duedate = Convert.ToDateTime(fechaInicio.ToShortDateString());
            nuevoEvento._private = Convert.ToInt16(privada ? 1 : 0);
            if (info != null)
            {
                nuevoEvento.fechaGoogle = info.updated;
                nuevoEvento.modified_on = info.updated;
                nuevoEvento.googleid = info.googleid;
            }

            eventsit nuevoEventoIt = new eventsit();
            nuevoEventoIt.eventdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
            nuevoEventoIt.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
            nuevoEventoIt.subusu = codUsuario;

            try
            {
                return AgendaDao.crear(instancia, numEmpresa, nuevoEvento, nuevoEventoIt);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same as crearCitaLlamada, but the DAO also receives ident and idDispositivo. It carries
        /// no Google data.
        /// </summary>
        public String crearCitaLlamadaServicio(String instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, int codUsuario,
      Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, decimal? backcolor, int ident, String idDispositivo)
        {
            int defaultAlarmLeadIndex = -1;
            events nuevoEvento = new events();
            nuevoEvento.subject = asunto;
            nuevoEvento.location = ubicacion;
            nuevoEvento.notes = notas;
            if (indiceAlarma != -1)
            {
                nuevoEvento.reminder = 1;
                nuevoEvento.alarmleadindex = indiceAlarma;
                nuevoEvento.reminderdate = restarFecha(fechaInicio, indiceAlarma);
                nuevoEvento.remindertime = restarFecha(fechaInicio, indiceAlarma).ToString("HH:mm:ss");
            }
            else
            {
                nuevoEvento.reminder = 0;
                nuevoEvento.alarmleadindex = defaultAlarmLeadIndex;
                nuevoEvento.reminderdate = new DateTime(1899, 12, 31);
                nuevoEvento.remindertime = "";
            }
            nuevoEvento.subusu = codUsuario;
            nuevoEvento.backcolor = backcolor ?? colorVacio;
            nuevoEvento.eventrealizado = Convert.ToInt16(realizada);
            nuevoEvento.showtimeas = "Cita/Llamada";
            nuevoEvento.eventtypename = "Cita/Llamada";
            nuevoEvento.iconindex = Convert.ToDecimal("0");
            nuevoEvento.createdon = fechaCreacion;
            nuevoEvento.startdatetime = fechaInicio;
            nuevoEvento.startdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
            nuevoEvento.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
            nuevoEvento.enddatetime = fechaFin;
            nuevoEvento.starttime = fechaInicio.ToString("HH:mm:ss");
            nuevoEvento.endtime = fechaFin.ToString("HH:mm:ss");
            nuevoEvento.duedate = Convert.ToDateTime(fechaInicio.ToShortDateString());
            nuevoEvento._private = Convert.ToInt16(privada ? 1 : 0);

            eventsit nuevoEventoIt = new eventsit();
            nuevoEventoIt.eventdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
            nuevoEventoIt.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
            nuevoEventoIt.subusu = codUsuario;

            try
            {
                return AgendaDao.crearServicio(instancia, numEmpresa, nuevoEvento, nuevoEventoIt, ident, idDispositivo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Crea un evento para una cita/llamada (Versión antigua)
        /// </summary>
        public String crearCitaLlamada(String instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, int codUsuario,
            Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada)
        {
            // Older overload. It passes the white color value (colorBlanco) explicitly instead of
            // letting a null fall back to colorVacio.
            return crearCitaLlamada(instancia, numEmpresa, fechaInicio, fechaFin, fechaCreacion, codUsuario, realizada, notas, asunto, ubicacion, indiceAlarma, privada,
                Convert.ToDecimal("536870912"), null);
        }

        public string crearCitaLlamada(String instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, int codUsuario,
            Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, GoogleCalendarEventInfo info)
        {
            return crearCitaLlamada(instancia, numEmpresa, fechaInicio, fechaFin, fechaCreacion, codUsuario, realizada, notas, asunto, ubicacion, indiceAlarma,
                privada, Convert.ToDecimal("536870912"), info);
        }

        /// <summary>
        /// Actualiza un evento para una cita/llamada
        /// </summary>
        /// <param name="instancia">: La base de datos desde la que se llama</param>
        /// <param name="eventid">El id del evento a actualziar</param>
        /// <param name="codEmpresa">: La base de datos desde la que se llama</param>
        /// <param name="fechaInicio">La fecha/hora de inicio de la cita</param>
        /// <param name="fechaFin">La fecha/hora de fin de la cita</param>
        /// <param name="fechaCreacion">La fecha de creación de la cita</param>
        /// <param name="codUsuario">El usuario al que se le asocia al la cita</param>
        /// <param name="realizada">Indica si la cita se ha realizado o no</param>
        /// <param name="notas">Las notas de la cita</param>
        /// <param name="asunto">El asunto de la cita</param>
        /// <param name="ubicacion">La ubicaión de la cita</param>
        /// <param name="indiceAlarma">El índice que indica el tiempo del aviso de la cita</param>
        /// <param name="privada">Indica si la cita es privada o no</param>
        /// <param name="backcolor">El color de la cita</param>
        public void actualizarCitaLlamada(String instancia, String eventid, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion,
            int codUsuario, Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, decimal? backcolor, Boolean eliminarDatosPeriodica)
        {
            actualizarCitaLlamada(instancia, eventid, numEmpresa, fechaInicio, fechaFin, fechaCreacion, codUsuario, realizada, notas, asunto, ubicacion, indiceAlarma,
                privada, backcolor, eliminarDatosPeriodica, null);
        }
        /// <summary>
        /// Actualiza un evento para una cita/llamada (Actualizacion GoogleCalendar)
        /// </summary>
        /// <param name="instancia">: La base de datos desde la que se llama</param>
        /// <param name="eventid">El id del evento a actualziar</param>
        /// <param name="codEmpresa">: La base de datos desde la que se llama</param>
        /// <param name="fechaInicio">La fecha/hora de inicio de la cita</param>
        /// <param name="fechaFin">La fecha/hora de fin de la cita</param>
        /// <param name="fechaCreacion">La fecha de creación de la cita</param>
        /// <param name="codUsuario">El usuario al que se le asocia al la cita</param>
        /// <param name="realizada">Indica si la cita se ha realizado o no</param>
        /// <param name="notas">Las notas de la cita</param>
        /// <param name="asunto">El asunto de la cita</param>
        /// <param name="ubicacion">La ubicaión de la cita</param>
        /// <param name="indiceAlarma">El índice que indica el tiempo del aviso de la cita</param>
        /// <param name="privada">Indica si la cita es privada o no</param>
        /// <param name="backcolor">El color de la cita</param>
        public void actualizarCitaLlamada(String instancia, String eventid, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion,
            int codUsuario, Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, decimal? backcolor, Boolean eliminarDatosPeriodica, DateTime? fechaGoogle)
        {
            // Loads the stored event and its eventsit row and overwrites only the fields given, so
            // other columns keep their stored values.
            int defaultAlarmLeadIndex = -1;
            try
            {
                events nuevoEvento = AgendaDao.obtenerEvento(instancia, numEmpresa, eventid, true);
                nuevoEvento.subject = asunto;
                nuevoEvento.location = ubicacion;
                nuevoEvento.notes = notas;
                if (indiceAlarma != -1)
                {
                    nuevoEvento.reminder = 1;
                    nuevoEvento.alarmleadindex = indiceAlarma;
                    nuevoEvento.reminderdate = restarFecha(fechaInicio, indiceAlarma);
                    nuevoEvento.remindertime = restarFecha(fechaInicio, indiceAlarma).ToString("HH:mm:ss");
                }
                else
                {
                    nuevoEvento.reminder = 0;
                    nuevoEvento.alarmleadindex = defaultAlarmLeadIndex;
                    nuevoEvento.reminderdate = new DateTime(1899, 12, 31);
                    nuevoEvento.remindertime = "";
                }
                nuevoEvento.subusu = codUsuario;

                // A null backcolor keeps the stored color instead of resetting it.
                if (backcolor != null)
                    nuevoEvento.backcolor = backcolor;
                nuevoEvento.eventrealizado = Convert.ToInt16(realizada);
                nuevoEvento.createdon = fechaCreacion;
                nuevoEvento.startdatetime = fechaInicio;
                nuevoEvento.startdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                nuevoEvento.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
                nuevoEvento.enddatetime = fechaFin;
                nuevoEvento.starttime = fechaInicio.ToString("HH:mm:ss");
                nuevoEvento.endtime = fechaFin.ToString("HH:mm:ss");
                nuevoEvento.duedate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                nuevoEvento._private = Convert.ToInt16(privada ? 1 : 0);

                if (fechaGoogle != null)
                    nuevoEvento.fechaGoogle = fechaGoogle;

                eventsit nuevoEventoIt = AgendaDao.obtenerEventoIt(instancia, numEmpresa, eventid);
                nuevoEventoIt.eventdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                nuevoEventoIt.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
                nuevoEventoIt.subusu = codUsuario;

                // Detaching from a series clears the four *_per keys on both rows. Afterwards
                // esEventoPeriodico returns false for this event.
                if (eliminarDatosPeriodica)
                {
                    nuevoEvento.inumexp_per = null;
                    nuevoEventoIt.inumexp_per = null;
                    nuevoEvento.iyear_per = null;
                    nuevoEventoIt.iyear_per = null;
                    nuevoEvento.dfechaact_per = null;
                    nuevoEventoIt.dfechaact_per = null;
                    nuevoEvento.linea_per = null;
                    nuevoEventoIt.linea_per = null;
                }

                // Activity state follows the done flag: 5 when done, 1 when not done.
                if (realizada)
                {
                    nuevoEvento.idEstadoActuacion = 5; // Realizada
                }
                else
                {
                    nuevoEvento.idEstadoActuacion = 1; //No realizada
                }

                // The last argument tells the DAO whether this update comes from Google, which is
                // true whenever a Google date was passed.
                AgendaDao.actualizar(instancia, numEmpresa, nuevoEvento, nuevoEventoIt, fechaGoogle != null);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Actualiza un evento para una cita/llamada (Versión antigua)
        /// </summary>
        public void actualizarCitaLlamada(String instancia, String eventid, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion,
            int codUsuario, Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, decimal? backcolor)
        {
            actualizarCitaLlamada(instancia, eventid, numEmpresa, fechaInicio, fechaFin, fechaCreacion, codUsuario, realizada, notas, asunto,
                ubicacion, indiceAlarma, privada, backcolor, false);
        }

        /// <summary>
        /// Actualiza un evento para una cita/llamada (Versión antigua)
        /// </summary>
        public void actualizarCitaLlamada(String instancia, String eventid, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion,
            int codUsuario, Boolean realizada, String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada)
        {
            actualizarCitaLlamada(instancia, eventid, numEmpresa, fechaInicio, fechaFin, fechaCreacion, codUsuario, realizada, notas, asunto,
                ubicacion, indiceAlarma, privada, null);
        }

        /// <summary>
        /// Funcion para que los eventos de Calendar que se guardaron cn versiones antiguas (sin el campo note en la tabla
        /// eventsit) puedan recuperar ese dato desde la base de datos
        /// </summary>
        /// <param name="instancia">: La base de datos desde la que se llama</param>
        /// <param name="numEmpresa">: La base de datos desde la que se llama</param>
        /// <param name="fecha">La fecha de entrada del expediente o de la actuación del cliente</param>
        /// <param name="linea">La línea del expediente o de la actuación del cliente</param>
        /// <returns></returns>
        public int obtenerIdNota(String instancia, int numEmpresa, DateTime fecha, int linea)
        {
            return AgendaDao.obtenerIdNota(instancia, numEmpresa, fecha, linea);
        }
        /// <summary>
        /// Funcion para que la versión de google cambie el ModifiedOn cuando haya un cambio que engloba a
        /// una variable externa a ella misma (Marcar la actuacion como realizada, por ejemplo)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="actuacion"></param>
        /// <returns></returns>
        public DateTime? SincronizarModifiedOnEvents(string instancia, int numEmpresa, IActuacion actuacion)
        {
            int? intAuxiliar1 = null;
            int? intAuxiliar = 0;
            DateTime? dateTimeAuxiliar = null;
            int? intAuxiliar2 = null, intAuxiliar3 = null;
            // `is` is false for null, so this line is harmless before the null check below.
            bool esCliente = (actuacion is segcli);

            if (actuacion == null)
                return null;
            {
                dateTimeAuxiliar = actuacion.dfechaact;
                intAuxiliar = actuacion.linea;
                // Any non-client activity is cast to segexp. Another IActuacion type would throw
                // InvalidCastException here.
                if (esCliente)
                {
                    intAuxiliar1 = ((segcli)actuacion).icodcli;

                    // Client events are looked up with a null year.
                    events auxEvent = AgendaDao.obtenerEvento(instancia, numEmpresa, intAuxiliar1.Value, null, dateTimeAuxiliar.Value, intAuxiliar.Value, string.Empty, false);


                    // With no matching event nothing is written and null is returned.
                    if (auxEvent == null)
                        return null;

                    actuacion.modified_on = auxEvent.modified_on;
                }
                else
                {
                    intAuxiliar2 = ((segexp)actuacion).inumexp;
                    intAuxiliar3 = ((segexp)actuacion).iyear;

                    events auxEvent = AgendaDao.obtenerEvento(instancia, numEmpresa, intAuxiliar2.Value, intAuxiliar3.Value, dateTimeAuxiliar.Value, intAuxiliar.Value, string.Empty, false);

                    if (auxEvent == null)
                        return null;

                    actuacion.modified_on = auxEvent.modified_on;
                }

                // Copies the event's modified_on onto the activity and saves it, so both sides
                // carry the same stamp.
                AgendaDao.ActualizarModifiedOn(instancia, numEmpresa, actuacion);
            }
            return actuacion?.modified_on;
        }
        /// <summary>
        /// Obtiene la linea de la ultima actuacion con con modifiedOn > NULL
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public int obtenerLineaPorId(string instancia, int numEmpresa, int id)
        {
            return AgendaDao.obtenerLineaPorId(instancia, numEmpresa, id);
        }
        /// <summary>
        /// Actualiza el estado del evento (Sirve para la sala de espera)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        public void cambiarEstadoEvento(string instancia, int numEmpresa, string eventid, ServicioHistorial.EstadoActuacion nuevoEstado)
        {
            try
            {
                AgendaDao.cambiarEstadoEvento(instancia, numEmpresa, eventid, nuevoEstado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción cambiando el estado de un evento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void cambiarEstadoComunicacion(string instancia, int numEmpresa, string eventid, string nuevoEstado)
        {
            try
            {
                AgendaDao.cambiarEstadoComunicacion(instancia, numEmpresa, eventid, nuevoEstado);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción cambiando el estado de comunicación de un evento: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public events obtenerEvento(string instancia, int numEmpresa, string eventid)
        {
            try
            {
                return AgendaDao.obtenerEvento(instancia, numEmpresa, eventid, true);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // A missing event is reported with a generic message. The original exception is
                // only logged.
                throw new Exception("No se ha encontrado el evento en la agenda");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public events obtenerEventoPorGoogleId(string instancia, int numEmpresa, string usuarios, string googleid)
        {
            try
            {
                return AgendaDao.obtenerEventoPorGoogleId(instancia, numEmpresa, usuarios, googleid);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Borra todos los eventos de un expediente o del historial de un cliente.
        /// 
        /// Esta función se usa en el caso de que se cambie la fecha de entrada a una actuación.
        /// En este caso hay que borrar el evento/s viejos y crearlos de nuevo.
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="codEmpresa">La base de datos desde la que se llama</param>
        /// <param name="codigo">El código del expediente o de la actuación del cliente</param>
        /// <param name="anho">El año del expediente</param>
        /// <param name="dfechaact">La fecha de entrada del expediente o de la actuación del cliente</param>
        /// <param name="linea">La línea del expediente o de la actuación del cliente</param>
        public void borrarTodosEventos(String instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea)
        {
            try
            {
                AgendaDao.borrarTodos(instancia, numEmpresa, icodcli, anho, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Borra un evento en base a su eventid
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="eventid"></param>
        public void borrarEventos(String instancia, int numEmpresa, string eventid)
        {
            try
            {
                // Loads the event first so its linked activity can be found.
                Modelo.Entidades.events ev = AgendaDao.obtenerEvento(instancia, numEmpresa, eventid, true);
                try
                {
                    // Before the event is deleted, the linked client (5) or case (1) activity gets
                    // agenda = 0 so it no longer counts as being on the agenda.
                    if (ev.origen == 5)
                    {
                        segcli act = HistorialClientesDao.buscar(instancia, numEmpresa, (int)ev.inumexp, (System.DateTime)ev.dfechaact, (int)ev.lineaact, true);
                        act.agenda = 0;
                        HistorialClientesDao.actualizar(instancia, numEmpresa, act, null);
                    }
                    else if (ev.origen == 1)
                    {
                        segexp act = HistorialExpedientesDao.buscar(instancia, numEmpresa, (int)ev.inumexp, (int)ev.iyear, (System.DateTime)ev.dfechaact, (int)ev.lineaact, true);
                        act.agenda = 0;
                        HistorialExpedientesDao.actualizar(instancia, numEmpresa, act, null);
                    }
                }
                catch (InstanceNotFoundException) { }
                AgendaDao.borrar(instancia, numEmpresa, eventid);
                // Notifications keyed by this eventid are removed too, so none point at a deleted
                // event.
                ServicioNotificacionUsuario.borrarNotificacionesPorIdExterna(instancia, eventid);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Borra el evento de una actuación o expediente
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="codEmpresa">La base de datos desde la que se llama</param>
        /// <param name="codigo">El código del expediente o de la actuación del cliente</param>
        /// <param name="anho">El año del expediente</param>
        /// <param name="dfechaact">La fecha de entrada del expediente o de la actuación del cliente</param>
        /// <param name="linea">La línea del expediente o de la actuación del cliente</param>
        /// <param name="tipo">El tipo de la actuación a la que se le quiere borrar el evento</param>
        public void borrarEventos(String instancia, int numEmpresa, int icodcli, int? anho, DateTime dfechaact, int linea, String tipo)
        {
            try
            {
                // The existence check makes deleting a missing event of this type a no-op.
                if (AgendaDao.existe(instancia, numEmpresa, icodcli, anho, dfechaact, linea, tipo))
                    AgendaDao.borrar(instancia, numEmpresa, icodcli, anho, dfechaact, linea, tipo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public void setBackcolorEvento(string instancia, int numEmpresa, int codigo, int? anho, DateTime dfechaact, int linea, Boolean actuRealizada, int? backcolor)
        {
            AgendaDao.setBackcolorEvento(instancia, numEmpresa, codigo, anho, dfechaact, linea, actuRealizada, backcolor);
        }

        public void setBackcolorEvento(string instancia, int numEmpresa, string eventid, Boolean actuRealizada, int? backcolor)
        {
            AgendaDao.setBackcolorEvento(instancia, numEmpresa, eventid, actuRealizada, backcolor);
        }

        public int? obtenerBackcolorEvento(string instancia, int numEmpresa, int codigo, int? anho, DateTime dfechaact, int linea)
        {
            Decimal? decResult = AgendaDao.obtenerBackcolorEvento(instancia, numEmpresa, codigo, anho, dfechaact, linea);
            // The stored decimal color is narrowed to int. A null stays null.
            return (decResult == null) ? (int?)null : Convert.ToInt32(decResult);
        }

        /// <summary>
        /// Routes an agenda edit to the right store. A free appointment is updated as a
        /// cita/llamada. A linked event is written back to its case or client activity through
        /// ServicioHistorial.
        /// </summary>
        public static void actualizarEvento(string instancia, int numEmpresa, Modelo.Entidades.events evento, DateTime startTime, DateTime endTime, DateTime createdOn,
            int subusu, bool realizada, bool privada, string notas, string descripcion, string ubicacion, int indiceAlarma, decimal? backcolor, bool eliminarDatosPeriodica,
            DateTime? fechaGoogle)
        {
            ServicioAgenda servicio = Factorias.Servicios.ServicioAgenda;
            ServicioHistorial.ServicioHistorial servicioHistorial = Factorias.Servicios.ServicioHistorial;

            // Cita/llamada?
            if (string.IsNullOrEmpty(evento.tipo) || (backcolor != null && evento.backcolor != backcolor))
            {

                servicio.actualizarCitaLlamada(instancia, evento.eventid, numEmpresa, startTime, endTime, createdOn, subusu, realizada, notas, descripcion,
                    ubicacion, indiceAlarma, privada, backcolor, eliminarDatosPeriodica, fechaGoogle);
            }
            else if (evento.inumexp != null && evento.dfechaact != null && evento.lineaact != null)
            {
                // Agregar los segundos, porque si no los segundos de la agenda se ponen a 0 y entonces no coinciden con los del cliente o expediente
                // y se crean nuevas actuaciones
                DateTime horaInicio = Fechas.obtenerHoraEnDateTime(startTime.ToString("HH:mm:ss"));
                DateTime horaFin = Fechas.obtenerHoraEnDateTime(endTime.ToString("HH:mm:ss"));
                // Example: 09:00 to 10:30:05 gives 1 h 30 min 5 s, which is 5405 seconds. Days are
                // folded into hours so that multi-day events keep their full length.
                TimeSpan duracion = (endTime.Subtract(startTime));
                int horas = (duracion.Days * 24) + duracion.Hours;
                int minutos = duracion.Minutes;
                int segundos = duracion.Seconds;
                int tiempo = (horas * 3600) + (minutos * 60) + segundos;

                if (evento.origen == 1 && evento.iyear != null)
                {
                    segexp actuacion;
                    try
                    {
                        actuacion = servicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, (int)evento.inumexp, (int)evento.iyear, (DateTime)evento.dfechaact, (int)evento.lineaact, true, false);
                    }
                    catch
                    {
                        servicio.actualizarCitaLlamada(instancia, evento.eventid, numEmpresa, startTime, endTime, createdOn, subusu, realizada, notas, descripcion, ubicacion, 
                            indiceAlarma, privada, backcolor);
                        return;
                    }

                    actuacion.horainiact = horaInicio;
                    actuacion.horafinact = horaFin;
                    actuacion.tiempo = tiempo;
                    actuacion.subusu = subusu;
                    actuacion.acturealizada = Convert.ToInt16(realizada);
                    actuacion.notas = notas;
                    actuacion.sactuacion = descripcion;
                    actuacion.indexalven = indiceAlarma;

                    // fechaBase is non-null only when the start day differs from the activity's
                    // entry date. Only then does the history service move the activity to a new
                    // date.
                    DateTime? fechaBase = Convert.ToDateTime(startTime.ToShortDateString());
                    if (actuacion.dfechaact == fechaBase)
                        fechaBase = null;

                    if (eliminarDatosPeriodica)
                    {
                        actuacion.inumexp_per = null;
                        actuacion.iyear_per = null;
                        actuacion.dfechaact_per = null;
                        actuacion.linea_per = null;
                    }

                    servicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, actuacion, fechaBase);
                }
                else if (evento.origen == 5)
                {
                    segcli c;
                    try
                    {
                        c = servicioHistorial.buscarActuacionCliente(instancia, numEmpresa, (int)evento.inumexp, (DateTime)evento.dfechaact, (int)evento.lineaact, true, false);
                    }
                    catch
                    {
                        servicio.actualizarCitaLlamada(instancia, evento.eventid, numEmpresa, startTime, endTime, createdOn, subusu, realizada, notas, descripcion, ubicacion, 
                            indiceAlarma, privada, backcolor);
                        return;
                    }

                    c.horainiact = horaInicio;
                    c.horafinact = horaFin;
                    c.tiempo = tiempo;
                    c.subusu = subusu;
                    c.acturealizada = Convert.ToInt16(realizada);
                    c.notas = notas;
                    c.sactuacion = descripcion;
                    c.indexalven = indiceAlarma;

                    DateTime? fechaBase = Convert.ToDateTime(startTime.ToShortDateString());
                    if (c.dfechaact == fechaBase)
                        fechaBase = null;

                    if (eliminarDatosPeriodica)
                    {
                        c.icodcli_per = null;
                        c.dfechaact_per = null;
                        c.linea_per = null;
                    }

                    servicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, c, fechaBase);
                }
            }
        }

        public static void actualizarEvento(string instancia, int numEmpresa, Modelo.Entidades.events evento, DateTime startTime, DateTime endTime, DateTime createdOn,
            int subusu, bool realizada, string notas, string descripcion, string ubicacion, int indiceAlarma, decimal? backcolor, bool eliminarDatosPeriodica,
            DateTime? fechaGoogle)
        {
            // Keeps the event's current private flag (_private == 1) instead of taking one from
            // the caller.
            actualizarEvento(instancia, numEmpresa, evento, startTime, endTime, createdOn, subusu, realizada, evento._private == 1, notas, descripcion, ubicacion, indiceAlarma,
                backcolor, eliminarDatosPeriodica, fechaGoogle);
        }

        /// <summary>
        /// Actualiza un evento de la tabla events. Se actualiza dependiendo de los datos básicos (código, institución y fecha de entrada)
        /// ó si se actualiza un aviso. Si el evento no existe lo crea
        /// 
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="codEmpresa">La base de datos desde la que se llama</param>
        /// <param name="codigo">El código del expediente o de la actuación del cliente</param>
        /// <param name="anho">El año del expediente</param>
        /// <param name="dfechaact">La fecha de entrada del expediente o de la actuación del cliente</param>
        /// <param name="linea">La línea del expediente o de la actuación del cliente</param>
        /// <param name="origen">El origen de la actuación (cliente = 5 y expediente = 1)</param>
        /// <param name="descripcion">La descripción de la actuación que ha generado esta alarma</param>
        /// <param name="fechaInicio">La fecha de inicio del evento</param>
        /// <param name="fechaFin">La fecha de fin del evento</param>
        /// <param name="fechaCreacion">La fecha de la creación del evento</param>
        /// <param name="fechaAviso">La fecha en que saldrá el evento</param>
        /// <param name="tipo">Tipo de actuación del evento</param>
        /// <param name="codUsuario">Código de usuario al que pertenece la actuación</param>
        /// <param name="realizada">1 si la actuación está realizada y 0 si no</param>
        /// <param name="indiceAlarma">El tooltip del evento</param>
        /// <param name="notas">Las notas de la actuación</param>
        /// <param name="nuevaLinea">La línea a actualizar cuando se actualiza un aviso. Si no se actualiza un aviso son iguales</param>
        /// <param name="backcolor">Color con el que saldrá la actuación</param>
        /// <param name="inumexp_per">Código del expediente de la actuación original de la actuación periódica</param>
        /// <param name="iyear_per">Año del expediente de la actuación original de la actuación periódica</param>
        /// <param name="dfechaact_per">Fecha de entrada del expediente o actuación del cliente de la actuación original de la actuación periódica</param>
        /// <param name="linea_per">Línea del expediente o actuación del cliente de la actuación original de la actuación periódica</param>
        public void actualizarEventos(String instancia, int numEmpresa, int codigo, int? anho, DateTime dfechaact, int linea, int origen, String descripcion,
            DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, DateTime? fechaAviso, String tipo, int codUsuario, int realizada,
            int indiceAlarma, String notas, int nuevaLinea, decimal? backcolor, int? inumexp_per, int? iyear_per, DateTime? dfechaact_per, int? linea_per, int? idEstadoActuacion = null)
        {
            try
            {
                // An activity with no agenda event yet gets one created. Its entry date is taken
                // from fechaInicio and its line from nuevaLinea.
                if (!AgendaDao.existe(instancia, numEmpresa, codigo, anho, dfechaact, linea, tipo))
                {
                    // En el caso de que la cita no exista en la tabla events (por ejemplo la actuación se ha creado cuando en la configuración se
                    // ha desmarcado la opción de enviar a la agenda los trabajos)
                    crearEventos(instancia, numEmpresa, codigo, anho, Convert.ToDateTime(fechaInicio.ToShortDateString()), nuevaLinea, origen, descripcion, fechaInicio,
                        fechaFin, fechaCreacion, fechaAviso, tipo, codUsuario, realizada, indiceAlarma, notas, backcolor, inumexp_per, iyear_per, dfechaact_per, linea_per, idEstadoActuacion);
                }
                else
                {
                    events evento = AgendaDao.obtenerEvento(instancia, numEmpresa, codigo, anho, dfechaact, linea, tipo, true);

                    evento.inumexp = codigo;
                    evento.iyear = anho;
                    // For an aviso, dfechaact holds fechaAviso. Callers pass the parent activity's
                    // date there, so the aviso stays keyed to its parent.
                    evento.dfechaact = tipo != "A" ? Convert.ToDateTime(fechaInicio.ToShortDateString()) : fechaAviso;
                    evento.lineaact = nuevaLinea;
                    evento.subject = descripcion;
                    evento.startdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                    evento.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
                    evento.starttime = fechaInicio.ToString("HH:mm:ss");
                    evento.endtime = fechaFin.ToString("HH:mm:ss");
                    evento.startdatetime = fechaInicio;
                    evento.enddatetime = fechaFin;
                    evento.duedate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                    evento.createdon = fechaCreacion;
                    // Unlike obtenerTipoActu, any unlisted type, including "P", is named "Aviso"
                    // here and gets icon 1.
                    evento.eventtypename = tipo == "AC" ? "Actuación" : tipo == "V" ? "Vencimiento" : tipo == "S" ? "Señalamiento" : "Aviso";
                    evento.tipo = tipo;
                    evento.iconindex = tipo == "AC" ? 2 : tipo == "V" ? 3 : tipo == "S" ? 4 : 1;

                    if (tipo != "A")
                    {
                        // The aviso follows the parent: it is created or updated when fechaAviso
                        // is set, and deleted when it is cleared.
                        if (fechaAviso != null)
                        {
                            if (!AgendaDao.existe(instancia, numEmpresa, codigo, anho, dfechaact, linea, "A"))
                            {
                                crearEventos(instancia, numEmpresa, codigo, anho, Convert.ToDateTime(fechaInicio.ToShortDateString()), nuevaLinea, origen, descripcion, (DateTime)fechaAviso,
                                    ((DateTime)fechaAviso).AddMinutes(15), fechaCreacion, null, "A", codUsuario, realizada, indiceAlarma, notas, null, null, null, null, null, idEstadoActuacion);
                            }
                            else
                            {
                                // In the recursive call tipo is "A", so fechaAviso only feeds the
                                // aviso's dfechaact. The 15-minute aviso starts at the original
                                // fechaAviso.
                                actualizarEventos(instancia, numEmpresa, codigo, anho, dfechaact, linea, origen, descripcion, (DateTime)fechaAviso, ((DateTime)fechaAviso).AddMinutes(15),
                                    fechaCreacion, new DateTime?(Convert.ToDateTime(fechaInicio.ToShortDateString())), "A", codUsuario, realizada, indiceAlarma, notas, nuevaLinea, null, null, null,
                                    null, null, idEstadoActuacion);
                            }
                        }
                        else
                        {
                            if (AgendaDao.existe(instancia, numEmpresa, codigo, anho, dfechaact, linea, "A")) // Si el aviso no existe no se intenta borrar
                                borrarEventos(instancia, numEmpresa, codigo, anho, dfechaact, linea, "A");
                        }
                    }

                    // A null backcolor is written as null here. It does not fall back to
                    // colorVacio.
                    evento.backcolor = backcolor;
                    evento.eventrealizado = Convert.ToInt16(realizada);

                    // Si la actuación se cierra, hay que contabilizar el tiempo en sala de espera o en consulta
                    if (realizada == 1 && evento.iestado != null && evento.horasalida == null && evento.horaentrada != null && ((DateTime)evento.horaentrada).Date == DateTime.Now.Date)
                    {
                        evento.horasalida = DateTime.Now;
                        switch ((int)evento.iestado)
                        {
                            case 1: // Sala de espera
                                evento.tiemposalaespera = (evento.tiemposalaespera ?? 0) + Convert.ToInt32((DateTime.Now - (DateTime)evento.horaentrada).TotalSeconds);
                                break;
                            case 2: // En consulta
                                evento.tiempoconsulta = (evento.tiempoconsulta ?? 0) + Convert.ToInt32((DateTime.Now - (DateTime)evento.horaentrada).TotalSeconds);
                                break;
                        }
                    }

                    // With indiceAlarma -1, restarFecha returns fechaInicio unchanged and reminder
                    // is set to 0.
                    evento.reminderdate = restarFecha(fechaInicio, indiceAlarma);
                    evento.remindertime = restarFecha(fechaInicio, indiceAlarma).ToString("HH:mm:ss");
                    evento.reminder = Convert.ToInt16(indiceAlarma == -1 ? 0 : 1);
                    evento.alarmleadindex = indiceAlarma;
                    evento.showtimeas = origen == 1 ? "Expediente" : "Cliente";
                    evento.origen = origen;
                    evento.subusu = codUsuario;
                    evento.notes = notas;
                    evento.inumexp_per = inumexp_per;
                    evento.iyear_per = iyear_per;
                    evento.dfechaact_per = dfechaact_per;
                    evento.linea_per = linea_per;

                    eventsit eventit = AgendaDao.obtenerEventoIt(instancia, numEmpresa, evento.eventid);
                    eventit.eventdate = Convert.ToDateTime(fechaInicio.ToShortDateString());
                    eventit.enddate = Convert.ToDateTime(fechaFin.ToShortDateString());
                    eventit.dfechaact = tipo != "A" ? Convert.ToDateTime(fechaInicio.ToShortDateString()) : fechaAviso;
                    eventit.lineaact = nuevaLinea;
                    eventit.inumexp = codigo;
                    eventit.iyear = anho;
                    eventit.subusu = codUsuario;
                    eventit.tipo = tipo;
                    eventit.origen = origen;
                    eventit.inumexp_per = inumexp_per;
                    eventit.iyear_per = iyear_per;
                    eventit.dfechaact_per = dfechaact_per;
                    eventit.linea_per = linea_per;

                    DateTime? fechaBase = null;
                    // The days are compared as short-date strings, so only a day change counts,
                    // not a time change.
                    if (fechaInicio.ToShortDateString() != dfechaact.ToShortDateString())
                    {
                        // Si han cambiado la fecha de entrada hay que cambiar el campo 'dfechaact' en las tablas segexp y segcli
                        fechaBase = Convert.ToDateTime(fechaInicio.ToShortDateString());
                    }
                    evento.idEstadoActuacion = idEstadoActuacion ?? 0;

                    AgendaDao.actualizar(instancia, numEmpresa, evento, eventit);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        #endregion

        #region obtenerEventos

        public System.Data.DataTable obtenerEventosModificadosUsuario(string instancia, int numEmpresa, DateTime fechaModificacion, string usuario)
        {
            try
            {
                return AgendaDao.obtenerEventosModificadosUsuario(instancia, numEmpresa, fechaModificacion, usuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los eventos/tareas de un período acotado.
        /// Este período está guardado en configValores
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se lama</param>
        /// <param name="numEmpresa">La base de datos desde la que se lama</param>
        /// <param name="fechaInicio">La fecha de inicio</param>
        /// <param name="fechaFin">La fecha donde finaliza</param>
        /// <param name="usuario">El usuario del que se quieren obtener los eventos</param>
        /// <param name="tiposActuacion"></param>
        /// <returns>Retorna una tabla con los eventos/tareas del período acotado</returns>
        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario, List<String> tiposActuacion)
        {
            return obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario, tiposActuacion, (List<int>)null, false);
        }

        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario, List<String> tiposActuacion,
            List<int> filtroCentros, Boolean obtenerTodosLosCampos)
        {
            return obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario, tiposActuacion, obtenerTodosLosCampos, false, filtroCentros);
        }

        /// <summary>
        /// Obtiene todos los eventos/tareas de un período acotado.
        /// Este período está guardado en configValores
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se lama</param>
        /// <param name="numEmpresa">La base de datos desde la que se lama</param>
        /// <param name="fechaInicio">La fecha de inicio</param>
        /// <param name="fechaFin">La fecha donde finaliza</param>
        /// <param name="usuario">El usuario del que se quieren obtener los eventos</param>
        /// <param name="tiposActuacion"></param>
        /// <param name="todosLosDatos"></param>
        /// <returns>Retorna una tabla con los eventos/tareas del período acotado</returns>
        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario, List<String> tiposActuacion,
            bool todosLosDatos, bool salaEspera)
        {
            return obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario, tiposActuacion, todosLosDatos, salaEspera, null);
        }

        /// <summary>
        /// Obtiene todos los eventos/tareas de un período acotado.
        /// Este período está guardado en configValores
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se lama</param>
        /// <param name="numEmpresa">La base de datos desde la que se lama</param>
        /// <param name="fechaInicio">La fecha de inicio</param>
        /// <param name="fechaFin">La fecha donde finaliza</param>
        /// <param name="usuario">El usuario del que se quieren obtener los eventos</param>
        /// <param name="tiposActuacion"></param>
        /// <param name="todosLosDatos"></param>
        /// <returns>Retorna una tabla con los eventos/tareas del período acotado</returns>
        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario, List<String> tiposActuacion,
            bool todosLosDatos, bool salaEspera, List<int> filtroCentros, Boolean AñadirJoinSeg = false)
        {
            try
            {
                return AgendaDao.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario, tiposActuacion, todosLosDatos, salaEspera, filtroCentros, AñadirJoinSeg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Devuelve una tabla con todos los eventos a partir de fechaInicio
        /// </summary>
        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, string usuario, Boolean todosLosDatos)
        {
            return obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, usuario, todosLosDatos, null);
        }

        /// <summary>
        /// Devuelve una tabla con todos los eventos a partir de fechaInicio
        /// </summary>
        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, String usuario, Boolean todosLosDatos,
            List<int> filtroCentros, Boolean AñadirJoinSeg = false)
        {
            try
            {
                return AgendaDao.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, null, usuario, null, todosLosDatos, false, filtroCentros, AñadirJoinSeg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los eventos del usuario que se ha pasado por parámetro
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="numEmpresa">La base de datos desde la que se llama</param>
        /// <param name="fechaInicio">La fecha de inicio</param>
        /// <param name="fechafin">La fecha de fin</param>
        /// <param name="usuario">El usuario del que se quieren obtener los eventos</param>
        /// <returns>>Retorna una tabla con los eventos/tareas del período acotado/returns>
        public DataTable obtenerEventosUsuarioServicio(string instancia, int numEmpresa, DateTime fechaInicio, DateTime? fechaFin, string usuario, DateTime modif)
        {
            try
            {
                return AgendaDao.obtenerEventosUsuarioServicio(instancia, numEmpresa, fechaInicio, fechaFin, usuario, modif);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los eventos del usuario que se ha pasado por parámetro
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="numEmpresa">La base de datos desde la que se llama</param>
        /// <param name="fechaInicio">La fecha de inicio</param>
        /// <param name="fechafin">La fecha de fin</param>
        /// <param name="usuario">El usuario del que se quieren obtener los eventos</param>
        /// <returns>>Retorna una tabla con los eventos/tareas del período acotado/returns>
        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario)
        {
            try
            {
                return AgendaDao.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los eventos del usuario que se ha pasado por parámetro
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="numEmpresa">La base de datos desde la que se llama</param>
        /// <param name="fechaInicio">La fecha de inicio</param>
        /// <param name="usuario">El usuario del que se quieren obtener los eventos</param>
        /// <returns>>Retorna una tabla con los eventos/tareas del período acotado/returns>
        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, string usuario)
        {
            try
            {
                return AgendaDao.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, usuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario, List<String> tiposActuacion,
            Boolean todosLosDatos)
        {
            return obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario, tiposActuacion, todosLosDatos, null, false, Modelo.Servicios.ServicioComun.LoginResult.tipoRol.Operador, false, false, false);
        }

        public DataTable obtenerEventosUsuario(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, string usuario, List<String> tiposActuacion,
            Boolean todosLosDatos, List<int> filtroCentros, Boolean AñadirJoinSeg = false, LoginResult.tipoRol tipo = LoginResult.tipoRol.Operador, Boolean mostrarCursos = false, bool soloReservadas = false, bool soloDisponibles = false)
        {
            try
            {
                return AgendaDao.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario, tiposActuacion, todosLosDatos, false, filtroCentros, AñadirJoinSeg, tipo, mostrarCursos, soloReservadas, soloDisponibles);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable consultaInformeAgenda(string instancia, int numEmpresa, agendabusc busquedaAgenda)
        {
            return consultaInformeAgenda(instancia, numEmpresa, busquedaAgenda, null);
        }

        public DataTable consultaInformeAgenda(string instancia, int numEmpresa, agendabusc busquedaAgenda, List<int> filtroCentros)
        {
            try
            {
                return AgendaDao.consultaInformeAgenda(instancia, numEmpresa, busquedaAgenda, filtroCentros);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todas las actuaciones atrasadas por usuario. Estos atrascos se guardan en un vector
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="numEmpresa">La base de datos desde la que se llama</param>
        /// <param name="usuario">El usuario que obtiene las actuaciones atrasadas</param>
        /// <returns>Retorna una tabla con las actuaciones atrasadas</returns>
        public DataTable obtenerActuacionesAtrasadas(string instancia, int numEmpresa, string usuario)
        {
            try
            {
                // usuario is a comma-separated list of user codes.
                string[] usuarios = usuario.Split(',');
                DataTable actuacionesAtrasadas = AgendaDao.obtenerActuacionesAtrasadas(instancia, numEmpresa, usuarios);

                foreach (DataRow act in actuacionesAtrasadas.Rows)
                {
                    // Rows from case files (origen 1) get an empty client column.
                    if (act.Field<int?>("origen") == 1)
                    {
                        act["cliente"] = "";
                    }
                }

                return actuacionesAtrasadas;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Obtiene todos los avisos atrasados selecionados por el usuario. Estos avisos atrasados se guardan en un vector
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="numEmpresa">La base de datos desde la que se llama</param>
        /// <param name="usuario">El usuario del que se quiere obtener los datos</param>
        /// <param name="añadirFormatoWeb">Añade formato HTML a los avisos atrasados</param>
        /// <returns>Retorna una tabla con los avisos atrasados</returns>
        public DataTable obtenerAvisosAtrasados(string instancia, int numEmpresa, string usuarios, DateTime fechaLocalUsuario, Boolean añadirFormatoWeb = false)
        {
            try
            {
                return AgendaDao.obtenerAvisosAtrasados(instancia, numEmpresa, usuarios, fechaLocalUsuario, añadirFormatoWeb);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion

        #region tareas

        /// <summary>
        /// Obtiene las tareas de un usuario sin las que se han realizado
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="numEmpresa">El código de empresa</param>
        /// <param name="usuario">El usuario que tiene las tareas</param>
        /// <returns>Retorn un vector con las tareas que no se han realizado</returns>
        public DataTable obtenerTareas(string instancia, int numEmpresa, String usuario)
        {
            try
            {
                return AgendaDao.obtenerTareas(instancia, numEmpresa, usuario);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public DataTable obtenerTareasServicio(string instancia, int numEmpresa, String usuario, DateTime fecha)
        {
            try
            {
                return AgendaDao.obtenerTareasServicio(instancia, numEmpresa, usuario, fecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public int crearTarea(string instancia, int numEmpresa, Modelo.Entidades.tareas tarea)
        {
            try
            {
                return AgendaDao.crearTarea(instancia, numEmpresa, tarea);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la tarea");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public int crearTareaServicio(string instancia, int numEmpresa, Modelo.Entidades.tareas tarea, int ident, String idDispo)
        {
            try
            {
                return AgendaDao.crearTareaServicio(instancia, numEmpresa, tarea, ident, idDispo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la tarea");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public string comprobarCitaNoCreada(string instancia, int numEmpresa, int ident, String idDispo)
        {
            try
            {
                return AgendaDao.comprobarNoCreadaCita(instancia, numEmpresa, ident, idDispo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la tarea");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public int comprobarTareaNoCreada(string instancia, int numEmpresa, int ident, String idDispo)
        {
            try
            {
                return AgendaDao.comprobarNoCreadaTarea(instancia, numEmpresa, ident, idDispo);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la tarea");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Actualiza una tarea de la tabla tareas
        /// </summary>
        /// <param name="instancia">: La base de datos desde la que se llama</param>
        /// <param name="numEmpresa"></param>
        /// <param name="tarea">La tarea que se quiere actualizar</param>
        public void actualizarTarea(string instancia, int numEmpresa, Modelo.Entidades.tareas tarea)
        {
            try
            {
                AgendaDao.actualizarTarea(instancia, numEmpresa, tarea);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la tarea");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Elimina una tarea de la tabla tareas
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="id">El id de la tarea</param>
        public void eliminarTarea(String instancia, int numEmpresa, int id)
        {
            try
            {
                AgendaDao.eliminarTarea(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la tarea");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }
        /// <summary>
        /// Busca una tarea de la tabla tareas en instancia por un id 
        /// </summary>
        /// <param name="instancia">La base de datos desde la que se llama</param>
        /// <param name="id">El id de la tarea</param>
        /// <returns>Retorna la tarea por un id</returns>
        public Modelo.Entidades.tareas buscarTarea(string instancia, int numEmpresa, int id)
        {
            try
            {
                return AgendaDao.buscarTarea(instancia, numEmpresa, id);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("No se ha encontrado la tarea");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion

        #region funcionesNoSeQueMierdas

        public List<DateTime> obtenerDiasOcupados(string instancia, int numEmpresa, String usuario, List<String> tiposActuacion, LoginResult.tipoRol tipo = LoginResult.tipoRol.Operador)
        {
            try
            {
                DataTable diasOcupados = AgendaDao.fechasOcupadas(instancia, numEmpresa, usuario, tiposActuacion, tipo);
                List<DateTime> resultado = new List<DateTime>();
                foreach (DataRow fecha in diasOcupados.Rows)
                {
                    // Each row contributes its start day. Duplicates are kept if the DAO returns
                    // them.
                    resultado.Add(Convert.ToDateTime(fecha["startdate"]));
                }

                return resultado;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Turns a free event into a client activity. The activity is created first with agenda = 0
        /// so it gets its line. The event is then repointed to it, and the activity is saved again
        /// with agenda = 1.
        /// </summary>
        public events asociarEventoACliente(String instancia, int numEmpresa, int icodcli, String eventid)
        {
            try
            {
                events evento = AgendaDao.obtenerEvento(instancia, numEmpresa, eventid, true);
                eventsit eventoit = AgendaDao.obtenerEventoIt(instancia, numEmpresa, eventid);

                segcli nuevaActuacion = new segcli();
                nuevaActuacion.dfechaact = evento.startdate;
                nuevaActuacion.dfechanotificacion = nuevaActuacion.dfechaact;
                nuevaActuacion.icodcli = icodcli;
                nuevaActuacion.sactuacion = evento.subject;
                nuevaActuacion.notas = evento.notes;
                nuevaActuacion.publicar = 0;
                nuevaActuacion.facturable = 0;
                nuevaActuacion.tipoactu = "Actuación";
                nuevaActuacion.acturealizada = evento.eventrealizado;
                // A done event sets the completion date to today, with the time dropped.
                if ((int?)nuevaActuacion.acturealizada == 1) nuevaActuacion.fecharealizacion = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                nuevaActuacion.horainiact = evento.startdatetime;
                nuevaActuacion.horafinact = evento.enddatetime;
                nuevaActuacion.tiempo = Fechas.calcularTiempo(evento.startdatetime, evento.enddatetime);
                nuevaActuacion.agenda = 0;
                nuevaActuacion.subusu = evento.subusu ?? 0;
                nuevaActuacion.alertas = 0;
                // The returned line is the key the event needs, so this must run before the event
                // fields below are set.
                nuevaActuacion.linea = Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, nuevaActuacion);

                evento.tipo = "AC";
                evento.origen = 5;
                evento.inumexp = icodcli;
                evento.iyear = null;
                evento.dfechaact = nuevaActuacion.dfechaact;
                evento.lineaact = nuevaActuacion.linea;
                evento.showtimeas = "Cliente";
                evento.eventtypename = "Actuación";

                eventoit.tipo = "AC";
                eventoit.origen = 5;
                eventoit.inumexp = icodcli;
                eventoit.iyear = null;
                eventoit.dfechaact = nuevaActuacion.dfechaact;
                eventoit.lineaact = nuevaActuacion.linea;

                AgendaDao.actualizar(instancia, numEmpresa, evento, eventoit);
                nuevaActuacion.agenda = 1;
                Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, nuevaActuacion, null);

                return evento;
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Evento no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // Any failure is logged and replaced by a generic message. Steps already saved are
                // not undone here.
                throw new Exception("Error asociando un evento a un cliente");
            }
        }

        /// <summary>
        /// Same sequence as asociarEventoACliente, but for a case file, with origen 1 and the year
        /// filled in.
        /// </summary>
        public void asociarEventoAExpediente(String instancia, int numEmpresa, int inumexp, int iyear, String eventid)
        {
            try
            {
                events evento = AgendaDao.obtenerEvento(instancia, numEmpresa, eventid, true);
                eventsit eventoit = AgendaDao.obtenerEventoIt(instancia, numEmpresa, eventid);

                segexp nuevaActuacion = new segexp();
                nuevaActuacion.dfechaact = evento.startdate;
                nuevaActuacion.dfechanotificacion = nuevaActuacion.dfechaact;
                nuevaActuacion.inumexp = inumexp;
                nuevaActuacion.iyear = iyear;
                nuevaActuacion.sactuacion = evento.subject;
                nuevaActuacion.notas = evento.notes;
                nuevaActuacion.publicar = 0;
                nuevaActuacion.facturable = 0;
                nuevaActuacion.tipoactu = "Actuación";
                nuevaActuacion.acturealizada = evento.eventrealizado;
                if ((int?)nuevaActuacion.acturealizada == 1) nuevaActuacion.fecharealizacion = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                nuevaActuacion.horainiact = evento.startdatetime;
                nuevaActuacion.horafinact = evento.enddatetime;
                nuevaActuacion.tiempo = Fechas.calcularTiempo(evento.startdatetime, evento.enddatetime);
                nuevaActuacion.agenda = 0;
                nuevaActuacion.subusu = evento.subusu ?? 0;
                nuevaActuacion.alertas = 0;
                nuevaActuacion.linea = Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, nuevaActuacion);

                evento.tipo = "AC";
                evento.origen = 1;
                evento.inumexp = inumexp;
                evento.iyear = iyear;
                evento.dfechaact = nuevaActuacion.dfechaact;
                evento.lineaact = nuevaActuacion.linea;
                evento.showtimeas = "Expediente";
                evento.eventtypename = "Actuación";

                eventoit.tipo = "AC";
                eventoit.origen = 1;
                eventoit.inumexp = inumexp;
                eventoit.iyear = iyear;
                eventoit.dfechaact = nuevaActuacion.dfechaact;
                eventoit.lineaact = nuevaActuacion.linea;

                AgendaDao.actualizar(instancia, numEmpresa, evento, eventoit);
                nuevaActuacion.agenda = 1;
                Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, nuevaActuacion, null);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Evento no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error asociando un evento a un expediente");
            }
        }

        public void descartarAviso(String instancia, int numEmpresa, string eventid)
        {
            try
            {
                // Uses obtenerEvento, so a missing event arrives as a plain Exception. It is then
                // caught by the general handler below.
                events evento = obtenerEvento(instancia, numEmpresa, eventid);
                AgendaDao.descartarAviso(instancia, numEmpresa, eventid);
                
                // The linked activity's aviso is dismissed only when every key of that origin is
                // present.
                if (evento.origen == 1 && evento.inumexp != null && evento.iyear != null && evento.dfechaact != null && evento.lineaact != null)
                {
                    HistorialExpedientesDao.descartarAviso(instancia, numEmpresa, (int)evento.inumexp, (int)evento.iyear, (DateTime)evento.dfechaact, (int)evento.lineaact);
                }
                else if (evento.origen == 5 && evento.inumexp != null && evento.dfechaact != null && evento.lineaact != null)
                {
                    HistorialClientesDao.descartarAviso(instancia, numEmpresa, (int)evento.inumexp, (DateTime)evento.dfechaact, (int)evento.lineaact);
                }
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Evento no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al descartar un aviso");
            }
        }

        public void posponerAviso(String instancia, int numEmpresa, string eventid, DateTime fechaBase, int minutos)
        {
            try
            {
                // Example: fechaBase 10:00 with minutos 15 gives 10:15. A negative minutos moves
                // the aviso earlier.
                DateTime fechaNueva = fechaBase.AddMinutes(minutos);
                AgendaDao.cambiarFechaAviso(instancia, numEmpresa, eventid, fechaNueva);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Evento no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al posponer un aviso");
            }
        }

        public void cambiarBackColor(string instancia, int numEmpresa, string eventid, decimal backcolor)
        {
            try
            {
                AgendaDao.cambiarBackColor(instancia, numEmpresa, eventid, backcolor);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Evento no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al posponer un aviso");
            }
        }

        public void invertirEstadoRealizacionEvento(string instancia, int numEmpresa, string eventid)
        {
            try
            {
                AgendaDao.cambiarEstadoRealizacionEvento(instancia, numEmpresa, eventid);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Evento no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al cambiar el estado de realización de un evento");
            }
        }

        public List<DateTime> obtenerHuecosCitaOnline(String instancia, int numEmpresa, String usuario, DateTime desde, DateTime hasta)
        {
            try
            {
                return AgendaDao.obtenerHuecosCitaOnline(instancia, numEmpresa, usuario, desde, hasta);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Evento no encontrado");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los huecos libres para las reservas de cita online");
            }
        }

        public List<DateTime> ObtenerHuecosCitaOnline(String instancia, int numEmpresa, String servicio, int subusu, DateTime desde, DateTime hasta,
            int? codCliente = null, ConfigCitaOnline.OrigenCita origen = ConfigCitaOnline.OrigenCita.Actuacion)
        {
            try
            {
                // With no client given, the one from the online-booking configuration is used. If
                // that is missing too, -1 is passed.
                if (codCliente == null) codCliente = new ConfigCitaOnline(instancia, false).Cliente?.icodcli ?? -1;
                return AgendaDao.ObtenerHuecosCitaOnline(instancia, numEmpresa, codCliente.Value, subusu, servicio, desde, hasta, origen);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Cita no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los huecos libres para las reservas de cita online");
            }
        }

        public Dictionary<string,List<int>> ObtenerServiciosCitaOnline(String instancia, int numEmpresa, int? codCliente = null, ConfigCitaOnline.OrigenCita origen = ConfigCitaOnline.OrigenCita.Actuacion)
        {
            try
            {
                if (codCliente == null) codCliente = new ConfigCitaOnline(instancia, false).Cliente?.icodcli ?? -1;
                return AgendaDao.ObtenerServiciosCitaOnline(instancia, numEmpresa, codCliente.Value, origen);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los servicios disponibles para cita online");
            }
        }

        public segcli obtenerActuacionHuecoCitaOnline(String instancia, int numEmpresa, int usuario, DateTime fecha)
        {
            try
            {
                return AgendaDao.obtenerActuacionHuecoCitaOnline(instancia, numEmpresa, usuario, fecha);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener la actuación de un hueco libre para las reservas de cita online");
            }
        }

        /// <summary>
        /// Determina si un evento es periodico
        /// </summary>
        /// <param name="evento"></param>
        /// <returns></returns>
        public bool esEventoPeriodico(events evento)
        {
            // A null linea_per makes `>= 0` false, so all four series keys must be present.
            return (evento.inumexp_per != null && evento.iyear_per != null && evento.dfechaact_per != null && evento.linea_per >= 0);
        }

        /// <summary>
        /// Actualiza todos los datos (excepto eventid, subject, notes y alarma) de una serie periodica de una actuación (Sin periodicidad XML)
        /// al evento base que se le pasa como parámetro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="eventoBase"></param>
        public void actualizarSeriePeriodica(string instancia, int numEmpresa, events eventoBase)
        {
            // Copies eventoBase onto every occurrence of its series. Each occurrence keeps its own
            // day but takes the base's time of day. Example: base 09:15-10:00, occurrence on 2
            // March, written as 2 March 09:15-10:00.
            try
            {
                if (eventoBase.inumexp_per != null && eventoBase.iyear_per != null && eventoBase.dfechaact_per != null && eventoBase.linea_per != null)
                {
                    string eventid = eventoBase.eventid;
                    DateTime startDate = eventoBase.startdate;
                    DateTime endDate = eventoBase.enddate;
                    DateTime startDateTime = eventoBase.startdatetime;
                    DateTime endDateTime = eventoBase.enddatetime;

                    List<events> eventosPeriodicos = AgendaDao.obtenerEventosPeriodicos(instancia, numEmpresa, (int)eventoBase.inumexp_per, (int)eventoBase.iyear_per,
                        (DateTime)eventoBase.dfechaact_per, (int)eventoBase.linea_per);
                    eventsit eventoBaseIt = AgendaDao.obtenerEventoIt(instancia, numEmpresa, eventoBase.eventid);

                    foreach (events evento in eventosPeriodicos)
                    {
                        // eventoBase and its eventsit are reused as the write buffer for each
                        // occurrence. That is why the identity and dates are saved above and
                        // restored after the loop.
                        eventoBase.eventid = evento.eventid;
                        eventoBaseIt.eventid = evento.eventid;
                        eventoBase.startdate = evento.startdate;
                        eventoBase.enddate = evento.enddate;
                        eventoBaseIt.eventdate = evento.startdate;
                        eventoBaseIt.enddate = evento.enddate;
                        eventoBase.startdatetime = new DateTime(evento.startdate.Year, evento.startdate.Month, evento.startdate.Day, eventoBase.startdatetime.Hour, eventoBase.startdatetime.Minute,
                            eventoBase.startdatetime.Second);
                        eventoBase.enddatetime = new DateTime(evento.enddate.Year, evento.enddate.Month, evento.enddate.Day, eventoBase.enddatetime.Hour, eventoBase.enddatetime.Minute,
                            eventoBase.enddatetime.Second);

                        // The loop also includes eventoBase's own occurrence if the DAO returns
                        // it.
                        AgendaDao.actualizar(instancia, numEmpresa, eventoBase, eventoBaseIt);
                    }

                    // Restores the caller's object. An exception inside the loop skips this step
                    // and leaves eventoBase holding the last occurrence's values.
                    eventoBase.eventid = eventid;
                    eventoBase.startdate = startDate;
                    eventoBase.enddate = endDate;
                    eventoBase.startdatetime = startDateTime;
                    eventoBase.enddatetime = endDateTime;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar una serie periódica en events");
            }
        }

        /// <summary>
        /// Elimina del calendario todas las actuaciones que forman la serie periodica de la actuación pasada (Sin periodicidad XML)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="evento"></param>
        public void eliminarSeriePeriodica(string instancia, int numEmpresa, events evento)
        {
            try
            {
                if (evento.inumexp_per != null && evento.iyear_per != null && evento.dfechaact_per != null && evento.linea_per != null)
                {
                    List<events> eventosPeriodicos = AgendaDao.obtenerEventosPeriodicos(instancia, numEmpresa, (int)evento.inumexp_per, (int)evento.iyear_per,
                        (DateTime)evento.dfechaact_per, (int)evento.linea_per);

                    // Each deletion goes through borrarEventos, so every occurrence also clears
                    // its activity's agenda flag and its notifications.
                    foreach (events ev in eventosPeriodicos)
                    {
                        borrarEventos(instancia, numEmpresa, ev.eventid);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar una serie periódica en events");
            }
        }

        /// <summary>
        /// Cambia el estado del cliente a espera y actualiza la hora de entrada.
        /// </summary>
        /// <param name="instancia">Base de datos.</param>
        /// <param name="eventid">ID del evento del cliente.</param>
        /// <returns>Estado de la actualización.</returns>
        public string moverEventoASalaEspera(string instancia, int numEmpresa, string eventid)
        {
            events evento = obtenerEvento(instancia, numEmpresa, eventid);

            // Returns a message instead of throwing when the move is refused. null means the move
            // succeeded.
            if (evento.iestado == 1)
                return "No se puede mover a sala de espera si ya está en sala de espera.";
            else if (estaRealizado(evento))
                return "No se puede mover a sala de espera si está realizada.";

            // Leaving the consulting room (iestado 2) adds the seconds spent there, but only if
            // the entry was today.
            if (evento.iestado == 2 && evento.horaentrada != null && ((DateTime)evento.horaentrada).Date == DateTime.Now.Date)
                evento.tiempoconsulta = (evento.tiempoconsulta ?? 0) + Convert.ToInt32((DateTime.Now - (DateTime)evento.horaentrada).TotalSeconds);

            evento.iestado = 1;
            evento.horaentrada = DateTime.Now;
            // Only the events row is updated. eventsit is passed as null.
            AgendaDao.actualizar(instancia, numEmpresa, evento, (eventsit)null);

            return null;
        }

        /// <summary>
        /// Cambia el estado del cliente a consulta y actualiza la hora de entrada.
        /// </summary>
        /// <param name="instancia">Base de datos.</param>
        /// <param name="eventid">ID del evento del cliente.</param>
        /// <returns>Estado de la actualización.</returns>
        public string moverEventoAConsulta(string instancia, int numEmpresa, string eventid)
        {
            events evento = obtenerEvento(instancia, numEmpresa, eventid);

            if (evento.iestado == 2)
                return "No se puede mover a consulta si ya está en consulta.";
            else if (estaRealizado(evento))
                return "No se puede mover a consulta si está realizada.";

            // Mirror of moverEventoASalaEspera: waiting-room seconds are added when moving into
            // the consulting room.
            if (evento.iestado == 1 && evento.horaentrada != null && ((DateTime)evento.horaentrada).Date == DateTime.Now.Date)
                evento.tiemposalaespera = (evento.tiemposalaespera ?? 0) + Convert.ToInt32((DateTime.Now - (DateTime)evento.horaentrada).TotalSeconds);

            evento.iestado = 2;
            evento.horaentrada = DateTime.Now;
            AgendaDao.actualizar(instancia, numEmpresa, evento, (eventsit)null);

            return null;
        }

        public static bool estaRealizado(Modelo.Entidades.events evento)
        {
            return evento != null && estaRealizado((object)evento.eventrealizado);
        }

        public static bool estaRealizado(object eventoRealizado)
        {
            // Convert.ToBoolean returns false for null and true for any nonzero number.
            return Convert.ToBoolean(eventoRealizado);
        }

        /// <summary>
        /// colorVacio and colorBlanco compare as equal. Example: (16777215, 536870912) returns
        /// true. Two nulls also compare equal.
        /// </summary>
        public static bool esColorEquivalente(decimal? color1, decimal? color2)
        {
            if (color1 == colorVacio) color1 = colorBlanco;
            if (color2 == colorVacio) color2 = colorBlanco;

            return color1 == color2;
        }

        public void actualizarUsuarioEventosActuacion(string instancia,
           int numEmpresa, int inumexp, int? iyear, int linea, DateTime dfechaact, int codsubusu)
        {
            try
            {
                AgendaDao.ActualizarUsuarioEventosActu(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, codsubusu);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el usuario del evento en la agenda");
            }
        }

        /// <summary>
        /// Creates a client activity for a calendar item. The client is the one tied to the user's
        /// worker record. Returns -1 without writing anything when the user has none.
        /// </summary>
        public int crearActuacionOffice(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, int codUsuario, Boolean realizada,
           String notas, String asunto, int? indiceAlarma, Boolean privada, decimal? backcolor, DateTime? LastModifiedOffice, string officeID, string officeLoc)
        {
            segcli nuevaActuacion = new segcli();
            int? codcli = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, codUsuario);

            if (codcli == null) return -1;

            nuevaActuacion.icodcli = (int)codcli;
            nuevaActuacion.subusu = codUsuario;
            nuevaActuacion.sactuacion = asunto;
            nuevaActuacion.notas = notas;
            nuevaActuacion.backcolor = Convert.ToInt32(backcolor ?? colorVacio);
            nuevaActuacion.realizada = Convert.ToInt16(realizada);
            nuevaActuacion.dfechanotificacion = fechaCreacion.Date;
            nuevaActuacion.dfechaact = fechaInicio.Date;
            // Only the time of day is kept. The day goes into dfechaact.
            nuevaActuacion.horainiact = Convert.ToDateTime(Fechas.obtenerHoraEnDateTime(fechaInicio));
            nuevaActuacion.horafinact = Convert.ToDateTime(Fechas.obtenerHoraEnDateTime(fechaFin));
            nuevaActuacion.agenda = 1;
            nuevaActuacion.officeDate = LastModifiedOffice;
            nuevaActuacion.officeID = officeID;
            nuevaActuacion.officeLoc = officeLoc;
            nuevaActuacion.created_on = fechaCreacion;
            nuevaActuacion.AsignarIndiceAlarma((indiceAlarma));
            return Factorias.Servicios.ServicioHistorial.crearActuacion(instancia, numEmpresa, nuevaActuacion);
        }
        /// <summary>
        /// Google counterpart of crearActuacionOffice. It also returns -1 when the user has no
        /// linked client.
        /// </summary>
        public int crearActuacionGoogle(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, DateTime fechaCreacion, int codUsuario, Boolean realizada,
    String notas, String asunto, String ubicacion, int indiceAlarma, Boolean privada, decimal? backcolor, GoogleCalendarEventInfo info)
        {
            segcli nuevaActuacion = new segcli();
            int? codcli = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, codUsuario);

            if (codcli == null) return -1;

            nuevaActuacion.icodcli = (int)codcli;
            nuevaActuacion.subusu = codUsuario;
            nuevaActuacion.sactuacion = asunto;
            nuevaActuacion.notas = notas;
            nuevaActuacion.backcolor = Convert.ToInt32(backcolor ?? colorVacio);
            nuevaActuacion.realizada = Convert.ToInt16(realizada);
            nuevaActuacion.dfechanotificacion = Convert.ToDateTime(fechaCreacion.ToShortDateString());
            nuevaActuacion.dfechaact = Convert.ToDateTime(fechaInicio.ToShortDateString());
            // Unlike the Office version, the full start and end DateTimes are stored here, not
            // just the time of day.
            nuevaActuacion.horainiact = fechaInicio;
            nuevaActuacion.horafinact = fechaFin;
            nuevaActuacion.agenda = 1;
            // modified_on and googleDate both take Google's update stamp, so the sync does not
            // treat the new activity as changed.
            nuevaActuacion.modified_on = nuevaActuacion.googleDate = info.updated;
            nuevaActuacion.googleID = info.googleid;
            nuevaActuacion.googleLoc = ubicacion;
            nuevaActuacion.created_on = fechaCreacion;
            nuevaActuacion.AsignarIndiceAlarma((indiceAlarma));
            return Factorias.Servicios.ServicioHistorial.crearActuacion(instancia, numEmpresa, nuevaActuacion);
        }

        public DataTable ObtenerActuacionesSincronizadas(string instancia, int[] numsEmpresa, int[] codSubUsus, DateTime fechaInicio, DateTime? fechaFin = null,
            Boolean soloModificados = false)
        {
            try
            {
                return AgendaDao.ObtenerActuacionesSincronizadas(instancia, numsEmpresa, codSubUsus, fechaInicio, fechaFin, soloModificados);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al recuperar las actuaciones para sincronización");
            }
        }

        public IActuacion ObtenerActuacionGoogle(string instancia, int numEmpresa, int[] subusus, string googleID)
        {
            try
            {
                return AgendaDao.obtenerActuacionGoogleCalendar(instancia, numEmpresa, subusus, googleID);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al recuperar la actuacion asociada a Google Calendar");
            }
        }

        public IActuacion ObtenerActuacionOffice(string instancia, int numEmpresa, int[] subusus, string officeID)
        {
            try
            {
                return AgendaDao.obtenerActuacionOfficeCalendar(instancia, numEmpresa, subusus, officeID);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al recuperar la actuacion asociada a Office");
            }
        }

        public void ActualizarActuacionGoogle(string instancia, int numEmpresa, IActuacion actuacion, DateTime startTime, DateTime endTime, DateTime createdOn,
          int subusu, bool realizada, bool privada, string notas, string descripcion, string ubicacion, int indiceAlarma, decimal? backcolor, bool eliminarDatosPeriodica,
          DateTime? fechaGoogle)
        {
            try
            {
                AgendaDao.actualizarActuacionGoogle(instancia, numEmpresa, actuacion, startTime, endTime, createdOn, subusu, realizada, privada, notas, descripcion, ubicacion,
                    indiceAlarma, backcolor, eliminarDatosPeriodica, fechaGoogle);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al actualizar la actuación asociada a Google Calendar");
            }
        }

        public void ActualizarActuacionOffice(string instancia, int numEmpresa, IActuacion actuacion, DateTime startTime, DateTime endTime, DateTime createdOn,
      int subusu, bool realizada, bool privada, string notas, string descripcion, string ubicacion, int? indiceAlarma, decimal? backcolor, bool eliminarDatosPeriodica,
      DateTime? fechaOffice)
        {
            try
            {
                AgendaDao.actualizarActuacionOffice(instancia, numEmpresa, actuacion, startTime, endTime, createdOn, subusu, realizada, privada, notas, descripcion, ubicacion,
                    indiceAlarma, backcolor, eliminarDatosPeriodica, fechaOffice);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
                throw new Exception("Error al actualizar la actuación asociada a Office/Outlook");
            }
        }
        public void CambiarGoogleID(string instancia, int numEmpresa, int codusu, int id, string googleid, DateTime updated)
        {
            try
            {
                AgendaDao.CambiarGoogleID(instancia, numEmpresa, codusu, id, googleid, updated);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Actuación de Google Calendar no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al asignar un identificador de Google a la actuación");
            }
        }
        public void SetGoogleID(string instancia, int numEmpresa, int codusu, IActuacion actuacion, string googleid, DateTime updated)
        {
            try
            {
                // A null activity returns without calling the DAO.
                if (actuacion == null) return;
                AgendaDao.SetGoogleID(instancia, numEmpresa, codusu, actuacion, googleid, updated);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Actuación de Google Calendar no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al asignar un identificador de Google a la actuación");
            }
        }
        public void CambiarOfficeID(string instancia, int numEmpresa, int codusu, int id, string officeid, DateTime updated, string tabla2)
        {
            try
            {
                AgendaDao.CambiarOfficeID(instancia, numEmpresa, codusu, id, officeid, updated, tabla2);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Actuación de Outlook no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al asignar un identificador de Outlook a la actuación");
            }
        }
        public void CambiarOfficeID(string instancia, int numEmpresa, int codusu, int id, string officeid, DateTime updated)
        {
            try
            {
                AgendaDao.CambiarOfficeID(instancia, numEmpresa, codusu, id, officeid, updated);
            }
            catch (InstanceNotFoundException ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Actuación de Outlook no encontrada");
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al asignar un identificador de Outlook a la actuación");
            }
        }

        #endregion
    }
}
