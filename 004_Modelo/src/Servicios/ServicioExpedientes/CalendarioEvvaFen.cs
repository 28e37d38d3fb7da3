/*
 * Builds class timetable proposals for an expediente that holds a start date, an end date, a
 * student count and an hour count. crearCalendarioClases validates those fields, then tries
 * teachers by ascending priority. The first teacher whose one-hour working slots can hold the
 * course yields up to ten sCurso options through calcularCalendarioProfesor. Later teachers only
 * need to fit all of those same options (comprobarCalendarioProfesor), and the teacher with the
 * highest priority is appended as substitute. The load of each slot comes from the teacher's
 * agenda events, where each tutoring event costs the students of its expediente; these counts are
 * cached across calls in a year-to-expediente dictionary.
 */
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Management.Instrumentation;

namespace Modelo.Servicios.ServicioExpedientes
{
    public static class CalendarioEvvaFen
    {
        /// <summary>
        /// Length of every slot cut by obtenerHorasEnRango; each date added to a course through
        /// añadirHora therefore counts as one hour in horasTotales.
        /// </summary>
        private static TimeSpan duracionClases = new TimeSpan(1, 0, 0);
        /// <summary>
        /// Students a teacher may hold at once in a slot, and also the share of an expediente's
        /// students that each tutor takes in crearCalendarioClases.
        /// </summary>
        private const int maxAlumnosProfesor = 80;

        /// <summary>
        /// One one-hour slot of a weekday for a teacher, filled by calcularCalendarioProfesor. dias
        /// gets the dates where the new group still fits and diasOcupados those where it does not.
        /// The Alumnos fields hold the lowest, highest and summed existing load over the free
        /// dates.
        /// </summary>
        public class sHoraLibre
        {
            public TimeSpan inicio { get; set; }
            public TimeSpan fin { get; set; }
            public int minAlumnos { get; set; }
            public int maxAlumnos { get; set; }
            public List<DateTime> dias { get; set; }
            public List<DateTime> diasOcupados { get; set; }
            public int numAlumnosTotales { get; set; }
            public DayOfWeek diaSemana { get; set; }
        }

        /// <summary>
        /// A time range repeated over a list of dates. periodoCompleto is true when it took every
        /// free date of its slot, and only then does añadirHora fill festivosYOcupados.
        /// </summary>
        public class sTutoria
        {
            private const string DateMask = "ddMMyyyy";

            public TimeSpan horaInicio { get; set; }
            public TimeSpan horaFin { get; set; }
            public List<DateTime> dias { get; set; }
            public List<DateTime> festivosYOcupados { get; set; }
            public bool periodoCompleto { get; set; }

            public sTutoria()
            { }

            /// <summary>
            /// Parses four '-'-separated fields: "1" or another flag for periodoCompleto, eight
            /// digits HHmmHHmm for the range ("09001030" gives 9:00 to 10:30), and two
            /// comma-separated lists of ddMMyyyy dates for dias and festivosYOcupados. Empty list
            /// entries are skipped, so an empty field yields an empty list; a missing field or
            /// shorter time text throws.
            /// </summary>
            public sTutoria(string ToString)
            {
                string[] separados = ToString.Split('-');

                dias = new List<DateTime>();
                festivosYOcupados = new List<DateTime>();

                periodoCompleto = separados[0] == "1";

                horaInicio = new TimeSpan(Convert.ToInt32(separados[1].Substring(0, 2)), Convert.ToInt32(separados[1].Substring(2, 2)), 0);
                horaFin = new TimeSpan(Convert.ToInt32(separados[1].Substring(4, 2)), Convert.ToInt32(separados[1].Substring(6, 2)), 0);

                string[] aux = separados[2].Split(',');

                foreach (string f in aux)
                {
                    if (!string.IsNullOrEmpty(f))
                        dias.Add(DateTime.ParseExact(f, DateMask, CultureInfo.InvariantCulture));
                }


                aux = separados[3].Split(',');

                foreach (string f in aux)
                {
                    if (!string.IsNullOrEmpty(f))
                        festivosYOcupados.Add(DateTime.ParseExact(f, DateMask, CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// Compares element by element in order, so the same dates in another order count as
            /// different; null on either side gives false.
            /// </summary>
            private bool mismosDias(List<DateTime> lista1, List<DateTime> lista2)
            {
                if (lista1 == null || lista2 == null) return false;
                if (lista1.Count != lista2.Count) return false;

                for (int i = 0; i < lista1.Count; i++)
                {
                    if (lista1[i] != lista2[i])
                        return false;
                }
                return true;
            }

            /// <summary>
            /// Two tutorias can merge when one ends exactly where the other starts and both cover
            /// the same dates, e.g. 10:00–11:00 and 11:00–12:00 on identical lists.
            /// </summary>
            public bool fusionable(sTutoria tutoria)
            {
                return (horaInicio == tutoria.horaFin || horaFin == tutoria.horaInicio) && mismosDias(dias, tutoria.dias);
            }


            /// <summary>
            /// Grows this range toward the adjacent one. If the other ends at our start, we take
            /// its start; otherwise, if it starts at our end, we take its end. Dates stay
            /// unchanged, which is why fusionable requires equal lists first.
            /// </summary>
            public void fusionar(sTutoria tutoria)
            {
                if (horaInicio == tutoria.horaFin)
                {
                    horaInicio = tutoria.horaInicio;
                }
                else if (horaFin == tutoria.horaInicio)
                {
                    horaFin = tutoria.horaFin;
                }
            }

            /// <summary>
            /// Writes the flag, the zero-padded HHmmHHmm range and both date lists with the
            /// ddMMyyyy mask and comma separator, in the field order the string constructor reads.
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0}-{1:00}{2:00}{3:00}{4:00}-{5}-{6}",
                    periodoCompleto ? "1" : "0",
                    horaInicio.Hours, horaInicio.Minutes,
                    horaFin.Hours, horaFin.Minutes,
                    Cadenas.getListaFechas(dias, DateMask, ","),
                    Cadenas.getListaFechas(festivosYOcupados, DateMask, ",")
                    );
            }
        }

