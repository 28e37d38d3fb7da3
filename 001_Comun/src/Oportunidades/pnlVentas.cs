/*
 * Lays out an editing panel for a sales opportunity. A header band holds the client, a contact
 * lookup and scrollable client and contact detail strips. Below it, a body holds state, user,
 * description, dates, amounts, follow-up and expiry fields. A two-row table stacks the two: the
 * header row sizes to its content and the body row takes the rest. Most inputs are internal, so
 * the owning form in the same assembly fills and reads them directly. The typed constructor and
 * OpcionesVisualizacion trim the body by hiding docked panels, and the docked siblings close up
 * the gap.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.OleDb;
using DevExpress.XtraEditors.Controls;

using Modelo;
using Comun;
namespace Comun.Oportunidades
{
    public class pnlVentas : UserControl
    {
        /// <summary>
        /// Builds the panel with every section visible as laid out, including the probability
        /// panel.
        /// </summary>
        public pnlVentas()
        {
            InitializeComponent();
        }

        public pnlVentas(frmEditarOportunidad.tipoVista tipo)
        {
            InitializeComponent();
            // Hiding the 68 px left-docked probability panel at x 92 moves the user panel from x
            // 160 to x 92.
            this.panelProbabilidad.Visible = false;
            // Any view other than vistaSimple keeps the visit-date and expiry panels.
            if (tipo == frmEditarOportunidad.tipoVista.vistaSimple) OpcionesVisualizacion();
        }

        /// <summary>
        /// Shows or hides the whole client and contact header row. When hidden, the body row fills
        /// the table.
        /// </summary>
        public bool MostrarDatosContacto
        {
            get { return this.pnlDatosCabecera.Visible; }
            set { this.pnlDatosCabecera.Visible = value; }
        }

        public void OpcionesVisualizacion()
        {
            // panelFVisita is left-docked and 99 px wide, so the fill-docked amounts panel grows
            // leftward from x 184 to x 85.
            this.panelFVisita.Visible = false;
            // The expiry panel is top-docked, so hiding it only removes the 42 px row at the
            // bottom of the body.
            this.panelVencimiento.Visible = false;
        }
        #region Declaraciones
        private System.Windows.Forms.Label lblFechaSeguimiento;
        private System.Windows.Forms.Label lblProximoPaso;
        /// <summary>
        /// Like the other date editors, it raises EditValueChanged only after a 2000 ms pause in
        /// typing, not on each keystroke.
        /// </summary>
        internal DevExpress.XtraEditors.DateEdit dtFechaSeguimiento;
        internal System.Windows.Forms.TextBox txtProximoPaso;
        private DevExpress.XtraEditors.XtraScrollableControl scrollPanelContacto;
        private DevExpress.XtraEditors.XtraScrollableControl scrollPanelCliente;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label lblDatosContacto;
        private System.Windows.Forms.Label lblContactoHeader;
        internal DevExpress.XtraEditors.SimpleButton btnSeleccionarContacto;
        /// <summary>
        /// Rows bound to this lookup need the fields codcontacto, nombre, email1, telefono1 and
        /// movil. EditValue carries codcontacto, and the text shows nombre.
        /// </summary>
        internal DevExpress.XtraEditors.LookUpEdit cbxContactos;
        internal System.Windows.Forms.TextBox txtCliente;
        internal System.Windows.Forms.Label lblCliente;
        internal System.Windows.Forms.FlowLayoutPanel panelDatosContacto;
        internal System.Windows.Forms.FlowLayoutPanel panelDatosCliente;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblOportunidad;
        internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        internal System.Windows.Forms.Label lblResumenVenta;
        internal System.Windows.Forms.Button btnBody2;
        internal System.Windows.Forms.Button btnBody1;
        internal System.Windows.Forms.Panel pnlDatosGenerales;
        /// <summary>
        /// btnHeader1 and btnHeader2 sit at the same spot. Only the down-arrow btnHeader2 starts
        /// visible.
        /// </summary>
        internal System.Windows.Forms.Button btnHeader2;
        internal System.Windows.Forms.Button btnHeader1;
        internal System.Windows.Forms.Label lblResumenContacto;
        internal System.Windows.Forms.Panel pnlDatosCabecera;
        internal System.Windows.Forms.Panel panelHeader1;
        internal System.Windows.Forms.Panel panelHeader2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// The mask "00:00" takes four digits around a fixed colon, so typing 0930 shows 09:30.
        /// </summary>
        internal System.Windows.Forms.MaskedTextBox txtHoraCierre;
        internal DevExpress.XtraEditors.SimpleButton btnSeleccionarPredefinida;
        internal DevExpress.XtraEditors.SimpleButton btnUsuario;
        internal System.Windows.Forms.TextBox txtOportunidad;
        private System.Windows.Forms.Label lblDescripcion;
        /// <summary>
        /// Read-only. It changes only through code, with btnUsuario next to it.
        /// </summary>
        internal System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.Panel panelDatos1;
        internal System.Windows.Forms.Panel panelVencimiento;
        private System.Windows.Forms.Panel panelDatos2;
        private System.Windows.Forms.Label labelUnidades;
        /// <summary>
        /// Accepts 0 to 100 with up to two decimals, the same range as the discount.
        /// </summary>
        internal Controles.NumericTextBox txtUnidades;
        private System.Windows.Forms.Label lblImporteTotal;
        internal Controles.NumericTextBox txtImporteTotal;
        /// <summary>
        /// Unlike the other date editors, it does not accept a null entry.
        /// </summary>
        internal DevExpress.XtraEditors.DateEdit dtFechaAlta;
        private System.Windows.Forms.Label lblFechaAlta;
        private System.Windows.Forms.Label lblDcto;
        internal DevExpress.XtraEditors.DateEdit dtFechaVisita;
        /// <summary>
        /// A percentage limited to 0 to 100 with two decimals. Negatives are rejected, and an empty
        /// value is allowed.
        /// </summary>
        internal Controles.NumericTextBox txtDcto;
        private System.Windows.Forms.Label lblFechaVisita;
        private System.Windows.Forms.Label lblImportetarifa;
        internal DevExpress.XtraEditors.DateEdit dtPresupuesto;
        /// <summary>
        /// Read-only, so the rate amount is only filled in by code.
        /// </summary>
        internal Controles.NumericTextBox txtImportetarifa;
        private System.Windows.Forms.Label lblFechaPresupuesto;
        private System.Windows.Forms.Label lblFechaCierre;
        internal DevExpress.XtraEditors.DateEdit dtFechaCierre;
        internal System.Windows.Forms.TextBox txtCompetencia;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox txtProximoVencimiento;
        private System.Windows.Forms.Label lblProximoVencimiento;
        private System.Windows.Forms.Label lblFechaVencimiento;
        internal DevExpress.XtraEditors.DateEdit dtFechaVencimiento;
        private System.Windows.Forms.Panel panelEstado;
        private System.Windows.Forms.Label lblEstado;
        private System.Windows.Forms.Panel panelSeguimiento;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panelFVisita;
        private System.Windows.Forms.Panel panelFAlta;
        private System.Windows.Forms.Panel panelImportes;
        private System.Windows.Forms.Panel panelProbabilidad;
        private System.Windows.Forms.Label lblProbabilidad;
        internal System.Windows.Forms.TextBox txtProbabilidad;
        internal MNComboValores cbxEstado;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so only base.Dispose runs and
            // it disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFechaSeguimiento = new System.Windows.Forms.Label();
            this.dtFechaSeguimiento = new DevExpress.XtraEditors.DateEdit();
            this.txtProximoPaso = new System.Windows.Forms.TextBox();
            this.lblProximoPaso = new System.Windows.Forms.Label();
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.panelVencimiento = new System.Windows.Forms.Panel();
            this.txtCompetencia = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtProximoVencimiento = new System.Windows.Forms.TextBox();
            this.lblProximoVencimiento = new System.Windows.Forms.Label();
            this.lblFechaVencimiento = new System.Windows.Forms.Label();
            this.dtFechaVencimiento = new DevExpress.XtraEditors.DateEdit();
            this.panelSeguimiento = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHoraCierre = new System.Windows.Forms.MaskedTextBox();
            this.panelDatos2 = new System.Windows.Forms.Panel();
            this.panelImportes = new System.Windows.Forms.Panel();
            this.lblFechaPresupuesto = new System.Windows.Forms.Label();
            this.lblDcto = new System.Windows.Forms.Label();
            this.labelUnidades = new System.Windows.Forms.Label();
            this.dtPresupuesto = new DevExpress.XtraEditors.DateEdit();
            this.lblImportetarifa = new System.Windows.Forms.Label();
            this.dtFechaCierre = new DevExpress.XtraEditors.DateEdit();
            this.txtImporteTotal = new Controles.NumericTextBox();
            this.txtDcto = new Controles.NumericTextBox();
            this.txtUnidades = new Controles.NumericTextBox();
            this.txtImportetarifa = new Controles.NumericTextBox();
            this.lblImporteTotal = new System.Windows.Forms.Label();
            this.lblFechaCierre = new System.Windows.Forms.Label();
            this.panelFVisita = new System.Windows.Forms.Panel();
            this.lblFechaVisita = new System.Windows.Forms.Label();
            this.dtFechaVisita = new DevExpress.XtraEditors.DateEdit();
            this.panelFAlta = new System.Windows.Forms.Panel();
            this.lblFechaAlta = new System.Windows.Forms.Label();
            this.dtFechaAlta = new DevExpress.XtraEditors.DateEdit();
            this.panelDatos1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblDescripcion = new System.Windows.Forms.Label();
            this.txtOportunidad = new System.Windows.Forms.TextBox();
            this.btnSeleccionarPredefinida = new DevExpress.XtraEditors.SimpleButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.btnUsuario = new DevExpress.XtraEditors.SimpleButton();
            this.panelProbabilidad = new System.Windows.Forms.Panel();
            this.lblProbabilidad = new System.Windows.Forms.Label();
            this.txtProbabilidad = new System.Windows.Forms.TextBox();
            this.panelEstado = new System.Windows.Forms.Panel();
            this.cbxEstado = new MNComboValores();
            this.lblEstado = new System.Windows.Forms.Label();
            this.panelHeader2 = new System.Windows.Forms.Panel();
            this.lblResumenVenta = new System.Windows.Forms.Label();
            this.btnBody2 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblOportunidad = new System.Windows.Forms.Label();
            this.btnBody1 = new System.Windows.Forms.Button();
            this.pnlDatosCabecera = new System.Windows.Forms.Panel();
            this.btnSeleccionarContacto = new DevExpress.XtraEditors.SimpleButton();
            this.scrollPanelContacto = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelDatosContacto = new System.Windows.Forms.FlowLayoutPanel();
            this.scrollPanelCliente = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelDatosCliente = new System.Windows.Forms.FlowLayoutPanel();
            this.panelHeader1 = new System.Windows.Forms.Panel();
            this.lblResumenContacto = new System.Windows.Forms.Label();
            this.btnHeader2 = new System.Windows.Forms.Button();
            this.btnHeader1 = new System.Windows.Forms.Button();
            this.panel10 = new System.Windows.Forms.Panel();
            this.lblDatosContacto = new System.Windows.Forms.Label();
            this.cbxContactos = new DevExpress.XtraEditors.LookUpEdit();
            this.lblContactoHeader = new System.Windows.Forms.Label();
            this.lblCliente = new System.Windows.Forms.Label();
            this.txtCliente = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaSeguimiento.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaSeguimiento.Properties)).BeginInit();
            this.pnlDatosGenerales.SuspendLayout();
            this.panelVencimiento.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties)).BeginInit();
            this.panelSeguimiento.SuspendLayout();
            this.panelDatos2.SuspendLayout();
            this.panelImportes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPresupuesto.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPresupuesto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaCierre.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaCierre.Properties)).BeginInit();
            this.panelFVisita.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVisita.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVisita.Properties)).BeginInit();
            this.panelFAlta.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties)).BeginInit();
            this.panelDatos1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelProbabilidad.SuspendLayout();
            this.panelEstado.SuspendLayout();
            this.panelHeader2.SuspendLayout();
            this.pnlDatosCabecera.SuspendLayout();
            this.scrollPanelContacto.SuspendLayout();
            this.scrollPanelCliente.SuspendLayout();
            this.panelHeader1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContactos.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFechaSeguimiento
            // 
            this.lblFechaSeguimiento.AutoSize = true;
            this.lblFechaSeguimiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaSeguimiento.Location = new System.Drawing.Point(3, 3);
            this.lblFechaSeguimiento.Name = "lblFechaSeguimiento";
            this.lblFechaSeguimiento.Size = new System.Drawing.Size(77, 13);
            this.lblFechaSeguimiento.TabIndex = 206;
            this.lblFechaSeguimiento.Text = "F. Seguimiento";
            // 
            // dtFechaSeguimiento
            // 
            this.dtFechaSeguimiento.EditValue = null;
            this.dtFechaSeguimiento.Location = new System.Drawing.Point(3, 19);
            this.dtFechaSeguimiento.Name = "dtFechaSeguimiento";
            this.dtFechaSeguimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtFechaSeguimiento.Properties.EditValueChangedDelay = 2000;
            this.dtFechaSeguimiento.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaSeguimiento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaSeguimiento.Properties.NullText = "  /  /    ";
            this.dtFechaSeguimiento.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaSeguimiento.Size = new System.Drawing.Size(79, 20);
            this.dtFechaSeguimiento.TabIndex = 14;
            // 
            // txtProximoPaso
            // 
            this.txtProximoPaso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProximoPaso.BackColor = System.Drawing.Color.White;
            this.txtProximoPaso.Location = new System.Drawing.Point(187, 19);
            this.txtProximoPaso.Name = "txtProximoPaso";
            this.txtProximoPaso.Size = new System.Drawing.Size(171, 20);
            this.txtProximoPaso.TabIndex = 15;
            // 
            // lblProximoPaso
            // 
            this.lblProximoPaso.AutoSize = true;
            this.lblProximoPaso.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProximoPaso.Location = new System.Drawing.Point(185, 3);
            this.lblProximoPaso.Name = "lblProximoPaso";
            this.lblProximoPaso.Size = new System.Drawing.Size(71, 13);
            this.lblProximoPaso.TabIndex = 210;
            this.lblProximoPaso.Text = "Próximo Paso";
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.panelVencimiento);
            this.pnlDatosGenerales.Controls.Add(this.panelSeguimiento);
            this.pnlDatosGenerales.Controls.Add(this.panelDatos2);
            this.pnlDatosGenerales.Controls.Add(this.panelDatos1);
            this.pnlDatosGenerales.Controls.Add(this.panelHeader2);
            this.pnlDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGenerales.Location = new System.Drawing.Point(3, 124);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(710, 235);
            this.pnlDatosGenerales.TabIndex = 2;
            // 
            // panelVencimiento
            // 
            this.panelVencimiento.Controls.Add(this.txtCompetencia);
            this.panelVencimiento.Controls.Add(this.label2);
            this.panelVencimiento.Controls.Add(this.txtProximoVencimiento);
            this.panelVencimiento.Controls.Add(this.lblProximoVencimiento);
            this.panelVencimiento.Controls.Add(this.lblFechaVencimiento);
            this.panelVencimiento.Controls.Add(this.dtFechaVencimiento);
            this.panelVencimiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVencimiento.Location = new System.Drawing.Point(0, 165);
            this.panelVencimiento.Name = "panelVencimiento";
            this.panelVencimiento.Size = new System.Drawing.Size(710, 42);
            this.panelVencimiento.TabIndex = 222;
            // 
            // txtCompetencia
            // 
            this.txtCompetencia.BackColor = System.Drawing.Color.White;
            this.txtCompetencia.Location = new System.Drawing.Point(88, 19);
            this.txtCompetencia.Name = "txtCompetencia";
            this.txtCompetencia.Size = new System.Drawing.Size(93, 20);
            this.txtCompetencia.TabIndex = 224;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(85, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 229;
            this.label2.Text = "Competencia";
            // 
            // txtProximoVencimiento
            // 
            this.txtProximoVencimiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProximoVencimiento.BackColor = System.Drawing.Color.White;
            this.txtProximoVencimiento.Location = new System.Drawing.Point(187, 19);
            this.txtProximoVencimiento.Name = "txtProximoVencimiento";
            this.txtProximoVencimiento.Size = new System.Drawing.Size(185, 20);
            this.txtProximoVencimiento.TabIndex = 226;
            // 
            // lblProximoVencimiento
            // 
            this.lblProximoVencimiento.AutoSize = true;
            this.lblProximoVencimiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProximoVencimiento.Location = new System.Drawing.Point(186, 3);
            this.lblProximoVencimiento.Name = "lblProximoVencimiento";
            this.lblProximoVencimiento.Size = new System.Drawing.Size(104, 13);
            this.lblProximoVencimiento.TabIndex = 228;
            this.lblProximoVencimiento.Text = "Próximo Vencimiento";
            // 
            // lblFechaVencimiento
            // 
            this.lblFechaVencimiento.AutoSize = true;
            this.lblFechaVencimiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaVencimiento.Location = new System.Drawing.Point(3, 3);
            this.lblFechaVencimiento.Margin = new System.Windows.Forms.Padding(3);
            this.lblFechaVencimiento.Name = "lblFechaVencimiento";
            this.lblFechaVencimiento.Size = new System.Drawing.Size(76, 13);
            this.lblFechaVencimiento.TabIndex = 227;
            this.lblFechaVencimiento.Text = "F. Vencimiento";
            // 
            // dtFechaVencimiento
            // 
            this.dtFechaVencimiento.EditValue = null;
            this.dtFechaVencimiento.Location = new System.Drawing.Point(3, 19);
            this.dtFechaVencimiento.Name = "dtFechaVencimiento";
            this.dtFechaVencimiento.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtFechaVencimiento.Properties.EditValueChangedDelay = 2000;
            this.dtFechaVencimiento.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaVencimiento.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaVencimiento.Properties.NullText = "  /  /    ";
            this.dtFechaVencimiento.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaVencimiento.Size = new System.Drawing.Size(79, 20);
            this.dtFechaVencimiento.TabIndex = 225;
            // 
            // panelSeguimiento
            // 
            this.panelSeguimiento.Controls.Add(this.lblFechaSeguimiento);
            this.panelSeguimiento.Controls.Add(this.dtFechaSeguimiento);
            this.panelSeguimiento.Controls.Add(this.txtProximoPaso);
            this.panelSeguimiento.Controls.Add(this.label1);
            this.panelSeguimiento.Controls.Add(this.lblProximoPaso);
            this.panelSeguimiento.Controls.Add(this.txtHoraCierre);
            this.panelSeguimiento.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeguimiento.Location = new System.Drawing.Point(0, 120);
            this.panelSeguimiento.Name = "panelSeguimiento";
            this.panelSeguimiento.Size = new System.Drawing.Size(710, 45);
            this.panelSeguimiento.TabIndex = 223;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(91, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 215;
            this.label1.Text = "Hora";
            // 
            // txtHoraCierre
            // 
            this.txtHoraCierre.Location = new System.Drawing.Point(88, 19);
            this.txtHoraCierre.Mask = "00:00";
            this.txtHoraCierre.Name = "txtHoraCierre";
            this.txtHoraCierre.Size = new System.Drawing.Size(93, 20);
            this.txtHoraCierre.TabIndex = 10;
            // 
            // panelDatos2
            // 
            this.panelDatos2.Controls.Add(this.panelImportes);
            this.panelDatos2.Controls.Add(this.panelFVisita);
            this.panelDatos2.Controls.Add(this.panelFAlta);
            this.panelDatos2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos2.Location = new System.Drawing.Point(0, 75);
            this.panelDatos2.Name = "panelDatos2";
            this.panelDatos2.Size = new System.Drawing.Size(710, 45);
            this.panelDatos2.TabIndex = 221;
            // 
            // panelImportes
            // 
            this.panelImportes.AutoSize = true;
            this.panelImportes.Controls.Add(this.lblFechaPresupuesto);
            this.panelImportes.Controls.Add(this.lblDcto);
            this.panelImportes.Controls.Add(this.labelUnidades);
            this.panelImportes.Controls.Add(this.dtPresupuesto);
            this.panelImportes.Controls.Add(this.lblImportetarifa);
            this.panelImportes.Controls.Add(this.dtFechaCierre);
            this.panelImportes.Controls.Add(this.txtImporteTotal);
            this.panelImportes.Controls.Add(this.txtDcto);
            this.panelImportes.Controls.Add(this.txtUnidades);
            this.panelImportes.Controls.Add(this.txtImportetarifa);
            this.panelImportes.Controls.Add(this.lblImporteTotal);
            this.panelImportes.Controls.Add(this.lblFechaCierre);
            this.panelImportes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelImportes.Location = new System.Drawing.Point(184, 0);
            this.panelImportes.Margin = new System.Windows.Forms.Padding(0);
            this.panelImportes.Name = "panelImportes";
            this.panelImportes.Size = new System.Drawing.Size(526, 45);
            this.panelImportes.TabIndex = 1;
            // 
            // lblFechaPresupuesto
            // 
            this.lblFechaPresupuesto.AutoSize = true;
            this.lblFechaPresupuesto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaPresupuesto.Location = new System.Drawing.Point(2, 4);
            this.lblFechaPresupuesto.Name = "lblFechaPresupuesto";
            this.lblFechaPresupuesto.Size = new System.Drawing.Size(78, 13);
            this.lblFechaPresupuesto.TabIndex = 248;
            this.lblFechaPresupuesto.Text = "F. Presupuesto";
            // 
            // lblDcto
            // 
            this.lblDcto.AutoSize = true;
            this.lblDcto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDcto.Location = new System.Drawing.Point(323, 3);
            this.lblDcto.Name = "lblDcto";
            this.lblDcto.Size = new System.Drawing.Size(41, 13);
            this.lblDcto.TabIndex = 245;
            this.lblDcto.Text = "% Dcto";
            // 
            // labelUnidades
            // 
            this.labelUnidades.AutoSize = true;
            this.labelUnidades.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnidades.Location = new System.Drawing.Point(170, 4);
            this.labelUnidades.Name = "labelUnidades";
            this.labelUnidades.Size = new System.Drawing.Size(51, 13);
            this.labelUnidades.TabIndex = 253;
            this.labelUnidades.Text = "Unidades";
            // 
            // dtPresupuesto
            // 
            this.dtPresupuesto.EditValue = null;
            this.dtPresupuesto.Location = new System.Drawing.Point(3, 19);
            this.dtPresupuesto.Name = "dtPresupuesto";
            this.dtPresupuesto.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtPresupuesto.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtPresupuesto.Properties.EditValueChangedDelay = 2000;
            this.dtPresupuesto.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtPresupuesto.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtPresupuesto.Properties.NullText = "  /  /    ";
            this.dtPresupuesto.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtPresupuesto.Size = new System.Drawing.Size(77, 20);
            this.dtPresupuesto.TabIndex = 240;
            // 
            // lblImportetarifa
            // 
            this.lblImportetarifa.AutoSize = true;
            this.lblImportetarifa.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportetarifa.Location = new System.Drawing.Point(237, 3);
            this.lblImportetarifa.Name = "lblImportetarifa";
            this.lblImportetarifa.Size = new System.Drawing.Size(70, 13);
            this.lblImportetarifa.TabIndex = 250;
            this.lblImportetarifa.Text = "Importe Tarifa";
            // 
            // dtFechaCierre
            // 
            this.dtFechaCierre.EditValue = null;
            this.dtFechaCierre.Location = new System.Drawing.Point(86, 19);
            this.dtFechaCierre.Name = "dtFechaCierre";
            this.dtFechaCierre.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtFechaCierre.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtFechaCierre.Properties.EditValueChangedDelay = 2000;
            this.dtFechaCierre.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaCierre.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaCierre.Properties.NullText = "  /  /    ";
            this.dtFechaCierre.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaCierre.Size = new System.Drawing.Size(80, 20);
            this.dtFechaCierre.TabIndex = 241;
            // 
            // txtImporteTotal
            // 
            this.txtImporteTotal.AllowNegativeNumbers = false;
            this.txtImporteTotal.AllowNull = true;
            this.txtImporteTotal.AllowSpace = false;
            this.txtImporteTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImporteTotal.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporteTotal.DecimalValueNullable = null;
            this.txtImporteTotal.DoubleValue = 0D;
            this.txtImporteTotal.DoubleValueNullable = null;
            this.txtImporteTotal.IntValue = 0;
            this.txtImporteTotal.IntValueNullable = null;
            this.txtImporteTotal.Location = new System.Drawing.Point(390, 19);
            this.txtImporteTotal.MaxDigitosDecimales = 2;
            this.txtImporteTotal.MaxValue = null;
            this.txtImporteTotal.MinValue = null;
            this.txtImporteTotal.Name = "txtImporteTotal";
            this.txtImporteTotal.Size = new System.Drawing.Size(133, 20);
            this.txtImporteTotal.TabIndex = 244;
            // 
            // txtDcto
            // 
            this.txtDcto.AllowNegativeNumbers = false;
            this.txtDcto.AllowNull = true;
            this.txtDcto.AllowSpace = false;
            this.txtDcto.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDcto.DecimalValueNullable = null;
            this.txtDcto.DoubleValue = 0D;
            this.txtDcto.DoubleValueNullable = null;
            this.txtDcto.IntValue = 0;
            this.txtDcto.IntValueNullable = null;
            this.txtDcto.Location = new System.Drawing.Point(324, 19);
            this.txtDcto.MaxDigitosDecimales = 2;
            this.txtDcto.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDcto.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDcto.Name = "txtDcto";
            this.txtDcto.Size = new System.Drawing.Size(60, 20);
            this.txtDcto.TabIndex = 243;
            // 
            // txtUnidades
            // 
            this.txtUnidades.AllowNegativeNumbers = false;
            this.txtUnidades.AllowNull = true;
            this.txtUnidades.AllowSpace = false;
            this.txtUnidades.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtUnidades.DecimalValueNullable = null;
            this.txtUnidades.DoubleValue = 0D;
            this.txtUnidades.DoubleValueNullable = null;
            this.txtUnidades.IntValue = 0;
            this.txtUnidades.IntValueNullable = null;
            this.txtUnidades.Location = new System.Drawing.Point(172, 19);
            this.txtUnidades.MaxDigitosDecimales = 2;
            this.txtUnidades.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtUnidades.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtUnidades.Name = "txtUnidades";
            this.txtUnidades.Size = new System.Drawing.Size(60, 20);
            this.txtUnidades.TabIndex = 252;
            // 
            // txtImportetarifa
            // 
            this.txtImportetarifa.AllowNegativeNumbers = false;
            this.txtImportetarifa.AllowNull = true;
            this.txtImportetarifa.AllowSpace = false;
            this.txtImportetarifa.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImportetarifa.DecimalValueNullable = null;
            this.txtImportetarifa.DoubleValue = 0D;
            this.txtImportetarifa.DoubleValueNullable = null;
            this.txtImportetarifa.IntValue = 0;
            this.txtImportetarifa.IntValueNullable = null;
            this.txtImportetarifa.Location = new System.Drawing.Point(238, 19);
            this.txtImportetarifa.MaxDigitosDecimales = 2;
            this.txtImportetarifa.MaxValue = null;
            this.txtImportetarifa.MinValue = null;
            this.txtImportetarifa.Name = "txtImportetarifa";
            this.txtImportetarifa.ReadOnly = true;
            this.txtImportetarifa.Size = new System.Drawing.Size(80, 20);
            this.txtImportetarifa.TabIndex = 242;
            // 
            // lblImporteTotal
            // 
            this.lblImporteTotal.AutoSize = true;
            this.lblImporteTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImporteTotal.Location = new System.Drawing.Point(388, 4);
            this.lblImporteTotal.Name = "lblImporteTotal";
            this.lblImporteTotal.Size = new System.Drawing.Size(67, 13);
            this.lblImporteTotal.TabIndex = 251;
            this.lblImporteTotal.Text = "Importe Total";
            // 
            // lblFechaCierre
            // 
            this.lblFechaCierre.AutoSize = true;
            this.lblFechaCierre.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaCierre.Location = new System.Drawing.Point(86, 4);
            this.lblFechaCierre.Name = "lblFechaCierre";
            this.lblFechaCierre.Size = new System.Drawing.Size(46, 13);
            this.lblFechaCierre.TabIndex = 249;
            this.lblFechaCierre.Text = "F. Cierre";
            // 
            // panelFVisita
            // 
            this.panelFVisita.Controls.Add(this.lblFechaVisita);
            this.panelFVisita.Controls.Add(this.dtFechaVisita);
            this.panelFVisita.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFVisita.Location = new System.Drawing.Point(85, 0);
            this.panelFVisita.Margin = new System.Windows.Forms.Padding(0);
            this.panelFVisita.Name = "panelFVisita";
            this.panelFVisita.Size = new System.Drawing.Size(99, 45);
            this.panelFVisita.TabIndex = 216;
            // 
            // lblFechaVisita
            // 
            this.lblFechaVisita.AutoSize = true;
            this.lblFechaVisita.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaVisita.Location = new System.Drawing.Point(3, 4);
            this.lblFechaVisita.Name = "lblFechaVisita";
            this.lblFechaVisita.Size = new System.Drawing.Size(44, 13);
            this.lblFechaVisita.TabIndex = 247;
            this.lblFechaVisita.Text = "F. Visita";
            // 
            // dtFechaVisita
            // 
            this.dtFechaVisita.EditValue = null;
            this.dtFechaVisita.Location = new System.Drawing.Point(3, 19);
            this.dtFechaVisita.Name = "dtFechaVisita";
            this.dtFechaVisita.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dtFechaVisita.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtFechaVisita.Properties.EditValueChangedDelay = 2000;
            this.dtFechaVisita.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaVisita.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaVisita.Properties.NullText = "  /  /    ";
            this.dtFechaVisita.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaVisita.Size = new System.Drawing.Size(93, 20);
            this.dtFechaVisita.TabIndex = 239;
            // 
            // panelFAlta
            // 
            this.panelFAlta.Controls.Add(this.lblFechaAlta);
            this.panelFAlta.Controls.Add(this.dtFechaAlta);
            this.panelFAlta.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelFAlta.Location = new System.Drawing.Point(0, 0);
            this.panelFAlta.Margin = new System.Windows.Forms.Padding(0);
            this.panelFAlta.Name = "panelFAlta";
            this.panelFAlta.Size = new System.Drawing.Size(85, 45);
            this.panelFAlta.TabIndex = 230;
            // 
            // lblFechaAlta
            // 
            this.lblFechaAlta.AutoSize = true;
            this.lblFechaAlta.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaAlta.Location = new System.Drawing.Point(3, 4);
            this.lblFechaAlta.Name = "lblFechaAlta";
            this.lblFechaAlta.Size = new System.Drawing.Size(37, 13);
            this.lblFechaAlta.TabIndex = 246;
            this.lblFechaAlta.Text = "F. Alta";
            // 
            // dtFechaAlta
            // 
            this.dtFechaAlta.EditValue = null;
            this.dtFechaAlta.Location = new System.Drawing.Point(3, 19);
            this.dtFechaAlta.Name = "dtFechaAlta";
            this.dtFechaAlta.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFechaAlta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.dtFechaAlta.Properties.EditValueChangedDelay = 2000;
            this.dtFechaAlta.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaAlta.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaAlta.Properties.NullText = "  /  /    ";
            this.dtFechaAlta.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaAlta.Size = new System.Drawing.Size(79, 20);
            this.dtFechaAlta.TabIndex = 238;
            // 
            // panelDatos1
            // 
            this.panelDatos1.Controls.Add(this.panel5);
            this.panelDatos1.Controls.Add(this.panel4);
            this.panelDatos1.Controls.Add(this.panelProbabilidad);
            this.panelDatos1.Controls.Add(this.panelEstado);
            this.panelDatos1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatos1.Location = new System.Drawing.Point(0, 30);
            this.panelDatos1.Name = "panelDatos1";
            this.panelDatos1.Size = new System.Drawing.Size(710, 45);
            this.panelDatos1.TabIndex = 220;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblDescripcion);
            this.panel5.Controls.Add(this.txtOportunidad);
            this.panel5.Controls.Add(this.btnSeleccionarPredefinida);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(350, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(360, 45);
            this.panel5.TabIndex = 256;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.AutoSize = true;
            this.lblDescripcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescripcion.Location = new System.Drawing.Point(4, 3);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(61, 13);
            this.lblDescripcion.TabIndex = 196;
            this.lblDescripcion.Text = "Descripción";
            // 
            // txtOportunidad
            // 
            this.txtOportunidad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOportunidad.BackColor = System.Drawing.Color.White;
            this.txtOportunidad.Location = new System.Drawing.Point(4, 19);
            this.txtOportunidad.Name = "txtOportunidad";
            this.txtOportunidad.Size = new System.Drawing.Size(330, 20);
            this.txtOportunidad.TabIndex = 192;
            // 
            // btnSeleccionarPredefinida
            // 
            this.btnSeleccionarPredefinida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionarPredefinida.Appearance.Options.UseTextOptions = true;
            this.btnSeleccionarPredefinida.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSeleccionarPredefinida.Location = new System.Drawing.Point(337, 19);
            this.btnSeleccionarPredefinida.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSeleccionarPredefinida.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeleccionarPredefinida.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSeleccionarPredefinida.Name = "btnSeleccionarPredefinida";
            this.btnSeleccionarPredefinida.Size = new System.Drawing.Size(20, 20);
            this.btnSeleccionarPredefinida.TabIndex = 193;
            this.btnSeleccionarPredefinida.Text = "...";
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.Controls.Add(this.lblUsuario);
            this.panel4.Controls.Add(this.txtUsuario);
            this.panel4.Controls.Add(this.btnUsuario);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(160, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(190, 45);
            this.panel4.TabIndex = 255;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuario.Location = new System.Drawing.Point(3, 3);
            this.lblUsuario.Margin = new System.Windows.Forms.Padding(3);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(42, 13);
            this.lblUsuario.TabIndex = 197;
            this.lblUsuario.Text = "Usuario";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsuario.Location = new System.Drawing.Point(7, 19);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.ReadOnly = true;
            this.txtUsuario.Size = new System.Drawing.Size(154, 20);
            this.txtUsuario.TabIndex = 190;
            // 
            // btnUsuario
            // 
            this.btnUsuario.Appearance.Options.UseTextOptions = true;
            this.btnUsuario.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnUsuario.Location = new System.Drawing.Point(164, 19);
            this.btnUsuario.LookAndFeel.SkinName = "WelleToBotones";
            this.btnUsuario.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnUsuario.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnUsuario.Name = "btnUsuario";
            this.btnUsuario.Size = new System.Drawing.Size(20, 20);
            this.btnUsuario.TabIndex = 191;
            this.btnUsuario.Text = "...";
            // 
            // panelProbabilidad
            // 
            this.panelProbabilidad.Controls.Add(this.lblProbabilidad);
            this.panelProbabilidad.Controls.Add(this.txtProbabilidad);
            this.panelProbabilidad.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelProbabilidad.Location = new System.Drawing.Point(92, 0);
            this.panelProbabilidad.Margin = new System.Windows.Forms.Padding(0);
            this.panelProbabilidad.Name = "panelProbabilidad";
            this.panelProbabilidad.Size = new System.Drawing.Size(68, 45);
            this.panelProbabilidad.TabIndex = 254;
            // 
            // lblProbabilidad
            // 
            this.lblProbabilidad.AutoSize = true;
            this.lblProbabilidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProbabilidad.Location = new System.Drawing.Point(0, 3);
            this.lblProbabilidad.Margin = new System.Windows.Forms.Padding(3);
            this.lblProbabilidad.Name = "lblProbabilidad";
            this.lblProbabilidad.Size = new System.Drawing.Size(65, 13);
            this.lblProbabilidad.TabIndex = 195;
            this.lblProbabilidad.Text = "Probabilidad";
            this.lblProbabilidad.Visible = false;
            // 
            // txtProbabilidad
            // 
            this.txtProbabilidad.Location = new System.Drawing.Point(3, 19);
            this.txtProbabilidad.Name = "txtProbabilidad";
            this.txtProbabilidad.Size = new System.Drawing.Size(62, 20);
            this.txtProbabilidad.TabIndex = 189;
            // 
            // panelEstado
            // 
            this.panelEstado.Controls.Add(this.cbxEstado);
            this.panelEstado.Controls.Add(this.lblEstado);
            this.panelEstado.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEstado.Location = new System.Drawing.Point(0, 0);
            this.panelEstado.Name = "panelEstado";
            this.panelEstado.Size = new System.Drawing.Size(92, 45);
            this.panelEstado.TabIndex = 224;
            // 
            // cbxEstado
            // 
            this.cbxEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEstado.FormattingEnabled = true;
            this.cbxEstado.Location = new System.Drawing.Point(3, 19);
            this.cbxEstado.Name = "cbxEstado";
            this.cbxEstado.Size = new System.Drawing.Size(86, 21);
            this.cbxEstado.TabIndex = 188;
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.lblEstado.Location = new System.Drawing.Point(3, 3);
            this.lblEstado.Margin = new System.Windows.Forms.Padding(3);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(40, 13);
            this.lblEstado.TabIndex = 194;
            this.lblEstado.Text = "Estado";
            // 
            // panelHeader2
            // 
            this.panelHeader2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelHeader2.Controls.Add(this.lblResumenVenta);
            this.panelHeader2.Controls.Add(this.btnBody2);
            this.panelHeader2.Controls.Add(this.panel2);
            this.panelHeader2.Controls.Add(this.lblOportunidad);
            this.panelHeader2.Controls.Add(this.btnBody1);
            this.panelHeader2.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelHeader2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader2.Location = new System.Drawing.Point(0, 0);
            this.panelHeader2.Name = "panelHeader2";
            this.panelHeader2.Size = new System.Drawing.Size(710, 30);
            this.panelHeader2.TabIndex = 213;
            // 
            // lblResumenVenta
            // 
            this.lblResumenVenta.AutoSize = true;
            this.lblResumenVenta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblResumenVenta.Location = new System.Drawing.Point(122, 8);
            this.lblResumenVenta.Name = "lblResumenVenta";
            this.lblResumenVenta.Size = new System.Drawing.Size(35, 13);
            this.lblResumenVenta.TabIndex = 212;
            this.lblResumenVenta.Text = "Venta";
            this.lblResumenVenta.Visible = false;
            // 
            // btnBody2
            // 
            this.btnBody2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBody2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBody2.FlatAppearance.BorderSize = 0;
            this.btnBody2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBody2.Image = global::Comun.Properties.Resources.flecha_abajo;
            this.btnBody2.Location = new System.Drawing.Point(682, 3);
            this.btnBody2.Name = "btnBody2";
            this.btnBody2.Size = new System.Drawing.Size(25, 25);
            this.btnBody2.TabIndex = 210;
            this.btnBody2.TabStop = false;
            this.btnBody2.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 29);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(710, 1);
            this.panel2.TabIndex = 209;
            // 
            // lblOportunidad
            // 
            this.lblOportunidad.AutoSize = true;
            this.lblOportunidad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblOportunidad.Location = new System.Drawing.Point(8, 8);
            this.lblOportunidad.Name = "lblOportunidad";
            this.lblOportunidad.Size = new System.Drawing.Size(108, 13);
            this.lblOportunidad.TabIndex = 190;
            this.lblOportunidad.Text = "Datos de la venta";
            // 
            // btnBody1
            // 
            this.btnBody1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBody1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBody1.FlatAppearance.BorderSize = 0;
            this.btnBody1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBody1.Image = global::Comun.Properties.Resources.flecha_derecha;
            this.btnBody1.Location = new System.Drawing.Point(682, 3);
            this.btnBody1.Name = "btnBody1";
            this.btnBody1.Size = new System.Drawing.Size(25, 25);
            this.btnBody1.TabIndex = 211;
            this.btnBody1.TabStop = false;
            this.btnBody1.UseVisualStyleBackColor = true;
            this.btnBody1.Visible = false;
            // 
            // pnlDatosCabecera
            // 
            this.pnlDatosCabecera.BackColor = System.Drawing.Color.White;
            this.pnlDatosCabecera.Controls.Add(this.btnSeleccionarContacto);
            this.pnlDatosCabecera.Controls.Add(this.scrollPanelContacto);
            this.pnlDatosCabecera.Controls.Add(this.scrollPanelCliente);
            this.pnlDatosCabecera.Controls.Add(this.panelHeader1);
            this.pnlDatosCabecera.Controls.Add(this.cbxContactos);
            this.pnlDatosCabecera.Controls.Add(this.lblContactoHeader);
            this.pnlDatosCabecera.Controls.Add(this.lblCliente);
            this.pnlDatosCabecera.Controls.Add(this.txtCliente);
            this.pnlDatosCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosCabecera.Location = new System.Drawing.Point(3, 3);
            this.pnlDatosCabecera.Name = "pnlDatosCabecera";
            this.pnlDatosCabecera.Size = new System.Drawing.Size(710, 115);
            this.pnlDatosCabecera.TabIndex = 1;
            // 
            // btnSeleccionarContacto
            // 
            this.btnSeleccionarContacto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSeleccionarContacto.Appearance.Options.UseTextOptions = true;
            this.btnSeleccionarContacto.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnSeleccionarContacto.Location = new System.Drawing.Point(680, 53);
            this.btnSeleccionarContacto.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSeleccionarContacto.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSeleccionarContacto.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSeleccionarContacto.Name = "btnSeleccionarContacto";
            this.btnSeleccionarContacto.Size = new System.Drawing.Size(20, 20);
            this.btnSeleccionarContacto.TabIndex = 2;
            this.btnSeleccionarContacto.Text = "...";
            // 
            // scrollPanelContacto
            // 
            this.scrollPanelContacto.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.scrollPanelContacto.Controls.Add(this.panelDatosContacto);
            this.scrollPanelContacto.Location = new System.Drawing.Point(375, 78);
            this.scrollPanelContacto.Name = "scrollPanelContacto";
            this.scrollPanelContacto.Size = new System.Drawing.Size(335, 32);
            this.scrollPanelContacto.TabIndex = 210;
            this.scrollPanelContacto.TabStop = false;
            // 
            // panelDatosContacto
            // 
            this.panelDatosContacto.AutoSize = true;
            this.panelDatosContacto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDatosContacto.Location = new System.Drawing.Point(0, 0);
            this.panelDatosContacto.MinimumSize = new System.Drawing.Size(20, 13);
            this.panelDatosContacto.Name = "panelDatosContacto";
            this.panelDatosContacto.Size = new System.Drawing.Size(20, 13);
            this.panelDatosContacto.TabIndex = 1;
            this.panelDatosContacto.WrapContents = false;
            // 
            // scrollPanelCliente
            // 
            this.scrollPanelCliente.Controls.Add(this.panelDatosCliente);
            this.scrollPanelCliente.Location = new System.Drawing.Point(11, 78);
            this.scrollPanelCliente.Name = "scrollPanelCliente";
            this.scrollPanelCliente.Size = new System.Drawing.Size(355, 32);
            this.scrollPanelCliente.TabIndex = 209;
            this.scrollPanelCliente.TabStop = false;
            // 
            // panelDatosCliente
            // 
            this.panelDatosCliente.AutoSize = true;
            this.panelDatosCliente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDatosCliente.Location = new System.Drawing.Point(0, 0);
            this.panelDatosCliente.MinimumSize = new System.Drawing.Size(20, 13);
            this.panelDatosCliente.Name = "panelDatosCliente";
            this.panelDatosCliente.Size = new System.Drawing.Size(20, 13);
            this.panelDatosCliente.TabIndex = 0;
            this.panelDatosCliente.WrapContents = false;
            // 
            // panelHeader1
            // 
            this.panelHeader1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelHeader1.Controls.Add(this.lblResumenContacto);
            this.panelHeader1.Controls.Add(this.btnHeader2);
            this.panelHeader1.Controls.Add(this.btnHeader1);
            this.panelHeader1.Controls.Add(this.panel10);
            this.panelHeader1.Controls.Add(this.lblDatosContacto);
            this.panelHeader1.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader1.Location = new System.Drawing.Point(0, 0);
            this.panelHeader1.Name = "panelHeader1";
            this.panelHeader1.Size = new System.Drawing.Size(710, 30);
            this.panelHeader1.TabIndex = 208;
            // 
            // lblResumenContacto
            // 
            this.lblResumenContacto.AutoSize = true;
            this.lblResumenContacto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblResumenContacto.Location = new System.Drawing.Point(110, 9);
            this.lblResumenContacto.Name = "lblResumenContacto";
            this.lblResumenContacto.Size = new System.Drawing.Size(50, 13);
            this.lblResumenContacto.TabIndex = 214;
            this.lblResumenContacto.Text = "Contacto";
            this.lblResumenContacto.Visible = false;
            // 
            // btnHeader2
            // 
            this.btnHeader2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHeader2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHeader2.FlatAppearance.BorderSize = 0;
            this.btnHeader2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeader2.Image = global::Comun.Properties.Resources.flecha_abajo;
            this.btnHeader2.Location = new System.Drawing.Point(682, 3);
            this.btnHeader2.Name = "btnHeader2";
            this.btnHeader2.Size = new System.Drawing.Size(25, 25);
            this.btnHeader2.TabIndex = 213;
            this.btnHeader2.TabStop = false;
            this.btnHeader2.UseVisualStyleBackColor = true;
            // 
            // btnHeader1
            // 
            this.btnHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHeader1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHeader1.FlatAppearance.BorderSize = 0;
            this.btnHeader1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHeader1.Image = global::Comun.Properties.Resources.flecha_derecha;
            this.btnHeader1.Location = new System.Drawing.Point(682, 3);
            this.btnHeader1.Name = "btnHeader1";
            this.btnHeader1.Size = new System.Drawing.Size(25, 25);
            this.btnHeader1.TabIndex = 212;
            this.btnHeader1.TabStop = false;
            this.btnHeader1.UseVisualStyleBackColor = true;
            this.btnHeader1.Visible = false;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.panel10.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel10.Location = new System.Drawing.Point(0, 29);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(710, 1);
            this.panel10.TabIndex = 209;
            // 
            // lblDatosContacto
            // 
            this.lblDatosContacto.AutoSize = true;
            this.lblDatosContacto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDatosContacto.Location = new System.Drawing.Point(8, 8);
            this.lblDatosContacto.Name = "lblDatosContacto";
            this.lblDatosContacto.Size = new System.Drawing.Size(95, 13);
            this.lblDatosContacto.TabIndex = 190;
            this.lblDatosContacto.Text = "Datos Contacto";
            // 
            // cbxContactos
            // 
            this.cbxContactos.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cbxContactos.Location = new System.Drawing.Point(372, 53);
            this.cbxContactos.Name = "cbxContactos";
            this.cbxContactos.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cbxContactos.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("nombre", "Nombre"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("email1", "Correo"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("telefono1", "Teléfono 1"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("movil", "Móvil")});
            this.cbxContactos.Properties.DisplayMember = "nombre";
            this.cbxContactos.Properties.ValueMember = "codcontacto";
            this.cbxContactos.Size = new System.Drawing.Size(305, 20);
            this.cbxContactos.TabIndex = 1;
            // 
            // lblContactoHeader
            // 
            this.lblContactoHeader.AutoSize = true;
            this.lblContactoHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblContactoHeader.Location = new System.Drawing.Point(372, 36);
            this.lblContactoHeader.Name = "lblContactoHeader";
            this.lblContactoHeader.Size = new System.Drawing.Size(50, 13);
            this.lblContactoHeader.TabIndex = 143;
            this.lblContactoHeader.Text = "Contacto";
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblCliente.Location = new System.Drawing.Point(8, 36);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(39, 13);
            this.lblCliente.TabIndex = 103;
            this.lblCliente.Text = "Cliente";
            // 
            // txtCliente
            // 
            this.txtCliente.BackColor = System.Drawing.Color.White;
            this.txtCliente.Location = new System.Drawing.Point(11, 53);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.ReadOnly = true;
            this.txtCliente.Size = new System.Drawing.Size(355, 20);
            this.txtCliente.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlDatosCabecera, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlDatosGenerales, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(716, 362);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlVentas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "pnlVentas";
            this.Size = new System.Drawing.Size(716, 362);
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaSeguimiento.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaSeguimiento.Properties)).EndInit();
            this.pnlDatosGenerales.ResumeLayout(false);
            this.panelVencimiento.ResumeLayout(false);
            this.panelVencimiento.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVencimiento.Properties)).EndInit();
            this.panelSeguimiento.ResumeLayout(false);
            this.panelSeguimiento.PerformLayout();
            this.panelDatos2.ResumeLayout(false);
            this.panelDatos2.PerformLayout();
            this.panelImportes.ResumeLayout(false);
            this.panelImportes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtPresupuesto.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPresupuesto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaCierre.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaCierre.Properties)).EndInit();
            this.panelFVisita.ResumeLayout(false);
            this.panelFVisita.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVisita.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaVisita.Properties)).EndInit();
            this.panelFAlta.ResumeLayout(false);
            this.panelFAlta.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaAlta.Properties)).EndInit();
            this.panelDatos1.ResumeLayout(false);
            this.panelDatos1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panelProbabilidad.ResumeLayout(false);
            this.panelProbabilidad.PerformLayout();
            this.panelEstado.ResumeLayout(false);
            this.panelEstado.PerformLayout();
            this.panelHeader2.ResumeLayout(false);
            this.panelHeader2.PerformLayout();
            this.pnlDatosCabecera.ResumeLayout(false);
            this.pnlDatosCabecera.PerformLayout();
            this.scrollPanelContacto.ResumeLayout(false);
            this.scrollPanelContacto.PerformLayout();
            this.scrollPanelCliente.ResumeLayout(false);
            this.scrollPanelCliente.PerformLayout();
            this.panelHeader1.ResumeLayout(false);
            this.panelHeader1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxContactos.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
