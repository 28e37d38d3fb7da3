/*
 * Creates or edits a predefined grade: a description, a mark, and the range of marks it covers.
 * The constructor loads the record when a positive id is given and otherwise starts an empty one.
 * It then fills three numeric boxes, each clamped to its range. Accept requires the description,
 * copies the values back onto the same object, and creates or updates it. The choice between
 * create and update is made once in the constructor and kept in nueva.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Alta o edición de una calificación predefinida: descripción, nota y el intervalo de notas (inicio-fin) al que corresponde.
    /// </summary>
    public class frmCalificacionesPredefinidas : Controles.IxraLix.BeltaLia
    {
        private readonly string instancia;
        private readonly int numEmpresa;
        /// <summary>
        /// Never null after the constructor. The same object is written back on accept, so fields
        /// not shown here keep the values they were loaded with.
        /// </summary>
        private readonly CalificacionesPredef calificacion;
        /// <summary>
        /// True both for id -1 and for a positive id that is not found, so a missing record is
        /// created rather than updated.
        /// </summary>
        private readonly bool nueva;

        private readonly TextBox txtDescripcion = new TextBox();
        private readonly NumericUpDown numNota = new NumericUpDown();
        private readonly NumericUpDown numInicio = new NumericUpDown();
        private readonly NumericUpDown numFin = new NumericUpDown();

        public frmCalificacionesPredefinidas(string instancia, int numEmpresa, int id = -1)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            // Ids of zero or below skip the lookup altogether.
            calificacion = id > 0 ? ServicioEvaluaciones.buscarCalificacionesPredef(instancia, numEmpresa, id) : null;
            nueva = calificacion == null;
            if (nueva) calificacion = new CalificacionesPredef();

            Text = nueva ? "Nueva calificación predefinida" : "Editar calificación predefinida";
            ClientSize = new System.Drawing.Size(340, 190);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            // All three boxes take two decimals and range from the control's default minimum of 0
            // up to 1000.
            foreach (NumericUpDown num in new[] { numNota, numInicio, numFin })
            {
                num.DecimalPlaces = 2;
                num.Maximum = 1000;
            }
            Anhadir("Descripción", txtDescripcion, 10);
            Anhadir("Nota", numNota, 40);
            Anhadir("Nota desde", numInicio, 70);
            Anhadir("Nota hasta", numFin, 100);

            txtDescripcion.Text = calificacion.sdescripcion;
            // Values are clamped before assignment because setting Value outside Minimum..Maximum
            // throws. For example, a stored 1200 shows as 1000 and a null shows as 0.
            numNota.Value = Acotar(numNota, calificacion.fnota);
            numInicio.Value = Acotar(numInicio, calificacion.notaInicio);
            numFin.Value = Acotar(numFin, calificacion.notaFin);

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(170, 150) };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(255, 150), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// Null becomes 0, then the value is limited to the control's range. With 0 to 1000, -5
        /// gives 0 and 1500 gives 1000.
        /// </summary>
        private static decimal Acotar(NumericUpDown num, decimal? valor) => Math.Min(num.Maximum, Math.Max(num.Minimum, valor ?? 0));

        /// <summary>
        /// Puts a label and its control on one row, with the label 3 pixels lower so it lines up
        /// with the text. Every control starts at x 100 and is 230 wide.
        /// </summary>
        private void Anhadir(string etiqueta, Control control, int y)
        {
            Controls.Add(new Label() { Text = etiqueta, AutoSize = true, Location = new System.Drawing.Point(10, y + 3) });
            control.SetBounds(100, y, 230, 22);
            Controls.Add(control);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The description is the only required field. The mark and both range limits are saved
            // as shown, including 0.
            if (string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Indica la descripción.");
                return;
            }
            // The trimmed text is stored, so leading and trailing spaces never reach the record.
            calificacion.sdescripcion = txtDescripcion.Text.Trim();
            calificacion.fnota = numNota.Value;
            calificacion.notaInicio = numInicio.Value;
            calificacion.notaFin = numFin.Value;
            if (nueva)
                ServicioEvaluaciones.crearCalificacionesPredef(instancia, numEmpresa, calificacion);
            else
                ServicioEvaluaciones.actualizarCalificacionesPredef(instancia, numEmpresa, calificacion);
            DialogResult = DialogResult.OK;
        }
    }
}
