/*
 * Moves hearing-test (audiometry) values between the editor's four ear-measurement panels, its
 * tests panel and an audioMetria record. It loads that record for a client actuation, saves it
 * through the audiometry service and shows it as a chart. Controls are matched to data by name:
 * the control name is uppercased and stripped of "MNC", then searched for among dictionary keys
 * when filling, or joined to the panel name to form a property name when reading back. The same
 * partial class checks the form before saving, undoes autosave work and transfers when the form
 * closes, and builds a periodic series of actuations. It also adds stock articles as concepts and
 * handles the timer, order number and cancel fields. Closing runs FormClosing, which may revert or
 * confirm work, and then FormClosed, which raises ActuacionGuardada only on an OK result.
 */
using Comun;
using Comun.Auxiliar;
using Comun.Audiometria;
using Comun.Clientes.Auxiliar;
using Comun.Facturas;
using Comun.Historial;
using Comun.Historial.Auxiliar;
using Comun.Pestañas;
using Comun.Poderes;
using Controles;
using Modelo;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


namespace Comun {
   using static Modelo.Factorias.Servicios;
   public partial class frmEditarActuacion : MNMultipleForm, IRefrescable {

        private void btnGraficoAudiometria_Click(object sender, EventArgs e)
        {        
            // The actuation is cast straight to segcli, so this button needs a client actuation;
            // any other runtime type throws InvalidCastException here.
            var Cli = serviciocliente.buscarCliente(instancia, numEmpresa, ((segcli)actuacion).icodcli);
            // If every audiometry field is blank, no chart opens and the user gets no message.
            if (!AudiometriaEditada())
                return;

            if (Cli != null)
            {
                // Copies the values now on screen into audiometri before the zones are read, so
                // the chart shows unsaved edits as well as stored ones; if audiometri was null,
                // ObtenerCamposForms creates it.
                CargarCamposAudiometForm();

                // Each call returns one zone's field-to-value dictionary; the zones are fetched
                // AOD, AOI, OOD, OOI but passed to the chart constructor in the order OOI, OOD,
                // AOI, AOD.
                var datosAOD = servicioAudiometria.ObtenerCamposPorPropiedadAudioMet(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.AOD.ToString(), audiometri);
                var datosAOI = servicioAudiometria.ObtenerCamposPorPropiedadAudioMet(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.AOI.ToString(), audiometri);
                var datosOOD = servicioAudiometria.ObtenerCamposPorPropiedadAudioMet(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.OOD.ToString(), audiometri);
                var datosOOI = servicioAudiometria.ObtenerCamposPorPropiedadAudioMet(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.OOI.ToString(), audiometri);


                frmGraficaAudiometria frmAudiome = new frmGraficaAudiometria(datosOOI, datosOOD, datosAOI, datosAOD, Cli.snombrecli, actuacion.dfechaact);
                frmAudiome.ShowDialog();

            }
        }
        #region Audiometria
        /// <summary>
        /// Método para cargar los datos de la Audiometria en la pestañas correspondien.
        /// </summary>
        private void CargarAudiometria()
        {           
            // Uses exact type equality, so only an object whose runtime type is segcli qualifies,
            // and only when audiometry is enabled in the configuration.
            if (configuracion.bverAudiometria && actuacion.GetType() == typeof(segcli))
            {
                audiometri = servicioAudiometria.BuscarAudioMetria(instancia, numEmpresa, ((segcli)actuacion).icodcli, ((segcli)actuacion).dfechaact, ((segcli)actuacion).linea);
                // When no record is stored for this client, date and line, the panels keep their
                // current values and audiometri stays null.
                if (audiometri == null)
                    return;

                foreach (var item in pnlAudiometria.Controls)
                {
                    // Each measurement panel's Name is passed as the zone key, the same value
                    // ObtenerCamposForms later uses as the property prefix when reading back.
                    if (typeof(pnlMedidasAudiometria) == item.GetType())
                    {
                        var datosOD =servicioAudiometria.ObtenerCamposPorPropiedadAudioMet(((pnlMedidasAudiometria)item).Name, audiometri,false);
                        // A measurement panel keeps its fields inside its first child control, so
                        // that nested collection is the one filled.
                        RellenarCamposForms(datosOD, ((pnlMedidasAudiometria)item).Controls[0].Controls);
                    }
                }

                // A null zone is used for the tests panel, matching the null prefix that
                // CargarCamposAudiometForm uses for the same panel.
                var datosPruebas = servicioAudiometria.ObtenerCamposPorPropiedadAudioMet(null, audiometri,false);
                RellenarCamposForms(datosPruebas, pnlPruebasAudiome.Controls);
            }
        }


