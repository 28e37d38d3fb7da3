/*
 * Shows a dialog that records a collection, an unpaid return or a retrocession against one
 * prevcobros record, or, in bloque mode, only collects an account and a date for the caller. On
 * Load, OpcionesVisualizacion first hides panels and shrinks the form. InicializarCampos then
 * fills the defaults and reads the visibility that step left behind. BloquearCamposRecibo adjusts
 * receipt-paid records last. Aceptar validates the input, calls ServicioCobros for the chosen case
 * and closes with OK. The caller can then read the account and date through getCtaCobro and
 * getFecha.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.PlantillasWord.Auxiliar;
using Comun.Seleccion;
using Controles;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.Entidades;
using ClaseCuenta = Modelo.Servicios.ServicioFacturacion.ClaseCuenta;
using PrevcobrosImpagado = Modelo.Servicios.ServicioCobros.ServicioCobros.PrevcobrosImpagado;

#endregion

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    public class frmCobrarPrevision : MNAdjustableForm
    {
        /// <summary>
        /// When true, no prevision-specific defaults, validations or service calls run; the dialog
        /// only returns the account and date.
        /// </summary>
        private readonly bool enbloque;
        private readonly config configuracion;
        private readonly bool esCobroFactura;
        private readonly string instancia;
        /// <summary>
        /// Switches the dialog from registering a collection to registering an unpaid return, in
        /// both the labels and the service call.
        /// </summary>
        private readonly bool impagado;
        private readonly int numEmpresa;
        private readonly Operador operador;
        private readonly prevcobros prevision;
        /// <summary>
        /// Only read inside impagado branches; it turns the unpaid return into a retrocession
        /// ("Perdido definitivo").
        /// </summary>
        private readonly bool _esRetrocedido;

        private IContainer components = null;
        private Controles.IxraLix.MNPanel pnlContenido;
        private Panel panel1;
        private MNCampo txtImporte;
        private MNCampo dtFechaCobro;
        private Panel panel2;
        private Panel panel3;
        private Comun.Seleccion.ctrlSeleccionCuentaContable ctrlCuentaCobro;
        private Panel pnlCuentaCobro;
        private Panel pnlConcepto;
        private MNCampo txtConcepto;
        private Panel pnlbotonera;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private Panel pnlUsuario;
        private ctrlSeleccionUsuarios ctrlUsuario;
        private LabelMN labelMN1;
        private LabelMN labelMN2;
        private Panel pnlDocs;
        private MNCampo txtNumDoc;
        private MNCampo txtObservaciones;


        public frmCobrarPrevision(string instancia, int numEmpresa, Operador operador, config configuracion, ClaseCuenta tipoFactura, prevcobros prevision,
            bool impagado = false, bool enbloque = false, bool esCobroFactura = false, bool esRetrocedido = false)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.prevision = prevision;
            this.configuracion = configuracion;
            this.operador = operador;
            this.impagado = impagado;
            this.enbloque = enbloque;
            this.esCobroFactura = esCobroFactura;
            _esRetrocedido = esRetrocedido;

            if (tipoFactura == ClaseCuenta.ALBARAN) Text += "Albarán";
            else if (tipoFactura == ClaseCuenta.PROFORMA) Text += "Proforma";
            else if (tipoFactura == ClaseCuenta.OFICIAL) Text += "Factura";

            InitializeComponent();
        }

        #region eventos

        private void EtiquetasImpagado()
        {
            Text = "Impagado";
            dtFechaCobro.lblCampo.Text = "Fecha Impagado";
            txtImporte.lblCampo.Text = "Importe Impagado";
            labelMN1.Text = "Introduce la cuenta de devolución";
        }
        private void EtiquetasRetrocesion()
        {
            Text = "Retrocesión";
            dtFechaCobro.lblCampo.Text = "Fecha";
            txtImporte.lblCampo.Text = "Importe";
            labelMN1.Text = "Introduce la cuenta de devolución";
        }
        private void InicializarCampos()
        {
            // The account is loaded first so the account panel holds a value even when the
            // visibility set below hides it.
            InicializarCtaCobro();
            ((DevExpress.XtraEditors.DateEdit)dtFechaCobro.CampoFecha).Properties.ShowClear = false;
            dtFechaCobro.CampoFecha.defaultValueOnReset = Controles.MNDateEdit.defaultValuesOnReset.current_datetime;
            ((DevExpress.XtraEditors.DateEdit)dtFechaCobro.CampoFecha).DateTime = DateTime.Today;
            // This must be set before the enbloque branch below, which reads
            // pnlCuentaCobro.Visible to decide the shrinking.
            pnlCuentaCobro.Visible = (configuracion.bverContPGC == 1);

            if (!enbloque)
            {
                txtImporte.Text = prevision.total.redondearEuros().ToString();

                txtConcepto.Text = ServicioCobros.ObtenerConceptoCobroImpagadoPrevision(instancia, numEmpresa, prevision, impagado);

                // A normal collection always uses the full rounded total, so the amount is locked;
                // unpaid returns leave it editable.
                if (!impagado)
                {
                    txtImporte.ReadOnlyBackcolor = Color.FromArgb(225, 225, 225);
                    txtImporte.SoloLectura = true;
                }
            }
            else
            {
                txtImporte.Visible = false;
                pnlConcepto.Visible = false;
                // The concept panel's height is taken off panel2 and the form only while the
                // account panel is shown.
                if (pnlCuentaCobro.Visible)
                {
                    panel2.Height -= pnlConcepto.Height;
                    Height -= pnlConcepto.Height;
                }
            }



            // This depends on OpcionesVisualizacion having already run, because that method hides
            // this panel for unpaid returns or when bverusucobro is off.
            if (pnlUsuario.Visible)
            {
                ctrlUsuario.inicializar(instancia, numEmpresa);
                var codSubUsuOperador = ServicioOperador.GetCodSubusuOperador(instancia, operador.CodOpe, numEmpresa);
                // Prefers the service's subuser code when it is above 0, otherwise a non-negative
                // operador.SubUsuario, otherwise 0. Example: service 0 and SubUsuario 3 gives 3;
                // SubUsuario null or -2 gives 0.
                ctrlUsuario.Usuario = codSubUsuOperador > 0 ? codSubUsuOperador :
                    ((operador.SubUsuario ?? -1) >= 0 ? operador.SubUsuario ?? 0 : 0);
            }

            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(pnlContenido, new Control[] { btnAceptar, btnCancelar }, null, false, null, new Panel[] { pnlbotonera });

            pnlDocs.Visible = esCobroFactura;

            // With the designer values, Margin Padding(5) gives Vertical 10, so the form shrinks
            // by 63 + 10 = 73.
            if (!esCobroFactura)
            {
                Height -= (pnlDocs.Height + pnlDocs.Margin.Vertical);
            }

        }

        private void InicializarCtaCobro()
        {
            ctrlCuentaCobro.inicializar(instancia, numEmpresa);

            // A single prevision gets the account computed from its data and mode; bloque mode
            // builds one from the "570" prefix.
            if (!enbloque)
                ctrlCuentaCobro.Cuenta = ServicioCobros.calcularCtaCobroPrevision(instancia, numEmpresa, configuracion, operador, prevision, impagado);
            else
                ctrlCuentaCobro.Cuenta = ServicioFacturacion.construirCuentaContable(configuracion, "570");
        }
        private void OpcionesVisualizacion()
        {
            // Heights of hidden panels are summed here and subtracted from the form once at the
            // end.
            int alturaMenos = 0;

            if (impagado)
            {
                if (_esRetrocedido) EtiquetasRetrocesion();
                else EtiquetasImpagado();
                // Null factura counts as 0. The concept height is deducted only when contacue is
                // 1; otherwise the whole panel2, which contains pnlConcepto, is hidden below and
                // deducting both would count it twice.
                if ((prevision.factura ?? 0) != 1)
                {
                    pnlConcepto.Visible = false;
                    if ((configuracion.contacue ?? 0) == 1)
                        alturaMenos += pnlConcepto.Height;
                }
            }

            if ((!configuracion.bverusucobro) || impagado)
            {
                pnlUsuario.Visible = false;
                alturaMenos += pnlUsuario.Height;
            }
            // panel2 holds the concept and account panels. Example: impagado with contacue 0
            // deducts pnlUsuario 66 + panel2 127 = 193.
            if ((configuracion.contacue ?? 0) != 1)
            {
                panel2.Visible = false;
                alturaMenos += panel2.Height;
            }
            Height -= alturaMenos;
        }

        /// <summary>
        /// Only acts when the prevision belongs to a remittance line; the receipt number goes into
        /// the concept and the amount is disabled.
        /// </summary>
        private void BloquearCamposRecibo()
        {
            linereme linere = ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);

            if (linere != null)
            {
                // Unpaid and retrocession concepts are always overwritten; a collection concept
                // only when it is empty or the record has factura 1.
                if (impagado) txtConcepto.Text = $"{(_esRetrocedido ? "Retroceder" : "Impago")} Recibo: {linere.nrecibo}";
                else if (string.IsNullOrEmpty(txtConcepto.Text) || (prevision.factura ?? 0) == 1)
                    txtConcepto.Text = "Cobro Recibo: " + linere.nrecibo;

                txtImporte.Enabled = false;
            }
        }
        #endregion

        #region Form

        /// <summary>
        /// The order matters: InicializarCampos relies on the visibility and labels
        /// OpcionesVisualizacion sets.
        /// </summary>
        private void frmCobrarPrevision_Load(object sender, EventArgs e)
        {
            OpcionesVisualizacion();
            InicializarCampos();
            if (!enbloque)
            {
                if (ServicioFacturacion.EsFormaCobroRecibo(prevision.formapago))
                    BloquearCamposRecibo();
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The account is only mandatory while its panel is visible, that is when bverContPGC
            // is 1.
            if (pnlCuentaCobro.Visible && string.IsNullOrEmpty(ctrlCuentaCobro.Cuenta))
            {
                MessageBox.Show("No se puede dejar la cuenta de Caja/Banco en blanco.", "Aviso");
                return;
            }

            DateTime fechaCobro = ((DevExpress.XtraEditors.DateEdit)dtFechaCobro.CampoFecha).DateTime.Date;

            if (!enbloque)
            {
                string error = "";

                // Applies only to records with factura 1 under PGC accounting with automatic
                // entries; the diary check for the date's year fills error, which becomes the
                // message.
                if ((prevision.factura ?? 0) == 1 && (configuracion.bverContPGC ?? 0) == 1 &&
                    (configuracion.bGenAsientosAuto != 0 && !ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, fechaCobro.Year, fechaCobro, out error))
                )
                {
                    MessageBox.Show(error, "Aviso");
                    return;
                }

                Decimal importe = 0;
                // The "€" sign is stripped before conversion; empty text leaves 0, and text that
                // is not a number throws FormatException.
                if (!string.IsNullOrEmpty(txtImporte.Text))
                    importe = Convert.ToDecimal(txtImporte.Text.Replace("€", ""));


                // codigos subusuario
                if (pnlUsuario.Visible && ctrlUsuario.Usuario >= 0)
                    prevision.codsubusu = ctrlUsuario.Usuario;

                // The prevision is marked collected with the chosen date before being passed to
                // the service, which receives the concept, amount, account and document fields.
                if (!impagado)
                {
                    prevision.cobrado = 1;
                    prevision.fechacobro = fechaCobro;

                    ServicioCobros.cobrarPrevision(instancia, numEmpresa, prevision, fechaCobro, txtConcepto.Text, importe, ctrlCuentaCobro.Cuenta, txtNumDoc.Text, 
                                                    txtObservaciones.Text, true, true, false, true, configuracion.bVerComisiones);

                    if (configuracion.bCrearActuAlCobrar) ServicioCobros.generarActuAlCobrar(instancia, numEmpresa, configuracion, prevision, fechaCobro);

                    WordHelper.ImprimirCobro(instancia, numEmpresa, configuracion, operador,
                        WordHelper.TipoImpresionCobro.COMPROBAR_AUTO, null, prevision);
                }
                else
                {
                    // Carries the unpaid return data to ServicioCobros.ImpagadoPrevision;
                    // tipoimpago is empty unless this is a retrocession.
                    PrevcobrosImpagado impagadorealizado = new PrevcobrosImpagado
                    {
                        fechaimpagado = fechaCobro,
                        importeimpagado = importe,
                        ctacajbanimpagado = ctrlCuentaCobro.Cuenta,
                        conceptoimpagado = txtConcepto.Text,
                        comprobarimpagado = false,
                        tipoimpago = _esRetrocedido ? "Perdido definitivo": string.Empty
                    };

                    // A retrocession also copies the date, concept and amount into the prevision's
                    // impdef fields, with the decimal amount converted to double.
                    if(_esRetrocedido)
                    {
                        prevision.impdef = 1;
                        prevision.fechaimpdef = impagadorealizado.fechaimpagado;
                        prevision.conceptoimpdef = txtConcepto.Text;
                        prevision.importeimpdef = Convert.ToDouble(impagadorealizado.importeimpagado);
                    }

                    ServicioCobros.ImpagadoPrevision(instancia, numEmpresa, configuracion, prevision, impagadorealizado);
                }
            }

            // OK is also returned in bloque mode, where nothing is saved here and the caller uses
            // the getters.
            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Returns the account currently in the selector; read after the dialog closes.
        /// </summary>
        public string getCtaCobro()
        {
            return ctrlCuentaCobro.Cuenta;
        }
        /// <summary>
        /// Returns the chosen date with the time part removed, matching the value Aceptar uses.
        /// </summary>
        public DateTime getFecha()
        {
            return ((DevExpress.XtraEditors.DateEdit)dtFechaCobro.CampoFecha).DateTime.Date;
        }

        #endregion

        #region Código generado por el Diseñador de Windows Forms

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtImporte = new Controles.MNCampo();
            this.dtFechaCobro = new Controles.MNCampo();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlCuentaCobro = new System.Windows.Forms.Panel();
            this.ctrlCuentaCobro = new Comun.Seleccion.ctrlSeleccionCuentaContable();
            this.labelMN1 = new Controles.LabelMN();
            this.pnlConcepto = new System.Windows.Forms.Panel();
            this.txtConcepto = new Controles.MNCampo();
            this.pnlbotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlUsuario = new System.Windows.Forms.Panel();
            this.labelMN2 = new Controles.LabelMN();
            this.ctrlUsuario = new Comun.Seleccion.ctrlSeleccionUsuarios();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.pnlDocs = new System.Windows.Forms.Panel();
            this.txtNumDoc = new Controles.MNCampo();
            this.txtObservaciones = new Controles.MNCampo();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlCuentaCobro.SuspendLayout();
            this.pnlConcepto.SuspendLayout();
            this.pnlbotonera.SuspendLayout();
            this.pnlUsuario.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.pnlDocs.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.txtImporte);
            this.panel1.Controls.Add(this.dtFechaCobro);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(283, 63);
            this.panel1.TabIndex = 0;
            // 
            // txtImporte
            // 
            this.txtImporte.AutoHideBorder = false;
            this.txtImporte.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtImporte.ColumnasQueOcupa = 0;
            this.txtImporte.Etiqueta = "Importe Cobrado";
            this.txtImporte.FilasQueOcupa = 0;
            this.txtImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtImporte.Location = new System.Drawing.Point(142, 12);
            this.txtImporte.MaxLength = 0;
            this.txtImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(135, 46);
            this.txtImporte.SoloLectura = false;
            this.txtImporte.TabIndex = 1;
            this.txtImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtImporte.Valor = "";
            // 
            // dtFechaCobro
            // 
            this.dtFechaCobro.AutoHideBorder = false;
            this.dtFechaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.dtFechaCobro.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.dtFechaCobro.ColumnasQueOcupa = 0;
            this.dtFechaCobro.Etiqueta = "Fecha Cobro";
            this.dtFechaCobro.FilasQueOcupa = 0;
            this.dtFechaCobro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dtFechaCobro.Location = new System.Drawing.Point(3, 12);
            this.dtFechaCobro.MaxLength = 0;
            this.dtFechaCobro.MinimumSize = new System.Drawing.Size(0, 43);
            this.dtFechaCobro.Name = "dtFechaCobro";
            this.dtFechaCobro.Size = new System.Drawing.Size(136, 46);
            this.dtFechaCobro.SoloLectura = false;
            this.dtFechaCobro.TabIndex = 0;
            this.dtFechaCobro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.dtFechaCobro.Valor = null;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.pnlCuentaCobro);
            this.panel2.Controls.Add(this.pnlConcepto);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 63);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(283, 127);
            this.panel2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 127);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(283, 53);
            this.panel3.TabIndex = 2;
            // 
            // pnlCuentaCobro
            // 
            this.pnlCuentaCobro.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCuentaCobro.Controls.Add(this.ctrlCuentaCobro);
            this.pnlCuentaCobro.Controls.Add(this.labelMN1);
            this.pnlCuentaCobro.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCuentaCobro.Location = new System.Drawing.Point(0, 56);
            this.pnlCuentaCobro.Name = "pnlCuentaCobro";
            this.pnlCuentaCobro.Size = new System.Drawing.Size(283, 71);
            this.pnlCuentaCobro.TabIndex = 30;
            // 
            // ctrlCuentaCobro
            // 
            this.ctrlCuentaCobro.BackColor = System.Drawing.Color.Transparent;
            this.ctrlCuentaCobro.Cuenta = null;
            this.ctrlCuentaCobro.Location = new System.Drawing.Point(7, 25);
            this.ctrlCuentaCobro.Name = "ctrlCuentaCobro";
            this.ctrlCuentaCobro.Prefijo = null;
            this.ctrlCuentaCobro.PrefijoMayor = null;
            this.ctrlCuentaCobro.PrefijoMenor = null;
            this.ctrlCuentaCobro.ReadOnly = false;
            this.ctrlCuentaCobro.Size = new System.Drawing.Size(269, 24);
            this.ctrlCuentaCobro.TabIndex = 3;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Estilo = Controles.LabelMN.EEstiloLabel.SmallBlackBold;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelMN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(7, 5);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(246, 13);
            this.labelMN1.TabIndex = 28;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Introduzca la cuenta de contrapartida de la factura";
            // 
            // pnlConcepto
            // 
            this.pnlConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.pnlConcepto.Controls.Add(this.txtConcepto);
            this.pnlConcepto.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlConcepto.Location = new System.Drawing.Point(0, 0);
            this.pnlConcepto.Name = "pnlConcepto";
            this.pnlConcepto.Size = new System.Drawing.Size(283, 56);
            this.pnlConcepto.TabIndex = 29;
            // 
            // txtConcepto
            // 
            this.txtConcepto.AutoHideBorder = false;
            this.txtConcepto.BackColor = System.Drawing.SystemColors.Window;
            this.txtConcepto.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtConcepto.ColumnasQueOcupa = 0;
            this.txtConcepto.Etiqueta = "Concepto";
            this.txtConcepto.FilasQueOcupa = 0;
            this.txtConcepto.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtConcepto.Location = new System.Drawing.Point(3, 0);
            this.txtConcepto.MaxLength = 0;
            this.txtConcepto.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(274, 43);
            this.txtConcepto.SoloLectura = false;
            this.txtConcepto.TabIndex = 2;
            this.txtConcepto.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtConcepto.Valor = "";
            // 
            // pnlbotonera
            // 
            this.pnlbotonera.BackColor = System.Drawing.Color.White;
            this.pnlbotonera.Controls.Add(this.btnCancelar);
            this.pnlbotonera.Controls.Add(this.btnAceptar);
            this.pnlbotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlbotonera.Location = new System.Drawing.Point(3, 322);
            this.pnlbotonera.Name = "pnlbotonera";
            this.pnlbotonera.Size = new System.Drawing.Size(283, 53);
            this.pnlbotonera.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(144, 6);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 8;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(48, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 7;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlUsuario
            // 
            this.pnlUsuario.BackColor = System.Drawing.SystemColors.Window;
            this.pnlUsuario.Controls.Add(this.labelMN2);
            this.pnlUsuario.Controls.Add(this.ctrlUsuario);
            this.pnlUsuario.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUsuario.Location = new System.Drawing.Point(0, 253);
            this.pnlUsuario.Name = "pnlUsuario";
            this.pnlUsuario.Size = new System.Drawing.Size(283, 66);
            this.pnlUsuario.TabIndex = 3;
            // 
            // labelMN2
            // 
            this.labelMN2.AutoSize = true;
            this.labelMN2.campoTipoFicherocli = null;
            this.labelMN2.Estilo = Controles.LabelMN.EEstiloLabel.SmallBlackBold;
            this.labelMN2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelMN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            this.labelMN2.LlaveEtiexcel = null;
            this.labelMN2.LlaveIni = null;
            this.labelMN2.Location = new System.Drawing.Point(9, 11);
            this.labelMN2.Name = "labelMN2";
            this.labelMN2.SeccionIni = null;
            this.labelMN2.Size = new System.Drawing.Size(43, 13);
            this.labelMN2.TabIndex = 29;
            this.labelMN2.TablaEtiexcel = null;
            this.labelMN2.Text = "Usuario";
            // 
            // ctrlUsuario
            // 
            this.ctrlUsuario.BackColor = System.Drawing.Color.Transparent;
            this.ctrlUsuario.instancia = null;
            this.ctrlUsuario.Location = new System.Drawing.Point(6, 26);
            this.ctrlUsuario.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlUsuario.MostrarListaUsuarios_OnDblClick = false;
            this.ctrlUsuario.MostrarListaUsuarios_OnKeyDown = false;
            this.ctrlUsuario.Name = "ctrlUsuario";
            this.ctrlUsuario.numEmpresa = 0;
            this.ctrlUsuario.Size = new System.Drawing.Size(274, 24);
            this.ctrlUsuario.TabIndex = 6;
            this.ctrlUsuario.Usuario = 0;
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.pnlDocs);
            this.pnlContenido.Controls.Add(this.pnlUsuario);
            this.pnlContenido.Controls.Add(this.panel2);
            this.pnlContenido.Controls.Add(this.panel1);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(3, 3);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(283, 319);
            this.pnlContenido.TabIndex = 30;
            // 
            // pnlDocs
            // 
            this.pnlDocs.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDocs.Controls.Add(this.txtNumDoc);
            this.pnlDocs.Controls.Add(this.txtObservaciones);
            this.pnlDocs.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDocs.Location = new System.Drawing.Point(0, 190);
            this.pnlDocs.Margin = new System.Windows.Forms.Padding(5);
            this.pnlDocs.Name = "pnlDocs";
            this.pnlDocs.Size = new System.Drawing.Size(283, 63);
            this.pnlDocs.TabIndex = 4;
            // 
            // txtNumDoc
            // 
            this.txtNumDoc.AutoHideBorder = false;
            this.txtNumDoc.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumDoc.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtNumDoc.ColumnasQueOcupa = 0;
            this.txtNumDoc.Etiqueta = "Núm Documento";
            this.txtNumDoc.FilasQueOcupa = 0;
            this.txtNumDoc.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumDoc.Location = new System.Drawing.Point(4, 12);
            this.txtNumDoc.MaxLength = 30;
            this.txtNumDoc.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtNumDoc.Name = "txtNumDoc";
            this.txtNumDoc.Size = new System.Drawing.Size(135, 46);
            this.txtNumDoc.SoloLectura = false;
            this.txtNumDoc.TabIndex = 4;
            this.txtNumDoc.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtNumDoc.Valor = "";
            // 
            // txtObservaciones
            // 
            this.txtObservaciones.AutoHideBorder = false;
            this.txtObservaciones.BackColor = System.Drawing.SystemColors.Window;
            this.txtObservaciones.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.txtObservaciones.ColumnasQueOcupa = 0;
            this.txtObservaciones.Etiqueta = "Observaciones";
            this.txtObservaciones.FilasQueOcupa = 0;
            this.txtObservaciones.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtObservaciones.Location = new System.Drawing.Point(142, 12);
            this.txtObservaciones.MaxLength = 20;
            this.txtObservaciones.MinimumSize = new System.Drawing.Size(0, 43);
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.Size = new System.Drawing.Size(135, 46);
            this.txtObservaciones.SoloLectura = false;
            this.txtObservaciones.TabIndex = 5;
            this.txtObservaciones.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtObservaciones.Valor = "";
            // 
            // frmCobrarPrevision
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(289, 378);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlbotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCobrarPrevision";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cobro";
            this.Load += new System.EventHandler(this.frmCobrarPrevision_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlCuentaCobro.ResumeLayout(false);
            this.pnlCuentaCobro.PerformLayout();
            this.pnlConcepto.ResumeLayout(false);
            this.pnlbotonera.ResumeLayout(false);
            this.pnlUsuario.ResumeLayout(false);
            this.pnlUsuario.PerformLayout();
            this.pnlContenido.ResumeLayout(false);
            this.pnlDocs.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
