/*
 * Handles the document grid of this control: per-cell display formatting, deleting a document row
 * and its file, reading and refreshing the extra properties of the selected row, loading a client
 * or case file, and electronic signing of one or several rows. The public Cargar overloads and the
 * private BajaDocumento write the shared fields _icodcli, _inumexp, _iyear and esExpediente, and
 * the other methods read them. Signing works in a batch mode when more than one row is selected.
 * In that mode, Firmar sets _MasDeUnDoc, numDocSelec and the failure list, FirmarDocumento and
 * ComprobarFirma update the counters for each row, and Firmar resets everything at the end so the
 * next run starts fresh.
 */
using Comun.Depuracion;
using Comun.DocManager.Forms;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.AppContext;
using System.Web;
using DevExpress.XtraPdfViewer;
using Comun.Firma_Electronica;
using static Comun.Firma_Electronica.FirmaElectronica;
using static Modelo.Servicios.ServicioDocumentos.ServicioDocumentos;
using Modelo.DocSign;

namespace Comun.DocManager.Controls
{
    using static Modelo.Factorias.Servicios;

    public partial class pnlDocumentos : UserControl
    {
        #region métodos
        /// <summary>
        /// acabamos de formatear los iconos para cada fila en la columna ImgFile
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        private void FormatearColumnas(Controles.IxraLix.GarraNix grid, DataGridViewCellFormattingEventArgs e)
        {
            // Rows that are not bound to a DataRowView, such as a new row with no data behind it,
            // are left with their default formatting.
            var row = grid.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (row == null)
                return;
            if (grid.Columns[e.ColumnIndex].Name == "ImgFile")
            {
                // When the grid has a tipoFirmaMN column, the sending channel takes priority over
                // the file-type icon. Text that does not parse falls back to FirmarHuella, which
                // has no case here, so control continues to the file or mail icon logic below.
                if (grid.Columns.Contains("tipoFirmaMN"))
                {
                    switch (Convert.ToString(row["tipoFirmaMN"]).EnumFromString(Modelo.DocSign.AuxDocSign.TipoFirmaMN.FirmarHuella))
                    {
                        case Modelo.DocSign.AuxDocSign.TipoFirmaMN.WhatsApp:
                        case Modelo.DocSign.AuxDocSign.TipoFirmaMN.WhatsAppYEmail:
                            e.Value = Comun.Properties.Resources.icono_whatsapp;
                            return;
                        case Modelo.DocSign.AuxDocSign.TipoFirmaMN.Email:
                            e.Value = Comun.Properties.Resources.correo;
                            return;
                    }
                }
                // The mail icon is chosen only when the row has no document name, the grid has a
                // title column and EsCorreo is true. Every other row gets the icon for its file
                // extension, and an empty name gives an empty extension.
                string nomDoc = row[COL_NOMBRE_DOCUMENTO].ToString();
                if (string.IsNullOrEmpty(nomDoc) && grid.Columns.Contains(this.TITULO) && this.EsCorreo(row.Row))
                {
                    bool esCorreoInterno = false;
                    // campo4 holds the sender type as the text form of the enum's integer. For
                    // example, if INTERNO is 1, a campo4 of "1" selects the internal mail icon,
                    // and any other value, including DBNull, selects the normal mail icon.
                    if (row.Row.Table.Columns.Contains("campo4"))
                        esCorreoInterno = Convert.ToString(row.Row["campo4"]) == Convert.ToString((int)Correo.CorreoAma.TipoCorreoRemitente.INTERNO);
                    e.Value = esCorreoInterno ? Comun.Properties.Resources.correo_interno_ama : Comun.Properties.Resources.correo;
                }
                else
                    e.Value = Comun.Auxiliar.IconHelper.ObtenerIconoPorExtension(Path.GetExtension(nomDoc));
            }
            else if (grid.Columns[e.ColumnIndex].Name == "tipofichero")
            {
                string tipoFichero = row["tipofichero"].ToString();
                int i;
                // Non-numeric values keep their raw text. Numeric values are cast to tipoCliente
                // and replaced by their configured label.
                if (int.TryParse(tipoFichero, out i))
                    e.Value = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente((Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)i, false);
            }
            else if (grid.Columns[e.ColumnIndex].Name == COL_TIPOADJUN)
            {
                var fila = ((DataRowView)grid.Rows[e.RowIndex].DataBoundItem).Row;
                if (fila.Table.Columns.Contains("tipoAdjun"))
                {
                    int tipoAdj = -1;
                    // string.Concat turns DBNull into an empty string, so TryParse fails and the
                    // cell keeps its raw value. Ids that are not in CacheTiposAdj also keep their
                    // raw value.
                    if (int.TryParse(string.Concat(fila["tipoAdjun"]), out tipoAdj) && CacheTiposAdj.ContainsKey(tipoAdj))
                        e.Value = CacheTiposAdj[tipoAdj];
                }
            }
            else if (grid.Columns[e.ColumnIndex].Name == "tipoFirmaMN")
            {
                // Shows the enum's description instead of its stored name, with the same
                // FirmarHuella fallback used for the icon column.
                Modelo.DocSign.AuxDocSign.TipoFirmaMN firma = Convert.ToString(row["tipoFirmaMN"]).EnumFromString(Modelo.DocSign.AuxDocSign.TipoFirmaMN.FirmarHuella);
                e.Value = firma.ToDescription();
            }
        }
        