        /// <summary>
        /// Método pasar los datos de los formurarios de la Audiometria a la Audiometria y guardarlos 
        /// en la db.
        /// </summary>
        /// <param name="actuacion">Actuacion</param>
        /// <returns></returns>
        private bool GuardarAudiometria(IActuacion actuacion)
        {
            // Saves only for non-expediente client actuations with audiometry enabled and at least
            // one field filled; otherwise it returns false and leaves the database alone. For
            // example, a form whose audiometry fields are all blank stores nothing.
            if (!esExpediente && configuracion.bverAudiometria && actuacion.GetType() == typeof(segcli) && AudiometriaEditada())
            {
                //Obtenemos los datos de la actuacion;
                int icodcli = ((segcli)actuacion).icodcli;
                DateTime dfechaact = ((segcli)actuacion).dfechaact;
                int linea = ((segcli)actuacion).linea;

                // Reloads from the database instead of trusting the in-memory audiometri, so the
                // choice between create and update follows what is actually stored under this
                // client, date and line.
                audiometri = servicioAudiometria.BuscarAudioMetria(instancia, numEmpresa, ((segcli)actuacion).icodcli, ((segcli)actuacion).dfechaact, ((segcli)actuacion).linea);
                bool actualizar = audiometri != null;
                
                if (!actualizar)
                    audiometri = new audioMetria();

                // The key fields are copied from the actuation so a new record is linked to it; an
                // existing record found by the same keys gets the same values back.
                audiometri.idCodcli = icodcli;
                audiometri.dfechaact = dfechaact;
                audiometri.linea = linea;

                //Actualizar o crear en la DB
                CargarCamposAudiometForm();
                // A record that did not exist is created; one that was found is updated.
                // Exceptions from either service call propagate to the caller.
                if (actualizar==false)
                {
                    servicioAudiometria.crearAudiometria(instancia, numEmpresa, audiometri);
                }
                else
                {
                    servicioAudiometria.actualizarAudiometria(instancia, numEmpresa, audiometri);
                }
                // True means a write was issued, not that any particular value changed.
                return true;
            }
            else
            return false;
        }
        /// <summary>
        /// Método para recuperar los datos de los formularios  y cargarlos en la clase audiometri
        /// </summary>
        private void CargarCamposAudiometForm()
        {
            // audiometri is reassigned on every pass: the first call may create a new record when
            // it is null, and later calls keep filling that same object with each panel's Name as
            // prefix.
            foreach (var item in pnlAudiometria.Controls)
            {
                if (typeof(pnlMedidasAudiometria) == item.GetType())
                {
                    audiometri = ObtenerCamposForms(audiometri, ((pnlMedidasAudiometria)item).Name, ((pnlMedidasAudiometria)item).Controls[0].Controls);
                }
            }
            // Test fields have no prefix, so their property name is just the control name without
            // "MNC".
            audiometri = ObtenerCamposForms(audiometri, null, pnlPruebasAudiome.Controls);

        }

        //Metodo para saber si la audiometria esta editada.
        private bool AudiometriaEditada()
        {
            // Returns true at the first MNCampo in a measurement or tests panel whose value is not
            // null or empty text; a value of "0" or a single space already counts as edited.
            foreach (var panel in pnlAudiometria.Controls)
            {
                if (panel.GetType() == typeof(pnlMedidasAudiometria) || panel.GetType() == typeof(Comun.Audiometria.pnlPruebasAudiometria))
                {
                    // A measurement panel keeps its fields inside its first child control; the tests panel holds its own
                    // (as CargarCamposAudiometForm reads them).
                    foreach (var item in panel is Comun.Audiometria.pnlPruebasAudiometria pruebas ? pruebas.Controls : ((UserControl)panel).Controls[0].Controls)
                    {
                        if (typeof(MNCampo) == item.GetType())
                        {
                            var valor = ((MNCampo)item).Valor;
                            if (String.IsNullOrEmpty(valor?.ToString()))
                                continue;
                            else
                                return true;
                        }
                    }
                }
            }
            // Reached when no field has a value, or when the container holds neither kind of
            // panel.
            return false;
        }

