/*
 * Shows and saves the properties of one document in a modal dialog, in one of two modes chosen by
 * the constructor. With an attachment, Accept validates an edited name and moves the file through
 * the document manager when the name, folder or type changes. It then copies the form fields onto
 * the attachment and updates it through the attachments service, putting a renamed file back if
 * that step throws. With a property record only, the fields are copied onto the record and saved
 * through the properties service, with no file work. The Load handler lays out the controls from
 * the visibility properties, so callers set those before showing the form.
 */
using Comun.AppContext;
using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Conversores.Colores;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Configuracion.ObtenerConfiguracion;

namespace Comun.Expedientes.Pestañas.Documentación
{
    /// <summary>
    /// Dialog for editing a document's properties. It works in one of two modes: on an IAdjunto,
    /// which can rename or move the stored file, or on a propiedadesAdjun, which only saves the
    /// property record.
    /// </summary>
    public class frmPropiedades : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Variable que contiene la ruta completa del adjunto
        /// </summary>
        private string directorio;
        /// <summary>
        /// Being public, this can be read after the dialog returns to learn the relative path the
        /// attachment was saved with.
        /// </summary>
        public string nombreConRuta;
        /// <summary>
        /// User context that supplies the instance, company, operator and configuration read
        /// through the properties below. The private constructor assigns it once.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Only one of _adjunto and _propiedades is set, depending on the constructor used.
        /// btnAceptar_Click and several layout steps branch on whether _adjunto is null.
        /// </summary>
        private IAdjunto _adjunto;
        private propiedadesAdjun _propiedades;

        /// <summary>
        /// When true, no file work is done: no length or duplicate check, no rename, no copying of
        /// fields, no service update and no version history. The dialog still closes with OK.
        /// </summary>
        private bool adjuntoEnMemoria;

        /// <summary>
        /// Stays null in property-record mode, because only the attachment constructor assigns it.
        /// </summary>
        private int? idCarpeta = default;

        private IContainer components = null;

        private Panel pnlCampos;
        private Controles.MNCampo mnFecha;
        private Controles.MNCampo mnUbicacion;
        private Controles.MNCampo mnNombre;
        private Controles.MNCampo mnTitulo;
        private Controles.MNCampo mnTitulo4;
        private Controles.MNCampo mnTitulo3;
        private Controles.MNCampo mnTitulo2;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private Panel pnlBotones;
        private FlowLayoutPanel pnlOtrosCampos;
        private FlowLayoutPanel pnlContenido;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private CheckBox publicar;
        private Button btnCarpetaDoc;
        private Panel pnlCarpetaDocumentacion;
        private Controles.MNCampo mnCarpetaDoc;
        private Panel pnlColorUbicacion;
        private Controles.MNCampo mnColor;
        private Controles.MNCampo mnHoraDocManager;
        private Controles.MNCampo mnFechaDocManager;
        private CheckBox seleccionado;
        private ContextMenuStrip menuConfig;
        private Panel pnlTitulo;
        private Controles.MNCampo cbTipoAdjun;
        private Panel pnlHistorialVersiones;
        private Panel pnlTituloHistorialVersiones;
        private Controles.LabelMN lblTituloHistorialVersiones;
        private Adjuntos.pnlHistorialVersionAdjuntos pnlHistorialVersionAdjuntos;

        #region Properties
        private string instancia { get => contexto.instancia; }
        private int numEmpresa { get => contexto.numEmpresa; }
        private Operador operador { get => contexto.operador; }
        private config configuracion { get => contexto.configuracion; }

        /// <summary>
        /// Assigned near the end of GuardarIAdjunto. GuardarPropiedadesAdjunto never sets it, so it
        /// stays null in property-record mode.
        /// </summary>
        public string TituloAdjunto { get; private set; }

        /// <summary>
        /// Si se desea mostrar sólo las propiedades del adjunto. Por defecto false.
        /// </summary>
        public bool MostrarSoloPropiedades { get; set; } = false;

        /// <summary>
        ///  Permite modificar la fecha de acceso
        /// </summary>
        public bool PermitirModificarFechaAcceso { get; set; } = true;
        #endregion

        /// <summary>
        /// Resolved from the service factory on every access rather than kept in a field.
        /// </summary>
        private Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos SvcAdjuntos { get => Modelo.Factorias.Servicios.ServicioAdjuntos; }

        #region Constructores

        /// <summary>
        /// Opens the dialog on an attachment. rutaCompleta must be the full path of the file ending
        /// in adjunto.ruta, because GetRutaBase cuts that suffix off to find the base directory.
        /// </summary>
        public frmPropiedades(Modelo.Contexto.ContextoUsu contexto, IAdjunto adjunto, string rutaCompleta, bool adjuntoEnMemoria = false)
            : this(contexto)
        {
            mnFecha.Valor = adjunto.fecha;
            // The document date falls back to the attachment date when no timestamp is stored.
            mnFechaDocManager.Valor = adjunto.fechaHora ?? adjunto.fecha;
            // Hour field holds seconds since midnight, and 0 when there is no time. For example
            // 14:05:30 becomes 50730.
            mnHoraDocManager.Valor = adjunto.fechaHora == null ? 0 : (int)adjunto.fechaHora.Value.TimeOfDay.TotalSeconds;
            // A null publish flag shows as unchecked.
            publicar.Checked = adjunto.publicarweb.GetValueOrDefault();
            seleccionado.Checked = adjunto.seleccionado;
            // The name field holds only the file name without its extension.
            // ComprobacionesRenombrar adds back the extension taken from ruta, so the user cannot
            // change the extension here.
            mnNombre.Valor = Path.GetFileNameWithoutExtension(adjunto.ruta);
            mnTitulo.Valor = adjunto.titulo;
            mnTitulo2.Valor = adjunto.titulo2;
            mnTitulo3.Valor = adjunto.titulo3;
            mnTitulo4.Valor = adjunto.titulo4;
            mnColor.Valor = adjunto.color;

            // Only attachments implementing IAdjuntoActuacion carry a physical location. For the
            // others the field keeps its empty designer value, and ConfigurarVisualizacion hides
            // it.
            if (adjunto is IAdjuntoActuacion tmp)
                mnUbicacion.Valor = tmp.ubicacion;

            // The dialog edits this object in place, so the caller's reference sees the new field
            // values.
            _adjunto = adjunto;
            // Starts as the stored relative path. ComprobacionesRenombrar replaces it with the
            // rename target, and GuardarIAdjunto writes it back to ruta.
            nombreConRuta = adjunto.ruta;
            directorio = rutaCompleta;
            this.adjuntoEnMemoria = adjuntoEnMemoria;
            // Folder as it was when the dialog opened. btnCarpetaDoc_Click changes only
            // _adjunto.idcarpeta, so a difference between the two means the user picked another
            // folder.
            idCarpeta = adjunto.idcarpeta;
            // The folder name is looked up by id. With no folder the field keeps its empty
            // designer value, which the Load handler shows as "Sin archivar".
            if (adjunto.idcarpeta.HasValue)
                mnCarpetaDoc.Valor = Modelo.Factorias.Servicios.servicioCarpetasDoc.buscarCarpetasdoc(instancia, numEmpresa, adjunto.idcarpeta.Value).nombre;
        }

        /// <summary>
        /// Opens the dialog on a property record only, which leaves _adjunto null. Saving then goes
        /// through GuardarPropiedadesAdjunto.
        /// </summary>
        public frmPropiedades(Modelo.Contexto.ContextoUsu contexto, propiedadesAdjun propiedades, string titulo)
            : this(contexto)
        {
            // The title comes from the caller, not from the record.
            mnTitulo.Valor = titulo;
            // Here mnFecha gets the full timestamp, whereas attachment mode gives it the date-only
            // fecha. mnFechaDocManager is left at its null designer value in this mode.
            mnFecha.Valor = propiedades.fechaHora;
            mnHoraDocManager.Valor = propiedades.fechaHora.HasValue ? (int)propiedades.fechaHora.Value.TimeOfDay.TotalSeconds : 0;
            publicar.Checked = propiedades.publicarweb.GetValueOrDefault();
            seleccionado.Checked = propiedades.seleccionado;
            mnColor.Valor = propiedades.color;
            _propiedades = propiedades;
        }

