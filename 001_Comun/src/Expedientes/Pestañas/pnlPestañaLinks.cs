/*
 * Shows the links attached to either a case (inumexp plus iyear) or a client (code held in
 * inumexp), optionally narrowed to one actuación given by date and line. One of the CargarDatos
 * overloads must run first: it stores that context in fields that every service call reads, builds
 * the grid once, loads the link table and draws the folder tree. The button handlers create, edit,
 * delete, open, email and resynchronise links, and each change is followed by a forced reload of
 * the table. The row filter on the table's default view joins the filter of the selected tree node
 * with the quick filter from the search panel.
 */
using Comun.Properties;
using Controles.IxraLix;
using Modelo;
using Modelo.DocSign.Entidades;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Modelo.Entidades;

namespace Comun.Expedientes.Pestañas
{
	public partial class pnlPestañaLinks : UserControl
	{
		#region VARIABLES PRIVADAS

		/// <summary>
		/// Context set by CargarDatos. inumexp holds the case number, or the client code in the
		/// client overloads, where iyear is set to -1.
		/// </summary>
		private string instancia;
		private int numEmpresa;
		private Operador operador;
		private int inumexp;
		private int iyear;
		/// <summary>
		/// Together these pick which of four services and entity types a call uses: case or client,
		/// and whole record or a single actuación identified by dfechaact and lineaAct.
		/// </summary>
		private bool EsExpediente;
        /// <summary>
        /// Client email cache. cargarDatosRejillaYArbol clears it and btnCorreo_Click fills it, but
        /// only for clients.
        /// </summary>
        private string emailCliente = "";
		private DateTime dfechaact;
		private int lineaAct;
		private bool EsActuacion = false;
		/// <summary>
		/// The last loaded link table, which is bound to the grid. It stays null until the first
		/// load, and CargarTabla(bool) only reloads it while it is null or when a reload is forced.
		/// </summary>
		private DataTable tabla = null;
		/// <summary>
		/// Guards CrearRejilla so that columns, the filter panel and the event subscription are set
		/// up only once.
		/// </summary>
		private bool rejillaInicializada = false;
		private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
		private bool _mostrarBotonesGrid = true;
        private bool _habilitarEdicion = true;
        /// <summary>
        /// The quick filter comes from pnlFiltro and the base filter from the selected tree node;
        /// aplicarFiltro combines the two.
        /// </summary>
        private string _filtroRapido = null;
        private string _filtroBase = null;
        private PosicionPnlBotones _posicionPnlBotones = PosicionPnlBotones.Derecha;
        private bool _MsgBoxBajaConCheck = false;
        #endregion

        #region PROPIEDADES
        /// <summary>
        /// Passed as the element name to the check-box delete confirmation.
        /// </summary>
        [DefaultValue("Elemento")]
        public string elementoEliminar { get; set; } = "Elemento";

        [DefaultValue(EstiloBotones.SoloImagen)]
		public EstiloBotones EstiloBotonesGrid
		{
			get { return _estiloBotonesGrid; }
			set
			{
				// Reassigning MostrarBotonesGrid below re-runs its visibility switch, so the
				// stored show/hide choice is applied to the newly chosen style.
				if (value == _estiloBotonesGrid)
					return;
				_estiloBotonesGrid = value;
				MostrarBotonesGrid = _mostrarBotonesGrid;
			}
		}

		[DefaultValue(true)]
		public bool MostrarBotonesGrid
		{
			get { return _mostrarBotonesGrid; }
			set
			{
				// At most one of the two button panels is visible. For example, SoloImagen with
				// true shows the icon panel and hides the text panel, while SoloTexto or any other
				// style shows the text panel instead.
				switch (_estiloBotonesGrid)
				{
					case EstiloBotones.SoloImagen:
						pnlBotonesGridImagen.Visible = value;
						pnlBotonesGrid.Visible = false;
						break;
					case EstiloBotones.SoloTexto:
					default:
						pnlBotonesGrid.Visible = value;
						pnlBotonesGridImagen.Visible = false;
						break;
				}
				_mostrarBotonesGrid = value;
			}
		}

        /// <summary>
        /// Applied to the button panels only by DeshabilitarEdicion, which runs once inside
        /// CrearRejilla, so a change made after the first load does not take effect.
        /// </summary>
        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }

        public string filtroRapido
        {
            get
            {
                // Returns "" while the search panel is hidden. Hiding the panel therefore drops
                // the quick filter without discarding the stored text, and showing it again
                // restores it.
                if (!pnlFiltros.Visible || string.IsNullOrEmpty(_filtroRapido)) return "";
                else return _filtroRapido;
            }
            set
            {
                _filtroRapido = value;
            }
        }

        public string nexoFiltro
        {
            get
            {
                // Returns " AND " only when both halves are present and the search panel is
                // visible, so that a lone half never leaves a dangling operator.
                if (!pnlFiltros.Visible || string.IsNullOrEmpty(_filtroRapido) || string.IsNullOrEmpty(_filtroBase)) return "";
                else return " AND ";
            }
        }

