/*
 * Event handlers for the case-file editing form: closing, saving, configuration menus, resizing,
 * tab changes, drag and drop, and the mail, WhatsApp and document buttons. Most handlers pass work
 * to methods or services elsewhere in the class, keyed by instancia, numEmpresa, inumexp and
 * iyear. The configuration entries that alter fields, indicators or security run their dialog only
 * inside a supervisor-only MostrarLogin callback, so nothing opens until that login succeeds. The
 * record lock that timerBloqueo refreshes on each tick is released when the form closes. Address
 * and town fields on the combined panel and the location tab are copied into each other, and the
 * NIG and case-number values are edited through a dialog and written to the principal court
 * record.
 */
using Controles;
using Controles.DragDrop;
using Controles.IxraLix;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Comun.Clientes.Auxiliar;
using Comun.Auxiliar;
using Comun.Configuracion;
using Comun.Evaluaciones;
using Comun.Seguridad;
using Comun.Visualizacion;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Comun.Facturas.Forms;
using Modelo.Notas;
using Comun.PlantillasWord;
using Comun.AppContext;
using Comun.PlantillasWord.Auxiliar;
using DevExpress.XtraRichEdit;
using Comun.Comisiones;
using Comun.Expedientes.Formularios;

namespace Comun.Expedientes
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarExpediente : MNMultipleForm, ICambioValorNotificable, IActuNotificable
    {
        /// <summary>
        /// Runs on close in a fixed order: store the panel's time, then release the lock, then
        /// notify listeners.
        /// </summary>
        private void frmEditarExpediente_FormClosed(object sender, FormClosedEventArgs e)
        {
            pnlDatosGeneralesExp.GuardarTiempoExpiente();

            // With no configuracion loaded, the lock step is skipped entirely, including stopping
            // the timer.
            if (configuracion != null)
                if (configuracion.busarbloqueoficha)
                {
                    // Stopping the timer before the release means no later tick can refresh a lock
                    // that has just been released.
                    timerBloqueo.Stop();
                    ServicioBloqueoFicha.liberarFichaExpediente(instancia, numEmpresa, inumexp, iyear,
                                                                operador.Operador1);
                }

            // Listeners receive the current expediente only when the form was closed with
            // DialogResult.OK, so a cancel or plain close raises nothing.
            if (ExpedienteGuardado != null && DialogResult == DialogResult.OK)
                ExpedienteGuardado(this, expediente);

        }



        /// <summary>
        /// async void handler: any exception from GuardarDatos can only be caught here, so it is
        /// shown and logged instead of escaping to the message loop.
        /// </summary>
        private async void btnGuardar_Click(object sender, EventArgs e)
        {
            try
            {
                // guardado is set before the await, so it stays true even if the save then throws.
                guardado = true;
                await GuardarDatos();
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar los datos: " + ex.Message);

                LogManager.RecordMessage(
                    "Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHistorial_Click(object sender, EventArgs e)
        {
            AbrirHistorial();
        }

        private void tabPrincipal_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Switching tabs reloads the grids through CargarRejillas, so each selected page shows
            // current data.
            CargarRejillas();
        }

        private void resizeWindow(object sender, EventArgs e)
        {
            // Skipped when minimized, because panel widths would otherwise be recomputed from the
            // collapsed window size.
            if (WindowState == FormWindowState.Minimized)
                return;

            // The side panel takes porcentajeAnchoPanel percent of its width plus the general
            // panel's width, in integer arithmetic that truncates; e.g. 600 + 400 at 40 gives 1000
            // * 40 / 100 = 400, and 999 at 33 gives 329.
            if (pnlResumen.Visible)
                pnlResumen.Width = (pnlDatosGeneralesExp.Width + pnlResumen.Width) * porcentajeAnchoPanel / 100;
            // For pnlResumen and pnlDatosCombinados, redimensionarPanel runs even when the panel
            // is hidden; the two custom panels below are resized only when visible.
            pnlResumen.redimensionarPanel();

            if (pnlDatosCombinados.Visible)
                pnlDatosCombinados.Width = (pnlDatosGeneralesExp.Width + pnlDatosCombinados.Width) * porcentajeAnchoPanel / 100;
            pnlDatosCombinados.redimensionarPanel();

            if(pnlResumenPersonalizado.Visible)
            {
                pnlResumenPersonalizado.Width = (pnlDatosGeneralesExp.Width + pnlResumenPersonalizado.Width) * porcentajeAnchoPanel / 100;
                pnlResumenPersonalizado.redimensionarPanel();
            }

            if (pnlDatosPersonalizados.Visible)
            {
                pnlDatosPersonalizados.Width = (pnlDatosGeneralesExp.Width + pnlDatosPersonalizados.Width) * porcentajeAnchoPanel / 100;
                pnlDatosPersonalizados.redimensionarPanel();
            }
        }

        /// <summary>
        /// The needed height is the tallest minimum height among the general panel and each visible
        /// side or indicator panel, plus 8 pixels.
        /// </summary>
        private void ParentResizing(object sender)
        {
            int alto = pnlDatosGeneralesExp.MinimumSize.Height;

            if (pnlResumen.Visible)
                alto = Math.Max(alto, pnlResumen.MinimumSize.Height);

            if (pnlResumenPersonalizado.Visible)
                alto = Math.Max(alto, pnlResumenPersonalizado.MinimumSize.Height);

            if (pnlDatosCombinados.Visible)
                alto = Math.Max(alto, pnlDatosCombinados.MinimumSize.Height);

            if (pnlDatosPersonalizados.Visible)
                alto = Math.Max(alto, pnlDatosPersonalizados.MinimumSize.Height);

            if (pnlIndicadoresExp.Visible)
                alto = Math.Max(alto, pnlIndicadoresExp.MinimumSize.Height);

            alto += 8;

            // Sizes change only when the height differs, which avoids needless layout work.
            // Example: general minimum 300 and visible summary minimum 420 give alto 428, a
            // zero-width dummy panel 400 high, and splitter distance 428.
            if (alto - 28 != pnlDummyScroll.Height)
            {
                Size nuevoTamaño = new Size(0, alto - 28);
                pnlDummyScroll.Size = nuevoTamaño;
                mnSplit.SplitterDistance = alto;
            }

        }

        private void timerBloqueo_Tick(object sender, EventArgs e)
        {
            // Refreshes the lock with the same keys and operator that FormClosed uses to release
            // it.
            ServicioBloqueoFicha.refrescarBloqueoExpediente(instancia, numEmpresa, inumexp, iyear,
                                                              operador.Operador1);
        }
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {

            // The alert menu item is hidden for operators whose bmodifalertaficha converts to
            // false; this handler never shows it again.
            if (!Convert.ToBoolean(operador.bmodifalertaficha))
            {
                alertaToolStripMenuItem.Visible = false;
            }

            // The menu drops down just below the button's bottom edge.
            mnuConfiguracionFicha.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height));
        }

        private void mnuRepartoComisiones_Click(object sender, EventArgs e)
        {
            using (frmListaComisionistas frmLisCom = new frmListaComisionistas(inumexp, iyear))
            {
                frmLisCom.ShowDialog();
            }
        }

        /// <summary>
        /// Opción del menú de configuración que monstrará los campos del expediente
        /// </summary>
        private void confCampos_Click(object sender, EventArgs e)
        {
            // The field-configuration dialog is built only inside the login callback. On OK the
            // general panel reloads from expediente so the new field layout appears.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                frmConfigCampos frmConfCampos = new frmConfigCampos(IfrmConfig.TipoConfig.Campos,
                                                        contexto,
                                                        (IdPaneles)VisualizacionFichaExp.idPanelCampos,
                                                        tipoCliente.Todos,
                                                        VisualizacionFichaExp.obtenerListaNombreCampos(configuracion, tipoexpediente),
                                                        string.Empty,
                                                        null)
                {
                    OcultarBotonesTodos = true
                };

                if (frmConfCampos.ShowDialog() == DialogResult.OK)
                    pnlDatosGeneralesExp.CargarDatos(expediente);
            },
            soloSupervisor: true,
            operadorPrograma: operador);
        }

        /// <summary>
        /// Opción del menú de configuración que mostrará las alertas de la ficha
        /// </summary>
        private void confAlertaFicha_Click(object sender, EventArgs e)
        {
            // This entry is not wrapped in MostrarLogin; its reach depends on the menu item's
            // visibility, set in btnConfiguracion_Click.
            Comun.Auxiliar.frmAltaAlertaFicha frmAlertFicha = new Comun.Auxiliar.frmAltaAlertaFicha(instancia,numEmpresa,configuracion, expediente);
            frmAlertFicha.ShowDialog();
        }

        /// <summary>
        /// Opción del menú de configuración que mostrará el nivel de seguridad del expediente.
        /// </summary>
        private void confSegFicha_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                // The stored privacy level becomes a nullable short, so a missing level reaches
                // the dialog as null instead of zero.
                frmNivelSeguridad frmNSeguridad =
                    new frmNivelSeguridad(instancia,
                        (expediente.inivelprivacidad == null ? (short?)null : (short)expediente.inivelprivacidad));
                // The level changes only when the dialog is accepted and the choice differs from
                // the current level, so accepting an unchanged level does nothing.
                if (frmNSeguridad.ShowDialog() == DialogResult.OK &&
                    frmNSeguridad.nivelSeguridadSeleccionado != expediente.inivelprivacidad)
                {
                    cambiarNivelSeguridad(frmNSeguridad.nivelSeguridadSeleccionado);
                }
            },
                soloSupervisor: true, operadorPrograma: operador);
        }

        /// <summary>
        /// Opción del menú de configuración que mostrará la configuración económica 
        /// </summary>
        private async void configuracionEconómicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The record is saved with GuardarDatos(false) before the accounting dialog opens;
                // if the save throws, the catch runs and the dialog never opens.
                await GuardarDatos(false);
                
                // Once the save succeeds, Cancel is disabled for the rest of the form's life here.
                this.btnCancelar.Enabled = false;

                using (frmConfigContable frm = new frmConfigContable(contexto, expediente))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar los datos de la ficha: " + ex.Message);

                LogManager.RecordMessage(
                    "Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
            }

        }



        /// <summary>
        /// Opción del menú de configuración que mostrará los indicadores del expediente.
        /// </summary>
        private void confIndicadores_Click(object sender, EventArgs e)
        {
            // Same supervisor-login pattern as field configuration; on OK only the indicators
            // panel reloads.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                frmConfigCampos frmConfCampos =
                    new frmConfigCampos(IfrmConfig.TipoConfig.Indicadores, contexto,
                        (IdPaneles)VisualizacionFichaExp.idPanelIndicadores,
                        tipoCliente.Todos,
                        VisualizacionFichaExp.obtenerListaNombreIndicadores(operador, configuracion),
                        string.Empty, null)
                    {
                        OcultarBotonesTodos = true
                    };

                if (frmConfCampos.ShowDialog() == DialogResult.OK)
                    pnlIndicadoresExp.CargarDatos(expediente);
            },
            soloSupervisor: true,
            operadorPrograma: operador);
        }

        /// <summary>
        /// Abre la configuración de visibilidad y orden de las pestañas
        /// </summary>
        private void configurarOrdenPestañasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gestorPestañas.AbrirConfiguracionVisibilidad();
        }


        private void btnCuentas_Click(object sender, EventArgs e)
        {
            IrAFichaCuentas();
        }


        /// <summary>
        /// Apertura de la aplicación documental del expediente
        /// </summary>
        private void btnDocManager_Click(object sender, EventArgs e)
        {
            // The document manager is opened for this record through its company number, case
            // number and year.
            Comun.Auxiliar.EnviarDatos.ParametrosDocManager param = new Comun.Auxiliar.EnviarDatos.ParametrosDocManager();
            param.NumEmpresa = numEmpresa;
            param.Inumexp = inumexp;
            param.Iyear = iyear;

            Comun.Auxiliar.EnviarDatos.AbrirDocManager(operador, param);
        }

        /// <summary>
        /// Funcionalidad que abrirá la ventana de las calificaciones asociadas al expediente
        /// </summary>
        private void btnCalificacion_Click(object sender, EventArgs e)
        {
            // The evaluations dialog gets the record's number, year and expediente text from the
            // entity, not from the form's fields.
            frmEvaluacionesExpediente frmEvalExp =
                new frmEvaluacionesExpediente(contexto, expediente.inumexp, expediente.iyear, expediente.expediente);
            frmEvalExp.ShowDialog();
        }


        /// <summary>
        /// Opciones del clic derecho del ratón sobre botón de notas asociados a las pestañas
        /// </summary>
        private void tabPrincipal_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click can open the notes menu.
            if (e.Button == MouseButtons.Right)
            {
                // When the configuration does not apply to all records (baplicatodosexp is 0) and
                // the record has no type, no menu is offered.
                if (configuracion.baplicatodosexp == 0 && tipoexpediente == null)
                    return;

                // The menu appears only on tabs whose names start with pgNotas, pgPestaña or
                // pgOtrosDatos, or on the other-participants tab.
                if (tabPrincipal.SelectedTabPage != null &&
                    (tabPrincipal.SelectedTabPage.Name.StartsWith("pgNotas") ||
                     tabPrincipal.SelectedTabPage.Name.StartsWith("pgPestaña") ||
                     tabPrincipal.SelectedTabPage.Name.StartsWith("pgOtrosDatos") ||
                     tabPrincipal.SelectedTabPage == tabOtrosIntervinientes)
                    )
                {
                    menuNotas.Show(tabPrincipal, e.Location);
                }
            }
        }

        private void cambiarEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var frm = new frmCambiarLabel(tabPrincipal.SelectedTabPage.Text))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // A notes tab's title is saved through GestorNotas, and the tab text changes
                    // only if that call returns true.
                    if (tabPrincipal.SelectedTabPage.Name.StartsWith("pgNotas"))
                    {
                        if (GestorNotas.GuardaTituloNotaExpedientes(tabPrincipal.SelectedTabPage.Name,
                                                            tabPrincipal.SelectedTabPage.Text, frm.Texto,
                                                            instancia, numEmpresa, expediente.itipoexp, configuracion
                                                            ))
                        {
                            tabPrincipal.SelectedTabPage.Text = frm.Texto;
                        }
                    }
                    else
                    {
                        // Other tabs keep their label in the matching AppContext.EtiquetasIni
                        // property.
                        if (tabPrincipal.SelectedTabPage.Equals(pgPestaña1))
                        {
                            AppContext.AppContext.EtiquetasIni.ExpPestaña1 = frm.Texto;
                        }
                        else if (tabPrincipal.SelectedTabPage.Equals(pgPestaña2))
                        {
                            AppContext.AppContext.EtiquetasIni.ExpPestaña2 = frm.Texto;
                        }
                        else if(tabPrincipal.SelectedTabPage.Equals(pgOtrosDatos))
                        {
                            AppContext.AppContext.EtiquetasIni.ExpAmpliada = frm.Texto;
                        }
                        else if (tabPrincipal.SelectedTabPage == tabOtrosIntervinientes)
                            AppContext.AppContext.EtiquetasIni.ExpIntervinientes = frm.Texto;
                        // The tab text is updated even when none of the four branches matched the
                        // selected tab.
                        tabPrincipal.SelectedTabPage.Text = frm.Texto;
                    }
                }
            }
        }
        private void btnControlAsistencia_Click(object sender, EventArgs e)
        {
            using (Asistencia.frmControlAsistenciaExpediente frmCtrlAsisExp = new Asistencia.frmControlAsistenciaExpediente(contexto, expediente))
            {
                frmCtrlAsisExp.ShowDialog();
            }
        }

        private void btnCorreo_Click(object sender, EventArgs e)
        {
            Comun.Auxiliar.EnviarDatos.EnviarCorreo(numEmpresa, operador, inumexp, iyear);
        }

        private void mnSplit_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The button panel sits 125 pixels from the right edge while the vertical scroll bar
            // is visible and 110 pixels otherwise; the extra 15 leave room for the bar.
            if (pnlDatosExpediente.VerticalScroll.Visible)
                pnlbotones.Location = new Point(pnlDatosExpediente.Width - 125, pnlbotones.Location.Y);
            else
                pnlbotones.Location = new Point(pnlDatosExpediente.Width - 110, pnlbotones.Location.Y);
        }

        private void btnWord_Click(object sender, EventArgs e)
        {
            bool bDesdeFicha = true;
            // The template manager runs in from-record mode for this case number and year.
            GestionPlantillasWord gestionPlantillasWord = new GestionPlantillasWord(contexto, bDesdeFicha, this.inumexp, this.iyear);
            int codigoadjunto = gestionPlantillasWord.ImprimirPlantilla();
            // The attachments viewer opens only when ImprimirPlantilla returns a positive code;
            // zero or negative skips it.
            if (codigoadjunto > 0)
            {
                Comun.DocManager.frmMostrarAdjuntos DocManager = new Comun.DocManager.frmMostrarAdjuntos(true);
                // The viewer loads with the company context from AppContext, not the form's own
                // contexto.
                DocManager.CargarDatosExpediente(AppContext.AppContext.GetContextoEmpresa(numEmpresa), inumexp, iyear);

                DocManager.ShowDialog();
            }
        }

        private void mnuDatosPersonalizados_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                // Same pattern as field configuration but for the custom-fields panel id; on OK
                // only pnlDatosPersonalizados reloads.
                frmConfigCampos frmConfCampos = new frmConfigCampos(IfrmConfig.TipoConfig.Campos,
                                                                    contexto,
                                                                    (IdPaneles)VisualizacionFichaExp.idPanelCamposPerso,
                                                                    tipoCliente.Todos,
                                                                    VisualizacionFichaExp.obtenerListaNombreCamposPerso(configuracion, tipoexpediente, (IdPaneles)VisualizacionFichaExp.idPanelCamposPerso),
                                                                    string.Empty,
                                                                    null)
                {
                    OcultarBotonesTodos = true
                };

                if (frmConfCampos.ShowDialog() == DialogResult.OK)
                    pnlDatosPersonalizados.cargarDatos(expediente);
            },
            soloSupervisor: true,
            operadorPrograma: operador);
        }

        private void mnuVerHistorial_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                // Inside the supervisor login, the menu check, the button's visibility and
                // cambioConfigHisto flip together, so toggling twice leaves the flag as it began.
                historialToolStripMenuItem.Checked = !historialToolStripMenuItem.Checked;
                btnHistorial.Visible = historialToolStripMenuItem.Checked;
                cambioConfigHisto = !cambioConfigHisto;
            },
            soloSupervisor: true,
            operadorPrograma: operador);
        }

        private void mnuVerEconomico_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                // Same toggle as the history option, for the accounts button and
                // cambioConfigEconomico.
                económicoToolStripMenuItem.Checked = !económicoToolStripMenuItem.Checked;
                btnCuentas.Visible = económicoToolStripMenuItem.Checked;
                cambioConfigEconomico = !cambioConfigEconomico;
            },
            soloSupervisor: true,
            operadorPrograma: operador);
        }

        /// <summary>
        /// Writes only when the texts differ. With handlers on both fields, one change copies once
        /// and the return trip finds equal text and stops, so the two TextChanged handlers cannot
        /// loop.
        /// </summary>
        private void SincronizarCampos(MNCampo origen, MNCampo destino)
        {
            if (destino.Text != origen.Text)
                destino.CampoTexto.EditValue = (object)origen.Text;
        }

        //Sincronizar direcciones
        private void DireccionCombinados_TextChanged(object sender, EventArgs e)
        {
            // Edits on the combined panel first run sincronizarPanelCombinados, then copy to the
            // location tab; edits on the location tab only copy back.
            sincronizarPanelCombinados();
            SincronizarCampos(pnlDatosCombinados.sdirArq, pnlPestañaEmplazamiento.txtDirección);
        }

        private void PoblacionCombinados_TextChanged(object sender, EventArgs e)
        {
            sincronizarPanelCombinados();
            SincronizarCampos(pnlDatosCombinados.spobArq, pnlPestañaEmplazamiento.txtPoblacion);
        }

        private void txtDireccionEmplazamiento_TextChanged(object sender, EventArgs e)
        {
            SincronizarCampos(pnlPestañaEmplazamiento.txtDirección, pnlDatosCombinados.sdirArq);
        }

        private void txtPoblacionEmplazamiento_TextChanged(object sender, EventArgs e)
        {
            SincronizarCampos(pnlPestañaEmplazamiento.txtPoblacion, pnlDatosCombinados.spobArq);
        }

        /// <summary>
        /// Wired with a plain EventArgs signature, so the arguments are cast to KeyPressEventArgs.
        /// The typed character and the parent control's name decide which value gets the character.
        /// </summary>
        private void codnig_KeyPress(object sender, EventArgs e)
        {
            string valor = ((KeyPressEventArgs)e).KeyChar.ToString();
            string nombreCampo = ((MNTextEdit)sender).Parent.Name;
            escribirNig(nombreCampo, valor);
        }

        private void codnig_DoubleClick(object sender, EventArgs e)
        {
            // A double click sends no character, so the dialog opens with the current values
            // unchanged.
            string nombreCampo = ((MNTextEdit)sender).Parent.Name;
            escribirNig(nombreCampo);
        }

        /// <summary>
        /// nombreCampo is "nig" or "snumasunto"; any other value, including the empty default,
        /// prefills both fields without appending a character.
        /// </summary>
        private void escribirNig(string nombreCampo = "", string valor = "")
        {
            // A principal court must exist, since the edited values are stored on it; without one
            // the user is only told to assign it.
            expjuzga juzgadoPrincipal = ServicioExpedientes.buscarJuzgadoPrincipalExpediente(instancia, numEmpresa, inumexp, iyear);
            if (juzgadoPrincipal != null)
            {
                Comun.Expedientes.Formularios.frmEditarNigNauto editarNigNauto = new Comun.Expedientes.Formularios.frmEditarNigNauto(nombreCampo == "nig" ? true : false);
                if (nombreCampo == "nig")
                {
                    // The typed character is appended to the current value; e.g. NIG "123" plus a
                    // typed '4' opens the dialog with "1234".
                    editarNigNauto.mnNIG.Valor = pnlResumen.nig.Valor.ToString() + valor;
                }
                else editarNigNauto.mnNIG.Valor = pnlResumen.nig.Valor;

                if (nombreCampo == "snumasunto")
                {
                    editarNigNauto.mnNumAutos.Valor = pnlResumen.snumasunto.Valor.ToString() + valor;
                }
                else editarNigNauto.mnNumAutos.Valor = pnlResumen.snumasunto.Valor;

                // The dialog hides whichever field the summary panel hides.
                editarNigNauto.mnNIG.Visible = pnlResumen.nig.Visible;
                editarNigNauto.mnNumAutos.Visible = pnlResumen.snumasunto.Visible;

                if (editarNigNauto.ShowDialog() == DialogResult.OK)
                {
                    // Both summary values are written back from the dialog, visible or not.
                    pnlResumen.nig.Valor = editarNigNauto.mnNIG.Valor;
                    pnlResumen.snumasunto.Valor = editarNigNauto.mnNumAutos.Valor;

                    // Only visible fields reach the court record; interpolation turns a null Valor
                    // into an empty string.
                    if (pnlResumen.nig.Visible) juzgadoPrincipal.NIG = $"{editarNigNauto.mnNIG.Valor}"; 
                    if (pnlResumen.snumasunto.Visible) juzgadoPrincipal.numasunto = $"{editarNigNauto.mnNumAutos.Valor}";

                    ServicioJuzgados.actualizarExpjuzga(instancia, numEmpresa, juzgadoPrincipal);
                    // The courts grid refreshes only when its tab is present and currently
                    // selected.
                    if (tabPrincipal.TabPages.Contains(pgJuzgados) && tabPrincipal.SelectedTabPage == pgJuzgados)
                        pnlPestañaJuzgados.refrescarTabla();
                }
            }
            else
            {
                MessageBox.Show("Primero debes asignar un juzgado principal.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnPeopleSoft_Click(object sender, EventArgs e)
        {
            try
            {
                var integracionPeoplesoft = Path.Combine(ObtenerConfiguracion.directorioLocalCorreo, "IntegracionPeopleSoft.exe");
                // The integration executable must exist in the local mail directory; otherwise a
                // warning is shown and nothing is written.
                if (!File.Exists(integracionPeoplesoft))
                {
                    MessageBoxHelper.ShowWarning("No se ha encontrado el módulo de integración PeopleSoft.");
                    return;
                }

                // Parameters go through a JSON file in a fixed folder under the system temp path,
                // created if missing.
                var tempInstallDir = Path.Combine(Path.GetTempPath(), "PlanJur.tmp");
                if (!Directory.Exists(tempInstallDir))
                {
                    Directory.CreateDirectory(tempInstallDir);
                }
                var jsonPath = Path.Combine(tempInstallDir, "IntegracionPeoplesoft.json");

                var json = JsonHelper.SerializeWithJsonNet(new
                {
                    Operador = operador.CodOpe,
                    Inumexp = inumexp,
                    Iyear = iyear
                });

                // WriteAllBytes overwrites any earlier file; with ASCII encoding, non-ASCII
                // characters in the values become '?'.
                File.WriteAllBytes(jsonPath, Encoding.ASCII.GetBytes(json));

                // The module starts non-modal with administrator rights and keep-alive, and
                // receives the JSON path as its second parameter.
                Comun.Auxiliar.EnviarDatos.AbrirNetApp(
                    operador: operador,
                    cNombreEnsamblado: "IntegracionPeopleSoft.exe",
                    cModulo: "Integracion PeopleSoft",
                    iParametro1: 0,
                    bActivarKeepAlive: true,
                    cParametro2: jsonPath,
                    bUsarVersionLocal: false,
                    bAbrirConAdmin: true,
                    bModal: false);
            }
            catch (Exception ex)
            {
                // The user sees a generic message while the full exception text is logged.
                MessageBoxHelper.ShowError("Se ha producido un error al iniciar el módulo de sincronización.");
                LogManager.RecordError(ex.ToString());
            }
        }



        /// <summary>
        /// Método para recargar las pestañas una vez realizados cambios en el configurador
        /// </summary>
        private void RecargarPestañas(object sender, EventArgs args)
        {
            // The flag is set and the record types reloaded before OpcionesVisualizacion, so the
            // tabs are rebuilt from fresh type data.
            ConfigFichaCambiada = true;
            contexto.ForzarRecargaTiposExp();
            OpcionesVisualizacion();
        }

        /// <summary>
        /// Evento que captura el drop por parte de una funcionalidad a la ficha
        /// </summary>
        private async void frmEditarExpediente_DragAndDropDatosMn(object sender, DragAndDropMnEventArgs e)
        {
            try
            {
                // Grids reload only when the drop action reports success.
                if (await Comun.Auxiliar.DragDrop.AuxDragDrop.RealizarAccionDragDropFicha(e, inumexp, iyear))
                {
                    // Reload happens when the history tab is selected, or the documentation tab is
                    // selected and the drop is not of type Documentos; e.g. documents dropped on
                    // the documentation tab cause no reload.
                    if (PestañaSeleccionada == pestañas.HistorialExpediente
                        || (e.Tipo != DragAndDropMnEventArgs.TipoDragAndDrop.Documentos && PestañaSeleccionada == pestañas.Documentación))
                    {
                        CargarRejillas();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error: " + ex.Message);

                LogManager.RecordMessage(
                    "Excepción no contemplada: " + ex.ToString(),
                    LogManager.MessageType.ERROR, instancia, "");
            }
        }

        private void btnSliptCorreo_Click(object sender, EventArgs e)
        {
            // The split button uses the two-argument overload, leaving the template selection to
            // its default.
            EnviarCorreo(false, false);
        }
        private void mnuEnviarCorreo_Click(object sender, EventArgs e)
        {
            // Arguments are template selection, attachments, and the template selection kind; this
            // entry sends neither.
            EnviarCorreo(false, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Ninguna);
        }

        private void mnuEnviarCorreoPlantilla_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.SELECCION_PLANTILLA);
        }

        private void mnuCorreoConAdjuntosNuevo_Click(object sender, EventArgs e)
        {
            EnviarCorreo(false, true, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Ninguna);
        }

        private void mnuCorreoConAjuntosPlantilla_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true, true, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.SELECCION_PLANTILLA);
        }

        private void mnuMNAcceptCorreoAdjunto_Click(object sender, EventArgs e)
        {
            // Unlike the other mail entries, this prints a template with the print-and-accept-mail
            // action.
            ImprimirPlantilla(true, null, Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimiryAcceptCorreo);
        }

        private void mnuMNAcceptCorreoCorreo_Click(object sender, EventArgs e)
        {
            // Template selection is narrowed by the fixed string passed as the last argument.
            EnviarCorreo(true, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.SELECCION_PLANTILLA,"MN Accept#Correos");
        }

        private void mnuCorreoDeValoración_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Valoraciones);
        }

        private void mnuNuevoMensajeInterno_Click(object sender, EventArgs e)
        {
            // A record with no client sends 0 as the client code.
            Comun.Correo.Mensajes_Internos.AuxMensajesInternos.EnviarNuevoMensaje(expediente.codcliente ?? 0);
        }

        private void btnSplitWhatsApp_Click(object sender, EventArgs e)
        {
            // The split button and the new-message entry make the same call.
            Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, expediente.codcliente ?? 0);
        }

        private void mnuWhatsAppNuevo_Click(object sender, EventArgs e)
        {
            Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, expediente.codcliente ?? 0);
        }

        private void mnuWhatsAppConPlantilla_Click(object sender, EventArgs e)
        {
            // The template variant passes nulls for every optional value and false for the final
            // flag.
            Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, expediente.codcliente ?? 0, null, null, null, null, null, null, null, false);
        }
    }
}
