/*
 * Asks whether to add an ordinary item or an average mark to an evaluations grid. The first option
 * reads as a personal objective or as an evaluable test, depending on objetivos, and starts
 * selected. Both buttons close the form through their DialogResult alone, and the caller then
 * reads tipoSeleccionado.
 */
using System.Windows.Forms;
using TipoPruebaEvaluable = Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable;

namespace Comun.Evaluaciones
{
    /// <summary>
    /// Elige qué se añade a la rejilla de evaluaciones: una prueba evaluable (o, en el control de objetivos, un objetivo
    /// personal) o una nota media.
    /// </summary>
    public class frmTipoPruebaEvaluable : Controles.IxraLix.BeltaLia
    {
        private readonly bool objetivos;
        private readonly RadioButton rbPrueba = new RadioButton();
        private readonly RadioButton rbMedia = new RadioButton();

        public frmTipoPruebaEvaluable(string instancia, bool objetivos)
        {
            this.objetivos = objetivos;
            Text = "Añadir";
            ClientSize = new System.Drawing.Size(280, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            rbPrueba.Text = objetivos ? "Objetivo personal" : "Prueba evaluable";
            rbPrueba.SetBounds(15, 10, 250, 22);
            rbPrueba.Checked = true;
            rbMedia.Text = "Nota media";
            rbMedia.SetBounds(15, 38, 250, 22);

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(110, 75), DialogResult = DialogResult.OK };
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(195, 75), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { rbPrueba, rbMedia, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        /// <summary>
        /// Media wins when its option is checked. Otherwise objetivos chooses between Objetivo and
        /// PruebaEvaluable, so the same first option maps to two types.
        /// </summary>
        public TipoPruebaEvaluable tipoSeleccionado()
        {
            if (rbMedia.Checked) return TipoPruebaEvaluable.Media;
            return objetivos ? TipoPruebaEvaluable.Objetivo : TipoPruebaEvaluable.PruebaEvaluable;
        }
    }
}
