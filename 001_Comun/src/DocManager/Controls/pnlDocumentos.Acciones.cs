/*
 * Carries out the user actions of a document panel whose grids are bound to a DataTable of
 * documents: signing, PDF conversion, importing and copying files, edit marks, filtering,
 * deleting, sending by mail or Lexnet, printing, editing properties and clipboard copy and paste.
 * Most actions read the current selection through filasSeleccionadas or filaSeleccionada, turn
 * each row into a file path with ObtenerRuta, and pass it to a dialog or service. Shared fields
 * _instancia, _numEmpresa and _operador go to every service call, while _icodcli, _inumexp, _iyear
 * and esExpediente decide whether an action targets a client or an expedient. Rows for which
 * EsCorreo is true have no file and are passed on as "mail:" followed by their ID_ADJUNTO_ORIGEN
 * value.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.PlantillasCorreo.Auxiliar;
using Comun.Seguridad;
using Comun.Wacom;
using Controles.IxraLix;
using Modelo;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Comun.Firma_Electronica;
using Comun.ZalvaZa;
using Modelo.Configuracion;
using Comun.DocManager.Controls.Visores;
using Modelo.Interfaces;

namespace Comun.DocManager.Controls
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDocumentos : UserControl
    {
        /// <summary>
        /// Acts only when exactly one row is selected: with none it does nothing, and with several
        /// it shows a message. A non-PDF is first offered for conversion, and declining or a failed
        /// conversion ends the action before the viewer opens.
        /// </summary>
        public void FirmarWacom()
        {
            List<DataRow> filasSeleccionadas = this.filasSeleccionadas;

            if (filasSeleccionadas.Count == 1)
            {
                DataRow fila = filasSeleccionadas[0];
                string ficheroPath = ObtenerRuta(fila);
                // Lowercasing lets ".PDF" or ".Pdf" count as a PDF and skip conversion.
                string extension = Path.GetExtension(ficheroPath).ToLower();
                string NombreFichero = Path.GetFileName(ficheroPath);
                if (extension != ".pdf")
                {
                    var frm = new DocManager.Forms.ConvertirPDFA(string.Format("El documento {0} no es un pdf.{1}¿Deseas convertirlo a pdf y firmarlo?", NombreFichero, Environment.NewLine));
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ConversionPDFArgs args = new ConversionPDFArgs(ficheroPath, fila, false , frm.devolverpdfa);
                        DialogResult result = ProgressForm.EjecutarConProgreso(ConversionProgreso, args, "Convirtiendo");

                        // The progress dialog not returning OK and a non-empty args.error both
                        // abort. The error is shown only when there is text, so a cancel without
                        // an error ends silently.
                        if (result != DialogResult.OK || !Cadenas.strVacio(args.error))
                        {
                            if (!Cadenas.strVacio(args.error))
                                MessageBoxHelper.ShowError(args.error);
                            return;
                        }
                        // From here on the viewer works on the converted file taken from
                        // FicheroPdfConvertido, not on the original path.
                        ficheroPath = FicheroPdfConvertido;
                    }
                    else return;
                }

                // TryParse leaves 0 when the column is null or not numeric, and 0 or a negative
                // value becomes null, so the viewer gets no attachment id.
                int.TryParse(Convert.ToString(fila[ID_ADJUNTO_ORIGEN]), out int idAdjuntoOrigen);
                int? idAdjunto = idAdjuntoOrigen > 0 ? idAdjuntoOrigen : (int?)null;
                LorreVik frm3 = new FormVisor(ficheroPath, idAdjunto, _instancia, _numEmpresa);
                frm3.ShowDialog();
            }
            else if (filasSeleccionadas.Count > 1)
                MessageBoxHelper.ShowInfo("Seleccione un único documento para utilizar esta opción.");
        }

        /// <summary>
        /// Returns true only when a conversion ran and args.realizada reports it done. Mail rows
        /// are rejected and give their title as the name. Only .doc, .docx, .rtf and .txt reach the
        /// conversion. The progress dialog result is ignored here, so the outcome depends entirely
        /// on what the conversion wrote into args.
        /// </summary>
        public bool Convertir(DataRow fila, out string nombreFichero, out string error, bool PDFA = false)
        {
            if (EsCorreo(fila))
            {
                nombreFichero = GetPropiedad(fila, TITULO);
                error = "No se puede convertir un correo";
                return false;
            }

            string ficheroPath = ObtenerRuta(fila);
            string extension = Path.GetExtension(ficheroPath).ToLower();
            // nombreFichero is assigned before the switch, so callers can use the file name in
            // their message even when the format is rejected.
            nombreFichero = Path.GetFileName(ficheroPath);
            switch (extension)
            {
                case ".doc":
                case ".docx":
                case ".rtf":
                case ".txt":
                    ConversionPDFArgs args = new ConversionPDFArgs(ficheroPath, fila, false, PDFA);
                    ProgressForm.EjecutarConProgreso(ConversionProgreso, args, "Convirtiendo");
                    error = args.error;
                    return args.realizada;
                default:
                    error = "No se puede convertir el documento. Para poder convertirlo debe ser un formato doc, docx, txt o rtf";
                    return false;
            }
        }

        /// <summary>
        /// Works in two passes. It first works out a destination name inside savePath for every
        /// source file and creates the folder if it is missing, then copies them all through
        /// Copiar. The returned destination paths keep the order of Ficheros, and an empty Ficheros
        /// copies nothing and returns an empty list.
        /// </summary>
        public List<string> Importar(string savePath, params string[] Ficheros)
        {
            List<FileImportedEventArgs> argsList = new List<FileImportedEventArgs>();

            List<string> destinationfiles = new List<string>();

            foreach (string ficheroPath in Ficheros)
            {
                string NombreFichero = Path.GetFileName(ficheroPath);

                string destinationFilePath = Modelo.Conversores.Ficheros.calcularNombreFichero(NombreFichero, savePath, true, false, AppContext.AppContext.GraphContext);

                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }

                FileImportedEventArgs args = new FileImportedEventArgs
                {
                    fileName = NombreFichero,
                    OriginalPath = ficheroPath,
                    DestinationPath = destinationFilePath
                };

                // Each path is recorded before any copy runs, but an exception thrown in Copiar
                // reaches the caller, which then gets no list.
                destinationfiles.Add(destinationFilePath);

                argsList.Add(args);
            }

            Copiar(argsList);

            return destinationfiles;
        }

        /// <summary>
        /// Copies the files in list order and raises FileImported after each copy. File.Copy
        /// without overwrite throws if the destination exists, which ends the loop: files already
        /// copied stay in place and their events have already fired.
        /// </summary>
        public void Copiar(List<FileImportedEventArgs> argsList)
        {
            foreach (FileImportedEventArgs args in argsList)
            {
                File.Copy(args.OriginalPath, args.DestinationPath);
                if (FileImported != null)
                {
                    FileImported(args);
                }
            }
        }

        /// <summary>
        /// Finds the grid row whose full path equals ruta, ignoring case. That path is the
        /// configured directory for origen and the row's route type, joined with the document name.
        /// Only a single match goes on, and zero or several matches return with nothing changed.
        /// Marking sets the row as selected and gives it the edit colour. Unmarking swaps in the
        /// finished colour only if the row still has the edit colour, so a colour the user picked
        /// in the meantime is kept. Both cases save the change.
        /// </summary>
        public void SetPropiedadesDocumentoEnEdicion(string ruta, bool enEdicion, string origen = "Documento del Historial")
        {
            DataRow[] result;
            DataRow fila = null;
            List<DataRow> listaFilas = new List<DataRow>();
            // If the column is missing, no row can match, the list stays empty and the method
            // returns below.
            if (datos.Columns.Contains(COL_NOMBRE_DOCUMENTO))
            {
                foreach (DataRow row in datos.Rows)
                {
                    Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta = Modelo.Entidades.propiedadesAdjun.tipoRutaFromDataRow(row);
                    // The same origen is used to build the directory for every row, so only rows
                    // stored under that origin's directory can match.
                    string rutaFila = Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.directorio(_instancia, _numEmpresa, origen, tipoRuta), row[COL_NOMBRE_DOCUMENTO].ToString());

                    if (rutaFila.Equals(ruta, StringComparison.CurrentCultureIgnoreCase))
                    {
                        listaFilas.Add(row);
                    }
                }
            }
            result = listaFilas.ToArray();
            if (result != null && result.Length == 1)
                fila = result[0];
            else
                return;

            if (enEdicion)
            {
                fila[SELECCIONADO] = true;
                fila[COLOR] = Colores.ColorToDelphiIntColor(COLOR_DOC_EN_EDICION);
                actualizarPropiedadesAdjun(fila, _instancia, _numEmpresa);
            }
            else
            {
                // Colours are kept as the integers produced by ColorToDelphiIntColor, and
                // int.Parse expects COLOR to hold one.
                if (int.Parse(GetPropiedad(fila, COLOR)) == Colores.ColorToDelphiIntColor(COLOR_DOC_EN_EDICION))
                    fila[COLOR] = Colores.ColorToDelphiIntColor(COLOR_DOC_FINALIZADA_EDICION);
                actualizarPropiedadesAdjun(fila, _instancia, _numEmpresa);
            }

            // Both grids are refreshed because the changed row can be shown in either of them.
            gridFavoritos.Refresh();
            gridTodos.Refresh();
        }

        //Aplica filtros en un grid
        public void FiltroCambiado(FiltroEventArgs e)
        {
            // The new filter is stored before it is applied. The selection handler then runs for
            // the last focused grid, so views that depend on the selection follow the filtered
            // rows.
            filtroRapido = e.NuevoFiltro;
            AplicarFiltroRapido();
            grid_SelectionChanged(ultimoGridConFoco, e);
        }

        //Aplica la vista de favoritos
        public void VistaFavoritosCambiada(bool soloFavoritos)
        {
            // The flag only takes effect through AplicarFiltroRapido, which reads it on the next
            // line.
            VistaFavoritos = soloFavoritos;
            AplicarFiltroRapido();
        }

        //Desbloquear
        public void EliminarMarcasDeEdicion()
        {
            // Every path marked for editing is unmarked with origin "Adjunto". The list is cleared
            // afterwards so a second call does not process the same paths again.
            foreach (string ruta in docMarcadosComoEdicion)
                SetPropiedadesDocumentoEnEdicion(ruta, false, "Adjunto");
            docMarcadosComoEdicion.Clear();
        }


        //Metodo que aplica los filtros online al dataset
        public void ActualizarRowFilterDatos(List<string> filtros = null)
        {
            // Does nothing until the search table has been loaded.
            if (datosBusqueda == null)
                return;

            try
            {
                string filtroAux = AuxNivelesPrivacidad.GetFiltroNiveles(_instancia, _numEmpresa, _operador);
                // The privacy-level filter is the base, and any extra filters are joined to it
                // with AND. For a base P and filters A and B the result is "P AND A AND B", and
                // with an empty base it is just "A AND B".
                if (filtros != null && filtros.Count > 0)
                    filtroAux += (!string.IsNullOrEmpty(filtroAux) ? " AND " : "") + $"{string.Join(" AND ", filtros.Select(x => x.ToString()).ToArray())}";

                datosBusqueda.DefaultView.RowFilter = filtroAux;

                // The indicator gets the number of rows the view shows after the filter.
                recalcularIndicador?.Invoke(datosBusqueda.DefaultView.Count);
            } catch (Exception ex) {
                // An expression that RowFilter rejects is logged as a warning and not rethrown, so
                // the indicator is not updated in that case.
                LogManager.RecordMessage(ex.Message, LogManager.MessageType.Warning);
            }
        }

        /// <summary>
        /// After confirmation each selected row is removed through BajaDocumento. The table is then
        /// reloaded and the indicator is recounted from gridTodos, whose DataSource must be a
        /// DataTable for the cast to work.
        /// </summary>
        public void EliminarDocumentosSeleccionados()
        {
            if (!MessageBoxHelper.Confirm("¿Estás seguro de que deseas eliminar los elementos seleccionados?")) return;

            foreach (DataRow fila in filasSeleccionadas)
                BajaDocumento(fila);

            CargarTablaDocsFicha();
            if (recalcularIndicador != null)
            {
                DataTable table = (DataTable)gridTodos.DataSource;
                recalcularIndicador(table.DefaultView.Count);
            }
        }

        public void EnviarCorreo(bool enviarAdjuntos = false, bool esFirmaOnline = false, bool usarPlantillaCorreo = false)
        {
            // Without a selection, only a mail with attachments is refused. A plain mail still
            // opens with no rows selected.
            if (enviarAdjuntos && !HayFilasSeleccionadas()) return;

            int idPlantillaCorreo = -1;
            string parametrosDireccionCorreo = "";
            if (usarPlantillaCorreo)
            {
                idPlantillaCorreo = AuxPlantillasCorreo.SeleccionarIdPlantilla(_instancia, _numEmpresa, _operador, "", _configuracion, false, false, null, true);
                // -1 means no template was chosen, and the mail is abandoned. For template 12 the
                // parameter string becomes "[%plantilla%correo]=12".
                if (idPlantillaCorreo == -1) return;
                parametrosDireccionCorreo = $"[%plantilla%correo]={idPlantillaCorreo}";
            }

            string direccionDestino = "";
            int codcli = _icodcli;
            if (esExpediente)
            {
                // In expedient mode the recipient is the expedient's client. If the expedient is
                // not found or has no client, codcli keeps _icodcli.
                expedien expediente = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, _inumexp, _iyear, true);
                if (expediente != null && expediente.codcliente.HasValue)
                    codcli = expediente.codcliente.Value;
            }

            if (codcli > 0)
            {
                clientes cliEmail = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, codcli, true);
                // The address stays empty when the client is not found or has no email, and the
                // mail is then sent with no recipient filled in.
                direccionDestino = cliEmail != null && !string.IsNullOrEmpty(cliEmail.email) ? cliEmail.email : direccionDestino;
            }

            List<string> documentosAdjuntos = new List<string>();

            if (enviarAdjuntos)
            {
                foreach (DataRow row in filasSeleccionadas)
                    if (EsCorreo(row))
                        documentosAdjuntos.Add("mail:" + row[ID_ADJUNTO_ORIGEN].ToString());
                    else
                        documentosAdjuntos.Add(ObtenerRuta(row));
            }

            // The record key is the expedient number in expedient mode and the client code
            // otherwise. esFirmaOnline chooses whether the mail is tagged as carrying an
            // attachment to be signed.
            EnviarDatos.EnviarCorreo(_numEmpresa, _operador, esExpediente ? _inumexp : _icodcli, _iyear, direccionDestino, parametrosDireccionCorreo, documentosAdjuntos, -1, null, -1, -1,
                "", esFirmaOnline ? configDocSign.tipoElementoFirmado.adjunto : configDocSign.tipoElementoFirmado.ninguno, idPlantillaCorreo);
        }

        /// <summary>
        /// Rejects a multiple selection and then works on filaSeleccionada alone. In expedient mode
        /// the signature is tied to the expedient. Otherwise a positive "icodopor" on the row
        /// selects that client with origin Busqueda, and if it is absent the panel's client is used
        /// with origin Ficha.
        /// </summary>
        public void AceptacionWhatsapp()
        {
            if (filasSeleccionadas.Count > 1)
            {
                MessageBoxHelper.ShowInfo("Selecciona un único documento");
                return;
            }

            string margenNotaLeegalr = ObtenerRuta(filaSeleccionada);
            string origen = GetPropiedad(filaSeleccionada, ORIGEN);
            // Field<int> requires the id column to hold an int and throws on DBNull.
            int idAdjun = filaSeleccionada.Field<int>(ID_ADJUNTO_ORIGEN);
            DateTime fechaActuacion = GetCampoTipoFechaDocSeleccionado("fechaactuacion") == null ?
                Convert.ToDateTime(DateTime.MinValue) : GetCampoTipoFechaDocSeleccionado("fechaactuacion").Value;
            int lineaActuacion = GetLineaActuacionDocSeleccionado();

            FirmaElectronica firmaElectronica;
            if (esExpediente)
                firmaElectronica = new FirmaElectronica(_instancia, _numEmpresa, _operador, margenNotaLeegalr, origen, fechaActuacion, lineaActuacion, _inumexp, _iyear, idAdjun, FirmaElectronica.TipoOrigen.Expediente);
            else
            {
                // The column check and the DBNull check run before the cast, so rows from tables
                // without "icodopor" fall back to the panel's client.
                var firmarBusqueda = filaSeleccionada.Table.Columns.Contains("icodopor") && filaSeleccionada["icodopor"] != DBNull.Value && (int)filaSeleccionada["icodopor"] > 0;
                var icodcli = firmarBusqueda ? (int)filaSeleccionada["icodopor"] : _icodcli;
                firmaElectronica = new FirmaElectronica(_instancia, _numEmpresa, _operador, margenNotaLeegalr, origen, fechaActuacion, lineaActuacion, icodcli, idAdjun, firmarBusqueda ? FirmaElectronica.TipoOrigen.Busqueda : FirmaElectronica.TipoOrigen.Ficha);
            }

            firmaElectronica.AceptacionWhatsapp(false);
        }

        /// <summary>
        /// Checks the extension and that the file exists for each selected row. The first row that
        /// fails ends the method, and since the list is saved only after the loop, nothing is
        /// marked. Each saved entry carries only the attachment id and its source table.
        /// </summary>
        public void FirmarWeb()
        {
            if (!HayFilasSeleccionadas()) return;

            List<propiedadesAdjun> propiedades = new List<propiedadesAdjun>();

            FirmaElectronica firmaElectronica = new FirmaElectronica();
            foreach (DataRow row in filasSeleccionadas)
            {
                int IDAdjunto = (int)row[ID_ADJUNTO_ORIGEN];
                // Unboxing with (short) needs IDTABLA to be stored as Int16, and any other type
                // throws.
                short idTablaOrigen = (short)row[IDTABLA];
                if (!firmaElectronica.ComprobarExtensionFicheroParaFirmar((string)row[COL_NOMBRE_DOCUMENTO])) 
                    return;
                if (!firmaElectronica.ComprobarExisteFicheroParaFirmar(ObtenerRuta(row)))
                    return;

                propiedadesAdjun propiedad = new propiedadesAdjun();
                propiedad.idAdjun = IDAdjunto;
                propiedad.idTablaOrigen = idTablaOrigen;
                propiedades.Add(propiedad);
            }
            ServicioPropiedadesAdjun.actualizarListaPropiedadesadjun(_instancia, _numEmpresa, propiedades, true);
            // The confirmation text switches between plural and singular wording based on how many
            // rows are selected.
            MessageBoxHelper.ShowInfo((filasSeleccionadas.Count > 1 ? "Los documentos se han" : "El documento se ha") + " marcado como pendiente de Firmar en Tablet/Móvil correctamente");
        }

        public void modificarPropiedades()
        {
            if (!HayFilasSeleccionadas()) return;

            DataRow fila = filaSeleccionada;
            // Rows from the "adjuntos" table are edited through their propiedadesAdjun record
            // under their title. Other rows are loaded as an IAdjunto from their own table.
            if (fila.Field<string>("tabla") == "adjuntos")
                CrearFormularioPropiedades(CargarPropiedadesAdjunSeleccionado(), fila.Field<string>("titulo"));
            else
            {
                IAdjunto adjunto = CargarIAdjuntoSeleccionado();
                ObtenerConfiguracion.tipoDirectorio tipoDirectorio;
                string IAdjuntoRutaCompleta = ObtenerRuta(out tipoDirectorio);
                // If no IAdjunto is found, because the table is not one CargarIAdjunto maps or the
                // record is missing, the older properties window opens with the full path and
                // directory type.
                if (adjunto == null)
                {
                    CargarVentanaPropiedadesAntigua(IAdjuntoRutaCompleta, tipoDirectorio);
                }
                else
                    CrearFormularioPropiedades(adjunto, IAdjuntoRutaCompleta);
            }
        }

        public void CrearFormularioPropiedades(IAdjunto adjunto, string rutaCompleta)
        {
            using (Expedientes.Pestañas.Documentación.frmPropiedades frm = new Expedientes.Pestañas.Documentación.frmPropiedades(contexto, adjunto, rutaCompleta))
            {
                frm.MostrarFechaDocumentoYHora = true;
                frm.MostrarColor = true;
                frm.TablaColores = Colores.IdTipos.PropiedadesDocumentos;
                // The access date can be edited unless the row's IDTABLA is 0 or 15. When the
                // dialog returns OK, the grid row is refreshed from the edited object.
                frm.PermitirModificarFechaAcceso = (short)filaSeleccionada[IDTABLA] != 0 && (short)filaSeleccionada[IDTABLA] != 15;
                if (frm.ShowDialog() == DialogResult.OK) RefrescarFilaSeleccionada(adjunto);
            }
        }

        public void CrearFormularioPropiedades(propiedadesAdjun propiedades, string titulo)
        {
            using (Expedientes.Pestañas.Documentación.frmPropiedades frm = new Expedientes.Pestañas.Documentación.frmPropiedades(contexto, propiedades, titulo))
            {
                // Same dialog in properties-only mode, built from the propiedadesAdjun record and
                // the row title instead of a file path.
                frm.MostrarSoloPropiedades = true;
                frm.MostrarColor = true;
                frm.TablaColores = Colores.IdTipos.PropiedadesDocumentos;
                frm.PermitirModificarFechaAcceso = (short)filaSeleccionada[IDTABLA] != 0 && (short)filaSeleccionada[IDTABLA] != 15;
                if (frm.ShowDialog() == DialogResult.OK) RefrescarFilaSeleccionada(propiedades);
            }
        }

        public IAdjunto CargarIAdjuntoSeleccionado()
        {
            return CargarIAdjunto(filaSeleccionada);
        }

        /// <summary>
        /// Maps the row's "tabla" value to the matching lookup by id. The cli* cases use client
        /// lookups and the exp* cases use expedient lookups. Any other value returns null, which
        /// callers treat as no attachment.
        /// </summary>
        public IAdjunto CargarIAdjunto(DataRow fila)
        {
            IAdjunto adjunto = null;
            string tabla = fila.Field<string>("tabla");
            int id = fila.Field<int>(ID_ADJUNTO_ORIGEN);
            int lineaActuacion = FactoriaConexionSqlServer.getNullableInt(fila["lineadcto"]) ?? -1;
            // Field<DateTime> throws when "fechadcto" is DBNull, so a row without a document date
            // fails here before any lookup.
            DateTime fechaDocumento = fila.Field<DateTime>("fechadcto");

            switch (tabla)
            {
                case "cliadjun":
                    adjunto = ServicioAdjuntos.buscarAdjuntoCliente(_instancia, _numEmpresa, id);
                    break;
                case "cliimage":
                    adjunto = ServicioAdjuntos.buscarAdjuntoHistorialClientes(_instancia, _numEmpresa, id);
                    break;
                case "clidcto":
                    adjunto = ServicioAdjuntos.buscarDocumentoHistorialClientes(_instancia, _numEmpresa, id);
                    break;
                case "expadjun":
                    adjunto = ServicioAdjuntos.buscarAdjuntoExpediente(_instancia, _numEmpresa, id);
                    break;
                case "expimage":
                    adjunto = ServicioAdjuntos.buscarAdjuntoHistorialExpediente(_instancia, _numEmpresa, id);
                    break;
                case "expedcto":
                    adjunto = ServicioAdjuntos.buscarDocumentoHistorialExpediente(_instancia, _numEmpresa, id);
                    break;
            }
            return adjunto;
        }

        public void ZalvaZa(EnviarDatos.tipoComunicacionMN tipo)
        {
            // Requires a selected row, which gives the action date and line that the forms need.
            if (filaSeleccionada == null)
            {
                MessageBoxHelper.ShowInfo("Selecciona un documento asociado a una actuación.");
                return;
            }
            // A missing action date becomes 1 January 1900 here, while AceptacionWhatsapp uses
            // DateTime.MinValue.
            DateTime fechaActuacion = GetCampoTipoFechaDocSeleccionado("fechaactuacion") ?? new DateTime(1900, 1, 1);
            int lineaActuacion = GetLineaActuacionDocSeleccionado();
            frmZalvaZa frm;
            // Each communication type opens its own form for the panel's expedient number and
            // year. Traslado variants pass esTraslado: true, and unknown types fall back to the
            // base form.
            switch (tipo)
            {
                case EnviarDatos.tipoComunicacionMN.NotificarNuevo:
                    frm = new frmZalvaZa(contexto, _inumexp, _iyear, fechaActuacion, lineaActuacion);
                    break;
                case EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosFicha:
                    frm = new frmComunicarAdjuntosFicha(contexto, _inumexp, _iyear, fechaActuacion, lineaActuacion, esTraslado: true);
                    break;
                case EnviarDatos.tipoComunicacionMN.NotificarAdjuntosFicha:
                    frm = new frmComunicarAdjuntosFicha(contexto, _inumexp, _iyear, fechaActuacion, lineaActuacion);
                    break;
                case EnviarDatos.tipoComunicacionMN.NotificarAdjuntosSeleccionados:
                    // The field is replaced on every call with one tuple per selected row holding
                    // its origin, its file name ("nombrecarta") or "mail:" plus id for mails, and
                    // its route type.
                    _listaAdjuntosSeleccionados = new List<Tuple<string, string, Modelo.Entidades.propiedadesAdjun.ETipoRuta>>();

                    foreach (DataRow row in filasSeleccionadas)
                    {
                        Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta = Modelo.Entidades.propiedadesAdjun.tipoRutaFromDataRow(row);
                        if (EsCorreo(row))
                            _listaAdjuntosSeleccionados.Add(new Tuple<string, string, Modelo.Entidades.propiedadesAdjun.ETipoRuta>(Convert.ToString(row[ORIGEN]), "mail:" + row[ID_ADJUNTO_ORIGEN].ToString(), tipoRuta));
                        else
                            _listaAdjuntosSeleccionados.Add(new Tuple<string, string, Modelo.Entidades.propiedadesAdjun.ETipoRuta>(Convert.ToString(row[ORIGEN]), Convert.ToString(row["nombrecarta"]), tipoRuta));
                    }
                    frm = new frmComunicarAdjuntosSeleccionados(contexto, _inumexp, _iyear, _listaAdjuntosSeleccionados);
                    break;
                case EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosActuacion:
                    frm = new frmComunicarAdjuntosActuacion(contexto, _inumexp, _iyear, fechaActuacion, lineaActuacion, esTraslado: true);
                    break;
                case EnviarDatos.tipoComunicacionMN.NotificarAdjuntosActuacion:
                    frm = new frmComunicarAdjuntosActuacion(contexto, _inumexp, _iyear, fechaActuacion, lineaActuacion);
                    break;              
                default:
                    frm = new frmZalvaZa(contexto, _inumexp, _iyear, fechaActuacion, lineaActuacion);
                    break;
            }
            frm.ShowDialog();
        }

        /// <summary>
        /// Collects only selected rows that are not mail paths and whose file exists. Other rows
        /// are skipped without notice, and the send is still called even if none qualify. The key
        /// is the expedient number or the client code, and _operador must be an OperadorLogin for
        /// the cast to succeed.
        /// </summary>
        public void EnviarLexnet(EnviarDatosLexnet.ETipo tipo)
        {
            if (!HayFilasSeleccionadas()) return;
            List<EnviarDatosLexnet.DocumentoEnviarLexnet> docEnviar = new List<EnviarDatosLexnet.DocumentoEnviarLexnet>();
            foreach (DataRow row in filasSeleccionadas)
            {
                string ficheroPath = ObtenerRuta(row);
                if (!ficheroPath.Contains(CABECERA_MAIL) && File.Exists(ficheroPath))
                {
                    EnviarDatosLexnet.DocumentoEnviarLexnet doc = new EnviarDatosLexnet.DocumentoEnviarLexnet();
                    doc.fechadcto = GetCampoTipoFecha(row, FECHAHORADOCMANAGER);
                    doc.titulo = GetPropiedad(row, TITULO);
                    doc.nombrecarta = GetPropiedad(row, COL_NOMBRE_DOCUMENTO);
                    doc.origen = GetPropiedad(row, ORIGEN);
                    string strTipoRuta = GetPropiedad(row, "tipoRuta");
                    // A blank route type becomes sinConfiguracion. A value Enum.TryParse rejects
                    // leaves tipoRuta at whatever default the document object has.
                    if (string.IsNullOrWhiteSpace(strTipoRuta))
                        doc.tipoRuta = Modelo.Entidades.propiedadesAdjun.ETipoRuta.sinConfiguracion;
                    else
                    {
                        Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRutaEncapsulado;
                        if (Enum.TryParse(strTipoRuta, out tipoRutaEncapsulado))
                            doc.tipoRuta = tipoRutaEncapsulado;
                    }
                    docEnviar.Add(doc);
                }
            }
            int id = esExpediente ? _inumexp : _icodcli;
            EnviarDatosLexnet.EnviarEscritoLexnet(((OperadorLogin)_operador).CodOpe, _numEmpresa, tipo, id, _iyear, docEnviar);
        }

        /// <summary>
        /// Mails are opened by their attachment id through AbrirCorreo. Other documents open from
        /// their path with the document manager, and an empty path is ignored.
        /// </summary>
        public void Modificar()
        {
            if (EsCorreo(filaSeleccionada))
            {
                int idLinea = GetIdAdjunDocSeleccionado();
                EnviarDatos.AbrirCorreo(_operador, _numEmpresa, idLinea);
            }
            else
            {
                string ruta = ObtenerRuta(filaSeleccionada);
                if (string.IsNullOrEmpty(ruta)) return;
                AppContext.AppContext.GestorDocumentacion.Abrir(ruta);
            }
        }

        /// <summary>
        /// Splits the selection into missing files and printable ones. Mail paths skip the
        /// existence check and always count as printable. If any file is missing, the user sees the
        /// list and can cancel the whole print.
        /// </summary>
        public void Imprimir(Dictionary<string, object> documentos)
        {
            if (filasSeleccionadas.Count == 0) return;

            List<string> paraImprimir = new List<string>();
            List<string> noImpresos = new List<string>();
            foreach (DataRow row in filasSeleccionadas)
            {
                var rutaCompletaDocumento = ObtenerRuta(row);
                if (!rutaCompletaDocumento.Contains(CABECERA_MAIL) && !File.Exists(rutaCompletaDocumento))
                    noImpresos.Add(rutaCompletaDocumento);
                else
                    paraImprimir.Add(rutaCompletaDocumento);
            }

            //Check si ocurrio algún error
            if (noImpresos.Count > 0)
            {
                string msg = "";
                foreach (string s in noImpresos)
                    msg += s + "\n";
                if (MessageBox.Show(
                    string.Format("Los siguientes documentos no se han encontrado y no se imprimirán:\n\n{0}\n¿Desea Continuar?", msg),
                    "Imformación",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Information) == DialogResult.Cancel)
                    return;
            }

            //Imprimir
            GestorImpresion.impresionRapida = paraImprimir.Count > 1;

            foreach (string doc in paraImprimir)
            {
                // A PDF with an open web viewer stored in documentos under its path plus "Web"
                // prints through that browser. All other documents go to GestorImpresion with the
                // control three parents up as owner.
                if (Path.GetExtension(doc).ToLower() == ".pdf" && (documentos.ContainsKey(doc + "Web") || documentos.ContainsKey(doc + "Web")) )
                {
                    pnlVisorPdfWeb browser = (pnlVisorPdfWeb) documentos[doc + "Web"];

                    if (GestorImpresion.impresionRapida)
                    {
                        browser.browser.Print();
                    }
                    else
                    {
                        browser.browser.ShowPrintDialog();
                    }
                }

                else GestorImpresion.Imprimir(doc, Parent.Parent.Parent);
            }
        }

        public void ExportarExcel()
        {
            // Exports whichever grid last had focus, not necessarily the visible one.
            Auxiliar.ExportarExcelRejilla(ultimoGridConFoco);
        }

        public void MarcarFavorito()
        {
            // Both markers toggle a property on the selected rows through
            // InvertirValorPropiedadAdjun.
            InvertirValorPropiedadAdjun(SELECCIONADO);
        }

        public void MarcarAccesoCliente()
        {
            InvertirValorPropiedadAdjun(pnlDocumentos.C_ACC_CLIENTES);
        }

        /// <summary>
        /// Copies the selected files into another record by changing the panel keys to that record
        /// and importing there. When CopiarADocMN is set, all rows must pass EsDoc. A destination
        /// dialog appears when forced, or when there is no window origin and the panel runs as a
        /// module. Because &amp;&amp; binds tighter than ||, forzarOtroDestino alone is enough to
        /// show it.
        /// </summary>
        public void CopiarAFicha(bool forzarOtroDestino = false, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente? tipoClienteDestino = null)
        {
            if (!HayFilasSeleccionadas()) return;

            if (CopiarADocMN && !ValidarFilasSeleccionadas(EsDoc))
            {
                MessageBoxHelper.ShowInfo("Los documentos seleccionados no se pueden copiar porque no son archivos de Microsoft Word.");
                return;
            }

            // The keys are saved because the selection handler calls SetClaves. The finally block
            // restores them whether the copy succeeds, is cancelled or throws.
            int icodcliBackup = _icodcli;
            int inumexpBackup = _inumexp;
            int iyearBackup = _iyear;
            bool backUpEsExpediente = esExpediente;

            try
            {
                //Pantalla de selecciona destino
                if (forzarOtroDestino || OrigenVentana == Comun.Auxiliar.AbrirFichasNet.OrigenBuscadorDocManager.Ninguno && esModulo)
                {
                    frmSeleccionarFicha frm;
                    if (forzarOtroDestino)
                    {
                        // A given client type opens a client picker of that type. Otherwise the
                        // picker is limited to expedients.
                        if (tipoClienteDestino.HasValue)
                            frm = new frmSeleccionarFicha(contexto, tipoClienteDestino.Value, false, false, false);
                        else
                            frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false, -1, false, false);
                    }
                    else
                        frm = new frmSeleccionarFicha(contexto);

                    using (frm)
                    {
                        frm.FichaSeleccionada += (object sen, SeleccionFichaEventArgs e) =>
                        {
                            if (e.SeleccionCliente)
                            {
                                // Only the first picked record is used. A client gets year -1, and
                                // an expedient takes its number and year from CodigosExp[0].
                                SetClaves(e.CodigosCli[0], -1, false);
                            }
                            else
                            {
                                SetClaves(e.CodigosExp[0][0], e.CodigosExp[0][1], true);
                            }
                        };
                        if (frm.ShowDialog() != DialogResult.OK)
                            return;
                    }
                }
                List<string> ficheros = new List<string>();
                string strFicheros = "";
                if (filasSeleccionadas.Count > 0)
                {
                    foreach (var fila in filasSeleccionadas)
                    {
                        string ruta = ObtenerRuta(fila);
                        ficheros.Add(ruta);
                        strFicheros += ruta + "\n";
                    }

                    // More than four files use generic wording. Up to four list each path, so with
                    // three files their paths appear under the question.
                    bool maximoNombre = ficheros.Count > 4;
                    string msg1 = (maximoNombre) ? "los documentos seleccionados" : "los siguientes documentos";
                    string msg2 = (maximoNombre) ? null : $"{Environment.NewLine}{strFicheros}";

                    string msg = $"Se copiarán {msg1} a la {NombreEntidadDestinoCopia} {((esModulo | forzarOtroDestino) ? "seleccionada" : "actual")}. ¿Deseas continuar?{msg2}";

                    using (frmMessageBoxAuxiliar opcion = new frmMessageBoxAuxiliar("Información", msg,
                        SystemIcons.Information, MessageBoxButtons.YesNo))
                    {
                        if (opcion.ShowDialog() != DialogResult.Yes) return;

                        // The import runs while the keys still point at the chosen destination,
                        // before finally restores them.
                        List<string> ficherosImportados = DragDropNuevoDocumento(ficheros.ToArray());
                        // The success message appears only when at least one file was imported.
                        if (ficherosImportados.Count > 0)
                            MessageBoxHelper.ShowInfo("Los documentos seleccionados se han copiado correctamente.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al copiar los ficheros.");
                LogManager.RecordError($"Error al copiar ficheros: {ex.ToString()}");
            }
            finally
            {
                _icodcli = icodcliBackup;
                _inumexp = inumexpBackup;
                _iyear = iyearBackup;
                esExpediente = backUpEsExpediente;
            }
        }

        public void CopiarFicheros()
        {
            // Puts the paths of the focused grid's selected rows on the clipboard as a file drop
            // list, so other programs that accept dropped files can paste them.
            if (ultimoGridConFoco.SelectedRows.Count == 0) return;
            var ficheros = new StringCollection();
            foreach (DataGridViewRow gridRow in ultimoGridConFoco.SelectedRows)
            {
                DataRow fila = ((DataRowView)gridRow.DataBoundItem).Row;
                ficheros.Add(ObtenerRuta(fila));
            }
            if (ficheros.Count > 0) Clipboard.SetFileDropList(ficheros);
        }

        public string[] ObtenerFicherosAPegar()
        {
            return Auxiliar.ObtenerFicherosDesdeElClipboard();
        }

        //Función pegar de la rejilla de documentos
        public void PegarFicheros()
        {
            // An empty clipboard result does nothing. Otherwise the paths go to
            // AceptarImportacion.
            string[] datosTransferencia = ObtenerFicherosAPegar();
            if (datosTransferencia.Length > 0)
                AceptarImportacion(datosTransferencia);
        }
    }
}
