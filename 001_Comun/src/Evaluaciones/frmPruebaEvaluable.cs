/*
 * Creates or edits a test of a course record, with description, optional date, weighting and
 * school period, and serves as the base dialog for the average-mark form. The protected
 * constructor loads the test by id, or starts a new one with course, year, type and today's date,
 * then lays out four rows and the buttons. Accept validates, copies the values back, creates or
 * updates the record, then calls DespuesDeGuardar with the id already set. Derived forms add rows
 * with Anhadir and move the buttons with ColocarBotones.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;
using TipoPruebaEvaluable = Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta (inumexp, iyear) o edición (id) de una prueba evaluable del expediente: descripción, fecha, ponderación y periodo lectivo.
    /// </summary>
    public class frmPruebaEvaluable : Controles.IxraLix.BeltaLia
    {
        protected readonly string instancia;
        protected readonly int numEmpresa;
        /// <summary>
        /// Shared with derived forms and never null after the constructor.
        /// </summary>
        protected readonly PruebasEvaluables prueba;
        /// <summary>
        /// True when no id was given or the id was not found. A derived form reads it to know
        /// whether linked data can exist.
        /// </summary>
        protected readonly bool nueva;

        private readonly TextBox txtDescripcion = new TextBox();
        private readonly DateTimePicker dtFecha = new DateTimePicker();
        private readonly NumericUpDown numPonderacion = new NumericUpDown();
        private readonly TextBox txtPeriodo = new TextBox();
        /// <summary>
        /// Protected and created as fields so ColocarBotones can move them after a derived form
        /// adds rows.
        /// </summary>
        protected readonly Button btnAceptar = new Button();
        protected readonly Button btnCancelar = new Button();

        /// <summary>
        /// A new test of the ordinary type.
        /// </summary>
        public frmPruebaEvaluable(string instancia, int numEmpresa, int inumexp, int iyear)
            : this(instancia, numEmpresa, null, inumexp, iyear, TipoPruebaEvaluable.PruebaEvaluable)
        {
        }

        /// <summary>
        /// Editing by id. The -1 course values are used only if the id is not found.
        /// </summary>
        public frmPruebaEvaluable(string instancia, int numEmpresa, int id)
            : this(instancia, numEmpresa, id, -1, -1, TipoPruebaEvaluable.PruebaEvaluable)
        {
        }

        /// <summary>
        /// tipo affects only a new record and the title; an existing record keeps its stored type.
        /// </summary>
        protected frmPruebaEvaluable(string instancia, int numEmpresa, int? id, int inumexp, int iyear, TipoPruebaEvaluable tipo)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            prueba = id.HasValue ? ServicioEvaluaciones.buscarPruebasEvaluables(instancia, numEmpresa, id.Value) : null;
            nueva = prueba == null;
            if (nueva) prueba = new PruebasEvaluables() { inumexp = inumexp, iyear = iyear, tipoprueba = (int)tipo, fecha = DateTime.Today };

            // The title follows the type passed in, even when editing.
            Text = tipo == TipoPruebaEvaluable.Media ? (nueva ? "Nueva nota media" : "Editar nota media") : (nueva ? "Nueva prueba evaluable" : "Editar prueba evaluable");
            ClientSize = new System.Drawing.Size(400, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            dtFecha.Format = DateTimePickerFormat.Short;
            dtFecha.ShowCheckBox = true;
            numPonderacion.DecimalPlaces = 2;
            numPonderacion.Maximum = 1000;
            Anhadir("Descripción", txtDescripcion, 10);
            Anhadir("Fecha", dtFecha, 40);
            Anhadir("Ponderación", numPonderacion, 70);
            Anhadir("Periodo lectivo", txtPeriodo, 100);

            txtDescripcion.Text = prueba.descripcion;
            dtFecha.Checked = prueba.fecha.HasValue;
            if (prueba.fecha.HasValue) dtFecha.Value = prueba.fecha.Value;
            // Clamped into 0..1000 because assigning a value outside the range throws. Null
            // becomes 0, and a stored 1500 shows as 1000.
            numPonderacion.Value = Math.Min(numPonderacion.Maximum, Math.Max(numPonderacion.Minimum, prueba.ponderacion ?? 0));
            txtPeriodo.Text = prueba.periodolectivo;

            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += btnAceptar_Click;
            btnCancelar.Text = "Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            // At 135 the buttons sit under the fourth row, which starts at 100, and the height
            // becomes 170.
            ColocarBotones(135);
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// Also resizes the form to 35 pixels below the buttons, so call it after adding the last
        /// row.
        /// </summary>
        protected void ColocarBotones(int y)
        {
            btnAceptar.Location = new System.Drawing.Point(230, y);
            btnCancelar.Location = new System.Drawing.Point(315, y);
            ClientSize = new System.Drawing.Size(400, y + 35);
        }

        /// <summary>
        /// alto sets the control's height, for example 150 for a list; labels sit 3 pixels lower
        /// than the control.
        /// </summary>
        protected void Anhadir(string etiqueta, Control control, int y, int alto = 22)
        {
            Controls.Add(new Label() { Text = etiqueta, AutoSize = true, Location = new System.Drawing.Point(10, y + 3) });
            control.SetBounds(110, y, 280, alto);
            Controls.Add(control);
        }

        /// <summary> Tras guardar la prueba (con su id ya asignado) </summary>
        protected virtual void DespuesDeGuardar() { }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Indica la descripción.");
                return;
            }
            prueba.descripcion = txtDescripcion.Text.Trim();
            prueba.fecha = dtFecha.Checked ? (DateTime?)dtFecha.Value.Date : null;
            prueba.ponderacion = numPonderacion.Value;
            // A blank period is stored as null.
            prueba.periodolectivo = string.IsNullOrWhiteSpace(txtPeriodo.Text) ? null : txtPeriodo.Text.Trim();
            // The id returned by create is stored on prueba before DespuesDeGuardar runs; an
            // update keeps the existing id.
            if (nueva)
                prueba.id = ServicioEvaluaciones.crearPruebasEvaluables(instancia, numEmpresa, prueba);
            else
                ServicioEvaluaciones.actualizarPruebasEvaluables(instancia, numEmpresa, prueba);
            // Runs before DialogResult is set, so if it throws the dialog stays open without a
            // result.
            DespuesDeGuardar();
            DialogResult = DialogResult.OK;
        }
    }
}
