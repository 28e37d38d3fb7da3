/*
 * Builds a printable week-view scheduler report. An interval caption and a mini calendar sit at
 * the top, above resource headers and a FullWeek grid, all bound to a single ReportWeekView. The
 * constructor applies the shared appointment background after designer setup. Appointment
 * display-text and view-info handlers attached to the report are forwarded to the FullWeek
 * control. The number of resources shown is set on the view.
 */
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Reporting;
using DevExpress.XtraPrinting;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting.Native;
using System;
using Comun.AppContext;
using System.Drawing.Printing;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraReports;
using DevExpress.XtraScheduler.Drawing;

namespace Comun.Agenda.Imprimir {
    public class ImprimirVistaSemanal : XtraSchedulerReport {
        DetailBand Detail;
        HorizontalResourceHeaders horizontalResourceHeaders1;
        ReportWeekView reportWeekView1;
        FullWeek fullWeek1;
        TimeIntervalInfo timeIntervalInfo1;
        CalendarControl calendarControl1;
        private System.ComponentModel.IContainer components = null;
        public ImprimirVistaSemanal() {
            InitializeComponent();
            // Runs after InitializeComponent so the designer setup cannot undo it; it matches the
            // day and month reports.
            reportWeekView1.Appearance.Appointment.BackColor = Color.FromArgb(226, 234, 253);
        }

        /// <summary>
        /// The handler is kept on fullWeek1, not the report, so removal needs the same delegate
        /// instance.
        /// </summary>
        public event AppointmentDisplayTextEventHandler InitAppointmentDisplayText {
            add {
                fullWeek1.InitAppointmentDisplayText += value;
            }
            remove {
                fullWeek1.InitAppointmentDisplayText -= value;
            }
        }
        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing {
            add {
                fullWeek1.AppointmentViewInfoCustomizing += value;
            }
            remove {
                fullWeek1.AppointmentViewInfoCustomizing -= value;
            }
        }
        /// <summary>
        /// Read and written on reportWeekView1, so the headers and grid bound to it use the same
        /// count.
        /// </summary>
        public int VisibleResourceCount {
            get { return reportWeekView1.VisibleResourceCount; }
            set { reportWeekView1.VisibleResourceCount = value; }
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
            fullWeek1 = new FullWeek();
            timeIntervalInfo1 = new TimeIntervalInfo();
            calendarControl1 = new CalendarControl();
            reportWeekView1 = new ReportWeekView();
            ((ISupportInitialize)(reportWeekView1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { horizontalResourceHeaders1, fullWeek1, timeIntervalInfo1, calendarControl1 });
            Detail.HeightF = 875F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            Detail.TextAlignment = TextAlignment.TopLeft;
            horizontalResourceHeaders1.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 158F);
            horizontalResourceHeaders1.Name = "horizontalResourceHeaders1";
            horizontalResourceHeaders1.SizeF = new System.Drawing.SizeF(630F, 25F);
            horizontalResourceHeaders1.View = reportWeekView1;
            fullWeek1.HorizontalHeaders = horizontalResourceHeaders1;
            fullWeek1.LocationFloat = new DevExpress.Utils.PointFloat(9.999974F, 183F);
            fullWeek1.Name = "fullWeek1";
            fullWeek1.SizeF = new System.Drawing.SizeF(630F, 683F);
            fullWeek1.View = reportWeekView1;
            timeIntervalInfo1.LocationFloat = new DevExpress.Utils.PointFloat(25F, 33F);
            timeIntervalInfo1.Name = "timeIntervalInfo1";
            timeIntervalInfo1.SizeF = new System.Drawing.SizeF(233F, 92F);
            timeIntervalInfo1.TimeCells = fullWeek1;
            calendarControl1.LocationFloat = new DevExpress.Utils.PointFloat(283F, 8F);
            calendarControl1.Name = "calendarControl1";
            calendarControl1.SizeF = new System.Drawing.SizeF(350F, 142F);
            calendarControl1.TimeCells = fullWeek1;
            calendarControl1.View = reportWeekView1;
            // 
            // ImprimirVistaSemanal
            // 
            Bands.AddRange(new Band[] { Detail });
            Version = "18.1";
            Views.AddRange(new ReportViewBase[] { reportWeekView1 });
            ((ISupportInitialize)(reportWeekView1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
