/*
 * Loads one config flag into a checkbox for a company and writes it back through the common
 * service only when it changed. Inicializar stores instance, company and config, and fills the box
 * unless the config is null or the company number is not positive. GuardarDatos then compares the
 * box against that same config.
 */
using Modelo.Factorias;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Comun.Clientes.Paneles.ConfigGenerales
{
    public partial class pnlConfigTrabajadores : UserControl
    {
        public  pnlConfigTrabajadores()
        {
            InitializeComponent();
        }

        private Modelo.Entidades.config _config = null;
        private int _numEmpresa = 0;
        private string _instancia = null;

        public bool MultipleDepartamento { get { return chkMultipleDepartamento.Checked; } set { chkMultipleDepartamento.Checked = value; } }
        
        public void Inicializar(string instancia, int numEmpresa, Modelo.Entidades.config configuracion)
        {
            _config = configuracion;
            _numEmpresa = numEmpresa;
            _instancia = instancia;
            if (_config == null || !(_numEmpresa > 0))
                return;
            
            InicializarCampos();
        }

        public void GuardarDatos()
        {
            
            // An unchanged box makes no service call. Because this reads _config, Inicializar must
            // have stored a config before this runs.
            if (chkMultipleDepartamento.Checked != _config.bMultipleDepartamento)
                GuardarConfigVisualizacion(chkMultipleDepartamento, "bMultipleDepartamento");
        }

        #region métodos privados

        private void InicializarCampos()
        {
            chkMultipleDepartamento.Checked = _config.bMultipleDepartamento;
        }

        private void GuardarConfigVisualizacion(CheckBox check, string nombreCampo)
        {
            // Passes the checkbox state, with the field name supplied by the caller, for the
            // stored instance and company.
            Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(_instancia, _numEmpresa, check.Checked, nombreCampo);
        }

        #endregion
    }
}
