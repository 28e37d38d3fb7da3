/*
 * Part of a WinForms panel that lists documents in two grids, one for all documents and one for
 * favourites, and lets the user edit, convert and sign them. CrearRejilla builds the grid columns
 * from the panel's mode flags, and FiltrarDatosPorOrigen trims the loaded table by row origin into
 * the datos field. Display properties edited for filaSeleccionada (date, colour, title, favourite)
 * are written back to the row and then inserted or updated through ServicioPropiedadesAdjun. PDF
 * conversion runs as ConversionProgreso on a ProgressForm worker and reports through its
 * ConversionPDFArgs. It picks a storage table and key set from the row, writes the PDF, can sign
 * it through firmar and AsyncFirmar, and then registers it as a new attachment. The cached
 * certificado and the signing counters persist across calls, so a batch asks for a certificate at
 * most once.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.PDF;
using System;
using System.Collections.Generic;
using System.Data;
using Comun.Properties;
using Modelo.Configuracion;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.CAdES;
using Comun.Certificados;
using Comun.DocManager.Forms;
using Modelo.CAdES;
using Modelo.Gestor;
using DevExpress.XtraEditors;
using Application = System.Windows.Forms.Application;
using Modelo.Servicios;
using System.Net.Mail;
using static Comun.Auxiliar.AbrirFichasNet;
using DevExpress.XtraSpellChecker;
using static Modelo.DocSign.Servicios.Servicios;

namespace Comun.DocManager.Controls
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDocumentos : UserControl
    {
        /// <summary>
        /// Replaces the Columnas field with a new list and fills it with one of two layouts: the
        /// DocSign layout, or the general layout extended by the search, mail, publishing and
        /// folder-import options.
        /// </summary>
        private void CrearRejilla(GarraNix gridDocumentos, string claveRegistro)
        {
            // Each grid receives its own key (CLAVE_REGISTRO_TODOS or CLAVE_REGISTRO_FAV) before
            // its columns are added.
            gridDocumentos.ClaveRegistro = claveRegistro;

            Columnas = new List<IColumnaGrid>();

            // The DocSign branch takes precedence, so in that mode none of the search, mail,
            // publishing or folder columns are added, whatever their flags say.
            if (esDocSign)
            {
                Columnas.Add(new ColumnaGridFecha("Fecha Adjunto", "fechahora"));
                Columnas.Add(new ColumnaGridTexto("Nombre", "nombreReal", 100));
                Columnas.Add(new ColumnaGridTexto("Estado Firma", "ESTADO_FIRMA", 100));
                Columnas.Add(new ColumnaGridTexto("Tipo Firma", "tipoFirmaMN", 175));
                Columnas.Add(new ColumnaGridFechaHora("Fecha Firma", "fechaFirma"));
                CrearColumnasInfoFichero(Columnas);
                Columnas.Add(new ColumnaGridTexto("Ubicación física", "ubicacion", 150, false));
                Columnas.Add(new ColumnaGridTexto("Origen", ORIGEN, 150, false));
                Columnas.Add(new ColumnaGridTexto("CC", "cc", 100, false));
                Columnas.Add(new ColumnaGridTexto("Para", "destinatario", 100, false));
                Columnas.Add(new ColumnaGridTexto("Asunto", "asunto", 100, false));
                Columnas.Add(new ColumnaGridTexto("Tipo Adjunto", "TIPO_ADJUNTO", 100, false));
                Columnas.Add(new ColumnaGridTexto("Nombre Ficha", "NOMBRE_FICHA", 150, false));
                // Columns with an empty header still bind these row fields (usuario,
                // origenAsociacion, dcto, ano) to the grid.
                Columnas.Add(new ColumnaGridTexto("", "usuario", 150, false));
                Columnas.Add(new ColumnaGridTexto("", "origenAsociacion", 150, false));
                Columnas.Add(new ColumnaGridTexto("", "dcto", 150, false));
                Columnas.Add(new ColumnaGridTexto("", "ano", 150, false));
            }
            else
            {
                // Search mode places the case and client identification columns before everything
                // else.
                if (esBuscadorDocumentacion)
                {
                    Columnas.Add(new ColumnaGridTexto("Nº Expediente", "codigoexp", 50));
                    Columnas.Add(new ColumnaGridTexto("Año Expediente", "iyear", 100));
                    Columnas.Add(new ColumnaGridTexto("Descripción Expediente", "descripcionExp", 35));
                    Columnas.Add(new ColumnaGridTexto("Nombre", "snombrecli", 35));
                    Columnas.Add(new ColumnaGridTexto("Base de Datos", "tipofichero", 35));
                }

                if (_cargarColumnasCorreo)
                {
                    Columnas.Add(new ColumnaGridTexto("De", "mailde", 150, false));
                    Columnas.Add(new ColumnaGridTexto("Para", "mailpara", 150, false));
                    Columnas.Add(new ColumnaGridTexto("Asunto", "mailasunto", 150, false));
                    Columnas.Add(new ColumnaGridTexto("Respuesta", "mailrespondido", 70, false));
                }

                Columnas.Add(new ColumnaGridTexto("Actuación", "sactuacion", 35));
                Columnas.Add(new ColumnaGridFecha("Fecha Actuación", "fechaactuacion", 40));
                Columnas.Add(new ColumnaGridFecha("Fecha Gestión", "fechahora", 40));
                Columnas.Add(new ColumnaGridTexto("Nombre Adjunto", "nombreReal", 100));
                
                CrearColumnasInfoFichero(Columnas);
                Columnas.Add(new ColumnaGridTexto("Título Adjunto", "titulo", 125, false));
                Columnas.Add(new ColumnaGridTexto("Ubicación física", "ubicacion", 75, false));
                Columnas.Add(new ColumnaGridTexto("Ruta", COL_NOMBRE_DOCUMENTO, 275, false));
                Columnas.Add(new ColumnaGridTexto("Origen", ORIGEN, 150, false));
                Columnas.Add(new ColumnaGridFecha("Fecha Adjunto", FECHA, false));
                Columnas.Add(new ColumnaGridFecha("Fecha Correo", FECHA_CORREO, false));
                Columnas.Add(new ColumnaGridTexto("Tipo de Adjunto", COL_TIPOADJUN, 75, false));

                // The publishing image column exists only when the operator may publish for this
                // instance; its image map has an icon for the value true only.
                if (_operador.OperadorPuedePublicar(_instancia))
                    Columnas.Add(new ColumnaGridImagen("Acc.Cli", C_ACC_CLIENTES, 50,
                        new Dictionary<dynamic, System.Drawing.Image>() {
                        { true, Resources.acceeso_clientes_negro}}));
                
                // As in the DocSign branch, unlabelled columns bind icodcli, linea, fechaactuacion
                // and idAdjunto to the grid.
                Columnas.Add(new ColumnaGridTexto("", "icodcli", 50, false));
                Columnas.Add(new ColumnaGridTexto("", "linea", 50, false));
                Columnas.Add(new ColumnaGridTexto("", "fechaactuacion", 50, false));
                Columnas.Add(new ColumnaGridTexto("", "idAdjunto", 50, false));

                // The folder column depends on the bimportarcarpetas configuration flag and, when
                // present, is the last column.
                if(_configuracion.bimportarcarpetas)
                    Columnas.Add(new ColumnaGridTexto("Carpeta", "nombreCarpeta", 40));
            }

            gridDocumentos.añadirColumnas(Columnas);
            // Both layouts contain a fechahora column ("Fecha Adjunto" in DocSign, "Fecha Gestión"
            // otherwise), so this principal column exists whichever branch ran.
            gridDocumentos.NombreColumnaPrincipal = "fechahora";
            gridDocumentos.AutoAdjustColumnsWidthToGridWidth = true;

            // Row colouring reads the COLOR column, which is the same column that
            // modificarPropiedades writes when the user picks a colour.
            gridDocumentos.ActivarColoreadoFilas(COLOR, true);
            gridDocumentos.SetMNStyle(GarraNix.ETipoGrid.grande);
        }

        /// <summary>
        /// Both layouts call this at the same relative point, so the format, favourite, size,
        /// modification date and existence columns keep the same order in each. The "Existe" column
        /// maps true and false to separate images, while the favourite column has an icon for true
        /// only.
        /// </summary>
        private void CrearColumnasInfoFichero(List<IColumnaGrid> Columnas)
        {
            Columnas.Add(new ColumnaGridImagen("Formato de Archivo", "ImgFile", 40, true));
            Columnas.Add(new ColumnaGridImagen("Fav.", SELECCIONADO, 40,
                new Dictionary<dynamic, System.Drawing.Image>()
                {
                    {true,Resources.estrella_rejilla}
                }));
            Columnas.Add(new ColumnaGridTexto("Tamaño Archivo", COLUMNA_TAMANIO, 100));
            Columnas.Add(new ColumnaGridTexto("Fecha Modificación", COLUMNA_FECHA_MODIFICACION, 100, false));

            Columnas.Add(new ColumnaGridImagen("Existe", "Existe", 50, new Dictionary<dynamic, System.Drawing.Image>()
                        {
                            { true, Resources.Realizada },
                            { false, Resources.NoRealizada }
                        }, null, false));
        }

        /// <summary>
        /// Both grids go through the same CrearRejilla logic with the same flags, so they get
        /// identical column sets. Afterwards the Columnas field holds the list built for
        /// gridFavoritos, because it was the second call.
        /// </summary>
        private void InicializarGrids()
        {
            // The flag makes repeated calls harmless; without it, columns would be appended to the
            // grids a second time.
            if (gridsInicializados)
                return;

            CrearRejilla(gridTodos, CLAVE_REGISTRO_TODOS);
            CrearRejilla(gridFavoritos, CLAVE_REGISTRO_FAV);

            // The chained assignment gives both grids the application's selection colour.
            gridTodos.DefaultCellStyle.SelectionBackColor =
            gridFavoritos.DefaultCellStyle.SelectionBackColor = AppContext.AppContext.colorSeleccionado;

            gridsInicializados = true;
        }

        /// <summary>
        /// When mostrarTodo is set, datos becomes the same table instance that was passed in.
        /// Otherwise Clone copies only the schema and rows are imported one by one, each only if
        /// its origin's flag allows it. Example: with mostrarMensajeCorreo false and mostrarCorreo
        /// true, a "Correo" row is dropped and an "Adjunto de Correo" row is kept.
        /// </summary>
        private void FiltrarDatosPorOrigen(DataTable nuevosDatos)
        {
            if (mostrarTodo == false)
            {
                DataTable datosFiltrados = nuevosDatos.Clone();

                foreach (DataRow row in nuevosDatos.Rows)
                {
                    switch (GetPropiedad(row, ORIGEN))
                    {
                        // Inside this switch, continue skips to the next row and so bypasses
                        // ImportRow, while break lets the row fall through to be imported.
                        case "Adjunto": if (mostrarDocumentacion == false) { continue; } break;
                        case "Adjunto del Historial":
                        case "Documento del Historial": if (mostrarHistorial == false) { continue; } break;
                        case "Adjunto Factura": if (mostrarFacturas == false) { continue; } break;
                        case "Adjunto Proforma": if (mostrarProforma == false) { continue; } break;
                        case "Adjunto Presupuestos": if (mostrarPresupuesto == false) { continue; } break;
                        case "Adjunto de Correo": if (mostrarCorreo == false) { continue; } break;
                        case "Correo": if (mostrarMensajeCorreo == false) { continue; } break;
                        case "Adjunto de Lexnet": if (mostrarLexnet == false) { continue; } break;
                        // Temporary text documents are always kept when filtering, since no flag
                        // controls them.
                        case "Documento de Texto Temporal": break;
                        case "Link":
                        case "Link del Historial": if (mostrarLinks == false) { continue; } break;
                        // Any origin not listed here is dropped whenever filtering is active.
                        default: continue;
                    }

                    datosFiltrados.ImportRow(row);
                }
                datos = datosFiltrados;
            }
            else { datos = nuevosDatos; }
        }

        #region pnlPropiedades sobre ventana
        [Obsolete("Utilizar CargarPropiedades()")]
        private void CargarVentanaPropiedadesAntigua(string ruta, ObtenerConfiguracion.tipoDirectorio tipo)
        {
            // A null path is replaced by CABECERA_MAIL plus the selected attachment id, which
            // gives mail rows a key in the propiedades cache.
            if (ruta == null) ruta = CABECERA_MAIL + this.GetIdAdjunDocSeleccionado().ToString();
            frmPropiedadesDocumento frmProp = new frmPropiedadesDocumento();
            // The propiedades dictionary caches one panel per path and reuses it in each new
            // dialog. The PropiedadesModificadas handler is attached only when a panel is first
            // created, so reuse does not stack handlers.
            if (propiedades.ContainsKey(ruta))
            {
                frmProp.Controls.Add(propiedades[ruta]);
            }
            else
            {
                pnlPropiedades pnl = crearPnlPropiedades(ruta, tipo);
                if (null == pnl)
                    return;

                pnl.PropiedadesModificadas += new pnlPropiedades.PropiedadesModificadasHandler(pnlPropiedades_PropiedadesModificadas);
                propiedades.Add(ruta, pnl);
                frmProp.Controls.Add(pnl);
            }

            frmProp.Controls[0].Dock = DockStyle.Fill;

            if (frmProp.ShowDialog() == DialogResult.OK)
            {
                return;
            }
        }
        #endregion

        #region Acciones sobre datatable
        /// <summary>
        /// The colour defaults to -1 when the row's COLOR is not initialised; int.Parse throws if
        /// the stored value is not numeric. Mail rows also pass the attachment id to the panel.
        /// </summary>
        private pnlPropiedades crearPnlPropiedades(string ruta, ObtenerConfiguracion.tipoDirectorio tipo)
        {
            DateTime? fechaHora = GetCampoTipoFechaDocSeleccionado(FECHAHORADOCMANAGER);
            string titulo = GetPropiedad(filaSeleccionada, TITULO);
            int color = -1;
            if (PropiedadInicializada(filaSeleccionada, COLOR)) color = int.Parse(GetPropiedad(filaSeleccionada, COLOR));
            if (EsCorreo(filaSeleccionada)) return new pnlPropiedades(_instancia, _numEmpresa, ruta, titulo, fechaHora, color, GetIdAdjunDocSeleccionado());
            else return new pnlPropiedades(_instancia, _numEmpresa, ruta, titulo, fechaHora, color);
        }

        /// <summary>
        /// Does nothing without a selection. The values are written into filaSeleccionada first,
        /// because the persistence helpers read them back from the row. A colour of -1 leaves the
        /// stored colour untouched, matching the default used in crearPnlPropiedades.
        /// </summary>
        private void modificarPropiedades(DateTime fechaHora, int color, string titulo)
        {
            if (!HayFilasSeleccionadas()) return;

            filaSeleccionada[FECHAHORADOCMANAGER] = fechaHora;
            if (color != -1) filaSeleccionada[COLOR] = color;
            filaSeleccionada[TITULO] = titulo;

            // A new row is inserted and an existing one updated. The title is not part of the
            // propiedadesAdjun record, so it is saved separately by actualizarTituloDocumento.
            if (EsNuevo(filaSeleccionada)) altaPropiedadesAdjun(filaSeleccionada, _instancia, _numEmpresa);
            else actualizarPropiedadesAdjun(filaSeleccionada, _instancia, _numEmpresa);

            actualizarTituloDocumento(titulo);
        }

        /// <summary>
        /// Loads the existing record by the row's IDADJUN and by the company number that
        /// ProcesarNumEmpresa derives from the row origin. Only the fields that are initialised in
        /// the row (seleccionado, fechaHora, color) overwrite the loaded values before saving. The
        /// casts throw if the stored values are not boxed as bool, DateTime and int.
        /// </summary>
        private static void actualizarPropiedadesAdjun(DataRow row, string instancia, int numEmpresa)
        {
            int numEmp = ProcesarNumEmpresa(pnlDocumentos.GetPropiedad(row, pnlDocumentos.ORIGEN), numEmpresa);
            int idadjun = (int)(row[pnlDocumentos.IDADJUN]);
            propiedadesAdjun propiedades = ServicioPropiedadesAdjun.buscarPropiedadesadjun(instancia, numEmp, idadjun);

            if (PropiedadInicializada(row, pnlDocumentos.SELECCIONADO)) propiedades.seleccionado = (bool)row[pnlDocumentos.SELECCIONADO];
            if (PropiedadInicializada(row, pnlDocumentos.FECHAHORADOCMANAGER)) propiedades.fechaHora = (DateTime)row[pnlDocumentos.FECHAHORADOCMANAGER];
            if (PropiedadInicializada(row, pnlDocumentos.COLOR)) propiedades.color = (int)row[pnlDocumentos.COLOR];

            ServicioPropiedadesAdjun.actualizarPropiedadesadjun(instancia, numEmp, propiedades);
        }

        /// <summary>
        /// An empty ID_ADJUNTO_ORIGEN, including DBNull, whose ToString gives an empty string,
        /// makes the record point to id -1. IDTABLA must hold a boxed short for the cast to
        /// succeed.
        /// </summary>
        private static void altaPropiedadesAdjun(DataRow row, string instancia, int numEmpresa)
        {
            propiedadesAdjun propiedades = new propiedadesAdjun();

            string apuntaAIdAdjunto = row[ID_ADJUNTO_ORIGEN].ToString();
            if(!string.IsNullOrEmpty(apuntaAIdAdjunto))
                propiedades.idAdjun = int.Parse(apuntaAIdAdjunto);
            else
                propiedades.idAdjun = -1;

            propiedades.idTablaOrigen = (short)row[IDTABLA];

            if (PropiedadInicializada(row, pnlDocumentos.SELECCIONADO)) propiedades.seleccionado = (bool)row[pnlDocumentos.SELECCIONADO];
            if (PropiedadInicializada(row, pnlDocumentos.FECHAHORADOCMANAGER)) propiedades.fechaHora = (DateTime)row[pnlDocumentos.FECHAHORADOCMANAGER];
            if (PropiedadInicializada(row, pnlDocumentos.COLOR)) propiedades.color = (int)row[pnlDocumentos.COLOR];
            int idpropadjun = ServicioPropiedadesAdjun.crearPropiedadesadjun(instancia,
                ProcesarNumEmpresa(pnlDocumentos.GetPropiedad(row, pnlDocumentos.ORIGEN), numEmpresa), propiedades);

            // The id of the newly created properties record is written into IDADJUN, which is the
            // value actualizarPropiedadesAdjun later uses for its lookup.
            row[IDADJUN] = idpropadjun;
        }
        #endregion

        #region firma

        /// <summary>
        /// Runs on the ProgressForm worker and receives the [path, SignaturePage] list built by
        /// firmar. The signed content is produced from the file before File.Open with
        /// FileMode.Create truncates it; reversing these two steps would sign an empty file.
        /// </summary>
        private void AsyncFirmar(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            List<object> lista = (List<object>)e.Argument;
            string path = (string)lista[0];
            PAdESSigner.SignaturePage paginas = (PAdESSigner.SignaturePage)lista[1];

            CAdESFichero fichero = new CAdESFichero(path, (short)0, CAdESFichero.TipoFichero.automatico,
                certificado, posicionFirma, paginas, true);

            using (System.IO.Stream output = System.IO.File.Open(path, System.IO.FileMode.Create))
            {
                output.Write(fichero.Bytes, 0, fichero.Bytes.Length);
            }
        }

        /// <summary>
        /// The chosen certificado is kept in the field, so later calls, such as in a batch
        /// conversion, reuse it without asking again. Cancelling the certificate dialog returns
        /// false with a null error, which marks a silent cancel.
        /// </summary>
        private bool firmar(string path, out string error)
        {
            try
            {
                if (certificado == null)
                {
                    frmCertificados certif = new frmCertificados(true);
                    certif.TextoInformativo = "Por favor, seleccione un certificado";
                    if (certif.ShowDialog() == DialogResult.OK)
                    {
                        certificado = certif.certificadoSeleccionado;
                    }
                    else
                    {
                        error = null;
                        return false;
                    }
                }

                // Checked again because the dialog may close with OK but no selected certificate.
                if (certificado == null) { error = "No se ha seleccionado un certificado"; return false; }

                List<object> firmarArgument = new List<object>();
                firmarArgument.Add(path);

                int ultimaPagina;
                // Only the all-pages mode is checked. When firmarSinProblema reports a problem,
                // the user picks the pages in a dialog that is given the last page number it
                // returned.
                if (paginasFirma == PAdESSigner.SignaturePage.All &&
                    !CAdESFichero.firmarSinProblema(path, out ultimaPagina))
                {
                    frmFirmaMultiplesPaginas multiplesPaginas = new frmFirmaMultiplesPaginas(ultimaPagina);
                    multiplesPaginas.ShowDialog(this);
                    firmarArgument.Add(multiplesPaginas.seleccionado);
                }
                else
                {
                    firmarArgument.Add(paginasFirma);
                }

                ProgressForm progreso = new ProgressForm("Firmando documento...");
                progreso.DoWork += AsyncFirmar;
                progreso.Argument = firmarArgument;

                // On failure the progress form shows its own error message, so error stays null.
                // On success the DocSign state is recorded for the attachment currently selected
                // in the grid.
                if (progreso.ShowDialog() != DialogResult.OK) { progreso.ShowErrorMessage(); error = null; return false; }
                else
                {
                    ServicioDocSign.actualizarEstadoFirma(_instancia, _numEmpresa, GetIdAdjunDocSeleccionado(), "Firmado con Certificado Digital");
                }
                error = null;
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.Message, LogManager.MessageType.error);
                error = "Error inesperado firmando"; return false;
            }
        }

        #endregion

        #region conversión

        /// <summary>
        /// Runs on a ProgressForm worker and reports only through the ConversionPDFArgs fields
        /// error and realizada. The steps are: check the PDF prerequisites, build the storage keys,
        /// choose idTabla, create the target folder, convert, optionally sign, and register the new
        /// attachment.
        /// </summary>
        private void ConversionProgreso(ProgressForm progreso, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                if (!PDFConverter.ComprobarGuardarPDF())
                {
                    ((ConversionPDFArgs)e.Argument).error = "No se cumplen los requisitos para convertir a PDF";
                    return;
                }

                DataRow row = ((ConversionPDFArgs)e.Argument).fila;

                // Every target is keyed by the row's action date and line. The case or client keys
                // added below complete the key set used by calcularDirectorioRelativo and
                // crearAdjunto.
                Dictionary<string, object> llaves = new Dictionary<string, object>();
                llaves.Add("fechaActuacion", row["fechaActuacion"].ToString());
                llaves.Add("lineaActuacion", row[LINEA].ToString());

                /*
                 * 3 = CADJUN, ADJUNTO EXPEDIENTE
                 * 4 = EXPEDDATOS, DOCUMENTO DEL HISTORIAL DE EXPEDIENTES
                 * 5 = ADJUEXPED, ADJUNTO DEL HISTORIAL DE EXPEDIENTES
                 */
                string idTabla;

                string origen = GetPropiedad(row, ORIGEN);
                // In case context the codes are always 3, 4 or 5. Otherwise a row with a client
                // code uses 0, 1 or 2, and a row with only a case number uses 3, 4 or 5. Example:
                // icodcli empty, inumexp "12" and origin "Documento del Historial" gives idTabla
                // "4".
                if (esExpediente)
                {
                    llaves.Add("inumexp", row["inumexp"].ToString());
                    llaves.Add("iyear", row["iyear"].ToString());
                    if (row.Table.Columns.Contains("icodcli") == true && string.IsNullOrEmpty(row["icodcli"].ToString()) == false)
                        llaves.Add("icodcli", row["icodcli"].ToString());

                    switch (GetPropiedad(row, ORIGEN))
                    {
                        case "Adjunto": idTabla = "3"; break;
                        case "Documento del Historial": idTabla = "4"; break;
                        case "Adjunto del Historial": idTabla = "5"; break;
                        default: idTabla = "3"; break;
                    }
                }
                else
                {
                    bool filaExpediente = false;
                    if (!string.IsNullOrEmpty(row["icodcli"].ToString()))
                        llaves.Add("icodcli", row["icodcli"].ToString());
                    else if (string.IsNullOrEmpty(row["inumexp"].ToString())==false)
                    {
                        llaves.Add("inumexp", row["inumexp"].ToString());
                        llaves.Add("iyear", row["iyear"].ToString());
                        // This sets a local, so only this row is treated as case context.
                        filaExpediente = true;                        
                    }

                    if (!filaExpediente) // contexto cliente
                    {
                        switch (GetPropiedad(row, ORIGEN))
                        {
                            case "Adjunto": idTabla = "0"; break;
                            case "Documento del Historial": idTabla = "1"; break;
                            case "Adjunto del Historial": idTabla = "2"; break;
                            default: idTabla = "0"; break;
                        }
                    }
                    else // representa actuación de expediente
                    {
                        switch (GetPropiedad(row, ORIGEN))
                        {
                            case "Adjunto": idTabla = "3"; break;
                            case "Documento del Historial": idTabla = "4"; break;
                            case "Adjunto del Historial": idTabla = "5"; break;
                            default: idTabla = "3"; break;
                        }
                    }
                }

                // Proforma attachments override whichever code was chosen above and add the
                // invoice keys taken from the source attachment.
                if (origen == "Adjunto Proforma")
                {
                    idTabla = "16";
                    ObtenerLlavesProforma(llaves, row);
                }

                string path = ((ConversionPDFArgs)e.Argument).path;
                // The PDF keeps the source file's base name but is placed in the folder computed
                // for idTabla and the keys, not next to the source.
                string nombreFichero = System.IO.Path.GetFileNameWithoutExtension(path);

                propiedadesAdjun.ETipoRuta tipo = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(_instancia);

                string dirPrincipal = GestorDocumentos.calcularDirectorioPrincipal(_instancia, _numEmpresa, idTabla, tipo);
                string relativo = GestorDocumentos.calcularDirectorioRelativo(_instancia, _numEmpresa, idTabla, llaves);

                string path2 = System.IO.Path.Combine(dirPrincipal, relativo);

                // If the target folder cannot be created, the conversion stops with an error
                // before anything is written.
                if (!System.IO.Directory.Exists(path2))
                {
                    try { System.IO.Directory.CreateDirectory(path2); }
                    catch (Exception)
                    {
                        ((ConversionPDFArgs)e.Argument).error = string.Format("No existe la carpeta destino: {0}", path2);
                        return;
                    }
                }

                path2 = System.IO.Path.Combine(path2, nombreFichero + ".pdf");

                bool firmarArchivo = ((ConversionPDFArgs)e.Argument).firmarArchivo;
                bool PDFA = ((ConversionPDFArgs)e.Argument).PDFA;
                // Collapses a doubled dot. Example: "informe..docx" gives the base name
                // "informe.", which becomes "informe..pdf" and then "informe.pdf".
                path2 = path2.Replace("..pdf", ".pdf");

                // GuardarEnPdf returns the path it wrote, or an empty value on failure, and path2
                // is replaced by that result.
                path2 = Modelo.PDF.PDFConverter.GuardarEnPdf(path, path2, PDFA);

                if (string.IsNullOrEmpty(path2))
                {
                    ((ConversionPDFArgs)e.Argument).error = "Error al convertir a PDF";
                    return;
                }
                // Both fields point to the converted PDF before any signing, so they stay set even
                // if signing then fails.
                RutaUltimoFicheroCargado = FicheroPdfConvertido = path2;

                // firmar's error is copied into the arguments even when it is null. On failure the
                // counter is increased, the file name is recorded once in docsFirmadosConFallos,
                // and the method returns before any attachment is registered.
                if (firmarArchivo)
                {
                    string error;
                    bool realizada = firmar(path2, out error);
                    ((ConversionPDFArgs)e.Argument).error = error;
                    ((ConversionPDFArgs)e.Argument).realizada = realizada;
                    if (realizada)
                    {
                        numDocFirmados++;
                    }
                    else
                    {
                        if (!docsFirmadosConFallos.Contains(nombreFichero))
                            docsFirmadosConFallos.Add(nombreFichero);

                        numDocFirmadosError++;
                        return;
                    }
                }

                // The new attachment takes its title from the file name and the current date as
                // its date.
                docAttributos attr = new docAttributos
                {
                    nombrefichero = nombreFichero,
                    extension = "pdf",
                    titulo = nombreFichero,
                    fecha = DateTime.Today
                };

                // The attachment is registered with its path relative to the principal directory,
                // built from relativo plus the PDF's file name.
                GestorDocumentos.crearAdjunto(_instancia, _numEmpresa, idTabla, System.IO.Path.Combine(relativo, System.IO.Path.GetFileName(path2)), llaves, attr, false);

                ((ConversionPDFArgs)e.Argument).error = null;
                ((ConversionPDFArgs)e.Argument).realizada = true;

            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.Message, LogManager.MessageType.error);
                ((ConversionPDFArgs)e.Argument).error = "Error inesperado convirtiendo";
            }
        }

        /// <summary>
        /// Adds the invoice keys (year, number, sub-user, series and proforma type) from the client
        /// attachment given by idAdjunOrigen. None of these names clash with the keys
        /// ConversionProgreso adds earlier, so Dictionary.Add does not throw on a duplicate. The
        /// passed dictionary itself is changed and then returned.
        /// </summary>
        private Dictionary<string, object> ObtenerLlavesProforma(Dictionary<string, object> llaves, DataRow fila)
        {
            cliadjun ad = ServicioAdjuntos.buscarAdjuntoCliente(_instancia, _numEmpresa, Convert.ToInt32(fila["idAdjunOrigen"]));
            llaves.Add("yearfact", ad.yearfactor);
            llaves.Add("inumfactura", ad.numfacturaor);
            llaves.Add("codsubusu", ad.codsubusuor);
            llaves.Add("serie", ad.serieor);
            llaves.Add("tipoprof", Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA);
            return llaves;
        }
        #endregion

        private ObtenerConfiguracion.tipoDirectorio GetTipoDirectorio()
        {
            // With no target entry, files go to the attachments directory. Otherwise CopiarADocMN
            // chooses between DocumentoMN and the case's attachments directory.
            if (ActuacionDestino == null) return ObtenerConfiguracion.tipoDirectorio.Adjuntos;
            else return CopiarADocMN ? ObtenerConfiguracion.tipoDirectorio.DocumentoMN : ObtenerConfiguracion.tipoDirectorio.Adjuntos;
        }

        /// <summary>
        /// Received invoices go to a year-month subdirectory. DocManager, SelecDocumentos and every
        /// other origin fall through to the case or client subdirectory, depending on esExpediente.
        /// </summary>
        private string GetSubdirectorioDefecto()
        {
            switch (OrigenVentana)
            {
                case OrigenBuscadorDocManager.DocManager:
                case OrigenBuscadorDocManager.SelecDocumentos: break;
                case OrigenBuscadorDocManager.FacturaRecibida: return ServicioAdjuntos.obtenerSubdirectorioAnhoMes();
                default: break;
            }

            if (esExpediente)
                return ServicioAdjuntos.obtenerSubdirectorioExpediente(_instancia, _numEmpresa, _inumexp, _iyear);
            else
                return ServicioAdjuntos.obtenerSubdirectorioCliente(_instancia, _numEmpresa, _icodcli);
        }

        /// <summary>
        /// Links the new history document to the client action through its date and line, with the
        /// file name as its title. The creation, FTP and record timestamps all come from the
        /// current time.
        /// </summary>
        private void CrearDocHistorialCliente(int icodcli, string rutaRelativa, string nombreFichero, segcli actuacion)
        {
            clidcto clidcto = new clidcto
            {
                icodcli = icodcli,
                fechaactuacion = actuacion.dfechaact,
                linea = actuacion.linea,
                ruta = rutaRelativa,
                titulo = nombreFichero,
                fecha = DateTime.Now,
                fechaFTP = DateTime.Now,
                fechaHora = DateTime.Now
            };

            ServicioAdjuntos.crearDocumentoHistorialClientes(_instancia, _numEmpresa, clidcto);
        }

        /// <summary>
        /// Same pattern as the client version, but keyed by case number and year and linked to a
        /// case action.
        /// </summary>
        private void CrearDocHistorialExpediente(int inumexp, int iyear, string rutaRelativa, string nombreFichero, segexp actuacion)
        {
            expedcto expedcto = new expedcto
            {
                inumexp = inumexp,
                iyear = iyear,
                fechaactuacion = actuacion.dfechaact,
                linea = actuacion.linea,
                ruta = rutaRelativa,
                titulo = nombreFichero,
                fecha = DateTime.Now,
                fechaFTP = DateTime.Now,
                fechaHora = DateTime.Now
            };

            ServicioAdjuntos.crearDocumentoHistorialExpedientes(_instancia, _numEmpresa, expedcto);
        }

        /// <summary>
        /// Only the favourites grid's empty text changes. In DocManager mode it always invites drag
        /// and drop, and fueBusqueda is ignored; otherwise fueBusqueda chooses between a no-results
        /// message and a search hint.
        /// </summary>
        private void MostrarMsgVacio(bool fueBusqueda = false)
        {
            if (_esDocManager)
                gridFavoritos.TextoSinResultados = "Para añadir un documento de trabajo: Clic sobre el documento y arrástralo a esta ventana";
            else
                gridFavoritos.TextoSinResultados = fueBusqueda ? "No se han encontrado resultados"
                                                               : "Selecciona algún criterio y haz clic en Buscar para obtener resultados";
        }
    }
}
