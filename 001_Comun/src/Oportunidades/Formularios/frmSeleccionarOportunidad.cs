/*
 * Lets the user pick one opportunity or task of a client from a read-only grid. The grid is filled
 * on Load, so TipoOportunidad takes effect when set after construction and before the form is
 * shown. Aceptar, run from the button or a double-click on a data row, copies the selected row's
 * icodopor into IcodOpor and closes with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Contexto;
using Modelo.Servicios.ServicioOportunidades;

namespace Comun.Oportunidades.Formularios
{
    /// <summary>
    /// Elige una oportunidad (o tarea) del cliente para relacionarla; IcodOpor queda en -1 si no se elige.
    /// </summary>
    public class frmSeleccionarOportunidad : Controles.IxraLix.LorreVik
    {
        private readonly ContextoUsu contexto;
        private readonly int icodcli;
        private DataGridView gridOportunidades;
        private Button btnAceptar;
        private Button btnCancelar;

        public ServicioOportunidades.TipoOportunidad TipoOportunidad { get; set; } = ServicioOportunidades.TipoOportunidad.Oportunidades;

        public int IcodOpor { get; private set; } = -1;

        public frmSeleccionarOportunidad(ContextoUsu contexto, int icodcli)
        {
            this.contexto = contexto;
            this.icodcli = icodcli;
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

            FlowLayoutPanel pnlBotones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);

            Controls.Add(gridOportunidades);
            Controls.Add(pnlBotones);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(700, 420);
            StartPosition = FormStartPosition.CenterParent;
            Load += (s, e) => gridOportunidades.DataSource = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerOportunidadesCliente(
                contexto.instancia, contexto.numEmpresa, icodcli, TipoOportunidad, false);
        }

        private void Aceptar()
        {
            // With nothing selected the form stays open and IcodOpor keeps its -1.
            if (gridOportunidades.SelectedRows.Count == 0)
                return;

            DataRow fila = ((DataRowView)gridOportunidades.SelectedRows[0].DataBoundItem).Row;
            IcodOpor = Convert.ToInt32(fila["icodopor"]);
            DialogResult = DialogResult.OK;
        }
    }
}
