// Stand-in for DevExpress: DevExpress.XtraScheduler.Forms.RemindersForm, a form listing the alerted reminders with snooze and dismiss buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public class ImageListBoxItem
    {
        public ImageListBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() => Convert.ToString(Value);
    }

}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Controls;

    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public new object SelectedValue => (SelectedItem as ImageListBoxItem)?.Value;
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraScheduler.Forms
{
    public class ReminderItem
    {
        public ReminderItem(ReminderAlertNotification notification) { Notification = notification; }
        public ReminderAlertNotification Notification { get; }
        public Reminder Reminder => Notification.Reminder;
        public Appointment ActualAppointment => Notification.ActualAppointment;
        public override string ToString() => ActualAppointment.Subject;
    }

    public class RemindersForm : XtraForm
    {
        protected ImageListBoxControl lbItems = new ImageListBoxControl { Location = new Point(12, 60), Size = new Size(420, 120) };
        protected ComboBoxEdit cbSnooze = new ComboBoxEdit { Location = new Point(12, 220), Size = new Size(200, 20) };
        protected SimpleButton btnOpenItem = new SimpleButton { Text = "Open", Location = new Point(12, 190) };
        protected SimpleButton btnDismiss = new SimpleButton { Text = "Dismiss", Location = new Point(100, 190) };
        protected SimpleButton btnDismissAll = new SimpleButton { Text = "Dismiss all", Location = new Point(188, 190) };
        protected SimpleButton btnSnooze = new SimpleButton { Text = "Snooze", Location = new Point(220, 218) };
        protected LabelControl lblSnooze = new LabelControl { Location = new Point(12, 245) };
        protected LabelControl lblSubject = new LabelControl { Location = new Point(12, 12), AutoSize = true };
        protected LabelControl lblStart = new LabelControl { Location = new Point(12, 34), AutoSize = true };

        public RemindersForm(SchedulerControl control)
        {
            Control = control;
            foreach (var m in new[] { 5, 10, 15, 30, 60 }) cbSnooze.Properties.Items.Add(TimeSpan.FromMinutes(m));
            cbSnooze.EditValue = TimeSpan.FromMinutes(5);
            Controls.AddRange(new Control[] { lbItems, cbSnooze, btnOpenItem, btnDismiss, btnDismissAll, btnSnooze, lblSnooze, lblSubject, lblStart });
            btnOpenItem.Click += (s, e) => btnOpenItem_Click(s, e);
            btnDismiss.Click += (s, e) => btnDismiss_Click(s, e);
            btnDismissAll.Click += (s, e) => btnDismissAll_Click(s, e);
            btnSnooze.Click += (s, e) => btnSnooze_Click(s, e);
        }

        public SchedulerControl Control { get; }

        public void OnReminderAlert(ReminderEventArgs e)
        {
            foreach (var n in e.AlertNotifications)
                lbItems.Items.Add(new ImageListBoxItem(new ReminderItem(n)));
            if (lbItems.Items.Count > 0) lbItems.SelectedIndex = 0;
            if (!Visible) Show();
        }

        private ReminderItem[] Selected() => lbItems.SelectedItems.Cast<ImageListBoxItem>().Select(i => (ReminderItem)i.Value).ToArray();

        private void Remove(ReminderItem item)
        {
            foreach (var i in lbItems.Items.Cast<ImageListBoxItem>().Where(i => i.Value == item).ToList()) lbItems.Items.Remove(i);
        }

        /// <summary>
        /// Open does nothing in this stub, unlike the DevExpress reminders form, whose Open button
        /// shows the edit form for the selected reminder's appointment.
        /// </summary>
        protected virtual void btnOpenItem_Click(object sender, EventArgs e) { }

        protected virtual void btnDismiss_Click(object sender, EventArgs e)
        {
            foreach (var r in Selected()) { r.Reminder?.Dismiss(); Remove(r); }
            CloseIfEmpty();
        }

        protected virtual void btnDismissAll_Click(object sender, EventArgs e)
        {
            foreach (var r in lbItems.Items.Cast<ImageListBoxItem>().Select(i => (ReminderItem)i.Value).ToList()) { r.Reminder?.Dismiss(); Remove(r); }
            CloseIfEmpty();
        }

        protected virtual void btnSnooze_Click(object sender, EventArgs e)
        {
            var time = cbSnooze.EditValue is TimeSpan t ? t : TimeSpan.FromMinutes(5);
            foreach (var r in Selected())
            {
                if (r.Reminder != null) r.Reminder.AlertTime = DateTime.Now + time;
                Remove(r);
            }
            CloseIfEmpty();
        }

        protected virtual void CloseIfEmpty()
        {
            if (lbItems.Items.Count == 0) Close();
        }
    }
}
