/*
 * Event handlers for a form that lists the records of one file type, held in `tipo`, in
 * gridFicheros and lets the user delete, edit, email, export to Excel, copy records to other files
 * and switch between single and multiple selection. Most handlers branch on `tipo` to pick the
 * matching service, template module or link kind, and the handlers that change data call
 * cargarTabla to refresh the grid afterwards. Load runs inicializar, loads the table, sets the
 * no-result text and hooks FormClosing before raising formLoadFinalizado. Shown then attaches the
 * typed search text to the quick filter. The handlers share tabla, seleccionMultiple, instancia,
 * numEmpresa and the grid's current selection.
 */
using Comun.Auxiliar;
using Modelo.Auxiliar;
using Modelo.Auxiliar.Excepciones;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioFicheros.ServicioFicheros;
using DevExpress.XtraEditors;


namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarFichero : Controles.IxraLix.MNMainForm
    {
        /// <summary>
        /// Deletes the record behind the selected row after a Yes/No confirmation, routing to the
        /// delete service for the current `tipo`; every service call receives the same instancia,
        /// numEmpresa and key.
        /// </summary>
        void btnBaja_Click(object sender, EventArgs e)
        {
            // With nothing selected there is no key to delete, so the handler ends before asking.
            if (gridFicheros.SelectedRows.Count == 0) return;

            if (MessageBox.Show("¿Estás seguro de que deseas eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                // The key is read once from the selected row and reused by whichever branch runs
                // below.
                int idKey = getIDPorTipo();

                try
                {
                    switch (tipo)
                    {
                        case TipoFichero.Asegurado:
                            ServicioAsegurados.eliminarAsegurados(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Contrarios:
                            // Contrarios, Poderes, Colaboradores, Notarías, Organismo, Vehiculos,
                            // Inmuebles, Inmobiliarias and Personal check for attachments first.
                            // When any exist the user is told why, and the early return skips both
                            // the delete and the reload. The other types delete with no such
                            // check.
                            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, idKey, tipo))
                            {
                                MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            ServicioContrarios.borrarContrario(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Abogados:
                            ServicioAbogados.eliminarAbogado(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Procuradores:
                            ServicioProcuradores.borrarProcurador(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Juzgados:
                            // Juzgados is the only branch that passes extra arguments: a literal
                            // false and the bIntervinientesPorFase setting from the configuration.
                            ServicioJuzgados.borrarJuzgado(instancia, numEmpresa, idKey, false, configuracion.bIntervinientesPorFase);
                            break;

                        case TipoFichero.Poderes:
                            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, idKey, tipo))
                            {
                                MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            ServicioPoderes.borrarPoder(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Colaboradores:
                            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, idKey, tipo))
                            {
                                MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            ServicioColaboradores.borrarColaborador(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Notarías:
                            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, idKey, tipo))
                            {
                                MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            // Notarías is removed through the generic personal-file delete with
                            // its own fixed code, unlike the other named types that have dedicated
                            // services.
                            ServicioFicherosPersonales.borrarFicheroPersonal(instancia, numEmpresa, idKey, 2);
                            break;

                        case TipoFichero.Peritos:
                            ServicioFicherosPersonales.borrarPerito(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Organismo:
                            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, idKey, tipo))
                            {
                                MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            ServicioOrganismos.borrarOrganismo(instancia, numEmpresa, idKey);
                            break;


                        case TipoFichero.Colitigantes:
                            ServicioColitigantes.eliminarColitiga(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.FicheroLibre1:
                            // The four free-file types share borrarFicheroPersonal and differ only
                            // in the constant code passed as the last argument.
                            ServicioFicherosPersonales.borrarFicheroPersonal(instancia, numEmpresa, idKey, 8);
                            break;

                        case TipoFichero.FicheroLibre2:
                            ServicioFicherosPersonales.borrarFicheroPersonal(instancia, numEmpresa, idKey, 9);
                            break;

                        case TipoFichero.FicheroLibre3:
                            ServicioFicherosPersonales.borrarFicheroPersonal(instancia, numEmpresa, idKey, 10);
                            break;

                        case TipoFichero.FicheroLibre:
                            ServicioFicherosPersonales.borrarFicheroPersonal(instancia, numEmpresa, idKey, 7);
                            break;

                        case TipoFichero.Talleres:
                            ServicioFicherosPersonales.borrarTaller(instancia, numEmpresa, idKey);
                            break;

                        case TipoFichero.Vehiculos:
                        case TipoFichero.Inmuebles:
                        case TipoFichero.Inmobiliarias:
                        case TipoFichero.Personal:
                            // The code for these four types is derived from `tipo` by
                            // TipoToNumPerso, so a single branch serves all of them. It is
                            // computed before the attachment check, although it is only used if
                            // that check passes.
                            int iTipoFicheroPersonalizable = TipoToNumPerso(tipo);

                            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, idKey, tipo))
                            {
                                MessageBox.Show(Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            ServicioFicherosPersonales.borrarFicheroPersonal(instancia, numEmpresa, idKey, iTipoFicheroPersonalizable);
                            break;

                        default:
                            // An unmapped type throws here. The catch below handles only
                            // BorradoNoPermitidoException, so this exception leaves the handler.
                            throw new NotImplementedException("Baja no disponible");

                    }

                    // The reload is reached only after a delete call returns normally. Refusals,
                    // attachment returns and exceptions all leave the grid as it was.
                    cargarTabla(false);
                }
                catch (BorradoNoPermitidoException ex)
                {
                    // A delete the service refuses is shown as an information message rather than
                    // an error, and the grid is not reloaded.
                    Comun.Auxiliar.MessageBoxHelper.ShowInfo(ex.Message);
                }
            }
        }

        void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar(-1);
        }

        /// <summary>
        /// Opens a mail with a destination address taken either from the sender's text or from the
        /// selected record.
        /// </summary>
        void btnCorreo_Click(object sender, EventArgs e)
        {
            string correoApuntado = "";

            #region Obtener Correo
            // When sender is a TextEdit, its non-empty text is used. If sender is any other
            // control, the cast throws and the catch branch looks the address up instead. A
            // TextEdit with empty text leaves the address empty without entering the catch.
            try
            {
                //El correo viene informado en sender: Si no es correcto, ponemos el correo existente en el Grid
                DevExpress.XtraEditors.TextEdit btn = (DevExpress.XtraEditors.TextEdit)sender;
                if (!string.IsNullOrEmpty(btn.Text)) { correoApuntado = btn.Text; }
            }
            catch
            {
                string strCorreo;
                // The free files, Notarías, Inmobiliarias and Inmuebles keep their address in the
                // perso14 column rather than in email.
                if (tipo == TipoFichero.FicheroLibre || tipo == TipoFichero.FicheroLibre1 || tipo == TipoFichero.FicheroLibre2 || tipo == TipoFichero.FicheroLibre3 || tipo == TipoFichero.Notarías || tipo == TipoFichero.Inmobiliarias || tipo == TipoFichero.Inmuebles)
                {
                    // This branch, like the two below, reads the first selected row, so it needs a
                    // selection to exist.
                    strCorreo = ((DataRowView)gridFicheros.SelectedRows[0].DataBoundItem).Row["perso14"] as string;
                }
                else if (tipo == TipoFichero.Contrarios)
                {
                    int idKYTC = getIDPorTipo();
                    // For Contrarios the main addresses are fetched by key first, and the row's
                    // email column is used only when that lookup returns null or empty.
                    strCorreo = Comun.Juridico.AuxiliarJuridico.ObtenerCorreosPrincipales(instancia, numEmpresa, tipo, idKYTC);

                    if (string.IsNullOrEmpty(strCorreo))
                        strCorreo = ((DataRowView)gridFicheros.SelectedRows[0].DataBoundItem).Row["email"] as string;

                }
                else
                {
                    strCorreo = ((DataRowView)gridFicheros.SelectedRows[0].DataBoundItem).Row["email"] as string;
                }

                // A null or empty lookup keeps the prior value, which is still the empty string
                // set at the start.
                correoApuntado = strCorreo != null && !string.IsNullOrEmpty(strCorreo) ? strCorreo : correoApuntado;

            }
            #endregion

            // The send is attempted even when no address was found, with numEmpresa and operador
            // passed along.
            Comun.Auxiliar.EnviarDatos.EnviarCorreo(numEmpresa, operador, correoApuntado);
        }

        /// <summary>
        /// Exports the grid data through the Excel template form, choosing the template module that
        /// matches `tipo`.
        /// </summary>
        void btnExcel_Click(object sender, EventArgs e)
        {
            // The export kind is fixed at Normal for every file type.
            ExcelExport.TipoExportacion tipoExport = ExcelExport.TipoExportacion.Normal;
            frmExcelplantillas.ModulosPerso modulo;

            switch (tipo)
            {
                case TipoFichero.Contrarios:
                    modulo = frmExcelplantillas.ModulosPerso.ControlContrarios;
                    break;
                case TipoFichero.Abogados:
                    modulo = frmExcelplantillas.ModulosPerso.ControlAbogados;
                    break;
                case TipoFichero.Procuradores:
                    modulo = frmExcelplantillas.ModulosPerso.ControlProcuradores;
                    break;
                case TipoFichero.Juzgados:
                    modulo = frmExcelplantillas.ModulosPerso.ControlJuzgados;
                    break;

                case TipoFichero.Colaboradores:
                    modulo = frmExcelplantillas.ModulosPerso.Colaboradores;
                    break;
                case TipoFichero.Peritos:
                    modulo = frmExcelplantillas.ModulosPerso.Peritos;
                    break;
                case TipoFichero.Organismo:
                    modulo = frmExcelplantillas.ModulosPerso.Organismos;
                    break;
                case TipoFichero.Notarías:
                    modulo = frmExcelplantillas.ModulosPerso.Notarías;
                    break;
                case TipoFichero.Poderes:
                    modulo = frmExcelplantillas.ModulosPerso.ControlPoderes;
                    break;
                case TipoFichero.Colitigantes:
                    modulo = frmExcelplantillas.ModulosPerso.Colitigantes;
                    break;
                case TipoFichero.Asegurado:
                    modulo = frmExcelplantillas.ModulosPerso.Asegurados;
                    break;
                case TipoFichero.FicheroLibre:
                    modulo = frmExcelplantillas.ModulosPerso.FicheroLibre;
                    break;
                case TipoFichero.FicheroLibre1:
                    modulo = frmExcelplantillas.ModulosPerso.FicheroLibre1;
                    break;
                case TipoFichero.FicheroLibre2:
                    modulo = frmExcelplantillas.ModulosPerso.FicheroLibre2;
                    break;
                case TipoFichero.FicheroLibre3:
                    modulo = frmExcelplantillas.ModulosPerso.FicheroLibre3;
                    break;
                case TipoFichero.Talleres:
                    modulo = frmExcelplantillas.ModulosPerso.Talleres;
                    break;
                case TipoFichero.Vehiculos:
                    modulo = frmExcelplantillas.ModulosPerso.Vehiculos;
                    break;
                case TipoFichero.Inmuebles:
                    modulo = frmExcelplantillas.ModulosPerso.Inmuebles;
                    break;
                case TipoFichero.Inmobiliarias:
                    modulo = frmExcelplantillas.ModulosPerso.Inmobiliarias;
                    break;

                // Types without a module, Personal among them, throw a plain Exception here,
                // before any form is created.
                default:

                    throw new Exception("No se puede exportar a Excel (no implementado)");
            }

            // In multiple-selection mode only the checked rows are exported; otherwise the whole
            // loaded tabla is passed, together with the grid's visible columns.
            DataTable tablaMostrar = seleccionMultiple ? Controles.AuxGrids.FiltrarDatosPorSeleccion(gridFicheros) : tabla;
            using (frmExcelplantillas frmPlantilla = frmExcelplantillas.CrearFormularioExcelPlantillas(contexto, tablaMostrar, modulo, tipoExport, frmExcelplantillas.ObtenerColumnasRejilla(gridFicheros)))
	        {
		        // The factory can return null, in which case nothing is shown. The using block
		        // disposes the form once the dialog closes.
		        if (frmPlantilla != null)
			        frmPlantilla.ShowDialog();
	        }
        }

        private void frmSeleccionarFichero_Shown(object sender, EventArgs e)
        {
            //Como el AnhadirCadenaTextoBuscador no puede hacerse en el load (es necesario que se haya mostrado el formulario, y Shown, es el metodo posterior a Load), utilizamos Shown
            pnlFiltroRapido.AnhadirCadenaTextoBuscador(txtIniTecleado);
        }

        /// <summary>
        /// Enter acts as the accept action, but only while btnAceptar is visible, so forms opened
        /// without selection ignore it.
        /// </summary>
        private void frmSeleccionarFichero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && btnAceptar.Visible)
            {
                // Marking the key handled stops further handling of Enter once seleccionar has
                // been triggered.
                e.Handled = true; //Finaliza el evento como si fuera manejado
                seleccionar();
            }
        }
        private void pnlFiltroRapido_KeyDown(object sender, KeyEventArgs e)
	    {
            // Down arrow in the quick-filter panel moves focus into the grid so the user can step
            // through the results.
            if (e.KeyCode == Keys.Down)
                ActiveControl = gridFicheros;
	    }
        private void frmSeleccionarFichero_Load(object sender, EventArgs e)
        {
            inicializar();
            // The first load passes true only in modoFichero mode or for Poderes; every later
            // reload in this file passes false.
            cargarTabla(modoFichero || tipo == TipoFichero.Poderes);
            asignarTextoSinResultado();
            // The closing handler is attached in code here rather than through the designer.
            FormClosing += FrmSeleccionarFichero_FormClosing;
            // The flag is set last, after initialisation, the first load and the no-result text
            // are all done.
            formLoadFinalizado = true;
        }

        private void FrmSeleccionarFichero_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The rows of the loaded table are cleared on close; tabla can still be null if it was
            // never loaded.
            if (tabla != null)
            {
                tabla.Clear();
            }
        }

        /// <summary>
        /// Each copy menu item calls Copiar with a destination that is either a client kind from
        /// ServicioClientes or a TipoFichero, which is why Copiar takes Object.
        /// </summary>
        void menuCopiarBDAClientes_Click(object sender, EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
        }

        void menuCopiarBDATrabajadores_Click(object sender, EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador);
        }

        void menuCopiarBDATerceros_Click(object sender, EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero);
        }

        void menuCopiarBDAProveedores_Click(object sender, EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor);
        }
        void menuCopiarFicheroAContactos_Click(object sender, EventArgs e)
        {
            Copiar(TipoFichero.Contactos);
        }

        void menuCopiarFicheroAContrarios_Click(object sender, EventArgs e)
        {
            Copiar(TipoFichero.Contrarios);
        }
        void menuCopiarFicheroAAbogados_Click(object sender, EventArgs e)
        {
            Copiar(TipoFichero.Abogados);
        }
        void menuCopiarFicheroAProcuradores_Click(object sender, EventArgs e)
        {
            Copiar(TipoFichero.Procuradores);
        }
        void menuCopiarFicheroAJuzgados_Click(object sender, EventArgs e)
        {
            Copiar(TipoFichero.Juzgados);
        }

        private void menuCopiarBDAPotenciales_Click(object sender, System.EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial);
        }

        private void menuCopiarBDAAlumnos_Click(object sender, System.EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
        }

        private void menuCopiarBDAPacientes_Click(object sender, System.EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
        }

        private void menuCopiarBDAAseguradoras_Click(object sender, System.EventArgs e)
        {
            Copiar(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua);
        }

        private void menuCopiarFicheroAColitigantes_Click(object sender, System.EventArgs e)
        {
            Copiar(TipoFichero.Colitigantes);
        }

        private void menuCopiarFicheroAColaborador_Click(object sender, System.EventArgs e)
        {
            Copiar(TipoFichero.Colaboradores);
        }

        private void menuCopiarFicheroAInmobiliarias_Click(object sender, System.EventArgs e)
        {
            Copiar(TipoFichero.Inmobiliarias);
        }

        /// <summary>
        /// Copies records of the current file type to the destination given by tTipoDestino, and
        /// reloads the grid when the copy reports success.
        /// </summary>
        private void Copiar(Object tTipoDestino)
        {
            DataRow fila = null;
            // Without a selection fila stays null and copiar receives null for the focused row.
            if (gridFicheros.SelectedRows.Count > 0)
            {
                fila = ((DataRowView)gridFicheros.SelectedRows[0].DataBoundItem).Row;
            }
            // The rows passed are those the grid's DefaultView currently exposes, so the active
            // filter and sort apply. ToTable builds a separate table from the view, and Select
            // with no arguments returns all of its rows.
            if (copiar(instancia, numEmpresa, tipo, tTipoDestino, ((DataTable)gridFicheros.DataSource).DefaultView.ToTable().Select(), fila))
                cargarTabla(false);
        }

        /// <summary>
        /// Only Procuradores and Juzgados cells are rewritten to show the name of their linked
        /// element; cells of every other type keep their default formatting.
        /// </summary>
        private void gridFicheros_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            switch (tipo)
            {
                case TipoFichero.Procuradores:
                    Comun.Lexnet.Auxiliar.ponerNombreElementoEnlazado(e, gridFicheros, Comun.Lexnet.Auxiliar.tipoEnlace.PROCURADOR);
                    break;

                case TipoFichero.Juzgados:
                    Comun.Lexnet.Auxiliar.ponerNombreElementoEnlazado(e, gridFicheros, Comun.Lexnet.Auxiliar.tipoEnlace.JUZGADO);
                    break;
            }
        }

        /// <summary>
        /// Switches to single selection only when multiple selection is active, so repeated clicks
        /// do nothing.
        /// </summary>
        void btnVistaSimple_Click(object sender, EventArgs e)
        {
            if (seleccionMultiple)
            {
                btnVistaMultiple.Image = Comun.Properties.Resources.vista_checks;
                btnVistaSimple.Image = Comun.Properties.Resources.vista_rejilla_verde;
                activarSeleccionMultiple(false);
                
                // With no filter entered, the grid is emptied and shows the no-result text instead
                // of keeping the rows loaded for multiple selection.
                if (FiltrosVacios)
                {
                    gridFicheros.DataSource = null;
                    gridFicheros.TextoSinResultados = TextoSinResultado;
                }
                    

                // The chosen mode is stored under Tiposeleccion in the grid's registry key.
                Registro.modificarClave(gridFicheros.ClaveRegistro, "Tiposeleccion", "Simple");
            }
        }

        /// <summary>
        /// Switches to multiple selection only from single mode, swapping the button icons and
        /// storing the choice under the same registry key used by the single-view handler.
        /// </summary>
        void btnVistaMultiple_Click(object sender, EventArgs e)
        {
            if (!seleccionMultiple)
            {
                btnVistaMultiple.Image = Comun.Properties.Resources.vista_checks_verde;
                btnVistaSimple.Image = Comun.Properties.Resources.vista_rejilla;
                activarSeleccionMultiple(true);
                
                // When filtering runs in SQL the data is reloaded from the database; otherwise the
                // quick filter is rebuilt and applied to the rows already loaded.
                if (FiltrarEnSQL)
                    cargarTabla(false);
                else
                    ComponerYAplicarFiltroRapido(false);

                Registro.modificarClave(gridFicheros.ClaveRegistro, "Tiposeleccion", "Multiple");
            }
        }

        void gridFicheros_SelectionChanged(object sender, EventArgs e)
        {
            // The buttons' enabled state is recomputed on every selection change.
            HabilitarBotones();
        }

        /// <summary>
        /// Disposes the designer's component container, when present, before the base form releases
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
