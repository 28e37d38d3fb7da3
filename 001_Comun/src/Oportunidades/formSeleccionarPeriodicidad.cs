/*
 * Builds a list of repeating dates from a start date chosen in a small dialog. On Aceptar,
 * btnAceptar_Click asks Siguiente for each n-th date and stops at the end date or the repetition
 * count. It can move each date to a working day through CalcularFechasPeriodicas.siguienteDia, and
 * it stores the distinct dates in Fechas. HoraIni and HoraFin expose the two time pickers
 * separately.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Historial.Auxiliar;
using Modelo.Entidades;

namespace Comun
{
    /// <summary>
    /// Elige una serie periódica de fechas: cada N días, semanas, meses o años desde la fecha dada,
    /// hasta una fecha o un número de repeticiones. Con días hábiles, una fecha que cae en festivo
    /// pasa al siguiente día laborable. Fechas incluye la fecha de inicio.
    /// </summary>
    public class formSeleccionarPeriodicidad : Controles.IxraLix.LorreVik
    {
        private readonly string instancia;
        private readonly DateTime fechaInicio;

        private NumericUpDown numCada;
        private ComboBox cmbUnidad;
        private RadioButton rbHasta;
        private DateTimePicker dtHasta;
        private RadioButton rbRepeticiones;
        private NumericUpDown numRepeticiones;
        private CheckBox chkDiasHabiles;
        private DateTimePicker dtHoraIni;
        private DateTimePicker dtHoraFin;
        private Button btnAceptar;
        private Button btnCancelar;

        private static readonly DateTime FECHA_BASE = new DateTime(1899, 12, 30);

        public List<DateTime> Fechas { get; private set; } = new List<DateTime>();

        public DateTime? HoraIni
        {
            // Only the time of day carries meaning. It is returned on the fixed FECHA_BASE date,
            // so the getter never yields null.
            get { return FECHA_BASE.Add(dtHoraIni.Value.TimeOfDay); }
            set { if (value != null) dtHoraIni.Value = DateTime.Today.Add(value.Value.TimeOfDay); }
        }

        public DateTime? HoraFin
        {
            get { return FECHA_BASE.Add(dtHoraFin.Value.TimeOfDay); }
            set { if (value != null) dtHoraFin.Value = DateTime.Today.Add(value.Value.TimeOfDay); }
        }

        public formSeleccionarPeriodicidad(string instancia, int numEmpresa, Operador operador, bool mostrarHoras, bool diasHabiles, DateTime fecha, bool soloLectura)
        {
            this.instancia = instancia;
            // Only the date part of the start is kept, and the end picker defaults to one month
            // later.
            fechaInicio = fecha.Date;
            InitializeComponent();
            chkDiasHabiles.Checked = diasHabiles;
            dtHasta.Value = fechaInicio.AddMonths(1);
        }

        private void InitializeComponent()
        {
            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 6, Padding = new Padding(8) };
            numCada = new NumericUpDown { Minimum = 1, Maximum = 365, Value = 1, Width = 60 };
            cmbUnidad = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
            cmbUnidad.Items.AddRange(new object[] { "Días", "Semanas", "Meses", "Años" });
            cmbUnidad.SelectedIndex = 1;
            rbHasta = new RadioButton { Text = "Hasta", AutoSize = true, Checked = true };
            dtHasta = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
            rbRepeticiones = new RadioButton { Text = "Repeticiones", AutoSize = true };
            numRepeticiones = new NumericUpDown { Minimum = 1, Maximum = 999, Value = 2, Width = 60 };
            chkDiasHabiles = new CheckBox { Text = "Solo días hábiles", AutoSize = true };
            dtHoraIni = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Width = 70 };
            dtHoraFin = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true, Width = 70 };

            tabla.Controls.Add(new Label { Text = "Cada", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            tabla.Controls.Add(numCada, 1, 0);
            tabla.Controls.Add(cmbUnidad, 2, 0);
            tabla.Controls.Add(rbHasta, 0, 1);
            tabla.Controls.Add(dtHasta, 1, 1);
            tabla.Controls.Add(rbRepeticiones, 0, 2);
            tabla.Controls.Add(numRepeticiones, 1, 2);
            tabla.Controls.Add(chkDiasHabiles, 1, 3);
            tabla.Controls.Add(new Label { Text = "Hora inicio", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 4);
            tabla.Controls.Add(dtHoraIni, 1, 4);
            tabla.Controls.Add(new Label { Text = "Hora fin", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 5);
            tabla.Controls.Add(dtHoraFin, 1, 5);

            btnAceptar = new Button { Text = "Aceptar", Width = 90 };
            btnAceptar.Click += btnAceptar_Click;
            btnCancelar = new Button { Text = "Cancelar", Width = 90, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel pnlBotones = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            pnlBotones.Controls.Add(btnCancelar);
            pnlBotones.Controls.Add(btnAceptar);

            Controls.Add(tabla);
            Controls.Add(pnlBotones);
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(340, 260);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Text = "Alta periódica";
        }

        private DateTime Siguiente(DateTime fecha, int paso)
        {
            // Each date is computed from fechaInicio with the interval multiplied by paso, not
            // added to the previous date, so month steps do not drift. From the 31st, step one
            // gives the last day of a shorter month, while step two gives the 31st again when that
            // month has one.
            int cada = (int)numCada.Value * paso;
            switch (cmbUnidad.SelectedIndex)
            {
                case 0: return fechaInicio.AddDays(cada);
                case 2: return fechaInicio.AddMonths(cada);
                case 3: return fechaInicio.AddYears(cada);
                // Index 1 (Semanas) and any other index land here as seven days per unit.
                default: return fechaInicio.AddDays(7 * cada);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            List<DateTime> fechas = new List<DateTime> { fechaInicio };
            for (int paso = 1; paso < 1000; paso++)
            {
                DateTime fecha = Siguiente(fechaInicio, paso);
                // In Repeticiones mode the count includes the start date. Every 2 weeks with 3
                // repetitions gives the start, start + 14 and start + 28 days; step 3 breaks
                // because the list already holds 3.
                if (rbHasta.Checked ? fecha > dtHasta.Value.Date : fechas.Count >= (int)numRepeticiones.Value)
                    break;
                if (chkDiasHabiles.Checked)
                    fecha = CalcularFechasPeriodicas.siguienteDia(instancia, fecha, 0, true);
                // A working-day shift can land on a date already listed, which is then skipped.
                // The loop goes on until the limit is reached or 999 steps have run.
                if (!fechas.Contains(fecha))
                    fechas.Add(fecha);
            }

            Fechas = fechas;
            DialogResult = DialogResult.OK;
        }
    }
}
