using Comun.Auxiliar;
using Comun.AppContext;
using Controles.IxraLix;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioDocumentos;
using Modelo.CAdES;
using Modelo.Conversores;
using System.IO;
using static Modelo.Conversores.Ficheros;

namespace Comun.DocManager.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfiguracion : LorreVik
    {
        /// <summary>
        /// Holds the nine show checkboxes that radioMostrarTodo enables or disables together;
        /// filled once in Inicializar. chkPresupuestos is not in it, so it stays enabled in both
        /// modes.
        /// </summary>
        private List<CheckBox> chksMostrar = new List<CheckBox>();
        /// <summary>
        /// The operator's stored rows keyed by parameter name; when two rows share a name, the
        /// first one read is kept. getValor reads only from here.
        /// </summary>
        private Dictionary<string, configDocumentacion> config = new Dictionary<string, configDocumentacion>();

        public enum TipoConfiguracion { Todo, MostrarDocumentos, UbicacionVentana, FirmaDigital, OpcionesAutomaticas, Visor };

        /// <summary>
        /// Parameter names of the database rows; values are read and saved under exactly these
        /// strings, so renaming one makes getValor return -1 for rows stored under the old name.
        /// </summary>
        private const string MOSTRAR_TODO = "MostrarTodo";
        private const string MOSTRAR_DOCUMENTACION = "MostrarDocumentacion";
        private const string MOSTRAR_HISTORIAL = "MostrarHistorial";
        private const string MOSTRAR_FACTURAS = "MostrarFacturas";
        private const string MOSTRAR_PROFORMA = "MostrarProforma";
        private const string MOSTRAR_CORREO = "MostrarCorreo";
        private const string MOSTRAR_MENSAJE_CORREO = "MostrarMensajeCorreo";
        private const string MOSTRAR_LEXNET = "MostrarLexnet";
        private const string MOSTRAR_LINKS = "MostrarLinks";
        private const string MOSTRAR_PRESUPUESTOS = "MostrarPresupuesto";
        private const string MOSTRAR_IMAGEN_CORREO = "MostrarImagenCorreo";
        private const string UBICACION_ALTA = "UbicacionAlta";
        private const string TIPO_VISOR = "TipoVisor";
        private const string POSICION_FIRMA = "PosicionFirma";
        private const string PAGINAS_FIRMA = "PaginasFirma";

        /// <summary>
        /// Registry value names, all under CarpetaRegistroConfigDocumentacion; Registro is called
        /// here with only folder and name, with no operator or instance.
        /// </summary>
        private const string ClaveRegistroEnviarA = "EnviarA";
        private const string ClaveRegistroCapturarRuta = "CapturarRuta";
        private const string ClaveRegistroCapturarAuto = "CapturaAuto";
        private const string ClaveRegistroCapturarBorrar = "CapturarBorradoAuto";
        private const string CarpetaRegistroConfigDocumentacion = @"Documentacion\Configuracion";

        /// <summary>
        /// These default to the application context; the second constructor overwrites all four
        /// before Inicializar reads them.
        /// </summary>
        private string _instancia = AppContext.AppContext.instancia;
        private int _numEmpresa = AppContext.AppContext.numEmpresa;

        private Modelo.Entidades.config _configuracion = AppContext.AppContext.configuracion;
        private Operador _operador = AppContext.AppContext.operador;
        
        #region Propiedades

        /// <summary>
        /// The show flags below are set from the stored rows in Inicializar and rewritten from the
        /// checkboxes by guardarConfiguracion; DefaultValue only describes them to designers and
        /// serializers and assigns nothing.
        /// </summary>
        [DefaultValue(false)]
        public Boolean mostrarTodo { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarDocumentacion { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarHistorial { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarFacturas { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarProforma { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarCorreo { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarMensajeCorreo { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarLexnet { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarLinks { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarPresupuesto { get; internal set; }

        [DefaultValue(false)]
        public Boolean mostrarImagenCorreo { get; internal set; }       

        /// <summary>
        /// True after a save only when the viewer chosen in the combo differs from the static
        /// tipoVisor held before that save.
        /// </summary>
        [DefaultValue(false)]
        public bool visorPredetCambiado { get; internal set; }

        [DefaultValue(ServicioDocumentos.UbicacionAlta.NoDefinida)]
        public ServicioDocumentos.UbicacionAlta ubicacionAlta { get; internal set; }

        /// <summary>
        /// Static, so the last form to run Inicializar or a save, or any CambiarVisor call, decides
        /// the value every other caller sees.
        /// </summary>
        [DefaultValue(ServicioDocumentos.TipoVisor.Adobe)]
        public static ServicioDocumentos.TipoVisor tipoVisor { get; internal set; }

        /// <summary>
        /// Static flag that limits ComprobarAdobe to one check per process.
        /// </summary>
        [DefaultValue(false)]
        public static bool adobeComprobado { get; internal set; }

        [DefaultValue(PAdESSigner.SignaturePosition.NoDefinida)]
        public PAdESSigner.SignaturePosition posicionFirma { get; internal set; }

        /// <summary>
        /// Inicializar maps a stored NoDefinida to Last, so such a row shows as Last in the combo.
        /// </summary>
        [DefaultValue(PAdESSigner.SignaturePosition.NoDefinida)]
        public PAdESSigner.SignaturePage paginasFirma { get; internal set; }

        [DefaultValue(false)]
        public bool CapturarAuto
        {
            get
            {
                // Reads the registry on first use only; later gets return the cached value until
                // guardarConfiguracion or the setter replaces it.
                if (!_CapturarAuto.HasValue)
                {
                    string v = Registro.leerClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarAuto);
                    // && binds before ||, so this is true when the registry holds "1", or when the
                    // value is missing and the OS major version is above 5. Examples: "0" gives
                    // false on any OS; missing on major 6 gives true; missing on major 5 gives
                    // false.
                    _CapturarAuto = Environment.OSVersion.Version.Major > 5 && string.IsNullOrEmpty(v) || v == "1";
                }

                return _CapturarAuto.Value;
            }
            set
            {
                _CapturarAuto = value;
            }
        }
        private bool? _CapturarAuto = null;

        [DefaultValue(false)]
        public bool CapturarBorrar
        {
            get
            {
                // There is no setter, so only guardarConfiguracion refreshes this cache. Any value
                // other than "1", including a missing one, reads as false.
                if (!_CapturarBorrar.HasValue)
                {
                    string v = Registro.leerClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarBorrar);
                    _CapturarBorrar = string.IsNullOrEmpty(v) ? false : v == "1";
                }
                return _CapturarBorrar.Value;
            }
        }
        private bool? _CapturarBorrar = null;

        [DefaultValue(null)]
        public string CapturarRuta
        {
            get
            {
                // The cache is tested for emptiness, not for null, so an empty path is looked up
                // again on every get.
                if (string.IsNullOrEmpty(_capturarRuta))
                {
                    string v = Registro.leerClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarRuta);
                    string pics = Environment.OSVersion.Version.Major > 5 ? KnownFolders.GetPath(KnownFolder.Pictures) : "";
                    // A stored path wins; otherwise the Pictures folder on OS major versions above
                    // 5, and an empty string on older ones. Example: after saving an empty text
                    // box, the registry holds an empty value and the next get returns Pictures
                    // again on a newer OS.
                    _capturarRuta = string.IsNullOrEmpty(v) ? pics : v;
                }
                return _capturarRuta;
            }
        }
        string _capturarRuta = null;

        /// <summary>
        /// Read only in frmConfiguracion_Load, so TipoConfig must be set before the form is shown
        /// to have any effect.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(TipoConfiguracion.Todo)]
        private TipoConfiguracion tipoConfig = TipoConfiguracion.Todo;

        public TipoConfiguracion TipoConfig
        {
            get
            {
                return this.tipoConfig;
            }
            set
            {
                this.tipoConfig = value;
            }
        }
        #endregion

        #region Constructor 
        /// <summary>
        /// Constructor a usar en el formulario Alta Documento. Mostrar la ventana completa.
        /// </summary>
        public frmConfiguracion()
        {
            // The field initializers have already taken the operator, instance, company and
            // configuration from AppContext, so Inicializar works against the current session.
            InitializeComponent();
            Inicializar();
        }

        /// <summary>
        /// Constructor a usar en la configuración del DocManager. Mostrar configuraciones seleccionadas.
        /// </summary>
        /// <param name="operador">Operador conectado</param>
        /// <param name="instancia">Instancia del operador</param>
        /// <param name="numEmpresa">Empresa del operador</param>
        /// <param name="configuracion">Configuración de la aplicación que llama a la ventana</param>
        public frmConfiguracion(Operador operador, string instancia, int numEmpresa, config configuracion)
        {
            // These assignments must come before Inicializar, which queries the database with
            // _instancia and _operador.CodOpe.
            this._operador = operador;
            this._instancia = instancia;
            this._numEmpresa = numEmpresa;
            this._configuracion = configuracion;

            InitializeComponent();
            Inicializar();
        }

        #endregion

        #region Atributos
        public void Inicializar()
        {
            // An empty result here is what triggers saving the defaults at the end of this method.
            List<configDocumentacion> lisConfig = ServicioComun.buscarConfigDocumentacionOperador(_instancia, _operador.CodOpe);
            foreach (configDocumentacion c in lisConfig)
            {
                if (!config.ContainsKey(c.parametro))
                    config.Add(c.parametro, c);
            }

            // getValor returns -1 for a missing or non-numeric row, so each flag is true only for
            // a stored 1; 0, -1 or any other number gives false.
            mostrarTodo = getValor(MOSTRAR_TODO) == 1;
            mostrarDocumentacion = getValor(MOSTRAR_DOCUMENTACION) == 1;
            mostrarHistorial = getValor(MOSTRAR_HISTORIAL) == 1;
            mostrarFacturas = getValor(MOSTRAR_FACTURAS) == 1;
            mostrarProforma = getValor(MOSTRAR_PROFORMA) == 1;
            mostrarCorreo = getValor(MOSTRAR_CORREO) == 1;
            mostrarMensajeCorreo = getValor(MOSTRAR_MENSAJE_CORREO) == 1;
            mostrarLexnet = getValor(MOSTRAR_LEXNET) == 1;
            mostrarLinks = getValor(MOSTRAR_LINKS) == 1;
            mostrarPresupuesto = getValor(MOSTRAR_PRESUPUESTOS) == 1;
            mostrarImagenCorreo = getValor(MOSTRAR_IMAGEN_CORREO) == 1;
            // The enums take the raw stored number without checking that it is a named value; a
            // missing row yields the value -1.
            ubicacionAlta = (ServicioDocumentos.UbicacionAlta)getValor(UBICACION_ALTA);
            tipoVisor = (ServicioDocumentos.TipoVisor)getValor(TIPO_VISOR);
            posicionFirma = (PAdESSigner.SignaturePosition)getValor(POSICION_FIRMA);
            // A stored NoDefinida falls back to None. NoDefinida is also excluded from
            // the combo, which therefore never offers it.
            if (posicionFirma == PAdESSigner.SignaturePosition.NoDefinida)
                posicionFirma = PAdESSigner.SignaturePosition.None;
            paginasFirma = (PAdESSigner.SignaturePage)getValor(PAGINAS_FIRMA);
            if (paginasFirma == PAdESSigner.SignaturePage.NoDefinida)
                paginasFirma = PAdESSigner.SignaturePage.Last;

            #region chks a Mostrar
            chksMostrar.Add(chkDocumentacion);
            chksMostrar.Add(chkHistorial);
            chksMostrar.Add(chkFacturas);
            chksMostrar.Add(chkProforma);
            chksMostrar.Add(chkCorreo);
            chksMostrar.Add(chkMensajeCorreo);
            chksMostrar.Add(chkLexnet);
            chksMostrar.Add(chkLinks);
            chksMostrar.Add(chkImagenesCorreo);
            #endregion

            #region ComboBox Visor

            // The combo binds the enum values directly with no ValueMember, so SelectedItem
            // returns the TipoVisor itself; NoDefinido is left out so it can't be chosen.
            List<ServicioDocumentos.TipoVisor> listaTipos = new List<ServicioDocumentos.TipoVisor>();
            foreach (ServicioDocumentos.TipoVisor tipo in Enum.GetValues(typeof(ServicioDocumentos.TipoVisor)))
            {
                if (tipo != ServicioDocumentos.TipoVisor.NoDefinido)
                    listaTipos.Add(tipo);
            }

            comboVisor.DataSource = listaTipos;

            #endregion

            #region ComboBox Posicion Firma

            // Anonymous items carry Text from ToDescription for display and Value holding the
            // enum, so Load and guardarConfiguracion work with SelectedValue rather than
            // SelectedItem.
            comboPosicionFirma.DisplayMember = "Text";
            comboPosicionFirma.ValueMember = "Value";
            List<object> listaPosiciones = new List<object>();
            foreach (PAdESSigner.SignaturePosition pos in Enum.GetValues(typeof(PAdESSigner.SignaturePosition)))
            {
                if (pos != PAdESSigner.SignaturePosition.NoDefinida)
                    listaPosiciones.Add(new { Text = pos.ToDescription(), Value = pos });
            }
            comboPosicionFirma.DataSource = listaPosiciones;

            #endregion

            #region ComboBox Paginas Firma

            comboPaginasFirma.DisplayMember = "Text";
            comboPaginasFirma.ValueMember = "Value";
            List<object> listaPaginas = new List<object>();
            foreach (PAdESSigner.SignaturePage pag in Enum.GetValues(typeof(PAdESSigner.SignaturePage)))
            {
                if (pag != PAdESSigner.SignaturePage.NoDefinida)
                    listaPaginas.Add(new { Text = pag.ToDescription(), Value = pag });
            }
            comboPaginasFirma.DataSource = listaPaginas;

            #endregion

            #region Configuraciones Automáticas

            // Only "1" changes the checkbox: it is checked and disabled, so the Send To option
            // can't be cleared from this form. Setting Checked here doesn't raise Click, so the
            // shortcut handler does not run.
            string enviarA = Registro.leerClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroEnviarA);
            if (!string.IsNullOrEmpty(enviarA))
            {
                if (enviarA == "1")
                {
                    chkEnviarA.Checked = true;
                    chkEnviarA.Enabled = false;
                }
            }

            // These checkboxes and the path box are set again in Load from CapturarAuto,
            // CapturarBorrar and CapturarRuta, whose fallbacks differ; the Load values are what
            // the user sees.
            string capturaAuto = Registro.leerClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarAuto);
            if (!string.IsNullOrEmpty(capturaAuto))
            {
                if (capturaAuto == "1")
                    chkCapturaAuto.Checked = true;
            }

            string capturaBorrar = Registro.leerClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarBorrar);
            if (!string.IsNullOrEmpty(capturaBorrar))
            {
                if (capturaBorrar == "1")
                    chkCapturaBorrar.Checked = true;
            }

            string capturaRuta = Registro.leerClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarRuta);
            if (!string.IsNullOrEmpty(capturaRuta))
            {
                this.txtrutaCaptura.Text = capturaRuta;
            }

            #endregion
            // Runs only when the operator has no stored rows at all. guardarConfiguracion reads
            // the controls, so setOpcionesPorDefecto sets them to the defaults before it saves. It happens inside
            // the constructor, so it writes to the database and the registry even if the form is
            // never shown or is cancelled.
            if (lisConfig.Count == 0)
            { setOpcionesPorDefecto(); }
        }

        /// <summary>
        /// Obtiene el valor de un parámetro de la configuración del operador del DocManager.
        /// </summary>
        /// <param name="parametro">Nombre del parámetro</param>
        private int getValor(string parametro)
        {
            configDocumentacion c;
            if (config.ContainsKey(parametro))
                c = config[parametro];
            else
                return -1;

            int valor;
            // Returns -1 when the parameter is absent or its text doesn't parse as an integer; for
            // example a valor of "1" gives 1, while "" or "true" give -1.
            bool resultado = Int32.TryParse(c.valor, out valor);
            if (resultado)
                return valor;
            else
                return -1;
        }

        /// <summary>
        /// Activa o desactiva los checkboxes de mostrar.
        /// </summary>
        /// <param name="valor">True activa los checkboxes. False los desactiva.</param>
        private void cambiarChksMostrar(bool valor)
        {
            foreach (CheckBox chk in chksMostrar)
            {
                chk.Enabled = valor;
            }
        }

        /// <summary>
        /// Configura las opciones por defecto para la primera vez que se configure el DocManager.
        /// </summary>
        public void setOpcionesPorDefecto()
        {
            // The property assignments here are overwritten at once by guardarConfiguracion, which
            // reads the controls, so only the control states decide what is stored. Controls not
            // touched here keep their designer state; chkCorreo is checked there and is saved as
            // checked.
            comboVisor.SelectedItem = ServicioDocumentos.TipoVisor.Adobe;
            mostrarTodo = false;
            mostrarDocumentacion = true;
            mostrarHistorial = true;
            mostrarFacturas = true;
            mostrarMensajeCorreo = true;
            radioMostrarSolo.Checked = true;
            chkDocumentacion.Checked = true;
            chkHistorial.Checked = true;
            chkFacturas.Checked = true;
            chkMensajeCorreo.Checked = true;
            // Takes the registry-based default, which is true on newer OS versions when no capture
            // value is stored.
            chkCapturaAuto.Checked = CapturarAuto;

            guardarConfiguracion();
            // The defaults are stored before any viewer was chosen: no change of viewer.
            visorPredetCambiado = false;

        }

        /// <summary>
        /// Guarda todos los datos de la configuración en la Base de Datos.
        /// </summary>
        private void guardarConfiguracion()
        {
            // Each property is refreshed from its control before it is written, so after a save
            // the properties mirror what was sent; booleans go to the service as bool, and the
            // enums below as int.
            mostrarTodo = radioMostrarTodo.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_TODO, mostrarTodo);

            mostrarDocumentacion = chkDocumentacion.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_DOCUMENTACION, mostrarDocumentacion);

            mostrarHistorial = chkHistorial.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_HISTORIAL, mostrarHistorial);

            mostrarFacturas = chkFacturas.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_FACTURAS, mostrarFacturas);

            mostrarProforma = chkProforma.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_PROFORMA, mostrarProforma);

            mostrarCorreo = chkCorreo.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_CORREO, mostrarCorreo);

            mostrarMensajeCorreo = chkMensajeCorreo.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_MENSAJE_CORREO, mostrarMensajeCorreo);

            mostrarLexnet = chkLexnet.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_LEXNET, mostrarLexnet);

            mostrarLinks = chkLinks.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_LINKS, mostrarLinks);

            mostrarPresupuesto = chkPresupuestos.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_PRESUPUESTOS, mostrarPresupuesto);

            mostrarImagenCorreo = chkImagenesCorreo.Checked;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, MOSTRAR_IMAGEN_CORREO, mostrarImagenCorreo);

            // Radios in one panel exclude each other, so at most one is checked; the first found
            // wins, and none checked stores NoDefinida, which Load then shows as Derecha.
            if (radioDerecha.Checked)
                ubicacionAlta = ServicioDocumentos.UbicacionAlta.Derecha;
            else if (radioAbajo.Checked)
                ubicacionAlta = ServicioDocumentos.UbicacionAlta.Abajo;
            else if (radioIndependiente.Checked)
                ubicacionAlta = ServicioDocumentos.UbicacionAlta.Flotante;
            else if (radioAbrirWord.Checked)
                ubicacionAlta = ServicioDocumentos.UbicacionAlta.AbrirConWord;
            else
                ubicacionAlta = ServicioDocumentos.UbicacionAlta.NoDefinida;
            // Writes UBICACION_ALTA through the same service, so every save also records the
            // window location.
            CambiarUbicacionAlta(ubicacionAlta);

            // The guard skips the viewer when nothing is selected. The comparison must come before
            // the assignment: with tipoVisor Adobe and Web selected, visorPredetCambiado becomes
            // true and Web is saved as its int.
            if (comboVisor.Items.Count > 0 && comboVisor.SelectedValue != null)
            {
                visorPredetCambiado = tipoVisor != (ServicioDocumentos.TipoVisor)(comboVisor.SelectedItem);
                tipoVisor = (ServicioDocumentos.TipoVisor)(comboVisor.SelectedItem);
                ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, TIPO_VISOR, (int)tipoVisor);
            }

            // Same guard for both signature combos: with no selection, the stored value is left as
            // it was.
            if (comboPosicionFirma.Items.Count > 0 && comboPosicionFirma.SelectedValue != null)
            {
                posicionFirma = (PAdESSigner.SignaturePosition)comboPosicionFirma.SelectedValue;
                ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, POSICION_FIRMA, (int)posicionFirma);
            }

            if (comboPaginasFirma.Items.Count > 0 && comboPaginasFirma.SelectedValue != null)
            {
                paginasFirma = (PAdESSigner.SignaturePage)comboPaginasFirma.SelectedValue;
                ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, PAGINAS_FIRMA, (int)paginasFirma);
            }

            // Refreshes the caches behind CapturarAuto, CapturarBorrar and CapturarRuta, so later
            // gets return the saved values without rereading the registry; the same values are
            // then written as 1 or 0 and as the path text.
            _CapturarAuto = chkCapturaAuto.Checked;
            _CapturarBorrar = chkCapturaBorrar.Checked;
            _capturarRuta = txtrutaCaptura.Text;
            Registro.modificarClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarAuto, chkCapturaAuto.Checked ? 1 : 0);
            Registro.modificarClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarBorrar, chkCapturaBorrar.Checked ? 1 : 0);
            Registro.modificarClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroCapturarRuta, txtrutaCaptura.Text);
        }

        /// <summary>
        /// Cambia y guarda en la Base de Datos el visor predeterminado del operador.
        /// </summary>
        /// <param name="tipo">Tipo de visor predeterminado</param>
        public static void CambiarVisor(ServicioDocumentos.TipoVisor tipo)
        {
            // Uses the session operator and instance from AppContext, not the ones passed to a
            // form's constructor, and leaves visorPredetCambiado unchanged.
            tipoVisor = tipo;
            ServicioComun.guardarValorConfigDocumentacion(AppContext.AppContext.instancia, AppContext.AppContext.operador.CodOpe, TIPO_VISOR, (int)tipo);
        }

        /// <summary>
        /// Cambia y guarda en la Base de Datos la ubicación de la ventana Alta Documento.
        /// </summary>
        /// <param name="ubicacion">Ubicación guardada</param>
        public void CambiarUbicacionAlta(ServicioDocumentos.UbicacionAlta ubicacion)
        {
            // Updates this form's property and saves it for this form's operator and instance.
            ubicacionAlta = ubicacion;
            ServicioComun.guardarValorConfigDocumentacion(_instancia, _operador.CodOpe, UBICACION_ALTA, (int)ubicacionAlta);
        }

        /// <summary>
        /// Comprueba que tenga instalado Adobe.
        /// </summary>
        public static void ComprobarAdobe()
        {
            // Runs at most once per process, because adobeComprobado is static and is set even
            // when Reader is missing. The else binds to the MessageBox if. Answering Yes opens the
            // download page and keeps Adobe. Answering No switches and saves Web. When
            // Reader is found, nothing changes.
            if (!adobeComprobado && tipoVisor == ServicioDocumentos.TipoVisor.Adobe)
            {
                if (!AdjuntoHelper.ExisteAcrobatReader())
                    if (MessageBox.Show("Adobe Acrobat Reader no está instalado. ¿Desea ir a la página de Adobe para descargarlo?", "Adobe Acrobat Reader", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        System.Diagnostics.Process.Start("https://get.adobe.com/es/reader/");
                    else
                        CambiarVisor(ServicioDocumentos.TipoVisor.Web);
                adobeComprobado = true;
            }
        }

        #endregion

        private void AjustarAltoFormulario(List<Control> panelesVisibles)
        {
            int altoBotones = pnlBotones.Height;
            int altoFlowPanel = 0;
            int i = 0;
            foreach (Control pnl in flowPaneles.Controls)
            {
                if (panelesVisibles.Contains(pnl))
                {
                    altoFlowPanel += pnl.Height;
                    // Visible panels are moved to the front in the order met, so they sit at the
                    // top of the flow layout with the hidden ones after them.
                    flowPaneles.Controls.SetChildIndex(pnl, i);
                    pnl.Visible = true;
                    i++;
                }
                else
                    pnl.Visible = false;
            }

            // Margins are not added; the fixed 50 covers them and the window frame. Example for
            // FirmaDigital: 62 for pnlBotones plus 53 and 53 for the two signature panels gives a
            // Height of 218.
            this.Height = altoBotones + altoFlowPanel + 50;
            StartPosition = FormStartPosition.CenterParent;
        }

        #region Eventos

        private void frmConfiguracion_Load(object sender, EventArgs e)
        {
            // Checking radioMostrarTodo raises its CheckedChanged handler and disables the show
            // checkboxes; checking radioMostrarSolo re-enables them only if radioMostrarTodo was
            // checked before.
            if (mostrarTodo)
            {
                this.radioMostrarTodo.Checked = true;
            }
            else
            {
                this.radioMostrarSolo.Checked = true;
            }

            this.chkDocumentacion.Checked = mostrarDocumentacion;
            this.chkHistorial.Checked = mostrarHistorial;
            this.chkFacturas.Checked = mostrarFacturas;
            this.chkProforma.Checked = mostrarProforma;
            this.chkCorreo.Checked = mostrarCorreo;
            this.chkMensajeCorreo.Checked = mostrarMensajeCorreo;
            this.chkLexnet.Checked = mostrarLexnet;
            this.chkLinks.Checked = mostrarLinks;
            this.chkPresupuestos.Checked = mostrarPresupuesto;
            // Set after chkCorreo, whose own handler may already have cleared it; when Correo is
            // unchecked, the image option is forced off and disabled whatever was stored.
            this.chkImagenesCorreo.Checked = chkCorreo.Checked ? mostrarImagenCorreo : false;
            this.chkImagenesCorreo.Enabled = chkCorreo.Checked;

            switch (ubicacionAlta)
            {
                // NoDefinida and Derecha both select Derecha; any unnamed value, such as -1 from a
                // missing row, reaches default and leaves the designer's Derecha checked.
                case ServicioDocumentos.UbicacionAlta.Derecha:
                case ServicioDocumentos.UbicacionAlta.NoDefinida:
                    this.radioDerecha.Checked = true;
                    break;
                case ServicioDocumentos.UbicacionAlta.Abajo:
                    this.radioAbajo.Checked = true;
                    break;
                case ServicioDocumentos.UbicacionAlta.Flotante:
                    this.radioIndependiente.Checked = true;
                    break;
                case ServicioDocumentos.UbicacionAlta.AbrirConWord:
                    this.radioAbrirWord.Checked = true;
                    break;
                default:
                    break;
            }

            // The viewer combo has no ValueMember, so it is selected by item; the signature combos
            // use SelectedValue to match the Value of their anonymous items.
            this.comboVisor.SelectedItem = tipoVisor;
            this.comboPosicionFirma.SelectedValue = posicionFirma;
            this.comboPaginasFirma.SelectedValue = paginasFirma;

            // These overwrite what Inicializar set from the registry, using the property
            // fallbacks.
            chkCapturaAuto.Checked = CapturarAuto;
            chkCapturaBorrar.Checked = CapturarBorrar;
            this.txtrutaCaptura.Text = CapturarRuta;

            if (tipoConfig == TipoConfiguracion.Todo)
            {
                
            }
            else
            {
                // The order of this list doesn't matter, because AjustarAltoFormulario walks the
                // flow panel's own child order.
                List<Control> listaPaneles = new List<Control>();

                if (tipoConfig == TipoConfiguracion.MostrarDocumentos)
                {
                    listaPaneles.Add(pnlDocumentos);
                    this.Text = "Configurar los documentos a mostrar";
                }

                else if (tipoConfig == TipoConfiguracion.UbicacionVentana)
                {
                    listaPaneles.Add(pnlVentanaAlta);
                    this.Text = "Configurar la ubicación de la ventana Alta Documento";
                }

                else if (tipoConfig == TipoConfiguracion.FirmaDigital)
                {
                    listaPaneles.Add(pnlPosicionFirma);
                    listaPaneles.Add(pnlPaginasFirma);
                    this.Text = "Configurar la firma digital";
                }

                else if (tipoConfig == TipoConfiguracion.OpcionesAutomaticas)
                {
                    listaPaneles.Add(pnlEnviarA);
                    listaPaneles.Add(pnlCapturar);
                    this.Text = "Configuraciones Generales";
                }

                else if (tipoConfig == TipoConfiguracion.Visor)
                {
                    listaPaneles.Add(pnlVisor);
                    this.Text = "Configurar Visor";
                }

                AjustarAltoFormulario(listaPaneles);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Saves before closing; the button also carries DialogResult.OK from the designer, so
            // a caller using ShowDialog gets OK.
            guardarConfiguracion();
            this.Close();
        }

        private void radioMostrarTodo_CheckedChanged(object sender, EventArgs e)
        {
            // Runs both when the radio is checked and when it is unchecked, so the checkboxes
            // follow its state either way.
            cambiarChksMostrar(!((RadioButton)sender).Checked);
        }

        private void chkEnviarA_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to Click, so it runs only on user clicks, after the click has toggled Checked.
            // It writes 1 or 0, then calls ShellLinks.Link.Update for the SendTo folder with
            // Documentacion.exe from the mail directory and the name Doc Manager, and shows the
            // confirmation.
            Registro.modificarClave(CarpetaRegistroConfigDocumentacion, ClaveRegistroEnviarA, chkEnviarA.Checked ? 1 : 0);
            if (chkEnviarA.Checked)
                chkEnviarA.Enabled = false;
            string path = Path.Combine(ObtenerConfiguracion.directorioLocalCorreo, "Documentacion.exe");
            string nombreAcceso = "Doc Manager";
            ShellLinks.Link.Update(Environment.SpecialFolder.SendTo, path, nombreAcceso, true);
            MessageBox.Show("Finalizado con éxito. Ahora puedes añadir ficheros y carpetas a WelleTo pulsando con el botón derecho y 'Enviar A' -> 'Doc Manager'", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnCapturar_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog keeps the current path; the chosen folder is saved only later,
            // by guardarConfiguracion.
            FolderBrowserDialog buscador = new FolderBrowserDialog();
            buscador.ShowNewFolderButton = true;
            DialogResult resultado = buscador.ShowDialog(this);

            if (resultado != DialogResult.OK)
                return;
            txtrutaCaptura.Text = buscador.SelectedPath;

        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Closes without saving; the designer sets DialogResult.Cancel. Registry changes
            // already made by the Send To click, and defaults saved in the constructor, remain.
            this.Close();
        }

        private void chkCorreo_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking clears and disables the image option; checking re-enables it but leaves
            // it unchecked.
            if (!chkCorreo.Checked)
            {
                chkImagenesCorreo.Checked = false;
            }
            chkImagenesCorreo.Enabled = chkCorreo.Checked;
        }

        #endregion
    }
}
