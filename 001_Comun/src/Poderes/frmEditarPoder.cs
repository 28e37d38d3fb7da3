/*
 * Edits one power-of-attorney record: loads it by number, shows its fields and three tab panels of
 * linked clients, lawyers and procuradores, and saves it back when Guardar is pressed. The Load
 * handler runs inicializar, which wires the selector events, fills the combos, loads the panels,
 * registers the update notifier and only then loads the record. The Cliente, Abogado and
 * Procurador fields follow the principal of their panel through actualizarCampoPrincipal, which
 * also sets the matching code on poder, so guardarDatos never reads those three fields. If a newly
 * created record is closed without OK, FormClosing deletes it and rolls back the poder counter.
 */
using DevExpress.XtraEditors;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Adjuntos;
using Comun.Juridico;

using Comun.Expedientes;
using Comun.Expedientes.Pestañas;

using Controles.IxraLix;

namespace Comun.Poderes
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarPoder : MNMainForm, IActuNotificable
    {
        /// <summary>
        /// Session context; instancia, numEmpresa, operador and configuracion below are all read
        /// through it.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Record number in use; -1 when the constructor received null.
        /// </summary>
        private int inumpoder;
        private bool claseNotarial = false;
        /// <summary>
        /// Entity being edited; a placeholder from CargarEventosYDatos until cargarDatos replaces
        /// it with the stored record or a new one.
        /// </summary>
        private poderes poder;
        /// <summary>
        /// True when the form was opened for a record created just for it, so FormClosing must undo
        /// it if the user does not save.
        /// </summary>
        private readonly bool _esAlta;

        /// <summary>
        /// Picks which principal field actualizarCampoPrincipal and ModificarPrincipal act on.
        /// </summary>
        private enum campos
        {
            Cliente = 0, Abogado, Procurador
        }
        /// <summary>
        /// Built in CrearRelacionesActualizacion; establecerNotificador can replace it from
        /// outside.
        /// </summary>
        private ActuNotificador notificador;
        /// <summary>
        /// Change key handed to the notifier; cambioElementoPrincipal sets it just before
        /// notifying.
        /// </summary>
        private String tipoCambio;
        /// <summary>
        /// Values match the Tag strings of the tab pages, "0" to "4"; Ninguna covers no page or a
        /// page with no tag.
        /// </summary>
        private enum pestañas
        {
            Ninguna = -1,
            Notas,
            Documentación,
            Clientes,
            Abogados,
            Procuradores
        }


        private string instancia { get { return (contexto as ContextoCom).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Converts the selected page's Tag to the enum, e.g. the Adjuntos page has Tag "1" and so
        /// gives Documentación.
        /// </summary>
        private pestañas PestañaSeleccionada
        {
            get
            {
                DevExpress.XtraTab.XtraTabPage tabPestañaSeleccionada = tabPrincipal.SelectedTabPage;
                if (tabPestañaSeleccionada == null || tabPestañaSeleccionada.Tag == null)
                    return pestañas.Ninguna;
                else
                    return (pestañas)Convert.ToInt32(tabPestañaSeleccionada.Tag);
            }
        }


        private string VerFicheroNotaria = null;


        /// <summary>
        /// Only builds the controls and stores the arguments; nothing is loaded until the Load
        /// event runs inicializar.
        /// </summary>
        public frmEditarPoder(ContextoUsu contexto, int? inumpoder, bool esAlta)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.inumpoder = inumpoder ?? -1;
            this.Icon = IconHelper.BuscarIconoFicheros(ServicioFicheros.TipoFichero.Poderes);
            _esAlta = esAlta;
        }

        /// <summary>
        /// Order matters: the notifier must exist before cargarDatos, because loading may promote a
        /// principal and broadcast the change, and notificarAvisoActualizacion does nothing while
        /// notificador is null.
        /// </summary>
        public void inicializar()
        {
            CargarEventosYDatos();

            PonerEtiquetasTab();

            RellenarCombos(true);
            RejillasIni();
            CrearRelacionesActualizacion();


            cargarDatos();
        }

        /// <summary>
        /// Ponemos los eventos de cada campo editable para que pase lo mismo que si le das al botón y te aparece la ventana para que la selecciones.
        /// </summary>
        private void CargarEventosYDatos()
        {
            // Starts as Notarial; cargarDatos later sets the stored class.
            this.ActualizarRadioButtons(true);
            // Hooks the inner text box so that double-clicking or typing in a read-only field
            // opens the matching selector.
            this.mnCliente.CampoTexto.DoubleClick += new EventHandler(mnCliente_DoubleClick);
            this.mnCliente.CampoTexto.KeyPress += new KeyPressEventHandler(mnCliente_KeyPress);
            this.mnAbogado.CampoTexto.DoubleClick += new EventHandler(mnAbogado_DoubleClick);
            this.mnAbogado.CampoTexto.KeyPress += new KeyPressEventHandler(mnAbogado_KeyPress);
            this.mnProcurador.CampoTexto.DoubleClick += new EventHandler(mnProcurador_DoubleClick);
            this.mnProcurador.CampoTexto.KeyPress += new KeyPressEventHandler(mnProcurador_KeyPress);
            this.mnNotario.CampoTexto.DoubleClick += new EventHandler(mnNotario_DoubleClick);
            this.mnNotario.CampoTexto.KeyPress += new KeyPressEventHandler(mnNotario_KeyPress);
            // Gives the panel handlers an entity to write codes into before cargarDatos runs.
            poder = new poderes();
        }

        /// <summary>
        /// With ini true it fills the tipoPoder list, adds the menu and event to edit that list,
        /// and gives Ubicación a fixed three-item list; with false it only reloads tipoPoder after
        /// the list was edited.
        /// </summary>
        private void RellenarCombos(bool ini = false)
        {
            if (ini)
            {
                mnTipoPoder.CampoCombo.AsignarDataSource(ServicioComun.obtenerComboValores(instancia, "poderes", "tipoPoder"));

                mnTipoPoder.crearContextMenu("Modificar Lista Selección...", CampoCombo_OnAnhadirElementoCombo);
                mnTipoPoder.CampoCombo.OnAnhadirElementoCombo += new EventHandler(CampoCombo_OnAnhadirElementoCombo);

                ((ComboBox)this.mnUbiPoder.CampoCombo).DataSource = new List<string> { "En el Abogado", "En el Juzgado", "En el Procurador" };
            }
            else
                mnTipoPoder.CampoCombo.AsignarDataSource(ServicioComun.obtenerComboValores(instancia, "poderes", "tipoPoder"));
        }

        /// <summary>
        /// Loads the three panels for this record and registers a callback for when a panel's
        /// principal changes; the callbacks pass actualizar false, so they refresh the field and
        /// poder without writing a link.
        /// </summary>
        private void RejillasIni()
        {
            pnlPestañaClientes.CargarDatosPoder(contexto, inumpoder);
            pnlPestañaClientes.SetHandlerForCambioPrincipal((object o, EventArgs e) => { actualizarCampoPrincipal(campos.Cliente, pnlPestañaClientes.icodprincipal, false, false); }, false);

            pnlPestañaAbogados.CargarDatos(contexto, inumpoder, pnlPestañaAbogadosProcuradores.ETipo.AbogadosPoder);
            pnlPestañaAbogados.SetHandlerForCambioPrincipal((object o, EventArgs e) => { actualizarCampoPrincipal(campos.Abogado, pnlPestañaAbogados.icodprincipal, false, false); }, false);

            pnlPestañaProcuradores.CargarDatos(contexto, inumpoder, pnlPestañaAbogadosProcuradores.ETipo.ProcuradoresPoder);
            pnlPestañaProcuradores.SetHandlerForCambioPrincipal((object o, EventArgs e) => { actualizarCampoPrincipal(campos.Procurador, pnlPestañaProcuradores.icodprincipal, false, false); }, false);
        }

        /// <summary>
        /// Only the Documentación tab loads on demand, each time it is selected; the other panels
        /// were loaded once in RejillasIni.
        /// </summary>
        private void cargarRejillas()
        {
            pestañas pestAct = PestañaSeleccionada;

            switch (pestAct)
            {

                case pestañas.Documentación:
                    pnlPestañaDocumentacion.visibilidadBotonesPoderes = false;
                    pnlPestañaDocumentacion.CargarDatos(contexto, inumpoder, AdjuntosAuxiliar.TipoAdjunto.Poder);
                    // The client code comes from poder, so it reflects the principal client at the
                    // time the tab is opened.
                    pnlPestañaDocumentacion.codCliSubDirectorio = poder.icodcli;
                    break;
            }
        }



        /// <summary>
        /// Sets the code on poder, shows the name found for it, makes it the panel principal if
        /// forced or if the panel has none (-1), and writes the link when actualizar is true.
        /// </summary>
        private void actualizarCampoPrincipal(campos campo, int codigo, bool actualizar = false, bool forzarCambioPpal = false)
        {
            switch (campo)
            {
                case campos.Cliente:
                    // -1 means no client, stored as null.
                    poder.icodcli = (codigo != -1) ? codigo : (int?)null;
                    if (poder.icodcli != null)
                    {
                        clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, codigo,true);
                        mnCliente.Valor = cliente != null ? cliente.snombrecli : string.Empty;

                        // Without forcing, an existing panel principal is kept; only an empty
                        // panel takes this code.
                        if (forzarCambioPpal || pnlPestañaClientes.icodprincipal == -1)
                            pnlPestañaClientes.icodprincipal = (int)codigo;
                        if (actualizar)
                            ServicioPoderes.anhadirPoderACliente(instancia, numEmpresa, inumpoder, codigo);
                    }
                    else
                    {
                        // With no code, it falls back to the panel's selected row and saves that
                        // link; e.g. codigo -1 and selected 42 recurses with 42 and actualizar
                        // true. The recursion stops at once, since 42 is not -1.
                        if (pnlPestañaClientes.getIcodcliSeleccionado() != -1)
                            actualizarCampoPrincipal(campos.Cliente, pnlPestañaClientes.getIcodcliSeleccionado(), true);
                        else
                            mnCliente.Valor = string.Empty;
                    }
                    break;
                case campos.Abogado:
                    // Same steps as the client case, using the lawyer lookup and link.
                    poder.icodabo = (codigo != -1) ? codigo : (int?)null;
                    if (poder.icodabo != null)
                    {
                        abogados abogado = ServicioAbogados.buscarAbogado(instancia, numEmpresa, codigo);
                        mnAbogado.Valor = abogado != null ? abogado.snombreabo : string.Empty;

                        if (forzarCambioPpal || pnlPestañaAbogados.icodprincipal == -1)
                            pnlPestañaAbogados.icodprincipal = (int)codigo;
                        if (actualizar)
                            ServicioPoderes.anhadirAbogadoAPoder(instancia, numEmpresa, inumpoder, codigo);
                    }
                    else
                    {
                        if (pnlPestañaAbogados.getIcodSeleccionado() != -1)
                            actualizarCampoPrincipal(campos.Abogado, pnlPestañaAbogados.getIcodSeleccionado(), true);
                        else
                            mnAbogado.Valor = string.Empty;
                    }
                    break;

                
                case campos.Procurador:
                    // Same steps as the client case, for procuradores.
                    poder.icodpro = (codigo != -1) ? codigo : (int?)null;
                    if (poder.icodpro != null)
                    {
                        procurad procurador = ServicioProcuradores.buscarProcurador(instancia, numEmpresa, codigo);
                        mnProcurador.Valor = procurador != null ? procurador.snombrepro : string.Empty;

                        if (forzarCambioPpal || pnlPestañaProcuradores.icodprincipal == -1)
                            pnlPestañaProcuradores.icodprincipal = (int)codigo;
                        if (actualizar)
                            ServicioPoderes.anhadirProcuradorAPoder(instancia, numEmpresa, inumpoder, codigo);
                    }
                    else
                    {
                        if (pnlPestañaProcuradores.getIcodSeleccionado() != -1)
                            actualizarCampoPrincipal(campos.Procurador, pnlPestañaProcuradores.getIcodSeleccionado(), true);
                        else
                            mnProcurador.Valor = string.Empty;
                    }
                    break;

            }
        }

        /// <summary>
        /// A number with no stored record yields a new empty entity, so every field below is filled
        /// from defaults.
        /// </summary>
        private void cargarDatos()
        {
            poder = ServicioPoderes.buscarPoder(instancia, numEmpresa, inumpoder) ?? new poderes();

            mnNumPoder.Valor = poder.codigo;
            mnFechaPoder.Valor = poder.dfechapoder;
            mnProtocolo.Valor = poder.numproto;
            mnTipoPoder.Valor = poder.stipopoder;
            mnNotario.Valor = poder.snotario;

            // These may write links and notify when the stored record has no principal of that
            // kind.
            CargarClientePpal();
            CargarAbogadoPpal();
            CargarProcuPpal();

            mnDevueltoA.Valor = poder.perso4;
            mnFechaRecOrig.Valor = poder.persofecha1;
            mnFechaRecFoto.Valor = poder.persofecha2;
            mnFechaDevOrig.Valor = poder.persofecha3;
            mnUbiPoder.Valor = poder.ubicacionpoder;

            // Any nonzero stored value selects Notarial.
            ActualizarRadioButtons(Convert.ToBoolean(poder.notarial));

            // Notes that cannot be set as RTF are shown as plain text.
            try { this.txtNotas1.TextoRtf = poder.notas; }
            catch { this.txtNotas1.TextoPlano = poder.notas; }

            // Set only after every field is filled, so Initialized() reports a fully loaded form.
            fInitialized = true;
        }

        /// <summary>
        /// Passes the stored principal to the panel; if the record has none, the panel's own
        /// principal is promoted with ModificarPrincipal, which saves the link and notifies. If the
        /// panel has none either, actualizarCampoPrincipal falls back to its selected row.
        /// </summary>
        private void CargarClientePpal()
        {
            pnlPestañaClientes.actualizarCodPrincipal(poder.icodcli);
            if (!poder.icodcli.HasValue)
                ModificarPrincipal(campos.Cliente, pnlPestañaClientes.icodprincipal);
        }

        private void CargarAbogadoPpal()
        {
            pnlPestañaAbogados.actualizarCodPrincipal(poder.icodabo);
            if (!poder.icodabo.HasValue)
                ModificarPrincipal(campos.Abogado, pnlPestañaAbogados.icodprincipal);
        }


        private void CargarProcuPpal()
        {
            pnlPestañaProcuradores.actualizarCodPrincipal(poder.icodpro);
            if (!poder.icodpro.HasValue)
                ModificarPrincipal(campos.Procurador, pnlPestañaProcuradores.icodprincipal);
        }

        private bool fInitialized = false;
        public bool Initialized() { return fInitialized; }


        /// <summary>
        /// Copies the editable fields back into poder and saves it; the principal codes are already
        /// on poder from actualizarCampoPrincipal.
        /// </summary>
        private void guardarDatos()
        {
            poder.codigo = (string)mnNumPoder.Valor;
            poder.dfechapoder = (DateTime?)mnFechaPoder.Valor;
            // Protocol is optional; a null value is saved as null, otherwise converted to int.
            poder.numproto = (mnProtocolo.Valor == null) ? (int?)null : Convert.ToInt32(mnProtocolo.Valor);
            poder.stipopoder = (string)mnTipoPoder.Valor;
            poder.snotario = (string)mnNotario.Valor;
            poder.perso4 = (string)mnDevueltoA.Valor;
            poder.persofecha1 = (DateTime?)mnFechaRecOrig.Valor;
            poder.persofecha2 = (DateTime?)mnFechaRecFoto.Valor;
            poder.persofecha3 = (DateTime?)mnFechaDevOrig.Valor;
            // Stored as 1 for Notarial and 0 for Apud Acta.
            poder.notarial = Convert.ToInt16(claseNotarial);
            poder.ubicacionpoder = (string)mnUbiPoder.Valor;

            // Keeps RTF when the editor can give it, else plain text.
            try { poder.notas = txtNotas1.TextoRtf; }
            catch { poder.notas = txtNotas1.TextoPlano; }
            

            ServicioPoderes.actualizarPoder(instancia, numEmpresa, poder);
        }

        /// <summary>
        /// Each key groups a panel with this form; the keys must match those in ModificarPrincipal
        /// and recibirAvisoActualizacion.
        /// </summary>
        private void CrearRelacionesActualizacion()
        {
            notificador = new ActuNotificador();
            List<Control> lista = new List<Control> { pnlPestañaClientes, this };
            notificador.anhadirListaControles("clientes", lista);
            lista = new List<Control> { pnlPestañaAbogados, this };
            notificador.anhadirListaControles("abogados", lista);
            lista = new List<Control> { pnlPestañaProcuradores, this };
            notificador.anhadirListaControles("procuradores", lista);
        }

        /// <summary>
        /// Saves the key so notificarAvisoActualizacion can send it.
        /// </summary>
        private void cambioElementoPrincipal(string tipoElemento)
        {
            tipoCambio = tipoElemento;
            notificarAvisoActualizacion();
        }

        /// <summary>
        /// Notifica a los controles necesarios.
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            if (notificador != null)
                notificador.notificarAvisoActualizacion(this, tipoCambio);
        }


        /// <summary>
        /// Recibe el notificador de cambios.
        /// </summary>
        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }
        /// <summary>
        /// Fills a principal field only while it is empty, so a principal already shown is never
        /// replaced by a broadcast; no link is written here.
        /// </summary>
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            switch (tipoActualizacion)
            {
                case "clientes":
                    if (string.IsNullOrEmpty(((string)mnCliente.Valor)))
                        actualizarCampoPrincipal(campos.Cliente, pnlPestañaClientes.getIcodcliSeleccionado());
                    break;

                case "abogados":
                    if (string.IsNullOrEmpty(((string)mnAbogado.Valor)))
                        actualizarCampoPrincipal(campos.Abogado, pnlPestañaAbogados.getIcodSeleccionado());
                    break;

                case "procuradores":
                    if (string.IsNullOrEmpty(((string)mnProcurador.Valor)))
                        actualizarCampoPrincipal(campos.Procurador, pnlPestañaProcuradores.getIcodSeleccionado());
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Saves the link (actualizar true) and then broadcasts under the matching key so
        /// registered controls can refresh.
        /// </summary>
        private void ModificarPrincipal(campos campo, int codigo, bool forzarCambioPpal = false)
        {
            actualizarCampoPrincipal(campo, codigo, true, forzarCambioPpal);
            switch (campo)
            {
                case campos.Cliente:
                    cambioElementoPrincipal("clientes");
                    break;
                case campos.Abogado:
                    cambioElementoPrincipal("abogados");
                    break;
                case campos.Procurador:
                    cambioElementoPrincipal("procuradores");
                    break;
            }
        }

        /// <summary>
        /// Only the Notes caption comes from the configured labels; the other tabs keep their
        /// designer text.
        /// </summary>
        private void PonerEtiquetasTab()
        {
            pgNotas.Text = AppContext.AppContext.EtiquetasIni.ExpNotas;
        }

        /// <summary>
        /// Sets both buttons explicitly. Setting rClaseNotarial raises its CheckedChanged, which
        /// calls back here with the same value, and stops because nothing changes again.
        /// </summary>
        private void ActualizarRadioButtons(bool valor)
        {
            claseNotarial = valor;
            if (claseNotarial)
            {
                rClaseNotarial.Checked = true;
                rClaseNoNotarial.Checked = false;
            }
            else
            {
                rClaseNotarial.Checked = false;
                rClaseNoNotarial.Checked = true;
            }
        }

        #region EVENTOS

        /// <summary>
        /// All loading is done here, after the controls exist.
        /// </summary>
        private void frmEditarPoder_Load(object sender, System.EventArgs e)
        {
            inicializar();
        }

        /// <summary>
        /// Also wired to the form's OnAceptar event. An empty code shows a message and keeps the
        /// form open; on success, DialogResult OK closes a modal form, and FormClosing then keeps
        /// the record.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty((string)mnNumPoder.Valor))
            {
                guardarDatos();
                this.DialogResult = DialogResult.OK;
            }
            else { MessageBox.Show("El código es obligatorio."); }
        }

        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            cargarRejillas();
        }

        /// <summary>
        /// Opens the menu from the button's bottom-right corner, dropping below and to the left.
        /// </summary>
        private void btnOpciones_Click(object sender, EventArgs e)
        {
            this.mnuOpciones.Show(btnOpciones, new Point(btnOpciones.Width, btnOpciones.Height), ToolStripDropDownDirection.BelowLeft);
        }

        /// <summary>
        /// Takes the address from a TextEdit sender if it has text; called from the menu item, the
        /// sender is a ToolStripMenuItem, the cast fails and the address stays empty.
        /// </summary>
        private void mandarCorreo(object sender)
        {
            string correoElectronico = "";
            try
            {
                TextEdit txt = (TextEdit)sender;
                if (!string.IsNullOrEmpty(txt.Text))
                    correoElectronico = txt.Text;
            }
            catch { }
            
            EnviarDatos.EnviarCorreo(numEmpresa, operador, correoElectronico);
        }

        private void nuevoCorreoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mandarCorreo(sender);
        }

        private void imprimirEnWordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Opens a single-choice client picker with an add button; on OK the choice becomes the
        /// forced principal and is saved.
        /// </summary>
        private void mnCliente_DoubleClick(object sender, EventArgs e)
        {
            using (frmSeleccionarFicha frmSel = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, false))
            {
                frmSel.MostrarBotonAltas = true;
                frmSel.seleccionMultiple = false;
                if (frmSel.ShowDialog() == DialogResult.OK)
                {
                    ModificarPrincipal(campos.Cliente, frmSel.icodcliSeleccionado, true);
                }
            }
        }

        /// <summary>
        /// A printable key opens the picker seeded with that character; control keys such as
        /// Backspace are ignored.
        /// </summary>
        private void mnCliente_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                using (frmSeleccionarFicha frmSel = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, false))
                {
                    frmSel.txtIniTecleado = e.KeyChar.ToString();
                    if (frmSel.ShowDialog() == DialogResult.OK)
                    {
                        ModificarPrincipal(campos.Cliente, frmSel.icodcliSeleccionado, true);
                    }
                }
            }
        }

        /// <summary>
        /// Lawyer picker; on OK the choice is the forced principal.
        /// </summary>
        private void mnAbogado_DoubleClick(object sender, EventArgs e)
        {
            using (Comun.Seleccion.frmSeleccionarFichero frmSel = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.Abogados))
            {
                if (frmSel.ShowDialog() == DialogResult.OK)
                {
                    ModificarPrincipal(campos.Abogado, frmSel.getIdSeleccionado(), true);
                }
            }
        }

        /// <summary>
        /// As with the client field, the typed character seeds the picker's search.
        /// </summary>
        private void mnAbogado_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                using (Comun.Seleccion.frmSeleccionarFichero frmSel = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.Abogados))
                {
                    frmSel.txtIniTecleado = e.KeyChar.ToString();
                    if (frmSel.ShowDialog() == DialogResult.OK)
                    {
                        ModificarPrincipal(campos.Abogado, frmSel.getIdSeleccionado(), true);
                    }
                }
            }
        }

        /// <summary>
        /// Procurador picker; on OK the choice is the forced principal.
        /// </summary>
        private void mnProcurador_DoubleClick(object sender, EventArgs e)
        {
            using (Comun.Seleccion.frmSeleccionarFichero frmSel = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.Procuradores))
            {
                if (frmSel.ShowDialog() == DialogResult.OK)
                {
                    ModificarPrincipal(campos.Procurador, frmSel.getIdSeleccionado(), true);
                }
            }
        }

        /// <summary>
        /// The typed character seeds the procurador picker.
        /// </summary>
        private void mnProcurador_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                using (Comun.Seleccion.frmSeleccionarFichero frmSel = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.Procuradores))
                {
                    frmSel.txtIniTecleado = e.KeyChar.ToString();
                    if (frmSel.ShowDialog() == DialogResult.OK)
                    {
                        ModificarPrincipal(campos.Procurador, frmSel.getIdSeleccionado(), true);
                    }
                }
            }
        }

        /// <summary>
        /// Wired to Click on Apud Acta and CheckedChanged on Notarial; both read
        /// rClaseNotarial.Checked, so the result is the same whichever fires.
        /// </summary>
        private void rClaseNotarial_Clicked(object sender, EventArgs e)
        {
            ActualizarRadioButtons(rClaseNotarial.Checked);
        }

        /// <summary>
        /// When configuracion.bverficper2 is nonzero the notary is picked from a list; otherwise
        /// the field turns editable for free typing.
        /// </summary>
        private void mnNotario_DoubleClick(object sender, EventArgs e)
        {
            if (configuracion.bverficper2 != 0)
            {
                using (Comun.Seleccion.frmSeleccionarFichero frmSel = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.Notarías))
                {
                    if (frmSel.ShowDialog() == DialogResult.OK)
                        mnNotario.Valor = frmSel.NombreFicheroSeleccionado;
                }
            }
            else
            {
                mnNotario.SoloLectura = false;
            }
        }

        /// <summary>
        /// Typing uses a different picker from double-click; with the setting at zero the field
        /// turns editable instead.
        /// </summary>
        private void mnNotario_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (configuracion.bverficper2 != 0)
            {
                if (!char.IsControl(e.KeyChar))
                {
                    using (Comun.Seleccion.frmSeleccionarPersoX frmSel = new Comun.Seleccion.frmSeleccionarPersoX(contexto, Comun.Seleccion.TipoPersoX.Perso2, -1, -1, true))
                    {
                        frmSel.txtIniTecleado = e.KeyChar.ToString();
                        if (frmSel.ShowDialog() == DialogResult.OK)
                        {
                            mnNotario.Valor = frmSel.persona;
                        }
                    }
                }
            }
            else
            {
                mnNotario.SoloLectura = false;
            }
        }

        private void btnPoder_Click(object sender, EventArgs e)
        {
            Comun.Seleccion.frmSeleccionarFichero frmSel = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.Poderes);
            frmSel.tipoVista = AuxiliarJuridico.TipoVista.SoloRejilla;
            frmSel.ShowDialog();
        }

        /// <summary>
        /// After the value list is edited, the combo is reloaded so new entries appear.
        /// </summary>
        private void CampoCombo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            frmSeleccionarComboValores frmAdd = new frmSeleccionarComboValores(instancia, 0, "poderes", "tipoPoder", null, null);
            frmAdd.ShowDialog();
            RellenarCombos(false);
        }

        /// <summary>
        /// Cancelling a new record deletes it and writes the counter as configuracion.INumPoder
        /// minus one, e.g. 57 becomes 56.
        /// </summary>
        private void frmEditarPoder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK && _esAlta)
            {
                ServicioPoderes.borrarPoder(instancia, numEmpresa, inumpoder);
                FactoriaDAOs.ComunDAO.actualizarCampoIntegerConfEmpresa(instancia, numEmpresa, "INumPoder", (int)this.configuracion.INumPoder - 1);
            }
        }

        #endregion EVENTOS
    }
}
