using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Disponibilidad
{
    /// <summary>
    /// Per-user availability plan: weekday shift blocks plus a per-minute occupancy map for each
    /// day in the requested range.
    /// </summary>
    public class PlanUsuario
    {
        // Estos serán los horarios oficiales predefinidos de la oficina
        private DateTime horaIniOfic;
        private DateTime horaFinOfic;

        private string instancia;
        private int numEmpresa;
        private Entidades.config configuracion;
        private int usuario;
        private int? icodcliTrabajador;

        /// <summary>
        /// Código de operador específico del trabajador usuario
        /// Si este campo no es válido es porque el usuario no es trabajador ("Responsable" trabajador)
        /// </summary>
        private int? codOpe;

        private int intervaloMinutos;

        /// <summary>
        /// Esta estructura relaciona los DayOfWeek con un diccionario para saber las horas de turno de un día específico
        /// La estructura del diccionario interior es: diccionarioInterior[horaInicioMinutos] = duración en minutos
        /// </summary>
        private Dictionary<DayOfWeek, Dictionary<int, int>> bloquesTurno;

        /// <summary>
        /// La clave es la fecha del día y almacena los huecos libres de ese día
        /// </summary>
        private Dictionary<DateTime, List<bloqueAgenda>> huecosLibres;

        /// <summary>
        /// La clave es un entero que representa year*100000 + month*100 + day en un número entero y almacena un DateTime
        /// </summary>
        private Dictionary<int, DateTime> diasPlan;

        /// <summary>
        /// La clave es un entero que representa year*100000 + month*100 + day en un número entero
        /// El contenido del bool[1440] representa los minutos del día (máx 1440 minutos sin contar los segundos)
        /// </summary>
        private Dictionary<int, bool[]> minutosDia;

        public PlanUsuario(string instancia, int numEmpresa, Entidades.config configuracion, int usuario, int? icodcliTrabajador, int? codOpe)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.usuario = usuario;
            this.icodcliTrabajador = icodcliTrabajador;
            this.codOpe = codOpe;

            // Cargar la configuración de horario laboral por defecto desde la BBDD
            horaIniOfic = Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultIni(instancia, numEmpresa);
            horaFinOfic = Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultFin(instancia, numEmpresa);

            cargarDatosBasicos();
        }

        /// <summary>
        /// Carga los datos básicos: horarios en bloquesTurno y duración en intervaloMinutos
        /// </summary>
        private void cargarDatosBasicos()
        {
            bloquesTurno = new Dictionary<DayOfWeek, Dictionary<int, int>>();

            // Cargar los horarios de turno del trabajador, si los hay
            if (icodcliTrabajador.HasValue)
            {
                cargarHorariosTrabajador(icodcliTrabajador.Value);
            }

            if (codOpe.HasValue)
            {
                // Operator agenda settings replace the 8:00-20:00 default, but only when the
                // worker had no shift blocks of their own.
                Entidades.confagenda cfgUsuario = ServicioComun.obtenerConfiguracionAgenda(instancia, codOpe.Value, Configuracion.ObtenerConfiguracion.version.abogados);
                if (cfgUsuario != null)
                {
                    // Cargar la configuración horaria por defecto
                    if (bloquesTurno.Count == 0)
                    {
                        int horaInicioOficial = cfgUsuario.horainiofic.Hour * 60 + cfgUsuario.horainiofic.Minute;
                        int horaFinOficial = cfgUsuario.horafinofic.Hour * 60 + cfgUsuario.horafinofic.Minute;
                        // Abs makes an end time earlier than the start give a positive length,
                        // e.g. 18:00 to 9:00 gives 540 minutes starting at 18:00.
                        int diff = Math.Abs(horaFinOficial - horaInicioOficial);

                        // Situar el horario oficial en todos los días de la semana
                        foreach (DayOfWeek dow in Enum.GetValues(typeof(DayOfWeek)))
                        {
                            bloquesTurno.Add(dow, new Dictionary<int, int>());
                            bloquesTurno[dow].Add(horaInicioOficial, diff); // De la hora Ini a la hora Fin puesto en minutos
                        }
                    }

                    // Cargar el periodo mínimo de actuación
                    intervaloMinutos = cfgUsuario.tiempoactuacion.HasValue ? cfgUsuario.tiempoactuacion.Value / 60 : 15;
                    // El periodo mínimo no puede ser inferior a 5 minutos
                    intervaloMinutos = Math.Max(intervaloMinutos, 5);
                }
            }

            // Reached when no worker schedule and no operator config exist; this also forces the
            // interval to 30 even if the operator config set another one.
            if (bloquesTurno.Count == 0)
            {
                // Turno de 8:00 a 20:00 por defecto
                foreach (DayOfWeek dow in Enum.GetValues(typeof(DayOfWeek)))
                {
                    bloquesTurno.Add(dow, new Dictionary<int, int>());
                    // Minutes past midnight as key, length as value: 480 maps to 720.
                    bloquesTurno[dow].Add(8 * 60, (20-8)*60); // De las 8:00 a 20:00 que es 720 minutos
                }
                // Intervalo por defecto
                intervaloMinutos = 30;
            }

            // Si hay algún error en el cfg del usuario o de la oficina, cargamos valor por defecto
            if (intervaloMinutos < 3)
                intervaloMinutos = 15;

            // Inicializar los diccionarios, si no lo están
            huecosLibres = new Dictionary<DateTime, List<bloqueAgenda>>();
            diasPlan = new Dictionary<int, DateTime>();
            minutosDia = new Dictionary<int, bool[]>();
        }

        /// <summary>
        /// Este método carga en el plan del usuario los días y minutos con los huecos libres de agenda
        /// Si un minuto está disponible, entonces ese será el primer minuto de hueco libre
        /// </summary>
        public Dictionary<DateTime, List<bloqueAgenda>> recargarPlan(DateTime fechaDesde, DateTime fechaHasta, DateTime? horaDesde, DateTime? horaHasta, List<DayOfWeek> diasSeleccionados)
        {
            // Precargamos diccionarios internos
            huecosLibres.Clear();
            diasPlan.Clear();
            minutosDia.Clear();

            // Inicializar con valores seleccionados por el usuario o por defecto
            int numMinutoIni = 0;
            int numMinutoFin = 1440; // 1440 minutos = 24 horas

            DateTime aux = fechaDesde;

            // Cargar todos los días entre fechaDesde y fechaHasta para rellenarlos luego (filtrados por días seleccionados)
            while (aux <= fechaHasta)
            {
                // An empty weekday list means every day in the range is kept.
                if (diasSeleccionados.Count == 0 || diasSeleccionados.Contains(aux.DayOfWeek))
                {
                    int claveDia = getClaveDia(aux);
                    // Add throws if the key repeats; days are one apart, so the key only repeats
                    // if the range wraps onto the same calendar day, which it does not.
                    diasPlan.Add(claveDia, aux);
                    minutosDia.Add(claveDia, new bool[1440]); // 1440 minutos = 24 horas * 60 minutos
                }
                aux = aux.AddDays(1);
            }

            // Rellenamos minutosDia con los minutos que ya están ocupados en ese plan de los que ya hay registrados
            DataTable dtEventos = ServicioAgenda.obtenerEventosUsuario(instancia, numEmpresa, fechaDesde, fechaHasta, Convert.ToString(usuario), null, false, false, null, false);
            foreach (DataRow dr in dtEventos.Rows)
            {
                try
                {
                    // Events are matched by their start date only; an event that crosses midnight
                    // marks its minutes on the start day alone.
                    DateTime fechaAux = Convert.ToDateTime(dr["startdate"]);
                    int claveDia = getClaveDia(fechaAux);
                    // Solo agregar el evento si dentro de los días a procesar
                    if (diasPlan.ContainsKey(claveDia))
                    {
                        DateTime horaInicio = Convert.ToDateTime(dr["startdatetime"]);
                        DateTime horaFin = Convert.ToDateTime(dr["enddatetime"]);
                        int minutoInicio = horaInicio.Hour * 60 + horaInicio.Minute;
                        int minutoFin = horaFin.Date > horaInicio.Date ? 1440 : horaFin.Hour * 60 + horaFin.Minute;
                        // An event ending on a later day marks its start day up to midnight; one
                        // ending before it starts on the same day marks no minutes at all.
                        for (int i = minutoInicio; i < minutoFin; i++)
                            minutosDia[claveDia][i] = true;
                    }
                }
                catch (Exception ex)
                {
                    // A bad row is logged and skipped so one malformed event does not stop the
                    // search.
                    LogManager.RecordError($"Error en PlanUsuario al leer un evento: {ex}");
                }
            }

            // Establecer rango de hora seleccionado por el usuario, si hay
            if (horaDesde.HasValue)
                numMinutoIni = horaDesde.Value.Hour * 60 + horaDesde.Value.Minute;
            if (horaHasta.HasValue)
                numMinutoFin = horaHasta.Value.Hour * 60 + horaHasta.Value.Minute;

            // Rellenar la estructura huecosLibres mirando los días con sus bloques de turno y minutos
            foreach (int claveDia in diasPlan.Keys)
            {
                DateTime fecha = diasPlan[claveDia];

                // Si es festivo no se añaden huecos disponibles para este día
                if (esDiaFestivo(fecha))
                    continue;

                huecosLibres.Add(fecha, new List<bloqueAgenda>());

                // El turno del trabajador para este día se lee una vez para todas las comprobaciones de hueco
                Turno turno = !configuracion.bverhorariolab && icodcliTrabajador.HasValue ? ServicioTurnos.obtenerTurno(instancia, numEmpresa, fecha, icodcliTrabajador.Value) : null;

                // Inicializamos el turno leyendo los bloques de turno de este día desde el principio
                int minutoAux = primerMinutoTurno(fecha, turno);
                // Slots are stepped in fixed intervals from the first shift minute, e.g. shift at
                // 9:10 with 30 minutes gives 9:10, 9:40, 10:10; a free stretch not aligned to this
                // grid is not offered.
                while (minutoAux < minutosDia[claveDia].Length)
                {
                    // Si el minuto está libre, se mira que está en turno
                    if (intervaloEnTurno(fecha, minutoAux, minutoAux + intervaloMinutos, turno) // Todos los minutos hasta el fin del evento estarán en turno
                        && minutoAux >= numMinutoIni // Coincide con el rango mínimo seleccionado por el usuario
                        && (minutoAux + intervaloMinutos) <= numMinutoFin) // Coincide con el rango máximo seleccionado por el usuario
                    {
                        bool minutosDisponiblesTrasEste = true;
                        // Siguiente verificación: por cada minuto disponible, todos los minutos siguientes han de estar libres
                        for (int i = minutoAux; i < (minutoAux + intervaloMinutos); i++)
                        {
                            // En cuanto un minuto no esté libre, hará falta buscar el siguiente minuto de la búsqueda
                            if (minutosDia[claveDia][i])
                            {
                                minutosDisponiblesTrasEste = false;
                                break;
                            }
                        }
                        // Si llegamos hasta aquí y los minutosDisponiblesTrasEste es true, significa que sí es un hueco disponible para el plan
                        if (minutosDisponiblesTrasEste)
                        {
                            bloqueAgenda huecoEncontrado = new bloqueAgenda();
                            huecoEncontrado.fecha = diasPlan[claveDia];
                            // Only the time of day matters; the fixed 1900-01-01 date keeps slot
                            // times comparable regardless of the day.
                            huecoEncontrado.horaInicio = new DateTime(1900, 1, 1, minutoAux / 60, (minutoAux % 60), 0);

                            // Igualamos el número de minutos según la cfg del operador, al intervalo de agenda
                            huecoEncontrado.minutos = intervaloMinutos;

                            huecoEncontrado.usuario = usuario;
                            huecosLibres[fecha].Add(huecoEncontrado);
                        }
                    }

                    // Avanzamos en la búsqueda, sea encontrado o no un hueco libre para el plan
                    minutoAux += intervaloMinutos;
                }
            }

            return huecosLibres;
        }

        /// <summary>
        /// Devuelve la clave que representa un día en las estructuras de datos del plan
        /// </summary>
        private int getClaveDia(DateTime fecha)
        {
            // year*100000 leaves room for month*100+day (max 1231), so keys never collide;
            // 2024-03-05 gives 202400305.
            return (fecha.Year * 100000 + fecha.Month * 100 + fecha.Day);
        }

        /// <summary>
        /// Convierte un número de día en su DayOfWeek; los valores fuera de 1 a 6 se tratan como domingo
        /// </summary>
        private DayOfWeek getDayOfWeek(int dia)
        {
            // Values 1 to 6 map straight to Monday..Saturday; 0, 7 and anything else become
            // Sunday.
            if (dia > 0 && dia < 7)
                return (DayOfWeek)dia;

            return DayOfWeek.Sunday;
        }

        /// <summary>
        /// Indica si cierto minuto del día está dentro de un número determinado de horas
        /// </summary>
        private bool minutoEntreHoras(DateTime horaInicial, DateTime horaFinal, int minuto)
        {
            int minutoIni = horaInicial.Hour * 60 + horaInicial.Minute;
            int minutoFin = horaFinal.Hour * 60 + horaFinal.Minute;
            // Both ends are inclusive, so a minute equal to the end hour counts as in the range.
            return (minuto >= minutoIni && minuto <= minutoFin);
        }

        /// <summary>
        /// Este método devuelve el primer minuto que haya de turno; cfg es el turno del trabajador
        /// para ese día, ya leído
        /// </summary>
        private int primerMinutoTurno(DateTime fecha, Turno cfg)
        {
            int? ret = null;
            // When bverhorariolab is on, the earliest block start is used; otherwise the shift for
            // that date decides.
            if (configuracion.bverhorariolab)
            {
                // Si no hay bloques de turno para este día, se usará el horario de la oficina
                if (bloquesTurno.ContainsKey(fecha.DayOfWeek))
                {
                    foreach (int horaIniTurno in bloquesTurno[fecha.DayOfWeek].Keys)
                    {
                        if (ret == null)
                            ret = horaIniTurno;
                        else
                            ret = Math.Min(ret.Value, horaIniTurno); // El valor más bajo de todos los inicios de bloque hay que obtenerlo
                    }
                }
            }
            // En caso de no estar configurado el horario del trabajador, usaremos su turno
            else if (icodcliTrabajador.HasValue)
            {
                if (cfg != null)
                {
                    //si tiene turno tenemos que comprobar que el disponibilidad es true
                    if (cfg.disponibilidad != null && cfg.disponibilidad.Value == true)
                    {
                        if (cfg.horaIni != null)
                            ret = cfg.horaIni.Value.Hour * 60 + cfg.horaIni.Value.Minute;
                    }
                }
            }

            // Si no se ha encontrado un turno, entonces tomaremos el que diga la oficina
            if (ret == null)
                ret = (horaIniOfic.Hour * 60 + horaIniOfic.Minute);

            return ret.Value;
        }

        /// <summary>
        /// Indica si un minuto dado está en turno; cfg es el turno del trabajador para esa fecha (o null)
        /// </summary>
        private bool minutoEnTurno(DateTime fecha, int minuto, Turno cfg)
        {
            // Si la cfg dice que se aplique el horario laboral del trabajador
            if (configuracion.bverhorariolab)
            {
                // Si no hay bloques de turno para este día, se usará el horario de la oficina
                if (bloquesTurno.ContainsKey(fecha.DayOfWeek))
                {
                    foreach (int horaIniTurno in bloquesTurno[fecha.DayOfWeek].Keys)
                    {
                        if (minuto >= horaIniTurno
                            && minuto <= (horaIniTurno + bloquesTurno[fecha.DayOfWeek][horaIniTurno]))
                        {
                            return true;
                        }
                    }

                    // A weekday with blocks but no matching block is out of shift; only a weekday
                    // with no entry falls back to office hours.
                    return false;
                }
            }

            // En caso de no estar configurado el horario del trabajador, usaremos su turno
            else if (icodcliTrabajador.HasValue)
            {
                if (cfg != null)
                {
                    //si tiene turno tenemos que comprobar que el disponibilidad es true
                    if (cfg.disponibilidad != null && cfg.disponibilidad.Value == true)
                    {
                        if (cfg.horaIni != null && cfg.horaFin != null)
                            return minutoEntreHoras(cfg.horaIni.Value, cfg.horaFin.Value, minuto);
                    }
                    //sin disponibilidad, el periodo indicado queda fuera de turno y el resto del día está disponible
                    else
                    {
                        if (cfg.horaIni != null && cfg.horaFin != null)
                        {
                            DateTime inicioDia = new DateTime(1900, 1, 1);
                            DateTime finDia = new DateTime(1900, 1, 1, 23, 59, 0);
                            // Unavailable shift: the hours before its start and after its end
                            // count as in shift, both bounds inclusive.
                            return minutoEntreHoras(inicioDia, cfg.horaIni.Value, minuto) || minutoEntreHoras(cfg.horaFin.Value, finDia, minuto);
                        }
                    }
                }
            }

            // Office hours are the fallback whenever no block or usable shift applies.
            return (minutoEntreHoras(horaIniOfic, horaFinOfic, minuto));
        }

        /// <summary>
        /// Indica si todos los minutos entre minutoIni y minutoFin (ambos incluidos) están en turno; cfg es el turno del trabajador para esa fecha (o null)
        /// </summary>
        private bool intervaloEnTurno(DateTime fecha, int minutoIni, int minutoFin, Turno cfg)
        {
            for (int m = minutoIni; m <= minutoFin; m++)
            {
                if (!minutoEnTurno(fecha, m, cfg))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Agrega un bloque de turno en la estructura
        /// </summary>
        private void anotarTurno(DayOfWeek dia, DateTime horaInicio, DateTime horaFin)
        {
            int minutosIni = (horaInicio.Hour * 60 + horaInicio.Minute);
            // Only hours and minutes of the difference are used; a span of a full day or more
            // loses its days.
            TimeSpan tsDuracion = horaFin - horaInicio;
            int minutosDuracion = Math.Abs((tsDuracion.Hours * 60 + tsDuracion.Minutes));
            if (!bloquesTurno[dia].ContainsKey(minutosIni))
                bloquesTurno[dia].Add(minutosIni, minutosDuracion);
            else
                bloquesTurno[dia][minutosIni] = Math.Max(bloquesTurno[dia][minutosIni], minutosDuracion);
        }

        /// <summary>
        /// Carga los horarios del trabajador en bloquesTurno
        /// </summary>
        private void cargarHorariosTrabajador(int icodcli)
        {
            if (configuracion.bverhorariolab)
            {
                // Cargar la configuración de horarios del trabajador
                List<TimeEmployed> lHorario = ServicioClientes.obtenerHorarioLaboralSemana(instancia, numEmpresa, icodcli);

                // Anotar cada turno cargado, en la columna de los horarios estructurados por día y hora
                foreach (TimeEmployed hor in lHorario)
                {
                    // A missing day number is treated as 1, which maps to Monday.
                    DayOfWeek dia = getDayOfWeek(hor.idia ?? 1); // Por defecto será lunes, pero todos estarán informados
                    if (!bloquesTurno.ContainsKey(dia))
                        bloquesTurno.Add(dia, new Dictionary<int, int>());

                    if (hor.horaini1.HasValue && hor.horafin1.HasValue)
                        anotarTurno(dia, hor.horaini1.Value, hor.horafin1.Value);
                    if (hor.horaini2.HasValue && hor.horafin2.HasValue)
                        anotarTurno(dia, hor.horaini2.Value, hor.horafin2.Value);
                }

                // Rellenar días posibles que no hubo en la búsqueda y sean hábiles en la oficina, por el horario laboral por defecto
                for (int i = 0; i < 7; i++)
                {
                    DayOfWeek dia = getDayOfWeek(i);
                    if (!bloquesTurno.ContainsKey(dia))
                    {
                        bloquesTurno.Add(dia, new Dictionary<int, int>());
                        int horaInicioOficial = horaIniOfic.Hour * 60 + horaIniOfic.Minute;
                        int horaFinOficial = horaFinOfic.Hour * 60 + horaFinOfic.Minute;
                        int diff = Math.Abs(horaFinOficial - horaInicioOficial);
                        bloquesTurno[dia].Add(horaInicioOficial, diff);
                    }
                }
            }
        }

        /// <summary>
        /// Indica si una fecha se trata de un día festivo
        /// </summary>
        private bool esDiaFestivo(DateTime fecha)
        {
            // Domingos
            if (fecha.DayOfWeek == DayOfWeek.Sunday)
                return true;

            // Días festivos calendario
            if (ServicioComun.obtenerDiaFestivo(instancia, fecha) != null)
                return true;

            return false;
        }
    }
}
