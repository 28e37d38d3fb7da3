/*
 * Builds the report bands, then prints one detail band per bound entry. The page header with the
 * patient's name is shown only when printing. Before each entry prints, Detail_BeforePrint removes
 * the previous entry's pictures and resets the band height. When images are enabled and the cache
 * holds the entry's id, it places the image paths as 150-unit squares in rows that wrap within the
 * 650 width, and grows the band to fit them. CacheImagenesActuaciones has to be set before the
 * report prints.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Historial.HistoriaClinica
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Historia clínica del paciente: cada entrada con su fecha de realización, descripción, usuario y notas. Con
    /// imágenes, bajo cada entrada las de sus adjuntos (CacheImagenesActuaciones, por id de la entrada). Para imprimir
    /// lleva delante la cabecera con el paciente.
    /// </summary>
    public class rptHistoriaClinica : XtraReport
    {
        /// <summary>
        /// Content width: the labels span it, and the rows of images wrap at it.
        /// </summary>
        private const float ANCHO = 650F;
        private const float LADO_IMAGEN = 150F;

        /// <summary>
        /// When set, every entry looks up its images under this id instead of its own "id" column.
        /// </summary>
        private readonly int? idActuacion;
        private readonly bool mostrarImagenes;
        /// <summary>
        /// Holds the pictures added for the current entry, so they can be taken off the band before
        /// the next entry prints.
        /// </summary>
        private readonly List<XRPictureBox> imagenes = new List<XRPictureBox>();

        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private DetailBand Detail;
        private XRLabel lblTitulo;
        private XRLabel lblPaciente;
        private XRLabel lblFecha;
        private XRLabel lblDescripcion;
        private XRLabel lblUsuario;
        private XRRichText txtNotas;

        /// <summary> Rutas de las imágenes de cada entrada, por su id; null sin imágenes </summary>
        public Dictionary<int, List<string>> CacheImagenesActuaciones { get; set; }

        public rptHistoriaClinica(ContextoUsu contexto, int icodcli, int? idActuacion, bool imprimir, bool mostrarImagenes)
        {
            this.idActuacion = idActuacion;
            this.mostrarImagenes = mostrarImagenes;
            InitializeComponent();

            ReportHeader.Visible = imprimir;
            if (imprimir)
            {
                // If no patient is found, the label text is set to null.
                clientes paciente = ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, icodcli);
                lblPaciente.Text = paciente?.snombrecli;
            }
            Detail.BeforePrint += Detail_BeforePrint;
        }

        private void Detail_BeforePrint(object sender, PrintEventArgs e)
        {
            foreach (XRPictureBox imagen in imagenes)
                Detail.Controls.Remove(imagen);
            imagenes.Clear();
            // The reset is needed because the previous entry may have grown the band.
            Detail.HeightF = 70F;
            if (!mostrarImagenes || CacheImagenesActuaciones == null)
                return;

            object id = idActuacion ?? GetCurrentColumnValue("id");
            List<string> rutas;
            if (id == null || !CacheImagenesActuaciones.TryGetValue(System.Convert.ToInt32(id), out rutas))
                return;
            float x = 0F, y = 70F;
            foreach (string ruta in rutas)
            {
                // Each slot takes 154 units (150 plus a 4-unit gap), so x runs 0, 154, 308, 462.
                // The fifth image would start at 616, and 616 + 150 > 650, so it wraps to x = 0, y
                // = 224.
                if (x + LADO_IMAGEN > ANCHO)
                {
                    x = 0F;
                    y += LADO_IMAGEN + 4F;
                }
                XRPictureBox imagen = new XRPictureBox()
                {
                    ImageUrl = ruta,
                    Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage,
                    LocationFloat = new DevExpress.Utils.PointFloat(x, y),
                    SizeF = new SizeF(LADO_IMAGEN, LADO_IMAGEN)
                };
                imagenes.Add(imagen);
                Detail.Controls.Add(imagen);
                x += LADO_IMAGEN + 4F;
            }
            // Five images end with y = 224, giving a height of 378. An empty path list still gives
            // 224, enough room for one row of images.
            Detail.HeightF = y + LADO_IMAGEN + 4F;
        }

        private void InitializeComponent()
        {
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            Detail = new DetailBand();
            lblTitulo = new XRLabel();
            lblPaciente = new XRLabel();
            lblFecha = new XRLabel();
            lblDescripcion = new XRLabel();
            lblUsuario = new XRLabel();
            txtNotas = new XRRichText();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            lblTitulo.Text = "Historia clínica";
            lblTitulo.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lblTitulo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            lblTitulo.SizeF = new SizeF(ANCHO, 25F);
            lblPaciente.Font = new Font("Tahoma", 9F);
            lblPaciente.LocationFloat = new DevExpress.Utils.PointFloat(0F, 28F);
            lblPaciente.SizeF = new SizeF(ANCHO, 20F);
            ReportHeader.Controls.AddRange(new XRControl[] { lblTitulo, lblPaciente });
            ReportHeader.HeightF = 60F;

            lblFecha.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            lblFecha.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            lblFecha.SizeF = new SizeF(90F, 18F);
            lblFecha.DataBindings.Add(new XRBinding("Text", null, "fecharealizacion", "{0:dd/MM/yyyy}"));
            lblDescripcion.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            lblDescripcion.LocationFloat = new DevExpress.Utils.PointFloat(90F, 0F);
            lblDescripcion.SizeF = new SizeF(420F, 18F);
            lblDescripcion.DataBindings.Add(new XRBinding("Text", null, "sactuacion"));
            lblUsuario.Font = new Font("Tahoma", 8F);
            lblUsuario.LocationFloat = new DevExpress.Utils.PointFloat(510F, 0F);
            lblUsuario.SizeF = new SizeF(140F, 18F);
            lblUsuario.DataBindings.Add(new XRBinding("Text", null, "usuario"));
            txtNotas.Font = new Font("Tahoma", 8F);
            txtNotas.LocationFloat = new DevExpress.Utils.PointFloat(0F, 20F);
            txtNotas.SizeF = new SizeF(ANCHO, 46F);
            txtNotas.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            txtNotas.DataBindings.Add(new XRBinding("Rtf", null, "notas"));
            Detail.Controls.AddRange(new XRControl[] { lblFecha, lblDescripcion, lblUsuario, txtNotas });
            Detail.HeightF = 70F;
            TopMargin.HeightF = 60F;
            BottomMargin.HeightF = 60F;
            Margins = new System.Drawing.Printing.Margins(100, 100, 60, 60);

            Bands.AddRange(new Band[] { TopMargin, ReportHeader, Detail, BottomMargin });
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
