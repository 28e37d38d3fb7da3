/*
 * Modal dialog that edits one partidosjudi record. The constructor rejects records with codigo
 * below 1, Load prepares the fields and shows the record's values, and Aceptar writes the field
 * text back into the caller's object and then saves it. Cancel works through the designer's
 * CancelButton.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Juridico
{
    public partial class frmEditarPartidoJudicial : Controles.IxraLix.LorreVik
    {
        private String _instancia;
        private Int32 _numEmpresa;

        private partidosjudi _partido;

        public frmEditarPartidoJudicial(String instancia, Int32 numEmpresa, partidosjudi partido)
        {
            // Runs before InitializeComponent, so an invalid record throws before any controls are
            // built; a null partido fails here too.
            if (partido.codigo < 1) throw new ArgumentException("El partido no tiene código de procurador.");
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;

            _partido = partido;
        }

        private void CargarDatos()
        {
            this.mnNombre.Text = _partido.nombre;
            this.mnDireccion.Text = _partido.direccion;
            this.mnPoblacion.Text = _partido.poblacion;
            this.mnCodPostal.Text = _partido.codpostal;
            this.mnProvincia.Text = _partido.provincia;
            this.mnTelefono.Text = _partido.telefono;
            this.mnCorreo.Text = _partido.email;
            this.mnAyuntamientos.Text = _partido.ayuntamientos;
            this.mnServiciosComunes.Text = _partido.serviciosComunes;
        }

        private void GuardarDatos()
        {
            _partido.nombre = this.mnNombre.Text;
            _partido.direccion = this.mnDireccion.Text;
            _partido.poblacion = this.mnPoblacion.Text;
            _partido.codpostal = this.mnCodPostal.Text;
            _partido.provincia = this.mnProvincia.Text;
            _partido.telefono = this.mnTelefono.Text;
            _partido.email = this.mnCorreo.Text;
            _partido.ayuntamientos = this.mnAyuntamientos.Text;
            _partido.serviciosComunes = this.mnServiciosComunes.Text;

            // Picks the call by linea: linea 3 updates the existing row, while linea 0 or below
            // creates a new one.
            if (_partido.linea > 0) Modelo.Factorias.Servicios.ServicioProcuradores.actualizarPartidoJudicial(_instancia, _numEmpresa, _partido);
            else Modelo.Factorias.Servicios.ServicioProcuradores.crearPartidoJudicial(_instancia, _numEmpresa, _partido);
        }

        private void frmEditarPartidoJudicial_Load(object sender, EventArgs e)
        {
            // Geographic setup runs before CargarDatos, which then sets the postcode, town and
            // province text from the record.
            GestionGeografica.InicializarDatosGeograficos(_instancia, this.mnPoblacion, this.mnProvincia, this.mnCodPostal, null);
            this.CargarDatos();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.GuardarDatos();
            // Only reached if GuardarDatos returns, so an exception while saving leaves the result
            // unset.
            this.DialogResult = DialogResult.OK;
        }
    }
}
