/*
 * Dialog for editing one customised tab: a configuration panel, a grid of the tab's fields and a
 * layout panel for ordering them. The grid is bound to a DataTable loaded from ServicioPerso, and
 * each row carries a change-state column that marks it as new, modified or loaded. Additions and
 * edits stay in memory, and deletions of stored fields are queued in a list of keys. Accept writes
 * the configuration, then creates or updates every row, then marks the queued keys, and closes
 * with DialogResult.OK. Opening the Edición tab rebuilds the layout panel from the unsaved rows.
 */
using Comun.Pestañas.PersoCampos;
using Controles.Grid;
using Controles.IxraLix;
using DevExpress.Utils;
using DevExpress.XtraTab;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using XtraTabWithButtons;

namespace Comun.Clientes.Formularios
{
    using static Modelo.Factorias.Servicios;
    public class FrmConfigPerso : LorreVik
    {
        /// <summary>
        /// Column names used by the grid and the DataTable. CLAVE_CAMBIOS holds each row's change
        /// state: ES_ALTA for a new row, ES_MODIF for an edited one, and 0 for a loaded row that
        /// has not changed.
        /// </summary>
        private const string CLAVE_CAMBIOS = "control";
        private const string CAMPO_CLAVE = "id";
        private const string CAMPO_COLUMNA = "columna";
        private const string CAMPO_TIPO = "tipoCampo";
        private const string CAMPO_VISUALIZAR = "visualizar";
        private const short ES_ALTA = 1;
        private const short ES_MODIF = 2;

        /// <summary>
        /// Id of the stored row whose type-change warning was last accepted, so the warning is not
        /// repeated for that row; it is reset to -1 when the user cancels.
        /// </summary>
        private int savedId;
        private int numEmpresa;
        private string instancia;
        private int idPestana;
        private DataTable datos;
        private List<int> bajas; //Lista con las claves de los campos eliminados

        /// <summary>
        /// Counts rows added in this session; AñadirFila uses it to give each new row a negative
        /// temporary id.
        /// </summary>
        private int contadorNuevos;

        private MNTabControl mnTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private GarraNix grid;
        private DaltaVia_WinForms btnAceptar;
        private Panel pnlPie;
        private DaltaVia_WinForms btnCancelar;
        private Panel pnlBody;
        private Panel panel1;
        private Panel pnlBotonera;
        private FlowLayoutPanel flowLayoutPanel1;
        private DaltaVia_WinForms mnAlta;
        private DaltaVia_WinForms mnBaja;
        private Panel pnlGrid;
        private pnlConfigPersoColumnas pnlConfigColumnas;
        private XtraTabPageDescendant tabEdicion;
        private pnlOrdenarPersoCampos pnlOrdenarCampos;

        /// <summary>
        /// Set by GuardarDatos when there is at least one row or one queued deletion; callers can
        /// read it after the dialog closes.
        /// </summary>
        public bool modificado = false;

        private IContainer components = null;

        public FrmConfigPerso(string instancia, int numEmpresa, int idPestana)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.idPestana = idPestana;
            // InitializeComponent leaves the grid ReadOnly, so CargarRejilla must run after it to
            // make the grid editable and to define its columns before data is bound.
            InitializeComponent();

            // Se muestra inicialmente la pestaña de campos
            XtraTabPage secundariaPedirDatos = mnTabControl1.TabPages[1];
            if (secundariaPedirDatos != null)
                mnTabControl1.SelectedTabPage = secundariaPedirDatos;

            CargarRejilla();
            CargarDatos(false);
        }

        private void CargarRejilla()
        {
            grid.ReadOnly = false;

            // Columns bind to DataTable fields by name; the last one, with an empty header, shows
            // the change state.
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridNumero("ID", CAMPO_CLAVE, 15, false));
            columnas.Add(new ColumnaGridTexto("Columna", CAMPO_COLUMNA, 40));

            columnas.Add(new ColumnaGridComboBox("Tipo de Campo", CAMPO_TIPO, 200,
                false, Modelo.Servicios.ServicioPerso.ServicioPerso.COMBO_TIPOS, 100, true));

