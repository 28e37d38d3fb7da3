/*
 * Shows one client obligation for editing and saves the edited copy back through the clients
 * service. The constructor takes the record id from a parameter dictionary and fills the
 * presentation combo. On Load the form runs, in order, CargarDatos (values), ponerEtiquetas (label
 * texts and rename menus), verCampos (company visibility settings) and the two combo initializers.
 * Aceptar builds a fresh entity with RecogerDatos, puts the stored id on it and calls
 * actualizarObligacion. The Presentada checkbox and the presentation date are kept in step by
 * three handlers that share flagRealizada.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.AppContext;
using Modelo;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioClientes;

namespace Comun
{
    /// <summary>
    /// The base class supplies OnAceptar and cerrarConEscape, which the designer code sets;
    /// OnAceptar is routed to the same handler as the Aceptar button.
    /// </summary>
    public class frmEditarObligacion : Controles.IxraLix.LorreVik
    {
        #region Variables

        /// <summary>
        /// Used for the combo lists and the user selector; CargarDatos, verCampos and Aceptar read
        /// AppContext.AppContext.instancia instead of this field.
        /// </summary>
        private string instancia;

        /// <summary>
        /// Passed to the user selector, to the presentation-list editor and to loadFromFile; the
        /// payment-list editor is given 0 instead.
        /// </summary>
        private int numEmpresa;

        /// <summary>
        /// True only while chkRealizada_CheckedChanged runs, so dtRealizacion_EditValueChanged does
        /// not tick the box again during that time.
        /// </summary>
        private bool flagRealizada = false;
        /// <summary>
        /// Filled by verCampos on every Load; nothing else in the form reads it.
        /// </summary>
        config configuracion;
        private TextBox txtModeloActual;
        private Label lblModeloDesc;
        private Label lblFecha;
        private Controles.NumericTextBox txtImporte;
        private Label lblPrevision;
        private Label lblCampo7;
        private DevExpress.XtraEditors.DateEdit dtFecha;
        private TextBox txtDescripcion;
        private Label label1;
        private TextBox txtNIF;
        private DevExpress.XtraEditors.DateEdit dtFechaRecepcion;
        private Label label2;
        private DevExpress.XtraEditors.DateEdit dtRealizacion;
        private Label label8;
        private CheckBox chkRealizada;
        private Label label12;
        private PictureBox pictureBox1;
        private DevExpress.XtraEditors.DateEdit dtPreparacion;
        private Label label3;
        private DevExpress.XtraEditors.DateEdit dtEnvioAutorizacion;
        private Label label4;
        private CheckBox chkPagada;
        private Label label5;
        private PictureBox pictureBox2;
        private Label label6;
        private Controles.CustomizableComboBox cbxFormaPresentacion;
        private Panel panel1;
        private Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnCancelar;
        private DevExpress.XtraEditors.SimpleButton btnAceptar;
        private Label lblUsuario;
        private Controles.IxraLix.MNTabControl mnTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabDatos;
        private Panel pnlDatos;
        private NumericUpDown upDownUsuario;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Panel pnlSupDatos;
        private Label lblImportecierre;
        private TextBox txtTipoObligacion;
        /// <summary>
        /// Key of the obligation being edited; RecogerDatos does not set it, so Aceptar copies it
        /// onto the outgoing entity.
        /// </summary>
        private int id;
        private Label lblCodigo;
        /// <summary>
        /// Taken from the service factory in the constructor and used for both the load and the
        /// update.
        /// </summary>
        private Modelo.Servicios.ServicioClientes.ServicioClientes Servicio;
        private TextBox txtCorreo;
        private Panel pnlInfDatos;
        private Panel pnlC3C4;
        private Panel pnlC4;
        private Label lbCampo4;
        private TextBox txtCampo4;
        private Panel pnlC3;
        private Label lbCampo3;
        private TextBox txtCampo3;
        private Panel pnlC1C2;
        private Panel pnlC2;
        private Label lbCampo2;
        private TextBox txtCampo2;
        private Panel pnlC1;
        private Label lbCampo1;
        private TextBox txtCampo1;
        private Panel pnlC5C6;
        private Panel pnlC6;
        private Label lbCampo6;
        private TextBox txtCampo6;
        private Panel pnlC5;
        private TextBox txtCampo5;
        private Label lbCampo5;
        private Controles.RichHtmlEditor txtnotas;
        private Comun.Seleccion.ctrlSeleccionUsuarios txtUsuario;
        private Label lblModeloNumero;
        private TextBox txtModeloNumero;
        private Label label9;
        private Controles.CustomizableComboBox cbxFormaPago;
        private Label label7;
        private DevExpress.XtraEditors.DateEdit dtGestion;
        #endregion

        #region Constructor

        /// <summary>
        /// parametros must be a Dictionary&lt;String, Object&gt; holding an "id" entry with a boxed
        /// int, or the casts below throw before the form is shown.
        /// </summary>
        public frmEditarObligacion(string instancia, int numEmpresa, object parametros)
        {
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            Servicio = Modelo.Factorias.Servicios.ServicioClientes;
            Dictionary<String, Object> parametrosRecibidos = (Dictionary<String, Object>)parametros;

            // Unboxing needs an int exactly; a long or a string under "id" throws
            // InvalidCastException.
            id = (int)parametrosRecibidos["id"];

            // Lets each tab page scroll when verCampos leaves more content than the page height.
            foreach (DevExpress.XtraTab.XtraTabPage xtPage in mnTabControl1.TabPages)
            {
                xtPage.AutoScroll = true;
            }

            // Se rellenan los combos antes de cargar los datos, para que al cargar se posicinen en el valor en cuestión
            rellenarCbxFormaPresentacion();
        }
        #endregion

        #region Eventos

        /// <summary>
        /// CargarDatos runs first, so the combos get their Text values before
        /// InicializaGestorFormaPresentacion and InicializaGestorFormaPago assign their data
        /// sources.
        /// </summary>
        private void frmEditarObligacion_Load(object sender, EventArgs e)
        {
            CargarDatos();
            ponerEtiquetas();
            verCampos();
            InicializaGestorFormaPresentacion();
            InicializaGestorFormaPago();
        }

        /// <summary>
        /// Fills the eight editable labels from EtiquetasIni and gives each one a context menu
        /// whose handler shows a rename dialog, then saves the new text in memory and under section
        /// "FormCliModOblig".
        /// </summary>
        private void ponerEtiquetas()
        {
            lblImportecierre.Text = AppContext.AppContext.EtiquetasIni.ObliTipo;
            lblCodigo.Text = AppContext.AppContext.EtiquetasIni.ObliCodigo;

            lbCampo1.Text = AppContext.AppContext.EtiquetasIni.ObliCampo1;
            lbCampo2.Text = AppContext.AppContext.EtiquetasIni.ObliCampo2;
            lbCampo3.Text = AppContext.AppContext.EtiquetasIni.ObliCampo3;
            lbCampo4.Text = AppContext.AppContext.EtiquetasIni.ObliCampo4;
            lbCampo5.Text = AppContext.AppContext.EtiquetasIni.ObliCampo5;
            lbCampo6.Text = AppContext.AppContext.EtiquetasIni.ObliCampo6;

            // One local shared by every menu handler; each handler sets it from its own captured
            // ctr before reading it.
            Label lblLabel;


            // Only the keys are iterated; the eight labels must be distinct or Add throws
            // ArgumentException.
            Dictionary<Label, string> lblControles = new Dictionary<Label, string>();
            lblControles.Add(lblImportecierre, lblImportecierre.Name);
            lblControles.Add(lblCodigo, lblCodigo.Name);
            lblControles.Add(lbCampo1, lbCampo1.Name);
            lblControles.Add(lbCampo2, lbCampo2.Name);
            lblControles.Add(lbCampo3, lbCampo3.Name);
            lblControles.Add(lbCampo4, lbCampo4.Name);
            lblControles.Add(lbCampo5, lbCampo5.Name);
            lblControles.Add(lbCampo6, lbCampo6.Name);

            foreach (Control ctr in lblControles.Keys)
            {
                // Exact type test, so a control derived from Label would get no menu; all eight
                // are plain Label instances.
                if (ctr.GetType() == typeof(Label))
                {
                    CrearContextMenuEtiqueta((Label)ctr, "Modificar etiqueta...", (sender, args) =>
                    {
                        lblLabel = (Label)ctr;
                        Controles.frmCambiarLabel frmCambLbl = new Controles.frmCambiarLabel(lblLabel.Text);
                        if (frmCambLbl.ShowDialog() == DialogResult.OK)
                        {
                            lblLabel.Text = frmCambLbl.Texto;

                            // Tipo and código labels are matched by Name and saved under their own
                            // keys; the six free-field labels fall to the else branch.
                            if (lblLabel.Name == lblImportecierre.Name)
                            {
                                AppContext.AppContext.EtiquetasIni.ObliTipo = frmCambLbl.Texto;
                                AppContext.AppContext.EtiquetasIni.cambiarValor("FormCliModOblig", "tipo", frmCambLbl.Texto);
                            }
                            else if (lblLabel.Name == lblCodigo.Name)
                            {
                                AppContext.AppContext.EtiquetasIni.ObliCodigo = frmCambLbl.Texto;
                                AppContext.AppContext.EtiquetasIni.cambiarValor("FormCliModOblig", "codigo", frmCambLbl.Texto);
                            }
                            else
                            {
                                // Stays -1 if the label matches none of the six, and then nothing
                                // is written. Renaming lbCampo3 sets i to 3 and writes key
                                // "Campo3".
                                int i = -1;

                                if (lbCampo1.Equals(lblLabel))
                                {
                                    AppContext.AppContext.EtiquetasIni.ObliCampo1 = frmCambLbl.Texto;
                                    i = 1;
                                }
                                else if (lbCampo2.Equals(lblLabel))
                                {
                                    AppContext.AppContext.EtiquetasIni.ObliCampo2 = frmCambLbl.Texto;
                                    i = 2;
                                }
                                else if (lbCampo3.Equals(lblLabel))
                                {
                                    AppContext.AppContext.EtiquetasIni.ObliCampo3 = frmCambLbl.Texto;
                                    i = 3;
                                }
                                else if (lbCampo4.Equals(lblLabel))
                                {
                                    AppContext.AppContext.EtiquetasIni.ObliCampo4 = frmCambLbl.Texto;
                                    i = 4;
                                }
                                else if (lbCampo5.Equals(lblLabel))
                                {
                                    AppContext.AppContext.EtiquetasIni.ObliCampo5 = frmCambLbl.Texto;
                                    i = 5;
                                }
                                else if (lbCampo6.Equals(lblLabel))
                                {
                                    AppContext.AppContext.EtiquetasIni.ObliCampo6 = frmCambLbl.Texto;
                                    i = 6;
                                }

                                if (i > -1)
                                {
                                    AppContext.AppContext.EtiquetasIni.cambiarValor("FormCliModOblig", "Campo" + i, frmCambLbl.Texto);
                                }
                                
                            }
                        }
                    });

                }
            }

        }
        /// <summary>
        /// Reads the company configuration and hides each optional field, the tipo row, the whole
        /// Datos tab, the NIF pair and the envío-autorización pair according to its flags.
        /// </summary>
        private void verCampos()
        {
            configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(Comun.AppContext.AppContext.instancia, Comun.AppContext.AppContext.numEmpresa);
            pnlC1.Visible = configuracion.bvercampo1oblig;
            pnlC2.Visible = configuracion.bvercampo2oblig;
            pnlC3.Visible = configuracion.bvercampo3oblig;
            pnlC4.Visible = configuracion.bvercampo4oblig;
            pnlC5.Visible = configuracion.bvercampo5oblig;
            pnlC6.Visible = configuracion.bvercampo6oblig;
            pnlSupDatos.Visible = configuracion.bVerTipoObligacion;
            tabDatos.PageVisible = configuracion.VerPestañaDatosObligacion;
            lblCampo7.Visible = configuracion.bVerDniObligacion;
            txtNIF.Visible = configuracion.bVerDniObligacion;
            label4.Visible = configuracion.bVerFechaEnvioObligacion;
            dtEnvioAutorizacion.Visible = configuracion.bVerFechaEnvioObligacion;

            // With both optional controls at the bottom of panel2 hidden, panel2 shrinks from 179
            // to 144 pixels and the tab control moves up from y 304 to 275 and grows from 198 to
            // 230, so its bottom edge goes from 502 to 505.
            if ((!txtNIF.Visible) && (!dtEnvioAutorizacion.Visible))
            {
                panel2.Size = new Size(608, 144);
                mnTabControl1.Size = new Size(603, 230);
                mnTabControl1.Location = new Point(7, 275);
            }

            // Esconder panel entero
            if (!pnlC1.Visible && !pnlC2.Visible)
                pnlC1C2.Visible = false;

            // The pair panels are docked Top inside pnlInfDatos, so hiding an empty pair lets the
            // rows below it move up.
            if (!pnlC3.Visible && !pnlC4.Visible)
                pnlC3C4.Visible = false;

            if (!pnlC5.Visible && !pnlC6.Visible)
                pnlC5C6.Visible = false;
        }

        /// <summary>
        /// Replaces any context menu the label already had with a single-item menu that calls
        /// handler.
        /// </summary>
        public void CrearContextMenuEtiqueta(Label lblCampo, string texto, EventHandler handler)
        {
            ContextMenu ctxMenu = new ContextMenu(); // Definir control contextMenu con las tres opciones en su interior
            MenuItem mnuItem = new MenuItem(texto, handler);
            ctxMenu.MenuItems.Add(mnuItem);

            lblCampo.ContextMenu = ctxMenu;  // Asignar el menuStrip al TextBox
        }

        /// <summary>
        /// The combo's add-element event and its right-click menu both call the same handler, so
        /// either one opens the list editor. This must run only once, because each call attaches
        /// the handler again.
        /// </summary>
        private void InicializaGestorFormaPresentacion()
        {
            // Informar el control Customizable de la forma de presentación
            cbxFormaPresentacion.AsignarDataSource(Modelo.Factorias.Servicios.ServicioObligaciones.obtenerListaFormasPresentacion(instancia));
            // Setear el método del evento OnAnhadirElemento del Control para poder anhadir o editar la 
            // lista de formas de presentación.
            cbxFormaPresentacion.OnAnhadirElementoCombo += ComboLista_OnAnhadirElementoFormaPresentacion;
            // Crear menú contextual para añadir nuevo elemento a la lista del combo
            MenuItem mnuItemFormaPresentacion = crearContextMenu(cbxFormaPresentacion, "Modificar selección...", ComboLista_OnAnhadirElementoFormaPresentacion);
        }

        /// <summary>
        /// sender is either the combo itself (its own event) or the MenuItem (context menu); in the
        /// second case the combo is taken from the menu's SourceControl.
        /// </summary>
        private void ComboLista_OnAnhadirElementoFormaPresentacion(object sender, EventArgs e)
        {
            var comboPlataforma = ((sender is Controles.CustomizableComboBox)
                ? (Controles.CustomizableComboBox)sender
                : (Controles.CustomizableComboBox)(((MenuItem)sender).Parent as ContextMenu).SourceControl);

            // Returns without action when no combo could be resolved.
            if (comboPlataforma == null) return;

            string tipoFichero = "";
            List<string> valoresComboOriginal = null;

            // Crear el nuevo elemento
            if (comboPlataforma.Name == cbxFormaPresentacion.Name)
            {
                // Acceso al fichero que contiene la info del combo.
                tipoFichero = Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.FormasDePresentacion);

                // The current list is passed to the editor so it starts from the existing entries.
                valoresComboOriginal = Modelo.Factorias.Servicios.ServicioObligaciones.obtenerListaFormasPresentacion(instancia);
            }
            else
            {
                // Any other combo returns here without opening the editor.
                return;
            }

            // The dialog result is not checked, so the cache clear and the reload below run
            // whether the user accepts or cancels.
            frmSeleccionarComboValores frmSelCmbVal = new frmSeleccionarComboValores(instancia, numEmpresa, tipoFichero, valoresComboOriginal);
            frmSelCmbVal.ShowDialog();

            // Borra el caché de la lista de formas para forzar a que al cargar de nuevo la misma obtenga nuevamente
            // la lista actualizada con el nuevo elemento creado.
            Modelo.Factorias.Servicios.ServicioObligaciones.BorrarCacheListaFormasPresentacion(instancia);
            // Crear nuevamente la lista del combo
            List<string> nuevaListaCombo = Modelo.Factorias.Servicios.ServicioHistorial.loadFromFile(instancia, numEmpresa, tipoFichero);
            // An empty file leaves the combo with its previous items.
            if (nuevaListaCombo.Count < 1) { return; }
            // Refrescar el combo con el nuevo elemento
            comboPlataforma.AsignarDataSource(nuevaListaCombo);

        }
        /// <summary>
        /// Same pattern as the presentation combo, but the list is keyed by "obligaciones" and
        /// "pago" in ServicioComun.
        /// </summary>
        private void InicializaGestorFormaPago()
        {
            // Informar el control Customizable de la forma de pago
            cbxFormaPago.AsignarDataSource(Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "obligaciones","pago"));
            // Setear el método del evento OnAnhadirElemento del Control para poder anhadir o editar la 
            // lista de formas de pago.
            cbxFormaPago.OnAnhadirElementoCombo += ComboLista_OnAnhadirElementoFormaPago;
            // Crear menú contextual para añadir nuevo elemento a la lista del combo
            MenuItem mnuItemFormaPago = crearContextMenu(cbxFormaPago, "Modificar selección...", ComboLista_OnAnhadirElementoFormaPago);
        }
        /// <summary>
        /// Unlike the presentation handler, this one opens the editor for whichever combo was
        /// resolved and clears no cache before reloading.
        /// </summary>
        private void ComboLista_OnAnhadirElementoFormaPago(object sender, EventArgs e)
        {
            var comboPlataforma = ((sender is Controles.CustomizableComboBox)
               ? (Controles.CustomizableComboBox)sender
               : (Controles.CustomizableComboBox)(((MenuItem)sender).Parent as ContextMenu).SourceControl);

            if (comboPlataforma == null) return;

            // Crear el nuevo elemento
             frmSeleccionarComboValores frmSelCmbVal = new frmSeleccionarComboValores(instancia, 0, "obligaciones", "pago");
            // Modal; the list is read again afterwards whatever the user chose.
            frmSelCmbVal.ShowDialog();
            
            // Re-read through the same call used at initialization, so the combo shows any entry
            // added in the editor.
            List<string> nuevaListaCombo = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, "obligaciones", "pago");
            if (nuevaListaCombo.Count < 1) { return; }
            // Refrescar el combo con el nuevo elemento
            comboPlataforma.AsignarDataSource(nuevaListaCombo);
        }
        /// <summary>
        /// Same as CrearContextMenuEtiqueta but for any control, and it returns the created item.
        /// </summary>
        public MenuItem crearContextMenu(Control ctlControl, string texto, EventHandler handler)
        {
            ContextMenu ctxMenu = new ContextMenu();
            MenuItem mnuItem = new MenuItem(texto, handler);
            ctxMenu.MenuItems.Add(mnuItem);

            ctlControl.ContextMenu = ctxMenu;
            return mnuItem;
        }
        /// <summary>
        /// Also reached through the form's OnAceptar event, which the designer wires to this
        /// handler.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {

            Aceptar();
        }

        /// <summary>
        /// Unticking clears the presentation date. Ticking does not set a date here;
        /// chkRealizada_Click does that, and only for user clicks.
        /// </summary>
        private void chkRealizada_CheckedChanged(object sender, EventArgs e)
        {
            // While this handler clears the date, the flag keeps dtRealizacion_EditValueChanged from
            // ticking the box again.
            if (!flagRealizada)
            {
                flagRealizada = true;

                if (!chkRealizada.Checked)
                {
                    dtRealizacion.EditValue = null;
                }
                flagRealizada = false;
            }
        }

        /// <summary>
        /// Setting a presentation date, including while loading, ticks the Presentada box.
        /// </summary>
        private void dtRealizacion_EditValueChanged(object sender, EventArgs e)
        {
            // Example: a record loaded with realizada false but a fecharealizada value ends up
            // with the box ticked once the date is assigned.
            if (!flagRealizada && ObtenerFecha(dtRealizacion).HasValue)
                chkRealizada.Checked = true;
        }

        /// <summary>
        /// WinForms toggles Checked before raising Click, so Checked already holds the new state
        /// here. Setting Checked in code raises no Click, so loading never stamps a date.
        /// </summary>
        private void chkRealizada_Click(object sender, EventArgs e)
        {
            if (chkRealizada.Checked)
            {
                // Stores the current date and time; ObtenerFecha later keeps only the date. This
                // raises dtRealizacion_EditValueChanged, which leaves the already-ticked box as it
                // is.
                dtRealizacion.EditValue = DateTime.Now;
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Fills every control from the stored obligation. If the service returns null, the
        /// controls keep their designer defaults and the user selector is not initialized.
        /// </summary>
        private void CargarDatos()
        {
            clientesobligdetalles obligacionCliente = Servicio.obtenerObligacionCliente(
                AppContext.AppContext.instancia,
                AppContext.AppContext.numEmpresa,
                this.id);


            if (obligacionCliente == null) return;

            dtFecha.DateTime = obligacionCliente.fecha;
            txtModeloActual.Text = obligacionCliente.modelo;
            txtModeloNumero.Text = obligacionCliente.ModOblig;
            txtDescripcion.Text = obligacionCliente.obligacion;
            txtNIF.Text = obligacionCliente.dni;
            txtCorreo.Text = obligacionCliente.codigo;
            // Optional dates are assigned only when present; otherwise the editor keeps its null
            // value and ObtenerFecha returns null for it.
            if (obligacionCliente.fecharecepcion.HasValue) dtFechaRecepcion.DateTime = obligacionCliente.fecharecepcion.Value;
            if (obligacionCliente.fechapreparacion.HasValue) dtPreparacion.DateTime = obligacionCliente.fechapreparacion.Value;
            // Runs before the presentation date is set at the end of this block, so that date can
            // still tick the box afterwards.
            chkRealizada.Checked = obligacionCliente.realizada == true;
            if (obligacionCliente.fechaautorizacion.HasValue) dtEnvioAutorizacion.DateTime = obligacionCliente.fechaautorizacion.Value;
            if (obligacionCliente.fechagestion.HasValue) dtGestion.DateTime = obligacionCliente.fechagestion.Value;
            if (obligacionCliente.fecharealizada.HasValue) dtRealizacion.DateTime = obligacionCliente.fecharealizada.Value;
            // Set through Text, so a stored value that is not in the list is still shown and is
            // saved back unchanged.
            cbxFormaPresentacion.Text = obligacionCliente.presentado;
            cbxFormaPago.Text = obligacionCliente.pago;

            // Only 1 ticks the box; any other number shows unticked and is saved back as 0.
            chkPagada.Checked = obligacionCliente.cobrada == 1 ? true : false;
            // Written with ToString in the current culture; RecogerDatos parses it back with
            // double.TryParse in the same culture.
            if (obligacionCliente.resultado.HasValue) txtImporte.Text = obligacionCliente.resultado.Value.ToString();
            txtTipoObligacion.Text = obligacionCliente.tipo;
            txtCampo1.Text = obligacionCliente.campo1;
            txtCampo2.Text = obligacionCliente.campo2;
            txtCampo3.Text = obligacionCliente.campo3;
            txtCampo4.Text = obligacionCliente.campo4;
            txtCampo5.Text = obligacionCliente.campo5;
            txtCampo6.Text = obligacionCliente.campo6;

            Comun.Auxiliar.ManualBindings.asignarNota(txtnotas, (obligacionCliente.notas == null ? null : obligacionCliente.notas));

            // The selector options are set before inicializar, and the stored user is assigned
            // last. A null codsubusu leaves the designer default of 0.
            txtUsuario.MostrarListaUsuarios_OnDblClick = true;
            txtUsuario.MostrarListaUsuarios_OnKeyDown = true;
            txtUsuario.inicializar(instancia, numEmpresa);
            if (obligacionCliente.codsubusu != null)
                txtUsuario.Usuario = obligacionCliente.codsubusu.Value;
        }

        /// <summary>
        /// Builds a new entity from the controls alone; id is left unset for the caller.
        /// </summary>
        private clientesobligdetalles RecogerDatos()
        {
            var obligacionCliente = new clientesobligdetalles();

            // .Date drops any time part taken from the editor.
            obligacionCliente.fecha = dtFecha.DateTime.Date;
            obligacionCliente.obligacion = txtDescripcion.Text; ;
            obligacionCliente.modelo = txtModeloActual.Text;
            obligacionCliente.ModOblig = txtModeloNumero.Text;
            obligacionCliente.dni = txtNIF.Text;
            obligacionCliente.codigo = txtCorreo.Text;
            obligacionCliente.fecharecepcion = ObtenerFecha(dtFechaRecepcion);
            obligacionCliente.fechapreparacion = ObtenerFecha(dtPreparacion);
            obligacionCliente.fecharealizada = ObtenerFecha(dtRealizacion);
            obligacionCliente.fechaautorizacion = ObtenerFecha(dtEnvioAutorizacion);
            obligacionCliente.fechagestion = ObtenerFecha(dtGestion);
            obligacionCliente.realizada = chkRealizada.Checked;
            obligacionCliente.presentado = cbxFormaPresentacion.Text; 
            obligacionCliente.pago = cbxFormaPago.Text;
            // Stored as 0 or 1 in a 16-bit value, matching the == 1 test in CargarDatos.
            obligacionCliente.cobrada = Convert.ToInt16(chkPagada.Checked ? 1 : 0);

            double resultado = 0;
            // Empty or unparsable text saves a null amount instead of 0.
            if (double.TryParse(txtImporte.Text, out resultado)) obligacionCliente.resultado = resultado;
            else obligacionCliente.resultado = null;

            obligacionCliente.tipo = txtTipoObligacion.Text;
            obligacionCliente.campo1 = txtCampo1.Text;
            obligacionCliente.campo2 = txtCampo2.Text;
            obligacionCliente.campo3 = txtCampo3.Text;
            obligacionCliente.campo4 = txtCampo4.Text;
            obligacionCliente.campo5 = txtCampo5.Text;
            obligacionCliente.campo6 = txtCampo6.Text;
            obligacionCliente.notas = txtnotas.TextoRtf;
            obligacionCliente.codsubusu = Convert.ToInt32(txtUsuario.Usuario);
            return obligacionCliente;
        }

        /// <summary>
        /// RecogerDatos runs outside the try, so only the service call's exceptions are caught.
        /// </summary>
        private void Aceptar()
        {
            clientesobligdetalles oblig = RecogerDatos();
            oblig.id = id;
            try
            {

                Servicio.actualizarObligacion(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, oblig);

                // Assigning DialogResult closes a modal form; when the update throws, the message
                // is shown and the form stays open with the user's entries.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// DateTime.MinValue is the value the code treats as an empty editor. Any other value
        /// returns its date at midnight; for example, 15:30 on a given day returns 00:00 of that
        /// day.
        /// </summary>
        private DateTime? ObtenerFecha(DevExpress.XtraEditors.DateEdit editor)
        {
            if (!editor.DateTime.Equals(DateTime.MinValue))
                return editor.DateTime.Date;
            else
                return null;
        }

        /// <summary>
        /// Replaces the five designer items with the service list, so CargarDatos can select an
        /// existing entry by its text.
        /// </summary>
        private void rellenarCbxFormaPresentacion()
        {
            List<String> formas = Modelo.Factorias.Servicios.ServicioObligaciones.obtenerListaFormasPresentacion(instancia);
            cbxFormaPresentacion.Items.Clear();
            foreach (String forma in formas)
            {
                cbxFormaPresentacion.Items.Add(forma);
            }
        }

        #endregion

        #region Designer


        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the component container when disposing is true, then lets the base form dispose
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control. The cancel button carries DialogResult.Cancel and is
        /// also the form's CancelButton, so Escape or Cancel closes the form without saving.
        /// Checkbox, date, accept and Load handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtModeloActual = new System.Windows.Forms.TextBox();
            this.lblModeloDesc = new System.Windows.Forms.Label();
            this.lblFecha = new System.Windows.Forms.Label();
            this.txtImporte = new Controles.NumericTextBox();
            this.lblPrevision = new System.Windows.Forms.Label();
            this.lblCampo7 = new System.Windows.Forms.Label();
            this.dtFecha = new DevExpress.XtraEditors.DateEdit();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNIF = new System.Windows.Forms.TextBox();
            this.dtFechaRecepcion = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.dtRealizacion = new DevExpress.XtraEditors.DateEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.chkRealizada = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dtPreparacion = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.dtEnvioAutorizacion = new DevExpress.XtraEditors.DateEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.chkPagada = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxFormaPresentacion = new Controles.CustomizableComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblModeloNumero = new System.Windows.Forms.Label();
            this.txtModeloNumero = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.dtGestion = new DevExpress.XtraEditors.DateEdit();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtCorreo = new System.Windows.Forms.TextBox();
            this.cbxFormaPago = new Controles.CustomizableComboBox();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtUsuario = new Comun.Seleccion.ctrlSeleccionUsuarios();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.mnTabControl1 = new Controles.IxraLix.MNTabControl();
            this.tabDatos = new DevExpress.XtraTab.XtraTabPage();
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.pnlInfDatos = new System.Windows.Forms.Panel();
            this.pnlC5C6 = new System.Windows.Forms.Panel();
            this.pnlC6 = new System.Windows.Forms.Panel();
            this.lbCampo6 = new System.Windows.Forms.Label();
            this.txtCampo6 = new System.Windows.Forms.TextBox();
            this.pnlC5 = new System.Windows.Forms.Panel();
            this.txtCampo5 = new System.Windows.Forms.TextBox();
            this.lbCampo5 = new System.Windows.Forms.Label();
            this.pnlC3C4 = new System.Windows.Forms.Panel();
            this.pnlC4 = new System.Windows.Forms.Panel();
            this.lbCampo4 = new System.Windows.Forms.Label();
            this.txtCampo4 = new System.Windows.Forms.TextBox();
            this.pnlC3 = new System.Windows.Forms.Panel();
            this.lbCampo3 = new System.Windows.Forms.Label();
            this.txtCampo3 = new System.Windows.Forms.TextBox();
            this.pnlC1C2 = new System.Windows.Forms.Panel();
            this.pnlC2 = new System.Windows.Forms.Panel();
            this.lbCampo2 = new System.Windows.Forms.Label();
            this.txtCampo2 = new System.Windows.Forms.TextBox();
            this.pnlC1 = new System.Windows.Forms.Panel();
            this.lbCampo1 = new System.Windows.Forms.Label();
            this.txtCampo1 = new System.Windows.Forms.TextBox();
            this.pnlSupDatos = new System.Windows.Forms.Panel();
            this.lblImportecierre = new System.Windows.Forms.Label();
            this.txtTipoObligacion = new System.Windows.Forms.TextBox();
            this.upDownUsuario = new System.Windows.Forms.NumericUpDown();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.txtnotas = new Controles.RichHtmlEditor();
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaRecepcion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaRecepcion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRealizacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRealizacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPreparacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPreparacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnvioAutorizacion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnvioAutorizacion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGestion.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGestion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).BeginInit();
            this.mnTabControl1.SuspendLayout();
            this.tabDatos.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlInfDatos.SuspendLayout();
            this.pnlC5C6.SuspendLayout();
            this.pnlC6.SuspendLayout();
            this.pnlC5.SuspendLayout();
            this.pnlC3C4.SuspendLayout();
            this.pnlC4.SuspendLayout();
            this.pnlC3.SuspendLayout();
            this.pnlC1C2.SuspendLayout();
            this.pnlC2.SuspendLayout();
            this.pnlC1.SuspendLayout();
            this.pnlSupDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownUsuario)).BeginInit();
            this.tabNotas.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtModeloActual
            // 
            this.txtModeloActual.BackColor = System.Drawing.Color.LightGray;
            this.txtModeloActual.Location = new System.Drawing.Point(158, 25);
            this.txtModeloActual.Name = "txtModeloActual";
            this.txtModeloActual.ReadOnly = true;
            this.txtModeloActual.Size = new System.Drawing.Size(317, 20);
            this.txtModeloActual.TabIndex = 3;
            this.txtModeloActual.TabStop = false;
            // 
            // lblModeloDesc
            // 
            this.lblModeloDesc.AutoSize = true;
            this.lblModeloDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModeloDesc.Location = new System.Drawing.Point(155, 9);
            this.lblModeloDesc.Name = "lblModeloDesc";
            this.lblModeloDesc.Size = new System.Drawing.Size(99, 13);
            this.lblModeloDesc.TabIndex = 2;
            this.lblModeloDesc.Text = "Descripción Modelo";
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(8, 10);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(88, 13);
            this.lblFecha.TabIndex = 0;
            this.lblFecha.Text = "Fecha Obligación";
            // 
            // txtImporte
            // 
            this.txtImporte.AllowNegativeNumbers = true;
            this.txtImporte.AllowNull = true;
            this.txtImporte.AllowSpace = false;
            this.txtImporte.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtImporte.DecimalValueNullable = ((object)(new decimal(new int[] {
            0,
            0,
            0,
            0})));
            this.txtImporte.DoubleValue = 0D;
            this.txtImporte.DoubleValueNullable = ((object)(0D));
            this.txtImporte.DValue = 0D;
            this.txtImporte.IntValue = ((int)(0));
            this.txtImporte.IntValueNullable = ((object)(((int)(0))));
            this.txtImporte.Location = new System.Drawing.Point(482, 73);
            this.txtImporte.MaxDigitosDecimales = 2;
            this.txtImporte.MaxValue = null;
            this.txtImporte.MinValue = null;
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(115, 20);
            this.txtImporte.SuspendeOnTextChange = false;
            this.txtImporte.TabIndex = 28;
            this.txtImporte.Text = "0";
            // 
            // lblPrevision
            // 
            this.lblPrevision.AutoSize = true;
            this.lblPrevision.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPrevision.Location = new System.Drawing.Point(479, 56);
            this.lblPrevision.Name = "lblPrevision";
            this.lblPrevision.Size = new System.Drawing.Size(94, 13);
            this.lblPrevision.TabIndex = 27;
            this.lblPrevision.Text = "Importe Obligación";
            // 
            // lblCampo7
            // 
            this.lblCampo7.AutoSize = true;
            this.lblCampo7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCampo7.Location = new System.Drawing.Point(146, 138);
            this.lblCampo7.Name = "lblCampo7";
            this.lblCampo7.Size = new System.Drawing.Size(63, 13);
            this.lblCampo7.TabIndex = 19;
            this.lblCampo7.Text = "N.I.F / C.I.F ";
            this.lblCampo7.Visible = false;
            // 
            // dtFecha
            // 
            this.dtFecha.EditValue = null;
            this.dtFecha.Location = new System.Drawing.Point(11, 25);
            this.dtFecha.Name = "dtFecha";
            this.dtFecha.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtFecha.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFecha.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFecha.Properties.EditValueChangedDelay = 2000;
            this.dtFecha.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFecha.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFecha.Properties.NullText = "  /  /    ";
            this.dtFecha.Size = new System.Drawing.Size(140, 20);
            this.dtFecha.TabIndex = 1;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.BackColor = System.Drawing.Color.White;
            this.txtDescripcion.Location = new System.Drawing.Point(11, 70);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(586, 20);
            this.txtDescripcion.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Descripción Obligación";
            // 
            // txtNIF
            // 
            this.txtNIF.Location = new System.Drawing.Point(146, 151);
            this.txtNIF.Name = "txtNIF";
            this.txtNIF.Size = new System.Drawing.Size(110, 20);
            this.txtNIF.TabIndex = 20;
            this.txtNIF.Visible = false;
            // 
            // dtFechaRecepcion
            // 
            this.dtFechaRecepcion.EditValue = null;
            this.dtFechaRecepcion.Location = new System.Drawing.Point(11, 26);
            this.dtFechaRecepcion.Name = "dtFechaRecepcion";
            this.dtFechaRecepcion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtFechaRecepcion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFechaRecepcion.Properties.EditValueChangedDelay = 2000;
            this.dtFechaRecepcion.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtFechaRecepcion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtFechaRecepcion.Properties.NullText = "  /  /    ";
            this.dtFechaRecepcion.Size = new System.Drawing.Size(120, 20);
            this.dtFechaRecepcion.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "F. Recepción Doc";
            // 
            // dtRealizacion
            // 
            this.dtRealizacion.EditValue = null;
            this.dtRealizacion.Location = new System.Drawing.Point(482, 25);
            this.dtRealizacion.Name = "dtRealizacion";
            this.dtRealizacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtRealizacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtRealizacion.Properties.EditValueChangedDelay = 2000;
            this.dtRealizacion.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtRealizacion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtRealizacion.Properties.NullText = "  /  /    ";
            this.dtRealizacion.Size = new System.Drawing.Size(115, 20);
            this.dtRealizacion.TabIndex = 18;
            this.dtRealizacion.EditValueChanged += new System.EventHandler(this.dtRealizacion_EditValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(481, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "F. Presentación";
            // 
            // chkRealizada
            // 
            this.chkRealizada.AutoSize = true;
            this.chkRealizada.Location = new System.Drawing.Point(427, 29);
            this.chkRealizada.Name = "chkRealizada";
            this.chkRealizada.Size = new System.Drawing.Size(15, 14);
            this.chkRealizada.TabIndex = 16;
            this.chkRealizada.UseVisualStyleBackColor = true;
            this.chkRealizada.CheckedChanged += new System.EventHandler(this.chkRealizada_CheckedChanged);
            this.chkRealizada.Click += new System.EventHandler(this.chkRealizada_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(422, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(61, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Presentada";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Comun.Properties.Resources.check2;
            this.pictureBox1.Location = new System.Drawing.Point(448, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 191;
            this.pictureBox1.TabStop = false;
            // 
            // dtPreparacion
            // 
            this.dtPreparacion.EditValue = null;
            this.dtPreparacion.Location = new System.Drawing.Point(294, 26);
            this.dtPreparacion.Name = "dtPreparacion";
            this.dtPreparacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtPreparacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtPreparacion.Properties.EditValueChangedDelay = 2000;
            this.dtPreparacion.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtPreparacion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtPreparacion.Properties.NullText = "  /  /    ";
            this.dtPreparacion.Size = new System.Drawing.Size(119, 20);
            this.dtPreparacion.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(291, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "F. Preparación";
            // 
            // dtEnvioAutorizacion
            // 
            this.dtEnvioAutorizacion.EditValue = null;
            this.dtEnvioAutorizacion.Location = new System.Drawing.Point(14, 151);
            this.dtEnvioAutorizacion.Name = "dtEnvioAutorizacion";
            this.dtEnvioAutorizacion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtEnvioAutorizacion.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtEnvioAutorizacion.Properties.EditValueChangedDelay = 2000;
            this.dtEnvioAutorizacion.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtEnvioAutorizacion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtEnvioAutorizacion.Properties.NullText = "  /  /    ";
            this.dtEnvioAutorizacion.Size = new System.Drawing.Size(117, 20);
            this.dtEnvioAutorizacion.TabIndex = 14;
            this.dtEnvioAutorizacion.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(11, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "F. Envío Autorización";
            this.label4.Visible = false;
            // 
            // chkPagada
            // 
            this.chkPagada.AutoSize = true;
            this.chkPagada.Location = new System.Drawing.Point(427, 75);
            this.chkPagada.Name = "chkPagada";
            this.chkPagada.Size = new System.Drawing.Size(15, 14);
            this.chkPagada.TabIndex = 26;
            this.chkPagada.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(424, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Pagada";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Comun.Properties.Resources.check2;
            this.pictureBox2.Location = new System.Drawing.Point(448, 73);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 198;
            this.pictureBox2.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(7, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Forma Presentación";
            // 
            // cbxFormaPresentacion
            // 
            this.cbxFormaPresentacion.FormattingEnabled = true;
            this.cbxFormaPresentacion.Items.AddRange(new object[] {
            "Cheque",
            "Contado",
            "Recibo",
            "Tarjeta",
            "Transferencia"});
            this.cbxFormaPresentacion.Location = new System.Drawing.Point(11, 72);
            this.cbxFormaPresentacion.Name = "cbxFormaPresentacion";
            this.cbxFormaPresentacion.Size = new System.Drawing.Size(119, 21);
            this.cbxFormaPresentacion.TabIndex = 22;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblModeloNumero);
            this.panel1.Controls.Add(this.txtModeloNumero);
            this.panel1.Controls.Add(this.lblFecha);
            this.panel1.Controls.Add(this.lblModeloDesc);
            this.panel1.Controls.Add(this.txtModeloActual);
            this.panel1.Controls.Add(this.dtFecha);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtDescripcion);
            this.panel1.Location = new System.Drawing.Point(7, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(608, 103);
            this.panel1.TabIndex = 0;
            // 
            // lblModeloNumero
            // 
            this.lblModeloNumero.AutoSize = true;
            this.lblModeloNumero.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModeloNumero.Location = new System.Drawing.Point(479, 9);
            this.lblModeloNumero.Name = "lblModeloNumero";
            this.lblModeloNumero.Size = new System.Drawing.Size(42, 13);
            this.lblModeloNumero.TabIndex = 4;
            this.lblModeloNumero.Text = "Modelo";
            // 
            // txtModeloNumero
            // 
            this.txtModeloNumero.BackColor = System.Drawing.Color.LightGray;
            this.txtModeloNumero.Location = new System.Drawing.Point(482, 25);
            this.txtModeloNumero.Name = "txtModeloNumero";
            this.txtModeloNumero.ReadOnly = true;
            this.txtModeloNumero.Size = new System.Drawing.Size(115, 20);
            this.txtModeloNumero.TabIndex = 5;
            this.txtModeloNumero.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.dtGestion);
            this.panel2.Controls.Add(this.lblCodigo);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.txtCorreo);
            this.panel2.Controls.Add(this.cbxFormaPago);
            this.panel2.Controls.Add(this.lblUsuario);
            this.panel2.Controls.Add(this.lblCampo7);
            this.panel2.Controls.Add(this.lblPrevision);
            this.panel2.Controls.Add(this.txtImporte);
            this.panel2.Controls.Add(this.txtNIF);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.dtFechaRecepcion);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.chkRealizada);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.dtRealizacion);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.dtPreparacion);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.dtEnvioAutorizacion);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.chkPagada);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.cbxFormaPresentacion);
            this.panel2.Controls.Add(this.txtUsuario);
            this.panel2.Location = new System.Drawing.Point(7, 119);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(608, 179);
            this.panel2.TabIndex = 8;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(146, 10);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 13);
            this.label7.TabIndex = 200;
            this.label7.Text = "F. Gestión Doc";
            // 
            // dtGestion
            // 
            this.dtGestion.EditValue = null;
            this.dtGestion.Location = new System.Drawing.Point(146, 26);
            this.dtGestion.Name = "dtGestion";
            this.dtGestion.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtGestion.Properties.EditValueChangedDelay = 2000;
            this.dtGestion.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtGestion.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dtGestion.Properties.NullText = "  /  /    ";
            this.dtGestion.Size = new System.Drawing.Size(126, 20);
            this.dtGestion.TabIndex = 20;
            // 
            // lblCodigo
            // 
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(291, 56);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(94, 13);
            this.lblCodigo.TabIndex = 207;
            this.lblCodigo.Text = "Codigo Electrónico";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(146, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(64, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "Forma Pago";
            // 
            // txtCorreo
            // 
            this.txtCorreo.BackColor = System.Drawing.Color.White;
            this.txtCorreo.Location = new System.Drawing.Point(294, 73);
            this.txtCorreo.MaxLength = 20;
            this.txtCorreo.Name = "txtCorreo";
            this.txtCorreo.Size = new System.Drawing.Size(119, 20);
            this.txtCorreo.TabIndex = 208;
            // 
            // cbxFormaPago
            // 
            this.cbxFormaPago.FormattingEnabled = true;
            this.cbxFormaPago.Items.AddRange(new object[] {
            "Cheque",
            "Contado",
            "Recibo",
            "Tarjeta",
            "Transferencia"});
            this.cbxFormaPago.Location = new System.Drawing.Point(146, 72);
            this.cbxFormaPago.Name = "cbxFormaPago";
            this.cbxFormaPago.Size = new System.Drawing.Size(126, 21);
            this.cbxFormaPago.TabIndex = 24;
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuario.Location = new System.Drawing.Point(11, 96);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(42, 13);
            this.lblUsuario.TabIndex = 29;
            this.lblUsuario.Text = "Usuario";
            // 
            // txtUsuario
            // 
            this.txtUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUsuario.BackColor = System.Drawing.Color.Transparent;
            this.txtUsuario.instancia = null;
            this.txtUsuario.Location = new System.Drawing.Point(9, 109);
            this.txtUsuario.Margin = new System.Windows.Forms.Padding(0);
            this.txtUsuario.MostrarListaUsuarios_OnDblClick = false;
            this.txtUsuario.MostrarListaUsuarios_OnKeyDown = false;
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.numEmpresa = 0;
            this.txtUsuario.Size = new System.Drawing.Size(591, 24);
            this.txtUsuario.TabIndex = 30;
            this.txtUsuario.Usuario = 0;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Appearance.Options.UseTextOptions = true;
            this.btnCancelar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(310, 510);
            this.btnCancelar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 228;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Appearance.Options.UseTextOptions = true;
            this.btnAceptar.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnAceptar.Location = new System.Drawing.Point(211, 510);
            this.btnAceptar.LookAndFeel.SkinName = "WelleToBotones";
            this.btnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 227;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // mnTabControl1
            // 
            this.mnTabControl1.AllowDrop = true;
            this.mnTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTabControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl1.Appearance.Options.UseBackColor = true;
            this.mnTabControl1.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl1.Location = new System.Drawing.Point(7, 304);
            this.mnTabControl1.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl1.Name = "mnTabControl1";
            this.mnTabControl1.SelectedTabPage = this.tabDatos;
            this.mnTabControl1.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.mnTabControl1.Size = new System.Drawing.Size(603, 198);
            this.mnTabControl1.TabIndex = 31;
            this.mnTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDatos,
            this.tabNotas});
            // 
            // tabDatos
            // 
            this.tabDatos.Controls.Add(this.pnlDatos);
            this.tabDatos.Name = "tabDatos";
            this.tabDatos.Size = new System.Drawing.Size(597, 159);
            this.tabDatos.Text = "Datos Obligación";
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.pnlInfDatos);
            this.pnlDatos.Controls.Add(this.pnlSupDatos);
            this.pnlDatos.Controls.Add(this.upDownUsuario);
            this.pnlDatos.Location = new System.Drawing.Point(4, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(608, 199);
            this.pnlDatos.TabIndex = 223;
            // 
            // pnlInfDatos
            // 
            this.pnlInfDatos.Controls.Add(this.pnlC5C6);
            this.pnlInfDatos.Controls.Add(this.pnlC3C4);
            this.pnlInfDatos.Controls.Add(this.pnlC1C2);
            this.pnlInfDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfDatos.Location = new System.Drawing.Point(0, 47);
            this.pnlInfDatos.Name = "pnlInfDatos";
            this.pnlInfDatos.Size = new System.Drawing.Size(608, 152);
            this.pnlInfDatos.TabIndex = 216;
            // 
            // pnlC5C6
            // 
            this.pnlC5C6.Controls.Add(this.pnlC6);
            this.pnlC5C6.Controls.Add(this.pnlC5);
            this.pnlC5C6.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlC5C6.Location = new System.Drawing.Point(0, 94);
            this.pnlC5C6.Name = "pnlC5C6";
            this.pnlC5C6.Size = new System.Drawing.Size(608, 47);
            this.pnlC5C6.TabIndex = 228;
            // 
            // pnlC6
            // 
            this.pnlC6.Controls.Add(this.lbCampo6);
            this.pnlC6.Controls.Add(this.txtCampo6);
            this.pnlC6.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlC6.Location = new System.Drawing.Point(293, 0);
            this.pnlC6.Name = "pnlC6";
            this.pnlC6.Size = new System.Drawing.Size(302, 47);
            this.pnlC6.TabIndex = 224;
            // 
            // lbCampo6
            // 
            this.lbCampo6.AutoSize = true;
            this.lbCampo6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCampo6.Location = new System.Drawing.Point(2, 3);
            this.lbCampo6.Name = "lbCampo6";
            this.lbCampo6.Size = new System.Drawing.Size(46, 13);
            this.lbCampo6.TabIndex = 225;
            this.lbCampo6.Text = "Campo6";
            // 
            // txtCampo6
            // 
            this.txtCampo6.Location = new System.Drawing.Point(5, 19);
            this.txtCampo6.Name = "txtCampo6";
            this.txtCampo6.Size = new System.Drawing.Size(290, 21);
            this.txtCampo6.TabIndex = 226;
            // 
            // pnlC5
            // 
            this.pnlC5.Controls.Add(this.txtCampo5);
            this.pnlC5.Controls.Add(this.lbCampo5);
            this.pnlC5.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlC5.Location = new System.Drawing.Point(0, 0);
            this.pnlC5.Name = "pnlC5";
            this.pnlC5.Size = new System.Drawing.Size(293, 47);
            this.pnlC5.TabIndex = 221;
            // 
            // txtCampo5
            // 
            this.txtCampo5.Location = new System.Drawing.Point(5, 19);
            this.txtCampo5.Name = "txtCampo5";
            this.txtCampo5.Size = new System.Drawing.Size(284, 21);
            this.txtCampo5.TabIndex = 223;
            // 
            // lbCampo5
            // 
            this.lbCampo5.AutoSize = true;
            this.lbCampo5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCampo5.Location = new System.Drawing.Point(2, 3);
            this.lbCampo5.Name = "lbCampo5";
            this.lbCampo5.Size = new System.Drawing.Size(46, 13);
            this.lbCampo5.TabIndex = 222;
            this.lbCampo5.Text = "Campo5";
            // 
            // pnlC3C4
            // 
            this.pnlC3C4.Controls.Add(this.pnlC4);
            this.pnlC3C4.Controls.Add(this.pnlC3);
            this.pnlC3C4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlC3C4.Location = new System.Drawing.Point(0, 47);
            this.pnlC3C4.Name = "pnlC3C4";
            this.pnlC3C4.Size = new System.Drawing.Size(608, 47);
            this.pnlC3C4.TabIndex = 227;
            // 
            // pnlC4
            // 
            this.pnlC4.Controls.Add(this.lbCampo4);
            this.pnlC4.Controls.Add(this.txtCampo4);
            this.pnlC4.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlC4.Location = new System.Drawing.Point(293, 0);
            this.pnlC4.Name = "pnlC4";
            this.pnlC4.Size = new System.Drawing.Size(302, 47);
            this.pnlC4.TabIndex = 218;
            // 
            // lbCampo4
            // 
            this.lbCampo4.AutoSize = true;
            this.lbCampo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCampo4.Location = new System.Drawing.Point(2, 3);
            this.lbCampo4.Name = "lbCampo4";
            this.lbCampo4.Size = new System.Drawing.Size(46, 13);
            this.lbCampo4.TabIndex = 219;
            this.lbCampo4.Text = "Campo4";
            // 
            // txtCampo4
            // 
            this.txtCampo4.Location = new System.Drawing.Point(5, 19);
            this.txtCampo4.Name = "txtCampo4";
            this.txtCampo4.Size = new System.Drawing.Size(290, 21);
            this.txtCampo4.TabIndex = 220;
            // 
            // pnlC3
            // 
            this.pnlC3.Controls.Add(this.lbCampo3);
            this.pnlC3.Controls.Add(this.txtCampo3);
            this.pnlC3.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlC3.Location = new System.Drawing.Point(0, 0);
            this.pnlC3.Name = "pnlC3";
            this.pnlC3.Size = new System.Drawing.Size(293, 47);
            this.pnlC3.TabIndex = 215;
            // 
            // lbCampo3
            // 
            this.lbCampo3.AutoSize = true;
            this.lbCampo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCampo3.Location = new System.Drawing.Point(2, 3);
            this.lbCampo3.Name = "lbCampo3";
            this.lbCampo3.Size = new System.Drawing.Size(46, 13);
            this.lbCampo3.TabIndex = 216;
            this.lbCampo3.Text = "Campo3";
            // 
            // txtCampo3
            // 
            this.txtCampo3.Location = new System.Drawing.Point(5, 19);
            this.txtCampo3.Name = "txtCampo3";
            this.txtCampo3.Size = new System.Drawing.Size(284, 21);
            this.txtCampo3.TabIndex = 217;
            // 
            // pnlC1C2
            // 
            this.pnlC1C2.Controls.Add(this.pnlC2);
            this.pnlC1C2.Controls.Add(this.pnlC1);
            this.pnlC1C2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlC1C2.Location = new System.Drawing.Point(0, 0);
            this.pnlC1C2.Name = "pnlC1C2";
            this.pnlC1C2.Size = new System.Drawing.Size(608, 47);
            this.pnlC1C2.TabIndex = 0;
            // 
            // pnlC2
            // 
            this.pnlC2.Controls.Add(this.lbCampo2);
            this.pnlC2.Controls.Add(this.txtCampo2);
            this.pnlC2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlC2.Location = new System.Drawing.Point(293, 0);
            this.pnlC2.Name = "pnlC2";
            this.pnlC2.Size = new System.Drawing.Size(302, 47);
            this.pnlC2.TabIndex = 212;
            // 
            // lbCampo2
            // 
            this.lbCampo2.AutoSize = true;
            this.lbCampo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCampo2.Location = new System.Drawing.Point(2, 3);
            this.lbCampo2.Name = "lbCampo2";
            this.lbCampo2.Size = new System.Drawing.Size(46, 13);
            this.lbCampo2.TabIndex = 213;
            this.lbCampo2.Text = "Campo2";
            // 
            // txtCampo2
            // 
            this.txtCampo2.Location = new System.Drawing.Point(5, 19);
            this.txtCampo2.Name = "txtCampo2";
            this.txtCampo2.Size = new System.Drawing.Size(290, 21);
            this.txtCampo2.TabIndex = 214;
            // 
            // pnlC1
            // 
            this.pnlC1.Controls.Add(this.lbCampo1);
            this.pnlC1.Controls.Add(this.txtCampo1);
            this.pnlC1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlC1.Location = new System.Drawing.Point(0, 0);
            this.pnlC1.Name = "pnlC1";
            this.pnlC1.Size = new System.Drawing.Size(293, 47);
            this.pnlC1.TabIndex = 209;
            // 
            // lbCampo1
            // 
            this.lbCampo1.AutoSize = true;
            this.lbCampo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCampo1.Location = new System.Drawing.Point(2, 3);
            this.lbCampo1.Name = "lbCampo1";
            this.lbCampo1.Size = new System.Drawing.Size(46, 13);
            this.lbCampo1.TabIndex = 210;
            this.lbCampo1.Text = "Campo1";
            // 
            // txtCampo1
            // 
            this.txtCampo1.Location = new System.Drawing.Point(5, 19);
            this.txtCampo1.Name = "txtCampo1";
            this.txtCampo1.Size = new System.Drawing.Size(284, 21);
            this.txtCampo1.TabIndex = 211;
            // 
            // pnlSupDatos
            // 
            this.pnlSupDatos.Controls.Add(this.lblImportecierre);
            this.pnlSupDatos.Controls.Add(this.txtTipoObligacion);
            this.pnlSupDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSupDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlSupDatos.Name = "pnlSupDatos";
            this.pnlSupDatos.Size = new System.Drawing.Size(608, 47);
            this.pnlSupDatos.TabIndex = 28;
            // 
            // lblImportecierre
            // 
            this.lblImportecierre.AutoSize = true;
            this.lblImportecierre.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportecierre.Location = new System.Drawing.Point(3, 7);
            this.lblImportecierre.Name = "lblImportecierre";
            this.lblImportecierre.Size = new System.Drawing.Size(78, 13);
            this.lblImportecierre.TabIndex = 205;
            this.lblImportecierre.Text = "Tipo Obligación";
            // 
            // txtTipoObligacion
            // 
            this.txtTipoObligacion.Location = new System.Drawing.Point(4, 23);
            this.txtTipoObligacion.Name = "txtTipoObligacion";
            this.txtTipoObligacion.Size = new System.Drawing.Size(284, 21);
            this.txtTipoObligacion.TabIndex = 206;
            // 
            // upDownUsuario
            // 
            this.upDownUsuario.Location = new System.Drawing.Point(527, 223);
            this.upDownUsuario.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.upDownUsuario.Name = "upDownUsuario";
            this.upDownUsuario.Size = new System.Drawing.Size(40, 21);
            this.upDownUsuario.TabIndex = 19;
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.txtnotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(597, 159);
            this.tabNotas.Text = "Notas";
            // 
            // txtnotas
            // 
            this.txtnotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtnotas.estilo = Controles.RichHtmlEditor.Estilo.Basico;
            this.txtnotas.INDENT = 10;
            this.txtnotas.Location = new System.Drawing.Point(0, 0);
            this.txtnotas.Name = "txtnotas";
            this.txtnotas.Size = new System.Drawing.Size(597, 159);
            this.txtnotas.TabIndex = 1;
            this.txtnotas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtnotas.TextoPlano = "";
            this.txtnotas.TextoRtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang3082{\\fonttbl{\\f0\\fnil\\fcharset0 Microso" +
    "ft Sans Serif;}}\r\n\\viewkind4\\uc1\\pard\\f0\\fs20\\par\r\n}\r\n";
            // 
            // frmEditarObligacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(623, 556);
            this.Controls.Add(this.mnTabControl1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarObligacion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editar Obligación";
            this.OnAceptar += new System.EventHandler(this.btnAceptar_Click);
            this.Load += new System.EventHandler(this.frmEditarObligacion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFecha.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaRecepcion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtFechaRecepcion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRealizacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtRealizacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPreparacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtPreparacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnvioAutorizacion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEnvioAutorizacion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtGestion.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtGestion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl1)).EndInit();
            this.mnTabControl1.ResumeLayout(false);
            this.tabDatos.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlInfDatos.ResumeLayout(false);
            this.pnlC5C6.ResumeLayout(false);
            this.pnlC6.ResumeLayout(false);
            this.pnlC6.PerformLayout();
            this.pnlC5.ResumeLayout(false);
            this.pnlC5.PerformLayout();
            this.pnlC3C4.ResumeLayout(false);
            this.pnlC4.ResumeLayout(false);
            this.pnlC4.PerformLayout();
            this.pnlC3.ResumeLayout(false);
            this.pnlC3.PerformLayout();
            this.pnlC1C2.ResumeLayout(false);
            this.pnlC2.ResumeLayout(false);
            this.pnlC2.PerformLayout();
            this.pnlC1.ResumeLayout(false);
            this.pnlC1.PerformLayout();
            this.pnlSupDatos.ResumeLayout(false);
            this.pnlSupDatos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownUsuario)).EndInit();
            this.tabNotas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
