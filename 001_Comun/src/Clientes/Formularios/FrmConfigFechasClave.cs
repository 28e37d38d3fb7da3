/*
 * Lets the user edit the fields of one custom tab, shown in three grids for dates, ages and
 * counters. All three grids read one DataTable, datos, each through a view filtered on its
 * "columna" value. Date rows are added and edited inline, and each row records its change state in
 * the "control" column; GuardarDatos writes those rows back, then marks the ids kept in bajas.
 * Ages and counters are created and edited in separate dialogs, after which the grid is reloaded
 * from the service. Leaving a tab or moving a row saves pending changes first, and gridActual
 * decides which grid each shared handler works on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Controles.Grid;

using Comun.Pestañas.FechasClave;

using Controles.IxraLix;

using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioPerso;
using DevExpress.XtraTab;
using Modelo.Entidades.Generic.UsuX;

namespace Comun.Clientes.Formularios
{
	using static Modelo.Factorias.Servicios;
	public partial class FrmConfigFechasClave : LorreVik
	{
		/// <summary>
		/// These read through contexto on every access, so contexto must be assigned before any of
		/// them is used; the constructor sets it first for that reason. The cast throws
		/// InvalidCastException if contexto is not a ContextoCom.
		/// </summary>
		private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador _operador { get { return contexto.operador; } }
        private config _configuracion { get { return contexto.configuracion; } }

		/// <summary>
		/// Name of the column that holds each row's change state: ES_ALTA for rows added in this
		/// form, ES_MODIF for existing rows that were edited. GuardarDatos writes rows with one of
		/// these two values and skips every other value.
		/// </summary>
		private const string CLAVE_CAMBIOS = "control";
		private const string CAMPO_CLAVE = "id";
		private const string CAMPO_COLUMNA = "columna";
        private const string CAMPO_COD_ACTU = "codActu";
        /// <summary>
        /// Values of the "columna" field that select which grid a row belongs to. GetCampoFromFila
        /// stores them minus one, so dates are saved as 0, ages as 1 and counters as 2.
        /// </summary>
        private const int COLUMNA_FECHAS = 1;
		private const int COLUMNA_EDADES = 2;
		private const int COLUMNA_CONTADORES = 3;
        private const string CAMPO_DESC_ACTU = "descActu";
        /// <summary>
        /// The info column holds values joined by SEPARATOR_INFO. ModificarEdad needs exactly four
        /// parts, while ModificarContador only needs the separator to be present.
        /// </summary>
        private const string CAMPO_INFO="info";
        private const char SEPARATOR_INFO = '|';
        private const short ES_ALTA = 1;
		private const short ES_MODIF = 2;

		private ContextoUsu contexto;
        private persoPestanas pestana;
        private long codigo;
        /// <summary>
        /// One table for all three grids. It is replaced whenever CargarDatos reloads, so unsaved
        /// added or edited rows are lost on a forced reload.
        /// </summary>
        private DataTable datos;
        /// <summary>
        /// Ids of existing fields removed in this session. They are marked in GuardarDatos, and the
        /// list is recreated on every reload, so deletions that were not saved first are dropped.
        /// </summary>
        private List<int> bajas;
        private Modelo.Servicios.ServicioPerso.ServicioPerso servicioPerso;
		/// <summary>
		/// Resolves the grid on the selected page by its position in a fixed array, so dragging
		/// tabs does not change the mapping. It returns null when the selected page is none of the
		/// three.
		/// </summary>
		private GarraNix gridActual { get
                        {
                            // Positions follow this array of pages: dates, ages, counters,
                            // wherever the user has dragged the tabs.
                            switch (Array.IndexOf(new XtraTabPage[] { tabFechas, tabEdades, tabContadores }, mnTabControl1.SelectedTabPage))
                            {
								case 0:
									return gridFechas;
								case 1:
									return gridEdades;
                                case 2:
                                    return gridContadores;
                                default:
                                    new Exception();
                                    return null;
                            }
                        } }
        private ModulosControl modulo;
        /// <summary>
        /// Set to true by any add, edit or removal, or when a dialog reports a field id. Nothing
        /// here sets it back to false, so once it is set every later tab change and row move saves
        /// again.
        /// </summary>
        public bool modificado = false;

		/// <summary>
		/// The order matters: contexto must be set before BuscarPestana uses instancia, and the
		/// grid columns must be defined before CargarDatos binds data, because automatic column
		/// generation is turned off.
		/// </summary>
		public FrmConfigFechasClave(ContextoUsu contexto, int idPestana, long codigo, ModulosControl modulo)
		{
			this.contexto = contexto;
            this.codigo = codigo;
			this.modulo = modulo;
            
			servicioPerso = new Modelo.Servicios.ServicioPerso.ServicioPerso();

			InitializeComponent();

            // pestana must be loaded before CargarDatos, which reads pestana.id.
            BuscarPestana(idPestana);

			// Establezco inicialmente la página de las fechas.
			var tabPage = mnTabControl1.TabPages[0];
			if (tabPage != null)
				mnTabControl1.SelectedTabPage = tabPage;

			CargarRejillaFechas();
			CargarRejillaEdades();
            CargarRejillaContadores();

			CargarDatos();
		}

        /// <summary>
        /// Wraps a fresh DataView over datos in a BindingSource and filters it by column number;
        /// for example, columna 2 gives the filter "columna = '2'". When datos is null it returns
        /// null, which leaves the grid unbound.
        /// </summary>
        private BindingSource ObtenerDataSource(int columna)
        {
            if (datos != null)
            {
                DataView dt = new DataView(datos);
                BindingSource bs = new BindingSource();
                bs.DataSource = dt;
                bs.Filter = "columna = '" + columna + "'";
                return bs;
            }
            else
                return null;
        }

		/// <summary>
		/// The date grid is editable from the start. Its description column is read-only, so an
		/// actuation can only be picked through the dialog opened by a cell click or the actuation
		/// button. The columns named id, control, codActu and orden let the code read those values
		/// from grid cells by name.
		/// </summary>
		private void CargarRejillaFechas()
		{
            gridFechas.ReadOnly = false;

			var columnas = new List<IColumnaGrid>();
			columnas.Add(new ColumnaGridTexto("Etiqueta", "etiqueta", 150, true, false));
            columnas.Add(new ColumnaGridTexto("Crear Actuación", CAMPO_DESC_ACTU, 200, true, true));
            columnas.Add(new ColumnaGridCheckBox("Visualizar", "visualizar", 80, true));
            columnas.Add(new ColumnaGridNumero("", CAMPO_CLAVE, 20, false));
			columnas.Add(new ColumnaGridNumero("", CLAVE_CAMBIOS, 20, false));
            columnas.Add(new ColumnaGridNumero("", CAMPO_COD_ACTU, 20, false));
            columnas.Add(new ColumnaGridNumero("", "orden", 20, false));

			gridFechas.añadirColumnas(columnas);
            
            // This must run after añadirColumnas, because the column does not exist before that
            // call.
            gridFechas.Columns[CAMPO_DESC_ACTU].ReadOnly = true;
			gridFechas.NombreColumnaPrincipal = CAMPO_CLAVE;
			gridFechas.AutoAdjustColumnsWidthToGridWidth = true;
			gridFechas.AutoGenerateColumns = false;
		}

		/// <summary>
		/// Unlike the date grid, this grid carries the info column in place of the actuation
		/// columns. It stays read-only until a tab change makes it editable.
		/// </summary>
		private void CargarRejillaEdades()
		{
			var columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Etiqueta", "etiqueta", 150, true, false));
			columnas.Add(new ColumnaGridCheckBox("Visualizar", "visualizar", 80, true));
			columnas.Add(new ColumnaGridNumero("", CAMPO_CLAVE, 20, false));
			columnas.Add(new ColumnaGridNumero("", CLAVE_CAMBIOS, 20, false));
            columnas.Add(new ColumnaGridTexto("", CAMPO_INFO, 20, false, false));
            columnas.Add(new ColumnaGridNumero("", "orden", 20, false));

			gridEdades.añadirColumnas(columnas);
			gridEdades.NombreColumnaPrincipal = CAMPO_CLAVE;
			gridEdades.AutoAdjustColumnsWidthToGridWidth = true;
			gridEdades.AutoGenerateColumns = false;
		}

        /// <summary>
        /// Same layout as the ages grid. Counter fields are also edited through a dialog rather
        /// than inline.
        /// </summary>
        private void CargarRejillaContadores()
        {
            var columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("Etiqueta", "etiqueta", 150, true, false));
            columnas.Add(new ColumnaGridCheckBox("Visualizar", "visualizar", 80, true));
            columnas.Add(new ColumnaGridNumero("", CAMPO_CLAVE, 20, false));
            columnas.Add(new ColumnaGridNumero("", CLAVE_CAMBIOS, 20, false));
            columnas.Add(new ColumnaGridTexto("", CAMPO_INFO, 20, false, false));
            columnas.Add(new ColumnaGridNumero("", "orden", 20, false));

            gridContadores.añadirColumnas(columnas);
            gridContadores.NombreColumnaPrincipal = CAMPO_CLAVE;
            gridContadores.AutoAdjustColumnsWidthToGridWidth = true;
            gridContadores.AutoGenerateColumns = false;
        }

		/// <summary>
		/// Does nothing when data is already loaded, unless forzarRecarga is set. A forced reload
		/// replaces datos and clears bajas. The table is only fetched from the service when the tab
		/// has a positive id.
		/// </summary>
		private void CargarDatos(bool forzarRecarga = false)
		{
            if (datos != null && !forzarRecarga)
                return;

            bajas = new List<int>();
            if (pestana.id > 0)
				datos = Modelo.Factorias.Servicios.ServicioPerso.ObtenerCamposFromPestana(instancia, new int[] { pestana.id }, false, true, false);

            // These two columns are kept in memory only: codActu is filled by SeleccionarActuacion
            // and read in GuardarDatos, and descActu is filled by CargarDescripcionActuaciones.
            datos.Columns.Add(CAMPO_COD_ACTU);
            datos.Columns.Add(CAMPO_DESC_ACTU);

			// The three sources are built over the same table, so an edit made through any grid
			// changes the shared rows.
			gridFechas.DataSource = ObtenerDataSource(COLUMNA_FECHAS);
			gridEdades.DataSource = ObtenerDataSource(COLUMNA_EDADES);
            gridContadores.DataSource = ObtenerDataSource(COLUMNA_CONTADORES);

            // Curioso pero necesario para enlazar la descripcion de la actuación.
            if (gridFechas.RowCount > 0)
				CargarDescripcionActuaciones();
		}

        /// <summary>
        /// Fetches a dictionary of descriptions for the company and looks up each date row by its
        /// id value. For example, a row with id 7 shows the entry stored under key 7. The values
        /// are written into grid cells, which pushes them into datos.
        /// </summary>
        private void CargarDescripcionActuaciones()
        {
            Dictionary<int, string> descripciones = Modelo.Factorias.Servicios.ServicioPerso.ObtenerDescripcionesActu(instancia, numEmpresa);
            if (descripciones != null && descripciones.Count > 0)
            {
                foreach (DataGridViewRow fila in gridFechas.Rows)
                {
                    int codigo = Convert.ToInt32(fila.Cells[CAMPO_CLAVE].Value);
                    if (descripciones.ContainsKey(codigo))
                        fila.Cells[CAMPO_DESC_ACTU].Value = descripciones[codigo];
                }
                gridFechas.Refresh();
            }
        }

		private void btnAceptar_Click(object sender, EventArgs e)
		{
			GuardarDatos(true);
		}

		/// <summary>
		/// Saves the tab itself first, then every row by its change state, then the removals. The
		/// change states and bajas are not cleared here, so callers reload afterwards
		/// (RefrescarGrid), and that reload also picks up the ids that new rows received.
		/// </summary>
		private void GuardarDatos(bool cerrarFormulario)
		{
			Modelo.Factorias.Servicios.ServicioPerso.ActualizarPestana(instancia, pestana);

			persoCampos campo;
			foreach (DataRow fila in datos.Rows)
			{
				if (Convert.ToInt16(fila[CLAVE_CAMBIOS]) == ES_MODIF)
				{
					modificado = true;
					campo = GetCampoFromFila(fila);
					Modelo.Factorias.Servicios.ServicioPerso.ActualizarCampo(instancia, campo);
                    
                    // codActu is DBNull unless an actuation was picked in this session, because
                    // the column is added empty on every load.
                    if (!(fila[CAMPO_COD_ACTU] is DBNull))
                    {
                        // A positive code either updates the existing link between field and
                        // actuation or creates one when none is found.
                        int codAc = Convert.ToInt32(fila[CAMPO_COD_ACTU]);
                        if (codAc > 0)
                        {
                            PersoCampoActuaci pca = Modelo.Factorias.Servicios.ServicioPerso.buscarPersocampoactuaciFromPersoCampo(instancia, numEmpresa, campo.id);

                            if (pca != null)
                            {
                                pca.idActuaci = codAc;
                                Modelo.Factorias.Servicios.ServicioPerso.actualizarPersocampoactuaci(instancia, pca);
                            }
                            else
                                Modelo.Factorias.Servicios.ServicioPerso.crearPersocampoactuaci(instancia, new PersoCampoActuaci(numEmpresa, campo.id, codAc));
                        }
                    }

                }
				else if (Convert.ToInt16(fila[CLAVE_CAMBIOS]) == ES_ALTA)
				{
					modificado = true;
					// esAlta leaves the id unset, and the id that CrearCampo returns is what links
					// the new field to its actuation.
					campo = GetCampoFromFila(fila, true);
					int idCampoNuevo = Modelo.Factorias.Servicios.ServicioPerso.CrearCampo(instancia, campo);
                    
                    if (!(fila[CAMPO_COD_ACTU] is DBNull)) {
                        int codAc = Convert.ToInt32(fila[CAMPO_COD_ACTU]);
                        if(codAc > 0)
                        {
                            PersoCampoActuaci pca = new PersoCampoActuaci();
                            pca.icodprocu = numEmpresa;
                            pca.idPersoCampo = idCampoNuevo;
                            pca.idActuaci = codAc;
                            Modelo.Factorias.Servicios.ServicioPerso.crearPersocampoactuaci(instancia, pca);
                        }
                    }
				}
			}

			if (bajas.Count > 0)
				modificado = true;

			// Removals are applied after inserts and updates, through MarcarCampo with a null
			// argument for each id.
			foreach (var baja in bajas)
				Modelo.Factorias.Servicios.ServicioPerso.MarcarCampo(instancia, baja, null);

			// Setting DialogResult closes a modal form with OK. A false argument keeps the form
			// open, as happens when saving before a tab change or a row move.
			if (cerrarFormulario)
				DialogResult = DialogResult.OK;
		}

        private void BuscarPestana(int id)
		{
            pestana = Modelo.Factorias.Servicios.ServicioPerso.ObtenerPestana(instancia, id);
		}

		private void ValidarCelda(ref DataGridViewCellValidatingEventArgs e)
		{
			// Equivalent to requiring RowIndex to be below RowCount.
			if (gridActual.RowCount > 0 && !(gridActual.RowCount < e.RowIndex + 1))
			{
				if (gridActual.Rows[e.RowIndex].IsNewRow) return;
				// Read-only columns return here, so the date description column never reaches
				// actualizarCampo through validation.
				if (gridActual.Columns[e.ColumnIndex].ReadOnly) return;

				// actualizarCampo returns true on every path, so validation never stops the user
				// from leaving a cell.
				e.Cancel = !actualizarCampo(e.RowIndex, e.ColumnIndex, e.FormattedValue);
			}
		}

        /// <summary>
        /// Compares the new value of an etiqueta or visualizar cell with the field stored in the
        /// service, and flags a change only when they differ. For example, a stored label "Campo 1"
        /// edited to "Inicio" marks the grid's selected row as ES_MODIF. Rows without an id, and
        /// fields the service does not find, are left unflagged.
        /// </summary>
        private bool actualizarCampo(int row, int col, object nuevoValor)
        {
            if (nuevoValor == null || row >= gridActual.Rows.Count || gridActual.Rows[row].Cells[col].Value == null || gridActual.Rows[row].Cells[CAMPO_CLAVE].Value == null || gridActual.Rows[row].Cells[CAMPO_CLAVE].Value == DBNull.Value)
                return true;

			persoCampos campo = Modelo.Factorias.Servicios.ServicioPerso.buscarCampoPerso(instancia, numEmpresa, Convert.ToInt32(gridActual.Rows[row].Cells[CAMPO_CLAVE].Value));
			if (campo == null)
				return true;

			string columna = gridActual.Columns[col].Name;
			object valor = nuevoValor;

            // Corresondencia de columna con el dataridview
            switch (columna)
			{
                case CAMPO_DESC_ACTU:
                    gridFechas.Rows[row].Cells[CAMPO_DESC_ACTU].Value = valor;
                    break;
                case "etiqueta":
					if (campo.etiqueta == valor.ToString())
						return true;
					break;
				case "visualizar":
                    // The check box value converts to 1 for true and 0 for false before it is
                    // compared with the stored short.
                    if (campo.visualizar == Convert.ToInt16(valor))
						return true;
					break;
				default:
					return true;
			}

			ControlCambiosEstado(ES_MODIF);
			return true;
		}

		/// <summary>
		/// Returns -1 when no row is selected.
		/// </summary>
		private int GetCampoClave()
		{
			if (gridActual.SelectedRows.Count == 0)
				return -1;

			return Convert.ToInt32(gridActual.SelectedRows[0].Cells[CAMPO_CLAVE].Value);
		}

		/// <summary>
		/// Returns the last row's orden plus one, so rows ordered 1 to 3 give 4, and an empty grid
		/// gives 1. If the last row has no orden, every row is renumbered first, and that
		/// renumbering is written to the service straight away.
		/// </summary>
		private int GetUltimoOrden()
		{
			if (gridActual.Rows.Count > 0)
			{
				if (gridActual.Rows[gridActual.Rows.Count - 1].Cells["orden"].Value is DBNull)
					EstablecerOrden();
				return Convert.ToInt16(gridActual.Rows[gridActual.Rows.Count - 1].Cells["orden"].Value) + 1;
			}
			else
				return 1;
		}

        /// <summary>
        /// Does nothing unless the selected row's info contains the separator. Missing order
        /// numbers are filled first so the dialog receives a number. After OK the grid is reloaded
        /// from the service instead of the row being edited in memory.
        /// </summary>
        private void ModificarContador()
        {
            if (gridContadores.SelectedRows.Count > 0)
            {
                var info = Convert.ToString(gridContadores.SelectedRows[0].Cells[CAMPO_INFO].Value);

                if (info.Contains(SEPARATOR_INFO))
                {
					if (gridContadores.SelectedRows[0].Cells["orden"].Value is DBNull)
						EstablecerOrden();

                    FrmEditarContador formulario = new FrmEditarContador(pestana, codigo,
                            Convert.ToInt32(gridContadores.SelectedRows[0].Cells[CAMPO_CLAVE].Value),
                            Convert.ToString(gridContadores.SelectedRows[0].Cells["etiqueta"].Value),
                            info,
                            Convert.ToInt16(gridContadores.SelectedRows[0].Cells["orden"].Value));

                    if (formulario.ShowDialog() == DialogResult.OK)
                    {
                        if (formulario.idCampo > 0)
                            modificado = true;
                        RefrescarGrid();
                    }
                }
            }
        }

		private void ModificarEdad()
		{
			if (gridEdades.SelectedRows.Count > 0)
			{
                var info = Convert.ToString(gridEdades.SelectedRows[0].Cells[CAMPO_INFO].Value);

                if (info.Contains(SEPARATOR_INFO))
                {
                    string[] valores = info.Split(SEPARATOR_INFO);
                    // Only exactly four parts open the editor. The fourth part is not passed on.
                    if (valores.Length == 4) { 
						if (gridEdades.SelectedRows[0].Cells["orden"].Value is DBNull)
							EstablecerOrden();

						FrmEditarEdad formulario = new FrmEditarEdad(pestana, codigo,
                            Convert.ToInt32(gridEdades.SelectedRows[0].Cells[CAMPO_CLAVE].Value),
                            valores[0], // descripcion
                            valores[1], // anyos
                            valores[2], // dias
                            Convert.ToString(gridEdades.SelectedRows[0].Cells["etiqueta"].Value),
                            Convert.ToInt16(gridEdades.SelectedRows[0].Cells["orden"].Value), modulo);

                        if (formulario.ShowDialog() == DialogResult.OK)
                        {
                            if (formulario.idCampo > 0)
                                modificado = true;
                            RefrescarGrid();
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Renumbers the rows of the current grid 1..n in their displayed order and saves each
		/// number at once, independent of Aceptar or Cancelar. For example, rows with ids 10, 4 and
		/// 7 get orden 1, 2 and 3.
		/// </summary>
		private void EstablecerOrden()
		{
			int orden = 1;
			for (int i = 0; i < gridActual.Rows.Count; i++)
			{
				gridActual.Rows[i].Cells["orden"].Value = orden;
				servicioPerso.ActualizarOrden(instancia, Convert.ToInt32(gridActual.Rows[i].Cells[CAMPO_CLAVE].Value), orden);

				orden++;
			}
		}

		/// <summary>
		/// Only the date button uses this. The new row gets the placeholder id -1, state ES_ALTA
		/// and a label numbered after the current row count, so two existing rows give "Campo 3".
		/// The current grid is then rebound and its last row selected.
		/// </summary>
		private void AñadirFila(int columnaPersoCampo)
		{
			DataRow row = datos.NewRow();
			row[CAMPO_CLAVE] = -1;
            row["idPestaña"] = pestana.id;
			row["tipoCampo"] = Modelo.Servicios.ServicioPerso.ServicioPerso.TipoPersoCampo.Texto;
			row["etiqueta"] = "Campo " + (gridActual.Rows.Count + 1);
			row[CAMPO_COLUMNA] = columnaPersoCampo;
			row["visualizar"] = 1;
			row["orden"] = GetUltimoOrden();
			row[CLAVE_CAMBIOS] = ES_ALTA;

			datos.Rows.Add(row);
			modificado = true;

			gridActual.EndEdit();
			gridActual.DataSource = ObtenerDataSource(columnaPersoCampo);
			gridActual.SeleccionarUltimaFila(false);
		}

        private void EliminarFila(int id)
        {
            // The index is read before anything else changes, and the removal only goes into bajas
            // when the row already exists in the service.
            int filaSeleccionada = gridActual.GetFilaSeleccionada();
            DataRow[] filas = datos.Select("id = " + id);

            if (Convert.ToInt16(gridActual.Rows[filaSeleccionada].Cells[CLAVE_CAMBIOS].Value) != ES_ALTA)
                bajas.Add(id);

            // Any pending cell edit is abandoned before the row is removed from the table.
            if (gridActual.IsCurrentCellInEditMode)
            {
                gridActual.CancelEdit();
                gridActual.EndEdit();
            }

            // The table row is removed only when exactly one row matches the id.
            if (filas.Length == 1)
            {
                datos.Rows.Remove(filas[0]);
                gridActual.Refresh();
            }

            modificado = true;
        }

        /// <summary>
        /// Builds the entity from a table row. The column number is reduced by one, and tipoCampo
        /// becomes 2 only for dates (column 0). For example, an age row with columna 2 gives
        /// columna 1 and tipoCampo 0. info and orden are copied only when they are not null.
        /// </summary>
        private persoCampos GetCampoFromFila(DataRow fila, bool esAlta = false)
        {
            persoCampos campo = new persoCampos();
            if (!esAlta)
                campo.id = Convert.ToInt32(fila[CAMPO_CLAVE]);
            campo.idPestana = pestana.id;
            campo.columna = Convert.ToInt16(fila[CAMPO_COLUMNA]) - 1;
            campo.tipoCampo = campo.columna == 0 ? 2 : 0;
            campo.etiqueta = fila["etiqueta"].ToString();
            campo.visualizar = Convert.ToInt16(fila["visualizar"]);
            if (!(fila[CAMPO_INFO] is DBNull))
                campo.info = fila[CAMPO_INFO].ToString();
            if (!(fila["orden"] is DBNull))
                campo.orden = Convert.ToInt16(fila["orden"]);
            return campo;
        }

        private void ControlCambiosEstado(short estActual)
        {
            int filaSeleccionada = gridActual.GetFilaSeleccionada();
            if (filaSeleccionada == -1)
                return;

            short estado = Convert.ToInt16(gridActual.Rows[filaSeleccionada].Cells[CLAVE_CAMBIOS].Value);
            modificado = true;
            // A row added in this session stays ES_ALTA, so it is inserted rather than updated.
            // modificado is still set either way.
            if (estado == ES_ALTA || estado == estActual)
                return;

            gridActual.Rows[filaSeleccionada].Cells[CLAVE_CAMBIOS].Value = estActual;
        }

        /// <summary>
        /// Always acts on the date grid, whichever page is shown, and only when exactly one row is
        /// selected. The chosen code is saved as a link in GuardarDatos.
        /// </summary>
        private void SeleccionarActuacion()
        {
            frmActuacionesPredefinidas formulario = new frmActuacionesPredefinidas(contexto, null, false, false, true, default(Modelo.Servicios.ServicioHistorial.TipoListaActuaciones), "", false);
            if (formulario.ShowDialog() == DialogResult.OK)
            {
                if (gridFechas.SelectedRows.Count == 1)
                {
                    gridFechas.SelectedRows[0].Cells[CAMPO_DESC_ACTU].Value = formulario.ActuacionSeleccionada;
                    gridFechas.SelectedRows[0].Cells[CAMPO_COD_ACTU].Value = formulario.CodigoActuacionSeleccionada;
                    if (Convert.ToInt16(gridFechas.SelectedRows[0].Cells[CLAVE_CAMBIOS].Value) != ES_ALTA)
                        gridFechas.SelectedRows[0].Cells[CLAVE_CAMBIOS].Value = ES_MODIF;
                    modificado = true;
                }
            }
        }

        private void Eliminar()
        {
            int filaSeleccionada = gridActual.GetFilaSeleccionada();
            if (filaSeleccionada < 0)
                return;

            int id = GetCampoClave();
            if (MessageBox.Show("Desea eliminar el campo seleccionado?", "Eliminar", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // A second, stronger confirmation appears when the field already has stored values.
            // The deletion itself only reaches the service on save.
            if (Modelo.Factorias.Servicios.ServicioPerso.TieneValoresAsociados(instancia, numEmpresa, id))
            {
                DialogResult respuesta = MessageBox.Show("Al eliminar el campo se perderán todos los datos que estuvieran grabados en el mismo. " + Environment.NewLine + Environment.NewLine + "¿Deseas continuar de todas maneras?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (respuesta != DialogResult.Yes)
                    return;
            }

            EliminarFila(id);
        }

        /// <summary>
        /// Commits the pending edit and forces a reload from the service, which drops any unsaved
        /// in-memory rows and removals. Callers that need those changes save first.
        /// </summary>
        private void RefrescarGrid()
        {
            gridActual.EndEdit();
            gridActual.ReadOnly = true;
            CargarDatos(true);
            gridActual.ReadOnly = false;
        }

        /// <summary>
        /// Nothing happens when the row is already first or last. Pending changes are saved and
        /// reloaded first, and the same index is reselected. The two order numbers are then swapped
        /// directly in the service; for example, moving up a row with orden 5 under a row with
        /// orden 3 gives the moved row 3 and the other row 5.
        /// </summary>
        private void MoverFila(bool paraArriba)
        {
            if (gridActual.SelectedRows.Count == 1)
            {
                int filaLimite = paraArriba ? 0 : gridActual.Rows.Count - 1;
                int filaActual = gridActual.GetFilaSeleccionada();
                if (filaActual == filaLimite)
                    return;

                // Pending changes are stored first, so the reload below does not drop them.
                if (modificado)
                {
                    GuardarDatos(false);
                    RefrescarGrid();
                    gridActual.SeleccionarFilaConcreta(filaActual, true);
                }

                int filaDestino = paraArriba ? filaActual - 1 : filaActual + 1;

                if (gridActual.Rows[filaActual].Cells["orden"].Value is DBNull || gridActual.Rows[filaDestino].Cells["orden"].Value is DBNull)
                    EstablecerOrden();

                int ordenActual = Convert.ToInt16(gridActual.Rows[filaActual].Cells["orden"].Value);
                int ordenDestino = Convert.ToInt16(gridActual.Rows[filaDestino].Cells["orden"].Value);

                servicioPerso.ActualizarOrden(instancia, Convert.ToInt32(gridActual.Rows[filaActual].Cells[CAMPO_CLAVE].Value), ordenDestino);
                servicioPerso.ActualizarOrden(instancia, Convert.ToInt32(gridActual.Rows[filaDestino].Cells[CAMPO_CLAVE].Value), ordenActual);

                RefrescarGrid();
                gridActual.SeleccionarFilaConcreta(filaDestino, true);
            }
        }

		/// <summary>
		/// During this event gridActual is still the page being left, so its edits are committed
		/// and saved before the switch.
		/// </summary>
		private void mnTabControl1_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
		{
			gridActual.EndEdit();
			gridActual.ReadOnly = true;

			if (modificado)
				GuardarDatos(false);
		}

        /// <summary>
        /// gridActual now refers to the new page. The reload brings in what was just saved, and the
        /// description column is locked again after the grid becomes editable.
        /// </summary>
        private void mnTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            RefrescarGrid();
            gridActual.ReadOnly = false;
            if (gridActual == gridFechas)
                gridFechas.Columns[CAMPO_DESC_ACTU].ReadOnly = true;
        }

        private void btnNuevaFecha_Click(object sender, EventArgs e)
        {
            AñadirFila(COLUMNA_FECHAS);
        }

        private void btnBorrarFecha_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void gridFechas_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            ValidarCelda(ref e);
        }

        /// <summary>
        /// New ages are created in the dialog rather than inline, and they receive the next order
        /// number.
        /// </summary>
        private void btnNuevaEdad_Click(object sender, EventArgs e)
        {
            FrmEditarEdad formulario = new FrmEditarEdad(pestana, codigo, GetUltimoOrden(), modulo);
            if (formulario.ShowDialog() == DialogResult.OK)
            {
                if (formulario.idCampo > 0)
                    modificado = true;
                RefrescarGrid();
            }
        }

        private void gridEdades_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            ValidarCelda(ref e);
        }

        private void btnModificarEdad_Click(object sender, EventArgs e)
        {
            ModificarEdad();
        }

        private void btnNuevoContador_Click(object sender, EventArgs e)
        {
            FrmEditarContador formulario = new FrmEditarContador(pestana, codigo, GetUltimoOrden());
            if (formulario.ShowDialog() == DialogResult.OK)
            {
                if (formulario.idCampo > 0)
                    modificado = true;
                RefrescarGrid();
            }
        }

        private void btnModificarContador_Click(object sender, EventArgs e)
        {
            ModificarContador();
        }

        private void gridContadores_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            ValidarCelda(ref e);
        }

        private void btnBorrarContador_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void btnBorrarEdad_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void btnActuacion_Click(object sender, EventArgs e)
        {
            SeleccionarActuacion();
        }

        /// <summary>
        /// The description column is read-only, so clicking it is how an actuation gets chosen.
        /// </summary>
        private void gridFechas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridFechas.Columns[e.ColumnIndex].Name == CAMPO_DESC_ACTU)
            {
                SeleccionarActuacion();
            }
        }

        /// <summary>
        /// Shared by the up buttons on all three tabs; it acts on whichever grid is current.
        /// </summary>
        private void btnFlechaArriba_Click(object sender, EventArgs e)
        {
			MoverFila(true);
        }

		private void btnFlechaAbajo_Click(object sender, EventArgs e)
        {
			MoverFila(false);
        }

		private void gridContadores_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			ModificarContador();
		}

		private void gridEdades_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			ModificarEdad();
		}
	}
}