        /// <summary>
        /// Both public constructors chain here, so the controls exist before they assign field
        /// values.
        /// </summary>
        private frmPropiedades(Modelo.Contexto.ContextoUsu contexto)
        {
            InitializeComponent();
            this.contexto = contexto;
        }
        #endregion

        #region Visualización
        /// <summary>
        /// Si se desea mostrar la fecha de documento es decir cuando se creó el adjunto
        /// </summary>
        public bool MostrarFechaDocumentoYHora { get; set; } = false;

        /// <summary>
        /// Mostrar el campo color. Por defecto está oculto
        /// </summary>
        public bool MostrarColor { get; set; } = false;

        /// <summary>
        /// Para seleccionar la tabla de colores del combo de colores
        /// </summary>
        public Modelo.Conversores.Colores.IdTipos TablaColores { get; set; } = IdTipos.TABLA_COLORES;

        void ConfigurarCamposTituloX()
        {
            // Extra title fields are hidden in properties-only mode or when the attachment has no
            // title columns. Otherwise each one follows its own configuration flag, and a missing
            // configuration counts as hidden.
            if (this.MostrarSoloPropiedades)
                mnTitulo4.Visible = mnTitulo3.Visible = mnTitulo2.Visible = false;
            else
            {
                if (_adjunto == null || !_adjunto.TieneCamposTituloEnBD())
                    mnTitulo4.Visible = mnTitulo3.Visible = mnTitulo2.Visible = false;
                else
                {
                    mnTitulo2.Visible = configuracion?.bvertitulo2 ?? false;
                    mnTitulo3.Visible = configuracion?.bvertitulo3 ?? false;
                    mnTitulo4.Visible = configuracion?.bvertitulo4 ?? false;
                }
            }
        }

        /// <summary>
        /// Runs from the Load handler, so MostrarSoloPropiedades, MostrarFechaDocumentoYHora,
        /// MostrarColor and TablaColores must be set before the form is shown. Later steps
        /// overwrite earlier ones, and positions depend on which controls ended up visible, so
        /// reordering the steps changes the layout.
        /// </summary>
        void ConfigurarVisualizacion()
        {
            // The document date and the hour follow one flag. Both start hidden in the designer.
            mnFechaDocManager.Visible = mnHoraDocManager.Visible = MostrarFechaDocumentoYHora;
            // Publish permission is asked of the operator for this instance. It decides both the
            // publish checkbox and where the favourite checkbox lands.
            bool puedePublicar = operador.OperadorPuedePublicar(instancia);
            publicar.Visible = puedePublicar;

            // With the hour hidden, the publish checkbox moves left into the date-manager column.
            // Without publish rights, the favourite checkbox takes the publish position.
            if (!mnHoraDocManager.Visible)
                publicar.Location = new System.Drawing.Point(mnFechaDocManager.Location.X, 48);
            // In the designer layout, publish sits at X 375 and moves to X 156 when the hour is
            // hidden. The favourite checkbox starts at X 470 and takes whichever of these
            // positions publish holds at this point.
            if (!puedePublicar)
                seleccionado.Location = publicar.Location;

            // Properties-only mode hides the name and keeps it equal to the file name.
            // GuardarIAdjunto then sees no rename, and with the folder panel hidden no folder move
            // can start either.
            if (MostrarSoloPropiedades)
            {
                mnNombre.Visible = false;
                mnTitulo.SoloLectura = true;
                pnlCarpetaDocumentacion.Visible = false;
            }

            ConfigurarCamposTituloX();

            mnColor.Visible = MostrarColor;

            // In property-record mode _adjunto is null, so the location field is always hidden.
            mnUbicacion.Visible = _adjunto is IAdjuntoActuacion;

            // These attachment types get neither the folder selector nor client-portal publishing.
            if ((_adjunto is attach || _adjunto is podeadj || _adjunto is cliVenAdj || _adjunto is Modelo.Entidades.Adjuntos.AdjuntosGeneral || _adjunto is Modelo.Entidades.Pers4adj) ||
                (_adjunto is Modelo.Entidades.Pers1adj))
            {
                // Hiding publish here also makes the save write publicarweb as false for these
                // types, because the save reads Visible as well as Checked.
                pnlCarpetaDocumentacion.Visible = publicar.Visible = false;
                seleccionado.Location = publicar.Location;
            }

            // With the classic route by default there is no attachment type, so the title field takes
            // the full name width.
            if (AppContext.AppContext.configgenerales.tipoRutaDefecto == propiedadesAdjun.ETipoRuta.Clásica)
            {
                // The combo stays hidden for the rest of the dialog, so the Load handler never
                // calls CargarComboTipo and SetRutaTipoAdjun returns at once.
                cbTipoAdjun.Visible = false;
                mnTitulo.Width = mnNombre.Width;
            }
            else if (!MostrarFechaDocumentoYHora)
            {
                // Gap in pixels between neighbouring controls on the date row.
                int offsetX = 3;

                // The type combo moves next to the date field. With mnFecha at X 20 and width 130,
                // it lands at X 153, and the checkboxes shift right by its width plus 6.
                pnlCampos.Controls.Add(cbTipoAdjun);
                // Adding the combo to pnlCampos takes it out of pnlTitulo, because a control has a
                // single parent. Its position is therefore in pnlCampos coordinates, on the date
                // row.
                cbTipoAdjun.Location = new System.Drawing.Point(mnFecha.Location.X + mnFecha.Width + offsetX, mnFecha.Location.Y);
                // With publish at X 375 and the combo 171 wide, publish moves to 375 + 171 + 6 =
                // 552.
                publicar.Location = new System.Drawing.Point(publicar.Location.X + cbTipoAdjun.Width + (offsetX * 2), publicar.Location.Y);
                // With publish rights, favourite follows publish at 552 + 100 + 3 = 655. Without
                // them it goes right after the combo, at 153 + 171 + 6 = 330.
                seleccionado.Location = puedePublicar ? new System.Drawing.Point(publicar.Location.X + publicar.Width + offsetX, seleccionado.Location.Y)
                                                        : new System.Drawing.Point(cbTipoAdjun.Location.X + cbTipoAdjun.Width + (offsetX * 2), seleccionado.Location.Y);
                // With the combo moved out of the title panel, the title widens to 501, the width
                // of the name field.
                mnTitulo.Width = mnNombre.Width;
            }
        }
        #endregion