        public string filtroBase
        {
            get
            {
                if (string.IsNullOrEmpty(_filtroBase)) return "";
                else return _filtroBase;
            }
            set
            { _filtroBase = value; }
        }

        [DefaultValue(PosicionPnlBotones.Derecha)]
        public PosicionPnlBotones posicionPnlBotones
        {
            get { return _posicionPnlBotones; }
            set
            {
                // Inferior uses the horizontal bottom bar; Derecha and any other value use the
                // side panel. Exactly one of the two is visible.
                switch (value)
                {
                    case PosicionPnlBotones.Inferior:
                        pnlBotonera.Visible = false;
                        pnlbtnHistorial.Visible = true;
                        break;
                    case PosicionPnlBotones.Derecha:
                    default:
                        pnlBotonera.Visible = true;
                        pnlbtnHistorial.Visible = false;
                        break;
                }
                _posicionPnlBotones = value;
            }
        }

        [DefaultValue(false)]
        [Description("Muestra el mensaje de confirmación de baja con un check")]
        public bool MsgBoxBajaConCheck
        {
            get { return _MsgBoxBajaConCheck; }
            set { if (_MsgBoxBajaConCheck != value) _MsgBoxBajaConCheck = value; }
        }
        #endregion

        #region CONSTRUCTOR
        public pnlPestañaLinks()
		{
			InitializeComponent();
		}
        #endregion

