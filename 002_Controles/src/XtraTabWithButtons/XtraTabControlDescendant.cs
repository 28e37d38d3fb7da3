using System.ComponentModel;
using System.Linq;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;

namespace XtraTabWithButtons
{
    /// <summary>
    /// Pestañas cuyas páginas (XtraTabPageDescendant) llevan sus propios botones de cabecera. Los
    /// botones de cada página se añaden a los de la cabecera al añadir la página, y la pulsación de
    /// uno se avisa con CustomPageButtonClick de su página.
    /// </summary>
    public class XtraTabControlDescendant : XtraTabControl
    {
        public XtraTabControlDescendant()
        {
            CustomHeaderButtonClick += XtraTabControlDescendant_CustomHeaderButtonClick;
        }

        protected override void OnTabPageAdded(XtraTabPage page)
        {
            base.OnTabPageAdded(page);
            XtraTabPageDescendant pagina = page as XtraTabPageDescendant;
            if (pagina != null)
                foreach (CustomHeaderButton boton in pagina.CustomButtons)
                    if (!CustomHeaderButtons.Contains(boton)) CustomHeaderButtons.Add(boton);
            OnTagPagesCollectionChanged(TabPages, new CollectionChangeEventArgs(CollectionChangeAction.Add, page));
        }

        protected virtual void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
        }

        private void XtraTabControlDescendant_CustomHeaderButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            XtraTabPageDescendant pagina = TabPages.OfType<XtraTabPageDescendant>().FirstOrDefault(p => p.CustomButtons.Contains(e.Button));
            pagina?.OnCustomPageButtonClick(new CustomHeaderButtonEventArgs(e.Button, pagina));
        }
    }
}
