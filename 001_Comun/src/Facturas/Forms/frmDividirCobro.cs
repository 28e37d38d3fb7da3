/*
 * Shows a dialog that splits one collection forecast (prevcobros) into two: the selected forecast
 * keeps part of the amount and a new forecast takes the rest. On Load, Inicializar fills both
 * halves from the original record, loads the two payment-form combos and hooks Leave handlers on
 * the amount fields. Whenever one amount field loses focus, AjustarImportes sets the other to the
 * original total minus it. On closing with OK, the concepts are validated and invoice collection
 * dates are checked against a locked journal. ObtenerDatosDivision then packs the control values
 * into a DatosDivisionCobro.
 */
using Controles;
using Controles.IxraLix;
using Modelo.Entidades;
using static Modelo.Configuracion.Visualizacion;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Comun.Seleccion;

namespace Comun.Facturas.Forms
{
    public class frmDividirCobro : LorreVik
    {

        /// <summary>
        /// Session values copied from AppContext in the constructor and passed to every service
        /// call below.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private Modelo.Entidades.Operador operador;
        private Modelo.Entidades.config configuracion;
        private int ejercicio;

        private Modelo.Entidades.prevcobros cobroOriginal;
        private string cuentaBanco;

        private DateTime? fechaBloqueoEjercicio;

        private bool esFactura;

        /// <summary>
        /// False until Load finishes and again while AjustarImportes writes values, so the Leave
        /// handlers ignore focus changes in those windows.
        /// </summary>
        private bool cargaTerminada; // Evitar EnCambiar
        /// <summary>
        /// Set by the Leave handlers to record which amount field the user edited last;
        /// AjustarImportes recalculates the other one and then clears both flags.
        /// </summary>
        private bool modifImporte1;
        private bool modifImporte2;
        /// <summary>
        /// The fixed sum that the two amounts must add up to; it is taken from cobroOriginal.total,
        /// with null treated as 0.
        /// </summary>
        private decimal importeInicial; // importe inicial de la proforma/cobro o lo que sea

        // Parámetros extra
        private int icodsubusu;

        private Panel pnlBotones;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private Panel panel1;
        private Panel panel2;
        private MNCampo dtFechaAlta;
        private MNCampo txtConcepto;
        private MNCampo txtImpCobrado;
        private MNFlowLayoutPanel flowPrevSeleccionada;
        private LabelMN labelMN1;
        private MNCampo cbxFormaCobro;
        private MNCampo dtCobro;
        private MNFlowLayoutPanel flowGeneral;
        private MNFlowLayoutPanel flowPrevNueva;
        private LabelMN labelMN2;
        private MNCampo dtFechaAltaNew;
        private MNCampo txtConceptoNew;
        private MNCampo dtVencimiento;
        private MNCampo txtImpCobradoNew;
        private MNCampo cbxFormaCobroNew;
        private MNFlowLayoutPanel flowRestoControles;
        private ctrlSeleccionCuentaContable ctrlCtaCliente;
        private LabelMN labelMN3;
        private MNCampo txtUsuario;
        private Button btnUsuario;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores the context and the arguments; all control filling waits for Load, where
        /// Inicializar reads cobroOriginal.
        /// </summary>
        public frmDividirCobro(
            Modelo.Entidades.prevcobros prevcobro,
            string sctabanco)
        {
            InitializeComponent();

            instancia = Comun.AppContext.AppContext.instancia;
            numEmpresa = Comun.AppContext.AppContext.numEmpresa;
            operador = Comun.AppContext.AppContext.operador;
            configuracion = Comun.AppContext.AppContext.configuracion;
            ejercicio = Comun.AppContext.AppContext.ejercicio;

            cobroOriginal = prevcobro;
            cuentaBanco = sctabanco;
        }

