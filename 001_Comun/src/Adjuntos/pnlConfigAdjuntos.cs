/*
 * Loads attachment and document settings into the controls, then writes back to the company
 * settings only the values the user changed. Flags are read from the shared AppContext
 * configuration and from the configgenerales entity handed to CargarDatos. CargarDatos also adds
 * one checkbox per company for the custom storage route at runtime; those are saved separately by
 * GrabarDocumentacionPersonalizada and only ever switch on. Two grids list attachment-type
 * exceptions and permissions. Every add, edit or delete on them passes through SoloSupervisor,
 * then a dialog, then a reload of the grid. CargarDatos must run before GuardarDatos or
 * GrabarDocumentacionPersonalizada, because it sets _configgenerales and _confRutaAdjuntos.
 */
using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Documentacion;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioAdjuntos;
using Modelo.Entidades;
using Modelo;
using Modelo.Logs;
using Modelo.Auxiliar;

namespace Comun.Adjuntos
{
    public partial class pnlConfigAdjuntos : UserControl
    {
        #region Variables
        /// <summary>
        /// Raised when the user changes the notification radio. Programmatic changes made through
        /// SetRadioCabeceraLexnet do not raise it, because that method detaches the handler first.
        /// The handler invokes it directly, so the host must assign it before the radio can change.
        /// </summary>
        public EventHandler OnChangeRadCabeceraNotificacionLexnet = null;
        /// <summary>
        /// Raised after the header checkbox has re-enabled its two radios. SetChkCabeceraLexnet
        /// bypasses it. Like the radio event, it must be assigned before the user can click.
        /// </summary>
        public EventHandler OnChangeChkCabeceraDocsLexnet = null;
        #endregion


        #region Properties

        /// <summary>
        /// Read from AppContext on every access. Loading and saving compare against this same
        /// object, and GuardarConfigBasica writes AgruparDctosCli and bverNombreOrig back into it.
        /// </summary>
        private config _configuracion
        {
            get { return AppContext.AppContext.configuracion; }
        }
        /// <summary>
        /// Set by CargarDatos. When it is null, the "classify attachments by client" checkbox is
        /// neither loaded nor saved.
        /// </summary>
        private Modelo.Entidades.configgenerales _configgenerales = null;
        /// <summary>
        /// Filled in CargarConfigRutaPersonalizada and then used by the per-company checkbox click
        /// handler and by GrabarDocumentacionPersonalizada.
        /// </summary>
        private ConfiguracionRutaAdjuntosPersonalizada _confRutaAdjuntos;

        /// <summary>
        /// Both fill only the location placeholder and leave {1} empty. This gives, for example,
        /// "...los Adjuntos  de esta Empresa." with a double space.
        /// </summary>
        private string RutaAdjuntosOneDrive { get { return string.Format(SUBTLE_RUTA_ADJUNTOS, "de OneDrive", ""); } }
        private string RutaAdjuntosLocal { get { return string.Format(SUBTLE_RUTA_ADJUNTOS, "dentro del Equipo", ""); } }

        private string _instancia { get { return AppContext.AppContext.instancia; } }
        private int _numEmpresa { get { return AppContext.AppContext.numEmpresa; } }
        private Modelo.Servicios.ServicioComun.ServicioComun svcComun { get { return Modelo.Factorias.Servicios.ServicioComun; } }
        private Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos svcAdjuntos { get { return Modelo.Factorias.Servicios.ServicioAdjuntos; } }
        /// <summary>
        /// Re-reads the stored template file name on each access. After GuardarConfigAvanzada
        /// saves, it returns the new name, so comparing it with the textbox detects a pending
        /// change.
        /// </summary>
        private string modeloWord { get { return this.svcComun.obtenerConfiguracion<string>(this._instancia, "general", "ModeloWord"); } }
        /// <summary>
        /// When no template is stored, the null name becomes "" and the result is the bases
        /// directory itself.
        /// </summary>
        private string rutaModelo { get { return Path.Combine(ObtenerConfiguracion.directorioBasesIni(), this.modeloWord ?? ""); } }
        /// <summary>
        /// Appends "_temp" plus the extension to the file name in the textbox, so "modelo.docx"
        /// becomes "modelo.docx_temp.docx" in the bases directory. It has to stay in step with the
        /// name set in btnElegirModeloWord_Click.
        /// </summary>
        private string rutaModeloTemp { get { return Path.Combine(ObtenerConfiguracion.directorioBasesIni(), this.txtAdvModeloWord.Text) + "_temp" + Path.GetExtension(this.txtAdvModeloWord.Text); } }

        /// <summary>
        /// The getter is true only when the basic and advanced sections are hidden and the
        /// obligatory one is shown. The setter leaves the obligatory section visible in both cases.
        /// </summary>
        public bool MostarSoloConfiguracionesObligatorias
        {
            get
            {
                return !this.pnlConfigAvanzadas.Visible && !this.pnlConfigBasicas.Visible && this.pnlConfigObligatorias.Visible;
            }
            set
            {
                if (value == true)
                {
                    this.pnlConfigAvanzadas.Visible = false;
                    this.pnlConfigBasicas.Visible = false;
                    this.pnlConfigObligatorias.Visible = true;
                }
                else
                {
                    this.pnlConfigAvanzadas.Visible = true;
                    this.pnlConfigBasicas.Visible = true;
                    this.pnlConfigObligatorias.Visible = true;
                }
            }
        }
        #endregion

        #region Constants
        private const string TXT_TIPOEXP = "Tipo de Expediente";
        private const string TXT_TIPOASUN = "Tipo de Asunto";
        private const string TXT_TIPOPROC = "Tipo de Procedimiento";
        private const string TXT_DESCEXP = "Descripción Expediente";
        private const string TXT_REF = "Ref. Propia";

        /// <summary>
        /// Pixels added or removed from pnlReqMasOpciones when the "Más Opciones" title is clicked.
        /// Loading subtracts it once, so the designer height of 370 starts collapsed at 20.
        /// </summary>
        private const int HEIGHT_COLLAPSE = 350;

