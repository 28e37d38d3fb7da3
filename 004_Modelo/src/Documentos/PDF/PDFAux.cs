/*
 * Static PDF helpers built on the DevExpress PDF and rich-edit libraries plus PdfiumViewer. The
 * main path is anhadirEncabezadoExpedienteAPDF. It may fill a cover template through
 * ImprimirPlantillaTemporal and prepend it with UnificarPdfs. It then reads case, company and
 * optional court-action data with obtenerInfoExpedienteParaCabecera, shapes it into a field
 * dictionary with construir_datos and stamps a header onto the same file in place. UnificarPdfs
 * sends every input through ConvertDocToPdf, which yields a temporary copy that the merge deletes
 * afterwards. The remaining methods stand alone: text extraction, list merging, password
 * encryption and JPEG page previews.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Entidades.Parametros;
using Modelo.ExpedienteJuzgado;
using Modelo.Factorias.DAOs;
using static Modelo.Factorias.Servicios;
using Modelo.Lexnet;
using Modelo.Logs;
using Modelo.Plantillas;
using Modelo.PlantillasWord;
using Modelo.Servicios.ServicioPlantillas;
using Modelo.Utilidades;
using DevExpress.Pdf;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using Modelo.Documentos.Office;
using PlantillasPDF.OrigenesDatos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;


namespace Modelo.Documentos.PDF
{
    public class PDFAux
    {
        /// <summary>
        /// Works on the file in place, and logs a warning and returns when the path is missing or
        /// its extension is not .pdf in any letter case. A cover is prepended only when
        /// configuracion is given with bInsertarCaratulaEnDocumentosPDF set. The header is added
        /// when configuracion is null or bInsertCabeceraExpDocsLexnet is set, so a null
        /// configuration gets a header but never a cover. The header step runs after the cover
        /// merge, so it operates on the already merged file.
        /// </summary>
        public static void anhadirEncabezadoExpedienteAPDF(string instancia, int numEmpresa, string ruta_fichero, int inumexp, int iyear, DateTime? dfecha = null, long? id_lexnet_real = null, long? id_lexnet = null, config configuracion = null, PropiedadesLexnet propiedades = null, int? idActuacion = null)
        {
            if (!File.Exists(ruta_fichero))
            {
                LogManager.RecordMessage(string.Format("No se encuentra la ruta del fichero: {0} (inumexp: {1}, iyear: {2}, idLexnet: {3})", ruta_fichero, inumexp, iyear, id_lexnet), LogManager.MessageType.WARNING);
                return;
            }

            if (Path.GetExtension(ruta_fichero).ToUpper() != ".PDF")
            {
                LogManager.RecordMessage(string.Format("El fichero no es un documento PDF: {0} (inumexp: {1}, iyear: {2}, idLexnet: {3})", ruta_fichero, inumexp, iyear, id_lexnet), LogManager.MessageType.WARNING);
                return;
            }            

            // The cover template id comes from the plantillaCaratulaLexnet setting; when no
            // setting is found, id 0 is used for both the description lookup and the template
            // fill.
            configplantillas cfg = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.plantillaCaratulaLexnet.ToString());
            string srt = Modelo.Factorias.Servicios.ServicioPlantillas.ObtenerDescripcionPlantilla(instancia, numEmpresa, cfg?.valor ?? 0);

            // The template description is resolved against the CRM templates folder; the cover
            // step below is skipped unless the resulting path exists.
            srt = Modelo.Conversores.Ficheros.PathCombine(ObtenerConfiguracion.directorioPlantillasCRM(instancia), srt, true);

            if (configuracion != null
                 && configuracion.bInsertarCaratulaEnDocumentosPDF
                 && !string.IsNullOrWhiteSpace(srt)
                 && File.Exists(srt))
            {
                string nuevaRuta = ImprimirPlantillaTemporal(instancia, numEmpresa, configuracion, srt, cfg?.valor ?? 0, tipoPlantilla.Expedientes, inumexp, iyear);
                if (!string.IsNullOrWhiteSpace(nuevaRuta) && File.Exists(nuevaRuta))
                {
                    // UnificarPdfs places the filled cover's pages ahead of the existing pages and
                    // rewrites ruta_fichero; the temporary cover file is removed afterwards.
                    UnificarPdfs(ruta_fichero, new string[] { nuevaRuta });
                    File.Delete(nuevaRuta);
                }
            }

            if (configuracion == null
                || (configuracion.bInsertCabeceraExpDocsLexnet))
            {
                // Only under the new header model is the Lexnet id passed to the query, which lets
                // it add a third, court-action row; otherwise the table stays at two rows.
                bool nuevoModeloEncabezado = propiedades?.NuevoModeloEncabezado ?? false;

                DataTable dtExpInfo = obtenerInfoExpedienteParaCabecera(
                instancia, numEmpresa, inumexp, iyear, nuevoModeloEncabezado ? id_lexnet : null, idActuacion);

                // The merged table holds one row per query: row 0 the case, row 1 the company, row
                // 2 the action. Two rows are accepted in either model, three only in the new one.
                // Any other count, such as 1 when the case is not found or more when the joins
                // repeat the case row, logs a warning and leaves the file without a header.
                if (dtExpInfo.Rows.Count == 2
                    || (nuevoModeloEncabezado && (dtExpInfo.Rows.Count == 2 || dtExpInfo.Rows.Count == 3)))
                {
                    PlantillasPDF.PlantillaPDF plantilla = new PlantillasPDF.PlantillaPDF(ruta_fichero);

                    // The number shown prefers id_lexnet_real over id_lexnet, and the date falls
                    // back to the current time.
                    Dictionary<string, object> _dict_datos = construir_datos(dtExpInfo,
                id_lexnet_real ?? id_lexnet, dfecha ?? DateTime.Now, propiedades);
                    plantilla.OrigenesDatos.Add("default", FactoriaOrigenDatosPDF.FromDict(_dict_datos));
                    // When EncabezadoPrimeraPagina is not true, the page setting passed is the
                    // enum value 0.
                    plantilla.CrearEncabezado(
                        propiedades?.EncabezadoPrimeraPagina == true ? PlantillasPDF.PaginasEncabezadoPDF.Todas : 0,
                        propiedades?.NuevoModeloEncabezado == true);

                    // The stamped document is written back over the input path.
                    plantilla.GenerarDocumento(ruta_fichero);
                }
                else
                {
                    LogManager.RecordMessage(
                        string.Format("No se encuentran los datos del expediente: (inumexp: {0}, iyear: {1}, idLexnet: {2})"
                        , inumexp, iyear, id_lexnet), LogManager.MessageType.WARNING);

                }
            }
        }

        /// <summary>
        /// Runs up to three read queries and stacks their results with DataTable.Merge. First comes
        /// the case with its lawyers, client and references from the company database. Then comes
        /// the company's contact data from the common database. Only when idLexnet is given does a
        /// third query add the top court action linked to that Lexnet message. The column sets
        /// differ, so Merge adds the new columns and appends the rows. Each source ends up in its
        /// own row with the other columns empty, which is the layout construir_datos indexes into.
        /// </summary>
        static DataTable obtenerInfoExpedienteParaCabecera(string instancia, int numEmpresa, int inumexp, int iyear, long? idLexnet = null, int? idActuacion = null)
        {
            string consulta = "select e.srefcliente as ref_cli, ec.numreferencia as ref_cli2, e.srefabogado as ref_propia, "
                + "xa.numreferencia as ref_abogado,"
                + "p.snombrepro as nombre_pro,p.stelefonopro as telf_pro, p.sfaxpro as fax_pro, p.email as email_pro, "
                + "a.snombreabo as nombre_abo, a.stelefonoabo as telf_abo, a.sfaxabo as fax_abo, c.snombrecli as nombre_cli, e.expediente as expediente,e.inumexp as numexp, e.iyear as iyear from expedien e"
                + " left join procurad p on e.codabopro = p.icodpro"
                + " left join expropro xa on e.codpropro = xa.icodpro "
                + " and e.iyear = xa.iyear and e.inumexp = xa.inumexp"
                + " left join abogados a on e.codpropro = a.icodabo"
                + " left join clientes c on e.codcliente = c.icodcli"
                + " left join exclipro ec on e.codcliente = ec.icodcli and ec.inumexp = e.inumexp and ec.iyear = e.iyear"
                + " where e.inumexp = @inumexp and e.iyear = @iyear";

            List<Parametro> lstParamDir = new List<Parametro>();
            lstParamDir.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            lstParamDir.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable dtExpInfo = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consulta, lstParamDir);

            // The company row is found by matching numEmpresa against icodprocu in the common
            // database.
            consulta = "SELECT snombreprocu as nom_emp, nif as nif_emp, telefono as telf_emp, fax as fax_emp, email as mail_emp FROM director WHERE icodprocu = @numempresa";

            lstParamDir = new List<Parametro>();
            lstParamDir.Add(new Parametro(DbType.Int32, "numempresa", numEmpresa));

            DataTable dtEmpresa = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionTablaComun(instancia, null),
                consulta, lstParamDir);
            
            dtExpInfo.Merge(dtEmpresa);

            if (idLexnet != null)
            {
                // TOP 1 limits the action data to at most one row. The idActuacion filter is
                // spliced into the SQL only when it has a value, matching the parameter that is
                // added below only in that case.
                consulta = $@"
					SELECT TOP 1 s.sactuacion as descripcion,m.codigotipoprocedimiento as procedimiento, 
					CASE WHEN s.bEsPlazoSen= 1 THEN s.descPlazoSen ELSE '' END as descPlazoSen,
					CASE WHEN s.bEsPlazoVen= 1 THEN s.descPlazoven ELSE '' END as descPlazoVen,
					s.dfechaActPlazoSen as fechaSen,s.dfechaActPlazoVen as fechaVen,
					j.codjuzga as codJuzgado, j.juzgado as nombreJuzgado,exj.numasunto as numAsunto,
					m.fechaEnvio as fechaEnvioLexnet, m.asunto as asunto
					from segexp s 
					left join lexnetasociacion la on s.inumexp = la.dcto and s.iyear = la.ano and s.linea = la.lineaseg and s.dfechaact = la.fechaseg
					left join expjuzga exj on s.codjuzga = exj.codjuzga and s.inumexp = exj.numexp and s.iyear = exj.iyear and exj.principal = 1
					left join juzgado j on exj.codjuzga = j.codjuzga
					left join lexnetmensajes m on la.idlexnet = m.idlexnet
					where s.inumexp = @inumexp and s.iyear = @iyear and la.idlexnet = @idlexnet {(idActuacion.HasValue ? " and s.id = @idActuacion" : "")}
					order by exj.principal DESC";

                lstParamDir = new List<Parametro>();
                lstParamDir.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
                lstParamDir.Add(new Parametro(DbType.Int32, "iyear", iyear));
                lstParamDir.Add(new Parametro(DbType.Int64, "idlexnet", idLexnet.Value));

                if (idActuacion != null)
                    lstParamDir.Add(new Parametro(DbType.Int32, "idActuacion", idActuacion.Value));

                DataTable dtActuacion = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                    ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                    consulta, lstParamDir);

                dtExpInfo.Merge(dtActuacion);
            }
            
            return dtExpInfo;
        }

        /// <summary>
        /// Builds the named values the PDF header template reads, addressing rows by position: row
        /// 0 for case fields, row 1 for company fields, row 2 for the action. Any row count other
        /// than the accepted ones returns an empty dictionary. In an accepted case every key is
        /// added, with empty strings where data is missing.
        /// </summary>
        static Dictionary<string, object> construir_datos(DataTable datos_exp
            , long? idLexnet, DateTime dfecha, PropiedadesLexnet props)
        {
            Dictionary<string, object> _dict_datos = new Dictionary<string, object>();
            bool nuevoModeloEncabezado = props?.NuevoModeloEncabezado ?? false;

            if (datos_exp.Rows.Count == 2
                || (nuevoModeloEncabezado && datos_exp.Rows.Count == 3))
            {
                string asuntoLexnet = "";
                string fechaEnvioLexnet = "";
                string plazoVen = "";
                string plazoSen = "";
                string descActuacion = "";
                string juzgado = "";

                // The case number is shown as expediente/iyear only when it is a positive number.
                // For example, expediente 125 with iyear 7 gives "125/7", while an empty or zero
                // value gives an empty string.
                string num_exp = Convert.ToString(datos_exp.Rows[0]["expediente"]);
                if (!string.IsNullOrWhiteSpace(num_exp) && Convert.ToInt32(num_exp) > 0)
                    num_exp = string.Format("{0}/{1}", datos_exp.Rows[0]["expediente"], datos_exp.Rows[0]["iyear"]);
                else
                    num_exp = "";

                // Without a Lexnet id the header labels the case number. With one it labels the
                // notification id instead, and the case number then appears only inside the
                // company line, and only in the new model.
                if (idLexnet == null)
                {
                    _dict_datos.Add("expediente", string.Format("Expediente:"));
					_dict_datos.Add("expediente2", num_exp);
				}
                else
                {
                    _dict_datos.Add("expediente", string.Format("Notificacion:"));
                    _dict_datos.Add("expediente2", string.Format("{0}", idLexnet));

                    // Action fields are filled only for the new model with the third row present;
                    // in every other case they stay empty strings.
                    if (nuevoModeloEncabezado
                        && datos_exp.Rows.Count == 3)
                    {
                        asuntoLexnet = Convert.ToString(datos_exp.Rows[2]["asunto"]);
                        descActuacion = Convert.ToString(datos_exp.Rows[2]["descripcion"]);
                        // The send date is parsed from its string form and reformatted as
                        // dd/MM/yyyy; an empty or unparseable value leaves it empty.
                        string tempFecha = Convert.ToString(datos_exp.Rows[2]["fechaEnvioLexnet"]);
                        DateTime dtFecha;
                        if (DateTime.TryParse(tempFecha, out dtFecha))
                            fechaEnvioLexnet = dtFecha.ToString("dd/MM/yyyy");


                        // Each deadline description gets its date appended only when the
                        // description is non-blank and the date parses, so a description X with a
                        // valid date becomes "X - dd/MM/yyyy".
                        plazoSen = Convert.ToString(datos_exp.Rows[2]["descPlazoSen"]);
                        if (!string.IsNullOrWhiteSpace(plazoSen)
                            && DateTime.TryParse(Convert.ToString(datos_exp.Rows[2]["fechaSen"]), out dtFecha))
                            plazoSen += " - " + dtFecha.ToString("dd/MM/yyyy");

                        plazoVen = Convert.ToString(datos_exp.Rows[2]["descPlazoVen"]);
                        if (!string.IsNullOrWhiteSpace(plazoVen)
                            && DateTime.TryParse(Convert.ToString(datos_exp.Rows[2]["fechaVen"]), out dtFecha))
                            plazoVen += " - " + dtFecha.ToString("dd/MM/yyyy");

                        // The court text is built only when a court name exists. The procedure and
                        // the case number follow the name, each prefixed by " - " when present, so
                        // name J with procedure P and no number gives "J - P".
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(datos_exp.Rows[2]["nombreJuzgado"])))
                        {
                            string proc = Convert.ToString(datos_exp.Rows[2]["procedimiento"]);
                            string numAsunto = Convert.ToString(datos_exp.Rows[2]["numAsunto"]);
                            juzgado = string.Format("{0}{1}{2}", Convert.ToString(datos_exp.Rows[2]["nombreJuzgado"]),
                                !string.IsNullOrWhiteSpace(proc) ? " - " + proc : "",
                                !string.IsNullOrWhiteSpace(numAsunto) ? " - " + numAsunto : "");
                        }
                    }
                }
                _dict_datos.Add("actu_sactuacion", descActuacion);
                _dict_datos.Add("actu_plazoSen", plazoSen);
                _dict_datos.Add("actu_plazoVen", plazoVen);
                _dict_datos.Add("actu_juzgado", juzgado);
                _dict_datos.Add("asunto_notif", asuntoLexnet);
                // The label is added only when a send date was obtained, so an absent date leaves
                // the field fully empty.
                _dict_datos.Add("fecha_notif", !string.IsNullOrEmpty(fechaEnvioLexnet) ? "Fecha Envío Lexnet: " + fechaEnvioLexnet : "");

                _dict_datos.Add("fecha", dfecha.ToString("dd/MM/yyyy"));
                // fecha2 drops its label when InsertarFechaActuacionEnCabeceraPDF is true, leaving
                // just the date.
                _dict_datos.Add("fecha2", (props?.InsertarFechaActuacionEnCabeceraPDF == true ? "" : "Fecha de notificación: ") + dfecha.ToString("dd/MM/yyyy"));

                // The new model shows the company name followed by the formatted case number, and
                // the old one shows name and tax id. In the new model the format's space plus the
                // " - " prefix yields two spaces before the dash, as in "N  - 125/7".
                _dict_datos.Add("empresa"
                    , nuevoModeloEncabezado ?
                    string.Format("{0} {1}"
                                , Convert.ToString(datos_exp.Rows[1]["nom_emp"])
                                , !string.IsNullOrWhiteSpace(num_exp) ? " - " + num_exp : "")
                    :
                    string.Format("{0} - {1}"
                                , datos_exp.Rows[1]["nom_emp"]
                                , datos_exp.Rows[1]["nif_emp"]));

                // The lawyer name is uppercased, and the new model appends the lawyer's reference
                // when it is non-blank.
                _dict_datos.Add("nombre_abo", Convert.ToString(datos_exp.Rows[0]["nombre_abo"]).ToUpper()
                    + (nuevoModeloEncabezado ? (!string.IsNullOrWhiteSpace(Convert.ToString(datos_exp.Rows[0]["ref_abogado"])) ? " - " + Convert.ToString(datos_exp.Rows[0]["ref_abogado"]) : "") : ""));
                _dict_datos.Add("ref_propia", Convert.ToString(datos_exp.Rows[0]["ref_propia"]));
                _dict_datos.Add("nombre_pro", Convert.ToString(datos_exp.Rows[0]["nombre_pro"]).ToUpper());

                _dict_datos.Add("telfs_emp", construirTelfFax(datos_exp.Rows[1]["telf_emp"], datos_exp.Rows[1]["fax_emp"]));
                _dict_datos.Add("telfs_abo", construirTelfFax(datos_exp.Rows[0]["telf_abo"], datos_exp.Rows[0]["fax_abo"]));
                _dict_datos.Add("telfs_pro", construirTelfFax(datos_exp.Rows[0]["telf_pro"], datos_exp.Rows[0]["fax_pro"]));

                _dict_datos.Add("mail_emp", datos_exp.Rows[1]["mail_emp"]);
                _dict_datos.Add("email_pro", datos_exp.Rows[0]["email_pro"]);

                // The client reference column is chosen per case: ref_cli2, from the client-case
                // link table, wins when non-empty; otherwise the case's own client reference is
                // used.
                string ref_cli = string.IsNullOrEmpty(Convert.ToString(datos_exp.Rows[0]["ref_cli2"])) ? "ref_cli" : "ref_cli2";

                // The new model gives the name, then " - reference" when present; the old model
                // gives the reference, then the name, space-separated through construirRefNombre.
                _dict_datos.Add("datos_cli"
                    , nuevoModeloEncabezado ? Convert.ToString(datos_exp.Rows[0]["nombre_cli"])
                    + (!string.IsNullOrWhiteSpace(Convert.ToString(datos_exp.Rows[0][ref_cli])) ? " - " +
                    datos_exp.Rows[0][ref_cli] : "")
                    :
                    construirRefNombre(datos_exp.Rows[0][ref_cli], datos_exp.Rows[0]["nombre_cli"]));
            }

            return _dict_datos;
        }

        /// <summary>
        /// Joins phone and fax with labels and skips empty parts. For example, 123 and 456 give
        /// "Tlf. 123 - Fax. 456", only a fax gives "Fax. 456", and two empty values give an empty
        /// string. DBNull converts to an empty string, so columns left empty by the joins behave
        /// the same way.
        /// </summary>
        static String construirTelfFax(object telefono, object fax)
        {
            string tel = Convert.ToString(telefono);
            string fax_ = Convert.ToString(fax);
            System.Text.StringBuilder nombreCompleto = new System.Text.StringBuilder();

            if (!string.IsNullOrEmpty(tel))
                nombreCompleto.Append(string.Format("Tlf. {0}", tel));

            if (!string.IsNullOrEmpty(fax_))
            {
                if (nombreCompleto.Length > 0)
                    nombreCompleto.Append(" - ");

                nombreCompleto.Append(string.Format("Fax. {0}", fax_));
            }

            return nombreCompleto.ToString();
        }

        /// <summary>
        /// Same pattern with a single space as separator and no labels; either part may be missing.
        /// </summary>
        static String construirRefNombre(object ref_cli, object nombre_cli)
        {
            string ref_cli_ = Convert.ToString(ref_cli);
            string nombre_cli_ = Convert.ToString(nombre_cli);
            System.Text.StringBuilder clienteInfo = new System.Text.StringBuilder();

            if (!string.IsNullOrEmpty(ref_cli_))
                clienteInfo.Append(ref_cli_);

            if (!string.IsNullOrEmpty(nombre_cli_))
            {
                if (clienteInfo.Length > 0)
                    clienteInfo.Append(" ");

                clienteInfo.Append(nombre_cli_);
            }

            return clienteInfo.ToString();
        }

        /// <summary>
        /// Returns the full text of the PDF, or an empty string when loading fails; the error is
        /// only logged as a warning.
        /// </summary>
        public static string ExtractTextFromPdf(string ruta)
        {
            string documentText = "";

            try
            {
                using (PdfDocumentProcessor proc = new PdfDocumentProcessor())
                {
                    proc.LoadDocument(ruta);
                    documentText = proc.Text;
                }
            }
            catch (Exception e)
            {
                LogManager.RecordWarning(String.Format("Error al extraer el texto del documento: {0}", e));
            }

            return documentText;
        }

        /// <summary>
        /// Produces one PDF at rutaDestino whose pages are the converted inputs in array order,
        /// followed by the pages already in rutaDestino. Inputs that fail conversion or leave no
        /// file are skipped without logging here. Returns rutaDestino on success, and null after
        /// logging any exception.
        /// </summary>
        public static string UnificarPdfs(string rutaDestino, string[] documentosAUnificar)
        {
            using (var pdfProcessor = new PdfDocumentProcessor())
            {
                try
                {
                    // When the destination exists, an in-memory empty document collects the pages.
                    // Otherwise an empty PDF/A-1b file is first written at the destination and
                    // closed, so the later append of rutaDestino has a file to read.
                    if (File.Exists(rutaDestino))
                        pdfProcessor.CreateEmptyDocument();
                    else
                    {
                        pdfProcessor.CreateEmptyDocument(rutaDestino, new PdfCreationOptions
                        {
                            Compatibility = PdfCompatibility.PdfA1b
                        });
                        pdfProcessor.CloseDocument();
                    }

                    foreach (string doc in documentosAUnificar)
                    {
                        string nuevaRutaDoc;
                        // ConvertDocToPdf yields a temporary copy even for PDF inputs. That copy
                        // is deleted right after its pages are appended, so the caller's input
                        // files are not removed here.
                        if (!ConvertDocToPdf(doc, out nuevaRutaDoc, false))
                        {
                            continue;
                        }

                        if (!File.Exists(nuevaRutaDoc))
                        {
                            continue;
                        }

                        pdfProcessor.AppendDocument(nuevaRutaDoc);
                        File.Delete(nuevaRutaDoc);
                    }

                    // The destination's own pages are appended last; the file is then deleted
                    // before saving so the merged result replaces it.
                    pdfProcessor.AppendDocument(rutaDestino);
                    if (File.Exists(rutaDestino))
                        File.Delete(rutaDestino);

                    pdfProcessor.SaveDocument(rutaDestino);

                    return rutaDestino;
                }
                catch (Exception e)
                {
                    LogManager.RecordWarning(String.Format("No se pudieron unificar los documentos {0} : {1}", documentosAUnificar, e));
                }
            }

            return null;
        }

        /// <summary>
        /// Appends the files in list order into a new document and overwrites rutaDestino. The old
        /// destination is deleted only after every append has succeeded, so a failing append leaves
        /// it in place and returns false.
        /// </summary>
        public static bool MergePdf(string rutaDestino, List<string> filePaths)
        {
            using (var pdfProcessor = new PdfDocumentProcessor())
            {
                try
                {
                    pdfProcessor.CreateEmptyDocument();

                    foreach (var file in filePaths)
                    {
                        pdfProcessor.AppendDocument(file);
                    }

                    if (File.Exists(rutaDestino))
                        File.Delete(rutaDestino);

                    pdfProcessor.SaveDocument(rutaDestino);
                }
                catch (Exception e)
                {
                    LogManager.RecordWarning(String.Format("No se pudieron unificar los documentos {0} : {1}", filePaths, e));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Convierte el documento a PDF normal con el nombre asignado
        /// </summary>
        public static bool ConvertDocToPdf(string documento, out string documentoConvertido)
        {
            return ConvertDocToPdf(documento, out documentoConvertido, false);
        }

        /// <summary>
        /// Convierte el documento a PDF (incluido PDF/A) con el nombre asignado
        /// </summary>
        /// <param name="documento">Documento a convertir</param>
        /// <param name="documentoConvertido">Nombre del documento generado</param>
        /// <param name="pdfa">True si se quiere generar en PDF/A (archivable), false PDF normal que puede tener contraseña</param>
        public static bool ConvertDocToPdf(string documento, out string documentoConvertido, bool pdfa)
        {
            // documentoConvertido stays empty on failure. On success it is a new temporary file
            // path, even for an input that is already a PDF, because that input is copied rather
            // than returned as is.
            documentoConvertido = "";
            try
            {
                string extension = Path.GetExtension(documento).ToLower();
                string documentoConvertidoReal = Path.GetTempFileName();
                if (extension == ".pdf")
                {
                    File.Copy(documento, documentoConvertidoReal, true);
                }
                else
                {
                    using (RichEditDocumentServer server = new RichEditDocumentServer())
                    {
                        PdfACompatibility pdfACompatibility = pdfa ? PdfACompatibility.PdfA1b : PdfACompatibility.None;
                        // Non-PDF inputs are loaded in the format VisorWordAuxiliar.getFormato
                        // reports and exported with compression; pdfa selects PDF/A-1b, otherwise
                        // no PDF/A profile is applied.
                        DocumentFormat docFormat = VisorWordAuxiliar.getFormato(documento);

                        server.LoadDocument(documento, docFormat);
                        server.ExportToPdf(documentoConvertidoReal, new PdfExportOptions
                        {
                            Compressed = true,
                            PdfACompatibility = pdfACompatibility
                        });

                    }
                }
                documentoConvertido = documentoConvertidoReal;

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordWarning(String.Format("Error al convertir el documento {0} a PDF: {1}", documento, e));
                return false;
            }
        }

        /// <summary>
        /// Saves an AES-128 encrypted document using the same password for user and owner, allowing
        /// printing, document assembly and interaction. With no nuevoNombre the output path is the
        /// input path. Any exception is logged as an error and returns false.
        /// </summary>
        public static bool Encriptar(string documento, string password, string nuevoNombre = null)
        {
            string nombreDoc = String.IsNullOrWhiteSpace(nuevoNombre) ? documento : nuevoNombre;
            try
            {

                using (PdfDocumentProcessor proc = new PdfDocumentProcessor())
                {
                    proc.LoadDocument(documento);

                    PdfEncryptionOptions encOptions = new PdfEncryptionOptions();
                    encOptions.PrintingPermissions = PdfDocumentPrintingPermissions.Allowed;
                    encOptions.ModificationPermissions = PdfDocumentModificationPermissions.DocumentAssembling;
                    encOptions.InteractivityPermissions = PdfDocumentInteractivityPermissions.Allowed;
                    encOptions.OwnerPasswordString = password;
                    encOptions.UserPasswordString = password;
                    encOptions.Algorithm = PdfEncryptionAlgorithm.AES128;

                    proc.SaveDocument(nombreDoc, new PdfSaveOptions() { EncryptionOptions = encOptions });
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the template through ReemplazarCamposWord.SustituirWord and returns only the
        /// second item of its result, which the cover step above treats as the path of the
        /// generated file; the byte array is not used.
        /// </summary>
        public static string ImprimirPlantillaTemporal(string instancia, int numEmpresa, config configuracion, string rutaPlantilla, int idPlantilla, tipoPlantilla tipoPlantilla, int icod, int iyear, List<string> datosSeleccion = null, bool html = false)
        {
            ReemplazarCamposWord reemplazr = new ReemplazarCamposWord();
            Tuple<byte[], string> retorno = reemplazr.SustituirWord(
                instancia,
                numEmpresa,
                configuracion,
                rutaPlantilla,
                idPlantilla,
                tipoPlantilla,
                icod,
                iyear,
                datosSeleccion,
                html);

            return retorno.Item2;
        }

        /// <summary>
        /// Renders one page at 150 DPI in both axes, with annotations and print rendering, and
        /// returns it as a JPEG data URI string. An index at or past the page count returns null
        /// without rendering.
        /// </summary>
        public static string Previsualizar(int pageIndex, String ruta)
        {
            String imageBase64 = null;
            using (var document = PdfiumViewer.PdfDocument.Load(ruta))
            {
                if (pageIndex >= document.PageCount)
                    return null;

                using (var image = document.Render(pageIndex, 150, 150, PdfiumViewer.PdfRenderFlags.CorrectFromDpi
            | PdfiumViewer.PdfRenderFlags.ForPrinting
            | PdfiumViewer.PdfRenderFlags.Annotations
                    ))
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        image.Save(memoryStream, ImageFormat.Jpeg);
                        imageBase64 = "data:image/jpeg;base64, " + Convert.ToBase64String(memoryStream.ToArray());
                    }
                }
            }

            return imageBase64;
        }
    }
}
