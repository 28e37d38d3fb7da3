using Controles.IxraLix;

namespace Comun
{
    partial class frmSeleccionItemPredefinido
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private MNTabControl tabCategorias;
        private GarraNix dgvPredefinidas;
        private System.Windows.Forms.Panel pnlFiltroBuscar;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private DevExpress.XtraEditors.SimpleButton btnBaja;
        private DevExpress.XtraEditors.SimpleButton btnAlta;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton btnModificar;
        private System.Windows.Forms.ContextMenuStrip menuGestionGrupos;
        private System.Windows.Forms.ToolStripMenuItem mnuCrearGrupo;
        private System.Windows.Forms.ToolStripMenuItem mnuEliminarGrupo;
        private System.Windows.Forms.ToolStripMenuItem mnuCambiarNombre;
        private pnlFiltro pnlFiltro;
        private System.Windows.Forms.ContextMenuStrip menuHonorarios;
        private System.Windows.Forms.ToolStripMenuItem mnuAlta;
        private System.Windows.Forms.ToolStripMenuItem mnuBaja;
        private System.Windows.Forms.ToolStripMenuItem mnuModificacion;
        private MNSplitButton btnOpciones;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuDepuracion;
        private System.Windows.Forms.ToolStripMenuItem mnuActualizarImportes;
        private System.Windows.Forms.ToolStripMenuItem mnuTraspasarRegistro;
        private System.Windows.Forms.ToolStripMenuItem mnuExcel;
        private System.Windows.Forms.Panel pnlDatos;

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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeleccionItemPredefinido));
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabCategorias = new Controles.IxraLix.MNTabControl();
            this.dgvPredefinidas = new Controles.IxraLix.GarraNix();
            this.pnlFiltroBuscar = new System.Windows.Forms.Panel();
            this.pnlFiltro = new Comun.pnlFiltro();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAlta = new DevExpress.XtraEditors.SimpleButton();
            this.btnModificar = new DevExpress.XtraEditors.SimpleButton();
            this.btnBaja = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuDepuracion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActualizarImportes = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTraspasarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.menuGestionGrupos = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCrearGrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEliminarGrupo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCambiarNombre = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHonorarios = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAlta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBaja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuModificacion = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlDatos = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabCategorias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPredefinidas)).BeginInit();
            this.pnlFiltroBuscar.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuGestionGrupos.SuspendLayout();
            this.menuHonorarios.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(651, 367);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "tabPage1";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(334, 218);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage2";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabCategorias
            // 
            this.tabCategorias.AllowDrop = true;
            this.tabCategorias.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tabCategorias.Appearance.Options.UseBackColor = true;
            this.tabCategorias.ClaveRegistro = "devenv\\OportunidadesPredefinidas\\tabCategorias";
            this.tabCategorias.Location = new System.Drawing.Point(0, 0);
            this.tabCategorias.LookAndFeel.SkinName = "WelleToBotones";
            this.tabCategorias.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabCategorias.Margin = new System.Windows.Forms.Padding(0);
            this.tabCategorias.Name = "tabCategorias";
            this.tabCategorias.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabCategorias.Size = new System.Drawing.Size(567, 37);
            this.tabCategorias.TabIndex = 40;
            this.tabCategorias.Tag = "0";
            this.tabCategorias.Visible = false;
            this.tabCategorias.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabCategorias_MouseClick);
            // 
            // dgvPredefinidas
            // 
            this.dgvPredefinidas.AllowUserToAddRows = false;
            this.dgvPredefinidas.AllowUserToDeleteRows = false;
            this.dgvPredefinidas.AllowUserToOrderColumns = true;
            this.dgvPredefinidas.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvPredefinidas.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPredefinidas.AutoAdjustColumnsWidthToGridWidth = false;
            this.dgvPredefinidas.BackgroundColor = System.Drawing.Color.White;
            this.dgvPredefinidas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvPredefinidas.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgvPredefinidas.ClaveRegistro = "devenv\\Form\\dgvPredefinidas";
            this.dgvPredefinidas.Columnas = null;
            this.dgvPredefinidas.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.dgvPredefinidas.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPredefinidas.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvPredefinidas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPredefinidas.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvPredefinidas.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.dgvPredefinidas.Location = new System.Drawing.Point(0, 37);
            this.dgvPredefinidas.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPredefinidas.MultiSelect = false;
            this.dgvPredefinidas.Name = "dgvPredefinidas";
            this.dgvPredefinidas.NombreColumnaPrincipal = "";
            this.dgvPredefinidas.ReadOnly = true;
            this.dgvPredefinidas.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvPredefinidas.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvPredefinidas.RowTemplate.Height = 30;
            this.dgvPredefinidas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPredefinidas.Size = new System.Drawing.Size(567, 259);
            this.dgvPredefinidas.StandardTab = true;
            this.dgvPredefinidas.TabIndex = 100;
            this.dgvPredefinidas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPredefinidas_CellDoubleClick);
            this.dgvPredefinidas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvPredefinidas_KeyDown);
            this.dgvPredefinidas.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvPredefinidas_MouseClick);
            // 
            // pnlFiltroBuscar
            // 
            this.pnlFiltroBuscar.BackColor = System.Drawing.Color.White;
            this.pnlFiltroBuscar.Controls.Add(this.pnlFiltro);
            this.pnlFiltroBuscar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFiltroBuscar.Location = new System.Drawing.Point(1, 1);
            this.pnlFiltroBuscar.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnlFiltroBuscar.Name = "pnlFiltroBuscar";
            this.pnlFiltroBuscar.Size = new System.Drawing.Size(565, 46);
            this.pnlFiltroBuscar.TabIndex = 107;
            // 
            // pnlFiltro
            // 
