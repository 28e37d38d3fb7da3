/*
 * Manages the attachment tab of a client or expediente record. It deletes, encrypts and opens
 * attachments, and builds the menu for new documents. It also maps billing previa variants to
 * directories, attachment types and origin codes, and keeps the record's storage folder in step
 * with the attachment table. The CargarDatos* entry points store the identifying fields (icod,
 * inumexp, iyear, linea and so on) before delegating to CargarDatos, and later steps read those
 * fields. Folder sync goes through a cached SincronizarCarpeta in _syncCarpeta, whose event is
 * handled by OnFileSync; that handler re-links moved files and imports the rest through
 * AceptarImportacion.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using Comun.Seleccion;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaDocumentacion : UserControl
    {

        /// <summary>
        /// Deletes the document record through ServicioDocumentos only for the Cliente, Expediente
        /// and both actuación types; for any other tipo the call does nothing.
        /// </summary>
        private void eliminarAdjuntosDocMN(int idadjun)
        {
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    ServicioDocumentos.borrarDocumento(instancia, numEmpresa, idadjun);
                    break;
            }
        }
        public void CifradoArchivo(EOpcCifrado opcion)
        {
            // Picks the client code used for encryption. Cliente and ActuacionCliente use the
            // panel's icod; other types use codCliSubDirectorio, or -1 when that is null. For
            // example, an Expediente panel with no codCliSubDirectorio passes -1.
            int icodcliAux = tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente || tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente ? icod : codCliSubDirectorio ?? -1;
            Cifrado cifrado = new Cifrado(instancia, numEmpresa, icodcliAux, opcion);
            // Every selected grid row is turned into its attachment, so encryption works on the
            // whole multi-selection in one call.
            List<IAdjunto> adjuntos = grid.SelectedRows.Cast<System.Windows.Forms.DataGridViewRow>()
                                   .Select(item => GetAdjuntoSeleccionado(item)).ToList();
            cifrado.CifrarAdjunto(adjuntos);
            // The table is reloaded only when at least one file did not fail. If 3 files were
            // processed and all 3 produced errors, nothing changed and the reload is skipped.
            if (cifrado.ListaErrores.Count != cifrado.ListaFicheros.Count)
                CargarTabla(true, false);
        }
      
        /// <summary>
        /// A null or empty path means no file is selected, so nothing happens; if GestorDocs cannot
        /// open the file, the message it returns in error is shown.
        /// </summary>
        private void Ver()
        {
            string ruta = getRutaFicheroSeleccionado();
            if (string.IsNullOrEmpty(ruta))
                return;
            string error = "";
            if (!GestorDocs.Abrir(ruta, out error))
                MessageBoxHelper.ShowError(error);
        }
        private void OpcionesVisualizacion()
        {
            pnlDirectorioFicha.Visible = true;
            // The button strip is shown and laid out only when both MostrarBotonesGrid and
            // FiltroEstatico are true; otherwise it is hidden.
            if (!MostrarBotonesGrid || !FiltroEstatico)
            {
                pnlBotonera.Visible = false;                
            }
            else
            {
                Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
                // Once laid out, the strip is enabled or disabled according to _habilitarEdicion.
                DeshabilitarEdicion();
            }
        }
        private void DeshabilitarEdicion()
        {
            pnlBotonera.Enabled = _habilitarEdicion;
        }
        /// <summary>
        /// Keeps the last entry of the list as UltimoFicheroIncluido, or null for a null or empty
        /// list; for ["a.pdf", "b.doc"] it stores "b.doc".
        /// </summary>
        private void obtenerRutaRelativaUltimoAdjunto(List<string> rutasRelativasAdjuntos)
        {
            if (rutasRelativasAdjuntos != null && rutasRelativasAdjuntos.Count > 0)
                UltimoFicheroIncluido = rutasRelativasAdjuntos[rutasRelativasAdjuntos.Count - 1];
            else
                UltimoFicheroIncluido = null;
        }
        /// <summary>
        /// Fills a context menu with one entry per ShellNew option read from the registry and
        /// attaches it to the given button.
        /// </summary>
        private void CargarMenuBotonNuevo(Button boton)
        {
            var listaOpciones = Modelo.Configuracion.Registro.OpcionesNuevoMensaje();

            ContextMenuStrip context = new ContextMenuStrip();
            foreach (ShellNew item in listaOpciones)
            {
                ToolStripItem toolStripItem = new ToolStripMenuItem();
                // The ShellNew is kept in Tag so the shared click handler can recover which option
                // was picked and pass it to NuevoDocumento.
                toolStripItem.Tag = item;
                toolStripItem.Text = item.Nombre;
                toolStripItem.Click += (sender, args) =>
                {
                    ToolStripItem senderAsToolStripItem = sender as ToolStripItem;
                    NuevoDocumento((ShellNew)senderAsToolStripItem.Tag);
                };
                context.Items.Add(toolStripItem);
            }
            boton.ContextMenuStrip = context;
        }
        /// <summary>
        /// Chooses the wording of the confirmation. More than one item appends "s" to
        /// elementoEliminar and uses "Estos"; one or zero uses the singular with "Este".
        /// </summary>
        private bool ConfirmarBajaConCheck(int numero)
        {
            if (numero > 1)
                return MessageBoxHelper.ConfirmarBajaConCheck(string.Format("{0}s", elementoEliminar), "Estos", "");
            else
                return MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este", "");
        }
        private void MostrarOcultarBotones(bool visible)
        {
            // Has no effect unless FiltroEstatico is set.
            if (!FiltroEstatico)
                return;
            pnlBotonera.Visible = visible;
            pnlBotonesGridImagen.Visible = visible;
            // The chosen visibility is written to this registry key as well as applied to both
            // panels.
            Registro.modificarClave("Comun\\pnlPestañaDocumentacion\\VisibilidadBotones", "visible", visible);

        }

        /// <summary>
        /// Maps each previa variant to its storage directory, pairing the client and expediente
        /// variants of the same number; unknown values fall back to AdjuntosPrevias.
        /// </summary>
        private ObtenerConfiguracion.tipoDirectorio ObtenerTipoDirectorioPrevias(Modelo.Servicios.ServicioFacturacion.TipoPrevia tipoPrevia)
        {
            switch(tipoPrevia)
            {
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp:
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias;
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli1:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp1:
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias1;
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli2:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp2:
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias2;
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli3:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp3:
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias3;
                default:
                    return ObtenerConfiguracion.tipoDirectorio.AdjuntosPrevias;
            }           
        }

        /// <summary>
        /// Turns an origin code back into a selection type: codes 2 to 5 give the base, 1, 2 and 3
        /// client previa types. Any other code gives the base type, and expediente types are never
        /// returned.
        /// </summary>
        private frmSeleccionarAdjunto.Tipo ObtenerTipoAdjuntoFromOrigen(int origenPrevia)
        {
            switch (origenPrevia)
            {
                case 2:
                    return frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli;
                case 3:
                    return frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1;
                case 4:
                    return frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2;
                case 5:
                    return frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3;
                default:
                    return frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli;
            }
        }
        /// <summary>
        /// Reduces the eight previa variants to two attachment types, according to whether they are
        /// client or expediente variants; anything else becomes PreviasCli.
        /// </summary>
        private AdjuntosAuxiliar.TipoAdjunto ObtenerTipoAdjuntoPrevia(Modelo.Servicios.ServicioFacturacion.TipoPrevia tipoPrevia)
        {
            switch(tipoPrevia)
            {
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli1:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli2:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli3:
                    return AdjuntosAuxiliar.TipoAdjunto.PreviasCli;
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp1:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp2:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp3:
                    return AdjuntosAuxiliar.TipoAdjunto.PreviasExp;
                default:
                    return AdjuntosAuxiliar.TipoAdjunto.PreviasCli;
            }
        }

        /// <summary>
        /// Numeric origin code for a previa: the base variants give 2 and variants 1 to 3 give 3 to
        /// 5. For example, PreviExp2 gives 4, which ObtenerTipoAdjuntoFromOrigen maps to
        /// AdjuntosPreviasCli2 and ObtenerOrigenAdjuntosPrevias labels "Adjunto Previas2".
        /// </summary>
        private int ObtenerOrigenPrevias(Modelo.Servicios.ServicioFacturacion.TipoPrevia tipoPrevia)
        {
            switch (tipoPrevia)
            {
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp:
                    return 2;
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli1:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp1:
                    return 3;
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli2:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp2:
                    return 4;
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviCli3:
                case Modelo.Servicios.ServicioFacturacion.TipoPrevia.PreviExp3:
                    return 5;
                default:
                    return 2;
            }
        }

        /// <summary>
        /// Display label for an origin code, using the same 2 to 5 scheme; any other code gets the
        /// base label.
        /// </summary>
        private static string ObtenerOrigenAdjuntosPrevias(int origen)
        {
            switch(origen)
            {
                case 2:
                    return "Adjunto Previas";
                case 3:
                    return "Adjunto Previas1";
                case 4:
                    return "Adjunto Previas2";
                case 5:
                    return "Adjunto Previas3";
                default:
                    return "Adjunto Previas";
            }
        }
        /// <summary>
        /// Builds the record's folder as the DocumentoMN root plus the client or expediente
        /// subdirectory; any other tipo throws, so callers may use it only for those two.
        /// </summary>
        private string ObtenerRutaFicha()
        {
            string rutaFicha = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.DocumentoMN,  ObtenerConfiguracion.TipoRutaDefecto(instancia));
            string subdir = "";
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                    subdir = ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, icod);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                    subdir = ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, inumexp, iyear);
                    break;
                default:
                    throw new NotImplementedException();
            }
            // With an empty subdirectory the result is the bare root, which
            // SincronizarAdjuntosCarpeta detects in order to skip syncing.
            return Path.Combine(rutaFicha, subdir);
        }
        /// <summary>
        /// Handles the sync object's OnFileSync event. It narrows the candidate files, re-links
        /// attachments whose file moved, and then imports the rest, with the status message shown
        /// while it runs.
        /// </summary>
        private void OnFileSync(List<SincronizarCarpeta.ImportarDTO> importar, string rutaBase, bool recursivo, bool recargar, bool silent, TreeNode nodo)
        {            
            SetMensajeEstadoDirectorio(true);
            try
            {
                var listaRutas = ServicioAdjuntos.comprobarRutaRelativaEnTodasFichas(instancia, numEmpresa, importar.Select(x => x.pathParaSelect).ToList());
                // Only the entries whose pathParaSelect appears in the list returned by the
                // service are kept.
                importar = importar.Where(x => listaRutas.Contains(x.pathParaSelect)).ToList();

                if (importar.Count == 0)
                {
                    SetMensajeEstadoDirectorio(false);
                    return;
                }
                if (recursivo)
                {
                    // The record key: clients use icod with year 0, and expedientes use inumexp
                    // with iyear.
                    int icontrol = tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente ? icod : inumexp;
                    int? iyearControl = tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente ? 0 : iyear;
                    DataTable tablaCarpetasdoc = servicioCarpetasDoc.buscarTodasCarpetasdocExpediente(instancia, numEmpresa, icontrol, iyearControl.Value, true, false);
                    List<string> noexisten = ServicioAdjuntos.comprobarNombreArchivoEnFicha(instancia, numEmpresa, icontrol, iyearControl, importar.Select(x => x.nombreArchivo).ToList());

                    // Each name returned by comprobarNombreArchivoEnFicha is treated as a path
                    // relative to rutaBase.
                    foreach (var rutaRelativa in noexisten)
                    {
                        string rutaAbs = Path.Combine(rutaBase, rutaRelativa);
                        // Only when the stored file is no longer at its old location is the
                        // existing attachment re-linked to the new one, instead of being imported
                        // again.
                        if (!AppContext.AppContext.GestorDocumentacion.Existe(rutaAbs))
                        {
                            // Matches by bare file name and takes the first match, so among
                            // same-named files in different folders only the first is used.
                            SincronizarCarpeta.ImportarDTO dto = importar.Where(x => x.nombreArchivo == Path.GetFileName(rutaRelativa)).FirstOrDefault();
                            if (dto == null)
                                continue;
                            // Single quotes are doubled for the DataTable filter, so O'Neil.pdf
                            // becomes 'O''Neil.pdf'. Exactly one matching row is required; zero or
                            // several rows skip the file.
                            var rows = tabla.Select(string.Format("nombrecarta = '{0}'", rutaRelativa.Replace("'", "''")));
                            if (rows.Count() != 1)
                                continue;
                            int idadjun = (int)rows[0]["idadjunto"];
                            IAdjunto adjun;
                            if (tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente)
                                adjun = ServicioAdjuntos.buscarAdjuntoCliente(instancia, numEmpresa, idadjun);
                            else
                                adjun = ServicioAdjuntos.buscarAdjuntoExpediente(instancia, numEmpresa, idadjun);
                            if (adjun == null)
                                continue;
                            // Points the attachment at its new relative path and folder and saves
                            // it.
                            adjun.ruta = dto.pathRelativo;
                            adjun.idcarpeta = AuxCarpetasDoc.ObtenerIDCarpeta(instancia, numEmpresa, icontrol, iyearControl.Value, tablaCarpetasdoc, dto.carpeta);
                            ServicioAdjuntos.ActualizarIAdjunto(instancia, numEmpresa, adjun);
                            // Removing the DTO keeps the re-linked file out of the import that
                            // follows.
                            importar.Remove(dto);
                        }

                    }
                    // If every candidate was re-linked, the table is reloaded and no import runs.
                    if (importar.Count == 0)
                    {
                        CargarTabla(true);
                        SetMensajeEstadoDirectorio(false);
                        return;
                    }
                    // Files are imported in batches per folder so that each batch gets that
                    // folder's id; Invoke runs each import on the control's UI thread.
                    var agrupadoPorCarpeta = importar.GroupBy(x => x.carpeta);
                    foreach (var grupo in agrupadoPorCarpeta)
                    {
                        int? idCarpeta = AuxCarpetasDoc.ObtenerIDCarpeta(instancia, numEmpresa, icontrol, iyearControl.Value, tablaCarpetasdoc, grupo.Key);
                        this.Invoke(new Action(() =>
                        {
                            AceptarImportacion(true, false, AdjuntosAuxiliar.TipoAdjunto.Cliente, false, true, idCarpeta, false, silent, null, grupo.Select(x => x.pathCompleto).ToArray());
                        }));
                    }
                }
                else
                {
                    // Without recursion, all the files go in one batch with no folder id.
                    this.Invoke(new Action(() =>
                    {
                        AceptarImportacion(true, false, AdjuntosAuxiliar.TipoAdjunto.Cliente, false, true, null, true, silent, null, importar.Select(x => x.pathCompleto).ToArray());
                    }));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the event source does not see the
                // failure.
                LogManager.RecordError("Excepción no contemplada: " + ex.ToString());
            }
            finally
            {
                // The finally block clears the status even after the early returns. Those returns
                // skip the recargar reload below, which runs only when the try block reaches its
                // end.
                SetMensajeEstadoDirectorio(false);
            }
            if (recargar)
                CargarTabla(true);
        }

        private void SincronizarAdjuntosCarpeta(bool recargarAntes, bool recargarDespues = false, bool async = false)
        {
            // Throws when the record type cannot auto-sync; callers check
            // puedeSincronizarAdjuntosCarpeta first.
            if (!puedeSincronizarAdjuntosCarpeta)
                throw new Exception("Este tipo de ficha no puede autosincronizar");

            // A visible status panel marks a sync in progress. In recursive mode the running sync
            // is cancelled and a new one is started; otherwise the user is told and the call
            // returns.
            if (pnlEstado.Visible)
            {
                if (tieneDirectorioFichaRecursivo)
                {
                    _syncCarpeta?.Cancelar();
                    _syncCarpeta = null;
                }
                else
                {
                    MessageBoxHelper.ShowInfo("Ya hay una operación de sincronización de adjuntos en proceso.");
                    return;
                }
            }

            if (recargarAntes)
                CargarTabla();

            string rutaFicha = ObtenerRutaFicha();
            string rutaOrigen = rutaFicha;
            // Stops when the record folder does not exist, or when it equals the DocumentoMN root
            // because the record has no subdirectory.
            if (!GestorDocs.Existe(rutaOrigen))
                return;
            string rutadir = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.DocumentoMN, ObtenerConfiguracion.TipoRutaDefecto(instancia));
            if (rutaOrigen == rutadir)
                return;

            // When a folder node is selected in the tree, the origin narrows to that subfolder and
            // the cached sync is dropped, so a new one is built for it.
            if (tieneDirectorioFichaRecursivo && tree.SelectedNode.Tag is carpetasDoc)
            {
                int idcarpeta = ((carpetasDoc)tree.SelectedNode.Tag).idcarpeta;
                string rutaSub = servicioCarpetasDoc.calcularRutaRelativa(instancia, numEmpresa, idcarpeta);
                rutaOrigen = Path.Combine(rutaOrigen, rutaSub);
                if(!GestorDocs.Existe(rutaOrigen))
                    return;
                _syncCarpeta = null;
            }

            // An existing sync object is reused; its event handler is subscribed only when it is
            // created, so it is never attached twice. The table is passed by reference.
            if (_syncCarpeta == null)
            {
                _syncCarpeta = new SincronizarCarpeta(ref tabla, rutadir, rutaFicha, rutaOrigen, tieneDirectorioFichaRecursivo);
                _syncCarpeta.OnFileSync += OnFileSync;
            }

            // The folder tree is synced only when the origin is a subfolder of the record folder;
            // clients use year 0 here as well.
            if(rutaFicha != rutaOrigen)
            {
                int icontrol = tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente ? icod : inumexp;
                int irelControl = tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente ? 0 : iyear;
                _syncCarpeta.SincronizarArbolCarpetas(instancia, numEmpresa, icontrol, irelControl);
            }

            _syncCarpeta.Sincronizar(recargarDespues, async, tree.SelectedNode);
        }

        /// <summary>
        /// Creates the record folder when it is missing, then opens it in the shell.
        /// </summary>
        private void IrACarpetaAlmacenamiento()
        {
            string rutaFicha = ObtenerRutaFicha();
            if (!Directory.Exists(rutaFicha))
                Directory.CreateDirectory(rutaFicha);
            Process.Start(rutaFicha);
        }
        private void abrirUbicacion()
        {
            // Three outcomes: the folder exists and is opened, nothing is selected (null path), or
            // the path does not point to an existing folder.
            string ruta = getRutaFicheroSeleccionado(soloCarpeta: true);
            if (Directory.Exists(ruta))
                Process.Start(ruta);
            else if (ruta == null)
                MessageBox.Show("Debe seleccionar un adjunto", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show("Ha ocurrido un error al abrir la carpeta", "Advertencia", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Supported only for Cliente and Expediente; any other tipo returns without showing a
        /// form.
        /// </summary>
        private void EditarDirectorioFicha()
        {
            frmEditarDirectorioFicha form = null;
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                    form = new frmEditarDirectorioFicha(icod);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                    form = new frmEditarDirectorioFicha(inumexp, iyear);
                    break;
            }
            if (form == null)
                return;

            if (form.ShowDialog() == DialogResult.OK)
            {
                CargarTabla();
                if (puedeSincronizarAdjuntosCarpeta)
                {
                    // After the directory changes, the cached recursion flag and the sync object
                    // are reset, so the next sync uses the new directory.
                    _dirFichRecur = null;
                    _syncCarpeta = null;
                    SincronizarAdjuntosCarpeta(false);
                }
            }
        }

        public void ordenarPorFecha(bool usarRegistro=false)
        {
            try
            {
                // With usarRegistro, a saved row order in the grid's registry key wins and the
                // date sort is skipped.
                if (usarRegistro && !string.IsNullOrWhiteSpace(Modelo.Configuracion.Registro.leerClave(grid.ClaveRegistro, GarraNix.CLAVE_ORDEN_FILA)))
                    return;
                DataView tabla_ordenada = tabla.DefaultView;
                tabla_ordenada.Sort = this.COL_FECHA + " DESC";
                // Replaces tabla with a copy sorted by date, newest first; if anything throws,
                // tabla keeps its previous order.
                tabla = tabla_ordenada.ToTable();
            }
            catch (Exception)
            {

            }
        }
        private void inicializarPanelFiltros()
        {
            List<FiltroDataTable> filtrosDatatable;
            List<FiltroDataTable> filtrosDatatableFecha;
            filtrosDatatable = Comun.Adjuntos.AdjuntosAuxiliar.GetFiltrosDataTable(configuracion, tipo, col_titulo, COL_NOMBRE_DOCUMENTO);
            filtrosDatatableFecha = Comun.Adjuntos.AdjuntosAuxiliar.GetFiltrosDataTableFecha(tipo);
            this.pnlFiltro.FiltrosBuscar = filtrosDatatable;
            this.pnlFiltro.FiltrosFecha = filtrosDatatableFecha;
            // The filter panel reports changes of filter and of selection type through these two
            // handlers.
            pnlFiltro.FiltroCambiado += new Comun.pnlFiltro.FiltroCambiadoHandler(pnlFiltro_EventoFiltroCambiado);
            pnlFiltro.TipoSeleccionCambiada += new pnlFiltro.TipoSeleccionCambiadaHandler(pnlFiltro_TipoSeleccionCambiada);
            mnuMostrarEnAltas.Checked = Registro.MostrarVentanaAltaDocumento;

            // The versioning menu is checked only for actuación panels when versioning is enabled
            // in the configuration.
            mnuVersionadoDocumentos.Checked = TipoActuacion && configuracion.bVersionadoDocumentos;
        }
        public void CargarDatosArticulo(ContextoUsu contexto, int icod)
        {
            CargarDatos(contexto, icod, AdjuntosAuxiliar.TipoAdjunto.Articulo);
        }
        public void CargarDatosContrario(ContextoUsu contexto, int codcolab)
        {
            CargarDatos(contexto, codcolab, AdjuntosAuxiliar.TipoAdjunto.Contrario);
        }
        public void CargarDatosTratamiento(ContextoUsu contexto, int idsegodont)
        {            
        }
        /// <summary>
        /// Loads the client's attachments. An automatic folder sync happens only when the record is
        /// being opened, tipo is still Cliente and the configuration enables it.
        /// </summary>
        public void CargarDatosCliente(ContextoUsu contexto, int icod, bool abriendoFicha = false)
        {
            CargarDatos(contexto, icod, AdjuntosAuxiliar.TipoAdjunto.Cliente);
            if (abriendoFicha && tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente && configuracion.bSincronizarAdjuntosCarpeta)
                SincronizarAdjuntosCarpeta(false);
            // fichaAbierta is set only after the optional sync.
            fichaAbierta = abriendoFicha;
        }
        public void CargarDatosContagastos(ContextoUsu contexto, contagastos contagasto)
        {
            // Requires icodcli to have a value; the client code becomes icod before loading.
            icod = contagasto.icodcli.Value;
            CargarDatos(contexto, icod, AdjuntosAuxiliar.TipoAdjunto.FacturaRecibida, contagasto);
        }
        /// <summary>
        /// Stores all invoice identifiers in fields first, because CargarDatos is given only the
        /// client code and type.
        /// </summary>
        public void CargarDatosFacturas(ContextoUsu contexto, int icod, int inumexp, int iyear, int numfact, string serie, int subusu, int yearfact, int tipoprof)
        {
            this.numfact = numfact;
            this.serie = serie;
            this.subusu = subusu;
            this.yearfact = yearfact;
            this.tipoprof = tipoprof;
            this.inumexp = inumexp;
            this.icod = icod;
            this.iyear = iyear;

            // A positive tipoprof picks the document type: 1 proformas, 2 presupuestos, 3
            // albaranes, 4 pedidos, 5 partes de trabajo. Other positive values stay Proformas, and
            // zero or less loads invoices.
            if (tipoprof > 0)//mostrar adjuntos de proformas
            {
                // This local tipo shadows the field and only chooses the type passed to
                // CargarDatos.
                var tipo = AdjuntosAuxiliar.TipoAdjunto.Proformas;
                switch (tipoprof)
                {
                    case 1:
                        tipo = AdjuntosAuxiliar.TipoAdjunto.Proformas;
                        break;
                    case 2:
                        tipo = AdjuntosAuxiliar.TipoAdjunto.Presupuestos;
                        break;
                    case 3:
                        tipo = AdjuntosAuxiliar.TipoAdjunto.Albaranes;
                        break;
                    case 4:
                        tipo = AdjuntosAuxiliar.TipoAdjunto.Pedidos;
                        break;
                    case 5:
                        tipo = AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo;
                        break;
                }
                CargarDatos(contexto, icod,tipo);
            }
            else
                CargarDatos(contexto, icod, AdjuntosAuxiliar.TipoAdjunto.Facturas);
        }
        public void CargarDatosCobros(ContextoUsu contexto, int icod, int idprev, int? inumexp = null, int? iyear = null)
        {
            this.icod = icod;
            this.idprev = idprev;
            // A missing related expediente is stored as -1 for both number and year.
            this.inumexprelacionado = inumexp ?? -1;
            this.iyearrelacionado = iyear ?? -1;
            CargarDatos(contexto, icod, AdjuntosAuxiliar.TipoAdjunto.Cobros);
        }
        public void CargarDatosCuentas(ContextoUsu contexto, int icod, int linea, DateTime fecha, int? inumexp = null, int? iyear = null)
        {
            this.linea = linea;
            this.fecha = fecha;
            // As in CargarDatosCobros, a null expediente number or year is stored as -1.
            this.inumexprelacionado = inumexp ?? -1;
            this.iyearrelacionado = iyear ?? -1;
            CargarDatos(contexto, icod, AdjuntosAuxiliar.TipoAdjunto.Cuentas);
        }

        /// <summary>
        /// Uses the CargarDatos overload that takes number and year.
        /// </summary>
        public void CargarDatosExpediente(ContextoUsu contexto, int inumexp, int iyear, bool abriendoFicha = false)
        {
            CargarDatos(contexto, inumexp, iyear, null);
            // The same auto-sync rule as for clients, applied to Expediente.
            if (abriendoFicha && tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente && configuracion.bSincronizarAdjuntosCarpeta)
                SincronizarAdjuntosCarpeta(false);
            fichaAbierta = abriendoFicha;
        }
        public void CargarDatosActuacionCliente(ContextoUsu contexto, int icod, DateTime dfechaact, int linea)
        {
            this.fechaAct = dfechaact;
            this.icod = icod;
            this.linea = linea;
            CargarDatos(contexto, icod, AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente);
        }

        /// <summary>
        /// Passes -1 as the code; the actuación is identified by the inumexp, iyear, fechaAct and
        /// linea fields set just before.
        /// </summary>
        public void CargarDatosActuacionExpediente(ContextoUsu contexto, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.fechaAct = dfechaact;
            this.linea = linea;
            CargarDatos(contexto, -1, AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente);
        }
    }
}