        /// <summary>
        /// The company code is appended to this prefix in the names of the runtime checkboxes. The
        /// code is recovered by removing the prefix, so "chkRutaAdjuntosPersonalizada_3" gives 3.
        /// </summary>
        private const string NOMBRE_CHECK_RUTA_ADJUNTOS = "chkRutaAdjuntosPersonalizada_";
        private const string SOLO_ACTIVABLE_POR_MN = "Para cambiar esta configuración es necesario que te pongas en contacto con nuestro equipo de soporte en el 900000000";

        private const string SUBTLE_RUTA_ADJUNTOS = "Esta es la Carpeta {0} en la que se guardan los Adjuntos {1} de esta Empresa.";

        private const string MAS_OPCIONES = "Más Opciones";
        private const string MENOS_OPCIONES = "Menos Opciones";
        #endregion

        #region Constructor
        /// <summary>
        /// Builds only the designer layout. No settings are shown until CargarDatos is called.
        /// </summary>
        public pnlConfigAdjuntos()
        {
            InitializeComponent();           
        }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Con este método cargaré los datos provinientes 
        /// de la clase Configuracion
        /// </summary>
        public void CargarDatos(Modelo.Entidades.configgenerales configgenerales)
        {
            // Stored before the sections load, because CargarConfigBasica reads it for the
            // route-type checkbox.
            _configgenerales = configgenerales;
            CargarConfigObligatoria();
            CargarConfigBasica();
            CargarConfigAvanzada();

            // The route depends on instance, company and graph context. It goes into a textbox
            // that the designer leaves disabled, and the exception and permission dialogs also
            // receive it.
            string ruta = ObtenerConfiguracion.RutaAdjuntos(_instancia, _numEmpresa, AppContext.AppContext.GraphContext);
            // The subtitle wording depends only on whether the current document manager is the
            // OneDrive one.
            this.lblSubTitleReqRutaPersonalizada.Text = AppContext.AppContext.GestorDocumentacion is DocumentacionOneDrive ? RutaAdjuntosOneDrive : RutaAdjuntosLocal;
            this.txtReqRutaPersonalizada.Text = ruta;
        }

        /// <summary>
        /// Con este método cargaré los datos en la parte Obligatoria del Control
        /// </summary>
        private void CargarConfigObligatoria()
        {

        }

        /// <summary>
        /// Con este método cargaré los datos en la parte Básica del Control
        /// </summary>
        private void CargarConfigBasica()
        {
            // These nullable flags map null to -1, so only an explicit 0 leaves a box unchecked;
            // null shows as checked. Setting this box also fires its CheckedChanged, which enables
            // the folder-structure labels and buttons.
            this.chkBscEstructuraCarpetas.Checked = (_configuracion.bvertipodoc ?? -1) != 0;

            // The two import-name radios are complementary: bverNombreOrig 0 selects the
            // calculated name and anything else selects the original name.
            this.radBscNombreImport.Checked = (_configuracion.bverNombreOrig ?? -1) != 0;
            this.radBscNombreCalc.Checked = !radBscNombreImport.Checked;

            // Setting a radio to true unchecks its siblings in the same panel, so when several
            // flags are non-zero the last one assigned wins. For example, exp=1 and plantilla=1
            // leave only the template radio checked, unless bNombreDctoDescAct is also true.
            this.radBscNomDocExp.Checked = (_configuracion.bnombredctoexp ?? -1) != 0;
            this.radBscNomDocCli.Checked = (_configuracion.NombreDctoPerso ?? -1) != 0;
            this.radBscNomDocPlant.Checked = (_configuracion.bnombreplantilla ?? -1) != 0;
            this.radBscNomDocDescAct.Checked = _configuracion.bNombreDctoDescAct;

            // An explicit 0 in bverficjuzga rebuilds both combos with just the five constant
            // texts, dropping "Número de Asunto" and "Juzgado" from the designer list.
            if ((_configuracion.bverficjuzga ?? -1) == 0)
            {
                this.cbBscNombre.Properties.Items.Clear();
                this.cbBscNombre.Properties.Items.Add(TXT_TIPOEXP);
                this.cbBscNombre.Properties.Items.Add(TXT_TIPOASUN);
                this.cbBscNombre.Properties.Items.Add(TXT_TIPOPROC);
                this.cbBscNombre.Properties.Items.Add(TXT_DESCEXP);
                this.cbBscNombre.Properties.Items.Add(TXT_REF);

                this.cbBscTitulo.Properties.Items.Clear();
                this.cbBscTitulo.Properties.Items.Add(TXT_TIPOEXP);
                this.cbBscTitulo.Properties.Items.Add(TXT_TIPOASUN);
                this.cbBscTitulo.Properties.Items.Add(TXT_TIPOPROC);
                this.cbBscTitulo.Properties.Items.Add(TXT_DESCEXP);
                this.cbBscTitulo.Properties.Items.Add(TXT_REF);
            }

            // IndexOf returns -1 for a stored text that is not in the list, or for null, which
            // leaves the combo empty. The catch falls back to the same empty selection.
            try { this.cbBscNombre.SelectedIndex = this.cbBscNombre.Properties.Items.IndexOf(_configuracion.OrigenNombre); }
            catch { this.cbBscNombre.SelectedIndex = -1; }
            try { this.cbBscTitulo.SelectedIndex = this.cbBscTitulo.Properties.Items.IndexOf(_configuracion.origentitulo); }
            catch { this.cbBscTitulo.SelectedIndex = -1; }

            // The PDF and versioning boxes follow the same rule, with a null PDF flag counting as
            // on.
            this.chkBscPdf.Checked = (_configuracion.bImpDocpdf ?? -1) != 0;
            this.chkBscVersion.Checked = _configuracion.bVersionadoDocumentos;
            this.chkBscInsertCabeceraExpPlantillas.Checked = _configuracion.bInsertCabeceraExpPlantillas;
            this.chkBscInsertCabeceraExpEscaneos.Checked = _configuracion.bInsertCabeceraExpEscaneos;
            // Without this version, the Lexnet sub-panel is hidden and the two checkboxes below it
            // move up by its height. With the designer height of 45, they go from y=81 and 104 to
            // 36 and 59, and the group shrinks from 135 to 90. The Lexnet checkbox and radios are
            // not read here; they take their state from the public Set methods.
            if (!Modelo.Configuracion.ObtenerConfiguracion.esVersionConLexnet(_configuracion))
            {
                this.pnlBscInsertCabeceraExpDocsLexnet.Visible = false;
                int espaciosPilaDocs = pnlBscInsertCabeceraExpDocsLexnet.Height;
                chkBscInsertCabeceraExpPlantillas.Location = new Point(chkBscInsertCabeceraExpPlantillas.Location.X, chkBscInsertCabeceraExpPlantillas.Location.Y - espaciosPilaDocs);
                chkBscInsertCabeceraExpEscaneos.Location = new Point(chkBscInsertCabeceraExpEscaneos.Location.X, chkBscInsertCabeceraExpEscaneos.Location.Y - espaciosPilaDocs);
                this.pnlBscInsertCabeceraExp.Size = new System.Drawing.Size(this.pnlBscInsertCabeceraExp.Size.Width, this.pnlBscInsertCabeceraExp.Size.Height - espaciosPilaDocs);
            }

            // Checked only when the default route type is CLIENTE.
            if (_configgenerales != null)
                this.chkBscRutaAdjuntosCorta.Checked = _configgenerales.tipoRutaDefecto == Modelo.Entidades.propiedadesAdjun.ETipoRuta.CLIENTE;

            // The client-folder and forms checkboxes sit in panels hidden by the designer, but
            // they are still loaded and saved like the others.
            this.chkBscRutaDocCliente.Checked = (_configuracion.AgruparDctosCli ?? -1) != 0;
            this.chkBscFormulario.Checked = (_configuracion.bcrearcarpetaformulario ?? -1) != 0;
            this.chkBscMostrarUbicacion.Checked = _configuracion.bverBotonDirectorio;
            this.chkBscCampoFase.Checked = (_configuracion.bverfase ?? -1) != 0;
            this.chkMostrarExt.Checked = _configuracion.bMostrarExtArchivos;
        }

