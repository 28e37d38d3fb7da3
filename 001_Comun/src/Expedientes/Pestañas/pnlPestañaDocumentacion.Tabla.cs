/*
 * Loads the attachments shown in the documents panel, sorts and filters them, and keeps the
 * buttons and folder tree in step with the current attachment type. CargarTabla picks the service
 * query from tipo and stores the result in the shared field tabla. It can restore the saved
 * folder-tree state and then calls AsociarDatosYAplicarFiltro. That method reapplies the saved
 * sort through OrdenarFilas and DoSort, binds tabla to the grid under the folder and quick
 * filters, and refreshes selection-dependent state. DoSort replaces tabla with a sorted copy and
 * records the direction in cacheOrdenacion and in the registry.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using Controles.Auxiliar;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlPestañaDocumentacion : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Rebuilds tabla for the current tipo and rebinds the grid, optionally keeping the
		/// selected row; contagasto is only used for received invoices.
		/// </summary>
		private void CargarTabla(bool forzarRecarga = true, bool cargarArbol = true, bool mantenerFilaSeleccionada = false, Modelo.Entidades.contagastos contagasto = null)
		{
			if (this.InvokeRequired)
			{
				// Called from a worker thread, it re-enters itself on the UI thread with the same
				// four arguments and returns, so everything below runs only on the UI thread.
				this.Invoke(new Action<bool, bool, bool, contagastos>(CargarTabla), forzarRecarga, cargarArbol, mantenerFilaSeleccionada, contagasto);
				return;
			}

			// The per-file data cache is emptied before the early return, so even a call that
			// reloads nothing discards cached file data.
			_cacheDatosFichero.Clear(true);
			// Si la tabla ya está cargada y no se fuerza la recarga, volvemos.
			if (tabla != null && !forzarRecarga) return;

			// fichaAbierta is switched off while the table is rebuilt and put back to its saved
			// value at the end.
			bool fich = fichaAbierta;
			fichaAbierta = false;

			// Si hay una fila seleccionada, nos la guardamos para restaurarla después.
			string nomSeleccionada = null;
			string nomColumNombreEnTabla = null;
			// Picks the column that identifies a row for this type so the selection can be found
			// again after reloading; a type not listed here leaves the name null and no selection
			// is captured.
			switch (tipo)
			{
				case AdjuntosAuxiliar.TipoAdjunto.Poder:
				case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
				case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
				nomColumNombreEnTabla = "descripcion";
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Contrario:
				nomColumNombreEnTabla = "titulo";
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Cliente:
				case AdjuntosAuxiliar.TipoAdjunto.Expediente:
				case AdjuntosAuxiliar.TipoAdjunto.Contacto:
				case AdjuntosAuxiliar.TipoAdjunto.Notaria:
				case AdjuntosAuxiliar.TipoAdjunto.Organismo:
				case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
				case AdjuntosAuxiliar.TipoAdjunto.Banco:
				case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
				case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
				case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
				case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
				case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
				case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
				nomColumNombreEnTabla = COL_NOMBRE_DOCUMENTO;
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Articulo:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Facturas:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Proformas:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Albaranes:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Pedidos:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cobros:
				nomColumNombreEnTabla = "nombre";
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
				nomColumNombreEnTabla = "ruta";
				break;
			}	
			if (mantenerFilaSeleccionada)
			{
				var filasSeleccionadas = grid.SelectedRows;
				// Only a single selected row is remembered; with several rows or none,
				// nomSeleccionada stays null and the grid selection is cleared at the end.
				if (filasSeleccionadas.Count == 1 && nomColumNombreEnTabla != null)
				{
					// Assumes the grid is bound to a DataView, so each bound item is a
					// DataRowView.
					var row = ((DataRowView)filasSeleccionadas[0].DataBoundItem).Row;
					nomSeleccionada = row.Field<string>(nomColumNombreEnTabla);
				}
			}

			if (arbolCarpetasVisible) tree.GuardarEstadoNodos = Controles.IxraLix.MNTreeView.eGuardarEstado.RegistroWindows;

			// Each case replaces tabla with a fresh query; where a guard such as icod > 0 fails,
			// or the type has no case, tabla keeps the rows from the previous load.
			switch (tipo)
			{
				case AdjuntosAuxiliar.TipoAdjunto.Banco:
				if (icod > 0) tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosBanco(instancia, numEmpresa, icod, true, true), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Contacto:
				if (icod > 0) tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosContacto(instancia, numEmpresa, icod, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Cliente:
				
				// The client tree is loaded with icod and 0 in the position where expedients pass
				// the year.
				if (arbolCarpetasVisible && cargarArbol) Comun.Adjuntos.AuxCarpetasDoc.CargarArbol(instancia, numEmpresa, icod, 0, tree, false, true);
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosClientes(contexto.instancia, contexto.numEmpresa, icod, true, false, operador), TiposPermitidos);
				
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Colaborador:
				if (icod > 0) tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosColaborador(instancia, numEmpresa, icod, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Contrario:
				if (icod > 0) tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosContrario(instancia, numEmpresa, icod, true, true), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Expediente:
				
				if (arbolCarpetasVisible && cargarArbol) Comun.Adjuntos.AuxCarpetasDoc.CargarArbol(instancia, numEmpresa, inumexp, iyear, tree, false, true);
				// With a follow-up phase set, only that phase's attachments are fetched; otherwise
				// the whole expedient's attachments are.
				if (idfaseseg.HasValue)
				{
					tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.ObtenerAdjuntosFase(instancia, numEmpresa, inumexp, iyear, idfaseseg.Value, true), TiposPermitidos);
				}
				else
				{
					tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosExpedientes(contexto.instancia, contexto.numEmpresa, inumexp, iyear, idfaseseg, true, operador), TiposPermitidos);
				}
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Poder:
				if (icod > 0) tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioPoderes.obtenerAdjuntosPoder(instancia, numEmpresa, icod, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerDocumentacionHistorialClientes(instancia, numEmpresa, icod, fechaAct, linea, configuracion.bVerDocsMnTodos, true, false, false, operador), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerDocumentacionHistorialExpedientes(contexto.instancia, contexto.numEmpresa, inumexp, iyear, fechaAct, linea, configuracion.bVerDocsMnTodos, true, false, operador), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Notaria:
				// Notaria, Promotoras, Vehiculos, Inmuebles and Inmobiliarias share
				// obtenerAdjuntosFicheroPersonal and differ only in the numeric argument passed
				// after icod.
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 2, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosOporPredef(instancia, numEmpresa, icod, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Organismo:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosOrganismo(instancia, numEmpresa, icod, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 3, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 4, true, false), TiposPermitidos);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 1, true, false), TiposPermitidos);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.obtenerAdjuntosFicheroPersonal(instancia, numEmpresa, icod, 5, true, false), TiposPermitidos);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Articulo:
				tabla = ServicioAdjuntos.obtenerAdjuntosArticulos(instancia, numEmpresa, icod, true, true, TiposPermitidos);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
				if (idsegodont.HasValue) tabla = ServicioAdjuntos.obtenerAdjuntosTratamiento(instancia, numEmpresa, idsegodont.Value);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
				tabla = ServicioAdjuntos.ObtenerAdjuntosActuPredef(instancia, numEmpresa, icod, AdjuntosGeneral.TipoEntidad.ActuacionesPredefinidas);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Facturas:
				bool facturasConResguardo = true;
				if (icod > 0) tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioFacturacion.obtenerAdjuntosFactura(instancia, numEmpresa, numfact, yearfact, subusu, serie, facturasConResguardo, true, false, tipoprof), TiposPermitidos);
				break;

				// The guard tests icod, but the query itself uses only the contagasto argument.
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.FacturaRecibida:
				 if (icod > 0) 
					tabla = ServicioFacturacionRecibida.obtenerAdjuntosContagastos(instancia, numEmpresa, contagasto);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Proformas:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Albaranes:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Pedidos:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
				tabla = ServicioFacturacion.obtenerAdjuntosProforma(instancia, numEmpresa, numfact, yearfact, subusu, tipoprof, true, true, false);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cobros:
				if (idprev > 0) tabla = ServicioAdjuntos.obtenerAdjuntosPrevisionCobros(instancia, numEmpresa, idprev, true, true, false);
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
				if (icod > 0) tabla = ServicioAdjuntos.obtenerDocumentaciónOportunidad(instancia, numEmpresa, icod);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
				case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
				// origenPrevia and tipoPrevia must both have values; .Value on an empty nullable
				// throws InvalidOperationException.
				tabla=ServicioAdjuntos.obtenerAdjuntosPrevias(instancia, numEmpresa, icod, origenPrevia.Value, fecha, linea, tipoPrevia.Value.ToDescription(), inumexp, iyear);
				break;

				case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
				// The in-memory table is created only once, so reloading keeps the rows already
				// added to it.
				if (tabla == null) tabla = GetTablaEnMemoria();
				break;

				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cuentas:
				tabla = ServicioAdjuntos.FiltrarTiposPermitidos(ServicioAdjuntos.ObtenerAdjuntosCuentas(instancia, numEmpresa, icod, linea, fecha, true, true), TiposPermitidos);
				break;
			}
			// Adds the boolean "Existe" column when it is missing; when tabla is null the ?? true
			// makes the test false and nothing is added.
			if (!(tabla?.Columns.Contains("Existe") ?? true)) tabla.Columns.Add("Existe", typeof(bool));

			VisibilidadFiltro(true, false);
			// The folder tree is supported only for expedients and clients; with the tree visible,
			// any other type throws.
			if (arbolCarpetasVisible)
			{
				string clave = string.Empty;
				switch (tipo)
				{
					case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente:
					clave = string.Format("EXP-{0}-{1}", inumexp, iyear);
					break;
					case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente:
					clave = string.Format("CLI-{0}", icod);
					break;
					default:
					throw new Exception("Opción no implementada");
				}
				// The tree state is stored under a registry key derived from the grid's key; for
				// example, inumexp 15 and iyear 7 give the suffix EXP-15-7, and client icod 42
				// gives CLI-42.
				tree.ClaveRegistro = grid.ClaveRegistro + "\\nodosArbol\\" + clave;
				tree.GuardarEstadoNodos = MNTreeView.eGuardarEstado.RegistroWindows;
				tree.CargarDesdeRegistro(true);
			}
			// A file that was just added takes priority over the previous selection, and the field
			// is cleared so it is used once.
			if (UltimoFicheroIncluido != null)
			{
				nomSeleccionada = UltimoFicheroIncluido;
				UltimoFicheroIncluido = null;
			}

			// Passing true makes the saved column order from the registry apply before binding.
			AsociarDatosYAplicarFiltro(true);

			// Reselection happens only when asked for; otherwise, or when no name was captured,
			// nothing stays selected after the reload.
			if (mantenerFilaSeleccionada && !string.IsNullOrEmpty(nomSeleccionada)) grid.SeleccionarFila(nomColumNombreEnTabla, nomSeleccionada);
			else grid.ClearSelection();
			fichaAbierta = fich;
		}

		/// <summary>
		/// Builds the empty schema for attachments held in memory and assigns it to tabla as well
		/// as returning it.
		/// </summary>
		private DataTable GetTablaEnMemoria()
		{
			tabla = new DataTable();
			tabla.Columns.Add("fecha", typeof(DateTime));
			tabla.Columns.Add("nombre", typeof(string));
			tabla.Columns.Add("titulo", typeof(string));
			tabla.Columns.Add("esDocumento", typeof(bool));
			tabla.Columns.Add("contenido", typeof(byte[]));
			tabla.Columns.Add("fechamodificacion", typeof(DateTime));
			tabla.Columns.Add("rutaDestino", typeof(string));
			tabla.Columns.Add("rutaOrigen", typeof(string));
			tabla.Columns.Add("eliminarOrigen", typeof(bool));
			tabla.Columns.Add(C_ACC_CLIENTES, typeof(bool));
			// The version columns exist only when versioning is forced, so code that reads them
			// must check ForzarVersionado.
			if (ForzarVersionado) //Control de versiones
			{
				tabla.Columns.Add(COLUMNA_VERSION, typeof(string));
				tabla.Columns.Add(COLUMNA_GUID_VERSION, typeof(string));
			}
			return tabla;
		}

		/// <summary>
		/// Shows or hides buttons and menu entries from the type and configuration; the chained
		/// assignments give every control in a chain the same value.
		/// </summary>
		private void MostrarOcultarBotones()
		{
			mnuFavorito.Visible = separadorMenuCtx3.Visible = UsaPropiedadesAdjun;
			mnuDirectorio.Visible = configuracion.bverBotonDirectorio;
			bool visible = btnOpciones.Visible = btnNuevoPlantilla.Visible = btnNuevoPlantilla2.Visible = tipo != AdjuntosAuxiliar.TipoAdjunto.Promotoras && tipo!= AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef;
			// btnNuevo2 and btnNuevoPlantilla2 are set again two lines below, so for those two the
			// poder-buttons rule is the one that sticks.
			btnNuevo2.Visible = btnNuevo.Visible = visible;
			visible = flpBotones.Visible = _visibilidadBotonesPoderes && tipo != AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef;
			btnNuevo2.Visible = btnNuevoPlantilla2.Visible = visible;

			btnSincronizarAdjuntosCarpeta.Visible = mnuSincronizarAdjuntosCarpeta.Visible = mnuIrACarpetaAlmacenamiento.Visible = visible = puedeSincronizarAdjuntosCarpeta;
			ubicaciónDelAdjuntoToolStripMenuItem.Visible = Comun.AppContext.AppContext.configuracion.bverBotonDirectorio;
			btnVersiones.Visible = (ForzarVersionado || TipoActuacion) && Comun.AppContext.AppContext.configuracion.bVersionadoDocumentos; //Control de versiones
		}

		/// <summary>
		/// Enables actions from the selection size; copy, print and properties need at least one
		/// selected row, while versioning needs exactly one.
		/// </summary>
		private void HabilitarBotones()
		{
			MostrarMenuAltas = true;
			var seleccionadoFilaSimple = grid.SelectedRows.Count == 1;
			var seleccionadoFilaMultiple = grid.SelectedRows.Count > 0;
			mnuCopiar.Enabled = mnuImprimir.Enabled = mnuPropiedades.Enabled = seleccionadoFilaMultiple;
			mnuVersionarDocumento.Enabled = seleccionadoFilaSimple;

			// Opposing parties and articles hide extra buttons on top of what
			// MostrarOcultarBotones already decided.
			if (tipo == AdjuntosAuxiliar.TipoAdjunto.Contrario)
			{
				mnuIrAAdjuntos.Visible = false;
				btnImportarCarpeta2.Visible = false;
				btnMaximizar.Visible = false;
			}
			else if (tipo == AdjuntosAuxiliar.TipoAdjunto.Articulo)
			{
				btnMaximizar.Visible = btnNuevo2.Visible = btnNuevoPlantilla2.Visible = false;
				btnFavoritos.Visible = btnSincronizarAdjuntosCarpeta.Visible = false;
			}
			DeshabilitarEdicion();
		}

		/// <summary>
		/// Shows the folder tree only for clients and expedients with the tree enabled; cargarDatos
		/// decides whether its nodes are reloaded and whether the context menu is attached.
		/// </summary>
		private void visibilidadArbolDocumentacion(bool cargarDatos)
		{
			switch (tipo)
			{
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente:
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente:
				if (!arbolCarpetasVisible)
				{
					OcultarArbol();
				}
				else
				{
					if (cargarDatos) cargarArbolDocumentaciontipo();
					tree.ContextMenuStrip = MnuArbol;
				}
				break;
				default:
				OcultarArbol();
				break;
			}
		}
		/// <summary>
		/// Collapses the tree pane and hides the move-to-folder menu entry and its separator, since
		/// without the tree there are no folders to move into.
		/// </summary>
		public void OcultarArbol()
		{
			spligrid.Panel1Collapsed = true;
			spligrid.Panel1.Hide();
			mnuMoverACarpeta.Visible = false;
			separadorMenuCtx2.Visible = false;
		}
		/// <summary>
		/// Sorts tabla by the given grid column with a comparer chosen by column kind, rebinds the
		/// grid and saves the order; it returns false when the column has no comparer.
		/// </summary>
		private bool DoSort(int columnIndex, bool usarCache = true, ListSortDirection orden = ListSortDirection.Ascending)
		{
			var newOrder = grid.SortOrder;
			DataView view = null;

			string nColumna = grid.Columns[columnIndex].Name;
			bool nombreRealSort = nColumna == "nombreReal";
			bool imgFile = nColumna == C_IMG_FILE;
			bool nombreDocumentoSort = nColumna == COL_NOMBRE_DOCUMENTO;
			bool tituloSort = nColumna == col_titulo;
			bool lineaSort = new[] { COL_LINEA, COLUMNA_VERSION }.Contains(nColumna); //Control de versiones
			bool fechasSort = new[] { COL_FECHA, C_FECHA_ACTUACION, COLUMNA_FECHA_MODIFICACION }.Contains(nColumna);
			bool tituloSort2 = new[] { col_titulo2, col_titulo3, col_titulo4, col_fase, col_actuacion, col_usu_actuacion }.Contains(nColumna);
			bool favoritoSort = nColumna == C_FAVORITO;

			// Chooses the direction: a cached value wins; otherwise the grid's current sort on
			// this column seeds the cache; otherwise the orden argument does. With usarCache false
			// the argument is used as given.
			if (usarCache)
			{
				if (cacheOrdenacion.ContainsKey(nColumna))
					orden = cacheOrdenacion[nColumna];
				else if (grid.SortedColumn?.Name == nColumna && grid.SortOrder != SortOrder.None)
				{
					cacheOrdenacion.Add(nColumna, (grid.SortOrder == SortOrder.Ascending)
						? ListSortDirection.Ascending
						: ListSortDirection.Descending);
					orden = cacheOrdenacion[nColumna];
				}
				else
					cacheOrdenacion.Add(nColumna, orden);
			}

			// The file-type image column sorts by the extension of the document name, ordinal
			// compared through string.CompareTo.
			if (imgFile)
			{
				view = tabla.Ordenar((r, r2) =>
				{
					var ext = Path.GetExtension(r[COL_NOMBRE_DOCUMENTO] + string.Empty);
					var ext2 = Path.GetExtension(r2[COL_NOMBRE_DOCUMENTO] + string.Empty);
					return (orden == ListSortDirection.Ascending)
						? ext.CompareTo(ext2)
						: ext.CompareTo(ext2) * -1;
				});
			}
			else if (nombreRealSort || nombreDocumentoSort || tituloSort)
			{
				// Name, real-name and title columns all sort on the document file name without its
				// extension, compared with NaturalSort, whichever of the three was clicked.
				view = tabla.Ordenar(
					(r, r2) =>
					{
						var n = Path.GetFileNameWithoutExtension(r[COL_NOMBRE_DOCUMENTO] + string.Empty);
						var n2 = Path.GetFileNameWithoutExtension(r2[COL_NOMBRE_DOCUMENTO] + string.Empty);
						return (orden == ListSortDirection.Ascending)
							? Comun.Auxiliar.WinApi.Shlwapi.NaturalSort(n, n2)
							: Comun.Auxiliar.WinApi.Shlwapi.NaturalSort(n, n2) * -1;
					});
			}
			else if (tituloSort2)
			{
				view = tabla.Ordenar(
					(r, r2) =>
					{
						var t = r[nColumna] + string.Empty;
						var t2 = r2[nColumna] + string.Empty;
						return (orden == ListSortDirection.Ascending) ? t.CompareTo(t2) : t.CompareTo(t2) * -1;
					});
			}
			else if (lineaSort)
			{
				// Line and version columns are converted to integers so that, for example, "10"
				// sorts after "9" instead of before it as text would.
				view = tabla.Ordenar(
					(r, r2) =>
					{
						var t = Convert.ToInt32(r[nColumna] + string.Empty);
						var t2 = Convert.ToInt32(r2[nColumna] + string.Empty);
						return (orden == ListSortDirection.Ascending) ? t.CompareTo(t2) : t.CompareTo(t2) * -1;
					});
			}
			else if (fechasSort)
			{
				view = tabla.Ordenar(
					(r, r2) =>
					{
						try
						{
							var a = r[nColumna] + string.Empty;
							var b = r2[nColumna] + string.Empty;
							var desc = (orden == ListSortDirection.Descending);
							// Blank dates sort last in ascending order and first in descending
							// order; two blanks compare equal.
							if (string.IsNullOrWhiteSpace(a)) return (string.IsNullOrWhiteSpace(b)) ? 0 : (desc) ? -1 : 1;
							if (string.IsNullOrWhiteSpace(b)) return desc ? 1 : -1;
							DateTime d1 = Convert.ToDateTime(a);
							DateTime d2 = Convert.ToDateTime(b);
							if (orden == ListSortDirection.Ascending)
								return d1.CompareTo(d2);
							return (d1.CompareTo(d2) * -1);
						}
						catch
						{
							// A value that cannot be converted to a date makes the pair compare
							// equal instead of stopping the sort.
							return 0;
						}
					});
			}

			if (favoritoSort)
			{
				view = tabla.Ordenar(
					(r, r2) =>
					{
						try
						{
							string a = r[nColumna] + string.Empty;
							string b = r2[nColumna] + string.Empty;
							var desc = (orden == ListSortDirection.Descending);
							// A blank favourite value counts as false, so in ascending order
							// non-favourites come before favourites.
							var rf = false;
							var rf2 = false;
							if (!string.IsNullOrWhiteSpace(a))
								rf = Convert.ToBoolean(a);
							if (!string.IsNullOrWhiteSpace(b))
								rf2 = Convert.ToBoolean(b);
							if (orden == ListSortDirection.Ascending)
								return rf.CompareTo(rf2);
							return (rf.CompareTo(rf2) * -1);
						}
						catch
						{
							return 0;
						}
					});
			}

			// Si ha sido ordenado correctamente
			if (view != null)
			{
				// The sorted view becomes the new tabla, and the grid is rebound with false so the
				// registry order is not applied again, which would re-enter this sort.
				tabla = view.ToTable();

				AsociarDatosYAplicarFiltro(false);
				try
				{
					newOrder = orden == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
					// A real-name sort is saved under the document-name column, so the restored
					// order uses that column.
					var dgCol = nombreRealSort ? grid.Columns[COL_NOMBRE_DOCUMENTO] : grid.Columns[columnIndex];
					grid.guardarOrdenFilasPorColRegistro(dgCol, newOrder);
				}
				catch
				{
				}
				// The cached direction is flipped so the next click on the same column reverses
				// it. For example, a first click on the date column with no cache sorts ascending
				// and stores descending.
				orden = orden == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;

				cacheOrdenacion[nColumna] = orden;

				return true;
			}

			return false;
		}

		/// <summary>
		/// Reads the saved column and direction from the registry and replays them through DoSort
		/// without the cache; a saved column missing from the grid is ignored.
		/// </summary>
		private bool OrdenarFilas()
		{
			var rd = grid.obtenerOrdenRegistro();
			// Si se encuentra el registro para el orden
			if (rd != null)
			{
				DataGridViewColumn colOrden = grid.Columns[rd.Item1];
				if (colOrden is null)
				{
					return false;
				}
				else
				{
					int index = colOrden.Index;
					return (!DoSort(index, false, rd.Item2));
				}
			}
			return false;
		}

		/// <summary>
		/// Joins the folder and quick filters with AND only when both are set; for example, folder
		/// filter A and quick filter B give "A AND B", while A alone gives just "A".
		/// </summary>
		private void AsociarDatosYAplicarFiltro(bool cargarOrdenRegistro = false)
		{
			if (cargarOrdenRegistro) OrdenarFilas();
			var sep = (!string.IsNullOrEmpty(_filtroRapido) && !string.IsNullOrEmpty(_filtroCarpeta)) ? " AND " : string.Empty;
			string filtro = $"{_filtroCarpeta}{sep}{_filtroRapido}";

			grid.FiltrarYAsignarDataSource(tabla, filtro, true, grid_SelectionChanged, null, null, true, false);
			// Called directly so that buttons and details follow the new data even if binding
			// raises no selection change.
			grid_SelectionChanged(null, EventArgs.Empty);
		}

		/// <summary>
		/// Reloads only the tree for expedients or clients, using year 0 for clients as CargarTabla
		/// does.
		/// </summary>
		private void cargarArbolDocumentaciontipo()
		{
			switch (tipo)
			{
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente:
				Comun.Adjuntos.AuxCarpetasDoc.CargarArbol(instancia, numEmpresa,
					inumexp, iyear,
					tree, false, false);
				break;
				case Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente:
				Comun.Adjuntos.AuxCarpetasDoc.CargarArbol(instancia, numEmpresa,
					icod, 0,
					tree, false, false);
				break;
			}
		}

		/// <summary>
		/// Returns null when the row is not bound to a DataRowView.
		/// </summary>
		private static object getValue(DataGridViewRow fila, string columna)
			=> (fila.DataBoundItem as DataRowView)?[columna];

		/// <summary>
		/// Uses the first selected row when none is given and returns null when nothing is
		/// selected.
		/// </summary>
		private string getOrigenSeleccionado(DataGridViewRow dgvrRow = null)
		{
			if (grid.SelectedRows.Count == 0) return null;
			if (dgvrRow == null) dgvrRow = grid.SelectedRows[0];
			return getOrigen(tipo, dgvrRow);
		}
	}
}
