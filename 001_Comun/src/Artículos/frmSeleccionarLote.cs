/*
 * Modal dialog that lists an article's lots, optionally narrowed by a warehouse id, and returns
 * the one the user picks. On Load the grid columns are built once and the table from the stock
 * movements service is bound. Aceptar, or a double-click on a data row, copies the selected row's
 * lote into LoteSeleccionado and closes with OK. Cancelar closes with the Cancel result set in the
 * designer.
 */
using Controles.Grid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Artículos
{
    public partial class frmSeleccionarLote : Form
    {
        string instancia;
        int numEmpresa;
        int? idalmacen;
        int idarticulo;
        DataTable tabla;

        public string LoteSeleccionado { get; set; }

        bool rejillaInicializada = false;

        public frmSeleccionarLote(
            string instancia,
            int numEmpresa,
            int? idalmacen,
            int idarticulo)
        {
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idalmacen = idalmacen;
            this.idarticulo = idarticulo;
        }

        void Inicializar()
        {
            CargarTabla();
        }

        void CrearRejilla()
        {
            // This flag stops the columns and the double-click handler from being added a second
            // time if the table is loaded again.
            if (rejillaInicializada) return;

            List<IColumnaGrid> i = new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Unidades", "unidades", 80),
                new ColumnaGridTexto("Lote", "lote", 100),
                new ColumnaGridFecha("F. Caducidad", "fechacaducidad"),
                new ColumnaGridTexto("", "idarticulo", 50, false)
            };

            grid.añadirColumnas(i);
            grid.NombreColumnaPrincipal = "lote";
            grid.AutoAdjustColumnsWidthToGridWidth = true;

            rejillaInicializada = true;

            grid.CellDoubleClick += (sender, e) =>
            {
                // Row index −1 is the column header, so a double-click on a header is ignored.
                if (e.RowIndex == -1) return;

                Seleccionar();
            };
        }

        void CargarTabla()
        {
            CrearRejilla();

            tabla = Modelo.Factorias.Servicios.ServicioMovimientosStock.obtenerLotes(instancia, numEmpresa, idarticulo, idalmacen);

            grid.DataSource = tabla;
        }

        void Seleccionar()
        {
            if (grid.SelectedRows.Count == 0)
            {
                MessageBox.Show("Debes seleccionar un lote", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Setting None keeps the dialog open so the user can still pick a row.
                this.DialogResult = DialogResult.None;
                return;
            }

            // The grid allows only one selected row, and the value in its lote cell becomes the
            // result.
            this.LoteSeleccionado = grid.SelectedRows[0].Cells["lote"].Value.ToString();
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        private void frmSeleccionarLote_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // LoteSeleccionado stays unset, and the caller gets the Cancel result from the button.
            this.Close();
        }
    }
}
