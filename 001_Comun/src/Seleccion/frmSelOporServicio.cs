/*
 * Shows a client's or a case's opportunities or tasks in a read-only grid and returns the code of
 * the chosen row. SeleccionarOportunidadServicio loads the table from the opportunities service
 * and drops closed rows when asked. It skips the dialog when no rows remain and turns the dialog
 * result into a value. The form itself only binds the table on Load and sets OporSeleccionada from
 * the selected row's icodopor.
 */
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

        /// <summary>
        /// Ofrece las oportunidades (o tareas) del cliente, o del expediente si icodcli no es positivo.
        /// Devuelve el código elegido; null si no hay ninguna o se pide una nueva; -1 si se cancela.
        /// </summary>
        public static int? SeleccionarOportunidadServicio(string instancia, int numEmpresa, config configuracion, Operador operador, int icodcli, int inumexp, int iyear,
            bool soloTareas, bool mostrarCliente = false, bool soloAbiertas = true, bool permitirNueva = true)
        {
            Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipo = soloTareas
                ? Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas
                : Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidades;

            // With a positive icodcli, the client code goes where the case number goes and the
            // year is null; otherwise inumexp and iyear are used. Both calls ask for descending
            // order.
            DataTable oportunidades = icodcli > 0
                ? Modelo.Factorias.Servicios.ServicioOportunidades.obtenerOportunidadesExpediente(instancia, numEmpresa, icodcli, null, System.Data.SqlClient.SortOrder.Descending, tipo)
                : Modelo.Factorias.Servicios.ServicioOportunidades.obtenerOportunidadesExpediente(instancia, numEmpresa, inumexp, iyear, System.Data.SqlClient.SortOrder.Descending, tipo);

            if (soloAbiertas && oportunidades.Columns.Contains("estado"))
            {
                // The filter treats a null estado as empty, so only rows whose estado is exactly
                // "Cerrada" are deleted. AcceptChanges then removes them from Rows, so the count
                // below sees only the rows that remain.
                foreach (DataRow fila in oportunidades.Select("ISNULL(estado, '') = 'Cerrada'"))
                    fila.Delete();
                oportunidades.AcceptChanges();
            }

            if (oportunidades.Rows.Count == 0)
                return null;

            using (frmSelOporServicio frm = new frmSelOporServicio(instancia, numEmpresa, configuracion, operador, oportunidades, mostrarCliente, soloAbiertas, permitirNueva))
            {
                DialogResult resultado = frm.ShowDialog();
                // OK gives the chosen code, Ignore comes from the Nueva button and gives null, and
                // any other way of closing gives -1.
                if (resultado == DialogResult.OK)
                    return frm.OporSeleccionada;
                if (resultado == DialogResult.Ignore)
                    return null;
                return -1;
            }
        }

        public frmSelOporServicio(string instancia, int numEmpresa, config configuracion, Operador operador, DataTable oportunidades, bool mostrarCliente, bool soloAbiertas, bool permitirNueva)
        {
            this.oportunidades = oportunidades;
            InitializeComponent();
            if (permitirNueva)
            {
                // Nueva joins the button panel and closes the form through its DialogResult alone,
                // with no click handler of its own.
                Button btnNueva = new Button { Text = "Nueva", Width = 90, DialogResult = DialogResult.Ignore };
                btnAceptar.Parent.Controls.Add(btnNueva);
            }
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
