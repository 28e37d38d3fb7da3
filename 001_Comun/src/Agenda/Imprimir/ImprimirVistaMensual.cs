/*
 * Builds a printable month-view scheduler report. A date-interval caption and a mini calendar sit
 * at the top, with resource headers, day-of-week headers and a HorizontalWeek grid below, all tied
 * to one ReportMonthView grouped by date. Appointment display-text and view-info handlers given to
 * the report are forwarded to the week grid. Page size and margins are left at the report
 * defaults, unlike the landscape day-view report.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Reporting;
using Comun.AppContext;

namespace Comun.Agenda.Imprimir {
    public class ImprimirVistaMensual : XtraSchedulerReport {
        DetailBand Detail;
        HorizontalResourceHeaders horizontalResourceHeaders1;
        DayOfWeekHeaders dayOfWeekHeaders1;
        HorizontalWeek horizontalWeek1;
        TimeIntervalInfo timeIntervalInfo1;
        CalendarControl calendarControl1;
        ReportMonthView reportMonthView1;
        private System.ComponentModel.IContainer components = null;
        public ImprimirVistaMensual() {
            InitializeComponent();
            // Set after InitializeComponent so it overrides the designer appearance; it is the
            // same colour the day and week reports use.
            reportMonthView1.Appearance.Appointment.BackColor = Color.FromArgb(226, 234, 253);
        }
        /// <summary>
        /// Subscribing here really subscribes horizontalWeek1, so unsubscribe with the same
        /// delegate instance.
        /// </summary>
        public event AppointmentDisplayTextEventHandler InitAppointmentDisplayText {
            add {
                horizontalWeek1.InitAppointmentDisplayText += value;
            }
            remove {
                horizontalWeek1.InitAppointmentDisplayText -= value;
            }
        }
        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing {
            add {
                horizontalWeek1.AppointmentViewInfoCustomizing += value;
            }
            remove {
                horizontalWeek1.AppointmentViewInfoCustomizing -= value;
            }
        }
        /// <summary>
        /// Stored on the month view, which the resource headers, calendar and week grid are all
        /// bound to, so they share one count.
        /// </summary>
        public int VisibleResourceCount {
            get { return reportMonthView1.VisibleResourceCount; }
            set { reportMonthView1.VisibleResourceCount = value; }
        }

        # region dispose 
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Detail = new DetailBand();
            horizontalResourceHeaders1 = new HorizontalResourceHeaders();
            dayOfWeekHeaders1 = new DayOfWeekHeaders();
            timeIntervalInfo1 = new TimeIntervalInfo();
            calendarControl1 = new CalendarControl();
            horizontalWeek1 = new HorizontalWeek();
            reportMonthView1 = new ReportMonthView();
            ((ISupportInitialize)(reportMonthView1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { horizontalResourceHeaders1, dayOfWeekHeaders1, timeIntervalInfo1, calendarControl1, horizontalWeek1 });
            Detail.HeightF = 969.5417F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            Detail.TextAlignment = TextAlignment.TopLeft;
            horizontalResourceHeaders1.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 150F);
            horizontalResourceHeaders1.Name = "horizontalResourceHeaders1";
            horizontalResourceHeaders1.SizeF = new System.Drawing.SizeF(631.0001F, 25F);
            horizontalResourceHeaders1.View = reportMonthView1;
            dayOfWeekHeaders1.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 175F);
            dayOfWeekHeaders1.Name = "dayOfWeekHeaders1";
            dayOfWeekHeaders1.SizeF = new System.Drawing.SizeF(631.0001F, 25F);
            dayOfWeekHeaders1.TimeCells = horizontalWeek1;
            dayOfWeekHeaders1.View = reportMonthView1;
            timeIntervalInfo1.LocationFloat = new DevExpress.Utils.PointFloat(25F, 33F);
            timeIntervalInfo1.Name = "timeIntervalInfo1";
            timeIntervalInfo1.SizeF = new System.Drawing.SizeF(233F, 92F);
            timeIntervalInfo1.TimeCells = horizontalWeek1;
            calendarControl1.LocationFloat = new DevExpress.Utils.PointFloat(283F, 8F);
            calendarControl1.Name = "calendarControl1";
            calendarControl1.SizeF = new System.Drawing.SizeF(358F, 142F);
            calendarControl1.TimeCells = horizontalWeek1;
            calendarControl1.View = reportMonthView1;
            horizontalWeek1.HorizontalHeaders = horizontalResourceHeaders1;
            horizontalWeek1.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 200F);
            horizontalWeek1.Name = "horizontalWeek1";
            horizontalWeek1.SizeF = new System.Drawing.SizeF(631.0001F, 700F);
            horizontalWeek1.View = reportMonthView1;
            // 
            // reportMonthView1
            // 
            reportMonthView1.GroupType = SchedulerGroupType.Date;
            // 
            // ImprimirVistaMensual
            // 
            Bands.AddRange(new Band[] { Detail });

            Version = "18.1";
            Views.AddRange(new ReportViewBase[] { reportMonthView1 });
            ((ISupportInitialize)(reportMonthView1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