        /// <summary>
        /// Reads the controls at call time. Every date passes through FechaValidada, an empty first
        /// amount becomes 0, and codsubusu stays 0 unless CargarUsuario loaded a user. The
        /// document-related fields get fixed values: fcambio 0, generarDocumento true, and empty
        /// observaciones and documento.
        /// </summary>
        public DatosDivisionCobro ObtenerDatosDivision()
        {
            DatosDivisionCobro datos = new DatosDivisionCobro();

            datos.fcambio = 0.0m;
            datos.scontpar1 = ctrlCtaCliente.Cuenta;
            datos.observaciones = string.Empty;
            datos.documento = string.Empty;
            datos.usuarioSeleccionable = configuracion.bverusucobro;
            datos.codsubusu = icodsubusu;
            datos.generarDocumento = true;
            datos.fAltaCobro = FechaValidada(dtFechaAlta);
            datos.conceptoCobro = txtConcepto.CampoTexto.Text;
            datos.fechaCobro = FechaValidada(dtCobro);
            datos.importeCobro = (decimal?)txtImpCobrado.CampoNumeroNoEntero.DecimalValueNullable ?? 0;
            datos.formapago = Convert.ToString(cbxFormaCobro.CampoCombo.SelectedItem);

            datos.fAltaCobroNuevo = FechaValidada(dtFechaAltaNew);
            datos.conceptoCobroNuevo = txtConceptoNew.CampoTexto.Text;
            datos.fechaVenci = FechaValidada(dtVencimiento);
            datos.formapagoNuevo = Convert.ToString(cbxFormaCobroNew.CampoCombo.SelectedItem);

            return datos;
        }

        private void Inicializar()
        {
            // Only factura == 1 counts as an invoice; null is read as 0. This flag gates the
            // journal check in FormClosing.
            esFactura = (cobroOriginal.factura ?? 0) == 1;
            importeInicial = cobroOriginal.total ?? 0.0m;
            fechaBloqueoEjercicio = Modelo.Factorias.Servicios.ServicioComun.fechaBloqueoEjercicio(instancia, numEmpresa, ejercicio);

            SetTitulo(cobroOriginal.factura ?? 0);

            CargarCombos();

            dtFechaAlta.Valor = cobroOriginal.fechaingreso ?? DateTime.Today;
            txtConcepto.Valor = cobroOriginal.concepto;
            dtCobro.Valor = DateTime.Today;

            txtImpCobrado.Valor = cobroOriginal.total ?? 0.0m;

            // If the stored payment form is not in the list, for example "Recibo", which
            // CargarCombos removes, IndexOf returns -1 and the combo is left with no selection.
            if (!string.IsNullOrEmpty(cobroOriginal.formapago))
                cbxFormaCobro.CampoCombo.SelectedIndex = cbxFormaCobro.CampoCombo.Items.IndexOf(cobroOriginal.formapago);
            else
                cbxFormaCobro.CampoCombo.SelectedIndex = 0;

            // Previsión nueva

            dtFechaAltaNew.Valor = cobroOriginal.fechaingreso ?? DateTime.Today;
            txtConceptoNew.Valor = cobroOriginal.concepto;
            // The new forecast inherits the original due date, while its amount starts at 0, so
            // the whole total stays on the original until the user edits an amount.
            dtVencimiento.Valor = cobroOriginal.fecha;
            txtImpCobradoNew.Valor = 0;
            // Copying the index works only because both combos are loaded from the same source and
            // have the same item removed.
            cbxFormaCobroNew.CampoCombo.SelectedIndex = cbxFormaCobro.CampoCombo.SelectedIndex;

            txtImpCobrado.CampoNumeroNoEntero.TextAlign = txtImpCobradoNew.CampoNumeroNoEntero.TextAlign = HorizontalAlignment.Right;

            // Attached after the initial values are set. The handlers still do nothing until Load
            // sets cargaTerminada.
            txtImpCobrado.CampoNumeroNoEntero.Leave += txtImpCobrado_Leave;
            txtImpCobradoNew.CampoNumeroNoEntero.Leave += txtImpCobradoNew_Leave;

            if (configuracion.bverusucobro)
            {
                // Preselects the user linked to the current operator. Double-click and key press
                // on the read-only field are both routed to btnUsuario_Click, and
                // SeleccionarUsuario tells them apart by the EventArgs type.
                int codsubua = Modelo.Factorias.Servicios.ServicioOperador.obtenerCodUsuOperador(instancia, operador.CodOpe, numEmpresa);
                CargarUsuario(codsubua);
                txtUsuario.CampoTexto.DoubleClick += new EventHandler(btnUsuario_Click);
                txtUsuario.CampoTexto.KeyPress += new KeyPressEventHandler(btnUsuario_Click);
            }

            // cuenta de banco/caja
            if (configuracion.contacue != 0)
            {
                // Limits the selectable accounts to the range between prefixes 570 and 580 and
                // preselects the bank account passed to the constructor.
                ctrlCtaCliente.inicializar(instancia, numEmpresa);
                ctrlCtaCliente.PrefijoMenor = "570";
                ctrlCtaCliente.PrefijoMayor = "580";
                ctrlCtaCliente.Cuenta = cuentaBanco;
            }
        }

