/*
 * Report that prints the scheduler's day view. One detail band holds a resource header column, a
 * time ruler, date headers and time cells, grouped by resource with one visible day and a page
 * break before every band after the first. Its public properties and events pass straight through
 * to the time cells or the day view, so callers configure it before printing. At print time,
 * ImprimirVista_BeforePrint reads the application configuration and, for compact printing,
 * switches to a one-hour scale fitted to fixed heights.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Printing;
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
    /// <summary>
    /// Informe de la vista diaria: un día por página con una columna por recurso seleccionado
    /// </summary>
    public class ImprimirVistaDiaria : XtraSchedulerReport {
        DetailBand Detail;
        DayViewTimeRuler dayViewTimeRuler1;
        DayViewTimeCells dayViewTimeCells1;
        HorizontalDateHeaders horizontalDateHeaders1;
        /// <summary>
        /// The parts sit side by side across the band. The resource headers are 34.79 wide and the
        /// ruler follows them with a width of 38.21, so the date headers and cells start at 73 and
        /// run 1056 to end at 1129. That equals the 1169 landscape page width less the 0 left and
        /// 40 right margins.
        /// </summary>
        ReportDayView reportDayView1;
        VerticalResourceHeaders verticalResourceHeaders1;
        private System.ComponentModel.IContainer components = null;
        
        public ImprimirVistaDiaria() {
            InitializeComponent();
            // Appointment appearance is set in code after the designer settings: a light
            // background, an 8-point font and wrapped text.
            reportDayView1.Appearance.Appointment.BackColor = Color.FromArgb(226, 234, 253);
            reportDayView1.Appearance.Appointment.Font = new System.Drawing.Font("Times New Roman", 8f);
            reportDayView1.Appearance.Appointment.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            BeforePrint += ImprimirVista_BeforePrint;
            // Extra cells are hidden again after InitializeComponent has run.
            dayViewTimeCells1.ExtraCells.Visible = false;
        }
        /// <summary>
        /// Subscribers are attached directly to the time cells, which raise the event while drawing
        /// appointments.
        /// </summary>
        public event AppointmentDisplayTextEventHandler InitAppointmentDisplayText {
            add {
                dayViewTimeCells1.InitAppointmentDisplayText += value;
            }
            remove {
                dayViewTimeCells1.InitAppointmentDisplayText -= value;
            }
        }
        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing {
            add {
                dayViewTimeCells1.AppointmentViewInfoCustomizing += value;
            }
            remove {
                dayViewTimeCells1.AppointmentViewInfoCustomizing -= value;
            }
        }
        public bool ShowWorkTimeOnly {
            get { return dayViewTimeCells1.ShowWorkTimeOnly; }
            set { dayViewTimeCells1.ShowWorkTimeOnly = value; }
        }
        /// <summary>
        /// Write-only; sets the time range the cells show.
        /// </summary>
        public TimeOfDayInterval SetVisibleTime {
            set { dayViewTimeCells1.VisibleTime = value; }
        }
        public System.TimeSpan TimeScale {
            get { return dayViewTimeCells1.TimeScale; }
            set { dayViewTimeCells1.TimeScale = value; }
        }
        public int VisibleResourceCount {
            get { return reportDayView1.VisibleResourceCount; }
            set { reportDayView1.VisibleResourceCount = value; }
        }
        public void ImprimirVista_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs args) {
            // The flag is read when printing starts, not when the report is built, so a
            // configuration change made after construction still applies.
            if (AppContext.AppContext.configuracion.bImprimirAgendaCompacta) {
                TimeScale = new System.TimeSpan(1, 0, 0);
                // Fit squeezes the rows into a fixed cell height of 700 instead of tiling them,
                // with the ruler set to 750. The bottom margin rises from 40 to 99.
                dayViewTimeCells1.HeightF = 700;
                dayViewTimeCells1.VerticalLayoutType = ControlContentLayoutType.Fit;
                dayViewTimeRuler1.HeightF = 750;
                Margins.Bottom = 99;

            }
        }


        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Detail = new DetailBand();
            dayViewTimeRuler1 = new DayViewTimeRuler();
            dayViewTimeCells1 = new DayViewTimeCells();
            horizontalDateHeaders1 = new HorizontalDateHeaders();
            reportDayView1 = new ReportDayView();
            verticalResourceHeaders1 = new VerticalResourceHeaders();
            ((ISupportInitialize)(reportDayView1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new XRControl[] { dayViewTimeRuler1, verticalResourceHeaders1, dayViewTimeCells1, horizontalDateHeaders1 });
            Detail.HeightF = 83.04167F;
            Detail.Name = "Detail";
            Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
            Detail.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            Detail.TextAlignment = TextAlignment.TopLeft;

            dayViewTimeRuler1.Corners.Top = 25;
            dayViewTimeRuler1.LocationFloat = new DevExpress.Utils.PointFloat(34.79166F, 0F);
            dayViewTimeRuler1.Name = "dayViewTimeRuler1";
            dayViewTimeRuler1.SizeF = new System.Drawing.SizeF(38.20831F, 81.00001F);
            dayViewTimeRuler1.TimeCells = dayViewTimeCells1;
            dayViewTimeRuler1.View = reportDayView1;
            // 
            // dayViewTimeCells1
            // 
            dayViewTimeCells1.AppointmentDisplayOptions.EndTimeVisibility = AppointmentTimeVisibility.Never;
            dayViewTimeCells1.AppointmentDisplayOptions.ShowRecurrence = false;
            dayViewTimeCells1.AppointmentDisplayOptions.ShowReminder = false;
            dayViewTimeCells1.AppointmentDisplayOptions.SnapToCellsMode = DevExpress.XtraScheduler.AppointmentSnapToCellsMode.Never;
            dayViewTimeCells1.AppointmentDisplayOptions.StartTimeVisibility = AppointmentTimeVisibility.Never;
            dayViewTimeCells1.AppointmentDisplayOptions.StatusDisplayType = AppointmentStatusDisplayType.Never;
            dayViewTimeCells1.ExtraCells.Visible = false;
            dayViewTimeCells1.HorizontalHeaders = horizontalDateHeaders1;
            dayViewTimeCells1.LocationFloat = new DevExpress.Utils.PointFloat(72.99998F, 25F);
            dayViewTimeCells1.Name = "dayViewTimeCells1";
            dayViewTimeCells1.ShowAllAppointmentsAtTimeCells = true;
            dayViewTimeCells1.ShowAllDayArea = false;
            dayViewTimeCells1.ShowWorkTimeOnly = true;
            dayViewTimeCells1.SizeF = new System.Drawing.SizeF(1056F, 56F);
            dayViewTimeCells1.TimeScale = System.TimeSpan.Parse("01:00:00");
            dayViewTimeCells1.VerticalLayoutType = ControlContentLayoutType.Tile;
            dayViewTimeCells1.View = reportDayView1;
            dayViewTimeCells1.VisibleTimeSnapMode = false;
            horizontalDateHeaders1.LocationFloat = new DevExpress.Utils.PointFloat(72.99998F, 0F);
            horizontalDateHeaders1.Name = "horizontalDateHeaders1";
            horizontalDateHeaders1.SizeF = new System.Drawing.SizeF(1056F, 25F);
            horizontalDateHeaders1.View = reportDayView1;
            // 
            // reportDayView1
            // 
            reportDayView1.Appearance.TimeRulerHourLine.BackColor = Color.FromArgb(128, 64, 64);
            reportDayView1.Appearance.TimeRulerHourLine.Options.UseBackColor = true;
            reportDayView1.Appearance.TimeRulerLine.BackColor = Color.FromArgb(0, 64, 64);
            reportDayView1.Appearance.TimeRulerLine.Options.UseBackColor = true;
            reportDayView1.GroupType = SchedulerGroupType.Resource;
            reportDayView1.VisibleDayCount = 1;
            // 
            // verticalResourceHeaders1
            // 
            verticalResourceHeaders1.Corners.Top = 25;
            verticalResourceHeaders1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            verticalResourceHeaders1.Name = "verticalResourceHeaders1";
            verticalResourceHeaders1.SizeF = new System.Drawing.SizeF(34.79F, 81.00001F);
            verticalResourceHeaders1.TimeCells = dayViewTimeCells1;
            verticalResourceHeaders1.View = reportDayView1;
            verticalResourceHeaders1.Visible = true;
            // 
            // ImprimirVistaDiaria
            // 
            Bands.AddRange(new Band[] { Detail });
            Font = new System.Drawing.Font("Times New Roman", 7F);
            Landscape = true;
            Margins = new System.Drawing.Printing.Margins(0, 40, 40, 40);
            PageHeight = 827;
            PageWidth = 1169;
            PaperKind = System.Drawing.Printing.PaperKind.A4;

            Version = "18.1";
            Views.AddRange(new ReportViewBase[] { reportDayView1 });
            ((ISupportInitialize)(reportDayView1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
