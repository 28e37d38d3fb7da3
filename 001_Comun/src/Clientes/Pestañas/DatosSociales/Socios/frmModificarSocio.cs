/*
 * Edits one shareholder record of a client, or creates a new one, in a dialog. The constructor
 * either stores a blank record at once or loads an existing one. It then fills the shared general
 * data panel and links the history panel to the economic totals. Guardar copies the panel data,
 * the computed economic fields and the notes back into the record and sends it to the service. The
 * esAlta flag marks a record that this dialog created and has not yet saved, and Cancel or closing
 * the form deletes such a record.
 */
using System;
using System.Collections.Generic;
using Comun.Auxiliar;
using Modelo;
using Comun;
using DevExpress.LookAndFeel;
using System.Drawing;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas.DatosSociales.Socios {
    /// <summary>
    /// The _contrario flag is passed unchanged to every ServicioDatosSociales call.
    /// </summary>
    public class frmModificarSocio : Controles.IxraLix.LorreVik {
        private string instancia;
        private int numEmpresa;
        private int icodcli;
        /// <summary>
        /// Null only until the constructor runs: CrearSocio fills it with the new record's line,
        /// and every later call reads linea.Value.
        /// </summary>
        private int? linea;
        private sociesoc socio;
        private bool _contrario;
        private double _accionesTotales;
        /// <summary>
        /// True from the moment CrearSocio stores a record until Guardar saves it or a delete runs;
        /// clearing it stops a second delete.
        /// </summary>
        private bool esAlta;

        private System.Windows.Forms.Panel pnlDatosGenerales;
        private System.Windows.Forms.Panel panelBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        private System.Windows.Forms.Panel pnlSitEconomica;
        private Controles.IxraLix.MNTabControl mnTabControl;
        private DevExpress.XtraTab.XtraTabPage tabHistorialEconomico;
        private Controles.MNCampo mnNumeracionAcc;
        private Controles.MNCampo mnPrima;
        private Controles.MNCampo mnValorNom;
        private Controles.MNCampo mnCapital;
        private Controles.LabelMN labelMN1;
        private Controles.MNCampo mnValorTotal;
        private Controles.MNCampo mnNumAccPart;
        private pnlHistorialEconomico pnlHistorialEconomico;
        private pnlDatosSocialesComun pnlDatosGeneralesSocComun;
        private DevExpress.XtraTab.XtraTabPage tabNotas;
        private Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas;
        private System.Windows.Forms.ToolTip toolTip1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns the object that Guardar updates, so after a save it holds the stored values.
        /// </summary>
        public sociesoc Elemento {
            get { return socio; }
            private set { if (socio != value) socio = value; }
        }

        /// <summary>
        /// The company total is fetched lazily and cached only when it is positive. While it is
        /// zero, every access queries the client again.
        /// </summary>
        private double accionesTotales {
            get {
                if (_accionesTotales <= 0)
                    _accionesTotales = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true).acciones ?? 0;

                return _accionesTotales;
            }
        }

        /// <summary>
        /// The values must stay in the same order as the pages listed in mnTabControl_SelectedPageChanged.
        /// </summary>
        public enum Tabs {
            Historico,
            Notas
        }

        #region Constructor

        /// <summary>
        /// For a new shareholder (linea null), a record is stored at once so that the history panel
        /// and the notes have a line number to attach to. Cancelling deletes it again.
        /// </summary>
        public frmModificarSocio(string instancia, int numEmpresa, int icodcli, int? linea, bool contrario = false) {
            // Must run first, because CargarDatos writes into pnlPestañaNotas and mnNumeracionAcc,
            // which are created here.
            InitializeComponent();

            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.icodcli = icodcli;
            this.linea = linea;
            _contrario = contrario;

            var datos = new DatosSocialesComunes();

            // Read before CrearSocio runs, because CrearSocio gives linea a value.
            esAlta = !this.linea.HasValue;

            // For a new shareholder datos stays empty, so the general data panel opens blank.
            if (esAlta)
                CrearSocio();
            else
                CargarDatos(datos);

            pnlDatosGeneralesSocComun.Inicializar(this.instancia, this.numEmpresa, datos);

            // The handler is attached before the history panel is first loaded below, so a change
            // raised during that load also updates the totals.
            pnlHistorialEconomico.historialCambiado += CalcularSumatorios;


            // Loads the history for the tab that is selected at start. The event arguments are not
            // read, so null is passed.
            mnTabControl_SelectedPageChanged(this, null);
        }

        /// <summary>
        /// Fetches the record by line and copies its personal fields into datos for the general
        /// panel. It also loads the notes and the share numbering; the economic figures are filled
        /// later by CalcularSumatorios.
        /// </summary>
        private void CargarDatos(DatosSocialesComunes datos) {
            Text = "Modificar socio";

            socio = Modelo.Factorias.Servicios.ServicioDatosSociales.buscarSocio(instancia, numEmpresa, icodcli, linea.Value, _contrario);

            datos.nombre = socio.socio;
            datos.nif = socio.nifsoc;
            datos.direccion = socio.domiciliosoc;
            datos.numSS = socio.sssoc;
            datos.fechaNac = socio.fechanacsoc;

            datos.estadoCiv = socio.estadoCivil;
            datos.nacionalidad = socio.nacionalidad;

            datos.codpostal = socio.codpostal;
            datos.poblacion = socio.poblacion;
            datos.provincia = socio.provincia;
            datos.pais = socio.pais;
            

            pnlPestañaNotas.CargarDatos(socio.notas, false, false);

            mnNumeracionAcc.Valor = socio.numeracion;
        }

        /// <summary>
        /// The new record carries only icodcli; the line number is read back from socio.linea after
        /// the service call. The title stays "Alta socio", as set in InitializeComponent.
        /// </summary>
        private void CrearSocio() {
            socio = new sociesoc();
            socio.icodcli = icodcli;

            Modelo.Factorias.Servicios.ServicioDatosSociales.crearSocio(instancia, numEmpresa, socio, _contrario);

            linea = socio.linea;
        }

        #endregion

        /// <summary>
        /// Does the reverse of CargarDatos, plus the economic fields and the notes, then writes the
        /// whole record through the service.
        /// </summary>
        private void Guardar() {
            var datos = pnlDatosGeneralesSocComun.GuardarDatos();

            socio.socio = datos.nombre;
            socio.nifsoc = datos.nif;
            socio.domiciliosoc = datos.direccion;
            socio.sssoc = datos.numSS;
            socio.fechanacsoc = datos.fechaNac;

            socio.codpostal = datos.codpostal;
            socio.provincia = datos.provincia;
            socio.poblacion = datos.poblacion;
            socio.pais = datos.pais;

            socio.nacionalidad = datos.nacionalidad;
            socio.estadoCivil = datos.estadoCiv;

            // The economic fields are written from the values set by the last CalcularSumatorios
            // run, not from user input.
            socio.acciones = (int)mnNumAccPart.Valor;
            socio.valorpartic = mnValorTotal.Valor == null ? (double?)null : Convert.ToDouble(mnValorTotal.Valor);
            socio.porcapitalcalc = mnCapital.Valor == null ? (double?)null : Convert.ToDouble(mnCapital.Valor);
            socio.numeracion = (string)mnNumeracionAcc.Valor;

            socio.notas = pnlPestañaNotas.getTextoNotas();

            Modelo.Factorias.Servicios.ServicioDatosSociales.actualizarSocio(instancia, numEmpresa, socio, _contrario);

            // Because btnGuardar has DialogResult.OK, the form closes after this handler; clearing
            // the flag keeps OnFormClosed from deleting the record just saved.
            esAlta = false;
        }

        /// <summary>
        /// Runs on every historialCambiado event and reads the dictionary that the history panel
        /// exposes, using the key names tested below.
        /// </summary>
        private void CalcularSumatorios(object sender, EventArgs e) {
            var datosHist = pnlHistorialEconomico.datos;

            // All fields are reset first so that a key missing from the history shows 0 rather
            // than a stale value.
            mnNumAccPart.Valor = mnValorTotal.Valor = mnCapital.Valor = mnValorNom.Valor = mnPrima.Valor = 0;

            if (datosHist.ContainsKey("acciones")) {
                mnNumAccPart.Valor = Convert.ToInt32(datosHist["acciones"]);

                // The percentage is the holder's shares over the company total. For example, 250 /
                // 1000 * 100 = 25. The guard leaves 0 when either count is zero.
                if (accionesTotales > 0 && datosHist["acciones"] > 0)
                    mnCapital.Valor = Convert.ToInt32(datosHist["acciones"]) / accionesTotales * 100;
            }

            // Amounts are shown exactly as stored in the history dictionary, with no rounding
            // here.
            if (datosHist.ContainsKey("valAccTotal"))
                mnValorTotal.Valor = datosHist["valAccTotal"];

            if (datosHist.ContainsKey("valorAcc"))
                mnValorNom.Valor = datosHist["valorAcc"];

            if (datosHist.ContainsKey("prima"))
                mnPrima.Valor = datosHist["prima"];
        }

        #region Eventos

        /// <summary>
        /// The form's OnAceptar event is also wired to this handler.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e) {
            Guardar();
        }

        private void btnCancelar_Click(object sender, EventArgs e) {
            // The Escape key reaches this handler too, because this button is the form's
            // CancelButton. Only a record created by this dialog is deleted.
            if (esAlta) {
                // linea.Value is set here, since esAlta is true only after CrearSocio.
                Modelo.Factorias.Servicios.ServicioDatosSociales.borrarSocio(instancia, numEmpresa, icodcli, linea.Value, _contrario);
                esAlta = false;
            }
        }

        /// <summary>
        /// Covers closes that do not pass through a button, such as the title bar close button.
        /// </summary>
        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e) {
            // A new record that was neither saved nor already deleted is removed on close.
            if (esAlta) {
                Modelo.Factorias.Servicios.ServicioDatosSociales.borrarSocio(instancia, numEmpresa, icodcli, linea.Value, _contrario);
                esAlta = false;
            }
            // The base method runs after the delete, so FormClosed subscribers see the record
            // already removed.
            base.OnFormClosed(e);
        }

        private void mnTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            // The cast relies on the order of this array matching the Tabs enum: 0 is the history
            // tab and 1 is the notes tab, wherever the user has dragged them.
            switch ((Tabs)Array.IndexOf(new DevExpress.XtraTab.XtraTabPage[] { tabHistorialEconomico, tabNotas }, mnTabControl.SelectedTabPage)) {
                case Tabs.Historico:
                    // Runs on every selection of the history tab, not only at start. An index of
                    // -1, when no listed page is selected, matches no case. The notes tab needs
                    // nothing here, because CargarDatos has already filled it.
                    pnlHistorialEconomico.Inicializar(instancia, numEmpresa, icodcli, linea.Value);
                    break;

                case Tabs.Notas:
                    break;
            }
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. btnGuardar returns DialogResult.OK and btnCancelar returns Cancel, so
        /// either button closes a modal dialog after its click handler. The history tab is selected
        /// at start, which the constructor relies on for the first load.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.pnlDatosGeneralesSocComun = new pnlDatosSocialesComun();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlSitEconomica = new System.Windows.Forms.Panel();
            this.mnTabControl = new Controles.IxraLix.MNTabControl();
            this.tabHistorialEconomico = new DevExpress.XtraTab.XtraTabPage();
            this.pnlHistorialEconomico = new pnlHistorialEconomico();
            this.tabNotas = new DevExpress.XtraTab.XtraTabPage();
            this.pnlPestañaNotas = new Comun.Pestañas.pnlPestañaNotas();
            this.mnNumeracionAcc = new Controles.MNCampo();
            this.mnPrima = new Controles.MNCampo();
            this.mnValorNom = new Controles.MNCampo();
            this.mnCapital = new Controles.MNCampo();
            this.labelMN1 = new Controles.LabelMN();
            this.mnValorTotal = new Controles.MNCampo();
            this.mnNumAccPart = new Controles.MNCampo();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlDatosGenerales.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.pnlSitEconomica.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).BeginInit();
            this.mnTabControl.SuspendLayout();
            this.tabHistorialEconomico.SuspendLayout();
            this.tabNotas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.pnlDatosGeneralesSocComun);
            this.pnlDatosGenerales.Location = new System.Drawing.Point(12, 12);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(760, 243);
            this.pnlDatosGenerales.TabIndex = 0;
            // 
            // pnlDatosGeneralesSocComun
            // 
            this.pnlDatosGeneralesSocComun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatosGeneralesSocComun.Location = new System.Drawing.Point(0, 0);
            this.pnlDatosGeneralesSocComun.Name = "pnlDatosGeneralesSocComun";
            this.pnlDatosGeneralesSocComun.Size = new System.Drawing.Size(760, 243);
            this.pnlDatosGeneralesSocComun.TabIndex = 0;
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnGuardar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Location = new System.Drawing.Point(0, 701);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(784, 60);
            this.panelBotonera.TabIndex = 1;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(395, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(299, 10);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // pnlSitEconomica
            // 
            this.pnlSitEconomica.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSitEconomica.BackColor = System.Drawing.Color.White;
            this.pnlSitEconomica.Controls.Add(this.mnTabControl);
            this.pnlSitEconomica.Controls.Add(this.mnNumeracionAcc);
            this.pnlSitEconomica.Controls.Add(this.mnPrima);
            this.pnlSitEconomica.Controls.Add(this.mnValorNom);
            this.pnlSitEconomica.Controls.Add(this.mnCapital);
            this.pnlSitEconomica.Controls.Add(this.labelMN1);
            this.pnlSitEconomica.Controls.Add(this.mnValorTotal);
            this.pnlSitEconomica.Controls.Add(this.mnNumAccPart);
            this.pnlSitEconomica.Location = new System.Drawing.Point(12, 261);
            this.pnlSitEconomica.Name = "pnlSitEconomica";
            this.pnlSitEconomica.Size = new System.Drawing.Size(760, 434);
            this.pnlSitEconomica.TabIndex = 1;
            // 
            // mnTabControl
            // 
            this.mnTabControl.AllowDrop = true;
            this.mnTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.mnTabControl.Appearance.Options.UseBackColor = true;
            this.mnTabControl.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.mnTabControl.Location = new System.Drawing.Point(6, 134);
            this.mnTabControl.LookAndFeel.SkinName = "WelleToBotones";
            this.mnTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mnTabControl.Name = "mnTabControl";
            this.mnTabControl.SelectedTabPage = this.tabHistorialEconomico;
            this.mnTabControl.Size = new System.Drawing.Size(740, 286);
            this.mnTabControl.TabIndex = 36;
            this.mnTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabHistorialEconomico,
            this.tabNotas});
            this.mnTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.mnTabControl_SelectedPageChanged);
            // 
            // tabHistorialEconomico
            // 
            this.tabHistorialEconomico.Controls.Add(this.pnlHistorialEconomico);
            this.tabHistorialEconomico.Name = "tabHistorialEconomico";
            this.tabHistorialEconomico.Size = new System.Drawing.Size(734, 247);
            this.tabHistorialEconomico.Text = "Historial económico";
            // 
            // pnlHistorialEconomico
            // 
            this.pnlHistorialEconomico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHistorialEconomico.Location = new System.Drawing.Point(0, 0);
            this.pnlHistorialEconomico.Name = "pnlHistorialEconomico";
            this.pnlHistorialEconomico.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneUnaPK;
            this.pnlHistorialEconomico.Size = new System.Drawing.Size(734, 247);
            this.pnlHistorialEconomico.TabIndex = 0;
            this.pnlHistorialEconomico.VerAdjuntos = false;
            // 
            // tabNotas
            // 
            this.tabNotas.Controls.Add(this.pnlPestañaNotas);
            this.tabNotas.Name = "tabNotas";
            this.tabNotas.Size = new System.Drawing.Size(734, 247);
            this.tabNotas.Text = "Notas";
            // 
            // pnlPestañaNotas
            // 
            this.pnlPestañaNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPestañaNotas.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
            this.pnlPestañaNotas.Location = new System.Drawing.Point(0, 0);
            this.pnlPestañaNotas.mostrarBtnArchivar = false;
            this.pnlPestañaNotas.Name = "pnlPestañaNotas";
            this.pnlPestañaNotas.Size = new System.Drawing.Size(734, 247);
            this.pnlPestañaNotas.TabIndex = 0;
            this.pnlPestañaNotas.TituloNotasMaximizda = "";
            // 
            // mnNumeracionAcc
            // 
            this.mnNumeracionAcc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNumeracionAcc.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumeracionAcc.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumeracionAcc.ColumnasQueOcupa = 0;
            this.mnNumeracionAcc.Etiqueta = "Numeración acciones/part.";
            this.mnNumeracionAcc.FilasQueOcupa = 0;
            this.mnNumeracionAcc.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumeracionAcc.Location = new System.Drawing.Point(546, 82);
            this.mnNumeracionAcc.MaxLength = 0;
            this.mnNumeracionAcc.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumeracionAcc.Name = "mnNumeracionAcc";
            this.mnNumeracionAcc.Size = new System.Drawing.Size(200, 46);
            this.mnNumeracionAcc.SoloLectura = false;
            this.mnNumeracionAcc.TabIndex = 35;
            this.mnNumeracionAcc.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnNumeracionAcc.Valor = "";
            // 
            // mnPrima
            // 
            this.mnPrima.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnPrima.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrima.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrima.ColumnasQueOcupa = 0;
            this.mnPrima.Etiqueta = "Prima emisión";
            this.mnPrima.FilasQueOcupa = 0;
            this.mnPrima.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrima.Location = new System.Drawing.Point(351, 82);
            this.mnPrima.MaxLength = 0;
            this.mnPrima.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrima.Name = "mnPrima";
            this.mnPrima.Size = new System.Drawing.Size(189, 46);
            this.mnPrima.SoloLectura = true;
            this.mnPrima.TabIndex = 34;
            this.mnPrima.TabStop = false;
            this.mnPrima.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnPrima.Valor = null;
            // 
            // mnValorNom
            // 
            this.mnValorNom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnValorNom.BackColor = System.Drawing.SystemColors.Window;
            this.mnValorNom.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnValorNom.ColumnasQueOcupa = 0;
            this.mnValorNom.Etiqueta = "Valor nominal";
            this.mnValorNom.FilasQueOcupa = 0;
            this.mnValorNom.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorNom.Location = new System.Drawing.Point(6, 82);
            this.mnValorNom.MaxLength = 0;
            this.mnValorNom.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnValorNom.Name = "mnValorNom";
            this.mnValorNom.Size = new System.Drawing.Size(339, 46);
            this.mnValorNom.SoloLectura = true;
            this.mnValorNom.TabIndex = 33;
            this.mnValorNom.TabStop = false;
            this.mnValorNom.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnValorNom.Valor = null;
            // 
            // mnCapital
            // 
            this.mnCapital.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnCapital.BackColor = System.Drawing.SystemColors.Window;
            this.mnCapital.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCapital.ColumnasQueOcupa = 0;
            this.mnCapital.Etiqueta = "% Capital";
            this.mnCapital.FilasQueOcupa = 0;
            this.mnCapital.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCapital.Location = new System.Drawing.Point(546, 30);
            this.mnCapital.MaxLength = 0;
            this.mnCapital.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnCapital.MNToolTip = this.toolTip1;
            this.mnCapital.MNToolTipText = "Se calcula como el nº de acciones del socio entre el nº de acciones totales de la empresa (pestaña datos generales)";
            this.mnCapital.Name = "mnCapital";
            this.mnCapital.Size = new System.Drawing.Size(200, 46);
            this.mnCapital.SoloLectura = true;
            this.mnCapital.TabIndex = 32;
            this.mnCapital.TabStop = false;
            this.mnCapital.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnCapital.tipoToolTip = Controles.MNCampo.TipoToolTip.Icono;
            this.toolTip1.SetToolTip(this.mnCapital, "Se calcula como el nº de acciones del socio entre el nº de acciones totales de la empresa (pestaña datos generales)");
            this.mnCapital.Valor = null;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(3, 4);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(164, 13);
            this.labelMN1.TabIndex = 30;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Situación económica actual";
            // 
            // mnValorTotal
            // 
            this.mnValorTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mnValorTotal.BackColor = System.Drawing.SystemColors.Window;
            this.mnValorTotal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnValorTotal.ColumnasQueOcupa = 0;
            this.mnValorTotal.Etiqueta = "Valor acciones/participaciones";
            this.mnValorTotal.FilasQueOcupa = 0;
            this.mnValorTotal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnValorTotal.Location = new System.Drawing.Point(351, 30);
            this.mnValorTotal.MaxLength = 0;
            this.mnValorTotal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnValorTotal.Name = "mnValorTotal";
            this.mnValorTotal.Size = new System.Drawing.Size(189, 46);
            this.mnValorTotal.SoloLectura = true;
            this.mnValorTotal.TabIndex = 31;
            this.mnValorTotal.TabStop = false;
            this.mnValorTotal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Decimal;
            this.mnValorTotal.Valor = null;
            // 
            // mnNumAccPart
            // 
            this.mnNumAccPart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnNumAccPart.BackColor = System.Drawing.SystemColors.Window;
            this.mnNumAccPart.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNumAccPart.ColumnasQueOcupa = 0;
            this.mnNumAccPart.Etiqueta = "Nº acciones/participaciones";
            this.mnNumAccPart.FilasQueOcupa = 0;
            this.mnNumAccPart.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNumAccPart.Location = new System.Drawing.Point(6, 30);
            this.mnNumAccPart.MaxLength = 0;
            this.mnNumAccPart.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNumAccPart.Name = "mnNumAccPart";
            this.mnNumAccPart.Size = new System.Drawing.Size(339, 46);
            this.mnNumAccPart.SoloLectura = true;
            this.mnNumAccPart.TabIndex = 30;
            this.mnNumAccPart.TabStop = false;
            this.mnNumAccPart.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Entero;
            this.mnNumAccPart.Valor = null;
            // 
            // frmModificarSocio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(784, 761);
            this.Controls.Add(this.pnlSitEconomica);
            this.Controls.Add(this.pnlDatosGenerales);
            this.Controls.Add(this.panelBotonera);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 650);
            this.Name = "frmModificarSocio";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta socio";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.panelBotonera.ResumeLayout(false);
            this.pnlSitEconomica.ResumeLayout(false);
            this.pnlSitEconomica.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mnTabControl)).EndInit();
            this.mnTabControl.ResumeLayout(false);
            this.tabHistorialEconomico.ResumeLayout(false);
            this.tabNotas.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