        /// <summary>
        /// borrar un registro de adjunto con su correspondiente fichero fisico
        /// </summary>
        private void BajaDocumento(DataRow fila)
        {
            // Deletes the database record for the row, then its physical file, then reloads the
            // grid. Routing depends on the folder type derived from the row's origin.
            if (fila == null)
                return;
            var origen = GetPropiedad(fila, ORIGEN);
            int lineadcto = fila.Field<int?>("lineadcto") ?? 0;
            DateTime? fechadcto = fila.Field<DateTime?>("fechadcto");
            int idadjunto = fila.Field<int?>(ID_ADJUNTO_ORIGEN) ?? 0;
            // The shared key fields are overwritten with the row's values when those columns
            // exist. After this, the control's current client or case is the row's, and a later
            // Cargar() reloads that one.
            if (fila.Table.Columns.Contains("icodcli"))
                this._icodcli = fila.Field<int?>("icodcli") ?? 0;
            if (fila.Table.Columns.Contains("inumexp"))
                this._inumexp = fila.Field<int?>("inumexp") ?? 0;
            if (fila.Table.Columns.Contains("iyear"))
                this._iyear = fila.Field<int?>("iyear") ?? 0;
            // A positive client code means a client document. Zero, or a value left over from an
            // expediente load (-1), selects the case branch.
            if (this._icodcli > 0)
                esExpediente = false;
            else
                esExpediente = true;

            // fechadcto is part of the key passed to the delete services, so rows without it
            // cannot be deleted.
            if (!fechadcto.HasValue)
            {
                MessageBoxHelper.ShowError("No se puede borrar el documento seleccionado");
                return;
            }
            // Mail rows are checked before the folder type and are never deleted here.
            if (this.EsCorreo(fila))
            {
                MessageBoxHelper.ShowWarning("Para borrar correos electrónicos es necesario hacerlo desde Correo WelleTo");
                return;
            }

            ObtenerConfiguracion.tipoDirectorio tipoDir = ServicioAdjuntos.obtenerTipoCarpeta(origen);
            switch (tipoDir)
            {
                case ObtenerConfiguracion.tipoDirectorio.Adjuntos:
                    // Only plain "Adjunto" rows are deleted from this screen. Any other origin
                    // that maps to the Adjuntos folder only gets a message pointing to the screen
                    // that owns it, and the method returns without deleting anything.
                    if ("Adjunto" == origen)
                    {
                        // The stored properties of the attachment are removed before the
                        // attachment itself, using the row's table id as the second key.
                        if (PropiedadInicializada(fila, IDADJUN))
                        {
                            short idtabla = fila.Field<short>(IDTABLA);
                            ServicioPropiedadesAdjun.eliminarPropiedadesadjunPorOrigen(this._instancia, this._numEmpresa, idadjunto, idtabla);
                        }
                        if (esExpediente)
                            ServicioAdjuntos.borrarAdjuntoExpedientes(this._instancia, this._numEmpresa, this._inumexp, this._iyear, lineadcto, fechadcto.Value);
                        else
                            ServicioAdjuntos.borrarAdjuntoClientes(this._instancia, this._numEmpresa, this._icodcli, lineadcto, fechadcto.Value);
                    }
                    else
                    {
                        List<string> tiposAdjOportunidad = new List<string> {
                            "Adjunto Oportunidad",
                            "Documento Oportunidad",
                            "Adjunto Concepto Oportunidad",
                            "Documento Concepto Oportunidad" };
                        List<string> tiposAdjActuacion = new List<string> {
                            "Adjunto Pedidos",
                            "Adjunto Orden de Trabajo",
                            "Adjunto Proforma",
                            "Adjunto Factura",
                            "Adjunto Albaranes",
                            "Adjunto Presupuestos" };

                        // Each origin list maps to the module where it must be deleted. Any origin
                        // that is not listed falls to the history message.
                        if (tiposAdjOportunidad.Contains(origen))
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde oportunidades.");
                        else if (origen == "Adjunto Obligación")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde obligaciones.");
                        else if (origen == "Adjunto Vencimiento")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde vencimientos.");
                        else if (origen == "Adjunto Datos Sociales")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde datos sociales.");
                        else if (tiposAdjActuacion.Contains(origen))
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde la factura.");
                        else if (origen == "Poderes")
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde poderes.");
                        else
                            MessageBoxHelper.ShowWarning("Para poder borrar el adjunto es necesario hacerlo desde el historial.");
                        return;
                    }
                    // Only the Adjuntos branch reaches the file deletion and reload below.
                    break;
                case ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial:
                    if (esExpediente)
                        ServicioAdjuntos.borrarAdjuntoHistorialExpedientes(this._instancia, this._numEmpresa, idadjunto);
                    else
                        ServicioAdjuntos.borrarAdjuntoHistorialClientes(this._instancia, this._numEmpresa, idadjunto);
                    // History attachments are deleted by id alone, without the line and date key.
                    break;
                case ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial:
                    if (esExpediente)
                        ServicioAdjuntos.borrarDocumentoHistorialExpedientes(this._instancia, this._numEmpresa, idadjunto);
                    else
                        ServicioAdjuntos.borrarDocumentoHistorialClientes(this._instancia, this._numEmpresa, idadjunto);
                    // This branch returns before the file deletion and the grid reload below, so
                    // neither happens for history documents.
                    return;
                case ObtenerConfiguracion.tipoDirectorio.AdjuntosCorreo:
                    MessageBoxHelper.ShowWarning("No se pueden borrar adjuntos de correo");
                    return;
                case ObtenerConfiguracion.tipoDirectorio.AdjuntosLexnet:
                    MessageBoxHelper.ShowWarning("No se pueden borrar adjuntos de Lexnet");
                    return;
                default:
                    MessageBoxHelper.ShowInfo("Funcionalidad no implementada.");
                    return;
            }

            //borrar el documento manualmente, para cargar la tabla y que el archivo ya no aparezca
            string ruta = ObtenerRuta(fila);
            // Subscribers get the path before the file is removed, so they can still act on it.
            DocumentoEliminado?.Invoke(this, ruta);
            if (File.Exists(ruta))
            {
                // Without clearing the ReadOnly attribute, File.Delete throws
                // UnauthorizedAccessException on a read-only file.
                File.SetAttributes(ruta, ~FileAttributes.ReadOnly);
                File.Delete(ruta);
            }
            // The reload uses the key fields that were set from the row above.
            CargarTablaDocsFicha();
        }

