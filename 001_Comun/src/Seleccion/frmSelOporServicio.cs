using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Seleccion
{
    /// <summary>
    /// Lista las oportunidades o tareas dadas para elegir una; OporSeleccionada queda nulo si no se elige ninguna.
    /// </summary>
    public class frmSelOporServicio : Controles.IxraLix.LorreVik
    {
        private readonly DataTable oportunidades;

        private DataGridView gridOportunidades;
        private Button btnAceptar;
        private Button btnCancelar;

        public int? OporSeleccionada { get; private set; }

        public frmSelOporServicio(string instancia, int numEmpresa, config configuracion, Operador operador, DataTable oportunidades, bool mostrarCliente, bool soloAbiertas, bool permitirNueva)
        {
            this.oportunidades = oportunidades;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            gridOportunidades = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            gridOportunidades.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Aceptar(); };

            btnAceptar = new Button { Text = "Aceptar", Width = 90 };
            btnAceptar.Click += (s, e) => Aceptar();
            btnCancelar = new Button { Text = "Cancelar", Width = 90, DialogResult = DialogResult.Cancel };

            var pnlBotones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);

            Controls.Add(gridOportunidades);
            Controls.Add(pnlBotones);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(700, 420);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleccionar Tarea";
            Load += (s, e) => gridOportunidades.DataSource = oportunidades;
        }

        private void Aceptar()
        {
            if (gridOportunidades.SelectedRows.Count == 0)
            {
                MessageBox.Show("Seleccione una tarea.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataRow fila = ((DataRowView)gridOportunidades.SelectedRows[0].DataBoundItem).Row;
            OporSeleccionada = Convert.ToInt32(fila["icodopor"]);
            DialogResult = DialogResult.OK;
        }
    }
}
