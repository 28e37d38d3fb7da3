/*
 * Binds the caller's table to the report and lays out its columns at run time. The constructor
 * looks up the case to fill the header line, then goes through COLUMNAS and ANCHOS together. For
 * each column it adds a bold title to PageHeader and, when the table has that field, a bound label
 * to Detail at the same x.
 */
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Comun.Historial
{
    /// <summary>
    /// Seguimiento procesal: las actuaciones del expediente tal como se ven en la lista (filtro y orden de la vista),
    /// con fecha, actuación, tipo y usuario, bajo la cabecera del expediente.
    /// </summary>
    public class SeguimientoHisto : XtraReport
    {
        /// <summary>
        /// Each row holds a field name, a title and a format string; null means the value is
        /// printed unformatted. The loop runs over ANCHOS, so both arrays need the same number of
        /// columns.
        /// </summary>
        private static readonly string[,] COLUMNAS =
        {
            { "dfechaact", "Fecha", "{0:dd/MM/yyyy}" },
            { "sactuacion", "Actuación", null },
            { "tipo", "Tipo", null },
            { "usuario", "Usuario", null }
        };
        /// <summary>
        /// The widths add up to 650, the width of the title labels.
        /// </summary>
        private static readonly float[] ANCHOS = { 90F, 380F, 90F, 90F };

        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageHeaderBand PageHeader;
        private DetailBand Detail;
        private XRLabel lblTitulo;
        private XRLabel lblExpediente;

        public SeguimientoHisto(string instancia, int numEmpresa, int inumexp, int iyear, DataTable actuaciones)
        {
            InitializeComponent();

            expedien expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, false);
            // The description is appended after " - " only when the case is found and its
            // description is not empty.
            lblExpediente.Text = string.Format("Expediente {0}/{1}{2}", inumexp, iyear,
                expediente != null && !string.IsNullOrEmpty(expediente.descripcion) ? " - " + expediente.descripcion : "");

            DataSource = actuaciones;
            float x = 0F;
            for (int i = 0; i < ANCHOS.Length; i++)
            {
                PageHeader.Controls.Add(new XRLabel()
                {
                    Text = COLUMNAS[i, 1],
                    Font = new Font("Tahoma", 8F, FontStyle.Bold),
                    Borders = DevExpress.XtraPrinting.BorderSide.Bottom,
                    LocationFloat = new DevExpress.Utils.PointFloat(x, 0F),
                    SizeF = new SizeF(ANCHOS[i], 20F)
                });
                // The title is always added, so a field missing from the table leaves its column
                // blank without shifting the others.
                if (actuaciones != null && actuaciones.Columns.Contains(COLUMNAS[i, 0]))
                {
                    XRLabel celda = new XRLabel()
                    {
                        Font = new Font("Tahoma", 8F),
                        Multiline = true,
                        LocationFloat = new DevExpress.Utils.PointFloat(x, 0F),
                        SizeF = new SizeF(ANCHOS[i], 18F)
                    };
                    // With no data source of its own, the binding reads from the report's
                    // DataSource.
                    celda.DataBindings.Add(new XRBinding("Text", null, COLUMNAS[i, 0], COLUMNAS[i, 2]));
                    Detail.Controls.Add(celda);
                }
                // Column starts run 0, 90, 470, 560.
                x += ANCHOS[i];
            }
        }

        private void InitializeComponent()
        {
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            PageHeader = new PageHeaderBand();
            Detail = new DetailBand();
            lblTitulo = new XRLabel();
            lblExpediente = new XRLabel();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            lblTitulo.Text = "Seguimiento procesal";
            lblTitulo.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lblTitulo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            lblTitulo.SizeF = new SizeF(650F, 25F);
            lblExpediente.Font = new Font("Tahoma", 9F);
            lblExpediente.LocationFloat = new DevExpress.Utils.PointFloat(0F, 28F);
            lblExpediente.SizeF = new SizeF(650F, 20F);
            ReportHeader.Controls.AddRange(new XRControl[] { lblTitulo, lblExpediente });
            ReportHeader.HeightF = 60F;
            PageHeader.HeightF = 22F;
            Detail.HeightF = 20F;
            TopMargin.HeightF = 60F;
            BottomMargin.HeightF = 60F;
            Margins = new System.Drawing.Printing.Margins(100, 100, 60, 60);

            Bands.AddRange(new Band[] { TopMargin, ReportHeader, PageHeader, Detail, BottomMargin });
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
