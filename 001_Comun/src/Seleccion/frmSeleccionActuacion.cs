/*
 * Loads the actuaciones on Load from the history service and lets the user pick one by
 * double-click or with Aceptar. Either way the row's dfechaact and linea are stored and the form
 * closes with OK. The query used depends on iyear and soloSinOportunidad, which is why codigo has
 * two meanings.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Seleccion
{
    /// <summary>
    /// Lista las actuaciones de un cliente (iyear nulo, codigo es el icodcli) o de un expediente
    /// (codigo es el inumexp) para elegir una. Sin elección, dfechaactSeleccionado queda en
    /// DateTime.MinValue y lineaactSeleccionado en -1.
    /// </summary>
    public class frmSeleccionActuacion : Controles.IxraLix.LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int codigo;
        private readonly int? iyear;
        private readonly bool soloSinOportunidad;

        private DataGridView gridActuaciones;
        private Button btnAceptar;
        private Button btnCancelar;

        public DateTime dfechaactSeleccionado { get; private set; } = DateTime.MinValue;
        public int lineaactSeleccionado { get; private set; } = -1;

        public frmSeleccionActuacion(string instancia, int numEmpresa, Operador operador, int codigo, int? iyear, bool permitirNueva, bool soloSinOportunidad = false)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.codigo = codigo;
            this.iyear = iyear;
            this.soloSinOportunidad = soloSinOportunidad;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            gridActuaciones = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                MultiSelect = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            gridActuaciones.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Aceptar(); };

            btnAceptar = new Button { Text = "Aceptar", Width = 90, Anchor = AnchorStyles.Right | AnchorStyles.Top };
            btnAceptar.Click += (s, e) => Aceptar();
            btnCancelar = new Button { Text = "Cancelar", Width = 90, Anchor = AnchorStyles.Right | AnchorStyles.Top, DialogResult = DialogResult.Cancel };

            var pnlBotones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);

            Controls.Add(gridActuaciones);
            Controls.Add(pnlBotones);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(700, 420);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Seleccionar Actuación";
            Load += frmSeleccionActuacion_Load;
        }

        private void frmSeleccionActuacion_Load(object sender, EventArgs e)
        {
            DataTable actuaciones;
            // A year means a case query. Without one, soloSinOportunidad chooses between the
            // client's actuaciones that have no opportunity and all of the client's actuaciones.
            if (iyear.HasValue)
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesExpediente(instancia, numEmpresa, codigo, iyear.Value, false);
            else if (soloSinOportunidad)
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesClienteSinOpor(instancia, numEmpresa, codigo);
            else
                actuaciones = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesCliente(instancia, numEmpresa, codigo, false);
            gridActuaciones.DataSource = actuaciones;
        }

        private void Aceptar()
        {
            // With MultiSelect off and full-row selection at most one row is selected. None is
            // selected when the grid is empty, in which case only the warning is shown and the
            // form stays open.
            if (gridActuaciones.SelectedRows.Count == 0)
            {
                MessageBox.Show("Seleccione una actuación.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The values are read through the bound DataRowView, so they come from the table's
            // columns rather than from the grid cells.
            DataRow fila = ((DataRowView)gridActuaciones.SelectedRows[0].DataBoundItem).Row;
            dfechaactSeleccionado = Convert.ToDateTime(fila["dfechaact"]);
            lineaactSeleccionado = Convert.ToInt32(fila["linea"]);
            // Setting DialogResult on a modal form closes it, so no Close call is needed here.
            DialogResult = DialogResult.OK;
        }
    }
}
