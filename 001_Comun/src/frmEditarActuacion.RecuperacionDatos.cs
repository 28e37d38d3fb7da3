/*
 * Copies the values of the action-editing form into the `actuacion` entity, and loads a few of the
 * form's combos and fields from the service layer. `RecuperarDatos` does the main work. It reads
 * plain controls, state fields that hold earlier selections, and child panels. It then branches on
 * `esExpediente` to fill the fields that belong only to `segcli` or only to `segexp`. It is more
 * than a read: it also updates a work-order counter and the state of a voucher (bono) through
 * services.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Clientes.Auxiliar;
using DevExpress.XtraEditors;
using Comun.Auxiliar;
using Comun.Clientes;
using Modelo.Entidades;

namespace Comun
{
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {

        #region Métodos Privados

        /// <summary>
        /// Assignments run top to bottom and later ones win. For example, `campofecha1` to
        /// `campofecha5` get the stored selections first and are then overwritten further down by
        /// the `txtCampoFecha` controls.
        /// </summary>
        private void RecuperarDatos()
        {
            // The predefined code is replaced only when the entity already has one, so a null code
            // stays null.
            if (actuacion.icodigoactupredef != null) actuacion.icodigoactupredef = codigoPredefinidaSeleccionada;
            actuacion.autoimportecuentas = autoimportecuentasSeleccionada;
            actuacion.dctoenaltas = dctoenaltasSeleccionada;
            actuacion.emailenaltas = emailenaltasSeleccionada;
            actuacion.codopeemailenaltas = codopeemailenaltasSeleccionada;
            actuacion.campofecha1 = campofecha1Seleccionada;
            actuacion.campofecha2 = campofecha2Seleccionada;
            actuacion.campofecha3 = campofecha3Seleccionada;
            actuacion.campofecha4 = campofecha4Seleccionada;
            actuacion.campofecha5 = campofecha5Seleccionada;
            actuacion.conlinkaltas = conlinkaltasSeleccionada;
            actuacion.conlink = conlinkSeleccionada;
            actuacion.emailwordenaltas = emailwordenaltasSeleccionada;
            actuacion.honogasto = honogasto;
            actuacion.tipocuenta = tipocuentaSeleccionada;
            actuacion.campo = campoSeleccionada;
            actuacion.actuenlace = actuenlaceSeleccionada;
            actuacion.conactuenlace = conactuenlaceSeleccionada;
            // The action date is written only when the picker is not at `fechaVacia`. The form's
            // own `dfechaact` field is updated as well; otherwise both keep their previous values.
            if (mnDtActuacion.CampoFecha.DateTime.Date != fechaVacia) {actuacion.dfechaact = mnDtActuacion.CampoFecha.DateTime.Date; dfechaact = mnDtActuacion.CampoFecha.DateTime.Date;}
           
            actuacion.dfechanotificacion = mnDtAlta.CampoFecha.obtenerFecha();
            actuacion.sactuacion = mnTxtDescripcion.Text;
            // An empty order box gives null. Any other value goes through `Convert.ToInt32`, which
            // rounds halves to even, so 2.5 becomes 2.
            actuacion.orden = string.IsNullOrEmpty(mnTxtOrden.CampoNumero.Text) ? null : (int?)Convert.ToInt32(mnTxtOrden.CampoNumero.DecimalValue);
            actuacion.agenda = (short)(mnChkAgenda.CampoCheck.Checked ? 1 : 0);
            // In work-plan mode `tipoactu` is not touched and keeps whatever value it already had.
            if (!planTrabajo)actuacion.tipoactu = mnCbxTipoPlazo.CampoCombo.Text;
           
            // The reminder is kept only if its date is later than `DateTime.MinValue` and the
            // control is visible. In every other case the date, the start hour and the end hour
            // are all cleared together.
            if ((((DateEdit)mnTxtFechaAviso.CampoFecha).DateTime > DateTime.MinValue) && mnTxtFechaAviso.Visible)
            {
                actuacion.dfechaavi = mnTxtFechaAviso.CampoFecha.DateTime;
                if (mnTxtHoraAviso.CampoTiempo.Text != "")
                {
                    // The time is built on the fixed base date 30/12/1899 from characters 0–1
                    // (hours) and 3–4 (minutes). For example, "09:45" becomes 30/12/1899 09:45.
                    // `Convert.ToDateTime` parses with the current culture. If the hour box is
                    // empty, the previous times are left as they were.
                    actuacion.thoraavi = Convert.ToDateTime("30/12/1899 " + mnTxtHoraAviso.CampoTiempo.Text.Substring(0, 2) + ":" + mnTxtHoraAviso.CampoTiempo.Text.Substring(3, 2));
                    // The reminder end is always 15 minutes after its start, so 09:45 gives 10:00.
                    actuacion.thorafinavi = actuacion.thoraavi.Value.AddMinutes(15);
                }
            }
            else
            {
                actuacion.dfechaavi = null;
                actuacion.thoraavi = null;
                actuacion.thorafinavi = null;
            }

            actuacion.diasnotificacion = Convert.ToInt32(upDownDias.Value);
            actuacion.diashabiles = (short)(mnChkDiasHabiles.CampoCheck.Checked ? 1 : 0);
            actuacion.acturealizada = (short)(mnChkRealizada.CampoCheck.Checked ? 1 : 0);
            // The completion date is stored only for completed actions and is cleared otherwise.
            if (actuacion.acturealizada == 1)  actuacion.fecharealizacion = mnDtRealizacion.CampoFecha.DateTime;
            else actuacion.fecharealizacion = null;
            actuacion.tipo = mnCbxTipoActuacion.CampoCombo.Text;
            // The type is cut to its first 20 characters.
            if (actuacion.tipo.Length > 20) actuacion.tipo = actuacion.tipo.Substring(0, 20);
            actuacion.alertas = (short)(mnChkPrioridad.CampoCheck.Checked ? 1 : 0);
            actuacion.facturable = (short)(mnChkFacturar.CampoCheck.Checked ? 1 : 0);
                            
            // Start and end times are read as hh:mm:ss from character positions 0, 3 and 6.
            try
            {
                if(mnTxtHoraInicio.CampoTiempo.Text != "") actuacion.horainiact = Convert.ToDateTime("30/12/1899 " + mnTxtHoraInicio.CampoTiempo.Text.Substring(0,2) + ":" + mnTxtHoraInicio.CampoTiempo.Text.Substring(3, 2) + ":" + mnTxtHoraInicio.CampoTiempo.Text.Substring(6, 2));
                if(mnTxtHoraFinal.CampoTiempo.Text != "") actuacion.horafinact = Convert.ToDateTime("30/12/1899 " + mnTxtHoraFinal.CampoTiempo.Text.Substring(0, 2) + ":" + mnTxtHoraFinal.CampoTiempo.Text.Substring(3, 2) + ":" + mnTxtHoraFinal.CampoTiempo.Text.Substring(6, 2));
            }
            catch
            {
                // Any exception, such as a shorter text or an unparsable value, lands here. Both
                // times are then set to the current hour and minute with no seconds, even if the
                // start time had already parsed. At 14:07 both become 30/12/1899 14:07.
                actuacion.horainiact = Convert.ToDateTime("30/12/1899 " + DateTime.Now.Hour + ":" + DateTime.Now.Minute);
                actuacion.horafinact = Convert.ToDateTime("30/12/1899 " + DateTime.Now.Hour + ":" + DateTime.Now.Minute);
            }           
            // A null elapsed time is stored as 0, but a null planned time stays null.
            actuacion.tiempo = mnTxtTiempo.CampoTiempo.TotalSeconds ?? 0;
            actuacion.tiempoprevisto = mnTxtTiempoPrevisto.CampoTiempo.TotalSeconds;
            
            // The units text is parsed with the current culture, and an empty box gives null.
            if (mnTxtUnidades.CampoNumero.Text != "") actuacion.unidad = Convert.ToDouble(mnTxtUnidades.CampoNumero.Text);
            else actuacion.unidad = null;

            // A lone "-" is treated like an empty box and gives null rather than a parse attempt.
            // The price below follows the same rule.
            if (mnTxtImporte.CampoNumero.Text != "" && mnTxtImporte.CampoNumero.Text != "-") actuacion.importe = Convert.ToDecimal(mnTxtImporte.CampoNumero.Text);
            else actuacion.importe = null;

            if (mnTxtPrecio.CampoNumero.Text != "" && mnTxtPrecio.CampoNumero.Text != "-") actuacion.precio = Convert.ToDecimal(mnTxtPrecio.CampoNumero.Text);
            else actuacion.precio = null;

            actuacion.alarmaven = (short)(mnChkAviso.CampoCheck.Checked ? 1 : 0);
            // When the alarm is off, the popup index is stored as -1 instead of the combo
            // selection.
            actuacion.indexalven = mnChkAviso.CampoCheck.Checked ? mncbxEmergente.CampoCombo.SelectedIndex : -1;
            // Unlike the numeric fields above, this one has no empty check, so the text must
            // convert to an integer.
            actuacion.subusu = Convert.ToInt32(mnTxtNumUsuario.CampoNumero.Text);
                       
            // Notes and contacts are written by their own helpers before the custom fields are
            // filled.
            GuardarDatosNotas();
            GuardarDatosContactos();

            actuacion.campofecha1 = txtCampoFecha1.obtenerFecha();
            actuacion.campofecha2 = txtCampoFecha2.obtenerFecha();
            actuacion.campofecha3 = txtCampoFecha3.obtenerFecha();
            actuacion.campofecha4 = txtCampoFecha4.obtenerFecha();
            actuacion.campofecha5 = txtCampoFecha5.obtenerFecha();
            actuacion.campofecha6 = txtCampoFecha6.obtenerFecha();
            actuacion.campo1 = txtCampo1.Text;
            actuacion.campo2 = txtCampo2.Text;
            actuacion.campo3 = txtCampo3.Text;
            actuacion.campo4 = txtCampo4.Text;
            actuacion.campo5 = txtCampo5.Text;
            actuacion.campo6 = txtCampo6.Text;
            actuacion.campo7 = txtCampo7.Text;
            actuacion.campo8 = txtCampo8.Text;
            actuacion.campo9 = txtCampo9.Text;
            actuacion.campofecha7 = txtCampoFecha7.obtenerFecha();
            actuacion.campofecha8 = txtCampoFecha8.obtenerFecha();
            actuacion.campofecha9 = txtCampoFecha9.obtenerFecha();
            actuacion.campofecha10 = txtCampoFecha10.obtenerFecha();
            actuacion.campofecha11 = txtCampoFecha11.obtenerFecha();
            actuacion.campofecha12 = txtCampoFecha12.obtenerFecha();
            actuacion.campo10 = txtCampo10.Text;
            actuacion.campo11 = txtCampo11.Text;
            actuacion.campo12 = txtCampo12.Text;
            actuacion.campo13 = txtCampo13.Text;
            actuacion.campo14 = txtCampo14.Text;
            actuacion.campo15 = txtCampo15.Text;
            actuacion.campo16 = txtCampo16.Text;
            actuacion.campo17 = txtCampo17.Text;
            actuacion.campo18 = txtCampo18.Text;
            actuacion.campofecha13 = txtCampoFecha13.obtenerFecha();
            actuacion.campofecha14 = txtCampoFecha14.obtenerFecha();
            actuacion.campofecha15 = txtCampoFecha15.obtenerFecha();
            actuacion.campofecha16 = txtCampoFecha16.obtenerFecha();
            actuacion.campofecha17 = txtCampoFecha17.obtenerFecha();
            actuacion.campofecha18 = txtCampoFecha18.obtenerFecha();
            actuacion.campo19 = txtCampo19.Text;
            actuacion.campo20 = txtCampo20.Text;
            actuacion.campo21 = txtCampo21.Text;
            actuacion.campo22 = txtCampo22.Text;
            actuacion.campo23 = txtCampo23.Text;
            actuacion.campo24 = txtCampo24.Text;
            actuacion.campo25 = txtCampo25.Text;
            actuacion.campo26 = txtCampo26.Text;
            actuacion.campo27 = txtCampo27.Text;
            actuacion.tipoplantrabajo = mnCmbTipoPlanTrabajo.CampoCombo.Text;
            // Each status combo stores its selected index times 10, so index 3 is saved as 30. No
            // selection (index -1) is saved as null. The eleven combos below follow the same
            // mapping.
            actuacion.estado = mnCmbEstado.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado2 = mnCmbEstado2.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado2.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado3 = mnCmbEstado3.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado3.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado4 = mnCmbEstado4.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado4.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado5 = mnCmbEstado5.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado5.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado6 = mnCmbEstado6.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado6.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado7 = mnCmbEstado7.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado7.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado8 = mnCmbEstado8.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado8.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado9 = mnCmbEstado9.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado9.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado10 = mnCmbEstado10.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado10.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado11 = mnCmbEstado11.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado11.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.estado12 = mnCmbEstado12.CampoCombo.SelectedIndex >= 0 ? ((decimal?)(mnCmbEstado12.CampoCombo.SelectedIndex * 10)) : null;
            actuacion.dfecharesolucion = mnTxtFechaResolucion.CampoFecha.obtenerFecha();
            actuacion.sdescripcion2 = mnTxtDescripcion2.Text;
            actuacion.aula = mnTxtAula.Text;
            actuacion.publicar = (short)(mnChkWeb.CampoCheck.Checked ? 1 : 0);
            actuacion.modifactu = modifactu;
            // The cost price is taken from the helper, while the withholding percentage comes
            // straight from the costs panel.
            actuacion.preciocoste = ObtenerValorPrecioCoste();
            actuacion.porretencion = pnlCostesActu.PorRetencion;
            actuacion.autoimporte=this.autoimporte;
            actuacion.origenimporte=this.origenimporte;
            actuacion.tipotarifa = tipotarifa;

            // The tracking order number is stored only while its panel is visible; otherwise it is
            // null. An empty box is stored as 0.
            if (pnlNumOrden.Visible)
            {
                actuacion.inumordenseg = mnTxtNumOrden.Text.Trim().Equals("") ? 0 : Convert.ToInt32(mnTxtNumOrden.Text);
                // For work-order action types the company counter is moved past this number, so
                // saving number 57 sets the counter to 58. This runs on every call, not only when
                // the entity is saved.
                if (Modelo.Factorias.Servicios.ServicioHistorial.esActuacionOrdenTrabajo(mnCbxTipoActuacion.CampoCombo.Text) && actuacion.inumordenseg != null)
                    Modelo.Factorias.Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(instancia, numEmpresa, "inumordenseg", (actuacion.inumordenseg.Value + 1));
            }
            else actuacion.inumordenseg = null;

            // Outside expedientes the entity is cast to `segcli`, so its runtime type must be
            // `segcli` or the casts throw.
            if (!esExpediente)
            {
                
                if (idBono != null)
                {
                    ((segcli)(object)actuacion).idbono = idBono;
                    // The voucher state is set from the "realizada" check, which was already read
                    // above.
                    actualizarEstadoBono(idBono.Value);
                }

                ((segcli)(object)actuacion).sobjetivo = mnTxtObjetivo.Text;
                // These three locals receive the parsed values of the weighting, final-status and
                // evolution boxes.
                Decimal result = 0;
                Decimal result1 = 0;
                Decimal result2 = 0;
                // Text that cannot be parsed gives null instead of an error.
                if (Decimal.TryParse(mnTxtPonderacion.CampoNumero.Text, out result))
                    ((segcli)(object)actuacion).ponderacion = result;

                else ((segcli)(object)actuacion).ponderacion = null;

                // The percent sign is removed before parsing, so "75 %" is stored as 75.
                if (Decimal.TryParse(mnTxtEstadoPIA.CampoNumero.Text.Replace("%", "").Trim(), out result1))
                    ((segcli)(object)actuacion).porestadofin = result1;

                else ((segcli)(object)actuacion).porestadofin = null;

                // The evolution percentage is written only when the configuration turns it on;
                // otherwise the entity keeps its value.
                if (configuracion.bevolucionpia)
                    if (Decimal.TryParse(mnTxtEvolucionPIA.Text.Replace("%", "").Trim(), out result2))
                        ((segcli)(object)actuacion).porevolucionpia = result2;

                    else ((segcli)(object)actuacion).porevolucionpia = null;

                // The modifying user is set only when a user code is known.
                if (codigoUsuario != null) ((segcli)(object)actuacion).modusu = codigoUsuario;

                if (VerCampoTarifa)
                {
                    int? id = null;

                    // The tariff id is taken from the box's internal value, which has to be a
                    // boxed int for the cast to succeed. A blank value gives null.
                    if (txtTarifa.CampoTexto.ValorInterno != null && !string.IsNullOrWhiteSpace(txtTarifa.CampoTexto.ValorInterno.ToString()))
                        id = (int?)txtTarifa.CampoTexto.ValorInterno;

                    ((segcli)(object)actuacion).idTarifa = id;
                }
                
            }

            // The costs panel writes its own fields after all of the above, so anything it sets
            // overrides earlier values.
            pnlCostesActu.GuardarDatos(actuacion);

            // New client actions are marked with the origin "modulo".
            if (crearNueva && !esExpediente) ((segcli)(object)actuacion).origenactu = "modulo";

            // The combo's `EditValue` is the court line number. A new `DataView` over the combo's
            // source table is filtered to that line, and `codjuzga` is read from the first match,
            // so a matching row has to exist.
            if (esExpediente && this.cbxJuzgado.Text.Trim() != "")
            {
                int lineajuzga = Convert.ToInt32(this.cbxJuzgado.EditValue);
                DataView dvJuzgado = new DataView(((DataView)this.cbxJuzgado.Properties.DataSource).Table);
                
            ((segexp)(object)actuacion).lineajuzga = lineajuzga;
            dvJuzgado.RowFilter = "linea=" + lineajuzga;
            ((segexp)(object)actuacion).codjuzga = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(dvJuzgado[0].Row["codjuzga"]);
            }
            
            
            // The automatic-reports panel and the valuation-request control then copy their own
            // data into the entity.
            pnlInformesAutomaticosActuacion.GuardarDatos(actuacion,false);
            solicitudValoracionesActuacionCliente.pasarDatosAActuacion(actuacion);
            
            // The selected color is converted to the integer layout that `ColorToDelphiIntColor`
            // produces.
            actuacion.backcolor = Modelo.Conversores.Colores.ColorToDelphiIntColor(cmbColor.SelectedValue);
            
            actuacion.cancelada = mnChkCancel.CampoCheck.Checked;
            actuacion.motivocancelacion = mnCbxTipoCancel.CampoCombo.Text;
            
            // The diagnosis is null whenever its field is not shown.
            actuacion.diagnostico = mostrarDiagnostico ? mnTxtDiagnostico.Text.Trim() : null;


            // With the TR check on, the type is 2 when `EsDescripcionGastoTR` accepts the action
            // type and 1 otherwise. With the check off it is null.
            if (mnChkTr.CampoCheck.Checked)
                actuacion.tipohistotr = (short)(IActuacion.EsDescripcionGastoTR(actuacion.tipo) ? 2 : 1);
            else
                actuacion.tipohistotr = null;

            // A hidden appointment state leaves the value unchanged, and no selected item gives
            // null.
            if (mnEstadoCita.Visible)
                actuacion.idEstadoCita = (short?)mnEstadoCita.CampoColor.SelectedItem?.Id;

            // The class type is assigned only when a new action is created.
            if (VerCamposClase && crearNueva) ((segexp)(object)actuacion).tipoClase = TipoClase;
            
            // The seat count comes from the first group tab present, checked in this order:
            // students, clients, patients. The patients tab also reads the clients panel.
            // Expedientes with none of these tabs get their count from `devolverNumPlazas`.
            if (esExpediente && (tabGrupos.TabPages.Contains(tabAlumnos) || tabGrupos.TabPages.Contains(tabClientes) || (tabGrupos.TabPages.Contains(tabPacientes))))
            
            {
                if (tabGrupos.TabPages.Contains(tabAlumnos))
                    ((segexp)(object)actuacion).numPlazas = pnlPestañaAlumnos.NumPlazasCurso;
                else if (tabGrupos.TabPages.Contains(tabClientes))
                    ((segexp)(object)actuacion).numPlazas = pnlPestañaClientes.NumPlazasCurso;
                else if (tabGrupos.TabPages.Contains(tabPacientes))
                    ((segexp)(object)actuacion).numPlazas = pnlPestañaClientes.NumPlazasCurso;
            }

            else if (actuacion is segexp)
                ((segexp)(object)actuacion).numPlazas = devolverNumPlazas(inumexp,iyear);
           


        }

        

        /// <summary>
        /// Reads how many sessions the voucher has left. If the action is marked done and exactly
        /// one session remains, this action uses it. The user may then be told so, and the voucher
        /// may be closed, depending on the two configuration flags. An undone action reopens the
        /// voucher when automatic closing is on. With two or more sessions left and the action
        /// done, nothing changes.
        /// </summary>
        private void actualizarEstadoBono(int id)
        {
            int sesionesRestantes = Modelo.Factorias.Servicios.ServicioBonos.obtenerSesionesDisponibles(instancia, numEmpresa, id);
            if (mnChkRealizada.CampoCheck.Checked)
            {
                if (sesionesRestantes == 1)
                {
                    if (configuracion.bavisobonocompleto) MessageBox.Show("Con esta actuación se consume todo el bono.", "WelleTo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (configuracion.bCerrarBonoAutomatico) Modelo.Factorias.Servicios.ServicioBonos.ActualizarEstadoBono(instancia, numEmpresa, idBono.Value, Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Cerrado);
                }
            }
            else
                if (configuracion.bCerrarBonoAutomatico) Modelo.Factorias.Servicios.ServicioBonos.ActualizarEstadoBono(instancia, numEmpresa, idBono.Value, Modelo.Servicios.ServicioBonos.ServicioBonos.EstadoBono.Abierto);

        }

        /// <summary>
        /// Computes the next valid date from the registration date plus the number of days in the
        /// given up-down control. It respects the business-days check and the court business-days
        /// setting, and writes the result into the given date editor.
        /// </summary>
        private void CalcularFechaActuacion(NumericUpDown upDownDiasAux, CheckBox chkDiasHabilesAux, DateEdit dtActuacionAux)
        {
            dtActuacionAux.DateTime =
                Modelo.Factorias.Servicios.ServicioExpedientes.CalcularProximaFechaLaborable(
                instancia, 
                numEmpresa, 
                inumexp, 
                iyear, 
                mnDtAlta.CampoFecha.DateTime, 
                Convert.ToInt32(upDownDiasAux.Value),
                chkDiasHabilesAux.Checked,
                configuracion.bdiashabilesjuzga);
        }

        /// <summary>
        /// Only a new action opened from the Calendar module takes the expediente's "descripcion"
        /// field as its text. Any exception is swallowed and leaves the text unchanged.
        /// </summary>
        private void CargarDescripcionExpediente()
        {
            try
            {
                if (crearNueva && modulo == módulo.Calendario) mnTxtDescripcion.Text = Convert.ToString(Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "descripcion"));
            }
            catch { }
        }

        /// <summary>
        /// Fills the action-type combo with the types returned for this instance and configuration.
        /// </summary>
        private void CargarTipoActuacion()
        {
            mnCbxTipoActuacion.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioHistorial.obtenerTiposActuacion(instancia, configuracion));
        }

        /// <summary>
        /// Clears the typed text first, then loads the worker's active cost tariffs with "id" as
        /// the value and "sdescripcion" as the display text.
        /// </summary>
        private void CargarTarifaCosteTrabajador(int icodcliTrabajador)
        {
            mnCbxTipoCosteTrabajador.CampoCombo.Text = "";
            mnCbxTipoCosteTrabajador.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioClientes.ObtenerTarifasCosteTrabajadorActivas(instancia, numEmpresa, icodcliTrabajador), "id", "sdescripcion");
        }
        

        #endregion

    }
}
