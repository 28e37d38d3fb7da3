/*
 * Shows and edits the actuations authorised on one client voucher. The host must call inicializar,
 * which stores the context and voucher and builds the columns, before cargarDatos fills the grid.
 * Adding, deleting, or editing units in a row each saves through ServicioBonos, reloads the grid
 * where needed, and then calls actualizarSesiones. For session-type vouchers, that call may raise
 * recalcularSesiones with the new session count for the host to show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using static Controles.AuxGrids;

namespace Comun.Bonos.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Actuaciones autorizadas de un bono de cliente (bonosActuAutorizadas, enlazadas a actuaci por codigo).
    /// </summary>
    public class pnlActuacionesAutorizadas : UserControl
    {
        private ContextoUsu contexto { get; set; }
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private bonos bono { get; set; }

        private bool rejillaInicializada = false;
        private int idSeleccionado = 0;
        /// <summary>
        /// This is the id column's name. It is used to build the key column and to read ids back
        /// from selected or edited rows.
        /// </summary>
        private string campoClave { get; set; } = "id";

        /// <summary>
        /// Raised with the session count returned by the service after recalculation.
        /// </summary>
        public event recalcularSesionesHandler recalcularSesiones;
        public delegate void recalcularSesionesHandler(object sender, int sesiones);

        private Panel pnlBotonesGrid;
        private DaltaVia_WinForms btnAltas;
        private DaltaVia_WinForms btnBajas;
        private GarraNix gridActuAutorizadas;

        public pnlActuacionesAutorizadas()
        {
            InitializeComponent();
        }

        public void inicializar(ContextoUsu contexto, bonos bono)
        {
            this.contexto = contexto;
            this.bono = bono;
            // Only session-type vouchers show the units column.
            crearRejilla(this.bono.TipoBono == (int)Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono.Sesiones);
        }

        public void cargarDatos(bool mantenerFilaSeleccionada = false)
        {
            gridActuAutorizadas.DataSource = ServicioBonos.obtenerActuacionesAutorizadas(instancia, numEmpresa, bono.id);
            // Reselection needs a positive id, and only altas sets one. bajas reloads without
            // reselecting.
            if (mantenerFilaSeleccionada && idSeleccionado > 0)
                gridActuAutorizadas.SeleccionarFila(campoClave, idSeleccionado);
        }

        private void crearRejilla(bool crearUnidades)
        {
            // This guard stops the columns from being added twice if inicializar is called again.
            if (rejillaInicializada) return;

            gridActuAutorizadas.ClaveRegistro = "Comun\\bonos\\gridActuAutorizadas";
            // This overrides the ReadOnly=true set in InitializeComponent so that the units cells
            // can be edited.
            gridActuAutorizadas.ReadOnly = false;
            var listaColumnas = new List<Controles.Grid.IColumnaGrid>();
            listaColumnas.Add(new Controles.Grid.ColumnaGridNumero("", campoClave, 100, false));
            listaColumnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Actuación", "tipo", 100));
            listaColumnas.Add(new Controles.Grid.ColumnaGridTexto("Descripción", "descripcion", 200));
            gridActuAutorizadas.añadirColumnas(listaColumnas);
            crearColumnaNumeroEntero(gridActuAutorizadas, "Sesiones", "unidades", "100", true);

            visualizarColumnaUnidades(crearUnidades);
            rejillaInicializada = true;
        }

        private void altas()
        {
            var frm = new frmActuacionesPredefinidas(contexto, default(int?), false, true, true, tipoLista: TipoListaActuaciones.Todas);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                foreach (var actu in frm.obtenerActuacionesSeleccionadas())
                    idSeleccionado = ServicioBonos.guardarActuacionesAutorizadas(instancia, numEmpresa, bono.id, actu.codigo);
                cargarDatos(true);

                actualizarSesiones();
            }
        }

        private void bajas()
        {
            // Nothing happens without a selected row or unless the user answers Yes.
            if (gridActuAutorizadas.SelectedRows.Count == 0) return;
            if (MessageBox.Show("¿Desea borrar la actuación autorizada seleccionada?", "Atención",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            ServicioBonos.eliminarActuacionAutorizada(instancia, numEmpresa, getIdActuacionAutorizada());
            cargarDatos();

            actualizarSesiones();
        }

        private void actualizarSesiones()
        {
            // The recalculation and the event happen only for session-type vouchers, and only when
            // the service reports units on their authorised actuations.
            if (bono.TipoBono == (int)Modelo.Servicios.ServicioBonos.ServicioBonos.TipoBono.Sesiones && ServicioBonos.tieneUnidadesBonosAutorizados(instancia, numEmpresa, bono.id))
                recalcularSesiones?.Invoke(this, ServicioBonos.actualizarSesiones(instancia, numEmpresa, bono.id));
        }

        private int getIdActuacionAutorizada()
        {
            if (gridActuAutorizadas.SelectedRows.Count == 0) return -1;
            return Convert.ToInt32(gridActuAutorizadas.SelectedRows[0].Cells[campoClave].Value);
        }

        private void gridActuAutorizadas_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            object val = gridActuAutorizadas.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            // A typed zero is stored as DBNull, so a zero and an empty cell both mean no units.
            if (val != DBNull.Value && Convert.ToInt32(val) == 0)
                gridActuAutorizadas.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = DBNull.Value;
            // Saving is posted through BeginInvoke so that it runs after the grid has finished the
            // edit and reads the committed cell value.
            BeginInvoke((MethodInvoker)delegate { actualizarUnidades(e.RowIndex, e.ColumnIndex); });
        }

        private void actualizarUnidades(int row, int column)
        {
            // The row may no longer exist when the posted call runs, so an out-of-range index is
            // skipped.
            if (row >= gridActuAutorizadas.Rows.Count) return;
            // DBNull turns into an empty string, which is saved as null units. Other text is
            // parsed; for example, "5" saves 5.
            string unidades = gridActuAutorizadas.Rows[row].Cells[column].Value.ToString();
            int id = Convert.ToInt32(gridActuAutorizadas.Rows[row].Cells[campoClave].Value);
            ServicioBonos.actualizarUnidadesActuacionAutorizada(instancia, numEmpresa, id,
                string.IsNullOrEmpty(unidades) ? (int?)null : Convert.ToInt32(unidades));

            actualizarSesiones();
        }

        public void visualizarColumnaUnidades(bool visualizar)
        {
            DataGridViewColumn col = gridActuAutorizadas.Columns["unidades"];
            // Returns quietly when the grid's columns have not been created yet.
            if (col == null) return;

            if (visualizar) hacerVisible(col);
            else hacerInvisible(col);
        }

        private void InitializeComponent()
        {
            this.pnlBotonesGrid = new Panel();
            this.btnAltas = new DaltaVia_WinForms();
            this.btnBajas = new DaltaVia_WinForms();
            this.gridActuAutorizadas = new GarraNix();
            this.pnlBotonesGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridActuAutorizadas)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBotonesGrid
            // 
            this.pnlBotonesGrid.Controls.Add(this.btnAltas);
            this.pnlBotonesGrid.Controls.Add(this.btnBajas);
            this.pnlBotonesGrid.Dock = DockStyle.Right;
            this.pnlBotonesGrid.Name = "pnlBotonesGrid";
            this.pnlBotonesGrid.Padding = new Padding(3, 0, 0, 3);
            this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 206);
            // 
            // btnAltas
            // 
            this.btnAltas.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAltas.Location = new System.Drawing.Point(6, 0);
            this.btnAltas.Name = "btnAltas";
            this.btnAltas.Size = new System.Drawing.Size(90, 40);
            this.btnAltas.TabIndex = 0;
            this.btnAltas.Text = "&Alta";
            this.btnAltas.Click += new EventHandler((s, e) => altas());
            // 
            // btnBajas
            // 
            this.btnBajas.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBajas.Location = new System.Drawing.Point(6, 46);
            this.btnBajas.Name = "btnBajas";
            this.btnBajas.Size = new System.Drawing.Size(90, 40);
            this.btnBajas.TabIndex = 1;
            this.btnBajas.Text = "&Baja";
            this.btnBajas.Click += new EventHandler((s, e) => bajas());
            // 
            // gridActuAutorizadas
            // 
            this.gridActuAutorizadas.AllowUserToAddRows = false;
            this.gridActuAutorizadas.AllowUserToDeleteRows = false;
            this.gridActuAutorizadas.Dock = DockStyle.Fill;
            this.gridActuAutorizadas.MultiSelect = false;
            this.gridActuAutorizadas.Name = "gridActuAutorizadas";
            this.gridActuAutorizadas.ReadOnly = true;
            this.gridActuAutorizadas.RowHeadersVisible = false;
            this.gridActuAutorizadas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridActuAutorizadas.TabIndex = 2;
            this.gridActuAutorizadas.CellEndEdit += new DataGridViewCellEventHandler(this.gridActuAutorizadas_CellEndEdit);
            // 
            // pnlActuacionesAutorizadas
            // 
            this.Controls.Add(this.gridActuAutorizadas);
            this.Controls.Add(this.pnlBotonesGrid);
            this.Name = "pnlActuacionesAutorizadas";
            this.Size = new System.Drawing.Size(744, 206);
            this.pnlBotonesGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridActuAutorizadas)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
