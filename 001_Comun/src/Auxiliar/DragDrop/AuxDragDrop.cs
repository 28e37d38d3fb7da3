/*
 * Handles files, e-mails and Outlook mails dropped onto a client or case record: a dialog asks how
 * to associate them, a history entry (actuación) may be created, and the files are imported as
 * attachments. A year of iyear >= 0 marks a case, and a negative year marks a client; that choice
 * selects entity types, attachment targets and editor keys throughout. RealizarAccionDragDropFicha
 * drives the dialog, and CrearFormImportarFicheroDragAndDrop returns a selection form whose
 * FichaSeleccionada handler follows the same path through RealizarAccionDragAndDropWelleTo.
 * CrearActuacionAutomatica yields the date and line that RealizarImportacionFicheros uses. All of
 * them read instance, company, configuration and user from AppContext.
 */
using Controles.DragDrop;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Historial;
using Controles.IxraLix;
using Modelo;
using Modelo.Conversores;
using Modelo.Correo;
using Modelo.Entidades;
using Modelo.Servicios;
using Controles.DragDrop;
using Modelo.Contexto;
using Comun.Seleccion;
using Modelo;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace Comun.Auxiliar.DragDrop
{
    public class AuxDragDrop
    {
        /// <summary>
        /// As a static field initialiser, this is read once when the type initialises, while the
        /// properties below re-read AppContext on each access.
        /// </summary>
        private static ContextoUsu contexto = AppContext.AppContext.ContextoUsu;
        private static string Instancia => AppContext.AppContext.instancia;

        private static int NumEmpresa => AppContext.AppContext.numEmpresa;

        private static config Configuracion => AppContext.AppContext.configuracion;

        private static Operador Operador => AppContext.AppContext.operador;

        private static int Codusu => AppContext.AppContext.Codusu;

        /// <summary>
        /// Returns true when the mail association ran or a file import reported success; false on
        /// cancel. The default iyear of -1 treats codigo as a client code.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> RealizarAccionDragDropFicha(DragAndDropMnEventArgs e, int codigo, int iyear = -1)
        {
            var asociacionCorrecta = false;
            int? nodoAsociado = null;

            bool yaAsociado = false;
            DateTime fechaActu = DateTime.Now;
            string asunto;
            // Chooses the dialog subject, and for mail also the mail's node and date, before the
            // dialog opens; an unknown drop type throws before anything is shown.
            switch (e.Tipo)
            {
                case DragAndDropMnEventArgs.TipoDragAndDrop.Documentos:
                    asunto = "Nuevo Adjunto";
                    break;
                case DragAndDropMnEventArgs.TipoDragAndDrop.Correos:
                    CorreosImap correosImap = null;
                    // An IMAP source with a known account line looks up that account for the
                    // logged operator and opens a mail connection object for it.
                    if (e.DatosCorreos.EsImap && e.DatosCorreos.LineaCuenta != null)
                    {
                        var cuenta = Modelo.Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(Instancia, ((OperadorLogin)Operador).CodOpe, e.DatosCorreos.LineaCuenta.Value);
                        correosImap = new CorreosImap(Instancia, cuenta);
                    }
                    // Only the first selected mail supplies the node, subject and date shown in
                    // the dialog.
                    var correo = await Auxiliar.AuxCorreos.ObtenerCorreo(Instancia, Operador, e.DatosCorreos, yaAsociado, correosImap, e.DatosCorreos.IdsCorreo[0], false);
                    nodoAsociado = correo.Node;
                    asunto = e.DatosCorreos.IdsCorreo.Count > 0 ? correo.asunto : null;
                    // A mail with no download date is dated now.
                    fechaActu = (DateTime)(correo.fechadescarga != null ? correo.fechadescarga : DateTime.Now);
                    break;
                case DragAndDropMnEventArgs.TipoDragAndDrop.CorreosOutlook:
                    asunto = "Nuevo Correo Outlook";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The dialog restricts selection to cases when iyear >= 0 and to clients otherwise.
            using (var frm = new frmAsociarActuacion(codigo,
                    iyear,
                    yaAsociado,
                    nodoAsociado,
                    asunto, fechaActu, EsExpediente(iyear)
                    ? frmSeleccionarFicha.tipoSeleccion.SoloExpedientes
                    : frmSeleccionarFicha.tipoSeleccion.SoloClientes, e.Tipo != DragAndDropMnEventArgs.TipoDragAndDrop.Correos))
            {
                if (e.Tipo == DragAndDropMnEventArgs.TipoDragAndDrop.Documentos) frm.TituloVentana = "¿Desea importar documentos?";

                frm.AsociarActuacionExistente = true;
                frm.MostrarAsociarFicha = e.Tipo != DragAndDropMnEventArgs.TipoDragAndDrop.Correos;

                // Any result other than OK skips every step and returns false.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DateTime fecha = DateTime.Today;
                    int linea = -1;
                    switch (e.Tipo)
                    {
                        case DragAndDropMnEventArgs.TipoDragAndDrop.Correos:
                            // When the dialog already created an entry, the option is switched to
                            // asociarExistente so the mails are associated with that entry.
                            if (frm.ActuacionCreada != null) frm.OpcionSeleccionada = frmSeleccionarFicha.panelAsociarOpcion.asociarExistente;
                            await Auxiliar.AuxCorreos.AsociarCorreos(Instancia, NumEmpresa, Configuracion, Operador, e.DatosCorreos, yaAsociado, frm, codigo, iyear, frm.FechaActuacion, frm.LineaActuacion);
                            // A missing date becomes DateTime.MinValue and a missing line becomes
                            // -1, which keeps the editor at the end from opening.
                            fecha = frm.FechaActuacion ?? new DateTime();
                            linea = frm.LineaActuacion ?? -1;
                            asociacionCorrecta = true;
                            break;
                        case DragAndDropMnEventArgs.TipoDragAndDrop.Documentos:
                        case DragAndDropMnEventArgs.TipoDragAndDrop.CorreosOutlook:

                            var ficheros = e.Tipo == DragAndDropMnEventArgs.TipoDragAndDrop.Documentos 
                                                   ? e.DatosDocumentos.FileNames
                                                   : e.DatosCorreosOutlook.FileNames;

                            // Creates a new entry only when crearNueva is chosen without an
                            // existing line; the out date and line then target the import.
                            CrearActuacionAutomatica(frm.pnlOpcionesAvanzadas, frm.OpcionSeleccionada, codigo, iyear,
                                frm.FechaActuacion, frm.LineaActuacion, out fecha, out linea);

                            asociacionCorrecta = RealizarImportacionFicheros(frm.OpcionSeleccionada, ficheros, codigo, iyear, fecha, linea);

                            break;
                    }

                    // Opens the editor only for a newly created entry with a valid line;
                    // associating with an existing entry or record opens nothing.
                    if (frm.OpcionSeleccionada == frmSeleccionarFicha.panelAsociarOpcion.crearNueva
                        && linea >= 0) AbrirActuacionCreada(codigo, iyear, fecha, linea);

                }
            }

            return asociacionCorrecta;
        }

        /// <summary>
        /// Runs the create-then-import path for the selection form, taking the entry fields from
        /// its options panel instead of a dialog.
        /// </summary>
        public static bool RealizarAccionDragAndDropWelleTo(Comun.Seleccion.OpcionesSeleccionFicha frm,
                                                    frmSeleccionarFicha.panelAsociarOpcion opcion,
                                                    int codigo,
                                                    int iyear,
                                                    DateTime? fecha, int? linea,
                                                    List<string> ficheros
                                                    )
        {
            CrearActuacionAutomatica(frm, opcion, codigo, iyear, fecha, linea,
                        out DateTime fechaActuacion, out int lineaActuacion);

            return RealizarImportacionFicheros(opcion, ficheros, codigo, iyear, fechaActuacion, lineaActuacion);
        }

        /// <summary>
        /// The option chooses the target. crearNueva and asociarExistente attach to the entry in
        /// the history attachment directory, using its date and line. asociarDocumentacion and
        /// asociarFicha attach to the record itself in the general attachment directory, with no
        /// date.
        /// </summary>
        public static bool RealizarImportacionFicheros(frmSeleccionarFicha.panelAsociarOpcion opcion,
                                                       List<string> ficheros, int codigo, int iyear,
                                                       DateTime fechaActu, int lineaActu)
        {
            var expediente = EsExpediente(iyear);

            var tipo = expediente ? frmSeleccionarAdjunto.Tipo.AdjuntosActuacionExpediente : frmSeleccionarAdjunto.Tipo.AdjuntosActuacion;
            var tipoAdjunto = expediente ? Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente : Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente;
            // This is set only by the import callback, so false is returned unless the helper
            // raised it before returning.
            bool importado = false;

            switch (opcion)
            {
                case frmSeleccionarFicha.panelAsociarOpcion.crearNueva:
                case frmSeleccionarFicha.panelAsociarOpcion.asociarExistente:
                    Auxiliar.AdjuntoHelper.ImportarAdjuntosYCarpetas(contexto, tipo, ficheros, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, codigo, iyear, fechaActu, lineaActu, -1, -1, -1, -1, null, -1, expediente, Configuracion.bimpdocmuestracarpeta,
                        
                        (sender, datos) =>
                        {
                            importado = true;
                        }, true, false, tipoAdjunto, null);
                    break;
                case frmSeleccionarFicha.panelAsociarOpcion.asociarDocumentacion:
                case frmSeleccionarFicha.panelAsociarOpcion.asociarFicha:
                    // Switches the target from the entry's attachments to the record's own
                    // attachments.
                    tipo = expediente ? frmSeleccionarAdjunto.Tipo.AdjuntosExpediente : frmSeleccionarAdjunto.Tipo.AdjuntosCliente;
                    tipoAdjunto = expediente ? Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente : Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente;
                    Auxiliar.AdjuntoHelper.ImportarAdjuntosYCarpetas(contexto, tipo, ficheros, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.Adjuntos, codigo, iyear, null, -1, -1, -1, -1, -1, null, -1, expediente, Configuracion.bimpdocmuestracarpeta,
                        
                        (sender, datos) =>
                        {
                            importado = true;
                        }, true, false, tipoAdjunto, null);
                    break;
                default:
                    // Any other option throws before anything is imported.
                    throw new ArgumentOutOfRangeException();
            }

            return importado;
        }

        /// <summary>
        /// For options other than crearNueva, the inputs pass straight through: a null date becomes
        /// DateTime.MinValue and a null line becomes 0, not -1. For crearNueva, a given date with
        /// line &gt; -1 is reused, and otherwise a new entry is created.
        /// </summary>
        private static void CrearActuacionAutomatica(
                                OpcionesSeleccionFicha frm,
                                frmSeleccionarFicha.panelAsociarOpcion opcion,
                                int codigo,
                                int iyear,
                                DateTime? fecha, int? linea,
                                out DateTime fechaActuacion, out int lineaActuacion)
        {
            var expediente = EsExpediente(iyear);

            fechaActuacion = fecha ?? new DateTime();
            lineaActuacion = linea ?? 0;

            if (opcion == frmSeleccionarFicha.panelAsociarOpcion.crearNueva)
            {
                if(fecha != null && linea != null && linea > -1)
                {
                    fechaActuacion = fecha.Value;
                    lineaActuacion = linea.Value;
                }
                else
                {
                    // The entry's user defaults to the logged user and is replaced by the combo
                    // choice only when its index lies within usuariosCombo.
                    var codUsu = Comun.AppContext.AppContext.Codusu;

                    if (frm.cmbUsuario.SelectedIndex >= 0 && frm.usuariosCombo.Count > frm.cmbUsuario.SelectedIndex)
                        codUsu = frm.usuariosCombo[frm.cmbUsuario.SelectedIndex];

                    var linea2 = CrearActuacion(Instancia, NumEmpresa, codigo, iyear,
                                                           codUsu, 0, "",
                                                           frm.chkRealizada.Checked, frm.chkAgenda.Checked,
                                                           frm.dtpFecha.Value.Date, frm.txtDescripcion.Text, frm.txtTiempo.Text,
                                                           frm.txtHoraInicio.Text, frm.txtHoraFin.Text,
                                                           frm.tipoActu, frm.CodActuPredef, Configuracion, usucrea: Codusu, esExpediente: expediente);
                    // The returned date is the picker date without time, matching the dfechaact
                    // stored in the new entry.
                    fechaActuacion = frm.dtpFecha.Value.Date;
                    lineaActuacion = linea2;
                }
            }
        }

        /// <summary>
        /// Builds a case entry (segexp) or a client entry (segcli) with line -1, runs the
        /// calculated operations, saves it and returns the service's result, which callers use as
        /// the entry's line.
        /// </summary>
        private static int CrearActuacion(string instancia, int numEmpresa, int dcto, int ano, int usuario, short notificada, string notas,
                                   bool realizada, bool agenda, DateTime fecha, string titulo, string tiempo,
                                   string horaInicio, string horaFin, string tipo,
                                   int? codigoActuPredef, Modelo.Entidades.config configuracion,
                                   int? icodopor = null, int usucrea = 0, bool esExpediente = false)
        {
            int resultado;
            // Titles longer than 255 characters are cut to 255.
            string titulo2 = Modelo.Conversores.Cadenas.truncar(titulo, 255);

            DateTime fechaDate = fecha.Date;

            if (esExpediente)
            {
                segexp actuacion = new segexp()
                {
                    inumexp = dcto,
                    iyear = ano,
                    linea = -1,
                    dfechaact = fechaDate,
                    dfechanotificacion = fechaDate,
                    horainiact = Fechas.obtenerHoraEnDateTime(fecha.ToString("HH:mm:ss")),
                };
                // The end time starts equal to the start time, so an entry with no given end has
                // zero span.
                actuacion.horafinact = actuacion.horainiact;
                actuacion.agenda = (short)(agenda == true ? 1 : 0);
                actuacion.acturealizada = realizada ? (short)1 : (short)0;
                // The realisation date is set to the entry date only when the entry is marked
                // realised.
                actuacion.fecharealizacion = realizada ? (DateTime?)actuacion.dfechaact : null;
                actuacion.publicar = (short)0;
                actuacion.sactuacion = titulo2;
                actuacion.alertas = (short)0;
                actuacion.alarmaven = (short)0;
                actuacion.subusu = usuario;
                actuacion.subusucre = usucrea;
                actuacion.tipoactu = "Actuación";
                actuacion.tipo = tipo;
                actuacion.notificada = (short)notificada;
                actuacion.notas = notas;
                actuacion.facturable = configuracion.FacturarSEG == 1 ? (short)1 : (short)0;
                actuacion.diashabiles = configuracion.diashabiles;
                // With time reporting on by default, expense-type entries get report type 2 and
                // all others get 1.
                if (configuracion.bTimeReportPorDefecto) actuacion.tipohistotr = (short)(IActuacion.EsDescripcionGastoTR(actuacion.tipo) ? 2 : 1);
                if (horaInicio != "")
                {
                    actuacion.horainiact = Fechas.obtenerHoraEnDateTime(horaInicio);
                }
                if (horaFin != "")
                {
                    actuacion.horafinact = Fechas.obtenerHoraEnDateTime(horaFin);
                }
                // tiempo is accepted as six digits HHmmss, reformatted so "013000" becomes
                // "01:30:00", or as eight characters already formatted; any other length leaves
                // tiempo unset.
                if (tiempo != "")
                    if (tiempo.Length == 6)
                        actuacion.tiempo = Fechas.timeToInt(tiempo.Substring(0, 2) + ":" + tiempo.Substring(2, 2) + ":" + tiempo.Substring(4, 2), true);
                    else if (tiempo.Length == 8)
                        actuacion.tiempo = Fechas.timeToInt(tiempo, true);
                actuacion.icodigoactupredef = codigoActuPredef;
                // A predefined entry that is found supplies campo1 to campo3; an unknown code
                // leaves them empty.
                if (codigoActuPredef != null)
                {
                    actuaci temp = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, codigoActuPredef.Value);
                    if (temp != null)
                    {
                        actuacion.campo1 = temp.campo1;
                        actuacion.campo2 = temp.campo2;
                        actuacion.campo3 = temp.campo3;
                    }
                }
                // Calculated fields are filled before saving, using the entry's assigned user.
                Modelo.Factorias.Servicios.ServicioHistorial.RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacion, actuacion.subusu, true, -1);
                resultado = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion, AppContext.AppContext.ContextoUsu);
            }
            else
            {
                // In the client branch, a predefined entry that is found overrides the alerts,
                // plazo type, type and all five notes fields with its own values.
                bool predefinida = false;
                actuaci actuacionPredef = null;
                if (codigoActuPredef != null)
                {
                    actuacionPredef = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, codigoActuPredef.Value);
                    predefinida = actuacionPredef != null;
                }
                segcli actuacion = new segcli
                {
                    icodcli = dcto,
                    linea = -1,
                    dfechaact = fechaDate,
                    dfechanotificacion = fechaDate,
                    horainiact = Fechas.obtenerHoraEnDateTime(fecha.ToString("HH:mm:ss"))
                };
                actuacion.horafinact = actuacion.horainiact;
                actuacion.agenda = (short)(agenda == true ? 1 : 0);
                actuacion.acturealizada = realizada ? (short)1 : (short)0;
                actuacion.fecharealizacion = realizada ? (DateTime?)actuacion.dfechaact : null;
                actuacion.publicar = (short)0;
                actuacion.sactuacion = titulo2;
                actuacion.alertas = predefinida ? actuacionPredef.alertas : (short)0;
                actuacion.alarmaven = (short)0;
                actuacion.subusu = usuario;
                actuacion.subusucre = usucrea;
                actuacion.tipoactu = predefinida ? actuacionPredef.tipoplazoseg : "Actuación";
                actuacion.tipo = predefinida ? actuacionPredef.tipo : tipo;
                actuacion.notificada = (short)notificada;
                actuacion.notas = predefinida ? actuacionPredef.notas : notas;
                actuacion.notas2 = predefinida ? actuacionPredef.notas2 : "";
                actuacion.notas3 = predefinida ? actuacionPredef.notas3 : "";
                actuacion.notas4 = predefinida ? actuacionPredef.notas4 : "";
                actuacion.notas5 = predefinida ? actuacionPredef.notas5 : "";
                if (predefinida) Modelo.Factorias.Servicios.ServicioHistorial.AsignarCamposOtrosDatos(actuacion, actuacionPredef);
                actuacion.facturable = configuracion.FacturarSEG == 1 ? (short)1 : (short)0;
                if (horaInicio != "")
                {
                    actuacion.horainiact = Fechas.obtenerHoraEnDateTime(horaInicio);
                }
                if (horaFin != "")
                {
                    actuacion.horafinact = Fechas.obtenerHoraEnDateTime(horaFin);
                }
                if (tiempo != "")
                    if (tiempo.Length == 6)
                        actuacion.tiempo = Fechas.timeToInt(tiempo.Substring(0, 2) + ":" + tiempo.Substring(2, 2) + ":" + tiempo.Substring(4, 2), true);
                    else if (tiempo.Length == 8)
                        actuacion.tiempo = Fechas.timeToInt(tiempo, true);
                actuacion.icodigoactupredef = codigoActuPredef;
                // icodopor is set only on client entries.
                actuacion.icodopor = icodopor;
                Modelo.Factorias.Servicios.ServicioHistorial.RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacion, actuacion.subusu, true, -1);
                resultado = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actuacion, AppContext.AppContext.ContextoUsu);
            }
            return resultado;
        }

        /// <summary>
        /// The year is the only signal: 0 and above means a case, and any negative value means a
        /// client.
        /// </summary>
        private static bool EsExpediente(int iyear)
        {
            return iyear >= 0;
        }

        /// <summary>
        /// The form's handler imports the files when a record is picked; the form is returned
        /// unshown so the caller decides how to display it.
        /// </summary>
        public static Form CrearFormImportarFicheroDragAndDrop(List<string> ficheros, frmSeleccionarFicha.tipoSeleccion tipoSeleccion = frmSeleccionarFicha.tipoSeleccion.Todos,
                                                 Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.ninguno)

        {
            frmSeleccionarFicha frmSeleccion = new frmSeleccionarFicha(contexto, tipoSeleccion, tipoCliente, Codusu, false, frmSeleccionarFicha.MostrarPanelAsociar.AsociarFicha, "Nuevo Adjunto",
                OpcionesSeleccionFicha.desdeModulo.Resto, false, 0);
            // Replaces the panel set given in the constructor so all three association options are
            // offered.
            frmSeleccion.mostrarPanelAsociar = frmSeleccionarFicha.MostrarPanelAsociar.AsociarActuacion | frmSeleccionarFicha.MostrarPanelAsociar.AsociarFicha | frmSeleccionarFicha.MostrarPanelAsociar.CrearActuacionConOpciones;

            frmSeleccion.FichaSeleccionada += (sender, e) =>
            {
                int codigo, linea;

                // Only the first selected record is used. A client passes -1 in the iyear
                // position; for a case, CodigosExp[0] holds number then year, and that second
                // value goes in the iyear position.
                if (e.SeleccionCliente)
                {
                    codigo = e.CodigosCli[0];
                    linea = -1;
                }
                else
                {
                    codigo = e.CodigosExp[0][0];
                    linea = e.CodigosExp[0][1];
                }
                var fecha = frmSeleccion.dfechaactSeleccionado;
                // The form's selected entry date and line are passed along, so crearNueva with a
                // selected line above -1 reuses that entry instead of creating one.
                RealizarAccionDragAndDropWelleTo(frmSeleccion.pnlOpcionesAvanzadas, frmSeleccion.opcionEscogida, codigo, linea, fecha, frmSeleccion.lineaactSeleccionado, ficheros);
            };

            return frmSeleccion;
        }


        /// <summary>
        /// Keys the editor by case number and year, or by client code, plus the entry's date and
        /// line, and shows it modally.
        /// </summary>
        static void AbrirActuacionCreada(int codigo, int iyear, DateTime fecha, int linea)
        {
            Dictionary<string, object> identificador = new Dictionary<string, object>();
            if (iyear >= 0)
            {
                identificador["inumexp"] = codigo;
                identificador["iyear"] = iyear;
            }
            else
            {
                identificador["icodcli"] = codigo;
            }
            identificador["dfechaact"] = fecha;
            identificador["linea"] = linea;
            using (frmEditarActuacion dialogo = new frmEditarActuacion(contexto, identificador, null))
            {
                dialogo.ShowDialog();
            }
        }
}
}
