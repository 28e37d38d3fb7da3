using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors.Controls;
using Comun.AppContext;
using Controles.Grid;

namespace Comun.Agenda.Forms
{
    /// <summary>
    /// Reminders form that shows the base reminder list as a grid. Grid rows are built from lbItems
    /// in the same order, so a row index is also a list index.
    /// </summary>
    public class frmReminders : DevExpress.XtraScheduler.Forms.RemindersForm
    {
        #region Contructores
        /// <summary>
        /// Constructor que inicializa la lista de recordatorios y el panel de la agenda.
        /// </summary>
        /// <param name="scpAgenda">Panel de la agenda.</param>
        /// <param name="reminderAlertNotifications">Lista de recordatorios.</param>
        public frmReminders(SchedulerControlPanel scpAgenda, ReminderAlertNotificationCollection reminderAlertNotifications)
            : base(scpAgenda.SchedulerControl)
        {
            InitializeComponent();

            _schedulerControlPanel = scpAgenda;
            _reminderAlertNotifications = reminderAlertNotifications;
        }
        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Carga el grid de recordatorios y centra la pantalla.
        /// </summary>
        /// <param name="e">Evento que lanza la ejecución del método.</param>
        protected override void OnLoad(EventArgs e)
        {
            // CargarGrid reads the current lbItems items, so it runs after base.OnLoad.
            base.OnLoad(e);
            CargarGrid();

            CenterToScreen();
        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Mostrar el subject del recordatorio cuando se selecciona uno de la lista de recordatorios.
        /// </summary>
        /// <param name="sender">Control que lanza el evento</param>
        /// <param name="e">Evento que lanza la ejecución del método.</param>
        private void gridReminders_SelectionChanged(object sender, EventArgs e)
        {
            // Mirrors the grid selection onto lbItems by index, because the inherited snooze,
            // dismiss and open actions work from the list's selection.
            foreach (DataGridViewRow fila in gridReminders.Rows)            
                this.lbItems.SetSelected(fila.Index, gridReminders.SelectedRows.Contains(fila));   
            
            // The subject is shown only for a single selection. Cells[0] is the Cita column, the
            // first property of ReminderAux.
            if (gridReminders.SelectedRows.Count == 1 && gridReminders.SelectedRows[0].Cells[0].Value != null)       
                this.lblSubject.Text = ((Appointment)gridReminders.SelectedRows[0].Cells[0].Value).Subject;      
        }

        /// <summary>
        /// Abre la cita o el recordatorio al pulsar el bóton Open item.
        /// </summary>
        /// <param name="sender">Control que lanza el evento</param>
        /// <param name="e">Evento que lanza la ejecución del método.</param>
        protected override void btnOpenItem_Click(object sender, EventArgs e)
        {   
            AbrirCitaRecordatorio();
        }

        /// <summary>
        /// Abre la cita o el reordatorio al hacer un doble click sobre un recordatorio.
        /// </summary>
        /// <param name="sender">Control que lanza el evento</param>
        /// <param name="e">Evento que lanza la ejecución del método.</param>
        private void gridReminders_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            AbrirCitaRecordatorio();
        }

        /// <summary>
        /// Ejecuta la acción del botón snooze.
        /// </summary>
        /// <param name="sender">Control que lanza el evento</param>
        /// <param name="e">Evento que lanza la ejecución del método.</param>
        protected override void btnSnooze_Click(object sender, EventArgs e)
        {   
            base.btnSnooze_Click(sender, e);
            // Alert times are saved while SelectedRows still holds the rows acted on. CargarGrid
            // then rebuilds the rows and drops that selection.
            ManejarFechasRecordatorio();
            CargarGrid();
        }

        /// <summary>
        /// Ejecuta la acción del botón dismiss.
        /// </summary>
        /// <param name="sender">Control que lanza el evento</param>
        /// <param name="e">Evento que lanza la ejecución del método.</param>
        protected override void btnDismiss_Click(object sender, EventArgs e)
        {
            base.btnDismiss_Click(sender, e);
            ManejarFechasRecordatorio();
            CargarGrid();
        }

