/*
 * Holds the database instance and the operator of a session, and loads the general configuration
 * and the supervisor operator on first read. Both cached values stay until the instance changes.
 */
using Modelo.Entidades;

namespace Modelo.Contexto
{
    /// <summary>
    /// Contexto común de trabajo: instancia de base de datos, operador y configuración general.
    /// </summary>
    public class ContextoCom
    {
        private string _instancia;
        public string instancia
        {
            get { return _instancia; }
            set
            {
                // Assigning the same instance keeps the cached values; a different one clears
                // them.
                if (_instancia != value)
                {
                    _instancia = value;
                    RecargarConfiguracion();
                }
            }
        }

        public Operador operador;

        private configgenerales _confGeneral;
        public configgenerales confGeneral
        {
            get
            {
                // Loaded for the current instance on first read, and reloaded after
                // RecargarConfiguracion or after a null is assigned.
                if (_confGeneral == null) _confGeneral = Configuracion.ObtenerConfiguracion.getConfiggenerales(instancia);
                return _confGeneral;
            }
            set { _confGeneral = value; }
        }

        private Operador _supervisorDirectorioActivo;
        /// <summary> Operador supervisor, para el login contra el directorio activo </summary>
        public Operador supervisorDirectorioActivo
        {
            get
            {
                if (_supervisorDirectorioActivo == null) _supervisorDirectorioActivo = Factorias.Servicios.ServicioOperador.buscarOperador(instancia, "Supervisor");
                return _supervisorDirectorioActivo;
            }
        }

        public ContextoCom(string instancia, Operador operador)
        {
            // Sets the field directly, so RecargarConfiguracion does not run; nothing has been
            // cached yet at this point.
            _instancia = instancia;
            this.operador = operador;
        }

        protected virtual void RecargarConfiguracion()
        {
            _confGeneral = null;
            _supervisorDirectorioActivo = null;
        }
    }
}
