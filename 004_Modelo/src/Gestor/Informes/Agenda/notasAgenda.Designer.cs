namespace Modelo.Gestor.Informes.Agenda
{
    partial class notasAgenda
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(notasAgenda));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.iniDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.finDate = new DevExpress.XtraReports.Parameters.Parameter();
            this.formattingRule1 = new DevExpress.XtraReports.UI.FormattingRule();
            this.calculatedField1 = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedCliente = new DevExpress.XtraReports.UI.CalculatedField();
            this.calculatedDireccion = new DevExpress.XtraReports.UI.CalculatedField();
            this.lblNotasTitulo = new DevExpress.XtraReports.UI.XRLabel();
            this.richTextNotas = new DevExpress.XtraReports.UI.XRRichText();
            this.lineNotas = new DevExpress.XtraReports.UI.XRLine();
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.richTextNotas,
            this.lblNotasTitulo,
            this.lineNotas});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 104F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 0F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 0F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // iniDate
            // 
            this.iniDate.Name = "iniDate";
            this.iniDate.Type = typeof(System.DateTime);
            // 
            // finDate
            // 
            this.finDate.Name = "finDate";
            this.finDate.Type = typeof(System.DateTime);
            // 
            // formattingRule1
            // 
            this.formattingRule1.Name = "formattingRule1";
            // 
            // calculatedField1
            // 
            this.calculatedField1.DisplayName = "calculatedUsuario";
            this.calculatedField1.Expression = "Upper([usuario])";
            this.calculatedField1.Name = "calculatedField1";
            // 
            // calculatedCliente
            // 
            this.calculatedCliente.Expression = "Upper([snombrecli])";
            this.calculatedCliente.Name = "calculatedCliente";
            // 
            // calculatedDireccion
            // 
            this.calculatedDireccion.Expression = resources.GetString("calculatedDireccion.Expression");
            this.calculatedDireccion.Name = "calculatedDireccion";
            // 
            // lblNotasTitulo
            // 
            this.lblNotasTitulo.Dpi = 254F;
            this.lblNotasTitulo.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.lblNotasTitulo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 23.50002F);
            this.lblNotasTitulo.Name = "lblNotasTitulo";
            this.lblNotasTitulo.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNotasTitulo.SizeF = new System.Drawing.SizeF(111.1208F, 39.99998F);
            this.lblNotasTitulo.StylePriority.UseFont = false;
            this.lblNotasTitulo.Text = "Notas:";
            // 
            // richTextNotas
            // 
            this.richTextNotas.Dpi = 254F;
            this.richTextNotas.Font = new System.Drawing.Font("Arial Narrow", 8.25F);
            this.richTextNotas.LocationFloat = new DevExpress.Utils.PointFloat(0F, 63.5F);
            this.richTextNotas.Name = "richTextNotas";
            this.richTextNotas.SerializableRtfString = resources.GetString("richTextNotas.SerializableRtfString");
            this.richTextNotas.SizeF = new System.Drawing.SizeF(2040F, 40F);
            this.richTextNotas.StylePriority.UseFont = false;
            // 
            // lineNotas
            // 
            this.lineNotas.Dpi = 254F;
            this.lineNotas.LineWidth = 3;
            this.lineNotas.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lineNotas.Name = "lineNotas";
            this.lineNotas.SizeF = new System.Drawing.SizeF(2040F, 13.22925F);
            // 
            // notasAgenda
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.calculatedField1,
            this.calculatedCliente,
            this.calculatedDireccion});
            this.DataSourceSchema = resources.GetString("$this.DataSourceSchema");
            this.DetailPrintCountOnEmptyDataSource = 0;
            this.Dpi = 254F;
            this.FormattingRuleSheet.AddRange(new DevExpress.XtraReports.UI.FormattingRule[] {
            this.formattingRule1});
            this.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.PageHeight = 2499;
            this.PageWidth = 2040;
            this.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.iniDate,
            this.finDate});
            this.PrintOnEmptyDataSource = false;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.SnapGridSize = 31.75F;
            this.Version = "11.1";
            ((System.ComponentModel.ISupportInitialize)(this.richTextNotas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        public DevExpress.XtraReports.Parameters.Parameter finDate;
        public DevExpress.XtraReports.Parameters.Parameter iniDate;
        private DevExpress.XtraReports.UI.FormattingRule formattingRule1;
        private DevExpress.XtraReports.UI.CalculatedField calculatedField1;
        private DevExpress.XtraReports.UI.CalculatedField calculatedCliente;
        private DevExpress.XtraReports.UI.CalculatedField calculatedDireccion;
        private DevExpress.XtraReports.UI.XRRichText richTextNotas;
        private DevExpress.XtraReports.UI.XRLabel lblNotasTitulo;
        private DevExpress.XtraReports.UI.XRLine lineNotas;
    }
}