            columnas.Add(new ColumnaGridTexto("Etiqueta", "etiqueta", 200, true, false));
            columnas.Add(new ColumnaGridCheckBox("Visualizar", CAMPO_VISUALIZAR, 100, true));
            columnas.Add(new ColumnaGridNumero(string.Empty, CLAVE_CAMBIOS, 15, false));

            grid.añadirColumnas(columnas);
            grid.NombreColumnaPrincipal = CAMPO_CLAVE;
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            grid.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Carga los datos de la rejilla.
        /// </summary>
        private void CargarDatos(bool forzarRecarga = false)
        {
            // Loads only once unless forceRecarga is set. A reload discards the queued deletions
            // and any unsaved rows, because bajas and datos are both replaced.
            if (datos != null && !forzarRecarga)
                return;
            
            bajas = new List<int>();

            pnlConfigColumnas.CargarDatosPestanaPerso(instancia, idPestana);
            datos = ServicioPerso.ObtenerCamposFromPestana(instancia, new[] { idPestana }, false, true, false);
            
            grid.DataSource = datos;
        }

        /// <summary>
        /// Guarda los datos de la rejilla.
        /// </summary>
        private void GuardarDatos()
        {
            #region Configuración

            pnlConfigColumnas.GuardarDatos();

            #endregion

            #region Campos

            persoCampos campo;
            foreach (DataRow fila in datos.Rows)
            {
                modificado = true;
                campo = GetCampoFromFila(fila);
                short cambio = Convert.ToInt16(fila[CLAVE_CAMBIOS]);

                // Loaded rows in state 0 are written back too, so every stored row is updated, not
                // only the edited ones. Each field goes to the ordering panel before it is
                // written.
                if (cambio == ES_MODIF || cambio == 0)
                {
                    pnlOrdenarCampos.ActualizarPosicionCampo(campo);
                    ServicioPerso.ActualizarCampo(instancia, campo);
                }
                else if (cambio == ES_ALTA)
                {
                    pnlOrdenarCampos.ActualizarPosicionCampo(campo);
                    ServicioPerso.CrearCampo(instancia, campo);
                }
            }

            //Borrar si hay alguna baja
            if (bajas.Count > 0)
                modificado = true;
            // Deletions are applied after the creates and updates. Each key here came from a row
            // that was not a new row.
            foreach (int clave in bajas)
                ServicioPerso.MarcarCampo(instancia, clave);

            #endregion

            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Compares the edited cell with the stored field fetched by id and marks the row ES_MODIF
        /// only when the value differs. It returns true on every path, so validation never cancels
        /// the edit; it only records the change. Columns other than type, label and visibility are
        /// ignored.
        /// </summary>
        private bool actualizarCampo(int row, int col, object nuevoValor)
        {
            if (nuevoValor == null || row >= grid.Rows.Count ||
                grid.Rows[row].Cells[col].Value == null || grid.Rows[row].Cells[CAMPO_CLAVE].Value == null)
                return true;

            persoCampos campo = ServicioPerso.buscarCampoPerso(instancia, numEmpresa,
                Convert.ToInt32(grid.Rows[row].Cells[CAMPO_CLAVE].Value));

            if (campo == null)
                return true;

            string columna = grid.Columns[col].Name;
            object value = nuevoValor;
            switch (columna)
            {
                case CAMPO_TIPO:
                    {
                        int i;
                        // An empty or numeric value means the combo has no text yet, so the check
                        // is skipped. Otherwise the text's position in COMBO_TIPOS is compared
                        // with the stored tipoCampo.
                        if (string.IsNullOrEmpty(value.ToString()) ||
                            int.TryParse(value.ToString(), out i))
                            return true;

                        if (campo.tipoCampo == Modelo.Servicios.ServicioPerso.ServicioPerso.COMBO_TIPOS.IndexOf(value.ToString()))
                            return true;

                        break;
                    }
                case "etiqueta":
                    {
                        if (campo.etiqueta != value.ToString())
                            break;              // Paso a actualizar
                        return true;
                    }
                case CAMPO_VISUALIZAR:
                    {
                        if (campo.visualizar == Convert.ToInt16(value))
                            return true;        // No se actualiza
                        break;                  // Paso a actualizar
                    }
                default:
                    return true;
            }
            
            // ControlCambiosEstado works on the selected row, not on the row parameter.
            ControlCambiosEstado(ES_MODIF);
            return true;
        }

        /// <summary>
        /// Returns -1 when no row is selected; otherwise returns the id of the first selected row.
        /// </summary>
        private int GetCampoClave()
        {
            if (grid.SelectedRows.Count == 0)
                return -1;
            return Convert.ToInt32(grid.SelectedRows[0].Cells[CAMPO_CLAVE].Value);
        }

        private void AñadirFila()
        {
            // The counter is incremented first, so the ids are -1, -2 and so on. They cannot clash
            // with stored ids, which grid_CellClick treats as positive.
            contadorNuevos += 1;

            DataRow nuevaFila = datos.NewRow();
            nuevaFila[CAMPO_CLAVE] = -1 * contadorNuevos;
            nuevaFila["numcolumna"] = 0;
            nuevaFila["orden"] = 0;
            nuevaFila[CAMPO_COLUMNA] = "1";
            nuevaFila[CAMPO_TIPO] = Modelo.Servicios.ServicioPerso.ServicioPerso.COMBO_TIPOS[0];
            // The default label numbers the row after those already shown: with three rows, the
            // new one is "Campo 4".
            nuevaFila["etiqueta"] = "Campo " + (grid.Rows.Count + 1);
            nuevaFila[CAMPO_VISUALIZAR] = 1;
            nuevaFila[CLAVE_CAMBIOS] = ES_ALTA;

            datos.Rows.Add(nuevaFila);
            grid.EndEdit();
            // The table is rebound so the grid shows the new row before the last row is selected.
            grid.DataSource = datos;

            grid.SeleccionarUltimaFila(false);
        }

        private void EliminarFila()
        {
            // Marcamos para borrar si ya existe en el servidor
            int filaSeleccionada = grid.GetFilaSeleccionada();

            // Rows that are still ES_ALTA were never stored, so they are only removed from the
            // table; any other row's key is queued for GuardarDatos.
            if (Convert.ToInt16(grid.Rows[filaSeleccionada].Cells[CLAVE_CAMBIOS].Value) != ES_ALTA)
                bajas.Add(GetCampoClave());

            if (grid.IsCurrentCellInEditMode)
            {
                // Terminamos con la edición para que no haya ningún cambio pendiente al borrar la fila
                grid.CancelEdit();
                grid.EndEdit();
            }
            // The grid's selected index is used directly as the DataTable row index.
            datos.Rows.RemoveAt(filaSeleccionada);
            grid.Refresh();
        }

        private persoCampos GetCampoFromFila(DataRow fila)
        {
            persoCampos campo = new persoCampos();

            campo.id = Convert.ToInt32(fila[CAMPO_CLAVE]);
            campo.idPestana = idPestana;
            // The type is stored as the position of the row's text in COMBO_TIPOS, not as the text
            // itself.
            campo.tipoCampo = Modelo.Servicios.ServicioPerso.ServicioPerso.COMBO_TIPOS.IndexOf(fila[CAMPO_TIPO].ToString());
            campo.columna = FactoriaConexionSqlServer.getNullableInt(fila["numcolumna"]) ?? 0;
            campo.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]) ?? 0;
            campo.etiqueta = Convert.ToString(fila["etiqueta"]);
            campo.visualizar = Convert.ToInt16(fila[CAMPO_VISUALIZAR]);
            campo.esCampoFijo = FactoriaConexionSqlServer.getNullableInt(fila["esCampoFijo"]) ?? 0;

