/*
 * Shows the appointment states of one table type in a grid and lets the user add, soft-delete,
 * recolor, rename, flag and reorder them, writing the changes through ServicioEstadosCita. The
 * constructor builds the columns, loads the data and then places the buttons. Grid edits only set
 * _estadosModificados, and GuardarEstados later writes the whole DataTable and rebuilds a
 * quick-filter combo string from it. CargarDatos saves any pending edits before it reloads, so
 * every action that reloads also commits earlier edits. Reordering writes the changed orden values
 * at once and then reloads.
 */
using Controles.Grid;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public class frmEstadosCita : LorreVik
    {
        /// <summary>
        /// Placeholder text for a newly added state; btnAlta_Click then puts its description cell
        /// straight into edit mode.
        /// </summary>
        private const string DESCRIPCION_COLOR_DEFECTO = "Añadir descripción";

        /// <summary>
        /// Holds every row returned by the service, inactive ones included; the grid shows only
        /// activo = 1 through its filter, and GuardarEstados sends the whole table back.
        /// </summary>
        private DataTable _datos;
        /// <summary>
        /// Passed to every service load and stored in the tabla field of each new state.
        /// </summary>
        private Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados _tipoTabla;
        /// <summary>
        /// These indexes must match the positions of the color and descripcion entries in the
        /// column list built by CargarRejilla (positions 2 and 3).
        /// </summary>
        private int IDCOLUMNA_COLOR = 2;
        private int IDCOLUMNA_DESCRIPCION = 3;

        /// <summary>
        /// Dirty flag set by grid edits and soft deletes; only CargarDatos clears it, after a
        /// reload.
        /// </summary>
        private bool _estadosModificados = false;
        /// <summary>
        /// Number of rows with acturealizada = 1 at the last load, which GuardarEstados compares
        /// against the current count.
        /// </summary>
        private int _estadosConMarcaRealizada;
        /// <summary>
        /// Index of the selected grid row, or -1 when nothing is selected; MultiSelect is off, so
        /// there is at most one.
        /// </summary>
        private int IndexSeleccionado
        {
            get
            {
                if (gridEstados.SelectedRows.Count == 0) return -1;
                return gridEstados.SelectedRows[0].Index;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates gridEstados, and the columns must
        /// exist before CargarDatos binds data.
        /// </summary>
        public frmEstadosCita(Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados tipoTabla)
        {
            InitializeComponent();
            _tipoTabla = tipoTabla;
            CargarRejilla();
            CargarDatos();
            OpcionesVisualizacion();
        }

        /// <summary>
        /// The buttons and panels go to the helper only when the app setting is on; otherwise the
        /// designer layout stays as it is, with pnlSuperior hidden.
        /// </summary>
        void OpcionesVisualizacion()
        {
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] {
                    btnAlta, btnBaja, btnModificar, btnGuardar
                }, pnlFlechas
                    , false
                    , this
                    , new System.Windows.Forms.Panel[] { pnlCrud, pnlSuperior }
                    );
        }

        /// <summary>
        /// The hidden id and activo columns are still needed, because other methods read the "id"
        /// and "activo" cells by name.
        /// </summary>
        void CargarRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>
            {
                new ColumnaGridNumero("id", "id", 0, visible: false),
                new ColumnaGridNumero("activo", "activo", 0, visible: false),
                new ColumnaGridImagen("Color", "color",40, visible: true, resultadoCellFormatting: ColumnaGridImagen.DelegadoColumnaCirculoColor),
                new ColumnaGridTexto("Estado", "descripcion", 180, visible: true,soloLectura:true),
                new ColumnaGridCheckBox("Medir Tiempo", "mideTiempo",80, seleccionable: true),
                new ColumnaGridCheckBox("Realizar Actuación", "acturealizada",80, seleccionable: true)
            };
            gridEstados.añadirColumnas(columnas);
        }

        /// <summary>
        /// Saving first keeps pending grid edits from being lost when _datos is replaced.
        /// </summary>
        void CargarDatos()
        {
            if (_estadosModificados)
                GuardarEstados();

            _datos = ServicioEstadosCita.ObtenerEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, _tipoTabla);
            // A null acturealizada does not equal 1, so it is not counted.
            _estadosConMarcaRealizada = _datos.AsEnumerable().Count(r => r.Field<short?>("acturealizada") == 1);
            // The activo = 1 filter hides soft-deleted rows, so grid indexes follow the filtered
            // view and not _datos.Rows.
            gridEstados.FiltrarYAsignarDataSource(_datos, "activo = 1", false);
            _estadosModificados = false;
        }

        /// <summary>
        /// On OK the state is created in storage at once with the placeholder description;
        /// cancelling the dialog does nothing.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            colorDialog1.FullOpen = false;
            if (colorDialog1.ShowDialog(this) == DialogResult.OK)
            {
                Modelo.Entidades.estadosCita nuevoEstado = new Modelo.Entidades.estadosCita();
                nuevoEstado.descripcion = DESCRIPCION_COLOR_DEFECTO;
                nuevoEstado.color = Modelo.Conversores.Colores.ColorToDelphiIntColor(colorDialog1.Color);
                nuevoEstado.tabla = (short)_tipoTabla;
                nuevoEstado.activo = 1;

                // The next orden is one above the highest in _datos, inactive rows included:
                // orders 0, 1 and 5 give 6, and an empty table gives 0.
                if (_datos.Rows.Count > 0)
                    nuevoEstado.orden = (short)(_datos.AsEnumerable().Max(r => r.Field<short>("orden")) + 1);
                else
                    nuevoEstado.orden = 0;

                ServicioEstadosCita.CrearEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, nuevoEstado);
                CargarDatos();//asigna data source 
                // The new row is taken to be the last row of the filtered view.
                var index = _datos.DefaultView.Count - 1;
                gridEstados.SeleccionarFilaConcreta(index, forzarEnfoque: true);
                gridEstados.CurrentCell = gridEstados[IDCOLUMNA_DESCRIPCION, index];
                // Calling the double-click handler directly unlocks the description cell and
                // starts editing it.
                gridEstados_CellDoubleClick(gridEstados, new DataGridViewCellEventArgs(IDCOLUMNA_DESCRIPCION, index));
            }
        }

        /// <summary>
        /// Baja is a soft delete: setting the bound cell to 0 writes activo into the DataRow, and
        /// after saving and reloading the filter hides the row.
        /// </summary>
        private void btnBaja_Click(object sender, EventArgs e)
        {
            if (gridEstados.SelectedRows.Count > 0)
            {
                DialogResult result = Comun.Auxiliar.MessageBoxHelper.ShowQuestion($"¿Deseas borrar el estado “{gridEstados.SelectedRows[0].Cells["descripcion"].Value}”?");
                if (result == DialogResult.Yes)
                {
                    _estadosModificados = true;
                    gridEstados.SelectedRows[0].Cells["activo"].Value = 0;
                    GuardarEstados();
                    CargarDatos();
                }
            }
        }

        /// <summary>
        /// Opens the color dialog for the selected row first, then puts its description into edit
        /// mode.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (gridEstados.SelectedRows.Count > 0)
            {
                gridEstados_CellDoubleClick(gridEstados, new DataGridViewCellEventArgs(IDCOLUMNA_COLOR, gridEstados.SelectedRows[0].Index));
                gridEstados_CellDoubleClick(gridEstados, new DataGridViewCellEventArgs(IDCOLUMNA_DESCRIPCION, gridEstados.SelectedRows[0].Index));
            }
        }

        /// <summary>
        /// The designer sets this button's DialogResult to OK, so clicking it also closes the form
        /// when it is shown modally.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (_estadosModificados)
                GuardarEstados();
        }

        /// <summary>
        /// Choosing the description column marks the data dirty even if the text is never changed.
        /// </summary>
        private void gridEstados_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridEstados.Columnas[e.ColumnIndex].Campo == "descripcion")
            {
                _estadosModificados = true;
                gridEstados.ReadOnly = false;
                gridEstados.Columns[e.ColumnIndex].ReadOnly = false;
                gridEstados.BeginEdit(true);
            }
            else if (e.RowIndex >= 0 && gridEstados.SelectedRows.Count > 0 && gridEstados.Columnas[e.ColumnIndex].Campo == "color")
            {
                // Colors are stored as Delphi-style integers and converted in both directions
                // through Modelo.Conversores.Colores.
                colorDialog1.Color = Modelo.Conversores.Colores.DelphiIntColorToColor(Convert.ToInt32(gridEstados.SelectedRows[0].Cells["color"].Value));
                colorDialog1.FullOpen = true;
                if (colorDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    _estadosModificados = true;
                    gridEstados.Rows[e.RowIndex].Cells["color"].Value = Modelo.Conversores.Colores.ColorToDelphiIntColor(colorDialog1.Color).ToString();
                    // Refresh redraws the color circle with the new value.
                    gridEstados.Refresh();
                }
            }
        }

        /// <summary>
        /// The ReadOnly check limits relocking to a cell that the double-click handler unlocked.
        /// </summary>
        private void gridEstados_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (gridEstados.Columnas[e.ColumnIndex].Campo == "descripcion")
                if (!gridEstados.Columns[e.ColumnIndex].ReadOnly)
                {
                    gridEstados.ReadOnly = true;
                    gridEstados.Columns[e.ColumnIndex].ReadOnly = true;
                    gridEstados.EndEdit();
                }
        }

        /// <summary>
        /// Only the dirty flag is set here; the grid commits the checkbox value itself.
        /// </summary>
        private void gridEstados_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridEstados.Columnas[e.ColumnIndex].Campo == "mideTiempo")
                _estadosModificados = true;
            if (gridEstados.Columnas[e.ColumnIndex].Campo == "acturealizada")
                _estadosModificados = true;
        }

        /// <summary>
        /// Does nothing while the data is clean. It rebuilds the idEstadoCita quick filter for the
        /// current operator, then writes every row of _datos.
        /// </summary>
        private void GuardarEstados()
        {
            if (_estadosModificados)
            {
                var listaFiltrosRapidos = ServicioGestorConsultas.ObtenerListaFiltrosRapidos(AppContext.AppContext.instancia,
                    AppContext.AppContext.numEmpresa, "ControlHistorial", AppContext.AppContext.operador, false);
                var filtro = listaFiltrosRapidos.FirstOrDefault(x => x.campo == "idEstadoCita");
                if (filtro != null)
                {
                    // Each active row adds "|descripcion{=}id" in _datos.Rows order. For example,
                    // "Pendiente" with id 3 and "Atendida" with id 7 give
                    // "{$}:int|Todas{=}|Pendiente{=}3|Atendida{=}7".
                    string consulta = "{$}:int|Todas{=}";
                    foreach (DataRow dr in _datos.Rows)
                    {
                        if (Convert.ToBoolean(dr["activo"]))
                        {                            
                            consulta += $"|{dr["descripcion"]}{{=}}{dr["id"]}";
                        }                                               
                    }
                    filtro.consultacombo = consulta;
                    ServicioGestorConsultas.actualizarGestorfiltrosrapidos(AppContext.AppContext.instancia, filtro);
                }
                ServicioEstadosCita.ActualizarEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, _datos);

                // This is true when no active row's description equals
                // AppContext.EstadoCitaRealizada. The cached value is then cleared, as it is when
                // the number of acturealizada rows has changed since the last load.
                bool hayMarcaRealizada = _datos.AsEnumerable().Where(r => r.Field<string>("descripcion") == AppContext.AppContext.EstadoCitaRealizada && r.Field<short?>("activo") == 1).Count() == 0;
                if ((_estadosConMarcaRealizada != _datos.AsEnumerable().Count(r => r.Field<short?>("acturealizada") == 1)) ||
                    hayMarcaRealizada)
                    AppContext.AppContext.EstadoCitaRealizada = null;
            }
        }

        private void btnBajarTodo_Click(object sender, EventArgs e)
        {
            BajarTodo();
        }

        private void btnSubirTodo_Click(object sender, EventArgs e)
        {
            SubirTodo();
        }

        private void btnBajar_Click(object sender, EventArgs e)
        {
            Bajar();
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            Subir();
        }
        /// <summary>
        /// On the top row the target index is -1, and with no selection both indexes are negative;
        /// getElemento then returns null and nothing moves.
        /// </summary>
        void Subir()
        {
            Intercambiar(this.IndexSeleccionado, this.IndexSeleccionado - 1);
        }
        /// <summary>
        /// On the last row, index + 1 is out of range, so nothing moves.
        /// </summary>
        void Bajar()
        {
            Intercambiar(this.IndexSeleccionado, this.IndexSeleccionado + 1);
        }

        /// <summary>
        /// The selected row takes an orden one below the first grid row's, for example 0 becomes
        /// -1. Only that row is saved, and it is selected again by id because the reload changes
        /// its position.
        /// </summary>
        void SubirTodo()
        {
            DataRow primerElemento = this.getElemento(0);
            DataRow seleccionado = this.getElemento(this.IndexSeleccionado);
            if (primerElemento == null || seleccionado == null || primerElemento == seleccionado)
                return;
            Modelo.Entidades.estadosCita primeraEmpEntity = Modelo.Entidades.estadosCita.FromDataRow(primerElemento);
            Modelo.Entidades.estadosCita seleccionadaEntity = Modelo.Entidades.estadosCita.FromDataRow(seleccionado);
            seleccionadaEntity.orden = (short)(primeraEmpEntity.orden - 1);
            seleccionado["orden"] = seleccionadaEntity.orden;
            ServicioEstadosCita.ActualizarEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, seleccionadaEntity);
            this.CargarDatos();
            gridEstados.SeleccionarFila("id", seleccionadaEntity.id);
        }
        /// <summary>
        /// The selected row takes an orden one above the last grid row's, for example 7 becomes 8,
        /// and it is selected again by id after the reload.
        /// </summary>
        void BajarTodo()
        {
            DataRow ultimoElemento = this.getElemento(gridEstados.Rows.Count - 1);
            DataRow seleccionado = this.getElemento(this.IndexSeleccionado);
            if (ultimoElemento == null || seleccionado == null || ultimoElemento == seleccionado)
                return;
            Modelo.Entidades.estadosCita ultimoEmpEntity = Modelo.Entidades.estadosCita.FromDataRow(ultimoElemento);
            Modelo.Entidades.estadosCita seleccionadaEntity = Modelo.Entidades.estadosCita.FromDataRow(seleccionado);
            seleccionadaEntity.orden = (short)(ultimoEmpEntity.orden + 1);
            seleccionado["orden"] = seleccionadaEntity.orden;
            ServicioEstadosCita.ActualizarEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, seleccionadaEntity);
            this.CargarDatos();
            gridEstados.SeleccionarFila("id", seleccionadaEntity.id);
        }

        /// <summary>
        /// Maps a grid row to its bound DataRow and returns null for an out-of-range index.
        /// </summary>
        DataRow getElemento(int index)
        {
            if (index < 0 || index >= gridEstados.Rows.Count)
                return null;
            DataRow result = ((DataRowView)gridEstados.Rows[index]?.DataBoundItem)?.Row;
            return result;
        }

        /// <summary>
        /// Swaps the two orden values, for example A at 2 and B at 3 become A at 3 and B at 2, and
        /// saves each entity separately.
        /// </summary>
        void Intercambiar(int indexA, int indexB)
        {
            DataRow rowA = getElemento(indexA);
            DataRow rowB = getElemento(indexB);

            if (rowA == null || rowB == null)
                return;
            Modelo.Entidades.estadosCita entityA = Modelo.Entidades.estadosCita.FromDataRow(rowA);
            Modelo.Entidades.estadosCita entityB = Modelo.Entidades.estadosCita.FromDataRow(rowB);

            short ordenTemporal = entityA.orden;
            entityA.orden = entityB.orden;
            entityB.orden = ordenTemporal;
            // Writing the swap back into _datos matters because CargarDatos may first save the
            // whole table. That save would otherwise restore the old orden values.
            rowA["orden"] = entityA.orden;
            rowB["orden"] = entityB.orden;

            ServicioEstadosCita.ActualizarEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, entityA);
            ServicioEstadosCita.ActualizarEstadosCita(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, entityB);
            //Recarga datos
            this.CargarDatos();
            gridEstados.SeleccionarFila("id", entityA.id);
        }

        /// <summary>
        /// Disposed by Dispose together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout and event wiring. Note that the grid starts read-only with single
        /// full-row selection, which IndexSeleccionado and the description editing rely on.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlCrud = new System.Windows.Forms.Panel();
            this.btnAlta = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBaja = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new Controles.IxraLix.MNPanel();
            this.gridEstados = new Controles.IxraLix.GarraNix();
            this.colorDialog1 = new Controles.MNColorDialog();
            this.pnlSuperior = new Controles.IxraLix.MNPanel();
            this.pnlFlechas = new Controles.IxraLix.MNPanel();
            this.btnSubir = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnSubirTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnBajarTodo = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlCrud.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEstados)).BeginInit();
            this.pnlSuperior.SuspendLayout();
            this.pnlFlechas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCrud
            // 
            this.pnlCrud.Controls.Add(this.btnAlta);
            this.pnlCrud.Controls.Add(this.btnBaja);
            this.pnlCrud.Controls.Add(this.btnModificar);
            this.pnlCrud.Controls.Add(this.btnGuardar);
            this.pnlCrud.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCrud.Location = new System.Drawing.Point(10, 285);
            this.pnlCrud.Name = "pnlCrud";
            this.pnlCrud.Padding = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.pnlCrud.Size = new System.Drawing.Size(380, 48);
            this.pnlCrud.TabIndex = 3;
            // 
            // btnAlta
            // 
            this.btnAlta.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAlta.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAlta.FlatAppearance.BorderSize = 0;
            this.btnAlta.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAlta.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAlta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAlta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlta.ForeColor = System.Drawing.Color.White;
            this.btnAlta.Location = new System.Drawing.Point(1, 8);
            this.btnAlta.Name = "btnAlta";
            this.btnAlta.Size = new System.Drawing.Size(90, 40);
            this.btnAlta.TabIndex = 0;
            this.btnAlta.Text = "&Alta";
            this.btnAlta.UseVisualStyleBackColor = false;
            this.btnAlta.Click += new System.EventHandler(this.btnAlta_Click);
            // 
            // btnBaja
            // 
            this.btnBaja.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnBaja.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnBaja.FlatAppearance.BorderSize = 0;
            this.btnBaja.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBaja.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBaja.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBaja.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBaja.ForeColor = System.Drawing.Color.White;
            this.btnBaja.Location = new System.Drawing.Point(97, 8);
            this.btnBaja.Name = "btnBaja";
            this.btnBaja.Size = new System.Drawing.Size(90, 40);
            this.btnBaja.TabIndex = 0;
            this.btnBaja.Text = "&Baja";
            this.btnBaja.UseVisualStyleBackColor = false;
            this.btnBaja.Click += new System.EventHandler(this.btnBaja_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnModificar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnModificar.FlatAppearance.BorderSize = 0;
            this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnModificar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnModificar.ForeColor = System.Drawing.Color.White;
            this.btnModificar.Location = new System.Drawing.Point(193, 8);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(90, 40);
            this.btnModificar.TabIndex = 0;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = false;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnGuardar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(289, 8);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 0;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = false;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.gridEstados);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.Location = new System.Drawing.Point(10, 44);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(380, 241);
            this.pnlContenido.TabIndex = 4;
            // 
            // gridEstados
            // 
            this.gridEstados.AllowUserToAddRows = false;
            this.gridEstados.AllowUserToDeleteRows = false;
            this.gridEstados.AllowUserToOrderColumns = true;
            this.gridEstados.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridEstados.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridEstados.AutoAdjustColumnsWidthToGridWidth = false;
            this.gridEstados.BackgroundColor = System.Drawing.Color.White;
            this.gridEstados.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridEstados.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridEstados.ClaveRegistro = "devenv\\Form\\garraNix1";
            this.gridEstados.Columnas = null;
            this.gridEstados.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Ninguna;
            this.gridEstados.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridEstados.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridEstados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEstados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridEstados.GridColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridEstados.Location = new System.Drawing.Point(0, 0);
            this.gridEstados.MultiSelect = false;
            this.gridEstados.Name = "gridEstados";
            this.gridEstados.NombreColumnaPrincipal = "";
            this.gridEstados.ReadOnly = true;
            this.gridEstados.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridEstados.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridEstados.RowTemplate.Height = 30;
            this.gridEstados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridEstados.Size = new System.Drawing.Size(380, 241);
            this.gridEstados.StandardTab = true;
            this.gridEstados.TabIndex = 0;
            this.gridEstados.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEstados_CellContentClick);
            this.gridEstados.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEstados_CellDoubleClick);
            this.gridEstados.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridEstados_CellLeave);
            // 
            // pnlSuperior
            // 
            this.pnlSuperior.BackColor = System.Drawing.Color.White;
            this.pnlSuperior.Controls.Add(this.pnlFlechas);
            this.pnlSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSuperior.Location = new System.Drawing.Point(10, 10);
            this.pnlSuperior.Name = "pnlSuperior";
            this.pnlSuperior.OcultarBorde = true;
            this.pnlSuperior.Size = new System.Drawing.Size(380, 34);
            this.pnlSuperior.TabIndex = 192;
            this.pnlSuperior.Visible = false;
            // 
            // pnlFlechas
            // 
            this.pnlFlechas.Controls.Add(this.btnSubir);
            this.pnlFlechas.Controls.Add(this.btnBajar);
            this.pnlFlechas.Controls.Add(this.btnSubirTodo);
            this.pnlFlechas.Controls.Add(this.btnBajarTodo);
            this.pnlFlechas.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFlechas.Location = new System.Drawing.Point(250, 0);
            this.pnlFlechas.Name = "pnlFlechas";
            this.pnlFlechas.OcultarBorde = true;
            this.pnlFlechas.Size = new System.Drawing.Size(130, 34);
            this.pnlFlechas.TabIndex = 13;
            // 
            // btnSubir
            // 
            this.btnSubir.BackColor = System.Drawing.Color.White;
            this.btnSubir.FlatAppearance.BorderSize = 0;
            this.btnSubir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSubir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubir.ForeColor = System.Drawing.Color.White;
            this.btnSubir.Image = global::Comun.Properties.Resources.mover_arriba_complementario;
            this.btnSubir.Location = new System.Drawing.Point(2, 2);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(30, 30);
            this.btnSubir.TabIndex = 16;
            this.btnSubir.UseVisualStyleBackColor = false;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // btnBajar
            // 
            this.btnBajar.BackColor = System.Drawing.Color.White;
            this.btnBajar.FlatAppearance.BorderSize = 0;
            this.btnBajar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajar.ForeColor = System.Drawing.Color.White;
            this.btnBajar.Image = global::Comun.Properties.Resources.mover_abajo_complementario;
            this.btnBajar.Location = new System.Drawing.Point(34, 2);
            this.btnBajar.Name = "btnBajar";
            this.btnBajar.Size = new System.Drawing.Size(30, 30);
            this.btnBajar.TabIndex = 17;
            this.btnBajar.UseVisualStyleBackColor = false;
            this.btnBajar.Click += new System.EventHandler(this.btnBajar_Click);
            // 
            // btnSubirTodo
            // 
            this.btnSubirTodo.BackColor = System.Drawing.Color.White;
            this.btnSubirTodo.FlatAppearance.BorderSize = 0;
            this.btnSubirTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnSubirTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnSubirTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubirTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubirTodo.ForeColor = System.Drawing.Color.White;
            this.btnSubirTodo.Image = global::Comun.Properties.Resources.todo_arriba_complementario;
            this.btnSubirTodo.Location = new System.Drawing.Point(66, 2);
            this.btnSubirTodo.Name = "btnSubirTodo";
            this.btnSubirTodo.Size = new System.Drawing.Size(30, 30);
            this.btnSubirTodo.TabIndex = 18;
            this.btnSubirTodo.UseVisualStyleBackColor = false;
            this.btnSubirTodo.Click += new System.EventHandler(this.btnSubirTodo_Click);
            // 
            // btnBajarTodo
            // 
            this.btnBajarTodo.BackColor = System.Drawing.Color.White;
            this.btnBajarTodo.FlatAppearance.BorderSize = 0;
            this.btnBajarTodo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnBajarTodo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnBajarTodo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBajarTodo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBajarTodo.ForeColor = System.Drawing.Color.White;
            this.btnBajarTodo.Image = global::Comun.Properties.Resources.todo_abajo_complementario;
            this.btnBajarTodo.Location = new System.Drawing.Point(98, 2);
            this.btnBajarTodo.Name = "btnBajarTodo";
            this.btnBajarTodo.Size = new System.Drawing.Size(30, 30);
            this.btnBajarTodo.TabIndex = 19;
            this.btnBajarTodo.UseVisualStyleBackColor = false;
            this.btnBajarTodo.Click += new System.EventHandler(this.btnBajarTodo_Click);
            // 
            // frmEstadosCita
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(400, 343);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.pnlSuperior);
            this.Controls.Add(this.pnlCrud);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEstadosCita";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Editar Estado";
            this.pnlCrud.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEstados)).EndInit();
            this.pnlSuperior.ResumeLayout(false);
            this.pnlFlechas.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlCrud;
        private Controles.IxraLix.DaltaVia_WinForms btnAlta;
        private Controles.IxraLix.DaltaVia_WinForms btnBaja;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private Controles.IxraLix.MNPanel pnlContenido;
        private Controles.IxraLix.GarraNix gridEstados;
        /// <summary>
        /// Shared by the add and recolor actions, so each one sets FullOpen before showing it.
        /// </summary>
        private Controles.MNColorDialog colorDialog1;
        private Controles.IxraLix.MNPanel pnlSuperior;
        private Controles.IxraLix.MNPanel pnlFlechas;
        private Controles.IxraLix.DaltaVia_WinForms btnSubir;
        private Controles.IxraLix.DaltaVia_WinForms btnBajar;
        private Controles.IxraLix.DaltaVia_WinForms btnSubirTodo;
        private Controles.IxraLix.DaltaVia_WinForms btnBajarTodo;
    }
}
