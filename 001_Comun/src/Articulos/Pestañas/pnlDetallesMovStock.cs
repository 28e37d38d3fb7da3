/*
 * Shows and edits the lots (lotes) attached to one stock movement, and keeps every change in
 * memory until GuardarLotesMovimiento writes it. The public CargarDatos(contexto, ...) must run
 * first: it stores the context and movement keys, builds the grid and loads the lots into datos.
 * While the panel is editable, later reloads reuse that same table. New lots get negative ids and
 * go to lotesAlta, edits of stored lots go to lotesModif, and a deletion only hides the row and
 * records its id in lotesBorrado. MaxUnidades caps the total units: each add or edit dialog is
 * offered the cap minus the units of the lots not deleted.
 */
#region Importaciones

using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Comun.Auxiliar;
using Comun.AppContext;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Comun.Articulos.Pestañas {
    using static Modelo.Factorias.Servicios;
    public class pnlDetallesMovStock : MNElementList {
        /// <summary>
        /// Keys of the movement whose lots are shown (with fecha and linea); set by the public
        /// CargarDatos and passed to ObtenerLotesMovimiento.
        /// </summary>
        private int idArticulo;
        /// <summary>
        /// Counter for temporary ids of new lots; it starts at 0 and is decremented before each
        /// use, so new lots get -1, -2 and so on, apart from the positive ids that
        /// ModificarLoteEnDatos treats as stored.
        /// </summary>
        private int idAltas;
        private DateTime fecha;
        private int linea;
        /// <summary>
        /// Lot rows of the movement; in editable mode they are loaded once, and the table then also
        /// holds the unsaved adds and edits.
        /// </summary>
        private DataTable datos = null;
        /// <summary>
        /// Ids hidden after deletion; the list grows with each deletion and is joined into the row
        /// filter expression.
        /// </summary>
        private List<int> idsOcultos;
        /// <summary>
        /// Pending changes keyed by lot id, created afresh on each editable database load;
        /// lotesBorrado only uses its keys and stores null values.
        /// </summary>
        private Dictionary<int, lotes> lotesAlta;
        private Dictionary<int, lotes> lotesModif;
        private Dictionary<int, lotes> lotesBorrado;
        private bool soloLectura = false;
        /// <summary>
        /// Upper limit on the summed units of the lots, set through MaxUnidades.
        /// </summary>
        [Browsable(false)] private decimal maxUnidades;

        private ContextMenuStrip menuContextual;
        private ToolStripMenuItem mnuAlta;
        private ToolStripMenuItem mnuBaja;
        private ToolStripMenuItem mnuModificar;
        private IContainer components = null;

        public bool SoloLectura {
            get {
                return soloLectura;
            }
            set {
                // Read-only hides the grid buttons; GridMouseClick then shows no menu, and
                // CargarDatos() queries the database on every reload.
                this.MostrarBotonesGrid = !value;
                this.soloLectura = value;
            }
        }
        public decimal MaxUnidades {
            get {
                return this.maxUnidades;
            }
            set {
                this.maxUnidades = value;
                // The new limit is kept even when it is already exceeded, and only a warning is
                // shown; the sum reads datos and lotesBorrado, so the public CargarDatos must have
                // run.
                decimal usadas = CalcularTotalUnidades();
                if (this.maxUnidades < usadas) MessageBoxHelper.ShowWarning("El número de unidades del movimiento es menor que la suma de unidades en los detalles");
            }
        }

        /// <summary>
        /// Sobreescribir este constructor es necesario porque si no, en tiempo de diseño no se carga el Grid (DataGridView)
        /// y da error. De esta forma se "rompe" la constante cadena de heredar constructores y se crea uno de manera
        /// independiente
        /// </summary>
        public pnlDetallesMovStock() {
            InitializeComponent();

            HabilitarEdicion = false;
            MostrarFiltros = EMostrarFiltros.Nunca;
            // id is the key column read by IdSeleccionado, by the deletion row filter and by
            // CalcularTotalUnidades.
            PK_UNO = "id";
            _ignorarValidacionPKs = true;

            // Must follow InitializeComponent, which creates the menu items whose Click events are
            // wired here.
            this.ConfigurarMenuContextual();
        }

        #region Métodos Públicos

        /// <summary>
        /// A missing fecha defaults to today and a missing linea to -1 before the lots are queried;
        /// CrearRejilla runs before the forced load.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int idArticulo, DateTime? fecha, int? linea) {
            bco = contexto;
            this.idArticulo = idArticulo;
            this.fecha = fecha ?? DateTime.Today;
            this.linea = linea ?? -1;

            CrearRejilla();

            // Carga la tabla en el DataGridView
            CargarTabla(true);
        }

        /// <summary>
        /// Devuelve true si ha ido bien, false si se ha producido algún error
        /// </summary>
        public bool GuardarLotesMovimiento(movstock movimiento) {
            // New lots take the article, date and line of the saved movement before creation; then
            // edits are updated and deleted ids removed, in that order. Any exception stops the
            // sequence, shows an error and returns false.
            try {
                foreach (lotes aux in this.lotesAlta.Values) {
                    aux.idarticulo = movimiento.idarticulo;
                    aux.fecha = movimiento.fecha;
                    aux.linea = movimiento.linea;

                    ServicioMovimientosStock.CrearLote(bco, aux);
                }

                foreach (lotes aux in this.lotesModif.Values)
                    ServicioMovimientosStock.ActualizarLote(bco, aux);

                foreach (int idBorrar in this.lotesBorrado.Keys)
                    ServicioMovimientosStock.BorrarLote(bco, idBorrar);

                return true;
            } catch {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar los lotes");
                return false;
            }
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// Builds the lot grid columns; the id and movement-key columns come first, and the titles
        /// of the extra property columns come from the configured labels in EtiquetasIni.
        /// </summary>
        private void CrearRejilla() {
            List<Controles.Grid.IColumnaGrid> lista = new List<Controles.Grid.IColumnaGrid>();
            lista.Add(new Controles.Grid.ColumnaGridTexto("", PK_UNO, 10, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto("", "idarticulo", 10, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto("", "fecha", 10, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 10, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Unidades", "unidades", 80));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Lote", "lote", 80));
            lista.Add(new Controles.Grid.ColumnaGridFecha("F. Caducidad/Garantía", "fechacaducidad", 100));
            lista.Add(new Controles.Grid.ColumnaGridTexto("Serie", "serie", 100));
            lista.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.loteCombo1, "propc1", 100, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.loteCombo2, "propc2", 100, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.loteCombo3, "propc3", 100, false));
            lista.Add(new Controles.Grid.ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.loteFecha1, "propfecha1", false));
            lista.Add(new Controles.Grid.ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.loteFecha2, "propfecha2", false));
            lista.Add(new Controles.Grid.ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.loteFecha3, "propfecha3", false));
            lista.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.loteTexto1, "prop1", 100, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.loteTexto2, "prop2", 100, false));
            lista.Add(new Controles.Grid.ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.loteTexto3, "prop3", 100, false));

            CrearRejilla(lista, "Comun\\Articulos\\detallesMovStock", "lote", true, DataGridViewAutoSizeColumnsMode.None);
        }

        /// <summary>
        /// Carga los lotes del movimiento seleccionado
        /// </summary>
        protected override DataTable CargarDatos() {
            // The database is queried only when read-only or on the first load; otherwise the
            // existing datos is returned, so pending adds, edits and hidden rows survive
            // CargarTabla(true).
            if (this.SoloLectura || this.datos == null) {
                datos = ServicioMovimientosStock.ObtenerLotesMovimiento(bco, idArticulo, fecha, linea);

                if (!SoloLectura) {
                    // El dataset obtenido está compartido, y si se borra un registro también lo hacen los demás,
                    // o se cargan directamente de la BBDD
                    lotesAlta = new Dictionary<int, lotes>();
                    lotesModif = new Dictionary<int, lotes>();
                    lotesBorrado = new Dictionary<int, lotes>();
                }
            }

            return datos;
        }

        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false) {
            // The selected id is read before the reload so the same lot can be reselected
            // afterwards when mantenerSeleccion is set.
            int id = IdSeleccionado();

            try {
                // GridRefreshing is true only during the base reload; finally resets it even if
                // loading throws.
                GridRefreshing = true;

                base.CargarTabla(forzarRecarga);
            } finally {
                GridRefreshing = false;
            }

            if (mantenerSeleccion && id != -1)
                SetFilaSeleccionada(PK_UNO, id);
        }

        private int IdSeleccionado() {
            // -1 is passed as the fallback value when there is no selection.
            return getElementoGrid(PK_UNO, -1);
        }

        private void CargarLoteEnDatos(lotes lote) {
            // Example: with idAltas at 0, the first added lot gets id -1 in both the row and the
            // lote object and is stored in lotesAlta under -1; the next one gets -2.
            idAltas--;

            DataRow dr = datos.NewRow();
            dr["id"] = lote.id = idAltas;
            RellenarFilaDatos(dr, lote);
            datos.Rows.Add(dr);

            lotesAlta.Add(idAltas, lote);
        }

        private void ModificarLoteEnDatos(lotes lote) {
            // Linear search for the row with the lot's id; only the first match is refilled, then
            // the loop stops.
            foreach (DataRow dr in datos.Rows) {
                int curId = Convert.ToInt32(dr[PK_UNO]);

                if (curId != lote.id) continue;

                RellenarFilaDatos(dr, lote);

                // Si es un lote de la BBDD y no de alta
                // Comprobamos sólo si id es mayor que 0, porque en tiempo de ejecución se puede filtrar el DataTable y 
                // entonces no ver un registro a dar de alta y meterlo en lotesModif
                if (lote.id > 0 && !lotesModif.ContainsKey(lote.id))
                    lotesModif.Add(lote.id, lote);

                break;
            }
        }

        /// <summary>
        /// Nullable dates are written as DBNull.Value because DataRow columns store missing values
        /// as DBNull.
        /// </summary>
        private void RellenarFilaDatos(DataRow fila, lotes lote) {
            fila["unidades"] = lote.unidades;
            fila["lote"] = lote.lote;
            fila["fechacaducidad"] = lote.fechacaducidad != null ? (object)lote.fechacaducidad : DBNull.Value;
            fila["serie"] = lote.serie;
            fila["propc1"] = lote.propc1;
            fila["propc2"] = lote.propc2;
            fila["propc3"] = lote.propc3;
            fila["propfecha1"] = lote.propfecha1 != null ? (object)lote.propfecha1 : DBNull.Value;
            fila["propfecha2"] = lote.propfecha2 != null ? (object)lote.propfecha2 : DBNull.Value;
            fila["propfecha3"] = lote.propfecha3 != null ? (object)lote.propfecha3 : DBNull.Value;
            fila["prop1"] = lote.prop1;
            fila["prop2"] = lote.prop2;
            fila["prop3"] = lote.prop3;
        }

        /// <summary>
        /// Sums unidades over every row of datos, including rows hidden by the filter, but skips
        /// ids in lotesBorrado and idIgnorar; a null unidades counts as 0, and int.MinValue means
        /// no id is ignored. Example: rows 5 (3 units), -1 (2 units) and deleted 7 (4 units) give
        /// 5, and ignoring 5 gives 2.
        /// </summary>
        private decimal CalcularTotalUnidades(int? idIgnorar = null) {
            decimal total = 0;
            int id = idIgnorar ?? int.MinValue;

            foreach (DataRow dr in datos.Rows) {
                int curId = Convert.ToInt32(dr[PK_UNO]);

                // Si el registro ha sido borrado, o es el registro que debe ignorar
                if (this.lotesBorrado.ContainsKey(curId) || curId == id) continue;

                total += FactoriaConexionSqlServer.getNullableDecimal(dr["unidades"]) ?? 0;
            }

            return total;
        }

        protected override void Altas() {
            bool repetirConfiguracion;

            do {
                repetirConfiguracion = false;

                // Recomputed on each pass, so lots added earlier shrink the limit: a cap of 10
                // with 6 used offers 4, and after adding 3 the next pass offers 1.
                decimal unidadesRestantes = this.maxUnidades - CalcularTotalUnidades();
                // A null lot opens the dialog for new lots, which may return several in LotesAlta.
                using (frmDetalleMovStock frmAux = new frmDetalleMovStock(bco, null, false) { MaxUnidades = (double)unidadesRestantes }) {
                    if (frmAux.ShowDialog() == DialogResult.OK) {
                        foreach (lotes aux in frmAux.LotesAlta)
                            CargarLoteEnDatos(aux);

                        CargarTabla(true);

                        // The loop repeats while the dialog reports GrabarYSeguir; cancelling ends
                        // it.
                        repetirConfiguracion = frmAux.GrabarYSeguir;
                    }
                }
            } while (repetirConfiguracion);
        }

        protected override void EliminarElemento() {
            // Deletion is deferred: the row is hidden by the filter, for example "id NOT IN
            // (5,-1)" after deleting 5 and -1, and the id is queued in lotesBorrado for
            // GuardarLotesMovimiento.
            int id = IdSeleccionado();

            if (this.idsOcultos == null) this.idsOcultos = new List<int>();
            idsOcultos.Add(id);
            datos.DefaultView.RowFilter = PK_UNO + " NOT IN (" + String.Join(",", idsOcultos) + ")";

            this.lotesBorrado.Add(id, null);

            // Removing the id from the add and edit queues keeps a deleted lot from being created
            // or updated on save.
            this.lotesAlta.Remove(id);
            this.lotesModif.Remove(id);
        }

        protected override void ModificarElemento() {
            int id = IdSeleccionado();
            lotes lote = null;
            // Negative ids are unsaved lots held in lotesAlta; stored lots already edited come
            // from lotesModif so earlier edits are kept; any other lot is read from the database.
            if (id < 0) lote = lotesAlta[id];
            else if (lotesModif.ContainsKey(id)) lote = lotesModif[id];
            else lote = ServicioMovimientosStock.BuscarLote(bco, id);

            // The lot's own units are excluded so it can keep them: a cap of 10 with 8 used, 3 of
            // them by this lot, offers 5.
            decimal unidadesRestantes = this.maxUnidades - CalcularTotalUnidades(lote.id);
            using (frmDetalleMovStock frmAux = new frmDetalleMovStock(bco, lote, false) { MaxUnidades = (double)unidadesRestantes }) {
                if (frmAux.ShowDialog() == DialogResult.OK) {
                    ModificarLoteEnDatos(frmAux.LoteModif);

                    CargarTabla(true);
                }
            }
        }

        #endregion

        #region Menú Contextual
        private void ConfigurarMenuContextual() {
            // The menu items route to the inherited Altas, Bajas and Modificar entry points.
            this.mnuAlta.Click += (s, e) => this.Altas();
            this.mnuBaja.Click += (s, e) => this.Bajas();
            this.mnuModificar.Click += (s, e) => this.Modificar();
        }

        protected override void GridMouseClick(object sender, MouseEventArgs e) {
            // Read-only panels show no menu; Alta stays enabled, while Baja and Modificar depend
            // on a selected row.
            if (!this.SoloLectura && e.Button == MouseButtons.Right) {
                // Solo visible "por defecto" cuando hay algo seleccionado en el DataGridView
                bool seleccionado = GetFilaSeleccionada() != null;
                this.mnuBaja.Enabled = this.mnuModificar.Enabled = seleccionado;
                this.menuContextual.Show(Cursor.Position);
            }
        }
        #endregion

        #region Código generado por el Diseñador

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the context menu and its three captioned items, which get their
        /// handlers later in ConfigurarMenuContextual.
        /// </summary>
        private void InitializeComponent() {
            this.menuContextual = new ContextMenuStrip();
            this.mnuAlta = new ToolStripMenuItem();
            this.mnuBaja = new ToolStripMenuItem();
            this.mnuModificar = new ToolStripMenuItem();
            this.menuContextual.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTopExtra
            // 
            this.pnlTopExtra.Location = new System.Drawing.Point(0, 34);
            this.pnlTopExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // pnlBottomExtra
            // 
            this.pnlBottomExtra.Size = new System.Drawing.Size(665, 0);
            // 
            // menuContextual
            // 
            this.menuContextual.Items.AddRange(new ToolStripItem[] {
            this.mnuAlta,
            this.mnuBaja,
            this.mnuModificar});
            this.menuContextual.Name = "menuContextual";
            this.menuContextual.Size = new System.Drawing.Size(198, 70);
            // 
            // mnuAlta
            // 
            this.mnuAlta.Name = "mnuAlta";
            this.mnuAlta.Size = new System.Drawing.Size(197, 22);
            this.mnuAlta.Text = "Alta Detalle";
            // 
            // mnuBaja
            // 
            this.mnuBaja.Name = "mnuBaja";
            this.mnuBaja.Size = new System.Drawing.Size(197, 22);
            this.mnuBaja.Text = "Baja Detalle";
            // 
            // mnuModificar
            // 
            this.mnuModificar.Name = "mnuModificar";
            this.mnuModificar.Size = new System.Drawing.Size(197, 22);
            this.mnuModificar.Text = "Modificar Detalle";
            // 
            // pnlDetallesMovStock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "pnlDetallesMovStock";
            this.Controls.SetChildIndex(this.pnlTopExtra, 0);
            this.Controls.SetChildIndex(this.pnlBottomExtra, 0);
            this.menuContextual.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
