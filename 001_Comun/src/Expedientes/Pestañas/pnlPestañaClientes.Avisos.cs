/*
 * Connects the panel to the update notices passed between tabs. It keeps the notifier it is given,
 * announces its own changes under a key derived from tipoCliente, and reloads itself when a notice
 * with the same key arrives.
 */
using System.Windows.Forms;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaClientes : UserControl, IActuNotificable
    {
        /// <summary>
        /// Clave con la que el expediente relaciona esta pestaña según el tipo de ficha que lista.
        /// </summary>
        private string TipoActualizacion
        {
            get
            {
                switch (tipoCliente)
                {
                    case ServicioClientes.tipoCliente.Tercero: return "terceros";
                    case ServicioClientes.tipoCliente.Trabajador: return "trabajadores";
                    case ServicioClientes.tipoCliente.Alumno: return "alumnos";
                    // Every type not listed above, including Cliente and Paciente, maps to
                    // "clientes", so those panels reload on each other's notices.
                    default: return "clientes";
                }
            }
        }

        public bool Initialized()
        {
            return fInitialized;
        }

        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Only notices under this panel's own key trigger the forced reload. Any other key is
            // ignored.
            if (tipoActualizacion == TipoActualizacion)
                CargarTabla(true, true);
        }

        public void notificarAvisoActualizacion()
        {
            // Until establecerNotificador has been called, the notice is silently dropped.
            if (notificador != null) notificador.notificarAvisoActualizacion(this, TipoActualizacion);
        }
    }
}
