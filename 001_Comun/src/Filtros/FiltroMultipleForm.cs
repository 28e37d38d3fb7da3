/*
 * Builds in code a filter window whose controls are all protected so derived forms can fill and
 * wire them: a search strip at the top, a grid in the middle, a marking bar and an accept/exit
 * strip at the bottom. No event handlers or data loading happen here.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Comun.Filtros
{
    /// <summary>
    /// Formulario base de los filtros de selección múltiple: rejilla de valores con casilla de
    /// selección, búsqueda por columna y botones para marcar, aceptar y salir
    /// </summary>
    public class FiltroMultipleForm : Form
    {
        protected Panel pnlprincipal;
        protected Panel panelFiltro;
        protected Panel panelRango;
        protected Panel panelEmpresas;
        protected Panel panel1;
        protected Panel panel2;
        protected Panel panel3;
        protected Panel panel5;
        protected DataGridView dgvDatos;
        protected ComboBox cbxBusqueda;
        protected TextBox txtBusqueda;
        protected CheckBox chkNegacion;
        protected CheckBox chkValoresVacios;
        protected Label label7;
        protected Label lbSeleccionados;
        protected SimpleButton btnMarcar1;
        protected SimpleButton btnMarcarTodos1;
        protected SimpleButton btnDesmarcarTodas1;
        protected SimpleButton btnAceptar;
        protected SimpleButton btnSalir;

        public FiltroMultipleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Docking follows reverse add order, so panel5 stacks above panelFiltro, and the hidden
        /// zero-height panelRango and panelEmpresas take no space until resized and shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlprincipal = new Panel();
            this.panelFiltro = new Panel();
            this.panelRango = new Panel();
            this.panelEmpresas = new Panel();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.panel5 = new Panel();
            this.dgvDatos = new DataGridView();
            this.cbxBusqueda = new ComboBox();
            this.txtBusqueda = new TextBox();
            this.chkNegacion = new CheckBox();
            this.chkValoresVacios = new CheckBox();
            this.label7 = new Label();
            this.lbSeleccionados = new Label();
            this.btnMarcar1 = new SimpleButton();
            this.btnMarcarTodos1 = new SimpleButton();
            this.btnDesmarcarTodas1 = new SimpleButton();
            this.btnAceptar = new SimpleButton();
            this.btnSalir = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).BeginInit();
            this.pnlprincipal.SuspendLayout();
            this.panelFiltro.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(8, 12);
            this.label7.Name = "label7";
            this.label7.Text = "Buscar en";
            // 
            // cbxBusqueda
            // 
            this.cbxBusqueda.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxBusqueda.Location = new Point(70, 8);
            this.cbxBusqueda.Name = "cbxBusqueda";
            this.cbxBusqueda.Size = new Size(150, 21);
            this.cbxBusqueda.TabIndex = 0;
            // 
            // txtBusqueda
            // 
            this.txtBusqueda.Location = new Point(226, 8);
            this.txtBusqueda.Name = "txtBusqueda";
            this.txtBusqueda.Size = new Size(200, 20);
            this.txtBusqueda.TabIndex = 1;
            // 
            // chkNegacion
            // 
            this.chkNegacion.AutoSize = true;
            this.chkNegacion.Location = new Point(8, 36);
            this.chkNegacion.Name = "chkNegacion";
            this.chkNegacion.Text = "Distinto de";
            // 
            // chkValoresVacios
            // 
            this.chkValoresVacios.AutoSize = true;
            this.chkValoresVacios.Location = new Point(120, 36);
            this.chkValoresVacios.Name = "chkValoresVacios";
            this.chkValoresVacios.Text = "Incluir valores vacíos";
            // 
            // panelFiltro
            // 
            this.panelFiltro.Controls.Add(this.label7);
            this.panelFiltro.Controls.Add(this.cbxBusqueda);
            this.panelFiltro.Controls.Add(this.txtBusqueda);
            this.panelFiltro.Controls.Add(this.chkNegacion);
            this.panelFiltro.Controls.Add(this.chkValoresVacios);
            this.panelFiltro.Dock = DockStyle.Top;
            this.panelFiltro.Name = "panelFiltro";
            this.panelFiltro.Size = new Size(569, 60);
            // 
            // panelRango
            // 
            this.panelRango.Dock = DockStyle.Top;
            this.panelRango.Name = "panelRango";
            this.panelRango.Size = new Size(569, 0);
            this.panelRango.Visible = false;
            // 
            // panelEmpresas
            // 
            this.panelEmpresas.Dock = DockStyle.Top;
            this.panelEmpresas.Name = "panelEmpresas";
            this.panelEmpresas.Size = new Size(569, 0);
            this.panelEmpresas.Visible = false;
            // 
            // dgvDatos
            // 
            this.dgvDatos.AllowUserToAddRows = false;
            this.dgvDatos.AllowUserToDeleteRows = false;
            this.dgvDatos.BackgroundColor = Color.White;
            this.dgvDatos.Dock = DockStyle.Fill;
            this.dgvDatos.Name = "dgvDatos";
            this.dgvDatos.RowHeadersVisible = false;
            this.dgvDatos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatos.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvDatos);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // btnMarcar1
            // 
            this.btnMarcar1.Location = new Point(8, 6);
            this.btnMarcar1.Name = "btnMarcar1";
            this.btnMarcar1.Size = new Size(90, 23);
            this.btnMarcar1.Text = "Marcar";
            // 
            // btnMarcarTodos1
            // 
            this.btnMarcarTodos1.Location = new Point(104, 6);
            this.btnMarcarTodos1.Name = "btnMarcarTodos1";
            this.btnMarcarTodos1.Size = new Size(90, 23);
            this.btnMarcarTodos1.Text = "Marcar todos";
            // 
            // btnDesmarcarTodas1
            // 
            this.btnDesmarcarTodas1.Location = new Point(200, 6);
            this.btnDesmarcarTodas1.Name = "btnDesmarcarTodas1";
            this.btnDesmarcarTodas1.Size = new Size(110, 23);
            this.btnDesmarcarTodas1.Text = "Desmarcar todas";
            // 
            // lbSeleccionados
            // 
            this.lbSeleccionados.AutoSize = true;
            this.lbSeleccionados.Location = new Point(320, 11);
            this.lbSeleccionados.Name = "lbSeleccionados";
            this.lbSeleccionados.Text = "0";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnMarcar1);
            this.panel2.Controls.Add(this.btnMarcarTodos1);
            this.panel2.Controls.Add(this.btnDesmarcarTodas1);
            this.panel2.Controls.Add(this.lbSeleccionados);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(569, 35);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(389, 6);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(80, 23);
            this.btnAceptar.Text = "Aceptar";
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSalir.Location = new Point(477, 6);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new Size(80, 23);
            this.btnSalir.Text = "Salir";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Controls.Add(this.btnSalir);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(569, 35);
            // 
            // panel5
            // 
            this.panel5.Dock = DockStyle.Top;
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(569, 0);
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.Controls.Add(this.panel1);
            this.pnlprincipal.Controls.Add(this.panel2);
            this.pnlprincipal.Controls.Add(this.panelEmpresas);
            this.pnlprincipal.Controls.Add(this.panelRango);
            this.pnlprincipal.Controls.Add(this.panelFiltro);
            this.pnlprincipal.Controls.Add(this.panel5);
            this.pnlprincipal.Dock = DockStyle.Fill;
            this.pnlprincipal.Name = "pnlprincipal";
            // 
            // FiltroMultipleForm
            // 
            this.ClientSize = new Size(569, 571);
            this.Controls.Add(this.pnlprincipal);
            this.Controls.Add(this.panel3);
            this.Name = "FiltroMultipleForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatos)).EndInit();
            this.panelFiltro.ResumeLayout(false);
            this.panelFiltro.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.pnlprincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
