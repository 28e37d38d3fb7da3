/*
 * Modal dialog that lists the phases of one case file and returns the phase the user picks. The
 * constructor only stores the context, number and year. The Load handler fetches the phases, binds
 * them to the grid and shows only the "fase" column. Accept, from the button or a double-click on
 * a row, turns the bound row into a segfase and closes with OK. Cancel closes through CancelButton
 * and leaves the result null.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una de las fases del expediente
    /// </summary>
    public class frmSeleccionarFaseExpediente : LorreVik
    {
        private readonly ContextoUsu contexto;
        private readonly int inumexp;
        private readonly int iyear;
        private DataGridView grid;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmSeleccionarFaseExpediente(ContextoUsu contexto, int inumexp, int iyear)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.inumexp = inumexp;
            this.iyear = iyear;
        }

        /// <summary>
        /// Fase elegida; null si no se eligió ninguna
        /// </summary>
        public segfase faseExpedienteSeleccionada { get; private set; }

        /// <summary>
        /// The cast requires the ContextoUsu passed to the constructor to be a ContextoCom. Any
        /// other subtype throws InvalidCastException when the phases load.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }

        private void frmSeleccionarFaseExpediente_Load(object sender, EventArgs e)
        {
            DataTable fases = ServicioFases.obtenerFasesExpediente(instancia, contexto.numEmpresa, inumexp, iyear);
            grid.DataSource = fases;
            // Every column except the one named "fase" is hidden. If the table has no such column,
            // the grid shows no columns at all.
            foreach (DataGridViewColumn columna in grid.Columns)
                columna.Visible = columna.Name == "fase";
        }

        private void Aceptar()
        {
            // With no current row the dialog still closes with OK and faseExpedienteSeleccionada
            // stays null. Callers must check the property, not just the DialogResult.
            if (grid.CurrentRow?.DataBoundItem is DataRowView fila)
                faseExpedienteSeleccionada = ServicioFases.obtenerSegfaseFromDataRow(fila.Row);
            DialogResult = DialogResult.OK;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header, so a double-click there does not accept.
            if (e.RowIndex >= 0)
                Aceptar();
        }

        private void InitializeComponent()
        {
            this.grid = new DataGridView();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.BackgroundColor = Color.White;
            this.grid.Location = new Point(12, 12);
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(360, 250);
            this.grid.TabIndex = 0;
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnAceptar.Location = new Point(216, 272);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(297, 272);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            // 
            // frmSeleccionarFaseExpediente
            // 
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(384, 307);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.MinimizeBox = false;
            this.Name = "frmSeleccionarFaseExpediente";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Seleccionar fase";
            this.Load += new EventHandler(this.frmSeleccionarFaseExpediente_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
