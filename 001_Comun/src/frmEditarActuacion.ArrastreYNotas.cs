/*
 * Handles the secondary work of the action editing form. It covers tab visibility and the tab-type
 * lookup, a global menu toggle, the privacy level, picking a shared voucher, and dropping files or
 * mails onto the form. It also moves data between the six note panels, the contact panel and the
 * `actuacion` object. The drop path runs from the event handler to a confirmation question, then
 * to either a file import or mail association. Those steps share the form's `codigo`, `dfechaact`,
 * `linea`, `esExpediente` and `iyear` to identify the target action.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Auxiliar.DragDrop;
using Comun.Clientes.Auxiliar;
using Comun.Historial.Auxiliar;
using Comun.Pestañas;
using Comun.Seleccion;
using Comun.Seguridad;
using Controles;
using Controles.DragDrop;
using Modelo;
using Modelo.Contexto;
using Modelo.Correo;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Notas;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioContactos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Modelo.Conversores;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Menu;
using Controles.IxraLix;
using Modelo.Servicios.ServicioExpedientes;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using DevExpress.Data.Utils;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {
        #region Accesorios

        /// <summary>
        /// Returns `Ninguna` when no page is selected or the page has no `Tag`; otherwise the `Tag`
        /// is converted to an integer and cast to the enum, so each tab's `Tag` must hold a number.
        /// </summary>
        private pestañas PestañaSeleccionada
        {
            get
            {
                XtraTabPage pSeleccionada = tabGrupos.SelectedTabPage;

                if (pSeleccionada == null || pSeleccionada.Tag == null)
                    return pestañas.Ninguna;
                else
                    return (pestañas)Convert.ToInt32(pSeleccionada.Tag);
            }
        }

        #endregion

        private void configurarOrdenPestañasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region Configurar pestañas
            gestorPestañas.AbrirConfiguracionVisibilidad();

            // After the visibility dialog closes, the students tab visibility is recomputed. It
            // shows when both the student and class-management settings are on, when this is an
            // individual attendance action, or when `codigosExp` has at least one entry.
            tabAlumnos.PageVisible = (configuracion.bveralumno == 1 && configuracion.bvergestionclases) || esActuacionControlAsistenciaIndividual() || codigosExp.Count > 0;
            #endregion
        }

        private void periodicasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The flag lives on `AppContext` rather than on this form, and the check mark is then
            // synced to its new value.
            AppContext.AppContext.ActuacionMostrarVentanaModificarPeriodicas = !AppContext.AppContext.ActuacionMostrarVentanaModificarPeriodicas;
            periodicasToolStripMenuItem.Checked = AppContext.AppContext.ActuacionMostrarVentanaModificarPeriodicas;
        }


        private void RecargarPestañas(object sender, EventArgs args)
        {
            CargarPestañas(true);
        }

        private void RecargarComboTipos(object sender, EventArgs args)
        {
            // The `TextChanged` handler is detached while the combo is repopulated, so refilling
            // it does not run `cbxTipoActuacion_TextChanged`; it is reattached afterwards.
            mnCbxTipoActuacion.CampoCombo.TextChanged -= new System.EventHandler(this.cbxTipoActuacion_TextChanged);
            CargarTipoActuacion();
            mnCbxTipoActuacion.CampoCombo.TextChanged += new System.EventHandler(this.cbxTipoActuacion_TextChanged);
        }

        private void upDownDias_Enter(object sender, EventArgs e)
        {
            NumericUpDown up = sender as NumericUpDown;
            // Selects as many characters as the value's string has. For example, a value of 15
            // gives "15", which selects 2 characters, so typing replaces the whole number.
            up.Select(0, ((up.Value + "").Length));
        }

        private void mnuNivelPrivacidad_Click(object sender, EventArgs e)
        {
            // The privacy dialog runs inside the callback handed to the login helper, not directly
            // from the menu click.
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, (send, args) =>
            {
                frmNivelSeguridad frmSeguridad = new frmNivelSeguridad(instancia, (short?)actuacion.inivelprivacidad);
                // A change is applied only when the dialog returns OK and the chosen level differs
                // from the current one; cancelling or re-picking the same level changes nothing.
                if (frmSeguridad.ShowDialog() == DialogResult.OK &&
                    (int?)frmSeguridad.nivelSeguridadSeleccionado != actuacion.inivelprivacidad)
                {
                    actuacion.inivelprivacidad = frmSeguridad.nivelSeguridadSeleccionado;

                    // Records with an `id` above zero are written to history immediately, using
                    // the expediente or client variant depending on the runtime type. Unsaved
                    // records keep the new level only on the object.
                    if (actuacion.id > 0)
                    {
                        if (actuacion is segexp)
                            ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (segexp)actuacion);

                        else
                            ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, (segcli)actuacion);
                    }
                }
            }, true, operador, null
            );
        }

        private void btnBonoCompartido_Click(object sender, EventArgs e)
        {
            int icodcli = -1;

            frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, ServicioClientes.tipoCliente.Cliente, visibleAltaCliente: true);
            frm.ShowInTaskbar = false;
            frm.ShowIcon = false;
            frm.StartPosition = FormStartPosition.CenterParent;

            // Cancelling the client picker leaves `idBono` and the type combo untouched.
            if (frm.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                return;

            icodcli = frm.icodcliSeleccionado;

            // The voucher dialog is limited to the client just selected.
            frmSeleccionarBono frmBono = new frmSeleccionarBono(contexto, icodcli);
            if(frmBono.ShowDialog(this) == DialogResult.OK)
            {
                idBono = frmBono.idBonoSeleccionado;

                // The type text is filled in only when it is empty, so a type the user already
                // chose is kept.
                if (mnCbxTipoActuacion.CampoCombo.Text == "")
                    mnCbxTipoActuacion.CampoCombo.Text = "Bono";
            }
        }

        #region Drag & Drop

        private async void frmEditarActuacion_DragAndDropDatosMn(object sender, DragAndDropMnEventArgs e)
        {
            // Because this handler is `async void`, this catch is where failures from the awaited
            // import or mail lookup are handled. That includes the `ArgumentOutOfRangeException`
            // for an unknown drop type.
            try
            {
                if (SePuedeRealizarDragDrop(e.Tipo))
                {
                    await ImportarDatosDragDrop(e);
                }
            }
            catch (Exception exc)
            {
                MessageBoxHelper.ShowError($"Se ha producido un error: {exc.Message}");
                LogManager.RecordMessage($"Excepción no contemplada: {exc.ToString()}", LogManager.MessageType.Full_Error, instancia);
            }
        }

        private bool SePuedeRealizarDragDrop(DragAndDropMnEventArgs.TipoDragAndDrop tipoDatos)
        {
            // A form in `crearNueva` mode refuses every drop without asking.
            if (crearNueva)
                return false;

            string msg = "";

            switch (tipoDatos)
            {
                case DragAndDropMnEventArgs.TipoDragAndDrop.Documentos:
                    msg = "adjuntos";
                    break;
                case DragAndDropMnEventArgs.TipoDragAndDrop.Correos:
                    msg = "correos";
                    break;
                case DragAndDropMnEventArgs.TipoDragAndDrop.CorreosOutlook:
                    msg = "correos de outlook";
                    break;
                default:
                    // Only the three listed drop types are supported; any other value throws
                    // before the question is shown.
                    throw new ArgumentOutOfRangeException();
            }

            // Any answer other than No is treated as consent.
            return MessageBoxHelper.ShowQuestion($"¿Quieres asociar los {msg} a la actuación?") != DialogResult.No;
        }

        private async Task ImportarDatosDragDrop(DragAndDropMnEventArgs e)
        {
            bool importado = false;
            // The year is only meaningful for expedientes; client actions pass -1.
            int ano = esExpediente ? this.iyear : -1;

            switch (e.Tipo)
            {
                case DragAndDropMnEventArgs.TipoDragAndDrop.Documentos:
                case DragAndDropMnEventArgs.TipoDragAndDrop.CorreosOutlook:

                    // Documents and Outlook mails take the same file-import path, differing only
                    // in which payload supplies the file names.
                    List<string> ficheros = (e.Tipo == DragAndDropMnEventArgs.TipoDragAndDrop.Documentos) ? e.DatosDocumentos.FileNames : e.DatosCorreosOutlook.FileNames;
                                        
                    importado = AuxDragDrop.RealizarImportacionFicheros(frmSeleccionarFicha.panelAsociarOpcion.crearNueva, ficheros, codigo, ano, dfechaact, linea);
                    break;
                case DragAndDropMnEventArgs.TipoDragAndDrop.Correos:

                    await AsociarCorreoArrastrado(e.DatosCorreos);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Only the file branch sets `importado`, so the documentation tab is reloaded after a
            // successful file import, and only while that tab is selected.
            if (importado && PestañaSeleccionada == pestañas.Documentacion)
                cargarPestañaDocumentacion(true);
        }

        private async Task AsociarCorreoArrastrado(DragDropCorreos datos)
        {
            CorreosImap correosImap = null;
            int ano = esExpediente ? this.iyear : -1;

            // An IMAP client is built only for IMAP mails that carry an account line. Otherwise
            // `correosImap` stays null and is passed on as such.
            if (datos.EsImap && datos.LineaCuenta != null)
            {
                cuencorreo cuenta = ServicioCorreo.buscarCuentaCorreo(instancia, operador.CodOpe, datos.LineaCuenta.Value);
                correosImap = new CorreosImap(instancia, cuenta);
            }

            bool yaAsociado = false; 
            // Origin code 5 is used for client actions and 1 for expedientes.
            int origen = (!esExpediente) ? 5 : 1;
            // Mails are fetched and associated one at a time; a mail that cannot be obtained
            // returns null and is skipped without stopping the rest.
            foreach (string idCorreo in datos.IdsCorreo)
            {
                mail correo = await AuxCorreos.ObtenerCorreo(instancia, operador, datos, yaAsociado, correosImap, idCorreo);
                if (correo == null)
                    continue;
                ServicioCorreo.asociarMensajeAActuacion(instancia, numEmpresa, correo.id, origen, codigo, ano, dfechaact, linea);
            }
        }

        #endregion

        private void tabGrupos_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            { 
                // The check uses the currently selected page, not the page under the cursor, and
                // matches any page whose name starts with "tabNotas".
                if(tabGrupos.SelectedTabPage != null && tabGrupos.SelectedTabPage.Name.StartsWith("tabNotas"))
                {                    
                    //Mostramos menú para el click con botón derecho del ratón
                    menuNotas.Show(tabGrupos, e.Location);
                }
            }
        }

        #region  Métodos de notas
        /// <summary>
        /// All six panels share one handler; calling this more than once would subscribe
        /// `MaximizarNota` again on each panel.
        /// </summary>
        private void EventosPestañaNotas()
        {
            pnlPestañaNotas1.Maximizar += MaximizarNota;
            pnlPestañaNotas2.Maximizar += MaximizarNota;
            pnlPestañaNotas3.Maximizar += MaximizarNota;
            pnlPestañaNotas4.Maximizar += MaximizarNota;
            pnlPestañaNotas5.Maximizar += MaximizarNota;
            pnlPestañaNotas6.Maximizar += MaximizarNota;
        }
        
        /// <summary>
        /// Panel n is written to field n (`notas` for panel 1, then `notas2` to `notas6`),
        /// mirroring the load order in `CargarNotas`.
        /// </summary>
        private void GuardarDatosNotas()
        {
            actuacion.notas = pnlPestañaNotas1.getTextoNotas();
            actuacion.notas2 = pnlPestañaNotas2.getTextoNotas();
            actuacion.notas3 = pnlPestañaNotas3.getTextoNotas();
            actuacion.notas4 = pnlPestañaNotas4.getTextoNotas();
            actuacion.notas5 = pnlPestañaNotas5.getTextoNotas();
            actuacion.notas6 = pnlPestañaNotas6.getTextoNotas();
        }

        private void CargarNotas(actuaci predef = null)
        {
            // With a predefined action, only notes whose RTF is not empty are loaded, so blank
            // template notes leave the panel's current text in place.
            if (predef != null)
            {
                if (!RtfToText.esRtfVacio(predef.notas))
                    pnlPestañaNotas1.CargarDatos(predef.notas);

                if (!RtfToText.esRtfVacio(predef.notas2))
                    pnlPestañaNotas2.CargarDatos(predef.notas2);

                if (!RtfToText.esRtfVacio(predef.notas3))
                    pnlPestañaNotas3.CargarDatos(predef.notas3);

                if (!RtfToText.esRtfVacio(predef.notas4))
                    pnlPestañaNotas4.CargarDatos(predef.notas4);

                if (!RtfToText.esRtfVacio(predef.notas5))
                    pnlPestañaNotas5.CargarDatos(predef.notas5);

                if (!RtfToText.esRtfVacio(predef.notas6))
                    pnlPestañaNotas6.CargarDatos(predef.notas6);
            }
            else
            {
                // Without a predefined action, all six panels are overwritten from `actuacion`,
                // including empty notes.
                pnlPestañaNotas1.CargarDatos(actuacion.notas);
                pnlPestañaNotas2.CargarDatos(actuacion.notas2);
                pnlPestañaNotas3.CargarDatos(actuacion.notas3);
                pnlPestañaNotas4.CargarDatos(actuacion.notas4);
                pnlPestañaNotas5.CargarDatos(actuacion.notas5);
                pnlPestañaNotas6.CargarDatos(actuacion.notas6);
            }
        }
        #endregion

        #region Métodos de contactos

        private void GuardarDatosContactos()
        {            
            // Only the principal contact code is stored on the action.
            actuacion.icodContacto = pnlPestañaContactos.icodprincipal;
        }


        #endregion

        #region Métodos propios
        private void EtiquetarTabsNotas()
        {
            // Note indices are zero-based, so tab 1 uses index 0 and tab 6 uses index 5.
            tabNotas1.Text = GestorNotas.ObtenerTituloNotaActuacion(instancia, 0, esExpediente);
            tabNotas2.Text = GestorNotas.ObtenerTituloNotaActuacion(instancia, 1, esExpediente);
            tabNotas3.Text = GestorNotas.ObtenerTituloNotaActuacion(instancia, 2, esExpediente);
            tabNotas4.Text = GestorNotas.ObtenerTituloNotaActuacion(instancia, 3, esExpediente);
            tabNotas5.Text = GestorNotas.ObtenerTituloNotaActuacion(instancia, 4, esExpediente);
            tabNotas6.Text = GestorNotas.ObtenerTituloNotaActuacion(instancia, 5, esExpediente);
        }

        int devolverNumPlazas(int inumexpaux, int iyearaux)
        {
            int numero = 0;
            // Returns 0 whenever class fields are hidden. Otherwise it parses the expediente's
            // `campotipo1`: "12" gives 12, while "abc" leaves `numero` at 0 because `TryParse`
            // fails.
            if (VerCamposClase)
            {
                expedien expe = ServicioExpedientes.buscarExpediente(instancia,
                numEmpresa, inumexpaux, iyearaux, true);

                int.TryParse(expe.campotipo1, out numero);
            }

            return numero;
        }
        #endregion

        /// <summary>
        /// Controla si la ficha de actuación es única o enlaza las modificaciones a otras fichas que se modifiquen en el mismo instante.
        /// </summary>
        private void OperacionesSecundariasMultiplesFichas(IActuacion n_ficha)
        {
            // Single records stop here. Otherwise `nuevoRealizado` is true only when the realized
            // box is checked now but was not when loaded. Automatic reports are then collected
            // into `informes` before linked actions are loaded into `actuacionesEnlazadas`.
            if (esFichaUnica()) return;

            //Controlamos si estamos guardando en estado de realizado o no para asociar las distintas operaciones que haya detectadas.
            bool nuevoRealizado = mnChkRealizada.CampoCheck.Checked && !valorRealizadaOriginal;
            
            //Recopilamos todos los informes automáticos
            ActuacionAuxiliar.ObtenerInformesAutomaticos(n_ficha, informes, crearNueva, nuevoRealizado, esExpediente);
           
            //Cargamos todas las actuaciones enlazadas
            ActuacionAuxiliar.CargarActuacionesEnlazadas(n_ficha, _actuacionPredefinida, actuacionesEnlazadas, esExpediente);
        }

        protected override void Dispose(bool disposing)
        {
            // `components` is disposed only on an explicit dispose, not from a finalizer; the base
            // form is disposed last in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
