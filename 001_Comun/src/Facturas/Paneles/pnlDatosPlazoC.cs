namespace Comun.Facturas.Paneles
{
    using Auxiliar;
    using Comun.Facturas.Forms;
    using Modelo.Entidades;
    using Modelo.Factorias;
    using Modelo.Servicios.ServicioCobros;
    using System;
    using System.Windows.Forms;

    public partial class pnlDatosPlazoC : Controles.IxraLix.MNUserControl
    {
        private string instancia;
        private int numEmpresa, idPlazo;
        /// <summary>
        /// Null until a predefined day is picked in this panel; CargarDatos never fills it from the
        /// plazo.
        /// </summary>
        private int? iddiacobro;

        public event TipoImporteCambiadoHandler TipoImporteCambiado;
        /// <summary>
        /// The value passed is the combo text, an enum member name of ServicioCobros.TipoImporte.
        /// </summary>
        public delegate void TipoImporteCambiadoHandler(object sender, string valor);

        public pnlDatosPlazoC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// inicializamos los datos del panel
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        public void Inicializar(string instancia, int numEmpresa)
        {

            // Must run before CargarDatos or the days button, which both read instancia and
            // numEmpresa. The amount-type combo is bound before its change handler is attached, so
            // binding raises no event.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;

            // Cargamos el combo Tipo importe  fijo   ,vencimiento parcial
            ((ComboBox)cmbTipoImporte.CampoCombo).DataSource = Enum.GetValues(typeof(ServicioCobros.TipoImporte));

            // Cargamos los datos de los combos
               MNComboBoxEditable.crearComboBoxEditable(instancia, 0, this.cmbTipoPlazo, "plazosc", "stipoplazo", null, TipoComboEditable.ComboValores, null, null);

            //Eveno de los dias de cobro 
            ((Button)txtDiasCobro.CampoBoton).Click += new System.EventHandler(this.btnDiasCobro_Click);
            txtDiasCobro.CampoTexto.KeyDown += new KeyEventHandler(txtDiasCobro_KeyDown);
            ((ComboBox)cmbTipoImporte.CampoCombo).SelectedIndexChanged += new EventHandler(cmbTipoImporte_SelectedIndexChanged);
        }
       
        /// <summary>
        /// Funcion para Guardar los cambios del plazo que han sido modificados
        /// </summary>
        /// <param name="plazo"></param>
        public void GuardarDatos(plazosc plazo)
        {
          
           // An empty order field leaves plazo.orden as it was.
           if(!string.IsNullOrEmpty(((TextBox)this.txtOrden.CampoNumero).Text))
               plazo.orden = Convert.ToInt32(((TextBox)this.txtOrden.CampoNumero).Text);

            plazo.referencia = txtRef.CampoTexto.Text;
            plazo.descripcion = txtDescripcion.CampoTexto.Text;

            // The text is matched against the enum names; empty or unmatched text leaves
            // itipoimporte unchanged.
            if (!string.IsNullOrEmpty(((ComboBox)this.cmbTipoImporte.CampoCombo).Text))
            {
                if (((ComboBox)this.cmbTipoImporte.CampoCombo).Text == ServicioCobros.TipoImporte.Porcentual.ToString())
                    plazo.itipoimporte = (int)ServicioCobros.TipoImporte.Porcentual;

                if (((ComboBox)this.cmbTipoImporte.CampoCombo).Text == ServicioCobros.TipoImporte.Proporcional.ToString())
                    plazo.itipoimporte = (int)ServicioCobros.TipoImporte.Proporcional;

                if (((ComboBox)this.cmbTipoImporte.CampoCombo).Text == ServicioCobros.TipoImporte.Fijo.ToString())
                    plazo.itipoimporte = (int)ServicioCobros.TipoImporte.Fijo;
            }
               
            //stipo  vencimiento mensual  y trimestral
            plazo.stipoplazo = ((ComboBox)this.cmbTipoPlazo.CampoCombo).Text;
           
            //Dias de cobro predefinido
            if (!string.IsNullOrEmpty(txtDiasCobro.CampoTexto.Text) &&  iddiacobro != null)
            {
                // If the field is empty or no day was picked, plazo.iddiascobro keeps its previous
                // value.
                plazo.iddiascobro = iddiacobro;
            }
            
        }
      /// <summary>
      /// Lets the caller unlock the amount type after CargarDatos has disabled it.
      /// </summary>
      public void HabilitarComboImporte(bool enable)
        {
            ((ComboBox)cmbTipoImporte.CampoCombo).Enabled = enable;
        }
        /// <summary>
        /// carrgar datos de plazo en los dferentes campos de la ventana
        /// </summary>
        /// <param name="plazo"></param>
        public void CargarDatos(plazosc plazo)
        {
            // An existing plazo must have itipoimporte set, and its amount type is locked. A null
            // plazo is a new one and gets the next order, for example a max of 4 gives 5.
            if (plazo != null)
            {
                //Personalizamos los txt de la ventana
               txtDescripcion.CampoTexto.Text = plazo.descripcion;
                ((TextBox)this.txtOrden.CampoNumero).Text= plazo.orden.ToString();
                this.txtRef.CampoTexto.Text = plazo.referencia;

                //Personalizamos los combobox
                ((ComboBox)this.cmbTipoPlazo.CampoCombo).Text = plazo.stipoplazo;
                ((ComboBox)this.cmbTipoImporte.CampoCombo).Text = ((ServicioCobros.TipoImporte)plazo.itipoimporte.Value).ToString();

                ((ComboBox)this.cmbTipoImporte.CampoCombo).Enabled = false;


            }
            else
                //Obtener el Maximo orden de los plazos
                ((TextBox)this.txtOrden.CampoNumero).Text = (Modelo.Factorias.Servicios.ServicioCobros.obtenerMaxOrdenPlazos(instancia, numEmpresa) + 1).ToString();
        }
        void cmbTipoImporte_SelectedIndexChanged(object sender, EventArgs e)
        {
          TipoImporteCambiado(sender, ((ComboBox)cmbTipoImporte.CampoCombo).Text);
        }
        private void btnDiasCobro_Click(object sender, EventArgs e)
        {
            frmSeleccionarDiasCobro ventana = new frmSeleccionarDiasCobro(this.instancia, numEmpresa);
            if (ventana.ShowDialog() == DialogResult.OK)
            {
                // Cancel or no selection keeps the previous day and text.
                if (ventana.diaSeleccionado != null)
                {
                    txtDiasCobro.CampoTexto.Text = ventana.diaSeleccionado.descripcion;
                  
                    this.iddiacobro = ventana.diaSeleccionado.id;
                }
            }
        }
        /// <summary>
        /// Evento Suprimir contenido de la selección de días de cobro predefinido
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDiasCobro_KeyDown(object sender, KeyEventArgs e)
        {
            //Si se pulsa suprmir eliminar los datos introducidos en la selección de días de cobro
            if (e.KeyCode == Keys.Delete)
            {
                txtDiasCobro.CampoTexto.Text = "";
                // The text and id are cleared together so GuardarDatos skips the day.
                this.iddiacobro = null;
                e.Handled = true;
            }
        }

     

    }
}
