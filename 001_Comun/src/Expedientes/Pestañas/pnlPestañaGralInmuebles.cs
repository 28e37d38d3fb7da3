/*
 * Shows and edits the property sale fields of a case record (expedien): sale and sale-type combos,
 * prices, buyer and seller residence checks, tax percentage combos, protocol, provision, signing
 * date and processor. CargarDatos stores the instance and company, and when editing is allowed it
 * names the combos, attaches their edit menus once and fills their lists; then it copies the
 * record into the controls and sets the read-only state. Each combo's list comes from a parameter
 * file: the name inicializarCombos gives it maps through obtenerTipoFicheroEnum to a file type,
 * and actualizarCombo and editarListaCombo both use that mapping. GuardarDatos copies the controls
 * back into the same fields of the record it receives.
 */
using Controles;
using Modelo;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MNStyle = Controles.IxraLix;



namespace Comun.Expedientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Tab panel for a property file. Call CargarDatos to fill it from an expedien and GuardarDatos
    /// to write the fields back.
    /// </summary>
    public class pnlPestañaGralInmuebles : UserControl
    {
        /// <summary>
        /// Instance from the last CargarDatos; actualizarCombo and the list dialog use it to find
        /// parameter files, so it is null until a load.
        /// </summary>
        string instancia;
        /// <summary>
        /// Company number from the last CargarDatos, passed to the list dialog; 0 before any load.
        /// </summary>
        int numEmpresa;        
        private System.Windows.Forms.Panel pnlDatos;
        private Controles.MNCampo txtPrecioVenta;
        private Controles.MNCampo mnCmbCompVenta;
        private Controles.MNCampo mnCmbTipoCompVenta;
        private Controles.MNCampo mnCmbTramita;
        private Controles.MNCampo txtPrecioEsc;
        private Controles.MNCampo txtProvision;
        private Controles.MNCampo txtProtocolo;
        private Controles.MNCampo txtFechaFirma;
        private Controles.MNCampo mnCmbPercTesoro;
        private Controles.MNCampo mnCmbPercAjd;
        private Controles.MNCampo mnCmbPercIva;
        private Controles.MNCampo mnCmbPercItpm;
        private Controles.MNCampo chkVendResid;
        private Controles.MNCampo chkCompResid;
        private Label lblTitulo1;
        private Label label1;
        private Label label3;
        private Label label2;
        private Label label4;
        private Label label5;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Read only by CargarDatos and DeshabilitarEdicion; starts true, matching the DefaultValue
        /// on HabilitarEdicion.
        /// </summary>
        private bool _habilitarEdicion = true;
        /// <summary>
        /// Guards inicializarCombos so names, menu items and handlers are attached once; without it
        /// each later load would add another handler to every combo event and open the dialog once
        /// per handler.
        /// </summary>
        private bool _combosInicializados = false;
        /// <summary>
        /// The setter only stores the flag. It takes effect at the next CargarDatos, so set it
        /// before loading.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool HabilitarEdicion { get { return _habilitarEdicion; } set {
                _habilitarEdicion = value;
            }
        }

        public pnlPestañaGralInmuebles()
        {
            // After this the combos have no list, name or handlers until CargarDatos runs.
            InitializeComponent();
        }

        /// <summary>
        /// Despite the name, this also re-enables the fields when editing is allowed, since every
        /// field gets !_habilitarEdicion.
        /// </summary>
        void DeshabilitarEdicion()
        {
            // Chained assignment gives every one of the fourteen fields the same value, evaluated
            // right to left, so all of them are either read-only or editable together.
            mnCmbCompVenta.SoloLectura = mnCmbTipoCompVenta.SoloLectura=txtPrecioVenta.SoloLectura=txtPrecioEsc.SoloLectura= chkCompResid.SoloLectura=chkVendResid.SoloLectura= mnCmbPercItpm.SoloLectura=mnCmbPercIva.SoloLectura=mnCmbPercAjd.SoloLectura=mnCmbPercTesoro.SoloLectura=txtProtocolo.SoloLectura=txtProvision.SoloLectura= mnCmbTramita.SoloLectura =txtFechaFirma.SoloLectura  = !_habilitarEdicion;
            // The numeric inputs are set to white after SoloLectura changes, so they end up white
            // in both modes.
            txtPrecioVenta.CampoNumeroNoEntero.BackColor = Color.White;
            txtProvision.CampoNumeroNoEntero.BackColor = Color.White;
            txtPrecioEsc.CampoNumeroNoEntero.BackColor = Color.White;
        }

        /// <summary>
        /// Example: a combo named "cmbPercIva" maps to ExpGralInmueblesIVA; any unlisted name gives
        /// null, which actualizarCombo treats as "leave the list alone".
        /// </summary>
        Parametr.TipoFicheroEnum? obtenerTipoFicheroEnum(MNStyle.MNComboBox cmb)
        {
            // Keys off the combo Name that inicializarCombos assigns. Each string here must match
            // that method exactly, or the combo gets no list.
            switch (cmb.Name)
            {
                case "cmbCompVenta":
                    return Parametr.TipoFicheroEnum.ExpGralInmueblesCompra;
                case "cmbTipoCompVenta":
                    return Parametr.TipoFicheroEnum.ExpGralInmueblesTipoCompra;

                case "cmbPercItpm":
                    return Parametr.TipoFicheroEnum.ExpGralInmueblesITPM;
                case "cmbPercIva":
                    return Parametr.TipoFicheroEnum.ExpGralInmueblesIVA;
                case "cmbPercAjd":
                    return Parametr.TipoFicheroEnum.ExpGralInmueblesAJD;
                case "cmbPercTesoro":
                    return Parametr.TipoFicheroEnum.ExpGralInmueblesTesoro;

                case "cmbTramita":
                    return Parametr.TipoFicheroEnum.ExpGralInmueblesTramita;

                default:
                    return null;

            }
        }

        private void editarListaCombo(MNStyle.MNComboBox cmb)
        {
            // Reached only from handlers that inicializarCombos attaches to the combos it names,
            // so the switch yields a value here.
            Parametr.TipoFicheroEnum ? tipoDatoEnum = obtenerTipoFicheroEnum(cmb);
            
                // The dialog gets instancia and numEmpresa from the last load plus the file name
                // for this combo's type.
                frmSeleccionarComboValores frmFichero = new frmSeleccionarComboValores(instancia, numEmpresa, Parametr.ObtenerNombreDeFichero(tipoDatoEnum.Value));
                frmFichero.ShowDialog();

                // Reloads the list after the dialog closes so the user's edits appear at once.
                actualizarCombo(cmb);
            
        }

        /// <summary>
        /// Handler for the "Modificar lista de selección…" item that inicializarCombos adds to each
        /// combo; sender is the MenuItem and its Parent is the ContextMenu.
        /// </summary>
        private void abrirCmbContextMenu(object sender, EventArgs e)
        {

            // SourceControl is the control that opened the menu. Anything other than an MNComboBox
            // is ignored.
            if (!(((ContextMenu)((System.Windows.Forms.MenuItem)sender).Parent).SourceControl is MNStyle.MNComboBox)) return;
            // Same cast chain as the check above, which has already confirmed the type.
            MNStyle.MNComboBox cmb = (MNStyle.MNComboBox)((ContextMenu)((System.Windows.Forms.MenuItem)sender).Parent).SourceControl;
            

            editarListaCombo(cmb);
        }


        /// <summary>
        /// Guarda los datos del panel en el expediente.
        /// </summary>
        public void GuardarDatos(expedien exp)
        {
            // Appending "" stores null combo and text values as empty strings.
            exp.perso1 = mnCmbCompVenta.Valor + "";
            // Example: a null Valor becomes "", and "X" stays "X".
            exp.perso2 = mnCmbTipoCompVenta.Valor + "";
            // Valor must box a double or be null, or the unboxing cast throws.
            exp.personum1 = (double?)txtPrecioVenta.Valor;
            // An empty price stays null in the record rather than becoming 0.
            exp.personum2 = (double?)txtPrecioEsc.Valor;
            // Residence flags are stored as 1 or 0. Valor must box a bool here.
            exp.persologic1 =(short) ((bool)chkCompResid.Valor? 1:0);
            // Example: a checked seller box stores 1, an unchecked one stores 0.
            exp.persologic2 = (short)((bool)chkVendResid.Valor ? 1 : 0);
            exp.perso3 = mnCmbPercItpm.Valor + "";
            exp.perso4 = mnCmbPercIva.Valor + "";
            exp.perso5 = mnCmbPercAjd.Valor + "";
            exp.perso6 = mnCmbPercTesoro.Valor +"";
            exp.perso7 = txtProtocolo.Valor + "";
            exp.personum3 = (double?)txtProvision.Valor;
            // The date field must box a DateTime or be null, or the cast throws.
            exp.persofecha1 = (DateTime?)txtFechaFirma.Valor;
            // Only the object passed in is changed; nothing here writes it to storage.
            exp.perso8 = mnCmbTramita.Valor + "";

        }

        


        /// <summary>
        /// Looks up the record by instance, company, number and year, then hands it to the overload
        /// below.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            expedien exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
            // An unknown file leaves the panel showing whatever it held before.
            if (exp == null) return;
            CargarDatos(instancia, numEmpresa, exp);

        }
      
        /// <summary>
        /// Takes a record already in hand; it must not be null, since its fields are read directly.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, expedien exp)
        {
            // Kept for later list edits, which run after this method returns.
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;

            // Pick lists, their names and their edit menus are set up only when editing is
            // allowed. With editing off, the combos get no list and no edit menu.
            if (_habilitarEdicion)
            {
                // Only the first call attaches anything; later calls return at once.
                inicializarCombos();
                // Reloads all lists on every load, so each load shows the file contents at that
                // moment.
                rellenarCombos();
            }

            // Values are assigned after the lists are filled, so a combo can match its stored
            // value against the loaded items.
            mnCmbCompVenta.Valor = exp.perso1;
            mnCmbTipoCompVenta.Valor = exp.perso2;
            txtPrecioVenta.Valor = exp.personum1;
            txtPrecioEsc.Valor = exp.personum2;
            // The stored flag is handed to the check as is; GuardarDatos later reads the check
            // back as a bool.
            chkCompResid.Valor = exp.persologic1;
            chkVendResid.Valor = exp.persologic2;
            mnCmbPercItpm.Valor = exp.perso3;
            mnCmbPercIva.Valor = exp.perso4;
            mnCmbPercAjd.Valor = exp.perso5;
            mnCmbPercTesoro.Valor = exp.perso6;
            txtProtocolo.Valor = exp.perso7;
            txtProvision.Valor = exp.personum3;
            txtFechaFirma.Valor = exp.persofecha1;
            mnCmbTramita.Valor = exp.perso8;

            // Applied on every load so the read-only state follows the current HabilitarEdicion.
            DeshabilitarEdicion();

        }

        /// <summary>
        /// Names each inner combo, then gives it a context menu item and an OnAnhadirElementoCombo
        /// handler; both routes open the list dialog for that combo.
        /// </summary>
        private void inicializarCombos()
        {
            if (_combosInicializados) return;
            // Set before the work so any repeat call returns at the check above.
            _combosInicializados = true;

            // These names are the keys obtenerTipoFicheroEnum uses to find each combo's list.
            mnCmbCompVenta.CampoCombo.Name = "cmbCompVenta";
            mnCmbTipoCompVenta.CampoCombo.Name = "cmbTipoCompVenta";           
            mnCmbPercItpm.CampoCombo.Name = "cmbPercItpm";
            mnCmbPercIva.CampoCombo.Name = "cmbPercIva";
            mnCmbPercAjd.CampoCombo.Name = "cmbPercAjd";
            mnCmbPercTesoro.CampoCombo.Name = "cmbPercTesoro";
            mnCmbTramita.CampoCombo.Name = "cmbTramita";
           


            mnCmbCompVenta.crearContextMenu("Modificar lista de selección…", abrirCmbContextMenu);
            // Each lambda captures its own combo field, so it needs no lookup through the sender
            // as abrirCmbContextMenu does.
            mnCmbCompVenta.CampoCombo.OnAnhadirElementoCombo += (object sender, EventArgs args) =>
            {
                editarListaCombo(mnCmbCompVenta.CampoCombo);
            };

            mnCmbTipoCompVenta.crearContextMenu("Modificar lista de selección…", abrirCmbContextMenu);
            mnCmbTipoCompVenta.CampoCombo.OnAnhadirElementoCombo += (object sender, EventArgs args) =>
            {
                editarListaCombo(mnCmbTipoCompVenta.CampoCombo);
            };



            mnCmbPercAjd.crearContextMenu("Modificar lista de selección…", abrirCmbContextMenu);
            mnCmbPercAjd.CampoCombo.OnAnhadirElementoCombo += (object sender, EventArgs args) =>
            {
                editarListaCombo(mnCmbPercAjd.CampoCombo);
            };
            mnCmbPercItpm.crearContextMenu("Modificar lista de selección…", abrirCmbContextMenu);
            mnCmbPercItpm.CampoCombo.OnAnhadirElementoCombo += (object sender, EventArgs args) =>
            {
                editarListaCombo(mnCmbPercItpm.CampoCombo);
            };
            mnCmbPercIva.crearContextMenu("Modificar lista de selección…", abrirCmbContextMenu);
            mnCmbPercIva.CampoCombo.OnAnhadirElementoCombo += (object sender, EventArgs args) =>
            {
                editarListaCombo(mnCmbPercIva.CampoCombo);
            };
            mnCmbPercTesoro.crearContextMenu("Modificar lista de selección…", abrirCmbContextMenu);
            mnCmbPercTesoro.CampoCombo.OnAnhadirElementoCombo += (object sender, EventArgs args) =>
            {
                editarListaCombo(mnCmbPercTesoro.CampoCombo);
            };
            mnCmbTramita.crearContextMenu("Modificar lista de selección…", abrirCmbContextMenu);
            mnCmbTramita.CampoCombo.OnAnhadirElementoCombo += (object sender, EventArgs args) =>
            {
                editarListaCombo(mnCmbTramita.CampoCombo);
            };


        }

        /// <summary>
        /// Loads the same seven combos that inicializarCombos names and obtenerTipoFicheroEnum
        /// knows; a new combo has to be added in all three places.
        /// </summary>
        private void rellenarCombos()
        {
            actualizarCombo(mnCmbCompVenta.CampoCombo);
            actualizarCombo(mnCmbTipoCompVenta.CampoCombo);
            actualizarCombo(mnCmbPercItpm.CampoCombo);
            actualizarCombo(mnCmbPercIva.CampoCombo);
            actualizarCombo(mnCmbPercAjd.CampoCombo);
            actualizarCombo(mnCmbPercTesoro.CampoCombo);

            actualizarCombo(mnCmbTramita.CampoCombo);


        }

        /// <summary>
        /// Actualiza el combo que se le pasa con el contenido del fichero que le corresponde.
        /// </summary>
        private void actualizarCombo(MNStyle.MNComboBox cmb)
        {
            // A combo without a known name keeps its current data source.
            Parametr.TipoFicheroEnum ? tipoDatoEnum = obtenerTipoFicheroEnum(cmb);
            if (tipoDatoEnum == null) return;
            
                // Replaces the combo's data source with the file contents for the current
                // instancia, so instancia has to be set by CargarDatos first.
                cmb.AsignarDataSource(Parametr.obtenerContenidoFichero(instancia, Parametr.ObtenerNombreDeFichero(tipoDatoEnum.Value), false, false));
            

        }

        /// <summary>
        /// Disposes the designer container if there is one, then the base control, which also
        /// disposes its child controls.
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
        /// Builds two column heads, each over a black 1-pixel rule label, and places the fields
        /// inside the scrolling pnlDatos. Combos start at "", numbers and the date at null, checks
        /// at false. Tab order runs 0 to 9, then 13 to 16.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDatos = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mnCmbCompVenta = new Controles.MNCampo();
            this.mnCmbTipoCompVenta = new Controles.MNCampo();
            this.txtPrecioVenta = new Controles.MNCampo();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPrecioEsc = new Controles.MNCampo();
            this.label3 = new System.Windows.Forms.Label();
            this.mnCmbTramita = new Controles.MNCampo();
            this.label2 = new System.Windows.Forms.Label();
            this.mnCmbPercItpm = new Controles.MNCampo();
            this.txtFechaFirma = new Controles.MNCampo();
            this.mnCmbPercTesoro = new Controles.MNCampo();
            this.txtProvision = new Controles.MNCampo();
            this.mnCmbPercIva = new Controles.MNCampo();
            this.txtProtocolo = new Controles.MNCampo();
            this.lblTitulo1 = new System.Windows.Forms.Label();
            this.mnCmbPercAjd = new Controles.MNCampo();
            this.chkVendResid = new Controles.MNCampo();
            this.chkCompResid = new Controles.MNCampo();
            this.pnlDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.AutoScroll = true;
            this.pnlDatos.BackColor = System.Drawing.SystemColors.Window;
            this.pnlDatos.Controls.Add(this.label4);
            this.pnlDatos.Controls.Add(this.label5);
            this.pnlDatos.Controls.Add(this.mnCmbCompVenta);
            this.pnlDatos.Controls.Add(this.mnCmbTipoCompVenta);
            this.pnlDatos.Controls.Add(this.txtPrecioVenta);
            this.pnlDatos.Controls.Add(this.label1);
            this.pnlDatos.Controls.Add(this.txtPrecioEsc);
            this.pnlDatos.Controls.Add(this.label3);
            this.pnlDatos.Controls.Add(this.mnCmbTramita);
            this.pnlDatos.Controls.Add(this.label2);
            this.pnlDatos.Controls.Add(this.mnCmbPercItpm);
            this.pnlDatos.Controls.Add(this.txtFechaFirma);
            this.pnlDatos.Controls.Add(this.mnCmbPercTesoro);
            this.pnlDatos.Controls.Add(this.txtProvision);
            this.pnlDatos.Controls.Add(this.mnCmbPercIva);
            this.pnlDatos.Controls.Add(this.txtProtocolo);
            this.pnlDatos.Controls.Add(this.lblTitulo1);
            this.pnlDatos.Controls.Add(this.mnCmbPercAjd);
            this.pnlDatos.Controls.Add(this.chkVendResid);
            this.pnlDatos.Controls.Add(this.chkCompResid);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(3, 3);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new System.Windows.Forms.Padding(10);
            this.pnlDatos.Size = new System.Drawing.Size(795, 322);
            this.pnlDatos.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(13, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(255, 1);
            this.label4.TabIndex = 33;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(13, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(251, 14);
            this.label5.TabIndex = 32;
            this.label5.Text = "Compra/Venta";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnCmbCompVenta
            // 
            this.mnCmbCompVenta.AutoHideBorder = false;
            this.mnCmbCompVenta.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.mnCmbCompVenta.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbCompVenta.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbCompVenta.ColumnasQueOcupa = 1;
            this.mnCmbCompVenta.Etiqueta = "Compra/Venta";
            this.mnCmbCompVenta.FilasQueOcupa = 0;
            this.mnCmbCompVenta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbCompVenta.Location = new System.Drawing.Point(13, 44);
            this.mnCmbCompVenta.MaxLength = 0;
            this.mnCmbCompVenta.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCmbCompVenta.Name = "mnCmbCompVenta";
            this.mnCmbCompVenta.Padding = new System.Windows.Forms.Padding(1);
            this.mnCmbCompVenta.Size = new System.Drawing.Size(251, 46);
            this.mnCmbCompVenta.SoloLectura = false;
            this.mnCmbCompVenta.TabIndex = 0;
            this.mnCmbCompVenta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbCompVenta.Valor = "";
            // 
            // mnCmbTipoCompVenta
            // 
            this.mnCmbTipoCompVenta.AutoHideBorder = false;
            this.mnCmbTipoCompVenta.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbTipoCompVenta.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbTipoCompVenta.ColumnasQueOcupa = 1;
            this.mnCmbTipoCompVenta.Etiqueta = "Tipo Compra/Venta";
            this.mnCmbTipoCompVenta.FilasQueOcupa = 0;
            this.mnCmbTipoCompVenta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbTipoCompVenta.Location = new System.Drawing.Point(13, 96);
            this.mnCmbTipoCompVenta.MaxLength = 0;
            this.mnCmbTipoCompVenta.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCmbTipoCompVenta.Name = "mnCmbTipoCompVenta";
            this.mnCmbTipoCompVenta.Padding = new System.Windows.Forms.Padding(1);
            this.mnCmbTipoCompVenta.Size = new System.Drawing.Size(251, 46);
            this.mnCmbTipoCompVenta.SoloLectura = false;
            this.mnCmbTipoCompVenta.TabIndex = 1;
            this.mnCmbTipoCompVenta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbTipoCompVenta.Valor = "";
            // 
            // txtPrecioVenta
            // 
            this.txtPrecioVenta.AutoHideBorder = false;
            this.txtPrecioVenta.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrecioVenta.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtPrecioVenta.ColumnasQueOcupa = 1;
            this.txtPrecioVenta.Etiqueta = "Precio Venta";
            this.txtPrecioVenta.FilasQueOcupa = 0;
            this.txtPrecioVenta.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPrecioVenta.Location = new System.Drawing.Point(13, 148);
            this.txtPrecioVenta.MaxLength = 12;
            this.txtPrecioVenta.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtPrecioVenta.Name = "txtPrecioVenta";
            this.txtPrecioVenta.Padding = new System.Windows.Forms.Padding(1);
            this.txtPrecioVenta.Size = new System.Drawing.Size(251, 46);
            this.txtPrecioVenta.SoloLectura = false;
            this.txtPrecioVenta.TabIndex = 2;
            this.txtPrecioVenta.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtPrecioVenta.Valor = null;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Black;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(287, 134);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(474, 1);
            this.label1.TabIndex = 31;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPrecioEsc
            // 
            this.txtPrecioEsc.AutoHideBorder = false;
            this.txtPrecioEsc.BackColor = System.Drawing.SystemColors.Window;
            this.txtPrecioEsc.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtPrecioEsc.ColumnasQueOcupa = 1;
            this.txtPrecioEsc.Etiqueta = "Precio Escritura";
            this.txtPrecioEsc.FilasQueOcupa = 0;
            this.txtPrecioEsc.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtPrecioEsc.Location = new System.Drawing.Point(13, 200);
            this.txtPrecioEsc.MaxLength = 12;
            this.txtPrecioEsc.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtPrecioEsc.Name = "txtPrecioEsc";
            this.txtPrecioEsc.Padding = new System.Windows.Forms.Padding(1);
            this.txtPrecioEsc.Size = new System.Drawing.Size(251, 46);
            this.txtPrecioEsc.SoloLectura = false;
            this.txtPrecioEsc.TabIndex = 3;
            this.txtPrecioEsc.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtPrecioEsc.Valor = null;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(287, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(251, 14);
            this.label3.TabIndex = 30;
            this.label3.Text = "Cierre";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnCmbTramita
            // 
            this.mnCmbTramita.AutoHideBorder = false;
            this.mnCmbTramita.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbTramita.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbTramita.ColumnasQueOcupa = 3;
            this.mnCmbTramita.Etiqueta = "Tramita";
            this.mnCmbTramita.FilasQueOcupa = 0;
            this.mnCmbTramita.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbTramita.Location = new System.Drawing.Point(522, 200);
            this.mnCmbTramita.MaxLength = 0;
            this.mnCmbTramita.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCmbTramita.Name = "mnCmbTramita";
            this.mnCmbTramita.Padding = new System.Windows.Forms.Padding(1);
            this.mnCmbTramita.Size = new System.Drawing.Size(240, 46);
            this.mnCmbTramita.SoloLectura = false;
            this.mnCmbTramita.TabIndex = 16;
            this.mnCmbTramita.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbTramita.Valor = "";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(287, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(474, 1);
            this.label2.TabIndex = 29;
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mnCmbPercItpm
            // 
            this.mnCmbPercItpm.AutoHideBorder = false;
            this.mnCmbPercItpm.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbPercItpm.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbPercItpm.ColumnasQueOcupa = 3;
            this.mnCmbPercItpm.Etiqueta = "%ITPM";
            this.mnCmbPercItpm.FilasQueOcupa = 0;
            this.mnCmbPercItpm.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbPercItpm.Location = new System.Drawing.Point(282, 44);
            this.mnCmbPercItpm.Margin = new System.Windows.Forms.Padding(0);
            this.mnCmbPercItpm.MaxLength = 0;
            this.mnCmbPercItpm.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCmbPercItpm.Name = "mnCmbPercItpm";
            this.mnCmbPercItpm.Padding = new System.Windows.Forms.Padding(1);
            this.mnCmbPercItpm.Size = new System.Drawing.Size(120, 46);
            this.mnCmbPercItpm.SoloLectura = false;
            this.mnCmbPercItpm.TabIndex = 6;
            this.mnCmbPercItpm.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbPercItpm.Valor = "";
            // 
            // txtFechaFirma
            // 
            this.txtFechaFirma.AutoHideBorder = false;
            this.txtFechaFirma.BackColor = System.Drawing.SystemColors.Window;
            this.txtFechaFirma.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtFechaFirma.ColumnasQueOcupa = 1;
            this.txtFechaFirma.Etiqueta = "Fecha Firma Escritura";
            this.txtFechaFirma.FilasQueOcupa = 0;
            this.txtFechaFirma.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtFechaFirma.Location = new System.Drawing.Point(280, 200);
            this.txtFechaFirma.MaxLength = 0;
            this.txtFechaFirma.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtFechaFirma.Name = "txtFechaFirma";
            this.txtFechaFirma.Padding = new System.Windows.Forms.Padding(1);
            this.txtFechaFirma.Size = new System.Drawing.Size(242, 46);
            this.txtFechaFirma.SoloLectura = false;
            this.txtFechaFirma.TabIndex = 15;
            this.txtFechaFirma.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.txtFechaFirma.Valor = null;
            // 
            // mnCmbPercTesoro
            // 
            this.mnCmbPercTesoro.AutoHideBorder = false;
            this.mnCmbPercTesoro.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbPercTesoro.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbPercTesoro.ColumnasQueOcupa = 3;
            this.mnCmbPercTesoro.Etiqueta = "%TESORO";
            this.mnCmbPercTesoro.FilasQueOcupa = 0;
            this.mnCmbPercTesoro.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbPercTesoro.Location = new System.Drawing.Point(642, 44);
            this.mnCmbPercTesoro.Margin = new System.Windows.Forms.Padding(0);
            this.mnCmbPercTesoro.MaxLength = 0;
            this.mnCmbPercTesoro.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCmbPercTesoro.Name = "mnCmbPercTesoro";
            this.mnCmbPercTesoro.Padding = new System.Windows.Forms.Padding(1);
            this.mnCmbPercTesoro.Size = new System.Drawing.Size(120, 46);
            this.mnCmbPercTesoro.SoloLectura = false;
            this.mnCmbPercTesoro.TabIndex = 9;
            this.mnCmbPercTesoro.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbPercTesoro.Valor = "";
            // 
            // txtProvision
            // 
            this.txtProvision.AutoHideBorder = false;
            this.txtProvision.BackColor = System.Drawing.SystemColors.Window;
            this.txtProvision.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtProvision.ColumnasQueOcupa = 1;
            this.txtProvision.Etiqueta = "Provisión";
            this.txtProvision.FilasQueOcupa = 0;
            this.txtProvision.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtProvision.Location = new System.Drawing.Point(522, 149);
            this.txtProvision.MaxLength = 11;
            this.txtProvision.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtProvision.Name = "txtProvision";
            this.txtProvision.Padding = new System.Windows.Forms.Padding(1);
            this.txtProvision.Size = new System.Drawing.Size(240, 46);
            this.txtProvision.SoloLectura = false;
            this.txtProvision.TabIndex = 14;
            this.txtProvision.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NumeroNoEntero;
            this.txtProvision.Valor = null;
            // 
            // mnCmbPercIva
            // 
            this.mnCmbPercIva.AutoHideBorder = false;
            this.mnCmbPercIva.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbPercIva.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbPercIva.ColumnasQueOcupa = 3;
            this.mnCmbPercIva.Etiqueta = "%IVA";
            this.mnCmbPercIva.FilasQueOcupa = 0;
            this.mnCmbPercIva.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbPercIva.Location = new System.Drawing.Point(402, 44);
            this.mnCmbPercIva.Margin = new System.Windows.Forms.Padding(0);
            this.mnCmbPercIva.MaxLength = 0;
            this.mnCmbPercIva.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCmbPercIva.Name = "mnCmbPercIva";
            this.mnCmbPercIva.Padding = new System.Windows.Forms.Padding(1);
            this.mnCmbPercIva.Size = new System.Drawing.Size(120, 46);
            this.mnCmbPercIva.SoloLectura = false;
            this.mnCmbPercIva.TabIndex = 7;
            this.mnCmbPercIva.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbPercIva.Valor = "";
            // 
            // txtProtocolo
            // 
            this.txtProtocolo.AutoHideBorder = false;
            this.txtProtocolo.BackColor = System.Drawing.SystemColors.Window;
            this.txtProtocolo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.txtProtocolo.ColumnasQueOcupa = 1;
            this.txtProtocolo.Etiqueta = "Protocolo";
            this.txtProtocolo.FilasQueOcupa = 0;
            this.txtProtocolo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.txtProtocolo.Location = new System.Drawing.Point(282, 149);
            this.txtProtocolo.MaxLength = 11;
            this.txtProtocolo.MinimumSize = new System.Drawing.Size(0, 45);
            this.txtProtocolo.Name = "txtProtocolo";
            this.txtProtocolo.Size = new System.Drawing.Size(240, 46);
            this.txtProtocolo.SoloLectura = false;
            this.txtProtocolo.TabIndex = 13;
            this.txtProtocolo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.txtProtocolo.Valor = "";
            // 
            // lblTitulo1
            // 
            this.lblTitulo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitulo1.Location = new System.Drawing.Point(287, 11);
            this.lblTitulo1.Name = "lblTitulo1";
            this.lblTitulo1.Size = new System.Drawing.Size(251, 14);
            this.lblTitulo1.TabIndex = 27;
            this.lblTitulo1.Text = "Información Legal";
            this.lblTitulo1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mnCmbPercAjd
            // 
            this.mnCmbPercAjd.AutoHideBorder = false;
            this.mnCmbPercAjd.BackColor = System.Drawing.SystemColors.Window;
            this.mnCmbPercAjd.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnCmbPercAjd.ColumnasQueOcupa = 3;
            this.mnCmbPercAjd.Etiqueta = "%AJD";
            this.mnCmbPercAjd.FilasQueOcupa = 0;
            this.mnCmbPercAjd.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCmbPercAjd.Location = new System.Drawing.Point(522, 44);
            this.mnCmbPercAjd.Margin = new System.Windows.Forms.Padding(0);
            this.mnCmbPercAjd.MaxLength = 0;
            this.mnCmbPercAjd.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCmbPercAjd.Name = "mnCmbPercAjd";
            this.mnCmbPercAjd.Padding = new System.Windows.Forms.Padding(1);
            this.mnCmbPercAjd.Size = new System.Drawing.Size(120, 46);
            this.mnCmbPercAjd.SoloLectura = false;
            this.mnCmbPercAjd.TabIndex = 8;
            this.mnCmbPercAjd.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnCmbPercAjd.Valor = "";
            // 
            // chkVendResid
            // 
            this.chkVendResid.AutoHideBorder = false;
            this.chkVendResid.BackColor = System.Drawing.SystemColors.Window;
            this.chkVendResid.CambiarUbicacionEtiqueta = true;
            this.chkVendResid.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.chkVendResid.ColumnasQueOcupa = 0;
            this.chkVendResid.Etiqueta = "Vendedor Residente";
            this.chkVendResid.FilasQueOcupa = 0;
            this.chkVendResid.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkVendResid.LeftLabel = 20;
            this.chkVendResid.Location = new System.Drawing.Point(147, 238);
            this.chkVendResid.MaxLength = 0;
            this.chkVendResid.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkVendResid.Name = "chkVendResid";
            this.chkVendResid.Padding = new System.Windows.Forms.Padding(1);
            this.chkVendResid.Size = new System.Drawing.Size(130, 43);
            this.chkVendResid.SoloLectura = false;
            this.chkVendResid.TabIndex = 5;
            this.chkVendResid.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkVendResid.TopLabel = 20;
            this.chkVendResid.Valor = false;
            // 
            // chkCompResid
            // 
            this.chkCompResid.AutoHideBorder = false;
            this.chkCompResid.BackColor = System.Drawing.SystemColors.Window;
            this.chkCompResid.CambiarUbicacionEtiqueta = true;
            this.chkCompResid.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.chkCompResid.ColumnasQueOcupa = 0;
            this.chkCompResid.Etiqueta = "Comprador Residente";
            this.chkCompResid.FilasQueOcupa = 0;
            this.chkCompResid.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.chkCompResid.LeftLabel = 20;
            this.chkCompResid.Location = new System.Drawing.Point(13, 238);
            this.chkCompResid.MaxLength = 0;
            this.chkCompResid.MinimumSize = new System.Drawing.Size(0, 43);
            this.chkCompResid.Name = "chkCompResid";
            this.chkCompResid.Padding = new System.Windows.Forms.Padding(1);
            this.chkCompResid.Size = new System.Drawing.Size(138, 43);
            this.chkCompResid.SoloLectura = false;
            this.chkCompResid.TabIndex = 4;
            this.chkCompResid.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.chkCompResid.TopLabel = 20;
            this.chkCompResid.Valor = false;
            // 
            // pnlPestañaGralInmuebles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDatos);
            this.Name = "pnlPestañaGralInmuebles";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(801, 328);
            this.pnlDatos.ResumeLayout(false);
            this.ResumeLayout(false);

        }
       
    }
}
