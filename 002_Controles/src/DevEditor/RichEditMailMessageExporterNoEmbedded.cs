/*
 * Exports a RichEditControl's document as HTML for a mail message, saving each image as a separate
 * file in a temporary folder instead of embedding it. ExportToHtmlNoEmbedded resets the attachment
 * list, records the path mode and calls CreateHtmlNormal. That method hooks BeforeExport to force
 * non-embedded images, absolute URIs and UTF-8, then runs GetHtmlText with this object as URI
 * provider. During that call the editor asks CreateImageUri for each image's URI. CreateImageUri
 * writes the image bytes and adds the path to the attachments list returned with the body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Export.Html;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Office.Services;
using DevExpress.Office.Utils;
using Modelo;

namespace DevEditor {
	public class RichEditMailMessageExporterNoEmbedded : IDisposable, IUriProvider {
		readonly RichEditControl control;
        List<string> attachments = new List<string>();
        bool incrustarEnHtmlLaRutaCompleta = false;
        /// <summary>
        /// Starts at a random number and increments once per image, so file names within one
        /// instance do not repeat.
        /// </summary>
        int imageId = new Random().Next();
        bool directoryCreated = false;
        /// <summary>
        /// Random subfolder of the system temp folder; it is created only when the first image is
        /// written.
        /// </summary>
        string tempPath = Path.Combine(Path.GetTempPath(), new Random().Next().ToString());

        public RichEditMailMessageExporterNoEmbedded(RichEditControl control)
        {
			this.control = control;
		}
		#region Destructor
		~RichEditMailMessageExporterNoEmbedded() {
			Dispose(false);
		}
		#endregion
		#region IDisposable Members
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		public void Dispose(bool disposing) {
			if (!disposing) {
			}
		}

		public virtual MensajeInfo2 ExportToHtmlNoEmbedded(bool incrustarEnHtmlLaRutaCompleta)
        {
            return ExportToHtmlNoEmbedded(incrustarEnHtmlLaRutaCompleta, false);
        }

        public virtual MensajeInfo2 ExportToHtmlNoEmbedded(bool incrustarEnHtmlLaRutaCompleta, bool eliminarTamañoImágenes)
        {
            MensajeInfo2 mensaje = new MensajeInfo2();

            // Drops paths recorded by a previous export on this instance, so each message lists
            // only its own images.
            attachments.Clear();
            this.incrustarEnHtmlLaRutaCompleta = incrustarEnHtmlLaRutaCompleta;
            mensaje.cuerpo = CreateHtmlNormal(eliminarTamañoImágenes);
            mensaje.adjuntos = attachments;
            return mensaje;
        }

        protected internal virtual string CreateHtmlNormal(bool eliminarTamañoImágenes)
        {
            control.BeforeExport += OnBeforeExportNormal;
            // Passing this as the URI provider makes the editor call CreateImageUri and
            // CreateCssUri while building the HTML.
            string html = control.Document.GetHtmlText(control.Document.Range, this);
            if(eliminarTamañoImágenes)
                html=RichEditMailMessageExporter.eliminarWidthHeight(html);
            // Unhooking keeps these forced options from applying to later exports of the same
            // control.
            control.BeforeExport -= OnBeforeExportNormal;
            return html;
        }

        void OnBeforeExportNormal(object sender, BeforeExportEventArgs e)
        {
            HtmlDocumentExporterOptions options = e.Options as HtmlDocumentExporterOptions;
			if (options != null) {
				options.EmbedImages = false;
                options.UriExportType = UriExportType.Absolute;
                options.Encoding = Encoding.UTF8;
			}
		}

        public string CreateCssUri(string rootUri, string styleText, string relativeUri)
        {
            // Stylesheets get no separate file; an empty URI is returned.
            return string.Empty;
        }

        public string CreateImageUri(string rootUri, OfficeImage image, string relativeUri)
        {
            if (!directoryCreated)
            {
                if (!Directory.Exists(tempPath))
                    Directory.CreateDirectory(tempPath);
                directoryCreated = true;
            }
            
            // Example: with imageId 41 the base name is img41, and the counter moves to 42.
            string path = Path.Combine(tempPath, string.Format("img{0}", imageId++));
            OfficeImageFormat actualImageFormat = GetActualImageFormat(image.RawFormat);
            // The extension is the lowercased format name, for example Png gives img41.png.
            path = path+"."+actualImageFormat.ToString().ToLower();
            // If the write throws ExternalException, the path is not added to attachments, but its
            // URI is still returned below.
            try
            {
                File.WriteAllBytes(path, image.GetImageBytes(actualImageFormat));
                attachments.Add(path);
            }
            catch (ExternalException)
            {
            }
            // Full path when requested, otherwise just the file name, such as img41.png.
            if (incrustarEnHtmlLaRutaCompleta)
                return path;
            return Path.GetFileName(path);
        }

        OfficeImageFormat GetActualImageFormat(OfficeImageFormat richEditImageFormat)
        {
            // Png, Jpeg and Gif are kept. Any other format is requested from GetImageBytes as
            // Jpeg, which matches the .jpeg extension.
            if (richEditImageFormat == OfficeImageFormat.Png || richEditImageFormat == OfficeImageFormat.Jpeg ||
                richEditImageFormat == OfficeImageFormat.Gif)
            {
                return richEditImageFormat;
            }
            else
                return OfficeImageFormat.Jpeg;
        }
    }
}