        /// <summary>
        /// Obtener los dtos extra del documento
        /// </summary>
        /// <returns></returns>
        private propiedadesAdjun CargarPropiedadesAdjunSeleccionado()
        {

            // Reads the extra properties of filaSeleccionada. That row must be set and must have
            // the table-id and adjunto-id columns, or the conversions below throw.
            propiedadesAdjun prop = null;
            int idTabla = Convert.ToInt32(this.filaSeleccionada[IDTABLA]);
            int idadjun = filaSeleccionada.Field<int>(ID_ADJUNTO_ORIGEN);
            // The table id decides the source. 0 reads an attachment of a mail message, 15 reads
            // the properties stored for a mail, and any other value reads the properties table by
            // origin table and id.
            switch (idTabla)
            {
                case 0:
                    prop = ServicioCorreo.BuscarAdjuntoMensajePorIdAdjunto(this._instancia, idadjun);
                    break;
                case 15:
                    prop = ServicioPropiedadesAdjun.BuscarPropiedadesAdjunDeCorreo(this._instancia, idadjun);
                    break;
                default:
                    prop = ServicioPropiedadesAdjun.BuscarPropiedadesAdjunPorTablaOrigen(this._instancia, this._numEmpresa, (short)idTabla, idadjun);
                    break;
            }
            // When nothing is stored, the method returns a new object instead of null. An
            // idPropAdjun of -1 marks it as not saved yet, so callers can tell an insert from an
            // update.
            if (prop == null)
            {
                prop = new propiedadesAdjun();
                prop.idPropAdjun = -1;
                prop.idTablaOrigen = (short)idTabla;
                prop.idAdjun = idadjun;
            }
            // A missing timestamp is filled from the row's document date. For example, a fechadcto
            // of 10:00 becomes fechaHora 10:00 when no time was stored.
            if (!prop.fechaHora.HasValue)
                prop.fechaHora = new DateTime?(Convert.ToDateTime(filaSeleccionada["fechadcto"]));
            return prop;
        }

