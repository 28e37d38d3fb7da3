/*
 * Builds a DevExpress subreport showing one user's hours over 31 consecutive days starting at a
 * given date. The constructor fills in the user name, sizes and names one or two month headers,
 * numbers the 31 day columns, and optionally writes per-day totals. When a DataTable is given, it
 * binds each detail label to a column and loads the rows. The loops find labels by name with a
 * two-digit suffix, so the bands must hold controls named xrLblNumDia01 to 31, xrLblValorDia01 to
 * 31 and xrLblTotDia01 to 31.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using DevExpress.XtraReports.UI;
using Modelo.Conversores;
using System.Globalization;

namespace Modelo.Gestor.Informes {

    public partial class SubListadoUsuario : XtraReport {
        /// <summary>
        /// Width of one day column; 31 blocks make the 713 units that the two month labels share.
        /// </summary>
        private const short ANCHO_BLOQUE = 23;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private XRLabel xrLabelPagina;
        private XRPageInfo xrPageInfo;
        private XRLabel xrLblValorNum;
        private XRLabel xrLblValorMes;
        private XRLabel xrLblValorCliente;
        private XRLabel xrLblValorDia01;
        private XRLabel xrLabelTrabajador;
        private XRLabel xrLblNomTrabajador;
        private XRLabel xrLblValorDia22;
        private XRLabel xrLblValorDia23;
        private XRLabel xrLblValorDia21;
        private XRLabel xrLblValorDia19;
        private XRLabel xrLblValorDia20;
        private XRLabel xrLblValorDia27;
        private XRLabel xrLblValorDia28;
        private XRLabel xrLblValorDia26;
        private XRLabel xrLblValorDia24;
        private XRLabel xrLblValorDia25;
        private XRLabel xrLblValorDia13;
        private XRLabel xrLblValorDia14;
        private XRLabel xrLblValorDia15;
        private XRLabel xrLblValorDia16;
        private XRLabel xrLblValorDia17;
        private XRLabel xrLblValorDia18;
        private XRLabel xrLblValorDia07;
        private XRLabel xrLblValorDia08;
        private XRLabel xrLblValorDia09;
        private XRLabel xrLblValorDia10;
        private XRLabel xrLblValorDia11;
        private XRLabel xrLblValorDia12;
        private XRLabel xrLblValorDia06;
        private XRLabel xrLblValorDia05;
        private XRLabel xrLblValorDia04;
        private XRLabel xrLblValorDia03;
        private XRLabel xrLblValorDia02;
        private XRLabel xrLblValorDia29;
        private XRLabel xrLblValorDia30;
        private XRLabel xrLblValorDia31;
        private GroupFooterBand GroupFooter1;
        private XRLabel xrLblTotDia20;
        private XRLabel xrLblTotDia19;
        private XRLabel xrLblTotDia22;
        private XRLabel xrLblTotDia21;
        private XRLabel xrLblTotDia16;
        private XRLabel xrLblTotDia15;
        private XRLabel xrLblTotDia18;
        private XRLabel xrLblTotDia17;
        private XRLabel xrLblTotDia23;
        private XRLabel xrLblTotDia29;
        private XRLabel xrLblTotDia28;
        private XRLabel xrLblTotDia31;
        private XRLabel xrLblTotDia30;
        private XRLabel xrLblTotDia25;
        private XRLabel xrLblTotDia24;
        private XRLabel xrLblTotDia27;
        private XRLabel xrLblTotDia26;
        private XRLabel xrLblTotDia03;
        private XRLabel xrLblTotDia02;
        private XRLabel xrLblTotDia05;
        private XRLabel xrLblTotDia04;
        private XRLabel xrLabelTotal;
        private XRLabel xrLblTotDia01;
        private XRLabel xrLblTotDia06;
        private XRLabel xrLblTotDia12;
        private XRLabel xrLblTotDia11;
        private XRLabel xrLblTotDia14;
        private XRLabel xrLblTotDia13;
        private XRLabel xrLblTotDia08;
        private XRLabel xrLblTotDia07;
        private XRLabel xrLblTotDia10;
        private XRLabel xrLblTotDia09;
        private XRLabel xrLblTotalMes;
        private XRLabel xrLblHueco;
        private FormattingRule formattingRule1;
        private XRLabel xrLblNumDia21;
        private XRLabel xrLblNumDia20;
        private XRLabel xrLblNumDia23;
        private XRLabel xrLblNumDia22;
        private XRLabel xrLblNumDia17;
        private XRLabel xrLblNumDia16;
        private XRLabel xrLblNumDia19;
        private XRLabel xrLblNumDia18;
        private XRLabel xrLblNumDia29;
        private XRLabel xrLblNumDia28;
        private XRLabel xrLblNumDia31;
        private XRLabel xrLblNumDia30;
        private XRLabel xrLblNumDia25;
        private XRLabel xrLblNumDia24;
        private XRLabel xrLblNumDia27;
        private XRLabel xrLblNumDia26;
        private XRLabel xrLblMes2;
        private XRLabel xrLblNumDia05;
        private XRLabel xrLblNumDia04;
        private XRLabel xrLblNumDia07;
        private XRLabel xrLblNumDia06;
        private XRLabel xrLblNumDia01;
        private XRLabel xrLblMes1;
        private XRLabel xrLblNumDia03;
        private XRLabel xrLblNumDia02;
        private XRLabel xrLblNumDia13;
        private XRLabel xrLblNumDia12;
        private XRLabel xrLblNumDia15;
        private XRLabel xrLblNumDia14;
        private XRLabel xrLblNumDia09;
        private XRLabel xrLblNumDia08;
        private XRLabel xrLblNumDia11;
        private XRLabel xrLblNumDia10;
        private XRLabel xrLabelMes;
        private XRLabel xrLabelCliente;
        private XRLabel xrLabelNum;
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region Métodos Públicos
        /// <summary>
        /// usuario fills the name label and fechaInicial is the first of the 31 days shown.
        /// totalesUsuario supplies per-day totals keyed 1 to 31, strTotalPeriodo gives the period
        /// total, and datos holds the detail rows.
        /// </summary>
        public SubListadoUsuario(string usuario, DataTable datos, Dictionary<int, string> totalesUsuario, string strTotalPeriodo,
                                DateTime fechaInicial) {

            // Must run first: every later step reads or changes controls created here.
            InitializeComponent();

            xrLblNomTrabajador.Text = usuario;

            etiquetarMeses(fechaInicial);
            etiquetarDiasPeriodo(fechaInicial);
            // Totals are optional; with a null dictionary the footer labels keep their designer
            // text and strTotalPeriodo is ignored.
            if (totalesUsuario != null)
                etiquetarTotalesDia(strTotalPeriodo, totalesUsuario);

            // Without rows no bindings are added and no data source is set, so only the headers
            // and totals are filled.
            if (datos != null) {

                // The names bound here and in etiquetasHorasDia are the DataTable columns the
                // detail labels read: codigo, snombrecli, totalHoras and horasDia01 to horasDia31.
                etiquetasHorasDia();
                xrLblValorNum.DataBindings.Add("Text", DataSource, "codigo");
                xrLblValorCliente.DataBindings.Add("Text", DataSource, "snombrecli");
                this.Report.DataSource = datos;
                this.Report.FillDataSource();

            }
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Numbers the 31 header columns with successive calendar days, so the count rolls over at
        /// month end. Example: starting on day 20 of a 28-day month gives 20 to 28 in the first
        /// nine columns and 1 to 22 in the remaining 22.
        /// </summary>
        private void etiquetarDiasPeriodo(DateTime fechaInicial) {

            // Only the date part is kept; AddDays then steps whole days and Day gives each
            // column's number.
            DateTime horaInicio = new DateTime(fechaInicial.Year, fechaInicial.Month, fechaInicial.Day);

            for (int i = 1; i <= 31; i++) {
                string strControl; //Guardamos el control a etiquetar

                strControl = string.Format("xrLblNumDia{0}{1}", (i < 10) ? "0" : "", i);

                // The label is looked up by name in the page header; a missing name yields null
                // and the next line throws.
                XRLabel lblControl = PageHeader.Controls[strControl] as XRLabel;

                lblControl.Text = Convert.ToString(horaInicio.Day);

                horaInicio = horaInicio.AddDays(1);

            }
        }
        /// <summary>
        /// Returns the current-culture month name with its first letter capitalised, then a space
        /// and the year only when numDias is at least 8. Below that the result ends in a bare
        /// space. numDias is the first month's day count even when naming the second month.
        /// </summary>
        private string obtenerNombreMes(int numDias, DateTime fecha) {

            string nomMes;
            nomMes = fecha.ToString("MMMM", CultureInfo.CurrentCulture);
            string anhio = (numDias >= 8) ? Convert.ToString(fecha.Year) : "";

            return string.Format("{0}{1} {2}", nomMes.Substring(0, 1).ToUpper(), nomMes.Substring(1), anhio);

        }
        /// <summary>
        /// Binds the month total and each of the 31 detail labels to the matching day column, e.g.
        /// xrLblValorDia07 to horasDia07.
        /// </summary>
        private void etiquetasHorasDia() {

            // El método DataBindings.Add es case-sensitive: http://www.devexpress.com/Support/Center/p/Q230706.aspx
            xrLblValorMes.DataBindings.Add("Text", DataSource, "totalHoras");
            for (int i = 1; i <= 31; i++) {
                string diaFormateado = string.Format("{0}{1}", (i < 10) ? "0" : "", i); //Formateamos el número del día
                string diaColumna = string.Format("xrLblValorDia{0}", diaFormateado); //Creamos el nombre de la columna a etiquetar
                XRLabel lblControl = Detail.Controls[diaColumna] as XRLabel;
                lblControl.DataBindings.Add("Text", DataSource, String.Format("horasDia{0}", diaFormateado));
            }
        }
        /// <summary>
        /// Writes the period total and the 31 per-day totals into the group footer labels.
        /// </summary>
        private void etiquetarTotalesDia(string strTotalPeriodo, Dictionary<int, string> totalesUsuario) {

            xrLblTotalMes.Text = strTotalPeriodo;
            for (int i = 1; i <= 31; i++) {
                string diaFormateado = string.Format("{0}{1}", (i < 10) ? "0" : "", i); //Formateamos el número del día
                string diaColumna = string.Format("xrLblTotDia{0}", diaFormateado); //Creamos el nombre de la columna a etiquetar
                XRLabel lblControl = GroupFooter1.Controls[diaColumna] as XRLabel;
                // totalesUsuario must hold every key from 1 to 31; a missing key throws
                // KeyNotFoundException.
                lblControl.Text = totalesUsuario[i];
            }
        }
        /// <summary>
        /// Splits the 713-unit header between the days left in the first month and the following
        /// month, and names each part only when it is wide enough.
        /// </summary>
        private void etiquetarMeses(DateTime fechaInicial) {
            //Calulamos el número de días que tiene el mes inicial para localizar adecuadamente el control lblMes2
            int numDias = obtenerNumeroDiasPrimerMes(fechaInicial);

            // Example: numDias 10 gives xrLblMes1 a width of 230 and xrLblMes2 a width of 483,
            // which together cover the 31 columns.
            xrLblMes1.Width = numDias * ANCHO_BLOQUE;
            xrLblMes2.Width = 713 - xrLblMes1.Width;

            // The designer position of xrLblMes2 fits a 15-day first month; it shifts one block
            // per day of difference, so numDias 10 moves it 115 units left and numDias 20 moves it
            // 115 right.
            if (numDias < 15) {
                xrLblMes2.Location = new Point(xrLblMes2.Location.X - (15 - numDias) * ANCHO_BLOQUE, xrLblMes2.Location.Y);
            } else {
                xrLblMes2.Location = new Point(xrLblMes2.Location.X + (numDias - 15) * ANCHO_BLOQUE, xrLblMes2.Location.Y);
            }

            // With 27 or more days only the first month is named, since the second spans at most
            // four columns.
            if (numDias >= 27) {
                xrLblMes1.Text = obtenerNombreMes(numDias, fechaInicial);
                return;
            }
            // From 5 to 26 days both months are named; between 5 and 7 neither name carries a
            // year.
            if (numDias >= 5) {
                xrLblMes1.Text = obtenerNombreMes(numDias, fechaInicial);
                xrLblMes2.Text = obtenerNombreMes(numDias, fechaInicial.AddMonths(1));
                return;
            }
            // Under 5 days only the second month is named, and without a year.
            xrLblMes2.Text = obtenerNombreMes(numDias, fechaInicial.AddMonths(1));
        }
        /// <summary>
        /// Counts the start day plus the rest of its month: day 20 of a 31-day month gives 12.
        /// </summary>
        private int obtenerNumeroDiasPrimerMes(DateTime fecha) {

            return DateTime.DaysInMonth(fecha.Year, fecha.Month) - fecha.Day + 1;
        }
        /// <summary>
        /// As a BeforePrint handler, prefixes a line break to text that Cadenas.strVacio does not
        /// report as empty and centres it. Labels reported as empty are left unchanged.
        /// </summary>
        private void xrLblTotDia01_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e) {
            XRLabel lbl = (XRLabel)sender;
            if (!Cadenas.strVacio(lbl.Text)) {
                lbl.Text = string.Format("{0}{1}", System.Environment.NewLine, lbl.Text);
                lbl.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            }
        }
        #endregion

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit Dispose, not from a finalizer;
            // base.Dispose runs in both cases.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
