/*
 * Shows a PDF inside the Acrobat Reader ActiveX control, docked to fill the panel, and hides its
 * toolbar each time a file is loaded.
 */
using System.Windows.Forms;
using AxAcroPDFLib;

namespace Comun.DocManager.Controls.Visores
{
    /// <summary> Visor de PDF con Adobe Acrobat Reader </summary>
    public class pnlVisorPdfAcro : IVisor
    {
        private readonly AxAcroPDF acroPdf;

        public static bool SoportaExtension(string extension)
        {
            // The comparison ignores case, so .PDF also matches; a null extension returns false.
            return extension != null && extension.ToLower() == ".pdf";
        }

        public pnlVisorPdfAcro()
        {
            acroPdf = new AxAcroPDF();
            acroPdf.Dock = DockStyle.Fill;
            Controls.Add(acroPdf);
        }

        public override void CargarDocumento(string ruta)
        {
            base.CargarDocumento(ruta);
            acroPdf.LoadFile(ruta);
            acroPdf.setShowToolbar(false);
        }
    }
}