        #region MÉTODOS PRIVADOS
        private void CrearRejilla()
		{
			// Later loads reuse the columns. The value of EsActuacion at the first load therefore
			// decides which form of the Actuación column is created.
			if (rejillaInicializada)
				return;

            // Runs inside the once-only guard, so the FiltroCambiado handler is subscribed a
            // single time.
            inicializarPanelFiltros();

			// inicializar la rejilla
			grid.ClaveRegistro = "Comun\\EditarExpediente\\gridLinks";
			// The splitter's key is derived from the grid's key.
			spligrid.ClaveRegistro = grid.ClaveRegistro + "\\tree";

            // These field names must match the columns of the loaded table. The get* helpers below
            // read cells by these names, including the hidden key columns.
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridFecha("Fecha Link", "fechalink"));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Nombre", "nombreCarpetaFic", 125));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Título", "titulo", 125));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Ruta Link", "nombrelink", 275));
            if (EsActuacion) columnas.Add(new Controles.Grid.ColumnaGridTexto("Actuación", "sactuacion", 150, false));
            else columnas.Add(new Controles.Grid.ColumnaGridTexto("Actuación", "sactuacion", 150));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Link", "tipoLink", 150));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Origen", "origen", 150, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "linealink", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "id", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "sincronizar", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "idraizpadre", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "beslinkcarpeta", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "idpadre", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "fechaactuacion", 50, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("", "linea", 50, false));
            grid.añadirColumnas(columnas);

            grid.NombreColumnaPrincipal = "titulo";
			grid.AutoAdjustColumnsWidthToGridWidth = true;

			// Set before the layout calls below.
			rejillaInicializada = true;

			// posición del splitter
			spligrid.CargarRegistroPosicionSplitter();

            // crear botones					
            OpcionesVisualizacion();
			// habilitar/deshabilitar
			DeshabilitarEdicion();
        }

        private void DeshabilitarEdicion()
        {
            // Both panels follow one switch, so disabling editing locks the side panel and the
            // bottom bar alike.
            pnlBotonera.Enabled = _habilitarEdicion;
            pnlbtnHistorial.Enabled = _habilitarEdicion;
        }

        private void OpcionesVisualizacion()
        {
            // When the buttons are hidden, the side panel is hidden and its layout is left
            // unchanged.
            if (!MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false;
                return;
            }

            // The Resize handler repeats this same call, so the panel is resized again whenever
            // the control's size changes.
            Comun.Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void CargarTabla()
        {
            // Actuación links come from the history service; record-level links come from
            // ServicioAdjuntos. A client load passes no year.
            if (EsActuacion)
            {
                if (EsExpediente) tabla = Servicios.servicioLinks.obtenerLinksExpHis(instancia, numEmpresa, inumexp, iyear, dfechaact, lineaAct);
                else tabla = Servicios.servicioLinks.obtenerLinksCliHis(instancia, numEmpresa, inumexp, dfechaact, lineaAct);
            }
            else
            {
                if (EsExpediente) tabla = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerLinksExpedientes(instancia, numEmpresa, inumexp, iyear);                
                else tabla = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerLinksCliente(instancia, numEmpresa, inumexp);
            }
        }

		private void CargarTabla(bool forzarRecarga)
		{
			// Skips the service call when a table is already loaded, unless a reload is forced.
			if (tabla != null && !forzarRecarga)
				return;

			CargarTabla();

			// The row filters live on tabla.DefaultView, so after a reload they apply only once
			// aplicarFiltro runs on the current table.
			grid.DataSource = tabla;
		}

        /// <summary>
        /// The selection getters read the first selected row; with MultiSelect off there is at most
        /// one. With no selection they return -1, null, DateTime.MinValue or 0, depending on the
        /// getter.
        /// </summary>
        private int getLineaSeleccionada()
        {
            if (grid.SelectedRows.Count == 0) return -1;
            return Convert.ToInt32(grid.SelectedRows[0].Cells["linealink"].Value);
        }

        private string getOrigenSeleccionado()
        {
            if (grid.SelectedRows.Count == 0) return null;
            else return grid.SelectedRows[0].Cells["origen"].Value.ToString();
        }

        private string getRutaFicheroSeleccionado()
		{
			if (grid.SelectedRows.Count == 0) return null;
            else return grid.SelectedRows[0].Cells["nombrelink"].Value.ToString();
        }

        private DateTime getFechaSeleccionada()
        {
			if (grid.SelectedRows.Count == 0) return DateTime.MinValue;
            else return Convert.ToDateTime(grid.SelectedRows[0].Cells["fechalink"].Value);
        }

        private string getTipoLink()
        {
			if (grid.SelectedRows.Count == 0) return null;
            else return grid.SelectedRows[0].Cells["tipolink"].Value.ToString();
        }

        private int getId()
        {
            if (grid.SelectedRows.Count == 0) return -1;
            return Convert.ToInt32(grid.SelectedRows[0].Cells["id"].Value);
        }

		/// <summary>
		/// Returns 0 both when nothing is selected and when the cell is DBNull.
		/// </summary>
		private short? getSincronizar()
		{
			if (grid.SelectedRows.Count == 0) return 0;
			else
			{
				var val = grid.SelectedRows[0].Cells["sincronizar"].Value;
				if (val != null && val != DBNull.Value) return Convert.ToInt16(val);
				else return 0;
			}
		}

        private string getTitulo()
        {
			if (grid.SelectedRows.Count == 0) return null;
			else return grid.SelectedRows[0].Cells["titulo"].Value.ToString();
		}

        private int? getIdRaizPadre()
        {
			if (grid.SelectedRows.Count == 0) return null;
			else
			{
				var val = grid.SelectedRows[0].Cells["idraizpadre"].Value;
				if (val != null && val != DBNull.Value) return Convert.ToInt32(val);
				else return null;
			}
		}

		private int? getIdPadre()
		{
			if (grid.SelectedRows.Count == 0) return null;
			else
			{
				var val = grid.SelectedRows[0].Cells["idpadre"].Value;
				if (val != null && val != DBNull.Value) return Convert.ToInt32(val);
				else return null;
			}
		}

		/// <summary>
		/// Returns 0 when nothing is selected but null when the cell is DBNull. ModifLink reads
		/// that null as a web link.
		/// </summary>
		private short? getbeslinkcarpeta()
		{
			if (grid.SelectedRows.Count == 0) return 0;
			else
			{
				var val = grid.SelectedRows[0].Cells["beslinkcarpeta"].Value;
				if (val != null && val != DBNull.Value) return Convert.ToInt16(val);
				else return null;
			}
		}

		private DateTime getFechaActuacion()
		{
			if (grid.SelectedRows.Count == 0) return DateTime.MinValue;
			else return Convert.ToDateTime(grid.SelectedRows[0].Cells["fechaactuacion"].Value);
		}

		private int getLineaActuacion()
		{
			if (grid.SelectedRows.Count == 0) return -1;
			else return Convert.ToInt32(grid.SelectedRows[0].Cells["linea"].Value);
		}

        /// <summary>
        /// Builds the entity type that matches the current context: expLink, expprallink, clilink
        /// or cliprallink. Client types receive inumexp as icodcli, and only actuación types carry
        /// the actuación date and line.
        /// </summary>
        private void CrearLinkBD(DateTime fecha, string nombrelink, string titulo, bool beslinkcarpeta, bool sincronizar)
        {
			ILinks link;
			if (EsExpediente)
			{
				if (EsActuacion)
				{
					link = new expLink()
					{
						inumexp = inumexp,
						iyear = iyear,
						dfechaactuacion = dfechaact,
						lineaactuacion = lineaAct
					};
				}
				else
				{
					link = new expprallink()
					{
						inumexp = inumexp,
						iyear = iyear
					};
				}
			}
			else
			{
				if (EsActuacion)
				{
					link = new clilink()
					{
						icodcli = inumexp,
						dfechaactuacion = dfechaact,
						lineaactuacion = lineaAct
					};
				}
				else
				{
					link = new cliprallink()
					{
						icodcli = inumexp
					};
				}
			}

			link.fechaLink = fecha;
			link.titulo = titulo;
			link.nombreLink = nombrelink;
            // For example, "C:\docs\a.pdf" gives "a.pdf" and "C:\docs\obras" gives "obras". A path
            // that ends in a separator gives "".
            link.nombreCarpetaFic = Path.GetFileName(nombrelink);
			// The flags are stored as 0 or 1.
			link.beslinkcarpeta = Convert.ToInt16(beslinkcarpeta);
			link.sincronizar = Convert.ToInt16(sincronizar);

			CrearLinkBD(link);
		}

		/// <summary>
		/// Each cast must match the type chosen for the same flags. An entity of another type makes
		/// the cast throw InvalidCastException.
		/// </summary>
		private void CrearLinkBD(ILinks link)
        {
			if (EsExpediente)
			{
				if (EsActuacion)
				{
					Modelo.Factorias.Servicios.ServicioAdjuntos.crearLinkActuacionExpediente(instancia, numEmpresa, (expLink)link);
				}
				else
				{
					Modelo.Factorias.Servicios.ServicioAdjuntos.crearLinkExpedientes(instancia, numEmpresa, (expprallink)link);
				}
			}
			else
			{
				if (EsActuacion)
				{
					Modelo.Factorias.Servicios.ServicioAdjuntos.crearLinkActuacionCliente(instancia, numEmpresa, (clilink)link);
				}
				else
				{
					Modelo.Factorias.Servicios.ServicioAdjuntos.crearLinkCliente(instancia, numEmpresa, (cliprallink)link);
				}
			}
		}

        private void LinkArchivo(frmAltaLink.TipoLink tipo)
		{
			frmAltaLink f = new frmAltaLink(tipo);
			// Cancelling the dialog leaves the database and the table untouched.
			if (f.ShowDialog() != DialogResult.OK) return;

            bool beslinkcarpeta = tipo == frmAltaLink.TipoLink.Carpeta;
			
			CrearLinkBD(f.FechaSeleccionada, f.LinkSeleccionado, f.TituloSeleccionado, beslinkcarpeta, f.Sincronizar);
			CargarTabla(true);

			// Only folder links change the tree. With synchronisation on, sincronizar(false)
			// imports the folder's contents and redraws the tree itself; otherwise the tree is
			// simply redrawn.
			if (beslinkcarpeta)
			{
				if (f.Sincronizar) sincronizar(false);
				else Servicios.servicioLinks.dibujarArbolLinks(instancia, numEmpresa, tree, inumexp, iyear, EsActuacion, dfechaact, lineaAct);
			}
		}

		private void Eliminar()
        {
			bool confirmado = false;
			if (grid.SelectedRows.Count == 0)
			{
				if (tree.SelectedNode != null && tree.SelectedNode.Text.ToLower() != "todos")
				{
					if (_MsgBoxBajaConCheck)
					{
						if (!ConfirmarBajaConCheck()) return;

						confirmado = true;
					}
					else
					{
						DialogResult resul = MessageBox.Show("¿Desea eliminar el link de Carpeta seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (resul != DialogResult.Yes) return;

						confirmado = true;
					}
				}
				else return;
			}
			// Still false here means a row was selected.
			if (!confirmado)
			{
				borrarLinksCarpetasFicheros();
			}
            else
            {
				// The node name is decoded by servicioLinks into a history flag and the link id.
				bool eslinkHis = Servicios.servicioLinks.esLinkHistorial(tree.SelectedNode.Name);

				int idLinkCodigo = Servicios.servicioLinks.getIdLinkNodo(tree.SelectedNode.Name);
				if (eslinkHis) Servicios.servicioLinks.borrarLinksHistorialPorId(instancia, numEmpresa, idLinkCodigo, EsExpediente);
				else Servicios.servicioLinks.borrarLinksFichaPorId(instancia, numEmpresa, inumexp, iyear, idLinkCodigo, EsExpediente);

				Servicios.servicioLinks.dibujarArbolLinks(instancia, numEmpresa, tree, inumexp, iyear, EsActuacion, dfechaact, lineaAct);

				CargarTabla(true);
				// Re-applies the selected node's filter to the reloaded table.
				RecargaLinks(tabla);
			}
        }

		private void borrarLinksCarpetasFicheros()
        {
			string origen = getOrigenSeleccionado();
			string tipoLink = getTipoLink();
			bool eslinkHis = false;
			int idLinkCodigo = getId();

			// Only origin "Link" counts as a link of the record itself. Every other value, null
			// included, is handled as a history link.
			switch (origen)
			{
				case "Link":
					break;
				default:
					eslinkHis = true;
					break;
			}
			
			// File and web links are deleted one at a time. Any other type is handled as a folder
			// and deleted together with its descendants.
			if (tipoLink.ToLower() == "link archivo" || tipoLink.ToLower() == "link web")
			{
				if (_MsgBoxBajaConCheck)
				{
					if (!ConfirmarBajaConCheck()) return;
				}
				else
				{
					if (MessageBox.Show("¿Está seguro de que desea eliminar el Link seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
				}

				if (eslinkHis) Servicios.servicioLinks.borrarLinksHistorialPorId(instancia, numEmpresa, idLinkCodigo, EsExpediente);
				else Servicios.servicioLinks.borrarLinksFichaPorId(instancia, numEmpresa, inumexp, iyear, idLinkCodigo, EsExpediente);
			}
			else
			{
				if (MessageBox.Show("El link seleccionado es un Link Carpeta. '¿Desea borrar el registro y todo su contenido?.", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

				borrarLinksCarpetas(true, idLinkCodigo, true, eslinkHis);
			}

			CargarTabla(true);
			RecargaLinks(tabla);
		}

        /// <summary>
        /// Loads the folder links from history or from the record, collects idPadre and every
        /// descendant id, and deletes them. When borrarCarpetaPadre is false the root itself is
        /// kept, which sincronizando relies on.
        /// </summary>
        private void borrarLinksCarpetas(bool dibujar, int idPadre, bool borrarCarpetaPadre, bool eslinkHis)
        {
			DataTable dttablahijos = null;
			DateTime fechacab = dfechaact;
			int lineaCab = lineaAct;
			if (eslinkHis)
			{
				// Outside actuación mode, the history rows are looked up by the selected row's
				// actuación date and line instead of the stored ones.
				if(!EsActuacion)
                {
					fechacab = getFechaActuacion();
					lineaCab = getLineaActuacion();
				}

				dttablahijos = Servicios.servicioLinks.obtenerLinksCarpetaSoloHistorial(instancia, numEmpresa, inumexp, iyear, fechacab, lineaCab, EsExpediente);
			}
			else dttablahijos = Servicios.servicioLinks.obtenerLinksCarpetaSoloFicha(instancia, numEmpresa, inumexp, iyear, EsExpediente);

			if (dttablahijos != null)
			{
				List<string> lstId = new List<string>();
				lstId = borrarCarpetasHijas(dttablahijos, idPadre, lstId);

				// borrarCarpetasHijas always adds idPadre, so this holds whenever a table was
				// returned.
				if (lstId.Count > 0)
				{
					if (eslinkHis) Servicios.servicioLinks.borrarLinksHistorialPorIdPadre(instancia, numEmpresa, inumexp, iyear, lstId, idPadre, borrarCarpetaPadre, EsExpediente, fechacab, lineaCab);
					else Servicios.servicioLinks.borrarLinksFichaPorIdPadre(instancia, numEmpresa, inumexp, iyear, lstId, idPadre, borrarCarpetaPadre, EsExpediente);

					// sincronizando passes false, and sincronizar redraws the tree once after its
					// loop.
					if (dibujar) Servicios.servicioLinks.dibujarArbolLinks(instancia, numEmpresa, tree, inumexp, iyear, EsActuacion, fechacab, lineaCab);
				}
			}
		}

		/// <summary>
		/// Depth first: descendants are added before their parent. For example, folder 5 with
		/// children 7 and 8, where 7 has child 9, yields "9", "7", "8", "5". The same list instance
		/// is filled throughout the recursion.
		/// </summary>
		private List<string> borrarCarpetasHijas(DataTable tabla, int padre, List<string> lista)
        {
			// Field<int?> maps DBNull to null, so rows without a parent never match.
			var registros = tabla.AsEnumerable().Where(x => x?.Field<int?>("idpadre") == padre).ToList();
			foreach (var item in registros)
            {
				borrarCarpetasHijas(tabla, item.Field<int>("id"), lista);
			}

			lista.Add(padre.ToString());

			return lista;
		}

		private void Ver()
		{
			string link = getRutaFicheroSeleccionado();

			if (string.IsNullOrEmpty(link)) return;

			// Hands the stored path or URL to Process.Start, which opens it with the associated
			// program.
			Process.Start(link);
		}

		private void RecargaLinks(DataTable dtTable)
        {
			if (dtTable != null)
			{
				// With no table loaded, the tree filter is cleared instead of being read from the
				// selected node.
				filtroBase = Servicios.servicioLinks.getFiltroNodo(tree);
			}
			else filtroBase = "";

			aplicarFiltro();
		}

		/// <summary>
		/// DoWork handler for ProgressForm; the argument is an object array whose first element is
		/// the table of folder links to resynchronise. For each existing folder, the old children
		/// are removed and the folder is scanned again.
		/// </summary>
		private void sincronizando(ProgressForm sender, DoWorkEventArgs e)
        {
			object[] args = (object[])e.Argument;
			DataTable dttabla = (DataTable)args[0];

			foreach (DataRow item in dttabla.Rows)
            {
				int id = Convert.ToInt32(item["id"]);
				string nombreCarpetaLink = item["nombreLink"].ToString();
				string ext = Path.GetExtension(nombreCarpetaLink);
				string nombreCarpeta = "";
				// A path with an extension is taken as a file, so its directory is used. For
				// example, "C:\x\informe.pdf" gives "C:\x", while "C:\x\obras" is used as it is.
				if (ext != "") nombreCarpeta = Path.GetDirectoryName(nombreCarpetaLink);
				else nombreCarpeta = nombreCarpetaLink;

				if (!Directory.Exists(nombreCarpeta)) MessageBox.Show("No existe el directorio " + nombreCarpeta + ". Puede borrar el link desde el botón Baja", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
				{
					// Passes EsActuacion as the history flag: history rows in actuación mode,
					// record rows otherwise. Passing false for the parent keeps the root link.
					borrarLinksCarpetas(false, id, false, EsActuacion);

					ILinks link;
					if (EsExpediente)
					{
						if (EsActuacion)
						{
							link = new expLink()
							{
								inumexp = Convert.ToInt32(item["inumexp"]),
								iyear = Convert.ToInt32(item["iyear"]),
								dfechaactuacion = Convert.ToDateTime(item["dfechaactuacion"]),
								lineaactuacion = Convert.ToInt32(item["lineaactuacion"])
							};
						}
						else
						{
							link = new expprallink()
							{
								inumexp = Convert.ToInt32(item["inumexp"]),
								iyear = Convert.ToInt32(item["iyear"])
							};
						}
					}
					else
					{
						if (EsActuacion)
						{
							link = new clilink()
							{
								icodcli = Convert.ToInt32(item["icodcli"]),
								dfechaactuacion = Convert.ToDateTime(item["dfechaactuacion"]),
								lineaactuacion = Convert.ToInt32(item["lineaactuacion"])
							};
						}
						else
						{
							link = new cliprallink()
							{
								icodcli = Convert.ToInt32(item["icodcli"])
							};
						}
					}

					link.id = id;
					link.fechaLink = Convert.ToDateTime(item["fechaLink"]);
					link.titulo = item["titulo"].ToString();
					// The root keeps its own id, and idraizpadre points the re-imported children
					// at it.
					link.sincronizar = 1;
					link.idraizpadre = id;

					Servicios.servicioLinks.AnhadirLinksCarpetas(instancia, numEmpresa, nombreCarpetaLink, link, EsExpediente, EsActuacion);
				}
			}
		}

		/// <summary>
		/// Selects which folder links to resynchronise. bmensaje is true only from the button,
		/// where the reminder about record-only sync is shown. A null table gives a warning.
		/// </summary>
		private void sincronizar(bool bmensaje)
        {
			DataTable dttabla = null;
			if (EsActuacion)
            {
				dttabla = Servicios.servicioLinks.obtenerLinksSincronizarHistorial(instancia, numEmpresa, inumexp, iyear, EsExpediente, dfechaact, lineaAct);
			}
            else
            {
				dttabla = Servicios.servicioLinks.obtenerLinksSincronizarFicha(instancia, numEmpresa, inumexp, iyear, EsExpediente);
				if (bmensaje) MessageBox.Show("Recuerde que los links de actuaciones deberá sincronizarlos desde el historial. Desde este botón sólo se sincronizarán los links de la ficha.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			if (dttabla != null)
			{
				ProgressForm progressForm = new ProgressForm("Sincronizando...");
				progressForm.DoWork += new ProgressForm.DoWorkEventHandler(sincronizando);
				progressForm.Argument = new object[] {dttabla};
				DialogResult result = progressForm.ShowDialog();
				// A result other than OK shows the error stored by the progress form. The tree and
				// the table are refreshed either way.
				if (result != DialogResult.OK) progressForm.ShowErrorMessage();

				Servicios.servicioLinks.dibujarArbolLinks(instancia, numEmpresa, tree, inumexp, iyear, EsActuacion, dfechaact, lineaAct);

				CargarTabla(true);
			}
			else MessageBox.Show("No hay ninguna carpeta seleccionada para poder sincronizar.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Takes the id from the tree node when editing an empty folder, otherwise from the
		/// selected row, then loads a fresh entity from the matching store. Returns null if the
		/// link is not found.
		/// </summary>
		private ILinks datosLink(bool bModifCarpetaSinArchivos, bool eslinkHis)
        {
			int idLinkCarpeta = -1;
			ILinks link = null;

			if (bModifCarpetaSinArchivos) idLinkCarpeta = Servicios.servicioLinks.getIdLinkNodo(tree.SelectedNode.Name);
			else idLinkCarpeta = getId();

			if (eslinkHis) link = Servicios.servicioLinks.buscarLinkHistorialPorId(instancia, numEmpresa, idLinkCarpeta, EsExpediente);
			else link = Servicios.servicioLinks.buscarLinkPorId(instancia, numEmpresa, idLinkCarpeta, EsExpediente);

			if (link != null) return link;

			return null;
		}

		/// <summary>
		/// Edits the title and sync flag of the selected link. Only for web links is the path
		/// replaced as well.
		/// </summary>
		private void ModifLink()
        {
			ILinks link = null;
			bool bModifCarpetaSinArchivos = false;
			bool eslinkHis = false;
			frmAltaLink.TipoLink tipo = frmAltaLink.TipoLink.Archivo;
			if (grid.SelectedRows.Count == 0)
			{
				if (tree.SelectedNode != null && tree.SelectedNode.Text.ToLower() != "todos") bModifCarpetaSinArchivos = true;
				else
				{
					return;
				}
			}

			if(bModifCarpetaSinArchivos) //si es carpeta vacía
            {
				tipo = frmAltaLink.TipoLink.Carpeta;
				eslinkHis = Servicios.servicioLinks.esLinkHistorial(tree.SelectedNode.Name);
			}
			else //si tiene archivos dentro
            {
				short? beslinkcarpeta = getbeslinkcarpeta();
				string origen = getOrigenSeleccionado();
				eslinkHis = (origen != "Link");
				int? idpadre = getIdPadre();

				// Examples: beslinkcarpeta 1 gives Carpeta; 0 with a parent id, meaning a file
				// inside a synced folder, also gives Carpeta; 0 with no parent stays Archivo;
				// DBNull gives Web.
				if (beslinkcarpeta == 1) tipo = frmAltaLink.TipoLink.Carpeta;
				else if (beslinkcarpeta == 0 && idpadre != null) tipo = frmAltaLink.TipoLink.Carpeta;
				else
                {
					if (beslinkcarpeta == null) tipo = frmAltaLink.TipoLink.Web;
				}
			}

			link = datosLink(bModifCarpetaSinArchivos, eslinkHis);
			if (link != null)
			{
				frmAltaLink f = new frmAltaLink(tipo);
				f.modifLink(link);

				if (f.ShowDialog() != DialogResult.OK) return;

				link.sincronizar = Convert.ToInt16(f.Sincronizar);
				link.titulo = f.TituloSeleccionado;				
				if (tipo == frmAltaLink.TipoLink.Web) link.nombreLink = f.LinkSeleccionado;
				
				if (eslinkHis)
                {
					// The general update runs first, then a separate update for the sync field.
					Servicios.servicioLinks.actualizarLinkHistorial(instancia, numEmpresa, EsExpediente, link);
					Servicios.servicioLinks.actualizarCampoSincronizarLinkHistorial(instancia, numEmpresa, EsExpediente, link);
				}
                else
                {
					Servicios.servicioLinks.actualizarLink(instancia, numEmpresa, EsExpediente, link);
					Servicios.servicioLinks.actualizarCampoSincronizarLink(instancia, numEmpresa, EsExpediente, link);
				}

				CargarTabla(true);
				RecargaLinks(tabla);
			}
			else MessageBox.Show("No hay ningún Link seleccionado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		#endregion

		#region MÉTODOS PRIVADOS - AUXILIARES

		/// <summary>
		/// Sets up quick search on name and title and the date filter on fechalink.
		/// </summary>
		private void inicializarPanelFiltros()
		{
			List<Comun.Auxiliar.FiltroDataTable> filtroBusqueda = new List<Comun.Auxiliar.FiltroDataTable>();
			string filtroFechaCampo = "fechalink";

			filtroBusqueda.Add(new Comun.Auxiliar.FiltroDataTable("Nombre", "nombreCarpetaFic"));
			filtroBusqueda.Add(new Comun.Auxiliar.FiltroDataTable("Título", "titulo"));
			pnlFiltro.FiltrosBuscar = filtroBusqueda;
			pnlFiltro.FiltroFechaCampo = filtroFechaCampo;

			pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(pnlFiltro_EventoFiltroCambiado);
		}

		private void aplicarFiltro()
		{
			// For example, base "A" and quick "B" with the panel visible give "A  AND  B". With
			// the panel hidden the result is "A" followed by spaces.
			if (tabla != null) tabla.DefaultView.RowFilter = string.Format("{0} {1} {2}", filtroBase, nexoFiltro, filtroRapido);
		}

		/// <summary>
		/// CrearRejilla must run before CargarTabla so the columns exist when the table is bound.
		/// The parameters carry the same values the caller has just stored in the fields.
		/// </summary>
		private void cargarDatosRejillaYArbol(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, bool forzarRecarga)
		{
			// inicializar la rejilla
			CrearRejilla();
			// cargar datos
			CargarTabla(forzarRecarga);
            // Cleared so that a later email fetches the address for the new context.
            emailCliente = "";
            Servicios.servicioLinks.dibujarArbolLinks(instancia, numEmpresa, tree, inumexp, iyear, EsActuacion, dfechaact, lineaAct);
        }

        private bool ConfirmarBajaConCheck()
        {
            return MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este", "");
        }
        #endregion

        #region MÉTODOS PÚBLICOS
        /// <summary>
        /// Whole-record overloads. They leave EsActuacion, dfechaact and lineaAct unchanged, so
        /// values from an earlier actuación load stay in effect.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, bool forzarRecarga = false)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.operador = operador;
			this.inumexp = inumexp;
			this.iyear = iyear;
			this.EsExpediente = true;

			cargarDatosRejillaYArbol(instancia, numEmpresa, operador, inumexp, iyear, forzarRecarga);
		}

		public void CargarDatos(string instancia, int numEmpresa, Operador operador, int icodcli, bool forzarRecarga = false)
		{
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.operador = operador;
			this.inumexp = icodcli;
			this.iyear = -1;
			this.EsExpediente = false;

			cargarDatosRejillaYArbol(instancia, numEmpresa, operador, inumexp, -1, forzarRecarga);
		}

        //Sobrecargas Históricos - Cabecera
        public void CargarDatos(string instancia, int numEmpresa, Operador operador, int inumexp, int iyear, DateTime dfechaact, int lineaAct, bool forzarRecarga = false)
		{
			// Actuación overloads. These also set the date, the line and EsActuacion, which makes
			// later loads and creations use the history services.
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.operador = operador;
			this.inumexp = inumexp;
			this.iyear = iyear;
			this.EsExpediente = true;
			this.dfechaact = dfechaact;
			this.lineaAct = lineaAct;
			this.EsActuacion = true;

			cargarDatosRejillaYArbol(instancia, numEmpresa, operador, inumexp, iyear, forzarRecarga);
		}

		public void CargarDatos(string instancia, int numEmpresa, Operador operador, int icodcli, DateTime dfechaact, int lineaAct, bool forzarRecarga = false)
        {
			this.instancia = instancia;
			this.numEmpresa = numEmpresa;
			this.operador = operador;
			this.inumexp = icodcli;
			this.iyear = -1;
			this.EsExpediente = false;
			this.dfechaact = dfechaact;
			this.lineaAct = lineaAct;
			this.EsActuacion = true;

			cargarDatosRejillaYArbol(instancia, numEmpresa, operador, icodcli, -1, forzarRecarga);
		}
		#endregion

		#region EVENTOS
		private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
		{
			// Stores the new quick filter and re-applies it; filtroRapido ignores it while the
			// search panel is hidden.
			filtroRapido = args.NuevoFiltro;
			aplicarFiltro();
		}

		private void btnLinkArchivo_Click(object sender, EventArgs e)
		{
			LinkArchivo(frmAltaLink.TipoLink.Archivo);
		}

		private void btnLinkCarpeta_Click(object sender, EventArgs e)
		{
			LinkArchivo(frmAltaLink.TipoLink.Carpeta);
		}

		private void btnCorreo_Click(object sender, EventArgs e)
        {
			// Each check stops the action: no selection, a missing file, or a null operador, the
			// last case without any message.
			string rutaFichero = getRutaFicheroSeleccionado();
			if (rutaFichero == null)
			{
				MessageBox.Show("Seleccióne un link.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);				
			}
			else if (!File.Exists(rutaFichero))
			{
				MessageBox.Show(string.Format("Fichero '{0}' no encontrado", rutaFichero), "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (operador != null)
			{
				// Only clients are looked up, and the address is cached. For cases the address
				// stays "".
				if (emailCliente == "" && !EsExpediente)                
				{
					clientes cli = Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, inumexp);
					emailCliente = cli.email;
                }

                Comun.Auxiliar.EnviarDatos.EnviarCorreo(numEmpresa, operador, inumexp, iyear, emailCliente, "", new List<string> { rutaFichero });
			}
		}			
        
		private void btnBajas_Click(object sender, EventArgs e)
        {
			Eliminar();
		}

		private void btnVer_Click(object sender, EventArgs e)
        {
			Ver();
		}

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
			// RowIndex -1 is the header row, so double-clicking a header does not open anything.
			if(e.RowIndex != -1) Ver();
        }

        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
			// Selecting a node narrows the grid to that node's links.
			RecargaLinks(tabla);
		}

        private void btnSincronizar_Click(object sender, EventArgs e)
        {
			sincronizar(true);
		}

		private void btnModif_Click(object sender, EventArgs e)
        {
			ModifLink();		
		}

		private void btnBuscar_Click(object sender, EventArgs e)
		{
			// Toggling the panel switches the quick filter on or off through the filtroRapido and
			// nexoFiltro getters, so the filter is re-applied.
			pnlFiltros.Visible = !pnlFiltros.Visible;
			aplicarFiltro();
		}

        private void btnCapturarWebLinks_Click(object sender, EventArgs e)
        {
            // Each selected item is stamped with the current context before it is saved. The
            // foreach casts expect the form to return the entity type that matches EsExpediente
            // and EsActuacion.
            frmCapturadorWeb f = new frmCapturadorWeb(EsExpediente, EsActuacion);
            if(f.ShowDialog() == DialogResult.OK)
            {
				if(EsActuacion)
                {
					if (EsExpediente)
                    {
						foreach (expLink item in f.seleccionados)
						{
							item.inumexp = inumexp;
							item.iyear = iyear;
							item.dfechaactuacion = dfechaact;
							item.lineaactuacion = lineaAct;

							CrearLinkBD(item);
						}
					}
                    else
                    {
						foreach (clilink item in f.seleccionados)
						{
							item.icodcli = inumexp;
							item.dfechaactuacion = dfechaact;
							item.lineaactuacion = lineaAct;

							CrearLinkBD(item);
						}
					}					
				}
                else
                {
					if (EsExpediente)
					{
						foreach (expprallink item in f.seleccionados)
						{
							item.inumexp = inumexp;
							item.iyear = iyear;

							CrearLinkBD(item);
						}
					}
					else
					{
						foreach (cliprallink item in f.seleccionados)
						{
							item.icodcli = inumexp;

							CrearLinkBD(item);
						}
					}
				}

				CargarTabla(true);
            }
        }

        private void pnlPestañaLinks_Resize(object sender, EventArgs e)
        {
			AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);			
		}

        private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Together with HideSelection off and OwnerDrawText, this keeps the selected node
            // highlighted while the tree is unfocused. All other nodes use the default drawing.
            if (!e.Node.TreeView.Focused && e.Node == e.Node.TreeView.SelectedNode)
            {
                var nodeFont = e.Node.NodeFont ?? e.Node.TreeView.Font;
                var b = new SolidBrush(SystemColors.Highlight);
                e.Graphics.FillRectangle(b, e.Bounds);
                ControlPaint.DrawFocusRectangle(e.Graphics, e.Bounds, SystemColors.HighlightText, SystemColors.Highlight);
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, SystemColors.HighlightText, TextFormatFlags.Default);
            }
            else e.DrawDefault = true;
        }
        #endregion
    }	
}
