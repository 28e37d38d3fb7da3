/*
 * Menu, toolbar and context-menu handlers for the actions history form. Most handlers pass the
 * request straight to the pnlListaActuaciones panel, which works on the selected rows of its
 * current grid. The others open modal dialogs inside using blocks so they are disposed on close,
 * or they save user preferences. The grouped-view choice is stored on the operator, in the
 * database and in AppContext. The import-by-totals choice is stored in the in-memory configuration
 * and in the database. The context menu is rebuilt each time it opens, and a custom window message
 * closes the form.
 */
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Linq;
using System.Windows.Forms;


using Modelo.Servicios;
using System.ComponentModel;
using Comun.AppContext;
using Modelo.Logs;
using Comun.Clientes;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Modelo.Servicios.ServicioAdjuntos;
using Comun.PlantillasWord.Auxiliar;
using Modelo.Servicios.ServicioPlantillas;
using Comun.PlantillasCorreo;
using Modelo.Gestor;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class frmListaActuaciones : MNMultipleForm
    {
        private void mnuSeleccionarCampos_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.MostrarFormSeleccionarCampos();
        }

        private void cambiarUsuarioDeActuacionesSeleccionadasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.CambiarUsuario();
        }

        private void menuEnviarMensaje_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.EnviarMensajeRapido();
        }

        private void mnuAsignarColor_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.AsignarColor();
        }

        private void mnuActualizarCampo_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.DepurarCampo();
        }

        /// <summary>
        /// Because this handler is async void, an exception escaping the await would go to the UI
        /// synchronization context with nothing to catch it. Here it is shown to the user with only
        /// its message and logged with the full ToString text, including the stack trace.
        /// </summary>
        private async void mnuRealizar_Click(object sender, EventArgs e)
        {
            try
            {

                await pnlListaActuaciones.MarcarRzdNoRzd();
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError("Se ha producido un error al marcar la actuación como realizada: " + exc.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.Error, instancia, "");
            }
        }

        private void mnuAsociarABono_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.AsociarDesasociarBono();
        }

        private void mnuMoverPeriodicas_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.MoverActuacionesPeriodicas();
        }

        private void mnuOpcionesRaton_Click(object sender, EventArgs e)
        {
            using (Comun.OpcionesRaton.frmConfigOpcionesRaton form = new Comun.OpcionesRaton.frmConfigOpcionesRaton(_opcionesDisponiblesRaton))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Runs every time the context menu is about to show, so enabled states follow the current
        /// number of selected rows in the visible grid. Favourite mouse options are merged in only
        /// when the form is not a clinical history. The menu is handed to the panel, and its width
        /// is adjusted last, after any items have been added.
        /// </summary>
        private void menuOpciones_Opening(object sender, CancelEventArgs e)
        {
            HabilitarBotones(this.pnlListaActuaciones.getCurrentGrid().SelectedRows.Count);

            if (!esHistoriaClinica) _opcionesDisponiblesRaton.ObtenerMenuConOpcionesFavoritas(menuOpciones, mnuOpcionesRaton_Click);
            this.pnlListaActuaciones.MenuContextualRejilla = menuOpciones;
            menuOpciones.AjustarAncho();
        }




        private void btnVistaListaNotas_Click(object sender, EventArgs e)
        {
            CambiarTipoVista(pnlListaActuaciones.TipoVistaHistorial.ListaNotas);
        }

        private void btnVistaGridNotas_Click(object sender, EventArgs e)
        {
            CambiarTipoVista(pnlListaActuaciones.TipoVistaHistorial.Informe);
        }

        private void btnLinks_Click(object sender, EventArgs e)
        {
            pnlListaActuaciones.AbrirLinks();
        }


        private void añadirAlumnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pnlListaActuaciones.AltaAlumnoActuacion();
        }

        private void eliminarAlumnoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pnlListaActuaciones.BajaAlumnoActuacion();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Saves the single-list preference first, then rebuilds the panel without grouping.
        /// </summary>
        private void mnuVisualizacionUnica_Click(object sender, EventArgs e)
        {
            SetOpcionVisualizacionAgrupada(false);
            this.pnlListaActuaciones.ActualizarVistaAgrupada(false);
        }

        private void mnuVisualizacionAgrupada_Click(object sender, EventArgs e)
        {
            // The grouped preference is saved before the dialog opens, so it stays saved even if
            // the user cancels; the panel is regrouped only on OK.
            SetOpcionVisualizacionAgrupada(true);
            // Database type passed to the dialog: the client's tipobd for a client-type form with
            // a loaded client, -1 when the form is not client-type, and 0 when that value ends up
            // null, for example a client-type form with no client loaded.
            using (frmVisualizacionHistorial form = new frmVisualizacionHistorial((esTipoCliente() ? cliente?.tipobd : -1) ?? 0))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.pnlListaActuaciones.ActualizarVistaAgrupada(true);
                }
            }
        }

        /// <summary>
        /// The two check marks are set from the stored value as it stands before this call updates
        /// it, with null read as 0, meaning single view. The value is then written to the database
        /// and copied to AppContext.operador only when it actually changes.
        /// </summary>
        private void SetOpcionVisualizacionAgrupada(bool agrupada)
        {
            mnuHistorialUnico.Checked = (operador.bpestanaagrupadahist ?? 0) == 1 ? false : true;
            mnuHistorialAgrupado.Checked = (operador.bpestanaagrupadahist ?? 0) == 1 ? true : false;

            short valor = (short)(agrupada ? 1 : 0);
            // The comparison is a lifted nullable one, so a null stored value never equals 0 or 1
            // and is always written.
            if (operador.bpestanaagrupadahist == valor) return; //Mismo valor
            operador.bpestanaagrupadahist = valor;
            ServicioOperador.actualizarOperador(instancia, operador);
            if (AppContext.AppContext.operador != null) AppContext.AppContext.operador.bpestanaagrupadahist = valor; //Tb hay que cambiar el opcontext
        }

        private void mnuMarcarLeido_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.MarcarLeido();
        }

        private void mnuConfigGenerales_Click(object sender, EventArgs e)
        {
            // The configuration cache is cleared after the dialog closes, so values changed there
            // are read again on next use.
            Comun.Auxiliar.EnviarDatos.AbrirConfigGenerales(operador, numEmpresa, "Historial");
            Modelo.Servicios.ServicioComun.ServicioComun.limpiarCacheConfiguracion();
        }

        private void mnuConfigRapida_Click(object sender, EventArgs e)
        {
            ManejarCheckedActuacionRapida(sender);
            // ManejarCheckedActuacionRapida has just checked this item, so the full-action default
            // becomes false.
            AppContext.AppContext.ActuacionCompletaPorDefecto = !mnuConfigRapida.Checked;
        }

        private void mnuConfigCompleta_Click(object sender, EventArgs e)
        {
            ManejarCheckedActuacionRapida(sender);
            AppContext.AppContext.ActuacionCompletaPorDefecto = mnuConfigCompleta.Checked;
        }

        /// <summary>
        /// Radio-style selection: every sibling is unchecked and then the clicked item is checked.
        /// Every item of the parent strip must be a ToolStripMenuItem, because Cast throws on
        /// anything else, such as a separator.
        /// </summary>
        private void ManejarCheckedActuacionRapida(object sender)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)sender;
            foreach (ToolStripMenuItem opcion in menu.GetCurrentParent().Items.Cast<ToolStripMenuItem>()) opcion.Checked = false;
            menu.Checked = true;
        }

        /// <summary>
        /// Shared by both import items. The clicked item toggles and the other takes the opposite
        /// state, so exactly one stays checked. For example, clicking the BI item while it is
        /// checked leaves Total checked. The Total state is then saved under the same key, first in
        /// memory and then in the database.
        /// </summary>
        private void mnuImportarPorBI_Click(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Name == mnuImportarPorBI.Name)
            {
                mnuImportarPorBI.Checked = !mnuImportarPorBI.Checked;
                mnuImportarPorTotal.Checked = !mnuImportarPorBI.Checked;
            }
            else
            {
                mnuImportarPorTotal.Checked = !mnuImportarPorTotal.Checked;
                mnuImportarPorBI.Checked = !mnuImportarPorTotal.Checked;
            }
            configuracion.setValorConfigVisualizacion("bimphistorialportotales", mnuImportarPorTotal.Checked);
            ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, mnuImportarPorTotal.Checked, "bimphistorialportotales");
        }

        private void mnuTiposActuaciones_Click(object sender, EventArgs e)
        {
            //FUNCION PARA AÑADIR MODIFICAR LOS TIPOS DE ACTUACIONES UTILIZADOS EN LOS ENLACES
            string nombreFichero = Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.ListaTiposActuacion);
            // Maximum text length the value-selection dialog allows for each action type entry.
            const int longitudMaxima = 20;

            using (frmSeleccionarComboValores frmEnlaces = new frmSeleccionarComboValores(instancia, numEmpresa, nombreFichero, null, longitudMaxima))
            {
                frmEnlaces.ShowDialog();
            }
        }

        private void mnuActuaciones_Click(object sender, EventArgs e)
        {
            using (frmActuacionesPredefinidas gestorActuacionesPre = new frmActuacionesPredefinidas(contexto))
            {
                gestorActuacionesPre.ShowDialog();
            }
        }



        private void mnuPlantillasWord_Click(object sender, EventArgs e)
        {
            Comun.Auxiliar.EnviarDatos.IrAGestionPlantillas(operador, numEmpresa);
        }

        private void mnuPlantillasCorreo_Click(object sender, EventArgs e)
        {
            CargarConfigPlantillasCorreo();
        }

        private void mnuPlantillasValoracion_Click(object sender, EventArgs e)
        {
            CargarConfigPlantillasCorreo("Valoraciones");
        }

        private void mnuPlantillasMailAccept_Click(object sender, EventArgs e)
        {
            // Same template dialog as the other template handlers, opened on this subfolder path.
            CargarConfigPlantillasCorreo("MN Accept#Adjuntos");
        }

        private void mnuPlantillasWhatsapp_Click(object sender, EventArgs e)
        {
            using (Comun.PlantillasAgenda.frmPlantillasAgenda form = new Comun.PlantillasAgenda.frmPlantillasAgenda(instancia, numEmpresa, Comun.PlantillasAgenda.TipoRecordatorio.Recordatorio, true, false))
            {
                form.ShowDialog();
            }
        }


        /// <summary>
        /// A null subnodoCarpeta opens the email template dialog without a subfolder; the
        /// general-templates handler uses that default.
        /// </summary>
        private void CargarConfigPlantillasCorreo(string subnodoCarpeta = null)
        {
            using (frmPlantillasCorreo formCorreo = new frmPlantillasCorreo(instancia, numEmpresa, operador, subnodoCarpeta: subnodoCarpeta, configuracion: configuracion, casoPrincipal: false, designMode: false, modulo: null, _dibujarBotones: true))
            {
                formCorreo.ShowDialog();
            }
        }


        #region Enviar/Imprimir

        private void mnuMensajeInterno_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.EnviarCorreo(true);
        }

        private void mnuVideoZoom_Click(object sender, EventArgs e)
        {
            // Does nothing when no client is loaded; otherwise a Zoom conference is created for
            // the client's icodcli.
            if (cliente != null) Comun.VideoConferencia.FactoriaConferencias.CrearConferencia(Comun.VideoConferencia.FactoriaConferencias.TipoConferencia.Zoom, numEmpresa, cliente.icodcli);
        }

        private void mnuCorreoAdjuntosNuevo_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.EnviarCorreoAdj();
        }

        private void mnuCorreoAdjuntosConPlantilla_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.EnviarPAdj();
        }

        private void mnuAcceptCorreo_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.MailAcceptCorreo();
        }

        private void mnuAcceptAdjuntos_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.ImprimirPlantilla(true, WordHelper.accionImprimir.imprimirYCorreoDoc);
        }

        private void btnEnviarCorreo_Click(object sender, EventArgs e)
        {
            // If a default template config for this kind of email exists, the specific template
            // named by its value is used; otherwise a plain email is composed with no template.
            var configplantilla = Modelo.Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.DefPlantillaCorreoEnvioOV.ToString());
            if (configplantilla != null) this.pnlListaActuaciones.EnviarP(Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.PlantillaEspecifica, configplantilla.valor); else this.pnlListaActuaciones.EnviarCorreo();

        }

        private void mnuAcceptWhatsApp_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.EnviarWhatsApp(true, true);
        }

        private void mnuAcceptWhatsAppAdjuntos_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.ImprimirPlantilla(true, WordHelper.accionImprimir.imprimiryAcceptWhatsapp);
        }

        private void mnuWhatsAppConPlantilla_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.EnviarWhatsApp();
        }

        private void mnuWhatsAppNuevo_Click(object sender, EventArgs e)
        {
            this.pnlListaActuaciones.EnviarWhatsApp(true);
        }
        #endregion

        private void mnuConfigurarNiveles_Click(object sender, EventArgs e)
        {
            // The callback runs only after a successful login. It opens the privacy-levels section
            // of the general config, clears the config cache, then forces the context to reload
            // its configuration, so later reads see the new levels.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, delegate (object send, LoggedInEventArgs args)
            {
                Comun.Auxiliar.EnviarDatos.AbrirConfigGenerales(operador, contexto.numEmpresa, "NivelesPrivacidad");
                Modelo.Servicios.ServicioComun.ServicioComun.limpiarCacheConfiguracion();
                contexto.ForzarRecargaConfig();
            }, true, operador);
        }

        protected override void WndProc(ref Message m)
        {
            // On this message number the form closes; base.WndProc still processes the message
            // afterwards.
            if (m.Msg == 99997) this.Close();
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
