/*
 * Handles the buttons and menus of the client edit form. Each handler opens a dialog or outside
 * tool for the current client (cliente, icodcli), flips a menu check, or hands off to shared
 * helpers such as EnviarCorreo, ImprimirPlantilla, AbrirPediatria and crearActuacion. Settings
 * changes run inside the callback given to frmLoginWelleTo.MostrarLogin. Actions that leave the
 * record first await GuardarDatosFicha and continue only when it returns true. Update notices from
 * the Workers and Centres panels refresh single client fields, and two custom window messages
 * trigger a refresh or a save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraEditors;
using Modelo.Entidades.Plantillas;

using Comun.PlantillasWord.Auxiliar;
using Comun.PlantillasWord;
using Comun.Clientes.Auxiliar;
using Comun.Auxiliar;
using Modelo.Servicios;
using ServicioClientes = Modelo.Servicios.ServicioClientes;
using Comun.Auxiliar.DragDrop;


namespace Comun.Clientes
{
    public partial class frmEditarCliente : MNMultipleForm, Expedientes.IActuNotificable, IRefrescable
    {
  

        private void confEnlaces_Click(object sender, EventArgs e)
        {
            // The work runs in the callback handed to MostrarLogin, whose arguments are
            // LoggedInEventArgs, so nothing below happens unless that callback is invoked.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args) {

                // The dialog opens on the client's current privacy level, cast to a nullable
                // short.
                Seguridad.frmNivelSeguridad frm = new Comun.Seguridad.frmNivelSeguridad(instancia, (short?)cliente.inivelprivacidad);

                // cambiarNivelSeguridad runs only on OK with a different level, so OK on the level
                // already stored makes no change.
                if (frm.ShowDialog() == DialogResult.OK &&
                        frm.nivelSeguridadSeleccionado!= cliente.inivelprivacidad) {
                        cambiarNivelSeguridad(frm.nivelSeguridadSeleccionado);
                    }
                
            },true, operador);
        }

        private void confAlertaFicha_Click(object sender, EventArgs e)
        {
            // The client's tipobd is cast to tipoCliente so the alert form knows which kind of
            // record it is attached to.
            Comun.Auxiliar.frmAltaAlertaFicha alerta = new Comun.Auxiliar.frmAltaAlertaFicha(instancia, numEmpresa, configuracion,
                                                                                 cliente, (ServicioClientes.ServicioClientes.tipoCliente)cliente.tipobd);
            alerta.ShowDialog();
        }

        private void confCampos_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args) {
                // The panel id and client type chosen here are used both to sync the stored layout
                // and to open the field editor, so both act on the same stored settings.
                Modelo.Configuracion.Visualizacion.IdPaneles idPanelFicha = Modelo.Configuracion.Visualizacion.IdPaneles.camposficha;
                ServicioClientes.ServicioClientes.tipoCliente tipoCliente = (ServicioClientes.ServicioClientes.tipoCliente)cliente.tipobd;
                // Every field of the type, the hidden ones too, so that a hidden field can be shown again.
                var listaCampos = Modelo.Configuracion.Visualizacion.VisualizacionFicha.obtenerListaNombreCampos(null, contexto, tipoCliente);
                // With nothing stored the file shows the default fields: they are stored first (as the file stores a
                // field missing from a stored list), so the settings list them as the file shows them.
                Modelo.Configuracion.Visualizacion.SincronizarVisualizacion(instancia, numEmpresa, idPanelFicha,
                    Modelo.Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, idPanelFicha, tipoCliente, true), tipoCliente);

                Comun.Visualizacion.frmConfigCampos frm = new Comun.Visualizacion.frmConfigCampos(Comun.Configuracion.IfrmConfig.TipoConfig.Campos,
                                                                                                contexto, idPanelFicha, tipoCliente, listaCampos);
                // OcultarBotonesTodos is set before ShowDialog, since the dialog reads it once
                // shown.
                frm.OcultarBotonesTodos = true;
                // On OK the general data panel reloads, passing true, so the new field setup shows
                // at once. On cancel it keeps its current layout.
                if (frm.ShowDialog() == DialogResult.OK)
                    pnlDatosGenerales.CargarDatos(cliente, true);
            },true, operador);
        }

        private void mnuCamposObligatorios_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args) {
                // The using block disposes the dialog once it closes.
                using (Configuracion.frmConfigCamposObligatorios frm = new Comun.Configuracion.frmConfigCamposObligatorios(contexto, instancia,
                                                                                                                    numEmpresa, _tipoOrigen))
                {
                    frm.ShowDialog();
                }
            },true, operador);
            // The config reload is called after MostrarLogin returns, outside the callback, so it
            // does not depend on what the callback did.
            contexto.ForzarRecargaConfig();
        }

        private void confIndicadores_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args) {
                Modelo.Configuracion.Visualizacion.IdPaneles idPanelIndicadores = Modelo.Configuracion.Visualizacion.IdPaneles.indicadoresFicha;

                ServicioClientes.ServicioClientes.tipoCliente tipoCliente = (ServicioClientes.ServicioClientes.tipoCliente)cliente.tipobd;
                // The indicator list depends on the operator, client type, configuration and the
                // form's visibilidadcli, so other users or types may be offered other indicators.
                var listaIndicadores = Modelo.Configuracion.Visualizacion.VisualizacionFicha.obtenerListaNombreIndicadores(operador,
                cliente.tipobd, configuracion, visibilidadcli);

                Comun.Visualizacion.frmConfigCampos frm = new Comun.Visualizacion.frmConfigCampos(Comun.Configuracion.IfrmConfig.TipoConfig.Indicadores,
                                                                                                contexto, idPanelIndicadores, tipoCliente, listaIndicadores);
                frm.OcultarBotonesTodos = true;
                // On OK only the indicators panel reloads, with the same visibilidadcli used to
                // build the list.
                if (frm.ShowDialog() == DialogResult.OK)
                    pnlIndicadores.CargarDatos(cliente, visibilidadcli);
            },true, operador);
        }

        private void configurarOrdenPestañasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Tab order and visibility are handled by gestorPestañas. RecargarPestañas later
            // reapplies them through AplicarVisualizacion.
            gestorPestañas.AbrirConfiguracionVisibilidad();
        }

        private void btnDocManager_Click(object sender, EventArgs e)
        {
            // The client code goes in the Inumexp field of the DocManager parameters.
            EnviarDatos.ParametrosDocManager parametros = new EnviarDatos.ParametrosDocManager();
            parametros.NumEmpresa = numEmpresa;
            parametros.Inumexp = icodcli;
            EnviarDatos.AbrirDocManager(operador,parametros);
        }

        private void mnuVerHistorial_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args) {
                // The check state drives the history button's visibility. cambioConfigHisto flips
                // on each toggle, so two toggles return it to its first value.
                historialToolStripMenuItem.Checked = !historialToolStripMenuItem.Checked;
                btnHistorial.Visible = historialToolStripMenuItem.Checked;
                cambioConfigHisto = !cambioConfigHisto;
            },true, operador);
        }

        private void mnuVerEconomico_Click(object sender, EventArgs e)
        {
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args) {
                // Same pattern as the history toggle: the check sets btnCuentas visibility, and
                // cambioConfigEconomico flips on each toggle.
                económicoToolStripMenuItem.Checked = !económicoToolStripMenuItem.Checked;
                btnCuentas.Visible = económicoToolStripMenuItem.Checked;
                cambioConfigEconomico = !cambioConfigEconomico;
            },true, operador);
        }

        private void mnuCredenAuto_Click(object sender, EventArgs e)
        {
            // Only the check state flips here. Whatever reads it elsewhere decides what happens
            // with credentials.
            noCrearCredencialesAutomáticamenteToolStripMenuItem.Checked = !noCrearCredencialesAutomáticamenteToolStripMenuItem.Checked;
        }

        private void mnuConfAccesoCloud_Click(object sender, EventArgs e)
        {
            // Both cloud access menu items make this same call for the "clientes" area, using the
            // operator from AppContext, not the form's operador field.
            EnviarDatos.AbrirConfigAcessoCloud(AppContext.AppContext.operador, "clientes");
        }

        private void gestionarAccesoCloudToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnviarDatos.AbrirConfigAcessoCloud(AppContext.AppContext.operador, "clientes");
        }

        private async void btnCuentas_Click(object sender, EventArgs e)
        {
            try
            {
                // The record is saved first. On false, for example a failed save, the form stays
                // as it is and the accounts view does not open.
                if (await GuardarDatosFicha())
                {
                    // Cancel is disabled once the save succeeds, before moving to the accounts
                    // record.
                    btnCancelar.Enabled = false;
                    IrAFichaCuentas();
                }                
            }
            catch (Exception exc)
            {
                // The handler is async void, so any exception must be caught here. Otherwise it
                // would escape to the UI message loop. It is shown to the user and logged in full.
                MessageBoxHelper.ShowError("Se ha producido un error al ir a las cuentas: " + exc.Message);
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.Error, instancia);
            }
        }

        private void btnPoder_Click(object sender, EventArgs e)
        {
            // The selection form is opened for powers (Poderes) of this client. The false argument
            // and grid-only view limit how it is presented.
            Comun.Seleccion.frmSeleccionarFichero frm = new Comun.Seleccion.frmSeleccionarFichero(contexto,
                Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Poderes,
                false, icodcli);
            frm.tipoVista = Juridico.AuxiliarJuridico.TipoVista.SoloRejilla;
            // The caller is identified as a client record so the selection form can act for that
            // context.
            frm.TipoFicheroQueHaceLaPeticion = Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Clientes;
            frm.ShowDialog();

            // The documentation panel reloads only when that tab is showing. Other tabs load their
            // data when they are opened.
            if (PestañaSeleccionada == pestañas.Documentación)
                pnlPestañaDocumentacion.CargarDatosCliente(contexto, icodcli, false);
        }

        private void btnPlanIndividual_Click(object sender, EventArgs e)
        {
            Evaluaciones.frmEvaluacionesCliente frm = new Evaluaciones.frmEvaluacionesCliente(contexto, icodcli, _tipoOrigen);
            // For Alumno clients the same evaluations form is titled "Calificaciones" instead of
            // its default text.
            if (_tipoOrigen == ServicioClientes.ServicioClientes.tipoCliente.Alumno)
            {
                frm.Text = "Calificaciones";
            }
            frm.ShowDialog();
        }

        private void btnOdontograma_Click(object sender, EventArgs e)
        {
            // The three dental buttons share AbrirOdontograma and differ only in the key passed:
            // "odont", "periodont" or "ortodoncia".
            AbrirOdontograma("odont");
        }

        private void btnPeriodontograma_Click(object sender, EventArgs e)
        {
            AbrirOdontograma("periodont");
        }

        private void btnOrtodoncia_Click(object sender, EventArgs e)
        {
            AbrirOdontograma("ortodoncia");
        }

        private void btnSplitPediatria_Click(object sender, EventArgs e)
        {            
            // The split button passes -1, while the menu items pass 0, 1 and 2 for vaccines,
            // weights and charts.
            AbrirPediatria(-1);
        }

        private void mnuVacunas_Click(object sender, EventArgs e)
        {
            AbrirPediatria(0);
        }

        private void mnuPesos_Click(object sender, EventArgs e)
        {
            AbrirPediatria(1);
        }

        private void mnuGraficas_Click(object sender, EventArgs e)
        {
            AbrirPediatria(2);
        }


        private void btnEnlaces_Click(object sender, EventArgs e)
        {
            // The menu opens just below the button, offset down by the button's height.
            mnuEnlacesAMaquina.Show(btnEnlaces, new Point(0, btnEnlaces.Height));
        }

        private void btnEnlaces_MouseHover(object sender, EventArgs e)
        {
            // A ToolTip is created and attached to btnEnlaces each time the mouse hovers over it.
            ToolTip info = new ToolTip();
            info.SetToolTip(btnEnlaces, "Enlaces a máquinas clínicas");
        }


        private void tabPrincipal_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click on the Notes or Other Data pages opens the label menu. Pages are
            // matched by name prefix, so every page named "pgNotas…" counts.
            if (e.Button == MouseButtons.Right)
            {
                if (tabPrincipal.SelectedTabPage != null && (tabPrincipal.SelectedTabPage.Name.StartsWith("pgNotas") || tabPrincipal.SelectedTabPage.Name.StartsWith("pgOtrosDatos")))
                {
                    menuNotas.Show(tabPrincipal, e.Location);
                }
            }

        }

        private void cambiarEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The rename dialog opens with the tab's current caption.
            Controles.frmCambiarLabel frm = new Controles.frmCambiarLabel(tabPrincipal.SelectedTabPage.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (tabPrincipal.SelectedTabPage.Name.StartsWith("pgNotas"))
                {
                    // For notes pages the new title is saved for this client type first. The tab
                    // caption changes only when the save reports success.
                    if (Modelo.Notas.GestorNotas.GuardaTituloNotaClientes(tabPrincipal.SelectedTabPage.Name, tabPrincipal.SelectedTabPage.Text, frm.Texto, Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente), instancia, numEmpresa))
                    {
                        tabPrincipal.SelectedTabPage.Text = frm.Texto;
                    }
                }
                else
                {
                    // For the other pages the label goes to EtiquetasIni according to which of the
                    // three Other Data pages is selected.
                    string sec = AppContext.AppContext.EtiquetasIni.obtenerSeccion(cliente.tipobd);
                    if (tabPrincipal.SelectedTabPage.Equals(pgOtrosDatos))
                        AppContext.AppContext.EtiquetasIni.SetCliAmpliada((ServicioClientes.ServicioClientes.tipoCliente)cliente.tipobd, frm.Texto, true);
                    else if (tabPrincipal.SelectedTabPage.Equals(pgOtrosDatos2))
                        AppContext.AppContext.EtiquetasIni.SetCliPestaña1((ServicioClientes.ServicioClientes.tipoCliente)cliente.tipobd, frm.Texto, true);
                    else if (tabPrincipal.SelectedTabPage.Equals(pgOtrosDatos3))
                        AppContext.AppContext.EtiquetasIni.SetCliPestaña2((ServicioClientes.ServicioClientes.tipoCliente)cliente.tipobd, frm.Texto, true);
                    // This caption is set even when the page matched none of the three Other Data
                    // pages, so that change lasts only for this session.
                    tabPrincipal.SelectedTabPage.Text = frm.Texto;

                }
            }
        }

        private void btnCorreo_Click(object sender, EventArgs e)
        {
            // When configgenerales.bverrecordatorios is 1 the button offers the mail/SMS menu. Any
            // other value sends an email straight away.
            if (configgenerales.bverrecordatorios == 1)
                mnuCorreoSms.Show(btnCorreo, new Point(0, btnCorreo.Height));
            else
                EnviarCorreoAFicha();
        }

        private void btnVideoconferencia_Click(object sender, EventArgs e)
        {
            mnuVideoconferencia.Show(btnVideoconferencia, new Point(0, btnVideoconferencia.Height));
        }

        private void mnuItemNuevoCorreo_Click(object sender, EventArgs e)
        {
            EnviarCorreoAFicha();
        }


        private void mnuItemNuevoSms_Click(object sender, EventArgs e)
        {
            // Every non-digit is stripped, so "+34 600-123-456" becomes "34600123456". The
            // digits-only string is what goes to the message form.
            string movil = System.Text.RegularExpressions.Regex.Replace(cliente.smovilcli, @"[^0-9]", "");
            if (Modelo.Conversores.Cadenas.strVacio(movil))
                MessageBoxHelper.ShowInfo("Para enviar un SMS debe estar cubierto en la ficha el campo móvil.");
            else
            {
                long intMovil;
                // long.TryParse fails only when the digits-only number does not fit in a 64-bit
                // value, so numbers with a country prefix such as "34600123456" are accepted.
                if (!long.TryParse(movil, out intMovil))
                    MessageBoxHelper.ShowInfo("El número de móvil de la ficha no es válido.");
                else if (configuracion.bverlopd && Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.esValorBloqueado(instancia, numEmpresa, Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.TelefonoMovil, cliente.smovilcli))
                    MessageBoxHelper.ShowInfo("No es posible enviar el sms. Este móvil tiene bloqueadas las comunicaciones comerciales. Si deseas habilitarlas, modifica su estado");
                else
                {
                    // The SMS form gets the cleaned number together with the client, so the
                    // message is tied to this record.
                    Mensajes.frmNuevoMensaje frm = new Mensajes.frmNuevoMensaje(instancia, numEmpresa, Mensajes.frmNuevoMensaje.TipoMensaje.SMS, movil, cliente);
                    frm.ShowDialog();
                }
            }
        }

        private void mnuItemNuevoWhatsApp_Click(object sender, EventArgs e)
        {
            // Every WhatsApp entry point except the acceptance ones makes this same call, with
            // only the client code set and all optional arguments null.
            WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, icodcli, null, null, null, null, null);
        }

        private void mnuVideoZoom_Click(object sender, EventArgs e)
        {
            VideoConferencia.FactoriaConferencias.CrearConferencia(VideoConferencia.FactoriaConferencias.TipoConferencia.Zoom, numEmpresa, icodcli);
        }

        private void btnWord_Click(object sender, EventArgs e)
        {
            bool escolar = false;
            // escolar is fixed to false, so the template manager always works in client mode here.
            GestionPlantillasWord gestorPlantillasWord = new GestionPlantillasWord(contexto, escolar, cliente.icodcli);
            // ImprimirPlantilla is given no preset template. A result above zero opens the
            // client's attachments list, where the generated document can be viewed. Zero or less
            // opens nothing.
            int retorno = gestorPlantillasWord.ImprimirPlantilla(null);
            if (retorno > 0)
            {
                DocManager.frmMostrarAdjuntos adjuntos = new DocManager.frmMostrarAdjuntos(true);
                // The attachments use the company context from AppContext for numEmpresa, not the
                // form's own contexto.
                adjuntos.CargarDatosCliente(AppContext.AppContext.GetContextoEmpresa(numEmpresa), icodcli);
                adjuntos.ShowDialog();
            }
        }

        private void btnPictograma_Click(object sender, EventArgs e)
        {

            // The pictogram tool gets the client code and the current user code as strings, in
            // that order.
            String[] datosAdjuntos = { icodcli.ToString(), AppContext.AppContext.Codusu.ToString() };
            EnviarDatos.AbrirPictograma(numEmpresa, datosAdjuntos);

        }

        private void mnSplitter_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        private void mnuNoRecordarSMS_Click(object sender, EventArgs e)
        {
            noRecordarPorSMSToolStripMenuItem.Checked = !noRecordarPorSMSToolStripMenuItem.Checked;
        }

        private void mnuNoRecordarMail_Click(object sender, EventArgs e)
        {
            noRecordarPorCorreoToolStripMenuItem.Checked = !noRecordarPorCorreoToolStripMenuItem.Checked;
        }

        private async void OnAltaPadre(object sender, EventArgs e)
        {
            try
            {
                // The result of the save is not used. Failures are only reported through the catch
                // below.
                await GuardarDatosFicha();
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar los datos de la ficha: " + exc.Message);
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.Error, instancia);
            }
        }

        /// <summary>
        /// Two custom message ids are handled before the default processing, and base.WndProc still
        /// runs for them too.
        /// </summary>
        protected override void WndProc(ref Message message)
        {


            if (message.Msg == 0x187A4)
            {
                // Message 0x187A4 reloads the grids through Refrescar.
                Refrescar();
            }
            else if (message.Msg == 0x187A5)
            {
                // Message 0x187A5 sets DialogResult to OK before GuardarDatos, so the form reports
                // OK however the save ends.
                DialogResult = DialogResult.OK;
                GuardarDatos();
            }

            base.WndProc(ref message);
        }

        private void RecargarPestañas(object sender, EventArgs args)
        {
            // This handler reapplies the tab layout. It is meant to be hooked to an event, as its
            // sender/EventArgs signature shows.
            gestorPestañas.AplicarVisualizacion(false, true);
        }

        private void RecargarComboTipos(object sender, EventArgs args)
        {
            pnlDatosGenerales.RecargarComboTipoCliente();
        }

        /// <summary>
        /// Same save-then-continue pattern as btnCuentas_Click: the accounting setup opens only
        /// after GuardarDatosFicha returns true.
        /// </summary>
        private async void configuracionEconómicaToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                if (await GuardarDatosFicha())
                {
                    btnCancelar.Enabled = false;
                    // The config form gets the form's cliente object and is disposed when it
                    // closes.
                    using (Facturas.Forms.frmConfigContable frm = new Facturas.Forms.frmConfigContable(contexto, cliente))
                    {
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al guardar los datos de la ficha: " + exc.Message);
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.Error, instancia);
            }


        }

        /// <summary>
        /// Elemento ha sido movido a cliente, tenemos que guardar los cambios
        /// </summary>
        private async void frmEditarCliente_DragAndDropDatosMn(object sender, Controles.DragDrop.DragAndDropMnEventArgs e)
        {
            try
            {
                // AuxDragDrop performs the dropped action on this client. Grids reload only when
                // it reports success.
                if (await AuxDragDrop.RealizarAccionDragDropFicha(e, icodcli))
                {
                    // The grids reload when the Historial tab is showing, or when Documentación is
                    // showing and the drop was not of type Documentos. For example, a document
                    // dropped on Documentación causes no reload here.
                    if (PestañaSeleccionada == pestañas.Historial || 
                        (e.Tipo != Controles.DragDrop.DragAndDropMnEventArgs.TipoDragAndDrop.Documentos &&
                         PestañaSeleccionada == pestañas.Documentación))
                    {
                        CargarRejillas();
                    }
                }                
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error: " + exc.Message);
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.Error, instancia);
            }


        }

        private void mnuConfigurarComunicaciones_Click(object sender, EventArgs e)
        {
            // The communications setup is opened for this client as a Cliente implicado.
            Comun.ZalvaZa.formularios.frmConfigurarComunicaciones frm = new Comun.ZalvaZa.formularios.frmConfigurarComunicaciones(instancia, numEmpresa, configuracion,
                                                                                            operador, icodcli, Modelo.Entidades.Comunicaciones.TiposImplicado.Cliente);
            frm.ShowDialog();
        }

        private void mnuActualizarCIFNombreAEAT_Click(object sender, EventArgs e)
        {
            // After the AEAT name and tax-ID update, _lanzarEventoRefrescarModulo is cleared.
            pnlDatosGenerales.actualizarCIFNombreAEAT();
            _lanzarEventoRefrescarModulo = false;
        }

        #region CORREO
        private void btnSliptCorreo_Click(object sender, EventArgs e)
        {
            // The mail entry points differ only in two flags and the template selection mode. The
            // plain ones pass false/false/Ninguna, the template ones true with Manual, the
            // attachment ones true as the second flag, and valoración uses Aplicacion.
            EnviarCorreo(false, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Ninguna);
        }

        private void mnuEnviarCorreo_Click(object sender, EventArgs e)
        {
            EnviarCorreo(false, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Ninguna);
        }

        private void mnuEnviarCorreoPlantilla_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Manual);
        }

        private void mnuCorreoConAdjuntosNuevo_Click(object sender, EventArgs e)
        {
            EnviarCorreo(false, true, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Ninguna);
        }

        private void mnuCorreoConAjuntosPlantilla_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true, true, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Manual);
        }

        private void mnuMNAcceptCorreoAdjunto_Click(object sender, EventArgs e)
        {
            // Acceptance by mail with an attachment goes through the print path with
            // imprimiryAcceptCorreo instead of through EnviarCorreo.
            ImprimirPlantilla(true, null, WordHelper.accionImprimir.imprimiryAcceptCorreo);
        }

        private void mnuMNAcceptCorreoCorreo_Click(object sender, EventArgs e)
        {
            // This is the only mail call that names a fixed template group, "MN Accept#Correos".
            EnviarCorreo(true, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Manual, "MN Accept#Correos");
        }

        private void mnuCorreoDeValoración_Click(object sender, EventArgs e)
        {
            EnviarCorreo(true, false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.Aplicacion);
        }
        #endregion

        private void mnuNuevoMensajeInterno_Click(object sender, EventArgs e)
        {
            Comun.Correo.Mensajes_Internos.AuxMensajesInternos.EnviarNuevoMensaje(icodcli);
        }

        #region WHATSAPP
        private void btnSplitWhatsApp_Click(object sender, EventArgs e)
        {
            WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, icodcli, null, null, null, null, null);
        }

        private void mnuWhatsAppNuevo_Click(object sender, EventArgs e)
        {
            WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, icodcli, null, null, null, null, null);
        }

        private void mnuWhatsAppConPlantilla_Click(object sender, EventArgs e)
        {
            WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, icodcli, null, null, null, null, null);
        }

        private void mnuWhatsAppAceptacionAdjunto_Click(object sender, EventArgs e)
        {
            // As with the mail version, the acceptance attachment is produced by printing, with
            // the imprimiryAcceptWhatsapp action.
            ImprimirPlantilla(true, null, WordHelper.accionImprimir.imprimiryAcceptWhatsapp);
        }

        private void mnuWhatsAppAceptacion_Click(object sender, EventArgs e)
        {
            WhatsApp.WhatsApp.EnviarWhatsAppAceptacion(instancia, numEmpresa, icodcli);            
        }
        #endregion

        #region IMPRIMIR ACTUACIONES
        private void btnSplitActuacion_Click(object sender, EventArgs e)
        {
            // The split button and "completa" both pass true. Only the quick option passes false.
            crearActuacion(true);
        }

        private void mnuActuacionRapida_Click(object sender, EventArgs e)
        {
            crearActuacion(false);
        }

        private void mnuActuacionCompleta_Click(object sender, EventArgs e)
        {
            crearActuacion(true);
        }
        #endregion

        #region IMPRIMIR
        private void btnSplitImprimir_Click(object sender, EventArgs e)
        {
            // Plain printing passes false and no preset template. The PDF option passes true with
            // the template from AuxPlantillaPredef.
            ImprimirPlantilla(false, null, WordHelper.accionImprimir.imprimir);
        }

        private void mnuImprimirWord_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(false, null, WordHelper.accionImprimir.imprimir);
        }

        private void mnuImprimirPDF_Click(object sender, EventArgs e)
        {
            // The preset template line is looked up for the type given by
            // obtenerTipoPlantillaPredef and passed to the print helper as is.
            linedcto linPlantPred = AuxPlantillaPredef.imprimirConPlantillaPredefinida(instancia, numEmpresa, obtenerTipoPlantillaPredef());
            ImprimirPlantilla(true, linPlantPred, WordHelper.accionImprimir.imprimir);
        }
        #endregion

        public void Refrescar()
        {
            // Refrescar reloads only the grids. Message 0x187A4 and outside callers use it as the
            // refresh entry point.
            CargarRejillas();
        }

        #region MÉTODOS I ACTUNOTIFICABLE

        private void CrearRelacionesActualizacion()
        {
            // A new notifier replaces any earlier one. Each key below lists the controls that
            // share updates for that subject, and this form is in both lists.
            notificador = new Expedientes.ActuNotificador();

            List<Control> lControles = new List<Control>();
            lControles = new List<Control>()
            {
                pnlDatosGenerales,
                pnlPestañaTrabajadores,
                this
            };
            // The key "trabajadores" matches the case handled in recibirAvisoActualizacion, where
            // it refreshes CodSubUSu.
            notificador.anhadirListaControles("trabajadores", lControles);

            lControles = new List<Control>()
            {
                pnlDatosGenerales,
                pnlCentros,
                this
            };
            // "centros" pairs the general data and Centres panels with this form, and matches the
            // idcentros case below.
            notificador.anhadirListaControles("centros", lControles);
        }

        public void establecerNotificador(Expedientes.ActuNotificador notificador)
        {
        }

        /// <summary>
        /// Recibe el aviso que le indica que los datos de la ficha han cambiado
        /// </summary>
        public void recibirAvisoActualizacion(String tipoActualizacion)
        {
            // Each case re-reads the client by icodcli and copies a single field, so any other
            // unsaved edits on cliente are kept.
            switch (tipoActualizacion)
            {
                case "trabajadores":
                    // Only CodSubUSu is refreshed, from a fresh lookup of the same client. Any
                    // other update type but "centros" is ignored.
                    cliente.CodSubUSu = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cliente.icodcli, true).CodSubUSu;
                    break;
                case "centros":
                    // The Centros tab stores the main centre itself; Guardar then writes it, not the one read at opening.
                    cliente.idcentros = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, cliente.icodcli, true).idcentros;
                    break;
                default:
                    break;
            }
        }

        public void notificarAvisoActualizacion()
        {
            
        }

        #endregion

        public bool Initialized()
        {
            // fInitialized is returned as is, so callers can tell whether the form finished its
            // setup.
            return fInitialized;
        }

        private void btnLlamada_Click(object sender, EventArgs e)
        {
            // The phone menu decides: with no items a message is shown, with one the number is
            // dialled at once, and with more the list opens under the button.
            if (mnuTelefonos.Items.Count == 0)
            {
                MessageBox.Show("No se ha introducido ningún número de teléfono al que llamar.", "", MessageBoxButtons.OK);
            }
            else if (mnuTelefonos.Items.Count == 1)
            {
                RealizarLlamada(mnuTelefonos.Items[0].Text);
            }
            else if (mnuTelefonos.Items.Count > 1) {
                mnuTelefonos.Show(btnLlamada, new Point(0, btnLlamada.Height));
            }
        }

        private void mnuTelefonos_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The item text is passed to RealizarLlamada as the number, so menu items must hold
            // the bare number text.
            RealizarLlamada(e.ClickedItem.Text);
        }
    }
}
