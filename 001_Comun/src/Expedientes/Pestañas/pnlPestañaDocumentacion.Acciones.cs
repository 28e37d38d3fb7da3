/*
 * Public actions of the documentation tab. Each loader first stores its context fields (contexto,
 * icod, tipo, inumexp, iyear, linea and others) and then goes through CargarDatos, which builds
 * the grid, fills the table and sets up the buttons. The import paths (file picker, folder,
 * clipboard, scanner refresh) all end in AceptarImportacion, which can first copy files to
 * temporary paths through copiarFichACarpetaTm and the shared copiaraTmp flag.
 * grabarAdjuntosEnMemoria turns each row of the in-memory table into an AdjuntoClase and hands two
 * lists to AdjuntoHelper.RealizarImportacionEnMemoria. Most other actions work on the selected
 * grid rows, and the field tipo decides which codes and branches they use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Collections.Specialized;
using Controles.IxraLix;
using System.IO;
using Comun.Escaner;
using Comun.Adjuntos;
using Comun.Auxiliar;
using Comun.DocManager;
using Comun.Seleccion;
using Modelo.Entidades;
using Modelo.Conversores;


namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaDocumentacion : UserControl
    {

        #region Métodos varios y de carga de datos

        /// <summary>
        /// Loads an in-memory list keyed by a client code. The predefined-action flag is stored
        /// before the load, and icodcli becomes icod.
        /// </summary>
        public void CargarDatosListaAdjuntosEnMemoria(Modelo.Contexto.ContextoUsu contexto, int icodcli, bool esActuPredef = false)
        {
            this._esActuPredef = esActuPredef;
            CargarDatos(contexto, icodcli, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria);
        }

        /// <summary>
        /// Loads an in-memory list for a case record. icod is passed as -1, so the stored inumexp
        /// and iyear identify the list. For example, AbrirDocManager then falls back to inumexp
        /// because icod is not above -1.
        /// </summary>
        public void CargarDatosListaAdjuntosEnMemoria(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear)
        {
            this.inumexp = inumexp;
            this.iyear = iyear;
            CargarDatos(contexto, -1, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria);
        }

        /// <summary>
        /// Loads previews. Missing inumexp or iyear become -1. The origin and the attachment type
        /// are both derived from tipoPrevia before CargarDatos runs.
        /// </summary>
        public void CargarDatosPrevias(Modelo.Contexto.ContextoUsu contexto, int icod, int linea, DateTime fecha, Modelo.Servicios.ServicioFacturacion.TipoPrevia tipoPrevia, int? inumexp = null, int? iyear = null)
        {
            this.linea = linea;
            this.fecha = fecha;
            this.inumexp = inumexp ?? -1;
            this.iyear = iyear ?? -1;
            this.tipoPrevia = tipoPrevia;
            origenPrevia = ObtenerOrigenPrevias(tipoPrevia);
            CargarDatos(contexto, icod, ObtenerTipoAdjuntoPrevia(tipoPrevia));
        }

        /// <summary>
        /// Loads a case record's documentation. icod is -1 because the record is identified by
        /// inumexp, iyear and the optional follow-up phase stored here.
        /// </summary>
        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear, int? idfaseseg)
        {
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.idfaseseg = idfaseseg;
            CargarDatos(contexto, -1, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente);
        }

        /// <summary>
        /// Main loader. contexto, icod and tipo must be set before CrearRejilla and CargarTabla,
        /// which read the shared fields. treeInicializado stays false while the table loads and
        /// becomes true afterwards. The buttons are shown and enabled only once the data is loaded.
        /// </summary>
        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int icod, AdjuntosAuxiliar.TipoAdjunto tipo, contagastos contagasto = null)
        {
            this.contexto = contexto;
            this.icod = icod;
            this.tipo = tipo;
            treeInicializado = false;
            CrearRejilla();
            CargarTabla(RecargarSiempre, true, false, contagasto);
            treeInicializado = true;
            MostrarOcultarBotones();
            HabilitarBotones();
        }

        /// <summary>
        /// Same sequence as the overload above, with no contagastos passed to CargarTabla.
        /// </summary>
        public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int icod, AdjuntosAuxiliar.TipoAdjunto tipo)
        {
            this.contexto = contexto;
            this.icod = icod;
            this.tipo = tipo;
            treeInicializado = false;
            CrearRejilla();
            CargarTabla(RecargarSiempre, true, false, null);
            treeInicializado = true;
            MostrarOcultarBotones();
            HabilitarBotones();
        }

        /// <summary>
        /// Only stores the three context fields, without building the grid or loading anything. A
        /// caller that needs data shown must still call one of the CargarDatos overloads.
        /// </summary>
        public void EstablecerConfiguraciones(Modelo.Contexto.ContextoUsu contexto, int icod, AdjuntosAuxiliar.TipoAdjunto tipo)
        {
            this.contexto = contexto;
            this.icod = icod;
            this.tipo = tipo;
        }

        /// <summary>
        /// Treatment attachments. idsegodont, linea and fechaAct are stored here because
        /// CargarDatos only sets contexto, icod and tipo. tipo is fixed to Tratamiento before the
        /// delegate call reads it.
        /// </summary>
        public void CargarAdjuntosTratamiento(Modelo.Contexto.ContextoUsu contexto, int idsegodont, int icod, System.DateTime dfechaact, int linea)
        {
            this.contexto = contexto;
            this.icod = icod;
            this.idsegodont = idsegodont;
            this.linea = linea;
            this.fechaAct = dfechaact;
            this.tipo = Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Tratamiento;
            CargarDatos(contexto, icod, this.tipo);
        }

        /// <summary>
        /// Runs only when a temporary print folder id is set and the tab holds an in-memory list.
        /// The received path is imported as a document and copied to a temporary path.
        /// </summary>
        public void RecibirDatosRefresco()
        {
            if (idImprimirCarpetaTemporal > 0 && tipo == AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria)
            {
                EnviarDatos.DatosRefrescar datos = EnviarDatos.RecibirDatosRefrescar(idImprimirCarpetaTemporal);
                // The character buffer can be longer than the path, so only the first
                // tamRutaFichero characters form the string.
                string ruta = new string(datos.RutaFichero, 0, (int)datos.tamRutaFichero);
                Importar(true, AdjuntosAuxiliar.TipoAdjunto.Ninguno, true, ruta);
            }
        }

        #endregion

        #region Asociar cosas, grabar, guardar, etc

        /// <summary>
        /// Crea un nuevo documento pdf y lo abre en el visor
        /// </summary>
        /// <param name="marcarCheckPlantilla">Marca el asociar plantilla (realmente es para poder crear un pdf sin asociar plantilla)</param>
        public void CrearNuevoDocumento(bool marcarCheckPlantilla = false)
        {
            // Passes null as the first argument. The flag only controls whether the new document
            // starts with the template option checked.
            NuevoDocumento(null, nuevoConPlantilla: marcarCheckPlantilla);
        }

        /// <summary>
        /// True only for names ending in ".pdf", ignoring case under the current culture. A null
        /// name gives false. grabarAdjuntosEnMemoria uses this to skip the open-file check for
        /// PDFs.
        /// </summary>
        private bool esFicheroNoModificable(string nombre)
        {
            if (nombre != null
              && nombre.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        /// Sorts the in-memory rows into documents and attachments, then picks target types and
        /// directories. A non-null idsegodont selects treatment, else esActPredefinida selects
        /// predefined action, else iyear &gt;= 0 selects case record, else client. For example,
        /// iyear -1 with no idsegodont imports as client attachments and client documents.
        /// </summary>
        public void grabarAdjuntosEnMemoria(int codigo, int iyear, DateTime dfechaact, int linea, int? idsegodont = null, bool publicarweb = false, bool esActPredefinida = false)
        {
            // Si no hay datos, no se importa nada
            if (this.tabla == null || this.tabla.Rows.Count == 0)
                return;

            List<AdjuntoClase> adjuntos = new List<AdjuntoClase>();
            List<AdjuntoClase> documentos = new List<AdjuntoClase>();
            foreach (DataRow fila in this.tabla.Rows)
            {
                AdjuntoClase obj = new AdjuntoClase();
                obj.rutaAdjunto = fila.Field<string>("rutaOrigen");
                obj.rutaDestino = fila.Field<string>("rutaDestino");
                obj.NombrePorDefecto = Path.GetFileName(fila.Field<string>("nombre"));
                // For a predefined action, every file goes into a subfolder named after the code.
                // Codigo 42 turns rutaDestino into rutaDestino\42.
                if (esActPredefinida)
                    obj.rutaDestino = Path.Combine(obj.rutaDestino, codigo.ToString());
                obj.eliminarOrigen = fila.Field<bool>("eliminarOrigen");
                obj.titulo = fila.Field<string>("titulo");
                obj.fechaDocumento = fila.Field<DateTime?>("fecha");

                #region Bucle pregunta para guardar ficheros

                /* Solo para ficheros que son añadidos desde el equipo (no de base de datos) */
                bool cancelarImportacion = false;
                // Keeps asking while the source file is locked. Retry re-checks the lock and
                // Cancel ends the loop. PDF sources never enter the loop.
                while (cancelarImportacion == false && !esFicheroNoModificable(obj.rutaAdjunto) && Ficheros.IsFileLocked(obj.rutaAdjunto))
                {
                    if (MessageBox.Show(string.Format("El fichero '{0}' está abierto, debe cerrarlo para poder continuar.{1}Si pulsa en Cancelar, el fichero NO se asociará a la actuación.",
                        Path.GetFileName(obj.rutaAdjunto), Environment.NewLine), "Aviso",
                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        cancelarImportacion = true;
                }

                if (cancelarImportacion)
                {
                    MessageBox.Show(
                        string.Format("El fichero '{0}' NO se ha asociado a la actuación. " +
                        "Guárdelo en su equipo y asócielo manualmente",
                        Path.GetFileName(obj.rutaAdjunto)), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // A cancelled row is skipped and is not added to either list, so it is not
                    // imported.
                    continue;
                }
                #endregion
                else
                {
                    #region Control de Versiones

                    // Field<DateTime> needs a value in this column for every row that reaches
                    // here. If the file on disk was written after this date (stored 10:00, disk
                    // 10:05), contenido stays null. Otherwise the stored bytes are kept.
                    DateTime fecModificacion = fila.Field<DateTime>("fechamodificacion");

                    /* Si el fichero es mas reciente lo dejo de guardar en memoria y me lo traigo del original */
                    if (File.Exists(obj.rutaAdjunto) && fecModificacion < File.GetLastWriteTime(obj.rutaAdjunto))
                        obj.contenido = null;
                    else
                        obj.contenido = fila.Field<byte[]>("contenido");

                    // Version data is attached only when both columns are non-blank and the
                    // version parses as Int16. Otherwise the row is still imported, just without a
                    // version.
                    if (ForzarVersionado)
                    {
                        // The -1 is overwritten by TryParse and is read only when parsing
                        // succeeded.
                        short version = -1;
                        string sGuidVersion = fila.Field<string>(COLUMNA_GUID_VERSION);
                        string sVersion = fila.Field<string>(COLUMNA_VERSION);
                        if (!String.IsNullOrWhiteSpace(sGuidVersion) && !String.IsNullOrWhiteSpace(sVersion) && Int16.TryParse(sVersion, out version))
                        {
                            Guid guidVersion;
                            try
                            {
                                // Guid.Parse throws on a malformed value. The catch logs it, shows
                                // an error and skips the whole row. So a bad GUID drops the file,
                                // while blank version columns do not.
                                guidVersion = Guid.Parse(sGuidVersion);
                            }
                            catch (Exception ex)
                            {
                                Modelo.Logs.LogManager.RecordError(String.Format("Error al guardar adjunto de versión '{0}' desde memoria.", obj.titulo) + "Excepción no contemplada: " + ex.ToString());
                                MessageBoxHelper.ShowError(String.Format("Ha habido un error al registrar el adjunto de versión '{0}'.", obj.titulo));
                                continue;
                            }

                            obj.GuidVersion = guidVersion;
                            obj.Version = version;
                        }
                    }
                    #endregion

                    // Rows of a predefined action all go to adjuntos, even when flagged
                    // esDocumento. That is why the predefined branch imports only that list.
                    if (!esActPredefinida && fila.Field<bool>("esDocumento"))
                        documentos.Add(obj);
                    else
                        adjuntos.Add(obj);
                }
            }

            // Treatment branch. Both lists use the Adjuntos directory type and differ only in the
            // selection type, and idsegodont.Value is passed to both.
            if (idsegodont != null)
            {
                /* Usar nuevas carpetas en adjuntos y documentos tratamiento */
                AdjuntoHelper.RealizarImportacionEnMemoria(instancia, numEmpresa, frmSeleccionarAdjunto.Tipo.AdjuntosTratamiento,
                    adjuntos.ToArray(), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos,
                    codigo, iyear, dfechaact, linea, idsegodont.Value, false, false, false);

                // Treatment documents also go to the Adjuntos directory, not to DocumentoMN as in
                // the case-record and client branches.
                AdjuntoHelper.RealizarImportacionEnMemoria(instancia, numEmpresa, frmSeleccionarAdjunto.Tipo.DocumentosTratamiento, documentos.ToArray(),
                    Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos,
                    codigo, iyear, dfechaact, linea, idsegodont.Value, false, false, false);
            }
            else
            {
                // Predefined action: iyear is replaced by -1 and documentos, which is always empty
                // here, is not imported.
                if (esActPredefinida)
                {
                    AdjuntoHelper.RealizarImportacionEnMemoria(instancia, numEmpresa, frmSeleccionarAdjunto.Tipo.AdjuntosActuacionPrefe,
                        adjuntos.ToArray(), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef,
                        codigo, -1, dfechaact, linea, -1, false, publicarweb, false);
                }
                else if (iyear >= 0)
                {
                    /* Adjuntos y documentos de expedientes */
                    AdjuntoHelper.RealizarImportacionEnMemoria(instancia, numEmpresa, frmSeleccionarAdjunto.Tipo.AdjuntosActuacionExpediente,
                        adjuntos.ToArray(), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos,
                        codigo, iyear, dfechaact, linea, -1, true, publicarweb, false);

                    // In the case-record branch the boolean after the -1 argument is true for both
                    // calls. It is false in every other branch.
                    AdjuntoHelper.RealizarImportacionEnMemoria(instancia, numEmpresa, frmSeleccionarAdjunto.Tipo.DocumentosActuacionExpediente,
                        documentos.ToArray(), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.DocumentoMN, 
                        codigo, iyear, dfechaact, linea, -1, true, publicarweb, false);
                }
                else
                {
                    /* Adjuntos y documentos de clientes */
                    AdjuntoHelper.RealizarImportacionEnMemoria(instancia, numEmpresa, frmSeleccionarAdjunto.Tipo.AdjuntosActuacionCliente,
                        adjuntos.ToArray(), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos,
                        codigo, -1, dfechaact, linea, -1, false, publicarweb, false);

                    // Client documents pass -1 as the year whatever iyear held, since this branch
                    // is reached only when iyear is negative.
                    AdjuntoHelper.RealizarImportacionEnMemoria(instancia, numEmpresa, frmSeleccionarAdjunto.Tipo.DocumentosActuacionCliente,
                        documentos.ToArray(), Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.DocumentoMN,
                        codigo, -1, dfechaact, linea, -1, false, publicarweb, false);
                }
            }
        }

        /// <summary>
        /// iyear -1 with an idsegodont value always takes the treatment branch of
        /// grabarAdjuntosEnMemoria.
        /// </summary>
        public void grabarAdjuntosNuevaSegodont(int icodcli, System.DateTime dfechaact, int linea, int idsegodont)
        {
            this.grabarAdjuntosEnMemoria(icodcli, -1, dfechaact, linea,
                idsegodont: idsegodont);
        }

        /// <summary>
        /// iyear -1, no idsegodont and no predefined flag, so the client branch is taken.
        /// </summary>
        public void grabarAdjuntosNuevaSegcli(int icodcli, System.DateTime dfechaact, int linea, bool publicarweb = false)
        {
            this.grabarAdjuntosEnMemoria(icodcli, -1, dfechaact, linea, publicarweb: publicarweb);
        }

        #endregion

        /// <summary>
        /// Copies to temporary paths only when tipo is ListaAdjuntosEnMemoria and copiaraTmp is
        /// set. Files whose copy fails are left out of the result. In every other case copiaraTmp
        /// is set to true and the input comes back unchanged. So a caller that cleared the flag
        /// skips exactly one copy pass.
        /// </summary>
        private string[] copiarFichACarpetaTm(string[] ficheros, AdjuntosAuxiliar.TipoAdjunto origen, Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRutaDocs)
        {
            string ruta = "";
            string[] datos = null;
            List<String> ficherosUsu = new List<String>();
            if (tipo == AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria && copiaraTmp)
            {
                foreach (string item in ficheros)
                {
                    string aux = "";
                    // For a predefined-action origin, each item is a name relative to the
                    // configured predefined-attachments folder, so it is joined to that folder to
                    // get the copy source.
                    if (origen == AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef)
                    {
                        string auxCarpeta = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef, tipoRutaDocs);
                        aux = Path.Combine(auxCarpeta, item);
                    }
                    else aux = item;
                    // The temporary path comes from item, not aux. For a predefined origin it is
                    // therefore built from the relative name.
                    ruta = Modelo.PlantillasWord.Auxiliar.AuxDocWord.getRutaFicheroTemporal(item);

                    bool copiado = Comun.AppContext.AppContext.GestorDocumentacion.Copiar(aux, ruta, true);
                    if (copiado) ficherosUsu.Add(ruta);
                }
                // The array can be empty if every copy failed, and Importar then skips
                // AceptarImportacion.
                datos = ficherosUsu.ToArray();
            }
            else
            {
                copiaraTmp = true;
                datos = ficheros;
            }
            return datos;
        }

        /// <summary>
        /// With no files given, the user picks them. The route type defaults to the one configured
        /// for the instance.
        /// </summary>
        public void Importar(bool esTipoDocumento, AdjuntosAuxiliar.TipoAdjunto origen = AdjuntosAuxiliar.TipoAdjunto.Ninguno, bool copiarAppData = true, params string[] ficheros)
        {
            if (ficheros == null || ficheros.Length == 0)
                ficheros = DocManager.Auxiliar.SeleccionarFicheros(this.Parent);

            Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRutaDocs = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);

            Importar(esTipoDocumento, ficheros, tipoRutaDocs, origen, copiarAppData);
        }

        /// <summary>
        /// Does nothing when ficheros is null or empty. When copiarAppData is false, the given
        /// paths go straight to AceptarImportacion and copiaraTmp is neither read nor changed.
        /// </summary>
        public void Importar(bool esTipoDocumento, string[] ficheros, Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta, AdjuntosAuxiliar.TipoAdjunto origen = AdjuntosAuxiliar.TipoAdjunto.Ninguno, bool copiarAppData = true)
        {
            if ((ficheros?.Length ?? 0) == 0) return;

            string[] ficheroscarpetaUsr;

            if (copiarAppData)
                ficheroscarpetaUsr = copiarFichACarpetaTm(ficheros, origen, tipoRuta);
            else
                ficheroscarpetaUsr = ficheros;

            // The second argument is passed as true here, matching the remark about overwriting
            // temporary copies.
            if (ficheroscarpetaUsr != null && ficheroscarpetaUsr.Length != 0)
                /* Usar Sobrescribir como true en caso de que se esté copiando a Temporales */
                AceptarImportacion(esTipoDocumento, true, origen, false, false, null, true, false, null, ficheroscarpetaUsr);
        }

        /// <summary>
        /// Folder import. Case records and clients use the helper's folder import with a callback.
        /// Any other type lists the importable files itself and imports them without temporary
        /// copies. Tree redraws are suspended between BeginUpdate and EndUpdate.
        /// </summary>
        public void ImportarCarpeta()
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    tree.BeginUpdate();
                    // With no folder selected in the tree, the subfolder id falls back to 0.
                    int idcliSubDir = ObtenerIdCarpetaSeleccionada(tree).GetValueOrDefault();

                    switch (this.tipo)
                    {
                        #region Expediente

                        case Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente:
                            AdjuntoHelper.RealizarImportacionCarpeta(contexto, this.inumexp, this.iyear,
                            frmSeleccionarAdjunto.Tipo.AdjuntosExpediente, new String[] { fbd.SelectedPath }, (sender1, args) =>
                            {
                                // The callback records the relative paths of the imported files
                                // and then reloads the table so they appear.
                                obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas);
                                CargarTabla(true, false, false, null);
                            }, false, idcliSubDir, true, null, -1, -1, -1, -1, -1, null, -1, false, null,
                            Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente, true);

                            break;

                        #endregion

                        #region Cliente

                        case Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente:
                            AdjuntoHelper.RealizarImportacionCarpeta(contexto, this.icod, -1,
                            frmSeleccionarAdjunto.Tipo.AdjuntosCliente, new String[] { fbd.SelectedPath }, (sender1, args) =>
                            {
                                obtenerRutaRelativaUltimoAdjunto(args.rutasrelativas);
                                CargarTabla(true, false, false, null);
                            }, false, idcliSubDir, true, null, -1, -1, -1, -1, -1, null, -1, false, null,
                            Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, true);

                            break;

                        #endregion

                        #region Default

                        default:
                            // Only the importable files of the chosen folder are passed on. An
                            // empty result imports nothing.
                            string[] ficherosImportables = DocManager.Auxiliar.ObtenerFicherosImportables(fbd.SelectedPath);

                            if (ficherosImportables.Length != 0)
                                this.Importar(false, origen: AdjuntosAuxiliar.TipoAdjunto.Ninguno, copiarAppData: false, ficheros: ficherosImportables);
                            break;

                        #endregion
                    }

                    // Expands the whole tree before EndUpdate so the imported folders show in one
                    // redraw.
                    tree.ExpandAll();
                    tree.EndUpdate();
                }

            }
            // Runs after the dialog is disposed, whether or not a folder was chosen.
            visibilidadArbolDocumentacion(cargarDatos: true);
        }

        /// <summary>
        /// The handler is attached before the scanner request is sent and the modal dialog shown,
        /// so a scan finished while the dialog is open reaches DocumentoEscaneado.
        /// </summary>
        public void Escanear()
        {
            using (frmEsperandoEscaner formu = new frmEsperandoEscaner())
            {
                formu.DocumentoEscaneado += this.DocumentoEscaneado;
                EnviarDatos.enviarEscaner();
                formu.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same as Eliminar.
        /// </summary>
        public void Baja()
        {
            Eliminar();
        }

        /// <summary>
        /// Puts the paths of selected rows whose files exist on the clipboard as a file drop list.
        /// If none exist, the clipboard is left as it was.
        /// </summary>
        public void CopiarFicheros()
        {
            if (FilasSeleccionadas == 0) return;
            StringCollection ids = new StringCollection();

            foreach (DataGridViewRow fila in grid.SelectedRows)
            {
                string ruta = getRutaFicheroSeleccionado(fila, false);
                if (File.Exists(ruta))
                    ids.Add(ruta);
            }

            if (ids.Count > 0) Clipboard.SetFileDropList(ids);
        }

        /// <summary>
        /// Imports the file list found on the clipboard. Unlike Importar, the second argument is
        /// false and no temporary copy is made.
        /// </summary>
        public void PegarFicheros()
        {
            string[] ficheros = DocManager.Auxiliar.ObtenerFicherosDesdeElClipboard();

            if (ficheros.Length != 0 )
                this.AceptarImportacion(false, false, AdjuntosAuxiliar.TipoAdjunto.Ninguno, false, false, null, true, false, null, ficheros);
        }

        /// <summary>
        /// Returns an empty list when nothing is selected. Rows whose file is not on disk are
        /// skipped.
        /// </summary>
        public List<string> ObtenerRutasSeleccionFicheros()
        {
            List<string> rutasValidas = new List<string>();

            if (FilasSeleccionadas <= 0) return rutasValidas;

            foreach (DataGridViewRow fila in grid.SelectedRows)
            {
                string ruta = getRutaFicheroSeleccionado(fila, false);
                if (File.Exists(ruta))
                    rutasValidas.Add(ruta);
            }

            return rutasValidas;
        }

        /// <summary>
        /// Marcar los ficheros seleccionados como favoritos
        /// </summary>
        public void MarcarFavoritos()
        {
            // Flags only the favourite mark, not client access.
            MarcarAdjuntosSeleccionados(marcarAccesoCliente: false, marcarFavorito: true);
        }

        /// <summary>
        /// Marcar los ficheros seleccionados como documentos de acceso cliente
        /// </summary>
        public void MarcarAccesoCliente()
        {
            // Flags only client access, not the favourite mark.
            MarcarAdjuntosSeleccionados(marcarAccesoCliente: true, marcarFavorito: false);
        }

        /// <summary>
        /// Modificar los documentos seleccionados
        /// </summary>
        public void ModificarSiSoloUno()
        {
            // Checks the total number of grid rows, not the selection, so it acts only when the
            // grid holds exactly one row.
            if (!(this.grid.Rows.Count == 1)) return;
            Modificar();
        }

        /// <summary>
        /// Modificar los documentos seleccionados
        /// </summary>
        public void Modificar()
        {
            // Editing is the same action as viewing the selected document.
            Ver();
        }

        /// <summary>
        /// Ver las propiedades del adjunto o documento seleccionado
        /// </summary>
        public void VerPropiedades()
        {
            // Opens the properties form for the selected attachment and applies the result. Stored
            // lists are reloaded, while in-memory lists are edited in the grid cells.
            if (grid.SelectedRows.Count == 0) return;

            IAdjunto adjun = GetAdjuntoSeleccionado();

            if (adjun != null)
            {
                bool adjuntoenmemoria = tipo == Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria;

                using (Comun.Expedientes.Pestañas.Documentación.frmPropiedades formu = new Expedientes.Pestañas.Documentación.frmPropiedades(contexto, adjun, getRutaFicheroSeleccionado(null, false), adjuntoenmemoria))
                {

                    if (formu.ShowDialog(this) == DialogResult.OK)
                    {
                        if (!adjuntoenmemoria)
                        {
                            // Clears the cached attachment types before reloading, so types
                            // changed in the form are read again.
                            _cacheTiposAdj = null;
                            CargarTabla(true, true, true, null);
                        }
                        else
                        {
                            // Only the first selected row is updated. nombre and nombreReal both
                            // receive the form's name with path.
                            grid.SelectedRows[0].Cells["titulo"].Value = formu.TituloAdjunto;
                            grid.SelectedRows[0].Cells["nombre"].Value = formu.nombreConRuta;
                            grid.SelectedRows[0].Cells["nombreReal"].Value = formu.nombreConRuta;
                        }
                    }
                }
            }
        }

        public void AbrirControlAdjuntos()
        {
            // Passes icod, inumexp and iyear as they are, so unused codes keep their -1 value.
            AbrirFichasNet.AbrirControlDocumentos(contexto, icod, inumexp, iyear, AbrirFichasNet.OrigenBuscadorDocManager.Ninguno, null, false, false);
        }

        /// <summary>
        /// Chooses the code sent to the document manager from tipo. Client-side types use icod and
        /// case-record types use inumexp. In-memory lists use icod unless it is -1. Proformas and
        /// other types use inumexp when it is positive, else icod. The chosen code is always sent
        /// as Inumexp.
        /// </summary>
        public void AbrirDocManager()
        {
            int? codigo = null;

            if (tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente ||
                tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente ||
                tipo == AdjuntosAuxiliar.TipoAdjunto.Cuentas)
                codigo = icod;
            else if (tipo == AdjuntosAuxiliar.TipoAdjunto.Expediente ||
                     tipo == AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente)
                codigo = inumexp;
            else if (tipo == AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria)
                codigo = icod > -1 ? icod : inumexp;
            else if (tipo == AdjuntosAuxiliar.TipoAdjunto.Oportunidades)
                codigo = codCliSubDirectorio ?? default(int?);
            else if (tipo == AdjuntosAuxiliar.TipoAdjunto.Proformas)
                codigo = inumexp > 0 ? inumexp : icod;
            else
                codigo = inumexp > 0 ? inumexp : icod;

            // For example, tipo Cliente with icod -1, or Oportunidades with no subfolder client,
            // shows the not-implemented message instead of opening.
            if (!codigo.HasValue || codigo == -1)
            {
                MessageBoxHelper.ShowMetodoNoImplementado();
                return;
            }

            var docParams = new Comun.Auxiliar.EnviarDatos.ParametrosDocManager()
            {
                NumEmpresa = this.numEmpresa,
                Inumexp = codigo ?? -1,
                Iyear = iyear
            };

            EnviarDatos.AbrirDocManager(operador, docParams);
        }

        /// <summary>
        /// Mostrar/Ocultar el filtro para los adjuntos o documentos
        /// </summary>
        public void MostrarOcultarFiltro()
        {
            // Toggles the filter panel, then re-lays out the button panels for the new size, then
            // reapplies the filter.
            VisibilidadFiltro(false, !pnlFiltros.Visible);
            Disenho.AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
            AsociarDatosYAplicarFiltro(false);
        }

        /// <summary>
        /// Nuevo correo
        /// </summary>
        public void EnviarNuevoCorreo()
        {
            // No signed-element type and no template.
            EnviarCorreo(Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.NINGUNO, false);
        }

        /// <summary>
        /// Nuevo correo
        /// </summary>
        public void EnviarNuevoCorreoConPlantilla()
        {
            // Same as the plain email, but with the template flag set.
            EnviarCorreo(Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.NINGUNO, true);
        }

        #region Firmar con DocSign

        public void FirmaDigital()
        {
            // Both signing actions use the configured viewer type and differ only in the mode
            // string.
            this.firmar(Comun.DocManager.Forms.frmConfiguracion.tipoVisor, "Digital");
        }

        public void FirmaWacom()
        {
            this.firmar(Comun.DocManager.Forms.frmConfiguracion.tipoVisor, "Wacom");
        }

        #endregion

        #region Enviar por correo para aceptar con DocSign

        /// <summary>
        /// Enviar por correo para aceptar con DocSign
        /// </summary>
        public void AceptacionWeb(Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado tipo)
        {
            // Always sends with the template flag set, for the element type given.
            EnviarCorreo(tipo, true);
        }

        #endregion

        /// <summary>
        /// Every selected row must pass the extension and file-existence checks. The first row that
        /// fails ends the method before any property is saved, so no row is marked.
        /// </summary>
        public void FirmarWeb()
        {
            if (FilasSeleccionadas == 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Selecciona un documento.");
                return;
            }

            List<propiedadesAdjun> listaPropsDoc = new List<propiedadesAdjun>();
            Comun.Firma_Electronica.FirmaElectronica electro = new Comun.Firma_Electronica.FirmaElectronica();
            foreach (DataGridViewRow item in grid.SelectedRows)
            {
                int id = getIdAdjunSeleccionada(item);
                // The source table id is narrowed to short for propiedadesAdjun.
                short itabla = (short)getIdTablaSeleccionada(item);

                if (!electro.ComprobarExtensionFicheroParaFirmar(GetNombreFichero(item)))
                    return;
                if (!electro.ComprobarExisteFicheroParaFirmar(getRutaFicheroSeleccionado(item, false)))
                    return;

                var prop = new Modelo.Entidades.propiedadesAdjun();
                prop.idAdjun = id;
                prop.idTablaOrigen = itabla;
                listaPropsDoc.Add(prop);
            }
            Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarListaPropiedadesadjun (instancia, numEmpresa, listaPropsDoc, true);
            // The message is plural when more than one row is selected.
            Comun.Auxiliar.MessageBoxHelper.ShowInfo((FilasSeleccionadas > 1 ? "Los documentos se han" : "El documento se ha") + " marcado como pendiente de Firmar en Tablet/Móvil correctamente");

        }

        #region Enviar WhatsApp

        /// <summary>
        /// Needs a single selected row. The date comes from the action-date column, then the
        /// "fecha" column, then fechaAct. The line comes from "linea", then "linea1", then the
        /// stored linea.
        /// </summary>
        public void AceptacionWhatsapp()
        {
            if (grid.SelectedRows.Count > 1)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Selecciona un único documento");
                return;
            }

            string fichero = getRutaFicheroSeleccionado(grid.SelectedRows[0], false);
            string origen = this.getOrigenSeleccionado(grid.SelectedRows[0]);
            int idadjunto = getIdAdjunSeleccionada(grid.SelectedRows[0]);

            DataRow fila = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            DateTime fechaact;
            if (fila.Table.Columns.Contains(C_FECHA_ACTUACION) && (fila[C_FECHA_ACTUACION] != DBNull.Value))
                fechaact = (DateTime)fila[C_FECHA_ACTUACION];
            else if (fila.Table.Columns.Contains("fecha") && (fila["fecha"] != DBNull.Value))
                fechaact = (DateTime)fila["fecha"];
            else
                fechaact = this.fechaAct;

            int linea;
            if (fila.Table.Columns.Contains("linea") && (fila["linea"] != DBNull.Value))
                linea = (int)fila["linea"];
            else if (fila.Table.Columns.Contains("linea1") && (fila["linea1"] != DBNull.Value))
                linea = (int)fila["linea1"];
            else
                linea = this.linea;

             // Case records build the signature with inumexp and iyear. Every other type uses icod
             // with an Oportunidades or Cliente origin.
             Comun.Firma_Electronica.FirmaElectronica electro;
            /* Comprobación de guardar o no la actuación para que se genere la firma correctamente */
            if (this.tipo == Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente)
                electro = new Comun.Firma_Electronica.FirmaElectronica(instancia, numEmpresa, operador, fichero, origen, fechaact, linea, inumexp, iyear, idadjunto,
                    Comun.Firma_Electronica.FirmaElectronica.TipoOrigen.Expediente);
            else
                electro = new Comun.Firma_Electronica.FirmaElectronica(instancia, numEmpresa, operador, fichero, origen, fechaact, linea, icod, idadjunto,
                    this.tipo == Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Oportunidades ? Comun.Firma_Electronica.FirmaElectronica.TipoOrigen.Oportunidades : Comun.Firma_Electronica.FirmaElectronica.TipoOrigen.Cliente);

            electro.AceptacionWhatsapp(false);
        }

        public void AceptarTextoWhatsapp()
        {
            // Resolves the client code from tipo. For a case record it is the record's principal
            // client, and the method stops with an error when there is none. Other types throw
            // NotImplementedException.
            int icodcli;
            switch (this.tipo)
            {
                case Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                    icodcli = this.icod;
                    break;
                case Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    expedien exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                    int? ncliente = exp.codcliente;
                    if (!ncliente.HasValue)
                    {
                        Comun.Auxiliar.MessageBoxHelper.ShowError("El expediente no tiene cliente principal");
                        return;
                    }
                    icodcli = ncliente.Value;
                    break;
                default:
                    throw new NotImplementedException("Opción no implementada");
            }
            // Sends the WhatsApp acceptance for that client with the cliente element type and no
            // attached file data.
            Comun.WhatsApp.WhatsApp.EnviarWhatsAppAceptacion(instancia, 
                    numEmpresa, 
                    icodcli, 
                    null, 
                    null, 
                    "", 
                    true, 
                    Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.cliente, 
                    operador);
        }

        #endregion

        public void ExportarExcel()
        {
            // Exports the grid's contents to Excel.
            DocManager.Auxiliar.ExportarExcelRejilla(grid);
        }
    }
}
