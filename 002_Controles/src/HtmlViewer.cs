/*
 * Shows HTML text in a WebBrowser that never leaves the loaded content: each link click is
 * cancelled in the Navigating handler. A mailto address is passed to the MailtoClicked event, and
 * http or https links open through the system shell. After each load, link targets are cleared so
 * clicks stay in this control. Call inicializar with the HTML to display it.
 */
using System;
using System.Windows.Forms;

namespace Controles {
    public class HtmlViewer : WebBrowser {

        public delegate void MailtoClickedHandler(string mail);
        public event MailtoClickedHandler MailtoClicked;
        public HtmlViewer() {

            this.AllowWebBrowserDrop = false;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimumSize = new System.Drawing.Size(20, 20);
            this.Name = "txtHTML";
            this.ScriptErrorsSuppressed = true;
            this.Size = new System.Drawing.Size(726, 347);
            this.TabIndex = 0;
            this.TabStop = false;
            this.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.txtHTML_Navigating);
            this.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.txtHTML_DocumentCompleted);
        }

        #region Metodos Privados
        private void txtHTML_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
            HtmlElementCollection links = this.Document?.Links;
            if (links != null) {
                foreach (System.Windows.Forms.HtmlElement el in links) {
                    // An empty target keeps each link click inside this control, so it reaches
                    // txtHTML_Navigating.
                    el.SetAttribute("target", "");
                }
            }
        }

        private void txtHTML_Navigating(object sender, WebBrowserNavigatingEventArgs e) {
            // Setting DocumentText loads through about:blank, so that navigation has to pass or
            // the HTML would never appear.
            if (e.Url.AbsoluteUri.Equals("about:blank", StringComparison.CurrentCultureIgnoreCase))
                return;
            e.Cancel = true;
            if (e.Url.AbsoluteUri.StartsWith("mailto:", StringComparison.CurrentCultureIgnoreCase)) {
                this.MailtoClicked?.Invoke(e.Url.AbsoluteUri.Substring("mailto:".Length));
                return;
            }
            // Any other scheme, or a relative URL, stays cancelled and does nothing.
            if (e.Url.IsAbsoluteUri
                && (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps))
                System.Diagnostics.Process.Start(e.Url.AbsoluteUri);
        }
        #endregion

        public void inicializar(string cuerpo) {
            DocumentText = cuerpo;
        }
    }
   
}
