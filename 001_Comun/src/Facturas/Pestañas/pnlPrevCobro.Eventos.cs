/*
 * Handles the buttons, menus and grid events of a grid of payment forecasts (prevcobros). Most
 * handlers turn the selected row or rows into a forecast loaded by id through ServicioCobros, run
 * a check, and then call a helper such as Cobrar, Modificar, Alta, Facturar, or a method of
 * AuxCobros. Actions that change data usually end with CargarPrevisiones(-1), so the grid shows
 * the stored state again. Several handlers repeat one guard: they refuse with COBRO_TRASPASADO a
 * forecast linked to a proforma (bproformarel 1 and all four proforma key fields set) while the
 * panel's factura field is a proforma. Sending to the journal has two paths: a single-row path
 * with messages, and a silent batch path that runs inside a ProgressForm and totals the entries it
 * creates.
 */
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Depuracion;
using Comun.Facturas.Clases;
using Comun.Facturas.Forms;
using Comun.PlantillasWord.Auxiliar;
using Controles;
using Controles.IxraLix;
using DevExpress.Pdf;
using Microsoft.VisualBasic.FileIO;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Correo;
using static Modelo.Correo.AuxiliarCorreo;
using static Modelo.DAOs.GestorConsultasDao.GestorConsultasDaoSqlServer;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Properties;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Comun.VideoConferencia;
using System.Windows.Forms;

namespace Comun.Facturas.Pestañas
{
    public partial class pnlPrevCobro : MNUserControl
    {
        /// <summary>
        /// Función para cobrar o marcar como impagado una previsión
        /// </summary>
        /// <param name="impagado"></param>
        private void CobrarImpagadoPrevisionCobro(bool impagado = false)
        {
            // Acts only when exactly one row is selected; with none or several it returns without
            // a message. The forecast is reloaded from the service by the row's id, so the checks
            // below use stored values rather than the grid's copy.
            if (gridDatos.SelectedRows.Count != 1) return;
            DataRow dr = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;

            prevcobros prevision = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, (Int32)dr["id"]);
            // A row whose forecast can no longer be found is ignored without telling the user.
            if (prevision == null) return;

            // A forecast already tied to an invoice (factura not 0) goes on only if cobrado is 1;
            // otherwise COBRO_IMPAGADO is shown and nothing changes. A null factura counts as 0,
            // so a forecast without an invoice always passes this check.
            if ((prevision.factura ?? 0) != 0 && prevision.cobrado != 1)
            {
                MessageBox.Show(COBRO_IMPAGADO);
                return;
            }

            // Each call builds a new AuxCobros on the panel's shared contexto.
            AuxCobros auxCobros = new AuxCobros(contexto);

            facturas factura = null;
            // The invoice is looked up only when tipoprof is null or not positive and all the key
            // fields are present. In every other case factura stays null, and Impagado receives
            // null.
            if ((prevision.tipoprof ?? 0) <= 0 && prevision.yearfact != null && prevision.inumfactura != null && prevision.codsubusu != null && prevision.subusufact != null)
            {
                factura = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerFactura(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value, prevision.serie, true);
            }
            // When impagado is true, the forecast is marked unpaid with the current user code.
            // When it is false, the forecast is collected, and Cobrar writes the
            // formaCobroCambiada field through its out parameter. The grid reloads only on a true
            // result, so a refused or cancelled operation leaves the rows as they were.
            bool resultado = impagado
                 ? auxCobros.Impagado(prevision, factura, configuracion, AppContext.AppContext.Codusu) :
                 auxCobros.Cobrar(prevision, out formaCobroCambiada, ClaseCuenta.NoConstar);
            if (resultado)
                CargarPrevisiones(-1);
        }

        private void DuplicarPrevisionCobro(bool enBloque)
        {
            // The copy menu items call this method: copiarPrevisionOtroAnho passes false and
            // copiarPrevisionEnBloque passes true, and frmDuplicarPrevcobro receives that flag.
            // The grid reloads after the dialog closes, whatever the dialog's result.
            prevcobros prevision = obtenerPrevSeleccionada();
            if (prevision == null) return;

            using (frmDuplicarPrevcobro frm = new frmDuplicarPrevcobro(this.contexto, prevision, enBloque))
            {
                frm.ShowDialog();
            }
            CargarPrevisiones(-1);
        }