#pragma warning disable CS0618 // El tipo o el miembro están obsoletos
            this.pnlFiltro.CamposSinConsultaAparte = ((System.Collections.Generic.List<string>)(resources.GetObject("pnlFiltro.CamposSinConsultaAparte")));
#pragma warning restore CS0618 // El tipo o el miembro están obsoletos
            this.pnlFiltro.cargarDatosPerso = true;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
            this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
            this.pnlFiltro.FiltroCuerpoDocumento = false;
            this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MostrarTodosFiltroFechas = true;
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(565, 46);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 107;
            this.pnlFiltro.TextoBusquedaDocumento = null;
            this.pnlFiltro.VerBotonTipoSeleccion = true;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(9, 15);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(87, 40);
            this.btnCancelar.TabIndex = 286;
            this.btnCancelar.Text = "Salir";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(279, 0);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 286;
            this.btnAceptar.Tag = "";
            this.btnAceptar.Text = "&Seleccionar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.btnCancelar);
            this.panel2.Location = new System.Drawing.Point(471, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(96, 55);
            this.panel2.TabIndex = 288;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.pnlBotones);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(5, 356);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(567, 60);
            this.panel1.TabIndex = 108;
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnAlta);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Controls.Add(this.btnBaja);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Controls.Add(this.btnOpciones);
            this.pnlBotones.Location = new System.Drawing.Point(0, 15);
            this.pnlBotones.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(471, 40);
            this.pnlBotones.TabIndex = 287;
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnAlta.Appearance.Options.UseTextOptions = true;
            this.btnAlta.Location = new System.Drawing.Point(0, 0);
            this.btnAlta.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAlta.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAlta.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 283;
            this.btnAlta.Tag = "2";
            this.btnAlta.Text = "&Alta";
            this.btnAlta.Visible = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnModificar.Appearance.Options.UseTextOptions = true;
            this.btnModificar.Location = new System.Drawing.Point(93, 0);
            this.btnModificar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnModificar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnModificar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 284;
            this.btnModificar.Tag = "3";
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.Visible = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBaja.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.btnBaja.Appearance.Options.UseTextOptions = true;
            this.btnBaja.Location = new System.Drawing.Point(186, 0);
            this.btnBaja.LookAndFeel.SkinName = "WelleToBotones";
            this.btnBaja.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnBaja.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 285;
            this.btnBaja.Tag = "4";
            this.btnBaja.Text = "&Baja";
            this.btnBaja.Visible = false;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = true;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.mnuOpciones;
            this.btnOpciones.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(372, 0);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.mnuOpciones;
            this.btnOpciones.TabIndex = 287;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDepuracion,
            this.mnuTraspasarRegistro,
            this.mnuExcel});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(185, 70);
            // 
            // mnuDepuracion
            // 
            this.mnuDepuracion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActualizarImportes});
            this.mnuDepuracion.Name = "mnuDepuracion";
            this.mnuDepuracion.Size = new System.Drawing.Size(184, 22);
            this.mnuDepuracion.Text = "Depuración";
            // 
            // mnuActualizarImportes
            // 
            this.mnuActualizarImportes.Name = "mnuActualizarImportes";
            this.mnuActualizarImportes.Size = new System.Drawing.Size(176, 22);
            this.mnuActualizarImportes.Text = "Actualizar Importes";
            this.mnuActualizarImportes.Click += new System.EventHandler(this.mnuActualizarImportes_Click);
            // 
            // mnuTraspasarRegistro
            // 
            this.mnuTraspasarRegistro.Name = "mnuTraspasarRegistro";
            this.mnuTraspasarRegistro.Size = new System.Drawing.Size(184, 22);
            this.mnuTraspasarRegistro.Text = "Traspasar registro a...";
            this.mnuTraspasarRegistro.Click += new System.EventHandler(this.mnuTraspasarRegistro_Click);
            // 
            // mnuExcel
            // 
            this.mnuExcel.Name = "mnuExcel";
            this.mnuExcel.Size = new System.Drawing.Size(184, 22);
            this.mnuExcel.Text = "Excel";
            this.mnuExcel.Click += new System.EventHandler(this.mnuExcel_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.tabCategorias);
            this.flowLayoutPanel1.Controls.Add(this.dgvPredefinidas);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 47);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(565, 303);
            this.flowLayoutPanel1.TabIndex = 109;
            // 
            // menuGestionGrupos
            // 
            this.menuGestionGrupos.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCrearGrupo,
            this.mnuEliminarGrupo,
            this.mnuCambiarNombre});
            this.menuGestionGrupos.Name = "menuGestionGrupos";
            this.menuGestionGrupos.Size = new System.Drawing.Size(167, 70);
            // 
            // mnuCrearGrupo
            // 
            this.mnuCrearGrupo.Name = "mnuCrearGrupo";
            this.mnuCrearGrupo.Size = new System.Drawing.Size(166, 22);
            this.mnuCrearGrupo.Text = "Crear Grupo";
            this.mnuCrearGrupo.Click += new System.EventHandler(this.mnuCrearGrupo_Click);
            // 
            // mnuEliminarGrupo
            // 
            this.mnuEliminarGrupo.Name = "mnuEliminarGrupo";
            this.mnuEliminarGrupo.Size = new System.Drawing.Size(166, 22);
            this.mnuEliminarGrupo.Text = "Eliminar Grupo";
            this.mnuEliminarGrupo.Click += new System.EventHandler(this.mnuEliminarGrupo_Click);
            // 
            // mnuCambiarNombre
            // 
            this.mnuCambiarNombre.Name = "mnuCambiarNombre";
            this.mnuCambiarNombre.Size = new System.Drawing.Size(166, 22);
            this.mnuCambiarNombre.Text = "Cambiar Nombre";
            this.mnuCambiarNombre.Click += new System.EventHandler(this.mnuCambiarNombre_Click);
            // 
            // menuHonorarios
            // 
            this.menuHonorarios.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificacion});
            this.menuHonorarios.Name = "menuGestionGrupos";
            this.menuHonorarios.Size = new System.Drawing.Size(129, 70);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(128, 22);
            this.mnuAlta.Text = "Alta ";
            this.mnuAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(128, 22);
            this.mnuBaja.Text = "Baja ";
            this.mnuBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // mnuModificacion
            // 
            this.mnuModificacion.Name = "mnuModificacion";
            this.mnuModificacion.Size = new System.Drawing.Size(128, 22);
            this.mnuModificacion.Text = "Modificar ";
            this.mnuModificacion.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoSize = true;
            this.pnlDatos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.pnlDatos.Controls.Add(this.flowLayoutPanel1);
            this.pnlDatos.Controls.Add(this.pnlFiltroBuscar);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(5, 5);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(1);
            this.pnlDatos.Size = new System.Drawing.Size(567, 351);
            this.pnlDatos.TabIndex = 110;
            // 
            // frmSeleccionItemPredefinido
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(577, 421);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 1000);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionItemPredefinido";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "seleccion objeto predefinido";
            this.Load += new System.EventHandler(this.frmSeleccionItemPredefinido_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSeleccionItemPredefinido_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.tabCategorias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPredefinidas)).EndInit();
            this.pnlFiltroBuscar.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.menuGestionGrupos.ResumeLayout(false);
            this.menuHonorarios.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