        /// <summary>
        /// 0 and 1 choose fixed titles. Any other value falls back to tipoprof, and unknown
        /// tipoprof values get the plain title.
        /// </summary>
        private void SetTitulo(int tipoFactura)
        {

            if (tipoFactura == 0) // NORMAL
                Text = "Dividir Previsión de Cobro";
            else if (tipoFactura == 1) // FACTURA
                Text = "Dividir Previsión de Cobro Factura";
            else
                switch (cobroOriginal.tipoprof) // 1 - PROFORMA, 2- PRESUPUESTO, 3- ALBARÁN
                {
                    case 1: Text = "Dividir Previsión de Cobro Proforma"; break;
                    case 2: Text = "Dividir Previsión de Cobro Presupuesto"; break;
                    case 3: Text = "Dividir Previsión de Cobro Albarán"; break;
                    default: Text = "Dividir Previsión de Cobro"; break;
                }
        }

        /// <summary>
        /// Both combos use the same "formacobro" source and lose the same "Recibo" entry, which
        /// keeps their item indices aligned for the copy in Inicializar.
        /// </summary>
        private void CargarCombos()
        {
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, cbxFormaCobro, "formacobro", "formacobro", null, TipoComboEditable.ComboValores, null, null);
            MNComboBoxEditable.crearComboBoxEditable(instancia, 0, cbxFormaCobroNew, "formacobro", "formacobro", null, TipoComboEditable.ComboValores, null, null);
            cbxFormaCobro.CampoCombo.Items.Remove("Recibo");
            cbxFormaCobroNew.CampoCombo.Items.Remove("Recibo");
        }

