/*
 * Adds telephony to the client edit form. It fills a menu with the client's non-empty phone
 * numbers and places calls through a virtual switchboard service. While a call starts, a "calling"
 * popup is shown, and a timer hides it after eight seconds. A call the service accepts is logged
 * as an action in the client's history. A rejected call shows the service's error text and logs
 * nothing. The form can also open the commission agents list for the current client.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using Modelo;
using Modelo.Entidades;
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Modelo.Servicios;
using System.Runtime.Remoting.Contexts;
using Microsoft.VisualBasic;
using DevExpress.XtraBars.Docking2010;
using Modelo.CentralitaVirtual;

namespace Comun.Clientes
{
    using static Modelo.Factorias.Servicios;
    partial class frmEditarCliente
    {

        #region TELEFONIA

        /// <summary>
        /// Hacemos una llamada a través de una centralita virtual
        /// </summary>
        /// <param name="telefonoLlamado"></param>
        private void RealizarLlamada(string telefonoLlamado)
        {
            // A new service is built for each call from the form's instance and company number, so
            // no switchboard state carries over between calls.
            IServicioCentralita gestorLlamada = new CentralitaZadarma(instancia,numEmpresa);
            
            pnlLlamando.ShowPopup();
            // 8000 ms means the popup stays up for at most eight seconds, unless an error hides it
            // sooner.
            timerLlamada.Interval = 8000;
            timerLlamada.Tick += timerLlamada_Tick;
            timerLlamada.Start();

            // tlf cliente
            string estadoLlamada = gestorLlamada.RealizarLlamada(telefonoLlamado);

            if (!string.IsNullOrEmpty(estadoLlamada))
            {
                pnlLlamando.HidePopup();
                MessageBox.Show(string.Format("No ha sido posible realizar la llamada solicitada. {0}{1}"
                                            , Environment.NewLine, estadoLlamada), "Problema en Centralita virtual", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here skips the history entry, so only accepted calls are recorded.
                return;
            }

            // Anotar actuación en el histórico del cliente que se están llamando
            Modelo.Entidades.segcli actuacionCliente = new Modelo.Entidades.segcli
            {
                icodcli = this.icodcli,
                sactuacion = telefonoLlamado,
                dfechaact = DateTime.Now,
                dfechanotificacion = DateTime.Now,
                horainiact = DateTime.Now,
                acturealizada = 0,
                subusu = AppContext.AppContext.Codusu,
                tipo =  "Llamada Emitida",
                tipoactu = "Actuación"
            };

            // The action is stored with acturealizada 0 and the dialled number as its text.
            Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(this.instancia, this.numEmpresa, actuacionCliente, null);

        }

        private void timerLlamada_Tick(object sender, EventArgs e)
        {
            // Hiding the popup and stopping the timer together makes the tick act once per call.
            pnlLlamando.HidePopup();
            timerLlamada.Stop();
        }

        /// <summary>
        /// Se añaden al menú para emitir llamada y demás telefonos notificados
        /// </summary>
        private void CargarTelefonos()
        {
            // Clearing first keeps repeated loads from stacking entries. Numbers go in as main,
            // second, third, then mobile, skipping null or empty ones; equal numbers are not
            // merged.
            mnuTelefonos.Items.Clear();
            if (!string.IsNullOrEmpty(cliente.stelefonocli))
            {
                mnuTelefonos.Items.Add(cliente.stelefonocli);
            }
            if (!string.IsNullOrEmpty(cliente.telefono2))
            {
                mnuTelefonos.Items.Add(cliente.telefono2);
            }
            if (!string.IsNullOrEmpty(cliente.telefono3))
            {
                mnuTelefonos.Items.Add(cliente.telefono3);
            }
            if (!string.IsNullOrEmpty(cliente.smovilcli))
            {
                mnuTelefonos.Items.Add(cliente.smovilcli);
            }
        }

        private bool MostrarBotonLlamada()
        {
            return false;
        }

        #endregion

        private void mnuConfigurarComisionistas_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once it closes.
            using (var frm = new Comisiones.frmListaComisionistas(icodcli, -1))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created none, hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
