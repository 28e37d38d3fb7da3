// Stand-in for XtraTabWithButtons: the paint style that draws the header buttons of the pages (added to the tab paint styles).
using DevExpress.XtraTab.Registrator;

namespace XtraTabWithButtons
{
    public class SkinViewInfoRegistratorDescendant : SkinViewInfoRegistrator
    {
    }
}
