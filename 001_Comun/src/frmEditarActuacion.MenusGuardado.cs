/*
 * Handles the form's save-related commands: save and close (also used for autosave), save and keep
 * editing, save before creating a chained activity, and importing predefined activities. The save
 * handlers set shared fields such as grabarYSeguir, cerrar, cancelar and primerGuardado around an
 * awaited call to Aceptar. Each handler is async void, so it catches its own exceptions:
 * ActuacionInvalidaException is shown as information, and other errors are shown and logged. A
 * multiple predefined import creates activities per record and per user, runs automatic
 * operations, then closes the form with OK.
 */
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes.Formularios;
using Comun.Historial.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Entidades;
using static Modelo.Expedientes;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Plantillas;
using Modelo.Servicios;
using Modelo.Servicios.ServicioCorreo;
using Modelo.Servicios.ServicioExpedientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioOportunidades;
using Microsoft.Graph;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Comun
{
    public partial class frmEditarActuacion : Clientes.Auxiliar.MNMultipleForm, Auxiliar.IRefrescable
    {
        /// <summary>
        /// Signature for handlers that receive the activity once it has been saved.
        /// </summary>
        public delegate void ActuacionGuardadaHandler(Modelo.Entidades.IActuacion actuacion);

        #region Eventos

        /// <summary>
        /// Called with a flag instead of the usual sender/args. With autoguardado true it never
        /// shows a dialog: multi-user cases return without saving, and some save failures are
        /// swallowed.
        /// </summary>
        private async void aceptarYSeguirStripMenuItem_Click(bool autoguardado)
        {
            try
            {
                // A null list or exactly one user saves directly. An empty list has Count 0, so it
                // goes to the multi-user warning branch.
                if (listaUsuarios == null || listaUsuarios.Count == 1)
                {
                    // Clears grabarYSeguir so this save is not treated as the save-and-continue
                    // variant.
                    grabarYSeguir = false;

                    // Nothing is saved while keyboard focus is inside a RichHtmlEditor.
                    if (ActiveControl == null || !(ActiveControl is RichHtmlEditor))
                    {
                        try
                        {
                            await Aceptar(autoguardado);
                        }
                        catch
                        {
                            // Rethrows unless this is an autosave and cancelar is set. Only that
                            // combination silences the error.
                            if (!autoguardado || !cancelar) { throw; }
                        }
                    }
                }
                else
                {
                    // Autosave cannot answer the confirmation dialog, so it skips the save
                    // entirely.
                    if (autoguardado) return;

                    DialogResult res = MessageBox.Show("El módulo de disponibilidad no está disponible para el alta con multiple usuarios.¿Desea continuar de todas formas?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    // Yes saves as in the single-user path. No sets DialogResult to None, which
                    // keeps a modal form open.
                    if (res == DialogResult.Yes)
                    {
                        grabarYSeguir = false;

                        if (ActiveControl == null || !(ActiveControl is RichHtmlEditor))
                            await Aceptar(autoguardado);
                    }
                    else
                        this.DialogResult = DialogResult.None;
                }
            }
            catch (ActuacionInvalidaException aiex)
            {
                // Validation failures are shown as information and are not logged.
                MessageBoxHelper.ShowInfo(aiex.Message);
            }
            catch (Exception ex)
            {
                // Any other error is shown with its message and logged with its full text,
                // including the stack trace.
                MessageBoxHelper.ShowError("Se ha producido un error al guardar la actuación: " + ex.Message);
                Modelo.Logs.LogManager.RecordError(ex.ToString(), instancia);
            }
        }

        /// <summary>
        /// Saves without closing: grabarYSeguir is true and cerrar is false while Aceptar runs.
        /// </summary>
        private async void guardarYSeguirEditandoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                grabarYSeguir = true;
                cerrar = false;
                if (ActiveControl == null || !(ActiveControl is RichHtmlEditor))
                {
                    // When autosave is enabled and one exists, esperaAutoguardado is called before
                    // the manual save, and the running flag is then cleared.
                    if (autoGuardadoActivo && autoGuardado != null) esperaAutoguardado();

                    autoguardadocorriendo = false;

                    await Aceptar();
                }

                // These resets also run when focus was in a RichHtmlEditor and no save happened.
                // They are skipped if Aceptar throws.
                cancelar = false;
                primerGuardado = true;
            }
            catch (ActuacionInvalidaException aiex)
            {
                MessageBoxHelper.ShowInfo(aiex.Message);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar la actuación: " + ex.Message);
                Modelo.Logs.LogManager.RecordError(ex.ToString(), instancia);
            }
        }

        /// <summary>
        /// Opens the predefined-activity picker. The selection either creates many activities at
        /// once or fills this form with a single one.
        /// </summary>
        private async void btImportarPredefinida_Click(object sender, EventArgs e)
        {
            #region 2 formulario predefinidas
            try
            {


                reiniciarCachePredefinidas();
                // idBono is passed only for non-expediente records where either bono setting is
                // on. For an expediente, or when both settings are off, the filter is null.
                frmActuacionesPredefinidas frmActuPred = new frmActuacionesPredefinidas(contexto, (esExpediente || !(configuracion.bverbonospestactuauto || configuracion.bveractuautobonofinal) ? null : idBono), true, false, true, TipoListaActuaciones.Todas, "", false);

                // For expedientes with a validator, an external filter limits which predefined
                // activities can be selected.
                if (esExpediente && validadorSegexp != null)
                    frmActuPred.FiltroExterno = validadorSegexp.obtenerFiltroActuPredefSeleccionables(instancia, numEmpresa, inumexp, iyear);
                // For mutua-restricted codes, some tabs of the picker are made unavailable.
                if (!esExpediente && MostrarSoloPredefinidasMutua(codigo))
                    frmActuPred.listaPestañasNoDisponibles = restringirPredefinidasMutuas();

                if (frmActuPred.ShowDialog(this) == DialogResult.OK)
                {
                    var actuacioneS = frmActuPred.obtenerActuacionesSeleccionadas();
                    // This branch needs multiple selection with more than one item. A single item,
                    // even in multiple mode, goes to seleccionarPredefinida.
                    if (frmActuPred.seleccionMultiple && actuacioneS != null && actuacioneS.Count > 1)
                    {
                        errorAdjuntos = string.Empty;
                        actuacionesCreadas = new Dictionary<Modelo.Entidades.IActuacion, List<int>>();
                        _mostrarAvisoActusCreadas = true;
                        multiPredefinidas = true;
                        if (listaUsuarios == null)
                        {
                            // Defaults to the current user so the per-user loops below run exactly
                            // once.
                            listaUsuarios = new List<int>() { Usuario };
                        }

                        if (esExpediente)
                        {
                            foreach (var codigo in codigosExp)
                            {
                                // Users are iterated from last to first. Each call receives the
                                // accumulated dictionary and returns the updated one, which
                                // replaces the field. errorAdjuntos keeps only the value from the
                                // last call.
                                for (int i = listaUsuarios.Count - 1; i >= 0; i--)
                                {
                                    // Each expediente code supplies two parts, codigo[0] and
                                    // codigo[1]. The flag after icodopor is true here and false in
                                    // the opportunity and client calls.
                                    var resCrear = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionesDesdePredefinidas(this.actuacionesCreadas, instancia, numEmpresa, this.configuracion, codigo[0], codigo[1], mnDtAlta.CampoFecha.DateTime.Date, actuacioneS, listaUsuarios[i], this.icodopor, false, true, null, null, 0, mnChkAgenda.CampoCheck.Checked && UsuarioAgenda.HasValue, mnTxtHoraInicio.CampoTiempo.Value, mnTxtTiempo.CampoTiempo.TotalSeconds);
                                    informes.AddRange(resCrear.Item1);
                                    this.actuacionesCreadas = resCrear.Item2;
                                    errorAdjuntos = resCrear.Item3;
                                }
                            }
                        }
                        else if (esOportunidad)
                        {
                            bool clientesProcesados = false;
                            foreach (var codigo in codigosOportClient)
                            {
                                // Opportunity entries with a positive Item2 create activities
                                // under that code, with -1 as the second code.
                                if (codigo.Item2 > 0)
                                {
                                    for (int i = listaUsuarios.Count - 1; i >= 0; i--)
                                    {
                                        var resCrear = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionesDesdePredefinidas(actuacionesCreadas, instancia, numEmpresa, configuracion, codigo.Item2, -1, mnDtAlta.CampoFecha.DateTime.Date, actuacioneS, listaUsuarios[i], icodopor, false, false, null, null, 0, mnChkAgenda.CampoCheck.Checked && UsuarioAgenda.HasValue, mnTxtHoraInicio.CampoTiempo.Value, mnTxtTiempo.CampoTiempo.TotalSeconds);
                                        informes.AddRange(resCrear.Item1);
                                        this.actuacionesCreadas = resCrear.Item2;
                                        errorAdjuntos = resCrear.Item3;
                                    }
                                }
                                else if (!clientesProcesados)
                                {
                                    clientesProcesados = true;
                                    foreach (var codigoCliente in codigosCliente)
                                    {
                                        // Client codes of zero or less are skipped.
                                        if (codigoCliente > 0)
                                        {
                                            for (int i = listaUsuarios.Count - 1; i >= 0; i--)
                                            {
                                                var resCrear = await Modelo.Factorias.Servicios.ServicioHistorial.CrearActuacionesDesdePredefinidas(actuacionesCreadas, instancia, numEmpresa, configuracion, codigoCliente, -1, mnDtAlta.CampoFecha.DateTime.Date, actuacioneS, listaUsuarios[i], icodopor, false, false, null, null, 0, mnChkAgenda.CampoCheck.Checked && UsuarioAgenda.HasValue, mnTxtHoraInicio.CampoTiempo.Value, mnTxtTiempo.CampoTiempo.TotalSeconds);
                                                informes.AddRange(resCrear.Item1);
                                                this.actuacionesCreadas = resCrear.Item2;
                                                errorAdjuntos = resCrear.Item3;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // After all creation calls, the collected reports, created activities and
                        // attachment error are handed over in one call. The form then closes with
                        // OK, and the return skips reloading the type combo.
                        Comun.Historial.Auxiliar.ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes, this.actuacionesCreadas, errorAdjuntos, _mostrarAvisoActusCreadas);
                        grabarYSeguir = false;
                        DialogResult = DialogResult.OK;
                        Close();
                        return;
                    }
                    else
                    {
                        seleccionarPredefinida(frmActuPred.EntidadActuacionSeleccionada);
                    }
                }
                // Runs after a cancelled picker or a single selection, so the type combo reflects
                // the current state.
                RecargarComboTipos(null, null);
            }
            catch (ActuacionInvalidaException aiex)
            {
                MessageBoxHelper.ShowInfo(aiex.Message);
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error: " + ex.Message);
                Modelo.Logs.LogManager.RecordError(ex.ToString(), instancia);
            }
            #endregion 2
        }

        /// <summary>
        /// Only saves. Unlike the other save handlers it changes no flags, and it has no separate
        /// catch for ActuacionInvalidaException.
        /// </summary>
        private async void aceptarYCrearEncadenadaStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActiveControl == null || !(ActiveControl is RichHtmlEditor))
                    await Aceptar();
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error: " + ex.Message);
                // Errors here are logged with RecordMessage, not RecordError as in the other
                // handlers.
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), instancia: instancia);
            }
        }

        #endregion eventos
    }
}