        /// <summary>
        /// A null code leaves both the displayed name and icodsubusu unchanged.
        /// </summary>
        private void CargarUsuario(int? codsubusu)
        {
            if (codsubusu != null)
            {
                txtUsuario.Valor = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, (int)codsubusu, true);
                icodsubusu = (int)codsubusu;
            }
        }

        /// <summary>
        /// For a key press, control characters such as Tab or Backspace return without opening the
        /// list; a printable key is passed to frmUsuarios as a string. A click or double-click
        /// passes an empty string.
        /// </summary>
        private void SeleccionarUsuario(EventArgs e)
        {
            frmUsuarios frmLista = null;

            if(e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs eq = (KeyPressEventArgs)e;
                if(!char.IsControl(eq.KeyChar))
                {
                    frmLista = new frmUsuarios(
                    instancia,
                    numEmpresa,
                    null, false, false, null, false, Convert.ToString(eq.KeyChar), true);
                }
                else { return; }
            }else
            {
                frmLista = new frmUsuarios(
                    instancia,
                    numEmpresa,
                    null, false, false, null, false, "", true);
            }

            // Only an OK result replaces the current user.
            if (frmLista.ShowDialog(this) == DialogResult.OK)
            {
                CargarUsuario(frmLista.CodigoUsuario);
            }
        }

        private void AplicarVisualizacion()
        {
            // Hides the user picker and the account selector when their settings are off. Their
            // values are still read by ObtenerDatosDivision.
            txtUsuario.Visible = btnUsuario.Visible = configuracion.bverusucobro;
            labelMN3.Visible = ctrlCtaCliente.Visible = configuracion.contacue != 0;
        }

        /// <summary>
        /// Example: with an original total of 100, leaving the first field at 30 sets the new one
        /// to redondearEuros(70) = 70. Leaving it empty counts as 0 and moves the full 100 to the
        /// other field. Entering 120 gives -20, because no range is enforced.
        /// </summary>
        private void AjustarImportes()
        {
            cargaTerminada = false;
            if (modifImporte1)
                txtImpCobradoNew.Valor = Modelo.Conversores.Contabilidad.redondearEuros(new decimal?(importeInicial - ((decimal?)txtImpCobrado.CampoNumeroNoEntero.DecimalValueNullable ?? 0)));
            else if (modifImporte2)
                txtImpCobrado.Valor = Modelo.Conversores.Contabilidad.redondearEuros(new decimal?(importeInicial - ((decimal?)txtImpCobradoNew.CampoNumeroNoEntero.DecimalValueNullable ?? 0)));

            modifImporte1 = modifImporte2 = false;
            cargaTerminada = true;
        }

        /// <summary>
        /// Years outside 1900–2050, such as year 1, are replaced by today's date.
        /// </summary>
        private DateTime FechaValidada(MNCampo campoFecha)
        {
            DateTime fecha = campoFecha.CampoFecha.DateTime;
            if (fecha.Year < 1900 || fecha.Year > 2050)
                return DateTime.Today;
            return fecha;
        }

        /// <summary>
        /// Both concepts are required; the check stops at the first failure and shows a single
        /// message.
        /// </summary>
        private bool DatosCorrectos()
        {
            if (Modelo.Conversores.Cadenas.strVacio(txtConcepto.CampoTexto.Text) ||
                Modelo.Conversores.Cadenas.strVacio(txtConceptoNew.CampoTexto.Text))
            {
                MessageBoxHelper.ShowInfo("No se puede dejar la descripción del concepto en blanco.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The order matters: values and visibility are set first, and only then is cargaTerminada
        /// set, so the amount recalculation cannot fire during loading.
        /// </summary>
        private void frmDividirCobro_Load(object sender, EventArgs e)
        {
            Inicializar();
            AplicarVisualizacion();
            cargaTerminada = true;
        }

        private void btnUsuario_Click(object sender, EventArgs e)
        {
            SeleccionarUsuario(e);
        }

        /// <summary>
        /// Runs for every close but acts only when the result is OK, which btnAceptar sets. A
        /// validation failure cancels the close and keeps the dialog open. A locked journal instead
        /// lets the form close with a Cancel result.
        /// </summary>
        private void frmDividirCobro_FormClosing(object sender, FormClosingEventArgs e)
        {
            // revisar si se selecciona una fecha que le corresponda a un ejercicio cerrado
            if (DialogResult == DialogResult.OK)
            {
                if (!DatosCorrectos())
                {
                    e.Cancel = true;
                }
                else
                {
                    // A null bGenAsientosAuto counts as off. The journal is checked only for
                    // invoices and only against the collection date, not the new due date.
                    if ((configuracion.bGenAsientosAuto ?? 0) == 1 && esFactura)
                    {
                        var eje = Modelo.Factorias.Servicios.ServicioComun.buscarEjercici(instancia, numEmpresa, ejercicio);
                        string mensaje;
                        if (Modelo.Factorias.Servicios.ServicioFacturacion.DiarioBloqueado(eje, FechaValidada(dtCobro), out mensaje))
                        {
                            MessageBoxHelper.ShowInfo(string.Format("No se puede crear la previsión de cobro. {0}.", mensaje));
                            DialogResult = DialogResult.Cancel;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the original amount as the edited one, so the new forecast's amount is
        /// recalculated.
        /// </summary>
        private void txtImpCobrado_Leave(object sender, EventArgs e)
        {
            if (!cargaTerminada)
                return;

            modifImporte1 = true;
            modifImporte2 = false;
            AjustarImportes();
        }

        /// <summary>
        /// Marks the new amount as the edited one, so the original forecast's amount is
        /// recalculated.
        /// </summary>
        private void txtImpCobradoNew_Leave(object sender, EventArgs e)
        {
            if (!cargaTerminada)
                return;

            modifImporte1 = false;
            modifImporte2 = true;
            AjustarImportes();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: three stacked panels (selected forecast, new forecast, account and
        /// user) above the button bar. The Accept and Cancel buttons set the dialog result that
        /// FormClosing checks, and Load and FormClosing are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBotones = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.flowGeneral = new MNFlowLayoutPanel();
            this.flowPrevSeleccionada = new MNFlowLayoutPanel();
            this.labelMN1 = new LabelMN();
            this.dtFechaAlta = new MNCampo();
            this.txtConcepto = new MNCampo();
            this.dtCobro = new MNCampo();
            this.txtImpCobrado = new MNCampo();
            this.cbxFormaCobro = new MNCampo();
            this.flowPrevNueva = new MNFlowLayoutPanel();
            this.labelMN2 = new LabelMN();
            this.dtFechaAltaNew = new MNCampo();
            this.txtConceptoNew = new MNCampo();
            this.dtVencimiento = new MNCampo();
            this.txtImpCobradoNew = new MNCampo();
            this.cbxFormaCobroNew = new MNCampo();
            this.flowRestoControles = new MNFlowLayoutPanel();
            this.labelMN3 = new LabelMN();
            this.ctrlCtaCliente = new ctrlSeleccionCuentaContable();
            this.txtUsuario = new MNCampo();
            this.btnUsuario = new Button();
            this.pnlBotones.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.flowGeneral.SuspendLayout();
            this.flowPrevSeleccionada.SuspendLayout();
            this.flowPrevNueva.SuspendLayout();
            this.flowRestoControles.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = Color.White;
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.Location = new Point(0, 440);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(507, 56);
            this.pnlBotones.TabIndex = 48;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(256, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(160, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.pnlBotones);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(507, 496);
            this.panel1.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.flowGeneral);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(507, 440);
            this.panel2.TabIndex = 4;
            // 
            // flowGeneral
            // 
            this.flowGeneral.BackColor = Color.White;
            this.flowGeneral.Controls.Add(this.flowPrevSeleccionada);
            this.flowGeneral.Controls.Add(this.flowPrevNueva);
            this.flowGeneral.Controls.Add(this.flowRestoControles);
            this.flowGeneral.Dock = DockStyle.Fill;
            this.flowGeneral.Location = new Point(0, 0);
            this.flowGeneral.Name = "flowGeneral";
            this.flowGeneral.Size = new Size(507, 440);
            this.flowGeneral.TabIndex = 1;
            // 
            // flowPrevSeleccionada
            // 
            this.flowPrevSeleccionada.BackColor = Color.White;
            this.flowPrevSeleccionada.Controls.Add(this.labelMN1);
            this.flowPrevSeleccionada.Controls.Add(this.dtFechaAlta);
            this.flowPrevSeleccionada.Controls.Add(this.txtConcepto);
            this.flowPrevSeleccionada.Controls.Add(this.dtCobro);
            this.flowPrevSeleccionada.Controls.Add(this.txtImpCobrado);
            this.flowPrevSeleccionada.Controls.Add(this.cbxFormaCobro);
            this.flowPrevSeleccionada.Dock = DockStyle.Top;
            this.flowPrevSeleccionada.Location = new Point(3, 3);
            this.flowPrevSeleccionada.Name = "flowPrevSeleccionada";
            this.flowPrevSeleccionada.Size = new Size(507, 160);
            this.flowPrevSeleccionada.TabIndex = 43;
            // 
            // labelMN1
            // 
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Dock = DockStyle.Top;
            this.labelMN1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new Point(15, 0);
            this.labelMN1.Margin = new Padding(15, 0, 3, 0);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new Size(485, 40);
            this.labelMN1.TabIndex = 42;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Previsión de Cobro Seleccionada";
            this.labelMN1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dtFechaAlta
            // 
            this.dtFechaAlta.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dtFechaAlta.AutoHideBorder = false;
            this.dtFechaAlta.BackColor = SystemColors.Window;
            this.dtFechaAlta.Color = Color.FromArgb(33, 33, 33);
            this.dtFechaAlta.ColumnasQueOcupa = 0;
            this.dtFechaAlta.Etiqueta = "Fecha de Alta";
            this.dtFechaAlta.FilasQueOcupa = 0;
            this.dtFechaAlta.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaAlta.Location = new Point(15, 43);
            this.dtFechaAlta.Margin = new Padding(15, 3, 3, 3);
            this.dtFechaAlta.MaxLength = 0;
            this.dtFechaAlta.MinimumSize = new Size(0, 43);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Size = new Size(110, 50);
            this.dtFechaAlta.SoloLectura = false;
            this.dtFechaAlta.TabIndex = 37;
            this.dtFechaAlta.Tipo = TipoCampo.Fecha;
            this.dtFechaAlta.Valor = null;
            // 
            // txtConcepto
            // 
            this.txtConcepto.AutoHideBorder = false;
            this.txtConcepto.BackColor = SystemColors.Window;
            this.txtConcepto.Color = Color.FromArgb(33, 33, 33);
            this.txtConcepto.ColumnasQueOcupa = 0;
            this.txtConcepto.Etiqueta = "Concepto";
            this.txtConcepto.FilasQueOcupa = 0;
            this.txtConcepto.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtConcepto.Location = new Point(131, 43);
            this.txtConcepto.MaxLength = 100;
            this.txtConcepto.MinimumSize = new Size(0, 43);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new Size(355, 50);
            this.txtConcepto.SoloLectura = false;
            this.txtConcepto.TabIndex = 38;
            this.txtConcepto.Tipo = TipoCampo.Texto;
            this.txtConcepto.Valor = "";
            // 
            // dtCobro
            // 
            this.dtCobro.AutoHideBorder = false;
            this.dtCobro.BackColor = SystemColors.Window;
            this.dtCobro.Color = Color.FromArgb(33, 33, 33);
            this.dtCobro.ColumnasQueOcupa = 0;
            this.dtCobro.Dock = DockStyle.Left;
            this.dtCobro.Etiqueta = "Fecha de Cobro";
            this.dtCobro.FilasQueOcupa = 0;
            this.dtCobro.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.dtCobro.Location = new Point(15, 99);
            this.dtCobro.Margin = new Padding(15, 3, 3, 3);
            this.dtCobro.MaxLength = 0;
            this.dtCobro.MinimumSize = new Size(0, 43);
            this.dtCobro.Name = "dtCobro";
            this.dtCobro.Size = new Size(110, 50);
            this.dtCobro.SoloLectura = false;
            this.dtCobro.TabIndex = 40;
            this.dtCobro.Tipo = TipoCampo.Fecha;
            this.dtCobro.Valor = null;
            // 
            // txtImpCobrado
            // 
            this.txtImpCobrado.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtImpCobrado.AutoHideBorder = false;
            this.txtImpCobrado.BackColor = SystemColors.Window;
            this.txtImpCobrado.Color = Color.FromArgb(33, 33, 33);
            this.txtImpCobrado.ColumnasQueOcupa = 0;
            this.txtImpCobrado.Etiqueta = "Importe Cobrado";
            this.txtImpCobrado.FilasQueOcupa = 0;
            this.txtImpCobrado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImpCobrado.Location = new Point(131, 99);
            this.txtImpCobrado.MaxLength = 0;
            this.txtImpCobrado.MinimumSize = new Size(0, 43);
            this.txtImpCobrado.Name = "txtImpCobrado";
            this.txtImpCobrado.Size = new Size(175, 50);
            this.txtImpCobrado.SoloLectura = false;
            this.txtImpCobrado.TabIndex = 41;
            this.txtImpCobrado.Tipo = TipoCampo.NumeroNoEntero;
            this.txtImpCobrado.Valor = null;
            // 
            // cbxFormaCobro
            // 
            this.cbxFormaCobro.AutoHideBorder = false;
            this.cbxFormaCobro.BackColor = SystemColors.Window;
            this.cbxFormaCobro.Color = Color.FromArgb(33, 33, 33);
            this.cbxFormaCobro.ColumnasQueOcupa = 0;
            this.cbxFormaCobro.Etiqueta = "Forma Cobro";
            this.cbxFormaCobro.FilasQueOcupa = 0;
            this.cbxFormaCobro.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxFormaCobro.Location = new Point(312, 99);
            this.cbxFormaCobro.MaxLength = 0;
            this.cbxFormaCobro.MinimumSize = new Size(0, 43);
            this.cbxFormaCobro.Name = "cbxFormaCobro";
            this.cbxFormaCobro.Size = new Size(174, 50);
            this.cbxFormaCobro.SoloLectura = false;
            this.cbxFormaCobro.TabIndex = 42;
            this.cbxFormaCobro.Tipo = TipoCampo.Combo;
            this.cbxFormaCobro.Valor = "";
            // 
            // flowPrevNueva
            // 
            this.flowPrevNueva.BackColor = Color.White;
            this.flowPrevNueva.Controls.Add(this.labelMN2);
            this.flowPrevNueva.Controls.Add(this.dtFechaAltaNew);
            this.flowPrevNueva.Controls.Add(this.txtConceptoNew);
            this.flowPrevNueva.Controls.Add(this.dtVencimiento);
            this.flowPrevNueva.Controls.Add(this.txtImpCobradoNew);
            this.flowPrevNueva.Controls.Add(this.cbxFormaCobroNew);
            this.flowPrevNueva.Dock = DockStyle.Top;
            this.flowPrevNueva.Location = new Point(3, 169);
            this.flowPrevNueva.Name = "flowPrevNueva";
            this.flowPrevNueva.Size = new Size(507, 160);
            this.flowPrevNueva.TabIndex = 44;
            // 
            // labelMN2
            // 
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Dock = DockStyle.Top;
            this.labelMN2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new Point(15, 0);
            this.labelMN2.Margin = new Padding(15, 0, 3, 0);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new Size(485, 40);
            this.labelMN2.TabIndex = 42;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "Previsión de Cobro Nueva";
            this.labelMN2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dtFechaAltaNew
            // 
            this.dtFechaAltaNew.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dtFechaAltaNew.AutoHideBorder = false;
            this.dtFechaAltaNew.BackColor = SystemColors.Window;
            this.dtFechaAltaNew.Color = Color.FromArgb(33, 33, 33);
            this.dtFechaAltaNew.ColumnasQueOcupa = 0;
            this.dtFechaAltaNew.Etiqueta = "Fecha de Alta";
            this.dtFechaAltaNew.FilasQueOcupa = 0;
            this.dtFechaAltaNew.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaAltaNew.Location = new Point(15, 43);
            this.dtFechaAltaNew.Margin = new Padding(15, 3, 3, 3);
            this.dtFechaAltaNew.MaxLength = 0;
            this.dtFechaAltaNew.MinimumSize = new Size(0, 43);
            this.dtFechaAltaNew.Name = "dtFechaAltaNew";
            this.dtFechaAltaNew.Size = new Size(110, 50);
            this.dtFechaAltaNew.SoloLectura = false;
            this.dtFechaAltaNew.TabIndex = 37;
            this.dtFechaAltaNew.Tipo = TipoCampo.Fecha;
            this.dtFechaAltaNew.Valor = null;
            // 
            // txtConceptoNew
            // 
            this.txtConceptoNew.AutoHideBorder = false;
            this.txtConceptoNew.BackColor = SystemColors.Window;
            this.txtConceptoNew.Color = Color.FromArgb(33, 33, 33);
            this.txtConceptoNew.ColumnasQueOcupa = 0;
            this.txtConceptoNew.Etiqueta = "Concepto";
            this.txtConceptoNew.FilasQueOcupa = 0;
            this.txtConceptoNew.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtConceptoNew.Location = new Point(131, 43);
            this.txtConceptoNew.MaxLength = 100;
            this.txtConceptoNew.MinimumSize = new Size(0, 43);
            this.txtConceptoNew.Name = "txtConceptoNew";
            this.txtConceptoNew.Size = new Size(355, 50);
            this.txtConceptoNew.SoloLectura = false;
            this.txtConceptoNew.TabIndex = 38;
            this.txtConceptoNew.Tipo = TipoCampo.Texto;
            this.txtConceptoNew.Valor = "";
            // 
            // dtVencimiento
            // 
            this.dtVencimiento.AutoHideBorder = false;
            this.dtVencimiento.BackColor = SystemColors.Window;
            this.dtVencimiento.Color = Color.FromArgb(33, 33, 33);
            this.dtVencimiento.ColumnasQueOcupa = 0;
            this.dtVencimiento.Dock = DockStyle.Left;
            this.dtVencimiento.Etiqueta = "Fecha Vencimiento";
            this.dtVencimiento.FilasQueOcupa = 0;
            this.dtVencimiento.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.dtVencimiento.Location = new Point(15, 99);
            this.dtVencimiento.Margin = new Padding(15, 3, 3, 3);
            this.dtVencimiento.MaxLength = 0;
            this.dtVencimiento.MinimumSize = new Size(0, 43);
            this.dtVencimiento.Name = "dtVencimiento";
            this.dtVencimiento.Size = new Size(110, 50);
            this.dtVencimiento.SoloLectura = false;
            this.dtVencimiento.TabIndex = 40;
            this.dtVencimiento.Tipo = TipoCampo.Fecha;
            this.dtVencimiento.Valor = null;
            // 
            // txtImpCobradoNew
            // 
            this.txtImpCobradoNew.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtImpCobradoNew.AutoHideBorder = false;
            this.txtImpCobradoNew.BackColor = SystemColors.Window;
            this.txtImpCobradoNew.Color = Color.FromArgb(33, 33, 33);
            this.txtImpCobradoNew.ColumnasQueOcupa = 0;
            this.txtImpCobradoNew.Etiqueta = "Importe Cobrado";
            this.txtImpCobradoNew.FilasQueOcupa = 0;
            this.txtImpCobradoNew.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImpCobradoNew.Location = new Point(131, 99);
            this.txtImpCobradoNew.MaxLength = 0;
            this.txtImpCobradoNew.MinimumSize = new Size(0, 43);
            this.txtImpCobradoNew.Name = "txtImpCobradoNew";
            this.txtImpCobradoNew.Size = new Size(175, 50);
            this.txtImpCobradoNew.SoloLectura = false;
            this.txtImpCobradoNew.TabIndex = 41;
            this.txtImpCobradoNew.Tipo = TipoCampo.NumeroNoEntero;
            this.txtImpCobradoNew.Valor = null;
            // 
            // cbxFormaCobroNew
            // 
            this.cbxFormaCobroNew.AutoHideBorder = false;
            this.cbxFormaCobroNew.BackColor = SystemColors.Window;
            this.cbxFormaCobroNew.Color = Color.FromArgb(33, 33, 33);
            this.cbxFormaCobroNew.ColumnasQueOcupa = 0;
            this.cbxFormaCobroNew.Etiqueta = "Forma Cobro";
            this.cbxFormaCobroNew.FilasQueOcupa = 0;
            this.cbxFormaCobroNew.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.cbxFormaCobroNew.Location = new Point(312, 99);
            this.cbxFormaCobroNew.MaxLength = 0;
            this.cbxFormaCobroNew.MinimumSize = new Size(0, 43);
            this.cbxFormaCobroNew.Name = "cbxFormaCobroNew";
            this.cbxFormaCobroNew.Size = new Size(174, 50);
            this.cbxFormaCobroNew.SoloLectura = false;
            this.cbxFormaCobroNew.TabIndex = 42;
            this.cbxFormaCobroNew.Tipo = TipoCampo.Combo;
            this.cbxFormaCobroNew.Valor = "";
            // 
            // flowRestoControles
            // 
            this.flowRestoControles.BackColor = Color.White;
            this.flowRestoControles.Controls.Add(this.labelMN3);
            this.flowRestoControles.Controls.Add(this.ctrlCtaCliente);
            this.flowRestoControles.Controls.Add(this.txtUsuario);
            this.flowRestoControles.Controls.Add(this.btnUsuario);
            this.flowRestoControles.Dock = DockStyle.Top;
            this.flowRestoControles.Location = new Point(3, 335);
            this.flowRestoControles.Name = "flowRestoControles";
            this.flowRestoControles.Size = new Size(501, 100);
            this.flowRestoControles.TabIndex = 45;
            // 
            // labelMN3
            // 
            this.labelMN3.campoTipoFicherocli = null;
            this.labelMN3.LlaveEtiexcel = null;
            this.labelMN3.LlaveIni = null;
            this.labelMN3.Location = new Point(15, 0);
            this.labelMN3.Margin = new Padding(15, 0, 3, 0);
            this.labelMN3.Name = "labelMN3";
            this.labelMN3.SeccionIni = null;
            this.labelMN3.Size = new Size(400, 13);
            this.labelMN3.TabIndex = 2;
            this.labelMN3.TablaEtiexcel = null;
            this.labelMN3.Text = "Cuenta de caja/banco";
            // 
            // ctrlCtaCliente
            // 
            this.ctrlCtaCliente.BackColor = Color.Transparent;
            this.ctrlCtaCliente.Cuenta = null;
            this.ctrlCtaCliente.Location = new Point(18, 16);
            this.ctrlCtaCliente.Margin = new Padding(18, 3, 3, 3);
            this.ctrlCtaCliente.Name = "ctrlCtaCliente";
            this.ctrlCtaCliente.Prefijo = null;
            this.ctrlCtaCliente.PrefijoMayor = null;
            this.ctrlCtaCliente.PrefijoMenor = null;
            this.ctrlCtaCliente.ReadOnly = false;
            this.ctrlCtaCliente.Size = new Size(471, 24);
            this.ctrlCtaCliente.TabIndex = 3;
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtUsuario.AutoHideBorder = false;
            this.txtUsuario.BackColor = SystemColors.Window;
            this.txtUsuario.Color = Color.FromArgb(33, 33, 33);
            this.txtUsuario.ColumnasQueOcupa = 0;
            this.txtUsuario.Etiqueta = "Usuario";
            this.txtUsuario.FilasQueOcupa = 0;
            this.txtUsuario.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtUsuario.Location = new Point(15, 46);
            this.txtUsuario.Margin = new Padding(15, 3, 3, 3);
            this.txtUsuario.MaxLength = 0;
            this.txtUsuario.MinimumSize = new Size(0, 43);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new Size(439, 50);
            this.txtUsuario.SoloLectura = true;
            this.txtUsuario.TabIndex = 4;
            this.txtUsuario.Tipo = TipoCampo.Texto;
            this.txtUsuario.Valor = "";
            // 
            // btnUsuario
            // 
            this.btnUsuario.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnUsuario.BackColor = Color.LightGray;
            this.btnUsuario.FlatAppearance.BorderSize = 0;
            this.btnUsuario.FlatStyle = FlatStyle.Flat;
            this.btnUsuario.Location = new Point(462, 65);
            this.btnUsuario.Margin = new Padding(5, 22, 3, 3);
            this.btnUsuario.Name = "btnUsuario";
            this.btnUsuario.Size = new Size(24, 23);
            this.btnUsuario.TabIndex = 5;
            this.btnUsuario.Text = "...";
            this.btnUsuario.UseVisualStyleBackColor = false;
            this.btnUsuario.Click += new EventHandler(this.btnUsuario_Click);
            // 
            // frmDividirCobro
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(507, 496);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDividirCobro";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Dividir Previsión de Cobro";
            this.FormClosing += new FormClosingEventHandler(this.frmDividirCobro_FormClosing);
            this.Load += new EventHandler(this.frmDividirCobro_Load);
            this.pnlBotones.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.flowGeneral.ResumeLayout(false);
            this.flowPrevSeleccionada.ResumeLayout(false);
            this.flowPrevNueva.ResumeLayout(false);
            this.flowRestoControles.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
