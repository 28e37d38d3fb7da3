/*
 * A dialog that collects how a charge is taken: date, amount, concept, payment method, user, cash
 * account, optional print template and notes. The constructor fills the payment methods, sets up
 * the account and user selectors and prefills method and account from the client's record. Load
 * then sets today's date, applies the amount settings and sizes the buttons panel. Callers set
 * properties and call the show/hide methods between construction and showing, then read back the
 * public properties, Notas, nombrePlantilla and Cobrar().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Comun.Seleccion;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmFormaCobro : Form
    {
        public const string PLANTILLA_TICKET = "ticketCobro";
        public const string PLANTILLA_PREVISION = "PlantillaPrevcobros";
        /// <summary>
        /// Read by Load as the initial amount and upper limit, then overwritten on every amount
        /// edit, so after closing it holds the entered amount.
        /// </summary>
        public decimal importeVisible { get; set; }
        public bool importeSoloLectura { get; set; }
        public bool EntregaaCuenta { get; set; }
        public bool ImprimirCobro { get; set; }
        public string nombrePlantilla { get; set; }
        public int usuario
        {
            get { return ctrlSeleccionUsuarios.Usuario; }
            set { ctrlSeleccionUsuarios.Usuario = value; }
        }
        public string FormaCobro { get { return cbxFormaPago.Text; } set { cbxFormaPago.Text = value; } }
        public string Cuenta { get { return ctrlSeleccionCuentaContable1.Cuenta; } set { ctrlSeleccionCuentaContable1.Cuenta = value; } }
        public DateTime fechaCobro { get { return dateCobro.DateTime; } set { dateCobro.DateTime = value; } }
        public string Concepto { get { return txtConcepto.Text; } set { txtConcepto.Text = value; } }

        private readonly String _instancia;
        private readonly int _numEmpresa;
        private readonly int _idPaciente;
        private readonly int _codusu;

        private bool _MostrarPanelNotas = false;
        [DefaultValue(false)]
        public bool MostrarPanelNotas
        {
            get { return _MostrarPanelNotas; }
            set
            {
                // When turned on, loads one empty note titled "Notas", which is the single entry
                // the Notas getter reads at index 0.
                pnlNotas.Visible = _MostrarPanelNotas = value;

                if (value)
                {
                    List<Modelo.Notas.NotaMN> notas = new List<Modelo.Notas.NotaMN>();
                    notas.Add(new Modelo.Notas.NotaMN("", true, "Notas", 0));
                    pestanhaNotas.CargarDatos(notas);
                }
            }
        }

        public String Notas
        {
            get
            {
                // Relies on MostrarPanelNotas having loaded exactly one note.
                return pestanhaNotas.ObtenerNotas()[0];
            }
        }

        bool _cargando = false;
        public frmFormaCobro(String instancia,int numEmpresa, int idPaciente,int codusu)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idPaciente = idPaciente;
            _codusu = codusu;

            _cargando = true;
            InitializeComponent();
            cargarFormaPago();
            // These defaults are reset here, so callers must set importeVisible and
            // importeSoloLectura after construction but before the form loads.
            importeVisible = 0;
            importeSoloLectura = false;
            EntregaaCuenta = false;
            ctrlSeleccionCuentaContable1.inicializar(_instancia, _numEmpresa);

            ctrlSeleccionCuentaContable1.Prefijo = "570";
            // The client record supplies the default payment method and cash account.
            clientes oCliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, _idPaciente, true);
            ctrlSeleccionUsuarios.MostrarListaUsuarios_OnDblClick = true;
            ctrlSeleccionUsuarios.MostrarListaUsuarios_OnKeyDown = true;
            ctrlSeleccionUsuarios.inicializar(_instancia, _numEmpresa);
            ctrlSeleccionUsuarios.Usuario = _codusu;
            if (!String.IsNullOrEmpty(oCliente.formapago))
                cbxFormaPago.Text = oCliente.formapago;
            else
                cbxFormaPago.SelectedIndex = cbxFormaPago.Items.IndexOf("Contado");
            if (!string.IsNullOrEmpty(oCliente.ctabancocaja))
                ctrlSeleccionCuentaContable1.Cuenta = oCliente.ctabancocaja;

            _cargando = false;
        }
        private void frmFormaCobro_Load(object sender, EventArgs e)
        {
            // Runs on showing, so any fechaCobro set earlier is replaced by today.
            dateCobro.DateTime = DateTime.Today;
            // Hidden even though the constructor may have prefilled it; Cuenta still returns that
            // value.
            pnlCuentaContable.Visible = false;
            txtImporte.ReadOnly = importeSoloLectura;
            pestanhaNotas.ModoEscritura = true;

            // Example: importeVisible = 50 shows 50 and sets MaxValue to 50; zero leaves the box
            // empty with no limit.
            if (importeVisible > 0)
            {
                txtImporte.DecimalValue = importeVisible;
                txtImporte.MaxValue = importeVisible;
            }

            // Wider buttons panel when the notes panel is visible, matching its width.
            if (_MostrarPanelNotas)
                pnlBotones.Size = new System.Drawing.Size(402, 48);
            else
                pnlBotones.Size = new System.Drawing.Size(266, 48);
        }
        /// <summary>
        /// Leaves only concept, user, print, notes and buttons in view.
        /// </summary>
        public void esImprimirConFactura()
        {
            Text = "Cobrar Con Factura";
            mostrarCheckImprimir();
            pnlFormaPago.Visible = false;
            pnlFechaImporte.Visible = false;
        }
        public void MostrarUsuario()
        {
            pnlUsuario.Visible = true;
        }
        public void mostrarCheckImprimir()
        {
            pnlImprimir.Visible = true;
            cmbImprimir.Enabled = false;
            // The template choices come from the configured values for "cobros".
            List<String> listaValores = ServicioComun.obtenerComboValores(_instancia, "configplantillas", "cobros");
            foreach (String valor in listaValores)
                cmbImprimir.Items.Add(valor);
            // Items.Add leaves SelectedIndex at -1, so this first yields PLANTILLA_TICKET; if
            // cargarSeleccionada changes the selection, the SelectedIndexChanged handler
            // recomputes it.
            nombrePlantilla = cmbImprimir.SelectedIndex == 0 ? PLANTILLA_PREVISION : PLANTILLA_TICKET;
            if (cmbImprimir.Items.Count > 0)
                cmbImprimir.cargarSeleccionada();
            else
                System.Windows.Forms.MessageBox.Show("Hubo un problema al cargar las opciones del combo Imprimir. " + Environment.NewLine + "Por favor, consulte con el servicio técnico.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }
        public void ocultarConceptoCobro()
        {
            pnlConcepto.Visible = false;
        }
        /// <summary>
        /// Only checks the box; visibility is controlled by setVisiblechkCobrar.
        /// </summary>
        public void mostrarCheckCobrado()
        {
            chkCobrar.Checked = true;
        }

        /// <summary>
        /// The box starts checked, so this returns true unless the user unticks it.
        /// </summary>
        public bool Cobrar()
        {
            return chkCobrar.Checked;
        }

        public void setVisiblechkCobrar(bool value)
        {
            chkCobrar.Visible = value;
        }

        private void cargarFormaPago()
        {
            List<String> listaformapago = ServicioCobros.obtenerFormasPago(_instancia);
            // "Otros" is added before filtering, so it also passes through the credit check.
            listaformapago.Add("Otros");
            foreach (string s in listaformapago)
            {
                // Methods that IFactura classifies as credit are excluded.
                if (IFactura.getFormaPago(s) != fFormaPago.Credito)
                    cbxFormaPago.Items.Add(s);
            }
        }
        #region Eventos
        private void txtImporte_TextChanged(object sender, EventArgs e)
        {
            // Keeps importeVisible equal to the typed amount.
            importeVisible = txtImporte.DecimalValue;
        }
        #endregion

        private void ChkImprimir_CheckedChanged(object sender, EventArgs e)
        {
            // The print flag and the template combo are enabled together.
            ImprimirCobro = ChkImprimir.Checked;
            cmbImprimir.Enabled = ChkImprimir.Checked;
        }

        private void cmbImprimir_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 selects the forecast template; any other index, including -1, selects the
            // ticket template.
            nombrePlantilla = cmbImprimir.SelectedIndex == 0 ? PLANTILLA_PREVISION : PLANTILLA_TICKET;
        }
    }
}
