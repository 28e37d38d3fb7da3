/*
 * Lists the operator's mail accounts and lets the user remove one, make one the default, add or
 * edit one through frmModificarCuenta, or, after an admin check, reset POP IDs through
 * frmReiniciarMsguidl. The accounts are fetched through ServicioCorreo and cached in cuentas. List
 * rows are built in the same order as cuentas, so a selected list index is used directly as an
 * index into cuentas. Setting cuentas to null makes the next cargarCuentas fetch again.
 */
using Controles.IxraLix;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Correo
{
    using static Modelo.Factorias.Servicios;
    public partial class frmCuentas : Form
    {
        private string instancia;
        private Modelo.Entidades.Operador operador;

        public List<cuencorreo> cuentas { get; set; }

        /// <summary>
        /// The operator is cast to OperadorLogin when loading, adding and editing, so it must be of
        /// that type.
        /// </summary>
        public frmCuentas(string instancia, Modelo.Entidades.Operador operador)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.operador = operador;
        }

        private void btnFinalizar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private bool cuentaSeleccionada()
        {
            return (lstCuentas.SelectedItems.Count == 1);
        }

        public void cargarCuentas()
        {
            // The service is queried only while the cache is null; otherwise the cached list is
            // redrawn as it is.
            if (this.cuentas == null) this.cuentas = ServicioCorreo.obtenerCuentasCorreo(instancia, ((OperadorLogin)operador).CodOpe);

            lstCuentas.Items.Clear();
            foreach (cuencorreo c in this.cuentas)
            {
                // A non-empty ServerType gives IMAP4. Otherwise a nonzero Sincronizar gives
                // Outlook when usaroutlook is 1 and carpetaOutlook is set, or POP3 if not, and
                // Sincronizar 0 gives "-". For example, empty ServerType, Sincronizar 1,
                // usaroutlook null and Preterminada 1 give "POP3/SMTP (Predeterminada)".
                string tipo = ((!String.IsNullOrEmpty(c.ServerType)) ? "IMAP4" : 
                              ((c.Sincronizar != 0) ? 
                               (((c.usaroutlook ?? 0) == 1 && !String.IsNullOrEmpty(c.carpetaOutlook)) ? "Outlook" : "POP3") : "-")) +
                              "/SMTP" + (((c.Preterminada ?? 0) == 1) ? " (Predeterminada)" : "");
                // Rows are appended in cuentas order, which keeps list indices aligned with
                // cuentas.
                lstCuentas.Items.Add(new ListViewItem(new string [] { c.NombreMail, tipo }));
            }
        }

        private void frmCuentas_Load(object sender, EventArgs e)
        {
            cargarCuentas();
        }

        private void lstCuentas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so this is true exactly when one row is selected.
            bool cuentasel = cuentaSeleccionada();

            btnModificar.Enabled = cuentasel;
            btnQuitar.Enabled = cuentasel;
            btnPredeterminada.Enabled = cuentasel;
        }

        private void btnQuitar_Click(object sender, EventArgs e)
        {
            if (!cuentaSeleccionada()) return;
            
            if (MessageBox.Show("¿Está seguro de que desea eliminar la configuración de la cuenta?", "Atención",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int sel = lstCuentas.SelectedIndices[0];

                ServicioCorreo.borrarCuentaCorreo(instancia, cuentas[sel].iCodOpe, cuentas[sel].iLinea);
                // The default flag is read before RemoveAt, because the entry is gone afterwards.
                bool predeterminada = (cuentas[sel].Preterminada ?? 0) == 1;
                cuentas.RemoveAt(sel);

                // If the default account was removed, the first remaining one is promoted and
                // saved. Removing the last account leaves no default.
                if (predeterminada && cuentas.Count > 0)
                {
                    cuentas[0].Preterminada = 1;
                    ServicioCorreo.actualizarCuentaCorreo(instancia, cuentas[0]);
                }

                cargarCuentas();
            }
        }

        private void btnPredeterminada_Click(object sender, EventArgs e)
        {
            if (!cuentaSeleccionada()) return;

            int sel = lstCuentas.SelectedIndices[0];

            ServicioCorreo.hacerCuentaCorreoPredeterminada(instancia, cuentas[sel].iCodOpe, cuentas[sel].iLinea);
            // Clearing the cache makes cargarCuentas fetch again, so every account's default flag
            // shows the change made by the service.
            this.cuentas = null;

            cargarCuentas();
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            using (frmModificarCuenta verif = new frmModificarCuenta(instancia, ((OperadorLogin)operador).CodOpe))
            {
                verif.Owner = this;
                // cuentas is not reset after this dialog closes.
                verif.ShowDialog();
            }
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (cuentaSeleccionada())
            {
                int sel = lstCuentas.SelectedIndices[0];

                using (frmModificarCuenta verif = new frmModificarCuenta(instancia, ((OperadorLogin)operador).CodOpe, cuentas[sel].iLinea))
                {
                    verif.Owner = this;
                    verif.ShowDialog();
                }
            }
            else
            {
                // With no selection, modifying falls back to adding. Double-clicking a row also
                // comes here.
                btnAgregar_Click(null, null);
            }
        }

        private void lstCuentas_ItemActivate(object sender, EventArgs e)
        {
            btnModificar_Click(null,null);
        }

        private void frmCuentas_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                using (frmVerificarAdmin verif = new frmVerificarAdmin(false))
                {
                    // The reset button stays visible for the rest of the form's life once the
                    // admin check passes.
                    if (verif.ShowDialog() == DialogResult.OK) btnReiniciarIDs.Visible = true;
                }
            }
        }

        private void btnReiniciarIDs_Click(object sender, EventArgs e)
        {
            if (!cuentaSeleccionada()) return;

            int sel = lstCuentas.SelectedIndices[0];
            cuencorreo cuenta = cuentas[sel];

            // Only accounts that the list labels POP3 go on. IMAP4, Outlook and non-synchronised
            // accounts return silently.
            if (!String.IsNullOrEmpty(cuenta.ServerType) || cuenta.Sincronizar == 0 ||
                ((cuenta.usaroutlook ?? 0) == 1 && !String.IsNullOrEmpty(cuenta.carpetaOutlook))) return;

            using (frmReiniciarMsguidl ver = new frmReiniciarMsguidl(instancia, cuenta))
            {
                ver.Owner = this;
                ver.ShowDialog();
            }
        }
    }
}
