using System;
using System.Data;
using System.Windows.Forms;
using Modelo;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraScheduler;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using System.Linq.Expressions;
using DevExpress.XtraSearchLookUp;
using Comun.Agenda;
using Comun.Historial;
using Controles;
using DevExpress.XtraEditors;
using Comun.AppContext;
using Modelo.Auxiliar.Extensiones;
using Modelo.Configuracion;
using Modelo.Documentos;
using Modelo.Notas;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioComun;
using static Modelo.Servicios.ServicioComun.ServicioComun;
using Modelo.Servicios.ServicioDocumentos;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioHistorial;
using Comun.AppContext;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes.Pestañas;
using Comun.Clientes;
using Comun.Auxiliar;
using Controles.Auxiliar;
using Controles.IxraLix;
using Google.Apis.Calendar.v3.Data;
using System.Xml.Linq;
using Microsoft.VisualBasic;
using Enum = System.Enum;

namespace Comun
{
    public partial class frmEditarActuacion

    {
        #region Métodos privados

        /// <summary>
        /// abre un formulario para seleccionar 1 Fase y la rellena
        /// </summary>
        private void btnFase_Click(object sender, EventArgs e)
        {
            //Si es expediente
            if (esExpediente)
            {
                segexp actuacionAux = (segexp)actuacion;
                
                frmSeleccionarFaseExpediente frm = new frmSeleccionarFaseExpediente(contexto, actuacionAux.inumexp, actuacionAux.iyear);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // Closing with OK but no phase keeps the current phase.
                    if (frm.faseExpedienteSeleccionada != null)
                    {
                        mnTxtFase.Text = frm.faseExpedienteSeleccionada.fase;
                        idFaseActuacion = frm.faseExpedienteSeleccionada.id;
                    }
                }
            }
        }
        /// <summary>
        /// Cambia la etiqueta de la pestaña seleccionada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cambiarEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCambiarLabel frmCambiarLabel = new frmCambiarLabel(tabGrupos.SelectedTabPage.Text);
            
