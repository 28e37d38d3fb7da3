/*
 * Lets the user pick which quick filters are visible and in what order. The constructor calls
 * MostrarBotones, which loads the filter records from ServicioGestorConsultas and sends visible
 * ones to the right list and the rest to the left. The move, move-all, double-click, up/down and
 * sort handlers only rearrange objects between and within the two list boxes, and nothing is
 * persisted until Aceptar runs. Aceptar stamps Visible and a running orden on every item and saves
 * each one. The configuration button opens an editor and, on OK, reloads both lists from the
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Properties;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioComun;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    [Obsolete("se debe refactorizar para usar IfrmConfig")]
    public class frmConfigFiltroRapido : MNAdjustableForm
    {
        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly string _claveFiltro;
        private readonly string _subClaveFiltro;
        private readonly Operador _operador;
        /// <summary>
        /// When null, every filter type is loaded; otherwise MostrarBotones keeps only records
        /// whose tipofiltro matches, and mnConfig_Click reuses it so a reload keeps the same
        /// restriction.
        /// </summary>
        private readonly ServicioComun.TipoFiltroRapido? _soloDelTipo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbxDisponibles = new System.Windows.Forms.ListBox();
            this.lbxSeleccionadas = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlprincipal = new System.Windows.Forms.Panel();
            this.btnIzqTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDerTodos = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnIzq = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnldisponibles = new System.Windows.Forms.Panel();
            this.btnOrdAlfabDisp = new System.Windows.Forms.Button();
            this.pnlseleccionados = new System.Windows.Forms.Panel();
            this.mnConfig = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnOrdAlfabSel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnDer = new Controles.IxraLix.DaltaVia_WinForms();
            this.lblSeleccionTabla = new System.Windows.Forms.Label();
            this.btnSalir = new Controles.IxraLix.DaltaVia();
            this.btnAceptar = new Controles.IxraLix.DaltaVia();
            this.pnlprincipal.SuspendLayout();
            this.pnldisponibles.SuspendLayout();
            this.pnlseleccionados.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbxDisponibles
            // 
            this.lbxDisponibles.FormattingEnabled = true;
            this.lbxDisponibles.Location = new System.Drawing.Point(12, 65);
            this.lbxDisponibles.Name = "lbxDisponibles";
            this.lbxDisponibles.Size = new System.Drawing.Size(203, 290);
            this.lbxDisponibles.TabIndex = 130;
            this.lbxDisponibles.DoubleClick += new System.EventHandler(this.lbxDisponibles_DoubleClick);
            // 
            // lbxSeleccionadas
            // 
            this.lbxSeleccionadas.FormattingEnabled = true;
            this.lbxSeleccionadas.Location = new System.Drawing.Point(12, 65);
            this.lbxSeleccionadas.Name = "lbxSeleccionadas";
            this.lbxSeleccionadas.Size = new System.Drawing.Size(208, 290);
            this.lbxSeleccionadas.TabIndex = 121;
            this.lbxSeleccionadas.DoubleClick += new System.EventHandler(this.lbxSeleccionadas_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 119;
            this.label1.Text = "Filtros  No Visibles";
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.BackColor = System.Drawing.Color.White;
            this.pnlprincipal.Controls.Add(this.btnIzqTodos);
            this.pnlprincipal.Controls.Add(this.btnDerTodos);
            this.pnlprincipal.Controls.Add(this.btnIzq);
            this.pnlprincipal.Controls.Add(this.pnldisponibles);
            this.pnlprincipal.Controls.Add(this.pnlseleccionados);
            this.pnlprincipal.Controls.Add(this.btnDer);
            this.pnlprincipal.Controls.Add(this.lblSeleccionTabla);
            this.pnlprincipal.Location = new System.Drawing.Point(12, 12);
            this.pnlprincipal.Name = "pnlprincipal";
            this.pnlprincipal.Size = new System.Drawing.Size(569, 397);
            this.pnlprincipal.TabIndex = 136;
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzqTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzqTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzqTodos.ForeColor = System.Drawing.Color.White;
            this.btnIzqTodos.Image = global::Comun.Properties.Resources.todo_izquierda;
            this.btnIzqTodos.Location = new System.Drawing.Point(262, 307);
            this.btnIzqTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzqTodos.Name = "btnIzqTodos";
            this.btnIzqTodos.Size = new System.Drawing.Size(40, 40);
            this.btnIzqTodos.TabIndex = 131;
            this.btnIzqTodos.UseVisualStyleBackColor = false;
            this.btnIzqTodos.Click += new System.EventHandler(this.btnIzqTodos_Click);
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDerTodos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDerTodos.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDerTodos.ForeColor = System.Drawing.Color.White;
            this.btnDerTodos.Image = global::Comun.Properties.Resources.todo_derecha;
            this.btnDerTodos.Location = new System.Drawing.Point(262, 247);
            this.btnDerTodos.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDerTodos.Name = "btnDerTodos";
            this.btnDerTodos.Size = new System.Drawing.Size(40, 40);
            this.btnDerTodos.TabIndex = 130;
            this.btnDerTodos.UseVisualStyleBackColor = false;
            this.btnDerTodos.Click += new System.EventHandler(this.btnDerTodos_Click);
            // 
            // btnIzq
            // 
            this.btnIzq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIzq.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnIzq.ForeColor = System.Drawing.Color.White;
            this.btnIzq.Image = global::Comun.Properties.Resources.izquierda;
            this.btnIzq.Location = new System.Drawing.Point(262, 135);
            this.btnIzq.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnIzq.Name = "btnIzq";
            this.btnIzq.Size = new System.Drawing.Size(40, 40);
            this.btnIzq.TabIndex = 129;
            this.btnIzq.UseVisualStyleBackColor = false;
            this.btnIzq.Click += new System.EventHandler(this.btnIzq_Click);
            // 
            // pnldisponibles
            // 
            this.pnldisponibles.Controls.Add(this.btnOrdAlfabDisp);
            this.pnldisponibles.Controls.Add(this.lbxDisponibles);
            this.pnldisponibles.Controls.Add(this.label1);
            this.pnldisponibles.Location = new System.Drawing.Point(3, 3);
            this.pnldisponibles.Name = "pnldisponibles";
            this.pnldisponibles.Size = new System.Drawing.Size(227, 393);
            this.pnldisponibles.TabIndex = 126;
            // 
            // btnOrdAlfabDisp
            // 
            this.btnOrdAlfabDisp.Location = new System.Drawing.Point(12, 361);
            this.btnOrdAlfabDisp.Name = "btnOrdAlfabDisp";
            this.btnOrdAlfabDisp.Size = new System.Drawing.Size(203, 23);
            this.btnOrdAlfabDisp.TabIndex = 136;
            this.btnOrdAlfabDisp.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabDisp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabDisp.UseVisualStyleBackColor = true;
            this.btnOrdAlfabDisp.Click += new System.EventHandler(this.btnOrdAlfabDisp_Click);
            // 
            // pnlseleccionados
            // 
            this.pnlseleccionados.Controls.Add(this.mnConfig);
            this.pnlseleccionados.Controls.Add(this.btnOrdAlfabSel);
            this.pnlseleccionados.Controls.Add(this.label3);
            this.pnlseleccionados.Controls.Add(this.btnBajar);
            this.pnlseleccionados.Controls.Add(this.btnSubir);
            this.pnlseleccionados.Controls.Add(this.lbxSeleccionadas);
            this.pnlseleccionados.Location = new System.Drawing.Point(335, 3);
            this.pnlseleccionados.Name = "pnlseleccionados";
            this.pnlseleccionados.Size = new System.Drawing.Size(231, 393);
            this.pnlseleccionados.TabIndex = 127;
            // 
            // mnConfig
            // 
            this.mnConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.mnConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mnConfig.EstiloSeleccionable = false;
            this.mnConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.mnConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.mnConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mnConfig.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnConfig.ForeColor = System.Drawing.Color.White;
            this.mnConfig.Image = global::Comun.Properties.Resources.configuración_blanca;
            this.mnConfig.Location = new System.Drawing.Point(190, 12);
            this.mnConfig.Margin = new System.Windows.Forms.Padding(0);
            this.mnConfig.Name = "mnConfig";
            this.mnConfig.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
            this.mnConfig.Size = new System.Drawing.Size(30, 30);
            this.mnConfig.TabIndex = 136;
            this.mnConfig.UseVisualStyleBackColor = false;
            this.mnConfig.Click += new System.EventHandler(this.mnConfig_Click);
            // 
            // btnOrdAlfabSel
            // 
            this.btnOrdAlfabSel.Location = new System.Drawing.Point(12, 361);
            this.btnOrdAlfabSel.Name = "btnOrdAlfabSel";
            this.btnOrdAlfabSel.Size = new System.Drawing.Size(208, 23);
            this.btnOrdAlfabSel.TabIndex = 135;
            this.btnOrdAlfabSel.Text = "Ordenar Alfabéticamente";
            this.btnOrdAlfabSel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOrdAlfabSel.UseVisualStyleBackColor = true;
            this.btnOrdAlfabSel.Click += new System.EventHandler(this.btnOrdAlfabSel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 131;
            this.label3.Text = "Filtros Visibles";
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnBajar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBajar.EstiloSeleccionable = false;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = global::Comun.Properties.Resources.mover_abajo;
            this.btnBajar.Location = new System.Drawing.Point(157, 12);
            this.btnBajar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(30, 30);
            this.btnBajar.TabIndex = 130;
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSubir.EstiloSeleccionable = false;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = global::Comun.Properties.Resources.mover_arriba;
            this.btnSubir.Location = new System.Drawing.Point(124, 12);
            this.btnSubir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(30, 30);
            this.btnSubir.TabIndex = 129;
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // btnDer
            // 
            this.btnDer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(188)))), ((int)(((byte)(188)))), ((int)(((byte)(188)))));
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDer.ForeColor = System.Drawing.Color.White;
            this.btnDer.Image = global::Comun.Properties.Resources.derecha;
            this.btnDer.Location = new System.Drawing.Point(262, 77);
            this.btnDer.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDer.Name = "btnDer";
            this.btnDer.Size = new System.Drawing.Size(40, 40);
            this.btnDer.TabIndex = 128;
            this.btnDer.UseVisualStyleBackColor = false;
            this.btnDer.Click += new System.EventHandler(this.btnDer_Click);
            // 
            // lblSeleccionTabla
            // 
            this.lblSeleccionTabla.AutoSize = true;
            this.lblSeleccionTabla.Location = new System.Drawing.Point(-14, -21);
            this.lblSeleccionTabla.Name = "lblSeleccionTabla";
            this.lblSeleccionTabla.Size = new System.Drawing.Size(176, 13);
            this.lblSeleccionTabla.TabIndex = 114;
            this.lblSeleccionTabla.Text = "Seleccionar campos disponibles en:";
            // 
            // btnSalir
            // 
            this.btnSalir.Appearance.Options.UseTextOptions = true;
            this.btnSalir.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(296, 421);
            this.btnSalir.LookAndFeel.SkinName = "WelleToBotones";
            this.btnSalir.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnSalir.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(90, 40);
            this.btnSalir.TabIndex = 138;
            this.btnSalir.Text = "Cancelar";
            this.btnSalir.TieneIconoNuevo = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Location = new System.Drawing.Point(203, 421);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 137;
            this.btnAceptar.Text = "Guardar";
            this.btnAceptar.TieneIconoNuevo = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmConfigFiltroRapido
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(594, 471);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlprincipal);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfigFiltroRapido";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Seleccionar filtros rápidos";
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.pnldisponibles.ResumeLayout(false);
            this.pnldisponibles.PerformLayout();
            this.pnlseleccionados.ResumeLayout(false);
            this.pnlseleccionados.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Gives callers the left list box, which holds the hidden filters, as GestorFiltrosRapidos
        /// objects.
        /// </summary>
        public ListBox LeftListBox
        {
            get { return lbxDisponibles; }
        }

        /// <summary>
        /// Gives callers the right list box, which holds the visible filters in their display
        /// order.
        /// </summary>
        public ListBox RightListBox
        {
            get { return lbxSeleccionadas; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ListBox lbxDisponibles;
        private ListBox lbxSeleccionadas;
        private Label label1;
        private Panel pnlprincipal;
        private DaltaVia_WinForms btnIzqTodos;
        private DaltaVia_WinForms btnDerTodos;
        private DaltaVia_WinForms btnIzq;
        private DaltaVia_WinForms btnDer;
        private Panel pnlseleccionados;
        private Label label3;
        private DaltaVia_WinForms btnBajar;
        private DaltaVia_WinForms btnSubir;
        private Panel pnldisponibles;
        private Label lblSeleccionTabla;
        private DaltaVia btnSalir;
        private DaltaVia btnAceptar;
        private Button btnOrdAlfabDisp;
        private Button btnOrdAlfabSel;
        /// <summary>
        /// Passed to the service query, and when false also drops records whose campo is numeric.
        /// </summary>
        private bool cargarDatosPerso = true;
        private DaltaVia_WinForms mnConfig;

        public frmConfigFiltroRapido(string instancia, int numEmpresa, string claveFiltro, Operador operador, string subClaveFiltro, ServicioComun.TipoFiltroRapido? soloDelTipo = null, bool cargarDatosPerso = true)
        {
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _claveFiltro = claveFiltro;
            _subClaveFiltro = subClaveFiltro;
            _operador = operador;
            this.cargarDatosPerso = cargarDatosPerso;
            _soloDelTipo = soloDelTipo;
            // The lists hold GestorFiltrosRapidos objects, so these settings pick their nombre for
            // the shown text; they are set before MostrarBotones fills the lists.
            lbxSeleccionadas.DisplayMember = lbxDisponibles.DisplayMember = "nombre";
            lbxSeleccionadas.ValueMember = lbxDisponibles.ValueMember = "id";

            MostrarBotones(soloDelTipo);
        }

        private void MostrarBotones(ServicioComun.TipoFiltroRapido? soloDelTipo = null)
        {
            List<GestorFiltrosRapidos> gfr = ServicioGestorConsultas.ObtenerListaFiltrosRapidos(_instancia, _numEmpresa, _claveFiltro, _operador, true, _subClaveFiltro, cargarDatosPerso);
            foreach (var item in gfr)
            {
                // A null tipofiltro is compared as 0, so with a type requested it survives only if
                // that type's value is 0.
                if (
                    soloDelTipo != null
                    && (item.tipofiltro ?? 0) != (int)soloDelTipo.Value
                )
                {
                    continue;
                }

                if (!cargarDatosPerso)
                {
                    int testNumero = 0;
                    // For example, a campo of "12" is skipped while a non-numeric campo is kept.
                    if (int.TryParse(item.campo, out testNumero))
                    {
                        continue;
                    }
                }

                // nombre is overwritten here with the display name, so it is what the lists show
                // and what OrdenarAlfabeticamente sorts by.
                item.nombre = FiltroDataTable.GetNombreFiltroDataTable(_instancia, _numEmpresa, item);
                if (item.Visible) lbxSeleccionadas.Items.Add(item);
                else lbxDisponibles.Items.Add(item);
            }
        }

        private void btnDerTodos_Click(object sender, EventArgs e)
        {
            // Items are appended after any already on the right, keeping their left-hand order,
            // and the source is emptied only after the copy.
            foreach (var item in lbxDisponibles.Items) lbxSeleccionadas.Items.Add(item);
            lbxDisponibles.Items.Clear();
        }

        private void btnIzqTodos_Click(object sender, EventArgs e)
        {
            foreach (var item in lbxSeleccionadas.Items) lbxDisponibles.Items.Add(item);
            lbxSeleccionadas.Items.Clear();
        }

        private void btnDer_Click(object sender, EventArgs e)
        {
            MoverBotonDerecha();
        }

        private void btnIzq_Click(object sender, EventArgs e)
        {
            MoverBotonIzq();
        }

        private void MoverBotonDerecha()
        {
            // With nothing selected the click or double-click does nothing.
            if (lbxDisponibles.SelectedItem == null) return;
            GestorFiltrosRapidos tf = (GestorFiltrosRapidos)lbxDisponibles.SelectedItem;
            lbxDisponibles.Items.Remove(tf);
            lbxSeleccionadas.Items.Add(tf);
            // The moved item lands at the end of the other list and is selected and focused there,
            // so it can be moved straight back.
            lbxSeleccionadas.SelectedIndex = lbxSeleccionadas.Items.Count - 1;
            lbxSeleccionadas.Focus();
        }

        private void MoverBotonIzq()
        {
            if (lbxSeleccionadas.SelectedItem == null) return;
            GestorFiltrosRapidos tf = (GestorFiltrosRapidos)lbxSeleccionadas.SelectedItem;
            lbxSeleccionadas.Items.Remove(tf);
            lbxDisponibles.Items.Add(tf);
            lbxDisponibles.SelectedIndex = lbxDisponibles.Items.Count - 1;
            lbxDisponibles.Focus();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the form and Return saves through Aceptar, unless the cancel button has
            // focus; other keys are passed on to the base handler.
            if (keyData == Keys.Escape) Close(); 
            // Returning true marks Return as handled, so Aceptar runs once here rather than again
            // through the form's AcceptButton.
            if (keyData == Keys.Return && !btnSalir.Focused) { Aceptar(); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }      

        private void btnSubir_Click(object sender, EventArgs e)
        {
            // Index 0 (already first) and -1 (no selection) are ignored; e.g. the item at 2 is
            // removed and reinserted at 1, and the selection follows it.
            if (lbxSeleccionadas.SelectedIndex > 0)
            {
                int aux = lbxSeleccionadas.SelectedIndex;
                GestorFiltrosRapidos tf = (GestorFiltrosRapidos)lbxSeleccionadas.SelectedItem;
                lbxSeleccionadas.Items.Remove(tf);
                lbxSeleccionadas.Items.Insert(aux - 1, tf);
                lbxSeleccionadas.SelectedIndex = aux - 1;
            }
        }

        private void btnBajar_Click(object sender, EventArgs e)
        {
            // No selection or the last item is ignored, so the insert at aux + 1 never goes past
            // the end.
            if (lbxSeleccionadas.SelectedIndex >= 0 && lbxSeleccionadas.SelectedIndex < lbxSeleccionadas.Items.Count - 1)
            {
                int aux = lbxSeleccionadas.SelectedIndex;
                GestorFiltrosRapidos tf = (GestorFiltrosRapidos)lbxSeleccionadas.SelectedItem;
                lbxSeleccionadas.Items.Remove(tf);
                lbxSeleccionadas.Items.Insert(aux + 1, tf);
                lbxSeleccionadas.SelectedIndex = aux + 1;
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void Aceptar()
        {
            // orden is one running counter over both lists: with 3 visible and 2 hidden, the
            // visible get 0, 1, 2 in right-list order and the hidden get 3 and 4.
            List<GestorFiltrosRapidos> fr = new List<GestorFiltrosRapidos>();
            int orden = 0;
            foreach (GestorFiltrosRapidos tf in lbxSeleccionadas.Items)
            {
                // The list objects are changed in place, so the boxes hold the saved state
                // afterwards.
                tf.Visible = true;
                tf.orden = orden;
                fr.Add(tf);
                orden++;
            }

            foreach (GestorFiltrosRapidos tf in lbxDisponibles.Items)
            {
                tf.Visible = false;
                tf.orden = orden;
                fr.Add(tf);
                orden++;
            }
            guardarFiltros(fr);

            // Setting DialogResult closes the modal form with OK once saving has finished.
            DialogResult = DialogResult.OK;
        }

        private void lbxDisponibles_DoubleClick(object sender, EventArgs e)
        {
            MoverBotonDerecha();
        }

        private void lbxSeleccionadas_DoubleClick(object sender, EventArgs e)
        {
            MoverBotonIzq();
        }

        private void btnOrdAlfabDisp_Click(object sender, EventArgs e)
        {
            OrdenarAlfabeticamente(lbxDisponibles);
        }

        private void btnOrdAlfabSel_Click(object sender, EventArgs e)
        {
            OrdenarAlfabeticamente(lbxSeleccionadas);
        }

        private void OrdenarAlfabeticamente(ListBox lb)
        {
            // Sorts by nombre with the default string comparison; orderby is stable, so equal
            // names keep their relative order.
            var items = (from GestorFiltrosRapidos item in lb.Items
                         orderby item.nombre
                         select item).ToArray();
            // The list is rebuilt from the sorted copy, which also clears the current selection.
            lb.Items.Clear();
            lb.Items.AddRange(items);
        }

        private void guardarFiltros(List<GestorFiltrosRapidos> filtrosRapidos)
        {
            // Each filter is sent to the service in its own call, in the order Aceptar built.
            foreach (var fr in filtrosRapidos)
            {
                ServicioGestorConsultas.actualizarGestorfiltrosrapidos(_instancia, fr);
            }
        }

        private void mnConfig_Click(object sender, EventArgs e)
        {
            List<GestorFiltrosRapidos> filtros = new List<GestorFiltrosRapidos>();
            foreach (GestorFiltrosRapidos tf in lbxSeleccionadas.Items)
            {
                filtros.Add(tf);
            }

            /*Mostrar form para modificar cosas*/
            frmEditarFiltroRapido frm = new frmEditarFiltroRapido(_instancia, _numEmpresa, _operador, _claveFiltro, _subClaveFiltro);

            // On OK both lists are cleared and reloaded from the service, so moves made in this
            // dialog but not yet saved through Aceptar are discarded.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                this.lbxDisponibles.Items.Clear();
                this.lbxSeleccionadas.Items.Clear();
                MostrarBotones(_soloDelTipo);
            }
        }
    }
}