        /// <summary>
        /// Copies the edited attachment values back into the selected row so the grid shows them
        /// without a reload. adjunto must actually be a propiedadesAdjun, because the casts below
        /// throw InvalidCastException otherwise.
        /// </summary>
        private void RefrescarFilaSeleccionada(IAdjunto adjunto)
        {
            var datarow = filaSeleccionada;
            if (datarow == null)
                return;
            datarow[FECHAHORADOCMANAGER] = ((propiedadesAdjun)adjunto).fechaHora;
            datarow[FECHA] = adjunto.fecha;
            datarow[TITULO] = adjunto.titulo;
            datarow[SELECCIONADO] = ((propiedadesAdjun)adjunto).seleccionado;
            datarow[COL_NOMBRE_DOCUMENTO] = adjunto.ruta;
            datarow[COLOR] = ((propiedadesAdjun)adjunto).color;
            // The path is rebuilt from the updated row, so a renamed file shows its new name.
            string path = ObtenerRuta(datarow);
            if (!string.IsNullOrEmpty(path))
            {
                // The configuration decides whether the visible name keeps the extension. For
                // example, "a.pdf" is shown as "a.pdf" or as "a".
                if (_configuracion.bMostrarExtArchivos)
                    datarow["nombreReal"] = Path.GetFileName(path);
                else
                    datarow["nombreReal"] = Path.GetFileNameWithoutExtension(path);
            }
            // Only attachments that implement IAdjuntoActuacion have a location, so the other rows
            // keep their current ubicacion value.
            if (adjunto is IAdjuntoActuacion)
                datarow["ubicacion"] = (adjunto as IAdjuntoActuacion).ubicacion;
        }

        /// <summary>
        /// Lighter overload that only updates the timestamp and colour columns. It has no null
        /// guard, so filaSeleccionada must be set before calling it.
        /// </summary>
        private void RefrescarFilaSeleccionada(propiedadesAdjun propiedades)
        {

            filaSeleccionada[FECHAHORADOCMANAGER] = propiedades.fechaHora;
            filaSeleccionada[COLOR] = propiedades.color;
        }

        private void ModificarColorEnBloque()
        {

            // Only the checked rows of gridTodos are passed to the bulk-change dialog, as a
            // DataView.
            DataTable filasSel = Controles.AuxGrids.FiltrarDatosPorSeleccion(gridTodos, false);
            using (frmCambiarValorBloque formulario = new frmCambiarValorBloque(this._instancia, this._numEmpresa, Comun.Depuracion.FactoriaCambioBloque.TablaDepuracion.Documentacion, Comun.Depuracion.FactoriaCambioBloque.TipoCambio.Color, filasSel.DefaultView, ModulosControl.Documentacion))
            {
                formulario.ShowDialog();
            }
            // The grid is reloaded whatever the dialog returned, so the new colours show up.
            CargarTablaDocsFicha();
        }

