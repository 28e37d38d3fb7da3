/*
 * A user control that lets the user choose whether a client gets a rating-request email when a job
 * is carried out, and which mail template that email uses. The values stored by Inicializar are
 * what the template picker and the template lookup receive, so it should run before the picker
 * button is used. cargarDatosDesdeActuacion fills the checkbox and template from a job, and
 * pasarDatosAActuacion writes them back. Unchecking the box drops the chosen template and shows
 * the grey placeholder again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Comun;
using Modelo.Entidades;
using Modelo.Gestor;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class SolicitudValoraciones : UserControl
    {
        #region Propiedades y campos
        private string _instancia;
        private int _numEmpresa;
        private Operador _operador;
        private config _configuracion;
        /// <summary>
        /// Set only by establecerPlantilla with a non-null template; null means no template is
        /// chosen.
        /// </summary>
        private mailplantillas _plantillaValoracionActuacion;
        #endregion

        #region Constructor e Inicializacion
        public SolicitudValoraciones()
        {
            InitializeComponent();
            AplicarEstiloTextoVacio();
        }

        /// <summary>
        /// Reflects only the checkbox; it does not check that a template has been chosen.
        /// </summary>
        public bool valoracionSolicitada => chkSolicitudValoracionesActuacionClienteRealizada.Checked;

        private void AplicarEstiloTextoVacio()
        {
            RecordatoriosAutomaticos.AplicarTextoATextBox(
                txtPlantillaSolicitudValoracionesActuacionClienteRealizada,
                " Selecciona una plantilla ",
                true);
        }

        public void Inicializar(string instancia, int numEmpresa, Operador operador, config configuracion)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
            _configuracion = configuracion;
        }
        #endregion

        #region Métodos públicos
        public void pasarDatosAActuacion(IActuacionValorableCliente actuacion)
        {
            // An unchecked box clears the flag and the template on the job.
            actuacion.emailCliRealizarActuacion = (short)(chkSolicitudValoracionesActuacionClienteRealizada.Checked ? 1 : 0);
            // With the box checked this is null only when no template has been chosen.
            actuacion.emailCliRealizarActuacionPlantillaID = chkSolicitudValoracionesActuacionClienteRealizada.Checked ? this._plantillaValoracionActuacion?.id : null;
        }

        public void cargarDatosDesdeActuacion(IActuacionValorableCliente actuacionValorable)
        {
            // A null job and a null template ID both lead to clearing the template.
            if (actuacionValorable?.emailCliRealizarActuacionPlantillaID != null)
            {
                cargarPlantillaPorID(actuacionValorable.emailCliRealizarActuacionPlantillaID.Value);
            }
            else
            {
                limpiarPlantilla();
            }

            // Runs after the template is loaded. If the box goes from checked to unchecked here,
            // CheckedChanged clears the template just loaded.
            chkSolicitudValoracionesActuacionClienteRealizada.Checked =
                actuacionValorable?.emailCliRealizarActuacion != null && actuacionValorable.emailCliRealizarActuacion == 1;
        }

        public void limpiarTodo()
        {
            chkSolicitudValoracionesActuacionClienteRealizada.Checked = false;
            limpiarPlantilla();
        }
        #endregion

        #region Métodos privados
        private void cargarPlantillaPorID(int id)
        {
            // A null result falls through establecerPlantilla to limpiarPlantilla.
            var plantilla = ServicioCorreo.obtenerPlantilla(_instancia, id, false, false);
            establecerPlantilla(plantilla);
        }

        private void establecerPlantilla(mailplantillas plantilla)
        {
            if (plantilla != null)
            {
                this._plantillaValoracionActuacion = plantilla;
                // Setting the text also raises TextChanged, which sets the colour again from the
                // placeholder comparison.
                txtPlantillaSolicitudValoracionesActuacionClienteRealizada.Text = this._plantillaValoracionActuacion.nombre;
                txtPlantillaSolicitudValoracionesActuacionClienteRealizada.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                limpiarPlantilla();
            }
        }

        private void limpiarPlantilla()
        {
            this._plantillaValoracionActuacion = null;
            AplicarEstiloTextoVacio();
        }
        #endregion

        #region Eventos
        private void btnPlantillaSolicitudValoracionesActuacionClienteRealizada_Click(object sender, EventArgs e)
        {
            var selector = new PlantillasCorreo.frmPlantillasCorreo(
                _instancia,
                _numEmpresa,
                _operador,
                "Valoraciones", _configuracion,
                false, false, default(ModulosControl?), true) { Seleccionar = true };

            selector.WindowState = FormWindowState.Normal;
            selector.StartPosition = FormStartPosition.CenterScreen;

            if (selector.ShowDialog(this) == DialogResult.OK && selector.Plantilla != null)
            {
                // The template is fetched again by its ID instead of using the picker's object. A
                // cancelled dialog or no selection keeps the current template.
                cargarPlantillaPorID(selector.Plantilla.Id);
            }
        }

        private void txtPlantillaSolicitudValoracionesActuacionClienteRealizada_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox != null)
            {
                // Writing the placeholder raises TextChanged again; that second pass sees
                // non-empty text, so it does not loop.
                if (string.IsNullOrEmpty(textbox.Text))
                    textbox.Text = " Selecciona una plantilla ";

                // The exact placeholder string, spaces included, decides the colour, so it must
                // match the one in AplicarEstiloTextoVacio.
                textbox.ForeColor = (textbox.Text == " Selecciona una plantilla ")
                    ? System.Drawing.Color.Gray
                    : System.Drawing.Color.Black;
            }
        }

        private void chkSolicitudValoracionesActuacionClienteRealizada_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box does not pick a template; only unchecking does anything here.
            if (!chkSolicitudValoracionesActuacionClienteRealizada.Checked)
            {
                limpiarPlantilla();
            }
        }
        #endregion
    }
}
