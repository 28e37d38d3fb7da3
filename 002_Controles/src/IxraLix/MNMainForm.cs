/*
 * Main-form base that, on control creation, raises MinimumSize in each dimension to at least
 * AuxIxraLix.TamañoMinimoMain, then calls recolocarFormulario.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    public class MNMainForm : LorreVik
    {
        public MNMainForm() : base(EEstilo.Defecto) { }


        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Size minimo = AuxIxraLix.TamañoMinimoMain;
            if (this.MinimumSize.Height > minimo.Height) minimo.Height = this.MinimumSize.Height;
            if (this.MinimumSize.Width > minimo.Width) minimo.Width = this.MinimumSize.Width;
            this.MinimumSize = minimo;

            recolocarFormulario();
        }
    }
}
