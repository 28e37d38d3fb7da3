/*
 * Dialog with two text fields, NIG and number of proceedings, which the caller fills and reads
 * through the public mnNIG and mnNumAutos fields; the dialog saves nothing itself. Both buttons
 * close it through their DialogResult, so the caller checks for OK before using the values.
 */
using System;
using System.Windows.Forms;
using Controles;

namespace Comun.Expedientes.Formularios
{
    /// <summary>
    /// Edita el NIG y el número de autos del juzgado principal del expediente. El foco empieza en el NIG (focoNig) o en los autos.
    /// </summary>
    public class frmEditarNigNauto : Controles.IxraLix.BeltaLia
    {
        public MNCampo mnNIG = new MNCampo();
        public MNCampo mnNumAutos = new MNCampo();

        public frmEditarNigNauto(bool focoNig)
        {
            Text = "NIG / Nº de autos";
            ClientSize = new System.Drawing.Size(300, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            mnNIG.Etiqueta = "NIG";
            mnNIG.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            mnNIG.MinimumSize = new System.Drawing.Size(0, 45);
            mnNIG.SetBounds(10, 5, 280, 46);
            mnNumAutos.Etiqueta = "Nº autos";
            mnNumAutos.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            mnNumAutos.MinimumSize = new System.Drawing.Size(0, 45);
            mnNumAutos.SetBounds(10, 55, 280, 46);

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(130, 115), DialogResult = DialogResult.OK };
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(215, 115), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { mnNIG, mnNumAutos, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;

            // Focus is set on Shown because a control cannot take focus before the form is
            // visible; focoNig decides which field gets it.
            Shown += (s, e) => (focoNig ? mnNIG : mnNumAutos).Focus();
        }
    }
}
