/*
 * Part of a list control for actuaciones that acts on the row selected in the current grid. It
 * creates an actuación in a free time slot, sends a WhatsApp message to the client behind the
 * selection, and sends a signature email with attachments. It also suppresses grid data errors for
 * invalid row indexes and disposes components.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using Comun.AppContext;
using Comun.Auxiliar;
using Modelo.Entidades;
using Controles.IxraLix;
using Controles;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Comun.Adjuntos;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaActuaciones : MNUserControl
    {
        private void asociarHuecoDisponible()
        {
            // Requires at least one selected row, since SelectedRows[0] is read; the
            // null-conditionals leave usuario null when the cell or its value is missing.
            string usuario = ((DataGridView)getCurrentGrid()).Rows[((DataGridView)getCurrentGrid()).SelectedRows[0].Index]
          .Cells["usuario"]?.Value?.ToString();
            // usu may come back null, so the creation call below falls back to user code 0.
            subusu usu = ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, usuario);

            DateTime horaInicio = Convert.ToDateTime(((DataGridView)getCurrentGrid()).Rows[((DataGridView)getCurrentGrid()).SelectedRows[0].Index]
            .Cells[COLUMNA_HORA_INICIO_TRATAMIENTO]?.Value);

            DateTime fechaInicio = Convert.ToDateTime(((DataGridView)getCurrentGrid()).Rows[((DataGridView)getCurrentGrid()).SelectedRows[0].Index]
                .Cells[COLUMNA_DFECHAACT].Value);

            // Only the time of day is kept, so fechaInicio at midnight plus 09:30:00 gives a 09:30
            // start; with _intervalo 30 the end is 10:00, and a null _intervalo gives an end equal
            // to the start.
            var time = new TimeSpan(horaInicio.Hour, horaInicio.Minute, horaInicio.Second);
            List<IActuacion> actuacionesGuardadas = Comun.Auxiliar.AuxActuaciones.CrearActuaciones(this, null, fechaInicio.Add(time), fechaInicio.Add(time).AddMinutes(_intervalo ?? 0),  
                  true, usu?.icodsubusu ?? 0, null, null, default, default, default, false, false);
            // Listeners are notified only when at least one actuación was actually saved.
            if (actuacionesGuardadas != null && actuacionesGuardadas.Count > 0) OnActuacionModificada();
        }

        /// <summary>
        /// WhatsApp al cliente de la actuación seleccionada (en expedientes, al cliente del expediente).
        /// </summary>
        public void EnviarWhatsApp(bool enviarConPredeterminada = false)
        {
            // Nothing is sent when the prior validation fails.
            if (!ValidacionPreviaCorreo()) return;
            int linea = getLineaSeleccionada(-1);
            DateTime dfechaact = getDfechaactSeleccionada(-1);
            // The recipient depends on context: the control's own client, the opportunity's client
            // with its code, or otherwise the client of the expediente in the selected row.
            if (EsCliente)
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, inumexp, linea, dfechaact, enviarConpredeterminada: enviarConPredeterminada);
            else if (EsOportunidad)
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, oportunidad.icodcli, linea, dfechaact, enviarConpredeterminada: enviarConPredeterminada, icodOpor: oportunidad.icodopor);
            else
            {
                int inumexpSel = getValorInumExp(true);
                int iyearSel = getValorIyear(true);
                var expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexpSel, iyearSel);
                // When no expediente is found, client code 0 is passed.
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, expediente?.codcliente ?? 0, linea, dfechaact, inumexpSel, iyearSel, enviarConpredeterminada: enviarConPredeterminada);
            }
        }

        public void MailAcceptCorreo()
        {
            // The same signing type goes to both the attachment builder and the send call.
            Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado portfirma = Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.CONFIGURABLE;

            // When there is no cliente, -1 is passed as the client code.
            EnviarAdjuntosCorreo eAdjuntos = new EnviarAdjuntosCorreo(instancia, (int)numEmpresa, Inumexp, Iyear, operador, cliente is null ? -1 : cliente.icodcli, false, true, fechaActu,  linea,
                tipoAccept: portfirma);
            // Turns off selection of the actuación's own attachments for this email.
            eAdjuntos.SeleccionarAdjuntosActuacion = false;
            AdjuntosAuxiliar.TipoAdjunto tipoAdjunto = EsExpediente ? AdjuntosAuxiliar.TipoAdjunto.Expediente : AdjuntosAuxiliar.TipoAdjunto.Expediente;
            AuxCorreos.EnviarCorreo(tipoAdjunto, operador, null, eAdjuntos, AppContext.AppContext.configuracion, tipoAccept: portfirma);
        }

        /// <summary>
        /// Corrección de qbug al pintar las filas del gridActuaciones.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridActuaciones_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (!AuxGrids.esRowIndexValido((DataGridView)getCurrentGrid(), e.RowIndex))
            {
                // Only errors on invalid row indexes are cancelled; others follow the grid's
                // default handling.
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal and when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
