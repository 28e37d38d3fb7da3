/*
 * Shows the numbering series for an opportunity type in a read-only grid and, when opened for
 * selection, returns the chosen series. The grid is filled on Load from
 * ServicioOportunidades.obtenerSeries, with the id column hidden. Aceptar reads serie and, if
 * requested, the next number from the selected row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Servicios.ServicioOportunidades;

namespace Comun.Oportunidades
{
    /// <summary>
    /// Elige la serie con la que se numera la oportunidad; RowItemSeleccionado es la serie elegida,
    /// o null si no se elige ninguna.
    /// </summary>
    public class frmContadorOpor : Controles.IxraLix.LorreVik
    {
        private readonly ServicioOportunidades.TipoOportunidad tipoOportunidad;
        private readonly bool buscarSiguiente;
        private DataGridView gridSeries;
        private Button btnAceptar;
        private Button btnCancelar;

        public string RowItemSeleccionado { get; private set; }

        /// <summary>
        /// Número que tendrá la oportunidad con la serie elegida (el contador más uno), si se pide
        /// buscar el siguiente.
        /// </summary>
        public int? SiguienteNumero { get; private set; }

        public frmContadorOpor(ServicioOportunidades.TipoOportunidad tipoOportunidad, bool seleccion, bool esIncidencia, bool buscarSiguiente)
        {
            this.tipoOportunidad = tipoOportunidad;
            this.buscarSiguiente = buscarSiguiente;
            InitializeComponent();
            // Without seleccion the accept button is hidden and a double-click does nothing.
            btnAceptar.Visible = seleccion;
        }

        private void InitializeComponent()
        {
            gridSeries = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            gridSeries.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && btnAceptar.Visible) Aceptar(); };

            btnAceptar = new Button { Text = "Aceptar", Width = 90 };
            btnAceptar.Click += (s, e) => Aceptar();
            btnCancelar = new Button { Text = "Cancelar", Width = 90, DialogResult = DialogResult.Cancel };

            FlowLayoutPanel pnlBotones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);

            Controls.Add(gridSeries);
            Controls.Add(pnlBotones);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(360, 320);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Series";
            Load += (s, e) =>
            {
                DataTable series = Modelo.Factorias.Servicios.ServicioOportunidades.obtenerSeries(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa, tipoOportunidad);
                gridSeries.DataSource = series;
                if (gridSeries.Columns.Contains("id"))
                    gridSeries.Columns["id"].Visible = false;
            };
        }

        private void Aceptar()
        {
            if (gridSeries.SelectedRows.Count == 0)
                return;

            DataRow fila = ((DataRowView)gridSeries.SelectedRows[0].DataBoundItem).Row;
            RowItemSeleccionado = Convert.ToString(fila["serie"]);
            // SiguienteNumero stays null unless buscarSiguiente is set and contador has a value. A
            // contador of 41 gives 42.
            if (buscarSiguiente && fila["contador"] != DBNull.Value)
                SiguienteNumero = Convert.ToInt32(fila["contador"]) + 1;
            DialogResult = DialogResult.OK;
        }
    }
}