        /// <summary>
        /// Actualiza las fechas de los recordatorios y cierra el formulario si no quedan recordatorios.
        /// </summary>
        protected override void CloseIfEmpty()
        {
            // Dates are saved before the base call, which may close the form.
            ManejarFechasRecordatorio();
            base.CloseIfEmpty();
        }

        /// <summary>
        /// Ejecuta la acción del botón dismiss all.
        /// </summary>
        /// <param name="sender">Control que lanza el evento</param>
        /// <param name="e">Evento que lanza la ejecución del método.</param>
        protected override void btnDismissAll_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one saves no alert times.
            base.btnDismissAll_Click(sender, e);
        }

        /// <summary>
        /// Evita que el formulario se cierre al pulsar la tecla ESC.
        /// </summary>
        /// <param name="keyData">Tecla pulsada.</param>
        /// <returns>False si se pulsa ESC; en otro caso, el resultado del procesamiento base.</returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning false swallows ESC, so the form stays open until every reminder is
            // handled.
            if (keyData == System.Windows.Forms.Keys.Escape)
                return false;
            else
                return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Carga el Grid que contiene la información de los recordatorios.
        /// </summary>
        private void CargarGrid()
        {
            // One row per list item, in list order. ToString throws if "sactuacion" or
            // "snombrecli" is missing from CustomFields. Vencido is measured from the appointment
            // start, so the span is negative for a start still in the future.
            var lista = lbItems.Items.Cast<ImageListBoxItem>().Select(i => new ReminderAux() { Cita = ((ReminderItem)i.Value).ActualAppointment, Asunto = ((ReminderItem)i.Value).ActualAppointment.CustomFields["sactuacion"].ToString(), Cliente = ((ReminderItem)i.Value).ActualAppointment.CustomFields["snombrecli"].ToString(), Vencido = Modelo.Conversores.Fechas.obtenerTextoTiempo(DateTime.Now - ((ReminderItem)i.Value).ActualAppointment.Start,3) }).ToList();
            gridReminders.AutoGenerateColumns = true;
            // Overrides the designer's MultiSelect = false so several reminders can be snoozed or
            // dismissed at once.
            gridReminders.MultiSelect = true;
            gridReminders.DataSource = new System.Windows.Forms.BindingSource(lista, null);           
        }

        /// <summary>
        /// Abre la cita o el recordatorio seleccionado
        /// </summary>
        private void AbrirCitaRecordatorio()
        {
            // With several items selected, SelectedValue gives only one appointment to open.
            if (this.lbItems.SelectedIndex != -1)
            {
                Appointment cita = ((ReminderItem)this.lbItems.SelectedValue).ActualAppointment;
                _schedulerControlPanel.SeleccionarCita(cita.Id.ToString(), true);
                _schedulerControlPanel.ModificarCita(cita);
            }
        }

        /// <summary>
        /// Actualiza la fecha en la que vencerá el recordatorio
        /// </summary>
        /// <param name="cita">Cita del recordatorio.</param>
        private void ActualizarFechaRecordatorio(Appointment cita)
        {
            var datosAct = _schedulerControlPanel.ObtenerDatosActuacion(cita);
            int numExpediente = 0;
            // Stays -1 when the data has no file number. In that case numExpediente carries the
            // client code instead.
            int ejercicioExpediente = -1;
            if (datosAct.ContainsKey("inumexp"))
            {
                numExpediente = (int)datosAct["inumexp"];
                ejercicioExpediente = (int)datosAct["iyear"];
            }
            else
                numExpediente = (int)datosAct["icodcli"];

            // These casts throw if the data lacks "dfechaact", "linea" or "numEmpresa".
            DateTime fechaActuacion = (DateTime)datosAct["dfechaact"];
            int linea = (int)datosAct["linea"];

            // Only a future alert time is saved, as after a snooze. A dismissed reminder or an
            // alert already past leaves the stored date unchanged.
            if (cita.Reminder != null && cita.Reminder.AlertTime > DateTime.Now)
            {
                // Keeps the in-memory appointment in line with the value written to storage.
                cita.CustomFields["fechaReminder"] = cita.Reminder?.AlertTime;
                Modelo.Auxiliar.AuxReminders.ActualizarFechaRecordatorio(Comun.AppContext.AppContext.instancia, (int)datosAct["numEmpresa"], numExpediente, ejercicioExpediente, fechaActuacion, linea, cita.Reminder?.AlertTime);
            }
        }

