/*
 * Fills Word templates and turns the result into stored attachments, which are then opened,
 * printed, signed or mailed. Grid entry points read the line and date cells of the selected rows
 * into selection strings. They pick a template type and call an imprimirPlantilla overload, which
 * fills the template and hands the file to guardarDocumentoOAdjunto. That method may convert the
 * file to PDF and imports it as the matching attachment kind. In the import callback it lets
 * RealizarAccion act on the file. The static DatosExportacionWord feeds those fills, so it must
 * hold the intended data before them.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit.API.Native;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.DocSign.Entidades;
using Modelo.Entidades;
using Modelo.Logs;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Modelo.PDF;
using Comun.Auxiliar;
using Comun.Seleccion;
using Comun.Adjuntos;
using Modelo.Auxiliar;
using Comun.Firma_Electronica;
using Comun.PantillasWord;
using Modelo.MicrosoftGraph.Context;
using Comun.AppContext;
using Comun.PlantillasPredef;
using TipoAdjunto = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto;

namespace Comun.PlantillasWord.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public static class WordHelper
    {
        private const short ANCHO_TABLA_PT = 427;

        /// <summary>
        /// Chooses how ImprimirCobro finds its template. COMPROBAR_AUTO acts only when a collection
        /// has just become paid, and it uses the configured automatic template. TICKET prints to
        /// the agenda printer. PLANTILLA, like TICKET, uses the predefined collections template or
        /// asks the user for one.
        /// </summary>
        public enum TipoImpresionCobro
        {
            COMPROBAR_AUTO = 0,
            TICKET = 1,
            PLANTILLA = 2,
        }

        /// <summary>
        /// The action taken after a document is generated and stored. RealizarAccion branches on
        /// it, and esFirma treats the four firma values as signing actions.
        /// guardarDocumentoOAdjunto also mails the result for imprimirYEnviar and firmaWeb. The
        /// values are implicit and start at 0 in declaration order, so inserting a member in the
        /// middle renumbers every later one.
        /// </summary>
        public enum accionImprimir : int
        {
            imprimir,
            imprimirYEnviar,
            firmaWeb,
            firmaWacom,
            firmaDigital,
            firmaNaturalsign,
            imprimirTicketAgenda,
            imprimirSinPrevisualizar,
            imprimirYCertificado,
            imprimirYWeb,
            imprimirYCorreoDoc,
            imprimiryAcceptCorreo,
            imprimiryAcceptWhatsapp,
            imprimirSilencioso,
        }

        /// <summary>
        /// Shared static data that each template-filling imprimirPlantilla overload copies into
        /// ReemplazarCamposWord.DatosSinMacro. Whatever value it holds at call time is used,
        /// including one left from an earlier print.
        /// </summary>
        public static DataTable DatosExportacionWord { get; set; }

        /// <summary>
        /// Returns true when at least one WINWORD process runs in the current Windows session. As a
        /// side effect it brings the main window of the first such process to the front, so the
        /// user sees which documents to close. Word processes in other sessions on the same machine
        /// are ignored.
        /// </summary>
        public static bool ExistenProcesosWord()
        {
            var idSesionUsuario = System.Diagnostics.Process.GetCurrentProcess().SessionId;
            System.Diagnostics.Process[] proceso = System.Diagnostics.Process.GetProcessesByName("WINWORD");
            System.Diagnostics.Process[] wordProcesInUsers = proceso.Where(p => p.SessionId == idSesionUsuario).ToArray();// Es para comprobar la misma sesion
            if (wordProcesInUsers.Length > 0)
            {
                IntPtr id_ventana = wordProcesInUsers[0].MainWindowHandle;
                EnviarDatos.TraerVentanaAlFrente(id_ventana, true);
            }

            return wordProcesInUsers.Length > 0;
        }

        /// <summary>
        /// Con Word abierto en la sesión pide que se cierren sus documentos; devuelve true cuando ya no queda ninguno.
        /// </summary>
        public static bool ComprobarYCerrarDocumentosWord()
        {
            // Checks again after every Retry, and each pass brings Word forward again. Any result
            // other than Retry returns false at once, so callers stop their work when this returns
            // false.
            while (ExistenProcesosWord())
            {
                if (MessageBox.Show("Cierre los documentos de Word abiertos para continuar.", "Word", MessageBoxButtons.RetryCancel, MessageBoxIcon.Information) != DialogResult.Retry)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Opens the file in a new Word automation instance, fills a 4x2 table in the primary
        /// header of the first section with case-file data, and saves it. Row 1 holds the case
        /// reference and today's date. Row 2 holds the two names, row 3 their contact strings, and
        /// row 4 an email and the client reference. Errors are only logged and nothing is returned,
        /// so callers cannot tell whether the header was written.
        /// </summary>
        public static void InsertarCabeceraExpediente(string rutaAbsolutaFichero, string instancia, int numEmpresa, int inumexp, int iyear)
        {
            Microsoft.Office.Interop.Word.Application appword = null;
            // Missing.Value fills every optional interop parameter, all of which must be passed by
            // ref.
            object nullobj = System.Reflection.Missing.Value;
            try
            {
                appword = new Microsoft.Office.Interop.Word.ApplicationClass();
                Microsoft.Office.Interop.Word.Documents docs = appword.Documents;
                object file = rutaAbsolutaFichero;

                Microsoft.Office.Interop.Word.Document doc = docs.Open(ref file, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj, ref nullobj);
                // Word collections are 1-based, so Sections[1] is the first section. A document
                // without sections gets an information message instead of a header.
                if (doc.Sections.Count > 0)
                {
                    Dictionary<string, string> lstDatosCampos = ObtenerDatosCabeceraExpediente(instancia, numEmpresa, inumexp, iyear);
                    // Only the primary header of section 1 changes; first-page and even-page
                    // headers and later sections keep their content.
                    Microsoft.Office.Interop.Word.HeaderFooter header = doc.Sections[1].Headers[Microsoft.Office.Interop.Word.WdHeaderFooterIndex.wdHeaderFooterPrimary];

                    header.Range.Font.Name = "Verdana";
                    header.Range.Font.Size = 6;

                    object defaultBehavior = Microsoft.Office.Interop.Word.WdDefaultTableBehavior.wdWord8TableBehavior;
                    object autofitBehavior = Microsoft.Office.Interop.Word.WdAutoFitBehavior.wdAutoFitFixed;
                    // The new table takes the whole header range with fixed column widths. Only
                    // the outer edges are made visible below, so the inner borders are left as the
                    // default table behaviour sets them.
                    Microsoft.Office.Interop.Word.Table table = header.Range.Tables.Add(header.Range, 4, 2, ref defaultBehavior, ref autofitBehavior);
                    // Borders
                    table.Cell(1, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].Visible = true;
                    table.Cell(1, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Visible = true;
                    table.Cell(1, 2).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderTop].Visible = true;
                    table.Cell(1, 2).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Visible = true;
                    table.Cell(2, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Visible = true;
                    table.Cell(2, 2).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Visible = true;
                    table.Cell(3, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Visible = true;
                    table.Cell(3, 2).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Visible = true;

                    table.Cell(4, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].Visible = true;
                    table.Cell(4, 1).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderLeft].Visible = true;
                    table.Cell(4, 2).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderBottom].Visible = true;
                    table.Cell(4, 2).Borders[Microsoft.Office.Interop.Word.WdBorderType.wdBorderRight].Visible = true;
                    // Widening the first cell of rows 1 and 4 with proportional ruler style lets
                    // the second column absorb the change. The result is a wide left column for
                    // the reference and email, and a narrow right column for the date and client
                    // reference.
                    table.Cell(1, 1).SetWidth(362.95f, Microsoft.Office.Interop.Word.WdRulerStyle.wdAdjustProportional);
                    table.Cell(4, 1).SetWidth(362.95f, Microsoft.Office.Interop.Word.WdRulerStyle.wdAdjustProportional);
                    table.Cell(1, 2).Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphRight;
                    // rellenar datos
                    table.Cell(1, 1).Range.InsertAfter(lstDatosCampos["refExpediente"]);
                    table.Cell(1, 2).Range.Font.Bold = 1;
                    table.Cell(1, 2).Range.InsertAfter(DateTime.Today.ToShortDateString());
                    table.Cell(2, 1).Range.InsertAfter(lstDatosCampos["snombrepro"]);
                    table.Cell(2, 2).Range.InsertAfter(lstDatosCampos["snombreabo"]);
                    table.Cell(3, 1).Range.InsertAfter(lstDatosCampos["contactopro"]);
                    table.Cell(3, 2).Range.InsertAfter(lstDatosCampos["contactoabo"]);
                    // calcular letras para poner en negrita la cadena expediente
                    int numCaracteres = table.Cell(1, 1).Range.Characters.Count;
                    for (int i = 1; i < numCaracteres; i++)
                        table.Cell(1, 1).Range.Characters[i].Font.Bold = 1;

                    table.Cell(4, 1).Range.InsertAfter(lstDatosCampos["email_procu"]);
                    table.Cell(4, 2).Range.Font.Bold = 1;
                    table.Cell(4, 2).Range.InsertAfter(lstDatosCampos["refCliente"]);

                    // Closing with wdSaveChanges writes the header into the file. appword is then
                    // set to null so the finally block does not quit Word a second time.
                    object saveOption = Microsoft.Office.Interop.Word.WdSaveOptions.wdSaveChanges;
                    doc.Close(ref saveOption, ref nullobj, ref nullobj);
                    appword.Quit(ref nullobj, ref nullobj, ref nullobj);
                    appword = null;
                }
                else
                    MessageBoxHelper.ShowInfo("No se ha podido insertar la cabecera en el documento: {0}", rutaAbsolutaFichero);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError(string.Format("Error al generar cabecera expediente en el fichero :{0}{1}{2}", rutaAbsolutaFichero, Environment.NewLine, ex.ToString()));
            }
            finally
            {
                // appword is still set here only when an exception skipped the normal close, so
                // Word is quit without saving. The inner catch keeps a failing Quit from escaping
                // the method.
                try
                {
                    object noGuardar = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                    if (appword != null) appword.Quit(ref noGuardar, ref nullobj, ref nullobj);
                }
                catch (Exception ex)
                {
                    Modelo.Logs.LogManager.RecordError("Error al cerrar Word: " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Builds the header values and always returns all seven keys, so the indexer calls in
        /// InsertarCabeceraExpediente find every key. A key stays empty when its related record is
        /// absent. If a lookup throws, the keys set before the error keep their values and the rest
        /// stay empty. Example: expediente 15 with iyear 30 gives refExpediente "15/30".
        /// </summary>
        private static Dictionary<string, string> ObtenerDatosCabeceraExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            Dictionary<string, string> datos = new Dictionary<string, string>();
            List<string> lstCampos = new List<string>() { "refExpediente", "refCliente", "snombrepro", "contactopro", "email_procu", "snombreabo", "contactoabo" };
            foreach (string campo in lstCampos)
                datos.Add(campo, "");

            try
            {
                Modelo.Entidades.expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                datos["refExpediente"] = String.Format("{0}/{1}", expediente.expediente, expediente.iyear);
                if (expediente.codcliente.HasValue)
                {
                    Modelo.Entidades.clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, expediente.codcliente.Value, true);
                    datos["refCliente"] = ConcatenarValores(expediente.srefcliente, cliente.snombrecli);
                }
                if (expediente.codabopro.HasValue)
                {
                    Modelo.procurad procurador = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(instancia, numEmpresa, expediente.codabopro.Value);
                    datos["snombrepro"] = procurador.snombrepro;
                    datos["contactopro"] = ConcatenarValores(procurador.stelefonopro, procurador.sfaxpro,"Tlf. ","Fax ");
                    datos["email_procu"] = procurador.email;
                }
                if (expediente.codpropro.HasValue)
                {
                    Modelo.abogados abogado = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(instancia, numEmpresa, expediente.codpropro.Value);
                    datos["snombreabo"] = abogado.snombreabo;
                    datos["contactoabo"] = ConcatenarValores(abogado.stelefonoabo, abogado.sfaxabo, "Tlf. ", "Fax ");
                }
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError("Error al leer datos de cabecera expediente: " + ex.ToString());
            }
            return datos;
        }

        /// <summary>
        /// Joins two values with optional prefixes and adds " - " only when both values are
        /// non-empty; the prefixes are always written. Example: ("A", "B", "Tlf. ", "Fax ") gives
        /// "Tlf. A - Fax B". ("", "B", "Tlf. ", "Fax ") gives "Tlf. Fax B". Two nulls without
        /// prefixes give "".
        /// </summary>
        private static string ConcatenarValores(string valor1, string valor2, string cabecera1 = null, string cabecera2 = null)
        {
            bool separador = (valor1 ?? "").Length > 0 && (valor2 ?? "").Length > 0;
            return string.Format("{0}{1}{2}{3}{4}", cabecera1, valor1, separador ? " - " : "", cabecera2, valor2);
        }

        /// <summary>
        /// Resolves a template id and an absolute file path from the configuration stored under the
        /// plantillaDef name; a configured id counts only when it is greater than 0. A selection
        /// dialog limited to tipoPlantilla opens in three cases: no id is configured, the
        /// description is empty, or the file is missing on disk. Cancelling sets idplantilla to
        /// null, while fichero keeps any path computed from the configuration.
        /// </summary>
        public static void ObtenerDatosPlantilla(string instancia, int numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef plantillaDef, Modelo.Plantillas.tipoPlantilla tipoPlantilla, out int? idplantilla, out string fichero)
        {
            idplantilla = null;
            fichero = null;
            var config = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, plantillaDef.ToString(), null);
            if (config.valor > 0)
            {
                idplantilla = config.valor;
                fichero = Modelo.Factorias.Servicios.ServicioPlantillas.ObtenerDescripcionPlantilla(instancia, numEmpresa, idplantilla.Value);
                fichero = Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.directorioPlantillasCRM(instancia), fichero);
            }
            // Example: a configured id 12 whose file was deleted still reaches the dialog, because
            // File.Exists fails even though idplantilla is set.
            if (idplantilla == null || Modelo.Conversores.Cadenas.strVacio(fichero) || !File.Exists(fichero))
            {
                var frmPlantilla = new PantillasWord.frmSelecPlantilla(instancia, numEmpresa, new[] { tipoPlantilla.ToString() });
                if (frmPlantilla.ShowDialog() != DialogResult.OK)
                {
                    idplantilla = null;
                }
                else
                {
                    idplantilla = frmPlantilla.SelectedId(true);
                    fichero = frmPlantilla.SelectedFile();
                }
            }
        }

        private static List<string> addLista(List<string> datosImprimir, int inumexp, int iyear, DateTime dfechaact, int lin, bool EsCliente = true)
        {
            if (EsCliente) datosImprimir.Add(string.Format("{0},-1, {1},{2}", inumexp, dfechaact, lin));
            else datosImprimir.Add(string.Format("{0},{1},{2},{3}", inumexp, iyear, dfechaact, lin));
            return datosImprimir;
        }

        /// <summary>
        /// Checks that a column named "linea" exists before indexing, because indexing Cells by a
        /// missing column name throws. A grid without that column yields -1, which callers treat as
        /// no selected line.
        /// </summary>
        private static int getLinea(DataGridViewRow fila)
        {
            if (fila.Cells.Cast<DataGridViewCell>().FirstOrDefault(x => x.OwningColumn?.Name == "linea") != null)
                return Convert.ToInt32(fila.Cells["linea"].Value);
            else
                return -1;
        }

        /// <summary>
        /// Same guard for the "dfechaact" column; DateTime.MinValue signals a grid without it.
        /// </summary>
        private static DateTime getFechaAct(DataGridViewRow fila)
        {
            if (fila.Cells.Cast<DataGridViewCell>().FirstOrDefault(x => x.OwningColumn?.Name == "dfechaact") != null)
                return Convert.ToDateTime(fila.Cells["dfechaact"].Value);
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Variant that reads a column named "fecha"; the accounts grid in ImprimirPlantillaCuentas
        /// uses it.
        /// </summary>
        private static DateTime getFecha(DataGridViewRow fila)
        {
            if (fila.Cells.Cast<DataGridViewCell>().FirstOrDefault(x => x.OwningColumn?.Name == "fecha") != null)
                return Convert.ToDateTime(fila.Cells["fecha"].Value);
            else
                return DateTime.MinValue;
        }

        /// <summary>
        /// Prints a template for rows selected in a history grid. Depending on the configuration
        /// and the email flag, it uses the new engine, sends an email, or calls the legacy
        /// EnviarDatos printer. Only the new engine's print path returns a file path; the other
        /// paths return null. An empty row array returns null before anything is read.
        /// </summary>
        public static string ImprimirPlantilla(ContextoUsu contexto, DataGridViewRow[] filas, int idplantilla, bool blineaSelec, bool bimprimirEnEmail = false, EnviarDatos.tipoAdjCorreo tipoAdj = EnviarDatos.tipoAdjCorreo.Ninguno, string rutaPlan = "", string correos = "", string asunto = "", accionImprimir accion = accionImprimir.imprimir, bool enPdf = false, int inumexp = -1, int iyear = -1, int icodopor = -1, Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp tipoPestana = Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp.Ninguna)
        {
            string resultado = null;
            if (filas.Length == 0) return resultado;
            // icodopor > 0 marks a client call. With no client and iyear <= 0 the call is an
            // asunto, and inumexp holds the client code. Examples: icodopor 7 gives a client call.
            // icodopor -1 with iyear 0 gives an asunto. icodopor -1 with iyear 5 gives a case-file
            // print keyed by inumexp and iyear.
            bool EsCliente = (icodopor > 0);
            bool EsAsunto = (!EsCliente && iyear <= 0);

            int lin = -1;
            int selLinepos = -1;
            DateTime fechactu = DateTime.MinValue;
            DateTime fechaSelecAct = DateTime.MinValue;
            List<string> datosImprimir = new List<string>();
            // bcarpeta records a multi-row selection; it is also forwarded to the legacy printer.
            // When several rows are selected with blineaSelec, each row becomes a selection string
            // and the first row supplies the reference line and date.
            bool bcarpeta = (filas.Length > 1);
            if (blineaSelec && bcarpeta)
            {
                bool bPrimero = true;
                foreach (DataGridViewRow fila in filas)
                {
                    int res = fila.Index;
                    lin = getLinea(fila);
                    fechactu = getFechaAct(fila);
                    datosImprimir = addLista(datosImprimir, inumexp, iyear, fechactu, lin, true);
                    if (bPrimero)
                    {
                        selLinepos = lin;
                        fechaSelecAct = fechactu;
                        bPrimero = false;
                    }
                }
            }
            else
            {
                lin = getLinea(filas[0]);
                fechactu = getFechaAct(filas[0]);
                // The reference line and date are kept only when both cells held real values. A
                // grid lacking either column leaves selLinepos at -1 and fechaSelecAct at
                // MinValue.
                if (lin >= 0 && fechactu != DateTime.MinValue)
                {
                    selLinepos = lin;
                    fechaSelecAct = fechactu;
                }
                // With a single row, a selection string is added only for the new engine, and
                // always in client format.
                if (blineaSelec && contexto.configuracion.busarplantillaswordnet)
                    datosImprimir = addLista(datosImprimir, inumexp, iyear, fechactu, lin, true);
            }

            // Below, only the presence of the "inumexp" key is read, to decide whether the legacy
            // call receives iyear or -1.
            var variablesCampos = new Dictionary<string, object>() { { "dfechaact", fechactu }, { "linea", lin } };
            if (EsAsunto)
                variablesCampos.Add("icodcli", inumexp);
            else if (EsCliente)
                variablesCampos.Add("icodcli", icodopor);
            else
            {
                variablesCampos.Add("inumexp", inumexp);
                variablesCampos.Add("iyear", iyear);
            }

            // busarplantillaswordnet selects the new template engine; otherwise printing is
            // delegated to the legacy EnviarDatos.ImprimirPlantilla.
            if (contexto.configuracion.busarplantillaswordnet)
            {
                Modelo.Plantillas.tipoPlantilla tipoPlantilla;
                TipoAdjunto tipoAdjun;
                if (EsAsunto || EsCliente)
                {
                    tipoPlantilla = Modelo.Plantillas.tipoPlantilla.Cliente;
                    tipoAdjun = TipoAdjunto.ActuacionCliente;
                }
                else
                {
                    tipoPlantilla = Modelo.Plantillas.tipoPlantilla.Actuacion;
                    tipoAdjun = TipoAdjunto.ActuacionExpediente;
                }
                // For email, the template is rendered as HTML to a temporary file and passed to
                // EnviarDatos.EnviarCorreo with the selection strings. Nothing is stored as an
                // attachment on this path, and null is returned.
                if (bimprimirEnEmail)
                {
                    string rutafichero = imprimirPlantillaTemporal(contexto.instancia, contexto.numEmpresa, contexto.configuracion, rutaPlan, idplantilla, tipoPlantilla, inumexp, iyear, datosImprimir, true, tipoPestana);
                    EnviarDatos.EnviarCorreo(contexto.numEmpresa, contexto.operador, inumexp, iyear, (int)tipoAdj, correos, asunto, "", -1, fechaSelecAct, selLinepos, (int)tipoAdj, -1, rutafichero, -1, datosImprimir);
                }
                else
                {
                    int? impPdf = contexto.configuracion.bImpDocpdf;
                    // PDF is forced in three cases: the caller asks for it, bImpDocpdf equals 1,
                    // or the action is a signing action on this attachment kind as defined by
                    // esFirma.
                    resultado = imprimirPlantilla(contexto, rutaPlan, idplantilla, tipoPlantilla, inumexp, iyear, tipoAdjun, datosImprimir, fechaSelecAct, selLinepos, "", (enPdf || (impPdf == 1) || esFirma(accion, tipoAdjun)), accion: accion, tipoPestana: tipoPestana);
                }
            }
            else
            {
                if (variablesCampos.ContainsKey("inumexp"))
                {
                    EnviarDatos.ImprimirPlantilla(inumexp, idplantilla, iyear, lin, fechactu, null, null, null, Convert.ToInt16(bimprimirEnEmail), Convert.ToInt16(blineaSelec), -1, datosImprimir, EnviarDatos.origenTipoImpresion.Ninguno, false, tipoAdj, bcarpeta);
                }
                else
                {
                    EnviarDatos.ImprimirPlantilla(inumexp, idplantilla, -1, lin, fechactu, null, null, null, Convert.ToInt16(bimprimirEnEmail), Convert.ToInt16(blineaSelec), -1, datosImprimir, EnviarDatos.origenTipoImpresion.Ninguno, false, tipoAdj, bcarpeta);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Si el valor bmostrarcboLinea es True , mostrara la pantalla de seleccion y se asignara el check en bmostrarcboLinea false.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="blineaSelec"></param>
        /// <param name="bmostrarcboLinea"></param>
        /// <returns></returns>
        public static Modelo.Entidades.Plantillas.linedcto SeleccionarPlantillaWord(string instancia, int numEmpresa, out bool blineaSelec, bool bmostrarcboLinea = false, bool EsCliente = true, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCli = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, Modelo.Plantillas.tipoPlantilla tipoPlant = Modelo.Plantillas.tipoPlantilla.Ninguna, bool mostrarSelecPlantilla = false, bool TienePredef = true)
        {
            // The template type comes from tipoPlant when one is given. Otherwise it comes from
            // the client type for client calls, or is Actuacion for case files.
            int idplantilla = -1;
            Modelo.Plantillas.tipoPlantilla tipoPlantilla;
            if (tipoPlant != Modelo.Plantillas.tipoPlantilla.Ninguna) tipoPlantilla = tipoPlant;
            else
            {
                if (EsCliente) tipoPlantilla = Modelo.Factorias.Servicios.ServicioPlantillas.GetTipoplantillaFromTipocliente(tipoCli);
                else tipoPlantilla = Modelo.Plantillas.tipoPlantilla.Actuacion;
            }

            // Maps the template type to the predefined-template slot checked next. Ninguna is kept
            // when TienePredef is false, and also for the four types listed near the end. Any type
            // not listed falls to CarpetaAbierta.
            var tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Ninguna;
            if (TienePredef)
            {
                if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Actuacion)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Carpeta;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Beneficiarios)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Efecto;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.FichaCliente)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Cliente;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Plazosvc)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Previsiones;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Gasto)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.BoletinPredeterminado;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Liquidacion)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Ingreso;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Conta3)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Remesa;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Efecto)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Recibo;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Orden)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Orden;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.FacturasProv)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.FacturaRecibida;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Inmuebles)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Inmueble;
                else if (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Parentesco || tipoPlantilla == Modelo.Plantillas.tipoPlantilla.IncidenciaHorario || tipoPlantilla == Modelo.Plantillas.tipoPlantilla.MaquinitaCaja || tipoPlantilla == Modelo.Plantillas.tipoPlantilla.ParteTrabajo)
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.Ninguna;
                else
                    tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.CarpetaAbierta;
            }

            // A predefined template is used without asking unless mostrarSelecPlantilla forces the
            // dialog. In that case blineaSelec simply mirrors bmostrarcboLinea.
            var linea = AuxPlantillaPredef.imprimirConPlantillaPredefinida(instancia, numEmpresa, tipoPlanPredef);
            string plantilla = "";
            if (linea != null && !mostrarSelecPlantilla)
            {
                idplantilla = linea.id;
                plantilla = linea.plantilla;
                blineaSelec = bmostrarcboLinea;
            }
            else
            {
                var frmPlantilla = new PantillasWord.frmSelecPlantilla(instancia, numEmpresa, new[] { tipoPlantilla.ToDescription() }, bmostrarcboLinea, 0, tipoPlanPredef);
                if (frmPlantilla.ShowDialog() == DialogResult.OK)
                {
                    // The line-selection choice is read from the dialog only when its combo was
                    // shown. Cancelling the dialog yields blineaSelec false.
                    if (bmostrarcboLinea) blineaSelec = frmPlantilla.SelectedTipoLinea();
                    else blineaSelec = false;
                    idplantilla = frmPlantilla.SelectedId(true);
                    plantilla = frmPlantilla.SelectedFile();
                }
                else blineaSelec = false;
            }
            // After a cancel, the result has id -1 and an empty plantilla, so callers check the id
            // before printing.
            return new Modelo.Entidades.Plantillas.linedcto() { id = idplantilla, plantilla = plantilla };
        }

        /// <summary>
        /// Renders the template to a file and returns its path, Item2 of the engine's result,
        /// without storing or opening it. The email paths in this class call it with html true.
        /// </summary>
        public static string imprimirPlantillaTemporal(string instancia, int numEmpresa, config configuracion, string rutaPlantilla, int idPlantilla, Modelo.Plantillas.tipoPlantilla tipoPlantilla, int icod, int iyear, List<string> datosSeleccion = null, bool html = false, Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp tipoPestana = Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp.Ninguna, string nombreDocumento = null)
        {
            var reemplazarCampos = new Modelo.PlantillasWord.ReemplazarCamposWord();
            return reemplazarCampos.SustituirWord(instancia, numEmpresa, configuracion, rutaPlantilla, idPlantilla, tipoPlantilla, icod, iyear, datosSeleccion, html, nombreDocumento, null, true, tipoPestana, graphContext: AppContext.AppContext.GraphContext).Item2;
        }

        /// <summary>
        /// Metodo para Imprimir plantillas word que no vienen del grid 
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="rutaPlantilla"></param>
        /// <param name="idPlantilla"></param>
        /// <param name="tipoPlantilla"></param>
        /// <param name="icod"></param>
        /// <param name="iyear"></param>
        /// <param name="tipoAdj"></param>
        /// <param name="datosSeleccion"></param>
        /// <param name="dfechaact"></param>
        /// <param name="linea"></param>
        /// <param name="nombreCajaTexto"></param>
        /// <param name="bPdf"></param>
        /// <param name="datosAux"></param>
        /// <param name="enBloque"></param>
        /// <param name="accion"></param>
        /// <param name="idcarpeta"></param>
        /// <param name="crearCabecera"></param>
        /// <param name="tipoAdjun"></param>
        public static string imprimirPlantilla(ContextoUsu contexto, string rutaPlantilla, int idPlantilla, Modelo.Plantillas.tipoPlantilla tipoPlantilla,
                                        int icod, int iyear, TipoAdjunto tipoAdj, List<string> datosSeleccion = null, DateTime? dfechaact = null, int linea = -1, string nombreCajaTexto = "",
                                        bool bPdf = false, List<string> datosAux = null, bool enBloque = false, accionImprimir accion = accionImprimir.imprimir, int? idcarpeta = null, bool crearCabecera = true, Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp tipoPestana = Modelo.PlantillasWord.Auxiliar.AuxDocWord.tipoPestanaImp.Ninguna, int? origen = null, int iCodCliPreviaExp = -1, int? tipoAdjun = null, bool previsualizarWord=false, bool silent=false)
        {
            // Fills the template with the case-file or client key (icod, iyear), the selection
            // strings and any extra data. guardarDocumentoOAdjunto then stores the file under
            // tipoAdj and runs accion. The value returned is that method's result: the final local
            // file path, or "".
            var reemplazarCampos = new Modelo.PlantillasWord.ReemplazarCamposWord();
            // The shared static data is attached to this engine instance before the fill call.
            reemplazarCampos.DatosSinMacro = DatosExportacionWord;
            var docItem2 = reemplazarCampos.SustituirWord(contexto.instancia, contexto.numEmpresa, contexto.configuracion, rutaPlantilla, idPlantilla, tipoPlantilla, icod, iyear, datosSeleccion, false, nombreCajaTexto, datosAux, crearCabecera, tipoPestana, graphContext: AppContext.AppContext.GraphContext);
            return guardarDocumentoOAdjunto(contexto, rutaPlantilla, idPlantilla, docItem2.Item2, icod, iyear, tipoAdj, datosSeleccion, dfechaact, linea, nombreCajaTexto, bPdf, enBloque, accion, idcarpeta, origenPrevias: origen, iCodCliPreviaExp: iCodCliPreviaExp, tipoAdjun: tipoAdjun, previsualizarWord: previsualizarWord, silent: silent);
        }

        public static string imprimirPlantilla(ContextoUsu contexto, string rutaPlantilla, int idPlantilla, Modelo.Plantillas.tipoPlantilla tipoPlantilla,
                                        int icod, int iyear, TipoAdjunto tipoAdj, bool writeBlock)
        {
            // writeBlock is forwarded as bPdf, so true converts the generated document to PDF
            // before it is stored. Every other option takes its default.
            return imprimirPlantilla(contexto, rutaPlantilla, idPlantilla, tipoPlantilla, icod, iyear, tipoAdj, bPdf: writeBlock);
        }

        /// <summary>
        /// Metodo para Imprimir plantillas word Cobros/Cuentas donde se tiene que guardar asignado a una linea de un grid 
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="rutaPlantilla"></param>
        /// <param name="idPlantilla"></param>
        /// <param name="tipoPlantilla"></param>
        /// <param name="listaParametros"></param>
        /// <param name="tipoAdj"></param>
        /// <param name="bPdf"></param>
        /// <param name="enBloque"></param>
        /// <param name="accion"></param>
        /// <param name="idcarpeta"></param>
        /// <param name="dfechaAct"></param>
        /// <param name="linea"></param>
        /// <param name="datosSeleccion"></param>
        /// <param name="tipoAdjun"></param>
        public static string imprimirPlantilla(ContextoUsu contexto, string rutaPlantilla, int idPlantilla, Modelo.Plantillas.tipoPlantilla tipoPlantilla,
            List<Parametro> listaParametros, TipoAdjunto tipoAdj, bool bPdf = false, bool enBloque = false, accionImprimir accion = accionImprimir.imprimir,
            int? idcarpeta = null, DateTime? dfechaAct = null, int? linea = null, List<string> datosSeleccion = null, int? tipoAdjun = null, bool previsualizarWord = false, bool silent=false, MNGraphContext graphContext = null)                                               
        {
            // Fills the template from a positional parameter list instead of icod and iyear, then
            // takes the attachment keys from that same list by index. The expected layout depends
            // on tipoAdj. Cuentas expects the client code at index 0. When the list has more than
            // 2 entries, the Cobros kind and the Orden, FacturasProv, Conta3 and Efecto templates
            // read up to index 6.
            var reemplazarCampos = new Modelo.PlantillasWord.ReemplazarCamposWord();
            reemplazarCampos.DatosSinMacro = DatosExportacionWord;
            // Only account documents get the generated header.
            bool crearCabecera = (tipoAdj == TipoAdjunto.Cuentas);
            var docItem2 = reemplazarCampos.SustituirWord(contexto.instancia, contexto.numEmpresa, contexto.configuracion, rutaPlantilla, idPlantilla, tipoPlantilla, listaParametros, datosSeleccion, false, graphContext: AppContext.AppContext.GraphContext, crearCabecera:crearCabecera);

            int inumfactura = -1;
            int iyearfact = -1;
            int icodsubusu = -1;
            int icodproforma = -1;
            string serieFactura = null;
            int icodcli = -1;
            int iyear = -1;

            int Norden = -1;
            IFactura factura = null;

            // Layout example for Cobros with seven entries. [5] and [6] are read as case number
            // and year to find the owning client, with [4] as the fallback. The Cobros branch
            // further down then overwrites icodcli with [1] and reads [0] as Norden.
            if (tipoAdj == TipoAdjunto.Cuentas)
                icodcli = (int)listaParametros[0].valor;
            else
            {
                if (listaParametros.Count > 2)
                {
                    if (tipoAdj == TipoAdjunto.Cobros ||
                        (tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Orden ||
                         tipoPlantilla == Modelo.Plantillas.tipoPlantilla.FacturasProv ||
                         tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Conta3 ||
                         tipoPlantilla == Modelo.Plantillas.tipoPlantilla.Efecto))
                    {
                        iyear = (int)listaParametros[6].valor;
                        icodcli = (int)listaParametros[5].valor;
                        var exped = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(contexto.instancia, contexto.numEmpresa, icodcli, iyear, false);
                        if (exped != null && exped.codcliente.HasValue)
                            icodcli = exped.codcliente.Value;
                        else
                            icodcli = (int)listaParametros[4].valor;
                    }
                    else
                        icodcli = (int)listaParametros[4].valor;

                    // For lists longer than 2 entries, [0], [1] and [2] are the invoice year,
                    // number and sub-user. With 2 or fewer entries these stay -1.
                    iyearfact = (int)listaParametros[0].valor;
                    inumfactura = (int)listaParametros[1].valor;
                    icodsubusu = (int)listaParametros[2].valor;
                }
                // Facturas reads the series from [3] and loads the invoice. The proforma-like
                // kinds read a proforma code from [3] instead. The loaded object lets
                // guardarDocumentoOAdjunto file the document under that invoice.
                if (tipoAdj == TipoAdjunto.Facturas)
                {
                    serieFactura = Convert.ToString(listaParametros[3].valor);
                    factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(contexto.instancia, contexto.numEmpresa, inumfactura, iyearfact, icodsubusu, serieFactura, false);
                }
                else if (tipoAdj == TipoAdjunto.Proformas || tipoAdj == TipoAdjunto.Presupuestos || tipoAdj == TipoAdjunto.Albaranes || tipoAdj == TipoAdjunto.Pedidos || tipoAdj == TipoAdjunto.ParteTrabajo)
                {
                    icodproforma = Convert.ToInt32(listaParametros[3].valor);
                    factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerProforma(contexto.instancia, contexto.numEmpresa, inumfactura, iyearfact, icodsubusu, icodproforma);
                }
                else if (tipoAdj == TipoAdjunto.Cobros)
                {
                    Norden = (int)listaParametros[0].valor;
                    icodcli = (int)listaParametros[1].valor;
                }
            }
            // icodcli and iyear are passed as the attachment owner, and a null linea becomes -1.
            return guardarDocumentoOAdjunto(contexto, rutaPlantilla, idPlantilla, docItem2.Item2, icodcli, iyear, tipoAdj, datosSeleccion, dfechaAct, linea??-1, "", 
                bPdf, enBloque, accion, idcarpeta, factura, tipoAdjun: tipoAdjun, previsualizarWord: previsualizarWord, silent: silent);
        }

        /// <summary>
        /// Stores the generated file as an attachment and runs the requested action. tipoadjun
        /// decides which attachment list receives the file, and tipoDir decides which configured
        /// directory. refAnoSel and refEjerSel carry the year references for the follow-up email.
        /// It returns "" when docItem2 is null, when tipoAdj has no storage branch, or when the
        /// import never calls back. At the end, the folder holding docItem2 is deleted recursively,
        /// so the generated file must sit in a folder of its own.
        /// </summary>
        private static string guardarDocumentoOAdjunto(ContextoUsu contexto, string rutaPlantilla, int idPlantilla, string docItem2, int icod, int iyear, 
                                        TipoAdjunto tipoAdj, List<string> datosSeleccion = null, DateTime? dfechaact = null, int linea = -1, string nombreCajaTexto = "",
                                        bool bPdf = false, bool enBloque = false, accionImprimir accion = accionImprimir.imprimir, int? idcarpeta = null, IFactura factura = null, int? origenPrevias = null,
                                        int iCodCliPreviaExp = -1, int? tipoAdjun = null, bool previsualizarWord=false, bool silent = false)
        {
            string resultado = "";
            ObtenerConfiguracion.tipoDirectorio tipoDir = ObtenerConfiguracion.tipoDirectorio.Adjuntos;
            int refAnoSel = -1;
            int refEjerSel = -1;

            int inumfactura = -1;
            int iyearfact = -1;
            int icodsubusu = -1;
            int tipoPrefSerie = -1;
            string serieFactura = null;

            if (docItem2 != null)
            {
                var ocultarSelec = tipoAdj == TipoAdjunto.ActuacionExpediente;
                frmSeleccionarAdjunto.Tipo tipoadjun;
                if (tipoAdj == TipoAdjunto.Tratamiento)
                    tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosTratamiento;
                else if (tipoAdj == TipoAdjunto.Cobros)
                    tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPrevCobros;
                else if (tipoAdj == TipoAdjunto.PreviasCli)
                {
                    // origenPrevias 2 to 5 choose the matching list of previous items; null or any
                    // other value falls back to the first list. Example: origen 4 on a PreviasExp
                    // document gives AdjuntosPreviasExp2.
                    switch (origenPrevias)
                    {
                        case 2:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli;
                            break;
                        case 3:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli1;
                            break;
                        case 4:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli2;
                            break;
                        case 5:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli3;
                            break;
                        default:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasCli;
                            break;
                    }
                }
                else if (tipoAdj == TipoAdjunto.PreviasExp)
                {
                    switch (origenPrevias)
                    {
                        case 2:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp;
                            break;
                        case 3:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp1;
                            break;
                        case 4:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp2;
                            break;
                        case 5:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp3;
                            break;
                        default:
                            tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosPreviasExp;
                            break;
                    }
                }
                else if (tipoAdj == TipoAdjunto.Facturas)
                    tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosFactura;
                else if (tipoAdj == TipoAdjunto.Proformas || tipoAdj == TipoAdjunto.Presupuestos || tipoAdj == TipoAdjunto.Albaranes || tipoAdj == TipoAdjunto.Pedidos || tipoAdj == TipoAdjunto.ParteTrabajo)
                    tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosProforma;
                else if (ocultarSelec)
                    tipoadjun = bPdf ? frmSeleccionarAdjunto.Tipo.AdjuntoCarpetaActuacionPdf : frmSeleccionarAdjunto.Tipo.AdjuntoCarpetaActuacion;
                else if (tipoAdj == TipoAdjunto.Cuentas)
                    tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosCuentas;
                else
                    tipoadjun = bPdf ? frmSeleccionarAdjunto.Tipo.AdjuntoExpPdf : frmSeleccionarAdjunto.Tipo.AdjuntoExp;

                // After conversion, docItem2 names the PDF, placed beside the original because
                // usarTemp is false. If conversion fails, a warning is shown and docItem2 becomes
                // "".
                if (bPdf) docItem2 = ConvertirDocaAPdf(docItem2, false, true);

                // Each storage branch assigns resultado only inside its callback, so the return
                // value depends on the import helper raising that callback. The kinds grouped at
                // the end of the switch store nothing and leave "".
                switch (tipoAdj)
                {
                    case TipoAdjunto.Cliente:
                    case TipoAdjunto.Expediente:
                    case TipoAdjunto.Contrario:
                        // Client, case-file and opposing-party documents go through the ficha
                        // import. For Expediente, the year is kept as the email reference.
                        AdjuntoHelper.RealizarImportacionFicha(contexto, icod, iyear, new[]{ docItem2 }, ((sender, args) => {
                            resultado = RealizarAccion(contexto.instancia, contexto.numEmpresa, enBloque, args, tipoAdj, accion, tipoDir, contexto.operador, previsualizarWord);
                        }), tipoAdj: tipoAdj, altaDocWeb: true, idtipoadjun:tipoAdjun, silent: silent);
                        if (tipoAdj == TipoAdjunto.Expediente)
                            refAnoSel = iyear;
                        break;

                    case TipoAdjunto.ActuacionCliente:
                    case TipoAdjunto.ActuacionExpediente:
                    case TipoAdjunto.Tratamiento:
                        // History documents go to AdjuntosHistorial when they are treatments or
                        // PDFs, and to the normal attachment folder otherwise. The callback
                        // captures tipoDir, and RealizarAccion rebuilds the file path from that
                        // directory. So the value set here must match where the import writes the
                        // file.
                        if (tipoAdj == TipoAdjunto.Tratamiento) tipoDir = ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial;
                        else tipoDir = bPdf ? ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial : ObtenerConfiguracion.tipoDirectorio.Adjuntos;
                        if (bPdf) refAnoSel = iyear; 
                        AdjuntoHelper.RealizarImportacionPorTipo(contexto, tipoadjun, AdjuntoHelper.convertirAdjuntoClase(new[] { docItem2 }, tipoAdj, contexto.instancia, contexto.numEmpresa), tipoDir, false, icod, iyear, dfechaact, linea, -1, -1, -1, -1, null, -1, ocultarSelec, false,
                                ((sender, args) =>
                                {
                                    resultado = RealizarAccion(contexto.instancia, contexto.numEmpresa, enBloque, args, tipoAdj, accion, tipoDir, contexto.operador, previsualizarWord);
                                }), true, contexto.configuracion.altaDocWeb, TipoAdjunto.Ninguno, idcarpeta, false, null, tipoAdjun, silent);
                        break;
                    case TipoAdjunto.Oportunidades:
                    case TipoAdjunto.BoletinOportunidad:
                        tipoDir = ObtenerConfiguracion.tipoDirectorio.DocumentosOportunidad;
                        tipoadjun = frmSeleccionarAdjunto.Tipo.DocumentosOportunidad;
                        // Opportunity documents pass the year as the exercise reference and -1 as
                        // iyear; the prescription branch below does the same.
                        refEjerSel = iyear;
                        AdjuntoHelper.RealizarImportacionPorTipo(contexto, tipoadjun,
                                AdjuntoHelper.convertirAdjuntoClase(new[] { docItem2 }, tipoAdj, contexto.instancia, contexto.numEmpresa), tipoDir, false,
                                icod, -1, dfechaact, linea, iyear, -1, -1, -1, null, -1, ocultarSelec, false, ((sender, args) =>
                                {
                                    resultado = RealizarAccion(contexto.instancia, contexto.numEmpresa, enBloque, args, tipoAdj, accion, tipoDir, contexto.operador, previsualizarWord);
                                }), true, contexto.configuracion.altaDocWeb, TipoAdjunto.Ninguno, null, false, null, tipoAdjun, silent);
                        break;
                    case TipoAdjunto.Recetas:
                        tipoDir = ObtenerConfiguracion.tipoDirectorio.Adjuntos;
                        tipoadjun = frmSeleccionarAdjunto.Tipo.AdjuntosRecetas;
                        refEjerSel = iyear;
                        AdjuntoHelper.RealizarImportacionPorTipo(contexto, tipoadjun,
                                AdjuntoHelper.convertirAdjuntoClase(new[] { docItem2 }, tipoAdj, contexto.instancia, contexto.numEmpresa), tipoDir, false,
                                icod, -1, dfechaact, linea, iyear, -1, -1, -1, null, -1, ocultarSelec, false, ((sender, args) =>
                                {
                                    resultado = RealizarAccion(contexto.instancia, contexto.numEmpresa, enBloque, args, tipoAdj, accion, tipoDir, contexto.operador, previsualizarWord);
                                }), true, contexto.configuracion.altaDocWeb, TipoAdjunto.Ninguno, null, false, null, null, silent);
                        break;
                    case TipoAdjunto.PreviasCli:
                    case TipoAdjunto.PreviasExp:
                        // For case-file previous items, the owner is the client code supplied by
                        // the caller, not icod.
                        if (tipoAdj == TipoAdjunto.PreviasExp) icod = iCodCliPreviaExp;
                        AdjuntoHelper.RealizarImportacionPorTipo(contexto, tipoadjun,
                                AdjuntoHelper.convertirAdjuntoClase(new[] { docItem2 }, tipoAdj, contexto.instancia, contexto.numEmpresa), tipoDir, false,
                                icod, iyear, dfechaact, linea, -1, -1, -1, -1, null, -1, false, false, ((sender, args) =>
                                {
                                    resultado = RealizarAccion(contexto.instancia, contexto.numEmpresa, enBloque, args, tipoAdj, accion, tipoDir, contexto.operador, previsualizarWord);
                                }), true, contexto.configuracion.altaDocWeb, tipoAdj, null, false, null, null, silent);
                        break;
                    case TipoAdjunto.Facturas:
                    case TipoAdjunto.Proformas:
                    case TipoAdjunto.Presupuestos:
                    case TipoAdjunto.Albaranes:
                    case TipoAdjunto.Pedidos:
                    case TipoAdjunto.ParteTrabajo:
                    case TipoAdjunto.Cobros:
                        // With a loaded invoice, the document is filed under its sub-user, year
                        // and number, plus the series for invoices or the proforma type otherwise.
                        // A Cobros call without an invoice is filed by exercise year and tagged
                        // with the Cobros origin.
                        var TipoAdjunFactura = TipoAdjunto.Ninguno;
                        if (factura != null)
                        {
                            icodsubusu = factura.codsubusu;
                            inumfactura = factura.inumfactura;
                            iyearfact = factura.yearfact;

                            if (tipoAdj == TipoAdjunto.Facturas)
                                serieFactura = ((facturas)factura).serie;
                            else
                                tipoPrefSerie = ((proforma)factura).tipoprof;
                        }
                        else
                        {
                            if (tipoAdj == TipoAdjunto.Cobros)
                            {
                                refEjerSel = iyear;
                                TipoAdjunFactura = TipoAdjunto.Cobros;
                            }
                        }

                        AdjuntoHelper.RealizarImportacionPorTipo(contexto, tipoadjun,
                                AdjuntoHelper.convertirAdjuntoClase(new[] { docItem2 }, tipoAdj, contexto.instancia, contexto.numEmpresa), tipoDir, false,
                                icod, -1, null, -1, refEjerSel, icodsubusu, iyearfact, inumfactura, serieFactura, tipoPrefSerie, ocultarSelec, false,
                                ((sender, args) =>
                                {
                                    resultado = RealizarAccion(contexto.instancia, contexto.numEmpresa, enBloque, args, tipoAdj, accion, tipoDir, contexto.operador, previsualizarWord);
                                }), true, contexto.configuracion.altaDocWeb, TipoAdjunFactura, idcarpeta, false, null, null, silent);
                        break;
                    case TipoAdjunto.Cuentas:
                        AdjuntoHelper.RealizarImportacionPorTipo(contexto, tipoadjun,
                                AdjuntoHelper.convertirAdjuntoClase(new[] { docItem2 }, TipoAdjunto.Cuentas, contexto.instancia, contexto.numEmpresa), tipoDir, false,
                                icod, -1, dfechaact, linea, -1, -1, -1, -1, null, -1, false, false,
                                ((sender, args) =>
                                {
                                    resultado = RealizarAccion(contexto.instancia, contexto.numEmpresa, enBloque, args, TipoAdjunto.Cuentas, accion, tipoDir, contexto.operador, previsualizarWord);
                                }), true, contexto.configuracion.altaDocWeb, tipoAdj, idcarpeta, false, null, null, silent);
                        break;

                    case TipoAdjunto.Contacto:
                    case TipoAdjunto.Procurador:
                    case TipoAdjunto.Abogado:
                    case TipoAdjunto.Poder:
                    case TipoAdjunto.Notaria:
                    case TipoAdjunto.Inmuebles:
                    case TipoAdjunto.Inmobiliarias:
                    case TipoAdjunto.FacturaRecibida:
                    case TipoAdjunto.OporPredef:
                    case TipoAdjunto.Promotoras:
                        break;
                }

                // Opportunity bulletins and the imprimirYEnviar and firmaWeb actions mail the
                // stored file. firmaWeb marks it as a Direct signing element; the other cases pass
                // -1 cast to the element type.
                if (tipoAdj == TipoAdjunto.BoletinOportunidad || accion == accionImprimir.imprimirYEnviar || accion == accionImprimir.firmaWeb)
                {
                    List<string> adjuntos = new List<string>();
                    adjuntos.Add(resultado);
                    EnviarDatos.EnviarCorreo(contexto.numEmpresa, contexto.operador, icod, refAnoSel, "", "", adjuntos, refEjerSel, null, -1, -1, "", accion == accionImprimir.firmaWeb ? Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.Direct : (Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado) (- 1), -1);
                }
                // Removes the whole directory of the generated file, including the original when a
                // PDF was made from it. resultado points into the configured attachment directory
                // built by RealizarAccion.
                if (File.Exists(docItem2))
                {
                    string dir = Path.GetDirectoryName(docItem2);
                    Directory.Delete(dir, true);
                }
            }
            return resultado;
        }

        /// <summary>
        /// Rebuilds the local path of the first stored attachment from the configured directory for
        /// tipoDir and the attachment's first relative path. It then acts on that file according to
        /// accion. The path is returned in every branch, and callers receive it as the printed
        /// file.
        /// </summary>
        private static string RealizarAccion(string instancia, int numEmpresa, bool enBloque, AdjuntoHelper.AdjuntoCreadoParams args, TipoAdjunto tipoAdj, accionImprimir accion, ObtenerConfiguracion.tipoDirectorio tipoDir, Operador operador, bool previsualizarWord=false)
        {
            var tipoticket = ObtenerConfiguracion.TipoRutaDefecto(instancia);
            string dir = ObtenerConfiguracion.directorio(instancia, numEmpresa, tipoDir, tipoticket);
            string fichero = Modelo.Conversores.Ficheros.PathCombine(dir, args.rutasrelativas.First(), true);
            fichero = Comun.AppContext.AppContext.GestorDocumentacion.SetRutaFicheroLocal(fichero);
            // Certificate signing signs the file first and opens it afterwards.
            if (accion == accionImprimir.imprimirYCertificado)
            {
                AdjuntoHelper.Firmar(instancia, numEmpresa, operador, fichero, args.adjuntos.First(), accion);
                Comun.AppContext.AppContext.GestorDocumentacion.Abrir(fichero);
            }
            else if (accion == accionImprimir.imprimirYWeb)
            {
                // Tablet or mobile signing may first show the document and wait. It then flags the
                // attachment by id and source table through actualizarListaPropiedadesadjun. Files
                // whose extension cannot be signed return before the confirmation message.
                if (previsualizarWord) AdjuntoHelper.ProcesoAdjuntos.AbrirDocumentoYEsperar(fichero, true);
                List<propiedadesAdjun> lstEntidadesAdju = new List<propiedadesAdjun>();
                var entidadAdju = new propiedadesAdjun();
                entidadAdju.idAdjun = ((propiedadesAdjun)args.adjuntos[0]).idAdjun;
                entidadAdju.idTablaOrigen = ((propiedadesAdjun)args.adjuntos[0]).idTablaOrigen;
                lstEntidadesAdju.Add(entidadAdju);
                ServicioPropiedadesAdjun.actualizarListaPropiedadesadjun(instancia, numEmpresa, lstEntidadesAdju, true);


                FirmaElectronica firma = new FirmaElectronica();
                if (!firma.ComprobarExtensionFicheroParaFirmar(args.adjuntos[0].ruta))
                    return fichero;
                // A new topmost form is used as the owner so the message appears above other
                // windows.
                MessageBox.Show(new Form() { TopMost = true }, "El documento se ha marcado como pendiente de Firmar en Tablet/Móvil correctamente");
            }
            else if (esFirmaLocal(accion, tipoAdj))
            {
                // Local signing covers firmaDigital, firmaWacom and firmaNaturalsign on the kinds
                // accepted by esFirma, optionally after a preview.
                if (previsualizarWord) AdjuntoHelper.ProcesoAdjuntos.AbrirDocumentoYEsperar(fichero, true);
                AdjuntoHelper.Firmar(instancia, numEmpresa, operador, fichero, args.adjuntos.First(), accion);
                
            }
            else if (accion == accionImprimir.imprimiryAcceptCorreo || accion == accionImprimir.imprimiryAcceptWhatsapp)
            {
               
                if (previsualizarWord) AdjuntoHelper.ProcesoAdjuntos.AbrirDocumentoYEsperar(fichero, false);

                
                // After the optional preview, only the WhatsApp variant does more; the email
                // acceptance branch stops at the preview. The attachment's concrete entity type
                // decides the owner and origin text. File attachments pass their recorded origin
                // through OrigenATextoOrigen. History items use the fixed label "Adjunto del
                // Historial". Types not matched here send nothing.
                if (accion == accionImprimir.imprimiryAcceptWhatsapp)
                {
                    if (args.adjuntos.First() is Expadjun)
                    {
                        var expAdjunto = args.adjuntos.First() as Expadjun;
                        FirmaElectronica firma = new FirmaElectronica(instancia, numEmpresa, operador, fichero, OrigenATextoOrigen(expAdjunto.origen, expAdjunto.lineaorigen, expAdjunto.fechaorigen, expAdjunto.yearfactor),expAdjunto.fechaorigen ?? new DateTime(), expAdjunto.lineaorigen ?? 0, 
                            expAdjunto.INumExp, expAdjunto.IYear, expAdjunto.idAdjun, FirmaElectronica.TipoOrigen.Expediente, expAdjunto.yearfactor,expAdjunto.numfacturaor,expAdjunto.serieor,expAdjunto.codsubusuor);
                        firma.AceptacionWhatsapp(true);
                    }
                    else if (args.adjuntos.First() is cliadjun)
                    {
                        var cliAdj = args.adjuntos.First() as cliadjun;
                        FirmaElectronica firma = new FirmaElectronica(instancia, numEmpresa, operador, fichero, OrigenATextoOrigen(cliAdj.origen, cliAdj.lineaorigen, cliAdj.fechaorigen, cliAdj.yearfactor),cliAdj.fechaorigen ?? new DateTime(), cliAdj.lineaorigen ?? 0, 
                            cliAdj.icodcli, cliAdj.idAdjun, FirmaElectronica.TipoOrigen.Cliente, cliAdj.yearfactor,cliAdj.numfacturaor,cliAdj.serieor,cliAdj.codsubusuor);
                        firma.AceptacionWhatsapp(true);
                    }
                    else if (args.adjuntos.First() is clidcto)
                    {
                        var cliAdj = args.adjuntos.First() as clidcto;
                        FirmaElectronica firma = new FirmaElectronica(instancia, numEmpresa, operador, fichero, "Adjunto del Historial", cliAdj.fechaactuacion, cliAdj.linea,
                            cliAdj.icodcli, cliAdj.idAdjun, FirmaElectronica.TipoOrigen.Cliente, null, null);
                        firma.AceptacionWhatsapp(true);
                    }
                    else if (args.adjuntos.First() is expedcto)
                    {
                        var expAdj = args.adjuntos.First() as expedcto; 
                        FirmaElectronica firma = new FirmaElectronica(instancia, numEmpresa, operador, fichero, "Adjunto del Historial", expAdj.fechaactuacion, expAdj.linea,
                            expAdj.inumexp, expAdj.iyear, expAdj.idAdjun, FirmaElectronica.TipoOrigen.Expediente, null, null);
                        firma.AceptacionWhatsapp(true);
                    }
                    else if (args.adjuntos.First() is expimage)
                    {
                        var expAdj = args.adjuntos.First() as expimage;
                        FirmaElectronica firma = new FirmaElectronica(instancia, numEmpresa, operador, fichero, "Adjunto del Historial", expAdj.dfechaactuacion, expAdj.linea,
                            expAdj.inumexp, expAdj.iyear, expAdj.idAdjun, FirmaElectronica.TipoOrigen.Expediente, null, null);
                        firma.AceptacionWhatsapp(true);
                    }
                    else if (args.adjuntos.First() is cliimage)
                    {
                        var expAdj = args.adjuntos.First() as cliimage;
                        FirmaElectronica firma = new FirmaElectronica(instancia, numEmpresa, operador, fichero, "Adjunto del Historial", expAdj.dfechaactuacion, expAdj.linea,
                            expAdj.icodcli, expAdj.idAdjun, FirmaElectronica.TipoOrigen.Cliente, null, null);
                        firma.AceptacionWhatsapp(true);
                    }
                }
            }
            else if (accion == accionImprimir.imprimirTicketAgenda)
            {
                // Ticket printing uses the printer name read from registry key AgendaMn, value
                // Printer.
                Modelo.Auxiliar.FileHelper.PrintWithVerb(fichero, Modelo.Configuracion.Registro.leerClave("AgendaMn", "Printer"));
            }
            else if (accion == accionImprimir.imprimirSinPrevisualizar)
            {
                // A new PrinterSettings reports the default printer name. If there is none, the
                // file is opened instead, unless printing in bulk. In the remaining actions, the
                // file is opened unless enBloque is set or the action is imprimirYCorreoDoc or
                // imprimirSilencioso.
                var localPrinter = new PrinterSettings();
                if (!string.IsNullOrEmpty(localPrinter.PrinterName))
                    Modelo.Auxiliar.FileHelper.PrintWithVerb(fichero, localPrinter.PrinterName);
                else if (!enBloque)
                    Comun.AppContext.AppContext.GestorDocumentacion.Abrir(fichero);
            }
            else if (!enBloque && accion != accionImprimir.imprimirYCorreoDoc && accion != accionImprimir.imprimirSilencioso)
                Comun.AppContext.AppContext.GestorDocumentacion.Abrir(fichero);

            return fichero;
        }

        /// <summary>
        /// Maps stored origin codes to the label used in acceptance requests. Codes 1 to 5 also
        /// need a line and date, and codes 6 to 9 need the invoice year; 10, 11, 14 and 16 need
        /// nothing else. Example: origen 3 with line and date gives "Adjunto Previas1". The same
        /// origen without a date gives "Adjunto", as does null.
        /// </summary>
        private static string OrigenATextoOrigen(int? origen, int? lineaorigen, DateTime? fechaorigen, int? yearfactor)
        {
            if (!origen.HasValue)
                return "Adjunto";

            if (origen == 1 && lineaorigen.HasValue && fechaorigen.HasValue)
                return "Adjunto Cuentas";
            if (origen == 2 && lineaorigen.HasValue && fechaorigen.HasValue)
                return "Adjunto Previas";
            if (origen == 3 && lineaorigen.HasValue && fechaorigen.HasValue)
                return "Adjunto Previas1";
            if (origen == 4 && lineaorigen.HasValue && fechaorigen.HasValue)
                return "Adjunto Previas2";
            if (origen == 5 && lineaorigen.HasValue && fechaorigen.HasValue)
                return "Adjunto Previas3";
            if (origen == 6 && yearfactor.HasValue)
                return "Adjunto Factura";
            if (origen == 7 && yearfactor.HasValue)
                return "Adjunto Proforma";
            if (origen == 8 && yearfactor.HasValue)
                return "Adjunto Presupuestos";
            if (origen == 9 && yearfactor.HasValue)
                return "Adjunto Albaranes";
            if (origen == 10)
                return "Formulario";
            if (origen == 11)
                return "Adjunto Pedidos";
            if (origen == 14)
                return "Adjunto Previsión Cobro";
            if (origen == 16)
                return "Documento de Texto Temporal";

            return "Adjunto";
        }


        /// <summary>
        /// Converts a Word file to PDF and moves the result next to it, or into a new subfolder of
        /// the temp path when usarTemp is true. The file name is kept with a .pdf extension, so
        /// carta.docx becomes carta.pdf. An existing PDF with that name is overwritten. Failure
        /// returns "", not null, after an optional warning.
        /// </summary>
        public static string ConvertirDocaAPdf(string docItem2, bool pdfa, bool mostrarError = true, bool usarTemp = false)
        {
            string tempFile = ConvertirAPdfDesdeRutaFicheroWord(docItem2, pdfa);
            if (tempFile == null)
            {
                if (mostrarError) MessageBoxHelper.ShowWarning("No se ha podido convertir a PDF el documento generado.");
                return "";
            }
            else
            {
                string URltemp = !usarTemp ? Path.GetDirectoryName(docItem2) : Path.Combine(Path.GetTempPath(), new Guid().ToString());
                if (usarTemp) Directory.CreateDirectory(URltemp);
                string Nombre = Path.ChangeExtension(Path.GetFileName(docItem2), ".pdf");
                string fichero = Path.Combine(URltemp, Nombre);
                FileInfo fi = new FileInfo(tempFile);
                if (File.Exists(fichero)) File.Delete(fichero);
                fi.MoveTo(fichero);
                return fichero;
            }
        }

        /// <summary>
        /// True for the signing actions of esFirma except firmaWeb, which guardarDocumentoOAdjunto
        /// sends by email instead.
        /// </summary>
        public static bool esFirmaLocal(accionImprimir accion, TipoAdjunto tipo)
        {
            return esFirma(accion, tipo) && accion != accionImprimir.firmaWeb;
        }

        /// <summary>
        /// Signing needs one of the four firma actions and one of six attachment kinds: Cliente,
        /// Expediente, Oportunidades, the two Actuacion kinds, or Cuentas. Any other kind returns
        /// false, even with a firma action.
        /// </summary>
        public static bool esFirma (accionImprimir accion, TipoAdjunto tipo)
        {
            List<TipoAdjunto> lst = new List<TipoAdjunto>() { TipoAdjunto.Cliente, TipoAdjunto.Expediente, TipoAdjunto.Oportunidades, TipoAdjunto.ActuacionCliente, TipoAdjunto.ActuacionExpediente, TipoAdjunto.Cuentas};
            return (accion == accionImprimir.firmaDigital || accion == accionImprimir.firmaWacom || accion == accionImprimir.firmaWeb || accion == accionImprimir.firmaNaturalsign) && lst.Contains(tipo);
        }

        /// <summary>
        /// Generates an automatic report for one history entry using the template at rutaPlan. The
        /// entry's code and year decide between client and case file. The incluirlineasel and
        /// incluiractufechatipo flags decide whether the entry is passed as a selection, with or
        /// without its type. GenerarVariosWord stores a history attachment, and the two email
        /// values render HTML and send it. A template path unknown to ObtenerIdPlantilla does
        /// nothing.
        /// </summary>
        public static void InformeAutomatico(ContextoUsu contexto, EnviarDatos.ValoresInfo info, IActuacion actu, string rutaPlan, string emailDestino = null)
        {
            var filasSeleccionadas = new List<string>();
            var TPLANTILLA = Modelo.Plantillas.tipoPlantilla.Ninguna;
            var tipoadjun = TipoAdjunto.Ninguno;

            var parCodigoIyear = IActuacion.getParCodigoIyear(actu);
            int icod = parCodigoIyear.Item1;
            int refAnoSel = parCodigoIyear.Item2 ?? -1;
            var icodmenu = Modelo.Factorias.Servicios.ServicioPlantillas.ObtenerIdPlantilla(contexto.instancia, contexto.numEmpresa, rutaPlan);
            if (icodmenu > 0)
            {
                if (refAnoSel == -1)
                {
                    TPLANTILLA = Modelo.Plantillas.tipoPlantilla.Cliente;
                    tipoadjun = TipoAdjunto.ActuacionCliente;

                    // Example for client 40 with incluirlineasel 2: "40,-1,<date>,<linea>,<tipo>".
                    // The case-file strings below end with a trailing space.
                    if (actu.incluirlineasel == 1)
                        filasSeleccionadas.Add(string.Format("{0},-1,{1},{2}", icod, actu.dfechaact, actu.linea));
                    else if ((actu.incluiractufechatipo == 1 && info == EnviarDatos.ValoresInfo.EnviarCorreoWord) || actu.incluirlineasel == 2)
                        filasSeleccionadas.Add(string.Format("{0},-1,{1},{2},{3}", icod, actu.dfechaact, actu.linea, actu.tipo));
                }
                else
                {
                    TPLANTILLA = Modelo.Plantillas.tipoPlantilla.Actuacion;
                    tipoadjun = TipoAdjunto.ActuacionExpediente;

                    if (actu.incluirlineasel == 1)
                        filasSeleccionadas.Add(string.Format("{0},{1},{2},{3} ", icod, refAnoSel, actu.dfechaact, actu.linea));
                    else if ((actu.incluiractufechatipo == 1 && info == EnviarDatos.ValoresInfo.EnviarCorreoWord) || actu.incluirlineasel == 2)
                        filasSeleccionadas.Add(string.Format("{0},{1},{2},{3},{4} ", icod, refAnoSel, actu.dfechaact, actu.linea, actu.tipo));
                }
                if (info == EnviarDatos.ValoresInfo.GenerarVariosWord)
                {
                    imprimirPlantilla(contexto, rutaPlan, icodmenu, TPLANTILLA, icod, refAnoSel, tipoadjun, filasSeleccionadas, actu.dfechaact, actu.linea,bPdf:(contexto.configuracion.bImpDocpdf == 1));
                }
                else if (info == EnviarDatos.ValoresInfo.EnviarCorreoWord || info == EnviarDatos.ValoresInfo.CorreoUsuariosWord)
                {
                    string rutafichero = imprimirPlantillaTemporal(contexto.instancia, contexto.numEmpresa, contexto.configuracion, rutaPlan, icodmenu, TPLANTILLA, icod, refAnoSel, filasSeleccionadas, true);
                    string email = string.IsNullOrWhiteSpace(emailDestino) ? getEmailDestinatario(contexto.instancia, contexto.numEmpresa, icod,refAnoSel,actu.dfechaact,actu.linea, info) : emailDestino;
                    // visualizando becomes 0 only for EnviarCorreoWord when the app setting
                    // PrevisualizarInformeClienteWord equals "1"; in every other case it is 1.
                    int visualizando = (info == EnviarDatos.ValoresInfo.EnviarCorreoWord && System.Configuration.ConfigurationManager.AppSettings["PrevisualizarInformeClienteWord"] == "1") ? 0 : 1;
                    EnviarDatos.EnviarCorreo(contexto.numEmpresa, contexto.operador, icod, refAnoSel, 2, email, actu.sactuacion, "", -1, actu.dfechaact, actu.linea, -1, -1, rutafichero,visualizando, filasSeleccionadas);
                }
            }
        }

        /// <summary>
        /// Produces a PDF through Word interop when PlantillasUsarInterop is set, and through
        /// PDFAux otherwise. It returns the temporary PDF path, or null on failure; interop
        /// exceptions are logged.
        /// </summary>
        public static string ConvertirAPdfDesdeRutaFicheroWord(string rutaWord, bool pdfa)
        {
            string filepath = null;
            if (ObtenerConfiguracion.PlantillasUsarInterop)
            {
                //convert word to pdf
                string exportPDF = null;
                try
                {
                    // GetTempFileName creates an empty file, and its path is given as the export
                    // target.
                    exportPDF = PDFConverter.ExportToPdf(rutaWord, System.IO.Path.GetTempFileName(), pdfa);
                    filepath = exportPDF;
                }
                catch (Exception ex)
                {
                    Modelo.Logs.LogManager.RecordError(string.Format("ConvertirAPdfDesdeRutaFicheroWord - Interop {0}: {1}", rutaWord, ex.ToString()));
                }
            }
            else
            {
                if (Modelo.Documentos.PDF.PDFAux.ConvertDocToPdf(rutaWord, out string exportPDF, pdfa)) filepath = exportPDF;
            }
            return filepath;
        }

        /// <summary>
        /// Resolves recipients for automatic report emails. For CorreoUsuariosWord, it collects the
        /// CLI-type recipients of the entry's reminder and joins their non-empty addresses with
        /// ";", so two recipients give "A;B". A positive iyear is passed as the user code filter.
        /// For other values it returns the email of the client, or of the client that owns the case
        /// file when iyear is not -1, and "" when none is found.
        /// </summary>
        private static string getEmailDestinatario(string instancia, int numEmpresa, int icod, int iyear, DateTime dfechaact, int linea, EnviarDatos.ValoresInfo info)
        {
            if (info == EnviarDatos.ValoresInfo.CorreoUsuariosWord)
            {
                int? icoduser = null;
                if (iyear > 0) icoduser = iyear;
                var datos = new List<Modelo.Entidades.segtrab>();
                datos = Modelo.Factorias.Servicios.ServicioRecordatorios.obtenerRecordatorioUsuario(instancia, numEmpresa, icod, icoduser, linea, dfechaact, new List<actuoperadores.TipoUsu> { actuoperadores.TipoUsu.CLI });
                var emails = new List<string>();
                foreach (var dato in datos.Where(x => x.icodtrab.HasValue))
                {
                    var emailDest = Comun.Auxiliar.EnviarDatos.ObtenerDireccionCorreoCliente(instancia, numEmpresa, dato.icodtrab.Value);
                    if (!String.IsNullOrEmpty(emailDest)) emails.Add(emailDest);
                }
                return String.Join(";", emails);
            }
            else
            {
                var email = "";
                var codcli = icod;
                if (iyear != -1)
                {
                    var exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, icod, iyear, true);
                    if (exp != null && exp.codcliente.HasValue) codcli = exp.codcliente.Value;
                    else codcli = -1;
                }
                if (codcli > 0) email = Comun.Auxiliar.EnviarDatos.ObtenerDireccionCorreoCliente(instancia, numEmpresa, codcli);
                return email;
            }
        }

        /// <summary>
        /// Merges several files into one. Word files are merged by the template engine, which may
        /// open the result. For PDF, a unique .pdf name is derived from a new temp file, which is
        /// renamed to that name before PDFAux.MergePdf writes to it. Returns the merged path, or
        /// null when the PDF merge fails or its output is missing.
        /// </summary>
        public static string MergeDocumentosPlantillas(List<string> filePaths, bool pdf, bool abrirDocumento)
        {
            string result = null;
            if (!pdf)
            {
                var reemplazarCampos = new Modelo.PlantillasWord.ReemplazarCamposWord();
                result = reemplazarCampos.MergeDocumentos(filePaths, abrirDocumento);
            }
            else
            {
                string temp = Path.GetTempFileName();
                string filepath = Path.ChangeExtension(temp, ".pdf");
                filepath = Modelo.Conversores.Ficheros.calcularNombreFichero(filepath);
                Modelo.Conversores.Ficheros.renombrarFichero(temp, filepath);

                // merge pdf files
                if (Modelo.Documentos.PDF.PDFAux.MergePdf(filepath, filePaths))
                {
                    if (File.Exists(filepath))
                    {
                        result = filepath;
                        if (abrirDocumento) Comun.AppContext.AppContext.GestorDocumentacion.Abrir(filepath);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Accounts-grid counterpart of ImprimirPlantilla. It reads "fecha" instead of "dfechaact"
        /// and treats iyear &lt;= 0 as a client call. It always uses the new engine and stores the
        /// result as a Cuentas attachment through the positional overload.
        /// </summary>
        public static void ImprimirPlantillaCuentas(ContextoUsu contexto, DataGridViewRow[] filas, int idplantilla, bool blineaSelec, string rutaPlan = "", accionImprimir accion = accionImprimir.imprimir, bool enPdf = false, int inumexp = -1, int iyear = -1, int icodcli = -1)
        {
            if (filas.Length == 0) return;

            bool EsAsunto = (iyear <= 0);

            int lin = -1;
            int selLinepos = -1;
            DateTime fechactu = DateTime.MinValue;
            DateTime fechaSelecAct = DateTime.MinValue;
            List<string> datosImprimir = new List<string>();
            bool bcarpeta = (filas.Length > 1);
            if (blineaSelec && bcarpeta)
            {
                bool bPrimero = true;
                foreach (DataGridViewRow fila in filas)
                {
                    int res = fila.Index;
                    lin = getLinea(fila);
                    fechactu = getFecha(fila);
                    datosImprimir = addLista(datosImprimir, inumexp, iyear, fechactu, lin, true);
                    if (bPrimero)
                    {
                        selLinepos = lin;
                        fechaSelecAct = fechactu;
                        bPrimero = false;
                    }
                }
            }
            else
            {
                lin = getLinea(filas[0]);
                fechactu = getFecha(filas[0]);
                if (lin >= 0 && fechactu != DateTime.MinValue)
                {
                    selLinepos = lin;
                    fechaSelecAct = fechactu;
                }
                // For a single row, the client format is used when EsAsunto and the case-file
                // format otherwise. The multi-row branch above always uses the client format.
                if (blineaSelec)
                    datosImprimir = addLista(datosImprimir, inumexp, iyear, fechactu, lin, EsAsunto);
            }
            Modelo.Plantillas.tipoPlantilla tipoplantilla;
            if (EsAsunto) tipoplantilla = Modelo.Plantillas.tipoPlantilla.Cliente;
            else tipoplantilla = Modelo.Plantillas.tipoPlantilla.Actuacion;

            // icodcli must stay first, because the positional overload reads index 0 as the client
            // code for Cuentas.
            var datosReemplazar = new List<Parametro>();
            datosReemplazar.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
            if (!EsAsunto)
            {
                datosReemplazar.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
                datosReemplazar.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));
            }
            imprimirPlantilla(contexto, rutaPlan, idplantilla, tipoplantilla, datosReemplazar, TipoAdjunto.Cuentas, enPdf, accion: accion,dfechaAct: fechaSelecAct, linea: selLinepos, datosSeleccion:datosImprimir);
        }

        /// <summary>
        /// Adds a card to an existing rich-edit document. It places front and back images of 8.5 x
        /// 5.5 cm, and a 1 x 1 cm QR code holding the client's name, number and NIF. The name, NIF
        /// and code are also inserted as text. docWord is edited in place and returned.
        /// </summary>
        public static Document CrearDocCarnet(string instancia, int numEmpresa, string rutaPortada, string rutaContraPortada, clientes cli, Paragraph para, Document docWord = null, bool saltoPagina = true)
        {

            // Vertical spacing is built from repeated character-code-11 strings: salto holds 10
            // copies and saltoFinal 13. Changing these counts moves the inserted text.
            string obj = ((char)11).ToString();

            string salto = obj + obj + obj + obj + obj + obj + obj + obj + obj + obj;
            string saltoFinal = obj + obj + obj + obj + obj + obj + obj + obj + obj + obj + obj + obj + obj;

            // The QR code uses ECC level Q and 10 pixels per module, with Environment.NewLine
            // between the three fields.
            QRCodeGenerator qrGenerator = new QRCodeGenerator();
            string urlTemp = Path.GetTempPath() + @"QrCodeTmpClient.jpg";
            var qrCodeData = qrGenerator.CreateQrCode(
                       "Nombre: " + cli.snombrecli + Environment.NewLine + "Número: " + cli.codigo + Environment.NewLine + "NIF " + cli.snifcli, QRCodeGenerator.ECCLevel.Q);
            QRCode qrCode = new QRCode(qrCodeData);
            Bitmap qrCodeImage = qrCode.GetGraphic(10);


            // Every insert below uses this one position, taken at the start of the document. The
            // paragraph there is set to 7 pt, single line spacing and a 0.15 cm left indent.
            DocumentPosition pos = docWord.Range.Start;
            DevExpress.XtraRichEdit.API.Native.DocumentRange range = docWord.CreateRange(pos, 0);
            var p = docWord.BeginUpdateParagraphs(range);
            p.Alignment = DevExpress.XtraRichEdit.API.Native.ParagraphAlignment.Left;
            p.LineSpacingType = ParagraphLineSpacing.Single;
            p.LineSpacingMultiplier = 1;
            p.Style.FontSize = 7;
            p.LeftIndent = Units.CentimetersToDocumentsF(0.15f);
            docWord.EndUpdateParagraphs(p);


            // A form-feed character (code 12) is inserted at the start only when saltoPagina is
            // true.
            if (saltoPagina)
                docWord.InsertText(pos, ((char)12).ToString());

            // Images are sized and offset in centimetres converted to document units, and placed
            // behind the text. The front sits at (1.5, 1), the back at (1.5, 11.93) and the QR
            // code at (2, 16.15). Image.FromFile throws if a path does not exist.
            Shape picture = docWord.Shapes.InsertPicture(pos, Image.FromFile(rutaPortada));
            picture.Size = new SizeF(Units.CentimetersToDocumentsF(8.5f), Units.CentimetersToDocumentsF(5.5f));
            picture.Offset = new PointF(Units.CentimetersToDocumentsF(1.5f), Units.CentimetersToDocumentsF(1f));
            picture.TextWrapping = TextWrappingType.BehindText;

            docWord.InsertText(pos, obj + obj + obj + obj + obj + obj);
            docWord.InsertText(pos, obj);
            docWord.InsertText(pos, obj);
            docWord.InsertText(pos, obj);
            docWord.InsertText(pos, saltoFinal);

            Shape picture2 = docWord.Shapes.InsertPicture(pos, Image.FromFile(rutaContraPortada));
            picture2.Size = new SizeF(Units.CentimetersToDocumentsF(8.5f), Units.CentimetersToDocumentsF(5.5f));
            picture2.Offset = new PointF(Units.CentimetersToDocumentsF(1.5f), Units.CentimetersToDocumentsF(11.93f));
            picture2.TextWrapping = TextWrappingType.BehindText;

            Shape qrCodeShape = docWord.Shapes.InsertPicture(pos, qrCodeImage);
            qrCodeShape.Size = new SizeF(Units.CentimetersToDocumentsF(1f), Units.CentimetersToDocumentsF(1f));
            qrCodeShape.Offset = new PointF(Units.CentimetersToDocumentsF(2f), Units.CentimetersToDocumentsF(16.15f));
            qrCodeShape.TextWrapping = TextWrappingType.BehindText;

            docWord.InsertText(pos, salto + salto + obj + obj + obj + obj + obj);
            docWord.InsertText(pos, cli.snombrecli + obj);
            docWord.InsertText(pos, cli.snifcli + obj);
            docWord.InsertText(pos, cli.codigo);

            return docWord;
        }

        /// <summary>
        /// Prints a collection receipt. COMPROBAR_AUTO runs only when bcobrosdocauto is on and the
        /// collection moves from unpaid, or from no previous record, to paid. It then uses the
        /// configured automatic template, plus an email template when bcorreosautocobros is on.
        /// Other types use the predefined collections template or ask the user. Generation runs in
        /// doWork_Imprimir behind a progress dialog; a cancel returns quietly and a worker error is
        /// rethrown.
        /// </summary>
        public static async System.Threading.Tasks.Task ImprimirCobro(string instancia, int numEmpresa, config configuracion, Operador operador, TipoImpresionCobro tipo, prevcobros cobroViejo, prevcobros cobroNuevo)
        {
            var idplantilla = -1;
            var tipoPlant = Modelo.Plantillas.tipoPlantilla.PrevisionCobros;
            var ruta = "";
            var idPlantillaCorreo = -1;

            if (tipo == TipoImpresionCobro.COMPROBAR_AUTO)
            {
                // Example: cobroViejo null or with cobrado 0, and cobroNuevo with cobrado 1, leads
                // to printing. An old record that was already paid returns without printing.
                if (((cobroViejo?.cobrado ?? 0) == 0) && (cobroNuevo.cobrado == 1) && configuracion.bcobrosdocauto)
                {
                    // The hidden TextBox only receives the template name from
                    // cargarConfigPlantilla. ruta is copied from it before the second call reuses
                    // the same box.
                    System.Windows.Forms.TextBox nombrePlantilla = new System.Windows.Forms.TextBox();
                    var confPlantilla = await Comun.PlantillasPredef.Auxiliar.AuxPlantillasPredef.cargarConfigPlantilla(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.cobrodocAuto, nombrePlantilla, null, Comun.PlantillasAgenda.TipoPlantilla.Word);
                    idplantilla = confPlantilla.valor;
                    ruta = nombrePlantilla.Text;
                    if (idplantilla <= 0 || String.IsNullOrEmpty(ruta)) return;
                    if (configuracion.bcorreosautocobros)
                    {
                        confPlantilla = await Comun.PlantillasPredef.Auxiliar.AuxPlantillasPredef.cargarConfigPlantilla(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.correosAutocobros, nombrePlantilla, null, Comun.PlantillasAgenda.TipoPlantilla.Correo);
                        idPlantillaCorreo = confPlantilla.valor;
                    }
                }
                else return;
            }
            else
            {

                var tipoPlanPredef = Modelo.Plantillas.tipoPlantillaPredef.AjustesCobros;
                var plantPredef = AuxPlantillaPredef.imprimirConPlantillaPredefinida(instancia, numEmpresa, tipoPlanPredef);
                if (plantPredef != null)
                {
                    idplantilla = plantPredef.id;
                    ruta = plantPredef.plantilla;
                }
                else
                {
                    var frmPlantilla = new PantillasWord.frmSelecPlantilla(instancia, numEmpresa, new[] { tipoPlant.ToString() }, false, 0, tipoPlanPredef);
                    if (frmPlantilla.ShowDialog() != DialogResult.OK) return;

                    idplantilla = frmPlantilla.SelectedId(true);
                    ruta = frmPlantilla.SelectedFile();
                }

                if (idplantilla == -1) return;
            }

            // PDF output for receipts follows only the bImpDocpdf setting.
            var pdf = configuracion.bImpDocpdf == 1;
            ProgressForm prog = new ProgressForm("Imprimiendo plantilla...");
            prog.DoWork += new ProgressForm.DoWorkEventHandler(doWork_Imprimir);
            // The order of this array is the contract with doWork_Imprimir, which unpacks it by
            // index 0 to 9. Adding or reordering entries means changing both places.
            prog.Argument = new object[] { instancia, numEmpresa, configuracion, operador, cobroNuevo, tipo, idplantilla, ruta, idPlantillaCorreo, pdf };
            DialogResult dr = prog.ShowDialog();
            if (prog.Result == null || prog.Result.Cancelled) return;
            if (prog.Result.Error != null)
                throw prog.Result.Error;
        }

        /// <summary>
        /// Worker for the progress dialog. It receives all its inputs through e.Argument and
        /// rebuilds a user context from them. It then prints the template for cobroNuevo as a
        /// Cobros attachment, passing inumexp (0 when null) as the code and the collection id in
        /// the year slot. TICKET sends the document to the agenda printer.
        /// </summary>
        static void doWork_Imprimir(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;

            string instancia = (string)args[0];
            int numEmpresa = (int)args[1];
            config configuracion = (config)args[2];
            Operador operador = (Operador)args[3];
            var cobroNuevo = (prevcobros)args[4];
            var tipo = (TipoImpresionCobro)args[5];
            var idplantilla = (int)args[6];
            var ruta = (string)args[7];
            var idPlantillaCorreo = (int)args[8];
            var pdf = (bool)args[9];

            ContextoUsu contexto = new ContextoUsu(instancia, numEmpresa, operador, configuracion, null);

            if (cobroNuevo != null)
            {
                int inumexp = cobroNuevo.inumexp ?? 0;
                int id = cobroNuevo.id;
                string filepath = imprimirPlantilla(contexto, ruta, idplantilla, Modelo.Plantillas.tipoPlantilla.PrevisionCobros, inumexp, id, TipoAdjunto.Cobros, null, bPdf: pdf, accion:(tipo == TipoImpresionCobro.TICKET)?accionImprimir.imprimirTicketAgenda:accionImprimir.imprimir);
                // idPlantillaCorreo is positive only on the automatic path with bcorreosautocobros
                // on. filepath can be "" when the attachment step produced no result.
                if (idPlantillaCorreo > 0) EnviarCorreoCobroAutomatico(instancia, numEmpresa, operador, cobroNuevo, filepath, idPlantillaCorreo);
            }
        }

        /// <summary>
        /// Records an outgoing-mail history entry for the collection, dated today with a one-minute
        /// span. It attaches the receipt to that entry and emails it with a template to the
        /// client's principal addresses. A positive iyear means a case file; otherwise inumexp is
        /// taken as the client code.
        /// </summary>
        static void EnviarCorreoCobroAutomatico(string instancia, int numEmpresa, Operador operador, prevcobros cobro, string rutaAdj, int idPlantilla)
        {
            bool EsExpediente = (cobro.iyear ?? 0) > 0;
            IActuacion actu = null;
            if (EsExpediente)
            {
                actu = new segexp() { inumexp = cobro.inumexp ?? 0, iyear = cobro.iyear ?? 0 };
            }
            else
            {
                actu = new segcli() { icodcli = cobro.inumexp ?? 0 };
            }
            actu.dfechanotificacion = DateTime.Now.Date;
            actu.dfechaact = DateTime.Now.Date;
            actu.sactuacion = "Envío de justificante de cobro";
            actu.subusu = cobro.codsubusu ?? 0;
            actu.fecharealizacion = actu.dfechaact;
            actu.horainiact = DateTime.Now;
            actu.horafinact = DateTime.Now.AddMinutes(1);
            actu.tipo = "Correo Enviado";
            // The line returned by crearActuacion is needed before the template parameters are
            // built and the file is attached, since both use the entry's line and date.
            actu.linea = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacion(instancia, numEmpresa, actu);
            int? icod;
            Dictionary<string, object> parametrosPlantilla;
            if (EsExpediente)
            {
                var actuexp = (segexp)actu;
                parametrosPlantilla = Comun.Auxiliar.EnviarDatos.GenerateParameters(actuexp.inumexp, actuexp.iyear, actu.linea, actu.dfechaact);
                // Case-file entries get their client from the case file. A missing case leaves
                // icod null, so no email is sent even though the entry and attachment already
                // exist.
                var exp = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, actuexp.inumexp, actuexp.iyear, false);
                icod = exp?.codcliente;
            }
            else
            {
                var actucli = (segcli)actu;
                parametrosPlantilla = Comun.Auxiliar.EnviarDatos.GenerateParameters(actucli.icodcli, actu.linea, actu.dfechaact);
                icod = actucli.icodcli;
            }
            Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoHistorial(instancia, numEmpresa, actu, actu.dfechaact, "justificante de cobro", rutaAdj);

            if (!icod.HasValue) return;
            string email = "";
            var tabla = Modelo.Factorias.Servicios.ServicioClientes.obtenerDireccionesCorreo(instancia, numEmpresa, icod.Value);
            if (tabla != null)
            {
                // Principal addresses are joined with "; " after each one, so two rows give "A; B;
                // ". No principal address means nothing is sent.
                var principales = tabla.Select("principal = 1");
                foreach (var fila in principales) email = email + fila["email"].ToString() + "; ";
            }
            if (String.IsNullOrEmpty(email)) return;
            Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(numEmpresa, operador.CodOpe, email, idPlantilla, parametrosPlantilla, EnviarDatos.TipoEnvioPlantillaCorreo.msgActu, rutaAdj, 0, actu.sactuacion);
        }
    }
}
