// Stand-in for DevExpress: DevExpress.XtraScheduler.Reporting (a scheduler report whose views and print controls keep their settings; the appointments print as text lines).
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraScheduler
{
    public enum AppointmentStatusDisplayType { Never, Time, Bounds }
}

namespace DevExpress.XtraScheduler.Reporting
{
    public enum ControlContentLayoutType { Fit, Tile }

    public class SchedulerControlPrintAdapter : Component
    {
        public SchedulerControlPrintAdapter(SchedulerControl control)
        {
            SchedulerControl = control;
            TimeInterval = new TimeInterval(control.Start.Date, TimeSpan.FromDays(Math.Max(1, control.ActiveView.DayCount)));
        }

        public SchedulerControl SchedulerControl { get; }
        public TimeInterval TimeInterval { get; set; }
    }

    public class ReportViewAppearance
    {
        public Utils.AppearanceObject Appointment { get; } = new Utils.AppearanceObject();
        public Utils.AppearanceObject TimeRulerLine { get; } = new Utils.AppearanceObject();
        public Utils.AppearanceObject TimeRulerHourLine { get; } = new Utils.AppearanceObject();
    }

    public class ReportViewBase : Component
    {
        public int VisibleResourceCount { get; set; } = 1;
        public SchedulerGroupType GroupType { get; set; }
        public ReportViewAppearance Appearance { get; } = new ReportViewAppearance();
    }

    public class ReportDayView : ReportViewBase
    {
        public int VisibleDayCount { get; set; } = 1;
    }

    public class ReportWeekView : ReportViewBase { }
    public class ReportMonthView : ReportViewBase { }

    public class ExtraCellsOptions
    {
        public bool Visible { get; set; } = true;
    }

    public class ReportAppointmentDisplayOptions : AppointmentDisplayOptions
    {
        public AppointmentStatusDisplayType StatusDisplayType { get; set; }
        public bool ShowReminder { get; set; }
        public bool ShowRecurrence { get; set; }
    }

    public class ControlCorners
    {
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class ReportRelatedControlBase : XRControl
    {
        public ReportViewBase View { get; set; }
        public ControlCorners Corners { get; } = new ControlCorners();
    }

    public class TimeCellsControlBase : ReportRelatedControlBase
    {
        public ReportRelatedControlBase HorizontalHeaders { get; set; }
        public ReportAppointmentDisplayOptions AppointmentDisplayOptions { get; } = new ReportAppointmentDisplayOptions();

        /// <summary>
        /// Neither event is ever raised in this stub, unlike DevExpress, which raises them while it
        /// lays out the appointments of the time cells.
        /// </summary>
        public event AppointmentDisplayTextEventHandler InitAppointmentDisplayText;
        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing;
    }

    public class DayViewTimeCells : TimeCellsControlBase
    {
        public TimeOfDayInterval VisibleTime { get; set; } = new TimeOfDayInterval();
        public bool VisibleTimeSnapMode { get; set; }
        public ExtraCellsOptions ExtraCells { get; } = new ExtraCellsOptions();
        public bool ShowWorkTimeOnly { get; set; }
        public TimeSpan TimeScale { get; set; } = TimeSpan.FromMinutes(30);
        public bool ShowAllDayArea { get; set; } = true;
        public bool ShowAllAppointmentsAtTimeCells { get; set; }
        public ControlContentLayoutType VerticalLayoutType { get; set; }
    }

    public class HorizontalWeek : TimeCellsControlBase { }
    public class FullWeek : TimeCellsControlBase { }

    public class DayViewTimeRuler : ReportRelatedControlBase
    {
        public TimeCellsControlBase TimeCells { get; set; }
    }

    public class HorizontalDateHeaders : ReportRelatedControlBase { }
    public class HorizontalResourceHeaders : ReportRelatedControlBase { }
    public class VerticalResourceHeaders : ReportRelatedControlBase
    {
        public TimeCellsControlBase TimeCells { get; set; }
    }

    public class DayOfWeekHeaders : ReportRelatedControlBase
    {
        public TimeCellsControlBase TimeCells { get; set; }
    }

    public class CalendarControl : ReportRelatedControlBase
    {
        public TimeCellsControlBase TimeCells { get; set; }
    }

    public class TimeIntervalInfo : ReportRelatedControlBase
    {
        public TimeCellsControlBase TimeCells { get; set; }
    }

    /// <summary>A report over a scheduler: its document lists the appointments of the adapter's interval.</summary>
    public class XtraSchedulerReport : XtraReport
    {
        public SchedulerControlPrintAdapter SchedulerAdapter { get; set; }
        public System.Collections.Generic.List<ReportViewBase> Views { get; } = new System.Collections.Generic.List<ReportViewBase>();

        internal override void WriteMoreLines(System.Collections.Generic.List<string> lines)
        {
            var storage = SchedulerAdapter?.SchedulerControl.DataStorage;
            if (storage == null) return;
            var interval = SchedulerAdapter.TimeInterval;
            // One text line is written per appointment that overlaps the adapter's interval,
            // instead of the drawn layout of the print controls that DevExpress renders. An
            // appointment ending exactly at the interval start is still listed. With no adapter or
            // no storage, the report gets no lines.
            foreach (var a in storage.Appointments.Items.Where(a => a.Start < interval.End && a.End >= interval.Start).OrderBy(a => a.Start))
                lines.Add(a.Start.ToString("g") + " - " + a.End.ToString("t") + "  " + a.Subject);
        }
    }
}