            return campo;
        }

        private void ControlCambiosEstado(short estActual)
        {
            int fila = grid.GetFilaSeleccionada();
            if (fila == -1)
                return;

            short estAnterior = Convert.ToInt16(grid.Rows[fila].Cells[CLAVE_CAMBIOS].Value);

            // Si es un alta no hay que hacer nada, ya está configurada correctamente
            if (estAnterior == ES_ALTA || estAnterior == estActual)
                return;

            grid.Rows[fila].Cells[CLAVE_CAMBIOS].Value = Convert.ToInt16(estActual);
        }

        /// <summary>
        /// Método que indica si la fila es de tipo fijo
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool esFilaFija(int index)
        {
            // A row is fixed when esCampoFijo is positive; a null value counts as 0, which means
            // not fixed.
            int fijo = grid.GetFila(index, true).Row.Field<int?>("esCampoFijo") ?? 0;

            return fijo > 0;
        }

        /// <summary>
        /// Método que indica si la fila es de tipo fijo, pero dejamos cambiar la visualización
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private bool esFilaFijaPeroDejamosCambiarVisualizacion(int index)
        {
            // Only the Nap and Accion codes allow visibility to be changed on a fixed row.
            persoCampos.TipoCampoFijo codigo = (persoCampos.TipoCampoFijo)(grid.GetFila(index, true).Row.Field<int?>("esCampoFijo") ?? 0);

            return codigo == persoCampos.TipoCampoFijo.Nap || codigo == persoCampos.TipoCampoFijo.Accion;
        }
        
        /// <summary>
        /// The list includes unsaved rows, which have negative ids, so the layout panel reflects
        /// pending additions.
        /// </summary>
        private List<persoCampos> ObtenerCamposDesdeTabla()
        {
            List<persoCampos> campos = new List<persoCampos>();
            foreach (DataRow fila in datos.Rows)
                campos.Add(GetCampoFromFila(fila));
            return campos;
        }

        #region Eventos Grid

        /// <summary>
        /// Shown before the type of a stored field is edited, because changing the type may lose
        /// values already recorded.
        /// </summary>
        private static string AVISO_MSG = "Al cambiar el tipo de campo se puede perder algún valor. Te aconsejamos crear un campo nuevo en lugar de modificar los ya existentes." + Environment.NewLine + Environment.NewLine + "¿Quieres continuar?";

        #endregion

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            GuardarDatos();
        }

        private void mnAlta_Click(object sender, EventArgs e)
        {
            AñadirFila();
        }

        private void mnBaja_Click(object sender, EventArgs e)
        {
            int fila = grid.GetFilaSeleccionada();
            // No selection (-1) or a fixed row ends the deletion without a prompt.
            if (fila < 0 || esFilaFija(fila))
                return;

            int codigo = GetCampoClave();
            if (!MessageBoxHelper.Confirm("¿Deseas eliminar el campo seleccionado?"))
                return;

            // The second warning appears only when the field already has stored values; refusing
            // it keeps the row.
            if (ServicioPerso.TieneValoresAsociados(instancia, numEmpresa, codigo))
            {
                DialogResult resultado = MessageBox.Show("Al eliminar el campo se perderán todos los datos que estuvieran grabados en el mismo. " +
                    Environment.NewLine + Environment.NewLine + "¿Deseas continuar de todas maneras?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (resultado != DialogResult.Yes)
                    return;
            }

            EliminarFila();
        }

        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Clicks on fixed rows are ignored, except on the visibility column of Nap or Accion
            // rows.
            if (esFilaFija(e.RowIndex) && (!esFilaFijaPeroDejamosCambiarVisualizacion(e.RowIndex) || grid.Columns[e.ColumnIndex].Name != CAMPO_VISUALIZAR))
                return;

            if (grid.Columns[e.ColumnIndex].Name == CAMPO_TIPO)
            {
                int id = grid.GetFila(e.RowIndex, true).Row.Field<int>(CAMPO_CLAVE);
                // The warning is shown only for stored rows (positive id), and only once per row
                // while savedId holds that id. Cancel clears savedId, so the next click warns
                // again, and any edit in progress is ended.
                if (id > 0 && savedId != id)
                {
                    savedId = id;
                    if (MessageBox.Show(AVISO_MSG, "ATENCIÓN", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        savedId = -1;
                        grid.EndEdit();
                    }
                }
            }
        }

        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Fixed rows, the grid's new-row placeholder and read-only columns skip change
            // tracking.
            if (esFilaFija(e.RowIndex))
                return;

            if (grid.Rows[e.RowIndex].IsNewRow)
                return;
            if (grid.Columns[e.ColumnIndex].ReadOnly)
                return;

            e.Cancel = !actualizarCampo(e.RowIndex, e.ColumnIndex, e.FormattedValue);
        }

        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Cancelling here stops any cell of a fixed row from entering edit mode.
            if (esFilaFija(e.RowIndex))
                e.Cancel = true;
        }

        #region Eventos de TabControl

        private void mnTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The layout is rebuilt on each visit to Edición from the current column count, the
            // column labels and the table's rows, so edits made on the other tabs appear there.
            if (mnTabControl1.SelectedTabPage == tabEdicion)
            {
                int numCols = pnlConfigColumnas.NumColumnas;
                string[] etiquetasCols = pnlConfigColumnas.ObtenerEtiquetasColumnas();
                
                var campos = ObtenerCamposDesdeTabla();
                pnlOrdenarCampos.CargarDisenoPerso(numCols, etiquetasCols, campos);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three pages (Configuración, Campos, Edición) and the grid with single
        /// full-row selection. It wires the grid, button and tab events. The Cancel button returns
        /// DialogResult.Cancel and also serves as the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle estiloFilasAlternas = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloCabeceras = new DataGridViewCellStyle();
            DataGridViewCellStyle estiloFilas = new DataGridViewCellStyle();
            mnTabControl1 = new MNTabControl();
            xtraTabPage1 = new XtraTabPage();
            pnlConfigColumnas = new pnlConfigPersoColumnas();
            xtraTabPage2 = new XtraTabPage();
            pnlGrid = new Panel();
            grid = new GarraNix();
            pnlBotonera = new Panel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            mnAlta = new DaltaVia_WinForms();
            mnBaja = new DaltaVia_WinForms();
            tabEdicion = new XtraTabPageDescendant();
            pnlOrdenarCampos = new pnlOrdenarPersoCampos();
            btnAceptar = new DaltaVia_WinForms();
            pnlPie = new Panel();
            btnCancelar = new DaltaVia_WinForms();
            pnlBody = new Panel();
            panel1 = new Panel();
            ((ISupportInitialize)mnTabControl1).BeginInit();
            mnTabControl1.SuspendLayout();
            xtraTabPage1.SuspendLayout();
            xtraTabPage2.SuspendLayout();
            pnlGrid.SuspendLayout();
            ((ISupportInitialize)grid).BeginInit();
            pnlBotonera.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            tabEdicion.SuspendLayout();
            pnlPie.SuspendLayout();
            pnlBody.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // mnTabControl1
            // 
            mnTabControl1.AllowDrop = true;
            mnTabControl1.Appearance.BackColor = Color.Transparent;
            mnTabControl1.Appearance.Options.UseBackColor = true;
            mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            mnTabControl1.Dock = DockStyle.Fill;
            mnTabControl1.Location = new Point(0, 0);
            mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            mnTabControl1.Name = "mnTabControl1";
            mnTabControl1.SelectedTabPage = xtraTabPage1;
            mnTabControl1.ShowToolTips = DefaultBoolean.True;
            mnTabControl1.Size = new Size(694, 567);
            mnTabControl1.TabIndex = 0;
            mnTabControl1.TabPages.AddRange(new XtraTabPage[] { xtraTabPage1, xtraTabPage2, tabEdicion });
            mnTabControl1.SelectedPageChanged += new TabPageChangedEventHandler(mnTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(pnlConfigColumnas);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new Size(694, 537);
            xtraTabPage1.Text = "Configuración";
            // 
            // pnlConfigColumnas
            // 
            pnlConfigColumnas.Location = new Point(0, 0);
            pnlConfigColumnas.Name = "pnlConfigColumnas";
            pnlConfigColumnas.Size = new Size(683, 500);
            pnlConfigColumnas.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add(pnlGrid);
            xtraTabPage2.Controls.Add(pnlBotonera);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new Size(694, 537);
            xtraTabPage2.Text = "Campos";
            // 
            // pnlGrid
            // 
            pnlGrid.Controls.Add(grid);
            pnlGrid.Dock = DockStyle.Fill;
            pnlGrid.Location = new Point(0, 0);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Size = new Size(654, 537);
            pnlGrid.TabIndex = 2;
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToOrderColumns = true;
            grid.AllowUserToResizeRows = false;
            estiloFilasAlternas.BackColor = Color.White;
            estiloFilasAlternas.ForeColor = SystemColors.ControlText;
            estiloFilasAlternas.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloFilasAlternas.SelectionForeColor = Color.Black;
            grid.AlternatingRowsDefaultCellStyle = estiloFilasAlternas;
            grid.AutoAdjustColumnsWidthToGridWidth = false;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.None;
            grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grid.ClaveRegistro = "devenv\\Form\\garraNix1";
            grid.Columnas = null;
            grid.ColumnasPersonalizables = default(GarraNix.ePersonalizacionColumnas);
            grid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Custom;
            estiloCabeceras.Alignment = DataGridViewContentAlignment.MiddleLeft;
            estiloCabeceras.BackColor = SystemColors.Control;
            estiloCabeceras.Font = new Font("Tahoma", 8.25f);
            estiloCabeceras.ForeColor = SystemColors.WindowText;
            estiloCabeceras.SelectionBackColor = SystemColors.Highlight;
            estiloCabeceras.SelectionForeColor = SystemColors.HighlightText;
            estiloCabeceras.WrapMode = DataGridViewTriState.False;
            grid.ColumnHeadersDefaultCellStyle = estiloCabeceras;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.Dock = DockStyle.Fill;
            grid.GridColor = Color.FromArgb(225, 225, 225);
            grid.Location = new Point(0, 0);
            grid.MultiSelect = false;
            grid.Name = "grid";
            grid.NombreColumnaPrincipal = "";
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            estiloFilas.BackColor = Color.White;
            estiloFilas.ForeColor = SystemColors.ControlText;
            estiloFilas.SelectionBackColor = Color.FromArgb(145, 210, 60);
            estiloFilas.SelectionForeColor = Color.Black;
            grid.RowsDefaultCellStyle = estiloFilas;
            grid.RowTemplate.Height = 30;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Size = new Size(654, 537);
            grid.StandardTab = true;
            grid.TabIndex = 1;
            grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(grid_CellBeginEdit);
            grid.CellClick += new DataGridViewCellEventHandler(grid_CellClick);
            grid.CellValidating += new DataGridViewCellValidatingEventHandler(grid_CellValidating);
            // 
            // pnlBotonera
            // 
            pnlBotonera.AutoScroll = true;
            pnlBotonera.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlBotonera.Controls.Add(flowLayoutPanel1);
            pnlBotonera.Dock = DockStyle.Right;
            pnlBotonera.Location = new Point(654, 0);
            pnlBotonera.MinimumSize = new Size(40, 0);
            pnlBotonera.Name = "pnlBotonera";
            pnlBotonera.Size = new Size(40, 537);
            pnlBotonera.TabIndex = 19;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel1.Controls.Add(mnAlta);
            flowLayoutPanel1.Controls.Add(mnBaja);
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Location = new Point(0, 1);
            flowLayoutPanel1.MinimumSize = new Size(40, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Padding = new Padding(5, 0, 5, 0);
            flowLayoutPanel1.Size = new Size(40, 60);
            flowLayoutPanel1.TabIndex = 14;
            // 
            // mnAlta
            // 
            mnAlta.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mnAlta.BackColor = Color.White;
            mnAlta.Cursor = Cursors.Hand;
            mnAlta.FlatAppearance.BorderSize = 0;
            mnAlta.FlatAppearance.MouseDownBackColor = Color.Transparent;
            mnAlta.FlatAppearance.MouseOverBackColor = Color.Transparent;
            mnAlta.FlatStyle = FlatStyle.Flat;
            mnAlta.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            mnAlta.ForeColor = Color.White;
            mnAlta.Image = Properties.Resources.btn_altas;
            mnAlta.Location = new Point(8, 3);
            mnAlta.Name = "mnAlta";
            mnAlta.Size = new Size(24, 24);
            mnAlta.TabIndex = 0;
            mnAlta.ToolTip = "Alta";
            mnAlta.UseVisualStyleBackColor = false;
            mnAlta.Click += new EventHandler(mnAlta_Click);
            // 
            // mnBaja
            // 
            mnBaja.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mnBaja.BackColor = Color.White;
            mnBaja.Cursor = Cursors.Hand;
            mnBaja.FlatAppearance.BorderSize = 0;
            mnBaja.FlatAppearance.MouseDownBackColor = Color.Transparent;
            mnBaja.FlatAppearance.MouseOverBackColor = Color.Transparent;
            mnBaja.FlatStyle = FlatStyle.Flat;
            mnBaja.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            mnBaja.ForeColor = Color.White;
            mnBaja.Image = Properties.Resources.btn_bajas;
            mnBaja.Location = new Point(8, 33);
            mnBaja.Name = "mnBaja";
            mnBaja.Size = new Size(24, 24);
            mnBaja.TabIndex = 1;
            mnBaja.ToolTip = "Baja";
            mnBaja.UseVisualStyleBackColor = false;
            mnBaja.Click += new EventHandler(mnBaja_Click);
            // 
            // tabEdicion
            // 
            tabEdicion.Controls.Add(pnlOrdenarCampos);
            tabEdicion.Name = "tabEdicion";
            tabEdicion.Size = new Size(694, 537);
            tabEdicion.Text = "Edición";
            tabEdicion.Tooltip = "Arrastra para cambiar el orden de las pestañas";
            // 
            // pnlOrdenarCampos
            // 
            pnlOrdenarCampos.Dock = DockStyle.Fill;
            pnlOrdenarCampos.Location = new Point(0, 0);
            pnlOrdenarCampos.Name = "pnlOrdenarCampos";
            pnlOrdenarCampos.Size = new Size(694, 537);
            pnlOrdenarCampos.TabIndex = 0;
            // 
            // btnAceptar
            // 
            btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            btnAceptar.FlatAppearance.BorderSize = 0;
            btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            btnAceptar.FlatStyle = FlatStyle.Flat;
            btnAceptar.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAceptar.ForeColor = Color.White;
            btnAceptar.Location = new Point(281, 3);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(91, 38);
            btnAceptar.TabIndex = 100;
            btnAceptar.Text = "&Aceptar";
            btnAceptar.UseVisualStyleBackColor = false;
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            // 
            // pnlPie
            // 
            pnlPie.Controls.Add(btnCancelar);
            pnlPie.Controls.Add(btnAceptar);
            pnlPie.Dock = DockStyle.Bottom;
            pnlPie.Location = new Point(0, 567);
            pnlPie.Name = "pnlPie";
            pnlPie.Size = new Size(694, 49);
            pnlPie.TabIndex = 102;
            // 
            // btnCancelar
            // 
            btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.FlatAppearance.BorderSize = 0;
            btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            btnCancelar.FlatStyle = FlatStyle.Flat;
            btnCancelar.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancelar.ForeColor = Color.White;
            btnCancelar.Location = new Point(378, 3);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(91, 38);
            btnCancelar.TabIndex = 101;
            btnCancelar.Text = "&Cancelar";
            btnCancelar.UseVisualStyleBackColor = false;
            // 
            // pnlBody
            // 
            pnlBody.Controls.Add(panel1);
            pnlBody.Dock = DockStyle.Fill;
            pnlBody.Location = new Point(0, 0);
            pnlBody.Name = "pnlBody";
            pnlBody.Size = new Size(694, 567);
            pnlBody.TabIndex = 103;
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(mnTabControl1);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(694, 567);
            panel1.TabIndex = 2;
            // 
            // FrmConfigPerso
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancelar;
            cerrarConEscape = true;
            ClientSize = new Size(694, 616);
            Controls.Add(pnlBody);
            Controls.Add(pnlPie);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MaximumSize = new Size(710, 655);
            MinimizeBox = false;
            MinimumSize = new Size(710, 655);
            Name = "FrmConfigPerso";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Modificación de pestaña personalizada";
            ((ISupportInitialize)mnTabControl1).EndInit();
            mnTabControl1.ResumeLayout(false);
            xtraTabPage1.ResumeLayout(false);
            xtraTabPage2.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            ((ISupportInitialize)grid).EndInit();
            pnlBotonera.ResumeLayout(false);
            pnlBotonera.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            tabEdicion.ResumeLayout(false);
            pnlPie.ResumeLayout(false);
            pnlBody.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