        private void MarcarFacturarCobro()
        {
            prevcobros prevision = obtenerPrevSeleccionada();
            if (prevision == null) return;

            string mensaje = "";
            // The service works on the forecast id. On success the grid reloads; on failure the
            // service's out message is shown under the title "Marca Facturar".
            if (Modelo.Factorias.Servicios.ServicioCobros.MarcarFacturarCobro(this.instancia, this.numEmpresa, prevision.id, out mensaje))
                CargarPrevisiones(-1);
            else
                MessageBox.Show(mensaje, "Marca Facturar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnSeleccionar_Click(object sender, EventArgs e)
        {
            prevcobros prevision = obtenerPrevSeleccionada();
            // The selection may be null, and the event is still raised with it. Handling "nothing
            // selected" is left to the subscriber.
            cobroSeleccionado?.Invoke(prevision);
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            prevcobros prevision = obtenerPrevSeleccionada();
            // A new forecast is blocked only when the selected forecast passes the proforma guard.
            // With no selection the guard is false, and Alta(false) runs.
            if (prevision != null && prevision.bproformarel == 1 && prevision.yearproformarel != null && prevision.inumproformarel != null && prevision.tipoproformarel != null && prevision.codsubusuproformarel != null && (factura as proforma) != null)
            {
                MessageBox.Show(COBRO_TRASPASADO);
                return;
            }

            Alta(false);
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        private void gridDatos_DoubleClick(object sender, EventArgs e)
        {
            CheckAndModify(sender, e);
        }

        private void btnModificar2_Click(object sender, EventArgs e)
        {
            CheckAndModify(sender, e);
        }

        private void CheckAndModify(object sender, EventArgs e)
        {
            // The grid double-click and the modify button both use this method, so they apply the
            // same proforma guard before Modificar. With no selection it does nothing.
            prevcobros prevision = obtenerPrevSeleccionada();
            if (prevision == null) return;

            if (prevision.bproformarel == 1 && prevision.yearproformarel != null && prevision.inumproformarel != null && prevision.tipoproformarel != null && prevision.codsubusuproformarel != null && (factura as proforma) != null)
            {
                MessageBox.Show(COBRO_TRASPASADO);
            }
            else Modificar();
        }

        private void btnCobrar_Click(object sender, EventArgs e)
        {
            // Every selected id is checked before any forecast is collected. One blocked forecast
            // stops the whole operation with a single message, and Cobrar is never called. Ids
            // whose forecast is missing are skipped and do not block the rest.
            List<int> idsPrevisiones = IdsPrevisionesSeleccionadas();
            if (idsPrevisiones.Count == 0) return;

            foreach (Int32 id in idsPrevisiones)
            {
                prevcobros prevision = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, id);
                if (prevision == null) { continue; }

                // The factura part of this guard reads the panel field, not the row, so only the
                // forecast's own proforma fields differ from one row to the next.
                if (prevision.bproformarel == 1 && prevision.yearproformarel != null && prevision.inumproformarel != null && prevision.tipoproformarel != null && prevision.codsubusuproformarel != null && (factura as proforma) != null)
                {
                    MessageBox.Show(COBRO_TRASPASADO);
                    return;
                }
            }

            Cobrar();
        }
        private void menuCorreoNuevo_Click(object sender, EventArgs e)
        {
            Correo();
        }

        private void menuCorreoPlantilla_Click(object sender, EventArgs e)
        {
            CorreoConPlantilla(AuxiliarCorreo.TipoSeleccionPlantilla.AntesFirma);
        }

        private void menuCorreoWhatsapp_Click(object sender, EventArgs e)
        {
            Whatsapp();
        }

        private void menuCorreoMensajeInterno_Click(object sender, EventArgs e)
        {
            MensajeInterno();
        }

        private void menuActuacionRapida_Click(object sender, EventArgs e)
        {
            Actuacion(false);
        }

        private void menuActuacionCompleta_Click(object sender, EventArgs e)
        {
            Actuacion(true);
        }

        private void menuImprimirPlantWord_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(false);
        }

        private void menuImprimirPlantPDF_Click(object sender, EventArgs e)
        {
            ImprimirPlantilla(true);
        }

        private void gridDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The cell double-click goes straight to Modificar, but only while both modificable
            // and MostrarBotonesGrid are true. Unlike CheckAndModify, it has no proforma guard.
            if (modificable && MostrarBotonesGrid) Modificar();
        }

