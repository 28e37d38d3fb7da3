using Controles.Grid;
using Controles.IxraLix;
using static Modelo.Configuracion.Visualizacion;
using System.Collections.Generic;
using Comun.Clientes.Paneles;


namespace Comun.Comisiones.Pestañas
{
    partial class pnlPestañaComisiones
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mnuCorreo = new System.Windows.Forms.ContextMenuStrip();
            this.mnuCorreoNuevo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreoPlantilla = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActuacion = new System.Windows.Forms.ContextMenuStrip();
            this.mnuActuacionRapida = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuActuacionCompleta = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpciones = new System.Windows.Forms.ContextMenuStrip();
            this.mnuOpcDepurar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpcDepurarEstado = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBorde = new Controles.IxraLix.MNPanel();
            this.pnlPrincipal = new Controles.IxraLix.MNPanel();
            this.gridDatos = new Controles.IxraLix.GarraNix();
            this.pnlSuperior = new Controles.IxraLix.MNPanel();
            this.pnlBuscador = new Controles.IxraLix.MNPanel();
            this.pnlFiltro = new Comun.pnlFiltroMultiple();
            this.pnlOpciones = new Controles.IxraLix.MNPanel();
            this.btnConfig = new System.Windows.Forms.PictureBox();
            this.btnActualizar = new System.Windows.Forms.PictureBox();
            this.btnSoloRejilla = new System.Windows.Forms.PictureBox();
            this.btnSeleccionMultiple = new System.Windows.Forms.PictureBox();
            this.pnlInferior = new Controles.IxraLix.MNPanel();
            this.pnlBotones = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnCorreo = new Controles.IxraLix.MNSplitButton();
            this.btnActuacion = new Controles.IxraLix.MNSplitButton();
            this.btnExcel = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnReparto = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOpciones = new Controles.IxraLix.MNSplitButton();
            this.pnlIndicadores = new Comun.Clientes.Paneles.pnlIndicadoresPie();
            this.mnuVideollamada = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVideoZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCorreo.SuspendLayout();
            this.mnuActuacion.SuspendLayout();
            this.mnuOpciones.SuspendLayout();
            this.pnlBorde.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.pnlBuscador.SuspendLayout();
            this.pnlOpciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).BeginInit();
            this.pnlInferior.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuCorreo
            // 
            this.mnuCorreo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCorreoNuevo,
            this.mnuCorreoPlantilla,
            this.mnuVideollamada});
            this.mnuCorreo.Name = "mnuCorreo";
            this.mnuCorreo.Size = new System.Drawing.Size(153, 92);
            // 
            // mnuCorreoNuevo
            // 
            this.mnuCorreoNuevo.Name = "mnuCorreoNuevo";
            this.mnuCorreoNuevo.Size = new System.Drawing.Size(152, 22);
            this.mnuCorreoNuevo.Text = "Nuevo";
            this.mnuCorreoNuevo.Click += new System.EventHandler(this.mnuCorreoNuevo_Click);
            // 
            // mnuCorreoPlantilla
            // 
            this.mnuCorreoPlantilla.Name = "mnuCorreoPlantilla";
            this.mnuCorreoPlantilla.Size = new System.Drawing.Size(152, 22);
            this.mnuCorreoPlantilla.Text = "Con Plantilla";
            this.mnuCorreoPlantilla.Click += new System.EventHandler(this.mnuCorreoPlantilla_Click);
            // 
            // mnuActuacion
            // 
            this.mnuActuacion.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuActuacionRapida,
            this.mnuActuacionCompleta});
            this.mnuActuacion.Name = "mnuActuacion";
            this.mnuActuacion.Size = new System.Drawing.Size(127, 48);
            // 
            // mnuActuacionRapida
            // 
            this.mnuActuacionRapida.Name = "mnuActuacionRapida";
            this.mnuActuacionRapida.Size = new System.Drawing.Size(126, 22);
            this.mnuActuacionRapida.Text = "Rápida";
            this.mnuActuacionRapida.Click += new System.EventHandler(this.mnuActuacionRapida_Click);
            // 
            // mnuActuacionCompleta
            // 
            this.mnuActuacionCompleta.Name = "mnuActuacionCompleta";
            this.mnuActuacionCompleta.Size = new System.Drawing.Size(126, 22);
            this.mnuActuacionCompleta.Text = "Completa";
            this.mnuActuacionCompleta.Click += new System.EventHandler(this.mnuActuacionCompleta_Click);
            // 
            // mnuOpciones
            // 
            this.mnuOpciones.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcDepurar});
            this.mnuOpciones.Name = "mnuOpciones";
            this.mnuOpciones.Size = new System.Drawing.Size(117, 26);
            // 
            // mnuOpcDepurar
            // 
            this.mnuOpcDepurar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpcDepurarEstado});
            this.mnuOpcDepurar.Name = "mnuOpcDepurar";
            this.mnuOpcDepurar.Size = new System.Drawing.Size(116, 22);
            this.mnuOpcDepurar.Text = "Depurar";
            // 
            // mnuOpcDepurarEstado
            // 
            this.mnuOpcDepurarEstado.Name = "mnuOpcDepurarEstado";
            this.mnuOpcDepurarEstado.Size = new System.Drawing.Size(164, 22);
            this.mnuOpcDepurarEstado.Text = "Actualizar Estado";
            this.mnuOpcDepurarEstado.Click += new System.EventHandler(this.mnuOpcDepurarEstado_Click);
            // 
            // pnlBorde
            // 
            this.pnlBorde.Controls.Add(this.pnlPrincipal);
            this.pnlBorde.Controls.Add(this.pnlSuperior);
            this.pnlBorde.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBorde.Location = new System.Drawing.Point(0, 0);
            this.pnlBorde.Name = "pnlBorde";
            this.pnlBorde.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.pnlBorde.Size = new System.Drawing.Size(1061, 340);
            this.pnlBorde.TabIndex = 1;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.BorderColor = System.Drawing.Color.Transparent;
            this.pnlPrincipal.Controls.Add(this.gridDatos);
            this.pnlPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPrincipal.Location = new System.Drawing.Point(2, 36);
            this.pnlPrincipal.Name = "pnlPrincipal";
            this.pnlPrincipal.Size = new System.Drawing.Size(1057, 302);
            this.pnlPrincipal.TabIndex = 1;
            // 
            // gridDatos
            // 
            this.gridDatos.AllowUserToAddRows = false;
            this.gridDatos.AllowUserToDeleteRows = false;
            this.gridDatos.AllowUserToOrderColumns = true;
            this.gridDatos.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridDatos.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridDatos.BackgroundColor = System.Drawing.Color.White;
            this.gridDatos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridDatos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDatos.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridDatos.Columnas = null;
            this.gridDatos.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPersonalizables;
            this.gridDatos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatos.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridDatos.Location = new System.Drawing.Point(0, 0);
            this.gridDatos.MultiSelect = false;
            this.gridDatos.Name = "gridDatos";
            this.gridDatos.NombreColumnaPrincipal = "";
            this.gridDatos.ReadOnly = true;
            this.gridDatos.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridDatos.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridDatos.RowTemplate.Height = 30;
            this.gridDatos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDatos.Size = new System.Drawing.Size(1057, 302);
            this.gridDatos.StandardTab = true;
            this.gridDatos.TabIndex = 0;
            this.gridDatos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridComisiones_CellDoubleClick);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.BorderColor = System.Drawing.Color.Transparent;
            this.pnlSuperior.Controls.Add(this.pnlBuscador);
            this.pnlSuperior.Controls.Add(this.pnlOpciones);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(2, 0);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.Size = new System.Drawing.Size(1057, 36);
            this.pnlSuperior.TabIndex = 0;
            // 
            // pnlBuscador
            // 
            this.pnlBuscador.AutoSize = true;
            this.pnlBuscador.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlBuscador.BorderColor = System.Drawing.Color.Transparent;
            this.pnlBuscador.Controls.Add(this.pnlFiltro);
            this.pnlBuscador.Location = new System.Drawing.Point(0, 0);
            this.pnlBuscador.MinimumSize = new System.Drawing.Size(800, 33);
            this.pnlBuscador.Name = "pnlBuscador";
            this.pnlBuscador.Size = new System.Drawing.Size(937, 38);
            this.pnlBuscador.TabIndex = 0;
            // 
            // pnlFiltro
            // 
            this.pnlFiltro.AutoSize = true;
            this.pnlFiltro.ClaveFiltro = null;
            this.pnlFiltro.ClaveRegistro = null;
            this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
            this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
            this.pnlFiltro.FiltroFechaCampo = null;
            this.pnlFiltro.FiltroFechasFuturas = false;
            this.pnlFiltro.FiltroPersonalizable = false;
            this.pnlFiltro.FiltrosBuscar = null;
            this.pnlFiltro.FiltrosBuscarEtiqueta = "";
            this.pnlFiltro.FiltrosConsulta = null;
            this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
            this.pnlFiltro.FiltrosFecha = null;
            this.pnlFiltro.Instancia = null;
            this.pnlFiltro.ListaFiltroConsultaAdicional = null;
            this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
            this.pnlFiltro.MinimumSize = new System.Drawing.Size(732, 35);
            this.pnlFiltro.Name = "pnlFiltro";
            this.pnlFiltro.NumEmpresa = 0;
            this.pnlFiltro.OcultarPeriodosFuturos = false;
            this.pnlFiltro.Operador = null;
            this.pnlFiltro.Size = new System.Drawing.Size(934, 35);
            this.pnlFiltro.SubClaveFiltro = null;
            this.pnlFiltro.TabIndex = 0;
            this.pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(this.pnlFiltro_FiltroCambiado);
            // 
            // pnlOpciones
            // 
            this.pnlOpciones.BorderColor = System.Drawing.Color.Transparent;
            this.pnlOpciones.Controls.Add(this.btnConfig);
            this.pnlOpciones.Controls.Add(this.btnActualizar);
            this.pnlOpciones.Controls.Add(this.btnSoloRejilla);
            this.pnlOpciones.Controls.Add(this.btnSeleccionMultiple);
            this.pnlOpciones.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlOpciones.Location = new System.Drawing.Point(935, 0);
            this.pnlOpciones.Name = "pnlOpciones";
            this.pnlOpciones.Size = new System.Drawing.Size(122, 36);
            this.pnlOpciones.TabIndex = 1;
            // 
            // btnConfig
            // 
            this.btnConfig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfig.Location = new System.Drawing.Point(92, 5);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(24, 25);
            this.btnConfig.TabIndex = 14;
            this.btnConfig.TabStop = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnActualizar
            // 
            this.btnActualizar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnActualizar.Location = new System.Drawing.Point(63, 5);
            this.btnActualizar.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnActualizar.Name = "btnActualizar";
            this.btnActualizar.Size = new System.Drawing.Size(24, 25);
            this.btnActualizar.TabIndex = 15;
            this.btnActualizar.TabStop = false;
            this.btnActualizar.Click += new System.EventHandler(this.btnActualizar_Click);
            // 
            // btnSoloRejilla
            // 
            this.btnSoloRejilla.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSoloRejilla.Location = new System.Drawing.Point(5, 5);
            this.btnSoloRejilla.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSoloRejilla.Name = "btnSoloRejilla";
            this.btnSoloRejilla.Size = new System.Drawing.Size(24, 25);
            this.btnSoloRejilla.TabIndex = 12;
            this.btnSoloRejilla.TabStop = false;
            this.btnSoloRejilla.Click += new System.EventHandler(this.btnSoloRejilla_Click);
            // 
            // btnSeleccionMultiple
            // 
            this.btnSeleccionMultiple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSeleccionMultiple.Location = new System.Drawing.Point(34, 5);
            this.btnSeleccionMultiple.Margin = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.btnSeleccionMultiple.Name = "btnSeleccionMultiple";
            this.btnSeleccionMultiple.Size = new System.Drawing.Size(24, 25);
            this.btnSeleccionMultiple.TabIndex = 13;
            this.btnSeleccionMultiple.TabStop = false;
            this.btnSeleccionMultiple.Click += new System.EventHandler(this.btnSeleccionMultiple_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.BorderColor = System.Drawing.Color.Transparent;
            this.pnlInferior.Controls.Add(this.pnlBotones);
            this.pnlInferior.Controls.Add(this.pnlIndicadores);
            this.pnlInferior.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInferior.Location = new System.Drawing.Point(0, 340);
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new System.Drawing.Size(1061, 110);
            this.pnlInferior.TabIndex = 2;
            // 
            // pnlBotones
            // 
            this.pnlBotones.BackColor = System.Drawing.Color.Transparent;
            this.pnlBotones.Controls.Add(this.btnAltas);
            this.pnlBotones.Controls.Add(this.btnBajas);
            this.pnlBotones.Controls.Add(this.btnModificar);
            this.pnlBotones.Controls.Add(this.btnCorreo);
            this.pnlBotones.Controls.Add(this.btnActuacion);
            this.pnlBotones.Controls.Add(this.btnExcel);
            this.pnlBotones.Controls.Add(this.btnReparto);
            this.pnlBotones.Controls.Add(this.btnOpciones);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBotones.Location = new System.Drawing.Point(0, 51);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(1061, 59);
            this.pnlBotones.TabIndex = 0;
            // 
            // btnAltas
            // 
            this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAltas.FlatAppearance.BorderSize = 0;
            this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAltas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAltas.ForeColor = System.Drawing.Color.White;
            this.btnAltas.Location = new System.Drawing.Point(3, 10);
            this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.UseVisualStyleBackColor = false;
            this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
            // 
            // btnBajas
            // 
            this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnBajas.FlatAppearance.BorderSize = 0;
            this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajas.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajas.ForeColor = System.Drawing.Color.White;
            this.btnBajas.Location = new System.Drawing.Point(101, 10);
            this.btnBajas.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.UseVisualStyleBackColor = false;
            this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(199, 10);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnCorreo
            // 
            this.btnCorreo.AllButtonAsSplitRegion = false;
            this.btnCorreo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCorreo.ContextMenuStrip = this.mnuCorreo;
            this.btnCorreo.FlatAppearance.BorderSize = 0;
            this.btnCorreo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCorreo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCorreo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCorreo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCorreo.ForeColor = System.Drawing.Color.White;
            this.btnCorreo.Image = null;
            this.btnCorreo.Location = new System.Drawing.Point(297, 10);
            this.btnCorreo.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnCorreo.Name = "btnCorreo";
            this.btnCorreo.Size = new System.Drawing.Size(90, 40);
            this.btnCorreo.SplitMenuStrip = this.mnuCorreo;
            this.btnCorreo.TabIndex = 3;
            this.btnCorreo.Text = "&Correo";
            this.btnCorreo.UseVisualStyleBackColor = false;
            this.btnCorreo.Click += new System.EventHandler(this.mnuCorreoNuevo_Click);
            // 
            // btnActuacion
            // 
            this.btnActuacion.AllButtonAsSplitRegion = false;
            this.btnActuacion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnActuacion.ContextMenuStrip = this.mnuActuacion;
            this.btnActuacion.FlatAppearance.BorderSize = 0;
            this.btnActuacion.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnActuacion.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnActuacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnActuacion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActuacion.ForeColor = System.Drawing.Color.White;
            this.btnActuacion.Image = null;
            this.btnActuacion.Location = new System.Drawing.Point(395, 10);
            this.btnActuacion.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnActuacion.Name = "btnActuacion";
            this.btnActuacion.Size = new System.Drawing.Size(90, 40);
            this.btnActuacion.SplitMenuStrip = this.mnuActuacion;
            this.btnActuacion.TabIndex = 4;
            this.btnActuacion.Text = "A&ctuacion";
            this.btnActuacion.UseVisualStyleBackColor = false;
            this.btnActuacion.Click += new System.EventHandler(this.mnuActuacionRapida_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnExcel.FlatAppearance.BorderSize = 0;
            this.btnExcel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnExcel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExcel.ForeColor = System.Drawing.Color.White;
            this.btnExcel.Location = new System.Drawing.Point(493, 10);
            this.btnExcel.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(90, 40);
            this.btnExcel.TabIndex = 5;
            this.btnExcel.Text = "E&xcel";
            this.btnExcel.UseVisualStyleBackColor = false;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnReparto
            // 
            this.btnReparto.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnReparto.FlatAppearance.BorderSize = 0;
            this.btnReparto.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnReparto.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnReparto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReparto.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReparto.ForeColor = System.Drawing.Color.White;
            this.btnReparto.Location = new System.Drawing.Point(591, 10);
            this.btnReparto.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnReparto.Name = "btnReparto";
            this.btnReparto.Size = new System.Drawing.Size(90, 40);
            this.btnReparto.TabIndex = 6;
            this.btnReparto.Text = "&Reparto Automático";
            this.btnReparto.UseVisualStyleBackColor = false;
            this.btnReparto.Click += new System.EventHandler(this.btnReparto_Click);
            // 
            // btnOpciones
            // 
            this.btnOpciones.AllButtonAsSplitRegion = false;
            this.btnOpciones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnOpciones.ContextMenuStrip = this.mnuOpciones;
            this.btnOpciones.FlatAppearance.BorderSize = 0;
            this.btnOpciones.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnOpciones.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpciones.ForeColor = System.Drawing.Color.White;
            this.btnOpciones.Image = null;
            this.btnOpciones.Location = new System.Drawing.Point(689, 10);
            this.btnOpciones.Margin = new System.Windows.Forms.Padding(3, 10, 5, 3);
            this.btnOpciones.Name = "btnOpciones";
            this.btnOpciones.Size = new System.Drawing.Size(90, 40);
            this.btnOpciones.SplitMenuStrip = this.mnuOpciones;
            this.btnOpciones.TabIndex = 7;
            this.btnOpciones.Text = "&Opciones";
            this.btnOpciones.UseVisualStyleBackColor = false;
            // 
            // pnlIndicadores
            // 
            this.pnlIndicadores._OrientacionHorizontal = true;
            this.pnlIndicadores.BackColor = System.Drawing.Color.Transparent;
            this.pnlIndicadores.CheckNombre = false;
            this.pnlIndicadores.Direccion = Comun.Clientes.Paneles.pnlIndicadoresPie.EDireccion.IzquierdaADerecha;
            this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlIndicadores.Location = new System.Drawing.Point(0, 0);
            this.pnlIndicadores.MostrarBordes = false;
            this.pnlIndicadores.Name = "pnlIndicadores";
            this.pnlIndicadores.OrientacionHorizontal = true;
            this.pnlIndicadores.Size = new System.Drawing.Size(1061, 51);
            this.pnlIndicadores.TabIndex = 1;
            // 
            // mnuVideollamada
            // 
            this.mnuVideollamada.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVideoZoom});
            this.mnuVideollamada.Name = "mnuVideollamada";
            this.mnuVideollamada.Size = new System.Drawing.Size(152, 22);
            this.mnuVideollamada.Text = "Videollamada";
            // 
            // mnuVideoZoom
            // 
            this.mnuVideoZoom.Name = "mnuVideoZoom";
            this.mnuVideoZoom.Size = new System.Drawing.Size(152, 22);
            this.mnuVideoZoom.Text = "Zoom";
            this.mnuVideoZoom.Click += new System.EventHandler(this.mnuVideoZoom_Click);
            // 
            // pnlPestañaComisiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlBorde);
            this.Controls.Add(this.pnlInferior);
            this.Name = "pnlPestañaComisiones";
            this.Size = new System.Drawing.Size(1061, 450);
            this.Load += new System.EventHandler(this.pnlPestañaComisiones_Load);
            this.mnuCorreo.ResumeLayout(false);
            this.mnuActuacion.ResumeLayout(false);
            this.mnuOpciones.ResumeLayout(false);
            this.pnlBorde.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatos)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlSuperior.PerformLayout();
            this.pnlBuscador.ResumeLayout(false);
            this.pnlBuscador.PerformLayout();
            this.pnlOpciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActualizar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSoloRejilla)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSeleccionMultiple)).EndInit();
            this.pnlInferior.ResumeLayout(false);
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controles.IxraLix.MNPanel pnlSuperior;
        private Controles.IxraLix.MNPanel pnlBuscador;
        private Comun.pnlFiltroMultiple pnlFiltro;
        private Controles.IxraLix.MNPanel pnlOpciones;
        private Controles.IxraLix.MNPanel pnlPrincipal;
        private Controles.IxraLix.MNPanel pnlInferior;
        private Controles.IxraLix.GarraNix gridDatos;
        private System.Windows.Forms.FlowLayoutPanel pnlBotones;
        private DaltaVia_WinForms btnAltas;
        private DaltaVia_WinForms btnBajas;
        private DaltaVia_WinForms btnModificar;
        private DaltaVia_WinForms btnExcel;
        private DaltaVia_WinForms btnReparto;
        private System.Windows.Forms.PictureBox btnConfig;
        private System.Windows.Forms.PictureBox btnActualizar;
        private System.Windows.Forms.PictureBox btnSoloRejilla;
        private System.Windows.Forms.PictureBox btnSeleccionMultiple;
        private System.Windows.Forms.ContextMenuStrip mnuCorreo;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoNuevo;
        private System.Windows.Forms.ToolStripMenuItem mnuCorreoPlantilla;
        private System.Windows.Forms.ContextMenuStrip mnuActuacion;
        private System.Windows.Forms.ToolStripMenuItem mnuActuacionRapida;
        private System.Windows.Forms.ToolStripMenuItem mnuActuacionCompleta;
        private Clientes.Paneles.pnlIndicadoresPie pnlIndicadores;
        private Controles.IxraLix.MNPanel pnlBorde;
        private Controles.IxraLix.MNSplitButton btnCorreo;
        private Controles.IxraLix.MNSplitButton btnActuacion;
        private Controles.IxraLix.MNSplitButton btnOpciones;
        private System.Windows.Forms.ContextMenuStrip mnuOpciones;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcDepurar;
        private System.Windows.Forms.ToolStripMenuItem mnuOpcDepurarEstado;
        private System.Windows.Forms.ToolStripMenuItem mnuVideollamada;
        private System.Windows.Forms.ToolStripMenuItem mnuVideoZoom;
    }

}
