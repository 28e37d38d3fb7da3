/*
 * Dialog that edits an expModalidadesCobro in place and exposes it through Modalidad. The
 * constructor looks the record up by id; with no id, or when nothing is found, it starts a new
 * monthly one for the given expedient type with PeriodicidadMeses 1. The controls are filled from
 * the object, and Aceptar copies the values back, then creates or updates depending on whether the
 * record was new, and returns OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Modelo.Entidades;
using PeriodicidadesCobros = Modelo.Entidades.expModalidadesCobro.PeriodicidadesCobros;

namespace Comun.Expedientes.Formularios
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta (id null) o edición de una modalidad de cobro del tipo de expediente: nombre, frecuencia, número de plazos e importe.
    /// </summary>
    public class frmEditarModalidadesCobroExp : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        private readonly bool nueva;

        private readonly TextBox txtNombre = new TextBox();
        private readonly ComboBox cmbPeriodicidad = new ComboBox();
        private readonly NumericUpDown numPlazos = new NumericUpDown();
        private readonly NumericUpDown numImporte = new NumericUpDown();

        /// <summary>
        /// After an OK result the caller reads the saved values from this object, which Aceptar
        /// modifies directly.
        /// </summary>
        public expModalidadesCobro Modalidad { get; private set; }

        public frmEditarModalidadesCobroExp(string instancia, int numEmpresa, int? id, int codigoTipoExp)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            Modalidad = id.HasValue ? ServicioExpedientes.BuscarExpmodalidadescobro(instancia, numEmpresa, id.Value) : null;
            // An id that finds no record is handled as a new entry, so Aceptar creates the record
            // instead of updating it.
            nueva = Modalidad == null;
            if (nueva)
                Modalidad = new expModalidadesCobro() { itipoexp = codigoTipoExp, Periodicidad = (int)PeriodicidadesCobros.Mensual, PeriodicidadMeses = 1 };

            Text = "Modalidad de cobro";
            ClientSize = new System.Drawing.Size(360, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            cmbPeriodicidad.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items are the enum values themselves, so SelectedItem can be cast straight back
            // to PeriodicidadesCobros.
            cmbPeriodicidad.Items.AddRange(Enum.GetValues(typeof(PeriodicidadesCobros)).Cast<object>().ToArray());
            numPlazos.Maximum = 9999;
            numImporte.Maximum = 999999999;
            numImporte.DecimalPlaces = 2;

            Anhadir("Descripción", txtNombre, 10);
            Anhadir("Frecuencia", cmbPeriodicidad, 40);
            Anhadir("Nº de plazos", numPlazos, 70);
            Anhadir("Importe", numImporte, 100);

            txtNombre.Text = Modalidad.nombre;
            // A stored value outside the enum leaves nothing selected, and Aceptar refuses to save
            // until a frequency is chosen.
            if (Enum.IsDefined(typeof(PeriodicidadesCobros), Modalidad.Periodicidad))
                cmbPeriodicidad.SelectedItem = (PeriodicidadesCobros)Modalidad.Periodicidad;
            numPlazos.Value = Modalidad.NumPlazos ?? 0;
            // Setting a NumericUpDown value outside Minimum..Maximum throws, so the stored amount
            // is clamped first; a negative amount shows as 0.
            numImporte.Value = Math.Min(numImporte.Maximum, Math.Max(numImporte.Minimum, Modalidad.Importe));

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(190, 150) };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(275, 150), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// Places the label at x=10 and the control at x=110 on the same row, with the label moved
        /// 3 pixels lower than the control.
        /// </summary>
        private void Anhadir(string etiqueta, Control control, int y)
        {
            Controls.Add(new Label() { Text = etiqueta, AutoSize = true, Location = new System.Drawing.Point(10, y + 3) });
            control.SetBounds(110, y, 240, 22);
            Controls.Add(control);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNombre.Text) || cmbPeriodicidad.SelectedItem == null)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Indica la descripción y la frecuencia.");
                return;
            }
            PeriodicidadesCobros periodicidad = (PeriodicidadesCobros)cmbPeriodicidad.SelectedItem;
            Modalidad.nombre = txtNombre.Text.Trim();
            Modalidad.Periodicidad = (int)periodicidad;
            // For frequencies below Repetitivo, the enum's number is stored as the month count;
            // Repetitivo and any later value store 0.
            Modalidad.PeriodicidadMeses = (int)periodicidad < (int)PeriodicidadesCobros.Repetitivo ? (int)periodicidad : 0;
            // Zero instalments are stored as null.
            Modalidad.NumPlazos = numPlazos.Value > 0 ? (int?)numPlazos.Value : null;
            Modalidad.Importe = numImporte.Value;

            if (nueva)
                ServicioExpedientes.CrearExpmodalidadescobro(instancia, numEmpresa, Modalidad);
            else
                ServicioExpedientes.ActualizarExpmodalidadescobro(instancia, numEmpresa, Modalidad);
            DialogResult = DialogResult.OK;
        }
    }
}
