/*
 * Dialog for editing one clivencimientos of client icodcli. The caller sets idVencimiento before
 * showing it. The constructor builds two tabs: a four-column grid of labelled fields and a cobros
 * panel. Load fills the combos, then either fetches the vencimiento or creates an empty one, and
 * copies its fields into the controls. For an existing vencimiento it then loads the cobros, which
 * may overwrite and lock the money fields. Aceptar validates the three numbers, copies every
 * control back into the same entity, and then updates it or creates it. Dates use the picker's
 * checkbox to stand for a null value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Pestañas.VencimientosPolizas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Alta y modificación de un vencimiento (póliza) del cliente. Con idVencimiento asignado antes de mostrarse
    /// edita ese vencimiento; si no, crea uno nuevo para el cliente y deja su id en idVencimiento.
    /// </summary>
    public class frmEditarVencimiento : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Client of a new vencimiento, also used on save when the loaded one has no icodcli.
        /// </summary>
        private readonly int icodcli;
        /// <summary>
        /// The one entity read in Load and written back in GuardarDatos; both work on the same
        /// instance.
        /// </summary>
        private clivencimientos vencimiento;

        private TabControl tabVencimiento;
        private TabPage tabDatos;
        private TabPage tabCobros;
        private TableLayoutPanel pnlDatos;
        private pnlPestañaCobros pnlCobros;
        private FlowLayoutPanel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        private DateTimePicker dtpFechaContacto;
        private DateTimePicker dtpFechaVencimiento;
        private TextBox txtDescripcion;
        private TextBox txtGrupo;
        private ComboBox cmbEstado;
        private TextBox txtNumPoliza;
        private DateTimePicker dtpFechaEfecto;
        private DateTimePicker dtpFechaContrato;
        private DateTimePicker dtpFechaAnulacion;
        private CheckBox chkRealizado;
        private TextBox txtPrima;
        private TextBox txtImporte;
        private TextBox txtConsorcio;
        private ComboBox cmbFormaPago;
        private TextBox txtDuracion;
        private TextBox txtCompania;
        private TextBox txtAgente;
        private TextBox txtTipo;
        private TextBox txtPoliza;
        private TextBox txtTipoPoliza;
        private TextBox txtSituacionPoliza;
        private TextBox txtNumAnulacion;
        private TextBox txtMotivoAnulacion;
        private TextBox txtCampo1;
        private TextBox txtCampo2;
        private TextBox txtCampo3;
        private TextBox txtCampo4;
        private DateTimePicker dtpCampoFecha1;
        private DateTimePicker dtpCampoFecha2;
        private TextBox txtNotas;

        /// <summary>
        /// Read from ContextoUsu on every access rather than captured once.
        /// </summary>
        private string instancia => AppContext.AppContext.ContextoUsu.instancia;
        private int numEmpresa => AppContext.AppContext.ContextoUsu.numEmpresa;

        /// <summary> Id del vencimiento; -1 para dar de alta uno nuevo </summary>
        public int idVencimiento { get; set; } = -1;

        public frmEditarVencimiento(int icodcli)
        {
            this.icodcli = icodcli;
            InitializeComponent();
        }

        /// <summary>
        /// Fields are placed in the order of the AñadirCampo calls, so reordering these calls moves
        /// fields on the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabVencimiento = new TabControl();
            this.tabDatos = new TabPage();
            this.tabCobros = new TabPage();
            this.pnlDatos = new TableLayoutPanel();
            this.pnlCobros = new pnlPestañaCobros();
            this.pnlBotones = new FlowLayoutPanel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.tabVencimiento.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoScroll = true;
            this.pnlDatos.ColumnCount = 4;
            this.pnlDatos.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.pnlDatos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.pnlDatos.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.pnlDatos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.pnlDatos.Dock = DockStyle.Fill;
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new Padding(6);

            this.dtpFechaContacto = AñadirFecha("Fecha Alarma");
            this.dtpFechaVencimiento = AñadirFecha("Fecha Vencimiento");
            this.txtDescripcion = AñadirTexto("Descripción Vencimiento");
            this.txtGrupo = AñadirTexto("Ramo");
            this.cmbEstado = AñadirCombo("Estado");
            this.txtNumPoliza = AñadirTexto("Nº Póliza");
            this.dtpFechaEfecto = AñadirFecha("Fecha Efecto");
            this.dtpFechaContrato = AñadirFecha("Fecha Contrato");
            this.dtpFechaAnulacion = AñadirFecha("Fecha Anulación");
            this.chkRealizado = new CheckBox();
            AñadirCampo("Contrato realizado", this.chkRealizado);
            this.txtPrima = AñadirTexto("Prima");
            this.txtImporte = AñadirTexto("Importe");
            this.txtConsorcio = AñadirTexto("Consorcio");
            this.cmbFormaPago = AñadirCombo("Forma de Cobro");
            this.txtDuracion = AñadirTexto("Duración");
            this.txtCompania = AñadirTexto("Compañía");
            this.txtAgente = AñadirTexto("Agente");
            this.txtTipo = AñadirTexto("Tipo");
            this.txtPoliza = AñadirTexto("Póliza(en prospección / en cartera)");
            this.txtTipoPoliza = AñadirTexto("Tipo Póliza");
            this.txtSituacionPoliza = AñadirTexto("Situación Póliza");
            this.txtNumAnulacion = AñadirTexto("Nº Anulación");
            this.txtMotivoAnulacion = AñadirTexto("Motivo Anulación");
            this.txtCampo1 = AñadirTexto(AppContext.AppContext.EtiquetasIni.VenCampo1);
            this.txtCampo2 = AñadirTexto(AppContext.AppContext.EtiquetasIni.VenCampo2);
            this.txtCampo3 = AñadirTexto(AppContext.AppContext.EtiquetasIni.VenCampo3);
            this.txtCampo4 = AñadirTexto(AppContext.AppContext.EtiquetasIni.VenCampo4);
            this.dtpCampoFecha1 = AñadirFecha(AppContext.AppContext.EtiquetasIni.VenCampoFecha1);
            this.dtpCampoFecha2 = AñadirFecha(AppContext.AppContext.EtiquetasIni.VenCampoFecha2);
            this.txtNotas = new TextBox();
            this.txtNotas.Multiline = true;
            this.txtNotas.ScrollBars = ScrollBars.Vertical;
            this.txtNotas.Height = 80;
            AñadirCampo("Notas", this.txtNotas, 3);
            // 
            // tabDatos
            // 
            this.tabDatos.Controls.Add(this.pnlDatos);
            this.tabDatos.Name = "tabDatos";
            this.tabDatos.Text = "Datos Generales";
            this.tabDatos.UseVisualStyleBackColor = true;
            // 
            // pnlCobros
            // 
            this.pnlCobros.Dock = DockStyle.Fill;
            this.pnlCobros.Name = "pnlCobros";
            // 
            // tabCobros
            // 
            this.tabCobros.Controls.Add(this.pnlCobros);
            this.tabCobros.Name = "tabCobros";
            this.tabCobros.Text = "Cobros";
            this.tabCobros.UseVisualStyleBackColor = true;
            // 
            // tabVencimiento
            // 
            this.tabVencimiento.Controls.Add(this.tabDatos);
            this.tabVencimiento.Controls.Add(this.tabCobros);
            this.tabVencimiento.Dock = DockStyle.Fill;
            this.tabVencimiento.Name = "tabVencimiento";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 30);
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 30);
            this.btnCancelar.Text = "&Cancelar";
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.FlowDirection = FlowDirection.RightToLeft;
            this.pnlBotones.Height = 42;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Padding = new Padding(6);
            // 
            // frmEditarVencimiento
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(820, 600);
            this.Controls.Add(this.tabVencimiento);
            this.Controls.Add(this.pnlBotones);
            this.MinimizeBox = false;
            this.Name = "frmEditarVencimiento";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vencimiento";
            this.Load += new EventHandler(this.frmEditarVencimiento_Load);
            this.tabVencimiento.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Counts half-row slots: an even value is the left label/control pair (columns 0-1), an
        /// odd value the right pair (columns 2-3).
        /// </summary>
        private int posicionCampo = 0;

        /// <summary>
        /// Two fields per row (label and control); a field wider than one column starts its own row.
        /// </summary>
        private void AñadirCampo(string etiqueta, Control control, int columnas = 1)
        {
            // A wide field never starts in the right half. It skips to the next even slot and
            // always uses two slots, whatever columnas is.
            if (columnas > 1 && posicionCampo % 2 != 0)
                posicionCampo++;
            // Example: slot 5 gives row 2, column 2. Notas arrives at slot 29, moves to 30, and
            // lands on row 15, column 0, with its control spanning columns 1 to 3.
            int fila = posicionCampo / 2;
            int columna = (posicionCampo % 2) * 2;
            posicionCampo += columnas > 1 ? 2 : 1;

            Label lbl = new Label();
            lbl.Text = etiqueta;
            lbl.AutoSize = false;
            lbl.Dock = DockStyle.Fill;
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            control.Dock = DockStyle.Fill;
            this.pnlDatos.Controls.Add(lbl, columna, fila);
            this.pnlDatos.Controls.Add(control, columna + 1, fila);
            if (columnas > 1)
                this.pnlDatos.SetColumnSpan(control, columnas);
        }

        private TextBox AñadirTexto(string etiqueta)
        {
            TextBox txt = new TextBox();
            AñadirCampo(etiqueta, txt);
            return txt;
        }

        private ComboBox AñadirCombo(string etiqueta)
        {
            ComboBox cmb = new ComboBox();
            AñadirCampo(etiqueta, cmb);
            return cmb;
        }

        private DateTimePicker AñadirFecha(string etiqueta)
        {
            DateTimePicker dtp = new DateTimePicker();
            dtp.Format = DateTimePickerFormat.Short;
            // With the checkbox shown and unchecked, a new date stays empty (null in LeerFecha)
            // until the user ticks it.
            dtp.ShowCheckBox = true;
            dtp.Checked = false;
            AñadirCampo(etiqueta, dtp);
            return dtp;
        }

        private void frmEditarVencimiento_Load(object sender, EventArgs e)
        {
            // The combos keep the default DropDown style, so a stored estado or forma de pago
            // missing from these lists is still shown as text.
            cmbEstado.Items.AddRange(ServicioClientes.obtenerListaEstadosVencimiento().ToArray());
            cmbFormaPago.Items.AddRange(ServicioClientes.obtenerListaFormasPagoVencimiento().ToArray());

            // Any value of 0 or less, including the default -1, means a new vencimiento.
            if (idVencimiento > 0)
            {
                vencimiento = ServicioClientes.buscarVencimiento(instancia, numEmpresa, idVencimiento);
                Text = "Modificar Vencimiento";
            }
            else
            {
                // A new entity has only the client set; all other fields load as empty controls.
                vencimiento = new clivencimientos { icodcli = icodcli };
                Text = "Nuevo Vencimiento";
            }
            CargarDatos();

            // The grid must exist before CargarCobros fills it. A new vencimiento has no id yet,
            // so its cobros tab stays empty.
            pnlCobros.crearRejillaCobros();
            if (idVencimiento > 0)
            {
                pnlCobros.CargarCobros(instancia, numEmpresa, idVencimiento);
                // Con los valores del último recibo volcados, la prima, el importe, el consorcio y la forma de
                // pago los marca el recibo.
                if (pnlCobros.bloquearValores)
                {
                    if (!string.IsNullOrEmpty(pnlCobros.refPrima)) txtPrima.Text = pnlCobros.refPrima;
                    if (!string.IsNullOrEmpty(pnlCobros.refImporte)) txtImporte.Text = pnlCobros.refImporte;
                    if (!string.IsNullOrEmpty(pnlCobros.refConsorcio)) txtConsorcio.Text = pnlCobros.refConsorcio;
                    if (!string.IsNullOrEmpty(pnlCobros.refFormaDePago)) cmbFormaPago.Text = pnlCobros.refFormaDePago;
                    // Locked fields are still read by GuardarDatos, so the values copied from the
                    // panel are what gets saved.
                    txtPrima.ReadOnly = txtImporte.ReadOnly = txtConsorcio.ReadOnly = true;
                    cmbFormaPago.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Null numbers give empty text. realizado checks the box only when it is exactly 1.
        /// </summary>
        private void CargarDatos()
        {
            AsignarFecha(dtpFechaContacto, vencimiento.fechacontacto);
            AsignarFecha(dtpFechaVencimiento, vencimiento.fechavencimiento);
            txtDescripcion.Text = vencimiento.descripcion;
            txtGrupo.Text = vencimiento.grupo;
            cmbEstado.Text = vencimiento.estado;
            txtNumPoliza.Text = vencimiento.numpoliza;
            AsignarFecha(dtpFechaEfecto, vencimiento.fechaefecto);
            AsignarFecha(dtpFechaContrato, vencimiento.fechacontrato);
            AsignarFecha(dtpFechaAnulacion, vencimiento.fechaanulacion);
            chkRealizado.Checked = vencimiento.realizado == 1;
            txtPrima.Text = vencimiento.prima?.ToString();
            txtImporte.Text = vencimiento.importe?.ToString();
            txtConsorcio.Text = vencimiento.consorcio?.ToString();
            cmbFormaPago.Text = vencimiento.formapago;
            txtDuracion.Text = vencimiento.duracion;
            txtCompania.Text = vencimiento.company;
            txtAgente.Text = vencimiento.agente;
            txtTipo.Text = vencimiento.tipo;
            txtPoliza.Text = vencimiento.poliza;
            txtTipoPoliza.Text = vencimiento.tipopoliza;
            txtSituacionPoliza.Text = vencimiento.situacionpoliza;
            txtNumAnulacion.Text = vencimiento.numanulacion;
            txtMotivoAnulacion.Text = vencimiento.motivoanulacion;
            txtCampo1.Text = vencimiento.campo1;
            txtCampo2.Text = vencimiento.campo2;
            txtCampo3.Text = vencimiento.campo3;
            txtCampo4.Text = vencimiento.campo4;
            AsignarFecha(dtpCampoFecha1, vencimiento.campofecha1);
            AsignarFecha(dtpCampoFecha2, vencimiento.campofecha2);
            txtNotas.Text = vencimiento.notas;
        }

        private bool GuardarDatos()
        {
            double? prima, importe;
            decimal? consorcio;
            // All three numbers are validated before the entity is touched, so a bad value leaves
            // vencimiento unchanged and the dialog open.
            if (!LeerNumero(txtPrima, "Prima", out prima) || !LeerNumero(txtImporte, "Importe", out importe))
                return false;
            double? consorcioLeido;
            if (!LeerNumero(txtConsorcio, "Consorcio", out consorcioLeido))
                return false;
            // The cast to decimal throws OverflowException for a value beyond decimal's range, and
            // btnAceptar_Click shows that as a warning.
            consorcio = consorcioLeido.HasValue ? (decimal?)consorcioLeido.Value : null;

            // An existing vencimiento keeps its own client; the form's icodcli is used only when
            // that is null.
            vencimiento.icodcli = vencimiento.icodcli ?? icodcli;
            vencimiento.fechacontacto = LeerFecha(dtpFechaContacto);
            vencimiento.fechavencimiento = LeerFecha(dtpFechaVencimiento);
            vencimiento.descripcion = txtDescripcion.Text;
            vencimiento.grupo = txtGrupo.Text;
            vencimiento.estado = cmbEstado.Text;
            vencimiento.numpoliza = txtNumPoliza.Text;
            vencimiento.fechaefecto = LeerFecha(dtpFechaEfecto);
            vencimiento.fechacontrato = LeerFecha(dtpFechaContrato);
            vencimiento.fechaanulacion = LeerFecha(dtpFechaAnulacion);
            // Stored as 1 or 0, the same values CargarDatos reads back.
            vencimiento.realizado = (short)(chkRealizado.Checked ? 1 : 0);
            vencimiento.prima = prima;
            vencimiento.importe = importe;
            vencimiento.consorcio = consorcio;
            vencimiento.formapago = cmbFormaPago.Text;
            vencimiento.duracion = txtDuracion.Text;
            vencimiento.company = txtCompania.Text;
            vencimiento.agente = txtAgente.Text;
            vencimiento.tipo = txtTipo.Text;
            vencimiento.poliza = txtPoliza.Text;
            vencimiento.tipopoliza = txtTipoPoliza.Text;
            vencimiento.situacionpoliza = txtSituacionPoliza.Text;
            vencimiento.numanulacion = txtNumAnulacion.Text;
            vencimiento.motivoanulacion = txtMotivoAnulacion.Text;
            vencimiento.campo1 = txtCampo1.Text;
            vencimiento.campo2 = txtCampo2.Text;
            vencimiento.campo3 = txtCampo3.Text;
            vencimiento.campo4 = txtCampo4.Text;
            vencimiento.campofecha1 = LeerFecha(dtpCampoFecha1);
            vencimiento.campofecha2 = LeerFecha(dtpCampoFecha2);
            vencimiento.notas = txtNotas.Text;

            if (idVencimiento > 0)
                ServicioClientes.actualizarVencimiento(instancia, numEmpresa, vencimiento);
            else
                idVencimiento = ServicioClientes.crearVencimiento(instancia, numEmpresa, vencimiento);
            return true;
        }

        private static void AsignarFecha(DateTimePicker dtp, DateTime? fecha)
        {
            // When fecha is null, the picker keeps whatever Value it had but is unchecked, so
            // LeerFecha returns null.
            dtp.Checked = fecha.HasValue;
            if (fecha.HasValue)
                dtp.Value = fecha.Value;
        }

        private static DateTime? LeerFecha(DateTimePicker dtp)
        {
            // Only the date part is kept; the picker's time of day is dropped.
            return dtp.Checked ? (DateTime?)dtp.Value.Date : null;
        }

        private static bool LeerNumero(TextBox txt, string etiqueta, out double? valor)
        {
            valor = null;
            // Empty or blank text is valid and clears the value to null.
            if (string.IsNullOrWhiteSpace(txt.Text))
                return true;
            double numero;
            // NumberStyles.Any with the current culture also accepts group separators and the
            // currency symbol, so in a Spanish culture "1.234,5" reads as 1234.5.
            if (!double.TryParse(txt.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out numero))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning(string.Format("El valor de {0} no es un número", etiqueta));
                txt.Focus();
                return false;
            }
            valor = numero;
            return true;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Service errors are caught here so the dialog stays open with its data; it closes
            // with OK only after a successful save.
            try
            {
                if (!GuardarDatos())
                    return;
            }
            catch (Exception ex)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning(ex.Message);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
