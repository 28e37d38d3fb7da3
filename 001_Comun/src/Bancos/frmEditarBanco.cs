/*
 * Edits one bank record in a modal form. The constructor either loads an existing bank into the
 * fields or, for a new one, inserts an empty row at once so the attachment, related-file and
 * contact tabs have an id to work with. guardarDatos copies every field back into the shared
 * _objBanco, and guardarBanco decides whether to create or update it. Pressing Guardar updates the
 * row and sets DialogResult to OK; closing a new bank's form any other way deletes the inserted
 * row. Tab grids load when their page is selected, and leaving the account or IBAN field fills the
 * other one and the BIC when they are empty.
 */
using Comun.Adjuntos;
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Contactos;
using Comun.Expedientes.Pestañas;
using Comun.Facturas.Forms;
using Comun.Pestañas;
using Controles;
using Controles.IxraLix;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Notas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Bancos
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarBanco : MNMainForm
    {
        #region Interface
        /// <summary>
        /// These four properties read through contexto, which the constructor assigns only after
        /// InitializeComponent, so they must not be used before that assignment.
        /// </summary>
        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        private DataTable _poblaciones = null;
        /// <summary>
        /// Loaded from the service on first read and kept for the form's lifetime; a null result
        /// would make every later read query again.
        /// </summary>
        private DataTable poblaciones
        {
            get
            {
                if (_poblaciones == null)
                    _poblaciones = ServicioComun.obtenerPoblaciones(instancia, null, null);
                return _poblaciones;
            }
        }
        /// <summary>
        /// Exposes the object the form edits. After an OK close it holds the saved values and, for
        /// a new bank, the id that crearBancos returned.
        /// </summary>
        public bancos Banco
        {
            get
            {
                return _objBanco;
            }
        }
        #endregion

        #region Declaraciones
        /// <summary>
        /// Values match the Tag strings set in InitializeComponent (pgNotas "0", pgDocumentacion
        /// "1", pgContactos "2", pgExpRelacionados "3"). Changing one side without the other sends
        /// CargarRejillas to the wrong panel.
        /// </summary>
        private enum pestañas
        {
            Ninguna = -1,
            Notas = 0,
            Documentación = 1,
            Contactos = 2,
            Expedientes = 3
        }
        private pestañas PestañaSeleccionada
        {
            get
            {
                DevExpress.XtraTab.XtraTabPage pestañaSeleccionada = tabPrincipal.SelectedTabPage;
                // No selected page, or a page without a Tag, yields Ninguna, which CargarRejillas
                // ignores.
                if (pestañaSeleccionada == null || pestañaSeleccionada.Tag == null) return pestañas.Ninguna;
                return (pestañas)Convert.ToInt32(pestañaSeleccionada.Tag);
            }
        }

        private Modelo.Contexto.ContextoUsu contexto;
        private bancos _objBanco;
        /// <summary>
        /// True only when an existing bank with a positive id was passed. It chooses between
        /// loading and creating in the constructor, and it stops OnFormClosed from deleting a bank
        /// that already existed.
        /// </summary>
        private readonly bool _modoEdicion = false;

        private string pais; private string provincia; private string poblacion;
        private DataTable paises, provincias;
        private bool filtroCodPostalActivo = false;
        #endregion

        #region Constructores

        public frmEditarBanco(Modelo.Contexto.ContextoUsu contexto, bancos objBanco)
        {
            InitializeComponent();

            Icon = Comun.Auxiliar.IconHelper.BuscarIconoFicheros(Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Bancos);

            if (objBanco != null)
            {
                Text = objBanco.banco + " (Modificación)";
                _objBanco = objBanco;
            }
            else
            {
                _objBanco = new bancos();
            }

            // contexto must be set before inicializar, which reads instancia through it.
            this.contexto = contexto;
            // A bank passed with an id of 0 or less counts as new, the same as null.
            _modoEdicion = objBanco != null && objBanco.id > 0;

            inicializar();

            if (_modoEdicion)
                CargarDatos();
            else
                CrearFicha();
        }

        /// <summary>
        /// Inserts the bank as soon as the form opens. guardarBanco(false) with _modoEdicion false
        /// reads the still-empty fields, calls crearBancos and stores the new id, so tabs can link
        /// attachments and contacts to it.
        /// </summary>
        private void CrearFicha()
        {
            guardarBanco(false);
        }

        /// <summary>
        /// Only ever removes a page. Passing true leaves the tab set unchanged and never re-adds a
        /// page removed earlier.
        /// </summary>
        private void mostrarOcultarPestaña(DevExpress.XtraTab.XtraTabPage pestaña, bool mostrar)
        {
            if (!mostrar && tabPrincipal.TabPages.Contains(pestaña))
                tabPrincipal.TabPages.Remove(pestaña);
        }

        /// <summary>
        /// Shows the page only for the value 1; null, 0 or any other value hides it.
        /// </summary>
        private void mostrarOcultarPestaña(DevExpress.XtraTab.XtraTabPage pestaña, short? mostrar)
        {
            mostrarOcultarPestaña(pestaña, mostrar == 1 ? true : false);
        }

        private void PonerEtiquetas()
        {
            pgNotas.Text = AppContext.AppContext.EtiquetasIni.BancosNotas;

            // The account mask takes 20 digits grouped 4-4-2-10, and the IBAN mask takes two
            // letters followed by 22 digits. ExcludePromptAndLiterals leaves the dashes out of the
            // text. The Leave handlers use MaskFull to tell when a field is complete.
            mnCuenta.CampoMask.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Insert;
            mnCuenta.CampoMask.Mask = "9999-9999-99-9999999999";
            mnCuenta.CampoMask.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            mnIban.CampoMask.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Insert;
            mnIban.CampoMask.Mask = "AA99-9999-9999-9999-9999-9999";
            mnIban.CampoMask.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
        }

        // Propiedades de la ventana
        private void MostrarOcultarCampos()
        {
            //Ocultar o no los contactos en función de un campo de la configuracion
            mostrarOcultarPestaña(pgContactos, AppContext.AppContext.EtiquetasIni.banc_con == "1");

            //Ocultar o no los expedientes relacionados en función de un campo de la configuracion
            mostrarOcultarPestaña(pgExpRelacionados, AppContext.AppContext.EtiquetasIni.verCRMdat == "1" ? configuracion.VerExpedientes : true);
        }

        /// <summary>
        /// Removes the page only when the permission key exists and maps to false; a missing key
        /// keeps the page. Returns false in every case.
        /// </summary>
        private bool ocultarSegunPermisos(Dictionary<int, bool> permisosTabla, int permiso, DevExpress.XtraTab.XtraTabPage pagina)
        {
            if (permisosTabla.ContainsKey(permiso) && !permisosTabla[permiso])
            {
                if (tabPrincipal.TabPages.Contains(pagina))
                    tabPrincipal.TabPages.Remove(pagina);
            }
            return false;
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Fills the fields from _objBanco and is called only for existing banks. The notes panel
        /// gets its text here, while the other tab panels load in CargarRejillas.
        /// </summary>
        private void CargarDatos()
        {
            mnNombre.Valor = _objBanco.banco;
            mnCIF.Valor = _objBanco.nifcif;

            mnCodPostal.Valor = _objBanco.codpostal;
            mnProvincia.Valor = _objBanco.provincia;
            mnPoblacion.Valor = _objBanco.poblacion;
            mnDireccion.Valor = _objBanco.direccion;

            mnEmpresa.Valor = _objBanco.empresa;
            mnMail.Valor = _objBanco.email;
            mnPagWeb.Valor = _objBanco.pagweb;

            mnTlf1.Valor = _objBanco.telefono1;
            mnTlf2.Valor = _objBanco.telefono2;
            mnTlf3.Valor = _objBanco.telefono3;
            mnFax.Valor = _objBanco.fax;

            mnBic.Valor = _objBanco.BicSwift;

            //SEPA
            mnSepaVP.Valor = _objBanco.sepapre;
            mnSepaVA.Valor = _objBanco.sepaacr;
            mnSepaDP.Valor = _objBanco.sepadtopre;
            mnSepaDA.Valor = _objBanco.sepadtoacr;

            mnCuenta.Valor = _objBanco.cuenta;
            mnIban.Valor = _objBanco.IBAN;

            pnlPestañaNotas.CargarDatos(_objBanco.notas, false, false);
        }

        /// <summary>
        /// Reverse of CargarDatos: copies every field, including the notes text, back into
        /// _objBanco and overwrites all of its values. guardarBanco calls it before each create or
        /// update.
        /// </summary>
        private void guardarDatos()
        {
            _objBanco.banco = (string)mnNombre.Valor;
            _objBanco.nifcif = (string)mnCIF.Valor;

            _objBanco.direccion = (string)mnDireccion.Valor;
            _objBanco.poblacion = (string)mnPoblacion.Valor;
            _objBanco.codpostal = (string)mnCodPostal.Valor;
            _objBanco.provincia = (string)mnProvincia.Valor;

            _objBanco.empresa = (string)mnEmpresa.Valor;
            _objBanco.email = (string)mnMail.Valor;
            _objBanco.pagweb = (string)mnPagWeb.Valor;

            _objBanco.telefono1 = (string)mnTlf1.Valor;
            _objBanco.telefono2 = (string)mnTlf2.Valor;
            _objBanco.telefono3 = (string)mnTlf3.Valor;
            _objBanco.fax = (string)mnFax.Valor;

            _objBanco.sepapre = (string)mnSepaVP.Valor;
            _objBanco.sepaacr = (string)mnSepaVA.Valor;
            _objBanco.sepadtopre = (string)mnSepaDP.Valor;
            _objBanco.sepadtoacr = (string)mnSepaDA.Valor;

            _objBanco.cuenta = (string)mnCuenta.Valor;
            _objBanco.IBAN = (string)mnIban.Valor;
            _objBanco.BicSwift = (string)mnBic.Valor;

            _objBanco.notas = pnlPestañaNotas.getTextoNotas();
        }

        private void inicializar()
        {
            MostrarOcultarCampos();
            PonerEtiquetas();

            GestionGeografica.InicializarDatosGeograficos(instancia, mnPoblacion, mnProvincia, mnCodPostal, null);

            pnlPestañaNotas.Maximizar += PnlPestañaNotas_Maximizar;

            tabPrincipal.cargarTabRegistro();
        }

        /// <summary>
        /// Opens the current notes in a NotaMaximizada dialog that keeps the panel's read-only
        /// state. The panel is reloaded with the edited text only when the dialog returns OK;
        /// otherwise it keeps its text.
        /// </summary>
        private void PnlPestañaNotas_Maximizar(object sender, EventArgs e)
        {
            pnlPestañaNotas notas = (pnlPestañaNotas)sender;

            NotaMaximizada notasMax = new NotaMaximizada(new string[] { notas.getTextoNotas() }, notas.ReadOnly, NotaMaximizada.getTituloVentana(false, tipoCliente.ninguno, ""), true, false);

            if (notasMax.ShowDialog() == DialogResult.OK)
            {
                notas.CargarDatos(notasMax.getTxtNota(), true, false);
            }
        }

        /// <summary>
        /// Loads the grid for the page just selected, so each tab queries only when it is shown.
        /// The notes page is not handled here because CargarDatos fills it.
        /// </summary>
        private void CargarRejillas()
        {
            switch (PestañaSeleccionada)
            {
                case pestañas.Documentación:
                    pnlPestañaDocumentacion.CargarDatos(contexto, _objBanco.id, AdjuntosAuxiliar.TipoAdjunto.Banco);
                    break;
                case pestañas.Expedientes:
                    // An id below 1 has no stored bank to relate files to, so this only hides the
                    // grid buttons and loads nothing.
                    if (_objBanco.id < 1)
                        pnlPestañaExpRelacionados.MostrarBotonesGrid = false;
                    else
                        pnlPestañaExpRelacionados.CargarDatos(contexto, _objBanco.id, AdjuntosAuxiliar.TipoAdjunto.Banco);
                    break;
                case pestañas.Contactos:
                    // !_modoEdicion passes true for a bank that this form created when it opened.
                    pnlPestañaContactos.CargarDatosFichero(contexto, !_modoEdicion, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Bancos, _objBanco.id);
                    break;
            }
        }
        #endregion

        #region eventos_Form
        /// <summary>
        /// Saves with close set. This updates the row, even for a new bank because CrearFicha
        /// already inserted it, and sets DialogResult to OK, which closes the modal form.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            guardarBanco(true);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The row CrearFicha inserted is removed in OnFormClosed, which also covers Escape and
            // the title-bar close box.
        }

        /// <summary>
        /// For a new bank, any close without OK deletes the row CrearFicha inserted, using the id
        /// it stored. Existing banks are never deleted here.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!_modoEdicion && DialogResult != DialogResult.OK)
                ServicioBancos.eliminarBancos(instancia, numEmpresa, _objBanco.id);
        }

        private void tabPrincipal_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            CargarRejillas();
        }

        private void nuevoCorreoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mandarCorreo(sender);
        }
        #endregion

        #region MetodosContexto
        /// <summary>
        /// Creates only when the bank is new and close is false, which happens just in CrearFicha;
        /// every other call updates. With close true, DialogResult OK ends the dialog and tells
        /// OnFormClosed to keep the row.
        /// </summary>
        private void guardarBanco(bool close = false)
        {
            guardarDatos();

            if (!_modoEdicion && !close)
            {
                _objBanco.id = ServicioBancos.crearBancos(instancia, numEmpresa, _objBanco);
            }
            else ServicioBancos.actualizarBancos(instancia, numEmpresa, _objBanco);

            if (close)
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Uses the sender's text when the sender is a TextEdit with non-empty text. btnCorreo is a
        /// PictureBox, so the cast throws and the catch takes the email stored on the bank object.
        /// That value comes from the last load or save, not from unsaved edits in mnMail.
        /// </summary>
        private void mandarCorreo(object sender)
        {
            string mail = "";

            try
            {
                DevExpress.XtraEditors.TextEdit tb = (DevExpress.XtraEditors.TextEdit)sender;
                if (!String.IsNullOrEmpty(tb.Text))
                    mail = tb.Text;
            }
            catch
            {
                mail = Banco != null && !string.IsNullOrEmpty(Banco.email) ? Banco.email : mail;
            }

            EnviarDatos.EnviarCorreo(numEmpresa, operador, mail, null, null, false, null);
        }
        #endregion

        /// <summary>
        /// Lets the user pick a BIC/SWIFT code from a list; the field changes only on OK.
        /// </summary>
        private void btnBic_Click(object sender, EventArgs e)
        {
            frmSelBicSwift frmSelBicSwift = new frmSelBicSwift(instancia);
            if (frmSelBicSwift.ShowDialog() == DialogResult.OK)
            {
                mnBic.Text = frmSelBicSwift.BicSwift;
            }
        }

        /// <summary>
        /// Runs only once all 20 account digits are entered. It fills IBAN and BIC only when they
        /// are empty, so values the user typed are kept.
        /// </summary>
        private void mnCuenta_Leave(object sender, EventArgs e)
        {
            if (mnCuenta.CampoMask.MaskFull)
            {
                if (string.IsNullOrEmpty(mnIban.Text))
                    mnIban.Text = Modelo.Conversores.Contabilidad.calcularIban(mnCuenta.Text);
                if (string.IsNullOrEmpty(mnBic.Text))
                    mnBic.Text = Modelo.Conversores.Contabilidad.calcularSwift(instancia, mnCuenta.Text);
            }
        }

        /// <summary>
        /// Acts only on a complete IBAN. Dropping its first four characters, the two letters and
        /// two check digits, leaves the 20 account digits; a 24-character IBAN gives Substring(4,
        /// 20). The account is filled before the BIC so that calcularSwift receives it.
        /// </summary>
        private void mnIban_Leave(object sender, EventArgs e)
        {
            if (mnIban.CampoMask.MaskFull)
            {
                if (string.IsNullOrEmpty(mnCuenta.Text))
                    mnCuenta.Text = mnIban.Text.Substring(4, mnIban.Text.Length - 4);
                if (string.IsNullOrEmpty(mnBic.Text))
                    mnBic.Text = Modelo.Conversores.Contabilidad.calcularSwift(instancia, mnCuenta.Text);
            }
        }

        /// <summary>
        /// A right click on a page whose name starts with pgNotas or pgOtrosDatos opens the rename
        /// menu.
        /// </summary>
        private void tabPrincipal_MouseClick(object sender, MouseEventArgs e)
        {
            if(e.Button== MouseButtons.Right)
            {
                if(tabPrincipal.SelectedTabPage!= null && tabPrincipal.SelectedTabPage.Name.StartsWith("pgNotas")||
                    tabPrincipal.SelectedTabPage.Name.StartsWith("pgOtrosDatos"))
                {
                    menuNotas.Show(tabPrincipal, e.Location);
                }
            }
        }

        /// <summary>
        /// Only pgNotas pages are renamed. The new title is stored through GestorNotas for bank
        /// files, and the tab text changes only if that call returns true. On other pages the
        /// dialog's result is discarded.
        /// </summary>
        private void cambiarEtiquetaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmCambiarLabel f1 = new frmCambiarLabel(tabPrincipal.SelectedTabPage.Text);
            if (f1.ShowDialog() == DialogResult.OK)
            {
                if (tabPrincipal.SelectedTabPage.Name.StartsWith("pgNotas"))
                {
                    if (GestorNotas.GuardaTituloNotaFicheros(instancia, tabPrincipal.SelectedTabPage.Text, f1.Texto, Modelo.Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Bancos))
                        tabPrincipal.SelectedTabPage.Text = f1.Texto;
                }
            }
        }

        #region Diseñador
        private System.ComponentModel.IContainer components = null;
        private DaltaVia_WinForms btnAceptar;
        private MNSplitContainer mnSplitContainer;
        private MNCampo mnNombre;
        private MNCampo mnCIF;
        private MNCampo mnDireccion;
        private MNCampo mnCodPostal;
        private MNCampo mnProvincia;
        private MNCampo mnEmpresa;
        private Panel pnlContenido;
        private Panel panel3;
        private MNCampo mnFax;
        private MNCampo mnTlf3;
        private MNCampo mnTlf2;
        private MNCampo mnPagWeb;
        private MNCampo mnTlf1;
        private MNCampo mnMail;
        private Label lblTitulo;
        private MNCampo mnPoblacion;
        private DaltaVia_WinForms btnCancelar;
        private PictureBox btnCorreo;
        private FlowLayoutPanel flowLayoutPanel1;
        private ToolTip toolTip1;
        private MNCampo mnSepaDA;
        private MNCampo mnSepaDP;
        private MNCampo mnSepaVA;
        private MNCampo mnSepaVP;
        private MNCampo mnCuenta;
        private MNCampo mnBic;
        private MNCampo mnIban;
        private Panel pnlPestañas;
        private MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage pgNotas;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos;
        private Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestañaOtros;
        private DevExpress.XtraTab.XtraTabPage pgDocumentacion;
        private Comun.Expedientes.Pestañas.pnlPestañaDocumentacion pnlPestañaDocumentacion;
        private DevExpress.XtraTab.XtraTabPage pgExpRelacionados;
        private Comun.Expedientes.Pestañas.pnlPestañaExpedientes pnlPestañaExpRelacionados;
        private DevExpress.XtraTab.XtraTabPage pgContactos;
        private Comun.Contactos.pnlPestañaContactos pnlPestañaContactos;
        private Button btnBic;
        private ContextMenuStrip menuNotas;
        private ToolStripMenuItem cambiarEtiquetaToolStripMenuItem;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas;

        /// <summary>
        /// Disposes the components container, which owns the tooltip and the context menu, and then
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires behaviour the code above depends on. It sets the page Tags
        /// read by PestañaSeleccionada and makes btnCancelar the CancelButton with
        /// DialogResult.Cancel, so Escape closes without OK. It also connects OnAceptar to
        /// btnAceptar_Click and hooks up the Leave handlers that auto-fill the bank codes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            btnAceptar = new DaltaVia_WinForms();
            lblTitulo = new Label();
            mnNombre = new MNCampo();
            mnCIF = new MNCampo();
            mnDireccion = new MNCampo();
            mnPoblacion = new MNCampo();
            mnCodPostal = new MNCampo();
            mnProvincia = new MNCampo();
            mnEmpresa = new MNCampo();
            mnFax = new MNCampo();
            mnTlf3 = new MNCampo();
            mnTlf2 = new MNCampo();
            mnPagWeb = new MNCampo();
            mnTlf1 = new MNCampo();
            mnMail = new MNCampo();
            mnSplitContainer = new MNSplitContainer();
            pnlContenido = new Panel();
            btnBic = new Button();
            mnSepaDA = new MNCampo();
            mnSepaDP = new MNCampo();
            mnSepaVA = new MNCampo();
            mnSepaVP = new MNCampo();
            mnCuenta = new MNCampo();
            mnBic = new MNCampo();
            mnIban = new MNCampo();
            flowLayoutPanel1 = new FlowLayoutPanel();
            btnCorreo = new PictureBox();
            pnlPestañas = new Panel();
            tabPrincipal = new MNTabControl();
            pgNotas = new DevExpress.XtraTab.XtraTabPage();
            pnlPestañaNotas = new Comun.Pestañas.pnlPestañaNotas();
            pgDocumentacion = new DevExpress.XtraTab.XtraTabPage();
            pnlPestañaDocumentacion = new Comun.Expedientes.Pestañas.pnlPestañaDocumentacion();
            pgExpRelacionados = new DevExpress.XtraTab.XtraTabPage();
            pnlPestañaExpRelacionados = new Comun.Expedientes.Pestañas.pnlPestañaExpedientes();
            pgContactos = new DevExpress.XtraTab.XtraTabPage();
            pnlPestañaContactos = new Comun.Contactos.pnlPestañaContactos();
            panel3 = new Panel();
            btnCancelar = new DaltaVia_WinForms();
            toolTip1 = new ToolTip(components);
            menuNotas = new ContextMenuStrip(components);
            cambiarEtiquetaToolStripMenuItem = new ToolStripMenuItem();
            mnSplitContainer.Panel1.SuspendLayout();
            mnSplitContainer.Panel2.SuspendLayout();
            mnSplitContainer.SuspendLayout();
            pnlContenido.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)btnCorreo).BeginInit();
            pnlPestañas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tabPrincipal).BeginInit();
            tabPrincipal.SuspendLayout();
            pgNotas.SuspendLayout();
            pgDocumentacion.SuspendLayout();
            pgExpRelacionados.SuspendLayout();
            pgContactos.SuspendLayout();
            panel3.SuspendLayout();
            menuNotas.SuspendLayout();
            SuspendLayout();
            // btnAceptar
            btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            btnAceptar.FlatStyle = FlatStyle.Flat;
            btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnAceptar.ForeColor = Color.White;
            btnAceptar.Location = new Point(363, 0);
            btnAceptar.Margin = new Padding(0, 0, 3, 0);
            btnAceptar.MinimumSize = new Size(0, 45);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(90, 45);
            btnAceptar.TabIndex = 15;
            btnAceptar.Text = "&Guardar";
            btnAceptar.UseVisualStyleBackColor = false;
            btnAceptar.Click += btnAceptar_Click;
            // lblTitulo
            lblTitulo.AutoSize = true;
            lblTitulo.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            lblTitulo.ForeColor = Color.FromArgb(102, 102, 102);
            lblTitulo.Location = new Point(11, 10);
            lblTitulo.Name = "lblTitulo";
            lblTitulo.Padding = new Padding(4, 0, 0, 0);
            lblTitulo.Size = new Size(64, 20);
            lblTitulo.TabIndex = 41;
            lblTitulo.Text = "Banco";
            // mnNombre
            mnNombre.AutoHideBorder = false;
            mnNombre.BackColor = SystemColors.Window;
            mnNombre.Color = Color.FromArgb(33, 33, 33);
            mnNombre.ColumnasQueOcupa = 0;
            mnNombre.Etiqueta = "Nombre";
            mnNombre.FilasQueOcupa = 0;
            mnNombre.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnNombre.Location = new Point(15, 45);
            mnNombre.MaxLength = 0;
            mnNombre.MinimumSize = new Size(0, 45);
            mnNombre.Name = "mnNombre";
            mnNombre.Size = new Size(408, 46);
            mnNombre.SoloLectura = false;
            mnNombre.TabIndex = 0;
            mnNombre.Tipo = TipoCampo.Texto;
            mnNombre.Valor = "";
            // mnCIF
            mnCIF.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mnCIF.AutoHideBorder = false;
            mnCIF.BackColor = SystemColors.Window;
            mnCIF.Color = Color.FromArgb(33, 33, 33);
            mnCIF.ColumnasQueOcupa = 0;
            mnCIF.Etiqueta = "NIF/CIF";
            mnCIF.FilasQueOcupa = 0;
            mnCIF.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnCIF.Location = new Point(746, 45);
            mnCIF.MaxLength = 10;
            mnCIF.MinimumSize = new Size(0, 45);
            mnCIF.Name = "mnCIF";
            mnCIF.Size = new Size(141, 46);
            mnCIF.SoloLectura = false;
            mnCIF.TabIndex = 12;
            mnCIF.Tipo = TipoCampo.NifCif;
            mnCIF.Valor = "";
            // mnDireccion
            mnDireccion.AutoHideBorder = false;
            mnDireccion.BackColor = SystemColors.Window;
            mnDireccion.Color = Color.FromArgb(33, 33, 33);
            mnDireccion.ColumnasQueOcupa = 0;
            mnDireccion.Etiqueta = "Dirección";
            mnDireccion.FilasQueOcupa = 0;
            mnDireccion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnDireccion.Location = new Point(15, 92);
            mnDireccion.MaxLength = 0;
            mnDireccion.MinimumSize = new Size(0, 45);
            mnDireccion.Name = "mnDireccion";
            mnDireccion.Size = new Size(408, 46);
            mnDireccion.SoloLectura = false;
            mnDireccion.TabIndex = 1;
            mnDireccion.Tipo = TipoCampo.Texto;
            mnDireccion.Valor = "";
            // mnPoblacion
            mnPoblacion.AutoHideBorder = false;
            mnPoblacion.BackColor = SystemColors.Window;
            mnPoblacion.Color = Color.FromArgb(33, 33, 33);
            mnPoblacion.ColumnasQueOcupa = 0;
            mnPoblacion.Etiqueta = "Población";
            mnPoblacion.FilasQueOcupa = 0;
            mnPoblacion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnPoblacion.Location = new Point(134, 141);
            mnPoblacion.MaxLength = 0;
            mnPoblacion.MinimumSize = new Size(0, 45);
            mnPoblacion.Name = "mnPoblacion";
            mnPoblacion.Size = new Size(146, 46);
            mnPoblacion.SoloLectura = false;
            mnPoblacion.TabIndex = 3;
            mnPoblacion.Tipo = TipoCampo.Combo;
            mnPoblacion.Valor = "";
            // mnCodPostal
            mnCodPostal.AutoHideBorder = false;
            mnCodPostal.BackColor = SystemColors.Window;
            mnCodPostal.Color = Color.FromArgb(33, 33, 33);
            mnCodPostal.ColumnasQueOcupa = 0;
            mnCodPostal.Etiqueta = "Código Postal";
            mnCodPostal.FilasQueOcupa = 0;
            mnCodPostal.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnCodPostal.Location = new Point(15, 141);
            mnCodPostal.MaxLength = 0;
            mnCodPostal.MinimumSize = new Size(0, 45);
            mnCodPostal.Name = "mnCodPostal";
            mnCodPostal.Size = new Size(113, 46);
            mnCodPostal.SoloLectura = false;
            mnCodPostal.TabIndex = 2;
            mnCodPostal.Tipo = TipoCampo.Texto;
            mnCodPostal.Valor = "";
            // mnProvincia
            mnProvincia.AutoHideBorder = false;
            mnProvincia.BackColor = SystemColors.Window;
            mnProvincia.Color = Color.FromArgb(33, 33, 33);
            mnProvincia.ColumnasQueOcupa = 0;
            mnProvincia.Etiqueta = "Provincia";
            mnProvincia.FilasQueOcupa = 0;
            mnProvincia.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnProvincia.Location = new Point(286, 141);
            mnProvincia.MaxLength = 0;
            mnProvincia.MinimumSize = new Size(0, 45);
            mnProvincia.Name = "mnProvincia";
            mnProvincia.Size = new Size(137, 46);
            mnProvincia.SoloLectura = false;
            mnProvincia.TabIndex = 4;
            mnProvincia.Tipo = TipoCampo.Combo;
            mnProvincia.Valor = "";
            // mnEmpresa
            mnEmpresa.AutoHideBorder = false;
            mnEmpresa.BackColor = SystemColors.Window;
            mnEmpresa.Color = Color.FromArgb(33, 33, 33);
            mnEmpresa.ColumnasQueOcupa = 0;
            mnEmpresa.Etiqueta = "Empresa";
            mnEmpresa.FilasQueOcupa = 0;
            mnEmpresa.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnEmpresa.Location = new Point(436, 45);
            mnEmpresa.MaxLength = 0;
            mnEmpresa.MinimumSize = new Size(0, 45);
            mnEmpresa.Name = "mnEmpresa";
            mnEmpresa.Size = new Size(307, 46);
            mnEmpresa.SoloLectura = false;
            mnEmpresa.TabIndex = 11;
            mnEmpresa.Tipo = TipoCampo.Texto;
            mnEmpresa.Valor = "";
            // mnFax
            mnFax.AutoHideBorder = false;
            mnFax.BackColor = SystemColors.Window;
            mnFax.Color = Color.FromArgb(33, 33, 33);
            mnFax.ColumnasQueOcupa = 0;
            mnFax.Etiqueta = "Fax";
            mnFax.FilasQueOcupa = 0;
            mnFax.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnFax.Location = new Point(295, 288);
            mnFax.MaxLength = 0;
            mnFax.MinimumSize = new Size(0, 45);
            mnFax.Name = "mnFax";
            mnFax.Size = new Size(128, 46);
            mnFax.SoloLectura = false;
            mnFax.TabIndex = 10;
            mnFax.Tipo = TipoCampo.Texto;
            mnFax.Valor = "";
            // mnTlf3
            mnTlf3.AutoHideBorder = false;
            mnTlf3.BackColor = SystemColors.Window;
            mnTlf3.Color = Color.FromArgb(33, 33, 33);
            mnTlf3.ColumnasQueOcupa = 0;
            mnTlf3.Etiqueta = "Teléfono 3";
            mnTlf3.FilasQueOcupa = 0;
            mnTlf3.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnTlf3.Location = new Point(154, 288);
            mnTlf3.MaxLength = 20;
            mnTlf3.MinimumSize = new Size(0, 45);
            mnTlf3.Name = "mnTlf3";
            mnTlf3.Size = new Size(136, 46);
            mnTlf3.SoloLectura = false;
            mnTlf3.TabIndex = 9;
            mnTlf3.Tipo = TipoCampo.Texto;
            mnTlf3.Valor = "";
            // mnTlf2
            mnTlf2.AutoHideBorder = false;
            mnTlf2.BackColor = SystemColors.Window;
            mnTlf2.Color = Color.FromArgb(33, 33, 33);
            mnTlf2.ColumnasQueOcupa = 0;
            mnTlf2.Etiqueta = "Teléfono 2";
            mnTlf2.FilasQueOcupa = 0;
            mnTlf2.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnTlf2.Location = new Point(15, 288);
            mnTlf2.MaxLength = 20;
            mnTlf2.MinimumSize = new Size(0, 45);
            mnTlf2.Name = "mnTlf2";
            mnTlf2.Size = new Size(133, 46);
            mnTlf2.SoloLectura = false;
            mnTlf2.TabIndex = 8;
            mnTlf2.Tipo = TipoCampo.Texto;
            mnTlf2.Valor = "";
            // mnPagWeb
            mnPagWeb.AutoHideBorder = false;
            mnPagWeb.BackColor = SystemColors.Window;
            mnPagWeb.Color = Color.FromArgb(33, 33, 33);
            mnPagWeb.ColumnasQueOcupa = 0;
            mnPagWeb.Etiqueta = "Página Web";
            mnPagWeb.FilasQueOcupa = 0;
            mnPagWeb.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnPagWeb.Location = new Point(15, 238);
            mnPagWeb.MaxLength = 0;
            mnPagWeb.MinimumSize = new Size(0, 45);
            mnPagWeb.Name = "mnPagWeb";
            mnPagWeb.Size = new Size(275, 46);
            mnPagWeb.SoloLectura = false;
            mnPagWeb.TabIndex = 6;
            mnPagWeb.Tipo = TipoCampo.Texto;
            mnPagWeb.Valor = "";
            // mnTlf1
            mnTlf1.AutoHideBorder = false;
            mnTlf1.BackColor = SystemColors.Window;
            mnTlf1.Color = Color.FromArgb(33, 33, 33);
            mnTlf1.ColumnasQueOcupa = 0;
            mnTlf1.Etiqueta = "Teléfono 1";
            mnTlf1.FilasQueOcupa = 0;
            mnTlf1.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnTlf1.Location = new Point(295, 238);
            mnTlf1.MaxLength = 20;
            mnTlf1.MinimumSize = new Size(0, 45);
            mnTlf1.Name = "mnTlf1";
            mnTlf1.Size = new Size(128, 46);
            mnTlf1.SoloLectura = false;
            mnTlf1.TabIndex = 7;
            mnTlf1.Tipo = TipoCampo.Texto;
            mnTlf1.Valor = "";
            // mnMail
            mnMail.AutoHideBorder = false;
            mnMail.BackColor = SystemColors.Window;
            mnMail.Color = Color.FromArgb(33, 33, 33);
            mnMail.ColumnasQueOcupa = 0;
            mnMail.Etiqueta = "Correo Electrónico";
            mnMail.FilasQueOcupa = 0;
            mnMail.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnMail.Location = new Point(15, 190);
            mnMail.MaxLength = 0;
            mnMail.MinimumSize = new Size(0, 45);
            mnMail.Name = "mnMail";
            mnMail.Size = new Size(408, 46);
            mnMail.SoloLectura = false;
            mnMail.TabIndex = 5;
            mnMail.Tipo = TipoCampo.Texto;
            mnMail.Valor = "";
            // mnSplitContainer
            mnSplitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            mnSplitContainer.ClaveRegistro = null;
            mnSplitContainer.FixedPanel = FixedPanel.Panel1;
            mnSplitContainer.IsSplitterFixed = true;
            mnSplitContainer.Location = new Point(12, 12);
            mnSplitContainer.Name = "mnSplitContainer";
            mnSplitContainer.Orientation = Orientation.Horizontal;
            mnSplitContainer.Panel1.Controls.Add(pnlContenido);
            mnSplitContainer.Panel1.RightToLeft = RightToLeft.No;
            mnSplitContainer.Panel2.Controls.Add(pnlPestañas);
            mnSplitContainer.Panel2.RightToLeft = RightToLeft.No;
            mnSplitContainer.PosicionPanel2 = MNSplitContainer.EPosicionPanel2.Abajo;
            mnSplitContainer.RightToLeft = RightToLeft.No;
            mnSplitContainer.Size = new Size(912, 644);
            mnSplitContainer.SplitterDistance = 360;
            mnSplitContainer.TabIndex = 35;
            // pnlContenido
            pnlContenido.AutoSize = true;
            pnlContenido.BackColor = Color.White;
            pnlContenido.Controls.Add(btnBic);
            pnlContenido.Controls.Add(mnSepaDA);
            pnlContenido.Controls.Add(mnSepaDP);
            pnlContenido.Controls.Add(mnSepaVA);
            pnlContenido.Controls.Add(mnSepaVP);
            pnlContenido.Controls.Add(mnCuenta);
            pnlContenido.Controls.Add(mnBic);
            pnlContenido.Controls.Add(mnIban);
            pnlContenido.Controls.Add(flowLayoutPanel1);
            pnlContenido.Controls.Add(lblTitulo);
            pnlContenido.Controls.Add(mnNombre);
            pnlContenido.Controls.Add(mnCIF);
            pnlContenido.Controls.Add(mnDireccion);
            pnlContenido.Controls.Add(mnPoblacion);
            pnlContenido.Controls.Add(mnCodPostal);
            pnlContenido.Controls.Add(mnProvincia);
            pnlContenido.Controls.Add(mnEmpresa);
            pnlContenido.Controls.Add(mnMail);
            pnlContenido.Controls.Add(mnPagWeb);
            pnlContenido.Controls.Add(mnTlf1);
            pnlContenido.Controls.Add(mnTlf2);
            pnlContenido.Controls.Add(mnTlf3);
            pnlContenido.Controls.Add(mnFax);
            pnlContenido.Dock = DockStyle.Fill;
            pnlContenido.Location = new Point(0, 0);
            pnlContenido.Name = "pnlContenido";
            pnlContenido.Size = new Size(912, 360);
            pnlContenido.TabIndex = 37;
            // btnBic
            btnBic.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBic.BackColor = Color.Transparent;
            btnBic.CausesValidation = false;
            btnBic.FlatAppearance.BorderSize = 0;
            btnBic.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btnBic.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btnBic.FlatStyle = FlatStyle.Flat;
            btnBic.ForeColor = Color.Transparent;
            btnBic.Image = Comun.Properties.Resources.opciones;
            btnBic.Location = new Point(861, 152);
            btnBic.Margin = new Padding(0);
            btnBic.Name = "btnBic";
            btnBic.Size = new Size(38, 38);
            btnBic.TabIndex = 15;
            btnBic.TextImageRelation = TextImageRelation.ImageAboveText;
            btnBic.UseVisualStyleBackColor = false;
            btnBic.Click += btnBic_Click;
            // mnSepaDA
            mnSepaDA.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mnSepaDA.AutoHideBorder = false;
            mnSepaDA.BackColor = SystemColors.Window;
            mnSepaDA.Color = Color.FromArgb(33, 33, 33);
            mnSepaDA.ColumnasQueOcupa = 0;
            mnSepaDA.Etiqueta = "SEPA Descuento Acreedor";
            mnSepaDA.FilasQueOcupa = 0;
            mnSepaDA.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnSepaDA.Location = new Point(671, 288);
            mnSepaDA.MaxLength = 16;
            mnSepaDA.MinimumSize = new Size(0, 45);
            mnSepaDA.Name = "mnSepaDA";
            mnSepaDA.Size = new Size(216, 46);
            mnSepaDA.SoloLectura = false;
            mnSepaDA.TabIndex = 20;
            mnSepaDA.Tipo = TipoCampo.Texto;
            mnSepaDA.Valor = "";
            // mnSepaDP
            mnSepaDP.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mnSepaDP.AutoHideBorder = false;
            mnSepaDP.BackColor = SystemColors.Window;
            mnSepaDP.Color = Color.FromArgb(33, 33, 33);
            mnSepaDP.ColumnasQueOcupa = 0;
            mnSepaDP.Etiqueta = "SEPA Descuento Presentador";
            mnSepaDP.FilasQueOcupa = 0;
            mnSepaDP.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnSepaDP.Location = new Point(436, 288);
            mnSepaDP.MaxLength = 16;
            mnSepaDP.MinimumSize = new Size(0, 45);
            mnSepaDP.Name = "mnSepaDP";
            mnSepaDP.Size = new Size(229, 46);
            mnSepaDP.SoloLectura = false;
            mnSepaDP.TabIndex = 19;
            mnSepaDP.Tipo = TipoCampo.Texto;
            mnSepaDP.Valor = "";
            // mnSepaVA
            mnSepaVA.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mnSepaVA.AutoHideBorder = false;
            mnSepaVA.BackColor = SystemColors.Window;
            mnSepaVA.Color = Color.FromArgb(33, 33, 33);
            mnSepaVA.ColumnasQueOcupa = 0;
            mnSepaVA.Etiqueta = "SEPA Vencido Acreedor";
            mnSepaVA.FilasQueOcupa = 0;
            mnSepaVA.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnSepaVA.Location = new Point(671, 236);
            mnSepaVA.MaxLength = 16;
            mnSepaVA.MinimumSize = new Size(0, 45);
            mnSepaVA.Name = "mnSepaVA";
            mnSepaVA.Size = new Size(216, 46);
            mnSepaVA.SoloLectura = false;
            mnSepaVA.TabIndex = 18;
            mnSepaVA.Tipo = TipoCampo.Texto;
            mnSepaVA.Valor = "";
            // mnSepaVP
            mnSepaVP.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mnSepaVP.AutoHideBorder = false;
            mnSepaVP.BackColor = SystemColors.Window;
            mnSepaVP.Color = Color.FromArgb(33, 33, 33);
            mnSepaVP.ColumnasQueOcupa = 0;
            mnSepaVP.Etiqueta = "SEPA Vencido Presentador";
            mnSepaVP.FilasQueOcupa = 0;
            mnSepaVP.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnSepaVP.Location = new Point(436, 238);
            mnSepaVP.MaxLength = 16;
            mnSepaVP.MinimumSize = new Size(0, 45);
            mnSepaVP.Name = "mnSepaVP";
            mnSepaVP.Size = new Size(229, 46);
            mnSepaVP.SoloLectura = false;
            mnSepaVP.TabIndex = 17;
            mnSepaVP.Tipo = TipoCampo.Texto;
            mnSepaVP.Valor = "";
            // mnCuenta
            mnCuenta.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mnCuenta.AutoHideBorder = false;
            mnCuenta.BackColor = SystemColors.Window;
            mnCuenta.Color = Color.FromArgb(33, 33, 33);
            mnCuenta.ColumnasQueOcupa = 0;
            mnCuenta.Etiqueta = "Número de Cuenta";
            mnCuenta.FilasQueOcupa = 0;
            mnCuenta.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnCuenta.Location = new Point(436, 193);
            mnCuenta.MaxLength = 0;
            mnCuenta.MinimumSize = new Size(0, 45);
            mnCuenta.Name = "mnCuenta";
            mnCuenta.Size = new Size(451, 46);
            mnCuenta.SoloLectura = false;
            mnCuenta.TabIndex = 16;
            mnCuenta.Tipo = TipoCampo.Mascara;
            mnCuenta.Valor = "    -    -  -";
            mnCuenta.Leave += mnCuenta_Leave;
            // mnBic
            mnBic.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mnBic.AutoHideBorder = false;
            mnBic.BackColor = SystemColors.Window;
            mnBic.Color = Color.FromArgb(33, 33, 33);
            mnBic.ColumnasQueOcupa = 0;
            mnBic.Etiqueta = "BIC/SWIFT";
            mnBic.FilasQueOcupa = 0;
            mnBic.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnBic.Location = new Point(436, 141);
            mnBic.MaxLength = 0;
            mnBic.MinimumSize = new Size(0, 45);
            mnBic.Name = "mnBic";
            mnBic.Size = new Size(422, 46);
            mnBic.SoloLectura = false;
            mnBic.TabIndex = 14;
            mnBic.Tipo = TipoCampo.Texto;
            mnBic.Valor = "";
            // mnIban
            mnIban.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mnIban.AutoHideBorder = false;
            mnIban.BackColor = SystemColors.Window;
            mnIban.Color = Color.FromArgb(33, 33, 33);
            mnIban.ColumnasQueOcupa = 0;
            mnIban.Etiqueta = "IBAN";
            mnIban.FilasQueOcupa = 0;
            mnIban.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            mnIban.Location = new Point(436, 92);
            mnIban.MaxLength = 0;
            mnIban.MinimumSize = new Size(0, 45);
            mnIban.Name = "mnIban";
            mnIban.Size = new Size(451, 46);
            mnIban.SoloLectura = false;
            mnIban.TabIndex = 13;
            mnIban.Tipo = TipoCampo.Mascara;
            mnIban.Valor = "    -    -    -    -    -";
            mnIban.Leave += mnIban_Leave;
            // flowLayoutPanel1
            flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            flowLayoutPanel1.Controls.Add(btnCorreo);
            flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel1.Location = new Point(768, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Padding = new Padding(0, 0, 10, 0);
            flowLayoutPanel1.Size = new Size(144, 34);
            flowLayoutPanel1.TabIndex = 43;
            // btnCorreo
            btnCorreo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCorreo.BackColor = Color.White;
            btnCorreo.Cursor = Cursors.Hand;
            btnCorreo.Image = Comun.Properties.Resources.correo_ficha;
            btnCorreo.InitialImage = Comun.Properties.Resources.opciones;
            btnCorreo.Location = new Point(104, 6);
            btnCorreo.Margin = new Padding(0, 6, 6, 6);
            btnCorreo.Name = "btnCorreo";
            btnCorreo.Size = new Size(24, 25);
            btnCorreo.TabIndex = 42;
            btnCorreo.TabStop = false;
            toolTip1.SetToolTip(btnCorreo, "Nuevo correo");
            btnCorreo.Click += nuevoCorreoToolStripMenuItem_Click;
            // pnlPestañas
            pnlPestañas.Controls.Add(tabPrincipal);
            pnlPestañas.Dock = DockStyle.Fill;
            pnlPestañas.Location = new Point(0, 0);
            pnlPestañas.Name = "pnlPestañas";
            pnlPestañas.Size = new Size(912, 280);
            pnlPestañas.TabIndex = 21;
            // tabPrincipal
            tabPrincipal.AllowDrop = true;
            tabPrincipal.Appearance.BackColor = Color.Transparent;
            tabPrincipal.Appearance.Options.UseBackColor = true;
            tabPrincipal.AppearancePage.Header.BackColor = Color.Transparent;
            tabPrincipal.AppearancePage.Header.Options.UseBackColor = true;
            tabPrincipal.AppearancePage.HeaderActive.BackColor = Color.Transparent;
            tabPrincipal.AppearancePage.HeaderActive.Options.UseBackColor = true;
            tabPrincipal.ClaveRegistro = "Comun\\frmEditarBanco\\tabPrincipal";
            tabPrincipal.Dock = DockStyle.Fill;
            tabPrincipal.Location = new Point(0, 0);
            tabPrincipal.LookAndFeel.SkinName = "WelleToBotones";
            tabPrincipal.LookAndFeel.UseDefaultLookAndFeel = false;
            tabPrincipal.Name = "tabPrincipal";
            tabPrincipal.SelectedTabPage = pgNotas;
            tabPrincipal.Size = new Size(912, 280);
            tabPrincipal.TabIndex = 0;
            tabPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { pgNotas, pgDocumentacion, pgExpRelacionados, pgContactos });
            tabPrincipal.Tag = "1";
            tabPrincipal.SelectedPageChanged += tabPrincipal_SelectedPageChanged;
            tabPrincipal.MouseClick += tabPrincipal_MouseClick;
            // pgNotas
            pgNotas.Controls.Add(pnlPestañaNotas);
            pgNotas.Name = "pgNotas";
            pgNotas.Size = new Size(906, 241);
            pgNotas.Tag = "0";
            pgNotas.Text = "Notas";
            // pnlPestañaNotas
            pnlPestañaNotas.Dock = DockStyle.Fill;
            pnlPestañaNotas.Location = new Point(0, 0);
            pnlPestañaNotas.mostrarBtnArchivar = false;
            pnlPestañaNotas.Name = "pnlPestañaNotas";
            pnlPestañaNotas.Size = new Size(906, 241);
            pnlPestañaNotas.TabIndex = 0;
            pnlPestañaNotas.TituloNotasMaximizda = "";
            // pgDocumentacion
            pgDocumentacion.Controls.Add(pnlPestañaDocumentacion);
            pgDocumentacion.Name = "pgDocumentacion";
            pgDocumentacion.Size = new Size(906, 241);
            pgDocumentacion.Tag = "1";
            pgDocumentacion.Text = "Adjuntos";
            // pnlPestañaDocumentacion
            pnlPestañaDocumentacion.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlPestañaDocumentacion.BackColor = Color.White;
            pnlPestañaDocumentacion.Dock = DockStyle.Fill;
            pnlPestañaDocumentacion.Location = new Point(0, 0);
            pnlPestañaDocumentacion.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
            pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
            pnlPestañaDocumentacion.Size = new Size(906, 241);
            pnlPestañaDocumentacion.TabIndex = 0;
            // pgExpRelacionados
            pgExpRelacionados.Controls.Add(pnlPestañaExpRelacionados);
            pgExpRelacionados.Name = "pgExpRelacionados";
            pgExpRelacionados.Size = new Size(906, 241);
            pgExpRelacionados.Tag = "3";
            pgExpRelacionados.Text = "Expedientes Relacionados";
            // pnlPestañaExpRelacionados
            pnlPestañaExpRelacionados.AutoScroll = true;
            pnlPestañaExpRelacionados.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlPestañaExpRelacionados.Dock = DockStyle.Fill;
            pnlPestañaExpRelacionados.filtroBase = "";
            pnlPestañaExpRelacionados.filtroRapido = "";
            pnlPestañaExpRelacionados.Location = new Point(0, 0);
            pnlPestañaExpRelacionados.MostrarFiltro = false;
            pnlPestañaExpRelacionados.Name = "pnlPestañaExpRelacionados";
            pnlPestañaExpRelacionados.Size = new Size(906, 241);
            pnlPestañaExpRelacionados.TabIndex = 0;
            pnlPestañaExpRelacionados.Tag = "12";
            // pgContactos
            pgContactos.Controls.Add(pnlPestañaContactos);
            pgContactos.Name = "pgContactos";
            pgContactos.Size = new Size(906, 241);
            pgContactos.Tag = "2";
            pgContactos.Text = "Contactos";
            // pnlPestañaContactos
            pnlPestañaContactos.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlPestañaContactos.Dock = DockStyle.Fill;
            pnlPestañaContactos.icodprincipal = -1;
            pnlPestañaContactos.Location = new Point(0, 0);
            pnlPestañaContactos.Name = "pnlPestañaContactos";
            pnlPestañaContactos.Size = new Size(906, 241);
            pnlPestañaContactos.TabIndex = 0;
            // panel3
            panel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel3.Controls.Add(btnAceptar);
            panel3.Controls.Add(btnCancelar);
            panel3.Dock = DockStyle.Bottom;
            panel3.Location = new Point(0, 668);
            panel3.Name = "panel3";
            panel3.Size = new Size(936, 50);
            panel3.TabIndex = 36;
            // btnCancelar
            btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.FlatStyle = FlatStyle.Flat;
            btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            btnCancelar.ForeColor = Color.White;
            btnCancelar.Location = new Point(459, 0);
            btnCancelar.Margin = new Padding(0, 0, 3, 0);
            btnCancelar.MinimumSize = new Size(0, 45);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(90, 45);
            btnCancelar.TabIndex = 15;
            btnCancelar.Text = "&Cancelar";
            btnCancelar.UseVisualStyleBackColor = false;
            btnCancelar.Click += btnCancelar_Click;
            // menuNotas
            menuNotas.Items.AddRange(new ToolStripItem[] { cambiarEtiquetaToolStripMenuItem });
            menuNotas.Name = "menuNotas";
            menuNotas.Size = new Size(166, 26);
            // cambiarEtiquetaToolStripMenuItem
            cambiarEtiquetaToolStripMenuItem.Name = "cambiarEtiquetaToolStripMenuItem";
            cambiarEtiquetaToolStripMenuItem.Size = new Size(165, 22);
            cambiarEtiquetaToolStripMenuItem.Text = "&Cambiar etiqueta";
            cambiarEtiquetaToolStripMenuItem.Click += cambiarEtiquetaToolStripMenuItem_Click;
            // frmEditarBanco
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(225, 225, 225);
            CancelButton = btnCancelar;
            ClientSize = new Size(936, 718);
            Controls.Add(mnSplitContainer);
            Controls.Add(panel3);
            GuardarEstadoVentana = LorreVik.eGuardarEstado.Guardar;
            KeyPreview = true;
            MinimumSize = new Size(930, 624);
            Name = "frmEditarBanco";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Mantenimiento de bancos (Altas)";
            OnAceptar += btnAceptar_Click;
            mnSplitContainer.Panel1.ResumeLayout(false);
            mnSplitContainer.Panel1.PerformLayout();
            mnSplitContainer.Panel2.ResumeLayout(false);
            mnSplitContainer.ResumeLayout(false);
            pnlContenido.ResumeLayout(false);
            pnlContenido.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)btnCorreo).EndInit();
            pnlPestañas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tabPrincipal).EndInit();
            tabPrincipal.ResumeLayout(false);
            pgNotas.ResumeLayout(false);
            pgDocumentacion.ResumeLayout(false);
            pgExpRelacionados.ResumeLayout(false);
            pgContactos.ResumeLayout(false);
            panel3.ResumeLayout(false);
            menuNotas.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
