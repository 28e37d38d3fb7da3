using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace XtraTabWithButtons
{
    /// <summary>
    /// Página con botones de cabecera propios (CustomButtons).
    /// </summary>
    public class XtraTabPageDescendant : XtraTabPage
    {
        public event CustomHeaderButtonEventHandler CustomPageButtonClick;

        protected internal virtual void OnCustomPageButtonClick(CustomHeaderButtonEventArgs e)
        {
            CustomPageButtonClick?.Invoke(this, e);
        }
    }
}
