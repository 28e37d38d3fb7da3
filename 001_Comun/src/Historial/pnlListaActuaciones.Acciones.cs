using System;
using System.Collections.Generic;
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
        /// Mensaje interno sobre la actuación seleccionada.
        /// </summary>
        public void EnviarMensajeRapido()
        {
            EnviarCorreo(true);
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
        /// WhatsApp al cliente de la actuación seleccionada; con aceptacion, el de aceptación (clientes y
        /// oportunidades).
        /// </summary>
        public void EnviarWhatsApp(bool enviarConPredeterminada, bool aceptacion)
        {
            if (!aceptacion || !(EsCliente || EsOportunidad))
            {
                EnviarWhatsApp(enviarConPredeterminada);
                return;
            }
            if (!ValidacionPreviaCorreo()) return;
            int icodcli = EsOportunidad ? IcodcliOportunidad : inumexp;
            Comun.WhatsApp.WhatsApp.EnviarWhatsAppAceptacion(instancia, numEmpresa, icodcli, getLineaSeleccionada(-1), getDfechaactSeleccionada(-1), operador: operador ?? AppContext.AppContext.operador);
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
        /// <summary>
        /// Pasa las actuaciones seleccionadas al usuario que se elija.
        /// </summary>
        public void CambiarUsuario()
        {
            DataGridView grid = getCurrentGrid();
            if (grid.SelectedRows.Count == 0) return;

            Dictionary<string, object> usuarios = new Dictionary<string, object>();
            foreach (DataRow usuario in ServicioUsuarios.obtenerListaNombresUsuarios(instancia, numEmpresa).Rows)
            {
                string nombre = usuario["nombre"]?.ToString();
                if (!string.IsNullOrEmpty(nombre) && !usuarios.ContainsKey(nombre))
                    usuarios.Add(nombre, Convert.ToInt32(usuario["icodsubusu"]));
            }

            int subusu;
            using (var frm = new Seleccion.frmSeleccionarValorEnCombo("Cambiar usuario", "Usuario de las actuaciones seleccionadas:", usuarios))
            {
                if (frm.ShowDialog(this) != DialogResult.OK || frm.ValorSeleccionado == null) return;
                subusu = Convert.ToInt32(frm.ValorSeleccionado);
            }

            foreach (DataGridViewRow fila in grid.SelectedRows)
            {
                int linea = getLineaSeleccionada(fila.Index);
                DateTime dfechaact = getDfechaactSeleccionada(fila.Index);
                if (EsCliente || EsOportunidad)
                {
                    segcli actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea, false);
                    if (actuacion == null) continue;
                    actuacion.subusu = subusu;
                    ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actuacion);
                }
                else
                {
                    segexp actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, false);
                    if (actuacion == null) continue;
                    actuacion.subusu = subusu;
                    ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, actuacion);
                }
            }
            CargarActuaciones(true, true);
        }
        /// <summary>
        /// Color de fondo de las actuaciones seleccionadas.
        /// </summary>
        public void AsignarColor()
        {
            DataTable dt = Controles.AuxGrids.FiltrarDatosPorSeleccion(getCurrentGrid());
            using (var frm = new frmCambiarValorBloque(instancia, numEmpresa, FactoriaCambioBloque.TablaDepuracion.Historial, FactoriaCambioBloque.TipoCambio.Color, dt.DefaultView))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                    CargarActuaciones(true, true);
            }
        }
        /// <summary>
        /// Columnas que se ven en la rejilla, y su orden, a elección del usuario.
        /// </summary>
        public void MostrarFormSeleccionarCampos()
        {
            using (var frm = new Controles.Grid.frmConfigColumnas(getCurrentGrid()))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                    ReajustarRejilla();
            }
        }
    }
}
