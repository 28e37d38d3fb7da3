/*
 * Sets up the activity-editing form when it loads and handles its main events. Load checks privacy
 * permission, builds the tab manager, and applies creation defaults from configuration. It then
 * fills the combos and either loads an existing record or fills defaults for a new one. Last, it
 * sets button and menu visibility and may start a background autosave worker. That worker
 * periodically runs the save on the UI thread, and both accept buttons first wait, behind a
 * progress dialog, for any autosave to end. The user-code field and the user name are kept in step
 * by handlers that detach their own TextChanged event while writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using Comun.Oportunidades;
using Comun.Seguridad;
using Controles.IxraLix;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.Graph;
using Modelo;
using Modelo.Cloud;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioProyectos;
using Modelo.Validacion;
using Modelo.Validacion.Historial;
using PdfSharp.Pdf;
using QRCoder;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {
		#region Eventos y Metodos
		#region Load (cambiar)
        /// <summary>
        /// The order of steps matters here: the privacy check runs before anything is built, combos
        /// load before data is read, and the final block runs only if no earlier step left
        /// DialogResult as Cancel.
        /// </summary>
        private void frmEditarActuacion_Load(object sender, EventArgs e)
        {
            // Raises the day-count spinner's upper limit to the largest int, so large day offsets
            // are not clipped.
            this.upDownDias.Maximum = Int32.MaxValue;
            // The label comes from the label table under the keys "CodPerso" and "cliUsuario". It
            // falls back to "Usuario" when the lookup returns null or its valor is null.
            this.mnTxtUsuario.Etiqueta = ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso","cliUsuario")?.valor ?? "Usuario";

            ((Control)mnTxtUsuario).Click += labelUsuario_Click;

            // Any existing activity is checked against the privacy levels. When the form is opened
            // from the agenda, the check runs only if bValidarPrivacidadAgenda is set. Example:
            // _desdeAgenda true and the flag false means the check is skipped.
            if (actuacion != null && (!_desdeAgenda || configuracion.bValidarPrivacidadAgenda))
            {
                if (!AuxNivelesPrivacidad.TengoPermiso(instancia, numEmpresa, this.operador, this.actuacion))
                {
                    // Returning right after Close stops the rest of the setup, so no tabs, combos
                    // or data are loaded.
                    this.Close();
                    return;
                }
            }
            if (AppContext.AppContext.BotoneraArriba)
            {
                // Sets the top padding of the button panel to 7 before the buttons are moved into
                // the top bar.
                pnlbotones.Padding = new Padding(pnlbotones.Padding.Left, 7, pnlbotones.Padding.Right, pnlbotones.Padding.Bottom);
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnCancelar, btnGrabarYSeguir, btnAltaPeriodica, btnEncadenadas, this.btnBonoCompartido }, this.pnlbotones, true, this, new Panel[] { this.pnlBotonera, this.pnlSeparador });
            }

            // Binds the tab manager to tabGrupos for this entity and activity id. Its entity type
            // is set on the next line, after construction.
            gestorPestañas = new GestorPestañas(tabGrupos, Modelo.Configuracion.Visualizacion.TipoGestorPestaña.Actuaciones, ModulosControl.Principal, _entidad, actuacion.id);
            gestorPestañas.tipoEntidad = this.actuacion.tipo;
            // The reload events are wired only outside work-plan mode. In a plan, tab changes do
            // not reload the tabs or the type combo.
            if (!planTrabajo)
            {
                gestorPestañas.RecargarPestañas += new GestorPestañas.RecargarPestañasHandler(RecargarPestañas);
                gestorPestañas.RecargarComboTipos += new GestorPestañas.RecargarComboHandler(RecargarComboTipos);
            }
            
            // Resets the list of predefined ids and sets cerrar to true each time the form loads.
            historialPredefinidas = new List<int>();
            cerrar = true;
            DoMostrarAlerta();
            // New records only. Each configuration value equal to 1 (or flag set) ticks its
            // checkbox by default.
            if (crearNueva)
            {
                if (configuracion.FacturarSEG == 1)
                {
                    mnChkFacturar.CampoCheck.Checked = true;
                }
                // Done is preset only when no class type was passed, and the realizada field is
                // kept equal to the checkbox.
                if (configuracion.RealizarSeg == 1 && string.IsNullOrEmpty(tipoClase))
                {
                    this.mnChkRealizada.CampoCheck.Checked = true;
                    this.realizada = true;
                }
                if (configuracion.alertasdefecto == 1)
                {
                    mnChkPrioridad.CampoCheck.Checked = true;
                }
                if (AppContext.AppContext.EtiquetasIni.Public_Web == "1")
                {
                    this.mnChkWeb.CampoCheck.Checked = true;
                }
                if (this.configuracion.bVerTimeReport && this.configuracion.bTimeReportPorDefecto)
                {
                    this.mnChkTr.CampoCheck.Checked = true;
                }
                // The shared-bonus button is shown only for new records, and only when both the
                // bonus system and shared bonuses are enabled.
                if (this.configuracion.VerSistemaBonos && this.configuracion.bverbonoscompartidos) this.btnBonoCompartido.Visible = true;
            }
            // Keeps the plan flag and tipoactu consistent in both directions. A caller-set flag
            // forces PLAN_INDIVIDUAL; otherwise the flag is taken from the stored type.
            if (planTrabajo) actuacion.tipoactu = PLAN_INDIVIDUAL;
            else planTrabajo = actuacion.tipoactu == PLAN_INDIVIDUAL;
            SustituirEtiquetas();
            DeshabilitarCampos(configuracion);
            this.CargarPestañas(false);
            // The type combo must be loaded before the default type can be assigned on the next
            // line. The state combo is needed only in plan mode.
            this.CargarTipoActuacion();
            this.AsignarTipoActuacionDefecto();
            if (planTrabajo) this.CargarComboboxEstados();
            this.CargarComboColor();
            this.CargarComboAvisos();
            this.CargarComboEstadosCita();
            this.CargarTarifas();
            this.EventosPestañaNotas();
            this.MostrarElementosCoste();
            // Expedientes also need their description, the court combo and the validator that
            // later filters predefined activities.
            if (esExpediente)
            {
                CargarDescripcionExpediente();
                cargarComboboxJuzgado();
                validadorSegexp = ProveedorValidacionHistorial.obtenerValidadorSegexp();
            }
            // For an existing record, the LOPD access is logged before its data is loaded into the
            // form.
            if (!crearNueva)
            {
                RegistrarLOPDAccesoAActuacion();
                CargarDatos();
                if (tipoClase != null) this.Text = "Editar Clase";
            }
            else
            {
                // The counter timer for new records starts unless ContSeg is 1.
                if (configuracion.ContSeg != 1)
                {
                    timerContador.Start();
                }
                // While cargaInicialActualizarImportes is true, the user handlers skip
                // ActualizaImporte. It is cleared below and followed by a single explicit
                // recalculation.
                cargaInicialActualizarImportes = true;
                if (configuracion.diashabiles == 1)
                {
                    mnChkDiasHabiles.CampoCheck.Checked = true;
                    if (this.configuracion.bmostrarplazos) this.chkHabilesPlazoVen.Checked = true;
                }

                codusuOperador = ServicioOperador.obtenerCodUsuOperador(instancia, operador.CodOpe, numEmpresa);
                // Uses the operator's own user code, unless that code is 0 and the record carries
                // a positive one. Example: operator 0 and ficha 5 gives 5; operator 3 gives 3.
                int codusuLocal = codusuOperador == 0 && codusuFicha > 0 ? codusuFicha : codusuOperador;

                actuacion.subusucre = ServicioOperador.GetCodSubusuOperador(instancia, operador.CodOpe, numEmpresa);

                // The creator name is filled only when its panel is visible.
                if (pnlCreadaPor.Visible) mnTxtCreadaPor.Text = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, actuacion.subusucre, true);

                // The creation date defaults to today only when it is still unset
                // (DateTime.MinValue).
                if (mnDtAlta.CampoFecha.DateTime == DateTime.MinValue) this.mnDtAlta.CampoFecha.DateTime = DateTime.Now.Date;
                mnChkRealizada.CampoCheck.Checked = realizada;
                this.mnTxtDescripcion.Text = descripcion;
                this.mnCbxTipoActuacion.CampoCombo.Text = tipoAct;
                if (_desdeAgenda && !string.IsNullOrEmpty(aula) && aula != ServicioHistorial.SIN_AULA) ((ComboBox)this.mnTxtAula.CampoCombo).SelectedText = aula;

                // A normal new record starts at dfechaact, with start and end set to now and zero
                // elapsed time. A record created from mail takes the date, times and duration
                // passed in.
                if (!editarDesdeCorreo)
                {
                    this.mnDtActuacion.CampoFecha.DateTime = dfechaact;
                    this.mnTxtHoraInicio.CampoTiempo.Text = DateTime.Now.ToString("HH:mm:ss");
                    this.mnTxtHoraFinal.CampoTiempo.Text = this.mnTxtHoraInicio.CampoTiempo.Text;
                    this.mnTxtTiempo.CampoTiempo.Text = "00:00:00";
                    this.mnTxtTiempoPrevisto.CampoTiempo.Text = this.mnTxtTiempo.CampoTiempo.Text;
                    // The agenda box is only preset when it is enabled.
                    if (this.mnChkAgenda.Enabled) mnChkAgenda.CampoCheck.Checked = configuracion.agendaseg;
                }
                else
                {
                    this.mnDtActuacion.CampoFecha.DateTime = fechaActuacion;
                    this.mnTxtHoraInicio.CampoTiempo.Text = horaInicio;
                    this.mnTxtHoraFinal.CampoTiempo.Text = horaFin;
                    this.mnTxtTiempo.CampoTiempo.Text = tiempoAct;
                    this.mnTxtTiempoPrevisto.CampoTiempo.Text = this.mnTxtTiempo.CampoTiempo.Text;
                    if (this.mnChkAgenda.Enabled) mnChkAgenda.CampoCheck.Checked = _desdeAgenda;

                    // Selecting the prefilled description lets the user type over it straight
                    // away.
                    if (!string.IsNullOrEmpty(descripcion))
                    {
                        this.mnTxtDescripcion.CampoTextoGrande.SelectAll();
                        this.ActiveControl = this.mnTxtDescripcion;
                    }
                }

                // An agenda user overrides the local code. The code is written without firing the
                // handler, which is then called once on purpose so the name and cost tariff load
                // in a single pass.
                cambiarUsuarioSinValueChanged(UsuarioAgenda ?? codusuLocal);
                upDownUsuario_ValueChanged(null, null);
                this.CargarTiempoPredefinidoActuacion();
                cargaInicialActualizarImportes = false;
                this.ActualizaImporte();
                // A session subuser, when positive, overrides the user code field and
                // subusuActual.
                if (AppContext.AppContext.CodSubUsuario > 0)
                {
                    mnTxtNumUsuario.CampoNumero.Text = AppContext.AppContext.CodSubUsuario.ToString();
                    this.subusuActual = AppContext.AppContext.CodSubUsuario;
                }
                this.icontnumorden = ServicioConfigContadores.ObtenerContadorConfigContadores(this.instancia, numEmpresa, "inumordenseg");
                mnCbxTipoPlazo.CampoCombo.SelectedIndex = 0;
                // In the calendar module, the type is forced to the attendance-control type.
                if (this.modulo == módulo.Calendario)
                {
                    mnCbxTipoActuacion.CampoCombo.Text = TipoActControlAsistencia;
                }

                solicitudValoracionesActuacionCliente.limpiarTodo();

                // crearNueva is already true here. With fases enabled, the main fase of the
                // expediente found by codigo and iyear is selected; otherwise the fase combo is
                // just loaded.
                if (configuracion.bverfaseseg == 1 && crearNueva)
                {
                    //Seleccionamos la fase principal
                    expedien expediente = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, this.codigo, this.iyear);
                    if (expediente != null) this.seleccionarFasePrincipal(expediente);
                }
                else this.cargarComboFase(this.instancia, numEmpresa, this.codigo, this.iyear);

                //Cargamos las notas almacenadas
                this.CargarNotas(null);
            }
            // Skips the remaining setup if any loading step above set DialogResult to Cancel.
            if (this.DialogResult != DialogResult.Cancel)
            {
                if (configuracion.verfacturacionseg == 1)
                {
                    // activo is true for an existing expediente activity with a date that is
                    // already in cuencli. In that case the bill checkbox is hidden.
                    bool activo = (!crearNueva && esExpediente && actuacion.dfechaact > DateTime.MinValue && ServicioHistorial.EsActuacionExpedienteEnCuencli(instancia, numEmpresa, (segexp)actuacion));
                    // The bill box shows only when the record is not activo and facturado is null
                    // or -1. Otherwise the notice label replaces it, reading "Pte. Fact." when
                    // there is no invoice number.
                    mnChkFacturar.Visible = !activo && (actuacion.facturado == null || actuacion.facturado == -1);
                    imgFacturar.Visible = mnChkFacturar.Visible;
                    lblAvisoFacturada.Visible = !mnChkFacturar.Visible;
                    if (actuacion.numfactura == null) lblAvisoFacturada.Text = "Pte. Fact.";
                }
                btnAltaPeriodica.Visible = this.cumpleRequisitosMostrarAltaPeriodica();
                btnEncadenadas.Visible = this.crearNueva && configuracion.bverencadenar != 0;
                // A preselected predefined activity is applied only while the form is not yet
                // visible.
                if (!this.Visible && actuacionPredefinida != null) seleccionarPredefinida(actuacionPredefinida);

                this.mnuNivelPrivacidad.Visible = operador != null && operador.EsSupervisor;

                // Operators allowed to edit dropdowns get the type-editing context menu on both
                // the inner combo and the wrapper control.
                if (!operador.bNoEditarDesplegables)
                {
                    this.mnCbxTipoActuacion.CampoCombo.ContextMenuStrip = menuTipoActuacion;
                    ((Control)this.mnCbxTipoActuacion).ContextMenuStrip = menuTipoActuacion;
                }
                // _fLoaded is set before CalcularEvolucionYEstado runs.
                this._fLoaded = true;
                CalcularEvolucionYEstado();

                //Configuracion Avanzada
                configuracionesAvanzadasToolStripMenuItem.Visible = ((operador != null && operador.EsSupervisor) || planTrabajo) || mnuConfiguracionPIA.Visible;
                periodicasToolStripMenuItem.Checked = AppContext.AppContext.ActuacionMostrarVentanaModificarPeriodicas;

                // For existing records, a clone of the loaded activity becomes the baseline.
                // guardarActuacion replaces it after each successful save.
                if (!crearNueva) actuOriginal = (IActuacion)this.actuacion.Clone();


                // Names the UI thread; the worker names its own thread "THR Autoguardado".
                if (Thread.CurrentThread.Name != "THR Principal") Thread.CurrentThread.Name = "THR Principal";
                autoGuardadoActivo = AppContext.AppContext.configuracion.bAutoGuardarActu;
                // Autosave starts only if it is enabled and not already running. RecuperarDatos is
                // stored in accion so each autosave can collect the form data first.
                if (autoGuardadoActivo && !autoguardadocorriendo)
                {
                    this.accion = this.RecuperarDatos;
                    autoguardadocorriendo = true;
                    autoGuardado = new BackgroundWorker();
                    autoGuardado.DoWork += new DoWorkEventHandler(autoGuardarActu);
                    autoGuardado.WorkerSupportsCancellation = true;
                    autoGuardado.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It sleeps in 200 ms steps, checking for cancellation, and
        /// saves once the elapsed time reaches the period. Example: a 30-second period is 30000 ms,
        /// which is 150 steps. If the period is zero or less, the check passes on every 200 ms
        /// step.
        /// </summary>
        public void autoGuardarActu(object sender, DoWorkEventArgs e)
        {
            if (Thread.CurrentThread.Name != "THR Autoguardado") Thread.CurrentThread.Name = "THR Autoguardado";
            int tiempoPeriodo = AppContext.AppContext.configgenerales.periodoAutoGuardarActu * 1000; //MS
            int tiempoActual = 0;
            while (true)
            {
                Thread.Sleep(200);
                // Cancellation is seen only between sleeps, so stopping can take up to 200 ms, or
                // longer if a save is running.
                if (autoGuardado.CancellationPending) return;
                tiempoActual += 200;
                if(tiempoActual >= tiempoPeriodo)
                {
                    // finalizarAutoguardado waits on this flag, so it stays set for the whole
                    // save.
                    autoGuardadoEnCurso = true;
                    // The save runs on the UI thread, and the worker waits until it has ended.
                    ((Task)this.Invoke(new Func<Task>(() => this.guardarActuacion(true)))).Wait();
                    autoGuardadoEnCurso = false;
                    // The counter restarts only after the save has finished, so the period is
                    // measured from the end of each save.
                    tiempoActual = 0;
                }
            }
        }

        private async Task guardarActuacion(bool autoguardado)
        {
            /// <summary>
            /// Función asíncrona, ejecutada en un tiempo contante (Parámetro autoguardado)
            /// que recoge los datos de la Actuación y guarda los cambios.
            /// </summary>
            if (accion != null && autoguardado)
            {
                // Runs only the first delegate in accion's invocation list, so the controls are
                // read into the activity before Aceptar validates and stores it.
                this.accion.GetInvocationList().First().DynamicInvoke();
            }
            // When Aceptar returns false, the baseline clone is left unchanged.
            if (!await Aceptar(autoguardado)) return;
            actuOriginal = (IActuacion)this.actuacion.Clone();
        }

        /// <summary>
        /// Runs as the progress form's work. It requests cancellation of the worker, then waits
        /// while autoGuardadoEnCurso shows a save still in progress.
        /// </summary>
        private void finalizarAutoguardado(object sender, EventArgs e)
        {
            autoGuardado.CancelAsync();
            autoGuardado.CancelAsync();
            while (autoGuardadoEnCurso)
            {
                // Esperar a que termine el autoguardado
            }
        }

        /// <summary>
        /// Shows a modal progress window until finalizarAutoguardado returns, so the user cannot
        /// act while an autosave completes.
        /// </summary>
        private void esperaAutoguardado()
        {
            ProgressForm pForm = new ProgressForm("Esperando a que finalice el autoguardado...");
            pForm.DoWork += new ProgressForm.DoWorkEventHandler(this.finalizarAutoguardado);
            pForm.ShowDialog();
        }

        /// <summary>
        /// Waits for the autosave worker to stop first, so a manual save never overlaps an
        /// autosave. Passing false skips RecuperarDatos.
        /// </summary>
        private async void btnAceptar_Click(object sender, EventArgs e)
        {
            if(autoGuardadoActivo) this.esperaAutoguardado();
            this.cancelar = false;
            await guardarActuacion(false);
        }

        /// <summary>
        /// Like Accept, it waits for autosave first. It calls Aceptar directly and logs the elapsed
        /// milliseconds only when the save succeeds.
        /// </summary>
        private async void btnGrabarYSeguir_Click(object sender, EventArgs e)
        {
            DateTime dtIniEvento = DateTime.Now;
            if(autoGuardadoActivo) this.esperaAutoguardado();
            this.cancelar = false;
            // The form closes with grabarYSeguir set; the caller then opens the next one
            // (CrearFrmEditarActuacionDevolviendoActu).
            grabarYSeguir = true;
            if (!await Aceptar()) return;
            DateTime dtFinEvento = DateTime.Now;
            Modelo.Logs.LogManager.Debug($"Actuación Guardada (4). Grabar y Seguir: {(dtFinEvento - dtIniEvento).TotalMilliseconds}ms");
        }

        /// <summary>
        /// The popup combo follows the alert checkbox. When it becomes enabled with nothing
        /// selected, it defaults to the first item.
        /// </summary>
        private void chkEmergente_CheckedChanged(object sender, EventArgs e)
        {
            this.mncbxEmergente.Enabled = this.mnChkAviso.CampoCheck.Checked;
            if (mncbxEmergente.Enabled && this.mncbxEmergente.CampoCombo.SelectedItem == null) this.mncbxEmergente.CampoCombo.SelectedIndex = 0;
        }

        private void upDownDias_ValueChanged(object sender, EventArgs e)
        {
            // The activity-date handler is detached while the date is computed from the day
            // count, so writing the result does not run CampoFecha_DateTimeChanged. It is
            // reattached afterwards.
            this.mnDtActuacion.CampoFecha.EditValueChanged -= new System.EventHandler(this.CampoFecha_DateTimeChanged);
            this.CalcularFechaActuacion(upDownDias, mnChkDiasHabiles.CampoCheck, mnDtActuacion.CampoFecha);
            this.mnDtActuacion.CampoFecha.EditValueChanged += new System.EventHandler(this.CampoFecha_DateTimeChanged);
        }

        /// <summary>
        /// Unlike the day spinner, this handler leaves the date handler attached while
        /// recalculating.
        /// </summary>
        private void chkDiasHabiles_CheckedChanged(object sender, EventArgs e)
        {
            this.CalcularFechaActuacion(upDownDias, mnChkDiasHabiles.CampoCheck, mnDtActuacion.CampoFecha);
        }

        /// <summary>
        /// Builds the predefined tab and group ids to hide for this client's mutua setup. It starts
        /// from the client's hidden tabs and adds every predefined type whose id is not one of the
        /// client's mutua tabs. Example: predefined {1,2,3}, mutua tabs {2} and hidden {5} give
        /// {5,1,3}.
        /// </summary>
        List<int> restringirPredefinidasMutuas()
        {
            List<actuaciPestana> predefinidas = ServicioHistorial.obtenerListaTiposActuacionPredefinida(instancia, numEmpresa, 0);
            DataTable dt = ServicioPestanasActuMutua.obtenerPestanasActuMutuaCliente(instancia, numEmpresa, codigo);

            List<int> excluirPadre = new List<int>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Duplicate idpestana rows are collapsed into one entry.
                if (!excluirPadre.Contains(Convert.ToInt32(dt.Rows[i]["idpestana"]))) excluirPadre.Add(Convert.ToInt32(dt.Rows[i]["idpestana"]));
            }

            List<int> restringir = ServicioPestanasActuMutua.obtenerPestanasOcultasActuMutuaCliente(instancia, numEmpresa, codigo);

            foreach (actuaciPestana pred in predefinidas)
            {
                if (!restringir.Contains(pred.id) && !excluirPadre.Contains(pred.id)) restringir.Add(pred.id);
            }

            // Groups are also hidden only when bverpestanasnomutua is set and the client has at
            // least one mutua tab. The mutua tabs stay exempt.
            if (configuracion.bverpestanasnomutua && dt.Rows.Count > 0)
            {
                Dictionary<int, string> grupos = ServicioHistorial.obtenerListaGruposActuacionPredefinida(instancia, numEmpresa);
                foreach (int idpred in grupos.Keys)
                {
                    if (!restringir.Contains(idpred) && !excluirPadre.Contains(idpred)) restringir.Add(idpred);
                }
            }

            return restringir;
        }

        /// <summary>
        /// The restriction list is computed on a thread-pool task before the picker opens. After a
        /// successful pick, DialogResult is reset to None, which keeps this form open.
        /// </summary>
        private async void btnPredefinidas_Click(object sender, EventArgs e)
        {
            frmActuacionesPredefinidas frmPred = new frmActuacionesPredefinidas(contexto);
            Task<List<int>> tareaRestringir = new Task<List<int>>(new Func<List<int>>(() => { return restringirPredefinidasMutuas(); }));
            tareaRestringir.Start();
            await tareaRestringir;
            frmPred.PestanasRestrinjidas = tareaRestringir.Result;
            // For expedientes, the validator narrows the predefined activities that can be
            // selected.
            if (esExpediente && validadorSegexp != null) frmPred.FiltroExterno = validadorSegexp.obtenerFiltroActuPredefSeleccionables(instancia, numEmpresa, inumexp, iyear);

            if (frmPred.ShowDialog(this) == DialogResult.OK && frmPred.ActuacionSeleccionada != null)
            {
                this.seleccionarPredefinida(frmPred.EntidadActuacionSeleccionada);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Fills only the second description with the chosen text. It applies no mutua restriction
        /// and sets no other fields.
        /// </summary>
        private void btnPredefinidas2_Click(object sender, EventArgs e)
        {
            frmActuacionesPredefinidas frmPred = new frmActuacionesPredefinidas(contexto);
            if (esExpediente && validadorSegexp != null) frmPred.FiltroExterno = validadorSegexp.obtenerFiltroActuPredefSeleccionables(instancia, numEmpresa, inumexp, iyear);
            if (frmPred.ShowDialog(this) == DialogResult.OK && frmPred.ActuacionSeleccionada != null) mnTxtDescripcion2.Text = frmPred.ActuacionSeleccionada;
        }

        /// <summary>
        /// The color combo is disabled while the activity is done. flagRealizada blocks re-entry
        /// while this handler changes other controls.
        /// </summary>
        private void chkRealizada_CheckedChanged(object sender, EventArgs e)
        {
            ((Control)this.cmbColor).Enabled = !mnChkRealizada.CampoCheck.Checked;
            if (!flagRealizada)
            {
                flagRealizada = true;
                // Checking sets the completion date to today and disables the alert controls;
                // unchecking clears the date and enables them again.
                if (mnChkRealizada.CampoCheck.Checked) this.mnDtRealizacion.CampoFecha.DateTime = DateTime.Now.Date;
                else this.mnDtRealizacion.CampoFecha.EditValue = null;
                this.mnChkAviso.Enabled = !mnChkRealizada.CampoCheck.Checked;
                this.mncbxEmergente.Enabled = !mnChkRealizada.CampoCheck.Checked;
                flagRealizada = false;
            }
        }

        /// <summary>
        /// Writes the user code with the TextChanged handler detached, so no lookup runs. Negative
        /// codes are stored as 0.
        /// </summary>
        private void cambiarUsuarioSinValueChanged(int subusu)
        {
            this.mnTxtNumUsuario.CampoNumero.TextChanged -= new System.EventHandler(this.upDownUsuario_ValueChanged);
            if (subusu < 0) subusu = 0;
            this.mnTxtNumUsuario.CampoNumero.Text = subusu.ToString();
            this.mnTxtNumUsuario.CampoNumero.TextChanged += new System.EventHandler(this.upDownUsuario_ValueChanged);
        }

        /// <summary>
        /// For new records, the picker allows a list of users (multiple only if configured), and
        /// the first one becomes the field's code. For existing records, a single user code is
        /// picked. Both branches then update subusuActual, the cost tariff (-1 when the user has no
        /// worker client) and, outside initial load, the amount.
        /// </summary>
        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            frmUsuarios frmUsuarios;
            if (crearNueva) //Si estamos creando una nueva actuacion(mnlista) Seleccionar usuario se utilizarán los listbox si no, no.
            {
                frmUsuarios = new frmUsuarios(instancia, numEmpresa, this.operador.subususeg, false, this.configuracion.bvermultipleusuarios,
                                                                                                   listaUsuarios, false);
                if (frmUsuarios.ShowDialog(this) == DialogResult.OK)
                {
                    this.mnTxtUsuario.Text = frmUsuarios.NombreUsuario;
                    listaUsuarios = frmUsuarios.listaUsuarios;
                    cambiarUsuarioSinValueChanged(listaUsuarios[0]);
                    subusuActual = int.Parse(this.mnTxtNumUsuario.CampoNumero.Text);
                    if (configuracion.bmostrartarifacoste && subusuActual > 0)
                    {
                        int? icodCliTrabajador = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, subusuActual);
                        CargarTarifaCosteTrabajador((int)(icodCliTrabajador ?? -1));
                    }
                    if (!cargaInicialActualizarImportes) ActualizaImporte();
                }
            }
            else
            {
                frmUsuarios = new frmUsuarios(instancia, numEmpresa, this.operador.subususeg, false, false, null, false, "", true, false, false, true);
                if (frmUsuarios.ShowDialog(this) == DialogResult.OK)
                {
                    this.mnTxtUsuario.Text = frmUsuarios.NombreUsuario;
                    cambiarUsuarioSinValueChanged(frmUsuarios.CodigoUsuario);
                    subusuActual = int.Parse(this.mnTxtNumUsuario.CampoNumero.Text);
                    if (configuracion.bmostrartarifacoste && subusuActual > 0)
                    {
                        int? icodCliTrabajador = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, subusuActual);
                        CargarTarifaCosteTrabajador((int)(icodCliTrabajador ?? -1));
                    }
                    if (!cargaInicialActualizarImportes) ActualizaImporte();
                }
            }
        }

        /// <summary>
        /// The handler detaches itself so its own writes to the field, such as those in
        /// fijarNombreUsuario, do not re-enter it. Empty text is ignored and 0 shows "DESPACHO";
        /// any other code is looked up.
        /// </summary>
        private void upDownUsuario_ValueChanged(object sender, EventArgs e)
        {
            this.mnTxtNumUsuario.CampoNumero.TextChanged -= new System.EventHandler(this.upDownUsuario_ValueChanged);
            System.Threading.Thread.Sleep(500);
            if (this.mnTxtNumUsuario.CampoNumero.Text != "")
            {
                if (int.Parse(this.mnTxtNumUsuario.CampoNumero.Text) == 0)
                {
                    mnTxtUsuario.Text = "DESPACHO";
                }
                else
                {
                    //Obtenemos el nombre de usuario
                    this.fijarNombreUsuario();
                }
                if (!cargaInicialActualizarImportes) ActualizaImporte();
                subusuActual = int.Parse(mnTxtNumUsuario.CampoNumero.Text);
                // The worker's cost tariff is reloaded only for positive codes when cost tariffs
                // are shown.
                if (configuracion.bmostrartarifacoste && subusuActual > 0)
                {
                    int? icodCliTrabajador = ServicioUsuarios.obtenerIcodCliDeTrabajadorDelUsuario(instancia, numEmpresa, subusuActual);
                    CargarTarifaCosteTrabajador((int)(icodCliTrabajador ?? -1));
                }
            }
            this.mnTxtNumUsuario.CampoNumero.TextChanged += new System.EventHandler(this.upDownUsuario_ValueChanged);
        }

        /// <summary>
        /// A found name sets the label and replaces the form's listaUsuarios field with that single
        /// code. If no name is found and there are no users, or the code is beyond the highest one,
        /// the code resets to 0 (DESPACHO).
        /// </summary>
        private void fijarNombreUsuario()
        {
            string nombreUsu = ServicioUsuarios.obtenerNombreUsuario(this.instancia, numEmpresa, Convert.ToInt32(this.mnTxtNumUsuario.CampoNumero.Text));
            if (String.IsNullOrEmpty(nombreUsu)) //No hay un usuario con ese codigo o no está activo
            {
                List<subusu> listaUsuarios = ServicioUsuarios.obtenerListaUsuarios(this.instancia, numEmpresa);
                if (listaUsuarios.Count == 0 || int.Parse(this.mnTxtNumUsuario.CampoNumero.Text) > listaUsuarios.Max(s => s.icodsubusu))
                {
                    this.cambiarUsuarioSinValueChanged(0);
                    mnTxtUsuario.Text = "DESPACHO";
                }
                else
                {
                    // Otherwise the code moves one further in the direction it changed relative to
                    // subusuActual. Example: current 3, typed 5 not found gives 6; typed 2 gives
                    // 1. When called from upDownUsuario_ValueChanged, this write happens while the
                    // handler is detached, so the new code is not looked up in the same call.
                    if (int.Parse(this.mnTxtNumUsuario.CampoNumero.Text) > subusuActual)
                    {
                        int aux = int.Parse(this.mnTxtNumUsuario.CampoNumero.Text);
                        aux++;
                        this.mnTxtNumUsuario.CampoNumero.Text = aux.ToString();
                    }
                    else
                    {
                        int aux = int.Parse(this.mnTxtNumUsuario.CampoNumero.Text);
                        aux--;
                        this.mnTxtNumUsuario.CampoNumero.Text = aux.ToString();
                    }
                }
            }
            else
            {
                subusu subUsuario = ServicioUsuarios.obtenerUsuario(this.instancia, numEmpresa, nombreUsu);
                if (subUsuario != null) { int cod = subUsuario.icodsubusu; listaUsuarios = new List<int>(); listaUsuarios.Add(cod); }
                mnTxtUsuario.Text = nombreUsu;
            }
        }
        #endregion
		#endregion Eventos y Metodos
    }
}
