/*
 * Shows a PDF by navigating the embedded WebBrowser control to the file, with script error dialogs
 * suppressed.
 */
using System;
using System.Windows.Forms;

namespace Comun.DocManager.Controls.Visores
{
    /// <summary> Visor de PDF en el navegador integrado </summary>
    public class pnlVisorPdfWeb : IVisor
    {
        public readonly WebBrowser browser;

        public static bool SoportaExtension(string extension)
        {
            return extension != null && extension.ToLower() == ".pdf";
        }

        public pnlVisorPdfWeb()
        {
            browser = new WebBrowser();
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            Controls.Add(browser);
        }

        public override void CargarDocumento(string ruta)
        {
            base.CargarDocumento(ruta);
            // new Uri needs an absolute path, which it turns into a file URI; a relative path
            // makes it throw UriFormatException.
            browser.Navigate(new Uri(ruta));
        }
    }
}