        #region Guardar información
        /// <summary>
        /// Validates the new name and always recomputes nombreConRuta as newPath plus newName plus
        /// the original extension, even when it then returns false. RenombrarFichero uses that
        /// value as its target, so this check must run first.
        /// </summary>
        bool ComprobacionesRenombrar(string newName, string newPath)
        {
            // The extension comes from the stored path, so a renamed file keeps its original
            // extension whatever the user types.
            string ext = Path.GetExtension(_adjunto.ruta);
            string msg = string.Empty;

            // Each check assigns msg rather than appending to it, so only the last failing check's
            // message is shown.
            if (string.IsNullOrEmpty(newName))
                msg = "No puedes introducir un nombre vacío";
            else if (newName.Any(x => Path.GetInvalidFileNameChars().Contains(x)))
                msg = "Los nombres de archivo no pueden contener ninguno de los siguientes caracteres: \\\\ / : ? \\\" < > | ";

            newName += ext;
            // For example, name "acta", path "x\y" and extension ".pdf" give "x\y\acta.pdf". With
            // an empty newPath, Path.Combine returns only "acta.pdf".
            nombreConRuta = Path.Combine(newPath, newName);

            // In memory there is no file to collide with, so only the name checks apply.
            if (!adjuntoEnMemoria)
            {
                string rutaBaseDefecto = GetRutaBaseDefecto();
                // The new name is checked under the default base, because that is where
                // RenombrarFichero puts the file.
                string rutaFicheroNuevo = Path.Combine(rutaBaseDefecto, nombreConRuta);

                // 259 is the Windows MAX_PATH of 260 minus the terminating null. The
                // duplicate-name check below runs afterwards and replaces this message when both
                // apply.
                if (rutaFicheroNuevo.Length > 259)
                    msg = string.Format("No se puede cambiar el nombre porque la ruta completa sobrepasa el límite de carácteres permitido ({0} de 259).", rutaFicheroNuevo.Length);
                if (AppContext.AppContext.GestorDocumentacion.Existe(rutaFicheroNuevo, true))
                    msg = "No se puede cambiar el nombre porque ya existe un adjunto con este mismo nombre.";
            }

            // The single remaining message is shown as an information box before returning false.
            if (!string.IsNullOrEmpty(msg))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo(msg);
                return false;
            }
            else return true;
        }

        /// <summary>
        /// Método que renombra los archivos, primero comprueba que no exista otro archivo con ese mismo nombre.
        /// </summary>
        bool RenombrarFichero(bool crearDirectorio = false)
        {
            string rutaBase;
            string rutaIAdjunto;
            string rutaBaseDefecto;
            string directorioDefecto;
            string mensaje;

            try
            {
                // In memory nothing is moved, and the method reports success.
                if (!adjuntoEnMemoria)
                {
                    mensaje = "";
                    // The source is the current file under its own base. The target is
                    // nombreConRuta under the default base, which is a different root when the
                    // default route type is Corta.
                    rutaBase = GetRutaBase();
                    // Leading backslashes are trimmed because Path.Combine discards the base when
                    // the second part is rooted.
                    rutaIAdjunto = Path.Combine(rutaBase, _adjunto.ruta.TrimStart('\\'));
                    rutaBaseDefecto = GetRutaBaseDefecto();
                    rutaBaseDefecto = Path.Combine(rutaBaseDefecto, nombreConRuta.TrimStart('\\'));
                    directorioDefecto = Path.GetDirectoryName(rutaBaseDefecto);

                    // The target directory is created only when the caller asks for it, as in a
                    // folder move.
                    if (crearDirectorio && !AppContext.AppContext.GestorDocumentacion.Existe(directorioDefecto, true))
                        Directory.CreateDirectory(directorioDefecto);

                    // Renombrar reports failure through its return value and an optional message.
                    // An empty or blank message is replaced by a generic one.
                    if (!AppContext.AppContext.GestorDocumentacion.Renombrar(rutaIAdjunto, rutaBaseDefecto, out mensaje))
                    {
                        if (string.IsNullOrWhiteSpace(mensaje))
                            Comun.Auxiliar.MessageBoxHelper.ShowInfo($"Ha ocurrido un error al renombrar el fichero");
                        else
                            Comun.Auxiliar.MessageBoxHelper.ShowInfo(mensaje);
                        return false;
                    }
                    else
                        if (AppContext.AppContext.GestorDocumentacion.Existe(rutaBaseDefecto, false))
                        directorioDefecto = rutaBaseDefecto;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage($"Error al renombrar el archivo ({mnNombre.Valor}): {ex.Message} {ex.StackTrace}");
                // Rethrown after logging so GuardarIAdjunto's catch block can revert the change.
                throw;
            }
        }

        /// <summary>
        /// Moves the file named after the edited name back to its original file name under the
        /// original base. Any failure is logged and rethrown.
        /// </summary>
        void RevertirCambiosFichero()
        {
            // The source is the default base plus the edited name and the stored extension. The
            // target is the file name from _adjunto.ruta under GetRutaBase, both evaluated when
            // the move runs.
            try
            {
                File.Move(Path.Combine(GetRutaBaseDefecto(), mnNombre.Valor + Path.GetExtension(_adjunto.ruta)),
                                      Path.Combine(GetRutaBase(), Path.GetFileName(_adjunto.ruta)));
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(string.Format("Error al recuperar el archivo ({0}). {1}", mnNombre.Valor + Path.GetExtension(_adjunto.ruta), ex.ToString()));
                throw ex;
            }
        }

        /// <summary>
        /// Writes _adjunto.tipoAdjun and _adjunto.ruta in place, so any caller that reads ruta
        /// afterwards gets the type-based path built under the default base.
        /// </summary>
        void SetRutaTipoAdjun(string newName = null)
        {
            // Without the type combo the path does not depend on the type.
            if (!cbTipoAdjun.Visible) return;
            // Captured before it is overwritten because GetRutaTipoAdjun needs the previous type
            // to build the new path.
            int? prevTipoAdjun = _adjunto.tipoAdjun;
            int? newTipoAdjun;
            string prevPath;
            string aux;

            // The "Ninguno" row has id -1, and both a null selection and -1 are stored as no type
            // (null).
            newTipoAdjun = (int?)cbTipoAdjun.CampoCombo.SelectedValue ?? -1;
            aux = Path.GetFileName(_adjunto.ruta);
            // For example, choosing "Ninguno" gives -1, which is stored as null, while choosing id
            // 4 stores 4.
            _adjunto.tipoAdjun = (newTipoAdjun != -1) ? newTipoAdjun : default;
            prevPath = _adjunto.ruta;
            _adjunto.ruta = Adjuntos.AdjuntosAuxiliar.GetRutaTipoAdjun(instancia, numEmpresa, _adjunto, prevTipoAdjun, GetRutaBaseDefecto());

            // A path change caused by the type marks the attachment as short-routed (Corta).
            if (prevPath != _adjunto.ruta)
                _adjunto.tipoRuta = propiedadesAdjun.ETipoRuta.Corta;
        }

        /// <summary>
        /// Chooses the client subdirectory when the year is 0 and the case subdirectory otherwise,
        /// then appends the folder's relative path. It reads the current _adjunto.idcarpeta, so a
        /// folder picked in this dialog is already reflected.
        /// </summary>
        private string CalcularRutaCarpeta(Tuple<int, int> codigoFicha)
        {
            //Comprobar la carpeta de destino
            string ruta = codigoFicha.Item2 == 0
                                ? Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, codigoFicha.Item1)
                                : Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, codigoFicha.Item1, codigoFicha.Item2);

            // Without a folder, the file lives in the record's own directory.
            if (!_adjunto.idcarpeta.HasValue)
                return ruta;

            string rutaRelativaCarpeta = Modelo.Factorias.Servicios.servicioCarpetasDoc.calcularRutaRelativa(instancia, numEmpresa, _adjunto.idcarpeta.Value);
            return Path.Combine(ruta, rutaRelativaCarpeta);
        }

        /// <summary>
        /// Runs in a fixed order. It gets the record code, renames or moves the file if the name
        /// changed, and copies the fields. If the name is unchanged it moves the file for a folder
        /// or type change, and finally it updates through the service. An early return leaves
        /// DialogResult unset, so the dialog stays open for correction.
        /// </summary>
        void GuardarIAdjunto()
        {
            if (_adjunto == null)
                return;

            // Stays true only when the name is unchanged. In that case a folder change or type
            // change is applied further down instead of inside the rename branch.
            bool sameCarpeta = true;
            bool renombrado = false;
            string nombre = Convert.ToString(mnNombre.Valor);

            // An unsupported attachment type stops the save here, before any file is touched.
            var codigoFicha = ObtenerCodigoFicha();
            if (codigoFicha == null)
                return;

            string rutaFicha = null;
            if (!adjuntoEnMemoria)
            {
                rutaFicha = codigoFicha.Item2 == 0
                                    ? Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, codigoFicha.Item1)
                                    : Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, codigoFicha.Item1, codigoFicha.Item2);
            }

            // Renaming happens only when the edited name differs from the current file name
            // without its extension.
            if (nombre != Path.GetFileNameWithoutExtension(_adjunto.ruta))
            {
                // ruta stays empty when neither branch below applies. The rename target is then
                // only the new file name at the root of the default base.
                string nombreConRutaTmp = string.Empty, ruta = "";

                //Comprobar la carpeta de destino
                // -si es diferente hay que mover el fichero a su nueva ubicación
                if (_adjunto.idcarpeta != this.idCarpeta)
                {
                    // With a new folder, the target directory is the folder's path, so the name
                    // change and the folder change happen in one move.
                    ruta = CalcularRutaCarpeta(codigoFicha);
                    sameCarpeta = false;
                }
                else if (this.cbTipoAdjun.Visible || !string.IsNullOrWhiteSpace(_adjunto.ruta))
                {
                    // SetRutaTipoAdjun rewrites _adjunto.ruta first, so the directory taken on the
                    // next line is the type-based one.
                    if (cbTipoAdjun.Visible) SetRutaTipoAdjun(nombre);
                    sameCarpeta = false;
                    ruta = Path.GetDirectoryName(_adjunto.ruta);
                }

                // A failed validation or rename returns without saving any field, and the checks
                // already report the reason to the user.
                if (ComprobacionesRenombrar(nombre, ruta))
                {
                    if (!RenombrarFichero()) return;
                    // Records that the file was moved, so the catch block below can move it back.
                    renombrado = true;
                    // After a rename under a Corta default, the attachment is marked Corta, which
                    // matches the base RenombrarFichero moved the file into.
                    if (this.contexto.confGeneral.tipoRutaDefecto == propiedadesAdjun.ETipoRuta.Corta)
                        _adjunto.tipoRuta = this.contexto.confGeneral.tipoRutaDefecto;
                }
                else
                    return;
            }

            // In memory none of the fields below are copied and the service is not called, yet the
            // dialog still closes with OK further down.
            if (!adjuntoEnMemoria)
            {
                try
                {
                    // The attachment date keeps only the day. The document date adds the hour
                    // field in seconds, so a given day plus 34200 becomes 09:30 on that day.
                    var fecha = Convert.ToDateTime(mnFecha.CampoFecha.DateTime).Date;
                    var fechaDoc = Convert.ToDateTime(mnFechaDocManager.CampoFecha.DateTime).Date.AddSeconds(Convert.ToDouble(mnHoraDocManager.Valor));

                    // Only these types take their date from the date field. For the other types
                    // the date field goes only to the update call.
                    if (_adjunto is cliobligdetailadj || _adjunto is socieAdjuntos
                        || _adjunto is Modelo.Entidades.Adjuntos.AdjuntosGeneral || _adjunto is contadjun)
                    {
                        _adjunto.fecha = fecha;
                        _adjunto.fechaFTP = fecha;
                    }

                    // Unlike fecha, the document timestamp is written for every attachment type.
                    _adjunto.fechaHora = fechaDoc;
                    if (_adjunto is IAdjuntoActuacion)
                        ((IAdjuntoActuacion)_adjunto).ubicacion = (string)mnUbicacion.Valor;
                    // A hidden publish checkbox always clears the flag, whatever its checked
                    // state.
                    _adjunto.publicarweb = this.publicar.Visible && this.publicar.Checked;
                    _adjunto.seleccionado = this.seleccionado.Checked;
                    _adjunto.titulo = (string)mnTitulo.Valor;
                    _adjunto.titulo2 = (string)mnTitulo2.Valor;
                    _adjunto.titulo3 = (string)mnTitulo3.Valor;
                    _adjunto.titulo4 = (string)mnTitulo4.Valor;
                    // When the name is unchanged, this still holds the path set in the
                    // constructor.
                    _adjunto.ruta = nombreConRuta;
                    // Color is written only when the field is shown, so a hidden field keeps the
                    // stored value.
                    if (mnColor.Visible) _adjunto.color = (int?)mnColor.Valor;

                    if (sameCarpeta)
                    {
                        // The name is unchanged here, so the file keeps its name and only moves
                        // into the newly picked folder.
                        if (_adjunto.idcarpeta != this.idCarpeta)
                        {
                            string ruta = this.CalcularRutaCarpeta(codigoFicha);

                            string rutaAdjuntoReadAc = Path.Combine(this.GetRutaBaseDefecto(), _adjunto.ruta);

                            // An empty folder path skips the move. ComprobacionesRenombrar also
                            // sets nombreConRuta to the folder path plus the unchanged name, and
                            // RenombrarFichero uses that value as its target.
                            if (!string.IsNullOrWhiteSpace(ruta) && ComprobacionesRenombrar(nombre, ruta))
                            {
                                // Passes true so the destination folder is created when it does
                                // not exist.
                                if (!RenombrarFichero(true))
                                {
                                    // A failed move only warns. The update below still runs with
                                    // the path assigned above.
                                    Comun.Auxiliar.MessageBoxHelper.ShowError("Ha ocurrido un error al copiar el adjunto en el directorio de destino.");
                                }
                                else
                                {
                                    // For example, folder path "c\f" and ruta "c\doc.pdf" give
                                    // "c\f\doc.pdf".
                                    _adjunto.ruta = Path.Combine(ruta, System.IO.Path.GetFileName(_adjunto.ruta));
                                }
                            }
                        }
                        else if (cbTipoAdjun.Visible)
                            SetRutaTipoAdjun(null);
                    }

                    SvcAdjuntos.ActualizarIAdjunto(instancia, numEmpresa, _adjunto, fecha);
                }
                catch (Exception ex)
                {
                    // Every exception from the field copy, the folder move and the service update
                    // ends up here.
                    System.Windows.Forms.MessageBox.Show("Debido a un error en el proceso de guardado del fichero, los cambios han sido revertidos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    LogManager.RecordMessage(string.Format("Error al guardar el archivo ({0}): {1} {2}", _adjunto.ruta, ex.Message, ex.StackTrace));
                    // Any failure while saving puts a renamed file back under its original name.
                    if (renombrado) RevertirCambiosFichero();
                }
            }

            // The caller can read the edited title from TituloAdjunto after the dialog closes.
            this.TituloAdjunto = Convert.ToString(mnTitulo.Valor);
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Only the date, hour, publish, favourite, colour and type are written. Titles, name,
        /// folder and location are left as they are, and no file is renamed or moved.
        /// </summary>
        void GuardarPropiedadesAdjunto()
        {
            // Here the date comes from mnFecha, not from the document-date field, plus the hour in
            // seconds.
            var fechaDoc = Convert.ToDateTime(mnFecha.CampoFecha.DateTime).Date.AddSeconds(Convert.ToDouble(mnHoraDocManager.Valor));

            _propiedades.fechaHora = fechaDoc;
            _propiedades.publicarweb = this.publicar.Visible && this.publicar.Checked;
            _propiedades.seleccionado = this.seleccionado.Checked;

            if (mnColor.Visible) _propiedades.color = (int?)mnColor.Valor;
            // The type is taken only when the combo is shown. Otherwise the stored type is kept.
            if (cbTipoAdjun.Visible)
            {
                int? newTipoAdjun = (int?)cbTipoAdjun.CampoCombo.SelectedValue ?? -1;
                _propiedades.tipoAdjun = (newTipoAdjun != -1) ? newTipoAdjun : default;
            }

            // The property record is saved under the company chosen by GetEmpresaDestino.
            Modelo.Factorias.Servicios.ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, GetEmpresaDestino(_propiedades), _propiedades);
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        int GetEmpresaDestino(propiedadesAdjun prop)
        {
            // Origin tables 0 and 15 are saved under company 0, and every other origin under the
            // current company.
            int? idTablaOrigen = (int?)prop.idTablaOrigen ?? null;
            // For example, origin 15 saves under company 0 and origin 3 under the current company.
            // A null origin equals neither value, so it also uses the current company.
            return (idTablaOrigen == 0 || idTablaOrigen == 15) ? 0 : this.numEmpresa;
        }

        /// <summary>
        /// Called from Load only when the combo is visible, and again after the type list is
        /// edited. Each call rebuilds the data source and selects the stored type again.
        /// </summary>
        void CargarComboTipo()
        {
            // The DropDown style keeps a text box, but every typed character is swallowed, so the
            // value can come only from the list.
            cbTipoAdjun.CampoCombo.DropDownStyle = ComboBoxStyle.DropDown;
            cbTipoAdjun.CampoCombo.KeyPress += (s, e) => e.Handled = true;

            // The service list is turned into a table so the extra "Ninguno" row can be inserted
            // ahead of it.
            DataTable dt = Modelo.Conversores.ExtensionMethods.ToDataTable(Modelo.Factorias.Servicios.ServicioAdjuntos.ObtenerTiposAdjun(this.instancia, numEmpresa));
            DataRow nuevacolumna = dt.NewRow();
            nuevacolumna["id"] = -1;
            nuevacolumna["nombre"] = "Ninguno";
            // The "Ninguno" row goes first with id -1. Delete and Backspace select index 0 to
            // clear the type.
            dt.Rows.InsertAt(nuevacolumna, 0);

            cbTipoAdjun.CampoCombo.AsignarDataSource(dt, "id", "nombre");
            // This event opens the type list editor through OnEditarTipoAdjun.
            cbTipoAdjun.CampoCombo.OnAnhadirElementoCombo += this.OnEditarTipoAdjun;
            // A null type preselects the -1 row.
            cbTipoAdjun.CampoCombo.SelectedValue = _adjunto?.tipoAdjun ?? _propiedades?.tipoAdjun ?? -1;
            cbTipoAdjun.CampoCombo.KeyDown += this.OnKeyDownTipoAdjun;
        }

        void RefrescarComboTipoAdjun()
        {
            // Detached first because CargarComboTipo subscribes it again.
            cbTipoAdjun.CampoCombo.OnAnhadirElementoCombo -= this.OnEditarTipoAdjun;
            CargarComboTipo();
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Wired to both the button click and the base form's OnAceptar event, so both routes save
        /// the same way.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (_adjunto != null)
                GuardarIAdjunto();
            else
                GuardarPropiedadesAdjunto();
            // The save methods set DialogResult only on success, and setting it on a modal form
            // closes it.
        }

        /// <summary>
        /// The button also carries DialogResult.Cancel and is the form's CancelButton, so pressing
        /// Escape ends here too.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Rutas
        /// <summary>
        /// Cuts the relative path off the full path. For example, "C:\base\x\doc.pdf" (17
        /// characters) with ruta "x\doc.pdf" (9 characters) gives "C:\base\". The result depends on
        /// the current length of ruta.
        /// </summary>
        private string GetRutaBase() => directorio.Remove((directorio.Count() - _adjunto.ruta.Count()));
        /// <summary>
        /// Gives the base that new or moved files go under. ComprobacionesRenombrar,
        /// RenombrarFichero, SetRutaTipoAdjun and RevertirCambiosFichero all combine relative paths
        /// with it.
        /// </summary>
        private string GetRutaBaseDefecto()
        {
            // With Corta as the default route type, files go to the configured attachments directory.
            // Otherwise they stay under the attachment's own base.
            if (this.contexto.confGeneral.tipoRutaDefecto == propiedadesAdjun.ETipoRuta.Corta)
                return Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, tipoDirectorio.Adjuntos, propiedadesAdjun.ETipoRuta.Corta);
            else
                return GetRutaBase();
        }
        #endregion

        /// <summary>
        /// Returns the record code and year, with year 0 for client-level records. Code -1 means
        /// the client is unknown. For an unsupported type it shows a message and returns null, and
        /// callers then stop.
        /// </summary>
        private Tuple<int, int> ObtenerCodigoFicha()
        {
            int num;
            int year = 0;

            // Client-level types leave the year at 0. Only the three case types set it, which
            // makes CalcularRutaCarpeta and the folder selector use the case directory.
            if (_adjunto is cliimage) //clientes
                num = ((cliimage)_adjunto).icodcli;
            else if (_adjunto is clidcto)
                num = ((clidcto)_adjunto).icodcli;
            else if (_adjunto is cliadjun)
                num = ((cliadjun)_adjunto).icodcli;
            else if (_adjunto is cliobligdetailadj)
            {
                // This type carries no client code of its own, so the obligation is fetched to get
                // it.
                clientesobligdetalles cliobligdetail = Modelo.Factorias.Servicios.ServicioClientes.obtenerObligacionCliente(instancia, numEmpresa, ((cliobligdetailadj)_adjunto).id_cliobligdetail);
                // An id of -1 from the service means the obligation was not found.
                num = cliobligdetail.id != -1 ? cliobligdetail.icodcli : -1;
            }
            else if (_adjunto is docs)
                num = ((docs)_adjunto).icodcli.HasValue ? ((docs)_adjunto).icodcli.Value : -1;
            else if (_adjunto is expedcto) //expedientes
            {
                num = ((expedcto)_adjunto).inumexp;
                year = ((expedcto)_adjunto).iyear;
            }
            else if (_adjunto is Expadjun)
            {
                num = ((Expadjun)_adjunto).INumExp;
                year = ((Expadjun)_adjunto).IYear;
            }
            else if (_adjunto is expimage)
            {
                num = ((expimage)_adjunto).inumexp;
                year = ((expimage)_adjunto).iyear;
            }
            else if (_adjunto is socieAdjuntos) //sociedades
                num = ((socieAdjuntos)_adjunto).icodcli;
            else if (_adjunto is oporadjun) //Oportunidades
                num = ((oporadjun)_adjunto).icodcli;
            else if (_adjunto is opordcto) //Documentos de oportunidades
                num = ((opordcto)_adjunto).icodcli;
            else
            {
                // Also reached in property-record mode, where _adjunto is null and matches none of
                // the types.
                System.Windows.Forms.MessageBox.Show("Tipo de adjunto no soportado", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }

            return new Tuple<int, int>(num, year);
        }

        /// <summary>
        /// Only _adjunto.idcarpeta and the shown name change here. The file itself moves when
        /// Accept is pressed and GuardarIAdjunto compares the folder with idCarpeta.
        /// </summary>
        private void btnCarpetaDoc_Click(object sender, EventArgs e)
        {
            var codigoFicha = ObtenerCodigoFicha();
            if (codigoFicha == null) return;

            // The selector is scoped to the record's code and year, so it offers only that
            // record's folders.
            using (Adjuntos.frmSeleccionarCarpeta frm = new Adjuntos.frmSeleccionarCarpeta(instancia, numEmpresa, codigoFicha.Item1, codigoFicha.Item2))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Folder id 0 from the selector means no folder and is stored as null.
                    _adjunto.idcarpeta = (frm.idcarpeta == 0) ? default : frm.idcarpeta;
                    mnCarpetaDoc.Valor = frm.nombrecarpeta;
                }
            }
        }

        /// <summary>
        /// Runs once before the form appears. The order matters because the later steps read the
        /// visibility that ConfigurarVisualizacion sets.
        /// </summary>
        private void frmPropiedades_Load(object sender, EventArgs e)
        {
            this.ConfigurarVisualizacion();

            // The folder field is read-only and always grey. The title gets the same grey only
            // when properties-only mode made it read-only.
            this.mnCarpetaDoc.CampoTexto.BackColor = System.Drawing.Color.LightGray;
            if (this.mnTitulo.SoloLectura)
                this.mnTitulo.CampoTexto.BackColor = System.Drawing.Color.LightGray;

            if (mnColor.Visible)
            {
                // The colour list is loaded before the value is set, so the stored colour can be
                // selected. This value replaces what the constructors put in the field.
                frmEditarActuacion.CargarComboColor(instancia, mnColor.CampoColor, this.TablaColores);
                mnColor.Valor = _adjunto?.color ?? _propiedades?.color;
            }

            // An empty folder name is shown as "Sin archivar", but a null value is left as it is.
            if (mnCarpetaDoc.Valor != null && string.IsNullOrEmpty(mnCarpetaDoc.Valor.ToString()))
                mnCarpetaDoc.Valor = "Sin archivar";

            // The shared panel is hidden only when both colour and location are hidden, so neither
            // leaves an empty row.
            pnlColorUbicacion.Visible = this.mnColor.Visible || this.mnUbicacion.Visible;

            if (this.cbTipoAdjun.Visible)
                CargarComboTipo();

            // Version history appears only for a stored attachment when document versioning is on
            // and the service reports the attachment as compatible.
            if (_adjunto != null && !adjuntoEnMemoria && configuracion.bVersionadoDocumentos && SvcAdjuntos.esCompatibleVersionado(instancia, numEmpresa, _adjunto))
                pnlHistorialVersionAdjuntos.Inicializar(_adjunto);
            else
            {
                // Hiding the whole panel removes its 222-pixel block from the top-down flow, so
                // the dialog shrinks to fit.
                pnlHistorialVersiones.Visible = false;
            }

            // PermitirModificarFechaAcceso locks the publish checkbox as well as the date.
            this.mnFecha.Enabled = this.PermitirModificarFechaAcceso;
            this.publicar.Enabled = this.PermitirModificarFechaAcceso;
        }

        /// <summary>
        /// The editor opens with MostrarRutaTipo off. The combo is rebuilt only on OK, so
        /// cancelling keeps the current list and selection.
        /// </summary>
        void OnEditarTipoAdjun(object sender, EventArgs e)
        {
            Adjuntos.Configuracion.frmListaTiposAdjun frm = new Adjuntos.Configuracion.frmListaTiposAdjun();
            frm.MostrarRutaTipo = false;
            if (frm.ShowDialog() == DialogResult.OK)
                RefrescarComboTipoAdjun();
        }

        void OnKeyDownTipoAdjun(object sender, KeyEventArgs e)
        {
            // Delete and Backspace reset the selection to "Ninguno", and every other key is
            // suppressed.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                cbTipoAdjun.CampoCombo.SelectedIndex = 0;
            else
                e.Handled = true;
        }

        /// <summary>
        /// The designer container is disposed only during explicit disposal and only when it
        /// exists. The base form then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the dates and checkboxes form the top row of pnlCampos. Below them a
        /// top-down flow holds the name, the title with the type, the extra titles, colour and
        /// location, the folder and the version history, followed by the button row.
        /// ConfigurarVisualizacion later hides and moves these controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlCampos = new System.Windows.Forms.Panel();
            this.seleccionado = new System.Windows.Forms.CheckBox();
            this.mnHoraDocManager = new Controles.MNCampo();
            this.publicar = new System.Windows.Forms.CheckBox();
            this.pnlOtrosCampos = new System.Windows.Forms.FlowLayoutPanel();
            this.mnNombre = new Controles.MNCampo();
            this.pnlTitulo = new System.Windows.Forms.Panel();
            this.cbTipoAdjun = new Controles.MNCampo();
            this.mnTitulo = new Controles.MNCampo();
            this.mnTitulo2 = new Controles.MNCampo();
            this.mnTitulo3 = new Controles.MNCampo();
            this.mnTitulo4 = new Controles.MNCampo();
            this.pnlColorUbicacion = new System.Windows.Forms.Panel();
            this.mnUbicacion = new Controles.MNCampo();
            this.mnColor = new Controles.MNCampo();
            this.pnlCarpetaDocumentacion = new System.Windows.Forms.Panel();
            this.btnCarpetaDoc = new System.Windows.Forms.Button();
            this.mnCarpetaDoc = new Controles.MNCampo();
            this.pnlHistorialVersiones = new System.Windows.Forms.Panel();
            this.pnlHistorialVersionAdjuntos = new Adjuntos.pnlHistorialVersionAdjuntos();
            this.pnlTituloHistorialVersiones = new System.Windows.Forms.Panel();
            this.lblTituloHistorialVersiones = new Controles.LabelMN();
            this.mnFechaDocManager = new Controles.MNCampo();
            this.mnFecha = new Controles.MNCampo();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlContenido = new System.Windows.Forms.FlowLayoutPanel();
            this.menuConfig = new System.Windows.Forms.ContextMenuStrip();
            this.pnlCampos.SuspendLayout();
            this.pnlOtrosCampos.SuspendLayout();
            this.pnlTitulo.SuspendLayout();
            this.pnlColorUbicacion.SuspendLayout();
            this.pnlCarpetaDocumentacion.SuspendLayout();
            this.pnlHistorialVersiones.SuspendLayout();
            this.pnlTituloHistorialVersiones.SuspendLayout();
            this.pnlBotones.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCampos
            // 
            this.pnlCampos.AutoSize = true;
            this.pnlCampos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlCampos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCampos.Controls.Add(this.seleccionado);
            this.pnlCampos.Controls.Add(this.mnHoraDocManager);
            this.pnlCampos.Controls.Add(this.publicar);
            this.pnlCampos.Controls.Add(this.pnlOtrosCampos);
            this.pnlCampos.Controls.Add(this.mnFechaDocManager);
            this.pnlCampos.Controls.Add(this.mnFecha);
            this.pnlCampos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCampos.Location = new System.Drawing.Point(3, 3);
            this.pnlCampos.Name = "pnlCampos";
            this.pnlCampos.Size = new System.Drawing.Size(547, 693);
            this.pnlCampos.TabIndex = 0;
            // 
            // seleccionado
            // 
            this.seleccionado.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.seleccionado.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.seleccionado.Location = new System.Drawing.Point(470, 48);
            this.seleccionado.Name = "seleccionado";
            this.seleccionado.Size = new System.Drawing.Size(70, 24);
            this.seleccionado.TabIndex = 5;
            this.seleccionado.Text = "Favorito";
            // 
            // mnHoraDocManager
            // 
            this.mnHoraDocManager.AutoHideBorder = false;
            this.mnHoraDocManager.BackColor = System.Drawing.SystemColors.Window;
            this.mnHoraDocManager.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnHoraDocManager.ColumnasQueOcupa = 0;
            this.mnHoraDocManager.Etiqueta = "Hora";
            this.mnHoraDocManager.FilasQueOcupa = 0;
            this.mnHoraDocManager.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnHoraDocManager.Location = new System.Drawing.Point(292, 29);
            this.mnHoraDocManager.MaxLength = 0;
            this.mnHoraDocManager.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnHoraDocManager.Name = "mnHoraDocManager";
            this.mnHoraDocManager.Size = new System.Drawing.Size(75, 46);
            this.mnHoraDocManager.SoloLectura = false;
            this.mnHoraDocManager.TabIndex = 3;
            this.mnHoraDocManager.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Hora;
            this.mnHoraDocManager.Valor = 0;
            this.mnHoraDocManager.Visible = false;
            // 
            // publicar
            // 
            this.publicar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.publicar.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.publicar.Location = new System.Drawing.Point(375, 48);
            this.publicar.Name = "publicar";
            this.publicar.Size = new System.Drawing.Size(100, 24);
            this.publicar.TabIndex = 4;
            this.publicar.Text = "Acceso Cliente";
            // 
            // pnlOtrosCampos
            // 
            this.pnlOtrosCampos.AutoSize = true;
            this.pnlOtrosCampos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlOtrosCampos.Controls.Add(this.mnNombre);
            this.pnlOtrosCampos.Controls.Add(this.pnlTitulo);
            this.pnlOtrosCampos.Controls.Add(this.mnTitulo2);
            this.pnlOtrosCampos.Controls.Add(this.mnTitulo3);
            this.pnlOtrosCampos.Controls.Add(this.mnTitulo4);
            this.pnlOtrosCampos.Controls.Add(this.pnlColorUbicacion);
            this.pnlOtrosCampos.Controls.Add(this.pnlCarpetaDocumentacion);
            this.pnlOtrosCampos.Controls.Add(this.pnlHistorialVersiones);
            this.pnlOtrosCampos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlOtrosCampos.Location = new System.Drawing.Point(0, 78);
            this.pnlOtrosCampos.Name = "pnlOtrosCampos";
            this.pnlOtrosCampos.Padding = new System.Windows.Forms.Padding(17, 0, 17, 17);
            this.pnlOtrosCampos.Size = new System.Drawing.Size(544, 612);
            this.pnlOtrosCampos.TabIndex = 6;
            // 
            // mnNombre
            // 
            this.mnNombre.AutoHideBorder = false;
            this.mnNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombre.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnNombre.ColumnasQueOcupa = 0;
            this.mnNombre.Etiqueta = "Nombre";
            this.mnNombre.FilasQueOcupa = 0;
            this.mnNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombre.Location = new System.Drawing.Point(20, 3);
            this.mnNombre.MaxLength = 0;
            this.mnNombre.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnNombre.Name = "mnNombre";
            this.mnNombre.Size = new System.Drawing.Size(501, 46);
            this.mnNombre.SoloLectura = false;
            this.mnNombre.TabIndex = 1;
            this.mnNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNombre.Valor = "";
            // 
            // pnlTitulo
            // 
            this.pnlTitulo.Controls.Add(this.cbTipoAdjun);
            this.pnlTitulo.Controls.Add(this.mnTitulo);
            this.pnlTitulo.Location = new System.Drawing.Point(20, 55);
            this.pnlTitulo.Name = "pnlTitulo";
            this.pnlTitulo.Size = new System.Drawing.Size(504, 46);
            this.pnlTitulo.TabIndex = 2;
            // 
            // cbTipoAdjun
            // 
            this.cbTipoAdjun.AutoHideBorder = false;
            this.cbTipoAdjun.BackColor = System.Drawing.SystemColors.Window;
            this.cbTipoAdjun.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.cbTipoAdjun.ColumnasQueOcupa = 0;
            this.cbTipoAdjun.Etiqueta = "Tipo";
            this.cbTipoAdjun.FilasQueOcupa = 0;
            this.cbTipoAdjun.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cbTipoAdjun.Location = new System.Drawing.Point(330, 3);
            this.cbTipoAdjun.MaxLength = 0;
            this.cbTipoAdjun.MinimumSize = new System.Drawing.Size(0, 45);
            this.cbTipoAdjun.Name = "cbTipoAdjun";
            this.cbTipoAdjun.Size = new System.Drawing.Size(171, 46);
            this.cbTipoAdjun.SoloLectura = false;
            this.cbTipoAdjun.TabIndex = 2;
            this.cbTipoAdjun.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.cbTipoAdjun.Valor = "";
            // 
            // mnTitulo
            // 
            this.mnTitulo.AutoHideBorder = false;
            this.mnTitulo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTitulo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTitulo.ColumnasQueOcupa = 0;
            this.mnTitulo.Etiqueta = "Título";
            this.mnTitulo.FilasQueOcupa = 0;
            this.mnTitulo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTitulo.Location = new System.Drawing.Point(0, 3);
            this.mnTitulo.MaxLength = 0;
            this.mnTitulo.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTitulo.Name = "mnTitulo";
            this.mnTitulo.Size = new System.Drawing.Size(324, 46);
            this.mnTitulo.SoloLectura = false;
            this.mnTitulo.TabIndex = 1;
            this.mnTitulo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTitulo.Valor = "";
            // 
            // mnTitulo2
            // 
            this.mnTitulo2.AutoHideBorder = false;
            this.mnTitulo2.BackColor = System.Drawing.SystemColors.Window;
            this.mnTitulo2.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTitulo2.ColumnasQueOcupa = 0;
            this.mnTitulo2.Etiqueta = "Título 2";
            this.mnTitulo2.FilasQueOcupa = 0;
            this.mnTitulo2.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTitulo2.Location = new System.Drawing.Point(20, 107);
            this.mnTitulo2.MaxLength = 0;
            this.mnTitulo2.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTitulo2.Name = "mnTitulo2";
            this.mnTitulo2.Size = new System.Drawing.Size(501, 46);
            this.mnTitulo2.SoloLectura = false;
            this.mnTitulo2.TabIndex = 3;
            this.mnTitulo2.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTitulo2.Valor = "";
            // 
            // mnTitulo3
            // 
            this.mnTitulo3.AutoHideBorder = false;
            this.mnTitulo3.BackColor = System.Drawing.SystemColors.Window;
            this.mnTitulo3.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTitulo3.ColumnasQueOcupa = 0;
            this.mnTitulo3.Etiqueta = "Título 3";
            this.mnTitulo3.FilasQueOcupa = 0;
            this.mnTitulo3.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTitulo3.Location = new System.Drawing.Point(20, 159);
            this.mnTitulo3.MaxLength = 0;
            this.mnTitulo3.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTitulo3.Name = "mnTitulo3";
            this.mnTitulo3.Size = new System.Drawing.Size(501, 46);
            this.mnTitulo3.SoloLectura = false;
            this.mnTitulo3.TabIndex = 4;
            this.mnTitulo3.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTitulo3.Valor = "";
            // 
            // mnTitulo4
            // 
            this.mnTitulo4.AutoHideBorder = false;
            this.mnTitulo4.BackColor = System.Drawing.SystemColors.Window;
            this.mnTitulo4.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTitulo4.ColumnasQueOcupa = 0;
            this.mnTitulo4.Etiqueta = "Título 4";
            this.mnTitulo4.FilasQueOcupa = 0;
            this.mnTitulo4.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTitulo4.Location = new System.Drawing.Point(20, 211);
            this.mnTitulo4.MaxLength = 0;
            this.mnTitulo4.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnTitulo4.Name = "mnTitulo4";
            this.mnTitulo4.Size = new System.Drawing.Size(501, 46);
            this.mnTitulo4.SoloLectura = false;
            this.mnTitulo4.TabIndex = 5;
            this.mnTitulo4.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnTitulo4.Valor = "";
            // 
            // pnlColorUbicacion
            // 
            this.pnlColorUbicacion.Controls.Add(this.mnUbicacion);
            this.pnlColorUbicacion.Controls.Add(this.mnColor);
            this.pnlColorUbicacion.Location = new System.Drawing.Point(20, 263);
            this.pnlColorUbicacion.Name = "pnlColorUbicacion";
            this.pnlColorUbicacion.Size = new System.Drawing.Size(501, 46);
            this.pnlColorUbicacion.TabIndex = 6;
            // 
            // mnUbicacion
            // 
            this.mnUbicacion.AutoHideBorder = false;
            this.mnUbicacion.AutoSize = true;
            this.mnUbicacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnUbicacion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnUbicacion.ColumnasQueOcupa = 0;
            this.mnUbicacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnUbicacion.Etiqueta = "Ubicación Física";
            this.mnUbicacion.FilasQueOcupa = 0;
            this.mnUbicacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnUbicacion.Location = new System.Drawing.Point(189, 0);
            this.mnUbicacion.MaxLength = 0;
            this.mnUbicacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnUbicacion.Name = "mnUbicacion";
            this.mnUbicacion.Size = new System.Drawing.Size(312, 46);
            this.mnUbicacion.SoloLectura = false;
            this.mnUbicacion.TabIndex = 1;
            this.mnUbicacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnUbicacion.Valor = "";
            // 
            // mnColor
            // 
            this.mnColor.AutoHideBorder = false;
            this.mnColor.BackColor = System.Drawing.SystemColors.Window;
            this.mnColor.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnColor.ColumnasQueOcupa = 0;
            this.mnColor.Dock = System.Windows.Forms.DockStyle.Left;
            this.mnColor.Etiqueta = "Color";
            this.mnColor.FilasQueOcupa = 0;
            this.mnColor.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnColor.Location = new System.Drawing.Point(0, 0);
            this.mnColor.MaxLength = 0;
            this.mnColor.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnColor.Name = "mnColor";
            this.mnColor.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnColor.Size = new System.Drawing.Size(189, 46);
            this.mnColor.SoloLectura = false;
            this.mnColor.TabIndex = 0;
            this.mnColor.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Color;
            this.mnColor.Valor = 16777215;
            // 
            // pnlCarpetaDocumentacion
            // 
            this.pnlCarpetaDocumentacion.AutoSize = true;
            this.pnlCarpetaDocumentacion.Controls.Add(this.btnCarpetaDoc);
            this.pnlCarpetaDocumentacion.Controls.Add(this.mnCarpetaDoc);
            this.pnlCarpetaDocumentacion.Location = new System.Drawing.Point(20, 315);
            this.pnlCarpetaDocumentacion.Name = "pnlCarpetaDocumentacion";
            this.pnlCarpetaDocumentacion.Size = new System.Drawing.Size(504, 49);
            this.pnlCarpetaDocumentacion.TabIndex = 7;
            // 
            // btnCarpetaDoc
            // 
            this.btnCarpetaDoc.Location = new System.Drawing.Point(477, 17);
            this.btnCarpetaDoc.Name = "btnCarpetaDoc";
            this.btnCarpetaDoc.Size = new System.Drawing.Size(24, 26);
            this.btnCarpetaDoc.TabIndex = 1;
            this.btnCarpetaDoc.Text = "...";
            this.btnCarpetaDoc.UseVisualStyleBackColor = true;
            this.btnCarpetaDoc.Click += new System.EventHandler(this.btnCarpetaDoc_Click);
            // 
            // mnCarpetaDoc
            // 
            this.mnCarpetaDoc.AutoHideBorder = false;
            this.mnCarpetaDoc.BackColor = System.Drawing.SystemColors.Window;
            this.mnCarpetaDoc.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCarpetaDoc.ColumnasQueOcupa = 0;
            this.mnCarpetaDoc.Etiqueta = "Selecciona la carpeta de adjuntos en la que se guardará el documento";
            this.mnCarpetaDoc.FilasQueOcupa = 0;
            this.mnCarpetaDoc.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCarpetaDoc.Location = new System.Drawing.Point(0, 0);
            this.mnCarpetaDoc.MaxLength = 0;
            this.mnCarpetaDoc.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCarpetaDoc.Name = "mnCarpetaDoc";
            this.mnCarpetaDoc.Size = new System.Drawing.Size(471, 46);
            this.mnCarpetaDoc.SoloLectura = true;
            this.mnCarpetaDoc.TabIndex = 0;
            this.mnCarpetaDoc.TabStop = false;
            this.mnCarpetaDoc.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnCarpetaDoc.Valor = "";
            // 
            // pnlHistorialVersiones
            // 
            this.pnlHistorialVersiones.Controls.Add(this.pnlHistorialVersionAdjuntos);
            this.pnlHistorialVersiones.Controls.Add(this.pnlTituloHistorialVersiones);
            this.pnlHistorialVersiones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHistorialVersiones.Location = new System.Drawing.Point(20, 370);
            this.pnlHistorialVersiones.Name = "pnlHistorialVersiones";
            this.pnlHistorialVersiones.Size = new System.Drawing.Size(504, 222);
            this.pnlHistorialVersiones.TabIndex = 10;
            // 
            // pnlHistorialVersionAdjuntos
            // 
            this.pnlHistorialVersionAdjuntos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHistorialVersionAdjuntos.Location = new System.Drawing.Point(0, 24);
            this.pnlHistorialVersionAdjuntos.Name = "pnlHistorialVersionAdjuntos";
            this.pnlHistorialVersionAdjuntos.Size = new System.Drawing.Size(504, 198);
            this.pnlHistorialVersionAdjuntos.TabIndex = 1;
            // 
            // pnlTituloHistorialVersiones
            // 
            this.pnlTituloHistorialVersiones.Controls.Add(this.lblTituloHistorialVersiones);
            this.pnlTituloHistorialVersiones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTituloHistorialVersiones.Location = new System.Drawing.Point(0, 0);
            this.pnlTituloHistorialVersiones.Name = "pnlTituloHistorialVersiones";
            this.pnlTituloHistorialVersiones.Size = new System.Drawing.Size(504, 24);
            this.pnlTituloHistorialVersiones.TabIndex = 0;
            // 
            // lblTituloHistorialVersiones
            // 
            this.lblTituloHistorialVersiones.AutoSize = true;
            this.lblTituloHistorialVersiones.campoTipoFicherocli = null;
            this.lblTituloHistorialVersiones.Estilo = Controles.LabelMN.EEstiloLabel.Subtitulo;
            this.lblTituloHistorialVersiones.ForeColor = System.Drawing.Color.FromArgb(135, 135, 135);
            this.lblTituloHistorialVersiones.LlaveEtiexcel = null;
            this.lblTituloHistorialVersiones.LlaveIni = null;
            this.lblTituloHistorialVersiones.Location = new System.Drawing.Point(4, 4);
            this.lblTituloHistorialVersiones.Name = "lblTituloHistorialVersiones";
            this.lblTituloHistorialVersiones.SeccionIni = null;
            this.lblTituloHistorialVersiones.Size = new System.Drawing.Size(108, 13);
            this.lblTituloHistorialVersiones.TabIndex = 0;
            this.lblTituloHistorialVersiones.TablaEtiexcel = null;
            this.lblTituloHistorialVersiones.Text = "Historial de Versiones";
            // 
            // mnFechaDocManager
            // 
            this.mnFechaDocManager.AutoHideBorder = false;
            this.mnFechaDocManager.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaDocManager.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFechaDocManager.ColumnasQueOcupa = 0;
            this.mnFechaDocManager.Etiqueta = "Fecha Gestión";
            this.mnFechaDocManager.FilasQueOcupa = 0;
            this.mnFechaDocManager.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaDocManager.Location = new System.Drawing.Point(156, 29);
            this.mnFechaDocManager.MaxLength = 0;
            this.mnFechaDocManager.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFechaDocManager.Name = "mnFechaDocManager";
            this.mnFechaDocManager.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnFechaDocManager.Size = new System.Drawing.Size(130, 46);
            this.mnFechaDocManager.SoloLectura = false;
            this.mnFechaDocManager.TabIndex = 2;
            this.mnFechaDocManager.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFechaDocManager.Valor = null;
            this.mnFechaDocManager.Visible = false;
            // 
            // mnFecha
            // 
            this.mnFecha.AutoHideBorder = false;
            this.mnFecha.BackColor = System.Drawing.SystemColors.Window;
            this.mnFecha.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnFecha.ColumnasQueOcupa = 0;
            this.mnFecha.Etiqueta = "Fecha Adjunto";
            this.mnFecha.FilasQueOcupa = 0;
            this.mnFecha.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFecha.Location = new System.Drawing.Point(20, 29);
            this.mnFecha.MaxLength = 0;
            this.mnFecha.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnFecha.Name = "mnFecha";
            this.mnFecha.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.mnFecha.Size = new System.Drawing.Size(130, 46);
            this.mnFecha.SoloLectura = false;
            this.mnFecha.TabIndex = 1;
            this.mnFecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.mnFecha.Valor = null;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(180, 13);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlBotones
            // 
            this.pnlBotones.Controls.Add(this.btnCancelar);
            this.pnlBotones.Controls.Add(this.btnAceptar);
            this.pnlBotones.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBotones.Location = new System.Drawing.Point(3, 702);
            this.pnlBotones.Name = "pnlBotones";
            this.pnlBotones.Size = new System.Drawing.Size(547, 65);
            this.pnlBotones.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(276, 13);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.AutoSize = true;
            this.pnlContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlContenido.Controls.Add(this.pnlCampos);
            this.pnlContenido.Controls.Add(this.pnlBotones);
            this.pnlContenido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContenido.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlContenido.Location = new System.Drawing.Point(12, 12);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new System.Drawing.Size(553, 774);
            this.pnlContenido.TabIndex = 0;
            // 
            // menuConfig
            // 
            this.menuConfig.Name = "menuConfig";
            this.menuConfig.Size = new System.Drawing.Size(61, 4);
            // 
            // frmPropiedades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(577, 786);
            this.Controls.Add(this.pnlContenido);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmPropiedades";
            this.Padding = new System.Windows.Forms.Padding(12, 12, 12, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Propiedades del documento";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmPropiedades_Load);
            this.pnlCampos.ResumeLayout(false);
            this.pnlCampos.PerformLayout();
            this.pnlOtrosCampos.ResumeLayout(false);
            this.pnlOtrosCampos.PerformLayout();
            this.pnlTitulo.ResumeLayout(false);
            this.pnlColorUbicacion.ResumeLayout(false);
            this.pnlColorUbicacion.PerformLayout();
            this.pnlCarpetaDocumentacion.ResumeLayout(false);
            this.pnlHistorialVersiones.ResumeLayout(false);
            this.pnlTituloHistorialVersiones.ResumeLayout(false);
            this.pnlTituloHistorialVersiones.PerformLayout();
            this.pnlBotones.ResumeLayout(false);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