        /// <summary>
        /// Relleno de controles de una forms con un diccionario con los nombre de los controles y sus valores. 
        /// </summary>
        /// <param name="tipoZona">keys(Nommbres de los controles)  values(Value de los controles)</param>
        /// <param name="controls">Control Collecion de los controles para buscar los campos</param>
        public void RellenarCamposForms(Dictionary<string, string> tipoZona, Control.ControlCollection controls)
        {
            
            // Only MNCampo controls are filled; every other control in the collection is ignored.
            foreach (var item in controls)
            {
                if (typeof(MNCampo) == item.GetType())
                {
                    try
                    {
                        // Matching uses containment, not equality: after uppercasing, the first
                        // dictionary key (in enumeration order) that contains the control name
                        // without "MNC" supplies the value. A control named "mncHz500" therefore
                        // takes its value from any key containing "HZ500".
                        var aux = tipoZona.First(p => p.Key.ToUpper().Contains(((MNCampo)item).Name.ToUpper().Replace("MNC", "")));
                        ((MNCampo)item).Valor = aux.Value;
                    }
                    catch
                    {
                        // First throws when no key matches, and a null key also throws; both cases
                        // skip the control and leave its value as it was.
                        continue;
                    }
                   
                }
            }
                
        }

        /// <summary>
        /// Método para recuperar los datos de la form y cargarlo en la Instancia de la audiometria 
        /// </summary>
        /// <param name="audiometr"></param>
        /// <param name="prefijo"></param>
        /// <param name="controls"></param>
        /// <returns></returns>
        public audioMetria ObtenerCamposForms(audioMetria audiometr, string prefijo, Control.ControlCollection controls)
        {
            // A null record is replaced by a new one, which lets CargarCamposAudiometForm start
            // from an empty audiometri and keep passing the result back in.
            if (audiometr == null)
                audiometr = new audioMetria();

            var props = new Dictionary<string, string>();
            var myPropertyInfo = typeof(audioMetria).GetProperties().ToList();
            try
            {
                foreach (var item in controls)
                {
                    if (item.GetType() != typeof(MNCampo))
                    {
                        continue;
                    }

                    if (((MNCampo)item).Name.ToUpper().Contains(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoPruebas.Imp.ToString()))
                        Debug.WriteLine("");
                    Debug.WriteLine(((MNCampo)item).Name.ToUpper());

                    // Only fields whose uppercased names contain "HZ" or the name of the LRET, VaD
                    // or Imp test type are copied; other fields in the collection are not read.
                    if (typeof(MNCampo) == item.GetType() && 
                        (((MNCampo)item).Name.ToUpper().Contains("HZ") ||
                        ((MNCampo)item).Name.ToUpper().Contains(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoPruebas.LRET.ToString()) ||
                        ((MNCampo)item).Name.ToUpper().Contains(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoPruebas.VaD.ToString().ToUpper()) ||
                        ((MNCampo)item).Name.ToUpper().Contains(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoPruebas.Imp.ToString().ToUpper()))         
                        )
                    {

                        // The property name is the prefix plus the uppercased control name without
                        // "MNC"; e.g. prefix "AOD" and control "mncHz1000" give "AODHZ1000".
                        // GetProperty ignores case, but the audioMetria property must have
                        // that name, or the null result makes SetValue throw and the whole
                        // read fails.
                        var propiedad = prefijo + ((MNCampo)item).Name.ToUpper().Replace("MNC", "");
                        var valor = ((MNCampo)item).Valor;
                        var propiedadInfo = audiometr.GetType().GetProperty(propiedad, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

                        // A blank field writes null, which clears any stored value, so the target
                        // property has to accept null.
                        if (String.IsNullOrEmpty(valor?.ToString()))
                        {
                            propiedadInfo.SetValue(audiometr, null);
                        }
                        else
                        {
                            // When TryParse fails, val stays 0, so text such as "abc" or "12.5" is
                            // stored as 0 rather than rejected.
                            int val = 0;
                            int.TryParse( ((MNCampo)item).Valor.ToString(), out val);
                            propiedadInfo.SetValue(audiometr, val);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is written to the log in full and then replaced by an exception
                // carrying only a generic message, so callers see that message and the details are
                // in the log.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.Error);
                throw new Exception("Error al Obtener Campos Por Nombre");
            }
            return audiometr;
        }
        #endregion


        #region Contador
        /// <summary>
        /// Actualiza el estado del timer y del botón según su estado.
        /// </summary>
        /// <param name="start">true inicia el timer, false lo para</param>
        private void actualizarContador(Boolean start)
        {
            // Stopping before starting restarts the timer's interval. The tooltip always names the
            // action the button will perform next.
            if (start)
            {
                timerContador.Stop();
                timerContador.Start();
                toolTip1.SetToolTip(btnContador, "Parar Contador");
            }
            else
            {
                timerContador.Stop();
                toolTip1.SetToolTip(btnContador, "Iniciar Contador");
            }
        }
        #endregion


        /// <summary>
        /// Comprueba si hay errores en la actuación y devuelve el mensaje correspondiente en caso de que sí los haya.
        /// </summary>
        /// <param name="error">Mensaje de error a mostrar en el MessageBox pertinente</param>
        /// <returns>True si hay errores, false en caso contrario</returns>
        private bool hayErrores(out string error)
        {
            // The checks run in a fixed order and the first failure is returned; a blank
            // description also moves focus to that field.
            if (Cadenas.strVacio(mnTxtDescripcion.Text))
            {
                error = "No se puede dejar la descripción en blanco.";
                mnTxtDescripcion.Focus();
                return true;
            }

            // The order number is checked for duplicates only when its panel is visible and the
            // selected type is a work-order actuation.
            if (pnlNumOrden.Visible && ServicioHistorial.esActuacionOrdenTrabajo(this.mnCbxTipoActuacion.CampoCombo.Text))
            {
                // Blank text becomes null. Non-numeric text would make Convert.ToInt32 throw;
                // txtNumOrden_KeyPress only lets digits and backspace be typed.
                int? num = (!mnTxtNumOrden.Text.Trim().Equals("")) ? (int?)Convert.ToInt32(mnTxtNumOrden.Text) : null;
                if (ServicioHistorial.ExisteNumOrdenSeg(instancia, numEmpresa, num, actuacion, this.crearNueva))
                {
                    error = "El número de orden ya existe.";
                    mnTxtNumOrden.Focus();
                    return true;
                }
            }

            // Which selection must exist depends on the mode: expediente codes, opportunity codes,
            // or client codes. In client mode a list holding a single negative code, such as [-1],
            // also counts as no card chosen.
            if ((esExpediente && codigosExp.Count == 0) || (esOportunidad && codigosOportClient.Count == 0) ||
                (!esExpediente && !esOportunidad && (codigosCliente.Count == 0 || (codigosCliente.Count == 1 && codigosCliente[0] < 0))))
            {
                error = "Seleccione una ficha para la actuación.";
                return true;
            }

            // The daily limit applies only when both "done" and TR are checked, the operator is
            // not a supervisor and the limit is enabled for that operator.
            if (mnChkRealizada.CampoCheck.Checked && mnChkTr.CampoCheck.Checked)
            {
                if (!operador.EsSupervisor && operador.bActivarLimiteHorasActuacionTR)
                {
                    // A user number of zero or less skips the limit check.
                    int numUsuario = Convert.ToInt32(mnTxtNumUsuario.CampoNumero.Text);

                    if (numUsuario > 0)
                    {
                        DateTime fechaTR = mnDtRealizacion.CampoFecha.DateTime;
                        int tiempoExistente = ServicioHistorial.obtenerActuacionesUsuario(instancia, numEmpresa, numUsuario, fechaTR);
                        // An empty time field counts as 0 seconds.
                        int tiempoAInsertar = mnTxtTiempo.CampoTiempo.TotalSeconds ?? 0;

                        // The limit is 8 * 60 * 60 = 28800 seconds. For example, 27000 seconds
                        // already logged plus 3600 new gives 30600, which fails; a total of
                        // exactly 28800 passes.
                        if (tiempoExistente + tiempoAInsertar > (8 * 60 * 60))
                        {
                            error = ServicioHistorial.LIMITE_8HORAS_TR;
                            return true;
                        }
                    }
                }
            }

            // The out parameter must be set on every path, so it is null when there is no error.
            error = null;
            return false;
        }

        /// <summary>
        /// Deletes the default actuation from the database. Anything that is not a segcli is cast
        /// to segexp, so any other type throws here.
        /// </summary>
        private void eliminarActuPorDefecto()
        {
            if (actuacionalmostrar is segcli)
            {
                segcli cli = (segcli)actuacionalmostrar;
                ServicioHistorial.borrarActuacionCliente(instancia, numEmpresa, cli.icodcli, actuacionalmostrar.dfechaact, actuacionalmostrar.linea, false, false);
            }
            else //Es expediente
            {
                segexp exp = (segexp)actuacionalmostrar;
                ServicioHistorial.borrarActuacionExpediente(instancia, numEmpresa, exp.inumexp, exp.iyear, actuacionalmostrar.dfechaact, actuacionalmostrar.linea, false, false);
            }
        }

        /// <summary>
        /// Resets the transfer target to the codes held before the transfer, then calls
        /// traspasarActuacion with the codes the actuation was moved to.
        /// </summary>
        private void revertirTraspaso()
        {
            _idctoTraspasar = icodPrevioTraspaso;
            _iyearTraspasar = iyearPrevioTraspaso;
            traspasarActuacion(true, icodTrasTraspaso, iyearTrasTraspaso);
        }

        /// <summary>
        /// A null autosave date means nothing was autosaved, so there is nothing to undo.
        /// </summary>
        private void revertirAutoguardado()
        {
            if (!dfechaact_clave.HasValue)
                return;

            // For a new actuation, the row written by autosave is deleted using the key fields
            // recorded for it.
            if (crearNueva)
            {
                if (esExpediente)
                {
                    ServicioHistorial.borrarActuacionExpediente(instancia, numEmpresa, inumexp_clave, iyear_clave, dfechaact_clave.Value,
                        linea_clave, false, false);
                }
                else
                {
                    ServicioHistorial.borrarActuacionCliente(instancia, numEmpresa, icodcli_clave, dfechaact_clave.Value, linea_clave,
                        false, false);
                }
            }
            else
            {
                // For an existing actuation, any transfer other than the first one is undone
                // first, and then actuOriginal is written back under the autosaved line.
                if (!primerTraspaso)
                    revertirTraspaso();

                actuOriginal.linea = linea_clave;

                if (esExpediente)
                {
                    // In the expediente branch the record takes the current date and the original
                    // date goes as the previous date. The client branch keeps actuOriginal's own
                    // date and passes the current date as dfechaactAnt.
                    DateTime dfechaactAnt = actuOriginal.dfechaact;
                    actuOriginal.dfechaact = actuacion.dfechaact;
                    ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (segexp)actuOriginal,
                        dfechaactAnt, false, false);
                }
                else
                {
                    ServicioHistorial.actualizarActuacionCliente2(instancia, numEmpresa, (segcli)actuOriginal,
                        dfechaactAnt: actuacion.dfechaact);
                }
            }
        }

        private void frmEditarActuacion_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The whole autosave decision runs only when cerrar is set; the cleanup further down
            // runs on every close.
            if (cerrar)
            {
                grabarYSeguir = false;

                if (autoGuardadoActivo)
                {
                    // Cancelling undoes the autosave. Otherwise a transfer that was neither the
                    // first automatic one nor cross-type needs confirmation, and answering No
                    // reverts it.
                    if (cancelar)
                    {
                        revertirAutoguardado();
                    }
                    else if (!primerAutoTraspaso && !traspasoCruzado)
                    {
                        if (MessageBoxHelper.ShowQuestion("ATENCIÓN: se va a traspasar 1 ACTUACIÓN." + Environment.NewLine + "¿Deseas continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            MessageBox.Show("Se ha traspasado 1 ACTUACIÓN", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            revertirTraspaso();
                        }
                    }
                    else if (traspasoCruzado)
                    {
                        // A cross-type transfer is completed at close with
                        // traspasarActuacion(false).
                        traspasarActuacion(false);
                    }
                }
            }

            // Any result other than OK clears actuacion, so code reading it after a cancel gets
            // null.
            if (DialogResult != DialogResult.OK)
                actuacion = null;

            // Stops the timer and resets the button tooltip whatever way the form is closed.
            actualizarContador(false);

            // A default actuation created when the form was opened from the agenda is deleted
            // unless Accept was clicked.
            if (crearactualmostrar && !this.aceptarclick && _desdeAgenda)
            {
                eliminarActuPorDefecto();
            }
        }
       

        private void frmEditarActuacion_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The window is hidden before ActuacionGuardada is raised, so its handlers run with
            // the editor already out of view.
            Visible = false;

            if (ActuacionGuardada != null && DialogResult == DialogResult.OK) ActuacionGuardada(actuacion);
        }

        /// <summary>
        /// Returns the stored order for the attendance-control actuation type of this expediente
        /// and year, or 1 when none exists.
        /// </summary>
        int GetIcontnumordenclases()
        {

            var tipoActuacionControlAsistencia = TipoActControlAsistencia;
            var orden =ServicioHistorial.ObtenerOrdenPorTipoActuacionYExpediente(instancia, numEmpresa, inumexp, iyear, tipoActuacionControlAsistencia);

            return (orden ?? 1);
        }
        private void MostrarNumOrden(Boolean bmostrar)
        {
            pnlNumOrden.Visible = bmostrar;
            // Individually managed actuations take their number from GetIcontnumordenclases; all
            // others use icontnumorden. Hiding the panel also clears the number.
            if (bmostrar)
                mnTxtNumOrden.Text = EsActuacionGestionIndividual ? GetIcontnumordenclases().ToString() : icontnumorden.ToString();
            else
                mnTxtNumOrden.Text = "";
        }

        private void txtNumOrden_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 8 is backspace; any key that is not a digit or backspace is swallowed.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
                e.Handled = true;
        }

        private void txtFechaAviso_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Backspace clears the whole date rather than deleting one character.
            if (e.KeyChar == Convert.ToChar(Keys.Back))
            {
                mnTxtFechaAviso.CampoFecha.EditValue = null;
                e.Handled = true;
            }
        }

