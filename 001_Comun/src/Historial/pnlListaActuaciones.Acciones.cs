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
        /// <summary>
        /// Marca para time report las actuaciones seleccionadas que no lo están (gasto o tiempo según el tipo,
        /// como en la edición) y desmarca las que sí.
        /// </summary>
        public void MarcarDesmarcarTR()
        {
            DataGridView grid = getCurrentGrid();
            foreach (DataGridViewRow fila in grid.SelectedRows)
            {
                int linea = getLineaSeleccionada(fila.Index);
                DateTime dfechaact = getDfechaactSeleccionada(fila.Index);
                IActuacion actuacion = EsCliente || EsOportunidad
                    ? (IActuacion)ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaact, linea, false)
                    : ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaact, linea, false);
                if (actuacion == null) continue;
                actuacion.tipohistotr = actuacion.EsActuacionTR ? (short?)null : (short)(IActuacion.EsDescripcionGastoTR(actuacion.tipo) ? 2 : 1);
                if (actuacion is segcli)
                    ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, (segcli)actuacion);
                else
                    ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (segexp)actuacion);
            }
            CargarActuaciones(true, true);
        }
        /// <summary>
        /// Caché de los expedientes de la ficha: el del historial, si es de un expediente.
        /// </summary>
        private void CargarExpedientes()
        {
            _cacheExpedientes = new List<expedien>();
            if (expediente != null) _cacheExpedientes.Add(expediente);
        }

        /// <summary>
        /// Caché de los clientes de la ficha: el del historial, si es de un cliente.
        /// </summary>
        private void CargarClientes()
        {
            _cacheClientes = new List<clientes>();
            if (cliente != null) _cacheClientes.Add(cliente);
        }
        /// <summary>
        /// Asocia un bono a la actuación de cliente seleccionada, o se lo quita si ya tenía uno.
        /// </summary>
        public void AsociarDesasociarBono()
        {
            DataGridView grid = getCurrentGrid();
            if (!(EsCliente || EsOportunidad) || grid.SelectedRows.Count != 1) return;

            int icodcli = EsOportunidad ? IcodcliOportunidad : inumexp;
            int linea = getLineaSeleccionada();
            DateTime dfechaact = getDfechaactSeleccionada();
            DataRowView fila = grid.SelectedRows[0].DataBoundItem as DataRowView;
            int? idbono = fila != null && fila.Row.Table.Columns.Contains("idbono") && fila["idbono"] != DBNull.Value ? Convert.ToInt32(fila["idbono"]) : (int?)null;

            if (idbono != null && idbono.Value > 0)
                Comun.Auxiliar.AuxActuaciones.DesasociarBono(icodcli, dfechaact, linea, idbono, numEmpresa);
            else
                Comun.Auxiliar.AuxActuaciones.AsociarBono(icodcli, dfechaact, linea, null, numEmpresa);
            CargarActuaciones(true, true);
        }
        /// <summary>
        /// Historial de estados de cita de las actuaciones de esas filas, cada una de su tabla (origen), para las columnas de hora de inicio
        /// de cada estado.
        /// </summary>
        private void CargarDatosHistorialEstado(DataTable datos)
        {
            foreach (DataRow fila in datos.Rows)
                tablasHistorial[Convert.ToInt32(fila["id"])] = ServicioEstadosCita.ObtenerHistorialActuacion(instancia, numEmpresa, Convert.ToInt32(fila["id"]), (Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados)fila["origen"]).Select();
        }

        /// <summary>
        /// Hora en que la actuación pasó por primera vez al estado; null si no lo ha tenido.
        /// </summary>
        private DateTime? ObtenerHoraInicioEstado(short estado, int id, Modelo.Servicios.ServicioEstadosCita.ServicioEstadosCita.TipoTablaEstados origen)
        {
            DataRow[] historial;
            if (!tablasHistorial.TryGetValue(id, out historial)) return null;
            DateTime? inicio = null;
            foreach (DataRow fila in historial)
            {
                if (Convert.ToInt16(fila["idEstado"]) != estado || fila["fInicio"] == DBNull.Value) continue;
                DateTime fecha = Convert.ToDateTime(fila["fInicio"]);
                if (inicio == null || fecha < inicio) inicio = fecha;
            }
            return inicio;
        }

        /// <summary>
        /// En la agenda, toma la ficha de la fila (expediente con año, si no cliente) como la del panel
        /// y la de los datos asociados.
        /// </summary>
        private void CargarInfoFila(DataRow fila)
        {
            if (fila == null) return;
            DataColumnCollection columnas = fila.Table.Columns;
            bool esExpediente = columnas.Contains("iyear") && fila["iyear"] != DBNull.Value && Convert.ToInt32(fila["iyear"]) > 0;
            if (esExpediente)
            {
                inumexp = Convert.ToInt32(fila["inumexp"]);
                iyear = Convert.ToInt32(fila["iyear"]);
            }
            else if (columnas.Contains("icodcli") && fila["icodcli"] != DBNull.Value)
            {
                inumexp = Convert.ToInt32(fila["icodcli"]);
                iyear = -1;
            }
            datosAsociados?.CambiarFicha(inumexp, iyear);
        }

        /// <summary>
        /// Asocia los correos arrastrados a la actuación seleccionada (la fila bajo el cursor al soltar).
        /// </summary>
        private async Task AsociarCorreos(Controles.DragDrop.DragDropCorreos datos)
        {
            int linea = getLineaSeleccionada();
            if (datos == null || linea < 0) return;
            DateTime dfechaact = getDfechaactSeleccionada();
            int origen = Iyear == -1 ? (int)Modelo.Servicios.ServicioCorreo.ServicioCorreo.OrigenAsociacion.Cliente : (int)Modelo.Servicios.ServicioCorreo.ServicioCorreo.OrigenAsociacion.Expediente;

            Modelo.Correo.CorreosImap correosImap = null;
            if (datos.EsImap && datos.LineaCuenta != null)
            {
                cuencorreo cuenta = ServicioCorreo.buscarCuentaCorreo(instancia, operador.CodOpe, datos.LineaCuenta.Value);
                correosImap = new Modelo.Correo.CorreosImap(instancia, cuenta);
            }

            foreach (string idCorreo in datos.IdsCorreo)
            {
                mail correo = await Comun.Auxiliar.AuxCorreos.ObtenerCorreo(instancia, operador, datos, false, correosImap, idCorreo);
                if (correo == null)
                    continue;
                ServicioCorreo.asociarMensajeAActuacion(instancia, numEmpresa, correo.id, origen, Inumexp, Iyear, dfechaact, linea);
            }
        }

        /// <summary>
        /// Importa los correos de Outlook soltados como adjuntos de la actuación seleccionada.
        /// </summary>
        private void AsociarCorreoComoAdjunto(List<string> ficheros, DateTime fechaCorreo)
        {
            int linea = getLineaSeleccionada();
            if (ficheros == null || linea < 0) return;
            Comun.Auxiliar.DragDrop.AuxDragDrop.RealizarImportacionFicheros(frmSeleccionarFicha.panelAsociarOpcion.asociarExistente, ficheros, Inumexp, Iyear,
                getDfechaactSeleccionada(), linea);
        }
    }
}
