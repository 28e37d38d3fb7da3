using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.FormacionBonificada
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de el área profesional de la acción formativa. areaProfesional queda con el elegido si se acepta.
    /// </summary>
    public class frmSeleccionarAreaProfesional : Form
    {
        public string areaProfesional { get; private set; }

        private readonly string instancia;
        private readonly int numEmpresa;

        private DataGridView grid;
        private FlowLayoutPanel pnlBotones;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmSeleccionarAreaProfesional(string instancia, int numEmpresa)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
        }

        private void frmSeleccionarAreaProfesional_Load(object sender, EventArgs e)
        {
            DataTable datos = ServicioFormacionBonificada.obtenerAreaProfesional(instancia, numEmpresa);
            grid.AutoGenerateColumns = false;
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Código", DataPropertyName = "codigo", Width = 90 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Área profesional", DataPropertyName = "areaprofesional", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.DataSource = datos;
        }

        private void Seleccionar()
        {
            DataRowView fila = grid.CurrentRow?.DataBoundItem as DataRowView;
            if (fila == null)
                return;
            areaProfesional = Convert.ToString(fila["areaprofesional"]);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                Seleccionar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.pnlBotones = new FlowLayoutPanel();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pnlBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.BackgroundColor = Color.White;
            this.grid.Dock = DockStyle.Fill;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = DockStyle.Bottom;
            this.pnlBotones.FlowDirection = FlowDirection.RightToLeft;
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new Size(584, 40);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 28);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 28);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // frmSeleccionarAreaProfesional
            // 
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(584, 401);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.pnlBotones);
            this.Name = "frmSeleccionarAreaProfesional";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Áreas profesionales";
            this.Load += new EventHandler(this.frmSeleccionarAreaProfesional_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pnlBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