        /// <summary>
        /// Con este método cargaré los datos en la parte Avanzada del Control
        /// </summary>
        private void CargarConfigAvanzada()
        {
            this.chkAdvSyncAuto.Checked = _configuracion.bSincronizarAdjuntosCarpeta;
            this.ChkAdvSyncFolder.Checked = _configuracion.bPermitirDirectorioFichaRecursivo;
            this.chkAdvSelecCarpeta.Checked = _configuracion.bimpdocmuestracarpeta;
            // Fetches the stored entry rather than using modeloWord. A missing or blank value
            // leaves the textbox empty. Setting the text fires TextChanged, which shows the edit
            // button.
            var modeloWord = svcComun.buscarConfiguracion(this._instancia, "general", "ModeloWord");
            if (modeloWord != null && !string.IsNullOrWhiteSpace(modeloWord.valor)) this.txtAdvModeloWord.Text = modeloWord.valor;
            // FTP counts as on here only when the value is exactly "1".
            this.chkAdvFTP.Checked = Modelo.Configuracion.GestJuri.Get(_instancia).exportarFTP == "1";

            //Plegamos el panel de opciones avanzadas para opcionales
            this.pnlReqMasOpciones.Height = this.pnlReqMasOpciones.Height - HEIGHT_COLLAPSE;

            // These three calls run once per CargarDatos. A second call would append another set
            // of company checkboxes, grow pnlReqRutaAdjuntos again and subtract HEIGHT_COLLAPSE
            // again.
            CargarConfigRutaPersonalizada();
            CargarPanelExcepciones();
            CargarPanelPermisos();
        }

        /// <summary>
        /// Carga la configuración del panel excepciones
        /// </summary>
        private void CargarPanelExcepciones()
        {
            //Columnas
            System.Collections.Generic.List<Controles.Grid.IColumnaGrid> columnas = new System.Collections.Generic.List<Controles.Grid.IColumnaGrid>();
            // The zero-width, hidden id column holds the key that BajaExcepcion reads by the name
            // "id".
            columnas.Add(new Controles.Grid.ColumnaGridNumero("", "id", 0, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Adjuntos", "tipos", 300));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Carpeta de Almacenamiento", "ruta", 200));
            this.gridReqAdjuntosExc.añadirColumnas(columnas);
            this.gridReqAdjuntosExc.NombreColumnaPrincipal = "tipos";
            this.gridReqAdjuntosExc.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            //Carga de datos
            this.CargarTabla();
        }

        /// <summary>
        /// Carga la tabla de parámetros que establece excepciones
        /// </summary>
        private void CargarTabla()
        {
            // The table is kept in a field and bound to the grid. The grid's DataSource is what
            // the edit dialogs receive.
            excepciones = this.svcAdjuntos.BuscarExcepcionesadjun(_instancia, _numEmpresa);
            this.gridReqAdjuntosExc.FiltrarYAsignarDataSource(excepciones);
        }

        /// <summary>
        /// Carga la configuración del panel permisos
        /// </summary>
        private void CargarPanelPermisos()
        {
            //Columnas
            System.Collections.Generic.List<Controles.Grid.IColumnaGrid> columnas = new System.Collections.Generic.List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridNumero("", "id", 0, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Adjunto", "nombre", 200));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Operadores con Acceso", "operadores", 300));
            this.gridAdvPermisos.añadirColumnas(columnas);
            this.gridAdvPermisos.NombreColumnaPrincipal = "operadores";
            this.gridAdvPermisos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            //Carga de datos
            this.CargarTablaPermisos();
        }

        /// <summary>
        /// Carga la tabla de parámetros que establece permisos
        /// </summary>
        private void CargarTablaPermisos()
        {
            // Same pattern as CargarTabla, but for the permissions grid and the _permisos field.
            _permisos = this.svcAdjuntos.BuscarPermisosTiposAdjun(_instancia, _numEmpresa, true);
            this.gridAdvPermisos.FiltrarYAsignarDataSource(_permisos);
        }