        private void cbxTipoActuacion_TextChanged(object sender, EventArgs e)
        {
            // The type "Recobro" does not change the tab manager's entity type, which keeps its
            // previous value; the order number, cost fields and tabs are still re-evaluated.
            if(this.mnCbxTipoActuacion.CampoCombo.Text != "Recobro")
               gestorPestañas.tipoEntidad = this.mnCbxTipoActuacion.CampoCombo.Text;

            MostrarNumOrden(ServicioHistorial.esActuacionOrdenTrabajo(this.mnCbxTipoActuacion.CampoCombo.Text) || EsActuacionGestionIndividual);
            MostrarElementosCoste();
            cargarPestañaAlumnos();
            cargarPestañaPacientes();
            cargarPestañaClientes(); 
        }

        private void mnCbxTipoCosteTrabajador_SelectedIndexChanged(object sender, EventArgs e)
        {
            ActualizaImporte();
        }


        protected void cbPeriodicas_Callback(object source, Object e)
        {
        }

        private bool cumpleRequisitosMostrarAltaPeriodica()
        {
            // Periodic registration needs a single card, a new actuation and the configuration
            // flag equal to 1.
            return esFichaUnica() && crearNueva && configuracion.bveraltaperiodica == 1;
           
        }

        private void btnAltaPeriodica_Click(object sender, EventArgs e)
        {
            // With listaUsuarios null, the comparison with 1 is false, so this guard lets the
            // action continue.
            if (listaUsuarios?.Count > 1)
            {
                MessageBoxHelper.ShowInfo($"No es posible realizar un alta periódica con más de un usuario seleccionado. Selecciona un único usuario.");

                return;
            }

            if (pnlPestañaDocumentacion.TieneAdjuntos)
            {
                MessageBoxHelper.ShowInfo($"No es posible realizar un alta periódica con adjuntos. Elimina los adjuntos primero.");

                return;
            }

            // The same validation as a normal save runs first; on any error the user sees the
            // message and nothing is written.
            if (hayErrores(out string error))
            {
                MessageBoxHelper.ShowError(error);
            }
            else
            {
                if (autoGuardadoActivo)
                {
                    // Requests cancellation of the background autosave and marks it as not running
                    // before the form data is collected.
                    autoGuardado.CancelAsync();
                    autoguardadocorriendo = false;
                }
                RecuperarDatos();

                if (configuracion.bmostrarplazos && esExpediente)
                {
                    guardarDatosPestanaPlazos();
                }

                bool diasHabilesBool = mnChkDiasHabiles.CampoCheck.Checked || configuracion.diashabiles == 1;
                // A fechaActuacion still at DateTime.MinValue is replaced by the date from the
                // actuation date picker.
                fechaActuacion = fechaActuacion != DateTime.MinValue ? fechaActuacion : mnDtActuacion.CampoFecha.DateTime.Date;

                // With the agenda option checked, the series dialog starts on the actuation date;
                // otherwise it starts today.
                var fecha = mnChkAgenda.CampoCheck.Checked ? fechaActuacion : DateTime.Today;


                formSeleccionarPeriodicidad frmSel = new formSeleccionarPeriodicidad(instancia, numEmpresa, operador, false, mnChkDiasHabiles.CampoCheck.Checked, fecha, false);

                DateTime horaIni;
                DateTime horaFin;

                // Joins a fixed date with the hours and minutes taken from positions 0–1 and 3–4
                // of the time text, so "09:30" gives 09 and 30. If parsing fails the dialog keeps
                // its own hour, and text shorter than five characters makes Substring throw.
                if (DateTime.TryParse("30/12/1899 " + mnTxtHoraInicio.CampoTiempo.Text.Substring(0, 2) + ":" + mnTxtHoraInicio.CampoTiempo.Text.Substring(3, 2), out horaIni))
                    frmSel.HoraIni = horaIni;

                if (DateTime.TryParse("30/12/1899 " + mnTxtHoraFinal.CampoTiempo.Text.Substring(0, 2) + ":" + mnTxtHoraFinal.CampoTiempo.Text.Substring(3, 2), out horaFin))
                    frmSel.HoraFin = horaFin;


                if (frmSel.ShowDialog() == DialogResult.OK)
                {
                    grabarYSeguir = false;

                    // When a classroom is set and the dates clash, the method returns and the
                    // editor stays open.
                    if (!Cadenas.strVacio(aula))
                    {
                        // The check uses the first expediente code and year, or the first client
                        // code with 0 as the second value.
                        if (!ActuacionAuxiliar.PermitirActuacionEnAula(instancia, numEmpresa, configuracion, aula, frmSel.Fechas, frmSel.HoraIni.Value, frmSel.HoraFin.Value, esExpediente ? codigosExp[0][0] : FirstCodigoCliente, esExpediente ? codigosExp[0][1] : 0))
                            return;
                    }

                    if (configuracion.bmostrarplazos && esExpediente)
                    {
                        crearActuacionVencimientoPlazo(actuacion);

                        if (configuracion.bvertipoplazo_senalamiento)
                            crearActuacionSenalamientoPlazo(actuacion);
                    }

                    // Pupil and patient lists stay empty unless their tabs are present in
                    // tabGrupos.
                    List<ISegexpClientes> clientes = new List<ISegexpClientes>();
                    List<ISegexpClientes> pacientes = new List<ISegexpClientes>();
                    if (tabGrupos.TabPages.Contains(tabAlumnos))
                        clientes = pnlPestañaAlumnos.ISegexpClientesParaPeriodicas(instancia, numEmpresa, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
                    if (tabGrupos.TabPages.Contains(tabPacientes))
                        pacientes = pnlPestañaPacientes.ISegexpClientesParaPeriodicas(instancia, numEmpresa, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
                    GuardarRecordatorios(actuacion, esExpediente);

                    var estado = VerCampoEstadoCita ? mnTxtUsuario.Text : null;
                    // Every code returned for the created series gets the custom tabs saved; the
                    // shared persoPesManager is pointed at each code before each save.
                    var codigos = ServicioHistorial.crearSeriePeriodica(instancia, numEmpresa, actuacion,
                        frmSel.Fechas, frmSel.HoraIni, frmSel.HoraFin, idFaseActuacion, clientes, pacientes, null, EsActuacionGestionIndividual, estado, Icodopor: Icodopor);

                    foreach (var cod in codigos)
                    {
                        gestorPestañas.persoPesManager.codigoId = cod;
                        gestorPestañas.persoPesManager.GuardarPestañasPersonalizadas();
                    }

                    DialogResult = DialogResult.OK;

                    // If an autosave already wrote this actuation, it is undone through
                    // revertirAutoguardado, leaving only the series.
                    if (!primerGuardado && autoGuardadoActivo)
                        revertirAutoguardado();

                    // Clearing cancelar stops FormClosing from reverting the autosave a second
                    // time.
                    cancelar = false;
                    Close();
                }
            }
        }

        public void AñadirArticulos(List<Comun.Facturas.frmEditarFactura.ArticuloStock> articulos)
        {
            // A null or empty list adds nothing.
            if (articulos == null || articulos.Count == 0) return;
            var dtArticulos = ServicioArticulos.obtenerTodosLosArticulos(instancia, numEmpresa);
            foreach (var aOrig in articulos)
            {
                // Rows.Find looks the id up by the table's primary key; articles that are not
                // found are skipped without notice.
                var dr = dtArticulos.Rows.Find(aOrig.id);
                if (dr != null)
                {
                    var concepto = Comun.Facturas.Clases.ConceptoRapido.FromArticulo(dr);
                    // Quantity and warehouse come from the incoming item; all other concept fields
                    // come from the article row.
                    concepto.unidades = aOrig.unidades;
                    concepto.idalmacen = aOrig.idalmacen;
                    pnlPestañaConceptos.AñadirConcepto(concepto.ToSegclider());
                }

            }
        }

        private void chkCancel_Click(object sender, EventArgs e)
        {
            // The cancel type text is cleared in both cases; only whether its combo is enabled
            // follows the check box.
            if (mnChkCancel.CampoCheck.Checked)
            {
                mnCbxTipoCancel.Enabled = true;
                mnCbxTipoCancel.CampoCombo.Text = "";
            }
            else
            {
                mnCbxTipoCancel.Enabled = false;
                mnCbxTipoCancel.CampoCombo.Text = "";
            }
        }

        private void MaximizarNota(Object sender, EventArgs e)
        {
            // The sender must be a pnlPestañaNotas. Edited text is loaded back only on OK;
            // otherwise the note is left unchanged.
            pnlPestañaNotas pestañaSender = (pnlPestañaNotas)sender;
            var nota = new Comun.Auxiliar.NotaMaximizada(new string[] { pestañaSender.getTextoNotas() }, pestañaSender.ReadOnly, NotaMaximizada.getTituloVentana(true, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, ""), true, false);

            if (nota.ShowDialog() == DialogResult.OK)
            {
                pestañaSender.CargarDatos(nota.getTxtNota());
            }
        }

        public void setDesdePlaju(Boolean valor)
        {
            desdePlaju = valor;
        }

        private void InicializarDatos(ContextoUsu contexto, módulo modulo)
        {
            // InitializeComponent runs first so the controls exist before properties and event
            // handlers are attached.
            InitializeComponent();

            cargarPropiedades();
            eventos();

            Icon = Comun.Properties.Resources.Actuación;
            this.contexto = contexto;
            this.modulo = modulo;
            // Services come from the factory and are kept in fields for the other methods in this
            // form.
            servicioHistorial = ServicioHistorial;
            serviciocliente = ServicioClientes;
            servicioAudiometria = Modelo.Factorias.Servicios.servicioAudiometria;

            ClaveRegistro = CarpetaRegistro;
            GuardarEstadoVentana = eGuardarEstado.MinMax;

            // Each measurement panel gets its zone name and display text from the audiometry
            // service.
            pnlMedAudiAOD.NombreTitulo(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.AOD.ToString(), servicioAudiometria.TextoOidoMedidas(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.AOD));
            pnlMedAudiAOI.NombreTitulo(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.AOI.ToString(), servicioAudiometria.TextoOidoMedidas(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.AOI));
            pnlMedAudiOOD.NombreTitulo(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.OOD.ToString(), servicioAudiometria.TextoOidoMedidas(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.OOD));
            pnlMedAudiOOI.NombreTitulo(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.OOI.ToString(),servicioAudiometria.TextoOidoMedidas(Modelo.Servicios.ServicioAudiometria.ServicioAudiometria.tipoZona.OOI));
        }


        private void cargarPestanaPlazos()
        {
            // When deadlines are visible and hearing-date (señalamiento) deadlines are disabled in
            // the configuration, that panel is hidden.
            if (visibilidadHisto.verPlazos)
            {
                if (!configuracion.bvertipoplazo_senalamiento)
                    pnlSenalamiento.Visible = false;
            }
        }
    }

}