        private void pnlPrevCobro_Resize(object sender, EventArgs e)
        {
            // Lays the button bar out again on every resize, using the width of pnlBotonesImg as
            // the space the image panel takes.
            Auxiliar.Disenho.AjustarPanelBotones(_EstiloBotones, pnlBotonera, pnlBotones, pnlBotonesImg.Width);
        }

        private void pnlPrevCobro_Load(object sender, EventArgs e)
        {
            // At design time this block is skipped, so no runtime button bar is built in the
            // designer.
            if (!Auxiliar.Disenho.IsInDesignMode())
            {
                pnlBotoneraSuperior = pnlBotones;//Igualar el control de la botonera superior al de abajo, y más tarde comprobar si se oculta su visibilidad o cambiar de posición dependiendo de si quieren arriba o abajo de manera genérica
                // A new top bar is built in split.Panel1 from the controls of pnlBotones only when
                // the application setting asks for buttons on top and this panel's bar sits at the
                // bottom. Otherwise the top bar stays the bottom panel itself.
                if (AppContext.AppContext.BotoneraArriba && posicionPnlBotones == PosicionPnlBotones.Inferior)//Ponerlo al revés
                    pnlBotoneraSuperior = AuxMNStyle.CrearBotoneraSuperior(split.Panel1, pnlBotones.Controls.Cast<Control>().ToArray(), pnlOpciones, false, null, new Panel[] { pnlBotonera, pnlBotones, pnlBotonesImg });
                // The list holds button names as strings, so renaming one of these buttons changes
                // what the list matches.
                _opcionesTextoExtendido = new[] { btnAltas.Name, btnImpagado.Name, btnCorreo.Name, btnImprimir.Name, btnOpciones.Name };
            }
        }

