/*
 * Browser that records whether a navigation has started and its document has not yet completed. If
 * one is still pending, it calls Stop before disposing.
 */
using System.Windows.Forms;

namespace Controles.IxraLix
{
    public class MNWebBrowser : WebBrowser
    {
        private bool navigating = false;

        protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
        {
            navigating = true;
            base.OnNavigating(e);
        }
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            navigating = false;
            base.OnDocumentCompleted(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (navigating)
                Stop();
            base.Dispose(disposing);
        }
    }
}
