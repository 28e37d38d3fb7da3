/*
 * Shows the content of a RichEditControl in a print preview and copies margin changes made there
 * back into the document. The constructor binds the control to a new PrintingSystem through a
 * PrintableComponentLink and subscribes to margin changes. showPreview builds the printable pages
 * and opens the preview dialog. Each margin change from the preview is written into the document,
 * and the pages are then rebuilt so the preview shows the new layout.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;

namespace Comun.PlantillasRTF.Auxiliar
{
    //https://www.devexpress.com/Support/Center/Question/Details/B244948
    public class PrintHelper
    {
        private RichEditControl richEditControl1;
        private PrintableComponentLink link;

        public PrintHelper(RichEditControl richEditControl1)
        {
            this.richEditControl1 = richEditControl1;
            link = new PrintableComponentLink(new PrintingSystem());
            link.Component = richEditControl1;
            link.PrintingSystem.AfterMarginsChange += PrintingSystem_AfterMarginsChange;
        }

        void PrintingSystem_AfterMarginsChange(object sender, MarginsChangeEventArgs e)
        {

            // Only the first section's margins are changed, so any later sections keep their own
            // margins.
            DevExpress.XtraRichEdit.API.Native.SectionMargins margins = richEditControl1.Document.Sections[0].Margins;
            switch (e.Side)
            {
                case MarginSide.Left:
                    // e.Value is in hundredths of an inch and is converted to document units. The
                    // int cast drops any fraction, so 100.6 becomes 100 (one inch).
                    margins.Left = DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments((int)e.Value);
                    break;
                case MarginSide.Right:
                    margins.Right = DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments((int)e.Value);
                    break;
                case MarginSide.Top:
                    margins.Top = DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments((int)e.Value);
                    break;
                case MarginSide.Bottom:
                    margins.Bottom = DevExpress.Office.Utils.Units.HundredthsOfInchToDocuments((int)e.Value);
                    break;
                case MarginSide.Left | MarginSide.Top:
                    break;
                default:
                    break;
            }
            // The pages are rebuilt from the edited document so the preview follows the new
            // margins.
            CreateDocument();
        }

        private void CreateDocument()
        {
            link.CreateDocument();

            // Command visibility is set after each CreateDocument, so it is applied again on every
            // rebuild.
            link.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.PageSetup, CommandVisibility.All);
            // hide the 'Margins' button 
            link.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.Margins, CommandVisibility.None);
            link.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.DocumentMap, CommandVisibility.None);
        }

        public void showPreview()
        {
            CreateDocument();
            PrintTool tool = new PrintTool(link.PrintingSystem);
            tool.ShowPreviewDialog();
        }
    }
}