            if (frmCambiarLabel.ShowDialog() == DialogResult.OK)
            {
                // Only tabs whose name starts with "tabNotas" can be renamed. The label changes
                // only if saving the title succeeds.
                if(tabGrupos.SelectedTabPage.Name.StartsWith("tabNotas"))
                {
                    //Guarda el título en base de datos
                    if (GestorNotas.GuardaTituloNotaActuacion(instancia, tabGrupos.SelectedTabPage.Name,
                        tabGrupos.SelectedTabPage.Text, frmCambiarLabel.Texto, esExpediente))
                        //Actualiza el título en el formulario
                        (tabGrupos.SelectedTabPage).Text = frmCambiarLabel.Texto;
                }
            }
        }

        private void cbxTipoActuacion_OnClickDerecho(object sender, MouseEventArgs e)
        {
            mnCbxTipoActuacion.CampoCombo.ContextMenuStrip.Show();
        }

        /// <summary>
        /// Evento clic derecho del combo tipo plantrabajo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTipoPlanTrabajo_OnClickDerecho(object sender, MouseEventArgs e)
        {
            mnCmbTipoPlanTrabajo.CampoCombo.ContextMenuStrip.Show();
        }

        /// <summary>
        /// Evento clic derecho del text Sala
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAula_OnClickDerecho(object sender, MouseEventArgs e)
        {
            mnTxtAula.ContextMenuStrip.Show();
        }

        /// <summary>
        /// Evento leave de los TimeTextbox de horaInicio, horaFin y tiempo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHora_Leave(object sender, EventArgs e)
        {
            // Must run before ActualizaImporte, because the amount is rebuilt from mnTxtTiempo,
            // which this call may have just recalculated.
            this.CalculaFechaFinal((MNCampo)sender);

            // Solo recalcula los importes si no estamos en la carga inidical del formulario.
            if(!cargaInicialActualizarImportes)
                ActualizaImporte();

            // Si la hora de inicio es la misma que la de final marca la casilla todo el día
            this.MarcarCheckTodoElDia();
        }

        /// <summary>
        /// Ajusta la selección del texto de la hora de inicio para saltar los separadores ':'
        /// y marca la casilla de todo el día si corresponde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtHoraInicio_TextChanged(object sender, EventArgs e)
        {
            // Acts only when the caret has at least one more character after it. On a ':' it
            // selects the next digit, so "10:30:00" with the caret at 2 selects index 3. Otherwise
            // it selects the two-character group at the caret, so typing overwrites digits and
            // skips the separators.
            if (this.mnTxtHoraInicio.CampoTiempo.SelectionStart + 1 < this.mnTxtHoraInicio.CampoTiempo.Text.Length)
            {
                if (this.mnTxtHoraInicio.CampoTiempo.Text[this.mnTxtHoraInicio.CampoTiempo.SelectionStart] == ':')
                {
                    this.mnTxtHoraInicio.CampoTiempo.Select(this.mnTxtHoraInicio.CampoTiempo.SelectionStart + 1, 1);
                }
                else
                {
                    this.mnTxtHoraInicio.CampoTiempo.Select(this.mnTxtHoraInicio.CampoTiempo.SelectionStart, 2);
                }
            }

            this.MarcarCheckTodoElDia();
        }

        /// <summary>
        /// Evento que recalcula el contador cuando se recibe el foco el control del tiempo pq entiendo que el usuario ha cambiado manualmente el tiempo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTiempo_Enter(object sender, EventArgs e)
        {
            // Passes false, the same value btnContador_Click passes while the timer is running.
            // Entering the duration field is therefore treated like pressing stop.
            actualizarContador(false);
        }

        /// <summary>
        /// Calcula la fecha final de la actuación según el tiempo y la hora de inicio
        /// </summary>
        /// <param name="tiempoBox"></param>
        private void CalculaFechaFinal(MNCampo tiempoBox)
        {
            //Si la causa del cambio lo produce cualquiera de los campos en un orden descendente angral de importancia de los campos
            if (tiempoBox == mnTxtTiempo || tiempoBox == mnTxtHoraInicio)
            {
                // Calcular la fecha final
                this.mnTxtHoraFinal.CampoTiempo.Text = mnTxtHoraInicio.CampoTiempo.Value.Value.AddSeconds(mnTxtTiempo.CampoTiempo.TotalSeconds ?? 0).ToString("HH:mm:ss");
            }
            else if (tiempoBox == mnTxtHoraInicio || mnTxtHoraFinal == tiempoBox)
            {
                // Calcular el tiempo
                this.mnTxtTiempo.CampoTiempo.Text = mnTxtHoraFinal.CampoTiempo.Value.Value.AddSeconds(-1 * this.mnTxtHoraInicio.CampoTiempo.TotalSeconds ?? 0).ToString("HH:mm:ss");
            }
        }

        /// <summary>
        /// Carga la hora final según el tiempo predefinido de la actuación o de la configuración de agenda
        /// </summary>
        private void CargarTiempoPredefinidoActuacion()
        {
            // Si la hora final coincide con la de inicio se le suma el tiempo por defecto de la configuración
            if (mnTxtHoraFinal.CampoTiempo.Text == mnTxtHoraInicio.CampoTiempo.Text)
            {
                // Only when the end time equals the start: the default from timeActu is added to
                // the end time, counting hours and minutes only (a timeActu of 01:30 adds 90
                // minutes). Passing mnTxtHoraFinal as sender makes txtHora_Leave recompute the
                // duration from end minus start.
                mnTxtHoraFinal.CampoTiempo.Text = mnTxtHoraFinal.CampoTiempo.Value.Value.AddMinutes(GestJuri.Get(instancia).timeActu.Hour * 60 + GestJuri.Get(instancia).timeActu.Minute).ToString("HH:mm:ss");
                txtHora_Leave(mnTxtHoraFinal, null);
            }

            if (mnChkAgenda.CampoCheck.Checked && UsuarioAgenda.HasValue && configuracion.bconfigusuariosagen)
            {
                // An agenda user of 0 maps to operator 1; any other value is looked up.
                int operadorAgenda = UsuarioAgenda.Value == 0
                    ? 1
                    : Modelo.Factorias.Servicios.ServicioComun.obtenerOperadorUsuario(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, UsuarioAgenda.Value);

                confagenda configuracionAgenda = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionAgenda(AppContext.AppContext.instancia, operadorAgenda, default(ObtenerConfiguracion.version));

                // The fallback is start plus timeActu. A positive per-user tiempoactuacion
                // overrides it and is taken as seconds, so 1800 puts the end 30 minutes after the
                // start.
                string horaCalculada = mnTxtHoraInicio.CampoTiempo.Value.Value.AddMinutes(GestJuri.Get(instancia).timeActu.Hour * 60 + GestJuri.Get(instancia).timeActu.Minute).ToString("HH:mm:ss");

                // Si el usuario de agenda tiene un tiempo de actuación propio se usa ese
                if (configuracionAgenda != null && configuracionAgenda.tiempoactuacion.HasValue && configuracionAgenda.tiempoactuacion > 0)
                    horaCalculada = mnTxtHoraInicio.CampoTiempo.Value.Value.AddSeconds(configuracionAgenda.tiempoactuacion.Value).ToString("HH:mm:ss");

                mnTxtHoraFinal.CampoTiempo.Text = horaCalculada;
                txtHora_Leave(mnTxtHoraFinal, null);
            }
            else if (mnChkAgenda.CampoCheck.Checked && UsuarioAgenda.HasValue && !configuracion.bconfigusuariosagen)
            {
                mnTxtHoraFinal.CampoTiempo.Text = mnTxtHoraInicio.CampoTiempo.Value.Value.AddMinutes(GestJuri.Get(instancia).timeActu.Hour * 60 + GestJuri.Get(instancia).timeActu.Minute).ToString("HH:mm:ss");
                txtHora_Leave(mnTxtHoraFinal, null);
            }

            // Si se abre desde la agenda se respetan las horas recibidas
            if (_desdeAgenda && !string.IsNullOrWhiteSpace(horaInicio) && !string.IsNullOrWhiteSpace(horaFin) && !string.IsNullOrWhiteSpace(tiempoAct))
            {
                // Times received from the agenda override everything computed above. No
                // txtHora_Leave follows, so duration and amount are not recalculated from them
                // here.
                mnTxtHoraInicio.CampoTiempo.Text = horaInicio;
                mnTxtHoraFinal.CampoTiempo.Text = horaFin;
                mnTxtTiempo.CampoTiempo.Text = tiempoAct;
            }

            // Decided from the received horaInicio/horaFin fields, not from the text boxes.
            bool todoElDia = horaInicio == "00:00:00" && horaFin == "00:00:00";
            if (mnChkAgenda.CampoCheck.Checked && todoElDia)
            {
                // Sets the end to 00:00:00, and txtHora_Leave then recomputes the duration as end
                // minus start.
                mnTxtHoraFinal.CampoTiempo.Text = horaFin;
                txtHora_Leave(mnTxtHoraFinal, null);
            }
        }

        /// <summary>
        /// Calcula la hora final sumando 15 minutos a la hora de inicio
        /// </summary>
        private void CalculaFechaFinalRelativa()
        {
            // Fixed 15 minutes. Only the time of day is kept, so 23:50:00 becomes 00:05:00. Text
            // that Convert.ToDateTime cannot parse throws.
            mnTxtHoraFinal.CampoTiempo.Text = Convert.ToDateTime(mnTxtHoraInicio.CampoTiempo.Text).AddMinutes(15).ToString("HH:mm:ss");
        }

        /// <summary>
        /// Al salir de la referencia busca la actuación predefinida correspondiente
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRef_Leave(object sender, EventArgs e)
        {
            // An empty reference unlinks the predefined entry.
            if (string.IsNullOrEmpty(mnTxtRef.Text))
            {
                if (actuacion != null && actuacion.icodigoactupredef.HasValue)
                    actuacion.icodigoactupredef = null;
            }
            else if (referenciaInicial != mnTxtRef.Text)
            {
                // Looked up only when the reference differs from referenciaInicial. An unknown
                // reference leaves the current predefined entry as it is.
                actuaci predefinida = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinidaPorReferencia(instancia, numEmpresa, mnTxtRef.Text);

                if (predefinida != null)
                    seleccionarPredefinida(predefinida);
            }
        }

        private void CampoFecha_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker campoFecha = (DateTimePicker)sender;
            campoFecha.CustomFormat = "dd/MM/yyyy";
            campoFecha.Checked = true;
        }

        /// <summary>
        /// Marca la actuación como realizada si tiene fecha de realización
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtRealizacion_EditValueChanged(object sender, EventArgs e)
        {
            // Guard against re-entry while the checkbox is being set.
            if (flagRealizada)
                return;

            flagRealizada = true;
            // DateTime.MinValue stands for no date, so clearing the date unchecks "realizada".
            mnChkRealizada.CampoCheck.Checked = !mnDtRealizacion.CampoFecha.DateTime.Equals(DateTime.MinValue);
            flagRealizada = false;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Both flags are set before Close so that anything running during closing sees a
            // cancel without save-and-continue.
            cancelar = true;
            grabarYSeguir = false;
            this.Close();
        }

        private void txtPrecio_TextChanged(object sender, EventArgs e)
        {
            // A price typed by the user, outside load and outside programmatic writes guarded by
            // bloquearPrecio, sets modifactu to 1 and zeroes units and amount. modifactu = 1 also
            // stops ActualizaImporte from writing the calculated price back.
            if (!bloquearPrecio && !cargaInicialActualizarImportes)
            {
                modifactu = 1;
                mnTxtUnidades.CampoNumero.Text = "0";
                mnTxtImporte.CampoNumero.Text = "0";
            }

            // Empty text counts as 0; other non-numeric text makes Convert.ToDecimal throw.
            if (!onlyRecobros)
                pnlCostesActu.Precio = mnTxtPrecio.CampoNumero.Text != string.Empty ? Convert.ToDecimal(mnTxtPrecio.CampoNumero.Text) : 0;
        }

        private void txtImporte_TextChanged(object sender, EventArgs e)
        {
            if (!cargaInicialActualizarImportes)
            {
                string textoImporte = mnTxtImporte.CampoNumero.Text;
                // A lone "-" typed at the start of a negative number is read as 0, so the
                // conversion does not throw mid-typing.
                importe = Convert.ToDecimal(string.IsNullOrEmpty(textoImporte) || textoImporte == "-" ? "0" : textoImporte);
                ActualizaImporte();
            }
        }

        private void txtUnidades_TextChanged(object sender, EventArgs e)
        {
            if (!cargaInicialActualizarImportes)
            {
                // Empty units count as 0.
                unidad = Convert.ToDecimal(string.IsNullOrEmpty(mnTxtUnidades.CampoNumero.Text) ? "0" : mnTxtUnidades.CampoNumero.Text);
                ActualizaImporte();
            }
        }

        private void precioPorUnidades()
        {
            // Holds bloquearPrecio so this write does not trigger the reset of units and amount in
            // txtPrecio_TextChanged. Price = units × amount, rounded by redondearEuros: 2 × 45.50
            // gives 91.00.
            bloquearPrecio = true;
            mnTxtPrecio.CampoNumero.Text = Modelo.Conversores.Contabilidad.redondearEuros(mnTxtUnidades.CampoNumero.DecimalValue * mnTxtImporte.CampoNumero.DecimalValue).ToString();
            bloquearPrecio = false;
        }

        /// <summary>
        /// Vuelca los datos del formulario en la actuación y recalcula sus importes y costes
        /// </summary>
        private void ActualizaImporte()
        {
            // During initial load nothing is copied into the entry.
            if (cargaInicialActualizarImportes)
                return;

            // Convert.ToInt32 throws if the user number field is empty or non-numeric.
            int numUsuario = Convert.ToInt32(mnTxtNumUsuario.CampoNumero.Text);
            // Held for the whole method, because the price is written back at the end and must not
            // zero units and amount.
            bloquearPrecio = true;

            // Every form value is copied into the entry before the service call, since the
            // calculation reads them from the entry.
            actuacion.icodigoactupredef = codigoPredefinidaSeleccionada;
            actuacion.importe = importe;
            actuacion.unidad = unidad.HasValue ? Convert.ToDouble(unidad.Value) : 0;
            actuacion.autoimporte = autoimporte;
            actuacion.origenimporte = origenimporte;
            actuacion.aplicarcoste = pnlCostesActu.AplicarCoste;
            actuacion.tipotarifa = tipotarifa;
            actuacion.tiempo = mnTxtTiempo.CampoTiempo.TotalSeconds ?? 0;
            actuacion.preciocoste = pnlCostesActu.Coste;
            actuacion.precio = mnTxtPrecio.CampoNumero.DecimalValue;

            // -1 means no cost type selected. A row without an "id" yields 0.
            int idTipoCoste = -1;
            if (mnCbxTipoCosteTrabajador.CampoCombo.SelectedValue != null)
            {
                DataRowView filaTipoCoste = (DataRowView)mnCbxTipoCosteTrabajador.CampoCombo.SelectedItem;
                idTipoCoste = Convert.ToInt32(filaTipoCoste.Row.getValor<int>("id", 0));
            }

            // The entry is cast to segexp or segcli according to esExpediente, so its runtime type
            // must match that flag.
            if (esExpediente)
                servicioHistorial.RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, (segexp)actuacion, numUsuario, false, idTipoCoste);
            else
                servicioHistorial.RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, (segcli)actuacion, numUsuario, false, idTipoCoste);

            // Si el coste calculado difiere del mostrado se actualiza en pantalla
            if (pnlCostesActu.AplicarCoste != "Coste Acto Predefinido"
                && actuacion.preciocoste.HasValue
                && (actuacion.preciocoste.Value != mnTxtCoste.CampoNumero.DecimalValue || actuacion.preciocoste.Value != pnlCostesActu.Coste))
            {
                // Skipped when the cost comes from the predefined entry, so that cost stays on
                // screen. preciocoste is kept in step because AplicarCosteCambiado restores from
                // it during load.
                pnlCostesActu.Coste = mnTxtCoste.CampoNumero.DecimalValue = actuacion.preciocoste.Value;
                preciocoste = actuacion.preciocoste.Value;
            }

            // The calculated price is written back only when the price was neither modified
            // directly nor typed by hand (modifactu 1).
            if (!modificadoDirecto && modifactu != 1 && actuacion.precio.HasValue)
            {
                pnlCostesActu.Precio = mnTxtPrecio.CampoNumero.DecimalValue = actuacion.precio.Value;
                pnlCostesActu.PorRetencion = actuacion.porretencion ?? 0;
            }

            bloquearPrecio = false;
        }

        private decimal? ObtenerValorPrecioCoste()
        {
            // With costs hidden for this operator the stored cost is returned, not anything from
            // the screen.
            if (!operador.bOcultarCosteHist)
                return pnlCoste.Visible ? mnTxtCoste.CampoNumero.DecimalValue : pnlCostesActu.Coste;
            else
                return actuacion.preciocoste;
        }

        /// <summary>
        /// Muestra el panel de coste cuando la actuación es de tipo gasto
        /// </summary>
        private void MostrarElementosCoste()
        {
            if (operador.bOcultarCosteHist)
                return;

            // Compared lowercased and trimmed, so "Gastos" and " gasto " match. Null text is
            // treated as empty.
            string tipoActuacion = (mnCbxTipoActuacion.CampoCombo.Text ?? "").ToLower().Trim();
            bool esGasto = actuacion.EsActuacionGastoTR || tipoActuacion == "gastos" || tipoActuacion == "gasto";

            // Only reacts to a change in visibility, so the tab is not rebuilt on every call.
            if (pnlCoste.Visible != esGasto)
            {
                // The same flag shows the cost panel and disables the cost field in pnlCostesActu.
                pnlCoste.Visible = pnlCostesActu.DeshabilitarCampoCoste = esGasto;

                // onlyRecobros forces the panel visible and relabels it "Salidas", but only when
                // visibility has just changed.
                if (onlyRecobros)
                {
                    mnTxtCoste.Etiqueta = "Salidas";
                    pnlCoste.Visible = true;
                }

                // Must run after pnlCoste.Visible is set, since the tab decision reads it.
                CargarPestanaCostes();
            }
        }

        /// <summary>
        /// Añade o quita la pestaña de costes según la configuración
        /// </summary>
        private void CargarPestanaCostes()
        {
            if (operador.bOcultarCosteHist)
                return;

            // The tab is shown only for non-TR entries, with the cost panel hidden and
            // bverpestanacostes equal to 1.
            bool mostrarPestana = !mnChkTr.CampoCheck.Checked && !pnlCoste.Visible && configuracion.bverpestanacostes == 1;
            // Checking membership first avoids adding the tab twice or removing an absent one.
            bool contienePestana = tabGrupos.TabPages.Contains(tabCostes);

            if (contienePestana && !mostrarPestana)
                tabGrupos.TabPages.Remove(tabCostes);
            else if (!contienePestana && mostrarPestana)
                tabGrupos.TabPages.Add(tabCostes);
        }

        /// <summary>
        /// Abre el seleccionador de fichas para elegir el cliente o expediente de la actuación
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSeleccionarDueño_Click(object sender, EventArgs e)
        {
            frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.Todos, false, false, -1, false, false);
            frm.ShowInTaskbar = false;
            frm.ShowIcon = false;
            frm.StartPosition = FormStartPosition.CenterParent;

            if (frm.ShowDialog(this) != DialogResult.OK)
                return;

            // A new entry takes the selection as its owner and keeps any multiple selection. An
            // existing entry only records a transfer target.
            if (crearNueva)
            {
                if (esExpediente)
                {
                    // -1 means no expediente was chosen. The multi-selection list is stored either
                    // way.
                    if (frm.inumexpSeleccionado != -1 && frm.iyearSeleccionado != -1)
                        seleccionarExpediente(frm.inumexpSeleccionado, frm.iyearSeleccionado);

                    codigosExp = frm.expedientesSeleccionados;
                    inicializarPanelDiagnostico(null);
                }
                else
                {
                    seleccionarCliente(frm.icodcliSeleccionado);
                    codigosCliente = frm.clientesSeleccionados;
                    pnlPestañaDocumentacion.EstablecerConfiguraciones(contexto, frm.icodcliSeleccionado, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ListaAdjuntosEnMemoria);
                }
            }
            else
            {
                // No selected client means an expediente was chosen.
                if (frm.icodcliSeleccionado == -1)
                {
                    // Traspaso a un expediente
                    _tipoClienteTraspasar = null;
                    _idctoTraspasar = frm.inumexpSeleccionado;
                    _iyearTraspasar = frm.iyearSeleccionado;

                    expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, _idctoTraspasar.Value, _iyearTraspasar, true);
                    mnTxtDueño.Etiqueta = "Expediente";
                    mnTxtDueño.Text = expediente.expediente + "/" + expediente.iyear + " " + expediente.descripcion;

                    // Si es el mismo expediente no hay traspaso
                    if (iyear == frm.iyearSeleccionado && inumexp == frm.inumexpSeleccionado)
                    {
                        // Reselecting the current expediente cancels the transfer, though the
                        // field still shows it. _iyearTraspasar is 0 for no transfer and -1 for a
                        // client target.
                        _tipoClienteTraspasar = null;
                        _idctoTraspasar = null;
                        _iyearTraspasar = 0;
                    }

                    inicializarPanelDiagnostico(null);

                    // The main phase is preselected only when bverfaseseg is 1.
                    if (configuracion.bverfaseseg == 1)
                        seleccionarFasePrincipal(expediente);
                }
                else
                {
                    // Traspaso a un cliente
                    _tipoClienteTraspasar = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(instancia, numEmpresa, frm.icodcliSeleccionado);
                    _idctoTraspasar = frm.icodcliSeleccionado;
                    _iyearTraspasar = -1;

                    clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, frm.icodcliSeleccionado, true);
                    tipoCliente tipo = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente);
                    mnTxtDueño.Etiqueta = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(tipo, false);
                    mnTxtDueño.Text = cliente.snombrecli;

                    // Si es el mismo cliente no hay traspaso
                    if (codigo == frm.icodcliSeleccionado)
                    {
                        // Reselecting the current client cancels the transfer.
                        _tipoClienteTraspasar = null;
                        _idctoTraspasar = null;
                        _iyearTraspasar = 0;
                    }

                    inicializarPanelDiagnostico(tipo);
                }
            }
        }

        private void txtHoraFinal_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnObjetivo_Click(object sender, EventArgs e)
        {
            frmObjetivosPredefinidos frm = new frmObjetivosPredefinidos(instancia, numEmpresa);

            if (frm.ShowDialog(this) == DialogResult.OK)
                mnTxtObjetivo.Text = frm.ObjetivoSeleccionado;
        }

        private void cmbEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // Keeps the text up to and including '%', so "75% En curso" gives "75%". With no '%',
            // or '%' first, the field is left unchanged.
            int posicionPorcentaje = combo.Text.IndexOf('%');

            if (posicionPorcentaje > 0)
                mnTxtEstadoPIA.Text = combo.Text.Substring(0, posicionPorcentaje + 1);

            CalcularEvolucionYEstado();
        }

        public void esPIA()
        {
            actuacion.tipoactu = PLAN_INDIVIDUAL;
        }
        
        private void AplicarCosteCambiado()
        {
            // During load the cost fields are restored from preciocoste instead of recalculated.
            if (cargaInicialActualizarImportes)
                mnTxtCoste.CampoNumero.DecimalValue = pnlCostesActu.Coste = preciocoste;
            else
                ActualizaImporte();
        }

        private void PrecioCosteCambiado(decimal preciocoste)
        {
            ActualizaImporte();
        }

        private void calcularCostesTotales()
        {
            if (cargaInicialActualizarImportes)
                return;

            pnlCostesActu.Precio = mnTxtPrecio.CampoNumero.Text != string.Empty ? Convert.ToDecimal(mnTxtPrecio.CampoNumero.Text) : 0;
        }

        private void calcularCostesTotalesEnlazada(IActuacion actuacionEnlazada)
        {
            // Turns the benefit ratio into a percentage. With price 200 and costs totalling 150:
            // total cost 150, benefit 50, benefit percentage 25.
            int conversor = 100;

            decimal beneficiodirecto = actuacionEnlazada.precio ?? 0;
            // Null cost components count as 0.
            decimal costedirecto =  (actuacionEnlazada.preciocoste ?? 0)
                                  + (actuacionEnlazada.fcostemateriales ?? 0)
                                  + (actuacionEnlazada.fcosteamortizacion ?? 0)
                                  + (actuacionEnlazada.fcosteterceros ?? 0)
                                  + (actuacionEnlazada.fcosteotros ?? 0)
                                  + (actuacionEnlazada.fcampolibre6 ?? 0)
                                  + (actuacionEnlazada.fcampolibre7 ?? 0)
                                  + (actuacionEnlazada.fcampolibre8 ?? 0)
                                  + (actuacionEnlazada.fcampolibre9 ?? 0)
                                  + (actuacionEnlazada.fcampolibre10 ?? 0);
            actuacionEnlazada.fcostetotalcoste = costedirecto;
            actuacionEnlazada.fcostetotalbeneficio = beneficiodirecto - costedirecto;

            // A zero price gives 0 rather than dividing by zero.
            if(beneficiodirecto == 0)
                actuacionEnlazada.fcosteporbeneficio = 0;
            else
                actuacionEnlazada.fcosteporbeneficio = (actuacionEnlazada.fcostetotalbeneficio / beneficiodirecto) * conversor;
        }

        /// <summary>
        /// Evento cuando salta el timer del contador, calcula de nuevo el tiempo y actualiza la fecha final según ese tiempo y la hora de inicio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerContador_Tick(object sender, EventArgs e)
        {
            // Each tick adds one to the duration in seconds, starting from 0 when it is empty.
            int tiempo = this.mnTxtTiempo.CampoTiempo.TotalSeconds ?? 0;
            tiempo++;

            this.mnTxtTiempo.CampoTiempo.TotalSeconds = tiempo;
            // Unless ContSeg is 1, the end time follows the counter: start 09:00:00 with 125
            // seconds gives 09:02:05. With ContSeg 1 only the duration advances.
            if (configuracion.ContSeg != 1)
            {
                this.mnTxtHoraFinal.CampoTiempo.TotalSeconds = this.mnTxtHoraInicio.CampoTiempo.TotalSeconds + tiempo;
                CalculaTiempo();
            }

            ActualizaImporte();
        }

        /// <summary>
        /// cuando se clicka el botón del contador lo para o lo arranca
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnContador_Click(object sender, EventArgs e)
        {
            // Toggles: stops a running counter and starts a stopped one.
            actualizarContador(!this.timerContador.Enabled);
        }
        #endregion
    }
}
