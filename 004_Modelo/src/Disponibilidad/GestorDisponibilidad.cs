using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Disponibilidad
{
    /// <summary>
    /// Clase que gestiona los huecos disponibles (libres) de la agenda
    /// </summary>
    public class GestorDisponibilidad
    {
        private string instancia;
        private int numEmpresa;
        private Entidades.config configuracion;

        /// <summary>
        /// Contiene los planes de los usuarios
        /// </summary>
        private Dictionary<int, PlanUsuario> planesUsuario;

        /// <summary>
        /// Diccionario que relaciona cliente con operador
        /// </summary>
        private Dictionary<int, int> clienteOperador;

        /// <summary>
        /// Contiene los huecos libres de la agenda
        /// </summary>
        private List<bloqueAgenda> huecosDisponibles;

        public GestorDisponibilidad(string instancia, int numEmpresa, Entidades.config configuracion)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            planesUsuario = new Dictionary<int, PlanUsuario>();
            huecosDisponibles = new List<bloqueAgenda>();
            cargarClienteOperador();
        }

        /// <summary>
        /// Obtiene los huecos disponibles para los usuarios durante el rango de fechas indicado.
        /// </summary>
        public List<bloqueAgenda> cargarHuecosDisponibles(List<int> usuarios, DateTime fechaDesde, DateTime fechaHasta, DateTime? horaDesde, DateTime? horaHasta, List<DayOfWeek> diasSeleccionados)
        {
            // The returned list is this same field, cleared on every call, so a list held from an
            // earlier call changes when the method runs again.
            huecosDisponibles.Clear();
            Dictionary<DateTime, List<bloqueAgenda>> huecosPorFecha = new Dictionary<DateTime, List<bloqueAgenda>>();

            // Actualizamos los planes individuales de cada usuario seleccionado
            foreach (int usuario in usuarios)
            {
                // Plans are cached per user for the life of this object, so shift and operator
                // configuration loaded here is not reloaded on later searches.
                if (!planesUsuario.ContainsKey(usuario))
                {
                    // Users with id zero or below get no worker client code and therefore no
                    // operator, so their plan falls back to the default schedule.
                    int? icodcli = usuario > 0 ? Factorias.Servicios.ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, usuario) : (int?)null;
                    int? codOpe = (int?)null;
                    if (icodcli != null)
                        codOpe = clienteOperador.ContainsKey(icodcli.Value) ? (int?)clienteOperador[icodcli.Value] : (int?)null;

                    planesUsuario.Add(usuario, new PlanUsuario(instancia, numEmpresa, configuracion, usuario, icodcli, codOpe));
                }
            }

            // Ahora tenemos todos los planes de los usuarios cargados
            foreach (int usuario in usuarios)
            {
                Dictionary<DateTime, List<bloqueAgenda>> huecosUsuario = planesUsuario[usuario].recargarPlan(fechaDesde, fechaHasta, horaDesde, horaHasta, diasSeleccionados);
                foreach (DateTime fecha in huecosUsuario.Keys)
                {
                    // The first user's list for a date is stored by reference and later users'
                    // slots are appended to it, which also grows that plan's own huecosLibres list
                    // for the date.
                    if (huecosPorFecha.ContainsKey(fecha))
                        huecosPorFecha[fecha].AddRange(huecosUsuario[fecha]);
                    else
                        huecosPorFecha.Add(fecha, huecosUsuario[fecha]);
                }
            }

            // Ya tenemos los huecos por fecha, además de disponibilidad general
            foreach (DateTime fecha in huecosPorFecha.Keys)
            {
                // Order follows dictionary insertion: dates as first seen across users, then
                // within a date the users in the order given.
                huecosDisponibles.AddRange(huecosPorFecha[fecha]);
            }

            return huecosDisponibles;
        }

        /// <summary>
        /// Carga en un diccionario una relación con icodcli como clave y codope como valor
        /// Eso permite obtener el codope de un cliente sin tener que hacer muchas consultas a BBDD
        /// </summary>
        private void cargarClienteOperador()
        {
            clienteOperador = new Dictionary<int, int>();
            // Runs one permissions query per operator, so construction cost grows with the number
            // of operators.
            DataTable dtOperadores = Factorias.Servicios.ServicioOperador.obtenerOperadores(instancia);
            foreach (DataRow drOperador in dtOperadores.Rows)
            {
                int codope = Convert.ToInt32(drOperador["codope"]);
                Entidades.trabajadorOperador permisosOperador = Factorias.Servicios.ServicioOperador.obtenerPermisosOperador(instancia, codope, numEmpresa);
                if (permisosOperador != null)
                {
                    // When several operators share the same client code, the last operator read
                    // wins.
                    if (!clienteOperador.ContainsKey(permisosOperador.icodcli))
                        clienteOperador.Add(permisosOperador.icodcli, codope);
                    else
                        clienteOperador[permisosOperador.icodcli] = codope;
                }
            }
        }
    }
}
