 /*
  * Part of the actuaciones list panel that turns the selected tab into a filter expression,
  * prepares and shows the right-click menus, and handles drag and drop, keys and menu clicks.
  * RecargarFiltrosPorTab writes the filter into the shared _FILTROPESTAÑA field and then adjusts
  * buttons, odontogram columns and the grid layout for that tab. On right-click,
  * gridActuaciones_MouseClick relabels the items for the current grid and picks a menu, and its
  * Opening handler shows or hides items by operator rights and configuration. Dropped files, mail
  * objects and Outlook items become new or linked actuaciones, and the grid is reloaded after mail
  * links. Most click handlers pass straight to shared routines of the panel.
  */
 using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Expedientes;
using Comun.Expedientes.Pestañas;
using Comun.Historial.Auxiliar;
using Comun.Historial.HorarioClases;
using Comun.Historial.TimeReport;
using Controles.DragDrop;
using Controles.IxraLix;
using Microsoft.AspNet.SignalR.Client;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlListaActuaciones : MNUserControl
    {
        #region Métodos privados
        /// <summary>
        /// Builds the text in _FILTROPESTAÑA for the tab named szTabPage: fixed tabs get fixed
        /// clauses, the "rest" tab excludes what the other listado entries show, and any other name
        /// must be the descripcion of a listado entry. Every clause is prefixed with
        /// PrefijoTablaQuery, so the same text works whether it is applied in SQL or to loaded
        /// rows.
        /// </summary>
        private void RecargarFiltrosPorTab(String szTabPage)
        {
            // Starts from empty so a clause from the previously selected tab never carries over;
            // tabs that set nothing end up unfiltered.
            _FILTROPESTAÑA = "";
            if (szTabPage == HISTORIAL)
            {
                // Treatments are hidden from a client's plain history, except when the history
                // belongs to an expediente shown in the client or is a clinical history.
                if (EsCliente && !HistorialExpedienteEnCliente && !esHistoriaClinica)
                    _FILTROPESTAÑA = string.Format("{0}esTratamiento = {1}", PrefijoTablaQuery, 0);
            }
            else if (szTabPage == "Correos")
            {
                // When filtering is not done in SQL and a "bvercorreo" entry exists, the
                // tienecorreo values are first loaded into actuaciones so the clause below can
                // test that column on rows held in memory.
                if (!FiltrarEnSql && listado.Any(item => item.descripcion == "bvercorreo"))//Cargar por exportación
                {
                    datosAsociados.CargarValoresColumnaCorreo(actuaciones);
                    // With a prefix "a." this yields " (tienecorreo = 1 or (a.tipo like '%correo
                    // enviado%' or a.tipo like '%correo recibido%')) ", so rows that carry a mail
                    // count as well as rows whose type names a sent or received mail.
                    _FILTROPESTAÑA = string.Format(
                        " ({0} = 1 or ({1}tipo like '%correo enviado%' or {2}tipo like '%correo recibido%')) ",
                        "tienecorreo", PrefijoTablaQuery, PrefijoTablaQuery);
                }
                else
                    _FILTROPESTAÑA = string.Format(" ({0}tipo like '%correo enviado%' or {1}tipo like '%correo recibido%') ", PrefijoTablaQuery,
                        PrefijoTablaQuery);
            }
            else if (szTabPage == "Llamadas")
            {
                // Calls are matched by type text alone, covering both made and received calls.
                _FILTROPESTAÑA = string.Format(" ({0}tipo like '%llamada emitida%' or {1}tipo like '%llamada recibida%') ",
                    PrefijoTablaQuery, PrefijoTablaQuery);
            }
            else if (szTabPage == HISTORIAL_RESTO)
            {
                // szFiltros collects one exclusion clause per listado entry; preambulo holds the "
                // AND " that joins it to the client clause, and stays empty when there is no
                // client clause.
                string szFiltros = "";
                var preambulo = "";
                if (!FiltrarEnSql && listado.Any(item => item.descripcion == "bvercorreo"))//Cargar por exportación
                    datosAsociados.CargarValoresColumnaCorreo(actuaciones);
                _FILTROPESTAÑA = "";
                if (EsCliente) {
                    // Clients exclude treatments here too, so the rest tab never shows what the
                    // treatment tab shows.
                    _FILTROPESTAÑA = string.Format("{0}esTratamiento = {1} ", PrefijoTablaQuery, 0);
                    preambulo = " AND ";
                }
                foreach (var c in listado)
                {
                    // The separator goes before every clause but the first, so entries A and B
                    // give "A AND B" with no leading or trailing AND.
                    if (szFiltros != "") szFiltros += " AND ";
                    // In SQL mode a "bvercorreo" entry is handled like "bvertipocorreo" and
                    // excludes only by type, since the tienecorreo column is loaded only for the
                    // in-memory case above.
                    if (c.descripcion == "bvertipocorreo" || (FiltrarEnSql && c.descripcion == "bvercorreo"))//Cargar por exportación
                    {
                        szFiltros += string.Format(" ({0}tipo not like '%correo enviado%' and  {1}tipo not like '%correo recibido%') ",
                                PrefijoTablaQuery, PrefijoTablaQuery);
                    }
                    else if (c.descripcion == "bvercorreo")
                    {
                        // In memory, a row stays in the rest tab only if it has no mail
                        // (tienecorreo = 0) and its type names neither a sent nor a received mail,
                        // the exact complement of the mail tab clause.
                        szFiltros += string.Format(
                            " ({0} = 0 and ({1}tipo not like '%correo enviado%' and  {2}tipo not like '%correo recibido%')) ",
                            "tienecorreo", PrefijoTablaQuery, PrefijoTablaQuery);
                    }
                    else if (c.descripcion == "bverllamadas")
                    {
                        szFiltros += string.Format(" ({0}tipo not like '%llamada emitida%' and  {1}tipo not like '%llamada recibida%') ",
                                PrefijoTablaQuery, PrefijoTablaQuery);
                    }
                    else
                    {
                        // Any other entry excludes rows whose campo equals its descripcion. Single
                        // quotes are doubled so the text stays inside the literal: a descripcion
                        // of O'Neil gives " a.campo NOT LIKE 'O''Neil'". A null descripcion is
                        // formatted as an empty string.
                        szFiltros += string.Format(" {0}{1} NOT LIKE '{2}'", PrefijoTablaQuery, c.campo,
                            c.descripcion == null ? null : c.descripcion.Replace("'", "''"));
                    }
                }
                // Appended only when at least one entry produced a clause; with none, a client
                // keeps just "esTratamiento = 0 " and a non-client stays unfiltered.
                if (szFiltros != "")
                    _FILTROPESTAÑA = _FILTROPESTAÑA + preambulo + szFiltros;
            }
            else if (szTabPage == PIA)
            {
                // The PIA tab shows only rows whose tipoactu is exactly 'Plan Individual', as the
                // pattern has no wildcards.
                _FILTROPESTAÑA = string.Format("{0}tipoactu like 'Plan Individual'", PrefijoTablaQuery);
            }
            else if (szTabPage == HISTORIAL_ODONTOGRAMA)
            {
                // The odontogram tab shows treatments only and switches the active grid to
                // gridTratamientos, which later calls through getCurrentGrid then use.
                _FILTROPESTAÑA = string.Format("{0}esTratamiento = {1}", PrefijoTablaQuery, 1);
                setCurrentGrid(gridTratamientos);
            }
            else if (szTabPage == HISTORIAL_TAREAS || szTabPage == HISTORIAL_EXPEDIENTES_CLIENTE)
            {
                _FILTROPESTAÑA = "";
            }
            else
            {
                // Tab names not handled above must equal the descripcion of some listado entry;
                // First throws when none matches. The entry's campo is kept in tipofiltro and the
                // tab name is matched against that column.
                tipofiltro = listado.AsEnumerable().First(x => x.descripcion == szTabPage).campo;

                _FILTROPESTAÑA = string.Format("{0}{1} like '{2}'", PrefijoTablaQuery, tipofiltro,
                    szTabPage == null ? null : szTabPage.Replace("'", "''"));
            }

            // Attachments button shows only when enabled for the panel and the tab is not a
            // treatment, training session or invoice view.
            MostrarBotonAdjuntos = _mostrarBotonAdjuntos && !esTratamientoTab() && !esSesionFormativa && !esFactura;

            // Both schedule recommender buttons are tied together and appear only for training
            // sessions with the option switched on.
            btnRecomendadorHorario.Visible = btnRecomendadorHorario2.Visible = esSesionFormativa && configuracion.bverrecomendadorhorario;
            // New actuaciones cannot be added from the tasks tab or from an expediente's history
            // shown inside a client.
            mnuAltaActuacionRapida.Enabled = mnuAltaActuacionCompleta.Enabled = !EsPestanaHistorialTareas && !HistorialExpedienteEnCliente;

            // Face and piece columns are shown on the odontogram tab and hidden on every other
            // tab.
            MostrarOcultarColumnas(COLUMNA_CARA_ODONTOGRAMA, szTabPage == HISTORIAL_ODONTOGRAMA);
            MostrarOcultarColumnas(COLUMNA_PIEZA_ODONTOGRAMA, szTabPage == HISTORIAL_ODONTOGRAMA);
            ReajustarRejilla();
            // In multiple selection mode a tab change leaves no selected rows.
            if (TipoVista == TipoVistaHistorial.SeleccionMultiple) LimpiarSeleccionMultiple();
        }

        /// <summary>
        /// Clears the selection of the active grid without raising
        /// gridActuaciones_SelectionChanged.
        /// </summary>
        private void LimpiarSeleccionMultiple()
        {
            var rejilla = getCurrentGrid();
            // The handler is detached around ClearSelection and attached again, so clearing is not
            // handled as a user selection change.
            rejilla.SelectionChanged -= gridActuaciones_SelectionChanged;
            rejilla.ClearSelection();
            rejilla.SelectionChanged += gridActuaciones_SelectionChanged;
        }

        /// <summary>
        /// Right-click shows a context menu chosen by the panel's mode; invoice views never show
        /// one.
        /// </summary>
        private void gridActuaciones_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !esFactura)
            {
                EstablecerTextoMenuContextual();
                // Training sessions use their own menu; the historial module and agenda views
                // override both with MenuContextualRejilla.
                var menu = esSesionFormativa ? menuClickDerechoSesionFormativa : mnuClickDerecho;

                if (esModuloHistorial || esTipoAgenda())
                    menu = MenuContextualRejilla;

                bool algunaFilaSeleccionada = getCurrentGrid().SelectedRows.Count > 0;
                // Delete is enabled only when at least one row is selected.
                mnuBajaActuacion.Enabled = algunaFilaSeleccionada;
                //Menú para llamar a modificar, eliminar, nuevo, etc.
                menu.Show(Cursor.Position);
            }

        }

        /// <summary>
        /// Swaps "Actuación" and "Tratamiento" in the menu labels to match the active grid. Replace
        /// leaves the text unchanged when the word is already the right one, so repeated
        /// right-clicks keep the labels stable.
        /// </summary>
        private void EstablecerTextoMenuContextual()
        {
            if (getCurrentGrid()==gridTratamientos)
            {
                mnuAltaActuacionVistaNotas.Text= mnuAltaActuacionVistaNotas.Text.Replace("Actuación", "Tratamiento");
                mnuBajaActuacion.Text = mnuBajaActuacion.Text.Replace("Actuación", "Tratamiento");
                mnuAltaActuacionCompleta.Text = "Alta Tratamiento";
            }
            else
            {
                mnuAltaActuacionVistaNotas.Text = mnuAltaActuacionVistaNotas.Text.Replace("Tratamiento", "Actuación");
                mnuBajaActuacion.Text = mnuBajaActuacion.Text.Replace("Tratamiento", "Actuación");
                mnuAltaActuacionCompleta.Text = "Alta Actuación Completa";
            }
        }

        /// <summary>
        /// Runs each time the menu opens; labels and item visibility are refreshed only while the
        /// mark-done item is enabled.
        /// </summary>
        private void mnuClickDerecho_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mnuMarcarRealizada.Enabled)
            {
                EtiquetasMenusTraspasarCopiar();
                MostrarOcultarBotones();
            }
            // Favourite mouse options are then added to mnuClickDerecho through
            // mnuOpcionesRaton_Click.
            if (MostrarOpcFavoritas)
                OpcionesDisponiblesRaton.ObtenerMenuConOpcionesFavoritas(mnuClickDerecho, mnuOpcionesRaton_Click);
        }

        /// <summary>
        /// Sets the copy and transfer items for each client type to " a " plus that type's
        /// configured label, so a copy item and its transfer item always read the same; the
        /// expediente item uses the expediente label.
        /// </summary>
        private void EtiquetasMenusTraspasarCopiar()
        {
            menuTraspasarActuAlumno.Text =
                menuCopiarActuAlumno.Text = " a " +
                                            AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                ServicioClientes.tipoCliente.Alumno, true);
            menuTraspasarActuCliente.Text =
                menuCopiarActuCliente.Text = " a " +
                                             AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                 ServicioClientes.tipoCliente.Cliente, true);
            menuTraspasarActuCompania.Text =
                menuCopiarActuCompania.Text = " a " +
                                              AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                  ServicioClientes.tipoCliente.Compañía, true);
            menuTraspasarActuFinanciador.Text =
                menuCopiarActuFinanciador.Text = " a " +
                                                 AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                     ServicioClientes.tipoCliente.Financiador, true);
            menuTraspasarActuMascotaOTutor.Text =
                menuCopiarActuMascotaOTutor.Text = " a " +
                                                   AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                       ServicioClientes.tipoCliente.MascotaTutor, true);
            menuTraspasarActuMutua.Text =
                menuCopiarActuMutua.Text = " a " +
                                           AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                               ServicioClientes.tipoCliente.Mutua, true);
            menuTraspasarActuPaciente.Text =
                menuCopiarActuPaciente.Text = " a " +
                                              AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                  ServicioClientes.tipoCliente.Paciente, true);
            menuTraspasarActuPotencial.Text =
                menuCopiarActuPotencial.Text = " a " +
                                               AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                   ServicioClientes.tipoCliente.Potencial, true);
            menuTraspasarActuProveedor.Text =
                menuCopiarActuProveedor.Text = " a " +
                                               AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                   ServicioClientes.tipoCliente.Proveedor, true);
            menuTraspasarActuTerceraEdad.Text =
                menuCopiarActuTerceraEdad.Text = " a " +
                                                 AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                     ServicioClientes.tipoCliente.TerceraEdad, true);
            menuTraspasarActuTercero.Text =
                menuCopiarActuTercero.Text = " a " +
                                             AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                 ServicioClientes.tipoCliente.Tercero, true);
            menuTraspasarActuTrabajador.Text =
                menuCopiarActuTrabajador.Text = " a " +
                                                AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                    ServicioClientes.tipoCliente.Trabajador, true);
            menuTraspasarActuVoluntario.Text =
                menuCopiarActuVoluntario.Text = " a " +
                                                AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(
                                                    ServicioClientes.tipoCliente.Voluntario, true);
            menuTraspasarActuExpediente.Text =
                menuCopiarActuExpediente.Text = " a " +
                                                AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true);
        }

        /// <summary>
        /// Shows menu items according to operator rights, where value 1 grants modify or delete
        /// history, and according to the configuration flags for each client type and feature.
        /// </summary>
        private void MostrarOcultarBotones()
        {
            mnuMarcarRealizada.Visible = (operador.siModHist == 1);
            mnuAsociarABono.Visible = (operador.siModHist == 1) && configuracion.VerSistemaBonos;
            menuTraspasarActuaciones.Visible = (operador.siBorHist == 1) && _habilitarEdicion;
            // Each line sets the copy item's Visible and passes the same value to the transfer
            // item's Available, so both hide or show together.
            menuTraspasarActuPotencial.Available = menuCopiarActuPotencial.Visible = Comun.AppContext.AppContext.EtiquetasIni.clipot=="1";
            menuTraspasarActuTrabajador.Available = menuCopiarActuTrabajador.Visible = (configuracion.bvertrabajador == 1);
            menuTraspasarActuTercero.Available = menuCopiarActuTercero.Visible = configuracion.VerTerceros(operador);
            menuTraspasarActuAlumno.Available = menuCopiarActuAlumno.Visible =(configuracion.bveralumno == 1);
            menuTraspasarActuPaciente.Available = menuCopiarActuPaciente.Visible = (configuracion.bverpaciente == 1);
            menuTraspasarActuCompania.Available = menuCopiarActuCompania.Visible = (configuracion.bvercompania == 1);
            menuTraspasarActuMutua.Available = menuCopiarActuMutua.Visible = (configuracion.bvermutua == 1);
            menuTraspasarActuProveedor.Available = menuCopiarActuProveedor.Visible = configuracion.VerProveedores(operador);
            menuTraspasarActuMascotaOTutor.Available = menuCopiarActuMascotaOTutor.Visible = (configuracion.bvermascota == 1);
            menuTraspasarActuVoluntario.Available = menuCopiarActuVoluntario.Visible = (configuracion.bvervoluntarios == 1);
            menuTraspasarActuFinanciador.Available = menuCopiarActuFinanciador.Visible = (configuracion.bVerFinancieras);
            menuTraspasarActuTerceraEdad.Available = menuCopiarActuTerceraEdad.Visible = (configuracion.bverterceraedad == 1);
            menuTraspasarActuExpediente.Available = menuCopiarActuExpediente.Visible = configuracion.VerExpedientes;
            menuLexnet.Visible = ObtenerConfiguracion.esVersionConLexnet(configuracion) && !EsCliente;
            menuZalvaZa.Visible = configuracion.bVerComunicaciones && !EsCliente;
            // Available reflects the value just set above, so the bono item is reconsidered only
            // when the operator and configuration allow it; it then stays only for clients whose
            // bono tab is visible and when the list is not under a fixed filter.
            if (mnuAsociarABono.Available)
            {
                if (EsCliente && configuracion.VerSistemaBonos && ServicioBonos.obtenerVisibilidadTabBono(tipoCliente, configuracion))
                {
                    mnuAsociarABono.Visible = !FiltroEstatico;
                }
                else
                    mnuAsociarABono.Visible = false;
            }
            // Separators follow the Available state of the items they separate, so no separator is
            // left beside hidden items.
            toolStripSeparator2.Available = mnuMarcarRealizada.Available && !FiltroEstatico;
            separadorLexnet.Visible = menuLexnet.Available || menuZalvaZa.Available;
            mnuMensajeInternoDer.Available= mnuMensajeInterno.Available = configuracion.bVerMensajesInternos;
        }

        /// <summary>
        /// async void event handler; the try/catch reports a failure of MarcarRzdNoRzd to the user
        /// and the log, since nothing awaits this handler.
        /// </summary>
        private async void mnuMarcarRealizada_Click(object sender, EventArgs e)
        {
            try {
                await MarcarRzdNoRzd();
            }
            catch (Exception ex) {
                MessageBoxHelper.ShowError("Se ha producido un error al marcar la actuación como realizada: " + ex.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + ex, LogManager.MessageType.Error, instancia);
            }

        }

        private void menuMarcarTR_Click(object sender, EventArgs e)
        {
            MarcarDesmarcarTR();
        }

        private void modificarActuaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void bajaActuaciónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Eliminar();
        }

        /// <summary>
        /// Once the dock manager loads, indicator visibility is read and dockManagerLoaded is set
        /// before the indicator panels are shown or hidden.
        /// </summary>
        private void dockManager1_Load(object sender, EventArgs e)
        {
           MostrarIndicadores= ObtenerVisibilidadIndicadores();
           dockManagerLoaded = true;
           MostrarOcultarPanelesIndicadores();

        }

        /// <summary>
        /// Cancelling every sizing event keeps the docked panels at their fixed size.
        /// </summary>
        private void dockManager1_Sizing(object sender, DevExpress.XtraBars.Docking.SizingEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Shows the copy cursor only for data that PermiteDragDrop accepts.
        /// </summary>
        private void gridActuaciones_DragEnter(object sender, DragEventArgs e)
        {
            if (PermiteDragDrop(e.Data))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        private void gridActuaciones_DragOver(object sender, DragEventArgs e)
        {
            if (PermiteDragDrop(e.Data))
            {
                // Drag coordinates are in screen space; they are converted to grid client space so
                // HitTest can find the row under the cursor, which is then selected as the drop
                // target.
                Point point = this.getCurrentGrid().PointToClient(new Point(e.X, e.Y));
                int index = this.getCurrentGrid().HitTest(point.X, point.Y).RowIndex;
                ((ExtendedDataGridView)getCurrentGrid()).SeleccionarFilaConcreta(index, true);
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Handles three drop kinds, checked in order: files from the file system create a new
        /// actuacion, mail objects from within the application are linked, and Outlook items
        /// announced by "FileGroupDescriptorW" are linked as attachments.
        /// </summary>
        private async void gridActuaciones_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var ficheros =
                        pnlPestañaDocumentacion.ObtenerFicherosDragDrop(e.Data,
                                                                        "¿Quieres crear una actuación con {0}?");
                    // A null file list creates nothing.
                    if(ficheros!=null)
                        Nueva(ficheros, null);
                }
            else if (e.Data.GetDataPresent(typeof(DragDropCorreos).FullName))
                    {
                        var datos = e.Data.GetData(typeof(DragDropCorreos).FullName) as DragDropCorreos;
                        await AsociarCorreos(datos);
                        // The grid is reloaded after linking so the linked mails appear.
                        CargarActuaciones(true, true, false);
                    }
            else if(e.Data.GetDataPresent("FileGroupDescriptorW"))
        {
            DragDropOutlook datos = new DragDropOutlook(e.Data);
            // The Outlook item is linked only when it yields at least one file name; the grid is
            // reloaded either way.
            if (datos.FileNames.Count>0)
                AsociarCorreoComoAdjunto(datos.FileNames, datos.FechaCorreo);
            CargarActuaciones(true, true, false);
        }
            }
    catch(Exception ex)
            {
                MessageBoxHelper.ShowError("Se ha producido un error: "+ex.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + ex, LogManager.MessageType.Error, instancia);
            }   
}

        /// <summary>
        /// Files are accepted anywhere except in time report mode; mail objects and Outlook items
        /// also need a loaded expediente or client to link to.
        /// </summary>
        private bool PermiteDragDrop(IDataObject data)
        {
            return !esTimeReport && (data.GetDataPresent(DataFormats.FileDrop) || ((expediente != null || cliente != null) && (data.GetDataPresent(typeof (DragDropCorreos).FullName) || data.GetDataPresent("FileGroupDescriptorW"))));
        }

        private void pnlListaActuaciones_Resize(object sender, EventArgs e)
        {
            Disenho.AjustarPanelBotones(EstiloBotonesGrid, pnlScroll, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Enter opens the current actuacion for editing and is marked handled so no further key
        /// handling occurs.
        /// </summary>
        private void AuxGlobalKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Modificar();
                e.Handled = true;
            }
        }

        private void pnlFiltro_KeyDown(object sender, KeyEventArgs e)
        {
            // Down arrow in the filter moves focus to the grid; other keys go to the shared Enter
            // handling.
            if (e.KeyCode == Keys.Down)
                this.ActiveControl = gridActuaciones;
            else AuxGlobalKeyDown(e);
        }

        private void gridActuaciones_KeyDown(object sender, KeyEventArgs e)
        {
            AuxGlobalKeyDown(e);
        }

        private void mnuAsociarABono_Click(object sender, EventArgs e)
        {
            AsociarDesasociarBono();
        }

        private void btnRecomendadorHorario_Click(object sender, EventArgs e)
        {
        }

        private void mnuActualizarUsuario_Click(object sender, EventArgs e)
        {
            CambiarUsuario();
        }

        /// <summary>
        /// After a quick add, both the actuaciones and the history notes are reloaded.
        /// </summary>
        void pnlActuacionRapida_ActuacionAgregada(object sender)
        {
            CargarActuaciones(true, false, false);
            CargarNotasHistorial();
        }

        private void mnuAltaActuacionRapida_Click(object sender, EventArgs e)
        {
            AltaActuacionRapida();
        }

        private void mnuAltaActuacionVistaNotas_Click(object sender, EventArgs e)
        {
            Nueva(null, null);
        }

        private void mnuDepurarCampo_Click(object sender, EventArgs e)
        {
            DepurarCampo();
        }

        private void btnWhatsapp_Click(object sender, EventArgs e)
        {
            EnviarWhatsApp(false, false);
        }

        /// <summary>
        /// Each copy handler passes its client type and false to CopiarTraspasarActuaciones, the
        /// routine shared with the transfer items.
        /// </summary>
        void menuCopiarActuCliente_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Cliente, false);
        }

        void menuCopiarActuPotencial_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Potencial, false);
        }

        void menuCopiarActuTrabajador_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Trabajador, false);
        }

        void menuCopiarActuTercero_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Tercero, false);
        }

        void menuCopiarActuAlumno_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Alumno, false);
        }

        void menuCopiarActuPaciente_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Paciente, false);
        }

        void menuCopiarActuCompania_Click(object sender, EventArgs e)
        {
        }

        void menuCopiarActuMutua_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Mutua, false);
        }

        void menuCopiarActuProveedor_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Proveedor, false);
        }

        void menuCopiarActuMascotaOTutor_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.MascotaTutor, false);
        }

        void menuCopiarActuVoluntario_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Voluntario, false);
        }

        void menuCopiarActuFinanciador_Click(object sender, EventArgs e)
        {
            CopiarTraspasarActuaciones(ServicioClientes.tipoCliente.Financiador, false);
        }
        #endregion
    }
}
