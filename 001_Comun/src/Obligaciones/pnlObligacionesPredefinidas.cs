/*
 * Shows obligation models for one instancia, empresa and indice in the left grid, and the detail
 * rows of the selected model in the right grid. A selection change in the left grid loads that
 * model's details from ServicioClientes, and caches each table by model code. Each detail table
 * gets an extra "sel" column that the user toggles by double-click, Space or Return.
 * obtenerIdsObligacionesDetallesSelec reads those marks back as ids, and a double-click on a model
 * is passed on through DobleClick.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Obligaciones
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlObligacionesPredefinidas : UserControl
    {

        /// <summary>
        /// Write-only: the value becomes the row filter on the model list's default view. It is
        /// ignored while no data is loaded, which is always the case after the parameterless
        /// constructor.
        /// </summary>
        public string FiltroObligaciones
        {
            set
            {
                if (obligaciones != null)
                {
                    obligaciones.DefaultView.RowFilter = value;
                }
            }

        }

        private string instancia;

        private int numEmpresa;

        private int indice;

        /// <summary>
        /// Keyed by model code, so returning to a model shows the same table with the user's
        /// earlier "sel" marks. Entries are never removed or reloaded.
        /// </summary>
        private Dictionary<int, DataTable> obligacionesDetalles = new Dictionary<int, DataTable>();

        private DataTable obligaciones;
        public event DobleClickObligHandler DobleClick;
        public delegate void DobleClickObligHandler(object sender,EventArgs e);

        public pnlObligacionesPredefinidas()
        {
            InitializeComponent();
            crearRejillaObligaciones();
            crearRejillaObligacionesDetalles();
        }

        /// <summary>
        /// Setting the DataSource of the first grid can raise SelectionChanged, which binds details
        /// into the second grid. For that reason both grids get their columns before the data is
        /// loaded.
        /// </summary>
        public pnlObligacionesPredefinidas(string instancia, int numEmpresa, int indice)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.indice = indice;
            crearRejillaObligaciones();
            gridObligaciones.SelectionChanged += gridObligaciones_SelectionChanged;
            crearRejillaObligacionesDetalles();
            cargarDatosObligaciones();
        }


        private void crearRejillaObligaciones()
        {
            var lista = new List<Controles.Grid.IColumnaGrid>();
            lista.Add(new Controles.Grid.ColumnaGridTexto("Descripción Modelo", "descripcion", 150));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Usuario", "usuario", 100));
            gridObligaciones.añadirColumnas(lista);
            gridObligaciones.NombreColumnaPrincipal = "descripcion";
            gridObligaciones.AutoAdjustColumnsWidthToGridWidth = true;
        }
        private void crearRejillaObligacionesDetalles()
        {
            var lista = new List<Controles.Grid.IColumnaGrid>();
            // The map gives a "sel" value of 0 its own image, and so shows rows that are not
            // selected.
            lista.Add(new Controles.Grid.ColumnaGridImagen(Properties.Resources.check2,"sel", 20, new Dictionary<object, System.Drawing.Image>() { {0, Properties.Resources.no } }, Properties.Resources.check2, true, null));
            lista.Add(new Controles.Grid.ColumnaGridFechaHora("Fecha", "fecha"));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Descripción Modelo", "obligacion", 150));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Usuario", "usuario", 100));
            gridObligacionesDetalles.añadirColumnas(lista);
            gridObligacionesDetalles.NombreColumnaPrincipal = "fecha";
            gridObligacionesDetalles.AutoAdjustColumnsWidthToGridWidth = true;
            gridObligacionesDetalles.Columns["sel"].HeaderText = "Seleccionar";
            gridObligacionesDetalles.Columns["sel"].Frozen = true;

        }

        private void cargarDatosObligaciones()
        {
            obligaciones = ServicioClientes.obtenerObligaciones(instancia, numEmpresa,indice);
            gridObligaciones.DataSource = obligaciones;
        }

        private void cargarDatosObligacionesDetalles()
        {
            // With no model selected, the detail grid is emptied instead of showing the last
            // model's rows.
            if (gridObligaciones.SelectedRows.Count==0)
            {
                gridObligacionesDetalles.DataSource = null;
                return;
            }

            var id = obtenerCodigoObligacionSeleccionada();
            DataTable obligDet = null;

            if (obligacionesDetalles.ContainsKey(id))
            {
                obligDet = obligacionesDetalles[id];
            }
            else
            {
                obligDet = ServicioClientes.obtenerObligacionesDetalles(instancia, numEmpresa, id);
                // The added column starts as DBNull on every row. esColumnaSelMarcada counts that
                // as marked, so all details of a freshly loaded model begin selected.
                obligDet.Columns.Add("sel", typeof(int));
                obligacionesDetalles.Add(id, obligDet);
            }
            gridObligacionesDetalles.DataSource = obligDet;
           
        }

        /// <summary>
        /// Null, DBNull or any nonzero value counts as marked; only 0 is unmarked.
        /// </summary>
        private bool esColumnaSelMarcada(DataRow row)
        {
            return (row["sel"] == null || row["sel"] is DBNull) || Convert.ToInt32(row["sel"]) != 0;
        }

        /// <summary>
        /// Flips "sel" between 1 and 0 on the bound DataRow; ColumnIndex is not used. A RowIndex of
        /// -1, such as a header double-click, changes nothing. Invalidate repaints the grid so the
        /// image shows the new value.
        /// </summary>
        private void seleccionar(DataGridView grid,int RowIndex,int ColumnIndex)
        {
            if (RowIndex >= 0)
            {
                var row = (grid.Rows[RowIndex].DataBoundItem as DataRowView).Row;
                if (!esColumnaSelMarcada(row))
                    row["sel"] = 1;
                else
                    row["sel"] = 0;

                grid.Invalidate();
            }
        }

        public int obtenerCodigoObligacionSeleccionada()
        {
            // Returns -1 when no model is selected; otherwise reads the int "codigo" field of the
            // selected row.
            if (gridObligaciones.SelectedRows.Count == 0) return -1;
            var row = ((gridObligaciones.SelectedRows[0].DataBoundItem as DataRowView).Row);
            return row.Field<int>("codigo");

        }

        public List<int> obtenerIdsObligacionesDetallesSelec()
        {
            
            // DBNull turns into an empty string, not "0", so rows never toggled count as selected,
            // the same as in esColumnaSelMarcada. Each "id" passes through its string form before
            // int.Parse.
            var ids = (gridObligacionesDetalles.DataSource as DataTable).AsEnumerable().Where(x => x["sel"].ToString() != "0").Select(x => x["id"].ToString()).ToList();
            return ids.Select(int.Parse).ToList();


        }


        private void gridObligaciones_SelectionChanged(object sender, EventArgs e)
        {
            cargarDatosObligacionesDetalles();
        }

        private void gridObligacionesDetalles_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            seleccionar(gridObligacionesDetalles,e.RowIndex,e.ColumnIndex);
        }

        private void gridObligaciones_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Passes on the left grid as sender, along with its cell arguments.
            DobleClick.Invoke(sender, e);
        }

        private void gridObligacionesDetalles_KeyDown(object sender, KeyEventArgs e)
        {
            var grid = (DataGridView)sender;
            // The keyboard path has no cell, so it toggles the first selected row and gives -1 as
            // the column.
            if ((e.KeyCode==Keys.Space || e.KeyCode==Keys.Return) && grid.SelectedRows.Count > 0)
                seleccionar(grid, gridObligacionesDetalles.SelectedRows[0].Index,-1);
        }
    }
}
