/*
 * Creates and deletes documents for the documentation tab, working on the record that the panel's
 * type field (tipo) and key fields (icod, inumexp, iyear and others) identify. NuevoDocumento
 * builds a new-document dialog whose constructor arguments match the panel type and shows it
 * modally. If the user accepts, it opens the new file, keeps its relative name in
 * UltimoFicheroIncluido and refreshes the grid. Eliminar confirms, then for each selected row
 * removes the stored record through a removal routine chosen by the row's storage directory or
 * origin text. It then deletes the file on disk, offering a retry while access is denied, and
 * reloads the table once at the end.
 */
using Comun.Adjuntos;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.DocManager;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    using AppContext = Comun.AppContext.AppContext;

    public partial class pnlPestañaDocumentacion : UserControl
    {
        /// <summary>
        /// Gives the folder id for the new document from the selected tree node. Returns null when
        /// nothing is selected, when the node's Tag is null, or when the folder's idmaster is 1 or
        /// 2. The direct cast throws InvalidCastException if the Tag holds any other type.
        /// </summary>
        public static int? ObtenerIdCarpetaSeleccionada(TreeView tree)
        {
            int? idcarpeta = null;
            carpetasDoc carpeta = (carpetasDoc)tree.SelectedNode?.Tag;
            if (carpeta != null)
            {
                if (carpeta.idmaster != 1 && carpeta.idmaster != 2)
                    idcarpeta = carpeta.idcarpeta;
            }
            return idcarpeta;
        }

        /// <summary>
        /// app is set when the document comes from a shell "new" entry, and nuevoConPlantilla marks
        /// creation from a template. Either way the dialog decides what file is created; this
        /// method only configures it and reacts to an OK result.
        /// </summary>
        private void NuevoDocumento(ShellNew app = null, bool nuevoConPlantilla = false)
        {
            // A sub-user code of -1 means there is none, so the main user code Codusu is used
            // instead. The invoice branch passes subusu and the Cuentas and Previas branches pass
            // CodSubUsuario directly, so this fallback does not apply to them.
            int subusuario = AppContext.CodSubUsuario != -1 ? AppContext.CodSubUsuario : AppContext.Codusu;
            frmNuevoDocumentoMN nuevoDoc = null;
            switch(tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                    // For clients the dialog also gets the client name, but only when the panel is
                    // hosted in a client edit form.
                    if (Padre != null && Padre is frmEditarCliente)
                        nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, subusuario, tipo, false, -1, null, -1, -1, -1, ((frmEditarCliente)Padre).NombreCliente);
                    else
                        nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, subusuario, tipo, false, -1, null, -1, -1, -1);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                    // Expedientes are keyed by number and year rather than by icod, so inumexp and
                    // iyear fill the first two key slots.
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, inumexp, iyear, subusuario, tipo, false, -1, null, -1, -1, -1);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                    // Actuaciones use the longer overload that adds the actuación date and line.
                    // This places the new document under that specific entry rather than the whole
                    // client.
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, fechaAct, linea, subusuario, tipo, false, -1, -1, null, -1, -1, -1, null, null);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, subusuario, tipo, false, -1, null, -1, -1, -1);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Facturas:
                case AdjuntosAuxiliar.TipoAdjunto.Proformas:
                case AdjuntosAuxiliar.TipoAdjunto.Presupuestos:
                case AdjuntosAuxiliar.TipoAdjunto.Albaranes:
                case AdjuntosAuxiliar.TipoAdjunto.Pedidos:
                case AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo:
                    // All invoicing document kinds share one call that carries the invoice number,
                    // series, year, proforma type and expediente number.
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, iyear, subusu, tipo, false, numfact, serie, yearfact, tipoprof, inumexp);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, inumexp, iyear, fechaAct, linea, subusuario, tipo, false, -1, -1, null, -1, -1, -1, null, null);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria:
                    // The in-memory list works in a temporary folder, so copying to temp is turned
                    // off here. It is set back to true only if the dialog is cancelled.
                    copiaraTmp = false;
                    // For the in-memory list the key is icod, or inumexp when icod is -1.
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod == -1 ? inumexp : icod, iyear, subusuario, tipo, false, -1, null, -1, -1, -1)
                    {
                        idImprimirCarpetaTemporal = idImprimirCarpetaTemporal = new Random(DateTime.Now.Millisecond).Next(1, int.MaxValue),
                        TrabajarEnCarpetaTemporal = true
                    };
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                    // The opportunity is looked up to supply its date and line to the dialog. The
                    // opportunity code icod goes in as an extra argument, and the key comes from
                    // codCliSubDirectorio.Value, which throws if that value is null.
                    IOpor opor = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icod, true);
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, codCliSubDirectorio.Value, -1, opor.dfecha, opor.linea, subusuario, tipo, false, icod, -1, null, -1, -1, -1);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                    // Without a treatment tracking id the document cannot be attached, so the
                    // method exits silently before showing any dialog.
                    if (!idsegodont.HasValue) return;
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, fechaAct, linea, subusuario, tipo, false, -1, -1, null, -1, -1, -1, null, null)
                        { idsegodont = idsegodont.Value };
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Cobros:
                    // Cobros use today's date, -1 for line and user, and idprev as the extra id.
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, DateTime.Today, -1, -1, tipo, false, idprev, -1, null, -1, -1, -1);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, fecha, linea, AppContext.CodSubUsuario, tipo, false, -1, -1, null, -1, -1, -1);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                    nuevoDoc = new frmNuevoDocumentoMN(contexto, icod, -1, fecha, linea, AppContext.CodSubUsuario, tipo, false, -1, -1, null, -1, -1, -1, origenPrevia);
                    break;
                default:
                    // For unsupported types the user is told the feature is not implemented, and
                    // nuevoDoc stays null.
                    MessageBoxHelper.ShowMetodoNoImplementado();
                    break;
            }
            // Reached as null only from the default branch above.
            if (nuevoDoc == null)
                return;

            // Both options get the same value. After the exclusions, it is true only for Cliente,
            // Expediente, Oportunidades, Cuentas, PreviasCli and PreviasExp, the types here that
            // can link the document to a history entry.
            nuevoDoc.MostrarPanelAsociarAHistorial = nuevoDoc.MostrarOpcionNoAsociar =
                tipo != AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Tratamiento &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Facturas &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Proformas &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Presupuestos &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Albaranes &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Pedidos &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.ParteTrabajo &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Cobros &&
                tipo != AdjuntosAuxiliar.TipoAdjunto.Contrario;
            // The "new message" panel is offered only for documents not created from a shell
            // template.
            nuevoDoc.MostrarPanelNuevoMensaje = app == null;
            nuevoDoc.ShellNew = app;
            // A null folder id, from no selection or a folder with idmaster 1 or 2, is passed on
            // as is.
            nuevoDoc.IdCarpeta = ObtenerIdCarpetaSeleccionada(tree);
            nuevoDoc.NuevoConPlantilla = nuevoConPlantilla;
            if (nuevoDoc.ShowDialog() == DialogResult.OK)
            {
                // Template-based documents are not opened automatically. Other files open in the
                // built-in RTF editor when the extension is .rtf, matched case-insensitively, and
                // otherwise through the document manager.
                if (!nuevoConPlantilla && !Cadenas.strVacio(nuevoDoc.RutaAbsoluta))
                {
                    if (nuevoDoc.RutaAbsoluta.EndsWith(".rtf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        using (PlantillasRTF.frmEditorRTF editorRTF = new PlantillasRTF.frmEditorRTF(nuevoDoc.NombreOriginal, nuevoDoc.RutaAbsoluta))
                        {
                            editorRTF.ShowDialog(this);
                        }
                    }
                    else
                        AppContext.GestorDocumentacion.Abrir(nuevoDoc.RutaAbsoluta);
                }

                #region Recoger el nombre de fichero
                // Removes the configured attachment and document directories from the absolute
                // path to keep a relative name. For example, with an attachments directory of
                // D:\Adj\, the path D:\Adj\cli\a.docx becomes cli\a.docx. Replace removes every
                // occurrence of each directory, not only a leading one.
                if (!Cadenas.strVacio(nuevoDoc.RutaAbsoluta))
                {
                    propiedadesAdjun.ETipoRuta tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                    string rutaDocumentos = ObtenerConfiguracion.directorio(this.instancia, this.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
                    string rutaMN = ObtenerConfiguracion.directorio(this.instancia, this.numEmpresa, ObtenerConfiguracion.tipoDirectorio.DocumentoMN, tipoRuta);
                    string rutaFicheros = ObtenerConfiguracion.directorio(this.instancia, this.numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);
                    UltimoFicheroIncluido = nuevoDoc.RutaAbsoluta.Replace(rutaDocumentos, "").Replace(rutaMN, "").Replace(rutaFicheros, "");
                }
                #endregion

                // The in-memory list has no stored records to reload, so the new file path is
                // imported into it directly. Other types reload the grid from storage.
                if (tipo == AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria)
                    Importar(!UnificarAdjuntos, AdjuntosAuxiliar.TipoAdjunto.Ninguno, true, new string[]{nuevoDoc.RutaAbsoluta});
                else
                    CargarTabla(true, false, true);

                ((IDisposable)nuevoDoc).Dispose();

                // The attachments viewer is shown afterwards only for clients and expedientes,
                // loaded with the company context and that record's keys.
                frmMostrarAdjuntos frmMostrarAdjuntos = new frmMostrarAdjuntos(true);
                bool visualizarAdjuntos = false;
                switch(tipo)
                {
                    case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                        frmMostrarAdjuntos.CargarDatosCliente(AppContext.GetContextoEmpresa(numEmpresa), icod);
                        visualizarAdjuntos = true;
                        break;
                    case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                        frmMostrarAdjuntos.CargarDatosExpediente(AppContext.GetContextoEmpresa(numEmpresa), inumexp, iyear);
                        visualizarAdjuntos = true;
                        break;
                }
                if(visualizarAdjuntos)
                    frmMostrarAdjuntos.ShowDialog();
            }
            else
                copiaraTmp = true;
        }

        private void Eliminar()
        {
            // Deletion works on whole selected rows, and with none selected nothing happens, not
            // even a prompt.
            int count = grid.SelectedRows.Count;
            if (count == 0)
                return;

            // The prompt wording is singular for one row and includes the count otherwise, e.g.
            // "los 3 elementos seleccionados".
            string s = count == 1 ? "el elemento seleccionado" : string.Format("los {0} elementos seleccionados", count);
            // A setting chooses between a confirmation with a checkbox and a plain yes/no
            // question. A negative answer from either ends the method before anything is removed.
            if (MsgBoxBajaConCheck)
            {
                if (!ConfirmarBajaConCheck(count)) return;
            }
            else
            {
                if (!MessageBoxHelper.Confirm("¿Está seguro de que desea eliminar {0}?", s)) return;
            }

            // The selection is copied first because removing rows from the bound table changes
            // grid.SelectedRows while it is being iterated.
            List<DataGridViewRow> rowList = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in grid.SelectedRows)
                rowList.Add(row);

            foreach (DataGridViewRow row in rowList)
            {
                if (this.tipo == Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria)
                {
                    // For the in-memory list only the DataTable row is removed. No service call or
                    // file deletion happens for these rows.
                    tabla.Rows.Remove((row.DataBoundItem as DataRowView).Row);
                }
                else
                {
                    // Each row supplies its origin text, line, date, attachment id and storage
                    // directory. Together these pick which removal routine and keys are used.
                    string origen = getOrigenSeleccionado(row);
                    int linea = getLineaSeleccionada(row);
                    DateTime fecha = getFechaSeleccionada(row);
                    int idadjun = getIdAdjunSeleccionada(row);
                    Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio? tipoDir = getDirectorioFicheroSeleccionado(row);

                    // Clearing the directory sends opportunity documents to the default case
                    // below. That marks them not removed, so they reach the opportunity branch by
                    // origin text instead.
                    if (origen == "Documento Oportunidad")
                        tipoDir = null;

                    // Starts as true so that a recognised directory counts as handled. Mail
                    // attachments and unknown or null directories turn it off and fall through to
                    // the origin-based handling.
                    bool eliminado = true;
                    switch (tipoDir)
                    {
                        case ObtenerConfiguracion.tipoDirectorio.AdjuntosCorreo:
                            eliminado = false;
                            break;
                        case ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial:
                            eliminarAdjuntosHistorial(idadjun);
                            break;
                        case ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial:
                            eliminarAdjuntosDocumentos(idadjun);
                            break;
                        case ObtenerConfiguracion.tipoDirectorio.DocumentoMN:
                            eliminarAdjuntosDocMN(idadjun);
                            break;
                        case ObtenerConfiguracion.tipoDirectorio.AdjuntosFactura:
                            eliminarAdjuntosFacturas(idadjun);
                            break;
                        case ObtenerConfiguracion.tipoDirectorio.AdjuntosCobros:
                            eliminarAdjuntosCobros(idadjun);
                            break;
                        default:
                            eliminado = false;
                            break;
                    }

                    if (!eliminado)
                    {
                        // Generic attachments are deleted by date and line through the panel-type
                        // dispatch in eliminarAdjuntos. Any origin containing "Adjunto Previas"
                        // takes this path too.
                        if (origen == "Adjunto" || origen == "Adjunto Cuentas" || origen.Contains("Adjunto Previas"))
                            eliminarAdjuntos(fecha, linea);
                        else if (new List<string>() { "Adjunto Oportunidad", "Adjunto Concepto Oportunidad", "Documento Concepto Oportunidad", "Documento Oportunidad" }.Contains(origen))
                        {
                            // In a client panel an opportunity row may belong to a different
                            // opportunity. When the table has an icodopor column, that column's
                            // value replaces the panel code. If parsing fails, TryParse leaves
                            // icodopor at 0.
                            int icodopor = icod;
                            if (tipo == AdjuntosAuxiliar.TipoAdjunto.Cliente && tabla.Columns.Contains("icodopor"))
                                int.TryParse(getValue(row, "icodopor")?.ToString(), out icodopor);
                            eliminarAdjuntosOportunidades(origen, idadjun, fecha, linea, icodopor);
                        }
                        else if (origen == "Adjunto Obligación")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde obligaciones.");
                        else if (origen == "Adjunto Vencimiento")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde vencimientos.");
                        else if (origen == "Adjunto Datos Sociales")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde datos sociales.");
                        else if (new List<string>() { "Adjunto Pedidos", "Adjunto Orden de Trabajo", "Adjunto Proforma", "Adjunto Factura", "Adjunto Albaranes", "Adjunto Presupuestos" }.Contains(origen))
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde la factura.");
                        else if (origen == "Poderes")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde poderes.");
                        else
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde el historial.");
                    }

                    // The file step runs for every row that is not in the in-memory list,
                    // whichever branch above was taken.
                    string fichero = getRutaFicheroSeleccionado(row, false);
                    bool continuar = true;
                    while (continuar)
                    {
                        try
                        {
                            // The existence check uses the local path, and clearing attributes to
                            // Normal removes read-only flags that would block deletion. The delete
                            // itself is given the original path.
                            string ficheroLocal = AppContext.GestorDocumentacion.SetRutaFicheroLocal(fichero);
                            if (AppContext.GestorDocumentacion.Existe(ficheroLocal, false, false))
                            {
                                File.SetAttributes(ficheroLocal, FileAttributes.Normal);
                                AppContext.GestorDocumentacion.Eliminar(fichero, true, false);
                            }
                            continuar = false;
                        }
                        catch (UnauthorizedAccessException)
                        {
                            // A file locked by another program raises UnauthorizedAccessException.
                            // Retry loops back to try again, while Cancel leaves the file in place
                            // and moves on to the next row. Other exceptions are not caught here.
                            continuar = MessageBox.Show($"El fichero \"{Path.GetFileName(fichero)}\" no se ha podido eliminar. Es posible que tengas el archivo abierto con otro programa ajeno a SELBENOR Program. " + Environment.NewLine + "Si es así cierra el archivo y pulsa en \"Reintentar\".", "Aviso", MessageBoxButtons.RetryCancel) == DialogResult.Retry;
                        }
                    }
                }
            }
            // The grid is reloaded from storage once, after all rows have been processed.
            CargarTabla(true, false, false);
        }

        /// <summary>
        /// Removes a date-and-line attachment for the panel's own record type. Most service calls
        /// take code, line, date, but the Poder call takes date before line. Types not listed only
        /// show an informational message.
        /// </summary>
        private void eliminarAdjuntos(DateTime fecha, int linea)
        {
            switch (this.tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Articulo:
                    ServicioAdjuntos.borrarAdjuntoArticulo(instancia, numEmpresa, linea, icod, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasCli:
                case AdjuntosAuxiliar.TipoAdjunto.PreviasExp:
                case AdjuntosAuxiliar.TipoAdjunto.Cuentas:
                    ServicioAdjuntos.borrarAdjuntoClientes(instancia, numEmpresa, icod, linea, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                    ServicioAdjuntos.borrarAdjuntoExpedientes(instancia, numEmpresa, inumexp, iyear, linea, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Contacto:
                    ServicioAdjuntos.borrarAdjuntoContacto(instancia, numEmpresa, icod, linea, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Contrario:
                    ServicioAdjuntos.borrarAdjuntoContrario(instancia, numEmpresa, icod, linea, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Poder:
                    ServicioPoderes.borrarAdjuntoDePoder(instancia, numEmpresa, icod, fecha, linea);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Notaria:
                    // Personal-file kinds share one service call and differ only in the final
                    // numeric argument passed for each kind.
                    ServicioAdjuntos.borrarAdjuntoFicheroPersonal(instancia, numEmpresa, icod, linea, fecha, 2);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Organismo:
                    ServicioAdjuntos.borrarAdjuntoOrganismo(instancia, numEmpresa, icod, linea, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Colaborador:
                    ServicioAdjuntos.borrarAdjuntoColaborador(instancia, numEmpresa, icod, linea, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Banco:
                    ServicioAdjuntos.borrarAdjuntoBanco(instancia, numEmpresa, icod, linea, fecha);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Promotoras:
                    ServicioAdjuntos.borrarAdjuntoFicheroPersonal(instancia, numEmpresa, icod, linea, fecha, 3);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Vehiculos:
                    ServicioAdjuntos.borrarAdjuntoFicheroPersonal(instancia, numEmpresa, icod, linea, fecha, 4);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Inmuebles:
                    ServicioAdjuntos.borrarAdjuntoFicheroPersonal(instancia, numEmpresa, icod, linea, fecha, 1);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Inmobiliarias:
                    ServicioAdjuntos.borrarAdjuntoFicheroPersonal(instancia, numEmpresa, icod, linea, fecha, 5);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.OporPredef:
                    ServicioAdjuntos.BorrarAdjuntoOporPredef(instancia, numEmpresa, icod, linea, fecha);
                    break;
                default:
                    MessageBoxHelper.ShowInfo("Funcionalidad no implementada.");
                    break;
            }
        }

        private void eliminarAdjuntosOportunidades(string origen, int idadjun, DateTime fecha, int linea, int? icodopor = null)
        {
            // icodopor overrides the panel's code when given. Eliminar always passes a value, so
            // the panel's own icod is only the initial default there.
            int icod = icodopor ?? this.icod;
            // Opportunity attachments are removed by date and line, and opportunity documents by
            // attachment id.
            if (origen == "Adjunto Oportunidad")
            {
                ServicioAdjuntos.borrarAdjuntoOportunidades(instancia, numEmpresa, fecha, linea, icod);
            }
            else if (origen == "Documento Oportunidad")
            {
                ServicioAdjuntos.borrarDocumentoOportunidades(instancia, numEmpresa, idadjun, icod);
            }
            else
            {
                // The two concept-related opportunity origins accepted by Eliminar end up here and
                // are not removed.
                MessageBoxHelper.ShowWarning("No se puede eliminar el tipo de adjunto.");
            }
        }

        /// <summary>
        /// Removes a history attachment by id, routed by panel type to expediente, client or
        /// general storage. Other panel types do nothing, and Eliminar still counts the row as
        /// handled.
        /// </summary>
        private void eliminarAdjuntosHistorial(int idadjun)
        {
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    ServicioAdjuntos.borrarAdjuntoHistorialExpedientes(instancia, numEmpresa, idadjun);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.Tratamiento:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                    ServicioAdjuntos.borrarAdjuntoHistorialClientes(instancia, numEmpresa, idadjun);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionPredef:
                    ServicioAdjuntos.EliminarAdjuntosGeneral(instancia, numEmpresa, idadjun);
                    break;
            }
        }

        /// <summary>
        /// Same routing as the history attachments, but for history documents. ActuacionPredef and
        /// Tratamiento are not handled here.
        /// </summary>
        private void eliminarAdjuntosDocumentos(int idadjun)
        {
            switch (tipo)
            {
                case AdjuntosAuxiliar.TipoAdjunto.Expediente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente:
                    ServicioAdjuntos.borrarDocumentoHistorialExpedientes(instancia, numEmpresa, idadjun);
                    break;
                case AdjuntosAuxiliar.TipoAdjunto.Cliente:
                case AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente:
                case AdjuntosAuxiliar.TipoAdjunto.Oportunidades:
                    ServicioAdjuntos.borrarDocumentoHistorialClientes(instancia, numEmpresa, idadjun);
                    break;
            }
        }

        /// <summary>
        /// Invoice attachments are removed by id whatever the panel type.
        /// </summary>
        private void eliminarAdjuntosFacturas(int idadjun)
        {
            ServicioFacturacion.borrarAdjuntosFacturaCliente(instancia, numEmpresa, idadjun);
        }

        /// <summary>
        /// Payment-forecast attachments are removed by id whatever the panel type.
        /// </summary>
        private void eliminarAdjuntosCobros(int idadjun)
        {
            ServicioAdjuntos.borrarAdjuntoPrevisionCobro(instancia, numEmpresa, idadjun);
        }

    }
}
