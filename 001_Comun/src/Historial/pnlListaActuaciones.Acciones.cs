using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Comun.Depuracion;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaActuaciones : MNUserControl
    {
        public void AltaActuacion()
        {
            Nueva(null, null);
        }

        /// <summary>
        /// Con la botonera abajo, el panel de opciones de la ventana pasa a la derecha de los botones del panel.
        /// </summary>
        public void AñadirOpcionesExternas(Control pnlOpciones)
        {
            if (pnlOpciones == null) return;
            pnlOpciones.Parent?.Controls.Remove(pnlOpciones);
            pnlOpciones.Dock = DockStyle.Right;
            pnlBotones.Controls.Add(pnlOpciones);
        }

        /// <summary>
        /// WhatsApp al cliente de la actuación seleccionada: con la plantilla predeterminada o eligiéndola;
        /// con aceptacion, el de aceptación.
        /// </summary>
        public void EnviarWhatsApp(bool enviarConPredeterminada = false, bool aceptacion = false)
        {
            if (((DataGridView)getCurrentGrid()).SelectedRows.Count == 0) return;
            int linea = getLineaSeleccionada();
            DateTime dfechaact = getDfechaactSeleccionada();
            if (EsCliente || EsOportunidad)
            {
                int icodcli = EsOportunidad ? IcodcliOportunidad : inumexp;
                if (aceptacion)
                    Comun.WhatsApp.WhatsApp.EnviarWhatsAppAceptacion(instancia, numEmpresa, icodcli, linea, dfechaact, operador: operador ?? AppContext.AppContext.operador);
                else
                    Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, icodcli, linea, dfechaact, enviarConpredeterminada: enviarConPredeterminada);
            }
            else
            {
                expedien exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear);
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, exp?.codcliente ?? 0, linea, dfechaact, inumexp, iyear, enviarConpredeterminada: enviarConPredeterminada);
            }
        }

        /// <summary>
        /// Marca como realizadas las actuaciones seleccionadas que no lo están y como no realizadas las que sí.
        /// </summary>
        public async Task MarcarRzdNoRzd()
        {
            DataGridView grid = getCurrentGrid();
            foreach (DataGridViewRow fila in grid.SelectedRows)
            {
                int linea = getLineaSeleccionada(fila.Index);
                DateTime dfechaact = getDfechaactSeleccionada(fila.Index);
                await Task.Run(() =>
                {
                    if (EsCliente || EsOportunidad)
                    {
                        segcli actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea, false);
                        if (actuacion == null) return;
                        actuacion.acturealizada = (short)(actuacion.acturealizada == 1 ? 0 : 1);
                        ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actuacion);
                    }
                    else
                    {
                        segexp actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, false);
                        if (actuacion == null) return;
                        actuacion.acturealizada = (short)(actuacion.acturealizada == 1 ? 0 : 1);
                        ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, actuacion);
                    }
                });
            }
            CargarActuaciones(true, true);
        }

        /// <summary>
        /// Cambio de un campo en bloque en las actuaciones seleccionadas.
        /// </summary>
        public void DepurarCampo()
        {
            DataView dataView = Controles.AuxGrids.FiltrarDatosPorSeleccion(getCurrentGrid(), false).DefaultView;
            frmDepurarCampo frm = new frmDepurarCampo(instancia, numEmpresa, configuracion, EsCliente || EsOportunidad ? frmDepurarCampo.TablaDepuracion.SegCli : frmDepurarCampo.TablaDepuracion.SegExp, dataView, Modelo.Gestor.ModulosControl.Actuaciones, 0, null);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Application.DoEvents();
                CargarActuaciones(true, true);
            }
        }
    }
}
