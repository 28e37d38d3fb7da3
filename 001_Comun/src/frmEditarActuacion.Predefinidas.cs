/*
 * Helpers of the action edit form: they compute the duration between start and end times, apply
 * predefined actions, build a cached autocomplete list of predefined actions and derive the
 * work-plan state and evolution from the monthly percentage combos. They also track per-user read
 * marks. The read marks are loaded into _cacheUsuariosLeido first and saved later by comparing the
 * checkbox with that cache, so CargarValorLeido must run before GuardarValorLeido. The date
 * handlers keep the day counter and the action date in step by detaching each other's events while
 * they update. A menu handler opens the general settings, either as the supervisor or as the
 * current operator.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Controles;
using Modelo;
using Modelo.Entidades;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Conversores;
using Modelo.Servicios.ServicioClientes;
using Comun.Clientes.Auxiliar;

namespace Comun
{
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
        {
            private void CalculaTiempo()
            {
                // The difference is in seconds, despite the variable name. If either time is null,
                // the lifted subtraction gives null, the negative check is false, and the duration
                // is set to null.
                int? tiempoMinutos = mnTxtHoraFinal.CampoTiempo.TotalSeconds - mnTxtHoraInicio.CampoTiempo.TotalSeconds;
                //Controlamos que no haya datos negativos
                if (tiempoMinutos < 0)
                {
                    // An end earlier than the start is clamped. For example, start 3600 and end
                    // 1800 give -1800, so the duration becomes 0 and the end time is moved back to
                    // 3600.
                    tiempoMinutos = 0;
                    mnTxtHoraFinal.CampoTiempo.TotalSeconds = mnTxtHoraInicio.CampoTiempo.TotalSeconds;
                }
                mnTxtTiempo.CampoTiempo.TotalSeconds = tiempoMinutos;
            }

            /// <summary>
            /// Indica si se está esitando una actuación de control de asistencia individual (no creando nueva desde calendario y con tipo control de asistencia)
            /// </summary>
            /// <returns></returns>
            private bool esActuacionControlAsistenciaIndividual()
            {
                // Creating a new action from the Calendario module always counts as attendance
                // control, whatever type is selected in the combo.
                if (modulo == módulo.Calendario && crearNueva)
                {
                    return true;
                }
                else
                    return mnCbxTipoActuacion.CampoCombo.Text == TipoActControlAsistencia;
            }

            /// <summary>
            /// Carga la actuación predefinida seleccionada para establecer sus datos al crear la nueva actuación
            /// </summary>
            /// <param name="codigoActuPredef">código de la predefinida</param>
            public void cargarActuacionPredefinida(int codigoActuPredef)
            {
                // The cached predefined action is reused when its code matches, so the service is
                // only queried on the first load or a code change. If the lookup finds nothing,
                // the field is left null.
                if (actuacionPredefinida == null || actuacionPredefinida.codigo != codigoActuPredef)
                    actuacionPredefinida = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, codigoActuPredef);

                // When the code is not found, nothing is applied to the form.
                if (actuacionPredefinida != null)
                    cargarActuacionPredefinida(actuacionPredefinida);
            }

            /// <summary>
            /// Carga los datos de una actuación predefinida en la nueva actuación a crear
            /// </summary>
            /// <param name="actuPredef"></param>
            public void cargarActuacionPredefinida(actuaci actuPredef)
            {
                // A visible form applies the values at once through seleccionarPredefinida. A
                // hidden form only stores the action in actuacionPredefinida.
                if (Visible)
                    seleccionarPredefinida(actuPredef);
                else
                    actuacionPredefinida = actuPredef;
            }

            /// <summary>
            /// Carga en la variable estáttica las descripción de todas las predefinidas para usarla en el autocompletado
            /// </summary>
            private void CargarActuacionesPredefinidasAutocompletado()
            {
                // The list is built once and reused until reiniciarCachePredefinidas clears both
                // cache fields.
                if (_DescripcionesAutocompletado == null)
                {
                    //Si estamos usando el módulo mutua, sólo mostramos las predefinidas de mutua si el cliente es de este tipo
                    bool soloAutocompleteMutua = !esExpediente && MostrarSoloPredefinidasMutua(codigo);
                    // Stays null unless the mutual-client restriction applies. The filter in the
                    // loop checks this as well as soloAutocompleteMutua.
                    List<int> idGruposMutua = null;
                    if (soloAutocompleteMutua)
                        //Si mostramos sólo las de mutua, obtenemos los ids de los grupos mutua (los códigos indice de los tabs y los tipos)
                        idGruposMutua = restringirPredefinidasMutuas();

                    // Each suggestion text maps to its predefined action, so a chosen suggestion
                    // can be turned back into the action it names.
                    _DescripcionesAutocompletado = new Dictionary<string, actuaci>();
                    _TextosBusquedaDescripcion = new AutoCompleteStringCollection();

                    //obtenemos la lista de todas las predefinidas activas
                    List<actuaci> actusPredefinidas;
                    // The bono-authorised list is used only when all of these hold: the record is
                    // not an expediente, one of the two bono display flags is on, idBono has a
                    // value, and that bono has authorised bonos. Otherwise the general list of
                    // predefined actions is loaded.
                    if (!esExpediente && (configuracion.bverbonospestactuauto || configuracion.bveractuautobonofinal) && (idBono != null && Modelo.Factorias.Servicios.ServicioBonos.tieneBonosAutorizados(instancia, numEmpresa, (int)idBono)))
                        actusPredefinidas = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesPredefinidasAutorizadasList(instancia, numEmpresa, -1, -1, -1, (int)idBono);
                    else
                        actusPredefinidas = Modelo.Factorias.Servicios.ServicioHistorial.obtenerActuacionesPredefinidasList(instancia, numEmpresa, -1, -1, -1);

                    // The group list is fetched once here and passed to each per-action group
                    // lookup below.
                    List<actuaciPestana> gruposPredefinidas = Modelo.Factorias.Servicios.ServicioHistorial.obtenerListaTiposActuacionPredefinida(instancia, numEmpresa, -1);
                    
                    foreach (actuaci actuPred in actusPredefinidas)
                    {
                        // With the restriction active, any predefined action whose group id is in
                        // idGruposMutua is skipped.
                        if (soloAutocompleteMutua && idGruposMutua != null)
                        {
                            //obtenemos el id del grupo
                            int idGrupo = Modelo.Factorias.Servicios.ServicioHistorial.obtenerIdGrupoPredefinida(instancia, numEmpresa, gruposPredefinidas, actuPred.indice, actuPred.tipoactu ?? 0, actuPred.itabClase ?? 0);
                            if (idGruposMutua.Contains(idGrupo))
                            {
                                //si el grupo está entre los obtenidos, no agregamos la predefinida
                                continue;
                            }
                        }
                        string textoGrupo = Modelo.Factorias.Servicios.ServicioHistorial.obtenerNombreGrupoPredefinida(instancia, numEmpresa, gruposPredefinidas, actuPred.indice, actuPred.tipoactu ?? 0, actuPred.itabClase ?? 0, false);
                        // The suggestion text joins the description and its group name. For
                        // example, description "Visita" in group "Seguimiento" gives "Visita
                        // (Seguimiento)".
                        string textoBusqueda = string.Format("{0} ({1})", actuPred.descripcion, textoGrupo);
                        // Two actions with the same description in the same group produce the same
                        // text. Only the first one is kept, which also avoids a duplicate-key
                        // exception from Dictionary.Add.
                        if (!_DescripcionesAutocompletado.ContainsKey(textoBusqueda))
                        {
                            _TextosBusquedaDescripcion.Add(textoBusqueda);
                            _DescripcionesAutocompletado.Add(textoBusqueda, actuPred);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Indica si hay que mostrar solo las actuaciones predefinidas preceedentes del sistema mutual, i.e. el cliente es de tipo MUTUA y se están usando las actuaciones mutuas
            /// </summary>
            private bool MostrarSoloPredefinidasMutua(int codigo)
            {
                // A client code that finds no client means no restriction.
                clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codigo, false);
                if (cliente == null)
                    return false;
                else
                {
                    Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tCliente = Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente);
                    // Both conditions are required: the client type must be Mutua and the
                    // basoactumutua setting must be on.
                    return tCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua && configuracion.basoactumutua;
                }
            }
            
            private void reiniciarCachePredefinidas()
            {
                // Nulling the dictionary is what makes the next
                // CargarActuacionesPredefinidasAutocompletado call rebuild the list.
                _DescripcionesAutocompletado = null;
                _TextosBusquedaDescripcion = null;
                // The control's source is cleared as well, so it stops offering the old list (a
                // multi-line description has no autocomplete box, and no list).
                if (mnTxtDescripcion.CampoAutoCompletado != null) mnTxtDescripcion.CampoAutoCompletado.AutoCompleteCustomSource = null;
            }

           

            #region Plan de Trabajo
            /// <summary>
            /// Derives the work-plan state from the last filled month and the evolution from the
            /// difference between the last and first filled months.
            /// </summary>
            private void CalcularEvolucionYEstado()
            {
                Meses mesIni = Meses.Enero;
                Meses mesFin = Meses.Diciembre;
                // Enum.Parse throws ArgumentException if the stored text is not a Meses member
                // name. An empty or null text keeps the default month.
                if (!string.IsNullOrEmpty(_mesIniPIA)) mesIni = (Meses) Enum.Parse(typeof (Meses), _mesIniPIA);
                if (!string.IsNullOrEmpty(_mesFinPIA)) mesFin = (Meses)Enum.Parse(typeof(Meses), _mesFinPIA);

                // Outside a work plan, only the month range is parsed and nothing is shown.
                if (planTrabajo)
                {
                    decimal InicialEvo = 0;
                    ComboBox campoMesIni = null;
                    ComboBox campoMesFin = null;
                    //uso dos variables 'for' para acotar el proceso
                    for (int mes = (int) mesIni; string.IsNullOrEmpty( (campoMesIni = ObtenerControlEstadoMes(mes)) == null ? null : campoMesIni.Text) && mes < 11; mes++) { }
                    // Walks backward from the end month to the last combo with text, going no
                    // lower than month 2.
                    for (int mes = (int) mesFin; string.IsNullOrEmpty((campoMesFin = ObtenerControlEstadoMes(mes)) == null ? null : campoMesFin.Text) && mes > 2; mes--) { }
                    decimal inicial = 0;
                    decimal final = 0;
                    
                    // The number before the first '%' is parsed. For example, "75%" gives 75.
                    // decimal.Parse throws FormatException on text that is not numeric.
                    if (campoMesFin != null && !string.IsNullOrEmpty(campoMesFin.Text)) final = decimal.Parse(campoMesFin.Text.Split('%')[0]);
                    if (campoMesIni != null && !string.IsNullOrEmpty(campoMesIni.Text)) inicial = decimal.Parse(campoMesIni.Text.Split('%')[0]);

                    // For example, month 3 at "40%" and month 9 at "75%" give a state of 75.00 and
                    // an evolution of 35.00. If no month is filled, both values are 0.00.
                    InicialEvo = final - inicial;
                    mnTxtEstadoPIA.Text = string.Format("{0:0.00}", final);
                    mnTxtEvolucionPIA.Text = string.Format("{0:0.00}", InicialEvo);
                }
            }

            /// <summary>
            /// Maps month numbers 1 to 12 to the twelve state combos. Any other number returns
            /// null, and the loops above treat null as empty.
            /// </summary>
            private ComboBox ObtenerControlEstadoMes(int mes)
            {
                switch (mes)
                {
                    case 1: return mnCmbEstado.CampoCombo;
                    case 2: return mnCmbEstado2.CampoCombo;
                    case 3: return mnCmbEstado3.CampoCombo;
                    case 4: return mnCmbEstado4.CampoCombo;
                    case 5: return mnCmbEstado5.CampoCombo;
                    case 6: return mnCmbEstado6.CampoCombo;
                    case 7: return mnCmbEstado7.CampoCombo;
                    case 8: return mnCmbEstado8.CampoCombo;
                    case 9: return mnCmbEstado9.CampoCombo;
                    case 10: return mnCmbEstado10.CampoCombo;
                    case 11: return mnCmbEstado11.CampoCombo;
                    case 12: return mnCmbEstado12.CampoCombo;
                    default: return null;
                }
            }
            #endregion
            /// <summary>
            /// Indica si se marcará toda la actuación como leído o no
            /// </summary>
            private void CargarValorLeido(IActuacion actuacion)
            {
                // When the read-tracking setting is off, the cache is not loaded and the checkbox
                // is left untouched.
                if (configuracion.bVerLeidoSeg)
                {
                    // The cache keys are user codes. Its values are the texts joined into the
                    // tooltip.
                    _cacheUsuariosLeido = Modelo.Factorias.Servicios.ServicioHistorial.ObtenerUsuariosMarcaLeidoActuacion(instancia, numEmpresa, actuacion);
                    // With no readers, the tooltip and the checkbox keep their current state.
                    if (_cacheUsuariosLeido.Count > 0)
                    {
                        chkLeido.MNToolTip = toolTip1;
                        chkLeido.MNToolTipText = string.Join(", ", _cacheUsuariosLeido.Values);
                        // The box is checked only if the current user is among those who marked
                        // the action as read.
                        chkLeido.CampoCheck.Checked = _cacheUsuariosLeido.ContainsKey(AppContext.AppContext.Codusu);
                    }
                }
            }

            private void GuardarValorLeido(IActuacion actuacion)
            {
                if (configuracion.bVerLeidoSeg)
                {
                    int usuario = AppContext.AppContext.Codusu;
                    // A negative user code saves nothing.
                    if (usuario < 0)
                        return;

                    if (chkLeido.CampoCheck.Checked)
                    {
                        // The service is called only when the checkbox differs from the cached
                        // state, so an unchanged mark is not written again.
                        if (!_cacheUsuariosLeido.ContainsKey(usuario))
                            Modelo.Factorias.Servicios.ServicioHistorial.MarcarComoLeidaActuacion(instancia, numEmpresa, actuacion, usuario, true, true);
                    }
                    else
                    {
                        if (_cacheUsuariosLeido.ContainsKey(usuario))
                            Modelo.Factorias.Servicios.ServicioHistorial.MarcarComoLeidaActuacion(instancia, numEmpresa, actuacion, usuario, false, true);
                    }
                }
            }

            private int? ObtenerCosteTrabajador()
            {
                // Returns the selected cost type id. An empty combo text or a selected value of -1
                // or less gives null.
                if (!string.IsNullOrEmpty(mnCbxTipoCosteTrabajador.CampoCombo.Text))
                {
                    if (Convert.ToInt32(mnCbxTipoCosteTrabajador.CampoCombo.SelectedValue) > -1)
                    {
                        return Convert.ToInt32(mnCbxTipoCosteTrabajador.CampoCombo.SelectedValue);
                    }
                    else
                        return null;
                }
                else
                    return null;
            }

            /// <summary>
            /// Guarda en los recordatorios de la actuación, los recordatorios activados y configurados en la pestaña correspondiente del formulario.
            /// </summary>
            /// <param name="actu"></param>
            /// <param name="esExp"></param>
            private void GuardarRecordatorios(IActuacion actu, bool esExp)
            {
                //si mostramos la pestaña de envíos automáticos, la actuación se modifica desde el estado de los checkboxs y fechas asignadas.
                //Si no mostramos la pestaña, conservamos los recordatorios que ya tuviera la actuación
                if (tabGrupos.TabPages.Contains(tabEnviosAutomaticos))
                    recordatorios1.GuardarDatos(actu, esExp);
                else
                    actuacion.Recordatorios = null;
            }

            /// <summary>
            /// Muestra la alerta del cliente si procede
            /// </summary>
            /// <returns>true si se ha mostrado la alerta</returns>
            private bool DoMostrarAlerta()
            {
                bool alertaMostrada = false;
                // The alert is shown only when alerts are enabled and there is alert text.
                if (MostrarAlerta && !string.IsNullOrEmpty(_textoAlerta))
                {
                    frmAlertaCliente frmAlerta = new frmAlertaCliente(_textoAlerta);
                    // ShowDialog is modal, so the caller waits until the alert is closed.
                    frmAlerta.ShowDialog();
                    alertaMostrada = true;
                }
                return alertaMostrada;
            }

            private void configuracionesGeneralesToolStripMenuItem_Click(object sender, EventArgs e)
            {
                bool loginOK = false;
                // The operator named "Supervisor" is looked up here and used to open the settings
                // in both supervisor branches.
                Operador supervisor = Modelo.Factorias.Servicios.ServicioOperador.buscarOperador(AppContext.AppContext.instancia, "Supervisor", false);
                if (AppContext.AppContext.operador.EsSupervisor)
                {
                    loginOK = true;
                    EnviarDatos.AbrirConfigGenerales(supervisor, AppContext.AppContext.numEmpresa, "Historial", null, null, null, null);
                }
                else
                {
                    // Non-supervisors get a login dialog. A successful login runs this handler,
                    // which opens the settings as the supervisor and clears the configuration
                    // cache.
                    frmLoginWelleTo.MostrarLogin(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, new frmLoginWelleTo.LoggedInEventHandler((send, args) =>
                    {
                        EnviarDatos.AbrirConfigGenerales(supervisor, AppContext.AppContext.numEmpresa, "Historial", null, null, null, null);
                        ServicioComun.limpiarCacheConfiguracion();
                        loginOK = true;
                    }), true, null, null);
                }
                // If the login handler has not run by the time MostrarLogin returns, the settings
                // open under the current operator instead, and the cache is cleared.
                if (!loginOK)
                {
                    EnviarDatos.AbrirConfigGenerales(AppContext.AppContext.operador, AppContext.AppContext.numEmpresa, "Historial", null, null, null, null);
                    ServicioComun.limpiarCacheConfiguracion();
                }
            }

            private void CampoFecha_DateTimeChanged(object sender, EventArgs e)
            {
                // Both handlers are detached while the day count is set, so neither runs in
                // response to this update. They are reattached afterwards.
                upDownDias.ValueChanged -= upDownDias_ValueChanged;
                mnDtActuacion.CampoFecha.EditValueChanged -= CampoFecha_DateTimeChanged;
                // The count covers the working days from the start date to the action date, using
                // the judicial working-day setting.
                int dias = Modelo.Factorias.Servicios.ServicioExpedientes.diasLaborables(mnDtAlta.CampoFecha.DateTime, mnDtActuacion.CampoFecha.DateTime, instancia, numEmpresa, inumexp, iyear, configuracion.bdiashabilesjuzga);
                upDownDias.Value = dias;
                upDownDias.ValueChanged += upDownDias_ValueChanged;
                mnDtActuacion.CampoFecha.EditValueChanged += CampoFecha_DateTimeChanged;
            }

            /// <summary>
            /// Changing the start date recalculates the action date from the day counter and the
            /// working-days checkbox. The same detach and reattach guard is used here.
            /// </summary>
            private void mnDtAlta_EditValueChanged(object sender, EventArgs e)
            {
                upDownDias.ValueChanged -= upDownDias_ValueChanged;
                mnDtActuacion.CampoFecha.EditValueChanged -= CampoFecha_DateTimeChanged;
                CalcularFechaActuacion(upDownDias, mnChkDiasHabiles.CampoCheck, mnDtActuacion.CampoFecha);
                upDownDias.ValueChanged += upDownDias_ValueChanged;
                mnDtActuacion.CampoFecha.EditValueChanged += CampoFecha_DateTimeChanged;
            }

            private void CargarComboAvisos()
            {
                try
                {
                    // BeginUpdate holds back repainting while the items are added. EndUpdate sits
                    // in finally so repainting resumes even if loading throws.
                    mncbxEmergente.CampoCombo.BeginUpdate();
                    // Only the description texts are added, in the order GetDescriptionList
                    // returns them.
                    foreach (KeyValuePair<TipoAvisoActuacion, string> aviso in Modelo.Conversores.EnumInfo.GetDescriptionList<TipoAvisoActuacion>())
                        mncbxEmergente.CampoCombo.Items.Add(aviso.Value);
                    mncbxEmergente.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
                }
                finally
                {
                    mncbxEmergente.CampoCombo.EndUpdate();
                }
            }
        }
}
