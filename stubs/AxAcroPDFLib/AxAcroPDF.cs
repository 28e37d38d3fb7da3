// Stand-in for AxAcroPDFLib.AxAcroPDF, the Adobe Reader control hosted in a form. Without Reader
// there is nothing to render: the control keeps the file it was given and shows its name; printing
// does nothing.
using System.IO;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
    public class AxAcroPDF : Control
    {
        public string src { get; set; }

        public bool LoadFile(string fileName)
        {
            src = fileName;
            Text = Path.GetFileName(fileName);
            Invalidate();
            return File.Exists(fileName);
        }

        public void setShowToolbar(bool on) { }

        public void printAll() { }

        public void printWithDialog() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
        }
    }
}
