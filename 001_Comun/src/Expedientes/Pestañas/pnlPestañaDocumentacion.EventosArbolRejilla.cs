/*
 * Handles the events of a documentation tab that shows attachments in a grid beside a tree of
 * document folders. Selecting a tree node builds a row-filter string in _filtroCarpeta. A
 * filter-panel change stores _filtroRapido. Each of these is stored before
 * AsociarDatosYAplicarFiltro is called. Grid actions (print, email, drag-drop, scan, marking,
 * copy/paste) turn the selected rows into file paths or into attachment objects through
 * GetAdjuntoSeleccionado, which picks a lookup service by tab type or by the row's origin table.
 * Folder menu actions create, rename and delete folders through servicioCarpetasDoc, and the
 * filter panel's visibility is kept in the registry.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using tablaOrigenAdjun = Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun;

namespace Comun.Expedientes.Pestañas
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlPestañaDocumentacion : UserControl
	{
		/// <summary>
		/// Prints each selected file through GestorImpresion. With three selected paths,
		/// impresionRapida is set to true before all three calls. With one path it is false.
		/// </summary>
		public void EnviarImpresora()
		{
			List<string> Rutas = this.ObtenerRutasSeleccionFicheros();
			// With no selected paths it returns before the print flag is changed.
			if (Rutas.Count == 0) return;

			GestorImpresion.impresionRapida = Rutas.Count > 1;

			foreach (string sRuta in Rutas)
			{
				GestorImpresion.Imprimir(sRuta, this.Parent);
			}
		}

		/// <summary>
		/// Adds the handler to the grid's SelectionChanged without removing any earlier one, so
		/// calling this twice subscribes the handler twice.
		/// </summary>
		public void AsignarEventoSeleccionCambiada(EventHandler delegado)
		{
			grid.SelectionChanged += delegado;
		}

		/// <summary>
		/// Keeps the new quick filter, then rebinds the data so the filter takes effect at once.
		/// </summary>
		private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
		{
			_filtroRapido = args.NuevoFiltro;
			AsociarDatosYAplicarFiltro();
		}

		private void pnlFiltro_TipoSeleccionCambiada(object sender, TipoSeleccionCambiadaEventArgs args)
		{
			grid.TipoSeleccion = args.TipoSeleccion;
		}

		private void btnImportar_Click(object sender, EventArgs e)
		{
			// Plain import: no attachment type and an empty list of preset files.
			this.Importar(false, AdjuntosAuxiliar.TipoAdjunto.Ninguno, false, new string[0]);
		}

		private void btnBajas_Click(object sender, EventArgs e)
		{
			this.Eliminar();
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// A double click on the column header arrives with RowIndex -1 and is ignored, so only
			// a data row opens a document.
			if (e.RowIndex == -1) return;

			this.Ver();
		}

		private void grid_DragEnter(object sender, DragEventArgs e)
		{
			// A drop is accepted only while the grid buttons are shown and the dragged data
			// carries files. Otherwise the cursor shows that no drop is possible.
			if (MostrarBotonesGrid && e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Método estático para obtener los ficheros arrastrados.
		/// </summary>
		/// <param name="data">Datos.</param>
		public static string[] ObtenerFicherosDragDrop(IDataObject data, string mensaje = null)
		{
			// FileDrop data is an array of full paths. The cast relies on that format being
			// present, which grid_DragEnter checks before it allows a drop.
			string[] filenames = (string[])data.GetData(DataFormats.FileDrop);

			// A single directory among the dropped entries rejects the whole drop, with a warning
			// and null, before any question is asked.
			foreach (string sFichero in filenames)
			{
				// Comprobamos que no es un directorio.
				if ((File.GetAttributes(sFichero) & FileAttributes.Directory) == FileAttributes.Directory)
				{
					Comun.Auxiliar.MessageBoxHelper.ShowWarning("No se pueden importar directorios");
					return null;
				}
			}

			if (string.IsNullOrEmpty(mensaje))
				mensaje = "¿Quieres importar {0}?";

			string sImportar;

			// Two or more files give, for example, "los 3 ficheros seleccionados". Exactly one
			// gives the singular phrase. The phrase is passed with the message to Confirm.
			if (filenames.Length == 1)
				sImportar = "el fichero seleccionado";
			else
				sImportar = string.Format("los {0} ficheros seleccionados", filenames.Length);

			// Declining returns null, the same result as a rejected directory, so callers only
			// need to test for null.
			if (!Comun.Auxiliar.MessageBoxHelper.Confirm(mensaje, sImportar)) return null;

			return filenames;
		}

		private void grid_DragDrop(object sender, DragEventArgs e)
		{
			// Null means a directory was dropped or the user declined, so nothing is imported.
			string[] filenames = ObtenerFicherosDragDrop(e.Data);
			if (filenames == null) return;

			// The dropped paths go in through the named Ficheros argument. The positional flags
			// match those DocumentoEscaneado uses for a scanned file.
			AceptarImportacion(false, true, AdjuntosAuxiliar.TipoAdjunto.Ninguno, false, false, null, true,
				Ficheros: filenames);
		}

		private void btnFiltrar_Click(object sender, EventArgs e)
		{
			MostrarOcultarFiltro();
		}

		/// <summary>
		/// In read mode (the default) the visible argument is ignored and the stored registry value
		/// is used. In write mode the given value is saved first and then applied. In both cases
		/// the panel and the menu check mark end up in the same state.
		/// </summary>
		private void VisibilidadFiltro(bool esLectura = true, bool visible = false)
		{
			// When filters are set never to show, neither the registry nor the panel is touched.
			if (MostrarFiltros == EMostrarFiltros.Nunca) return;

			if (!esLectura)
				Registro.modificarClave(CLAVE_REGISTRO, C_PANEL_FILTRO, visible);
			else
				visible = Registro.leerBool(CLAVE_REGISTRO, C_PANEL_FILTRO);

			pnlFiltros.Visible = visible;
			mnuBuscar.Checked = visible;
		}

		private void btnDocManager_Click(object sender, EventArgs e)
		{
			AbrirDocManager();
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// With a record open and folder sync allowed, attachments are synchronised before the
			// filter and data are rebuilt for the newly selected node.
			if (fichaAbierta && puedeSincronizarAdjuntosCarpeta && tieneDirectorioFichaRecursivo)
				SincronizarAdjuntosCarpeta(false, false);

			// The folder filter must be computed before the data is bound, because binding applies
			// the stored filters.
			CalcularFiltroPorCarpeta();
			AsociarDatosYAplicarFiltro();
		}

		/// <summary>
		/// Crea el elemento para seleccionar documentos mostrarlos. Puede 
		/// ser un filtro si se hace por carpeta, o un listado de tipos de adjuntos
		/// </summary>
		private void CalcularFiltroPorCarpeta()
		{
			// With no node selected, the folder filter is cleared, leaving only the quick filter.
			if (tree.SelectedNode == null)
			{
				_filtroCarpeta = null;
				return;
			}

			grid.ClearSelection();

			List<int> tiposExcepciones = new List<int>();

			// Finds the masters node under the root. When its Tag is a List<int>, those attachment
			// type codes are kept out of the folder views.
			TreeNode nodoMaster = AuxCarpetasDoc.BuscarNodo(instancia, numEmpresa, tree.Nodes[0], Modelo.Servicios.ServicioCarpetasDoc.servicioCarpetasDoc.TipoCarpeta.MastersExpte.ToDescription());

			if (tree.SelectedNode.Tag is carpetasDoc)
			{
				if (nodoMaster != null && nodoMaster.Tag is List<int>)
					tiposExcepciones = (List<int>)nodoMaster.Tag;

				carpetasDoc c = (carpetasDoc)tree.SelectedNode.Tag;
				// idmaster 1 adds no folder condition, and idmaster 2 keeps rows with a null or
				// zero folder. Any other folder keeps only its own rows; for idcarpeta 7 this
				// gives "idcarpeta =7".
				if (c.idmaster == 1)
					_filtroCarpeta = "";
				else if (c.idmaster == 2)
					_filtroCarpeta = "ISNULL(idcarpeta,0) = 0";
				else
					_filtroCarpeta = "idcarpeta =" + Convert.ToString(c.idcarpeta);

				// With exception types 3 and 5 under idmaster 2, the result is
				// "ISNULL(idcarpeta,0) = 0 AND ((tipoAdjun IS NULL) OR (tipoAdjun NOT IN (3, 5))
				// ...)" plus the extra OR clauses. Under idmaster 1 the prefix is empty, so no AND
				// is added.
				if (tiposExcepciones?.Count > 0)
					_filtroCarpeta += (!string.IsNullOrWhiteSpace(_filtroCarpeta) ? " AND " : "")
						+ string.Format(@"((tipoAdjun IS NULL) OR (tipoAdjun NOT IN ({0})) {1})",
							string.Join(", ", tiposExcepciones), FiltroCarpetaTipoSinExcepcion());
			}
			else if (nodoMaster != null && tree.SelectedNode.Tag is List<int>)
			{
				// A type node's Tag is a plain List<int>.
				tiposExcepciones = (List<int>)tree.SelectedNode.Tag;

				// A type node shows only its own types. An empty list becomes a condition on -1
				// instead of an empty IN list.
				if (tiposExcepciones?.Count > 0)
					_filtroCarpeta = string.Format(@"tipoAdjun IN ({0})", string.Join(",", tiposExcepciones));
				else
					_filtroCarpeta = @"tipoAdjun = -1";
			}
		}

		/// <summary>
		/// For each cached type this adds a clause that still shows a row of that type when its
		/// document name does not start with the cached prefix. For example, an entry 4 → "ABC"
		/// gives " OR (((tipoAdjun = 4) AND (&lt;name column&gt; NOT LIKE 'ABC%')))". An empty
		/// cache gives "". The leading " OR" lets the result be appended inside the exception
		/// clause.
		/// </summary>
		private string FiltroCarpetaTipoSinExcepcion()
		{
			List<string> lSinExcepciones = new List<string>();

			foreach (int iTipo in CacheExcepcionesTipo.Keys)
			{
				string sConexcepcion = string.Format(@"(({0} = {1}) AND ({2} NOT LIKE '{3}%'))",
					"tipoAdjun", iTipo, COL_NOMBRE_DOCUMENTO, CacheExcepcionesTipo[iTipo]);

				lSinExcepciones.Add(sConexcepcion);
			}

			if (lSinExcepciones.Count > 0)
				return string.Format(@" OR ({0})", string.Join(" OR ", lSinExcepciones));
			else
				return "";
		}

		/// <summary>
		/// Creates a child folder under the selected node. Case files use their number and year,
		/// clients use their code with year 0, and any other tab type creates nothing.
		/// </summary>
		private void nuevaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode node = null;
			switch (tipo)
			{
				case AdjuntosAuxiliar.TipoAdjunto.Expediente:
					node = AuxCarpetasDoc.CrearNodoCarpeta(instancia, numEmpresa, tree.SelectedNode, null, inumexp, iyear, null);
					break;
				case AdjuntosAuxiliar.TipoAdjunto.Cliente:
					node = AuxCarpetasDoc.CrearNodoCarpeta(instancia, numEmpresa, tree.SelectedNode, null, icod, 0, null);
					break;
			}
			// The tree is expanded and the new node selected even when it is null. Label editing
			// starts only for a real node.
			tree.ExpandAll();
			tree.SelectedNode = node;
			if(node != null)
				node.BeginEdit();
		}

		private void modificarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Depends on a selected node, which the tree menu only allows when it is a folder.
			tree.SelectedNode.BeginEdit();
		}

		private void tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// Only folder nodes (Tag carpetasDoc) may be renamed. Editing on any other node is
			// cancelled before it starts.
			if (!(tree.SelectedNode.Tag is carpetasDoc))
			{
				e.CancelEdit = true;
				return;
			}
		}

		private void tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (!(tree.SelectedNode.Tag is carpetasDoc) || tree.SelectedNode.Tag == null) return;

			carpetasDoc c = (carpetasDoc)tree.SelectedNode.Tag;
			// WinForms gives a null Label when the user cancels the edit or leaves the text
			// unchanged, so nothing is saved.
			if (e.Label != null)
			{
				// Master folders (idmaster not null and not 0) keep their name.
				if (c.idmaster != null && c.idmaster != 0)
					e.CancelEdit = true;
				else if (e.Label == string.Empty)
				{
					MessageBox.Show("El nombre no puede dejarse en blanco", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.CancelEdit = true;
				}
				else if (e.Label.Length > 50)
				{
					MessageBox.Show("El nombre es demasiado largo", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.CancelEdit = true;
				}
				else if (servicioCarpetasDoc.BuscarCarpeta(instancia, numEmpresa, ((carpetasDoc)tree.SelectedNode.Parent.Tag).idcarpeta, e.Label) > 0)
				{
					MessageBox.Show("Ya Existe una carpeta con ese nombre", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.CancelEdit = true;

				}
				else
				{
					// Reloads the folder record, sets the new name and stores it through
					// ActualizarCarpetasDoc.
					carpetasDoc carpeta = servicioCarpetasDoc.buscarCarpetasdoc(instancia, numEmpresa, ((carpetasDoc)tree.SelectedNode.Tag).idcarpeta);
					carpeta.nombre = e.Label;
					e.Node.Name = e.Label;
					// Clearing the selection and setting it again raises AfterSelect on the
					// renamed node, so the folder filter and grid are rebuilt.
					tree.SelectedNode = null;
					tree.SelectedNode = e.Node;
					servicioCarpetasDoc.ActualizarCarpetasDoc(instancia, numEmpresa, carpeta);
				}

			}
		}

		private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A right click selects the clicked node, so the context menu and its handlers act on
			// that node, not on the previous selection.
			if (e.Button == MouseButtons.Right) tree.SelectedNode = e.Node;
		}

		private void MnuArbol_Opening(object sender, CancelEventArgs e)
		{
			// The menu opens only for folder nodes. A null selection also cancels it.
			if (!(tree.SelectedNode?.Tag is carpetasDoc))
			{
				e.Cancel = true;
				return;
			}

			if (tree.SelectedNode != null)
			{
				carpetasDoc c = (carpetasDoc)tree.SelectedNode.Tag;
				modificarToolStripMenuItem.Text = "Renombrar " + c.nombre;
				eliminarToolStripMenuItem.Text = "Eliminar " + c.nombre;
				// For idmaster 1, rename and delete are hidden but "new" stays available. For
				// idmaster 2, the menu does not open at all. For other folders, every item is
				// shown again, since the Visible settings carry over from the last opening.
				if (c.idmaster == 1)
				{
					modificarToolStripMenuItem.Visible = false;
					eliminarToolStripMenuItem.Visible = false;
				}
				else if (c.idmaster == 2)
				{
					e.Cancel = true;
				}
				else
				{
					modificarToolStripMenuItem.Visible = true;
					eliminarToolStripMenuItem.Visible = true;
					nuevaToolStripMenuItem.Visible = true;
				}
			}
		}

		private void eliminarToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (tree.SelectedNode != null)
				if (MessageBox.Show("Los documentos asociados a esta carpeta se podrán ver en Todos\n¿Desea continuar?", "Confirme que desea eliminar",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Child folders are deleted before the folder itself, and then the node is
					// removed from the tree.
					servicioCarpetasDoc.eliminarCarpetasDocHijo(instancia, numEmpresa, ((carpetasDoc)tree.SelectedNode.Tag).idcarpeta);
					servicioCarpetasDoc.EliminarCarpetasDoc(instancia, numEmpresa, ((carpetasDoc)tree.SelectedNode.Tag).idcarpeta);
					tree.SelectedNode.Remove();
				}
		}

		private void btnImpCarpeta_Click(object sender, EventArgs e)
		{
			ImportarCarpeta();
		}

		private void grid_MouseClick(object sender, MouseEventArgs e)
		{
			// On a right click, button states are refreshed and Paste is enabled only if the
			// clipboard holds a file list. The menu then opens at the cursor.
			if (e.Button == MouseButtons.Right)
			{
				HabilitarBotones();
				mnuPegar.Enabled = Clipboard.ContainsFileDropList();
				menuContextualRejilla.Show(Cursor.Position);
			}
		}

		private void btnEscanear_Click(object sender, EventArgs e)
		{
			Escanear();
		}

		private void DocumentoEscaneado(object sender, string ruta)
		{
			// A scanned file goes through the same import call as a dropped file, as a one-element
			// list.
			AceptarImportacion(false, true, AdjuntosAuxiliar.TipoAdjunto.Ninguno, false, false, null, true,
				Ficheros: new[] { ruta });
		}

		private void btnPropiedades_Click(object sender, EventArgs e)
		{
			VerPropiedades();
		}

		/// <summary>
		/// Returns the attachment for a row; the first selected row is used when none is given.
		/// Vehicle and property tabs look the attachment up by client code, line and date, and
		/// Inmobiliarias looks it up by id. The in-memory list builds a new unsaved object from
		/// cell values. Any other tab uses the row's origin table. An unmatched case returns null.
		/// </summary>
		private IAdjunto GetAdjuntoSeleccionado(DataGridViewRow fila = null)
		{
			IAdjunto adj = null;
			// Without a row argument this reads SelectedRows[0], so the caller must ensure at
			// least one row is selected.
			if (fila == null) fila = grid.SelectedRows[0];

			if (tipo == AdjuntosAuxiliar.TipoAdjunto.Vehiculos || tipo == AdjuntosAuxiliar.TipoAdjunto.Inmuebles || tipo == AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias)
			{
				// Desde la pestaña de Inmueble 07/2016 (Módulo Intercambio datos).
				int linea = getLineaSeleccionada(fila);
				var fechaSeleccionada = getFechaSeleccionada(fila);
				var id = getIdAdjunSeleccionada(fila);

				switch (tipo)
				{
					case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
						return ServicioAdjuntos.buscarAdjuntoPersXadj<Pers1adj>(instancia, numEmpresa, icod, linea, fechaSeleccionada);

					case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
						return ServicioAdjuntos.buscarAdjuntoPersXadj<Pers4adj>(instancia, numEmpresa, icod, linea, fechaSeleccionada);

					// 07/2017.
					case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
					case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
						return ServicioAdjuntos.buscarAdjuntoTablaAttach(instancia, numEmpresa, id);
				}
			}
			else if (tipo != AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria)
			{
				var id = getIdAdjunSeleccionada(fila);
				var idTabla = getIdTablaSeleccionada(fila);

				// The row's table id decides which table the attachment id belongs to, and so
				// which lookup service is called.
				switch (ServicioPropiedadesAdjun.obtenerTablaOrigenAdjun(idTabla))
				{
					case tablaOrigenAdjun.expadjun:
						adj = ServicioAdjuntos.buscarAdjuntoExpediente(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.expimage:
						adj = ServicioAdjuntos.buscarAdjuntoHistorialExpediente(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.expedcto:
						adj = ServicioAdjuntos.buscarDocumentoHistorialExpediente(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.docs:
						adj = ServicioDocumentos.buscarDocumento(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.cliadjun:
						adj = ServicioAdjuntos.buscarAdjuntoCliente(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.cliimage:
						adj = ServicioAdjuntos.buscarAdjuntoHistorialClientes(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.clidcto:
						adj = ServicioAdjuntos.buscarDocumentoHistorialClientes(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.podeadj:
						adj = ServicioPoderes.buscarAdjuntoPoder(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.attach:
						adj = ServicioAdjuntos.buscarAdjuntoTablaAttach(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.clivenadj:
						adj = ServicioAdjuntos.buscarClivenadj(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.socieAdjuntos:
						adj = ServicioAdjuntos.buscarAdjuntoDatSociales(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.cliobligdetailadj:
						adj = ServicioAdjuntos.buscarAdjuntoObligaciones(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.AdjuntosGeneral:
						adj = ServicioAdjuntos.BuscarAdjuntosGeneral(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.oporadjun:
						adj = ServicioAdjuntos.buscarAdjuntoOportunidades(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.opordcto:
						adj = ServicioAdjuntos.BuscarDocumentoOportunidad(instancia, numEmpresa, id);
						break;
					case tablaOrigenAdjun.contadjun:
						adj = ServicioAdjuntos.buscarAdjuntoContrario(instancia, numEmpresa, id);
						break;
					// An origin table with no lookup here shows a notice and leaves the result
					// null.
					default:
						Comun.Auxiliar.MessageBoxHelper.ShowInfo("Funcionalidad no implementada.");
						break;
				}
			}
			else
			{
				// An iyear of -1 gives a cliadjun; any other value gives an Expadjun. Only date,
				// title and path are taken from the row cells.
				if (iyear == -1)
					adj = new cliadjun();
				else
					adj = new Expadjun();

				adj.fecha = Convert.ToDateTime(getValue(fila, "fecha"));
				adj.titulo = Convert.ToString(getValue(fila, "titulo"));
				adj.ruta = Convert.ToString(getValue(fila, "nombre"));
			}
			return adj;
		}

		private void btnCorreo_Click(object sender, EventArgs e)
		{
			this.EnviarCorreo();
		}

		private void mnuCorreoPlantilla_Click(object sender, EventArgs e)
		{
			this.EnviarCorreo(usarPlantillaCorreo: true);
		}

		/// <summary>
		/// Builds an EnviarAdjuntosCorreo helper for the tab's context, collects the selected
		/// files' paths and hands both to AuxCorreos.EnviarCorreo.
		/// </summary>
		private void EnviarCorreo(configDocSign.tipoElementoFirmado tipoAccept = configDocSign.tipoElementoFirmado.Ninguno,
			bool usarPlantillaCorreo = false)
		{
			int codcli = icod;
			int codCliOportunidad = -1;

			// On the opportunities tab, the client code comes from codCliSubDirectorio and icod is
			// passed as the opportunity code.
			if (tipo == AdjuntosAuxiliar.TipoAdjunto.Oportunidades)
			{
				codcli = (int)codCliSubDirectorio.Value;
				codCliOportunidad = icod;
			}

			var viEnviarExpte = false;
			// Case mode is used for case and case-action tabs. It is also used for the billing,
			// document and prior-case types, and for the in-memory list, when both year and number
			// are positive.
			if (tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente || tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente ||
					((iyear > 0) && (inumexp > 0) && tipo == AdjuntosAuxiliar.TipoAdjunto.Facturas) ||
					((iyear > 0) && (inumexp > 0) && tipo == AdjuntosAuxiliar.TipoAdjunto.Proformas) ||
					((iyear > 0) && (inumexp > 0) && (tipo == AdjuntosAuxiliar.TipoAdjunto.Albaranes || tipo == AdjuntosAuxiliar.TipoAdjunto.Presupuestos
						|| tipo == AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo || tipo == AdjuntosAuxiliar.TipoAdjunto.Pedidos)) ||
					((iyear > 0) && (inumexp > 0) && tipo == AdjuntosAuxiliar.TipoAdjunto.PreviasExp) ||
					(tipo == AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria && inumexp > 0 && iyear > 0))
			{
				viEnviarExpte = true;
			}

			EnviarAdjuntosCorreo auxApps;

			// Accounts and charges linked to a related case use the related number and year and
			// always switch to case mode.
			if (tipo == AdjuntosAuxiliar.TipoAdjunto.Cuentas && iyearrelacionado > 0 && inumexprelacionado > 0)
			{
				viEnviarExpte = true;
				auxApps = new EnviarAdjuntosCorreo(
					instancia, numEmpresa, viEnviarExpte ? inumexprelacionado : -1, viEnviarExpte ? iyearrelacionado : -1,
					operador, codcli, viEnviarExpte, false, null, -1, -1, "", tipoAccept, codCliOportunidad);
			}
			else if (tipo == AdjuntosAuxiliar.TipoAdjunto.Cobros && iyearrelacionado > 0 && inumexprelacionado > 0)
			{
				viEnviarExpte = true;
				auxApps = new EnviarAdjuntosCorreo(
					instancia, numEmpresa, viEnviarExpte ? inumexprelacionado : -1, viEnviarExpte ? iyearrelacionado : -1,
					operador, codcli, viEnviarExpte, false, null, -1, -1, "", tipoAccept, codCliOportunidad);
			}
			else
			{
				// Only action tabs pass their action date and line. Every other tab passes null
				// and -1.
				DateTime? fecha = (tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente || tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente)
					? fechaAct
					: (DateTime?)null;
				int lin = (tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente || tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente)
					? linea
					: -1;
				auxApps = new EnviarAdjuntosCorreo(
					instancia, numEmpresa, viEnviarExpte ? inumexp : -1, viEnviarExpte ? iyear : -1,
					operador, codcli, viEnviarExpte, false, fecha, lin, -1, "", tipoAccept, codCliOportunidad);
			}

			List<string> lFicherosAdjuntar;

			// Action, predefined-action and in-memory-list tabs take each selected row's path
			// directly. All other tabs resolve paths through the helper's ObtenerRutas.
			switch (tipo)
			{
				case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
				case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
				case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
				case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
					lFicherosAdjuntar = new List<string>();
					foreach (DataGridViewRow fila in grid.SelectedRows)
						lFicherosAdjuntar.Add(getRutaFicheroSeleccionado(fila, false));
					break;
				case AdjuntosAuxiliar.TipoAdjunto.Notaria:
				case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
				default:
					lFicherosAdjuntar = auxApps.ObtenerRutas(grid.SelectedRows);
					break;
			}

			AuxCorreos.EnviarCorreo(tipo, operador, lFicherosAdjuntar, auxApps, configuracion, codCliSubDirectorio,
				icod, tipoAccept, usarPlantillaCorreo);
		}

		/// <summary>
		/// Toggles the requested flags on the attachment of each selected row and saves it. It
		/// returns early with no selection or with neither flag requested.
		/// </summary>
		private void MarcarAdjuntosSeleccionados(bool marcarAccesoCliente = false, bool marcarFavorito = false)
		{
			if (FilasSeleccionadas == 0) return;
			if (!marcarAccesoCliente && !marcarFavorito) return;

			// 30/04/2020.
			bool interno = tipo == AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria;

			foreach (DataGridViewRow fila in grid.SelectedRows)
			{
				IAdjunto adj = GetAdjuntoSeleccionado(fila);
				if (adj == null)
					continue;

				if (marcarAccesoCliente)
					((propiedadesAdjun)adj).publicarweb = !((propiedadesAdjun)adj).publicarweb.GetValueOrDefault();
				if (marcarFavorito)
					((propiedadesAdjun)adj).seleccionado = !((propiedadesAdjun)adj).seleccionado;

				ServicioAdjuntos.ActualizarIAdjunto(instancia, numEmpresa, adj);

				if (interno)
					fila.Cells[C_ACC_CLIENTES].Value = ((propiedadesAdjun)adj).publicarweb;
			}

			if (!interno)
				CargarTabla(true, true, true);
		}

		private void mnuCopiarAdjunto_Click(object sender, EventArgs e)
		{
			this.CopiarFicheros();
		}

		private void grid_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+C and Ctrl+V are marked as handled so the grid does not process the keys any
			// further after the files are copied or pasted.
			if (e.KeyData == (Keys.C | Keys.Control))
			{
				this.CopiarFicheros();
				e.Handled = true;
			}
			if (e.KeyData == (Keys.V | Keys.Control))
			{
				this.PegarFicheros();
				e.Handled = true;
			}
		}

		private void mnuPegarAdjunto_Click(object sender, EventArgs e)
		{
			this.PegarFicheros();
		}

		private void pnlPestañaDocumentacion_Resize(object sender, EventArgs e)
		{
			// Recomputes the button panel layout for the new size, using the width of the image
			// button panel.
			Comun.Auxiliar.Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
		}

		private void grid_SelectionChanged(object sender, EventArgs e)
		{
			// Enables or disables the buttons to match the new selection.
			HabilitarBotones();
		}
	}
}
