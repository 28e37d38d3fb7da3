/*
 * Routes print requests by path. Entries containing "Mail:" are read as stored mail ids and
 * rendered to HTML in a hidden control, and file paths are dispatched by extension to a rich-edit
 * control, a DevExpress PDF viewer or a System.Drawing print job. The static impresionRapida flag
 * is shared by every branch and decides whether a dialog is shown. Image printing hands its path
 * to the page handler through the static rutaImagen field, so the field must be set before the job
 * starts, and the handler clears it after drawing.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using DevExpress.Pdf;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Documentos.Office;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Web;
using System.Windows.Forms;
using MNStyle = Controles.IxraLix;


namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public static class GestorImpresion
    {
        /// <summary>
        /// Path read by ImageToPrint_PrintPage, since the page handler receives no path of its own;
        /// it is written in Imprimir and set back to null after one page is drawn.
        /// </summary>
        private static string rutaImagen;

        /// <summary>
        /// The initializer, not the attribute, makes the starting value false; when true, every
        /// branch prints without a dialog and mail uses ModoImpresionMail.ImpresionRapida.
        /// </summary>
        [DefaultValue(false)]
        public static bool impresionRapida { get; set; } = false;

        /// <summary>
        /// Paths print one after another in list order, and each may open its own dialog unless
        /// impresionRapida is set.
        /// </summary>
        public static void ImprimirVarios(List<string> rutas, Control padre)
        {
            foreach (string item in rutas)
            {
                Imprimir(item, padre);
            }
        }

        public static void Imprimir(string ruta, Control padre)
        {
            // Contains matches the tag anywhere in the string, so any path holding "Mail:" goes to
            // mail printing; without quick printing, mail uses ConDialogo and never the preview
            // mode.
            if (ruta.Contains("Mail:"))
            {
                if (impresionRapida) ImprimirMail(ruta, padre, ModoImpresionMail.ImpresionRapida);
                else ImprimirMail(ruta, padre, ModoImpresionMail.ConDialogo);
            }
            else
            {
                string extension = Path.GetExtension(ruta);
                // Formats that VisorWordAuxiliar supports are checked first, so they never reach
                // the switch below.
                if (VisorWordAuxiliar.SoportaExtension(extension))
                {
                    ImprimirOfficeDocument(ruta);
                }
                else
                {
                    // Lower-casing lets ".PDF" or ".JPG" match; a path with no extension gives an
                    // empty string and falls to the default message.
                    switch (extension.ToLower())
                    {
                        case ".pdf":
                            ImprimirPDFDevExpress(ruta, padre);
                            break;
                        case ".jpg":
                        case ".jpeg":
                        case ".png":
                            // This must come before ImprimirImagen, because the PrintPage handler
                            // loads the image from this field.
                            rutaImagen = ruta;
                            ImprimirImagen(ruta);
                            break;
                        default:
                            MessageBoxHelper.ShowInfo("El documento " + ruta + " no se puede imprimir. Extensión no soportada");
                            break;
                    }
                }
            }
        }

        private static void ImprimirImagen(string ruta)
        {
            PrintDocument printDocument = new PrintDocument();
            printDocument.DocumentName = ruta;
            // The handler never sets HasMorePages, so each job prints exactly one page.
            printDocument.PrintPage += new PrintPageEventHandler(ImageToPrint_PrintPage);

            if (!impresionRapida)
            {
                PrintDialog printDialog = new PrintDialog();
                printDialog.AllowPrintToFile = true;
                printDialog.AllowSomePages = true;
                printDialog.ShowHelp = true;
                printDialog.Document = printDocument;

                DialogResult result = printDialog.ShowDialog();
                // The document prints only when the dialog returns OK.
                if (result == DialogResult.OK) printDocument.Print();
            }
            else printDocument.Print();
        }

        private static void ImprimirOfficeDocument(string ruta)
        {
            RichEditControl rec = new RichEditControl();
            // The format is taken from the file path by VisorWordAuxiliar so that LoadDocument
            // parses the file correctly.
            DocumentFormat formato = VisorWordAuxiliar.getFormato(ruta);
            rec.LoadDocument(ruta, formato);
            if (impresionRapida) rec.Print();
            else rec.ShowPrintDialog();
        }

        private static void ImprimirPDFConAdobe(string ruta, Control padre)
        {
            AxAcroPDFLib.AxAcroPDF axPdf = new AxAcroPDFLib.AxAcroPDF();
            axPdf.Parent = padre;
            axPdf.LoadFile(ruta);
            if (impresionRapida) axPdf.printAll();
            else axPdf.printWithDialog();
        }

        private static void ImprimirPDFDevExpress(string ruta, Control padre)
        {
            PdfViewer pdf = new PdfViewer();
            pdf.Parent = padre;
            pdf.LoadDocument(ruta);
            // Quick printing passes fresh default settings, while the parameterless call is the
            // dialog branch that matches impresionRapida being false.
            if (impresionRapida) pdf.Print(new PdfPrinterSettings());
            else pdf.Print();
            // The viewer is detached from padre before disposal so the parent's control collection
            // does not keep a disposed child.
            pdf.Parent = null;
            pdf.Dispose();
        }

        private static void ImageToPrint_PrintPage(object sender, PrintPageEventArgs e)
        {
            Image img = Image.FromFile(rutaImagen);
            Rectangle m = e.MarginBounds;

            // Fits the image inside the margins while keeping its aspect ratio. For a 2000x1000
            // image (ratio 2) in 650x900 margins (ratio about 0.72), the image is wider, so the
            // height becomes 1000/2000*650 = 325 and the width stays 650. The rectangle keeps the
            // margin's top-left corner, so the image is not centred.
            if ((double)img.Width / (double)img.Height > (double)m.Width / (double)m.Height)
            {
                m.Height = (int)((double)img.Height / (double)img.Width * m.Width);
            }
            else
            {
                m.Width = (int)((double)img.Width / (double)img.Height * m.Height);
            }

            e.Graphics.DrawImage(img, m);
            rutaImagen = null;
        }

        private static string ConstruirHtmlImpresion(mail correo, ListView lstAdjuntos, int id, Correo.paramCuerpoHtml parametros)
        {
            // rehacerCuerpoHtml runs while the message's html flag reads 1, and the original flag
            // is restored at once so the body choice below sees the real format.
            short? htmlTemp = correo.html;
            correo.html = 1;
            string temp = Correo.MailAuxiliar.rehacerCuerpoHtml(parametros);
            correo.html = htmlTemp;

            // Appends the attachment names separated by commas; for items "a.pdf" and "b.jpg" this
            // gives "<br><b>Adjuntos:</b> a.pdf, b.jpg", and the index check avoids a trailing
            // comma.
            if (lstAdjuntos != null && lstAdjuntos.Items.Count > 0)
            {
                temp += "<br><b>Adjuntos:</b> ";
                foreach (ListViewItem adjunto in lstAdjuntos.Items)
                {
                    temp += adjunto.Text;
                    if (adjunto.Index != lstAdjuntos.Items.Count - 1) temp += ", ";
                }
            }

            // HTML bodies are used as they are, while plain text is HTML-encoded and its line
            // breaks become <br>.
            string cuerpo = (correo.html == 1) ? correo.texto :
                                        HttpUtility.HtmlEncode(correo.texto).Replace(Environment.NewLine, "<br>");

            if (correo.html == 1)
            {
                // For HTML bodies, the message's stored attachments are read so that each
                // ContentID reference in the body can be rewritten to the local file under the
                // mail directory.
                DataTable dt = ServicioCorreo.obtenerAdjuntosMensaje(AppContext.AppContext.instancia, id, false);
                //sustituir los Cid:
                foreach (DataRow adj in dt.Rows)
                {
                    string nombre = adj["Descripcion"].ToString();
                    string fichero = ObtenerConfiguracion.directorioMail(AppContext.AppContext.instancia) + adj["Archivo"].ToString();
                    string contentid = adj["ContentID"].ToString();
                    bool oculto = adj["oculto"].ToString() == "True";
                    // Only visible attachments whose file exists get a size suffix; hidden ones
                    // are still passed to corregirCuerpo with their bare description.
                    if (!oculto)
                    {
                        if (File.Exists(fichero))
                        {
                            nombre += " (" + Ficheros.FormatearTamaño(Ficheros.GetTamaño(fichero)) + ")";
                        }
                    }                    
                    cuerpo = Correo.MailAuxiliar.corregirCuerpo(cuerpo, contentid, nombre, fichero);

                }
            }            

            // The header and attachment line go at the start of the body, followed by a horizontal
            // rule.
            return Html.insertarHtmlInicioBody(cuerpo, temp + "<hr>");
        }

        private static MNStyle.MNWebBrowser cargarWebBrowser(mail correo, Control padre, ListView lstAdjuntos, int id, Correo.paramCuerpoHtml parametros)
        {
            MNStyle.MNWebBrowser webBrowser1 = new MNStyle.MNWebBrowser();
            // Navigating to about:blank first gives the browser a document to write the HTML into.
            webBrowser1.Navigate("about:blank");
            padre.Controls.Add(webBrowser1);
            webBrowser1.Visible = false;


            string cuerpo = ConstruirHtmlImpresion(correo, lstAdjuntos, id, parametros);



            webBrowser1.Document.Write(cuerpo);
            return webBrowser1;
        }

        private static RichEditControl cargarWebBrowserDevExpress(mail correo, Control padre, ListView lstAdjuntos, int id, Correo.paramCuerpoHtml parametros)
        {
            RichEditControl rec = new RichEditControl();
            // Synchronous image import means embedded images are already in the document when
            // printing follows directly after HtmlText is set.
            rec.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            rec.Options.Import.Html.AsyncImageLoading = false;
            padre.Controls.Add(rec);
            rec.Visible = false;

            string cuerpo = ConstruirHtmlImpresion(correo, lstAdjuntos, id, parametros);

                
            // Bodies without an <html tag in any case are wrapped before import.
            if (cuerpo.IndexOf("<html", StringComparison.CurrentCultureIgnoreCase) == -1) cuerpo = "<html>" + cuerpo + "</html>";

            rec.HtmlText = cuerpo;
            // Only the first section's paper is set to A4.
            rec.Document.Sections[0].Page.PaperKind = PaperKind.A4;

            return rec;
        }

        private static void ImprimirMail(string ruta, Control padre, ModoImpresionMail modoImpresionMail)
        {
            // A non-numeric id fails TryParse, and then nothing prints and no message is shown.
            string id = ruta.Replace("Mail:", "");
            int idCorreo = -1;
            if (int.TryParse(id, out idCorreo))
            {
                mail mail = ServicioCorreo.buscarMensaje(AppContext.AppContext.instancia, idCorreo);
                Correo.paramCuerpoHtml parametros = new Correo.paramCuerpoHtml(mail.html, mail.remitente, mail.fecha.ToString(),
                                                                                mail.destinatario, mail.cc, mail.cco, mail.asunto);
                // No attachment list is passed, so no attachment line is added, and the default
                // UsarDevexpress of false means path-based mail always uses the web browser.
                ImprimirMail(mail, padre, null, mail.id, parametros, modoImpresionMail);
            }

        }

        /// <summary>
        /// The rendering control is added to padre, printed, then removed and disposed before
        /// returning, so padre must be a live container for the whole call.
        /// </summary>
        public static void ImprimirMail(mail mail, Control padre, ListView lstAdjuntos, int id, Correo.paramCuerpoHtml parametros, ModoImpresionMail modo, bool UsarDevexpress = false)
        {
            if (UsarDevexpress)
            {
                RichEditControl web = cargarWebBrowserDevExpress(mail, padre, lstAdjuntos, id, parametros);
                switch (modo)
                {
                    case ModoImpresionMail.ImpresionRapida:
                        web.Print();
                        break;
                    case ModoImpresionMail.ConDialogo:
                        web.ShowPrintDialog();
                        break;
                    case ModoImpresionMail.ConDialogoYVistaPrevia:
                        web.ShowPrintPreview();
                        break;
                }
                // The control is removed from padre before disposal so the parent keeps no
                // reference to it.
                padre.Controls.Remove(web);
                web.Dispose();
            }
            else
            {
                MNStyle.MNWebBrowser web = cargarWebBrowser(mail, padre, lstAdjuntos, id, parametros);
                switch (modo)
                {
                    case ModoImpresionMail.ImpresionRapida:
                        web.Print();
                        break;
                    case ModoImpresionMail.ConDialogo:
                        web.ShowPrintDialog();
                        break;
                    case ModoImpresionMail.ConDialogoYVistaPrevia:
                        web.ShowPrintPreviewDialog();
                        break;
                }

                padre.Controls.Remove(web);
                web.Dispose();
            }
        }

    }
}