        /// <summary>
        /// Con este método cargaré los datos relativos a la ruta de almacenamiento personalizada
        /// </summary>
        private void CargarConfigRutaPersonalizada()
        {
            _confRutaAdjuntos = ConfiguracionRutaAdjuntosPersonalizada.GetInstance(_instancia, false);

            // y is increased before each use, so the first checkbox lands at y=55 and each
            // following one 25 lower. The panel grows by 25 per company, so three companies take
            // it from 67 to 142.
            int y = 30;
            int VERTICAL_OFFSET = 25;
            DataTable dtEmpresas = svcComun.obtenerEmpresas(_instancia);
            foreach (DataRow drEmpresa in dtEmpresas.Rows)
            {
                // The code column is cast directly to int. string.Concat turns a DBNull name into
                // "".
                int icodprocu = (int)drEmpresa["icodprocu"];
                string sNombre = string.Concat(drEmpresa["snombreprocu"]);

                //Creo los controles en el panel de Requisitos 
                //Con cada una de las bases de datos de la instancia
                CheckBox chkBox = new CheckBox();
                chkBox.AutoSize = true;
                chkBox.Location = new Point(30, y += VERTICAL_OFFSET);
                chkBox.Name = NOMBRE_CHECK_RUTA_ADJUNTOS + icodprocu;
                chkBox.Size = new Size(262, 17);
                chkBox.TabIndex = 32;
                chkBox.Text = sNombre;
                chkBox.UseVisualStyleBackColor = true;
                // The click handler makes the option one-way and asks for the password when a box
                // is newly checked.
                chkBox.Click += new EventHandler(this.chkRutaAdjuntosPersonalizada_Click);
                // Setting Checked in code does not raise Click, so loading an already active
                // company shows no prompt.
                chkBox.Checked = _confRutaAdjuntos.activada(icodprocu);
                this.pnlReqRutaAdjuntos.Size = new Size(this.pnlReqRutaAdjuntos.Size.Width, this.pnlReqRutaAdjuntos.Size.Height + VERTICAL_OFFSET);
                this.pnlReqRutaAdjuntos.Controls.Add(chkBox);
            }
        }
        #endregion


        /// <summary>
        /// Saves the basic and advanced sections only. The per-company custom route is saved by
        /// GrabarDocumentacionPersonalizada.
        /// </summary>
        public void GuardarDatos()
        {
            GuardarConfigObligatoria();
            GuardarConfigBasica();
            GuardarConfigAvanzada();
        }

        /// <summary>
        /// Con este método guardaré los datos introducidos en la parte Obligatoria del Control
        /// </summary>
        private void GuardarConfigObligatoria()
        {

        }

        /// <summary>
        /// Con este método guardaré los datos introducidos en la parte Básica del Control
        /// </summary>
        private void GuardarConfigBasica()
        {
            // Each control is compared with the value read at load time, using the same null-as-on
            // rule. The field is written only when they differ.
            if (this.chkBscEstructuraCarpetas.Checked != ((_configuracion.bvertipodoc ?? -1) != 0))
                this.ActualizarCampoBBDD("bvertipodoc", this.chkBscEstructuraCarpetas.Checked);
            if (this.chkBscRutaDocCliente.Checked != ((_configuracion.AgruparDctosCli ?? -1) != 0))
                this.ActualizarCampoBBDD("AgruparDctosCli", this.chkBscRutaDocCliente.Checked);
            // Copies the new value into the shared configuration so that later comparisons see it.
            _configuracion.AgruparDctosCli = (short)(this.chkBscRutaDocCliente.Checked ? 1 : 0);
            // The name radios are written on every save, each as its own flag, so only the checked
            // one is stored as true.
            this.ActualizarCampoBBDD("bnombredctoexp", this.radBscNomDocExp.Checked);
            this.ActualizarCampoBBDD("NombreDctoPerso", this.radBscNomDocCli.Checked);
            this.ActualizarCampoBBDD("bnombreplantilla", this.radBscNomDocPlant.Checked);
            // The description radio is stored as a display setting, not as a company bit field.
            this.GuardarConfigVisualizacion(radBscNomDocDescAct, "bNombreDctoDescAct");
            // Both combos are written every time as their displayed text, the same text that
            // IndexOf matches on load.
            this.ActualizarCampoBBDD("origennombre", this.cbBscNombre.Text);
            this.ActualizarCampoBBDD("origentitulo", this.cbBscTitulo.Text);
            if (this.radBscNombreImport.Checked != ((_configuracion.bverNombreOrig ?? -1) != 0))
                this.ActualizarCampoBBDD("bverNombreOrig", this.radBscNombreImport.Checked);
            // Same write-back as AgruparDctosCli.
            _configuracion.bverNombreOrig = (short)(this.radBscNombreImport.Checked ? 1 : 0);
            if (this.chkBscPdf.Checked != ((_configuracion.bImpDocpdf ?? -1) != 0))
                this.ActualizarCampoBBDD("bImpDocpdf", this.chkBscPdf.Checked);
            if (this.chkBscVersion.Checked != _configuracion.bVersionadoDocumentos)
                this.GuardarConfigVisualizacion(chkBscVersion, "bVersionadoDocumentos");
            // The Lexnet header flag is saved only in versions that have it, using whatever state
            // the checkbox holds from the user or from SetChkCabeceraLexnet.
            if (Modelo.Configuracion.ObtenerConfiguracion.esVersionConLexnet(_configuracion))
                if (this.chkBscInsertCabeceraExpDocsLexnet.Checked != _configuracion.bInsertCabeceraExpDocsLexnet)
                    this.ActualizarCampoBBDD("bInsertCabeceraExpDocsLexnet", this.chkBscInsertCabeceraExpDocsLexnet.Checked);
            if (this.chkBscInsertCabeceraExpPlantillas.Checked != _configuracion.bInsertCabeceraExpPlantillas)
                this.ActualizarCampoBBDD("bInsertCabeceraExpPlantillas", this.chkBscInsertCabeceraExpPlantillas.Checked);
            if (this.chkBscInsertCabeceraExpEscaneos.Checked != _configuracion.bInsertCabeceraExpEscaneos)
                this.ActualizarCampoBBDD("bInsertCabeceraExpEscaneos", this.chkBscInsertCabeceraExpEscaneos.Checked);
            // Only the entity passed to CargarDatos changes; this method makes no service call for
            // it. The click handler keeps the box from being unchecked once CLIENTE is set, so
            // EQUIPO results only when the box was never confirmed.
            if (_configgenerales != null
                && this.chkBscRutaAdjuntosCorta.Checked != (_configgenerales.tipoRutaDefecto == Modelo.Entidades.propiedadesAdjun.ETipoRuta.CLIENTE))
                _configgenerales.tipoRutaDefecto = this.chkBscRutaAdjuntosCorta.Checked ? Modelo.Entidades.propiedadesAdjun.ETipoRuta.CLIENTE : Modelo.Entidades.propiedadesAdjun.ETipoRuta.EQUIPO;
            // AgruparDctosCli was already copied into _configuracion above, so this comparison
            // finds them equal and writes nothing.
            if (this.chkBscRutaDocCliente.Checked != ((_configuracion.AgruparDctosCli ?? -1) != 0))
                this.ActualizarCampoBBDD("AgruparDctosCli", this.chkBscRutaDocCliente.Checked);
            if (this.chkBscFormulario.Checked != ((_configuracion.bcrearcarpetaformulario ?? -1) != 0))
                this.ActualizarCampoBBDD("bcrearcarpetaformulario", this.chkBscFormulario.Checked);
            if (this.chkBscMostrarUbicacion.Checked != _configuracion.bverBotonDirectorio)
                this.GuardarConfigVisualizacion(chkBscMostrarUbicacion, "bverBotonDirectorio");
            if (this.chkBscCampoFase.Checked != ((_configuracion.bverfase ?? -1) != 0))
                this.ActualizarCampoBBDD("bverfase", this.chkBscCampoFase.Checked);
            if (this.chkMostrarExt.Checked != _configuracion.bMostrarExtArchivos)
                this.GuardarConfigVisualizacion(chkMostrarExt, "bMostrarExtArchivos");
        }

