/*
 * Handles the panel's buttons, menus and grid paint events, and holds the per-type rules that
 * decide which features apply. Read-only properties derived from tipo gate the folder tree, folder
 * sync and loading of attachment properties, so their answers depend on tipo being set first. Most
 * actions walk grid.SelectedRows, call the attachment helpers or services for each row, then call
 * CargarTabla so the grid shows the result. The file tools (PDF/A conversion, merging, zipping)
 * create new files and feed them back through AceptarImportacion as new attachments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.Auxiliar;
using Comun.DocManager;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Entidades.Generic.Adjuntos;
using Modelo.Entidades.Generic.UsuX;
using Comun.PlantillasWord.Auxiliar;
using static Modelo.Factorias.Servicios;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaDocumentacion : UserControl
    {
        /// <summary>
        /// Caches the answer of tieneDirectorioFichaRecursivo once it has been computed. The getter
        /// never clears it, so a later change of tipo or record does not change the answer it
        /// returns.
        /// </summary>
        private bool? _dirFichRecur;
        private List<tiposAdjun> _cacheTiposAdj;
        /// <summary>
        /// Prefijo de nombre de documento por tipo de adjunto exceptuado de la carpeta; las carpetas de esta versión no guardan excepciones, queda vacía.
        /// </summary>
        private readonly Dictionary<int, string> CacheExcepcionesTipo = new Dictionary<int, string>();

        /// <summary>
        /// El árbol de carpetas sólo existe para clientes y expedientes.
        /// </summary>
        private bool arbolCarpetasVisible
        {
            get { return tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente || tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente; }
        }

        /// <summary>
        /// Tipos cuyos adjuntos se cargan con sus propiedades (favorito, acceso cliente, tipo, versión).
        /// </summary>
        private bool UsaPropiedadesAdjun
        {
            get
            {
                // Example: Tratamiento returns false, while Cliente falls to default and returns
                // true. Any enum member not listed here also gets true.
                switch (tipo)
                {
                    case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                    case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                    case AdjuntosAuxiliar.TipoAdjunto.FacturaRecibida:
                    case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                    case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                    case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
                        return false;
                    default:
                        return true;
                }
            }
        }

        /// <summary>
        /// Sólo las fichas de cliente y expediente tienen carpeta propia que sincronizar.
        /// </summary>
        private bool puedeSincronizarAdjuntosCarpeta
        {
            get { return tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente || tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente; }
        }

        /// <summary>
        /// La carpeta de la ficha se ha elegido como recursiva (incluye subcarpetas) y la configuración lo permite.
        /// </summary>
        private bool tieneDirectorioFichaRecursivo
        {
            get
            {
                if (!_dirFichRecur.HasValue)
                {
                    DirectorioFicha directorio = null;
                    // With the option off, no lookup is made and the cached result is false.
                    if (configuracion.bPermitirDirectorioFichaRecursivo)
                    {
                        // Clients are looked up by icod with no year, and cases by inumexp and
                        // iyear. Every other type leaves directorio null, which also gives false.
                        if (tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente)
                            directorio = ServicioAdjuntos.buscarDirectorioficha(instancia, numEmpresa, DirectorioFicha.ETipoFicha.Cliente, icod, null);
                        else if (tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente)
                            directorio = ServicioAdjuntos.buscarDirectorioficha(instancia, numEmpresa, DirectorioFicha.ETipoFicha.Caso, inumexp, iyear);
                    }
                    // True only when a folder was found and it is marked recursive.
                    _dirFichRecur = directorio != null && directorio.recursivo;
                }
                return _dirFichRecur.Value;
            }
        }

        private bool TipoActuacion
        {
            get { return tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente || tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente; }
        }

        /// <summary>
        /// Muestra u oculta la botonera según lo guardado en el registro.
        /// </summary>
        private void CargarVisibilidadBotones()
        {
            bool visible = Registro.leerClave("Comun\\pnlPestañaDocumentacion\\VisibilidadBotones", "visible", true);
            // One value drives both the toolbar and the grid image buttons, so they always show or
            // hide together.
            pnlBotonera.Visible = pnlBotonesGridImagen.Visible = visible;
        }

        private void firmar(Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.TipoVisor visor, string modo)
        {
            // The web viewer is refused before the selection is checked, so the user sees the
            // viewer message even with nothing selected.
            if (visor == Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.TipoVisor.Web)
            {
                MessageBoxHelper.ShowInfo("Para firmar documentos es necesario seleccionar Adobe como visor predeterminado en el menú de configuración");
                return;
            }
            if (FilasSeleccionadas == 0)
            {
                MessageBoxHelper.ShowInfo("Selecciona un documento.");
                return;
            }
            // Any mode other than "Digital" selects Wacom signing.
            WordHelper.accionImprimir accion = modo == "Digital" ? WordHelper.accionImprimir.firmaDigital : WordHelper.accionImprimir.firmaWacom;
            // Each selected row is signed separately. A single reload follows the loop rather than
            // one per file.
            foreach (DataGridViewRow fila in grid.SelectedRows)
                AdjuntoHelper.Firmar(instancia, numEmpresa, operador, getRutaFicheroSeleccionado(fila), GetAdjuntoSeleccionado(fila), accion);
            CargarTabla(true, false, true);
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            AbrirControlAdjuntos();
        }

        private void btnBuscar_Click_1(object sender, EventArgs e)
        {
            MostrarOcultarFiltro();
        }

        private void btnFavoritos_Click(object sender, EventArgs e)
        {
            MarcarFavoritos();
        }

        private void btnMaximizar_Click(object sender, EventArgs e)
        {
            frmMostrarAdjuntos frm = new frmMostrarAdjuntos(HabilitarEdicion);
            // Only these five record types have a loader on frmMostrarAdjuntos. For any other type
            // the form is disposed without being shown and no reload happens.
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                    frm.CargarDatosCliente(contexto, icod);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                    frm.CargarDatosExpediente(contexto, inumexp, iyear);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                    frm.CargarDatosActuacionCliente(contexto, icod, fechaAct, linea);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    frm.CargarDatosActuacionExpediente(contexto, inumexp, iyear, fechaAct, linea);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                    frm.CargarDatosOportunidades(contexto, icod, -1);
                    break;
                default:
                    frm.Dispose();
                    return;
            }
            frm.WindowState = FormWindowState.Maximized;
            // ShowDialog blocks, so the reload below runs only after the user closes the form and
            // can pick up changes made there.
            frm.ShowDialog(this);
            CargarTabla(true, false, true);
        }

        private void btnVersiones_Click(object sender, EventArgs e)
        {
            VerPropiedades();
        }

        private void mnuVersionarDocumento_Click(object sender, EventArgs e)
        {
            VerPropiedades();
        }

        private void mnuVersionadoDocumentos_Click(object sender, EventArgs e)
        {
            // Toggles the check and copies it into ForzarVersionado before refreshing which
            // buttons are shown.
            mnuVersionadoDocumentos.Checked = !mnuVersionadoDocumentos.Checked;
            ForzarVersionado = mnuVersionadoDocumentos.Checked;
            MostrarOcultarBotones();
        }

        private void mnuMostrarEnAltas_Click(object sender, EventArgs e)
        {
            mnuMostrarEnAltas.Checked = !mnuMostrarEnAltas.Checked;
            Registro.MostrarVentanaAltaDocumento = mnuMostrarEnAltas.Checked;
        }

        private void lnkDirectorioFicha_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IrACarpetaAlmacenamiento();
        }

        private void mnuSincronizarAdjuntosCarpeta_Click(object sender, EventArgs e)
        {
            // Does nothing for types other than client or case.
            if (puedeSincronizarAdjuntosCarpeta)
                SincronizarAdjuntosCarpeta(true, true);
        }

        private void mnuFirmaOnline_Click(object sender, EventArgs e)
        {
            AceptacionWeb(Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.documento);
        }

        private void mnuAcceptCorreo_Click(object sender, EventArgs e)
        {
            AceptacionWeb(Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.correo);
        }

        private void mnuAcceptDocWhatsapp_Click(object sender, EventArgs e)
        {
            AceptarTextoWhatsapp();
        }

        private void mnuConvertirPdfA_Click(object sender, EventArgs e)
        {
            List<string> rutas = ObtenerRutasSeleccionFicheros();
            // Stops before any conversion when nothing is selected or the PDF/A check fails.
            if (rutas.Count == 0 || !Modelo.PDF.PDFConverter.ComprobarWordPDFA()) return;
            List<string> pdfs = new List<string>();
            foreach (string ruta in rutas)
            {
                string pdf = WordHelper.ConvertirDocaAPdf(ruta, true, true, true);
                // A failed conversion returns empty and is skipped, so one bad file does not block
                // the others from being imported.
                if (!string.IsNullOrEmpty(pdf)) pdfs.Add(pdf);
            }
            if (pdfs.Count > 0)
                AceptarImportacion(false, false, AdjuntosAuxiliar.TipoAdjunto.Ninguno, true, Ficheros: pdfs.ToArray());
        }

        private void mnuUnificarPdfA_Click(object sender, EventArgs e)
        {
            List<string> rutas = ObtenerRutasSeleccionFicheros();
            // Merging needs at least two files. With zero or one selected, the user gets a message
            // and nothing is created.
            if (rutas.Count < 2)
            {
                MessageBoxHelper.ShowInfo("Selecciona al menos dos documentos.");
                return;
            }
            string pdf = HerramientasPdf.UnificarEnPdf(rutas, true);
            if (!string.IsNullOrEmpty(pdf))
                AceptarImportacion(false, false, AdjuntosAuxiliar.TipoAdjunto.Ninguno, true, Ficheros: new[] { pdf });
        }

        private void mnuComprimirZip_Click(object sender, EventArgs e)
        {
            List<string> rutas = ObtenerRutasSeleccionFicheros();
            if (rutas.Count == 0) return;
            string error;
            string zip = HerramientasPdf.ComprimirFicheros(rutas, out error);
            // An error takes precedence over a returned path: if both are set, only the message is
            // shown and nothing is imported.
            if (!string.IsNullOrEmpty(error))
                MessageBoxHelper.ShowInfo(error);
            else if (!string.IsNullOrEmpty(zip))
                AceptarImportacion(false, false, AdjuntosAuxiliar.TipoAdjunto.Ninguno, false, Ficheros: new[] { zip });
        }

        private void mnuMoverACarpeta_Click(object sender, EventArgs e)
        {
            // Only client and case records have folders, so every other type returns here.
            if (FilasSeleccionadas == 0 || !arbolCarpetasVisible) return;
            // Cases are keyed by inumexp and iyear, and clients by icod with year 0.
            int codigo = tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente ? inumexp : icod;
            int year = tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente ? iyear : 0;
            using (frmSeleccionarCarpeta frm = new frmSeleccionarCarpeta(instancia, numEmpresa, codigo, year))
            {
                if (frm.ShowDialog() != DialogResult.OK) return;
                // A chosen id of 0 is turned into null before it is saved.
                int? idcarpeta = (frm.idcarpeta == 0) ? null : frm.idcarpeta;
                foreach (DataGridViewRow fila in grid.SelectedRows)
                {
                    IAdjunto adjunto = GetAdjuntoSeleccionado(fila);
                    if (adjunto == null) continue;
                    // The attachment's runtime class name, lower-cased, is passed with its id to
                    // say which kind of attachment is being moved.
                    ServicioAdjuntos.actualizarCarpetaAdjuntos(instancia, numEmpresa, getIdAdjunSeleccionada(fila), adjunto.GetType().Name.ToLowerInvariant(), idcarpeta);
                }
            }
            // Reached only when the dialog returned OK, since cancelling returns from inside the
            // using block.
            CargarTabla(true, true, true);
        }

        private void menuContextualRejilla_Opening(object sender, CancelEventArgs e)
        {
            // Re-evaluates the button state each time the context menu opens, so its entries match
            // the current selection.
            HabilitarBotones();
        }

        private void pnlFiltro_Load(object sender, EventArgs e)
        {
            VisibilidadFiltro(true, false);
        }

        private void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A negative column index comes from the row header. Sorting also needs a loaded
            // table.
            if (e.ColumnIndex >= 0 && tabla != null)
                DoSort(e.ColumnIndex);
        }

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips header rows and rows not bound to a DataRowView, such as the new-row
            // placeholder.
            if (e.RowIndex < 0 || !(grid.Rows[e.RowIndex].DataBoundItem is DataRowView)) return;
            string nombreColumna = grid.Columns[e.ColumnIndex].Name;
            // The modification date is filled lazily. Only when the cell is being formatted and is
            // empty does the cache read it for that row's file, so files in rows never shown are
            // not touched.
            if (nombreColumna == COLUMNA_FECHA_MODIFICACION && (e.Value == null || e.Value == DBNull.Value))
            {
                DataRow fila = ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row;
                _cacheDatosFichero.GetFechaModificacion(fila, getRutaFicheroSeleccionado(grid.Rows[e.RowIndex]));
            }
            else if (nombreColumna == FileInfoCache.CELDA_EXISTE && !_cacheDatosFichero.Indexed(e.RowIndex))
                _cacheDatosFichero.SetIndex(grid, e.RowIndex, getRutaFicheroSeleccionado(grid.Rows[e.RowIndex]));
        }

        private void grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex < 0 || !(grid.Rows[e.RowIndex].DataBoundItem is DataRowView)) return;
            DataRow fila = ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row;
            // A row turns grey only when the existence column is present and holds false. A
            // missing column or a DBNull value leaves it black.
            bool noExiste = fila.Table.Columns.Contains(FileInfoCache.CELDA_EXISTE) && fila[FileInfoCache.CELDA_EXISTE] is bool && !(bool)fila[FileInfoCache.CELDA_EXISTE];
            grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = noExiste ? Color.Gray : Color.Black;
        }

        private void tree_AfterExpandCollapse(object sender, TreeViewEventArgs e)
        {
            // Repaints the whole tree after any expand or collapse.
            tree.Invalidate();
        }

        private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The tree raises owner-draw events, but every node is still drawn by the system.
            e.DrawDefault = true;
        }
    }
}