        /// <summary>
        /// Prepares a row for signing and returns an id code. -1 means the user declined or the
        /// format is not supported, 0 means the file is already a PDF or the conversion gave no id,
        /// and a positive value is the id of the converted PDF attachment.
        /// </summary>
        private int ComprobarFicheroParaFirma(DataRow fila, bool masDeUnDoc = false, int? docSeleccionados = default)
        {
            int idAdjuntoPdfConvertido = 0;
            bool convertir = false;
            string nombreFicheroOriginal = fila["nombrecarta"].ToString();
            string tipofichero = fila["tipofichero"].ToString();
            string origen = fila[ORIGEN].ToString();
            int idTabla = Convert.ToInt32(fila[IDTABLA].ToString());
            propiedadesAdjun.ETipoRuta eTipoRuta = propiedadesAdjun.tipoRutaFromDataRow(fila);
            
            // The physical path is built from the storage folder for the row's table and route
            // type, plus the stored file name.
            string ruta = Path.Combine(GestorDocumentos.calcularDirectorioPrincipal(_instancia, _numEmpresa, idTabla, eTipoRuta), nombreFicheroOriginal);
            string ext = Path.GetExtension(nombreFicheroOriginal).ToLower();

            if (ext == ".doc" || ext == ".docx")
            {
                if (masDeUnDoc)
                {
                    // In a batch, the "convert all" question is asked only once, because
                    // _pregConverTodos is cleared right after. Yes sets convert-all, and No or
                    // Cancel leaves each document to be asked about separately.
                    if (_pregConverTodos)
                    {
                        DialogResult dialogResult0 = MessageBox.Show($"Ha seleccionado {docSeleccionados} documentos. ¿Quiere convertirlos todos y firmarlos?",
                            "Atención",
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question);
                        if (dialogResult0 == DialogResult.Yes) // Quiero convertir todos
                        {
                            _ConvertirTodos = true;
                        }
                        else // No quiero convertirlos todos
                        {
                            _ConvertirTodos = false;
                        }
                        _pregConverTodos = false;
                    }
                }
                // With convert-all set, the per-document question is skipped and Yes is assumed.
                var dialogResult = DialogResult.Cancel;
                if (_ConvertirTodos)
                    dialogResult = DialogResult.Yes;
                else
                    dialogResult = MessageBox.Show("El documento '" + Path.GetFileName(nombreFicheroOriginal) + "' no es un pdf. ¿Deseas convertirlo a pdf y firmarlo?",
                        "Atención",
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                    convertir = true;
                else
                    idAdjuntoPdfConvertido = -1;
            }
            else if (ext != ".pdf")
            {
                MessageBox.Show(
                    "No se puede enviar para firmar el documento '" + Path.GetFileName(nombreFicheroOriginal) +
                    "'.Para poder enviarlo debe ser un formato pdf, doc o docx", "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                idAdjuntoPdfConvertido = -1;
            }

            if (convertir)
            {
                //convertir el documento original a pdf

                int idAdjuntoOriginal = Convert.ToInt32(fila["idAdjunto"]);
                var fechaActuacion = DateTime.Now;
                int lineaActuacion = 0;
                if (fila["fechaactuacion"] != null && fila["fechaactuacion"] != DBNull.Value)
                {
                    fechaActuacion = Convert.ToDateTime(fila["fechaactuacion"]);
                    lineaActuacion = Convert.ToInt32(fila["linea"]);
                }

                FirmaElectronica firmaElectronica;
                // The row's tipofichero decides between the case constructor, which takes number,
                // year and the Adjunta origin, and the client constructor, which takes the client
                // code and the default origin.
                if (tipofichero == Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente.ToString())
                {
                    int inumexp = Convert.ToInt32(fila["inumexp"]);
                    int iyear = Convert.ToInt32(fila["iyear"]);

                    firmaElectronica = new FirmaElectronica(_instancia, _numEmpresa, _operador, ruta, origen,
                                                            fechaActuacion, lineaActuacion, inumexp, iyear,
                                                            idAdjuntoOriginal, TipoOrigen.Adjunta);
                }
                else
                {
                    int icodcli = Convert.ToInt32(fila["icodcli"]);

                    firmaElectronica = new FirmaElectronica(_instancia, _numEmpresa, _operador, ruta, origen,
                                                            fechaActuacion, lineaActuacion, icodcli,
                                                            idAdjuntoOriginal, default(TipoOrigen));
                }

                // When the conversion produces no id, the result stays at 0.
                firmaElectronica.ConversionPDF();

                if (firmaElectronica.IdAdjuntoPdfConvertido != null)
                    idAdjuntoPdfConvertido = firmaElectronica.IdAdjuntoPdfConvertido.Value;
            }
            return idAdjuntoPdfConvertido;
        }

        /// <summary>
        /// Returns the client code for a row. Client rows read icodcli directly, and case rows look
        /// up the case, with the company number adjusted by the row's origin, and return its client
        /// code.
        /// </summary>
        private int? ObtenerIcodcli(DataRow fila)
        {
            if (fila["inumexp"] == DBNull.Value || fila["inumexp"] == null)
                return new int?((int)fila["icodcli"]);
            else
            {
                int numEmpresa = ProcesarNumEmpresa(GetPropiedad(fila, ORIGEN), _numEmpresa);
                expedien expediente = ServicioExpedientes.buscarExpediente(_instancia, numEmpresa, (int)fila["inumexp"], (int)fila["iyear"]);
                return expediente.codcliente;
            }
        }

        #region Validaciones

        /// <summary>
        /// Every selected row must pass the check. All returns true when the selection is empty.
        /// </summary>
        private bool ValidarFilasSeleccionadas (ValidacionFila metodo) => this.filasSeleccionadas.All(r => metodo(r));

        /// <summary>
        /// The test is case-insensitive, so "X.DOCX" counts. A null nombrecarta throws
        /// NullReferenceException.
        /// </summary>
        private bool EsDoc(DataRow fila) => fila.Field<string>("nombrecarta").EndsWith(".docx", StringComparison.OrdinalIgnoreCase) || fila.Field<string>("nombrecarta").EndsWith(".doc", StringComparison.OrdinalIgnoreCase);

        #endregion
        #endregion
        #region interfaces
        /// <summary>
        /// Reloads the current client or case from the stored key fields, which are either those
        /// set by a Cargar overload or those from the last deleted row.
        /// </summary>
        private void Cargar()
        {
            if (esExpediente)
                Cargar(this._inumexp, this._iyear);
            else
                Cargar(this._icodcli);
        }
        public void Cargar(int inumexp, int iyear)
        {
            // The client code is set to -1 so that client-based logic, such as the positive-code
            // test in BajaDocumento, does not pick this case up as a client.
            this._inumexp = inumexp;
            this._iyear = iyear;
            this._icodcli = -1;
            esExpediente = true;
            CargarTablaDocsFicha();
        }
        public void Cargar(int icodcli)
        {
            // Case number and year are set to -1, which the key tests elsewhere read as "not a
            // case".
            this._icodcli = icodcli;
            this._iyear = -1;
            this._inumexp = -1;
            esExpediente = false;
            CargarTablaDocsFicha();
        }
        public void Cargar(int icodcli, bool cargarColumnasCorreo)
        {
            this._icodcli = icodcli;
            this._iyear = -1;
            this._inumexp = -1;
            esExpediente = false;
            // The flag is stored before the reload, so the reload sees whether to load the mail
            // columns.
            _cargarColumnasCorreo = cargarColumnasCorreo;
            CargarTablaDocsFicha();
        }
        public void Cargar(int inumexp, int iyear, bool cargarColumnasCorreo)
        {
            this._inumexp = inumexp;
            this._iyear = iyear;
            this._icodcli = -1;
            esExpediente = true;
            _cargarColumnasCorreo = cargarColumnasCorreo;
            CargarTablaDocsFicha();
        }
        public void IrAFicha(bool abrirHistorial, bool abrirEconomico = false)
        {
            if (!ValidarClick()) return;
            // A positive iyear in the clicked row marks a case row. Otherwise the number opened is
            // the client code, and the year passed along is not positive.
            int num = -1;
            var iyear = this.ObtenerValor<int>("iyear");
            var exp = iyear > 0;
            if (exp)
                num = this.ObtenerValor<int>("inumexp");
            else
                num = this.ObtenerValor<int>("icodcli");
            if (abrirEconomico)
                IrAEconomico(num, iyear, exp);
            else
                IrAFichaHistorial(num, iyear, exp, abrirHistorial);
        }
        public void IrAEconomico()
        {
            IrAFicha(false, true);
        }
        public void IrADocManager()
        {
            // Returns only when the click check fails and the control is not in DocManager mode,
            // so DocManager mode continues even without a valid click.
            if (!ValidarClick() && !_esDocManager)
                return;
            Comun.Auxiliar.EnviarDatos.ParametrosDocManager param = new Comun.Auxiliar.EnviarDatos.ParametrosDocManager();
            param.NumEmpresa = this._numEmpresa;
            param.Iyear = this.ObtenerValor<int>("iyear");
            // For client rows, Inumexp carries the client code. The receiver tells the two apart
            // by Iyear not being positive.
            var exp = param.Iyear > 0;
            if (exp)
                param.Inumexp = this.ObtenerValor<int>("inumexp");
            else
                param.Inumexp = this.ObtenerValor<int>("icodcli");
            Comun.Auxiliar.EnviarDatos.AbrirDocManager(this._operador, param);
        }

        public bool FirmarDocumento(DataRow fila, out string nombreFichero, out string error)
        {
            // Mail rows are refused, and their title stands in as the file name in the error
            // report.
            if (EsCorreo(fila))
            {
                nombreFichero = GetPropiedad(fila, TITULO);
                error = "No se puede firmar un correo";
                return false;
            }
            string ruta = ObtenerRuta(fila);
            string ext = Path.GetExtension(ruta).ToLower();
            nombreFichero = Path.GetFileName(ruta);

            ConvertirPDFA conversionDialog;
            ConvertirPDFA conversionDialogTodos;

            switch (ext)
            {
                case ".pdf":
                    // In a batch, the outcome goes into the counters and the failure list, and
                    // ComprobarFirma reports it. The method returns false with a null error so
                    // that Firmar does not list it a second time.
                    if (_MasDeUnDoc)
                    {
                        bool fichadoPDF = firmar(ruta, out error);
                        if (fichadoPDF)
                        {
                            numDocFirmados++;
                        }
                        else
                        {
                            numDocFirmadosError++;
                            docsFirmadosConFallos.Add(nombreFichero);
                        }
                        ComprobarFirma(fichadoPDF, nombreFichero);
                        error = null;
                        return false;
                    }
                    return firmar(ruta, out error);
                case ".doc":
                case ".docx":
                case ".rtf":
                case ".txt":
                    conversionDialog = new ConvertirPDFA("El documento " + nombreFichero + " no es un pdf. ¿Deseas convertirlo a pdf y firmarlo?");
                    // Both dialogs are created up front, because the PDF/A choice is read from
                    // whichever one the user accepted.
                    conversionDialogTodos = new ConvertirPDFA($"Ha seleccionado {numDocSelec} documentos. ¿Quiere convertirlos todos y firmarlos?");

                    if (_MasDeUnDoc)
                    {
                        // The "convert all" dialog is shown only on the first convertible document
                        // of a batch. OK sets convert-all, and any other result makes each later
                        // document ask for itself.
                        bool pregConverTodos = _pregConverTodos;
                        if (pregConverTodos)
                        {
                            DialogResult PregConverTodos = conversionDialogTodos.ShowDialog();
                            if (PregConverTodos == DialogResult.OK) // Quiero convertir todos
                            {
                                _ConvertirTodos = true;
                            }
                            else // No quiero convertirlos todos
                            {
                                _ConvertirTodos = false;
                            }
                            _pregConverTodos = false;
                        }
                    }
                    DialogResult dialogResult = DialogResult.Cancel;
                    if (_ConvertirTodos)
                        dialogResult = DialogResult.OK;
                    else
                        dialogResult = conversionDialog.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        // With convert-all set, the per-document dialog was never shown, so its
                        // PDF/A choice would be the default. That is why the batch dialog's value
                        // is used.
                        bool pdfa = _ConvertirTodos ? conversionDialogTodos.devolverpdfa : conversionDialog.devolverpdfa;
                        ConversionPDFArgs args = new ConversionPDFArgs(ruta, fila, true, pdfa);
                        // The conversion and signing run through ConversionProgreso under a
                        // progress window, and args carries back the error and whether it
                        // succeeded.
                        ProgressForm.EjecutarConProgreso(ConversionProgreso, args, "Convirtiendo");
                        error = args.error;
                        ComprobarFirma(args.realizada, nombreFichero);

                    }
                    // The result was already reported by ComprobarFirma, so the error is cleared
                    // to keep Firmar from adding it to the failed list.
                    error = null;
                    return false;
                default:
                    // Any other extension fails with a message. Because it returns false with a
                    // non-null error, Firmar lists it as failed.
                    error = "No se puede firmar el documento. Para poder firmarlo debe ser un formato pdf, doc, docx, txt o rtf";
                    return false;
            }
        }

        public void ComprobarFirma(bool realizado, string nombreFichero)
        {

            // In batch mode, messages appear only once the signed and failed counts add up to
            // numDocSelec, so calls for earlier documents show nothing. For example, with 3
            // selected, 2 signed and 1 failed, only the third call shows the summary, and that
            // summary names the failed file.
            if (realizado && _MasDeUnDoc) // Firma correcta y más de un documento
            {
                // When every document was signed, the short success message replaces the detailed
                // summary.
                if (numDocFirmados == numDocSelec && numDocSelec != null) // Se han firmado todos los correctamente
                {
                    MessageBoxHelper.ShowInfo("  Se han firmado correctamente " + numDocFirmados + " documentos.");
                }
                else if (numDocFirmadosError + numDocFirmados == numDocSelec && numDocSelec != null)
                {
                    int index = 0;
                    string test = "Resultado:" + Environment.NewLine + Environment.NewLine;
                    test += string.Format("  Se han firmado {0} documentos.", numDocFirmados);
                    foreach (var doc in docsFirmadosConFallos)
                    {
                        // The failure heading is added only before the first failed file. Each
                        // failed file follows on its own line.
                        test += index == 0 ? Environment.NewLine + Environment.NewLine + "Hubo un Error al firmar los siguientes documentos:" + Environment.NewLine : string.Empty;
                        test += Environment.NewLine + string.Format("- {0}", doc);
                        index++;
                    }
                    MessageBoxHelper.ShowInfo(test);
                }
            }
            else if (realizado && !_MasDeUnDoc) // Firma correcta y 1 documento
            {
                // Outside batch mode, every call reports its single document at once.
                MessageBoxHelper.ShowInfo(string.Format("  Se ha firmado correctamente el documento con nombre: {0}.", nombreFichero));
            }
            else if (!realizado && !_MasDeUnDoc)
            {
                MessageBoxHelper.ShowInfo(string.Format("  Ha ocurrido un error al firmar el documento con nombre: {0}.", nombreFichero));
            }
            else if (!realizado && _MasDeUnDoc)
            {
                // A failure on the last document of a batch gives the same summary as the success
                // branch, so the final report does not depend on whether the last document
                // succeeded.
                if (numDocFirmadosError + numDocFirmados == numDocSelec && numDocSelec != null)
                {
                    int index = 0;
                    string test = "Resultado:" + Environment.NewLine + Environment.NewLine;
                    test += string.Format("  Se han firmado {0} documentos.", numDocFirmados);
                    foreach (var doc in docsFirmadosConFallos)
                    {
                        test += index == 0 ? Environment.NewLine + Environment.NewLine + "Hubo un Error al firmar los siguientes documentos:" + Environment.NewLine : string.Empty;
                        test += Environment.NewLine + string.Format("- {0}", doc);
                        index++;
                    }
                    MessageBoxHelper.ShowInfo(test);
                }
            }
        }

        public void Firmar(TipoVisor? visor)
        {
            // Signing is refused when the web viewer is the selected viewer. A null viewer is
            // allowed to continue.
            if (visor != null && visor == TipoVisor.Web)
            {
                MessageBoxHelper.ShowInfo("Para firmar documentos es necesario seleccionar Adobe como visor predeterminado en el menú de configuración");
            }
            else
            {
                var filasSel = this.filasSeleccionadas;
                string enviados = "";
                string enviadosKO = "";


                // Batch mode and its failure list are set up only for more than one row. A single
                // row keeps the immediate per-document messages.
                if (this.filasSeleccionadas.Count > 1)
                {
                    _MasDeUnDoc = true;
                    numDocSelec = filasSel.Count;
                    docsFirmadosConFallos = new List<string>();
                }
                foreach (var fila in filasSel)
                {
                    string error;
                    bool enviado = FirmarDocumento(fila, out string nombreFichero, out error);
                    // Rows that return false with a null error are the ones whose result was
                    // already shown through ComprobarFirma, so they are left out of both lists
                    // here.
                    if (enviado)
                        enviados += Environment.NewLine + "\"" + nombreFichero + "\"";
                    else if (error != null)
                        enviadosKO += Environment.NewLine + "\"" + nombreFichero + "\": " + error;
                }
                MostrarMensajeResultado(enviados, enviadosKO, true);
                // The batch state is reset after every run, so the next signing starts with a
                // fresh "convert all" question and zero counters. The failure list is replaced
                // when the next batch starts.
                _MasDeUnDoc = false;
                _ConvertirTodos = false;
            _pregConverTodos = true;
                numDocFirmadosError = 0;
                numDocFirmados = 0;
            }
        }
        #endregion
    }
}
