// Stand-in for XtraTabWithButtons: a tab page whose own header buttons (CustomButtons) raise CustomPageButtonClick.
using System;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace XtraTabWithButtons
{
    public class XtraTabPageDescendant : XtraTabPage
    {
        public event EventHandler<CustomHeaderButtonEventArgs> CustomPageButtonClick;

        internal void PulsarBoton(CustomHeaderButton boton)
        {
            CustomPageButtonClick?.Invoke(this, new CustomHeaderButtonEventArgs(boton, this));
        }
    }
}
