using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;

using Modelo.Entidades;

namespace Comun.Clientes.Pestañas
{
    public partial class pnlPestañaPadres : UserControl
    {
        //Contexto compuesto de las propiedades y métodos para invocar a los servicios
        private Modelo.Contexto.ContextoUsu contexto;

        //Identifica si ya se ha cargado los datos en los campos para no cargarlos de nuevo
        private bool cargadodatos = false;

        //Indica si los campos son de solo lectura
        private bool _SoloLectura = false;

        //Obtiene o establece un valor que determina si es de solo lectura
        [DefaultValue(false)]
        public bool SoloLectura
        {
            get
            {
                return _SoloLectura;
            }
            set
            {
                if (_SoloLectura != value)
                    _SoloLectura = value;

                // Runs even when the value has not changed, so setting true again reapplies
                // read-only to every field.
                InhabilitarCampos();
            }
        }

        /// <summary>
        /// Customer whose tutor fields are shown; set by InicializarDatos and replaced by
        /// GuardarDatos.
        /// </summary>
        private Modelo.Entidades.clientes _cliente;

        //Necesario para el diseñador de Windows Forms
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// La personalización del control se realiza aquí, por ejemplo, agregarle tooltips...
        /// </summary>
        public pnlPestañaPadres()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Utilizar estos métodos para asignar el cliente al que pertenecen los campos
        /// </summary>
        /// <param name="contexto">Objeto que contiene las variables necesarias para acceder a los DAO</param>
        /// <param name="icodcli">Código del cliente del que se quieren visualizar los campos</param>
        public void InicializarDatos(Modelo.Contexto.ContextoUsu contexto, int icodcli)
        {
            // Looks the customer up by code in the context's company, then hands it to the other
            // overload.
            InicializarDatos(contexto, Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(((Modelo.Contexto.ContextoCom)contexto).instancia,
                     contexto.numEmpresa, icodcli, true));
        }
               
        public void InicializarDatos(Modelo.Contexto.ContextoUsu contexto,Modelo.Entidades.clientes cliente)
        {
            this.contexto = contexto;
            this._cliente = cliente;

            // Reset so the next CargarDatos fills the fields from this customer instead of keeping
            // the previous customer's values.
            this.cargadodatos = false;                       
        }

        /// <summary>
        /// Carga las variables en los campos, siempre que no se hayan cargado externamente antes
        /// </summary>
        public void CargarDatos()
        {
            if (!cargadodatos)
            {
                // The flag is set before filling, so later calls keep whatever the user has typed.
                cargadodatos = true;                
                mnNombreTutor1.Text = _cliente.snombretutor1;
                mnNifTutor1.Text = _cliente.sniftutor1;
                mnTelefonoTutor1.Text = _cliente.stelefonotutor1;
                mnEmailTutor1.Text = _cliente.emailtutor1;
                // A null flag loads as unchecked, the same as 0.
                mnFacturarTutor1.CampoCheck.Checked = _cliente.facturartutor1 != null ? _cliente.facturartutor1 == 1 : false;
                mnNombreTutor2.Text = _cliente.snombretutor2;
                mnNifTutor2.Text = _cliente.sniftutor2;
                mnTelefonoTutor2.Text = _cliente.stelefonotutor2;
                mnEmailTutor2.Text = _cliente.emailtutor2;
                // Tutor 2 is only marked when tutor 1 is not, so a record stored with both flags
                // at 1 loads with tutor 1 as the one invoiced.
                mnFacturarTutor2.CampoCheck.Checked = _cliente.facturartutor2 != null ? _cliente.facturartutor2 == 1 && !mnFacturarTutor1.CampoCheck.Checked : false;
            }

            mnFacturarTutor1.CampoCheck.Click += new EventHandler(facturarmadre_Click);
            mnFacturarTutor2.CampoCheck.Click += new EventHandler(facturarpadre_Click);
        }
      

        /// <summary>
        /// Guarda los datos en el cliente, para poder ser recuperado una vez se ha cerrado el usercontrol
        /// </summary>
        public void GuardarDatos(clientes cliente)
        {

            // The values are written into the object passed in, which also becomes the customer
            // this tab holds.
            _cliente = cliente;

            // Madre/Tutor1
            _cliente.snombretutor1 = mnNombreTutor1.Valor.ToString();
            _cliente.sniftutor1 = mnNifTutor1.Valor.ToString();
            _cliente.stelefonotutor1 = mnTelefonoTutor1.Valor.ToString();
            _cliente.emailtutor1 = mnEmailTutor1.Valor.ToString();
            // The flag is always saved as 0 or 1, never null, even when it loaded as null.
            _cliente.facturartutor1 = (short?)(mnFacturarTutor1.CampoCheck.Checked ? 1 : 0);

            // Padre/Tutor2
            _cliente.snombretutor2 = mnNombreTutor2.Valor.ToString();
            _cliente.sniftutor2 = mnNifTutor2.Valor.ToString();
            _cliente.stelefonotutor2 = mnTelefonoTutor2.Valor.ToString();
            _cliente.emailtutor2 = mnEmailTutor2.Valor.ToString();
            _cliente.facturartutor2 = (short?)(mnFacturarTutor2.CampoCheck.Checked ? 1 : 0);
        }

        #region Eventos

        /// <summary>
        /// Checking one invoice box clears the other, so at most one tutor is invoiced; unchecking
        /// a box leaves the other as it is.
        /// </summary>
        private void facturarmadre_Click(object sender, EventArgs e)
        {
            if (mnFacturarTutor1.CampoCheck.Checked)
                mnFacturarTutor2.CampoCheck.Checked = false;           
        }

        private void facturarpadre_Click(object sender, EventArgs e)
        {
            if (mnFacturarTutor2.CampoCheck.Checked)
                mnFacturarTutor1.CampoCheck.Checked = false;            
        }

        #endregion

        /// <summary>
        /// Inhabilita los campos introducidos en el form
        /// </summary>
        private void InhabilitarCampos()
        {
            mnNombreTutor1.SoloLectura = SoloLectura;
            mnNifTutor1.SoloLectura = SoloLectura;
            mnTelefonoTutor1.SoloLectura = SoloLectura;
            mnEmailTutor1.SoloLectura = SoloLectura;
            mnFacturarTutor1.SoloLectura = SoloLectura;
            mnNombreTutor2.SoloLectura = SoloLectura;
            mnNifTutor2.SoloLectura = SoloLectura;
            mnTelefonoTutor2.SoloLectura = SoloLectura;
            mnEmailTutor2.SoloLectura = SoloLectura;
            mnFacturarTutor2.SoloLectura = SoloLectura;
        }
    }
}
