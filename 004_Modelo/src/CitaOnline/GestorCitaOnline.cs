using Modelo.Cita_Online;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.CitaOnline
{
    /// <summary>
    /// Per-instance facade over ConfigCitaOnline and the agenda and user services. Lookups are
    /// lazily cached for the lifetime of this object.
    /// </summary>
    public class GestorCitaOnline : Modelo.Cita_Online.ICitaOnline
    {
        private string _instancia;
        
        private Servicios.ServicioAgenda.ServicioAgenda SvcAgenda { get => Factorias.Servicios.ServicioAgenda; }
        private Servicios.ServicioUsuarios.ServicioUsuarios SvcUsuarios { get => Factorias.Servicios.ServicioUsuarios; }

        /// <summary>
        /// Objeto que indica si la cita Online ya ha sido cargada en esta instancia y guarda los datos en caché
        /// </summary>
        private bool _cachearProps = false;

        /// <summary>
        /// Objeto listo para la recuperación de las propiedades de Cita Online
        /// </summary>
        private ConfigCitaOnline _settings = null;
        public ConfigCitaOnline Settings
        {
            get
            {
                // Created on first use. _cachearProps is always false here, so setters write
                // through to the stored configuration.
                if (_settings == null)
                    _settings = new ConfigCitaOnline(_instancia, _cachearProps);
                return _settings;
            }
        }

        /// <summary>
        /// Indica si el usuario tiene Cita Online Habilitada
        /// </summary>
        public bool Habilitar { get => Settings.Habilitar; }

        /// <summary>
        /// Indica el numero de empresa que se utilizará para obtener la información externa
        /// </summary>
        public int EmpresaCitaOnline { get => Settings.EmpresaCitaOnline; }

        /// <summary>
        /// Devuelve el Cliente dado de alta para las relaciones con Cita Online
        /// </summary>
        public clientes Cliente { get => Settings.Cliente; }
        
        /// <summary>
        /// Usurios permitidos para Cita Online, se obtiene de Config de BD
        /// </summary>
        private List<subusu> _usuariosDisponibles = null;
        public List<subusu> UsuariosDisponibles
        {
            get
            {
                // Loaded once and never refreshed, so later changes to SubUsus are not seen by
                // this object.
                if (_usuariosDisponibles == null)
                {
                    var users = SvcUsuarios.obtenerListaUsuariosEstadoAlta(_instancia, EmpresaCitaOnline);
                    // Se cargan los usuarios validos y se quitan los que no estén en la lista de permitidos de ConfigCitaOnline
                    _usuariosDisponibles = users.Where(
                        u => Settings.SubUsus?.Count == 0 || Settings.SubUsus.Contains(u.icodsubusu)).ToList();
                }
                return _usuariosDisponibles;
            }
        }


        /// <summary>
        /// Diccionario con las Listas de descripciones de servicio disponible por usuario
        /// </summary>
        private Dictionary<string, List<int>> _serviciosDisponiblesUsuarios = null;
        public Dictionary<string, List<int>> ServiciosDisponiblesUsuarios {
            get
            {
                // -1 is passed when no Cita Online client exists. Reading Cliente may create that
                // client as a side effect.
                if (_serviciosDisponiblesUsuarios == null)
                    _serviciosDisponiblesUsuarios = SvcAgenda.ObtenerServiciosCitaOnline(_instancia, EmpresaCitaOnline, Cliente?.icodcli ?? -1, Settings.Origen);
                return _serviciosDisponiblesUsuarios;
            }
        }

        /// <summary>
        /// Lista con las descripciones de los servicios disponibles aptos para Cita Online
        /// </summary>
        public List<String> ServiciosDisponibles => ServiciosDisponiblesUsuarios.Keys?.ToList();


        public ConfigCitaOnline GetConfig()
        {
            return Settings;
        }

        public GestorCitaOnline(string instancia)
        {
            _instancia = instancia;
        }

        /// <summary>
        /// Devuelve los huecos disponibles de cita previa
        /// </summary>
        /// <param name="descripcion">Descripción de servicio</param>
        /// <param name="subusu">El usuario para el que se desean los huecos agenda</param>
        /// <param name="desde">fecha de inicio desde la que se buscan los huecos (Comprueba que no se hayan cumplido el máximo de citas en ese día)</param>
        /// <param name="hasta">Fecha de fin. Indique la fecha si desea que sólo se le muestren las horas y no las fechas de los huecos (HH:mm)</param>
        /// <returns></returns>
        public List<DateTime> HuecosDisponibles(string descripcion, int subusu, DateTime desde, DateTime hasta)
        {
            // Uses the same -1 client fallback and the same origin as the services lookup, so
            // slots match the offered services.
            return SvcAgenda.ObtenerHuecosCitaOnline
                (_instancia, EmpresaCitaOnline, descripcion, subusu, desde, hasta, Cliente?.icodcli ?? -1, Settings.Origen);
        }

        /// <summary>
        /// Metodo que configura el icodope y la línea de la cuenta por la que se enviarán los correos de Cita Online
        /// </summary>
        /// <param name="iCodOpe"></param>
        /// <param name="iLinea"></param>
        public void SetCuenta(int iCodOpe, int iLinea)
        {
            Settings.SetCuenta(iCodOpe, iLinea);
        }

        /// <summary>
        /// Metodo que obtiene cuenta de correo de envio de las citas online
        /// </summary>
        /// <returns></returns>
        public cuencorreo GetCuenta()
        {
            return Settings.GetCuenta();
        }
    }
}
