// Stand-in for DevExpress: DevExpress.XtraScheduler (storage that reads appointments and resources from its data sources through the mappings; a scheduler control that lists the appointments of its visible days).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, WorkWeek, Week, Month, Timeline, FullWeek, Gantt, Agenda }
    public enum SchedulerGroupType { None, Date, Resource }
    public enum UsedAppointmentType { None, All, Custom }
    public enum NavigationButtonVisibility { Auto, Always, Never }
    public enum ResourceNavigatorVisibility { Auto, Always, Never }
    public enum AppointmentTimeVisibility { Auto, Always, Never }
    public enum AppointmentSnapToCellsMode { Auto, Always, Never, Disabled }
    public enum ToolTipVisibility { Standard, Always, Never }
    public enum FirstDayOfWeek { System, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday }
    public enum DXColorSavingType { Default, ArgbColor, OleColor, ColorString, XmlColor }
    public enum RemindersFormDefaultAction { Dismiss, Snooze, DismissAll, SnoozeAll, Custom }
    public enum SchedulerMenuItemId { Custom, LabelSubMenu, StatusSubMenu, OpenAppointment, DeleteAppointment, NewAppointment }
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }

    public class TimeInterval
    {
        public TimeInterval() : this(DateTime.Today, DateTime.Today) { }
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public TimeInterval(DateTime start, TimeSpan duration) : this(start, start + duration) { }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration => End - Start;
        public bool Contains(DateTime date) => date >= Start && date < End;
        public bool Contains(TimeInterval interval) => interval.Start >= Start && interval.End <= End;
    }

    public class TimeIntervalCollection : Collection<TimeInterval>
    {
        public DateTime Start => Count == 0 ? DateTime.MinValue : this.Min(i => i.Start);
        public DateTime End => Count == 0 ? DateTime.MinValue : this.Max(i => i.End);
    }

    public class TimeOfDayInterval
    {
        public TimeOfDayInterval() : this(TimeSpan.Zero, TimeSpan.FromDays(1)) { }
        public TimeOfDayInterval(TimeSpan start, TimeSpan end) { Start = start; End = end; }

        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
        public TimeSpan Duration => End - Start;

        public bool Contains(TimeSpan time) => time >= Start && time <= End;
        public bool IntersectsWithExcludingBounds(TimeOfDayInterval other) => Start < other.End && other.Start < End;

        public static TimeOfDayInterval Intersect(TimeOfDayInterval a, TimeOfDayInterval b)
        {
            var s = a.Start > b.Start ? a.Start : b.Start;
            var e = a.End < b.End ? a.End : b.End;
            return e < s ? new TimeOfDayInterval(s, s) : new TimeOfDayInterval(s, e);
        }
    }

    public class TimeRuler
    {
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public bool ShowMinutes { get; set; }
        public TimeZoneInfo TimeZone { get; set; }
    }

    public class CustomFieldCollection
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal Appointment Owner;

        public object this[string name]
        {
            get => values.TryGetValue(name, out var v) ? v : null;
            set { values[name] = value; Owner?.WriteBack(name, value); }
        }

        internal void Load(string name, object value) => values[name] = value;
    }

    public class Reminder
    {
        public Reminder(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public TimeSpan TimeBeforeStart { get; set; } = TimeSpan.FromMinutes(15);
        public DateTime AlertTime { get => Appointment.Start - TimeBeforeStart; set => TimeBeforeStart = Appointment.Start - value; }
        public bool Dismissed { get; set; }
        public void Dismiss() => Dismissed = true;
        public void Snooze(TimeSpan time) => TimeBeforeStart -= time;
    }

    public class ReminderCollection : Collection<Reminder> { }

    /// <summary>One appointment; when it came from a data row, mapped values are written back to the row.</summary>
    public interface IPersistentObject
    {
        object Id { get; }
        object RowHandle { get; set; }
        CustomFieldCollection CustomFields { get; }
    }

    public static class EmptyResourceId
    {
        public static readonly object Id = DBNull.Value;
    }

    [Flags]
    public enum WeekDays
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
        WeekendDays = Sunday | Saturday, WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday, EveryDay = 127,
        MondayTuesdayWednesdayThursdayFriday = WorkDays
    }

    public enum ColorSavingType { OleColor, ArgbColor, Color }

    public class WorkDaysCollection
    {
        private WeekDays days;
        private readonly List<DateTime> holidays = new List<DateTime>();

        public void Add(WeekDays weekDays) => days |= weekDays;
        public void AddHoliday(DateTime date, string name) => holidays.Add(date.Date);
        public void Clear() { days = 0; holidays.Clear(); }
        public bool IsHoliday(DateTime date) => holidays.Contains(date.Date);
        public bool IsWorkDay(DateTime date) => !IsHoliday(date) && (days & (WeekDays)(1 << (int)date.DayOfWeek)) != 0;
    }

    public class Appointment : IPersistentObject
    {
        private DateTime start;
        private DateTime end;
        private string subject;
        private string description;
        private object resourceId = EmptyResourceId.Id;

        public Appointment() { CustomFields = new CustomFieldCollection { Owner = this }; }
        public Appointment(DateTime start, DateTime end) : this() { this.start = start; this.end = end; }
        public Appointment(DateTime start, DateTime end, string subject) : this(start, end) { this.subject = subject; }

        internal object Row;
        internal AppointmentStorage Storage;

        public object RowHandle { get => Row; set => Row = value; }

        public object Id { get; set; }
        public AppointmentType Type { get; set; }
        public DateTime Start { get => start; set { start = value; WriteMapped(m => m.Start, value); } }
        public DateTime End { get => end; set { end = value; WriteMapped(m => m.End, value); } }
        public TimeSpan Duration { get => end - start; set => End = start + value; }
        public string Subject { get => subject; set { subject = value; WriteMapped(m => m.Subject, value); } }
        public string Description { get => description; set { description = value; WriteMapped(m => m.Description, value); } }
        /// <summary>
        /// Location, AllDay, LabelKey and StatusKey are only kept on the object in this stub and
        /// are never written back to the mapped row. DevExpress saves every mapped field to the
        /// data source when it changes.
        /// </summary>
        public string Location { get; set; }
        public bool AllDay { get; set; }
        public object LabelKey { get; set; }
        public object StatusKey { get; set; }
        public object ResourceId { get => resourceId; set { resourceId = value; WriteMapped(m => m.ResourceId, value); } }
        public CustomFieldCollection CustomFields { get; }
        public ReminderCollection Reminders { get; } = new ReminderCollection();
        public Reminder Reminder => Reminders.Count > 0 ? Reminders[0] : null;
        public bool HasReminder
        {
            get => Reminders.Count > 0;
            set
            {
                if (value && Reminders.Count == 0) Reminders.Add(new Reminder(this));
                else if (!value) Reminders.Clear();
            }
        }

        public object GetValue(SchedulerDataStorage storage, string fieldName)
        {
            var map = storage.Appointments.CustomFieldMappings.FirstOrDefault(m => m.Name == fieldName);
            return map != null ? CustomFields[fieldName] : DataRows.Get(Row, fieldName);
        }

        private void WriteMapped(Func<AppointmentMappingInfo, string> member, object value)
        {
            if (Storage != null) DataRows.Set(Row, member(Storage.Mappings), value);
        }

        internal void WriteBack(string customField, object value)
        {
            var map = Storage?.CustomFieldMappings.FirstOrDefault(m => m.Name == customField);
            if (map != null) DataRows.Set(Row, map.Member, value);
        }
    }

    internal static class DataRows
    {
        public static IEnumerable<object> Rows(object source, string member)
        {
            if (source is DataSet ds) source = string.IsNullOrEmpty(member) ? (ds.Tables.Count > 0 ? ds.Tables[0] : null) : ds.Tables[member];
            if (source is DataTable t) return t.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Cast<object>().ToList();
            if (source is IListSource ls) source = ls.GetList();
            return (source as IEnumerable)?.Cast<object>().ToList() ?? new List<object>();
        }

        public static object Get(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return null;
            if (row is DataRow r) return r.Table.Columns.Contains(member) && r[member] != DBNull.Value ? r[member] : null;
            return TypeDescriptor.GetProperties(row)[member]?.GetValue(row);
        }

        public static void Set(object row, string member, object value)
        {
            if (row == null || string.IsNullOrEmpty(member)) return;
            if (row is DataRow r) { if (r.Table.Columns.Contains(member)) r[member] = value ?? DBNull.Value; }
            else TypeDescriptor.GetProperties(row)[member]?.SetValue(row, value);
        }
    }

    public class AppointmentMappingInfo
    {
        public string AppointmentId { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public string AllDay { get; set; }
        public string Label { get; set; }
        public string Status { get; set; }
        public string ResourceId { get; set; }
        public string Type { get; set; }
        public string ReminderInfo { get; set; }
    }

    public class ResourceMappingInfo
    {
        public string Id { get; set; }
        public string Caption { get; set; }
        public string Color { get; set; }
        public string Image { get; set; }
    }

    public class CustomFieldMapping
    {
        public CustomFieldMapping(string name, string member) { Name = name; Member = member; }
        public string Name { get; set; }
        public string Member { get; set; }
    }

    public class AppointmentCustomFieldMapping : CustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member) : base(name, member) { }
    }

    public class ResourceCustomFieldMapping : CustomFieldMapping
    {
        public ResourceCustomFieldMapping(string name, string member) : base(name, member) { }
    }

    public class AppointmentCustomFieldMappingCollection : Collection<AppointmentCustomFieldMapping>
    {
        public AppointmentCustomFieldMapping this[string name] => this.FirstOrDefault(m => m.Name == name);
        public void AddRange(AppointmentCustomFieldMapping[] mappings)
        {
            foreach (var m in mappings) Add(m);
        }
    }

    public class ResourceCustomFieldMappingCollection : Collection<ResourceCustomFieldMapping>
    {
        public void AddRange(ResourceCustomFieldMapping[] mappings)
        {
            foreach (var m in mappings) Add(m);
        }
    }

    public class AppointmentCollection : Collection<Appointment>
    {
        public void AddRange(IEnumerable<Appointment> appointments)
        {
            foreach (var a in appointments) Add(a);
        }
    }

    public class Resource : IPersistentObject
    {
        public Resource() { CustomFields = new CustomFieldCollection(); }
        public Resource(object id, string caption) : this() { Id = id; Caption = caption; }

        public object Id { get; set; }
        public object RowHandle { get; set; }
        public string Caption { get; set; }
        public Color Color { get; set; }
        public bool Visible { get; set; } = true;
        public CustomFieldCollection CustomFields { get; }
    }

    public class ResourceCollection : Collection<Resource> { }

    public class AppointmentLabel
    {
        public AppointmentLabel(object id, Color color, string displayName) { Id = id; Color = color; DisplayName = displayName; }
        public object Id { get; }
        public Color Color { get; set; }
        public string DisplayName { get; set; }
    }

    public class AppointmentLabelCollection : Collection<AppointmentLabel>
    {
        public DXColorSavingType ColorSaving { get; set; }
    }

    /// <summary>Appointments of a storage: read from DataSource through Mappings and CustomFieldMappings.</summary>
    public class AppointmentStorage
    {
        private object dataSource;
        private readonly AppointmentCollection items = new AppointmentCollection();
        internal SchedulerDataStorage Owner;

        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();
        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();
        public AppointmentLabelCollection Labels { get; } = new AppointmentLabelCollection();
        public string DataMember { get; set; }
        public bool AutoReload { get; set; } = true;
        public int Count => Items.Count;
        public Appointment this[int index] => Items[index];

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Reload(); }
        }

        public AppointmentCollection Items => items;

        public Appointment CreateAppointment(AppointmentType type) => new Appointment { Type = type };

        public Appointment GetAppointmentById(object id) => items.FirstOrDefault(a => Equals(a.Id, id));

        public bool IsNewAppointment(Appointment appointment) => !items.Contains(appointment);

        public void Clear()
        {
            items.Clear();
            Owner?.RaiseChanged();
        }

        public void Add(Appointment appointment)
        {
            appointment.Storage = this;
            items.Add(appointment);
            Owner?.RaiseChanged();
        }

        /// <summary>
        /// This raises no AppointmentDeleting that could cancel the removal, and the row is deleted
        /// at once. In DevExpress, a handler of that event can keep the appointment.
        /// </summary>
        public void Remove(Appointment appointment)
        {
            items.Remove(appointment);
            (appointment.Row as DataRow)?.Delete();
            Owner?.RaiseChanged();
        }

        internal void Reload()
        {
            items.Clear();
            foreach (var row in DataRows.Rows(dataSource, DataMember))
            {
                // The Type and ReminderInfo mappings are never read here, so every loaded
                // appointment is Normal and has no reminder. DevExpress takes both from their
                // mapped columns.
                var a = new Appointment { Row = row };
                a.Id = DataRows.Get(row, Mappings.AppointmentId);
                if (DataRows.Get(row, Mappings.Start) is DateTime s) a.Start = s;
                if (DataRows.Get(row, Mappings.End) is DateTime e) a.End = e;
                a.Subject = Convert.ToString(DataRows.Get(row, Mappings.Subject));
                a.Description = Convert.ToString(DataRows.Get(row, Mappings.Description));
                a.Location = Convert.ToString(DataRows.Get(row, Mappings.Location));
                a.AllDay = Convert.ToBoolean(DataRows.Get(row, Mappings.AllDay) ?? false);
                a.LabelKey = DataRows.Get(row, Mappings.Label);
                a.StatusKey = DataRows.Get(row, Mappings.Status);
                a.ResourceId = DataRows.Get(row, Mappings.ResourceId) ?? EmptyResourceId.Id;
                foreach (var m in CustomFieldMappings) a.CustomFields.Load(m.Name, DataRows.Get(row, m.Member));
                a.Storage = this;
                items.Add(a);
            }
            Owner?.RaiseChanged();
        }
    }

    public class ResourceStorage
    {
        private object dataSource;
        private readonly ResourceCollection items = new ResourceCollection();
        internal SchedulerDataStorage Owner;

        public ResourceMappingInfo Mappings { get; } = new ResourceMappingInfo();
        public ResourceCustomFieldMappingCollection CustomFieldMappings { get; } = new ResourceCustomFieldMappingCollection();
        public ColorSavingType ColorSaving { get; set; }
        public string DataMember { get; set; }
        public ResourceCollection Items => items;
        public int Count => items.Count;
        public Resource this[int index] => items[index];

        public Resource GetResourceById(object id) => items.FirstOrDefault(r => Equals(r.Id, id));

        public object DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                items.Clear();
                foreach (var row in DataRows.Rows(value, DataMember))
                {
                    var r = new Resource(DataRows.Get(row, Mappings.Id), Convert.ToString(DataRows.Get(row, Mappings.Caption)));
                    foreach (var m in CustomFieldMappings) r.CustomFields.Load(m.Name, DataRows.Get(row, m.Member));
                    items.Add(r);
                }
                Owner?.RaiseResourcesLoaded();
            }
        }
    }

    public class AppointmentDependencyStorage
    {
        public bool AutoReload { get; set; }
    }

    public class PersistentObjectCancelEventArgs : CancelEventArgs
    {
        public PersistentObjectCancelEventArgs(object obj) { Object = obj; }
        public object Object { get; }
    }

    public delegate void PersistentObjectCancelEventHandler(object sender, PersistentObjectCancelEventArgs e);

    public class ReminderAlertNotification
    {
        public ReminderAlertNotification(Reminder reminder) { Reminder = reminder; }
        public Reminder Reminder { get; }
        public Appointment ActualAppointment => Reminder.Appointment;
        public bool Handled { get; set; }
        public bool Ignore { get; set; }
    }

    public class ReminderAlertNotificationCollection : Collection<ReminderAlertNotification>
    {
        public ReminderAlertNotificationCollection() { }
        public ReminderAlertNotificationCollection(IList<ReminderAlertNotification> items) : base(items) { }
    }

    public class ReminderEventArgs : EventArgs
    {
        public ReminderEventArgs(ReminderAlertNotificationCollection alerts) { AlertNotifications = alerts; }
        public ReminderAlertNotificationCollection AlertNotifications { get; }
    }

    public delegate void ReminderEventHandler(object sender, ReminderEventArgs e);

    public class SchedulerDataStorage : Component, ISupportInitialize
    {
        public SchedulerDataStorage()
        {
            Appointments = new AppointmentStorage { Owner = this };
            Resources = new ResourceStorage { Owner = this };
        }

        public SchedulerDataStorage(IContainer container) : this() { container?.Add(this); }

        public AppointmentStorage Appointments { get; }
        public ResourceStorage Resources { get; }
        public AppointmentDependencyStorage AppointmentDependencies { get; } = new AppointmentDependencyStorage();
        public AppointmentLabelCollection Labels => Appointments.Labels;
        public bool EnableReminders { get; set; }
        public int RemindersCheckInterval { get; set; } = 15000;

        /// <summary>
        /// Only stored appointments are returned and no occurrences of a recurring pattern are
        /// generated, whereas DevExpress expands patterns into occurrences in the interval.
        /// </summary>
        public AppointmentBaseCollection GetAppointments(DateTime start, DateTime end)
        {
            var resultado = new AppointmentBaseCollection();
            foreach (var a in Appointments.Items.Where(a => a.Start < end && a.End >= start)) resultado.Add(a);
            return resultado;
        }

        public void SetAppointmentId(Appointment appointment, object id) => appointment.Id = id;

        public event PersistentObjectCancelEventHandler AppointmentDeleting;
        /// <summary>
        /// Nothing in this stub ever raises AppointmentChanging. DevExpress raises it before an
        /// appointment is changed and lets a handler cancel the change.
        /// </summary>
        public event PersistentObjectCancelEventHandler AppointmentChanging;
        public event PersistentObjectCancelEventHandler FilterResource;
        public event PersistentObjectCancelEventHandler FilterAppointment;
        public event EventHandler ResourceCollectionLoaded;
        /// <summary>
        /// This is never raised in this stub, whatever EnableReminders and RemindersCheckInterval
        /// hold. DevExpress raises it by a timer when reminders come due.
        /// </summary>
        public event ReminderEventHandler ReminderAlert;
        internal event EventHandler Changed;

        internal void RaiseChanged() => Changed?.Invoke(this, EventArgs.Empty);
        internal void RaiseResourcesLoaded() => ResourceCollectionLoaded?.Invoke(this, EventArgs.Empty);

        internal bool ShowsResource(Resource r)
        {
            var e = new PersistentObjectCancelEventArgs(r);
            FilterResource?.Invoke(this, e);
            return !e.Cancel;
        }

        internal bool ShowsAppointment(Appointment a)
        {
            var e = new PersistentObjectCancelEventArgs(a);
            FilterAppointment?.Invoke(this, e);
            return !e.Cancel;
        }

        internal bool Deleting(Appointment a)
        {
            var e = new PersistentObjectCancelEventArgs(a);
            AppointmentDeleting?.Invoke(this, e);
            return !e.Cancel;
        }

        public void RefreshData() => Appointments.Reload();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SchedulerStorage : SchedulerDataStorage
    {
        public SchedulerStorage() { }
        public SchedulerStorage(IContainer container) : base(container) { }
    }
}

namespace DevExpress.XtraScheduler.Xml
{
    /// <summary>Reminder settings written as the XML of an appointment's reminder field.</summary>
    public class ReminderInfo
    {
        public TimeSpan TimeBeforeStart { get; set; }
        public DateTime AlertTime { get; set; }
    }

    public class ReminderInfoXmlPersistenceHelper
    {
        private readonly ReminderInfo info;

        public ReminderInfoXmlPersistenceHelper(ReminderInfo info) { this.info = info; }

        public string ToXml() =>
            new System.Xml.Linq.XElement("Reminder",
                new System.Xml.Linq.XAttribute("AlertTime", info.AlertTime.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)),
                new System.Xml.Linq.XAttribute("TimeBeforeStart", info.TimeBeforeStart.ToString())).ToString();
    }
}