        /// <summary>
        /// Actualiza la fecha en la que vencerán los recordatorios seleccionados
        /// </summary>
        private void ManejarFechasRecordatorio()
        {
            // Only selected rows are updated. Unselected reminders keep their previous stored
            // dates.
            foreach (DataGridViewRow fila in gridReminders.SelectedRows)
            {
                var cita = (((ReminderAux)fila.DataBoundItem).Cita);

                ActualizarFechaRecordatorio(cita);
            }
        }
        #endregion

        #region Estructuras
        public class ReminderAux
        {
            public DevExpress.XtraScheduler.Appointment Cita { get; set; }
            public string Asunto { get; set; }
            public string Cliente { get; set; }
            public string Vencido { get; set; }
        }
        #endregion

        #region Declaraciones
        private ReminderAlertNotificationCollection _reminderAlertNotifications;
        private SchedulerControlPanel _schedulerControlPanel;
        #endregion

        //Control que visualiza los recordatorios.
        private Controles.IxraLix.GarraNix gridReminders;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Libera los recursos que esté utilizando el formulario.
        /// </summary>
        /// <param name="disposing">Variable que pregunta si hay que liberar los recursos omanejados</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inicializa los componentes que contiene la pantalla.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridReminders = new Controles.IxraLix.GarraNix();
            ((System.ComponentModel.ISupportInitialize)(this.cbSnooze.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReminders)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubject
            // 
            this.lblSubject.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSubject.Appearance.Options.UseFont = true;
            // 
            // gridReminders
            // 
            this.gridReminders.AllowUserToAddRows = false;
            this.gridReminders.AllowUserToDeleteRows = false;
            this.gridReminders.AllowUserToOrderColumns = true;
            this.gridReminders.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.gridReminders.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridReminders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridReminders.AutoAdjustColumnsWidthToGridWidth = true;
            this.gridReminders.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridReminders.BackgroundColor = System.Drawing.Color.White;
            this.gridReminders.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridReminders.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridReminders.ClaveRegistro = "devenv\\Form\\gridReminders";
            this.gridReminders.Columnas = null;
            this.gridReminders.ColumnasPersonalizables = ((Controles.IxraLix.GarraNix.ePersonalizacionColumnas)(0));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridReminders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridReminders.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridReminders.Location = new System.Drawing.Point(11, 72);
            this.gridReminders.MultiSelect = false;
            this.gridReminders.Name = "gridReminders";
            this.gridReminders.NombreColumnaPrincipal = "mnsel";
            this.gridReminders.ReadOnly = true;
            this.gridReminders.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.gridReminders.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridReminders.RowTemplate.Height = 30;
            this.gridReminders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridReminders.Size = new System.Drawing.Size(430, 126);
            this.gridReminders.StandardTab = true;
            this.gridReminders.TabIndex = 9;
            this.gridReminders.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridReminders_CellDoubleClick);
            this.gridReminders.SelectionChanged += new System.EventHandler(this.gridReminders_SelectionChanged);
            // 
            // frmReminders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 291);
            this.Controls.Add(this.gridReminders);
            this.MinimumSize = new System.Drawing.Size(348, 330);
            this.Name = "frmReminders";
            this.Text = "frmReminders";
            this.Controls.SetChildIndex(this.btnOpenItem, 0);
            this.Controls.SetChildIndex(this.btnDismiss, 0);
            this.Controls.SetChildIndex(this.btnDismissAll, 0);
            this.Controls.SetChildIndex(this.lblSnooze, 0);
            this.Controls.SetChildIndex(this.cbSnooze, 0);
            this.Controls.SetChildIndex(this.btnSnooze, 0);
            this.Controls.SetChildIndex(this.lbItems, 0);
            this.Controls.SetChildIndex(this.lblSubject, 0);
            this.Controls.SetChildIndex(this.lblStart, 0);
            this.Controls.SetChildIndex(this.gridReminders, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cbSnooze.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridReminders)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
