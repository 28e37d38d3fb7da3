using System;
using System.Windows.Forms;
using Controles.IxraLix;

namespace Comun
{
    /// <summary>
    /// Pide el aumento de los importes: un importe fijo (Valor) o un porcentaje (Porcentaje); el otro queda a 0.
    /// Con previsiones el título habla de las previsiones de cobro.
    /// </summary>
    public partial class frmActualizarImportesPrevisiones : LorreVik
    {
        public decimal Valor { get; private set; }
        public decimal Porcentaje { get; private set; }

        public frmActualizarImportesPrevisiones(bool previsiones)
        {
            InitializeComponent();
            if (previsiones) Text = "Actualizar importes de las previsiones";
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            numImporte.Enabled = rbImporte.Checked;
            numPorcentaje.Enabled = rbPorcentaje.Checked;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Valor = rbImporte.Checked ? numImporte.Value : 0;
            Porcentaje = rbPorcentaje.Checked ? numPorcentaje.Value : 0;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
