/*
 * Notes report whose constructor builds the designer layout, then binds the rich text box's Rtf to
 * the notas column.
 */
using DevExpress.XtraReports.Configuration;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Expressions;

namespace Modelo.Gestor.Informes.Agenda
{
    public partial class notasAgenda : DevExpress.XtraReports.UI.XtraReport
    {
        public notasAgenda()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates richTextNotas.
            richTextNotas.DataBindings.Add("Rtf", DataSource, "notas");
        }
    }
}
