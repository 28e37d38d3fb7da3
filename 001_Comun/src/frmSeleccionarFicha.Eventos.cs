/*
 * Handles user actions on a selection window with two tabs: clients on tab 0 and case files on tab
 * 1. Most handlers read the selected row of a grid, turning bound columns such as icodcli, inumexp
 * and iyear into integers. They then open a create, edit, delete, dashboard or XML action and
 * reload the grids afterwards. Filter controls either filter at once or restart tmrFiltrar, so
 * bursts of typing lead to one delayed filter. The seleccionMultiple flag is shared by the view
 * buttons, the block-action menu, the keyboard handler and XML generation. Changing company swaps
 * the context, rebuilds the options panel and popup, and reloads both tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using Comun.FormacionBonificada.Auxiliar;
using Controles.Auxiliar;
using Controles.Auxiliar.Extensiones;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios;
using Comun.Seleccion;
using Comun.Seleccion.Empresa;
using Modelo.Factorias;
using Comun.Expedientes;
using Comun.Expedientes.Formularios;
using Comun.AppContext;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarFicha : MNMainForm, IRefrescable
    {
        #region Eventos específicos de la ventana

        private void frmSeleccionarFicha_KeyDown(object sender, KeyEventArgs e)
        {
            DataGridView gridActivo = GridActivo;
            // Return always acts. Space acts only in multiple-selection mode, only while focus is
            // in a grid, and only when the current cell is outside column 0.
            if (e.KeyCode == Keys.Return ||
                (seleccionMultiple && e.KeyCode == Keys.Space && ControlExt.FindFocusedControl(this) is DataGridView && gridActivo.CurrentCell.ColumnIndex != 0))
            {
                if (gridActivo.SelectedRows.Count > 0)
                {
                    // Reuses the double-click behaviour on the first selected row. Marking the key
                    // handled stops further processing of it only when a row was actually
                    // selected.
                    DobleClick(gridActivo, gridActivo.SelectedRows[0].Index, 0);
                    e.Handled = true;
                }
            }
        }

        private void txtFiltroExp_TextChanged(object sender, EventArgs e)
        {
            // Stopping before starting resets the countdown, so filtering waits until the user
            // stops typing for one full timer interval.
            tmrFiltrar.Stop();
            tmrFiltrar.Start();
        }

        private void cmbFiltroExp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A combo change is a single discrete event, so it filters at once instead of going
            // through the timer.
            filtrarExpedientes();
        }

        private void chkCoincidenciaExactaExp_CheckedChanged(object sender, EventArgs e)
        {
            filtrarExpedientes();
        }

        private void cmbEstadoExp_SelectedIndexChanged(object sender, EventArgs e)
        {
            filtrarExpedientes();
        }

        private void chkAñoExp_CheckedChanged(object sender, EventArgs e)
        {
            filtrarExpedientes();
        }

        private void nmrAñoExp_ValueChanged(object sender, EventArgs e)
        {
            // The year spinner only matters while the year filter is enabled, so changes are
            // ignored otherwise. A spinner can fire several changes in a row, so it uses the same
            // timer delay as the text box.
            if (chkAñoExp.Checked)
            {
                tmrFiltrar.Stop();
                tmrFiltrar.Start();
            }
        }

        private void btnOpciones_Click(object sender, EventArgs e)
        {

            // Anchors the shared menu to the options button of whichever tab is visible:
            // btnOpciones for tab 0 and btnOpcionesExp for any other tab. The menu opens above and
            // to the right.
            if (tabTipos.SelectedIndex == 0)
                menuOpciones.Show(btnOpciones, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
            else
                menuOpciones.Show(btnOpcionesExp, new Point(0, 0), ToolStripDropDownDirection.AboveRight);
        }

        private void mnuActuacionBloque_Click(object sender, EventArgs e)
        {
            // The menu item's check state is flipped first and then copied into seleccionMultiple.
            // Refrescar then redraws the window in the new mode.
            mnuActuacionBloque.Checked = !mnuActuacionBloque.Checked;
            seleccionMultiple = mnuActuacionBloque.Checked;
            Refrescar();
        }

        private void btnOpcionesAvanzadas_Click(object sender, EventArgs e)
        {
            // The Y value is the button's Top minus the panel height plus the button height. For
            // example, Top 400, panel height 300 and button height 25 give 400 − 300 + 25 = 125.
            Point pos = new Point(btnOpcionesAvanzadas.Width, (btnOpcionesAvanzadas.Top - pnlOpcionesAvanzadas.Height) + btnOpcionesAvanzadas.Height);
            // Requires a selected row in the grid that belongs to the current tab. Otherwise it
            // only shows a notice and the popup is not opened.
            if ((tabTipos.SelectedIndex == 0 && gridClientes.SelectedRows.Count <= 0) || (esPestañaExpedientes && gridExpedientes.SelectedRows.Count <= 0))
            {
                MessageBox.Show("Debe seleccionar una Ficha", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                if (esPestañaExpedientes)
                {
                    // A case file is identified by the pair of number and year, so both values are
                    // copied to the panel together with the flag that marks it as a case file.
                    pnlOpcionesAvanzadas.inumexp = Convert.ToInt32(gridExpedientes.SelectedRows[0].Cells["inumexp"].Value);
                    pnlOpcionesAvanzadas.iyear = Convert.ToInt32(gridExpedientes.SelectedRows[0].Cells["iyear"].Value);
                    pnlOpcionesAvanzadas.esExpediente = true;
                }
                else
                {
                    // On the clients tab the panel only receives the client code.
                    pnlOpcionesAvanzadas.icodcli = Convert.ToInt32(gridClientes.SelectedRows[0].Cells["icodcli"].Value);
                }


                // Gives the panel a reference back to this form.
                pnlOpcionesAvanzadas.frmFicha = this;

                //Mandamos a la ventana destacó.
                if (pop == null)
                {
                    // The popup is built once and then reused. The Closing and Closed handlers are
                    // attached only here, so later openings do not subscribe them again.
                    pop = new PopupControl.Popup(this, pnlOpcionesAvanzadas);
                    pop.Width = 345;
                    pop.Closing += popUpClosing;
                    pop.Closed += popUpClosed;
                }

                if (pop != null)
                    pop.Show(btnOpcionesAvanzadas, pos);

            }
        }

        private void popUpClosed(object sender, EventArgs e)
        {
            // Saves the panel settings every time the popup closes. Focus is then handed to the
            // control stored in txtFoco, if the panel set one.
            pnlOpcionesAvanzadas.GuardarConfig();
            if (pnlOpcionesAvanzadas.txtFoco != null)
            {
                pnlOpcionesAvanzadas.dejarFoco(pnlOpcionesAvanzadas.txtFoco);
            }
        }

        private void popUpClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Cancels the close while comprobarDescripcion returns false, so the popup stays open
            // until the panel accepts its description.
            if (!pnlOpcionesAvanzadas.comprobarDescripcion())
                e.Cancel = true;
        }

        #endregion

        #region Cerrar Ventana

        /// <summary>
        /// Cierre de la ventana del cliente siguiendo el patrón seguido por el resto de ventanas de selección.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base close runs first. The same CancelEventArgs are then passed to this form's
            // own Closing subscribers, so they see any Cancel value already set and can still
            // change it.
            base.OnClosing(e);
            if (Closing != null)
                Closing(this, e);
        }

        #endregion



        #region Generales

        private string GetTituloFormPrincipal()
        {
            // Application.OpenForms[0] is the earliest opened form that is still open. Its title
            // is used as the refresh window title passed to EnviarDatos.
            return Application.OpenForms[0].Text;
        }

        /// <summary>
        /// Evento que permite reaccionar al cambio del filtro en los expedientes.
        /// </summary>
        /// <param name="sender">El objeto que envía la orden de reacción.</param>
        /// <param name="args">Parámetros del evento</param>
        private void pnlFiltroMultipleExpediente_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            // Changes from the multiple-filter panel use the quick filtering path, not
            // filtrarExpedientes.
            FiltrarRapidoExpedientes();
        }


        private void btnVistaSimple_Click(object sender, EventArgs e)
        {

            // Acts only when the mode really changes. The images are swapped so the green one
            // marks the active view, the clients are filtered again, and "Simple" is saved under
            // GestorConsultas\Clientes, value Tiposeleccion.
            if (seleccionMultiple == true)
            {
                btnVistaMultiple.Image = Comun.Properties.Resources.vista_checks;
                btnVistaSimple.Image = Comun.Properties.Resources.vista_rejilla_verde;
                seleccionMultiple = false;
                filtrarClientes();
            Modelo.Configuracion.Registro.modificarClave("GestorConsultas\\Clientes", "Tiposeleccion", "Simple");
        }
        }

        private void btnVistaMultiple_Click(object sender, EventArgs e)
        {
            // This mirrors the simple view: it sets multiple mode, filters the clients again and
            // saves "Multiple" under the same clients key.
            if (seleccionMultiple == false)
            {

                btnVistaMultiple.Image = Comun.Properties.Resources.vista_checks_verde;
                btnVistaSimple.Image = Comun.Properties.Resources.vista_rejilla;
                seleccionMultiple = true;
                filtrarClientes();
                Modelo.Configuracion.Registro.modificarClave("GestorConsultas\\Clientes", "Tiposeleccion", "Multiple");
            }
        }

        private void btnVistaMultiple2_Click(object sender, EventArgs e)
        {
            // This variant for the case-file tab sets the same shared flag and saves the choice
            // under GestorConsultas\Expedientes. It does not call a filter method.
            if (seleccionMultiple == false)
            {

                btnVistaMultiple2.Image = Comun.Properties.Resources.vista_checks_verde;
                btnVistaSimple2.Image = Comun.Properties.Resources.vista_rejilla;
                seleccionMultiple = true;
                Modelo.Configuracion.Registro.modificarClave("GestorConsultas\\Expedientes", "Tiposeleccion", "Multiple");

            }
        }

        private void btnVistaSimple2_Click(object sender, EventArgs e)
        {

            // Returns to simple mode on the case-file tab and saves "Simple" under the case-file
            // key.
            if (seleccionMultiple == true)
            {
                btnVistaMultiple2.Image = Comun.Properties.Resources.vista_checks;
                btnVistaSimple2.Image = Comun.Properties.Resources.vista_rejilla_verde;
                seleccionMultiple = false;
                Modelo.Configuracion.Registro.modificarClave("GestorConsultas\\Expedientes", "Tiposeleccion", "Simple");
            }
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            tipoCliente tipoCliente;
            int icodCliente;

            // The switch uses the tab index: 0 creates a client and 1 creates a case file. Any
            // other index does nothing.
            switch (tabTipos.SelectedIndex)
            {
                #region Clientes

                case 0:
                    tipoCliente = GetTipoClienteSeleccionado();
                    // The checks run in order: a client type must be chosen, then AltaPer must be
                    // non-zero. Only after both pass does EditarFichaNET decide between creating
                    // the record in this window or handing it to EnviarDatos.
                    if (tipoCliente == tipoCliente.ninguno)
                    {
                        MessageBoxHelper.ShowInfo("Selecciona un tipo de cliente para realizar esta acción.");
                    }
                    else if (operador.AltaPer == 0)
                    {
                        MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                    }
                    else if (ObtenerConfiguracion.EditarFichaNET(instancia))
                    {
                        DialogResult result;
                        // A null origin type becomes -1 and fails the > 0 test, so the user is
                        // asked about importing only when an origin type code is positive. For
                        // example, null gives -1, which is not asked, while 3 leads to
                        // QuiereImportar.
                        if ((codigoTipoClienteOrigen ?? -1) > 0 && QuiereImportar())
                        {
                            result = AbrirFichasNet.crearNuevaFichaCliente(contexto, tipoCliente, out icodCliente,
                                codigoTipoClienteOrigen);
                        }
                        else
                        {
                            result = AbrirFichasNet.crearNuevaFichaCliente(contexto, tipoCliente, out icodCliente);
                        }
                        // The clients table is reloaded only on OK, and the newly created client
                        // code is passed in.
                        if (result == System.Windows.Forms.DialogResult.OK)
                            CargarTablaClientes(icodCliente);
                    }
                    else
                    {
                        // The main window title is fetched once and cached in
                        // tituloVentanaRefresco for later calls.
                        if (tituloVentanaRefresco == null)
                            tituloVentanaRefresco = GetTituloFormPrincipal();

                        EnviarDatos.altaClientePrograma(operador, numEmpresa, tipoCliente, tituloVentanaRefresco);
                    }
                    break;

                #endregion

                #region Expedientes

                case 1:
                    // With the nullable comparison, a null AltaExp is not equal to 0, so only an
                    // explicit 0 blocks creation.
                    if ((int?)operador.AltaExp == 0)
                    {
                        MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción.");
                    }
                    else if (ObtenerConfiguracion.EditarFichaNET(instancia))
                    {
                        // The using block disposes the creation dialog after it closes. refPropia
                        // is only forwarded when it has text.
                        using (frmAltaExpediente frm = new frmAltaExpediente(contexto, configuracion, operador, true, TipoExpediente))
                        {
                            if (!string.IsNullOrEmpty(refPropia))
                                frm.refPropia = refPropia;
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                    // Si el expediente se crea correctamente abrimos la ventana de modificación.
                                    frmEditarExpediente ventana = frmEditarExpediente.CrearFormularioEditarExpediente(contexto, frm.inumexp, frm.iyear, true);
                              
                                // After a successful creation, the new case file opens in the edit
                                // window through GestionVentanas. The list is then reloaded with
                                // the new number and year.
                                GestionVentanas.AbrirVentanaUnica(ventana, true);

                                recargarDatosExp(frm.inumexp, frm.iyear);

                            }
                        }
                    }
                    else
                    {
                        if (tituloVentanaRefresco == null)
                            tituloVentanaRefresco = GetTituloFormPrincipal();

                        // If this window does not handle the creation itself, it is passed to
                        // EnviarDatos together with the cached title.
                        EnviarDatos.altaExpedientePrograma(operador, numEmpresa, tituloVentanaRefresco);
                    }
                    break;

                    #endregion
            }
        }

        private void btnBaja_Click(object sender, EventArgs e)
        {
            // The checks run in this order: an empty client selection returns silently, then any
            // tab other than clients shows "Baja no disponible".
            if (gridClientes.SelectedRows.Count == 0)
                return;

            if (tabTipos.SelectedIndex != 0)
            {
                MessageBoxHelper.ShowInfo("Baja no disponible");
                return;
            }

            int icod = getIDPorTipo();

            tipoCliente TipoC = GetTipoClienteSeleccionado();
            if (TipoC == tipoCliente.ninguno)
                TipoC = Modelo.Factorias.Servicios.ServicioClientes.ObtenerTipoCliente(this.instancia, this.numEmpresa, icod);

            // Permission is checked after the selection is read, and the user must still confirm
            // before anything is deleted.
            if (operador.BajaPer == 0)
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return;
            }

            if (!MessageBoxHelper.Confirm("¿Deseas eliminar el elemento seleccionado?"))
                return;
            try
            {
                // A failed deletion does not propagate. Its message is shown, and the table is
                // only reloaded after a successful delete.
                Modelo.Factorias.Servicios.ServicioClientes.borrarCliente(this.instancia, this.numEmpresa, icod);
                CargarTablaClientes();
            }
            catch (Exception ex)
            {
                MessageBoxHelper.ShowInfo(ex.Message);
            }
        }

        private int getIDPorTipo()
        {
            // Precondition: the grid for the current tab has at least one selected row, otherwise
            // indexing SelectedRows[0] throws. Clients return icodcli and case files return
            // inumexp.
            if (!this.pestañaExpedientesSeleccionada)
                return Convert.ToInt32(((DataRowView)gridClientes.SelectedRows[0].DataBoundItem)["icodcli"]);
            else
                return Convert.ToInt32(((DataRowView)gridExpedientes.SelectedRows[0].DataBoundItem)["inumexp"]);
        }

        //Metodo privado para poder recuperar el año de un expediente
        private int getIyear()
        {
            // Returns -1 when no case-file row is selected. Otherwise it returns the year of the
            // first selected row.
            if (gridExpedientes.SelectedRows.Count > 0)
                return Convert.ToInt32(((DataRowView)gridExpedientes.SelectedRows[0].DataBoundItem)["iyear"]);
            else
                return -1;
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            // Calls Modificar with no argument, so it uses its default of -1 and takes the code
            // from the current selection.
            Modificar();


        }

        private void btnEmpresa_Click(object sender, EventArgs e)
        {
            //Abrimos la ventana de selección de empresa.
            frmSeleccionEmpresa frmSel = new frmSeleccionEmpresa(this.instancia, this.numEmpresa, this.operador.Operador1);
            // Making this form the owner keeps the modal company dialog tied to it. The dialog's
            // numEmpresa is read after it closes.
            frmSel.Owner = this;
            frmSel.ShowDialog();

            //Actualizamos la empresa para las búsquedas sólo si la seleccionada por el usuario es distinta de la actual en uso
            if (this.numEmpresa != frmSel.numEmpresa)
            {
                // The data context is replaced with the one for the chosen company before any
                // panel or table is rebuilt, because those use contexto.
                contexto = AppContext.AppContext.GetContextoEmpresa(frmSel.numEmpresa);
                //Actualización de los componentes ligados con la empresa.
                bool opcionesInstanciadas = pnlOpcionesAvanzadas != null;

                // The options panel is bound to a context, so it is created again for the new
                // company. Its mail checkboxes come from configuracion and TextoCorreo keeps its
                // current value.
                pnlOpcionesAvanzadas = new OpcionesSeleccionFicha(contexto, OpcionesSeleccionFicha.desdeModulo.Correo)
                {
                    chkRealizada = { Checked = configuracion.actumailrealizada },
                    chkAgenda = { Checked = configuracion.actumailagenda },
                    TextoCorreo = TextoCorreo      
                };

                // Applies the visual style for the selected subuser. The flag tells it whether the
                // window is limited to clients.
                AplicarEstiloVisualPnlOpcionesAvanzadas(subusuSeleccionado, this.tipo == tipoSeleccion.SoloClientes);

                // The popup hosts the previous panel, so it is rebuilt on the next open.
                if (pop != null)
                {
                    pop.Dispose();
                    // Setting pop to null sends the next click on the advanced options button back
                    // through the lazy creation path, which binds the new panel.
                    pop = null;
                }


                //Mostramos por pantalla la actualización del código de empresa.
                btnEmpresa.Text = "Empresa " + this.numEmpresa;

                // Error 208: al cambiar la empresa, no se borraba la tabla en el F4
                this.expedientes = null;
                // Clearing both cached tables makes CargarDatos load from the new company instead
                // of keeping rows from the previous one.
                this.clientes = null;
                this.CargarDatos();
            }
        }

        private void gridClientes_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only reacts to changes in the multiple-selection column of the clients grid.
            if (e.ColumnIndex == gridClientes.Columns[COLUMNA_SELECCION_MULTIPLE].Index)
            {
                //Robamos el foco para que el usuario pueda realizar acciones sin mover el ratón
                txtFiltroCliente.Focus();
            }
        }

        private void gridClientes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Formatting is changed only when the window was opened from Agenda.
            if (this.desde != desdeModulo.Agenda)
                return;

            if (e.ColumnIndex == gridClientes.Columns[COL_BASE_DATOS].Index)
            {
                DataRow row = ((DataRowView)gridClientes.Rows[e.RowIndex].DataBoundItem).Row;
                int tipoBD = Convert.ToInt32(row["tipobd"]);
                // Replaces the numeric tipobd with its label. A code not found in
                // etiquetasTiposCliente shows an empty cell instead of the number.
                e.Value = etiquetasTiposCliente.ContainsKey(tipoBD) ? etiquetasTiposCliente[tipoBD] : string.Empty;
            }
        }

        private void pnlActuaciones_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnAbrirDashboard_Click(object sender, EventArgs e)
        {
            if (gridClientes.SelectedRows.Count == 0)
            {
                MessageBox.Show("Es necesario seleccionar un cliente.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Reads the client code of the first selected row. The dashboard receives the
            // instance, company, operator and user from the global AppContext, not from this
            // form's own fields.
            int icodcli = Convert.ToInt32(((DataRowView)gridClientes.SelectedRows[0].DataBoundItem)["icodcli"]);
            DashboardCliente.AuxDashboardCliente.AbrirDashboardCliente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.operador.CodOpe, AppContext.AppContext.Codusu, icodcli);
        }

        #endregion
        #region : Auxiliares
        private bool QuiereImportar()
        {
            // The user is asked only if copying is enabled for students or clients. The wording
            // says "alumno" whenever the student flag is set, even if the client flag is also set.
            // Only a Yes answer returns true.
            if ((configuracion.bcopiardatos_Alumno || configuracion.bcopiardatos_Cliente))
                return (MessageBox.Show(String.Format("¿Desea importar los datos de la ficha del {0}?", configuracion.bcopiardatos_Alumno ? "alumno" : "cliente"), "Importar datos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
            return false;
        }
        #endregion


        #region Generar XML Bonificada
        //Metodo para generar el xml según el tipo
        private void generarXML(generarXMLBonificada.tipoXMLFBonificada tipo)
        {

            //Nos aseguramos que se haya seleccionado almenos un expediente
            if (gridExpedientes.SelectedRows.Count <= 0)
                return;
            //Pasamos a recuperar el valor del grid del expediente
            int icodcli = Convert.ToInt32(gridExpedientes.SelectedRows[0].Cells["inumexp"].Value);
            // The number and year are read by column name from the first selected case-file row
            // and together identify the course.
            int iyear = Convert.ToInt32(gridExpedientes.SelectedRows[0].Cells["iyear"].Value);

            // Passes the instance, company, number, year, configuration and XML type on to
            // GuardarXmlCurso.
            generarXMLBonificada.GuardarXmlCurso(instancia, numEmpresa, icodcli, iyear, configuracion, tipo);
        }

        private void generarXMLAlumno()
        {
            //Nos aseguramos que se haya seleccionado almenos un cliente
            if (gridClientes.SelectedRows.Count <= 0)
                return;

            //Generaremos un xml para cada uno de los clientes
            List<int> clientesXmlGenerados = new List<int>();

            // In multiple mode the codes come from the checked rows of the clients table, not from
            // the grid selection.
            if (seleccionMultiple)
            {
                if (tabTipos.SelectedIndex == 0 && clientes != null)
                {
                    //Recorremos el datatable en busca de los que tienen el check
                    foreach (DataRow row in clientes.Rows)
                    {
                        if (esColumnaSelMarcada(row))
                            clientesXmlGenerados.Add((int)row["icodcli"]);
                    }
                }
            }
            else
            {
                // In simple mode only the first selected row is used, so the list has at most one
                // code.
                if (gridClientes.SelectedRows.Count > 0)
                {
                    DataRow row = ((DataRowView)gridClientes.SelectedRows[0].DataBoundItem).Row;
                    clientesXmlGenerados.Add(row.Field<int>("icodcli"));
                }
            }

            // The list is passed on even when it is empty, for example in multiple mode with no
            // rows checked.
            generarXMLBonificada.GuardarXmlParticipantes(contexto, clientesXmlGenerados);

        }

        //Metodo que nos se encarga de generar el xml de inicio o fin de curso para la formacion bonificada
        private void btnGenerarXML_Click(object sender, EventArgs e)
        {
            //Distinguimos el tipo de xml que queremos generar para luego pasar la informacion
            if (esXMLInicioCurso)
                generarXML(generarXMLBonificada.tipoXMLFBonificada.IniciCurso);
            else if (esXMLFinCurso)
                generarXML(generarXMLBonificada.tipoXMLFBonificada.FinCurso);
            else if (esXMLAlumno)
                generarXMLAlumno();
        }

        #endregion



        private void lblCrearFichaYSeleccionar_Click(object sender, EventArgs e)
        {
            // Delegates to CrearFichaYSeleccionar.
            CrearFichaYSeleccionar();
        }

        private void Modificar(int icod = -1)
        {
            // -1 means no code was given. The code is then taken from the selected row of the
            // active grid, and the method returns if nothing is selected.
            if (icod == -1)
            {
                if (GridActivo.SelectedRows.Count == 0)
                    return;
                icod = getIDPorTipo();
            }


            // The tab decides what kind of record icod refers to: a client code, or a case-file
            // number whose year comes from getIyear.
            if (!this.pestañaExpedientesSeleccionada)
            {
                //Abrimos la ventana de edición de cliente pasando el código del cliente seleccionado y el contexto actual.
                frmEditarCliente frmEd = frmEditarCliente.CrearFormularioEditarCliente(contexto, icod);
                // The factory can return null, and then nothing opens. After OK the clients are
                // reloaded and the same client is selected again.
                if (frmEd != null && frmEd.ShowDialog(this) == DialogResult.OK)
                {
                    CargarTablaClientes(null);
                    gridClientes.SeleccionarFila("icodcli", icod);
                }
            }
            else
            {
                int inumexp = icod;
                int iyear = this.getIyear();

                //Abrimos la ventana de edición de expedientes pasando el año y número del expediente seleccionado y el contexto actual.
                frmEditarExpediente frmExp = frmEditarExpediente.CrearFormularioEditarExpediente(contexto,inumexp, iyear);
                {
                    // After an edit confirmed with OK, CargarDatos reloads the data and the row is
                    // selected again by inumexp alone.
                    if (frmExp != null && frmExp.ShowDialog(this) == DialogResult.OK)
                    {

                        CargarDatos();
                        gridExpedientes.SeleccionarFila("inumexp", inumexp);

                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only on an explicit dispose, not during finalization.
            // The base class is always called.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
