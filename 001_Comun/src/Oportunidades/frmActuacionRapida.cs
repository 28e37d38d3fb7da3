using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comun.Oportunidades;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun
{
    /// <summary>
    /// Ventana de alta rápida de actuaciones de un cliente (con su oportunidad o tarea) o de un
    /// expediente; se cierra con OK al añadir la actuación.
    /// </summary>
    public class frmActuacionRapida : Controles.IxraLix.LorreVik
    {
        private readonly pnlActuacionRapida pnlActuacion;
        private readonly int icodopor = -1;

        /// <summary>
        /// Con true la ventana se queda abierta para seguir añadiendo; el panel lo desactiva al cerrar.
        /// </summary>
        public bool grabarYSeguir { get; set; }

        /// <summary>
        /// Actuaciones creadas, que el panel deja aquí al cerrar la ventana.
        /// </summary>
        public List<IActuacion> ActuacionesCreadas { get; set; } = new List<IActuacion>();

        /// <summary>
        /// Última actuación creada por el panel.
        /// </summary>
        public IActuacion ActuacionCreada => pnlActuacion.actuCreada;

        /// <summary>
        /// Alta en el historial del cliente, asociada a la oportunidad icodopor (-1 ninguna).
        /// </summary>
        public frmActuacionRapida(ContextoUsu contexto, int icodcli, int icodopor, bool esTarea, contacto contacto = null,
            bool opcion1 = false, bool opcion2 = false, bool opcion3 = false, bool opcion4 = false, bool opcion5 = false)
            : this()
        {
            this.icodopor = icodopor;
            pnlActuacion.Inicializar(icodcli, icodopor, contexto);
        }

        /// <summary>
        /// Alta en el historial del expediente.
        /// </summary>
        public frmActuacionRapida(ContextoUsu contexto, int inumexp, int iyear)
            : this()
        {
            pnlActuacion.Inicializar(contexto, inumexp, iyear);
        }

        public frmActuacionRapida(ContextoUsu contexto, int inumexp, int iyear, bool opcion1, bool opcion2, bool opcion3, bool opcion4, bool opcion5, bool opcion6, bool opcion7)
            : this(contexto, inumexp, iyear)
        {
        }

        private frmActuacionRapida()
        {
            pnlActuacion = new pnlActuacionRapida { Dock = DockStyle.Fill, Name = "pnlActuacion" };
            Controls.Add(pnlActuacion);
            ClientSize = pnlActuacion.Size;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Text = "Actuación rápida";
            pnlActuacion.ActuacionAgregada += s =>
            {
                ActuacionesCreadas = pnlActuacion.actuacionesCreadas.Keys.ToList();
                if (!grabarYSeguir)
                    DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// True si se ha añadido alguna actuación a la oportunidad, que entonces hay que recargar.
        /// </summary>
        public bool DatosOportunidadesModificados()
        {
            return icodopor > 0 && ActuacionesCreadas.Count > 0;
        }
    }
}
