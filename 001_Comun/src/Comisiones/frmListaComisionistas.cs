/*
 * Loads the commission split for a record into a bindable list and lets the user add, remove and
 * edit rows in a grid, writing nothing back until Aceptar is pressed. Client names are looked up
 * once and cached by client code, and the unbound "Comisionista" column reads them from that cache
 * while cells are formatted. Stored rows removed in the session are queued by id. On accept the
 * queued deletions run first, then each remaining row is updated if it has an id or created if
 * not. Cancelar closes without calling the service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Comisiones.Auxiliar;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Servicios.ServicioComisiones;

namespace Comun.Comisiones
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Reparto de comisiones de una ficha: los comisionistas de un cliente (iyear -1) o de un expediente
    /// (codigo/iyear), con su concepto, importe o porcentaje y liquidación. Los cambios se guardan al aceptar.
    /// </summary>
    public class frmListaComisionistas : Controles.IxraLix.LorreVik
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly int codigo;
        private readonly int iyear;
        /// <summary>
        /// Grid data source; a row's index in the grid is its index here, which formatting and Baja
        /// rely on.
        /// </summary>
        private readonly BindingList<comisionista> comisionistas;
        /// <summary>
        /// Ids of already stored rows removed this session; rows never saved (id 0) are not queued.
        /// </summary>
        private readonly List<int> eliminados = new List<int>();
        /// <summary>
        /// Name cache keyed by icodcli; a value can be null when the client lookup returned
        /// nothing.
        /// </summary>
        private readonly Dictionary<int, string> nombres = new Dictionary<int, string>();

        private DataGridView grid;
        private FlowLayoutPanel pnlBotones;
        private Button btnAlta;
        private Button btnBaja;
        private Button btnAceptar;
        private Button btnCancelar;

        public frmListaComisionistas(int codigo, int iyear)
        {
            instancia = AppContext.AppContext.instancia;
            numEmpresa = AppContext.AppContext.numEmpresa;
            this.codigo = codigo;
            this.iyear = iyear;
            InitializeComponent();

            // A null result becomes an empty list, so binding and the loops below still work on an
            // empty split.
            comisionistas = new BindingList<comisionista>(ServicioComisiones.ObtenerRepartoDeFicha(instancia, numEmpresa, codigo, iyear) ?? new List<comisionista>());
            foreach (comisionista c in comisionistas)
                nombres[c.icodcli] = ServicioClientes.buscarCliente(instancia, numEmpresa, c.icodcli, false)?.snombrecli;
            // Columns are built with auto-generation off before the DataSource is set, so the grid
            // shows only these columns and not one per property.
            CrearColumnas();
            grid.DataSource = comisionistas;
        }

        private void CrearColumnas()
        {
            grid.AutoGenerateColumns = false;
            // No DataPropertyName; grid_CellFormatting fills its value from the name cache.
            grid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "nombre", HeaderText = "Comisionista", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "concepto", DataPropertyName = "concepto", HeaderText = "Concepto", Width = 180 });
            grid.Columns.Add(new DataGridViewComboBoxColumn() { Name = "TipoImporte", DataPropertyName = "TipoImporte", HeaderText = "Tipo", Width = 100, DataSource = Enum.GetValues(typeof(ServicioComisiones.TipoImporte)) });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "importe", DataPropertyName = "importe", HeaderText = "Importe / %", Width = 90 });
            grid.Columns.Add(new DataGridViewComboBoxColumn() { Name = "TipoLiquidacion", DataPropertyName = "TipoLiquidacion", HeaderText = "Liquidación", Width = 100, DataSource = Enum.GetValues(typeof(ServicioComisiones.TipoLiquidacion)) });
            grid.Columns.Add(new DataGridViewTextBoxColumn() { Name = "orden", DataPropertyName = "orden", HeaderText = "Orden", Width = 50 });
            grid.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "restoprevias", DataPropertyName = "restoprevias", HeaderText = "Resto previas", Width = 60 });
            grid.CellFormatting += grid_CellFormatting;
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips the header row (index -1), indexes past the list, and every column but the
            // name column, which keep their bound value.
            if (e.RowIndex < 0 || e.RowIndex >= comisionistas.Count || grid.Columns[e.ColumnIndex].Name != "nombre")
                return;
            // TryGetValue leaves nombre null when the code is not cached, so the cell shows empty.
            nombres.TryGetValue(comisionistas[e.RowIndex].icodcli, out string nombre);
            e.Value = nombre;
        }

        private void btnAlta_Click(object sender, EventArgs e)
        {
            // A null result means no client was picked, so nothing changes.
            clientes cli = AuxComisiones.GetInstance().SeleccionarComisionista();
            if (cli == null)
                return;
            // Cached before the Add so the new row's name cell finds it when the grid formats it.
            nombres[cli.icodcli] = cli.snombrecli;
            comisionistas.Add(new comisionista()
            {
                icodcli = cli.icodcli,
                inumexp = codigo,
                iyear = iyear > 0 ? (int?)iyear : null,
                orden = comisionistas.Count + 1
            });
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            if (grid.CurrentRow == null || grid.CurrentRow.Index >= comisionistas.Count)
                return;
            comisionista c = comisionistas[grid.CurrentRow.Index];
            if (MessageBoxHelper.ShowQuestion(string.Format("¿Quitar a {0} del reparto?", nombres.ContainsKey(c.icodcli) ? nombres[c.icodcli] : "")) != DialogResult.Yes)
                return;
            // Only stored rows need a server delete; an unsaved row just leaves the list.
            if (c.id > 0)
                eliminados.Add(c.id);
            comisionistas.Remove(c);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so its value reaches the bound object before saving.
            grid.EndEdit();
            foreach (int id in eliminados)
                ServicioComisiones.EliminarComisionista(instancia, numEmpresa, id);
            foreach (comisionista c in comisionistas)
            {
                // id > 0 marks a stored row to update; anything else is created.
                if (c.id > 0)
                    ServicioComisiones.ActualizarComisionista(instancia, numEmpresa, c);
                else
                    ServicioComisiones.CrearComisionista(instancia, numEmpresa, c);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Users cannot add or delete rows in the grid itself, so rows change only through Alta and
        /// Baja.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DataGridView();
            pnlBotones = new FlowLayoutPanel();
            btnAlta = new Button();
            btnBaja = new Button();
            btnAceptar = new Button();
            btnCancelar = new Button();
            ((ISupportInitialize)(grid)).BeginInit();
            pnlBotones.SuspendLayout();
            SuspendLayout();
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.Dock = DockStyle.Fill;
            grid.Name = "grid";
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.TabIndex = 0;
            // 
            // pnlBotones
            // 
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);
            pnlBotones.Controls.Add(btnBaja);
            pnlBotones.Controls.Add(btnAlta);
            pnlBotones.Dock = DockStyle.Bottom;
            pnlBotones.FlowDirection = FlowDirection.RightToLeft;
            pnlBotones.Name = "pnlBotones";
            pnlBotones.Size = new Size(700, 38);
            pnlBotones.TabIndex = 1;
            // 
            // btnAlta
            // 
            btnAlta.Name = "btnAlta";
            btnAlta.Size = new Size(75, 27);
            btnAlta.Text = "Alta";
            btnAlta.Click += new EventHandler(btnAlta_Click);
            // 
            // btnBaja
            // 
            btnBaja.Name = "btnBaja";
            btnBaja.Size = new Size(75, 27);
            btnBaja.Text = "Baja";
            btnBaja.Click += new EventHandler(btnBaja_Click);
            // 
            // btnAceptar
            // 
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(75, 27);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            // 
            // btnCancelar
            // 
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(75, 27);
            btnCancelar.Text = "Cancelar";
            // 
            // frmListaComisionistas
            // 
            CancelButton = btnCancelar;
            ClientSize = new Size(700, 320);
            Controls.Add(grid);
            Controls.Add(pnlBotones);
            Name = "frmListaComisionistas";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Reparto de comisiones";
            ((ISupportInitialize)(grid)).EndInit();
            pnlBotones.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
