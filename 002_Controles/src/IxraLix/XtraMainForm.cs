/*
 * DevExpress form that scales by DPI, calls AuxIxraLix.RegisterIxraLix when constructed, and takes
 * AuxIxraLix.TamañoMinimoMain as its minimum size once its control is created.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    public class XtraMainForm : XtraForm
    {
        public XtraMainForm()
        {
            AutoScaleMode = AutoScaleMode.Dpi;
            AuxIxraLix.RegisterIxraLix();
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            MinimumSize = AuxIxraLix.TamañoMinimoMain;
        }
    }
}
