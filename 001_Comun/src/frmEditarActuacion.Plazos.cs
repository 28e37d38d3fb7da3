/*
 * Holds the deadline part of the action-editing form, along with a set of its UI event handlers.
 * cargarDatosPestanaPlazos copies the due-deadline and hearing-deadline fields of the segexp
 * entity into the controls, and guardarDatosPestanaPlazos writes them back. The hearing fields are
 * read and written only when configuracion.bvertipoplazo_senalamiento is set.
 * crearActuacionVencimientoPlazo and crearActuacionSenalamientoPlazo turn a marked deadline into a
 * separate expedition action through CrearActuacionExpediente. After each creation, that method
 * saves the custom tabs against the entity's id. AccionesSecundarias runs the follow-up work after
 * saving and is skipped on autosave.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevExpress.XtraTab;
using DevExpress.XtraTreeList;

using Comun.Agenda;
using Comun.Auxiliar;
using Comun.Historial;
using Controles.IxraLix;

namespace Comun
{
    public partial class frmEditarActuacion : Clientes.Auxiliar.MNMultipleForm, IRefrescable
    {
        //Métodos Auxiliares Tabs
        private void cargarDatosPestanaPlazos()
        {
            // The cast assumes the edited action is a segexp, so this tab only applies to
            // expedition actions. Short flags stored as 1 become a checked box, and any other
            // value leaves it unchecked.
            Modelo.Entidades.segexp actuacionExp = (Modelo.Entidades.segexp)actuacion;
            chkVencimiento.Checked = ((actuacionExp.bEsPlazoVen == 1) ? true : false);
            txtDesPlazoVen.Text = actuacionExp.descPlazoVen;
            // When the stored notice days are null, the up-down keeps whatever value it already
            // had.
            if (actuacionExp.diasNotifPlazoVen != null)
                UpDownDiasPlazoVen.Value = (int)actuacionExp.diasNotifPlazoVen;
            chkHabilesPlazoVen.Checked = ((actuacionExp.diasHabilPlazoVen == 1) ? true : false);
            if (actuacionExp.dfechaActPlazoVen.HasValue)
                dateFechaPlazoVen.DateTime = actuacionExp.dfechaActPlazoVen.Value;
            // A null alarm flag compares as not equal to 1, so the box ends up unchecked.
            chkAvisoPlazoVen.Checked = ((actuacionExp.alarmaPlazoVen ?? (int?)null) == 1);
            // A null index becomes -1, which leaves the combo with no item selected.
            cbAvisoPlazoVen.SelectedIndex = actuacionExp.indexAlarmaPlazoVen ?? -1;
            // Every hearing-deadline control is loaded only when the configuration shows that
            // deadline type, so they keep their default values otherwise.
            if (configuracion.bvertipoplazo_senalamiento)
            {
                chkSenalamiento.Checked = ((actuacionExp.bEsPlazoSen == 1) ? true : false);
                txtDesPlazoSen.Text = actuacionExp.descPlazoSen;
                if (actuacionExp.dfechaActPlazoSen.HasValue)
                    dateFechaPlazoSen.DateTime = actuacionExp.dfechaActPlazoSen.Value;
                chkAvisoPlazoSen.Checked = ((actuacionExp.alarmaPlazoSen ?? (int?)null) == 1);
                cbAvisoPlazoSen.SelectedIndex = actuacionExp.indexAlarmaPlazoSen ?? -1;
                // The time is shown as hours, minutes and seconds, for example "09:30:00".
                if (actuacionExp.horaIniPlazoSen.HasValue)
                    txtHoraIniPlazoSen.Text = actuacionExp.horaIniPlazoSen.Value.ToString("HH:mm:ss");
            }
        }

        private void guardarDatosPestanaPlazos()
        {
            Modelo.Entidades.segexp actuacionExp = (Modelo.Entidades.segexp)actuacion;
            // Booleans are stored as Int16 values of 1 or 0, the same encoding that the loader
            // reads back.
            actuacionExp.bEsPlazoVen = (Int16)(chkVencimiento.Checked ? 1 : 0);
            actuacionExp.descPlazoVen = txtDesPlazoVen.Text;
            actuacionExp.diasNotifPlazoVen = Convert.ToInt32(UpDownDiasPlazoVen.Value);
            actuacionExp.diasHabilPlazoVen = (Int16)(chkHabilesPlazoVen.Checked ? 1 : 0);
            actuacionExp.dfechaActPlazoVen = ManualBindings.obtenerFecha(dateFechaPlazoVen);
            actuacionExp.alarmaPlazoVen = (Int16)(chkAvisoPlazoVen.Checked ? 1 : 0);
            // When the alarm is off, the index is stored as -1 whatever the combo shows, and on
            // reload that -1 leaves the combo empty.
            actuacionExp.indexAlarmaPlazoVen = chkAvisoPlazoVen.Checked ? cbAvisoPlazoVen.SelectedIndex : -1;
            if (configuracion.bvertipoplazo_senalamiento)
            {
                actuacionExp.bEsPlazoSen = (Int16)(chkSenalamiento.Checked ? 1 : 0);
                actuacionExp.descPlazoSen = txtDesPlazoSen.Text;
                actuacionExp.dfechaActPlazoSen = ManualBindings.obtenerFecha(dateFechaPlazoSen);
                actuacionExp.alarmaPlazoSen = (Int16)(chkAvisoPlazoSen.Checked ? 1 : 0);
                actuacionExp.indexAlarmaPlazoSen = chkAvisoPlazoSen.Checked ? cbAvisoPlazoSen.SelectedIndex : -1;
                // A failure inside this block is caught and the start time falls back to the
                // current hour and minute.
                try
                {
                    // An empty text leaves the stored start time unchanged. Otherwise only
                    // characters 0-1 and 3-4 are used, so "09:30:00" gives 09:30 on a fixed day
                    // prefix and the seconds are dropped.
                    if (txtHoraIniPlazoSen.Text != "")
                        actuacionExp.horaIniPlazoSen = Convert.ToDateTime("30/12/1899 " + txtHoraIniPlazoSen.Text.Substring(0, 2) + ":" + txtHoraIniPlazoSen.Text.Substring(3, 2));
                }
                catch
                {
                    // The current hour and minute are concatenated without zero padding, for
                    // example "9:5".
                    actuacionExp.horaIniPlazoSen = Convert.ToDateTime("30/12/1899 " + DateTime.Now.Hour + ":" + DateTime.Now.Minute);
                }
            }
        }

        /// <summary>
        /// Checking the box pre-fills the due deadline from the main description and the action
        /// date. Unchecking it resets every due-deadline control, although the combo is set back to
        /// its first item rather than to -1.
        /// </summary>
        private void chkVencimiento_Click(object sender, EventArgs e)
        {
            if (chkVencimiento.Checked)
            {
                txtDesPlazoVen.Text = mnTxtDescripcion.Text;
                dateFechaPlazoVen.DateTime = mnDtActuacion.CampoFecha.DateTime;
            }
            else
            {
                txtDesPlazoVen.Clear();
                UpDownDiasPlazoVen.Value = 0;
                chkHabilesPlazoVen.Checked = false;
                chkAvisoPlazoVen.Checked = false;
                cbAvisoPlazoVen.SelectedIndex = 0;
                dateFechaPlazoVen.Text = "";
            }
        }

        /// <summary>
        /// Ticking the box works like the due-deadline version but also copies the main start time.
        /// Clearing it leaves the days and business-day controls alone, since the hearing deadline
        /// has none.
        /// </summary>
        private void chkSenalamiento_Click(object sender, EventArgs e)
        {
            if (chkSenalamiento.Checked)
            {
                txtDesPlazoSen.Text = mnTxtDescripcion.Text;
                dateFechaPlazoSen.DateTime = mnDtActuacion.CampoFecha.DateTime;
                txtHoraIniPlazoSen.Text = mnTxtHoraInicio.CampoTiempo.Text;
            }
            else
            {
                txtDesPlazoSen.Clear();
                dateFechaPlazoSen.Text = "";
                chkAvisoPlazoSen.Checked = false;
                cbAvisoPlazoSen.SelectedIndex = 0;
                txtHoraIniPlazoSen.Clear();
            }
        }

        /// <summary>
        /// The combo is editable only while the alarm box is checked. It is given the first item if
        /// it would otherwise be enabled with nothing selected, so a saved alarm never has index
        /// -1.
        /// </summary>
        private void chkAvisoPlazoSen_CheckedChanged(object sender, EventArgs e)
        {
            cbAvisoPlazoSen.Enabled = chkAvisoPlazoSen.Checked;
            if (cbAvisoPlazoSen.Enabled && cbAvisoPlazoSen.SelectedItem == null)
                cbAvisoPlazoSen.SelectedIndex = 0;
        }

        /// <summary>
        /// Método que selecciona el texto correspondiente a actuaciones predefinidas
        /// y lo carga en el campo indicado como parámetro
        /// </summary>
        /// <param name="txtBox">TXT en el que se cargará el texto de la actuación predefinida.</param>
        public void selecDescripcion(TextBox txtBox)
        {
            // The picker gets this form's context. Its result only replaces the target text when
            // the dialog closes with OK and a selection exists, so cancelling keeps the current
            // text.
            frmActuacionesPredefinidas frmActuacionesPredefinidasForm
                    = new frmActuacionesPredefinidas(contexto);
            //Si forma parte de un expediente se establece el filtro
            //de tipo seleccionable para las actuaciones que se mostrarán
            if (esExpediente && validadorSegexp != null)
                frmActuacionesPredefinidasForm.FiltroExterno =
                    validadorSegexp.obtenerFiltroActuPredefSeleccionables(instancia, numEmpresa, inumexp, iyear);
            //Mostramos el formulario de actuaciones predefinidas
            if (frmActuacionesPredefinidasForm.ShowDialog(this) == DialogResult.OK &&
                frmActuacionesPredefinidasForm.ActuacionSeleccionada != null)
            {
                txtBox.Text = frmActuacionesPredefinidasForm.ActuacionSeleccionada;
            }
        }

        private void btnDesPlazoVen_Click(object sender, EventArgs e)
        {
            selecDescripcion(txtDesPlazoVen);
        }

        /// <summary>
        /// Copies the agenda block the user chose into the main date, start time, duration and user
        /// fields. Nothing changes when the dialog is cancelled or returns no block.
        /// </summary>
        private void btnDisponibilidad_Click(object sender, EventArgs e)
        {
            Historial.frmDisponibilidad frm = new Historial.frmDisponibilidad(instancia,numEmpresa,configuracion,Usuario,operador);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                Modelo.Disponibilidad.bloqueAgenda bloque = frm.BloqueSeleccionado;
                if(bloque!=null)
                {
                    mnDtActuacion.CampoFecha.DateTime = bloque.fecha;
                    mnTxtHoraInicio.CampoTiempo.Text = bloque.horaInicio.ToString("HH:mm:ss");
                    // Block minutes are turned into seconds before conversion, so 45 minutes is
                    // passed as 2700.
                    mnTxtTiempo.CampoTiempo.Text = Modelo.Conversores.Fechas.intToTime(bloque.minutos * 60);
                    // The leave handler is invoked directly with null arguments, so the same logic
                    // runs as when the user leaves the time field.
                    txtHora_Leave(null, null);
                    // The user is set first and the value-changed handler is then called
                    // explicitly, so that handler runs once after the new user is in place.
                    cambiarUsuarioSinValueChanged(bloque.usuario);
                    upDownUsuario_ValueChanged(null, null);
                }
            }
        }
        

        private void txtDescripcion_Enter(object sender, EventArgs e)
        {
            // The form builds the description multi-line, a text area with no autocomplete box:
            // the predefined descriptions are offered only where the field is an autocomplete box.
            if (mnTxtDescripcion.CampoAutoCompletado == null) return;
            // The source is reassigned only when it differs, which avoids rebuilding the list each
            // time the field gets focus.
            if (mnTxtDescripcion.CampoAutoCompletado.AutoCompleteCustomSource != TextosBusquedaDescripcion)
            {
                this.mnTxtDescripcion.CampoAutoCompletado.AutoCompleteCustomSource = TextosBusquedaDescripcion;
                // Unsubscribing before subscribing keeps a single handler attached even if the
                // source is replaced again later.
                mnTxtDescripcion.CampoAutoCompletado.ElementoSeleccionado -= txtDescripcion_ElementoSeleccionado;
                mnTxtDescripcion.CampoAutoCompletado.ElementoSeleccionado += new MNAutoCompleteTextbox.ElementoSeleccionadoHandler(txtDescripcion_ElementoSeleccionado);
            }
        }

        /// <summary>
        /// Only texts that are keys of DescripcionesAutocompletado load a predefined action, and
        /// null, empty or unknown texts are ignored.
        /// </summary>
        private void txtDescripcion_ElementoSeleccionado(object sender, string texto)
        {
            string valor = texto;
            if (string.IsNullOrEmpty(valor))
                return;

            if (DescripcionesAutocompletado.ContainsKey(valor))
            {
                seleccionarPredefinida(DescripcionesAutocompletado[valor]);
                // The caret is moved to the end of the loaded description and focus goes back to
                // the field.
                if (!string.IsNullOrEmpty(mnTxtDescripcion.Text))
                    mnTxtDescripcion.CampoAutoCompletado.SelectionStart = mnTxtDescripcion.Text.Length;

                this.ActiveControl = mnTxtDescripcion;
            }
        }


        /// <summary>
        /// Opens the value editor for the list behind a combo and then reloads that combo from the
        /// same file.
        /// </summary>
        private void cbxControl_OnAnhadirElementoCombo(object sender, System.EventArgs e)
        {
            Controles.CustomizableComboBox combo = sender as Controles.CustomizableComboBox;
            // When the event comes from the action-type menu item, the action-type combo is edited
            // in its place.
            if (sender == this.modificarTipoActuacionToolStripMenuItem)
                combo = this.mnCbxTipoActuacion.CampoCombo;

            if (combo == null)
                return;

            string numero;

            // The list number comes from the Tag, or else from the digits in the control name. For
            // example, "cbxCampo3" gives "3", and a name with no digits gives an empty string.
            if (combo.Tag == null)
                numero = System.Text.RegularExpressions.Regex.Replace(combo.Name, "[^\\d]", "");
            else
                numero = combo.Tag.ToString();

            // Case 0 stands for the action-type list, and any other number selects the matching
            // history list file.
            int caso = !String.IsNullOrEmpty(numero) ? Convert.ToInt16(numero) : 0;

            string nombreFichero;

            if (caso == 0)
                nombreFichero = Modelo.Configuracion.Parametr.ObtenerNombreDeFichero(Modelo.Configuracion.Parametr.TipoFicheroEnum.ListaTiposActuacion);
            else
                nombreFichero = Modelo.Configuracion.Parametr.ObtenerNombreDeFicheroHistorial(caso);

            frmSeleccionarComboValores ventana = new frmSeleccionarComboValores(instancia, numEmpresa, nombreFichero, null, 20);

            // The combo is reloaded once the dialog closes, whatever result it returned, so edits
            // saved by the dialog show up straight away.
            ventana.ShowDialog();

            combo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioHistorial.loadFromFile(instancia, numEmpresa, nombreFichero));
        }

        private void modificarAulasMenuItem_Click(object sender, EventArgs e)
        {
            // The classroom list is edited with company 0 and the segexp "aula" values, and the
            // combo is then refilled from the service.
            frmSeleccionarComboValores ventana = new frmSeleccionarComboValores(instancia, 0, "segexp", "aula");
            ventana.ShowDialog();
            mnTxtAula.CampoCombo.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerListaAulas(instancia));
        }

        /// <summary>
        /// An async void handler lets the chained-save run without blocking the UI thread.
        /// Exceptions raised after the await surface on the synchronisation context.
        /// </summary>
        private async void btnEncadenadas_Click(object sender, EventArgs e)
        {
            await guardarActuacionPrincipalEncadenadasAsync();
        }

        private void btnDesPlazoSen_Click(object sender, EventArgs e)
        {
            selecDescripcion(txtDesPlazoSen);
        }

        private void txtRef_Enter(object sender, EventArgs e)
        {
            // Records the reference as it was when the field received focus.
            referenciaInicial = mnTxtRef.Text;
        }

        /// <summary>
        /// Switches the cost panel to the predefined-act cost mode, but only on user edits. Skipped
        /// while the price is locked, during the initial amount load, or when that mode is already
        /// set.
        /// </summary>
        private void txtCostePanel_TextChanged(object sender, EventArgs e)
        {
            //Fijamos el comboacto a coste de acto predefinido
            //solo cuando se está cambiando desde el usuario
            //y si aun no se ha puesto ese valor
            if (!bloquearPrecio && !cargaInicialActualizarImportes &&
                pnlCostesActu.AplicarCoste != "Coste Acto Predefinido")
            {
                pnlCostesActu.FijarCosteActoPredefinido();
            }

            // Empty fields are set to "0" because Convert.ToDecimal throws on an empty string.
            if (mnTxtCoste.CampoNumero.Text == "")
                mnTxtCoste.CampoNumero.Text = "0";
            if (mnTxtPrecio.CampoNumero.Text == "")
                mnTxtPrecio.CampoNumero.Text = "0";

            //Se pasan estos campos para que los controles internos
            //pudiesen utilizar sus valores sin tener que pasar
            //por la vista (solo deberían ser usados para ese fin)
            pnlCostesActu.Coste = Convert.ToDecimal(mnTxtCoste.CampoNumero.Text);
            // The panel receives the parsed values directly, so its inner controls can use them.
            pnlCostesActu.Precio = Convert.ToDecimal(mnTxtPrecio.CampoNumero.Text);
        }

        private void chkTR_CheckedChanged(object sender, EventArgs e)
        {
            CargarPestanaCostes();
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            mnuConfiguracionFicha.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height));
        }

        /// <summary>
        /// Changing the number of days recalculates the due date from the days and the business-day
        /// flag.
        /// </summary>
        private void UpDownDiasPlazoVen_ValueChanged(object sender, EventArgs e)
        {
            CalcularFechaActuacion(UpDownDiasPlazoVen, chkHabilesPlazoVen, dateFechaPlazoVen);
        }

        /// <summary>
        /// Toggling business days recalculates the due date with the same inputs as a change in
        /// days.
        /// </summary>
        private void chkHabilesPlazoVen_CheckedChanged(object sender, EventArgs e)
        {
            CalcularFechaActuacion(UpDownDiasPlazoVen, chkHabilesPlazoVen, dateFechaPlazoVen);
        }

        private void tabGrupos_Selected(object sender, TabPageEventArgs e)
        {
            // Remembers the last tab page that was actually selected, ignoring null pages.
            if (e.Page != null)
                TabPrevio = e.Page;
        }

        private void chkAvisoPlazoVen_CheckedChanged(object sender, EventArgs e)
        {
            cbAvisoPlazoVen.Enabled = chkAvisoPlazoVen.Checked;
            if (cbAvisoPlazoVen.Enabled && cbAvisoPlazoVen.SelectedItem == null)
                cbAvisoPlazoVen.SelectedIndex = 0;
        }

        /// <summary>
        /// Creates a separate expedition action dated on the due deadline, but only for segexp
        /// actions whose due flag is 1.
        /// </summary>
        private void crearActuacionVencimientoPlazo(Modelo.Entidades.IActuacion actuacion)
        {
            if (actuacion is Modelo.Entidades.segexp)
            {
                if (((Modelo.Entidades.segexp)actuacion).bEsPlazoVen == 1)
                {
                    Modelo.Entidades.segexp actuacionPlazo = new Modelo.Entidades.segexp();
                    // Common action fields are set through the IActuacion view of the same new
                    // object, and the expedition number and year through the segexp type.
                    Modelo.Entidades.IActuacion datosPlazo = actuacionPlazo;
                    actuacionPlazo.inumexp = ((Modelo.Entidades.segexp)actuacion).inumexp;

                    actuacionPlazo.iyear = ((Modelo.Entidades.segexp)actuacion).iyear;
                    // The nullable due date is unwrapped with a cast, so the deadline date must
                    // have been saved before this runs.
                    datosPlazo.dfechaact = (DateTime)((Modelo.Entidades.segexp)actuacion).dfechaActPlazoVen;
                    datosPlazo.sactuacion = ((Modelo.Entidades.segexp)actuacion).descPlazoVen;
                    datosPlazo.subusu = actuacion.subusu;
                    datosPlazo.tipoactu = "Vencimiento";
                    datosPlazo.tipo = actuacion.tipo;
                    datosPlazo.dfechanotificacion = actuacion.dfechanotificacion;
                    // The new action starts as not done, one unit at price and amount 0, in the
                    // agenda and not billable. Type, notification date, times and duration are
                    // copied from the source action.
                    datosPlazo.acturealizada = 0;
                    datosPlazo.horainiact = actuacion.horainiact;
                    datosPlazo.horafinact = actuacion.horafinact;
                    datosPlazo.unidad = 1;
                    datosPlazo.precio = 0;
                    datosPlazo.importe = 0;
                    datosPlazo.agenda = 1;
                    datosPlazo.facturable = 0;
                    datosPlazo.tiempo = actuacion.tiempo;
                    // The due-deadline alarm flag and index become the new action's alarm
                    // settings.
                    datosPlazo.indexalven = ((Modelo.Entidades.segexp)actuacion).indexAlarmaPlazoVen;
                    datosPlazo.alarmaven = ((Modelo.Entidades.segexp)actuacion).alarmaPlazoVen;

                    CrearActuacionExpediente(actuacionPlazo);
                }
            }
        }

        /// <summary>
        /// Reminds the user to check the client-access mark on attachments. This happens only after
        /// loading, when editing an existing action, with the documentation tab visible and
        /// attachments present.
        /// </summary>
        private void chkWeb_CheckedChanged(object sender, EventArgs e)
        {
            //Si está visible la pestaña de documentación, aparece el aviso para recordar los adjuntos que se pasan o son de acceso cliente
            if (_fLoaded && !crearNueva && this.tabAdjuntos.PageVisible
                && this.pnlPestañaDocumentacion.TieneAdjuntos)
                MessageBoxHelper.ShowInfo("Recuerda revisar la marca de Acceso Cliente " +
                    "de los adjuntos de la actuación");
        }

        private void tabGrupos_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The selected tab is mapped to the pestañas enumeration, and Ninguna means no page is
            // selected.
            pestañas? pest = this.PestañaSeleccionada;

            //si no hay pestaña seleccionada, salimos
            if (pest == pestañas.Ninguna)
                return;

            int intPest = Convert.ToInt32(pest);

            //Notificamos que la pestaña está seleccionada, para cargar los datos
            if (intPest > Convert.ToInt32(pestañas.Personalizada))
                gestorPestañas.persoPesManager.SeleccionarPestaña(intPest);
        }

        private void mnuConfiguracionPIA_Click(object sender, EventArgs e)
        {
            // The PIA month range is kept in fields and replaced only when the dialog returns OK.
            frmConfiguracionPIA ventana = new frmConfiguracionPIA(this._mesIniPIA, this._mesFinPIA);
            if (ventana.ShowDialog() == DialogResult.OK)
            {
                this._mesIniPIA = ventana.mesIniPIA;
                this._mesFinPIA = ventana.mesFinPIA;
            }
        }

        private void btnDiagnostico_Click(object sender, EventArgs e)
        {
            // On OK, the chosen diagnosis description replaces the diagnosis text.
            Seleccion.frmSeleccionItem f = new Seleccion.frmSeleccionItem(instancia, numEmpresa, codigo, Seleccion.TipoItem.DiagnosticosPac, true, true, false, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.mnTxtDiagnostico.Text = f.DescripItemSeleccionado;
            }
        }

        /// <summary>
        /// Works like the due-deadline version, but takes the hearing date, description, start time
        /// and alarm, and only runs when the hearing flag is 1.
        /// </summary>
        private void crearActuacionSenalamientoPlazo(Modelo.Entidades.IActuacion actuacion)
        {
            if (actuacion is Modelo.Entidades.segexp)
            {
                if (((Modelo.Entidades.segexp)actuacion).bEsPlazoSen == 1)
                {
                    Modelo.Entidades.segexp actuacionPlazo = new Modelo.Entidades.segexp();
                    Modelo.Entidades.IActuacion datosPlazo = actuacionPlazo;
                    actuacionPlazo.inumexp = ((Modelo.Entidades.segexp)actuacion).inumexp;
                    actuacionPlazo.iyear = ((Modelo.Entidades.segexp)actuacion).iyear;
                    datosPlazo.dfechaact = (DateTime)((Modelo.Entidades.segexp)actuacion).dfechaActPlazoSen;
                    datosPlazo.sactuacion = ((Modelo.Entidades.segexp)actuacion).descPlazoSen;
                    datosPlazo.subusu = actuacion.subusu;
                    datosPlazo.tipoactu = "Señalamiento";
                    datosPlazo.tipo = actuacion.tipo;
                    datosPlazo.dfechanotificacion = actuacion.dfechanotificacion;
                    datosPlazo.acturealizada = 0;
                    datosPlazo.horainiact = ((Modelo.Entidades.segexp)actuacion).horaIniPlazoSen;
                    // The hearing is booked as a 15-minute slot, so a 10:00 start ends at 10:15.
                    // This requires horaIniPlazoSen to have a value.
                    datosPlazo.horafinact = ((Modelo.Entidades.segexp)actuacion).horaIniPlazoSen.Value.AddMinutes(15);
                    datosPlazo.unidad = 1;
                    datosPlazo.precio = 0;
                    datosPlazo.importe = 0;
                    datosPlazo.agenda = 1;
                    datosPlazo.facturable = 0;
                    datosPlazo.tiempo = 15;
                    datosPlazo.indexalven = ((Modelo.Entidades.segexp)actuacion).indexAlarmaPlazoSen;
                    datosPlazo.alarmaven = ((Modelo.Entidades.segexp)actuacion).alarmaPlazoSen;
                    CrearActuacionExpediente(actuacionPlazo);
                }
            }
        }

        /// <summary>
        /// Actualizar
        /// </summary>
        public void Refrescar()
        {
            // Implements IRefrescable by reloading the documentation tab, passing true.
            cargarPestañaDocumentacion(true);
        }

        /// <summary>
        /// Metodo que crea una actuacion expediente
        /// </summary>
        /// <param name="actExp"></param>
        private int CrearActuacionExpediente(Modelo.Entidades.segexp actExp)
        {
            // The custom tabs are saved with the id the entity holds after the service call, so
            // the two steps must stay in this order. The service's return value is passed back
            // unchanged.
            int ret = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actExp, AppContext.AppContext.ContextoUsu);

            gestorPestañas.persoPesManager.codigoId = ((Modelo.Entidades.IActuacion)actExp).id;
            gestorPestañas.persoPesManager.GuardarPestañasPersonalizadas();

            return ret;
        }

        /// <summary>
        /// Metodo que crea una actuacion de cliente
        /// </summary>
        /// <param name="actCli"></param>
        private int CrearActuacionCliente(Modelo.Entidades.segcli actCli)
        {
            // Same sequence as the expedition version: the service creates the action first, then
            // the custom tabs are saved under the entity's id.
            int ret = Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionCliente(instancia, numEmpresa, actCli, AppContext.AppContext.ContextoUsu);

            gestorPestañas.persoPesManager.codigoId = ((Modelo.Entidades.IActuacion)actCli).id;
            gestorPestañas.persoPesManager.GuardarPestañasPersonalizadas();

            return ret;
        }

        /// <summary>
        /// Runs the post-save work: automatic reports, linked and secondary actions, and the
        /// appointment-status prompt. Autosave skips all of it.
        /// </summary>
        private void AccionesSecundarias(bool esModificacion = false, bool bloquearAccion = false, DateTime? fechaNueva = null, bool autoguardado = false)
        {
            if (autoguardado)
                return;

            bool valorRealizadaActual = mnChkRealizada.CampoCheck.Checked;
            // This is true only when Realizada goes from unchecked at load to checked now.
            bool actualizarFechaFin = !valorRealizadaOriginal && valorRealizadaActual;
            // This local value is derived from the entity type alone, independently of the form's
            // own esExpediente member.
            bool esExpediente = false;

            if (actuacion is Modelo.Entidades.segexp)
                esExpediente = true;

            // Automatic reports are only gathered for the single-record form.
            if (esFichaUnica())
                Historial.Auxiliar.ActuacionAuxiliar.ObtenerInformesAutomaticos(actuacion, informes, crearNueva, actualizarFechaFin, esExpediente);

            int? usuOperador = null;

            // The linked user is passed only when there is no operator user and a linked user
            // exists, and null is passed otherwise.
            if (codusuOperador == 0 && codusuEnlazada > 0)
                usuOperador = codusuEnlazada;

            // The created-actions list and the attachment error flag are passed by ref, so the
            // helper can update them for use once it returns.
            Historial.Auxiliar.ActuacionAuxiliar.AccionesSecundariasActuacion(
                ref actuacionesCreadas,
                ref errorAdjuntos,
                this.informes,
                this.actuacion,
                this.actuacionPredefinida,
                this.actuacionesEnlazadas,
                crearNueva,
                actualizarFechaFin,
                esModificacion, 
                descartarLinks,
                bloquearAccion,
                usuOperador);

            //Si está marcada la opción de Realizada y no lo estaba 
            //anteriormente y hay estados de la cita establecidos, se pregunta por el estado de la cita
            if (actualizarFechaFin && VerCampoEstadoCita)
            {
                // The status dialog is shown only when the action has just been marked done and
                // the appointment-status field is visible.
                using (frmEstadosCitaRealizada frm = new frmEstadosCitaRealizada(actuacion))
                {
                    //Si ha seleccionado algún estado, se actualiza la actuación.
                    DialogResult ret = frm.ShowDialog(this);
                    if (ret == DialogResult.OK || frm.EstadoSeleccionado != null)
                    {
                        this.actuacion.idEstadoCita = frm.EstadoSeleccionado.id;

                        // The chosen status id is saved with the client or expedition service,
                        // depending on the entity type, and fechaNueva is passed as the date
                        // arguments.
                        if (actuacion is Modelo.Entidades.segcli)
                            Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente2(
                                instancia,
                                numEmpresa,
                                ((Modelo.Entidades.segcli)actuacion),
                                fechaNueva, 
                                fechaNueva, 
                                false, 
                                configuracion.bVerCampoEstadoCita, 
                                mnTxtUsuario.Text);
                        else
                            Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(
                                instancia,
                                numEmpresa,
                                ((Modelo.Entidades.segexp)actuacion),
                                fechaNueva, 
                                false, 
                                configuracion.bVerCampoEstadoCita_Expediente,
                                mnTxtUsuario.Text,
                                null,
                                fechaNueva);
                    }
                }
            }
        }
    }
}