        /// <summary>
        /// Con este método guardaré los datos introducidos en la parte Avanzada del Control
        /// </summary>
        private void GuardarConfigAvanzada()
        {
            // These three checkboxes are stored as display settings, and only when changed.
            if (this.chkAdvSyncAuto.Checked != _configuracion.bSincronizarAdjuntosCarpeta)
                this.GuardarConfigVisualizacion(chkAdvSyncAuto, "bSincronizarAdjuntosCarpeta");
            if (this.ChkAdvSyncFolder.Checked != _configuracion.bPermitirDirectorioFichaRecursivo)
                this.GuardarConfigVisualizacion(ChkAdvSyncFolder, "bPermitirDirectorioFichaRecursivo");
            if (this.chkAdvSelecCarpeta.Checked != _configuracion.bimpdocmuestracarpeta)
                this.GuardarConfigVisualizacion(chkAdvSelecCarpeta, "bimpdocmuestracarpeta");
            try
            {
                // When the name has changed, the method deletes the old template, copies the
                // temporary copy to the new name (unless the name is empty) and removes the
                // temporary copy. For example, stored "a.docx" and chosen "b.docx" delete a.docx
                // and copy b.docx_temp.docx to b.docx. File.Copy does not overwrite, so an
                // existing target throws.
                if (this.modeloWord != this.txtAdvModeloWord.Text)
                {
                    string newPath = Path.Combine(ObtenerConfiguracion.directorioBasesIni(), this.txtAdvModeloWord.Text);
                    if (File.Exists(this.rutaModelo)) File.Delete(this.rutaModelo);
                    if (!string.IsNullOrEmpty(this.txtAdvModeloWord.Text)) File.Copy(this.rutaModeloTemp, newPath);
                    File.Delete(this.rutaModeloTemp);
                }
                // The name is saved even when unchanged. An IO failure above skips this call, so a
                // failed replacement leaves the old name stored.
                this.svcComun.guardarConfiguracion<string>(this._instancia, "general", "ModeloWord", this.txtAdvModeloWord.Text, false);
            }
            catch (Exception ex) 
            {
                // The error is only logged; the user sees nothing and the FTP step still runs.
                LogManager.RecordError(string.Format("Error al guardar el documento word modelo: {0} {1} {2}", ex.Message, Environment.NewLine, ex.StackTrace));
            }
            // Here any value other than "0" counts as on. Convert.ToInt16(true) gives 1, so the
            // stored text becomes "1" or "0".
            if (this.chkAdvFTP.Checked != (Modelo.Configuracion.GestJuri.Get(this._instancia).exportarFTP != "0"))
                Modelo.Configuracion.GestJuri.cambiarValor(this._instancia, "Exportar", "ExportarFTP", Convert.ToString(Convert.ToInt16(chkAdvFTP.Checked)));
        }

