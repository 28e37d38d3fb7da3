/*
 * Associates files with a case (expediente) or client record. DoLogin shows a login dialog and
 * stores the resulting context in a static field; a selection dialog then picks the record and,
 * unless documentation was chosen, an action on it. The file is then either registered as a link
 * to its own path (CrearLink) or given a destination path and an attachment record
 * (CrearDocumentoAdjunto). The selection form instance carries state between these steps: both
 * methods read the chosen numbers, option and advanced-panel fields from it, and
 * CrearDocumentoAdjunto writes back any action it creates. Registry settings, shortcut creation
 * and a helper that picks a free file name are also here.
 */
using Comun.Seleccion;
using DevExpress.XtraNavBar;
using System;
using System.Collections.Generic;
using Modelo;
using System.IO;
using System.Windows.Forms;
using IWshRuntimeLibrary;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioAdjuntos;
using Modelo.Entidades;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Holds no state other than the context set by DoLogin, so every entry point that needs
    /// numEmpresa calls DoLogin first.
    /// </summary>
    public static class OfficeAddIn
    {
        /// <summary>
        /// Registry section and value names; seleccionarRutaInstalacion writes these three values
        /// under the Plugin section, and crearAccesoDirecto reads SaveFolder back.
        /// </summary>
        public const string clavePlugin = "Plugin";
        public const string claveRutaInstalacion = "InstallFolder";
        public const string claveRutaGuardado = "SaveFolder";
        public const string claveModoAsociacion = "ModoAsociacion";

        /// <summary>
        /// Null until the first successful DoLogin and replaced on each later success; a failed
        /// login leaves the previous value in place.
        /// </summary>
        private static Modelo.Contexto.ContextoUsu contexto;

        /// <summary>
        /// Reads straight through to contexto, so reading it before any successful DoLogin throws a
        /// NullReferenceException.
        /// </summary>
        public static int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }

        /// <summary>
        /// Like numEmpresa, only valid after DoLogin has succeeded at least once.
        /// </summary>
        public static Operador operador
        {
            get
            {
                return contexto.operador;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Modelo.Configuracion.Registro.modificarClave(System.String,System.String,System.Object)")]
        public static string AsociarA(string rutaFichero, modoAsociacion modo, frmSeleccionarFicha.tipoSeleccion tipoSeleccion)
        {
            return AscociarA(rutaFichero, modo, tipoSeleccion, ServicioClientes.tipoCliente.Todos);
        }

        /// <summary>
        /// Returns the path the caller should use afterwards: rutaFichero itself in link mode, or
        /// the destination path to move the file to in the other modes. Returns null when the login
        /// fails, when the dialog is not closed with OK, or when neither a case nor a client was
        /// picked.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Modelo.Configuracion.Registro.modificarClave(System.String,System.String,System.Object)")]
        public static string AscociarA(string rutaFichero, modoAsociacion modo, frmSeleccionarFicha.tipoSeleccion tipoSeleccion, ServicioClientes.tipoCliente tipoCliente)
        {
            // A login prompt is shown on every call; nothing here skips it when contexto is
            // already set.
            if (DoLogin())
            {
                frmSeleccionarFicha frmSeleccion = null;
                // The case-only constructor takes no client filter, so tipoCliente is only passed
                // for the other selection types. The file name without its extension is handed to
                // the dialog as its last argument.
                if (tipoSeleccion == frmSeleccionarFicha.tipoSeleccion.SoloExpedientes)
                    frmSeleccion = new frmSeleccionarFicha(contexto, tipoSeleccion, 0, false, frmSeleccionarFicha.MostrarPanelAsociar.CrearActuacionSinOpciones_AsociarActuacion_AsociarFicha, Path.GetFileNameWithoutExtension(rutaFichero));
                else
                {
                    frmSeleccion = new frmSeleccionarFicha(contexto, tipoSeleccion, tipoCliente, 0, false, frmSeleccionarFicha.MostrarPanelAsociar.CrearActuacionSinOpciones_AsociarActuacion_AsociarFicha, Path.GetFileNameWithoutExtension(rutaFichero));
                }
                // Modal, so the selection fields read below are final once it returns.
                frmSeleccion.ShowDialog();
                if (frmSeleccion.DialogResult == DialogResult.OK)
                {
                    // A case number above zero takes priority over a client code in the methods
                    // called below; zero in both counts as a cancel.
                    if (frmSeleccion.inumexpSeleccionado > 0 || frmSeleccion.icodcliSeleccionado > 0)
                    {
                        // Only crearLink is told apart here; borrarYaccesoDirecto and borrarSolo
                        // both lead to an attachment record and a returned destination path.
                        if (modo == modoAsociacion.crearLink)
                        {
                            return CrearLink(rutaFichero, numEmpresa, frmSeleccion);
                        }
                        else
                            return CrearDocumentoAdjunto(Path.GetFileName(rutaFichero), numEmpresa, frmSeleccion);

                    }
                    else //Cancela 
                        return null;
                }
                else //Cancela
                    return null;
            }
            else
                return null;

        }

        /// <summary>
        /// Shows one login and one selection dialog for the whole batch, then attaches every mail
        /// to the same record. Returns nothing and shows no message when the login fails or the
        /// dialog is cancelled.
        /// </summary>
        public static void AsociarCorreosA(List<string> listaRutasFicheros, frmSeleccionarFicha.tipoSeleccion tipoSeleccion, ServicioClientes.tipoCliente tipoCliente)
        {
            if (DoLogin())
            {
                try
                {
                    frmSeleccionarFicha frmSeleccion = null;
                    // Same dialog setup as AscociarA, but with the fixed text "Correo Adjunto" in
                    // place of a file name.
                    if (tipoSeleccion == frmSeleccionarFicha.tipoSeleccion.SoloExpedientes)
                        frmSeleccion = new frmSeleccionarFicha(contexto, tipoSeleccion, 0, false, frmSeleccionarFicha.MostrarPanelAsociar.CrearActuacionSinOpciones_AsociarActuacion_AsociarFicha, "Correo Adjunto");
                    else
                    {
                        frmSeleccion = new frmSeleccionarFicha(contexto, tipoSeleccion, tipoCliente, 0, false, frmSeleccionarFicha.MostrarPanelAsociar.CrearActuacionSinOpciones_AsociarActuacion_AsociarFicha, "Correo Adjunto");
                    }
                    frmSeleccion.ShowDialog();
                    if (frmSeleccion.DialogResult == DialogResult.OK)
                    {
                        if (frmSeleccion.inumexpSeleccionado > 0 || frmSeleccion.icodcliSeleccionado > 0)
                        {
                            // The action created for the first mail is stored in frmSeleccion as
                            // the selected one, so the rest of the mails hang on it too.
                            foreach (string rutaFichero in listaRutasFicheros)
                            {
                                // Only the file name is passed, so two mails with the same name
                                // get distinct destinations through the numbering in
                                // comprobarNombreArchivo.
                                string rutaDestino = CrearDocumentoAdjunto(Path.GetFileName(rutaFichero), numEmpresa, frmSeleccion);
                                // The mail file is moved rather than copied, so the source path no
                                // longer exists afterwards. If a later mail fails, the mails
                                // already moved stay where they were moved and their records
                                // remain.
                                File.Move(rutaFichero, rutaDestino);
                            }
                            MessageBox.Show("Correo Asociado Correctamente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The full exception is logged; callers only receive the generic message
                    // below, without the original as inner exception.
                    Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.Error);
                    throw new Exception("Ha ocurrido un error al asociar el nombreFichero.");
                }

            }
        }

        /// <summary>
        /// Records the file's current absolute path as a link on the selected case or client;
        /// nothing on disk is copied or created. Returns rutaFichero unchanged. Any failure,
        /// including unparsable hour text in the advanced panel, is logged and rethrown as one
        /// generic exception.
        /// </summary>
        public static string CrearLink(string rutaFichero, int numEmpresa, frmSeleccionarFicha frmSeleccion)
        {
            try
            {
                int numeroExpediente;
                // Only meaningful for cases; the client branch below never reads it.
                int anyo = frmSeleccion.iyearSeleccionado;
                // Holds either the case number or the client code, depending on which one the
                // dialog filled in.
                if (frmSeleccion.inumexpSeleccionado > 0)
                    numeroExpediente = frmSeleccion.inumexpSeleccionado;
                else
                    numeroExpediente = frmSeleccion.icodcliSeleccionado;

                // Converting the short date string back into a DateTime leaves today's date with
                // the time at midnight.
                DateTime fechaLink = Convert.ToDateTime(DateTime.Now.ToShortDateString());

                // The link keeps the full path as given, while the title is the bare name; for
                // example C:\Docs\Carta.docx gives the title Carta.
                string nombreLink = rutaFichero;
                string titulo = Path.GetFileNameWithoutExtension(rutaFichero);

                if (frmSeleccion.inumexpSeleccionado > 0)
                {
                    // Any option other than asociarDocumentacion ties the link to an action
                    // (expLink); asociarDocumentacion ties it to the case itself (expprallink).
                    if (frmSeleccion.opcionEscogida != frmSeleccionarFicha.panelAsociarOpcion.asociarDocumentacion)
                    {
                        DateTime dfechaAct;
                        int linea;

                        // The action is resolved in this order: an existing line picked in the
                        // dialog (-1 means none), then an action the dialog itself created, and
                        // only then a new action built from the advanced panel.
                        if (frmSeleccion.lineaactSeleccionado != -1)
                        {
                            dfechaAct = frmSeleccion.dfechaactSeleccionado;
                            linea = frmSeleccion.lineaactSeleccionado;
                        }
                        else
                        {
                            if (frmSeleccion.actuacionCreada != null)
                            {
                                dfechaAct = frmSeleccion.actuacionCreada.dfechaact;
                                linea = frmSeleccion.actuacionCreada.linea;
                            }
                            else
                            {
                                // Builds a new case action from the advanced-panel controls; the
                                // date picker value serves as both the action date and the
                                // notification date.
                                segexp datosActuacion = new segexp();
                                dfechaAct = frmSeleccion.pnlOpcionesAvanzadas.dtpFecha.Value;
                                datosActuacion.inumexp = frmSeleccion.inumexpSeleccionado;
                                datosActuacion.iyear = frmSeleccion.iyearSeleccionado;
                                // -1 is passed as the line; the service call below returns the
                                // line it actually assigned.
                                datosActuacion.linea = -1;
                                datosActuacion.dfechaact = dfechaAct;
                                datosActuacion.dfechanotificacion = dfechaAct;
                                // Convert.ToDateTime throws FormatException on text it cannot
                                // parse, which ends up in the catch below.
                                datosActuacion.horainiact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraInicio.Text);
                                datosActuacion.horafinact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraFin.Text);
                                // Flags are stored as Int16 0/1; the completion date is set only
                                // when the action is marked as done.
                                datosActuacion.agenda = Convert.ToInt16(frmSeleccion.pnlOpcionesAvanzadas.chkAgenda.Checked ? 1 : 0);
                                bool realizada = frmSeleccion.pnlOpcionesAvanzadas.chkRealizada.Checked;
                                datosActuacion.acturealizada = Convert.ToInt16(realizada ? 1 : 0);
                                if (realizada)
                                    datosActuacion.fecharealizacion = datosActuacion.dfechaact;

                                datosActuacion.publicar = Convert.ToInt16(0);
                                datosActuacion.sactuacion = frmSeleccion.pnlOpcionesAvanzadas.txtDescripcion.Text;
                                datosActuacion.alertas = Convert.ToInt16(0);
                                datosActuacion.alarmaven = Convert.ToInt16(0);
                                datosActuacion.subusu = frmSeleccion.subusuSeleccionado;
                                datosActuacion.tipoactu = "Actuación";
                                // Unlike CrearDocumentoAdjunto, the new line is not written back
                                // to frmSeleccion, so it is used only for this one link.
                                linea = ServicioHistorial.crearActuacionExpediente(null, numEmpresa, datosActuacion);
                            }
                        }
                        // The action is identified by its date plus its line number, so both
                        // values resolved above are stored together.
                        expLink datos = new expLink();
                        datos.inumexp = numeroExpediente;
                        datos.iyear = anyo;
                        datos.dfechaactuacion = dfechaAct;
                        datos.lineaactuacion = linea;
                        datos.fechaLink = fechaLink;
                        datos.titulo = titulo;
                        datos.nombreLink = nombreLink;

                        Modelo.Factorias.Servicios.ServicioAdjuntos.crearLinkActuacionExpediente(null, numEmpresa, datos);
                    }
                    else
                    {
                        // Case-level link with no action fields.
                        expprallink datos = new expprallink();
                        datos.inumexp = numeroExpediente;
                        datos.iyear = anyo;
                        datos.fechaLink = fechaLink;
                        datos.titulo = titulo;
                        datos.nombreLink = nombreLink;

                        Modelo.Factorias.Servicios.ServicioAdjuntos.crearLinkExpedientes(null, numEmpresa, datos);
                    }

                    return rutaFichero;
                }
                else
                {
                    // Same three-step action resolution as the case branch, but using client
                    // actions (segcli), which carry no year.
                    if (frmSeleccion.opcionEscogida != frmSeleccionarFicha.panelAsociarOpcion.asociarDocumentacion)
                    {
                        DateTime dfechaAct;
                        int linea;
                        if (frmSeleccion.lineaactSeleccionado != -1)
                        {
                            dfechaAct = frmSeleccion.dfechaactSeleccionado;
                            linea = frmSeleccion.lineaactSeleccionado;
                        }
                        else
                        {
                            if (frmSeleccion.actuacionCreada != null)
                            {
                                dfechaAct = frmSeleccion.actuacionCreada.dfechaact;
                                linea = frmSeleccion.actuacionCreada.linea;
                            }
                            else
                            {
                                // Built from the same advanced-panel controls as the case action,
                                // keyed by client code instead of case number and year.
                                segcli datosActuacion = new segcli();
                                dfechaAct = frmSeleccion.pnlOpcionesAvanzadas.dtpFecha.Value;
                                datosActuacion.icodcli = frmSeleccion.icodcliSeleccionado;
                                datosActuacion.linea = -1;
                                datosActuacion.dfechaact = dfechaAct;
                                datosActuacion.dfechanotificacion = dfechaAct;
                                datosActuacion.horainiact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraInicio.Text);
                                datosActuacion.horafinact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraFin.Text);
                                datosActuacion.agenda = Convert.ToInt16(frmSeleccion.pnlOpcionesAvanzadas.chkAgenda.Checked ? 1 : 0);
                                bool realizada = frmSeleccion.pnlOpcionesAvanzadas.chkRealizada.Checked;
                                datosActuacion.acturealizada = Convert.ToInt16(realizada ? 1 : 0);
                                if (realizada)
                                    datosActuacion.fecharealizacion = datosActuacion.dfechaact;
                                datosActuacion.publicar = Convert.ToInt16(0);
                                datosActuacion.sactuacion = frmSeleccion.pnlOpcionesAvanzadas.txtDescripcion.Text;
                                datosActuacion.alertas = Convert.ToInt16(0);
                                datosActuacion.alarmaven = Convert.ToInt16(0);
                                datosActuacion.subusu = frmSeleccion.subusuSeleccionado;
                                datosActuacion.tipoactu = "Actuación";
                                // As in the case branch, the returned line is used only for this
                                // link.
                                linea = ServicioHistorial.crearActuacionCliente(null, numEmpresa, datosActuacion);
                            }
                        }

                        clilink datos = new clilink();
                        // numeroExpediente holds the client code in this branch.
                        datos.icodcli = numeroExpediente;
                        datos.dfechaactuacion = dfechaAct;
                        datos.lineaactuacion = linea;
                        datos.fechaLink = fechaLink;
                        datos.nombreLink = nombreLink;
                        datos.titulo = titulo;

                        Modelo.Factorias.Servicios.ServicioAdjuntos.crearLinkActuacionCliente(null, numEmpresa, datos);
                    }
                    else
                    {
                        // Client-level link with no action fields.
                        cliprallink datos = new cliprallink();
                        datos.icodcli = numeroExpediente;
                        datos.fechaLink = fechaLink;
                        datos.titulo = titulo;
                        datos.nombreLink = nombreLink;

                        Modelo.Factorias.Servicios.ServicioAdjuntos.crearCliprallink(null, numEmpresa, datos);
                    }

                    return rutaFichero;
                }

            }
            catch (Exception ex)
            {
                // The real exception is only in the log; the caller sees the generic message
                // below.
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.Error);

                throw new Exception("Ha ocurrido un error al crear el Link.");
            }

        }
        /// <summary>
        /// Creates the destination folder, picks a free file name, writes the attachment record and
        /// returns the absolute path where the file is expected. It never copies or moves the file
        /// itself; the caller has to place it there. An action it creates is stored in frmSeleccion
        /// as the selected one, so later calls with the same frmSeleccion reuse it.
        /// </summary>
        public static string CrearDocumentoAdjunto(string nombreFichero, int numEmpresa, frmSeleccionarFicha frmSeleccion)
        {
            int numeroExpediente;
            string subdirExpediente = "";
            string carpeta = "";
            int anyo = frmSeleccion.iyearSeleccionado;
            // A case number above zero wins; otherwise the client code selects the client's
            // subdirectory.
            if (frmSeleccion.inumexpSeleccionado > 0)
            {
                numeroExpediente = frmSeleccion.inumexpSeleccionado;

                subdirExpediente = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(null, numEmpresa, numeroExpediente, anyo);
            }
            else
            {
                numeroExpediente = frmSeleccion.icodcliSeleccionado;

                subdirExpediente = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(null, numEmpresa, numeroExpediente);
            }

            // Files tied to an action go under Imagenes and case or client documentation goes
            // under Adjuntos; the option also decides which record type is written below.
            if (frmSeleccion.opcionEscogida != frmSeleccionarFicha.panelAsociarOpcion.asociarDocumentacion)
                carpeta = "Imagenes";
            else
                carpeta = "Adjuntos";

            // The folder name is appended with plain string concatenation and no separator, so the
            // configured directory has to end with one for the path to land inside it.
            string directorioPadre = ObtenerConfiguracion.DirectorioPlanJuridico(null, numEmpresa) + carpeta;
            string directorioDestino = Path.Combine(directorioPadre, subdirExpediente);

            // Folder creation and the name check run before the try block, so their exceptions
            // reach the caller unwrapped and unlogged.
            if (!Directory.Exists(directorioDestino))
                Directory.CreateDirectory(directorioDestino);

            string rutafichero = Path.Combine(subdirExpediente, nombreFichero);
            string rutaFicheroDestino = Path.Combine(directorioDestino, nombreFichero);

            // comprobarNombreArchivo returns only a file name. For example, if Informe.pdf already
            // exists in the destination folder, it returns Informe(1).pdf, and the two paths are
            // rebuilt from that name.
            nombreFichero = comprobarNombreArchivo(directorioPadre, rutafichero);
            // The stored path is relative: subdirectory plus file name, without the parent folder.
            rutafichero = Path.Combine(subdirExpediente, nombreFichero);
            rutaFicheroDestino = Path.Combine(directorioDestino, nombreFichero);

            try
            {
                if (rutaFicheroDestino != null)
                {
                    // Same midnight-of-today date as in CrearLink.
                    DateTime fechaDocumento = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    string ruta = rutafichero;
                    // Taken after deduplication, so the description reads Informe(1) when the name
                    // was renumbered.
                    string titulo = Path.GetFileNameWithoutExtension(rutaFicheroDestino);

                    if (frmSeleccion.inumexpSeleccionado > 0)
                    {
                        if (frmSeleccion.opcionEscogida != frmSeleccionarFicha.panelAsociarOpcion.asociarDocumentacion)
                        {
                            DateTime dfechaAct;
                            int linea;
                            // Same resolution order as in CrearLink: a selected line, then the
                            // dialog's created action, then a new action from the advanced panel.
                            if (frmSeleccion.lineaactSeleccionado != -1)
                            {
                                dfechaAct = frmSeleccion.dfechaactSeleccionado;
                                linea = frmSeleccion.lineaactSeleccionado;
                            }
                            else
                            {
                                if (frmSeleccion.actuacionCreada != null)
                                {
                                    dfechaAct = frmSeleccion.actuacionCreada.dfechaact;
                                    linea = frmSeleccion.actuacionCreada.linea;
                                }
                                else
                                {
                                    segexp datosActuacion = new segexp();
                                    dfechaAct = frmSeleccion.pnlOpcionesAvanzadas.dtpFecha.Value;
                                    datosActuacion.inumexp = frmSeleccion.inumexpSeleccionado;
                                    datosActuacion.iyear = frmSeleccion.iyearSeleccionado;
                                    datosActuacion.linea = -1;
                                    datosActuacion.dfechaact = dfechaAct;
                                    datosActuacion.dfechanotificacion = dfechaAct;
                                    datosActuacion.horainiact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraInicio.Text);
                                    datosActuacion.horafinact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraFin.Text);
                                    datosActuacion.agenda = Convert.ToInt16(frmSeleccion.pnlOpcionesAvanzadas.chkAgenda.Checked ? 1 : 0);
                                    bool realizada = frmSeleccion.pnlOpcionesAvanzadas.chkRealizada.Checked;
                                    datosActuacion.acturealizada = Convert.ToInt16(realizada ? 1 : 0);
                                    if (realizada)
                                        datosActuacion.fecharealizacion = datosActuacion.dfechaact;
                                    datosActuacion.publicar = Convert.ToInt16(0);
                                    datosActuacion.sactuacion = frmSeleccion.pnlOpcionesAvanzadas.txtDescripcion.Text;
                                    datosActuacion.alertas = Convert.ToInt16(0);
                                    datosActuacion.alarmaven = Convert.ToInt16(0);
                                    datosActuacion.subusu = frmSeleccion.subusuSeleccionado;
                                    datosActuacion.tipoactu = "Actuación";
                                    linea = ServicioHistorial.crearActuacionExpediente(null, numEmpresa, datosActuacion);
                                    // Writing the new action back as the selected one makes the
                                    // next call with the same form take the first branch instead
                                    // of creating another action; AsociarCorreosA depends on this.
                                    frmSeleccion.lineaactSeleccionado = linea;
                                    frmSeleccion.dfechaactSeleccionado = dfechaAct;
                                }
                            }

                            // Action-level attachment for a case; enviar starts at 0 and fechaFTP
                            // at the current time.
                            expimage datos = new expimage();
                            datos.inumexp = numeroExpediente;
                            datos.iyear = anyo;
                            datos.dfechaactuacion = dfechaAct;
                            datos.lineaactu = linea;
                            datos.fecha = fechaDocumento;
                            datos.fechaFTP = DateTime.Now;
                            datos.enviar = 0;
                            datos.descripcion = titulo;
                            datos.imagen = ruta;

                            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoHistorialExpedientes(null, numEmpresa, datos);
                        }
                        else
                        {
                            // Case documentation record; origen is set to 0 and the date is
                            // today's.
                            Expadjun datos = new Expadjun();
                            datos.INumExp = numeroExpediente;
                            datos.IYear = anyo;
                            datos.Fecha = fechaDocumento;
                            datos.Descripcion = titulo;
                            datos.Imagen = ruta;
                            datos.fechaFTP = DateTime.Now;
                            datos.origen = 0;

                            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoExpedientes(null, numEmpresa, datos);
                        }
                    }
                    else
                    {
                        // Client counterpart of the case branch above, with the same three-step
                        // action resolution.
                        if (frmSeleccion.opcionEscogida != frmSeleccionarFicha.panelAsociarOpcion.asociarDocumentacion)
                        {
                            DateTime dfechaAct;
                            int linea;
                            if (frmSeleccion.lineaactSeleccionado != -1)
                            {
                                dfechaAct = frmSeleccion.dfechaactSeleccionado;
                                linea = frmSeleccion.lineaactSeleccionado;
                            }
                            else
                            {
                                if (frmSeleccion.actuacionCreada != null)
                                {
                                    dfechaAct = frmSeleccion.actuacionCreada.dfechaact;
                                    linea = frmSeleccion.actuacionCreada.linea;
                                }
                                else
                                {
                                    segcli datosActuacion = new segcli();
                                    dfechaAct = frmSeleccion.pnlOpcionesAvanzadas.dtpFecha.Value;
                                    datosActuacion.icodcli = frmSeleccion.icodcliSeleccionado;
                                    datosActuacion.linea = -1;
                                    datosActuacion.dfechaact = dfechaAct;
                                    datosActuacion.dfechanotificacion = dfechaAct;
                                    datosActuacion.horainiact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraInicio.Text);
                                    datosActuacion.horafinact = Convert.ToDateTime(frmSeleccion.pnlOpcionesAvanzadas.txtHoraFin.Text);
                                    datosActuacion.agenda = Convert.ToInt16(frmSeleccion.pnlOpcionesAvanzadas.chkAgenda.Checked ? 1 : 0);
                                    bool realizada = frmSeleccion.pnlOpcionesAvanzadas.chkRealizada.Checked;
                                    datosActuacion.acturealizada = Convert.ToInt16(realizada ? 1 : 0);
                                    if (realizada)
                                        datosActuacion.fecharealizacion = datosActuacion.dfechaact;
                                    datosActuacion.publicar = Convert.ToInt16(0);
                                    datosActuacion.sactuacion = frmSeleccion.pnlOpcionesAvanzadas.txtDescripcion.Text;
                                    datosActuacion.alertas = Convert.ToInt16(0);
                                    datosActuacion.alarmaven = Convert.ToInt16(0);
                                    datosActuacion.subusu = frmSeleccion.subusuSeleccionado;
                                    datosActuacion.tipoactu = "Actuación";
                                    linea = ServicioHistorial.crearActuacionCliente(null, numEmpresa, datosActuacion);
                                    // Same write-back as in the case branch, so later mails in a
                                    // batch reuse this client action.
                                    frmSeleccion.lineaactSeleccionado = linea;
                                    frmSeleccion.dfechaactSeleccionado = dfechaAct;
                                }
                            }
                            // Action-level attachment for a client, filled the same way as
                            // expimage but with no year.
                            cliimage datos = new cliimage();
                            datos.icodcli = numeroExpediente;
                            datos.dfechaactuacion = dfechaAct;
                            datos.lineaactu = linea;
                            datos.fecha = fechaDocumento;
                            datos.fechaFTP = DateTime.Now;
                            datos.enviar = 0;
                            datos.descripcion = titulo;
                            datos.imagen = ruta;

                            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoHistorialClientes(null, numEmpresa, datos);
                        }
                        else
                        {
                            // Client documentation record; both origen and principal start at 0.
                            cliadjun datos = new cliadjun();
                            datos.icodcli = numeroExpediente;
                            datos.fecha = fechaDocumento;
                            datos.descripcion = titulo;
                            datos.imagen = ruta;
                            datos.fechaftp = DateTime.Now;
                            datos.origen = 0;
                            datos.principal = 0;

                            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoClientes(null, numEmpresa, datos);
                        }
                    }

                    // Returns the absolute destination path; the file is not there yet, and the
                    // caller has to move or save it there.
                    return rutaFicheroDestino;
                }
                else
                {
                    MessageBox.Show("Ha habido un problema al crear el documento.", "Aviso", MessageBoxButtons.OK,
                                           MessageBoxIcon.Information);
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Only failures inside the try block are logged and wrapped here; the caller sees
                // the generic message.
                Modelo.Logs.LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.Error);
                throw new Exception("Ha ocurrido un error al crear el documento.");
            }
        }

        /// <summary>
        /// Shows the settings dialog with association enabled.
        /// </summary>
        public static bool seleccionarRutaInstalacion()
        {
            return seleccionarRutaInstalacion(true);
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK and a non-empty install path; in every
        /// other case nothing is written to the registry.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Modelo.Configuracion.Registro.modificarClave(System.String,System.String,System.Object)")]
        public static bool seleccionarRutaInstalacion(bool habilitarAsociacion)
        {
            frmSeleccionarRutaPlan frm = new frmSeleccionarRutaPlan(habilitarAsociacion);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // All three values are written only when the install path is set, even if the save
                // path is empty.
                if (!String.IsNullOrEmpty(frm.ruta))
                {
                    // The association mode is written as whatever value the form exposes, next to
                    // the two paths.
                    Registro.modificarClave(clavePlugin, claveRutaInstalacion, frm.ruta);
                    Registro.modificarClave(clavePlugin, claveModoAsociacion, frm.modoAsociacion);
                    Registro.modificarClave(clavePlugin, claveRutaGuardado, frm.rutaSave);

                    return true;
                }
            }

            return false;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Modelado.Configuracion.Registro.leerClave(System.String,System.String)")]
        public static void crearAccesoDirecto(string rutaOriginal, string rutaWelleTo, bool ficheroNoGuardado)
        {
            string rutaOriginalPath;
            // Read on every call, so a change made through seleccionarRutaInstalacion takes effect
            // immediately.
            string rutaGuardado = Registro.leerClave(clavePlugin, claveRutaGuardado);
            // For a file that was never saved, the shortcut goes in the configured save folder and
            // is named after rutaWelleTo's file name without its extension. Otherwise it sits
            // next to rutaOriginal.
            if (ficheroNoGuardado && !String.IsNullOrEmpty(rutaGuardado))
            {
                rutaOriginalPath = rutaGuardado;
                rutaOriginalPath += @"\" + Path.GetFileNameWithoutExtension(rutaWelleTo); ;
            }
            else
                rutaOriginalPath = rutaOriginal;
            // The shortcut file is named after the chosen path with a suffix appended. For
            // example, rutaOriginal C:\Docs\Carta.docx gives C:\Docs\Carta.docx - Acceso
            // Directo.lnk, pointing at rutaWelleTo.
            WshShellClass wshShell = new WshShellClass();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wshShell.CreateShortcut((rutaOriginalPath + " - Acceso Directo.lnk"));
            shortcut.TargetPath = rutaWelleTo;
            // WindowStyle 1 is the Windows Script Host value for opening the target in a normal
            // window.
            shortcut.WindowStyle = 1;
            // Saving writes the .lnk file and overwrites an existing shortcut with the same name.
            shortcut.Save();
        }

        /// <summary>
        /// A missing file is a no-op rather than an error.
        /// </summary>
        public static void BorrarFichero(string ruta)
        {
            if (File.Exists(ruta))
            {
                File.Delete(ruta);
            }
        }

        /// <summary>
        /// Returns a file name, without its directory, that does not yet exist under
        /// rutaplan\&lt;directory of fichero&gt;. fichero is expected to be a relative path such as
        /// subdirectory\name.ext.
        /// </summary>
        public static string comprobarNombreArchivo(string rutaplan, string fichero)
        {
            string extension = System.IO.Path.GetExtension(fichero);
            // Keeps rutaplan plus fichero near 250 characters. For example, with rutaplan at 40
            // characters, a 230-character fichero with a .docx extension is over 210 and is cut to
            // its first 240-40-5 = 195 characters. If the computed length is negative, Substring
            // throws.
            if (fichero.Length > 250 - rutaplan.Length)
            {
                // The cut also drops the original extension, which is appended again when the name
                // is returned.
                fichero = fichero.Substring(0, 240 - rutaplan.Length - extension.Length);
            }
            // Taken after truncation, so the directory and name describe the shortened string.
            string path = Path.GetDirectoryName(fichero);
            string nombresinext = Path.GetFileNameWithoutExtension(fichero);
            string actual = nombresinext;
            int x = 1;
            // Appends (1), (2) and so on to the bare name until no file with that name exists. For
            // example, with Informe.pdf and Informe(1).pdf present, it returns Informe(2).pdf.
            while (File.Exists(rutaplan + "\\" + path + "\\" + actual + extension))
            {
                actual = nombresinext + "(" + x.ToString() + ")";
                x = x + 1;
            }
            // Only the name is returned; callers combine it with the subdirectory themselves.
            return actual + extension;
        }

        /// <summary>
        /// Shows the login dialog modally each time it is called. On success it replaces the shared
        /// context with the company and operator from the dialog and returns true.
        /// </summary>
        public static bool DoLogin()
        {
            frmLoginWelleTo frmLogin = new frmLoginWelleTo(null);
            frmLogin.ShowDialog();
            if (frmLogin.Conectado)
            {
                contexto = new Modelo.Contexto.ContextoUsu(null, frmLogin.NumEmpresa, frmLogin.Operador);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Stored through the ModoAsociacion registry value and passed to AscociarA, which treats
        /// only crearLink differently.
        /// </summary>
        public enum modoAsociacion : int { borrarYaccesoDirecto = 0, borrarSolo = 1, crearLink = 2 };
    }
}
