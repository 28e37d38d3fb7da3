using System;
using System.Data;
using System.Text;
using DevExpress.XtraReports.UI;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Gestor.Informes
{
    /// <summary>
    /// Listado predefinido de un bono de cliente: titular, datos del bono y lo que le queda
    /// disponible (vista vListadoBonos).
    /// </summary>
    public class rptBono : XtraReport
    {
        private System.ComponentModel.IContainer components = null;

        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private XRLabel xrLabelTitulo;
        private XRLabel xrLabelCabecera;
        private XRLabel xrLabelDisponible;
        private XRLabel xrLabelTotal;

        public rptBono(string instancia, int numEmpresa, int idBono)
        {
            InitializeComponent();
            bonos bono = ServicioBonos.buscarBonoCliente(instancia, numEmpresa, idBono);
            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, bono.icodcliClientes);
            xrLabelTitulo.Text = string.Format("Bono Nº {0}: {1}", bono.NumBono, bono.Descripcion);

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Cliente: " + cliente?.snombrecli);
            builder.AppendLine("Fecha de alta: " + bono.FechaAlta.ToShortDateString());
            if (bono.FechaCaducidad.HasValue) builder.AppendLine("Fecha de caducidad: " + bono.FechaCaducidad.Value.ToShortDateString());
            builder.AppendLine("Estado: " + bono.estado);
            xrLabelCabecera.Text = builder.ToString();

            builder.Clear();
            if (bono.unidades.HasValue) builder.AppendLine("Sesiones: " + bono.unidades);
            if (bono.duracion.HasValue) builder.AppendLine("Tiempo: " + bono.duracion);
            if (bono.saldo.HasValue) builder.AppendLine("Saldo: " + bono.saldo.Value.ToString("N2"));
            DataTable vista = ServicioBonos.obtenerBonoDesdeVista(instancia, numEmpresa, idBono);
            if (vista.Rows.Count > 0)
            {
                DataRow fila = vista.Rows[0];
                if (bono.unidades.HasValue) builder.AppendLine("Sesiones disponibles: " + Convert.ToString(fila["SesionesDisponibles"]));
                if (bono.duracion.HasValue) builder.AppendLine("Tiempo disponible: " + Convert.ToString(fila["TiempoDisponible"]));
                if (bono.saldo.HasValue) builder.AppendLine("Saldo disponible: " + Convert.ToString(fila["ImporteDisponible"]));
            }
            if (!string.IsNullOrEmpty(bono.notas)) builder.AppendLine(bono.notas);
            xrLabelDisponible.Text = builder.ToString();
            xrLabelTotal.Text = "Total: " + (bono.total ?? bono.Importe ?? 0).ToString("N2");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabelTitulo = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCabecera = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelDisponible = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTotal = new DevExpress.XtraReports.UI.XRLabel();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelTitulo,
            this.xrLabelCabecera,
            this.xrLabelDisponible,
            this.xrLabelTotal});
            this.Detail.HeightF = 400F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabelTitulo
            // 
            this.xrLabelTitulo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.xrLabelTitulo.LocationFloat = new DevExpress.Utils.PointFloat(10F, 10F);
            this.xrLabelTitulo.Name = "xrLabelTitulo";
            this.xrLabelTitulo.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTitulo.SizeF = new System.Drawing.SizeF(630F, 25F);
            this.xrLabelTitulo.StylePriority.UseFont = false;
            this.xrLabelTitulo.Text = "x";
            // 
            // xrLabelCabecera
            // 
            this.xrLabelCabecera.Font = new System.Drawing.Font("Tahoma", 9F);
            this.xrLabelCabecera.LocationFloat = new DevExpress.Utils.PointFloat(10F, 45F);
            this.xrLabelCabecera.Multiline = true;
            this.xrLabelCabecera.Name = "xrLabelCabecera";
            this.xrLabelCabecera.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelCabecera.SizeF = new System.Drawing.SizeF(630F, 90F);
            this.xrLabelCabecera.StylePriority.UseFont = false;
            this.xrLabelCabecera.Text = "x";
            // 
            // xrLabelDisponible
            // 
            this.xrLabelDisponible.Font = new System.Drawing.Font("Tahoma", 8F);
            this.xrLabelDisponible.LocationFloat = new DevExpress.Utils.PointFloat(10F, 145F);
            this.xrLabelDisponible.Multiline = true;
            this.xrLabelDisponible.Name = "xrLabelDisponible";
            this.xrLabelDisponible.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelDisponible.SizeF = new System.Drawing.SizeF(630F, 200F);
            this.xrLabelDisponible.StylePriority.UseFont = false;
            this.xrLabelDisponible.Text = "x";
            // 
            // xrLabelTotal
            // 
            this.xrLabelTotal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(10F, 355F);
            this.xrLabelTotal.Name = "xrLabelTotal";
            this.xrLabelTotal.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelTotal.SizeF = new System.Drawing.SizeF(630F, 23F);
            this.xrLabelTotal.StylePriority.UseFont = false;
            this.xrLabelTotal.Text = "x";
            this.xrLabelTotal.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // TopMargin
            // 
            this.TopMargin.HeightF = 100F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.HeightF = 100F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // rptBono
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.Margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);
            this.Version = "18.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
