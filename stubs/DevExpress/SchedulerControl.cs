// Stand-in for DevExpress: DevExpress.XtraScheduler control, views, options and events (the control lists the appointments of the active view's days).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraScheduler
{
    public class WorkTimeInterval : TimeOfDayInterval
    {
        public WorkTimeInterval() : base(TimeSpan.FromHours(9), TimeSpan.FromHours(18)) { }
    }

    public class AppointmentDisplayOptions
    {
        public bool AllowMultiLineSubject { get; set; }
        public bool ShowResource { get; set; }
        public bool ShowLabel { get; set; }
        public AppointmentTimeVisibility StartTimeVisibility { get; set; }
        public AppointmentTimeVisibility EndTimeVisibility { get; set; }
        public AppointmentSnapToCellsMode SnapToCellsMode { get; set; }
    }

    public class SchedulerViewAppearance
    {
        public AppearanceObject Appointment { get; } = new AppearanceObject();
        public AppearanceObject AllDayArea { get; } = new AppearanceObject();
        public AppearanceObject ResourceHeaderCaption { get; } = new AppearanceObject();
        public AppearanceObject TimeRulerLine { get; } = new AppearanceObject();
        public AppearanceObject TimeRulerHourLine { get; } = new AppearanceObject();
    }

    public class TimeScale
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class TimeScaleYear : TimeScale { }
    public class TimeScaleMonth : TimeScale { }
    public class TimeScaleWeek : TimeScale { }
    public class TimeScaleDay : TimeScale { }

    public class TimeScaleCollection : Collection<TimeScale>
    {
        public void AddRange(TimeScale[] scales)
        {
            foreach (var s in scales) Add(s);
        }
    }

    public class TimeRulerCollection : Collection<TimeRuler> { }

    public class SchedulerViewBase
    {
        internal SchedulerControl Control;

        public SchedulerViewBase(SchedulerViewType type, int days) { Type = type; DayCount = days; }

        public SchedulerViewType Type { get; }
        public bool Enabled { get; set; } = true;
        public int DayCount { get; set; }
        public SchedulerGroupType GroupType { get; set; }
        public int ResourcesPerPage { get; set; }
        public NavigationButtonVisibility NavigationButtonVisibility { get; set; }
        public SchedulerViewAppearance Appearance { get; } = new SchedulerViewAppearance();
        public AppointmentDisplayOptions AppointmentDisplayOptions { get; } = new AppointmentDisplayOptions();
        public SchedulerViewInfoBase ViewInfo => new SchedulerViewInfoBase(this);

        public void SelectAppointment(Appointment appointment)
        {
            if (Control == null) return;
            Control.SelectedAppointments.Clear();
            Control.SelectedAppointments.Add(appointment);
        }

        /// <summary>Selects the cells of the interval (in the resource's column, when given), as the user does with the mouse.</summary>
        public void SetSelection(TimeInterval interval, Resource resource)
        {
            if (Control == null) return;
            Control.SelectCells(interval, resource);
        }

        public void SetVisibleIntervals(TimeIntervalCollection intervals)
        {
            // Only the earliest start of the intervals is used, which moves the first visible day,
            // and the view's day count stays as it was. DevExpress shows exactly the given
            // intervals.
            if (Control != null && intervals.Count > 0) Control.Start = intervals.Start;
        }

        public TimeIntervalCollection GetVisibleIntervals()
        {
            var c = new TimeIntervalCollection();
            if (Control != null) c.Add(new TimeInterval(Control.Start.Date, TimeSpan.FromDays(Math.Max(1, DayCount))));
            return c;
        }
    }

    public class DayView : SchedulerViewBase
    {
        public DayView() : base(SchedulerViewType.Day, 1) { }
        protected DayView(SchedulerViewType type, int days) : base(type, days) { }

        public WorkTimeInterval WorkTime { get; } = new WorkTimeInterval();
        public TimeSpan TimeScale { get; set; } = TimeSpan.FromMinutes(30);
        public TimeSpan TopRowTime { get; set; }
        public bool ShowWorkTimeOnly { get; set; }
        public bool ShowAllDayArea { get; set; } = true;
        public bool AllDayAreaScrollBarVisible { get; set; }
        public bool ShowDayHeaders { get; set; } = true;
        public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();
    }

    public class WorkWeekView : DayView { public WorkWeekView() : base(SchedulerViewType.WorkWeek, 5) { } }
    public class FullWeekView : DayView { public FullWeekView() : base(SchedulerViewType.FullWeek, 7) { } }
    public class WeekView : SchedulerViewBase { public WeekView() : base(SchedulerViewType.Week, 7) { } }
    public class MonthView : SchedulerViewBase
    {
        public MonthView() : base(SchedulerViewType.Month, 35) { }

        public int WeekCount { get => DayCount / 7; set => DayCount = value * 7; }
        public bool DateTimeScrollbarVisible { get; set; } = true;
    }

    public class TimelineView : SchedulerViewBase
    {
        public TimelineView() : base(SchedulerViewType.Timeline, 10) { }
        public TimeScaleCollection Scales { get; } = new TimeScaleCollection();
    }

    public class GanttView : TimelineView { }
    public class AgendaView : SchedulerViewBase { public AgendaView() : base(SchedulerViewType.Agenda, 7) { } }

    public class SchedulerViewRepository
    {
        public DayView DayView { get; } = new DayView();
        public WorkWeekView WorkWeekView { get; } = new WorkWeekView();
        public FullWeekView FullWeekView { get; } = new FullWeekView();
        public WeekView WeekView { get; } = new WeekView();
        public MonthView MonthView { get; } = new MonthView();
        public TimelineView TimelineView { get; } = new TimelineView();
        public GanttView GanttView { get; } = new GanttView();
        public AgendaView AgendaView { get; } = new AgendaView();

        internal IEnumerable<SchedulerViewBase> All => new SchedulerViewBase[] { DayView, WorkWeekView, FullWeekView, WeekView, MonthView, TimelineView, GanttView, AgendaView };
    }

    public enum AppointmentConflictsMode { Allowed, Forbidden, Custom }
    public enum AllowDisplayAppointmentForm { Auto, Always, Never }

    public class SchedulerOptionsCustomization
    {
        public UsedAppointmentType AllowAppointmentDrag { get; set; } = UsedAppointmentType.All;
        public AppointmentConflictsMode AllowAppointmentConflicts { get; set; }
        public UsedAppointmentType AllowAppointmentCopy { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDelete { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDragBetweenResources { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentEdit { get; set; } = UsedAppointmentType.All;
        public bool AllowAppointmentMultiSelect { get; set; } = true;
        public UsedAppointmentType AllowAppointmentResize { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentCreate { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowInplaceEditor { get; set; } = UsedAppointmentType.All;
        public AllowDisplayAppointmentForm AllowDisplayAppointmentForm { get; set; }
        public bool AllowDisplayAppointmentFlyout { get; set; } = true;
    }

    public class NavigationButtonOptions
    {
        public NavigationButtonVisibility Visibility { get; set; }
    }

    public class SchedulerOptionsView
    {
        public NavigationButtonOptions NavigationButtons { get; } = new NavigationButtonOptions();
        public FirstDayOfWeek FirstDayOfWeek { get; set; }
        public ToolTipVisibility ToolTipVisibility { get; set; }
    }

    public class SchedulerOptionsBehavior
    {
        public bool SelectOnRightClick { get; set; }
        public RemindersFormDefaultAction RemindersFormDefaultAction { get; set; }
    }

    public class ResourceNavigator
    {
        public ResourceNavigatorVisibility Visibility { get; set; }
    }

    public class DateNavigationBar
    {
        public bool Visible { get; set; } = true;
    }

    public class SchedulerAppearance
    {
        public AppearanceObject Appointment { get; } = new AppearanceObject();
        public AppearanceObject ResourceHeaderCaption { get; } = new AppearanceObject();
    }

    public class SchedulerServices
    {
        public Services.IResourceNavigationService ResourceNavigation { get; internal set; }
    }

    /// <summary>Moves the first visible resource of the control's active view over its storage's resources.</summary>
    internal class ResourceNavigationService : Services.IResourceNavigationService
    {
        private readonly SchedulerControl control;

        public ResourceNavigationService(SchedulerControl control) { this.control = control; }

        private int Total => control.DataStorage?.Resources.Count ?? 0;
        private int Pagina => ResourcePerPage > 0 ? ResourcePerPage : Math.Max(Total, 1);
        private int Ultimo => Math.Max(Total - Pagina, 0);

        public int ResourcePerPage
        {
            get => control.ActiveView.ResourcesPerPage;
            set => control.ActiveView.ResourcesPerPage = value;
        }

        private void Ir(int indice) => control.FirstVisibleResourceIndex = Math.Max(0, Math.Min(indice, Ultimo));

        public void NavigateFirst() => Ir(0);
        public void NavigateLast() => Ir(Ultimo);
        public void NavigateForward() => Ir(control.FirstVisibleResourceIndex + 1);
        public void NavigateBackward() => Ir(control.FirstVisibleResourceIndex - 1);
        public void NavigatePageForward() => Ir(control.FirstVisibleResourceIndex + Pagina);
        public void NavigatePageBackward() => Ir(control.FirstVisibleResourceIndex - Pagina);
        public bool CanNavigateFirst() => control.FirstVisibleResourceIndex > 0;
        public bool CanNavigateBackward() => control.FirstVisibleResourceIndex > 0;
        public bool CanNavigatePageBackward() => control.FirstVisibleResourceIndex > 0;
        public bool CanNavigateLast() => control.FirstVisibleResourceIndex < Ultimo;
        public bool CanNavigateForward() => control.FirstVisibleResourceIndex < Ultimo;
        public bool CanNavigatePageForward() => control.FirstVisibleResourceIndex < Ultimo;
    }

    public class AppointmentBaseCollection : List<Appointment>
    {
        public event CollectionChangedEventHandler<Appointment> CollectionChanged;

        internal void Raise(Appointment a, CollectionChangedAction action) => CollectionChanged?.Invoke(this, new CollectionChangedEventArgs<Appointment>(action, a));

        public new void Add(Appointment a) { base.Add(a); Raise(a, CollectionChangedAction.Add); }
        public new void Clear() { base.Clear(); Raise(null, CollectionChangedAction.Clear); }
    }

    /// <summary>Lists the appointments of the visible days; a double click raises the form event of the focused one. The
    /// selected cells are an interval set through the view's SetSelection; with none selected, or once the visible days move
    /// away from it, the selection is the first visible day.</summary>
    public class SchedulerControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The whole control is one ListView of start, end and display text, with no time cells,
        /// resource columns or drawn appointments as in DevExpress.
        /// </summary>
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private SchedulerDataStorage storage;
        private DateTime start = DateTime.Today;
        private SchedulerViewType activeViewType = SchedulerViewType.Day;
        private TimeInterval selectedInterval;

        public SchedulerControl()
        {
            Services.ResourceNavigation = new ResourceNavigationService(this);
            foreach (var v in Views.All) v.Control = this;
            list.Columns.Add("", 120);
            list.Columns.Add("", 120);
            list.Columns.Add("", 400);
            Controls.Add(list);
            list.SelectedIndexChanged += (s, e) =>
            {
                SelectedAppointments.Clear();
                foreach (ListViewItem i in list.SelectedItems) SelectedAppointments.Add((Appointment)i.Tag);
            };
            list.DoubleClick += (s, e) =>
            {
                var a = SelectedAppointments.FirstOrDefault();
                // Only the event is raised here, so when no handler takes it no edit form opens.
                // DevExpress then shows its own appointment form.
                if (a != null) EditAppointmentFormShowing?.Invoke(this, new AppointmentFormEventArgs(a));
            };
            list.MouseClick += (s, e) => OnMouseClick(e);
            list.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            list.MouseDown += (s, e) => OnMouseDown(e);
            list.MouseUp += (s, e) => OnMouseUp(e);
        }

        public SchedulerDataStorage DataStorage
        {
            get => storage;
            set
            {
                if (storage != null) storage.Changed -= Refill;
                storage = value;
                if (storage != null) storage.Changed += Refill;
                Refill(this, EventArgs.Empty);
            }
        }

        public SchedulerDataStorage Storage { get => DataStorage; set => DataStorage = value; }

        public SchedulerViewRepository Views { get; } = new SchedulerViewRepository();
        public DayView DayView => Views.DayView;
        public WorkWeekView WorkWeekView => Views.WorkWeekView;
        public FullWeekView FullWeekView => Views.FullWeekView;
        public WeekView WeekView => Views.WeekView;
        public MonthView MonthView => Views.MonthView;
        public TimelineView TimelineView => Views.TimelineView;
        public GanttView GanttView => Views.GanttView;
        public AgendaView AgendaView => Views.AgendaView;

        public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
        public SchedulerOptionsView OptionsView { get; } = new SchedulerOptionsView();
        public SchedulerOptionsBehavior OptionsBehavior { get; } = new SchedulerOptionsBehavior();
        public ResourceNavigator ResourceNavigator { get; } = new ResourceNavigator();
        public DateNavigationBar DateNavigationBar { get; } = new DateNavigationBar();
        public SchedulerAppearance Appearance { get; } = new SchedulerAppearance();
        public SchedulerServices Services { get; } = new SchedulerServices();
        public AppointmentBaseCollection SelectedAppointments { get; } = new AppointmentBaseCollection();
        public Resource SelectedResource { get; set; } = new Resource(EmptyResourceId.Id, "");
        public WorkDaysCollection WorkDays { get; } = new WorkDaysCollection();
        /// <summary>
        /// This is stored only, so Start can be set outside it here. DevExpress keeps the shown
        /// dates within this interval.
        /// </summary>
        public TimeInterval LimitInterval { get; set; } = new TimeInterval(DateTime.MinValue, DateTime.MaxValue);
        public SchedulerGroupType GroupType { get; set; }
        public int FirstVisibleResourceIndex { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        public void DeleteAppointment(Appointment appointment)
        {
            SelectedAppointments.Remove(appointment);
            DataStorage?.Appointments.Remove(appointment);
        }
        /// <summary>
        /// This is stored only and the list's border never follows it. In DevExpress it sets the
        /// control's border.
        /// </summary>
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public DateTime Start
        {
            get => start;
            set
            {
                start = value;
                if (selectedInterval != null && !VisibleInterval.Contains(selectedInterval)) selectedInterval = null;
                Refill(this, EventArgs.Empty);
                VisibleIntervalChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SchedulerViewType ActiveViewType
        {
            get => activeViewType;
            set { activeViewType = value; Refill(this, EventArgs.Empty); ActiveViewChanged?.Invoke(this, EventArgs.Empty); }
        }

        public SchedulerViewBase ActiveView => Views.All.First(v => v.Type == activeViewType);

        public TimeInterval SelectedInterval => selectedInterval ?? new TimeInterval(start.Date, TimeSpan.FromDays(1));

        private TimeInterval VisibleInterval => new TimeInterval(start.Date, TimeSpan.FromDays(Math.Max(1, ActiveView.DayCount)));

        /// <summary>Shows the days that the bound DateNavigator selected, as DevExpress does: up to a week in the day view, a
        /// column a day, more in the month view; DateNavigatorQueryActiveViewType may choose another view.</summary>
        internal void ShowSelectedDays(DateTime first, DateTime last)
        {
            var days = new TimeIntervalCollection();
            for (var day = first.Date; day <= last.Date; day = day.AddDays(1)) days.Add(new TimeInterval(day, TimeSpan.FromDays(1)));
            var e = new DateNavigatorQueryActiveViewTypeEventArgs(days, days.Count <= 7 ? SchedulerViewType.Day : SchedulerViewType.Month);
            DateNavigatorQueryActiveViewType?.Invoke(this, e);
            if (e.NewViewType == SchedulerViewType.Day) DayView.DayCount = days.Count;
            if (activeViewType != e.NewViewType) ActiveViewType = e.NewViewType;
            Start = first.Date;
        }

        internal void SelectCells(TimeInterval interval, Resource resource)
        {
            selectedInterval = new TimeInterval(interval.Start, interval.End);
            if (resource != null) SelectedResource = resource;
        }

        /// <summary>
        /// Because there are no drawn cells or appointments, none of these events is raised by this
        /// stub: view-info customizing, drop, resize, popup menu, custom draw, images, work time,
        /// the reminder forms and flyouts. The exceptions are InitAppointmentDisplayText,
        /// EditAppointmentFormShowing, DateNavigatorQueryActiveViewType, VisibleIntervalChanged and
        /// ActiveViewChanged. DevExpress raises all of them as the user works with the view.
        /// </summary>
        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing;
        public event AppointmentDragEventHandler AppointmentDrop;
        public event AppointmentResizeEventHandler AppointmentResized;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event CustomDrawObjectEventHandler CustomDrawTimeCell;
        public event CustomDrawObjectEventHandler CustomDrawDayHeader;
        public event CustomDrawObjectEventHandler CustomDrawAppointment;
        public event AppointmentDisplayTextEventHandler InitAppointmentDisplayText;
        public event AppointmentImagesEventHandler InitAppointmentImages;
        public event AppointmentFormEventHandler EditAppointmentFormShowing;
        public event QueryWorkTimeEventHandler QueryWorkTime;
        public event RemindersFormEventHandler RemindersFormShowing;
        public event RemindersFormDefaultActionEventHandler RemindersFormDefaultAction;
        public event AppointmentFlyoutShowingEventHandler AppointmentFlyoutShowing;
        public event DateNavigatorQueryActiveViewTypeHandler DateNavigatorQueryActiveViewType;
        public event EventHandler VisibleIntervalChanged;
        public event EventHandler ActiveViewChanged;

        private void Refill(object sender, EventArgs e)
        {
            list.BeginUpdate();
            list.Items.Clear();
            if (storage != null)
            {
                var from = start.Date;
                var to = from.AddDays(Math.Max(1, ActiveView.DayCount));
                foreach (var a in storage.Appointments.Items.Where(a => a.Start < to && a.End >= from && storage.ShowsAppointment(a)).OrderBy(a => a.Start))
                {
                    var t = new AppointmentDisplayTextEventArgs(a, a.Subject, a.Description);
                    InitAppointmentDisplayText?.Invoke(this, t);
                    list.Items.Add(new ListViewItem(new[] { a.Start.ToString("g"), a.End.ToString("g"), t.Text }) { Tag = a });
                }
            }
            list.EndUpdate();
        }

        public void RefreshData() => Refill(this, EventArgs.Empty);
        public void BeginUpdate() => list.BeginUpdate();
        public void EndUpdate() { list.EndUpdate(); Refill(this, EventArgs.Empty); Updated?.Invoke(this, EventArgs.Empty); }

        /// <summary>Raised when an update of the control ends (its data loaded again).</summary>
        internal event EventHandler Updated;
        /// <summary>
        /// Only the resource navigation service is served, and any other type gives null in this
        /// stub. The DevExpress control provides many scheduler services.
        /// </summary>
        public object GetService(Type serviceType) => serviceType == typeof(Services.IResourceNavigationService) ? Services.ResourceNavigation : null;
        public T GetService<T>() where T : class => GetService(typeof(T)) as T;

        public void BeginInit() { }
        public void EndInit() => Refill(this, EventArgs.Empty);
    }

    public class AppointmentViewInfoCustomizingEventArgs : EventArgs
    {
        public AppointmentViewInfoCustomizingEventArgs(AppointmentViewInfo viewInfo) { ViewInfo = viewInfo; }
        public AppointmentViewInfo ViewInfo { get; }
    }

    public delegate void AppointmentViewInfoCustomizingEventHandler(object sender, AppointmentViewInfoCustomizingEventArgs e);

    public class AppointmentDragEventArgs : EventArgs
    {
        public AppointmentDragEventArgs(Appointment source, Appointment edited, Resource hitResource) { SourceAppointment = source; EditedAppointment = edited; HitResource = hitResource; }
        public Appointment SourceAppointment { get; }
        public Appointment EditedAppointment { get; }
        public Resource HitResource { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void AppointmentDragEventHandler(object sender, AppointmentDragEventArgs e);

    public class AppointmentResizeEventArgs : EventArgs
    {
        public AppointmentResizeEventArgs(Appointment source, Appointment edited) { SourceAppointment = source; EditedAppointment = edited; }
        public Appointment SourceAppointment { get; }
        public Appointment EditedAppointment { get; }
        public bool Allow { get; set; } = true;
    }

    public delegate void AppointmentResizeEventHandler(object sender, AppointmentResizeEventArgs e);

    public class SchedulerPopupMenu
    {
        public SchedulerPopupMenu(SchedulerMenuItemId id) { Id = id; }
        public SchedulerMenuItemId Id { get; }
        public List<Utils.Menu.DXMenuItem> Items { get; } = new List<Utils.Menu.DXMenuItem>();
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(SchedulerPopupMenu menu) { Menu = menu; }
        public SchedulerPopupMenu Menu { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class CustomDrawObjectEventArgs : EventArgs
    {
        public CustomDrawObjectEventArgs(object objectInfo, Rectangle bounds) { ObjectInfo = objectInfo; Bounds = bounds; }
        public object ObjectInfo { get; }
        public Rectangle Bounds { get; }
        public bool Handled { get; set; }
        public GraphicsCache Cache { get; set; }
        /// <summary>
        /// This draws nothing in this stub, whereas in DevExpress it paints the element's default
        /// look.
        /// </summary>
        public void DrawDefault() { }
    }

    public delegate void CustomDrawObjectEventHandler(object sender, CustomDrawObjectEventArgs e);

    public class AppointmentDisplayTextEventArgs : EventArgs
    {
        public AppointmentDisplayTextEventArgs(Appointment appointment, string text, string description) { Appointment = appointment; Text = text; Description = description; }
        public Appointment Appointment { get; }
        public string Text { get; set; }
        public string Description { get; set; }
    }

    public delegate void AppointmentDisplayTextEventHandler(object sender, AppointmentDisplayTextEventArgs e);

    public class AppointmentImageInfo
    {
        public Image Image { get; set; }
    }

    public class AppointmentImageInfoCollection : Collection<AppointmentImageInfo>
    {
        public void Add(Image image) => Add(new AppointmentImageInfo { Image = image });
    }

    public class AppointmentImagesEventArgs : EventArgs
    {
        public AppointmentImagesEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public AppointmentImageInfoCollection ImageInfoList { get; } = new AppointmentImageInfoCollection();
    }

    public delegate void AppointmentImagesEventHandler(object sender, AppointmentImagesEventArgs e);

    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public bool Handled { get; set; }
    }

    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    public class QueryWorkTimeEventArgs : EventArgs
    {
        public QueryWorkTimeEventArgs(Resource resource, TimeInterval interval) { Resource = resource; Interval = interval; }
        public Resource Resource { get; }
        public TimeInterval Interval { get; }
        public Collection<TimeOfDayInterval> WorkTimes { get; } = new Collection<TimeOfDayInterval>();
    }

    public delegate void QueryWorkTimeEventHandler(object sender, QueryWorkTimeEventArgs e);

    public class RemindersFormEventArgs : EventArgs
    {
        public RemindersFormEventArgs(ReminderAlertNotificationCollection alerts) { AlertNotifications = alerts; }
        public ReminderAlertNotificationCollection AlertNotifications { get; }
        public bool Handled { get; set; }
    }

    public delegate void RemindersFormEventHandler(object sender, RemindersFormEventArgs e);

    public class RemindersFormDefaultActionEventArgs : RemindersFormEventArgs
    {
        public RemindersFormDefaultActionEventArgs(ReminderAlertNotificationCollection alerts) : base(alerts) { }
    }

    public delegate void RemindersFormDefaultActionEventHandler(object sender, RemindersFormDefaultActionEventArgs e);

    public class AppointmentFlyoutData
    {
        public AppointmentFlyoutData(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public string Subject => Appointment.Subject;
        public DateTime Start => Appointment.Start;
        public DateTime End => Appointment.End;
    }

    public class AppointmentFlyoutShowingEventArgs : EventArgs
    {
        public AppointmentFlyoutShowingEventArgs(Appointment appointment) { FlyoutData = new AppointmentFlyoutData(appointment); }
        public AppointmentFlyoutData FlyoutData { get; }
        public Control Control { get; set; }
    }

    public delegate void AppointmentFlyoutShowingEventHandler(object sender, AppointmentFlyoutShowingEventArgs e);

    public class DateNavigatorQueryActiveViewTypeEventArgs : EventArgs
    {
        public DateNavigatorQueryActiveViewTypeEventArgs(TimeIntervalCollection selectedDays, SchedulerViewType viewType) { SelectedDays = selectedDays; NewViewType = viewType; }
        public TimeIntervalCollection SelectedDays { get; }
        public SchedulerViewType NewViewType { get; set; }
    }

    public delegate void DateNavigatorQueryActiveViewTypeHandler(object sender, DateNavigatorQueryActiveViewTypeEventArgs e);

    /// <summary>A month calendar that shows its scheduler control the chosen days, however they are chosen, and raises its
    /// selection's change again when that scheduler is loaded again.</summary>
    public class DateNavigator : MonthCalendar, ISupportInitialize
    {
        public new DayOfWeek FirstDayOfWeek { get => (DayOfWeek)(((int)base.FirstDayOfWeek + 1) % 7); set => base.FirstDayOfWeek = (Day)(((int)value + 6) % 7); }
        private SchedulerControl scheduler;

        public DateNavigator()
        {
            // Mono's calendar writes its day names and days with a format that drops a line taller than its cell (LineLimit), as
            // the default font's lines are here, so it drew no day grid: the days are written without that limit.
            if (typeof(MonthCalendar).GetField("centered_format", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(this) is StringFormat formato)
                formato.FormatFlags &= ~StringFormatFlags.LineLimit;
        }

        public SchedulerControl SchedulerControl
        {
            get => scheduler;
            set
            {
                if (scheduler != null) scheduler.Updated -= SchedulerUpdated;
                scheduler = value;
                if (scheduler != null) scheduler.Updated += SchedulerUpdated;
            }
        }

        /// <summary>Its scheduler loaded again: the navigator takes up its selection again and says so.</summary>
        private void SchedulerUpdated(object sender, EventArgs e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
        public XtraEditors.Repository.RepositoryItemTimeEdit CalendarTimeProperties { get; } = new XtraEditors.Repository.RepositoryItemTimeEdit();
        public XtraEditors.Controls.ICalendarCellStyleProvider CellStyleProvider { get; set; }
        public XtraEditors.Controls.CalendarSelectionBehavior SelectionBehavior { get; set; }
        public CalendarAppearance CalendarAppearance { get; } = new CalendarAppearance();
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public XtraEditors.Controls.DateRangeCollection SelectedRanges { get; } = new XtraEditors.Controls.DateRangeCollection();

        public DateTime DateTime
        {
            get => SelectionStart;
            set => SetDate(value);
        }

        public event EventHandler SelectionChanged;

        public DateTime GetStartDate() => SelectionStart;
        public DateTime GetEndDate() => base.SelectionEnd;

        /// <summary>The day after the last selected day, as DevExpress' (a selected range ends where the next day starts).</summary>
        public new DateTime SelectionEnd => base.SelectionEnd.Date.AddDays(1);

        public void SetSelection(DateTime start, DateTime end)
        {
            SelectedRanges.Clear();
            SelectedRanges.Add(new XtraEditors.Controls.DateRange(start, end));
            SetSelectionRange(start, end > start ? end.AddDays(-1) : start);
        }

        public void AddSelection(DateTime start, DateTime end) => SelectedRanges.Add(new XtraEditors.Controls.DateRange(start, end));

        protected override void OnDateChanged(DateRangeEventArgs drevent)
        {
            base.OnDateChanged(drevent);
            SelectedRanges.Clear();
            SelectedRanges.Add(new XtraEditors.Controls.DateRange(drevent.Start, drevent.End.Date.AddDays(1)));
            SchedulerControl?.ShowSelectedDays(drevent.Start, drevent.End);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CalendarAppearance
    {
        public AppearanceObject DayCellSpecial { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraScheduler.Drawing
{
    public class SchedulerViewInfoBase
    {
        internal SchedulerViewInfoBase(SchedulerViewBase view) { View = view; }
        internal SchedulerViewBase View { get; }

        /// <summary>
        /// The point and the flag are ignored and the result always has HitTest None and no
        /// ViewInfo. DevExpress reports the element under the point.
        /// </summary>
        public SchedulerHitInfo CalcHitInfo(Point point, bool layoutOnly) => new SchedulerHitInfo();
    }

    public enum SchedulerHitTest { None, AppointmentContent, AppointmentResizingTopEdge, AppointmentResizingBottomEdge, Cell, DayHeader, ResourceHeader }

    public class SchedulerHitInfo
    {
        public object ViewInfo { get; set; }
        public SchedulerHitTest HitTest { get; set; }
    }

    public class SchedulerViewCellBase
    {
        public TimeInterval Interval { get; set; } = new TimeInterval();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject SelectionAppearance { get; } = new AppearanceObject();
    }

    public class DayHeader : SchedulerViewCellBase
    {
        public string Caption { get; set; }
    }

    public class AppointmentViewInfo
    {
        public AppointmentViewInfo(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppointmentViewInfoOptions Options { get; } = new AppointmentViewInfoOptions();
        public bool Selected { get; set; }
        public Rectangle Bounds { get; set; }
    }

    public class AppointmentViewInfoOptions
    {
        public bool ShowStartTime { get; set; } = true;
        public bool ShowEndTime { get; set; } = true;
    }

    public class TimeCell : SchedulerViewCellBase { }

    public class ViewInfoTextItem
    {
        public Rectangle Bounds { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class GraphicsCache
    {
        /// <summary>
        /// This draws nothing in this stub, whereas DevExpress draws the rectangle on the cached
        /// graphics.
        /// </summary>
        public void DrawRectangle(Pen pen, Rectangle rect) { }
    }
}

namespace DevExpress.XtraScheduler.Services
{
    public interface IResourceNavigationService
    {
        int ResourcePerPage { get; set; }
        void NavigateFirst();
        void NavigateLast();
        void NavigateForward();
        void NavigateBackward();
        void NavigatePageForward();
        void NavigatePageBackward();
        bool CanNavigateFirst();
        bool CanNavigateLast();
        bool CanNavigateForward();
        bool CanNavigateBackward();
        bool CanNavigatePageForward();
        bool CanNavigatePageBackward();
    }
}