        private void btnSoloRejilla_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(ETipoVista.SoloRejilla);
        }

        private void btnRejillaPestañas_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(ETipoVista.RejillaYPestañas);
        }

        private void tabPestañas_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarDatosPestañaSeleccionada();
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            // The order matters: the selected tab reloads for the new row first, and then button
            // visibility and the selection-dependent buttons are worked out.
            CargarDatosPestañaSeleccionada();
            OpcionesVisibilidadBotones();
            CargarBotonesPorSeleccion();
        }


        private void mnuExcel_Click(object sender, EventArgs e)
        {
            // Exports the previsiones data with the grid's current columns. The factory may return
            // null, and then no dialog opens.
            ModulosControl codigo = Modelo.Gestor.ModulosControl.TablaSeis;
            using (var frm = Auxiliar.frmExcelplantillas.CrearFormularioExcelPlantillas(
                previsiones, codigo, contexto, Modelo.Auxiliar.ExcelExport.TipoExportacion.Datos,
                Auxiliar.frmExcelplantillas.ObtenerColumnasRejilla(this.gridDatos),
                origen: OrigenListado.Listado))
            {
                if (frm != null)
                    frm.ShowDialog();
            }
        }

        private void btnAdjuntos_Click(object sender, EventArgs e)
        {
            Adjuntos();
        }

        private void btnTraspasar2_Click(object sender, EventArgs e)
        {
            Traspasar();
        }

        private void BtnImpagado2_Click(object sender, EventArgs e)
        {
            prevcobros prevision = obtenerPrevSeleccionada();
            if (prevision == null) return;

            // This is the same proforma guard as in CheckAndModify. A blocked forecast never gets
            // the unpaid menu.
            if (prevision.bproformarel == 1 && prevision.yearproformarel != null && prevision.inumproformarel != null && prevision.tipoproformarel != null && prevision.codsubusuproformarel != null && (factura as proforma) != null)
            {
                MessageBox.Show(COBRO_TRASPASADO);
                return;
            }

            // If the menu's bottom edge would pass the height of the primary screen's working
            // area, the menu opens above the button, offset by minus its own height. Otherwise it
            // opens just below the button. Example: a point at Y 1000 with a menu 150 high and a
            // working area 1040 high gives 1150 > 1040, so the menu opens upward.
            Point location = BtnImpagado2.PointToScreen(new Point(BtnImpagado2.Left, BtnImpagado2.Bottom));//Ajustar desplegable si se sale de la pantalla
            if (location.Y + mnuImpagados.Size.Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                mnuImpagados.Show(BtnImpagado2, new Point(0, -mnuImpagados.Size.Height));
            }
            else
            {
                mnuImpagados.Show(BtnImpagado2, new Point(0, BtnImpagado2.Height));
            }
        }

        private void btnDiario2_Click(object sender, EventArgs e)
        {
            EnviarADiario();
        }

        private void wacomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Prints the template to PDF with the firmaWacom print action instead of the default
            // action.
            ImprimirPlantilla(true, WordHelper.accionImprimir.firmaWacom);
        }

        private void mnuCorreoInterno_Click(object sender, EventArgs e)
        {
            Correo(true);
        }

        private void mnuCorreoValoracion_Click(object sender, EventArgs e)
        {
            // Uses the TercerCheck template selection, where the plain template menu item uses
            // AntesFirma.
            CorreoConPlantilla(AuxiliarCorreo.TipoSeleccionPlantilla.TercerCheck);
        }

        private void mnuVideoZoom_Click(object sender, EventArgs e)
        {
            int? idCliente = null;
            // An oportunidad takes priority over cliente for the client code. If neither is set,
            // no Zoom conference is created and no message is shown.
            if (oportunidad != null) idCliente = ((IOpor)oportunidad).icodcli; else if (cliente != null) idCliente = cliente.icodcli;

            if (idCliente.HasValue)
                FactoriaConferencias.CrearConferencia(FactoriaConferencias.TipoConferencia.Zoom, numEmpresa, idCliente.Value);
        }

        private void historialToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IrAHistorial();
        }

        private void btnSeleccionMultiple_Click(object sender, EventArgs e)
        {
            auxCambiarTipoVista(ETipoVista.SeleccionMultiple);
        }

        private void docManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IrADocManager();
        }

        private void fichaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IrAFicha();
        }

        private void enviarSMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SMS sending needs exactly one selected row, and the grid's DataRow goes to
            // AuxActuaciones as it is.
            if (gridDatos.SelectedRows.Count != 1) return;
            DataRow dr = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;
            AuxActuaciones.EnviarSMS(dr);
        }

        private void actualizarUsuarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActualizarDatosEnBloque(FactoriaCambioBloque.TipoCambio.Usuario);
        }

        private void actualizarCampoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The field-update dialog opens only from the callback passed to
            // frmLoginWelleTo.MostrarLogin, so it runs after that login step and not directly on
            // the click.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, (send, args) =>
            {
                var tipoTabla = frmDepurarCampo.TablaDepuracion.Cobros;
                // Only the selected rows are taken, and their DefaultView is what frmDepurarCampo
                // edits.
                var filtrarDatosPorSeleccion = Controles.AuxGrids.FiltrarDatosPorSeleccion(gridDatos, false);
                var dataView = (filtrarDatosPorSeleccion).DefaultView;//El datasource es un DataView que contiene un DataTable
                frmDepurarCampo frm = new frmDepurarCampo(instancia, numEmpresa, configuracion, tipoTabla, dataView, Modelo.Gestor.ModulosControl.TablaSeis, 13, null);
                // The grid reloads only when the dialog returns OK. Any other result leaves the
                // rows as they are.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Application.DoEvents();//PAra dar tiempo de que vaya a segundo plano las busquedas de sugerencias
                    CargarPrevisiones(-1);//Para actualizar la rejilla
                }
            }, true, operador, null);
        }
        private void gridDatos_MouseClick(object sender, MouseEventArgs e)
        {
            // Shows the context menu at the cursor only for a right click while
            // _mostrarMenuContextual is set.
            if (e.Button == MouseButtons.Right && _mostrarMenuContextual)//Float del menú
            {
                menuContextual.Show(Cursor.Position);
            }
        }

        private void altaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Alta(false);
        }

        private void altaPeriódicaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Alta(true);
        }

        private void btnFacturar_Click(object sender, EventArgs e)
        {
            // More than one selected row switches Facturar to its multi-row mode;
            // btnFacturarCobros_Click does the same.
            Facturar(gridDatos.SelectedRows.Count > 1);
        }
        private void menuContextual_Opening(object sender, CancelEventArgs e)
        {
            var obj = (ContextMenuStrip)sender;
            // Only when the opening strip is menuContextual is it filled with the user's favourite
            // options. AbrirOpcionesRaton is set as the action for changing the default, and the
            // result is stored in MenuContextualRejilla.
            if (obj.Name == menuContextual.Name)
            {
                EventHandler cambioPredeterminada = (o, s) => AbrirOpcionesRaton();
                ContextMenuStrip menuCabecera = new ContextMenuStrip();//Creación del menú vacío
                OpcionesRaton.ObtenerMenuConOpcionesFavoritas(menuContextual, cambioPredeterminada);//Menú personalizado de opciones
                MenuContextualRejilla = menuContextual;
            }
        }

        private void btnFacturarCobros_Click(object sender, EventArgs e)
        {
            Facturar(gridDatos.SelectedRows.Count > 1);
        }

        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            Filtrar();
        }

        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // Configuration and refresh are not handled here: they are passed to the subscribers
            // of OnConfiguracion and OnActualizar, and nothing happens if there are none.
            OnConfiguracion?.Invoke(sender, e);
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            OnActualizar?.Invoke(sender, e);
        }

        private void btnWhatsapp_Click(object sender, EventArgs e)
        {
            Whatsapp();
        }

        private void mnuFacturarNoFacturarCobro_Click(object sender, EventArgs e)
        {
            MarcarFacturarCobro();
        }

        private void btnImpagado_Click_1(object sender, EventArgs e)
        {
            // Both unpaid entry points call the shared method with true, so they share its
            // single-row rule and its invoice check.
            CobrarImpagadoPrevisionCobro(true);
        }

        private void marcarDesmarcarImpagadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CobrarImpagadoPrevisionCobro(true);
        }

        private void cambiarEstadoImpagadoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs exactly one selected row.
            if (gridDatos.SelectedRows.Count != 1) return;
            DataRow dr = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;

            prevcobros prevision = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, (Int32)dr["id"]);
            string mensaje;
            // The service decides whether the unpaid state may change. If it may not, the out
            // message explains why and no dialog opens. If it may, the grid reloads after the
            // dialog closes, whatever the dialog's result.
            if (Modelo.Factorias.Servicios.ServicioCobros.EsEstaodImpagadoModificable(prevision, out mensaje))
            {
                frmCambiarEstadoImpagado frm = new frmCambiarEstadoImpagado(instancia, numEmpresa, configuracion, prevision);
                frm.ShowDialog();

                //actulizar datos en la rejilla
                CargarPrevisiones(-1);
            }
            else
            {
                MessageBox.Show(mensaje);
            }
        }

        private void mnuDividirPrevCobro_Click(object sender, EventArgs e)
        {
            DividirPrevcobro();
        }

        private void copiarPrevisionOtroAnho_Click(object sender, EventArgs e)
        {
            DuplicarPrevisionCobro(false);
        }

        private void copiarPrevisionEnBloque_Click(object sender, EventArgs e)
        {
            DuplicarPrevisionCobro(true);
        }

        private int EnviarPrevisionADiario(prevcobros prevision, bool mostrarmensaje, bool preguntar)
        {
            // Returns the number of journal entries that AuxCobros reports through numasientos, or
            // 0 if it reports none.
            AuxCobros gestionCob = new AuxCobros(contexto);
            int numasientos = 0;
            gestionCob.EnviarADiario(prevision, out numasientos, mostrarmensaje: mostrarmensaje, preguntar: mostrarmensaje);

            return numasientos;
        }

        private void EnviarPrevisionEnBloqueADiario()
        {
            // The user is asked once for the whole batch, and answering No leaves everything
            // unchanged.
            var result = MessageBox.Show("¿Deseas enviar los cobros y/o impagados de las previsiones seleccionadas al diario?", "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                int numasientos = 0;
                string textoProgreso = "Enviado a diario {0}/{1}...";
                ProgressForm frm = new ProgressForm(String.Empty);

                // The work runs in the ProgressForm's DoWork handler. The lambda captures
                // numasientos, adds each row's count to it, and the total is read after the dialog
                // closes.
                frm.DoWork += new ProgressForm.DoWorkEventHandler((f, e) =>
                {
                    int current = 1;
                    var total = gridDatos.SelectedRows.Count;

                    foreach (DataGridViewRow row in gridDatos.SelectedRows)
                    {
                        // The counter starts at 1, so the third of ten rows shows "Enviado a
                        // diario 3/10...".
                        f.SetProgress(string.Format(textoProgreso, current++, total));

                        DataRow dr = ((DataRowView)row.DataBoundItem).Row;

                        // Solo se envían al diario si están en la base de datos de la instancia seleccionada
                        if (dr.Table.Columns.Contains("empresaBD"))
                        {
                            // Not every grid source has this column. When it is present, only rows
                            // of the current company are posted. Example: with numEmpresa 2, a row
                            // whose empresaBD is 5 is skipped.
                            if (Convert.ToInt32(dr["empresaBD"]) != numEmpresa) continue;
                        }

                        prevcobros prevision = Modelo.Factorias.Servicios.ServicioCobros.buscarPrevisionCobro(instancia, numEmpresa, (Int32)dr["id"]);
                        if (prevision == null) return;

                        // Each row is posted without messages or questions, so the summary at the
                        // end is the only feedback for the batch.
                        numasientos += EnviarPrevisionADiario(prevision, false, false);
                    }

                });

                // Abort is the error path, and the form shows its own error message. Any other
                // result reports the total number of entries created.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Abort)
                    frm.ShowErrorMessage();
                else MessageBoxHelper.ShowInfo("Se han generado " + numasientos.ToString() + " asientos en el diario");
            }
        }

        private void mnEnviarADiario_Click(object sender, EventArgs e)
        {
            // More than one selected row goes to the batch path and its confirmation. One row is
            // sent with messages turned on. No selection does nothing.
            if (gridDatos.SelectedRows.Count > 1) EnviarPrevisionEnBloqueADiario();
            else if (gridDatos.SelectedRows.Count == 1)
            {
                prevcobros prevision = obtenerPrevSeleccionada();
                if (prevision == null) return;

                int numasientos = EnviarPrevisionADiario(prevision, true, true);
            }
        }

        private void mnuCobrarTarjetaCorreo_Click(object sender, EventArgs e)
        {
            // Card payment by email is offered only when CloudClienteServidor is true. In that
            // case it uses the same AntesFirma template flow as the plain template email.
            if (!ObtenerConfiguracion.CloudClienteServidor)
                MessageBoxHelper.ShowWarning("Esta opción solo está disponible en nuestro producto Cloud.");
            else
                CorreoConPlantilla(AuxiliarCorreo.TipoSeleccionPlantilla.AntesFirma);
        }

        private void mnuCobrarTarjetaWhatsApp_Click(object sender, EventArgs e)
        {
            // This is the same configuration gate as the card email option, and here it leads to
            // the usual WhatsApp flow.
            if (!ObtenerConfiguracion.CloudClienteServidor)
                MessageBoxHelper.ShowWarning("Esta opción solo está disponible en nuestro producto Cloud.");
            else
                Whatsapp();
        }

        private void actualizarNombreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the selected rows are passed for the bulk name update, and the grid reloads
            // only if the update reports success.
            var dtDatosAActualizar = AuxGrids.FiltrarDatosPorSeleccion(gridDatos, false);
            if (_gestionCobros.ActualizarNombrePrevisionesBloque(dtDatosAActualizar))
            {
                CargarPrevisiones(-1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose call (disposing true),
            // and the base class then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
