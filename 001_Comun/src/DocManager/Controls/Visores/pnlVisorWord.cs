/*
 * Loads a text document into a read-only rich-text editor, taking the format from the file's
 * extension through VisorWordAuxiliar.getFormato, which gives Undefined for extensions it doesn't
 * list.
 */
using System.Windows.Forms;
using DevExpress.XtraRichEdit;

namespace Comun.DocManager.Controls.Visores
{
    /// <summary> Visor de documentos de texto (Word, RTF, texto plano, HTML) </summary>
    public class pnlVisorWord : IVisor
    {
        private readonly RichEditControl editor;

        public pnlVisorWord()
        {
            editor = new RichEditControl();
            editor.Dock = DockStyle.Fill;
            editor.ReadOnly = true;
            Controls.Add(editor);
        }

        public override void CargarDocumento(string ruta)
        {
            base.CargarDocumento(ruta);
            editor.LoadDocument(ruta, VisorWordAuxiliar.getFormato(ruta));
        }
    }
}
