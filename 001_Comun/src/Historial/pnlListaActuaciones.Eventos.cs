/*
 * Runs the event handlers and helper operations of the pnlListaActuaciones panel, which lists
 * actions for a client, an opportunity or a case. Most user actions read the selected rows of
 * getCurrentGrid() and use the flags EsCliente, EsOportunidad and HistorialExpedienteEnCliente to
 * choose between client lookups and case lookups in ServicioHistorial. They then reload the list
 * through CargarActuaciones or RecargarDatos. The view mode and notes-panel position are stored in
 * the registry under a key built from ParentTabControl and ParentTab, so OnLoad must set those two
 * fields before anything saves or reads the view. The file also builds the mouse-option menu list
 * and fills a DataTable with synthetic "Disponible" rows for user availability.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Comun.Clientes.Auxiliar;
using Comun.Historial.Auxiliar;
using Comun.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.Plantillas;
using Comun.Facturas;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Servicios.ServicioOportunidades;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;

namespace Comun.Historial
    {
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Clase de acceso a los eventos del control
    /// </summary>
    public partial class pnlListaActuaciones
        {
        #region ACCIONES SECUNDARIAS

        /// <summary>
        /// Método que acepta o responde a una acción secundaria, una validación o firma
        /// </summary>
        /// <param name="esRealizada">true => Establecemos la actuación origen como realizada, false => Establecemos la actuación origen como no realizada</param>
        private void AccionesSecundarias(bool esRealizada, int _inumexp, DateTime _dfechaact, int _linea, int _iyear = -1) 
            {
            //Obtenemos las informaciones para hacer las operaciones automáticas.
            //Hay que hacerlo antes de realizar la actuación, para que en el caso de anexas envie los datos de la actuación queremos enviar, 
            //Ya que en caso contrario se encarga de bloquear datos.
            List<InformeAutomatico> informeAutomaticoRenviar = new List<InformeAutomatico>();

            // The record is loaded once here, before anything else runs, so the helpers below all
            // work from the same snapshot of it.
            IActuacion actuacion;
            // With neither the client nor the opportunity flag set, the record is a case action
            // and is looked up by number and year. Otherwise it is looked up as a client action,
            // and _iyear (default -1) is ignored.
            if (!EsCliente && !EsOportunidad)
                actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, _inumexp, _iyear, _dfechaact, _linea, false, false);
            else
                actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, _inumexp, _dfechaact, _linea, false, false);

            // If no record matches the key, the method returns at once: no linked actions are
            // loaded and no automatic operations run.
            if (actuacion == null)
                return;

            // Cargar actuación predefinida.
            actuaci actuacionPredef = null;
            // A predefined action is optional. When icodigoactupredef is null, actuacionPredef
            // stays null and is passed as null to both helper calls below.
            if (actuacion.icodigoactupredef != null)
                {
                // .Value is only read inside the null check, so the nullable code is never
                // unwrapped when it is empty.
                actuacionPredef = ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, actuacion.icodigoactupredef.Value);
                }

            //Carga las datos de las actuaciones enlazadas y las añade a la lista de las acciones secundarias.
            List<IActuacion> actuacionesEnlazadas = new List<IActuacion>();
            // The last argument repeats the case-versus-client test from above, so the linked
            // actions are loaded from the same kind of history as the origin record.
            ActuacionAuxiliar.CargarActuacionesEnlazadas(actuacion, actuacionPredef, actuacionesEnlazadas, !EsCliente && !EsOportunidad);

            //Obtiene todas las informaciones generales que vamos a utilizar luego para enviar con las anexas.
            ActuacionAuxiliar.AccionesSecundariasActuacion(informeAutomaticoRenviar, actuacion, actuacionPredef, actuacionesEnlazadas, false, esRealizada, true, true);

            //Realiza las operaciones correspondientes con las actuaciones de las validaciones 
            ActuacionAuxiliar.RealizarOperacionesAutomaticas(informeAutomaticoRenviar);
            }
        
        #endregion

        #region EVENTOS DE CONTROLES

        #region IMPORTAR

        /// <summary>
        /// This handler is also registered as the "mnuImportar" mouse option in getOpcionesMenu,
        /// which offers it only in the worker and client modules.
        /// </summary>
        private void btnImportar_Click(object sender, EventArgs e)
            {
            SeleccionarActuacionImportar();
            }

        #endregion

        #region ACTUAIONES AGENDA

        /// <summary>
        /// Toggles the agenda filter. The list is reloaded before the icon changes, and the icon is
        /// the green variant while the filter is on.
        /// </summary>
        private void btnActuacionesAgenda_Click(object sender, EventArgs e)
            {
            MarcaActuacionesAgenda = !MarcaActuacionesAgenda;
            // This always passes true as the first argument, whereas
            // ActualizarControlesDependientesVista passes the current MarcaActuacionesAgenda value
            // in that position.
            CargarActuaciones(true, false, false);
            btnActuacionesAgenda.Image = MarcaActuacionesAgenda ? Comun.Properties.Resources.Marca_agenda_verde : Comun.Properties.Resources.Marca_agenda;
            }
        #endregion

        #region  OPERACIONES IMPORTAR

        /// <summary>
        /// Muestra la ventana de selección de actuaciones y comprueba si se pueden importar las que el usuario ha seleccionado.
        /// </summary>
        private void SeleccionarActuacionImportar()
            {
            //Mostramos la ventana de selección de actuaciones pero no permitimos crear ninguna actuación nueva.
            Seleccion.frmSeleccionActuacion fSel = new Seleccion.frmSeleccionActuacion(instancia, numEmpresa, operador, IcodcliOportunidad, null, false, true);
            // The dialog is modal, so the selected date and line are read from its properties only
            // after it closes.
            fSel.ShowDialog();
            //Sí no hay ninguna actuación seleccionada => salimos.
            if (fSel.dfechaactSeleccionado == DateTime.MinValue || fSel.lineaactSeleccionado == -1)
                return;
            
            //Nos traemos la selección del usuario y realizamos la operación de importación.
            segcli sc = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, IcodcliOportunidad, fSel.dfechaactSeleccionado, fSel.lineaactSeleccionado, true, false);
            // If the chosen client action can no longer be found, nothing is written and the list
            // is not reloaded.
            if (sc != null)
                {
                // The action is found under client IcodcliOportunidad and linked by writing this
                // panel's inumexp into its icodopor field, then saved in place.
                sc.icodopor = inumexp;
                ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, sc);
                
                // The reload makes the newly linked action appear in this panel's list.
                RecargarDatos(false, false);
                }
            }

        #endregion

        /// <summary>
        /// Método que lleva al control de Cuentas de la gestión del ERP
        /// </summary>
        public void IrAEconomico()
            {
            // Works only with exactly one selected row. Zero rows or a multi-selection leave the
            // method without doing anything.
            if (getCurrentGrid().SelectedRows.Count != 1)
                return;


            if (!EsCliente)
                {
                // When the "TempActivarEconomicoDELPHI" setting is exactly "1", the accounts view
                // is opened externally using the panel's own inumexp and iyear fields. Any other
                // value, or a missing setting, opens the in-app frmEconomico instead.
                if (ConfigurationManager.AppSettings["TempActivarEconomicoDELPHI"] == "1")
                    Comun.Auxiliar.EnviarDatos.irACuentas(operador, inumexp, numEmpresa, iyear);
                else
                    {
                    // The in-app path takes the case number and year from the grid via
                    // getValorInumExp/getValorIyear, not from the panel fields used by the
                    // external path.
                    int inumexpEconomico = getValorInumExp(false);
                    int iyearEconomico = getValorIyear(false);
                    frmEconomico fe = frmEconomico.CrearFormEconomico(contexto, inumexpEconomico, iyearEconomico);

                    // AbrirVentanaUnica is used for the accounts form here, and the same helper
                    // opens the action list form in btnIrAHistorial_Click.
                    GestionVentanas.AbrirVentanaUnica(fe);
                    }
                }
            else
                {
                // For an opportunity, the accounts belong to the client in IcodcliOportunidad. For
                // a plain client, inumexp already holds the client code.
                int codigoCliExpSeleccionado = EsOportunidad ? IcodcliOportunidad : inumexp;

                if (ConfigurationManager.AppSettings["TempActivarEconomicoDELPHI"] == "1")
                    Comun.Auxiliar.EnviarDatos.irACuentas(operador, codigoCliExpSeleccionado, numEmpresa);
                else
                    {
                    // This overload takes no year, unlike the case branch, because client accounts
                    // are keyed by client code alone.
                    frmEconomico fe = frmEconomico.CrearFormEconomico(contexto, codigoCliExpSeleccionado, false);

                    GestionVentanas.AbrirVentanaUnica(fe);
                    }
                }
            }

        /// <summary>
        /// Marks every selected row as read, not just the first one. With no selection it returns
        /// without reloading.
        /// </summary>
        public void MarcarLeido()
            {
            if (getCurrentGrid().SelectedRows.Count < 1)
                return;

            DataGridViewSelectedRowCollection claSel = getCurrentGrid().SelectedRows;
            foreach (DataGridViewRow fila in claSel)
                {
                // Line and date come from each row's own index, so every row in a multi-selection
                // is looked up separately.
                int linea = getLineaSeleccionada(fila.Index);
                DateTime dfechaactSel = getDfechaactSeleccionada(fila.Index);

                IActuacion actuacion = null;
                // Only EsCliente is tested here. Unlike AccionesSecundarias, EsOportunidad is not
                // consulted, so any non-client panel goes to the case lookups.
                if (EsCliente)
                    actuacion = ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, inumexp, dfechaactSel, linea, true, false);
                else
                    {
                    // When case history is shown inside a client, rows from different cases are
                    // mixed. Each row therefore supplies its own case number and year from its
                    // "codigo" and "iyear" cells instead of the panel's inumexp/iyear.
                    if (HistorialExpedienteEnCliente)
                        {
                        int codExp = Convert.ToInt32(fila.Cells["codigo"].Value);
                        int anyoExp = Convert.ToInt32(fila.Cells["iyear"].Value);
                        actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, codExp, anyoExp, dfechaactSel, linea, true, false);
                        }
                    else
                        {
                        actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp, iyear, dfechaactSel, linea, true, false);
                        }
                    }
                // Rows whose record is no longer found are skipped silently, and the loop
                // continues with the rest.
                if (actuacion != null)
                    {
                    // The read mark is recorded for the logged-in user's code from AppContext.
                    ServicioHistorial.MarcarComoLeidaActuacion(instancia, numEmpresa, actuacion, Comun.AppContext.AppContext.Codusu, true, true);
                    }
                }
            // The grid is reloaded once after the whole loop, not after each row.
            CargarActuaciones(true, false, false);
            }

        /// <summary>
        /// Stores the grouping flag first, because RecargarDatos reads esAgrupadaPor when it
        /// rebuilds the list.
        /// </summary>
        public void ActualizarVistaAgrupada(bool agrupada)
            {
            esAgrupadaPor = agrupada;

            RecargarDatos(false, true);
            }

        public void ActualizarControlesDependientesVista()
            {
            // Reloads with the current agenda filter, so switching views keeps the filter state
            // chosen with btnActuacionesAgenda.
            CargarActuaciones(MarcaActuacionesAgenda, false, false);
            // The agenda toggle is shown only in Notas mode and only for client or case panels.
            btnActuacionesAgenda.Visible = ModoVista == EModoVista.Notas && (EsCliente || EsExpediente);
            }

        /// <summary>
        /// Only the first selected row is used, even when several rows are selected.
        /// </summary>
        public void IrADocManager()
            {
            if (getCurrentGrid().SelectedRows.Count < 1)
                return;

            EnviarDatos.ParametrosDocManager parametros = new EnviarDatos.ParametrosDocManager();
            parametros.NumEmpresa = numEmpresa;

            // The selected row must be bound to a DataRowView. Its underlying DataRow supplies the
            // identifiers.
            DataRow row = ((DataRowView)getCurrentGrid().SelectedRows[0].DataBoundItem).Row;
            // A row from another company carries that company in "empresaBD", which replaces the
            // panel's numEmpresa. Without the column, the panel's company is kept.
            if (row.Table.Columns.Contains("empresaBD"))
                parametros.NumEmpresa = (int)row["empresaBD"];

            if (!EsCliente)
                {
                // For cases, both "inumexp" and "iyear" are read with direct int casts, so the row
                // must have both columns with integer values.
                parametros.Inumexp = (int)row["inumexp"];
                parametros.Iyear = (int)row["iyear"];
                }
            else
                {
                // For clients, the code is set only if the row has an "icodcli" column. Otherwise
                // Inumexp stays at its default in the parameters.
                if (row.Table.Columns.Contains("icodcli"))
                    parametros.Inumexp = (int)row["icodcli"];
                }

            EnviarDatos.AbrirDocManager(operador, parametros);
            }

        private void btnBotones_Click(object sender, EventArgs e)
            {
            // The new state is the opposite of the image panel's current visibility, so each click
            // flips it.
            bool visibilidad = !pnlBotonesGridImagen.Visible;

            MostrarOcultarBotones(visibilidad);
            }

        private void MostrarOcultarBotones(bool visible)
        {
            // The scroll panel and the button panel are always shown or hidden together.
            pnlScroll.Visible = visible;
            pnlBotonesGridImagen.Visible = visible;

            // Guardar el valor de la visibilidad
            Registro.modificarClave(calcularClaveRegistroVisibilidadBotones(), "visible", visible);

            // The two branches mirror each other: showing subtracts the panel width and hiding
            // adds it back. For example, with a 40 px panel the split goes 600 → 560 on show and
            // 560 → 600 on hide.
            if (visible)
                {
                btnBotones.Image = Comun.Properties.Resources.boton_opciones_verde;
                splitGridNotas.Width -= pnlBotonesGridImagen.Width;
                }
            else
                {
                btnBotones.Image = Comun.Properties.Resources.boton_opciones;
                splitGridNotas.Width += pnlBotonesGridImagen.Width;
                }
        }

        private void btnIrAHistorial_Click(object sender, EventArgs e)
            {
            //Para llevarnos la actuación seleccionada a la ventana de actuaciones
            int lineaSelGrid = getLineaSeleccionada(-1);
            // Passing -1 to both getters makes them use the grid's current selection rather than a
            // specific row index.
            DateTime dfechaactSelGrid = getDfechaactSeleccionada(-1);

            int numexpCli = getValorInumExp(false);
            int iyearExp = getValorIyear(false);

            // For an opportunity, the list to open belongs to the client in IcodcliOportunidad,
            // not to the value read from the grid.
            if (EsOportunidad)
                numexpCli = IcodcliOportunidad;

            // Client and opportunity panels open the client action list. Other panels open the
            // case list with the year. A null result from either factory ends the method.
            frmListaActuaciones formAct = EsCliente || EsOportunidad ? frmListaActuaciones.CrearFormularioListaSegcli(contexto, numexpCli, HabilitarEdicion) :
                                                                                   frmListaActuaciones.CrearFormularioListaSegexp(contexto, numexpCli, iyearExp, HabilitarEdicion);
            if (formAct == null)
                return;

            GestionVentanas.AbrirVentanaUnica(formAct);

            // Only the list view positions the new form on the selected action and brings it
            // forward. In notes view the form just opens.
            if (!VistaNotas)
                {
                formAct.PosicionarEnActuacion(dfechaactSelGrid, lineaSelGrid);
                formAct.BringToFront();
                }
            }

        /// <summary>
        /// The null checks on ParentTab and ParentTabControl make the tab wiring run only the first
        /// time, so a repeated load does not subscribe CustomPageButtonClick a second time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
            {
            // no se ejecuta ningun evento 2 veces
            if (ParentTab == null && ParentTabControl == null)
                {
                //Si esta dentro de un control de Tabs le ponemos el menú de seleccionar vista
                if (Parent is XtraTabWithButtons.XtraTabPageDescendant)
                    {
                    ParentTab = (XtraTabWithButtons.XtraTabPageDescendant)Parent;
                    // Without custom header buttons, the tab gets no view menu: no handler is
                    // attached and no stored view is read.
                    if (ParentTab.CustomButtons != null && ParentTab.CustomButtons.Count > 0)
                        {
                        ParentTab.CustomPageButtonClick += ParentTab_CustomPageButtonClick;

                        // ParentTabControl is set only when the tab sits in an MNTabControl.
                        // GuardarModoVista and both registry readers dereference it to build their
                        // key.
                        if (ParentTab.Parent is MNTabControl)
                            ParentTabControl = (MNTabControl)ParentTab.Parent;

                        // Stored values are loaded before the menu checks are set, so the checks
                        // reflect the restored view.
                        EstablecerValoresRegistro();
                        MarcarOpcionesMenuBotonTab();
                        }
                    }
                }

            //Establecemos columnas y añadimos eventos,
            AjustarModoVista(true);

            // The button panel is laid out after AjustarModoVista, using the image panel's width.
            Disenho.AjustarPanelBotones(EstiloBotonesGrid, pnlScroll, pnlBotonesGrid, pnlBotonesGridImagen.Width);
            }

        private void ParentTab_CustomPageButtonClick(object sender, DevExpress.XtraTab.ViewInfo.CustomHeaderButtonEventArgs e)
            {
            // The checks are refreshed right before the menu opens at the mouse cursor, so they
            // match the current view.
            MarcarOpcionesMenuBotonTab();
            menuBotonTab.Show(Cursor.Position);
            }

        /// <summary>
        /// Plain list: Grid mode without a notes panel. The change is saved, the checks are updated
        /// and the dependent controls are refreshed.
        /// </summary>
        private void mnuVistaListado_Click(object sender, EventArgs e)
            {
            MostrarPanelNotas = MNSplitContainer.EPosicionPanel2.Ninguna;
            ModoVista = EModoVista.Grid;
            GuardarModoVista();

            MarcarOpcionesMenuBotonTab();

            BotonesObligatorios();

            ActualizarControlesDependientesVista();
            }

        /// <summary>
        /// List with notes: Grid mode with the notes panel in Panel2, the same pair that
        /// MarcarOpcionesMenuBotonTab checks as the list-plus-notes option.
        /// </summary>
        private void mnuVistaListadoNotas_Click(object sender, EventArgs e)
            {
            MostrarPanelNotas = MNSplitContainer.EPosicionPanel2.Panel2;
            ModoVista = EModoVista.Grid;
            GuardarModoVista();

            MarcarOpcionesMenuBotonTab();

            BotonesObligatorios();

            ActualizarControlesDependientesVista();
            }

        /// <summary>
        /// Notes view: Notas mode with no panel. Unlike the two list options, it does not call
        /// BotonesObligatorios.
        /// </summary>
        private void mnuVistaNotas_Click(object sender, EventArgs e)
            {
            ModoVista = EModoVista.Notas;
            MostrarPanelNotas = MNSplitContainer.EPosicionPanel2.Ninguna;
            GuardarModoVista();

            MarcarOpcionesMenuBotonTab();

            ActualizarControlesDependientesVista();
            }

        private void GuardarModoVista()
            {
            // The key is the tab control's registry key plus the tab name, e.g. "X" and
            // "tabHistorial" give "X\tabHistorial". Both values are stored as enum member names.
            string clave = string.Format(@"{0}\{1}", ParentTabControl.ClaveRegistro, ParentTab.Name);
            Controles.Auxiliar.Registro.modificarClave(clave, "ModoVista", ModoVista.ToString());
            Controles.Auxiliar.Registro.modificarClave(clave, "MostrarPanelNotas", MostrarPanelNotas.ToString());
            }

        /// <summary>
        /// Returns Grid when nothing is stored. A stored name that is not an EModoVista member
        /// makes Enum.Parse throw.
        /// </summary>
        private EModoVista ObtenerModoVista()
            {
            // Modo listado por defecto
            EModoVista modoVista = EModoVista.Grid;

            string clave = string.Format(@"{0}\{1}", ParentTabControl.ClaveRegistro, ParentTab.Name);
            string modoVistaRegistro = Controles.Auxiliar.Registro.leerClave(clave, "ModoVista");
            if (!string.IsNullOrEmpty(modoVistaRegistro))
                modoVista = (EModoVista)Enum.Parse(typeof(EModoVista), modoVistaRegistro);

            return modoVista;
            }

        /// <summary>
        /// Returns Ninguna when nothing is stored. The name is parsed back with Enum.Parse, like
        /// the view mode.
        /// </summary>
        private MNSplitContainer.EPosicionPanel2 ObtenerPosicionPanelNotas()
            {
            // Sin panel de notas por defecto
            MNSplitContainer.EPosicionPanel2 posicionPanelNotas = MNSplitContainer.EPosicionPanel2.Ninguna;

            string clave = string.Format(@"{0}\{1}", ParentTabControl.ClaveRegistro, ParentTab.Name);
            string posicionPanelNotasRegistro = Controles.Auxiliar.Registro.leerClave(clave, "MostrarPanelNotas");
            if (!string.IsNullOrEmpty(posicionPanelNotasRegistro))
                posicionPanelNotas = (MNSplitContainer.EPosicionPanel2)Enum.Parse(typeof(MNSplitContainer.EPosicionPanel2), posicionPanelNotasRegistro);

            return posicionPanelNotas;
            }

        /// <summary>
        /// The notes-panel position is always restored. The view mode is restored only when
        /// bMostrarUltimaVistaHistorial is on, otherwise ModoVista keeps its current value.
        /// </summary>
        public void EstablecerValoresRegistro()
            {
            //Obtenemos los datos para asignar la vista del grid/notas directamente 
            if (Comun.AppContext.AppContext.configuracion.bMostrarUltimaVistaHistorial)
                ModoVista = ObtenerModoVista();

            MostrarPanelNotas = ObtenerPosicionPanelNotas();
            }

        /// <summary>
        /// In Notas or Grid mode exactly one of the three options ends up checked. The two Grid
        /// options are told apart by whether a notes panel is set.
        /// </summary>
        private void MarcarOpcionesMenuBotonTab()
            {
            mnuVistaNotas.Checked = ModoVista == EModoVista.Notas;
            mnuVistaListadoNotas.Checked = ModoVista == EModoVista.Grid && MostrarPanelNotas != MNSplitContainer.EPosicionPanel2.Ninguna;
            mnuVistaListado.Checked = ModoVista == EModoVista.Grid && MostrarPanelNotas == MNSplitContainer.EPosicionPanel2.Ninguna;
            }

        private void mnuEnviarActuacion_Click(object sender, EventArgs e)
            {
            EnviarActuacion();
            }

        /// <summary>
        /// The configuration dialog is modal and is disposed by the using block when it closes.
        /// </summary>
        private void mnuOpcionesRaton_Click(object sender, EventArgs e)
            {
            using (Comun.OpcionesRaton.frmConfigOpcionesRaton frmConfigOpcionesRaton = new Comun.OpcionesRaton.frmConfigOpcionesRaton(OpcionesDisponiblesRaton))
                {
                frmConfigOpcionesRaton.ShowDialog();
                }
            }

        /// <summary>
        /// Método que devuelve el listado de opciones disponibles para el control.
        /// </summary>
        /// <returns></returns>
        private List<Comun.OpcionesRaton.OpcionRaton> getOpcionesMenu()
            {
            // The options are built in a fixed order. Four entries depend on state: quick and
            // complete creation, internal messages, accounts and import.
            List<Comun.OpcionesRaton.OpcionRaton> opciones = new List<Comun.OpcionesRaton.OpcionRaton>();

            // Quick and complete creation are left out when case history is shown inside a client.
            if (!HistorialExpedienteEnCliente)
                {
                opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuAltaActuacionRapida", Click = this.mnuAltaActuacionRapida_Click, Habilitada = true, Texto = "Rápida" });
                opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuAltaActuacionVistaNotas", Click = this.mnuAltaActuacionVistaNotas_Click, Habilitada = true, Texto = "Completa" });
                }
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuBajas", Click = this.btnBajas_Click, Habilitada = true, Texto = "Baja" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuModificar", Click = this.btnModificar_Click, Habilitada = true, Texto = "Modificar" });
            // "Correo Nuevo" and "Adjuntos" are the only entries created with Defecto = true.
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuEnviarCorreo", Click = this.mnuEnviarCorreo_Click, Habilitada = true, Texto = "Correo Nuevo", Defecto = true });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuEnviarCorreoPlantilla", Click = this.mnuEnviarCorreoPlantilla_Click, Habilitada = true, Texto = "Correo Con Plantilla" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuCorreoPlantillaAdj", Click = this.mnuCorreoPlantillaAdj_Click, Habilitada = true, Texto = "Correo Con Plantilla y Adjuntos" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuEnviarActuacion", Click = this.mnuEnviarActuacion_Click, Habilitada = true, Texto = "Correo Enviar Actuación" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuValoracion", Click = this.mnuValoracion_Click, Habilitada = true, Texto = "Correo Valoración" });

            // Internal mail appears only when bVerMensajesInternos is enabled in the
            // configuration.
            if (configuracion.bVerMensajesInternos)
                opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuEnviarMensajeInterno", Click = this.mnuMensajeInterno_Click, Habilitada = true, Texto = "Correo Mensaje Interno" });

            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuAdjuntos", Click = this.btnAdjuntos_Click, Habilitada = true, Texto = "Adjuntos", Defecto = true });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuImprimirPlantillaWord", Click = this.mnuImprimirWord_Click, Habilitada = true, Texto = "Imprimir Plantilla Word" });

            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuImprimirPlantillaPDF", Click = this.mnuImprimirPdf_Click, Habilitada = true, Texto = "Imprimir Plantilla PDF" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuImprimirPlantillaWacom", Click = this.mnuPdfWacom_Click, Habilitada = true, Texto = "Imprimir Plantilla Wacom" });

            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuExcel", Click = this.mnuExcel_Click, Habilitada = true, Texto = "Excel" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuIrADocManager", Click = this.IrADocManager_Click, Habilitada = true, Texto = "DocManager" });

            // The accounts option is added only for operators allowed to see case accounts.
            if (operador.OperadorVerCuentasExp)
                opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuIrAEconomico", Click = this.mnuIrAEconomico_Click, Habilitada = true, Texto = "Económico" });

            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuRealizar", Click = this.mnuMarcarRealizada_Click, Habilitada = true, Texto = "Realizar" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuAsignarColor", Click = this.mnuAsignarColor_Click, Habilitada = true, Texto = "Asignar Color" });         

            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuCopiarActuCliente", Click = this.menuCopiarActuCliente_Click, Habilitada = true, Texto = "Copiar a Clientes" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuCopiarActuPotencial", Click = this.menuCopiarActuPotencial_Click, Habilitada = true, Texto = "Copiar a Potenciales" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuCopiarActuTercero", Click = this.menuCopiarActuTercero_Click, Habilitada = true, Texto = "Copiar a Terceros" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuCopiarActuTrabajador", Click = this.menuCopiarActuTrabajador_Click, Habilitada = true, Texto = "Copiar a Trabajadores" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuCopiarActuProveedor", Click = this.menuCopiarActuProveedor_Click, Habilitada = true, Texto = "Copiar a Proveedores" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuCopiarActuExpediente", Click = this.menuCopiarActuExpediente_Click, Habilitada = true, Texto = "Copiar a Expedientes" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuTraspasarActuCliente", Click = this.menuTraspasarActuCliente_Click, Habilitada = true, Texto = "Traspasar a Clientes" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuTraspasarActuPotencial", Click = this.menuTraspasarActuPotencial_Click, Habilitada = true, Texto = "Traspasar a Potenciales" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuTraspasarActuTrabajador", Click = this.menuTraspasarActuTrabajador_Click, Habilitada = true, Texto = "Traspasar a Trabajadores" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuTraspasarActuTercero", Click = this.menuTraspasarActuTercero_Click, Habilitada = true, Texto = "Traspasar a Terceros" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuTraspasarActuProveedor", Click = this.menuTraspasarActuProveedor_Click, Habilitada = true, Texto = "Traspasar a Proveedores" });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "menuTraspasarActuExpediente", Click = this.menuTraspasarActuExpediente_Click, Habilitada = true, Texto = "Traspasar a Expedientes" });

            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuAbrirSMS", Click = this.mnuAbrirSMS_Click, Habilitada = true, Texto = "Enviar SMS" });

            // Import is offered only in the worker and client modules.
            if (modulo == Modelo.Gestor.ModulosControl.Modulo_Trabajadores || modulo == Modelo.Gestor.ModulosControl.Modulo_Clientes)
                opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuImportar", Click = this.btnImportar_Click, Habilitada = true, Texto = "Importar Actuación" });

            // The label comes from EtiquetasIni for this instance, so the menu shows the
            // configured name for the user field.
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuActualizarUsuario", Click = this.mnuActualizarUsuario_Click, Habilitada = true, Texto = "Actualizar " + Modelo.Configuracion.EtiquetasIni.GetInstance(instancia).cliUsuario });
            opciones.Add(new Comun.OpcionesRaton.OpcionRaton() { Nombre = "mnuDepurarCampo", Click = this.mnuDepurarCampo_Click, Habilitada = true, Texto = "Actualizar Campo" });

            return opciones;
            }

    #region Menú Favoritos

    /// <summary>
    /// The favourites menu is rebuilt from the stored options on every click, and separators left
    /// without neighbours are hidden.
    /// </summary>
    private void btnFavoritos_Click(object sender, EventArgs e)
    {
        OpcionesDisponiblesRaton.ObtenerMenuConOpcionesFavoritas(mnuFavoritosLateral, mnuOpcionesRaton_Click);
        mnuFavoritosLateral.OcultarSeparadoresHuerfanos();

        // si el menú tiene muchas opciones, se abre hacia arriba
        if (btnFavoritos.PointToScreen(new Point(btnFavoritos.Left, btnFavoritos.Bottom)).Y + mnuFavoritosLateral.Size.Height > Screen.PrimaryScreen.WorkingArea.Height)
        {
            // If the menu's bottom would pass the primary screen's working-area height, it opens
            // above the button. For example, a bottom edge at Y 900 and a 300 px menu give 1200,
            // which is more than 1040, so it opens at offset -300.
            mnuFavoritosLateral.Show(btnFavoritos, new Point(0, -mnuFavoritosLateral.Size.Height));
        }
        else
        {
            // Otherwise the menu opens directly under the button, offset by the button's height.
            mnuFavoritosLateral.Show(btnFavoritos, new Point(0, btnFavoritos.Height));
        }
    }

    #endregion

    /// <summary>
    /// Menu entry for MarcarLeido, which marks every selected row as read.
    /// </summary>
    private void mnuMarcarLeido_Click(object sender, EventArgs e)
        {
        MarcarLeido();
        }

        /// <summary>
        /// Returns the ids, as strings, of loaded actions dated today or later. DateTime.Today is
        /// midnight, so any time today counts and yesterday is excluded. Returns null when nothing
        /// is loaded.
        /// </summary>
        public string[] ObtenerIdsActuacionesRejilla()
            {
            if (actuaciones != null)
                {
                string[] idsActuacionesRejilla = actuaciones.AsEnumerable()
                                                            .Where(a => a.Field<DateTime>(COLUMNA_DFECHAACT) >= DateTime.Today)
                                                            .Select(a => a.Field<int>(COLUMNA_IDACT).ToString())
                                                            .ToArray();
                return idsActuacionesRejilla;
                }
            return null;
            }

        /// <summary>
        /// Adds synthetic "Disponible" rows to dt. For each user availability slot, the free count
        /// is totalcitas minus the existing rows of that user in the date range whose times fall
        /// inside the slot. For example, 3 places, 1 booked and 2 days gives 2 × 2 = 4 rows.
        /// </summary>
        public void agregarDisponibilidad(List<int> listaUsuarios, ref DataTable dt, DateTime FechaDesde, DateTime FechaHasta, int intervalo, DateTime horainicio,
            DateTime horafin)
            {
            // The interval is also kept in _intervalo, outside this call.
            _intervalo = intervalo;

            foreach (int usuario in listaUsuarios)
                {
                List<disponibilidadUsuarios> usuarios = ServicioDisponibilidadUsuarios.obtenerListadoDisponibilidad(instancia, numEmpresa, usuario);
                // Users with no stored availability add no rows in this first pass.
                if (usuarios == null || usuarios.Count == 0)
                    continue;
                
                foreach (disponibilidadUsuarios listaU in usuarios)
                    {
                    string _filter = "subusu = " + usuario + " and dfechaact>='" + FechaDesde + "'" + " and dfechaact<='" + FechaHasta + "'" + " and horainiact>= '" + listaU.hora + "' and horafinact<= '" + listaU.hora.AddMinutes(intervalo) + "'";

                    DataRow[] drCondicion = dt.Select(_filter);

                    // When booked rows reach or exceed totalcitas, _total is zero or negative and
                    // the loop below adds nothing.
                    int _total = listaU.totalcitas - drCondicion.Count();

                    for (int _index = 1; _index <= _total; _index++)
                        {
                        for (DateTime _fecha = FechaDesde; _fecha <= FechaHasta; _fecha = _fecha.AddDays(1))
                            {
                            DataRow _Row = dt.NewRow();
                            // Every column is first set to its default value, so only the fields
                            // assigned below differ from an empty row.
                            for (int _indexSkip = 0; _indexSkip <= dt.Columns.Count - 1; _indexSkip++)
                                _Row[dt.Columns[_indexSkip].ColumnName] = dt.Columns[_indexSkip].DefaultValue;

                            _Row[COLUMNA_DFECHAACT] = _fecha;
                            _Row["usuario"] = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, usuario);
                            _Row[COLUMNA_HORA_INICIO_TRATAMIENTO] = listaU.hora;
                            _Row[COLUMNA_DISPONIBLE] = "Disponible";
                            _Row["empresaBD"] = numEmpresa;
                            // Synthetic rows get -1 for id and origen rather than a stored
                            // identifier.
                            _Row["id"] = -1;
                            _Row["origen"] = -1;
                            dt.Rows.Add(_Row);
                            }
                        }
                    }
                }
            // Fallback used when dt has no "Disponible" row at all, counting rows that were
            // already there: the day from horainicio to horafin is split into interval-sized
            // slots.
            if (dt.Select("disponible = 'Disponible'").Count() == 0)
                {
                DataRow[] _drOcupadas = dt.Select("disponible = 'Ocupado'");

                foreach (int usuario in listaUsuarios)
                    {
                    DateTime _fecha2 = FechaDesde;
                    // The end is excluded. For example, 9:00 to 11:00 every 30 minutes gives 9:00,
                    // 9:30, 10:00 and 10:30.
                    for (DateTime _horaActual = horainicio; _horaActual < horafin; _horaActual = _horaActual.AddMinutes(intervalo))
                        {
                        // Only the time of day is kept, placed on 30/12/1899 so it compares with
                        // the stored start and end times.
                        DateTime HoraCompleta = Convert.ToDateTime("30/12/1899" + " " + _horaActual.ToShortTimeString());

                        // A slot counts as occupied when an "Ocupado" row starts and ends inside
                        // it.
                        DataRow _Ocupado = _drOcupadas.AsEnumerable().Where(
                            x => x.Field<DateTime>(COLUMNA_HORA_INICIO_TRATAMIENTO) >= HoraCompleta && x.Field<DateTime>("horafinact") <= HoraCompleta.AddMinutes(intervalo)
                            ).FirstOrDefault();

                        if (_Ocupado == null)
                            {
                            DataRow _Row = dt.NewRow();
                            for (int _indexSkip = 0; _indexSkip <= dt.Columns.Count - 1; _indexSkip++)
                                _Row[dt.Columns[_indexSkip].ColumnName] = dt.Columns[_indexSkip].DefaultValue;

                            // All fallback rows use FechaDesde only, and user 0 is labelled
                            // "DESPACHO".
                            _Row[COLUMNA_DFECHAACT] = _fecha2;
                            _Row["usuario"] = usuario == 0 ? "DESPACHO" : ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, usuario);
                            _Row[COLUMNA_HORA_INICIO_TRATAMIENTO] = HoraCompleta;
                            _Row[COLUMNA_DISPONIBLE] = "Disponible";
                            _Row["empresaBD"] = numEmpresa;
                            _Row["id"] = -1;
                            _Row["origen"] = -1;
                            dt.Rows.Add(_Row);
                            }
                        }
                    }
                }
            // The view is ordered by date, then start time, then user, so the added rows appear
            // among the existing ones.
            dt.DefaultView.Sort = "dfechaact, horainiact, usuario asc";

            }

        /// <summary>
        /// Returns null when the grid has no availability column. An index of -1 or less means the
        /// first selected row, and null is returned when nothing is selected.
        /// </summary>
        private string getDisponibilidad(int RowIndex)
            {
            if (!getCurrentGrid().Columns.Contains(COLUMNA_DISPONIBLE))
                return null;

            if (RowIndex <= -1)
                {
                if (getCurrentGrid().SelectedRows.Count == 0)
                    return null;
                RowIndex = getCurrentGrid().SelectedRows[0].Index;
                }

            // The null-conditional operators return null rather than throwing when the cell or its
            // value is null.
            return getCurrentGrid().Rows[RowIndex].Cells[COLUMNA_DISPONIBLE]?.Value?.ToString();
            }

        #endregion
        }

    }
