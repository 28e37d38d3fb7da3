/*
 * Loads and saves the per-section settings of the change-history configuration form, and drives
 * its tab and autocomplete behaviour. Each section has a Cargar method that reads stored action
 * codes through ActuaciAutomaticaAux and flags from Configuracion into checkboxes and text boxes,
 * and a Guardar method that writes them back. btnGuardar_Click runs the Guardar methods in a fixed
 * order before closing with OK. The predefined action chosen for each text box is kept in a
 * nullable code field, which SeleccionarPredefinida sets whenever a text is loaded, picked from
 * autocomplete or chosen in the actions dialog, and then re-syncs that section's checkboxes. Tab
 * changes move one shared content panel into the selected page and show only the panels for that
 * tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using Controles.IxraLix;
using Modelo.Entidades;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Controls;
using Modelo;
using Modelo.Factorias;

using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler.Native;

using Modelo.Servicios;
using Google.Apis.Services;
using Comun.Auxiliar;
using System.Net.Mail;
using System.Net.Mime;
using Modelo.Auxiliar.HistorialCampos;
using DevExpress.XtraTab;

namespace Comun.HistorialCampos
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigModuloHistorialCambios : LorreVik
    {
        /// <summary>
        /// Shows the description of the stored attachment action. When the code is null nothing is
        /// written, so the box keeps its current text.
        /// </summary>
        private void CargarTextosAdjuntos()
        {
            CargarTextoPredefinida(txtActuaciCrearAdjunto, _codActuaciCrearAdjunto);
        }

        /// <summary>
        /// When the box is checked and a code is chosen, the code is stored. When the box is
        /// unchecked but a code is still chosen, the stored CodActuaciCrearAdjunto entry is looked
        /// up and deleted. With no code chosen, neither branch runs and any stored entry is left
        /// untouched.
        /// </summary>
        private void GuardarConfigAdjuntos()
        {
            if (chkActuaciCrearAdjunto.Checked && _codActuaciCrearAdjunto.HasValue)
                ActuaciAutomaticaAux.GuardarCodActuaci(Instancia, NumEmpresa, "CodActuaciCrearAdjunto", _codActuaciCrearAdjunto);
            else if (!chkActuaciCrearAdjunto.Checked && _codActuaciCrearAdjunto.HasValue)
            {
                // The entry is found by key before deleting because deletion works by id; a
                // missing entry is simply skipped.
                ConfigValores config = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciCrearAdjunto");
                if (config != null) ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, config.id);
            }

            // The 'realizada' flag is saved whatever the action checkbox says. It is set on
            // Configuracion and persisted under the property's own name.
            Configuracion.bCrearActuaciCrearAdjuntoRealizada = chkCrearAdjuntoRealizada.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciCrearAdjuntoRealizada, nameof(Configuracion.bCrearActuaciCrearAdjuntoRealizada));
        }

        /// <summary>
        /// Reads the received-provision code from key CodActuaciCrearAdjunto and the
        /// requested-provision code from CodActuaciImportarAdjunto, then the two flags. The action
        /// checkboxes are derived from the codes just read.
        /// </summary>
        private void CargarConfigCuentas()
        {
            _codActuaciCrearProvisionRecibida = ActuaciAutomaticaAux.ObtenerCodActuaci(Instancia, NumEmpresa, "CodActuaciCrearAdjunto");
            _codActuaciCrearProvisionSolicitada = ActuaciAutomaticaAux.ObtenerCodActuaci(Instancia, NumEmpresa, "CodActuaciImportarAdjunto");

            chkPrevisionRecibidaRealizada.Checked = Configuracion.bCrearActuaciProvisionRecibidaRealizada;
            chkPrevisionSolicitadaRealizada.Checked = Configuracion.bCrearActuaciProvisionSolicitadaRealizada;

            MarcarChecksCuentas();
            // CargarTextoPredefinida ends in SeleccionarPredefinida, which calls
            // MarcarChecksCuentas again after each text is loaded.
            CargarTextosCuentas();
        }

        /// <summary>
        /// An action checkbox is ticked exactly when a code is present. Any value counts, including
        /// zero, unlike the collection section.
        /// </summary>
        private void MarcarChecksCuentas()
        {
            chkActuaciPrevisionRecibida.Checked = _codActuaciCrearProvisionRecibida.HasValue;
            chkActuaciPrevisionSolicitada.Checked = _codActuaciCrearProvisionSolicitada.HasValue;
        }

        private void CargarTextosCuentas()
        {
            CargarTextoPredefinida(txtActuaciProvisionRecibida, _codActuaciCrearProvisionRecibida);
            CargarTextoPredefinida(txtActuaciProvisionSolicitada, _codActuaciCrearProvisionSolicitada);
        }

        /// <summary>
        /// Applies the attachments' store-or-delete rule to each provision code in turn, and each
        /// is followed by its own 'realizada' flag. The keys used match the ones
        /// CargarConfigCuentas reads: CodActuaciCrearAdjunto for received and
        /// CodActuaciImportarAdjunto for requested.
        /// </summary>
        private void GuardarConfigCuentas()
        {
            if (chkActuaciPrevisionRecibida.Checked && _codActuaciCrearProvisionRecibida.HasValue)
                ActuaciAutomaticaAux.GuardarCodActuaci(Instancia, NumEmpresa, "CodActuaciCrearAdjunto", _codActuaciCrearProvisionRecibida);
            else if (!chkActuaciPrevisionRecibida.Checked && _codActuaciCrearProvisionRecibida.HasValue)
            {
                ConfigValores config = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciCrearAdjunto");
                if (config != null) ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, config.id);
            }

            Configuracion.bCrearActuaciProvisionRecibidaRealizada = chkPrevisionRecibidaRealizada.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciProvisionRecibidaRealizada, nameof(Configuracion.bCrearActuaciProvisionRecibidaRealizada));


            // The requested-provision block mirrors the received one with its own key, so the two
            // codes are stored independently.
            if (chkActuaciPrevisionSolicitada.Checked && _codActuaciCrearProvisionSolicitada.HasValue)
                ActuaciAutomaticaAux.GuardarCodActuaci(Instancia, NumEmpresa, "CodActuaciImportarAdjunto", _codActuaciCrearProvisionSolicitada);
            else if (!chkActuaciPrevisionSolicitada.Checked && _codActuaciCrearProvisionSolicitada.HasValue)
            {
                ConfigValores config = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciImportarAdjunto");
                if (config != null) ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, config.id);
            }

            Configuracion.bCrearActuaciProvisionSolicitadaRealizada = chkPrevisionSolicitadaRealizada.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciProvisionSolicitadaRealizada, nameof(Configuracion.bCrearActuaciProvisionSolicitadaRealizada));
        }

        /// <summary>
        /// Reads the invoice action code and its 'realizada' flag, then derives the checkbox and
        /// text from the code.
        /// </summary>
        private void CargarConfigFacturas()
        {
            _codActuaciCrearFactura = ActuaciAutomaticaAux.ObtenerCodActuaci(Instancia, NumEmpresa, "CodActuaciFactura");

            chkFacturaRealizada.Checked = Configuracion.bCrearActuaciFacturaRealizada;

            MarcarChecksFacturas();
            CargarTextosFacturas();
        }

        private void MarcarChecksFacturas()
        {
            chkActuaciFactura.Checked = _codActuaciCrearFactura.HasValue;
        }

        private void CargarTextosFacturas()
        {
            CargarTextoPredefinida(txtActuaciFactura, _codActuaciCrearFactura);
        }

        /// <summary>
        /// A checked box stores the current code without first testing that one is chosen. Deletion
        /// happens only when the box is unchecked and a code is present.
        /// </summary>
        private void GuardarConfigFacturas()
        {
            if (chkActuaciFactura.Checked)
                ActuaciAutomaticaAux.GuardarCodActuaci(Instancia, NumEmpresa, "CodActuaciFactura", _codActuaciCrearFactura);

            else if (!chkActuaciFactura.Checked && _codActuaciCrearFactura.HasValue)
            {
                ConfigValores config = ServicioConfigValores.buscarConfigValores(Instancia, NumEmpresa, "CodActuaciFactura");
                if (config != null) ServicioConfigValores.eliminarConfigValores(Instancia, NumEmpresa, config.id);
            }

            Configuracion.bCrearActuaciFacturaRealizada = chkFacturaRealizada.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciFacturaRealizada, nameof(Configuracion.bCrearActuaciFacturaRealizada));
        }

        /// <summary>
        /// Reads two action codes (collection and unpaid collection) and four flags. The flag
        /// property names are used exactly as they are declared on Configuracion.
        /// </summary>
        private void CargarConfigCobros()
        {
            _codActuaciCrearCobro = ActuaciAutomaticaAux.ObtenerCodActuaci(Instancia, NumEmpresa, "CodActuaciCobro");
            _codActuaciCobroImpagado = ActuaciAutomaticaAux.ObtenerCodActuaci(Instancia, NumEmpresa, "CodActuaciCobroImpagado");

            chkCobroRealizada.Checked = Configuracion.bCrearActuaciCobroRealizada;
            chkCobroImpagadoRealizada.Checked = Configuracion.bCrearActuaciCobroImapagadoRealizada;
            chkActuaciAlCobrar.Checked = Configuracion.bCrearActuAlCobrar;
            chkActuaciRzdaAlCobrar.Checked = Configuracion.bCrearActuaAlCobrarRzda;

            MarcarChecksCobros();
            CargarTextosCobros();
        }

        /// <summary>
        /// Here a code must be positive to tick the box. Example: a stored 0 gives HasValue true
        /// but 0 &gt; 0 false, so the box stays unticked; a null code leaves it unticked too.
        /// </summary>
        private void MarcarChecksCobros()
        {
            chkActuaciCobro.Checked = _codActuaciCrearCobro.HasValue && _codActuaciCrearCobro > 0;
            chkActuaciCobroImpagado.Checked = _codActuaciCobroImpagado.HasValue && _codActuaciCobroImpagado > 0;
        }

        private void CargarTextosCobros()
        {
            CargarTextoPredefinida(txtActuaciCobro, _codActuaciCrearCobro);
            CargarTextoPredefinida(txtActuaciCobroImpagado, _codActuaciCobroImpagado);
        }

        /// <summary>
        /// Collection codes follow a simpler rule. A checked box stores the current code. An
        /// unchecked box removes the setting by field name through
        /// eliminarConfigVisualizacionPorNombreCampo, with no lookup by id first.
        /// </summary>
        private void GuardarConfigCobros()
        {
            if (chkActuaciCobro.Checked)
                ActuaciAutomaticaAux.GuardarCodActuaci(Instancia, NumEmpresa, "CodActuaciCobro", _codActuaciCrearCobro);
            else
                ServicioComun.eliminarConfigVisualizacionPorNombreCampo(Instancia, NumEmpresa, "CodActuaciCobro");

            Configuracion.bCrearActuaciCobroRealizada = chkCobroRealizada.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciCobroRealizada, nameof(Configuracion.bCrearActuaciCobroRealizada));

            // The unpaid-collection code is handled the same way, independently of the collection
            // code above.
            if (chkActuaciCobroImpagado.Checked)
                ActuaciAutomaticaAux.GuardarCodActuaci(Instancia, NumEmpresa, "CodActuaciCobroImpagado", _codActuaciCobroImpagado);
            else
                ServicioComun.eliminarConfigVisualizacionPorNombreCampo(Instancia, NumEmpresa, "CodActuaciCobroImpagado");

            Configuracion.bCrearActuaciCobroImapagadoRealizada = chkCobroImpagadoRealizada.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaciCobroImapagadoRealizada, nameof(Configuracion.bCrearActuaciCobroImapagadoRealizada));

            // The two collect-time flags are not tied to any action code and are saved
            // unconditionally.
            Configuracion.bCrearActuAlCobrar = chkActuaciAlCobrar.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuAlCobrar, nameof(Configuracion.bCrearActuAlCobrar));

            Configuracion.bCrearActuaAlCobrarRzda = chkActuaciRzdaAlCobrar.Checked;
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearActuaAlCobrarRzda, nameof(Configuracion.bCrearActuaAlCobrarRzda));
        }

        /// <summary>
        /// This section has only flags and no action code, so it has no text box or MarcarChecks
        /// step.
        /// </summary>
        private void CargarConfigOportunidades()
        {
            chkConfigCambiosOportunidad.Checked = Configuracion.bCrearHistorial_Oportunidad;
            chkCambiosOportunidadRealizada.Checked = Configuracion.bCrearHistorial_Oportunidad_Realizada;
        }

        /// <summary>
        /// Configuracion is updated first and then each value is persisted. The name passed comes
        /// from nameof, so renaming a property changes the name sent to
        /// actualizarConfigVisualizacion.
        /// </summary>
        private void GuardarConfigOportunidades()
        {
            Configuracion.bCrearHistorial_Oportunidad = chkConfigCambiosOportunidad.Checked;
            Configuracion.bCrearHistorial_Oportunidad_Realizada = chkCambiosOportunidadRealizada.Checked;

            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Oportunidad, nameof(Configuracion.bCrearHistorial_Oportunidad));
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Oportunidad_Realizada, nameof(Configuracion.bCrearHistorial_Oportunidad_Realizada));
        }

        /// <summary>
        /// Tasks use the same flag-only pattern as opportunities.
        /// </summary>
        private void CargarConfigTareas()
        {
            chkConfigCambiosTareas.Checked = Configuracion.bCrearHistorial_Tareas;
            chkCambiosTareaRealizada.Checked = Configuracion.bCrearHistorial_Tareas_Realizada;
        }

        /// <summary>
        /// Both task flags are assigned before either is persisted.
        /// </summary>
        private void GuardarConfigTareas()
        {
            Configuracion.bCrearHistorial_Tareas = chkConfigCambiosTareas.Checked;
            Configuracion.bCrearHistorial_Tareas_Realizada = chkCambiosTareaRealizada.Checked;

            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Tareas, nameof(Configuracion.bCrearHistorial_Tareas));
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Tareas_Realizada, nameof(Configuracion.bCrearHistorial_Tareas_Realizada));
        }

        /// <summary>
        /// Purchases use the same flag-only pattern.
        /// </summary>
        private void CargarConfigCompras()
        {
            chkConfigCambiosCompras.Checked = Configuracion.bCrearHistorial_Compras;
            chkCambiosComprasRealizada.Checked = Configuracion.bCrearHistorial_Compras_Realizada;
        }

        /// <summary>
        /// Both purchase flags are assigned, then persisted under their property names.
        /// </summary>
        private void GuardarConfigCompras()
        {
            Configuracion.bCrearHistorial_Compras = chkConfigCambiosCompras.Checked;
            Configuracion.bCrearHistorial_Compras_Realizada = chkCambiosComprasRealizada.Checked;

            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Compras, nameof(Configuracion.bCrearHistorial_Compras));
            ServicioComun.actualizarConfigVisualizacion(Instancia, NumEmpresa, Configuracion.bCrearHistorial_Compras_Realizada, nameof(Configuracion.bCrearHistorial_Compras_Realizada));
        }

        /// <summary>
        /// Saves every section in sequence. If any call throws, the sections before it have already
        /// run their writes, and DialogResult and Close are never reached, so the form stays open.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            GuardarConfigClientes();
            GuardarConfigExpedientes();
            GuardarConfigPrevias();
            GuardarConfigAdjuntos();
            GuardarConfigCuentas();
            GuardarConfigFacturas();
            GuardarConfigCobros();
            GuardarConfigOportunidades();
            GuardarConfigTareas();
            GuardarConfigCompras();

            // Setting DialogResult lets the caller that opened this form with ShowDialog see that
            // settings were saved.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without calling any Guardar method. Configuracion values are only assigned inside
        /// those methods, so nothing is changed here.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Resets the outgoing page's scroll to the top before the switch, so returning to that
        /// page starts at the top.
        /// </summary>
        private void tabControl_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            tabControl.BeginUpdate();
            e.PrevPage.VerticalScroll.Value = 0;
            tabControl.EndUpdate();
        }

        /// <summary>
        /// All tabs share the single pnlContenido. It is moved into whichever page is selected, all
        /// its children are hidden, and then only the panels for the selected tab's caption are
        /// shown again.
        /// </summary>
        private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            tabControl.BeginUpdate();
            pnlContenido.SuspendLayout();

            // An index of -1 means no page is selected, in which case the panel is not moved.
            if (tabControl.SelectedTabPageIndex != -1)
            {
                // A WinForms control has one parent, so adding the panel to the new page detaches
                // it from the previous one. The Contains check avoids re-adding it when it is
                // already there.
                if (!tabControl.SelectedTabPage.Controls.Contains(pnlContenido))
                    tabControl.SelectedTabPage.Controls.Add(pnlContenido);

                tabControl.SelectedTabPage.VerticalScroll.Value = 0;
                pnlContenido.VerticalScroll.Value = 0;

                // Hiding everything first ensures panels from the previous tab don't stay visible.
                pnlContenido.Controls.Cast<Control>().ToList().ForEach(c => c.Visible = false);

                // Matching is by the page's visible caption. A tab whose text matches no case
                // falls to default, where only the separator becomes visible.
                switch (tabControl.SelectedTabPage.Text)
                {
                    case "Todos":
                        // Every child is shown, and the height is set to the sum of all section
                        // panels so the whole content fits.
                        pnlContenido.Controls.Cast<Control>().ToList().ForEach(c => c.Visible = true);
                        pnlContenido.Height = ObtenerTamañoPanel(tabControl.SelectedTabPage.Text);
                        break;

                    case "Clientes":
                        pnlClientes.Visible = true;
                        break;

                    case "Expedientes":
                        pnlExpedientes.Visible = true;
                        break;

                    case "Previas":
                        // Previas spans four panels, so all four are shown and the height is their
                        // summed height.
                        pnlPrevias.Visible = pnlPrevias1.Visible = pnlPrevias2.Visible = pnlPrevias3.Visible = true;
                        pnlContenido.Height = ObtenerTamañoPanel(tabControl.SelectedTabPage.Text);
                        break;

                    case "Adjuntos":
                        pnlAdjuntos.Visible = true;
                        break;

                    case "Cuentas":
                        pnlCuentas.Visible = true;
                        break;

                    case "Facturas":
                        pnlFacturas.Visible = true;
                        break;


                    case "Cobros":
                        pnlCobros.Visible = true;
                        break;

                    case "Oportunidades":
                        pnlOportunidades.Visible = true;
                        break;

                    case "Tareas":
                        pnlTareas.Visible = true;
                        break;

                    case "Compras":
                        pnlCompras.Visible = true;
                        break;

                    default:
                        break;
                }
                // The separator is shown after every case, including default.
                pnlSeparador.Visible = true;
                tabControl.EndUpdate();
                pnlContenido.ResumeLayout();
            }
        }

        private int ObtenerTamañoPanel(string nombrePanel)
        {
            int tamaño = 0;
            if (nombrePanel == "Todos")
            {
                tamaño += pnlClientes.Height;
                tamaño += pnlExpedientes.Height;
                tamaño += pnlPrevias.Height;
                tamaño += pnlPrevias1.Height;
                tamaño += pnlPrevias2.Height;
                tamaño += pnlPrevias3.Height;
                tamaño += pnlAdjuntos.Height;
                tamaño += pnlCuentas.Height;
                tamaño += pnlCobros.Height;
                tamaño += pnlFacturas.Height;
                tamaño += pnlOportunidades.Height;
                tamaño += pnlTareas.Height;
                tamaño += pnlCompras.Height;
            }
            else if (nombrePanel == "Previas")
            {
                tamaño += pnlPrevias.Height;
                tamaño += pnlPrevias1.Height;
                tamaño += pnlPrevias2.Height;
                tamaño += pnlPrevias3.Height;
            }

            return tamaño;
        }

        /// <summary>
        /// One handler is shared by all action buttons. The target text box is found by replacing
        /// "btn" with "txt" in the button's name and searching pnlContenido recursively, so each
        /// button must be named after its text box. Nothing happens on cancel or when no control
        /// matches.
        /// </summary>
        private void btnActuaci_Click(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            frmActuacionesPredefinidas frm = new frmActuacionesPredefinidas(contexto, null, false, false, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                var campo = pnlContenido.Controls.Find(control.Name.Replace("btn", "txt"), true);
                if (campo.Length > 0)
                {
                    // The first match is cast directly, so a matching control of another type
                    // throws InvalidCastException.
                    MNAutoCompleteTextbox tbox = (MNAutoCompleteTextbox)campo[0];
                    CargarTextoPredefinida(tbox, frm.CodigoActuacionSeleccionada);
                }
            }
        }

        /// <summary>
        /// Looks up the autocomplete entry whose action has the given code. With no match,
        /// FirstOrDefault returns a default pair, so the text becomes null and
        /// SeleccionarPredefinida receives a null action, which clears that field's code. A null
        /// code leaves both text and field untouched.
        /// </summary>
        private void CargarTextoPredefinida(MNAutoCompleteTextbox campo, int? codActuaci)
        {
            if (codActuaci.HasValue)
            {
                var itemActuacion = DescripcionesAutocompletado.FirstOrDefault(d => d.Value.codigo == codActuaci);
                campo.Text = itemActuacion.Key;
                SeleccionarPredefinida(itemActuacion.Value, campo);
            }
        }

        /// <summary>
        /// Attaches the shared autocomplete source the first time a box receives focus. The
        /// reference comparison skips the work on later entries.
        /// </summary>
        private void txtActuaci_Enter(object sender, EventArgs e)
        {
            MNAutoCompleteTextbox txt = (MNAutoCompleteTextbox)sender;
            if (txt.AutoCompleteCustomSource != TextosBusquedaDescripcion)
            {
                txt.AutoCompleteCustomSource = TextosBusquedaDescripcion;
                // Removing the handler before adding it keeps it from being subscribed twice.
                txt.ElementoSeleccionado -= txtActuaci_ElementoSeleccionado;
                txt.ElementoSeleccionado += txtActuaci_ElementoSeleccionado;
            }
        }

        /// <summary>
        /// Empty text clears the field's code. Text that is not an exact dictionary key is ignored,
        /// leaving the previous code in place.
        /// </summary>
        private void txtActuaci_ElementoSeleccionado(object sender, string texto)
        {
            MNAutoCompleteTextbox txt = (MNAutoCompleteTextbox)sender;

            string nombreActuacion = texto;
            if (string.IsNullOrEmpty(nombreActuacion))
            {
                SeleccionarPredefinida(null, txt);
            }
            else if (DescripcionesAutocompletado.ContainsKey(nombreActuacion))
            {
                SeleccionarPredefinida(DescripcionesAutocompletado[nombreActuacion], txt);
                // Puts the caret at the end and keeps focus on the box after the selection.
                if (!string.IsNullOrEmpty(txt.Text)) txt.SelectionStart = txt.Text.Length;
                ActiveControl = txt;
            }
        }

        /// <summary>
        /// Maps the text box, by reference, to its code field and stores the action's code, or null
        /// when the action is null. The matching section's checkboxes are then re-synced by name
        /// substring; for example, txtActuaciProvisionRecibida contains "Provision", so
        /// MarcarChecksCuentas runs.
        /// </summary>
        private void SeleccionarPredefinida(actuaci actuaci, MNAutoCompleteTextbox campo)
        {
            if (campo.Equals(txtActuaciEntradaPrevias)) _codActuaciEntrada_Previas = actuaci?.codigo;
            if (campo.Equals(txtActuaciEntradaPrevias1)) _codActuaciEntrada_Previas1 = actuaci?.codigo;
            if (campo.Equals(txtActuaciEntradaPrevias2)) _codActuaciEntrada_Previas2 = actuaci?.codigo;
            if (campo.Equals(txtActuaciEntradaPrevias3)) _codActuaciEntrada_Previas3 = actuaci?.codigo;
            if (campo.Equals(txtActuaciSalidaPrevias)) _codActuaciSalida_Previas = actuaci?.codigo;
            if (campo.Equals(txtActuaciSalidaPrevias1)) _codActuaciSalida_Previas1 = actuaci?.codigo;
            if (campo.Equals(txtActuaciSalidaPrevias2)) _codActuaciSalida_Previas2 = actuaci?.codigo;
            if (campo.Equals(txtActuaciSalidaPrevias3)) _codActuaciSalida_Previas3 = actuaci?.codigo;

            if (campo.Equals(txtActuaciCrearAdjunto)) _codActuaciCrearAdjunto = actuaci?.codigo;

            if (campo.Equals(txtActuaciProvisionRecibida)) _codActuaciCrearProvisionRecibida = actuaci?.codigo;
            if (campo.Equals(txtActuaciProvisionSolicitada)) _codActuaciCrearProvisionSolicitada = actuaci?.codigo;

            if (campo.Equals(txtActuaciFactura)) _codActuaciCrearFactura = actuaci?.codigo;

            if (campo.Equals(txtActuaciCobro)) _codActuaciCrearCobro = actuaci?.codigo;
            if (campo.Equals(txtActuaciCobroImpagado)) _codActuaciCobroImpagado = actuaci?.codigo;

            // The substring tests are independent, so a name containing several of these words
            // would re-sync each matching section.
            if (campo.Name.Contains("Previas")) MarcarChecksPrevias();
            if (campo.Name.Contains("Adjunto")) MarcarChecksAdjuntos();
            if (campo.Name.Contains("Provision")) MarcarChecksCuentas();
            if (campo.Name.Contains("Factura")) MarcarChecksFacturas();
            if (campo.Name.Contains("Cobro")) MarcarChecksCobros();
        }

        /// <summary>
        /// Builds the description-to-action dictionary and the autocomplete strings only once;
        /// later calls find the dictionary already set and return at once.
        /// </summary>
        private void CargarActuacionesPredefinidasAutocompletado()
        {
            if (_DescripcionesAutocompletado == null)
            {
                _DescripcionesAutocompletado = new Dictionary<string, actuaci>();
                _TextosBusquedaDescripcion = new AutoCompleteStringCollection();

                List<actuaci> actuaciones = ServicioHistorial.obtenerActuacionesPredefinidasList(Instancia, NumEmpresa, -1, -1, -1);
                List<actuaciPestana> listaTiposActu = ServicioHistorial.obtenerListaTiposActuacionPredefinida(Instancia, NumEmpresa, -1);
                foreach (actuaci actuacion in actuaciones)
                {
                    // A null tipoactu or itabClase is passed as 0.
                    var nombreGrupoPredefinida = ServicioHistorial.obtenerNombreGrupoPredefinida(Instancia, NumEmpresa, listaTiposActu, actuacion.indice,
                                                                                                  actuacion.tipoactu.HasValue ? actuacion.tipoactu.GetValueOrDefault() : 0,
                                                                                                  actuacion.itabClase.HasValue ? actuacion.itabClase.GetValueOrDefault() : 0,
                                                                                                  false);
                    // Keys take the form "description (group name)". Example: an action "Call" in
                    // group "Group A" becomes "Call (Group A)".
                    var descripcion = string.Format("{0} ({1})", actuacion.descripcion, nombreGrupoPredefinida);
                    // When two actions produce the same text, only the first is kept, so the later
                    // one cannot be selected by text.
                    if (!_DescripcionesAutocompletado.ContainsKey(descripcion))
                    {
                        _TextosBusquedaDescripcion.Add(descripcion);
                        _DescripcionesAutocompletado.Add(descripcion, actuacion);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container only on explicit disposal, then lets the
        /// base form dispose its controls.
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