        #region Otros métodos públicos
        /// <summary>
        /// Con este método grabaré los datos relativos a la ruta de almacenamiento
        /// </summary>
        public bool GrabarDocumentacionPersonalizada()
        {
            // Makes sure the close-all confirmation and process kill happen at most once per call,
            // at the first newly checked company.
            bool avisoCierreMN = true;
            foreach (Control control in this.pnlReqRutaAdjuntos.Controls)
            {
                if (control is CheckBox)
                {
                    CheckBox chkBox = (CheckBox)control;
                    // Only the runtime checkboxes carry the prefix. Companies already active are
                    // skipped, so only new activations need the prompt.
                    if (chkBox.Name.Contains(NOMBRE_CHECK_RUTA_ADJUNTOS) && chkBox.Checked)
                    {
                        int icodprocu = Convert.ToInt32(chkBox.Name.Replace(NOMBRE_CHECK_RUTA_ADJUNTOS, string.Empty));
                        if (!_confRutaAdjuntos.activada(icodprocu))            
                        {
                            if (avisoCierreMN)
                            {
                                avisoCierreMN = false;
                                // The prompt comes before the first activar call. Declining, or
                                // failing to close the processes, therefore returns false with no
                                // company activated in this call.
                                if (MessageBoxHelper.Confirm("ATENCIÓN se van a cerrar todos los módulos de WelleTo. Asegúrate de que no tienes trabajo pendiente de guardar. ¿Deseas continuar?"))
                                {
                                    //Solo si le decimos que si, cerraré todos los modulos de WelleTo
                                    if (!Procesos.MatarProcesosMN())
                                    {
                                        MessageBoxHelper.ShowError("No se han podido cerrar todos los módulos de WelleTo. Por favor, ciérralos manualmente y vuelve a intentarlo");
                                        return false;
                                    }
                                }
                                else return false;                                
                            }
                            // Activation is one-way; nothing in the method deactivates a company.
                            _confRutaAdjuntos.activar(icodprocu);           
                        }
                    }     
                }       
            }
            // Also true when no new company was checked.
            return true;
        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// The bool overload writes a bit field and the string overload a text field, both keyed by
        /// instance and company.
        /// </summary>
        private void ActualizarCampoBBDD(string nombre, bool valor)
        {
            this.svcComun.actualizarCampoBitConfEmpresa(_instancia, _numEmpresa, nombre, valor);
        }
        private void ActualizarCampoBBDD(string nombre, string valor)
        {
            this.svcComun.actualizarCampoStringConfEmpresa(_instancia, _numEmpresa, nombre, valor);
        }

        /// <summary>
        /// Both overloads store the control's checked state as a per-company display setting under
        /// the given field name.
        /// </summary>
        private void GuardarConfigVisualizacion(CheckBox Check, string sNombreCampo)
        {
            svcComun.actualizarConfigVisualizacion(_instancia, _numEmpresa, Check.Checked, sNombreCampo);
        }

        private void GuardarConfigVisualizacion(RadioButton rad, string sNombreCampo)
        {
            svcComun.actualizarConfigVisualizacion(_instancia, _numEmpresa, rad.Checked, sNombreCampo);
        }

        /// <summary>
        /// Detaches the handler so the host is not notified of a change it requested itself, sets
        /// both radios explicitly and reattaches it.
        /// </summary>
        public void SetRadioCabeceraLexnet(bool notificacion)
        {
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.CheckedChanged -= radBscInsertCabeceraExpDocsLexnetNotificacion_CheckedChanged;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Checked = notificacion;
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Checked = !notificacion;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.CheckedChanged += radBscInsertCabeceraExpDocsLexnetNotificacion_CheckedChanged;
        }

        /// <summary>
        /// Enables the radios directly, because the CheckedChanged handler that would do so is
        /// detached while the checkbox is set.
        /// </summary>
        public void SetChkCabeceraLexnet(bool isChecked)
        {
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Enabled = this.radBscInsertCabeceraExpDocsLexnetNotificacion.Enabled = isChecked;
            this.chkBscInsertCabeceraExpDocsLexnet.CheckedChanged -= chkBscInsertCabeceraExpDocsLexnet_CheckedChanged;
            this.chkBscInsertCabeceraExpDocsLexnet.Checked = isChecked;
            this.chkBscInsertCabeceraExpDocsLexnet.CheckedChanged += chkBscInsertCabeceraExpDocsLexnet_CheckedChanged;
        }

        /// <summary>
        /// Does the same as SetRadioCabeceraLexnet.
        /// </summary>
        public void SetChkCabeceraLexnetNotificacion(bool notificacion)
        {
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.CheckedChanged -= radBscInsertCabeceraExpDocsLexnetNotificacion_CheckedChanged;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Checked = notificacion;
            this.radBscInsertCabeceraExpDocsLexnetActuacion.Checked = !notificacion;
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.CheckedChanged += radBscInsertCabeceraExpDocsLexnetNotificacion_CheckedChanged;
        }
        #endregion

        /// <summary>
        /// Last tables loaded into the two grids, replaced on every reload.
        /// </summary>
        private System.Data.DataTable excepciones = null;
        private DataTable _permisos = null;
        /// <summary>
        /// Does nothing without a selection. An id cell that does not parse (for example DBNull,
        /// which becomes "") skips the confirmation entirely because of the short-circuit
        /// &amp;&amp;.
        /// </summary>
        private void BajaExcepcion()
        {
            if (this.gridReqAdjuntosExc.SelectedRows.Count == 0) return;
            int id = -1;

            if (Int32.TryParse(
                    string.Concat(this.gridReqAdjuntosExc.SelectedRows[0].Cells["id"].Value),
                    out id) && MessageBoxHelper.Confirm("¿Seguro que quieres eliminar la excepción seleccionada?"))

            {
                this.svcAdjuntos.EliminarExcepcionesadjun(this._instancia, this._numEmpresa, id);
                this.CargarTabla();
            }
        }
        /// <summary>
        /// The dialog receives the grid's table, no row and the storage route text. The grid
        /// reloads only when the dialog returns OK.
        /// </summary>
        private void AltaExcepcion()
        {
            Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun frm = new Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun(Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun.Accion.CrearExcepcion);
            frm.Inicializar((DataTable)this.gridReqAdjuntosExc.DataSource, null, this.txtReqRutaPersonalizada.Text);
            if (frm.ShowDialog() == DialogResult.OK) this.CargarTabla();
        }
        /// <summary>
        /// The grid disallows multiselect, so the first selected row is the only one. Its DataRow
        /// is passed for editing.
        /// </summary>
        private void ModificarExcepcion()
        {
            if (this.gridReqAdjuntosExc.SelectedRows.Count == 0) return;
            Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun frm = new Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun(Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun.Accion.EditarExcepcion);
            frm.Inicializar((DataTable)this.gridReqAdjuntosExc.DataSource, ((DataRowView)(this.gridReqAdjuntosExc.SelectedRows[0].DataBoundItem)).Row, this.txtReqRutaPersonalizada.Text);
            if (frm.ShowDialog() == DialogResult.OK) this.CargarTabla();
        }
        /// <summary>
        /// The same dialog in permission mode, with the route field hidden.
        /// </summary>
        private void AltaPermiso()
        {
            Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun frm = new Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun(Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun.Accion.CrearPermiso);
            frm.Inicializar((DataTable)this.gridAdvPermisos.DataSource, null, this.txtReqRutaPersonalizada.Text);
            frm.MostrarRutaTipo = false;
            if (frm.ShowDialog() == DialogResult.OK) this.CargarTablaPermisos();
        }
        private void BajaPermiso()
        {
            // With multiselect off, this check behaves like the zero-count checks elsewhere.
            if (this.gridAdvPermisos.SelectedRows.Count != 1) return;
            int id = -1;

            if (Int32.TryParse(
                    string.Concat(this.gridAdvPermisos.SelectedRows[0].Cells["id"].Value),
                    out id) && MessageBoxHelper.Confirm("¿Seguro que quieres eliminar los permisos del adjunto seleccionado?"))

            {
                this.svcAdjuntos.RevocarAccesosTipoAdjun(this._instancia, this._numEmpresa, id);
                this.CargarTablaPermisos();
            }
        }
        private void ModificarPermiso()
        {
            if (this.gridAdvPermisos.SelectedRows.Count == 0) return;
            // Permission edits pass no route text.
            Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun frm = new Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun(Comun.Adjuntos.Configuracion.frmEditarExcepcionAdjun.Accion.EditarTipoAdjun);
            frm.Inicializar((DataTable)this.gridAdvPermisos.DataSource, ((DataRowView)(this.gridAdvPermisos.SelectedRows[0].DataBoundItem)).Row,null);
            frm.MostrarRutaTipo = false;
            if (frm.ShowDialog() == DialogResult.OK) this.CargarTablaPermisos();
        }
        /// <summary>
        /// A missing operator counts as non-supervisor. In that case the action runs only if the
        /// login dialog raises LoggedIn while it is shown, and closing it without logging in runs
        /// nothing. The check is repeated on every call.
        /// </summary>
        private void SoloSupervisor(Action action)
        {
            if (!(AppContext.AppContext.operador?.EsSupervisor ?? false)) 
            {
                frmLoginWelleTo frmLogin = new frmLoginWelleTo(true);
                frmLogin.LoggedIn += (object sender1, LoggedInEventArgs e1) => 
                {
                    action?.Invoke();
                };
                frmLogin.ShowDialog();
            }
            else action?.Invoke();
        }
        #region Events
        private void radBscInsertCabeceraExpDocsLexnetNotificacion_CheckedChanged(object sender, EventArgs e)
        {
            OnChangeRadCabeceraNotificacionLexnet.Invoke(sender, e);
        }
        /// <summary>
        /// Runs after the click has already toggled the box. If the entity is already CLIENTE, the
        /// box is forced back on with a notice. Otherwise, a new check needs confirmation and is
        /// reverted if declined. A null _configgenerales always takes the second path.
        /// </summary>
        private void chkBscRutaAdjuntosCorta_Click(object sender, EventArgs e)
        {
            if (_configgenerales != null && _configgenerales.tipoRutaDefecto == Modelo.Entidades.propiedadesAdjun.ETipoRuta.CLIENTE)
            {
                this.chkBscRutaAdjuntosCorta.Checked = true;
                MessageBoxHelper.ShowInfo(SOLO_ACTIVABLE_POR_MN);
            }
            // Unica configuración en el programa que sólo se puede marcar, no desmarcar
            else if (this.chkBscRutaAdjuntosCorta.Checked)
            {
                if (!MessageBoxHelper.Confirm("Una vez activada, esta opción no puede desactivarse, ¿deseas continuar?"))
                    this.chkBscRutaAdjuntosCorta.Checked = false;
            }
        }
        /// <summary>
        /// Same one-way rule per company. An active company is re-checked with a notice; a new
        /// check needs the frmClaveDia dialog, and anything other than OK unchecks it. Activation
        /// itself happens later in GrabarDocumentacionPersonalizada.
        /// </summary>
        private void chkRutaAdjuntosPersonalizada_Click(object sender, EventArgs e)
        {
            CheckBox checkBox = (CheckBox)sender;
            int icodprocu = Convert.ToInt32(checkBox.Name.Replace(NOMBRE_CHECK_RUTA_ADJUNTOS, string.Empty));

            // Si previamente estaba activada, lo informo; si no, le pido clave del día
            if (_confRutaAdjuntos.activada(icodprocu))
            {
                checkBox.Checked = true;
                MessageBoxHelper.ShowInfo(SOLO_ACTIVABLE_POR_MN);               
            }
            else if (checkBox.Checked)
            {
                using (Seguridad.frmClaveDia frm = new Seguridad.frmClaveDia(this.lblRutaAdjuntosPersonalizarRutaTitulo.Text, "Contraseña"))
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                        checkBox.Checked = false;
                }
            }
        }
        /// <summary>
        /// Keeps both radios enabled only while the box is checked, then relays the event to the
        /// host.
        /// </summary>
        private void chkBscInsertCabeceraExpDocsLexnet_CheckedChanged(object sender, EventArgs e)
        {
            this.radBscInsertCabeceraExpDocsLexnetNotificacion.Enabled = this.radBscInsertCabeceraExpDocsLexnetActuacion.Enabled = this.chkBscInsertCabeceraExpDocsLexnet.Checked;
            OnChangeChkCabeceraDocsLexnet.Invoke(sender, e);
        }
        /// <summary>
        /// Opens the temporary copy while a new name is pending and the stored file otherwise.
        /// Nothing happens if that file is missing.
        /// </summary>
        private void btnAdvEditarModeloWord_Click(object sender, EventArgs e)
        {
            string filepath = Path.Combine(ObtenerConfiguracion.directorioBasesIni(), this.txtAdvModeloWord.Text);
            if (this.modeloWord != this.txtAdvModeloWord.Text) filepath = filepath + "_temp" + Path.GetExtension(filepath);
            if (File.Exists(filepath)) System.Diagnostics.Process.Start(filepath);
        }
        private void btnElegirModeloWord_Click(object sender, EventArgs e)
        {
            if (this.ofdModeloWord.ShowDialog() == DialogResult.OK)
            {
                // The temporary path is measured before anything changes. Over 250 characters, the
                // choice is rejected and the textbox keeps its previous name.
                string tempPath = Path.Combine(ObtenerConfiguracion.directorioBasesIni(), Path.GetFileName(this.ofdModeloWord.FileName) + "_temp" + Path.GetExtension(this.ofdModeloWord.FileName));
                if (tempPath.Length > 250)
                {
                    MessageBoxHelper.ShowInfo("El nombre del documento es demasiado largo.");
                    return;
                }

                // Set before the copy, because rutaModeloTemp is built from this text.
                this.txtAdvModeloWord.Text = Path.GetFileName(this.ofdModeloWord.FileName);
                try
                {
                    FileHelper.Copy(this.ofdModeloWord.FileName, this.rutaModeloTemp, true);
                    MessageBoxHelper.ShowInfo("Se ha hecho una copia del documento seleccionado para utilizarse como modelo en los nuevos documentos.");
                }
                catch(Exception ex)
                {
                    // On a copy failure the name is cleared and the error only logged, so a later
                    // save deletes the stored template.
                    this.txtAdvModeloWord.Clear();
                    LogManager.RecordError(string.Format("Error al copiar el Modelo Word a basesini: {0} {1} {2}", ex.Message, Environment.NewLine, ex.StackTrace));
                }
            }
        }

