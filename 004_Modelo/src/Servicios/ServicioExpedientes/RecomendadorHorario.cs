using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Servicios.ServicioExpedientes
{
    public static class RecomendadorHorario
    {
        public class ParametrosRecomendador
        {
            public TimeSpan DuracionServicio { get; set; }
            public List<Entidades.subusu> Usuarios { get; set; }
            public DateTime FechaInicio { get; set; }
            /// <summary>
            /// Debe ser hasta las 23:59:59 del día que se desee incluir
            /// </summary>
            public DateTime FechaFin { get; set; }
            public List<string> Aulas { get; set; }
            /// <summary>
            /// Frecuencia con la que se revisará, a partir de la <see cref="FechaInicio"/>, si hay algún hueco libre
            /// </summary>
            public TimeSpan IntervaloBusqueda { get; set; }
        }

        public class Hueco
        {
            public DateTime Fecha { get; set; }
            public List<string> Aulas { get; set; }
        }
        public class HuecosLibresUsuario
        {
            public List<Hueco> HuecosLibres { get; set; }
            public string Mensaje { get; set; }
        }
        public class Horario
        {
            public Dictionary<DayOfWeek, List<Tuple<TimeSpan,List<Hueco>>>> Horas { get; set; }
            public string Mensaje { get; set; }
        }
        public class HorariosDisponibles
        {
            public Dictionary<Entidades.subusu, Horario> Horarios { get; set; }
        }
        
        public enum ETipoServicio
        {
            [System.ComponentModel.Description("Servicios")]
            Servicio,
            [System.ComponentModel.Description("Clases")]
            Clase
        }


        private static List<Hueco> obtenerHuecosTurno(Entidades.Turno turno, TimeSpan duracionServicio, TimeSpan intervaloBusqueda)
        {
            List<Hueco> huecos = new List<Hueco>();
            // A shift whose end time of day is before its start, such as one crossing midnight,
            // yields no slots, as does one with any missing field.
            if(!turno.fecha.HasValue || !turno.horaIni.HasValue || !turno.horaFin.HasValue || turno.horaFin.Value.TimeOfDay < turno.horaIni.Value.TimeOfDay)
            {
                // El turno está mal
                return huecos;
            }

            DateTime inicioTurno = turno.fecha.Value.Date.Add(turno.horaIni.Value.TimeOfDay);
            DateTime finTurno = turno.fecha.Value.Date.Add(turno.horaFin.Value.TimeOfDay);

            // Comprobamos todos los huecos desde el inicio del turno hasta el final, moviéndonos de "intervaloBusqueda" en "intervaloBusqueda"
            DateTime intervaloInicio = inicioTurno;
            DateTime intervaloFin = inicioTurno.Add(intervaloBusqueda);
            // Only slots that fit entirely inside the shift are produced. For example, a
            // 09:00–13:00 shift with a 1 h service and a 30 min step gives slots at 09:00, 09:30,
            // … 12:00, which is 7 slots.
            while (intervaloInicio.Add(duracionServicio) <= finTurno)
            {
                huecos.Add(new Hueco() { Fecha = intervaloInicio });
                // The next start is the previous end of the step window, so starts are spaced by
                // intervaloBusqueda and do not depend on the service length.
                intervaloInicio = intervaloFin;
                intervaloFin = intervaloFin.Add(intervaloBusqueda);
            }
            return huecos;
        }



        private static bool esHuecoLibre(Hueco hueco, TimeSpan duracionServicio, DataTable eventosUsuario, Dictionary<string, Tuple<DataTable, DataTable>> dataTablesOcupacionAulas)
        {
            DateTime fechaInicioHueco = hueco.Fecha;
            DateTime fechaFinHueco = fechaInicioHueco.Add(duracionServicio);


            // Comprobamos si hay eventos simultáneos de usuario
            if (!auxEsHuecoLibre(fechaInicioHueco, fechaFinHueco, eventosUsuario, "startdatetime", "enddatetime")) return false;


            // Comprobar disponibilidad de las aulas, si es necesario
            hueco.Aulas = new List<string>();
            foreach (var item in dataTablesOcupacionAulas)
            {
                bool aulaLibre = true;

                foreach (var dataTable in new List<DataTable>() { item.Value.Item1, item.Value.Item2 })
                {
                    // A room counts as free only if both its client and its file activity tables
                    // have no clash.
                    if (!auxEsHuecoLibre(fechaInicioHueco, fechaFinHueco, dataTable, "horainiact", "horafinact", "dfechaact")) aulaLibre = false;
                }

                if(aulaLibre) hueco.Aulas.Add(item.Key);
            }


            // With no rooms requested, only the user's agenda decides. With rooms, the slot is
            // free if at least one room is free, and hueco.Aulas lists which ones.
            return (dataTablesOcupacionAulas.Count == 0) || (hueco.Aulas.Count > 0);
        }



        private static bool auxEsHuecoLibre(DateTime fechaInicioHueco, DateTime fechaFinHueco, DataTable tabla, string campoHoraIni, string campoHoraFin, string campoFecha = null)
        {
            if (tabla == null) return true;

            // Each examined row is removed and the index stays at 0, so the table shrinks as it is
            // read. A row that ended before this slot is gone for later checks too. That only
            // holds if slots arrive in ascending time order and each caller passes its own copy.
            for (int fila = 0; fila < tabla.Rows.Count; tabla.Rows.RemoveAt(fila))
            {
                DataRow row = tabla.Rows[fila];
                DateTime fechaInicioOcupacion = Convert.ToDateTime(row[campoHoraIni]);
                DateTime fechaFinOcupacion = Convert.ToDateTime(row[campoHoraFin]);

                if (!string.IsNullOrEmpty(campoFecha))
                {
                    // Sumar a las horas, los días (en el campo fecha vendrá la fecha con la hora a 00:00)
                    DateTime fecha = Convert.ToDateTime(row[campoFecha]);
                    // Only the time of day of the start and end fields is kept. The date comes
                    // from the date field, so an activity is treated as lying within that single
                    // day.
                    fechaInicioOcupacion = fecha.Date.Add(fechaInicioOcupacion.TimeOfDay);
                    fechaFinOcupacion = fecha.Date.Add(fechaFinOcupacion.TimeOfDay);
                }


                // Comprobar si los intervalos se chocan
                if (fechaInicioOcupacion >= fechaFinHueco)
                {
                    // Éste evento está después del hueco, y los eventos están ordenados
                    // de ASCENDENTE a DESCENDENTE, por lo que es inútil seguir iterando
                    // porque todos los eventos tendrán una fecha de inicio posterior
                    break;
                }
                else if (fechaFinOcupacion > fechaInicioHueco)
                {
                    // Ha encontrado un evento que se solapa con el hueco en cuestión
                    // El hueco no está libre
                    return false;
                }
            }
            return true;
        }



        private static HuecosLibresUsuario calcularHuecosLibresUsuario(string instancia, int numEmpresa, Entidades.subusu usuario, TimeSpan duracionServicio, TimeSpan intervaloBusqueda, DateTime fechaInicio, DateTime fechaFin, Dictionary<string, Tuple<DataTable, DataTable>> dataTablesOcupacionAulas)
        {
            HuecosLibresUsuario huecos = new HuecosLibresUsuario();

            List<string> tipoUsu = null;

            // 1- Buscamos el trabajador asociado al usuario
            var icodcli = Factorias.Servicios.ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(instancia, numEmpresa, usuario.icodsubusu);
            // -1 means the user has no linked worker. The result then carries only a message and
            // no slot list.
            if (icodcli == -1)
            {
                // El usuario no tiene trabajador asociado
                huecos.Mensaje = "El usuario no tiene trabajador asociado";
                return huecos;
            }

            // 2- Buscamos el horario del trabajador
            var turnos = Factorias.Servicios.ServicioTurnos.obtenerTurnosDisponibles(instancia, numEmpresa, icodcli, fechaInicio, fechaFin);
            if (turnos.Count == 0)
            {
                // El usuario no tiene horario laboral
                huecos.Mensaje = "El usuario no tiene horario laboral configurado para las fechas seleccionadas";
                return huecos;
            }

            // 3- Buscamos qué horas está el usuario libre y guardamos las que están disponibles
            DataTable eventos = Factorias.Servicios.ServicioAgenda.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario.icodsubusu.ToString(), tipoUsu);

            // Cada usuario trabaja con su propia copia de las tablas de ocupación de las aulas,
            // ya que la comprobación de huecos va descartando las filas ya revisadas
            var ocupacionAulasUsuario = dataTablesOcupacionAulas.ToDictionary(x => x.Key, x => new Tuple<DataTable, DataTable>(x.Value.Item1 == null ? null : x.Value.Item1.Copy(), x.Value.Item2 == null ? null : x.Value.Item2.Copy()));

            huecos.HuecosLibres = new List<Hueco>();
            foreach (var turno in turnos)
            {
                // Shifts are walked in the order returned, and slots within a shift go in
                // ascending time. The row-consuming checks depend on that order.
                foreach (Hueco hueco in obtenerHuecosTurno(turno, duracionServicio, intervaloBusqueda))
                    if (esHuecoLibre(hueco, duracionServicio, eventos, ocupacionAulasUsuario))
                        huecos.HuecosLibres.Add(hueco);
            }

            return huecos;
        }



        private static List<DateTime> obtenerDiasNoFestivos(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin)
        {
            List<DateTime> diasNoFestivos = new List<DateTime>();

            // Buscamos los festivos en las fechas que pide
            var festivos = Factorias.Servicios.ServicioComun.obtenerFestivos(instancia, fechaInicio, fechaFin);

            DateTime fecha = fechaInicio;
            // Dates advance in whole days from fechaInicio, keeping its time of day, until they
            // pass fechaFin.
            while (fecha <= fechaFin)
            {
                // Comprobamos si es festivo
                if(festivos.Any(x => x.fecha == fecha))
                {
                    // No añadimos este día (será festivo)
                }
                else
                {
                    diasNoFestivos.Add(fecha);
                }

                fecha = fecha.AddDays(1);
            }

            return diasNoFestivos;
        }


        private static Horario crearHorario(HuecosLibresUsuario huecos, List<DateTime> noFestivos)
        {
            Horario horario = new Horario();
            horario.Horas = new Dictionary<DayOfWeek, List<Tuple<TimeSpan, List<Hueco>>>>();


            // Vamos mirando de uno en uno todos los huecos que están libres
            // y todos los que son iguales se eliminan de la lista pero se guardan
            // en una en común para el día de la semana y hora
            // (solo si la suma de todos los huecos de éste tipo es igual
            // al número de días que hay en el periodo consultado en éste día de la semana
            // es decir, que es hueco libre en todos los días laborales del mismo tipo != festivo)

            // 1ª Preparamos la estructura de los días que habrá que tener todos los huecos del mismo tipo para que se pueda compatibilizar
            Dictionary<DayOfWeek, int> diasSemanaConCuentaNoFestivos = new Dictionary<DayOfWeek, int>();
            foreach(DayOfWeek dia in Enum.GetValues(typeof(DayOfWeek)))
            {
                // This is the number of non-holiday dates per weekday in the requested range. It
                // is the target count each weekly slot must reach.
                diasSemanaConCuentaNoFestivos.Add(dia, noFestivos.Count(x => x.DayOfWeek == dia));
            }

            // When the user has a message instead of slots, HuecosLibres may be null, so no
            // grouping is attempted and only the message is returned.
            if(!string.IsNullOrEmpty(huecos.Mensaje))
            {
                horario.Mensaje = huecos.Mensaje;
            }
            else
            {
                // The first element always belongs to its own group and is removed below, so each
                // pass shrinks the list and the loop ends.
                while (huecos.HuecosLibres.Count > 0)
                {
                    var hueco = huecos.HuecosLibres[0].Fecha;

                    // Buscamos todos los huecos que tienen la misma hora que el primero de la lista (en todas las fechas disponibles)
                    DayOfWeek dia = hueco.DayOfWeek;
                    List<Hueco> huecosMismaHoraMismoDiaSemana = huecos.HuecosLibres.Where(x => x.Fecha.DayOfWeek == dia && x.Fecha.TimeOfDay == hueco.TimeOfDay).ToList();

                    // Sumamos lo que ocupan para ver si sobran y hay que eliminarlas
                    if (huecosMismaHoraMismoDiaSemana.Count == diasSemanaConCuentaNoFestivos[dia])
                    {
                        // El hueco está libre en todos los días del mismo tipo en los que se consulta
                        if (!horario.Horas.ContainsKey(dia)) horario.Horas.Add(dia, new List<Tuple<TimeSpan, List<Hueco>>> { });
                        horario.Horas[dia].Add(new Tuple<TimeSpan, List<Hueco>>(hueco.TimeOfDay, huecosMismaHoraMismoDiaSemana));
                    }

                    // Eliminamos todos los huecos que hemos encontrado (hayan pasado la comprobación y tengan tamaño suficiente o no)
                    foreach (var huecoEliminado in huecosMismaHoraMismoDiaSemana)
                    {
                        huecos.HuecosLibres.Remove(huecoEliminado);
                    }
                }
            }


            return horario;
        }



        /// <summary>
        /// This returns one schedule per user. Each maps a weekday to the start times that are free
        /// on every working day of that weekday between FechaInicio and FechaFin.
        /// </summary>
        public static HorariosDisponibles generarHorariosDisponibles(string instancia, int numEmpresa, ParametrosRecomendador parametros)
        {
            HorariosDisponibles horariosDisponibles = new HorariosDisponibles();
            horariosDisponibles.Horarios = new Dictionary<Entidades.subusu, Horario>();

            // Buscamos los días no festivos en estas fechas
            // para comparar con los días que está cada uno de los huecos disponibles
            // (no es muy eficiente en memoría, ni en código, ni en estética, pero es un cambio de última hora)
            List<DateTime> noFestivos = obtenerDiasNoFestivos(instancia, numEmpresa, parametros.FechaInicio, parametros.FechaFin);


            // Creamos un diccionario con la información de las tablas de ocupación de las aulas
            // para todos los usuarios, así no sobrecargamos tanto el servidor
            var dataTablesOcupacionAulas = new Dictionary<string, Tuple<DataTable, DataTable>>();
            foreach(string aula in parametros.Aulas)
            {
                // Empty names and repeated rooms are skipped, so each room's occupation is queried
                // only once.
                if (!string.IsNullOrEmpty(aula) && !dataTablesOcupacionAulas.ContainsKey(aula))
                {
                    var dataTableOcupacionClientes = Factorias.Servicios.ServicioHistorial.obtenerActuacionesClientePorAula(instancia, numEmpresa, parametros.FechaInicio, parametros.FechaFin, aula);
                    var dataTableOcupacionExpedientes = Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpedientePorAula(instancia, numEmpresa, parametros.FechaInicio, parametros.FechaFin, aula);
                    dataTablesOcupacionAulas.Add(aula, new Tuple<DataTable, DataTable>(dataTableOcupacionClientes, dataTableOcupacionExpedientes));
                }
            }


            // Por cada usuario, buscamos sus huecos disponibles en el mes y los guardamos
            foreach(var usuario in parametros.Usuarios)
            {
                HuecosLibresUsuario huecosUsuario = calcularHuecosLibresUsuario(instancia, numEmpresa, usuario, parametros.DuracionServicio, parametros.IntervaloBusqueda, parametros.FechaInicio, parametros.FechaFin, dataTablesOcupacionAulas);
                
                // Añadimos el horario creado
                horariosDisponibles.Horarios.Add(usuario, crearHorario(huecosUsuario, noFestivos));
            }

            return horariosDisponibles;
        }
    }
}
