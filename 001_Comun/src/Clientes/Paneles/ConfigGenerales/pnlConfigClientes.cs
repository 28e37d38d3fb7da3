/*
 * Binds this control's checkboxes and template text to a company's config entity and writes
 * changed flags back through the common service. The caller first runs Inicializar with instance,
 * company number and config, which fills the controls. Later, GuardarDatos compares each checkbox
 * with that same config object and saves only the differences. The two browse buttons raise public
 * events, so the host chooses the value.
 */
using Modelo.Factorias;
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Comun.Clientes.Paneles.ConfigGenerales
{
    public partial class pnlConfigClientes : UserControl
    {
        public  pnlConfigClientes()
        {
            InitializeComponent();
        }

        private Modelo.Entidades.config _config = null;
        private int _numEmpresa = 0;
        private string _instancia = null;
        /// <summary>
        /// Raised with txtPlantillaCli as sender, not the button, so a handler can write the chosen
        /// template's description straight into that box.
        /// </summary>
        public EventHandler OnPlantillaClientesClick;
        public EventHandler OnActuPredefCli;

        private Modelo.Servicios.ServicioPlantillas.ServicioPlantillas SvcPlantillas { get { return Modelo.Factorias.Servicios.ServicioPlantillas; } }
        private Modelo.Servicios.ServicioComun.ServicioComun SvcComun { get { return Modelo.Factorias.Servicios.ServicioComun; } }

        /// <summary>
        /// Only the host reads or writes this value; GuardarDatos does not save it.
        /// </summary>
        public bool LineaCliChecked { get { return chkLineasCli.Checked; } set { chkLineasCli.Checked = value; } }
        public string ActuPredefAltaFicha { get { return txtActuPredefAltaFicha.Text; } set { txtActuPredefAltaFicha.Text = value; } }

        public void Inicializar(string instancia, int numEmpresa, Modelo.Entidades.config configuracion)
        {
            _config = configuracion;
            _numEmpresa = numEmpresa;
            _instancia = instancia;
            // The arguments are stored either way, but a null config or a company number of zero
            // or below skips filling the controls, which keep their designer defaults.
            if (_config == null || !(_numEmpresa > 0))
                return;
            
            InicializarCampos();
        }

        private void InicializarCampos()
        {
            // With no template id the box keeps its current text; otherwise the service turns the
            // id into a display description.
            if (_config.idplantillacli.HasValue)
                txtPlantillaCli.Text = SvcPlantillas.ObtenerDescripcionPlantilla(_instancia, _numEmpresa, _config.idplantillacli.Value);
            
            // Setting Checked fires chkCrearActuAltaFichaCli_CheckedChanged when the value
            // changes, which syncs the Enabled state of the dependent controls.
            chkCrearActuAltaFichaCli.Checked = _config.bcrearactuacion_Cliente;
            chkEsRealizadaCli.Checked = _config.MarcarActuRzdDefecto_Cliente;

            chkMostrarServicios.Checked = _config.bMostrarServiciosCli;
        }

        public void GuardarDatos()
        {
            // Each flag is written only when it differs from the loaded config. For example,
            // loaded false and now ticked sends one call with true, while an untouched box sends
            // none. This reads _config, so Inicializar must have stored a config first.
            if (chkCrearActuAltaFichaCli.Checked != _config.bcrearactuacion_Cliente) GuardarConfigVisualizacion(chkCrearActuAltaFichaCli, "bcrearactuacion_Cliente");
            if (chkEsRealizadaCli.Checked != _config.MarcarActuRzdDefecto_Cliente) GuardarConfigVisualizacion(chkEsRealizadaCli, "MarcarActuRzdDefecto_Cliente");
            if (chkMostrarServicios.Checked != _config.bMostrarServiciosCli) GuardarConfigVisualizacion(chkMostrarServicios, "bMostrarServiciosCli");
        }

        #region métodos privados

        private void GuardarConfigVisualizacion(CheckBox check, string nombreCampo)
        {
            SvcComun.actualizarConfigVisualizacion(_instancia, _numEmpresa, check.Checked, nombreCampo);
        }

        private void chkCrearActuAltaFichaCli_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment makes both the browse button and the default-completed
            // checkbox follow the create-action checkbox.
            btnActuPredefCli.Enabled = chkEsRealizadaCli.Enabled = chkCrearActuAltaFichaCli.Checked;
        }

        private void btnPlantillaClientes_Click(object sender, EventArgs e)
        {
            OnPlantillaClientesClick?.Invoke(txtPlantillaCli, e);
        }
        private void btnActuPredefCli_Click(object sender, EventArgs e)
        {
            OnActuPredefCli?.Invoke(txtActuPredefAltaFicha, e);
        }
        #endregion

    }
}
