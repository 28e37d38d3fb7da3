using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Cobros.Formularios
{
    /// <summary>
    /// Stands in for the card-payment request of the cloud product, which is not in the repository:
    /// no payment link is created or sent; the user is told that the service is not available.
    /// </summary>
    public class frmCobroConTarjeta : Form
    {
        public frmCobroConTarjeta(IFactura factura, bool porCorreo)
        {
            Text = "Cobro con tarjeta";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Comun.Auxiliar.MessageBoxHelper.ShowInfo("El servicio de cobro con tarjeta no está disponible.");
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
