/*
 * A dialog for editing one prevpain record. The constructor that takes a record first builds the
 * controls and fills the user carousel and payment-method list. It then copies the record's fields
 * into the controls. Accept writes the control values back onto that same object and creates or
 * updates it through ServicioFacturacionRecibida, depending on the flag given at construction;
 * Cancel closes without writing. Ticking or unticking the paid box sets or clears the payment
 * date.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Modelo;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.AppContext;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarPago : Controles.IxraLix.LorreVik
    {
        #region Componentes UI

        private Controles.IxraLix.MNSplitContainer splitPrincipal;
        private Controles.IxraLix.MNTabControl tabPestañas;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Controles.IxraLix.MNPanel pnlBotones;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;

        private System.Windows.Forms.TextBox txtNotas;
        private Controles.IxraLix.MNFlowLayoutPanel flowCampos;
        private Controles.MNCampo mnNombre;
        private Controles.MNCampo mnFechaAlta;
        private Controles.MNCampo mnVencimiento;
        private Controles.MNCampo mnConcepto;
        private Controles.MNCampo mnTotal;
        private Controles.MNCampo cmbFormaPago;
        private Controles.IxraLix.MNPanel pnlPagado;
        private Controles.MNCampo mnFechaPago;
        private Controles.MNCampo chkPagado;

        private MNCarruselUsuarios mnUsuarios;
        private Controles.MNCampo txtCentro;

        private DevExpress.XtraTab.XtraTabPage tabContable;
        private Comun.Facturas.Pestañas.pnlContable pnlContable;

        /// <summary>
        /// Field initializers read AppContext once, when the form is constructed, so later changes
        /// to the context do not reach an open form.
        /// </summary>
        private string _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;
        private config _config = AppContext.AppContext.configuracion;

        #endregion

        #region Variables

        /// <summary>
        /// GuardarPago writes into this object, so Accept requires it to be set; only the
        /// constructor taking a record sets it, through CargarCampos.
        /// </summary>
        private prevpain _pago = null;
        /// <summary>
        /// Chooses between crearPrevpain and actualizarPrevpain in GuardarPago.
        /// </summary>
        private bool _esNuevoPago = false;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructores

        public frmEditarPago()
        {
            InitializeComponent();

            this.Icon = Properties.Resources.Pagos;

            // Subscribed after InitializeComponent, because chkPagado only exists once the
            // designer code has run.
            chkPagado.CampoCheck.CheckedChanged += chkPagado_CheckedChanged;

            Inicializar();
        }

        private void Inicializar()
        {
            // The accounting tab stays only when bverContPGC is exactly 1; any other value removes
            // it.
            if (_config.bverContPGC != 1)
                tabPestañas.TabPages.Remove(tabContable, true);

            mnUsuarios.CargarUsuarios(_instancia, _numEmpresa);
            cmbFormaPago.CampoCombo.AsignarDataSource(ServicioCobros.obtenerFormasPago(_instancia));

            // Both dates default to today and are overwritten by CargarCampos when a record is
            // passed.
            mnFechaAlta.Valor = DateTime.Now.Date;
            mnVencimiento.Valor = DateTime.Now.Date;
        }

        /// <summary>
        /// Chains to this(), so controls and lists are ready before the record's values are
        /// assigned to them.
        /// </summary>
        public frmEditarPago(prevpain pago, bool esNuevoPago = false) : this()
        {
            _esNuevoPago = esNuevoPago;

            // Received-invoice payments get a locked, grey name field and a visible, disabled
            // centre field; all others get "Otros" appended to the payment-method combo.
            if (pago.EsDeFacturaRecibida)
                SetVisualizacionFacturaRecibida();
            else
                cmbFormaPago.CampoCombo.Items.Add("Otros");

            CargarCampos(pago);
        }

        private void SetVisualizacionFacturaRecibida()
        {
            mnNombre.SoloLectura = true;
            mnNombre.CampoTexto.Enabled = false;
            mnNombre.CampoTexto.BackColor = Color.LightGray;

            txtCentro.Visible = true;
            txtCentro.CampoTexto.Enabled = false;
            txtCentro.CampoTexto.BackColor = Color.LightGray;
        }

        private void CargarCampos(prevpain pago)
        {
            _pago = pago;

            mnNombre.Text = pago.nombrecli;
            mnFechaAlta.Valor = pago.fechagasing;
            mnVencimiento.Valor = pago.fecha;
            mnConcepto.Valor = pago.concepto;
            mnTotal.Valor = pago.total;
            cmbFormaPago.Valor = pago.formapago;
            // Only realizada == 1 counts as paid; any other value leaves the box unticked.
            chkPagado.Valor = pago.realizada == 1;
            // Runs after the paid flag is set, so the record's stored date wins over any date the
            // CheckedChanged handler might have set.
            mnFechaPago.Valor = pago.fecharealizada;
            mnUsuarios.Codigo = pago.codsubusu;
            txtNotas.Text = pago.notas;

            CargarCampoCentro(pago);
        }

        private void CargarCampoCentro(prevpain pago)
        {
            // Without idgasto no lookup happens and the centre text keeps its designer value; a
            // lookup that finds no centre sets it to null.
            if (pago.idgasto.HasValue)
            {
                centrospredef centro = ServicioCentros.BuscarCentroDeContagasto(_instancia, _numEmpresa, pago.idgasto.Value);
                txtCentro.Text = centro?.sdescripcion;
            }
        }

        private void GuardarPago()
        {
            _pago.nombrecli = mnNombre.Text;
            // These non-nullable casts need both date fields to hold a value. The total and
            // payment date use nullable casts, so an empty field is stored as null.
            _pago.fechagasing = (DateTime)mnFechaAlta.Valor;
            _pago.fecha = (DateTime)mnVencimiento.Valor;
            _pago.concepto = (string)mnConcepto.Valor;
            _pago.total = (decimal?)mnTotal.Valor;
            _pago.formapago = (string)cmbFormaPago.Valor;
            // Stores 1 when ticked and 0 otherwise, matching the == 1 test used when loading.
            _pago.realizada = (short)(chkPagado.CampoCheck.Checked ? 1 : 0);
            _pago.fecharealizada = (DateTime?)mnFechaPago.Valor;
            _pago.codsubusu = mnUsuarios.Codigo;
            _pago.notas = txtNotas.Text;

            if (_esNuevoPago)
                ServicioFacturacionRecibida.crearPrevpain(_instancia, _numEmpresa, _pago);
            else
                ServicioFacturacionRecibida.actualizarPrevpain(_instancia, _numEmpresa, _pago);
        }

        #endregion

        #region Eventos

        private void chkPagado_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking replaces any existing payment date with today's date; unticking clears it.
            mnFechaPago.Valor = chkPagado.CampoCheck.Checked ? (DateTime?)DateTime.Now.Date : null;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Saving happens before DialogResult is set, so if the service call throws, the dialog
            // stays open and does not report OK.
            GuardarPago();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Nothing is written and _pago is left untouched, because only GuardarPago changes it.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region Codigo generado por el Diseñador de Windows Forms
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitPrincipal = new Controles.IxraLix.MNSplitContainer();
            this.flowCampos = new Controles.IxraLix.MNFlowLayoutPanel();
            this.mnNombre = new Controles.MNCampo();
            this.mnFechaAlta = new Controles.MNCampo();
            this.mnVencimiento = new Controles.MNCampo();
            this.mnConcepto = new Controles.MNCampo();
            this.mnTotal = new Controles.MNCampo();
            this.cmbFormaPago = new Controles.MNCampo();
            this.pnlPagado = new Controles.IxraLix.MNPanel();
            this.mnFechaPago = new Controles.MNCampo();
            this.chkPagado = new Controles.MNCampo();
            this.mnUsuarios = new Comun.Facturas.Forms.MNCarruselUsuarios();
            this.txtCentro = new Controles.MNCampo();
            this.tabPestañas = new Controles.IxraLix.MNTabControl();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtNotas = new System.Windows.Forms.TextBox();
            this.pnlBotones = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.tabContable = new DevExpress.XtraTab.XtraTabPage();
            this.pnlContable = new Comun.Facturas.Pestañas.pnlContable();
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).BeginInit();
            this.splitPrincipal.Panel1.SuspendLayout();
            this.splitPrincipal.Panel2.SuspendLayout();
            this.splitPrincipal.SuspendLayout();
            this.flowCampos.SuspendLayout();
            this.pnlPagado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.tabContable.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitPrincipal
            // 
            this.splitPrincipal.ClaveRegistro = null;
            this.splitPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPrincipal.IsSplitterFixed = true;
            this.splitPrincipal.Location = new System.Drawing.Point(10, 10);
            this.splitPrincipal.Name = "splitPrincipal";
            this.splitPrincipal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitPrincipal.Panel1
            // 
            this.splitPrincipal.Panel1.Controls.Add(this.flowCampos);
            // 
            // splitPrincipal.Panel2
            // 
            this.splitPrincipal.Panel2.Controls.Add(this.tabPestañas);
            this.splitPrincipal.PosicionPanel2 = Controles.IxraLix.MNSplitContainer.EPosicionPanel2.Abajo;
            this.splitPrincipal.Size = new System.Drawing.Size(818, 425);
            this.splitPrincipal.SplitterDistance = 168;
            this.splitPrincipal.TabIndex = 0;
            // 
            // flowCampos
            // 
            this.flowCampos.AutoAjustarAnchoCampos = true;
            this.flowCampos.BackColor = System.Drawing.Color.White;
            this.flowCampos.Controls.Add(this.mnNombre);
            this.flowCampos.Controls.Add(this.mnFechaAlta);
            this.flowCampos.Controls.Add(this.mnVencimiento);
            this.flowCampos.Controls.Add(this.mnConcepto);
            this.flowCampos.Controls.Add(this.mnTotal);
            this.flowCampos.Controls.Add(this.cmbFormaPago);
            this.flowCampos.Controls.Add(this.pnlPagado);
            this.flowCampos.Controls.Add(this.mnUsuarios);
            this.flowCampos.Controls.Add(this.txtCentro);
            this.flowCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowCampos.Location = new System.Drawing.Point(0, 0);
            this.flowCampos.Name = "flowCampos";
            this.flowCampos.NumeroColumnas = 5;
            this.flowCampos.Padding = new System.Windows.Forms.Padding(5);
            this.flowCampos.Size = new System.Drawing.Size(818, 168);
            this.flowCampos.TabIndex = 0;
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombre.ColumnasQueOcupa = 5;
            this.mnNombre.Etiqueta = "Nombre";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(8, 8);
            this.mnNombre.MaxLength = 70;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(799, 46);
            this.mnNombre.SoloLectura = true;
            this.mnNombre.TabIndex = 0;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoLibre;
            this.mnNombre.Valor = "";
            // 
            // mnFechaAlta
            // 
            this.mnFechaAlta.AutoHideBorder = false;
            this.mnFechaAlta.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaAlta.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaAlta.ColumnasQueOcupa = 1;
            this.mnFechaAlta.Etiqueta = "Fecha Alta";
            this.mnFechaAlta.FilasQueOcupa = 0;
            this.mnFechaAlta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaAlta.Location = new System.Drawing.Point(8, 60);
            this.mnFechaAlta.MaxLength = 0;
            this.mnFechaAlta.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaAlta.Name = "mnFechaAlta";
            this.mnFechaAlta.Size = new System.Drawing.Size(155, 46);
            this.mnFechaAlta.SoloLectura = false;
            this.mnFechaAlta.TabIndex = 1;
            this.mnFechaAlta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaAlta.Valor = null;
            // 
            // mnVencimiento
            // 
            this.mnVencimiento.AutoHideBorder = false;
            this.mnVencimiento.BackColor = System.Drawing.SystemColors.Window;
            this.mnVencimiento.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnVencimiento.ColumnasQueOcupa = 1;
            this.mnVencimiento.Etiqueta = "Fecha Vencimiento";
            this.mnVencimiento.FilasQueOcupa = 0;
            this.mnVencimiento.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnVencimiento.Location = new System.Drawing.Point(169, 60);
            this.mnVencimiento.MaxLength = 0;
            this.mnVencimiento.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnVencimiento.Name = "mnVencimiento";
            this.mnVencimiento.Size = new System.Drawing.Size(155, 46);
            this.mnVencimiento.SoloLectura = false;
            this.mnVencimiento.TabIndex = 2;
            this.mnVencimiento.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnVencimiento.Valor = null;
            // 
            // mnConcepto
            // 
            this.mnConcepto.AutoHideBorder = false;
            this.mnConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.mnConcepto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnConcepto.ColumnasQueOcupa = 3;
            this.mnConcepto.Etiqueta = "Concepto";
            this.mnConcepto.FilasQueOcupa = 0;
            this.mnConcepto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnConcepto.Location = new System.Drawing.Point(330, 60);
            this.mnConcepto.MaxLength = 100;
            this.mnConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnConcepto.Name = "mnConcepto";
            this.mnConcepto.Size = new System.Drawing.Size(477, 46);
            this.mnConcepto.SoloLectura = false;
            this.mnConcepto.TabIndex = 3;
            this.mnConcepto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoLibre;
            this.mnConcepto.Valor = "";
            // 
            // mnTotal
            // 
            this.mnTotal.AutoHideBorder = false;
            this.mnTotal.BackColor = System.Drawing.SystemColors.Window;
            this.mnTotal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTotal.ColumnasQueOcupa = 1;
            this.mnTotal.Etiqueta = "Total";
            this.mnTotal.FilasQueOcupa = 0;
            this.mnTotal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTotal.Location = new System.Drawing.Point(8, 112);
            this.mnTotal.MaxLength = 0;
            this.mnTotal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTotal.Name = "mnTotal";
            this.mnTotal.Size = new System.Drawing.Size(155, 46);
            this.mnTotal.SoloLectura = false;
            this.mnTotal.TabIndex = 4;
            this.mnTotal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Numerico;
            this.mnTotal.Valor = "";
            // 
            // cmbFormaPago
            // 
            this.cmbFormaPago.AutoHideBorder = false;
            this.cmbFormaPago.BackColor = System.Drawing.SystemColors.Window;
            this.cmbFormaPago.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cmbFormaPago.ColumnasQueOcupa = 1;
            this.cmbFormaPago.EstiloCombo = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormaPago.Etiqueta = "Forma Pago";
            this.cmbFormaPago.FilasQueOcupa = 0;
            this.cmbFormaPago.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmbFormaPago.Location = new System.Drawing.Point(169, 112);
            this.cmbFormaPago.MaxLength = 20;
            this.cmbFormaPago.MinimumSize = new System.Drawing.Size(0, 43);
            this.cmbFormaPago.Name = "cmbFormaPago";
            this.cmbFormaPago.Size = new System.Drawing.Size(155, 46);
            this.cmbFormaPago.SoloLectura = false;
            this.cmbFormaPago.TabIndex = 5;
            this.cmbFormaPago.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cmbFormaPago.Valor = "";
            // 
            // pnlPagado
            // 
            this.pnlPagado.BorderColor = System.Drawing.Color.LightGray;
            this.pnlPagado.Controls.Add(this.mnFechaPago);
            this.pnlPagado.Controls.Add(this.chkPagado);
            this.pnlPagado.Location = new System.Drawing.Point(330, 112);
            this.pnlPagado.Name = "pnlPagado";
            this.pnlPagado.OcultarBorde = true;
            this.pnlPagado.Size = new System.Drawing.Size(155, 46);
            this.pnlPagado.TabIndex = 6;
            // 
            // mnFechaPago
            // 
            this.mnFechaPago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.mnFechaPago.AutoHideBorder = false;
            this.mnFechaPago.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaPago.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaPago.ColumnasQueOcupa = 0;
            this.mnFechaPago.Etiqueta = "Fecha Pago";
            this.mnFechaPago.FilasQueOcupa = 0;
            this.mnFechaPago.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaPago.Location = new System.Drawing.Point(47, 0);
            this.mnFechaPago.MaxLength = 0;
            this.mnFechaPago.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaPago.Name = "mnFechaPago";
            this.mnFechaPago.Size = new System.Drawing.Size(105, 46);
            this.mnFechaPago.SoloLectura = false;
            this.mnFechaPago.TabIndex = 1;
            this.mnFechaPago.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaPago.Valor = null;
            // 
            // chkPagado
            // 
            this.chkPagado.AutoHideBorder = false;
            this.chkPagado.BackColor = System.Drawing.SystemColors.Window;
            this.chkPagado.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.chkPagado.ColumnasQueOcupa = 0;
            this.chkPagado.Etiqueta = "Pagado";
            this.chkPagado.FilasQueOcupa = 0;
            this.chkPagado.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkPagado.Location = new System.Drawing.Point(3, 0);
            this.chkPagado.MaxLength = 0;
            this.chkPagado.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkPagado.Name = "chkPagado";
            this.chkPagado.Size = new System.Drawing.Size(47, 46);
            this.chkPagado.SoloLectura = false;
            this.chkPagado.TabIndex = 0;
            this.chkPagado.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Booleano;
            this.chkPagado.Valor = false;
            // 
            // mnUsuarios
            // 
            this.mnUsuarios.BackColor = System.Drawing.SystemColors.Window;
            this.mnUsuarios.Codigo = 0;
            this.mnUsuarios.Location = new System.Drawing.Point(491, 112);
            this.mnUsuarios.MinimumSize = new System.Drawing.Size(115, 0);
            this.mnUsuarios.Name = "mnUsuarios";
            this.mnUsuarios.Size = new System.Drawing.Size(155, 46);
            this.mnUsuarios.TabIndex = 7;
            // 
            // txtCentro
            // 
            this.txtCentro.AutoHideBorder = false;
            this.txtCentro.BackColor = System.Drawing.SystemColors.Window;
            this.txtCentro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtCentro.ColumnasQueOcupa = 1;
            this.txtCentro.Etiqueta = "Centro";
            this.txtCentro.FilasQueOcupa = 0;
            this.txtCentro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtCentro.Location = new System.Drawing.Point(652, 112);
            this.txtCentro.MaxLength = 0;
            this.txtCentro.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtCentro.Name = "txtCentro";
            this.txtCentro.Size = new System.Drawing.Size(155, 46);
            this.txtCentro.SoloLectura = true;
            this.txtCentro.TabIndex = 8;
            this.txtCentro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TextoLibre;
            this.txtCentro.Valor = "";
            this.txtCentro.Visible = false;
            // 
            // tabPestañas
            // 
            this.tabPestañas.AllowDrop = true;
            this.tabPestañas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPestañas.Location = new System.Drawing.Point(0, 0);
            this.tabPestañas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestañas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.tabNotas;
            this.tabPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestañas.Size = new System.Drawing.Size(818, 253);
            this.tabPestañas.TabIndex = 0;
            this.tabPestañas.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabNotas,
            this.tabContable});
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.txtNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Padding = new System.Windows.Forms.Padding(5);
            this.tabNotas.Size = new System.Drawing.Size(812, 214);
            this.tabNotas.Text = "Notas";
            // 
            // txtNotas
            // 
            this.txtNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtNotas.Location = new System.Drawing.Point(5, 5);
            this.txtNotas.Multiline = true;
            this.txtNotas.Name = "txtNotas";
            this.txtNotas.Size = new System.Drawing.Size(802, 204);
            this.txtNotas.TabIndex = 0;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BorderColor = System.Drawing.Color.LightGray;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotones.Location = new System.Drawing.Point(10, 435);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.OcultarBorde = true;
            this.pnlBotones.Size = new System.Drawing.Size(818, 60);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(409, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 0;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(313, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // tabContable
            // 
            this.tabContable.Controls.Add(this.pnlContable);
            this.tabContable.Name = "tabContable";
            this.tabContable.Size = new System.Drawing.Size(812, 214);
            this.tabContable.Text = "Contable";
            // 
            // pnlContable
            // 
            this.pnlContable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContable.Location = new System.Drawing.Point(0, 0);
            this.pnlContable.Name = "pnlContable";
            this.pnlContable.Size = new System.Drawing.Size(812, 214);
            this.pnlContable.TabIndex = 0;
            // 
            // frmEditarPago
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClaveRegistro = "Comun\\Facturas\\Forms\\frmEditarPago";
            this.ClientSize = new System.Drawing.Size(838, 495);
            this.Controls.Add(this.splitPrincipal);
            this.Controls.Add(this.pnlBotones);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.OscuroVerde;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmEditarPago";
            this.Padding = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pago";
            this.splitPrincipal.Panel1.ResumeLayout(false);
            this.splitPrincipal.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitPrincipal)).EndInit();
            this.splitPrincipal.ResumeLayout(false);
            this.flowCampos.ResumeLayout(false);
            this.pnlPagado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPestañas)).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.tabNotas.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.tabContable.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
