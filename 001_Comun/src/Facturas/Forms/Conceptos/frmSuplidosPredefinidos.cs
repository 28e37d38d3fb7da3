/*
 * Edits one predefined suplidos entry in a modal dialog, either creating it or updating an
 * existing one. The constructor binds both account selectors to the instance and company. It then
 * either prepares empty fields through Inicializar or fills them from the given entity through
 * cargarCampos. The area and reference fields become visible only when the matching configuration
 * flags are set. On Aceptar, the controls are copied into a new entity, which is passed to the
 * create or update service call.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using Modelo;
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;

namespace Comun.Facturas.Forms.Conceptos
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSuplidosPredefinidos : Form
    {
        private int _numEmpresa;
        private string _instancia;

        private Modelo.Entidades.suplidos _supl;
        private String descrip = "";

        /// <summary>
        /// Account prefix, applied only to the main account selector and only when creating a new
        /// entry.
        /// </summary>
        private const string PREF_CUENTA = "561";
        private bool _esAlta = false;


        public frmSuplidosPredefinidos(string instancia, int numEmpresa, Modelo.Entidades.suplidos supl, bool esAlta)
        {
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            cta.inicializar(instancia, numEmpresa);
            contrapart.inicializar(instancia, numEmpresa);
            _supl = supl;
            _esAlta = esAlta;
            if (esAlta)
                Inicializar();
            else
                cargarCampos(supl);
        }

        private void cargarCampos(Modelo.Entidades.suplidos supl)
        {
            descripcion.CampoTexto.Text = supl.descripcion;
            cta.Cuenta = supl.cuenta;
            contrapart.Cuenta = supl.contrapartida;
            txtNotas.TextoRtf = supl.notas; 
            // Keeps the description as it was loaded, so the update call still receives it after
            // the user edits the text field.
            descrip = supl.descripcion;



            if (AppContext.AppContext.configuracion.bmostrarareafactu)
            { 

                cbArea.Visible = true;
                MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, cbArea, "cuencli", "area", null, TipoComboEditable.ComboValores);
                cbArea.Text = supl.area;
            }
            if (AppContext.AppContext.configuracion.bMostrarRefServSupGast)

                Referencia.Visible = true;
                Referencia.CampoTexto.Text = supl.referencia;
           

        }




        private void Inicializar()
        {
            int ejercicio = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(_instancia, _numEmpresa, DateTime.Now.Year);
            cta.Prefijo = PREF_CUENTA;

            // Sets up both selectors again, now with the fiscal year the service returns for the
            // current calendar year; the prefix is assigned before this call.
            cta.inicializar(_instancia, _numEmpresa, ejercicio);
            contrapart.inicializar(_instancia, _numEmpresa, ejercicio);

            if (AppContext.AppContext.configuracion.bmostrarareafactu) { 
               cbArea.Visible = true;
                MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, cbArea, "cuencli", "area", null, TipoComboEditable.ComboValores);
            }
            if (AppContext.AppContext.configuracion.bMostrarRefServSupGast)
           
                Referencia.Visible = true;
           
        }


        private void btnAceptar_Click(object sender, EventArgs e)
        {
          

            if (System.String.IsNullOrEmpty(descripcion.CampoTexto.Text))
            {
                System.Windows.Forms.MessageBox.Show("El campo descripción es obligatorio", "Aviso", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // The button's DialogResult is OK, so resetting it here keeps the dialog open when
                // the description is empty.
                DialogResult = DialogResult.None;
            }
            else
            {
                // A fresh entity is built from the controls, and the _supl given to the
                // constructor is left unchanged; area and reference are read even when their
                // fields are hidden.
                suplidos supla = new suplidos();
                supla.descripcion = descripcion.CampoTexto.Text ;
                supla.cuenta = cta.Cuenta;
                supla.contrapartida = contrapart.Cuenta;
                supla.notas = txtNotas.TextoRtf;
                supla.area = cbArea.Text;
                supla.referencia = Referencia.CampoTexto.Text;
                if (_esAlta)
                {
                    ServicioSuplidos.crearSuplido(_instancia, _numEmpresa, supla);
                }
                else
                    ServicioSuplidos.actualizarSuplido(_instancia, _numEmpresa, descrip, supla);
            }
            
        }

     

        
    }
}
