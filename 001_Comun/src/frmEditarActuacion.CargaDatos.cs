/*
 * Fills the activity-editing form's controls from the loaded record in actuacion, working out
 * derived values on the way: the order counter, the event colour, the phase combos, the billing
 * fields and the linked activities. It can also log a data-protection access. CargarDatos runs the
 * whole load. It sets cargaInicialActualizarImportes at the start and clears it only near the end,
 * before the trailing panels are filled. obtenerRefActuPredef caches the predefined activity it
 * finds in actuacionPredefinida, and CargarDatos later reuses that cache to load linked
 * activities. The record is treated as a segexp when esExpediente is true and as a segcli
 * otherwise.
 */
#define DEBUG
#undef DEBUG
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun.Historial;
using Comun.Historial.Auxiliar;
using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes;
using Modelo.Entidades.Generic.UsuX;

using dicVarSol = System.Collections.Generic.Dictionary<string, string>;
using Modelo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using Comun.Auxiliar;
using Comun.AppContext;
using Modelo.LOPD;

namespace Comun
{
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {
        /// <summary>
        /// Copies every field of actuacion into its control, in an order that matters. Notice date,
        /// times and type are set first, the periodic-series dialog can abort the load partway, and
        /// the all-day check runs last because it reads the time boxes filled here.
        /// </summary>
        private void CargarDatos()
        {
            cargaInicialActualizarImportes = true;
            CargarDatosActu();
            mnTxtDescripcion.Text = actuacion.sactuacion;
            mnTxtOrden.CampoNumero.DecimalValueNullable = actuacion.orden;
            mnTxtRef.Text = obtenerRefActuPredef(actuacion.icodigoactupredef);
            if (actuacion.diashabiles != null)
            {
                mnChkDiasHabiles.CampoCheck.Checked = (actuacion.diashabiles == 1);
            }
            if (actuacion.diasnotificacion != null)
                upDownDias.Value = actuacion.diasnotificacion.Value;

            // The fallback copies whatever mnDtActuacion holds at this moment, because the
            // record's activity date is written into that control only a few lines below.
            if (actuacion.dfechanotificacion != null)
                mnDtAlta.CampoFecha.DateTime = actuacion.dfechanotificacion.Value;
            else
                mnDtAlta.CampoFecha.DateTime = mnDtActuacion.CampoFecha.DateTime;
            // shortDate es MINVALUE en Delphi
            if (mnDtAlta.CampoFecha.DateTime == DateTime.MinValue)
                mnDtAlta.CampoFecha.DateTime = DateTime.Today;

            mnDtActuacion.CampoFecha.DateTime = actuacion.dfechaact;

            // In work-plan mode the deadline-type combo is left as it is.
            if (!planTrabajo)
                mnCbxTipoPlazo.CampoCombo.SelectedItem = actuacion.tipoactu;
            mnChkRealizada.CampoCheck.Checked = (actuacion.acturealizada != null && actuacion.acturealizada.Value == 1);
            // Keeps the checkbox state as loaded, so a later change to "done" can be compared
            // against it.
            valorRealizadaOriginal = mnChkRealizada.CampoCheck.Checked;
            if (mnChkRealizada.CampoCheck.Checked)
                if (actuacion.fecharealizacion != null)
                    mnDtRealizacion.CampoFecha.DateTime = actuacion.fecharealizacion.Value;

            // Work-order activity types reuse the record's own order number, with null read as 0.
            // Any other type takes the company's configured "inumordenseg" counter instead.
            if (Modelo.Factorias.Servicios.ServicioHistorial.esActuacionOrdenTrabajo(actuacion.tipo))
            {
                icontnumorden = actuacion.inumordenseg ?? 0;
            }
            else
            {
                icontnumorden = Modelo.Factorias.Servicios.ServicioConfigContadores.ObtenerContadorConfigContadores(instancia, numEmpresa, "inumordenseg");
            }

            mnCbxTipoActuacion.CampoCombo.Text = actuacion.tipo;

            // "Control Horario" activities keep their type.
            if (actuacion.tipo == "Control Horario")
                mnCbxTipoActuacion.Enabled = false;

            mnChkAgenda.CampoCheck.Checked = (actuacion.agenda != null && actuacion.agenda.Value == 1);
            mnChkAgenda.Enabled = true;
            mnChkTr.CampoCheck.Checked = actuacion.EsActuacionTR;
            if (actuacion.dfechaavi != null)
                mnTxtFechaAviso.CampoFecha.DateTime = actuacion.dfechaavi.Value;

            if (actuacion.thoraavi!= null)
                mnTxtHoraAviso.CampoTiempo.Text = actuacion.thoraavi.Value.ToString("HH:mm:ss");

            mnTxtDiagnostico.Text = actuacion.diagnostico;
            mnChkPrioridad.CampoCheck.Checked = (actuacion.alertas != null && actuacion.alertas.Value == 1);
            mnChkFacturar.CampoCheck.Checked = (actuacion.facturable != null && actuacion.facturable.Value == 1);

            if (actuacion.horainiact != null)
                mnTxtHoraInicio.CampoTiempo.Text = actuacion.horainiact.Value.ToString("HH:mm:ss");

            if (actuacion.horafinact != null)
                mnTxtHoraFinal.CampoTiempo.Text = actuacion.horafinact.Value.ToString("HH:mm:ss");

            // A null conversion result leaves the box empty rather than null.
            mnTxtTiempo.CampoTiempo.Text = Modelo.Conversores.Fechas.intToTime(actuacion.tiempo) ?? "";
            if (actuacion.tiempoprevisto != null)
                mnTxtTiempoPrevisto.CampoTiempo.Text = Modelo.Conversores.Fechas.intToTime(actuacion.tiempoprevisto.Value) ?? "";

            mnTxtUnidades.CampoNumero.Text = actuacion.unidad + "";
            mnTxtImporte.CampoNumero.Text = Modelo.Conversores.Contabilidad.redondearEuros(actuacion.importe) + "";
            // Null units count as 0 in the decimal field, while the text box above shows the raw
            // value, which is empty when null.
            unidad = (decimal)(actuacion.unidad ?? 0);
            importe = actuacion.importe;
            mnTxtPrecio.CampoNumero.Text = Modelo.Conversores.Contabilidad.redondearEuros(actuacion.precio) + "";
            mnChkAviso.CampoCheck.Checked = (actuacion.alarmaven != null && actuacion.alarmaven.Value == 1);
            // A null alert index gives SelectedIndex -1, which clears the selection instead of
            // picking the first entry.
            mncbxEmergente.CampoCombo.SelectedIndex = actuacion.indexalven != null ? actuacion.indexalven.Value : -1;
            mnCmbTipoPlanTrabajo.CampoCombo.Text = actuacion.tipoplantrabajo;

            // Status values are stored in steps of ten and mapped to combo positions by dividing
            // by 10, so a stored 30 selects index 3. A null status leaves that combo untouched,
            // and the same rule repeats for all twelve status combos.
            if (actuacion.estado != null)
                mnCmbEstado.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado.Value / 10);
            if (actuacion.estado2 != null)
                mnCmbEstado2.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado2.Value / 10);
            if (actuacion.estado3 != null)
                mnCmbEstado3.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado3.Value / 10);
            if (actuacion.estado4 != null)
                mnCmbEstado4.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado4.Value / 10);
            if (actuacion.estado5 != null)
                mnCmbEstado5.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado5.Value / 10);
            if (actuacion.estado6 != null)
                mnCmbEstado6.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado6.Value / 10);
            if (actuacion.estado7 != null)
                mnCmbEstado7.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado7.Value / 10);
            if (actuacion.estado8 != null)
                mnCmbEstado8.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado8.Value / 10);
            if (actuacion.estado9 != null)
                mnCmbEstado9.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado9.Value / 10);
            if (actuacion.estado10 != null)
                mnCmbEstado10.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado10.Value / 10);
            if (actuacion.estado11 != null)
                mnCmbEstado11.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado11.Value / 10);
            if (actuacion.estado12 != null)
                mnCmbEstado12.CampoCombo.SelectedIndex = Convert.ToInt32(actuacion.estado12.Value / 10);
            CargarNotas(null);

            ManualBindings.ponerFecha(txtCampoFecha1, actuacion.campofecha1);
            ManualBindings.ponerFecha(txtCampoFecha2, actuacion.campofecha2);
            ManualBindings.ponerFecha(txtCampoFecha3, actuacion.campofecha3);
            ManualBindings.ponerFecha(txtCampoFecha4, actuacion.campofecha4);
            ManualBindings.ponerFecha(txtCampoFecha5, actuacion.campofecha5);
            ManualBindings.ponerFecha(txtCampoFecha6, actuacion.campofecha6);

            txtCampo1.Text = actuacion.campo1;
            txtCampo2.Text = actuacion.campo2;
            txtCampo3.Text = actuacion.campo3;
            txtCampo4.Text = actuacion.campo4;
            txtCampo5.Text = actuacion.campo5;
            txtCampo6.Text = actuacion.campo6;
            txtCampo7.Text = actuacion.campo7;
            txtCampo8.Text = actuacion.campo8;
            txtCampo9.Text = actuacion.campo9;

            ManualBindings.ponerFecha(txtCampoFecha7, actuacion.campofecha7);
            ManualBindings.ponerFecha(txtCampoFecha8, actuacion.campofecha8);
            ManualBindings.ponerFecha(txtCampoFecha9, actuacion.campofecha9);
            ManualBindings.ponerFecha(txtCampoFecha10, actuacion.campofecha10);
            ManualBindings.ponerFecha(txtCampoFecha11, actuacion.campofecha11);
            ManualBindings.ponerFecha(txtCampoFecha12, actuacion.campofecha12);

            txtCampo10.Text = actuacion.campo10;
            txtCampo11.Text = actuacion.campo11;
            txtCampo12.Text = actuacion.campo12;
            txtCampo13.Text = actuacion.campo13;
            txtCampo14.Text = actuacion.campo14;
            txtCampo15.Text = actuacion.campo15;
            txtCampo16.Text = actuacion.campo16;
            txtCampo17.Text = actuacion.campo17;
            txtCampo18.Text = actuacion.campo18;
            // Keeps a separate copy of campo18 as loaded, apart from the text box that the user
            // can edit.
            estadoPostIt = actuacion.campo18;

            ManualBindings.ponerFecha(txtCampoFecha13, actuacion.campofecha13);
            ManualBindings.ponerFecha(txtCampoFecha14, actuacion.campofecha14);
            ManualBindings.ponerFecha(txtCampoFecha15, actuacion.campofecha15);
            ManualBindings.ponerFecha(txtCampoFecha16, actuacion.campofecha16);
            ManualBindings.ponerFecha(txtCampoFecha17, actuacion.campofecha17);
            ManualBindings.ponerFecha(txtCampoFecha18, actuacion.campofecha18);

            txtCampo19.Text = actuacion.campo19;
            txtCampo20.Text = actuacion.campo20;
            txtCampo21.Text = actuacion.campo21;
            txtCampo22.Text = actuacion.campo22;
            txtCampo23.Text = actuacion.campo23;
            txtCampo24.Text = actuacion.campo24;
            txtCampo25.Text = actuacion.campo25;
            txtCampo26.Text = actuacion.campo26;
            txtCampo27.Text = actuacion.campo27;

            // This local year shadows the field. It stays null for client activities and is an int
            // for case files, for both the agenda colour lookup and the phase loading below.
            int? iyear = null;
            if(esExpediente) iyear = Convert.ToInt32(this.iyear);
            try
            {
                // The colour comes from the record unless the activity is on the agenda, in which
                // case the linked agenda event's colour, looked up by code, year, date and line,
                // replaces it.
                int? backcolor = actuacion.backcolor;

                if (actuacion.agenda == 1)
                {
                    backcolor = Modelo.Factorias.Servicios.ServicioAgenda.obtenerBackcolorEvento(instancia, numEmpresa, codigo, iyear, this.actuacion.dfechaact, this.actuacion.linea);
                }

                cmbColor.SelectedValue = Modelo.Conversores.Colores.DelphiIntColorToColor(backcolor, true, true);
                // The colour can be changed only while the activity is not marked as done.
                cmbColor.Enabled = !mnChkRealizada.CampoCheck.Checked;
            }
            catch
            {
                  // Any failure in the lookup or the colour conversion just warns the user, and
                  // the rest of the load carries on.
                  MessageBox.Show(this, "No se ha podido cargar el color para esta actuación", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // iyear has a value here because esExpediente, which is required by this condition,
            // assigned it above.
            if (configuracion.bverfaseseg == 1 && esFichaUnica() && esExpediente)
            {
                cargarComboFase(instancia, numEmpresa, codigo, iyear.Value);
                cargarFaseActuacion(inumexp, iyear.Value, dfechaact, linea);
            }
            if (actuacion.dfecharesolucion != null)
                mnTxtFechaResolucion.CampoFecha.DateTime = actuacion.dfecharesolucion.Value;

            mnTxtDescripcion2.Text = actuacion.sdescripcion2;
            mnTxtAula.Text = actuacion.aula;

            mnChkWeb.CampoCheck.Checked = (actuacion.publicar != null && actuacion.publicar.Value == 1);

            // Null cost data is read as 0 so later calculations work with plain numbers.
            modifactu = actuacion.modifactu ?? 0;
            preciocoste = actuacion.preciocoste ?? 0;

            autoimporte = actuacion.autoimporte;
            origenimporte = actuacion.origenimporte;
            tipotarifa = actuacion.tipotarifa ?? 0;

            // The user is set without firing ValueChanged, and then the handler is called once by
            // hand with null sender and args, so whatever it refreshes runs exactly once.
            cambiarUsuarioSinValueChanged(actuacion.subusu);
            upDownUsuario_ValueChanged(null, null);
            
            if (!esExpediente)
            {
                // Client activities carry extra fields (voucher, opportunity, objective, PIA
                // percentages, tariff) that only segcli exposes.
                segcli act = (segcli)actuacion;
                idBono = act.idbono;
                Icodopor = act.icodopor;
                mnTxtObjetivo.Text = act.sobjetivo;
                if (act.ponderacion != null)
                    mnTxtPonderacion.CampoNumero.Text = string.Format("{0:0.00}", act.ponderacion);

                if (configuracion.bevolucionpia && act.porevolucionpia != null)
                    mnTxtEvolucionPIA.CampoNumero.Text = string.Format("{0:0.00}", act.porevolucionpia);

                if (act.porestadofin != null)
                    mnTxtEstadoPIA.CampoNumero.Text = string.Format("{0:0.00}", act.porestadofin);

                // The tariff is shown only when the tariff field is visible and the record has
                // one. If the lookup finds nothing, the tariff box and the concepts tab keep their
                // previous values.
                if (VerCampoTarifa && act.idTarifa != null)
                {
                    tarifas mi = Modelo.Factorias.Servicios.ServicioHistorial.BuscarTarifa(instancia, numEmpresa, act.idTarifa.Value);

                    if(mi != null) {
                        txtTarifa.CampoTexto.ValorInterno = mi.idTarifa;
                        txtTarifa.CampoTexto.Text = mi.nombre;
                        pnlPestañaConceptos.IdTarifa = mi.idTarifa;
                    }
                }
            }
            else
            {
                // Case files load the deadlines tab instead, and only when the configuration shows
                // it.
                if (configuracion.bmostrarplazos)
                    cargarDatosPestanaPlazos();
            }
            // The worker-cost text is looked up only for a positive id when cost tariffs are
            // enabled.
            if (configuracion.bmostrartarifacoste && (actuacion.idCosteTrabajador != null && actuacion.idCosteTrabajador > 0))
                mnCbxTipoCosteTrabajador.CampoCombo.Text = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTextoCosteTrabajador(instancia, numEmpresa, actuacion.idCosteTrabajador.Value);

            pnlCostesActu.CargarDatos(actuacion);
            // The price is parsed back from the text written earlier from the rounded record
            // price, so it depends on the current culture parsing that text again. The chained
            // assignment gives both the cost box and the panel the loaded preciocoste.
            pnlCostesActu.Precio = Convert.ToDecimal(mnTxtPrecio.CampoNumero.Text);
            pnlCostesActu.Coste = mnTxtCoste.CampoNumero.DecimalValue = preciocoste;

            // Relies on actuacionPredefinida, which obtenerRefActuPredef filled when the reference
            // box was loaded at the start of this method.
            if (actuacionPredefinida != null && esFichaUnica())
                ActuacionAuxiliar.CargarActuacionesEnlazadas(actuacion, actuacionPredefinida, actuacionesEnlazadas, esExpediente);

            // With origin 2 and automatic amount 1, the amount label is relabelled as a percentage
            // of the record's campo value.
            if (origenimporte == 2 && autoimporte == 1)
            {
                mnTxtImporte.Etiqueta = "% " + actuacion.campo;
            }


            // For a periodic activity, when the app setting asks for it, the user picks the scope
            // and date range of the change. The range starts at the series start and the last date
            // in the series. Cancelling closes the form and returns at once, so the cancellation
            // state, the creator name and the trailing panels below are not loaded and the amount
            // flag is not cleared.
            if (servicioHistorial.esActuacionPeriodica(actuacion) && AppContext.AppContext.ActuacionMostrarVentanaModificarPeriodicas)
            {
                fechaDesde = actuacion.dfechaact_per;
                fechaHasta = servicioHistorial.obtenerFechaUltimaActuacionDeLaSerie(instancia, numEmpresa, actuacion);
                frmOpcionesPeriodica dialog = new frmOpcionesPeriodica(configuracion);
                dialog.fechaDesde = fechaDesde;
                dialog.fechaHasta = fechaHasta;
                dialog.ShowDialog();
                if (dialog.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    modificarPeriodica = dialog.resultado;
                    fechaDesde = dialog.fechaDesde;
                    fechaHasta = dialog.fechaHasta;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                    return;
                }
            }

            // The cancellation reason combo is editable, and filled from the record, only when the
            // activity is cancelled.
            this.mnChkCancel.CampoCheck.Checked = actuacion.cancelada;
            if (mnChkCancel.CampoCheck.Checked == true)
            {
                mnCbxTipoCancel.CampoCombo.Text = actuacion.motivocancelacion;
                mnCbxTipoCancel.Enabled = true;
            }
            else
            {
                mnCbxTipoCancel.Enabled = false;
            }

            this.mnTxtCreadaPor.Text = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, actuacion.subusucre, true);

            // Cleared before the report, reminder and rating panels load, so anything they trigger
            // is no longer treated as part of the initial amount load.
            cargaInicialActualizarImportes = false;

            pnlInformesAutomaticosActuacion.CargarDatos(actuacion);
            recordatorios1.CargarDatos(actuacion);
            solicitudValoracionesActuacionCliente.cargarDatosDesdeActuacion(actuacion);

            CargarValorLeido(actuacion);

            // The alarm controls stay enabled unless the activity is marked done (value 1), and a
            // null value counts as not done.
            mnChkAviso.Enabled = actuacion.acturealizada != null ? actuacion.acturealizada != 1 : true;
            mncbxEmergente.Enabled = actuacion.acturealizada != null ? actuacion.acturealizada != 1 : true;

            MarcarCheckTodoElDia();
        }

        /// <summary>
        /// "All day" is ticked only when both time boxes read exactly "00:00:00". An empty or
        /// missing time leaves it unticked.
        /// </summary>
        private void MarcarCheckTodoElDia()
        {
            chkTodoElDia.CampoCheck.Checked = mnTxtHoraInicio.CampoTiempo.Text == "00:00:00" && mnTxtHoraFinal.CampoTiempo.Text == "00:00:00";
        }
        /// <summary>
        /// Writes an access entry only when the company has data-protection logging on. Case-file
        /// activities are identified by file number, year, date and line, and client activities by
        /// client code, date and line.
        /// </summary>
        private void RegistrarLOPDAccesoAActuacion()
        {
            if (GestorLopd.GestionLogsActivada(instancia, numEmpresa))
            {
                if (esExpediente)
                {
                    segexp actu = (segexp)actuacion;
                    RegistroAccionesLopd.RegistrarAccesoActuExp(instancia, numEmpresa, operador, actu.inumexp, actu.iyear, actu.dfechaact, actu.linea, actu.sactuacion);
                }
                else
                {
                    segcli actu = (segcli)actuacion;
                    RegistroAccionesLopd.RegistrarAccesoActuCli(instancia, numEmpresa, operador, actu.icodcli, actu.dfechaact, actu.linea, actu.sactuacion);
                }
            }
        }

        /// <summary>
        /// Returns the predefined activity's reference, or "" when the code is null or no such
        /// activity exists.
        /// </summary>
        private string obtenerRefActuPredef(int? codigo)
        {
            if (codigo != null)
            {
                // Reuses the cached predefined activity when its code matches, which avoids a
                // service call.
                if(actuacionPredefinida != null && actuacionPredefinida.codigo == codigo.Value)
                    return actuacionPredefinida.Referencia;
                else
                {
                    // Replaces the cache with the lookup result, even when that result is null. A
                    // later call with a different code queries again, and CargarDatos then sees no
                    // predefined activity for linked activities.
                    actuacionPredefinida = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, codigo.Value);
                    if (actuacionPredefinida != null)
                        return actuacionPredefinida.Referencia;
                    else
                        return "";
                }
            }
            return "";
        }
     

        

    }
}