        private void btnAdvEstructuraCarpetasExp_Click(object sender, EventArgs e)
        {
            // Opens the folder predefinition dialog; its result is not used here.
            using (frmSeleccionarCarpeta frm = new frmSeleccionarCarpeta(_instancia, _numEmpresa, frmSeleccionarCarpeta.Modo.PredefinidoExpediente))
            {
                frm.ShowDialog();
            }
        }
        private void btnAdvEstructuraCarpetasOtras_Click(object sender, EventArgs e)
        {
            using (frmSeleccionarCarpeta frm = new frmSeleccionarCarpeta(_instancia, _numEmpresa, frmSeleccionarCarpeta.Modo.PredefinidoOtraBases))
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// lblBscEstructuraCarpetas1 is not in this list, so it stays enabled regardless of the
        /// checkbox.
        /// </summary>
        private void chkBscEstructuraCarpetas_CheckedChanged(object sender, EventArgs e)
        {
            bool marcado = this.chkBscEstructuraCarpetas.Checked;
            this.lblBscEstructuraCarpetas2.Enabled = marcado;
            this.lblBscEstructuraCarpetas3.Enabled = marcado;
            this.lblBscEstructuraCarpetas4.Enabled = marcado;
            this.lblBscEstructuraCarpetas5.Enabled = marcado;
            this.btnBscEstructuraCarpetasExp.Enabled = marcado;
            this.btnBscEstructuraCarpetasOtras.Enabled = marcado;
        }
        /// <summary>
        /// The textbox (disabled in the designer) and the edit button both follow whether a name is
        /// present.
        /// </summary>
        private void txtAdvModeloWord_TextChanged(object sender, EventArgs e)
        {
            this.txtAdvModeloWord.Enabled = this.btnAdvEditarModeloWord.Visible = !string.IsNullOrEmpty(this.txtAdvModeloWord.Text);
        }
        private void radBscNomDocPlant_CheckedChanged(object sender, EventArgs e)
        {
            // While the template-name radio is checked, the source combo is disabled.
            this.cbBscNombre.Enabled = !this.radBscNomDocPlant.Checked;
        }

        private void pnlTitleReqMasOpciones_Click(object sender, EventArgs e)
        {
            // Toggles panel1 and resizes by ±350. After loading, the height goes 20 to 370 on the
            // first click and back to 20 on the next. The Visible getter of the inner panel
            // reflects its parents, so the text and arrow follow panel1 once the control is shown.
            bool colapsado = !this.panel1.Visible;

            this.panel1.Visible = colapsado;
            this.lblReqMasOpciones.Text = this.pnlReqMasOpcionesColapse.Visible ? MENOS_OPCIONES : MAS_OPCIONES;
            this.picReqMasOpciones.Image = this.pnlReqMasOpcionesColapse.Visible ? Comun.Properties.Resources.flecha_arriba_2 : Comun.Properties.Resources.flecha_abajo_2;
            int PlegadoDesplegado = (colapsado ? 1 : -1) * (HEIGHT_COLLAPSE);

            // Aplica el colapsado al panel
            this.pnlReqMasOpciones.Height = this.pnlReqMasOpciones.Height + PlegadoDesplegado;

            // Hace scroll hasta mostrar el título del panel
            this.ScrollControlIntoView(this.pnlTitleReqMasOpciones);
        }

        /// <summary>
        /// Every grid action goes through SoloSupervisor. The edit buttons and double-clicks of
        /// each grid share one method.
        /// </summary>
        private void btnReqMasOpcionesAltas_Click(object sender, EventArgs e)
        {
            SoloSupervisor(AltaExcepcion);
        }

        private void btnReqMasOpcionesBajas_Click(object sender, EventArgs e)
        {
            SoloSupervisor(BajaExcepcion);
        }

        private void gridReqAdjuntosExc_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SoloSupervisor(ModificarExcepcion);
        }

        private void btnAdvMasOpcionesEditar_Click(object sender, EventArgs e)
        {
            SoloSupervisor(ModificarExcepcion);
        }

        private void btnAdvPermisosAlta_Click(object sender, EventArgs e)
        {
            SoloSupervisor(AltaPermiso);
        }

        private void btnAdvPermisosBaja_Click(object sender, EventArgs e)
        {
            SoloSupervisor(BajaPermiso);
        }

        private void gridAdvPermisos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SoloSupervisor(ModificarPermiso);
        }

        private void btnAdvPermisosEditar_Click(object sender, EventArgs e)
        {
            SoloSupervisor(ModificarPermiso);
        }
        #endregion
    }
}
