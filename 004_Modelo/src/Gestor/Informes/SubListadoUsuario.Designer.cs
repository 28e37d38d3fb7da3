namespace Modelo.Gestor.Informes {

    partial class SubListadoUsuario {

        #region Código generado por el Diseñador

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.xrLabelPagina = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPageInfo = new DevExpress.XtraReports.UI.XRPageInfo();
            this.xrLblValorNum = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorMes = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorCliente = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia01 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTrabajador = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNomTrabajador = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia07 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia08 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia09 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia06 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia05 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia04 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia03 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia02 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblValorDia31 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupFooter1 = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.xrLblTotDia20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia03 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia02 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia05 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia04 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelTotal = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia01 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia06 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia08 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia07 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotDia09 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblTotalMes = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblHueco = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia16 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia29 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia28 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia31 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia30 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia27 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia26 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblMes2 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia05 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia04 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia07 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia06 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia01 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblMes1 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia03 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia02 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia12 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia14 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia09 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia08 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia11 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLblNumDia10 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelMes = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelCliente = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabelNum = new DevExpress.XtraReports.UI.XRLabel();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLblValorNum,
            this.xrLblValorMes,
            this.xrLblValorCliente,
            this.xrLblValorDia01,
            this.xrLblValorDia22,
            this.xrLblValorDia23,
            this.xrLblValorDia21,
            this.xrLblValorDia19,
            this.xrLblValorDia20,
            this.xrLblValorDia27,
            this.xrLblValorDia28,
            this.xrLblValorDia26,
            this.xrLblValorDia24,
            this.xrLblValorDia25,
            this.xrLblValorDia13,
            this.xrLblValorDia14,
            this.xrLblValorDia15,
            this.xrLblValorDia16,
            this.xrLblValorDia17,
            this.xrLblValorDia18,
            this.xrLblValorDia07,
            this.xrLblValorDia08,
            this.xrLblValorDia09,
            this.xrLblValorDia10,
            this.xrLblValorDia11,
            this.xrLblValorDia12,
            this.xrLblValorDia06,
            this.xrLblValorDia05,
            this.xrLblValorDia04,
            this.xrLblValorDia03,
            this.xrLblValorDia02,
            this.xrLblValorDia29,
            this.xrLblValorDia30,
            this.xrLblValorDia31});
            this.Detail.Name = "Detail";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLblHueco,
            this.xrLblNumDia21,
            this.xrLblNumDia20,
            this.xrLblNumDia23,
            this.xrLblNumDia22,
            this.xrLblNumDia17,
            this.xrLblNumDia16,
            this.xrLblNumDia19,
            this.xrLblNumDia18,
            this.xrLblNumDia29,
            this.xrLblNumDia28,
            this.xrLblNumDia31,
            this.xrLblNumDia30,
            this.xrLblNumDia25,
            this.xrLblNumDia24,
            this.xrLblNumDia27,
            this.xrLblNumDia26,
            this.xrLblMes2,
            this.xrLblNumDia05,
            this.xrLblNumDia04,
            this.xrLblNumDia07,
            this.xrLblNumDia06,
            this.xrLblNumDia01,
            this.xrLblMes1,
            this.xrLblNumDia03,
            this.xrLblNumDia02,
            this.xrLblNumDia13,
            this.xrLblNumDia12,
            this.xrLblNumDia15,
            this.xrLblNumDia14,
            this.xrLblNumDia09,
            this.xrLblNumDia08,
            this.xrLblNumDia11,
            this.xrLblNumDia10,
            this.xrLabelMes,
            this.xrLabelCliente,
            this.xrLabelNum});
            this.PageHeader.Name = "PageHeader";
            // 
            // GroupFooter1
            // 
            this.GroupFooter1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLblTotDia20,
            this.xrLblTotDia19,
            this.xrLblTotDia22,
            this.xrLblTotDia21,
            this.xrLblTotDia16,
            this.xrLblTotDia15,
            this.xrLblTotDia18,
            this.xrLblTotDia17,
            this.xrLblTotDia23,
            this.xrLblTotDia29,
            this.xrLblTotDia28,
            this.xrLblTotDia31,
            this.xrLblTotDia30,
            this.xrLblTotDia25,
            this.xrLblTotDia24,
            this.xrLblTotDia27,
            this.xrLblTotDia26,
            this.xrLblTotDia03,
            this.xrLblTotDia02,
            this.xrLblTotDia05,
            this.xrLblTotDia04,
            this.xrLabelTotal,
            this.xrLblTotDia01,
            this.xrLblTotDia06,
            this.xrLblTotDia12,
            this.xrLblTotDia11,
            this.xrLblTotDia14,
            this.xrLblTotDia13,
            this.xrLblTotDia08,
            this.xrLblTotDia07,
            this.xrLblTotDia10,
            this.xrLblTotDia09,
            this.xrLblTotalMes});
            this.GroupFooter1.Name = "GroupFooter1";
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelPagina,
            this.xrPageInfo});
            this.PageFooter.Name = "PageFooter";
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabelTrabajador,
            this.xrLblNomTrabajador});
            this.ReportHeader.Name = "ReportHeader";
            this.TopMargin.Name = "TopMargin";
            this.BottomMargin.Name = "BottomMargin";
            // 
            // xrLabelPagina
            // 
            this.xrLabelPagina.LocationFloat = new DevExpress.Utils.PointFloat(800F, 0F);
            this.xrLabelPagina.Name = "xrLabelPagina";
            this.xrLabelPagina.SizeF = new System.Drawing.SizeF(50F, 20F);
            this.xrLabelPagina.Text = "Página";
            // 
            // xrPageInfo
            // 
            this.xrPageInfo.LocationFloat = new DevExpress.Utils.PointFloat(850F, 0F);
            this.xrPageInfo.Name = "xrPageInfo";
            this.xrPageInfo.SizeF = new System.Drawing.SizeF(60F, 20F);
            // 
            // xrLblValorNum
            // 
            this.xrLblValorNum.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLblValorNum.Name = "xrLblValorNum";
            this.xrLblValorNum.SizeF = new System.Drawing.SizeF(50F, 20F);
            // 
            // xrLblValorMes
            // 
            this.xrLblValorMes.LocationFloat = new DevExpress.Utils.PointFloat(913F, 0F);
            this.xrLblValorMes.Name = "xrLblValorMes";
            this.xrLblValorMes.SizeF = new System.Drawing.SizeF(60F, 20F);
            // 
            // xrLblValorCliente
            // 
            this.xrLblValorCliente.LocationFloat = new DevExpress.Utils.PointFloat(50F, 0F);
            this.xrLblValorCliente.Name = "xrLblValorCliente";
            this.xrLblValorCliente.SizeF = new System.Drawing.SizeF(150F, 20F);
            // 
            // xrLblValorDia01
            // 
            this.xrLblValorDia01.LocationFloat = new DevExpress.Utils.PointFloat(200F, 0F);
            this.xrLblValorDia01.Name = "xrLblValorDia01";
            this.xrLblValorDia01.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia01.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabelTrabajador
            // 
            this.xrLabelTrabajador.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabelTrabajador.Name = "xrLabelTrabajador";
            this.xrLabelTrabajador.SizeF = new System.Drawing.SizeF(100F, 20F);
            this.xrLabelTrabajador.Text = "Trabajador:";
            // 
            // xrLblNomTrabajador
            // 
            this.xrLblNomTrabajador.LocationFloat = new DevExpress.Utils.PointFloat(100F, 0F);
            this.xrLblNomTrabajador.Name = "xrLblNomTrabajador";
            this.xrLblNomTrabajador.SizeF = new System.Drawing.SizeF(400F, 20F);
            // 
            // xrLblValorDia22
            // 
            this.xrLblValorDia22.LocationFloat = new DevExpress.Utils.PointFloat(683F, 0F);
            this.xrLblValorDia22.Name = "xrLblValorDia22";
            this.xrLblValorDia22.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia23
            // 
            this.xrLblValorDia23.LocationFloat = new DevExpress.Utils.PointFloat(706F, 0F);
            this.xrLblValorDia23.Name = "xrLblValorDia23";
            this.xrLblValorDia23.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia21
            // 
            this.xrLblValorDia21.LocationFloat = new DevExpress.Utils.PointFloat(660F, 0F);
            this.xrLblValorDia21.Name = "xrLblValorDia21";
            this.xrLblValorDia21.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia19
            // 
            this.xrLblValorDia19.LocationFloat = new DevExpress.Utils.PointFloat(614F, 0F);
            this.xrLblValorDia19.Name = "xrLblValorDia19";
            this.xrLblValorDia19.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia20
            // 
            this.xrLblValorDia20.LocationFloat = new DevExpress.Utils.PointFloat(637F, 0F);
            this.xrLblValorDia20.Name = "xrLblValorDia20";
            this.xrLblValorDia20.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia27
            // 
            this.xrLblValorDia27.LocationFloat = new DevExpress.Utils.PointFloat(798F, 0F);
            this.xrLblValorDia27.Name = "xrLblValorDia27";
            this.xrLblValorDia27.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia28
            // 
            this.xrLblValorDia28.LocationFloat = new DevExpress.Utils.PointFloat(821F, 0F);
            this.xrLblValorDia28.Name = "xrLblValorDia28";
            this.xrLblValorDia28.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia26
            // 
            this.xrLblValorDia26.LocationFloat = new DevExpress.Utils.PointFloat(775F, 0F);
            this.xrLblValorDia26.Name = "xrLblValorDia26";
            this.xrLblValorDia26.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia24
            // 
            this.xrLblValorDia24.LocationFloat = new DevExpress.Utils.PointFloat(729F, 0F);
            this.xrLblValorDia24.Name = "xrLblValorDia24";
            this.xrLblValorDia24.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia25
            // 
            this.xrLblValorDia25.LocationFloat = new DevExpress.Utils.PointFloat(752F, 0F);
            this.xrLblValorDia25.Name = "xrLblValorDia25";
            this.xrLblValorDia25.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia13
            // 
            this.xrLblValorDia13.LocationFloat = new DevExpress.Utils.PointFloat(476F, 0F);
            this.xrLblValorDia13.Name = "xrLblValorDia13";
            this.xrLblValorDia13.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia14
            // 
            this.xrLblValorDia14.LocationFloat = new DevExpress.Utils.PointFloat(499F, 0F);
            this.xrLblValorDia14.Name = "xrLblValorDia14";
            this.xrLblValorDia14.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia15
            // 
            this.xrLblValorDia15.LocationFloat = new DevExpress.Utils.PointFloat(522F, 0F);
            this.xrLblValorDia15.Name = "xrLblValorDia15";
            this.xrLblValorDia15.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia16
            // 
            this.xrLblValorDia16.LocationFloat = new DevExpress.Utils.PointFloat(545F, 0F);
            this.xrLblValorDia16.Name = "xrLblValorDia16";
            this.xrLblValorDia16.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia17
            // 
            this.xrLblValorDia17.LocationFloat = new DevExpress.Utils.PointFloat(568F, 0F);
            this.xrLblValorDia17.Name = "xrLblValorDia17";
            this.xrLblValorDia17.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia18
            // 
            this.xrLblValorDia18.LocationFloat = new DevExpress.Utils.PointFloat(591F, 0F);
            this.xrLblValorDia18.Name = "xrLblValorDia18";
            this.xrLblValorDia18.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia07
            // 
            this.xrLblValorDia07.LocationFloat = new DevExpress.Utils.PointFloat(338F, 0F);
            this.xrLblValorDia07.Name = "xrLblValorDia07";
            this.xrLblValorDia07.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia07.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia08
            // 
            this.xrLblValorDia08.LocationFloat = new DevExpress.Utils.PointFloat(361F, 0F);
            this.xrLblValorDia08.Name = "xrLblValorDia08";
            this.xrLblValorDia08.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia08.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia09
            // 
            this.xrLblValorDia09.LocationFloat = new DevExpress.Utils.PointFloat(384F, 0F);
            this.xrLblValorDia09.Name = "xrLblValorDia09";
            this.xrLblValorDia09.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia09.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia10
            // 
            this.xrLblValorDia10.LocationFloat = new DevExpress.Utils.PointFloat(407F, 0F);
            this.xrLblValorDia10.Name = "xrLblValorDia10";
            this.xrLblValorDia10.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia11
            // 
            this.xrLblValorDia11.LocationFloat = new DevExpress.Utils.PointFloat(430F, 0F);
            this.xrLblValorDia11.Name = "xrLblValorDia11";
            this.xrLblValorDia11.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia12
            // 
            this.xrLblValorDia12.LocationFloat = new DevExpress.Utils.PointFloat(453F, 0F);
            this.xrLblValorDia12.Name = "xrLblValorDia12";
            this.xrLblValorDia12.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia06
            // 
            this.xrLblValorDia06.LocationFloat = new DevExpress.Utils.PointFloat(315F, 0F);
            this.xrLblValorDia06.Name = "xrLblValorDia06";
            this.xrLblValorDia06.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia06.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia05
            // 
            this.xrLblValorDia05.LocationFloat = new DevExpress.Utils.PointFloat(292F, 0F);
            this.xrLblValorDia05.Name = "xrLblValorDia05";
            this.xrLblValorDia05.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia05.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia04
            // 
            this.xrLblValorDia04.LocationFloat = new DevExpress.Utils.PointFloat(269F, 0F);
            this.xrLblValorDia04.Name = "xrLblValorDia04";
            this.xrLblValorDia04.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia04.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia03
            // 
            this.xrLblValorDia03.LocationFloat = new DevExpress.Utils.PointFloat(246F, 0F);
            this.xrLblValorDia03.Name = "xrLblValorDia03";
            this.xrLblValorDia03.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia03.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia02
            // 
            this.xrLblValorDia02.LocationFloat = new DevExpress.Utils.PointFloat(223F, 0F);
            this.xrLblValorDia02.Name = "xrLblValorDia02";
            this.xrLblValorDia02.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia02.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia29
            // 
            this.xrLblValorDia29.LocationFloat = new DevExpress.Utils.PointFloat(844F, 0F);
            this.xrLblValorDia29.Name = "xrLblValorDia29";
            this.xrLblValorDia29.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia30
            // 
            this.xrLblValorDia30.LocationFloat = new DevExpress.Utils.PointFloat(867F, 0F);
            this.xrLblValorDia30.Name = "xrLblValorDia30";
            this.xrLblValorDia30.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblValorDia31
            // 
            this.xrLblValorDia31.LocationFloat = new DevExpress.Utils.PointFloat(890F, 0F);
            this.xrLblValorDia31.Name = "xrLblValorDia31";
            this.xrLblValorDia31.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblValorDia31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblTotDia20
            // 
            this.xrLblTotDia20.LocationFloat = new DevExpress.Utils.PointFloat(637F, 0F);
            this.xrLblTotDia20.Name = "xrLblTotDia20";
            this.xrLblTotDia20.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia20.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia19
            // 
            this.xrLblTotDia19.LocationFloat = new DevExpress.Utils.PointFloat(614F, 0F);
            this.xrLblTotDia19.Name = "xrLblTotDia19";
            this.xrLblTotDia19.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia19.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia22
            // 
            this.xrLblTotDia22.LocationFloat = new DevExpress.Utils.PointFloat(683F, 0F);
            this.xrLblTotDia22.Name = "xrLblTotDia22";
            this.xrLblTotDia22.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia22.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia21
            // 
            this.xrLblTotDia21.LocationFloat = new DevExpress.Utils.PointFloat(660F, 0F);
            this.xrLblTotDia21.Name = "xrLblTotDia21";
            this.xrLblTotDia21.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia21.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia16
            // 
            this.xrLblTotDia16.LocationFloat = new DevExpress.Utils.PointFloat(545F, 0F);
            this.xrLblTotDia16.Name = "xrLblTotDia16";
            this.xrLblTotDia16.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia16.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia15
            // 
            this.xrLblTotDia15.LocationFloat = new DevExpress.Utils.PointFloat(522F, 0F);
            this.xrLblTotDia15.Name = "xrLblTotDia15";
            this.xrLblTotDia15.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia15.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia18
            // 
            this.xrLblTotDia18.LocationFloat = new DevExpress.Utils.PointFloat(591F, 0F);
            this.xrLblTotDia18.Name = "xrLblTotDia18";
            this.xrLblTotDia18.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia18.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia17
            // 
            this.xrLblTotDia17.LocationFloat = new DevExpress.Utils.PointFloat(568F, 0F);
            this.xrLblTotDia17.Name = "xrLblTotDia17";
            this.xrLblTotDia17.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia17.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia23
            // 
            this.xrLblTotDia23.LocationFloat = new DevExpress.Utils.PointFloat(706F, 0F);
            this.xrLblTotDia23.Name = "xrLblTotDia23";
            this.xrLblTotDia23.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia23.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia29
            // 
            this.xrLblTotDia29.LocationFloat = new DevExpress.Utils.PointFloat(844F, 0F);
            this.xrLblTotDia29.Name = "xrLblTotDia29";
            this.xrLblTotDia29.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia29.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia28
            // 
            this.xrLblTotDia28.LocationFloat = new DevExpress.Utils.PointFloat(821F, 0F);
            this.xrLblTotDia28.Name = "xrLblTotDia28";
            this.xrLblTotDia28.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia28.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia31
            // 
            this.xrLblTotDia31.LocationFloat = new DevExpress.Utils.PointFloat(890F, 0F);
            this.xrLblTotDia31.Name = "xrLblTotDia31";
            this.xrLblTotDia31.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia31.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia30
            // 
            this.xrLblTotDia30.LocationFloat = new DevExpress.Utils.PointFloat(867F, 0F);
            this.xrLblTotDia30.Name = "xrLblTotDia30";
            this.xrLblTotDia30.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia30.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia25
            // 
            this.xrLblTotDia25.LocationFloat = new DevExpress.Utils.PointFloat(752F, 0F);
            this.xrLblTotDia25.Name = "xrLblTotDia25";
            this.xrLblTotDia25.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia25.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia24
            // 
            this.xrLblTotDia24.LocationFloat = new DevExpress.Utils.PointFloat(729F, 0F);
            this.xrLblTotDia24.Name = "xrLblTotDia24";
            this.xrLblTotDia24.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia24.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia27
            // 
            this.xrLblTotDia27.LocationFloat = new DevExpress.Utils.PointFloat(798F, 0F);
            this.xrLblTotDia27.Name = "xrLblTotDia27";
            this.xrLblTotDia27.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia27.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia26
            // 
            this.xrLblTotDia26.LocationFloat = new DevExpress.Utils.PointFloat(775F, 0F);
            this.xrLblTotDia26.Name = "xrLblTotDia26";
            this.xrLblTotDia26.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia26.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia03
            // 
            this.xrLblTotDia03.LocationFloat = new DevExpress.Utils.PointFloat(246F, 0F);
            this.xrLblTotDia03.Name = "xrLblTotDia03";
            this.xrLblTotDia03.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia03.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia03.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia02
            // 
            this.xrLblTotDia02.LocationFloat = new DevExpress.Utils.PointFloat(223F, 0F);
            this.xrLblTotDia02.Name = "xrLblTotDia02";
            this.xrLblTotDia02.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia02.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia02.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia05
            // 
            this.xrLblTotDia05.LocationFloat = new DevExpress.Utils.PointFloat(292F, 0F);
            this.xrLblTotDia05.Name = "xrLblTotDia05";
            this.xrLblTotDia05.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia05.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia05.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia04
            // 
            this.xrLblTotDia04.LocationFloat = new DevExpress.Utils.PointFloat(269F, 0F);
            this.xrLblTotDia04.Name = "xrLblTotDia04";
            this.xrLblTotDia04.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia04.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia04.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLabelTotal
            // 
            this.xrLabelTotal.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabelTotal.Name = "xrLabelTotal";
            this.xrLabelTotal.SizeF = new System.Drawing.SizeF(100F, 40F);
            this.xrLabelTotal.Text = "Total";
            // 
            // xrLblTotDia01
            // 
            this.xrLblTotDia01.LocationFloat = new DevExpress.Utils.PointFloat(200F, 0F);
            this.xrLblTotDia01.Name = "xrLblTotDia01";
            this.xrLblTotDia01.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia01.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia01.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia06
            // 
            this.xrLblTotDia06.LocationFloat = new DevExpress.Utils.PointFloat(315F, 0F);
            this.xrLblTotDia06.Name = "xrLblTotDia06";
            this.xrLblTotDia06.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia06.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia06.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia12
            // 
            this.xrLblTotDia12.LocationFloat = new DevExpress.Utils.PointFloat(453F, 0F);
            this.xrLblTotDia12.Name = "xrLblTotDia12";
            this.xrLblTotDia12.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia12.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia11
            // 
            this.xrLblTotDia11.LocationFloat = new DevExpress.Utils.PointFloat(430F, 0F);
            this.xrLblTotDia11.Name = "xrLblTotDia11";
            this.xrLblTotDia11.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia11.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia14
            // 
            this.xrLblTotDia14.LocationFloat = new DevExpress.Utils.PointFloat(499F, 0F);
            this.xrLblTotDia14.Name = "xrLblTotDia14";
            this.xrLblTotDia14.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia14.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia13
            // 
            this.xrLblTotDia13.LocationFloat = new DevExpress.Utils.PointFloat(476F, 0F);
            this.xrLblTotDia13.Name = "xrLblTotDia13";
            this.xrLblTotDia13.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia13.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia08
            // 
            this.xrLblTotDia08.LocationFloat = new DevExpress.Utils.PointFloat(361F, 0F);
            this.xrLblTotDia08.Name = "xrLblTotDia08";
            this.xrLblTotDia08.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia08.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia08.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia07
            // 
            this.xrLblTotDia07.LocationFloat = new DevExpress.Utils.PointFloat(338F, 0F);
            this.xrLblTotDia07.Name = "xrLblTotDia07";
            this.xrLblTotDia07.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia07.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia07.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia10
            // 
            this.xrLblTotDia10.LocationFloat = new DevExpress.Utils.PointFloat(407F, 0F);
            this.xrLblTotDia10.Name = "xrLblTotDia10";
            this.xrLblTotDia10.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia10.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotDia09
            // 
            this.xrLblTotDia09.LocationFloat = new DevExpress.Utils.PointFloat(384F, 0F);
            this.xrLblTotDia09.Name = "xrLblTotDia09";
            this.xrLblTotDia09.SizeF = new System.Drawing.SizeF(23F, 40F);
            this.xrLblTotDia09.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            this.xrLblTotDia09.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrLblTotDia01_BeforePrint);
            // 
            // xrLblTotalMes
            // 
            this.xrLblTotalMes.LocationFloat = new DevExpress.Utils.PointFloat(913F, 0F);
            this.xrLblTotalMes.Name = "xrLblTotalMes";
            this.xrLblTotalMes.SizeF = new System.Drawing.SizeF(60F, 40F);
            // 
            // xrLblHueco
            // 
            this.xrLblHueco.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLblHueco.Name = "xrLblHueco";
            this.xrLblHueco.SizeF = new System.Drawing.SizeF(200F, 20F);
            // 
            // xrLblNumDia21
            // 
            this.xrLblNumDia21.LocationFloat = new DevExpress.Utils.PointFloat(660F, 25F);
            this.xrLblNumDia21.Name = "xrLblNumDia21";
            this.xrLblNumDia21.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia20
            // 
            this.xrLblNumDia20.LocationFloat = new DevExpress.Utils.PointFloat(637F, 25F);
            this.xrLblNumDia20.Name = "xrLblNumDia20";
            this.xrLblNumDia20.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia23
            // 
            this.xrLblNumDia23.LocationFloat = new DevExpress.Utils.PointFloat(706F, 25F);
            this.xrLblNumDia23.Name = "xrLblNumDia23";
            this.xrLblNumDia23.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia22
            // 
            this.xrLblNumDia22.LocationFloat = new DevExpress.Utils.PointFloat(683F, 25F);
            this.xrLblNumDia22.Name = "xrLblNumDia22";
            this.xrLblNumDia22.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia17
            // 
            this.xrLblNumDia17.LocationFloat = new DevExpress.Utils.PointFloat(568F, 25F);
            this.xrLblNumDia17.Name = "xrLblNumDia17";
            this.xrLblNumDia17.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia16
            // 
            this.xrLblNumDia16.LocationFloat = new DevExpress.Utils.PointFloat(545F, 25F);
            this.xrLblNumDia16.Name = "xrLblNumDia16";
            this.xrLblNumDia16.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia19
            // 
            this.xrLblNumDia19.LocationFloat = new DevExpress.Utils.PointFloat(614F, 25F);
            this.xrLblNumDia19.Name = "xrLblNumDia19";
            this.xrLblNumDia19.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia18
            // 
            this.xrLblNumDia18.LocationFloat = new DevExpress.Utils.PointFloat(591F, 25F);
            this.xrLblNumDia18.Name = "xrLblNumDia18";
            this.xrLblNumDia18.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia29
            // 
            this.xrLblNumDia29.LocationFloat = new DevExpress.Utils.PointFloat(844F, 25F);
            this.xrLblNumDia29.Name = "xrLblNumDia29";
            this.xrLblNumDia29.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia29.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia28
            // 
            this.xrLblNumDia28.LocationFloat = new DevExpress.Utils.PointFloat(821F, 25F);
            this.xrLblNumDia28.Name = "xrLblNumDia28";
            this.xrLblNumDia28.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia31
            // 
            this.xrLblNumDia31.LocationFloat = new DevExpress.Utils.PointFloat(890F, 25F);
            this.xrLblNumDia31.Name = "xrLblNumDia31";
            this.xrLblNumDia31.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia31.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia30
            // 
            this.xrLblNumDia30.LocationFloat = new DevExpress.Utils.PointFloat(867F, 25F);
            this.xrLblNumDia30.Name = "xrLblNumDia30";
            this.xrLblNumDia30.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia30.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia25
            // 
            this.xrLblNumDia25.LocationFloat = new DevExpress.Utils.PointFloat(752F, 25F);
            this.xrLblNumDia25.Name = "xrLblNumDia25";
            this.xrLblNumDia25.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia24
            // 
            this.xrLblNumDia24.LocationFloat = new DevExpress.Utils.PointFloat(729F, 25F);
            this.xrLblNumDia24.Name = "xrLblNumDia24";
            this.xrLblNumDia24.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia27
            // 
            this.xrLblNumDia27.LocationFloat = new DevExpress.Utils.PointFloat(798F, 25F);
            this.xrLblNumDia27.Name = "xrLblNumDia27";
            this.xrLblNumDia27.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia26
            // 
            this.xrLblNumDia26.LocationFloat = new DevExpress.Utils.PointFloat(775F, 25F);
            this.xrLblNumDia26.Name = "xrLblNumDia26";
            this.xrLblNumDia26.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblMes2
            // 
            this.xrLblMes2.LocationFloat = new DevExpress.Utils.PointFloat(545F, 0F);
            this.xrLblMes2.Name = "xrLblMes2";
            this.xrLblMes2.SizeF = new System.Drawing.SizeF(368F, 20F);
            // 
            // xrLblNumDia05
            // 
            this.xrLblNumDia05.LocationFloat = new DevExpress.Utils.PointFloat(292F, 25F);
            this.xrLblNumDia05.Name = "xrLblNumDia05";
            this.xrLblNumDia05.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia05.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia04
            // 
            this.xrLblNumDia04.LocationFloat = new DevExpress.Utils.PointFloat(269F, 25F);
            this.xrLblNumDia04.Name = "xrLblNumDia04";
            this.xrLblNumDia04.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia04.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia07
            // 
            this.xrLblNumDia07.LocationFloat = new DevExpress.Utils.PointFloat(338F, 25F);
            this.xrLblNumDia07.Name = "xrLblNumDia07";
            this.xrLblNumDia07.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia07.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia06
            // 
            this.xrLblNumDia06.LocationFloat = new DevExpress.Utils.PointFloat(315F, 25F);
            this.xrLblNumDia06.Name = "xrLblNumDia06";
            this.xrLblNumDia06.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia06.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia01
            // 
            this.xrLblNumDia01.LocationFloat = new DevExpress.Utils.PointFloat(200F, 25F);
            this.xrLblNumDia01.Name = "xrLblNumDia01";
            this.xrLblNumDia01.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia01.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblMes1
            // 
            this.xrLblMes1.LocationFloat = new DevExpress.Utils.PointFloat(200F, 0F);
            this.xrLblMes1.Name = "xrLblMes1";
            this.xrLblMes1.SizeF = new System.Drawing.SizeF(345F, 20F);
            // 
            // xrLblNumDia03
            // 
            this.xrLblNumDia03.LocationFloat = new DevExpress.Utils.PointFloat(246F, 25F);
            this.xrLblNumDia03.Name = "xrLblNumDia03";
            this.xrLblNumDia03.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia03.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia02
            // 
            this.xrLblNumDia02.LocationFloat = new DevExpress.Utils.PointFloat(223F, 25F);
            this.xrLblNumDia02.Name = "xrLblNumDia02";
            this.xrLblNumDia02.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia02.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia13
            // 
            this.xrLblNumDia13.LocationFloat = new DevExpress.Utils.PointFloat(476F, 25F);
            this.xrLblNumDia13.Name = "xrLblNumDia13";
            this.xrLblNumDia13.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia12
            // 
            this.xrLblNumDia12.LocationFloat = new DevExpress.Utils.PointFloat(453F, 25F);
            this.xrLblNumDia12.Name = "xrLblNumDia12";
            this.xrLblNumDia12.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia15
            // 
            this.xrLblNumDia15.LocationFloat = new DevExpress.Utils.PointFloat(522F, 25F);
            this.xrLblNumDia15.Name = "xrLblNumDia15";
            this.xrLblNumDia15.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia14
            // 
            this.xrLblNumDia14.LocationFloat = new DevExpress.Utils.PointFloat(499F, 25F);
            this.xrLblNumDia14.Name = "xrLblNumDia14";
            this.xrLblNumDia14.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia09
            // 
            this.xrLblNumDia09.LocationFloat = new DevExpress.Utils.PointFloat(384F, 25F);
            this.xrLblNumDia09.Name = "xrLblNumDia09";
            this.xrLblNumDia09.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia09.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia08
            // 
            this.xrLblNumDia08.LocationFloat = new DevExpress.Utils.PointFloat(361F, 25F);
            this.xrLblNumDia08.Name = "xrLblNumDia08";
            this.xrLblNumDia08.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia08.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia11
            // 
            this.xrLblNumDia11.LocationFloat = new DevExpress.Utils.PointFloat(430F, 25F);
            this.xrLblNumDia11.Name = "xrLblNumDia11";
            this.xrLblNumDia11.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLblNumDia10
            // 
            this.xrLblNumDia10.LocationFloat = new DevExpress.Utils.PointFloat(407F, 25F);
            this.xrLblNumDia10.Name = "xrLblNumDia10";
            this.xrLblNumDia10.SizeF = new System.Drawing.SizeF(23F, 20F);
            this.xrLblNumDia10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabelMes
            // 
            this.xrLabelMes.LocationFloat = new DevExpress.Utils.PointFloat(913F, 25F);
            this.xrLabelMes.Name = "xrLabelMes";
            this.xrLabelMes.SizeF = new System.Drawing.SizeF(60F, 20F);
            this.xrLabelMes.Text = "Total";
            // 
            // xrLabelCliente
            // 
            this.xrLabelCliente.LocationFloat = new DevExpress.Utils.PointFloat(50F, 25F);
            this.xrLabelCliente.Name = "xrLabelCliente";
            this.xrLabelCliente.SizeF = new System.Drawing.SizeF(150F, 20F);
            this.xrLabelCliente.Text = "Cliente";
            // 
            // xrLabelNum
            // 
            this.xrLabelNum.LocationFloat = new DevExpress.Utils.PointFloat(0F, 25F);
            this.xrLabelNum.Name = "xrLabelNum";
            this.xrLabelNum.SizeF = new System.Drawing.SizeF(50F, 20F);
            this.xrLabelNum.Text = "Nº";
            // 
            // SubListadoUsuario
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.PageHeader,
            this.PageFooter,
            this.GroupFooter1});
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