        /// <summary>
        /// One proposal: the tutorias of a course, the holidays of the period, and the running hour
        /// count that añadirHora compares against the target.
        /// </summary>
        public class sCurso
        {
            private const string DateMask = "ddMMyyyy";

            public List<sTutoria> tutorias { get; set; }
            public List<DateTime> listaFestivos { get; set; }
            public int horasTotales { get; set; }

            public sCurso(List<DateTime> listaFestivos)
            {
                this.listaFestivos = listaFestivos;
            }

            /// <summary>
            /// Reads tutorias separated by ';', then '|', then holidays as ddMMyyyy separated by
            /// ';'. Each tutoria text goes to the sTutoria string constructor, and empty holiday
            /// entries are skipped.
            /// </summary>
            public sCurso(string ToString)
            {
                tutorias = new List<sTutoria>();
                listaFestivos = new List<DateTime>();

                string[] separados = ToString.Split('|');
                string[] tutoriasSeparadas = separados[0].Split(';');                

                foreach (string s in tutoriasSeparadas)
                {
                    tutorias.Add(new sTutoria(s));
                }

                separados = separados[1].Split(';');

                foreach (string f in separados)
                {
                    if (!string.IsNullOrEmpty(f))
                        listaFestivos.Add(DateTime.ParseExact(f, DateMask, CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// Null lists become empty segments, but the '|' is always written so that the string
            /// constructor finds both parts.
            /// </summary>
            public override string ToString()
            {
                string r = "";
                if (tutorias != null)
                    r += string.Join(";", tutorias.Select(x => x.ToString()).ToArray());
                r += "|";
                if (listaFestivos != null)
                    r += string.Join(";", listaFestivos.Select(x => x.ToString(DateMask)).ToArray());
                return r;
            }

            /// <summary>
            /// Adds up to the remaining hours from one slot; num equals maxNumeroHoras -
            /// horasTotales as long as horasTotales is not negative. With 20 target hours, 15
            /// already placed and a slot free on 12 dates, only the first 5 dates are taken and
            /// periodoCompleto is false. With 12 left, all 12 dates are taken and it is true.
            /// Nothing happens when no hours remain or the slot has no free dates.
            /// </summary>
            public void añadirHora(sHoraLibre hora, int maxNumeroHoras)
            {

                // Courses built from a holidays list start without tutorias, so the list is
                // created on first use.
                if (this.tutorias == null)
                    this.tutorias = new List<sTutoria>();

                int num = Math.Min(maxNumeroHoras - horasTotales, maxNumeroHoras);

                if (num > 0 && hora.dias.Count > 0)
                {
                    sTutoria nueva = new sTutoria();
                    if (hora.dias.Count > num)
                    {
                        nueva.dias = hora.dias.Take(num).ToList();
                        nueva.periodoCompleto = false;
                    }
                    else
                    {
                        // Assigns the slot's own list rather than a copy, so the tutoria and the
                        // sHoraLibre share one List instance.
                        nueva.dias = hora.dias;
                        nueva.periodoCompleto = true;
                    }

                    nueva.horaInicio = hora.inicio;
                    nueva.horaFin = hora.fin;

                    // An adjacent tutoria on the same dates absorbs the new hour instead of a
                    // second entry being added.
                    sTutoria aAñadirHora = tutorias.Find(x => x.fusionable(nueva));
                    if (aAñadirHora == null)
                    {
                        if (nueva.periodoCompleto)
                        {
                            // Only a full-period tutoria records the holidays falling on its
                            // weekday plus the dates where the slot was too full. It reads
                            // nueva.dias[0], which exists because the slot had at least one free
                            // date.
                            nueva.festivosYOcupados = this.listaFestivos.FindAll(x => x.DayOfWeek == nueva.dias[0].DayOfWeek);
                            if (hora.diasOcupados != null && hora.diasOcupados.Count > 0)
                                nueva.festivosYOcupados.AddRange(hora.diasOcupados);
                        }
                        this.tutorias.Add(nueva);
                    }
                    else
                        aAñadirHora.fusionar(nueva);

                    // Counted in both branches, so a merged hour still adds one hour per date.
                    this.horasTotales += nueva.dias.Count;
                }
            }

            /// <summary>
            /// Writes one line per tutoria, ordered by the weekday of its first date. Each line has
            /// 'El' or 'Los' by date count, the weekday name in the current culture, the dates as
            /// dd/MM/yyyy and the time range. Each tutoria needs at least one date, since dias[0]
            /// is read.
            /// </summary>
            public string getDescripcion()
            {
                string r = "";

                foreach (CalendarioEvvaFen.sTutoria t in tutorias.OrderBy(x => x.dias[0].DayOfWeek))
                {
                    string dias = Modelo.Conversores.Cadenas.getListaFechas(t.dias, "dd/MM/yyyy", ", ");

                    r += String.Format("{0} {1} {2} de {3:00}:{4:00} a {5:00}:{4:00}.{6}",
                        t.dias.Count == 1 ? "El" : "Los",
                        DateTimeFormatInfo.CurrentInfo.GetDayName(t.dias[0].DayOfWeek),
                        dias,
                        t.horaInicio.Hours, t.horaInicio.Minutes, t.horaFin.Hours, Environment.NewLine);
                }

                return r;
            }

        }

        /// <summary>
        /// Result of crearCalendarioClases: the expediente, the chosen teachers in the order they
        /// were added (first tutor, further tutors, substitute last) and up to ten course options.
        /// </summary>
        public class sCalendario
        {
            public expedien expediente { get; set; }
            public List<clientes> profesores { get; set; }
            public List<sCurso> opcionesCurso { get; set; }
            
        }

        /// <summary>
        /// Cuts a shift into consecutive one-hour slots from its start time, using only the time of
        /// day of both DateTimes. The loop checks only the start, so the last slot can end past the
        /// shift end: 9:00 to 11:30 gives 9–10, 10–11 and 11–12. minAlumnos starts at int.MaxValue
        /// so the first Math.Min in calcularCalendarioProfesor takes the real load.
        /// </summary>
        static private void obtenerHorasEnRango(List<sHoraLibre> horas, DateTime dInicio, DateTime dFin, DayOfWeek dia)
        {
            TimeSpan inicio = new TimeSpan(dInicio.Hour, dInicio.Minute, 0);
            TimeSpan fin = inicio.Add(duracionClases);
            TimeSpan finTodo = new TimeSpan(dFin.Hour, dFin.Minute, 0);

            while (inicio < finTodo)
            {
                horas.Add(new sHoraLibre() { 
                    inicio = inicio, 
                    fin = fin,
                    minAlumnos = int.MaxValue,
                    diaSemana = dia,
                    dias = new List<DateTime>(),
                    diasOcupados = new List<DateTime>()
                });
                inicio = fin;
                fin = inicio.Add(duracionClases);

            }
        }

        /// <summary>
        /// Builds the slot lists for every teaching weekday in ServicioExpedientes.diasLectivos
        /// from the teacher's two possible shifts. A shift missing either end adds nothing, so a
        /// weekday can end with an empty list. Shift one's slots come before shift two's.
        /// </summary>
        static private Dictionary<DayOfWeek, List<sHoraLibre>> buscarHorasLaborablesProfesor(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, int icodtrabajador)
        {
            Dictionary<DayOfWeek, List<sHoraLibre>> horasLaborables = new Dictionary<DayOfWeek, List<sHoraLibre>>();
            foreach (DayOfWeek d in ServicioExpedientes.diasLectivos)
            {
                horasLaborables.Add(d, new List<sHoraLibre>());
                TimeEmployed horarioLaboral = Modelo.Factorias.Servicios.ServicioClientes.obtenerHorarioLaboral(instancia, numEmpresa, icodtrabajador, (int)d);
                if (horarioLaboral.horaini1.HasValue && horarioLaboral.horafin1.HasValue)
                {
                    obtenerHorasEnRango(
                        horasLaborables[d], 
                        horarioLaboral.horaini1.Value, 
                        horarioLaboral.horafin1.Value,
                        d
                    );
                }
                if (horarioLaboral.horaini2.HasValue && horarioLaboral.horafin2.HasValue)
                {
                    obtenerHorasEnRango(
                        horasLaborables[d],
                        horarioLaboral.horaini2.Value,
                        horarioLaboral.horafin2.Value,
                        d
                    );
                }
            }

            return horasLaborables;
        }

        
        /// <summary>
        /// Cache entry for one expediente: its student count and, once looked up, the client code
        /// read as its last main teacher.
        /// </summary>
        private struct sAlumnosExpediente
        {
            public int alumnos { get; set; }
            public int? ultimoProfesorPrincipal { get; set; }
        }

        /// <summary>
        /// Returns how many students of one expediente weigh on icodprofesor. The count comes from
        /// campotipo1, cached by year and number; a missing expediente or non-numeric field counts
        /// as 0. The last main teacher is the client in the second-to-last row of the expediente's
        /// trabajador list, or 0 with fewer than three rows. With 130 students, that teacher gets
        /// 50 and any other gets 80.
        /// </summary>
        static private int obtenerNumeroAlumnosExpediente(string instancia, int numEmpresa, Dictionary<int, Dictionary<int, sAlumnosExpediente>> alumnosExpedientes, int inumexp, int iyear, int icodprofesor)
        {
            if (!alumnosExpedientes.ContainsKey(iyear))
                alumnosExpedientes.Add(iyear, new Dictionary<int, sAlumnosExpediente>());

            if (!alumnosExpedientes[iyear].ContainsKey(inumexp))
            {
                int n = 0;
                try
                {
                    expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                    int.TryParse(expediente.campotipo1, out n);
                }
                catch (InstanceNotFoundException)
                {
                    // Expediente en blanco 
                }
            
                alumnosExpedientes[iyear].Add(inumexp, new sAlumnosExpediente() { alumnos = n });
            }

            sAlumnosExpediente aux = alumnosExpedientes[iyear][inumexp];
            if (aux.alumnos <= maxAlumnosProfesor)
                return aux.alumnos;
            else
            {
                if (!aux.ultimoProfesorPrincipal.HasValue) {
                    DataTable clientesExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerClientesExpediente(instancia, numEmpresa, inumexp, iyear, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
                    if (clientesExpediente.Rows.Count < 3)
                    {
                        aux.ultimoProfesorPrincipal = 0;
                    }
                    else
                    {
                        aux.ultimoProfesorPrincipal = FactoriaConexionSqlServer.getNullableInt(
                            clientesExpediente.Rows[clientesExpediente.Rows.Count - 2]["icodcli"]
                        ) ?? 0;
                    }                    
                }
            
                bool soloUnProfesorPorCurso = !(aux.ultimoProfesorPrincipal.Value == icodprofesor);
                if (soloUnProfesorPorCurso)
                    return maxAlumnosProfesor;
                else
                    return aux.alumnos - maxAlumnosProfesor;
            }
        }

        /*
         * Calcula el número de alumnos ocupados por el profesor y elimina los eventos que no son tutorías
         */
        static private int calcularAlumnosOcupadosHora(string instancia, int numEmpresa, DataTable eventosUsuario, Dictionary<int, Dictionary<int, sAlumnosExpediente>> alumnosExpedientes, DateTime fecha, TimeSpan inicio, TimeSpan fin, int icodprofesor)
        {
            int ocupados = 0;

            /*
             * El número de alumnos en tutorías se calcula buscando el número total en los expedientes.
             * Si es mayor de 80 (máximo por profesor), se busca cuál ha sido el último profesor principal
             * Si es el profesor actual, los ocupados son los alumnos que exceden de 80.
             * Si no, el número de alumnos ocupados es el máximo, 80.
             */
            int i = 0;

            DateTime fechaHoraInicio = fecha.Add(inicio);
            DateTime fechaHoraFin = fecha.Add(fin);

            // Rows must be ordered by start time, because the loop stops at the first event
            // starting at or after the slot end. An event counts only if it overlaps the slot,
            // starting before its end and ending after its start. A 9:30–10:30 tutoria with 30
            // students adds 30 to the 10:00–11:00 slot.
            while (i < eventosUsuario.Rows.Count)
            {
                DataRow fila = eventosUsuario.Rows[i];
                DateTime fechaInicioEvento = Convert.ToDateTime(fila["startdatetime"]);
                DateTime fechaFinEvento = Convert.ToDateTime(fila["enddatetime"]);

                // Añadir solamente eventos que estén en esa hora.
                if (fechaInicioEvento >= fechaHoraFin)
                {
                    // Como están ordenados, si nos hemos pasado no hace falta seguir buscando
                    break;
                }

                int? origen = FactoriaConexionSqlServer.getNullableInt(fila["origen"]);
                int? inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
                int? iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);

                // A row is a tutoria only with origen 1 and both inumexp and iyear set. Any other
                // row, and any tutoria ending by the slot start, is removed, so the caller's
                // DataTable shrinks. calcularCalendarioProfesor reuses one table across its loop
                // over days and slots, while comprobarCalendarioProfesor hands in a fresh copy for
                // each check.
                if (!(origen.HasValue && origen == 1 && inumexp.HasValue) || !iyear.HasValue)
                {
                    // Si no es una tutoría, es un festivo, lo borramos.
                    eventosUsuario.Rows.RemoveAt(i);
                }
                else if (fechaFinEvento > fechaHoraInicio)
                {
                    ocupados += obtenerNumeroAlumnosExpediente(instancia, numEmpresa, alumnosExpedientes, inumexp.Value, iyear.Value, icodprofesor);
                    // i only advances on kept rows, since RemoveAt shifts the next row into
                    // position i.
                    i++;
                }
                else
                {
                    //No ocupa en la fecha que estamos buscando. No la cuento.
                    eventosUsuario.Rows.RemoveAt(i);
                }

            }
            return ocupados;
        }

        /// <summary>
        /// Keeps only slots with at least one free date and sorts them by insertion: lowest
        /// maxAlumnos first, then earliest start. A slot equal to one already placed goes after it,
        /// so ties keep the diasLectivos and shift order. Slots with maxAlumnos 10 at 11:00, 10 at
        /// 9:00 and 40 at 8:00 come out 9:00, 11:00, 8:00.
        /// </summary>
        static private List<sHoraLibre> buscarMejoresHoras(Dictionary<DayOfWeek, List<sHoraLibre>> horasLaborables, int numeroAlumnos)
        {
            List<sHoraLibre> mejoresHoras = new List<sHoraLibre>();

            foreach (DayOfWeek d in ServicioExpedientes.diasLectivos)
            {
                foreach (sHoraLibre h in horasLaborables[d])
                {
                    if (h.dias.Count == 0)
                        continue;


                    bool insertado = false;
                    for (int i = 0; i < mejoresHoras.Count; i++)
                    {
                        if (h.maxAlumnos < mejoresHoras[i].maxAlumnos
                            || (mejoresHoras[i].maxAlumnos == h.maxAlumnos && h.inicio < mejoresHoras[i].inicio))
                        {
                            mejoresHoras.Insert(i, h);
                            insertado = true;
                            break;
                        }
                    }
                    if (!insertado)
                        mejoresHoras.Add(h);
                }
            }

            return mejoresHoras;
        }

        /**
         * numeroAlumnos tiene que ser menor o igual que maxAlumnosProfesor
         */
        static private List<sCurso> calcularCalendarioProfesor(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, int numeroHoras, int numeroAlumnos, clientes trabajador, Dictionary<int, Dictionary<int, sAlumnosExpediente>> alumnosExpedientes)
        {
            int idCliente = trabajador.icodcli;

            // Agenda events are looked up by the teacher's sub-user code, or 0 when the teacher
            // has none.
            int usuario = trabajador.CodSubUSu ?? 0;            
            List<string> sociosExcluidos = null;

            List<DateTime> diasLaborables, diasFestivos;
           
            // diasFestivos is only stored in each sCurso; diasLaborables alone drives the slot
            // scoring.
            Modelo.Factorias.Servicios.ServicioExpedientes.buscarDiasLaborables(instancia, fechaInicio, fechaFin, out diasLaborables, out diasFestivos);
            Dictionary<DayOfWeek, List<sHoraLibre>> horasLaborables = buscarHorasLaborablesProfesor(instancia, numEmpresa, fechaInicio, fechaFin, idCliente);

            
            DataTable eventosUsuario = Modelo.Factorias.Servicios.ServicioAgenda.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario.ToString(), sociosExcluidos);
            

            //Por cada día, comprobar las horas libres y guardar los días en los que cada hora está libre
            foreach (DateTime d in diasLaborables)
            {
                List<sHoraLibre> horasLibres = horasLaborables[d.DayOfWeek];
                //Calcular tutorías en una hora
                for (int i = 0; i < horasLibres.Count; i++)
                {
                    sHoraLibre h = horasLibres[i];

                    // The same eventosUsuario table serves every call here, so rows pruned inside
                    // calcularAlumnosOcupadosHora stay pruned for later dates and slots.
                    int ocupados = calcularAlumnosOcupadosHora(instancia, numEmpresa, eventosUsuario, alumnosExpedientes, d, h.inicio, h.fin, trabajador.icodcli);

                    // The new group fits on a date when existing load plus numeroAlumnos stays
                    // within 80. With 50 already there, a group of 40 makes 90, so that date goes
                    // to diasOcupados.
                    if (numeroAlumnos + ocupados <= maxAlumnosProfesor)
                    {
                        h.dias.Add(d);
                        h.minAlumnos = Math.Min(ocupados, h.minAlumnos);
                        h.maxAlumnos = Math.Max(ocupados, h.maxAlumnos);
                        h.numAlumnosTotales += ocupados;
                    }
                    else
                    {
                        h.diasOcupados.Add(d);
                    }
                }
            }

            List<sHoraLibre> mejoresHoras = buscarMejoresHoras(horasLaborables, numeroAlumnos);

            List<sCurso> cursoCompleto = new List<sCurso>();
            List<sCurso> cursoMenosCompleto = new List<sCurso>();          
            List<sCurso> cursoNoCompleto = new List<sCurso>();

            int n = 0;
            // Tries each ranked slot as the start of an option and stops after ten single-slot
            // options. A finished option removes its start slot and leaves n unchanged, so the
            // next slot moves into position n; an unfinished one moves n on. Slots used only as
            // additions are not removed and can appear in several options.
            while (n < mejoresHoras.Count && cursoCompleto.Count < 10)
            {
                //Buscamos las mejores: las que puedan estar en más días en la misma hora  

                sHoraLibre hora = mejoresHoras[n];
                sCurso curso = new sCurso(diasFestivos);

                curso.añadirHora(hora, numeroHoras);

                //Si solo se tiene que repetir una hora
                if (numeroHoras == curso.horasTotales)
                {
                    cursoCompleto.Add(curso);
                    mejoresHoras.RemoveAt(n);
                    continue;
                }

                //Comprobamos si las siguientes horas disponibles se pueden añadir
                List<sHoraLibre> horasDiaActual = mejoresHoras.FindAll(x => x != hora && x.diaSemana == hora.diaSemana);
                for (int i = 0; i < horasDiaActual.Count && numeroHoras > curso.horasTotales; i++)
                {
                    sHoraLibre h = horasDiaActual[i];
                    curso.añadirHora(h, numeroHoras);
                }

                if (numeroHoras == curso.horasTotales)
                {
                    cursoMenosCompleto.Add(curso);
                    mejoresHoras.RemoveAt(n);
                    continue;
                }

                // The third stage takes the first remaining slot of another weekday, then keeps
                // taking the next remaining slot of that same weekday until none is left, then
                // restarts from the first remaining slot. Each pick is removed from this local
                // list, which ends the loop when the hours are never reached; i stays 0.
                List<sHoraLibre> siguientesHoras = mejoresHoras.FindAll(x => x.diaSemana != hora.diaSemana);
                sHoraLibre tempDiaActual = null;
                for (int i = 0; i < siguientesHoras.Count && numeroHoras > curso.horasTotales;)
                {
                    if (tempDiaActual == null)
                        tempDiaActual = siguientesHoras[i];

                    //Selecciona una hora de cada día
                    tempDiaActual = siguientesHoras.Find(x => x.diaSemana == tempDiaActual.diaSemana);
                    if (tempDiaActual == null)
                    {
                        i = 0;
                    }
                    else
                    {
                        siguientesHoras.Remove(tempDiaActual);
                    }

                    if (tempDiaActual != null)
                        curso.añadirHora(tempDiaActual, numeroHoras);
                }

                if (numeroHoras == curso.horasTotales)
                {
                    cursoNoCompleto.Add(curso);
                    mejoresHoras.RemoveAt(n);
                    continue;
                }

                // An option still short of numeroHoras after all three stages is discarded.
                n++;
            }


            // The result is filled up to ten from the same-weekday options, then from the
            // mixed-weekday ones.
            if (cursoCompleto.Count < 10)
                cursoCompleto.AddRange(cursoMenosCompleto);

            if (cursoCompleto.Count < 10)
                cursoCompleto.AddRange(cursoNoCompleto);

            List<sCurso> aReturn = cursoCompleto.Take(10).ToList();

            return aReturn;
        }

        /// <summary>
        /// Decides whether a tutoria range lies inside a teacher's shifts, comparing times of day
        /// only. Without a first shift, the ServicioAgenda default hours apply with strict bounds.
        /// Otherwise the range fits in shift one, in shift two, or across both when shift one ends
        /// at or after shift two starts. With shifts 9–14 and 14–18, a 13:00–15:00 tutoria passes
        /// only through that last check.
        /// </summary>
        static private bool estaEnHorarioLaboral(string instancia, int numEmpresa, sTutoria tutoria, TimeEmployed horario)
        {
            if (!horario.horaini1.HasValue || !horario.horafin1.HasValue)
                return tutoria.horaInicio > Modelo.Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultIni(instancia, numEmpresa).TimeOfDay && tutoria.horaFin < Modelo.Factorias.Servicios.ServicioAgenda.getHorarioLaboralDefaultFin(instancia, numEmpresa).TimeOfDay;

            if (tutoria.horaInicio >= horario.horaini1.Value.TimeOfDay && tutoria.horaFin <= horario.horafin1.Value.TimeOfDay)
                return true;

            if (horario.horaini2.HasValue && horario.horafin2.HasValue && tutoria.horaInicio >= horario.horaini2.Value.TimeOfDay && tutoria.horaFin <= horario.horafin2.Value.TimeOfDay)
                return true;

            // Tutoria repartida en los dos horarios
            if (horario.horaini2.HasValue && horario.horafin2.HasValue && horario.horafin1.Value.TimeOfDay >= horario.horaini2.Value.TimeOfDay && tutoria.horaInicio >= horario.horaini1.Value.TimeOfDay && tutoria.horaFin <= horario.horafin2.Value.TimeOfDay)
                return true;

            return false;
        }


        /// <summary>
        /// Checks whether a further teacher can take alumnosNecesarios students on every tutoria
        /// date of every option already built. The first date outside that teacher's shifts, or
        /// over 80 students, makes the result false.
        /// </summary>
        static private bool comprobarCalendarioProfesor(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, sCalendario calendario, clientes trabajador, int alumnosNecesarios, Dictionary<int, Dictionary<int, sAlumnosExpediente>> alumnosExpedientes)
        {
            int idCliente = trabajador.icodcli;
            int usuario = trabajador.CodSubUSu ?? 0;
            List<string> sociosExcluidos = null;
            

            //Buscar el horario laboral
            Dictionary<DayOfWeek, TimeEmployed > horaLaboralDiaSemana = new Dictionary<DayOfWeek, TimeEmployed>();
            // All seven weekdays are loaded because tutoria dates are looked up by their own
            // DayOfWeek.
            for (int i = 0; i < 7; i++)
            {
                horaLaboralDiaSemana.Add((DayOfWeek)i, Modelo.Factorias.Servicios.ServicioClientes.obtenerHorarioLaboral(instancia, numEmpresa, idCliente, i));
            }

            DataTable eventosUsuario = Modelo.Factorias.Servicios.ServicioAgenda.obtenerEventosUsuario(instancia, numEmpresa, fechaInicio, fechaFin, usuario.ToString(), sociosExcluidos);
            
            foreach (sCurso curso in calendario.opcionesCurso)
            {
                foreach (sTutoria tutoria in curso.tutorias)
                {
                    foreach (DateTime d in tutoria.dias)
                    {
                        if (!estaEnHorarioLaboral(instancia, numEmpresa, tutoria, horaLaboralDiaSemana[d.DayOfWeek]))
                            return false;

                        // A fresh copy per check, because dates are visited in option order rather
                        // than time order and the callee deletes rows.
                        int ocupados = calcularAlumnosOcupadosHora(instancia, numEmpresa, eventosUsuario.Copy(), alumnosExpedientes, d, tutoria.horaInicio, tutoria.horaFin, idCliente);
                        if (alumnosNecesarios + ocupados > maxAlumnosProfesor)
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Looks up a teacher whose 'origen' client field equals the priority and takes the first
        /// row, or returns null when none matches. Only code, name and sub-user are filled.
        /// </summary>
        private static clientes buscarProfesorPrioridad(string instancia, int numEmpresa, int prioridad)
        {
            string campo = "origen";

            clientes r = new clientes();

            DataTable d = Modelo.Factorias.Servicios.ServicioClientes.buscarPorCampo(
                instancia, numEmpresa, DbType.String, campo, prioridad
            );

            if (d.Rows.Count == 0)
            {
                return null;
            }
            r.icodcli = Convert.ToInt32(d.Rows[0]["icodcli"]);
            r.snombrecli = d.Rows[0]["snombrecli"].ToString();
            r.CodSubUSu = FactoriaConexionSqlServer.getNullableInt(d.Rows[0]["CodSubUSu"]);

            return r;
        }

        /// <summary>
        /// Returns the calendar, or null with a Spanish message in error. Start and end dates come
        /// from campofechatipo1/2, students from campotipo1 and hours from campotipo2. It checks
        /// presence, numeric values, date order and positive counts in that order before any
        /// teacher is searched.
        /// </summary>
        public static sCalendario crearCalendarioClases(string instancia, int numEmpresa, int inumexp, int iyear, out String error)
        {
            expedien e = null;
            try
            {
                e = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            }
            catch (InstanceNotFoundException)
            {
                error = "Expediente no encontrado";
                return null;
            }

            if (
                !e.campofechatipo1.HasValue || !e.campofechatipo2.HasValue
                || String.IsNullOrEmpty(e.campotipo1)
                || String.IsNullOrEmpty(e.campotipo2)
                )
            {
                error = "Debes indicar en el expediente: la fecha de inicio, la fecha de fin, el número de alumnos y el número de horas.";
                return null;
            }

            int numeroAlumnos;
            int numeroHoras;

            if (!Int32.TryParse(e.campotipo1, out numeroAlumnos))
            {
                error = "El número de alumnos totales debe ser un número";
                return null;
            }
            if (!Int32.TryParse(e.campotipo2, out numeroHoras))
            {
                error = "El número de horas totales debe ser un número";
                return null;
            }

            DateTime fechaInicio = e.campofechatipo1.Value;
            DateTime fechaFin = e.campofechatipo2.Value;
            int numeroAlumnosPendiente = numeroAlumnos;

            // Almacena la lista de alumnosexpedientes para cada expediente de cada año del expediente
            // para hacer los cálculos más eficientes.
            Dictionary<int, Dictionary<int, sAlumnosExpediente>> alumnosExpedientes = new Dictionary<int, Dictionary<int, sAlumnosExpediente>>();

            if (fechaFin < fechaInicio)
            {
                error = "La fecha de fin debe ser posterior a la fecha de inicio";
                return null;
            }

            if (!(numeroAlumnosPendiente > 0))
            {
                error = "El número de alumnos debe ser mayor que 0";
                return null;
            }

            if (!(numeroHoras > 0))
            {
                error = "El número de horas debe ser mayor que 0";
                return null;
            }
                            
            // Priorities are probed one by one from 1, so the first priority with no teacher ends
            // the search with an error even if higher ones exist.
            int prioridadProfesor = 1;
            bool guardado = false;

            sCalendario guardarCalendario = new sCalendario();
            guardarCalendario.expediente = e;
            guardarCalendario.profesores = new List<clientes>();
            
            // Solo comprobar el primer tutor
            while (!guardado)
            {
                clientes temporal = buscarProfesorPrioridad(instancia, numEmpresa, prioridadProfesor);
                if (temporal == null)
                {
                    error = "[Tutor 1] No se ha encontrado un profesor con prioridad "+prioridadProfesor;
                    return null;
                }

                try
                {
                    // Each teacher takes at most 80 students: with 200 students, the first tutor
                    // takes 80 and 120 remain for later tutors.
                    guardarCalendario.opcionesCurso = calcularCalendarioProfesor(
                        instancia, numEmpresa,
                        fechaInicio, fechaFin,
                        numeroHoras,
                        Math.Min(numeroAlumnosPendiente, maxAlumnosProfesor),
                        temporal,
                        alumnosExpedientes
                    );

                    // A teacher with no workable option is skipped and the next priority tried;
                    // exceptions from the lookups abort with their message.
                    if (guardarCalendario.opcionesCurso == null || guardarCalendario.opcionesCurso.Count == 0)
                    {
                        prioridadProfesor++;
                        continue;
                    }

                    guardado = true;
                    guardarCalendario.profesores.Add(temporal);


                    numeroAlumnosPendiente -= Math.Min(numeroAlumnosPendiente, maxAlumnosProfesor);
                }
                catch (Exception ex)
                {
                    error = "Error al calcular el calendario: " + ex.Message;
                    return null;
                }
            } // while !guardado


            // Further tutors continue from the priority after the previous tutor, and each must
            // fit every option already chosen. In the 200-student example, the second tutor takes
            // 80 and the third 40, then the loop ends.
            while (numeroAlumnosPendiente > 0)
            {
                prioridadProfesor++;
                guardado = false;

                // Crear calendario para un profesor
                while (!guardado)
                {
                    clientes temporal = buscarProfesorPrioridad(instancia, numEmpresa, prioridadProfesor);
                    if (temporal == null)
                    {
                        error = String.Format("[Tutor {0}] No se ha encontrado un profesor con prioridad {1}", guardarCalendario.profesores.Count + 1, prioridadProfesor);
                        return null;
                    }

                    if (comprobarCalendarioProfesor(
                            instancia, numEmpresa,
                            fechaInicio, fechaFin,
                            guardarCalendario,
                            temporal,
                            Math.Min(numeroAlumnosPendiente, maxAlumnosProfesor),
                            alumnosExpedientes
                        ))
                    {
                        guardado = true;
                        guardarCalendario.profesores.Add(temporal);
                        numeroAlumnosPendiente -= Math.Min(numeroAlumnosPendiente, maxAlumnosProfesor);
                    }
                    else
                    {
                        prioridadProfesor++;
                    }
                }
            }

            // Añadir último tutor (profesor libre)
            int maxPrioridadProfesor = FactoriaDAOs.ClientesDAO.obtenerMaxPrioridadProfesorEvvaFen(instancia, numEmpresa);
            // -1 from the DAO means no free teacher exists. The substitute is the teacher with the
            // highest priority, which must lie above every priority already used.
            if (maxPrioridadProfesor == -1)
            {
                error = "No se han encontrado profesores libres";
                return null;
            }

            guardado = false;
            // The body either returns or sets guardado, so it runs once.
            while (!guardado)
            {
                //Mirar si no se ha acabado
                if (maxPrioridadProfesor <= prioridadProfesor)
                {
                    error = "Se han encontrado calendarios pero no hay ningún sustituto libre.";
                    return null;
                }

                clientes temporal = buscarProfesorPrioridad(instancia, numEmpresa, maxPrioridadProfesor);
                if (temporal == null)
                {
                    error = "No se ha encontrado un sustituto con prioridad " + maxPrioridadProfesor;
                    return null;
                }

                guardado = true;
                guardarCalendario.profesores.Add(temporal);
            }


            // error is null only on success.
            error = null;
            return guardarCalendario;
        }
        
        
    }
}
