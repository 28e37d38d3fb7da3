/*
 * Shows and manages the documents attached to one record, either a case file (expediente) or a
 * client, with a preview of the selected document and buttons for adding, deleting, converting,
 * signing, encrypting, mailing and sending documents. The constructor fixes which record is open
 * and prepares the filter panel. Load registers the access and calls Inicializar, which sets the
 * title, builds the dynamic buttons, restores the saved view and starts the folder watcher and
 * clipboard monitor. Shown, every view change and most actions go through CargarDocumentos, which
 * copies the visibility flags from frmConfiguracion into pnlDocumentos and reloads the list.
 * Selecting a row raises DocumentoSeleccionado, which fills the preview and a cached
 * origin-properties panel. FormClosing writes the view state and last capture time back to the
 * registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Auxiliar.Colores;
using Comun.DocManager.Controls;
using Comun.DocManager.Controls.Propiedades;
using Comun.DocManager.Forms;
using Comun.Expedientes.Pestañas;
using Modelo;
using Modelo.Auxiliar.Extensiones;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.PDF;
using Modelo.Servicios.ServicioComun;
using Controles.IxraLix;
using Modelo.Conversores;
using Comun.AppContext;
using System.Data;
using System.Xml.Linq;

namespace Comun.DocManager
{
	public partial class frmPrincipal : MNMainForm, IRefrescable
	{
		/// <summary>
		/// Win32 imports from user32.dll: FindWindow locates a top-level window by class or title,
		/// and SendMessage sends a message to a window handle.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		static extern IntPtr FindWindow(string strClassName, string strWindowName);
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		static extern IntPtr SendMessage(IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);

		#region Variables
		//Variables de seguridad


		private string _instancia = AppContext.AppContext.instancia;
		/// <summary>
		/// These fields copy the AppContext session values when the form is constructed, and every
		/// service call in the form passes them as its instance, company, operator or context
		/// arguments.
		/// </summary>
		private int _numEmpresa = AppContext.AppContext.numEmpresa;
		/// <summary>
		/// Configuration flags read throughout the form, such as bimportarcarpetas,
		/// bVerComunicaciones and bverprevias, come from this object.
		/// </summary>
		private config _configuracion = AppContext.AppContext.configuracion;
		/// <summary>
		/// User code from AppContext; Alta reads AppContext.AppContext.Codusu directly instead of
		/// this copy.
		/// </summary>
		private int _codUsu = AppContext.AppContext.Codusu;
		/// <summary>
		/// Operator used for the filter panel, access logging and saving the grid selection colour;
		/// EsSupervisor controls whether the colour and font-size menus appear.
		/// </summary>
		private Operador _operador = AppContext.AppContext.operador;
		/// <summary>
		/// User context handed to the import helpers, the image panel, the new-document dialog and
		/// the record picker.
		/// </summary>
		private Modelo.Contexto.ContextoUsu contexto = AppContext.AppContext.ContextoUsu;

        private bool puedeEnviarLexnet
        {
            // Evaluated on every read, so the Lexnet button, the Lexnet origin in the filter and
            // MostrarBotonLexnet all follow the configuration as it is at that moment.
            get { return Modelo.Configuracion.ObtenerConfiguracion.esVersionConLexnet(_configuracion); }
        }

		/// <summary>
		/// One settings dialog instance holds the per-form options (visible document kinds, capture
		/// folder, auto capture, placement for new documents, signature position). Configurar shows
		/// this same instance again, so the values persist for the life of the form.
		/// </summary>
		Comun.DocManager.Forms.frmConfiguracion frmConfiguracion = new frmConfiguracion();
		/// <summary>
		/// Cleared by Configurar when the viewer type changes back to Adobe.
		/// </summary>
		private bool adobeComprobado = false;

		//Variables para seleccionar las propiedades de origen
		private int anchoSplitPrincipal = 0;
		/// <summary>
		/// Each of these two fields holds the other splitter position for the double-click toggle.
		/// Both start at 0, so the first double-click collapses the splitter to 0 and remembers
		/// where it was.
		/// </summary>
		private int anchoSplitDocumentos = 0;
		/// <summary>
		/// Current favourites-only state; it is restored from the registry in IniciarVistas and
		/// saved on FormClosing as 1 or 0.
		/// </summary>
		private bool _vistaFavoritos = false;

		//Otras variables
		private string _rutaDocumento = "";
		/// <summary>
		/// Backing fields for the lazily loaded entities below. Setting them to null through
		/// ReinicializarPropiedadesFrm makes the next read query the services again.
		/// </summary>
		private expedien _Expediente = null;
		private clientes _Cliente = null;
		private clientes _ClientePpal = null;
		private abogados _AbogadoPpal = null;
		private procurad _ProcuradorPpal = null;
		private juzgado _JuzgadoPpal = null;
		/// <summary>
		/// True when the form shows a case file and false when it shows a client; nearly every
		/// action branches on it to pick the keys and the attachment type.
		/// </summary>
		private bool EsExpediente = false;
		/// <summary>
		/// Cache of origin-properties panels, keyed by document path or by "Mail:" plus the
		/// attachment id for emails. It is created in Inicializar, so it must exist before any
		/// preview is loaded.
		/// </summary>
		private Dictionary<string, pnlPropiedadesOrigen> propiedadesOrigen;
		/// <summary>
		/// Record keys. The unused ones stay 0 from the constructors and are set to -1 by
		/// CambiarFichaSeleccionada; the lazy getters only query when a key is 0 or greater.
		/// </summary>
		private int numeroDeExpediente;
		private int añoDelExpediente;
		private int codigoDelCliente;
		/// <summary>
		/// Non-null while a document is open in the inline editor; FinalizarEdicion clears it only
		/// if the user does not decline closing.
		/// </summary>
		private pnlEditarDocumento editar;
		/// <summary>
		/// A new image panel is created each time the image selection mode is chosen;
		/// DocumentoSeleccionado feeds it only while that mode is active.
		/// </summary>
		private pnlImagenes panelImagenes;
		/// <summary>
		/// Null until UltimaFecha is first read; CheckNewDocument overwrites it with the current
		/// time after scanning the folder.
		/// </summary>
		private DateTime? _ultimaFecha = null;
		public Controles.Auxiliar.ClipboardMonitor WindowClipboardManager;

		public event FiltroModificadoHandler FiltroModificado;

		/// <summary>
		/// Paths seen by the watcher that could not be imported yet because they had a download
		/// extension or were locked. WatcherRename follows them through renames and WatcherChanged
		/// imports them once they can be read.
		/// </summary>
		private List<String> _waitingForClose = new List<String>();
		/// <summary>
		/// Compared against Path.GetExtension, which includes the leading dot. List.Contains is
		/// case sensitive, so ".TMP" does not match ".tmp".
		/// </summary>
		private readonly List<String> _listExtensionDownloadFiles = new List<String> { ".tmp", ".crdownload", ".partial" };

		/// <summary>
		/// Loaded on first read when both keys are 0 or greater. A null result is not cached, so a
		/// missing case file is looked up again on every read.
		/// </summary>
		private expedien Expediente
		{
			get
			{
				if (_Expediente == null)
					if (numeroDeExpediente >= 0 && añoDelExpediente >= 0)
						_Expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa,
							numeroDeExpediente, añoDelExpediente, true);
				return _Expediente;
			}
			set { _Expediente = value; }
		}
		/// <summary>
		/// Same lazy pattern for the client shown when the form is opened for a client; it queries
		/// whenever codigoDelCliente is 0 or greater.
		/// </summary>
		private clientes Cliente
		{
			get
			{
				if (_Cliente == null)
					if (codigoDelCliente >= 0)
						_Cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa,
							codigoDelCliente, true);
				return _Cliente;
			}
			set { _Cliente = value; }
		}
		/// <summary>
		/// Client of the case file, loaded from Expediente.codcliente only when that value is
		/// present and above 0. For example, codcliente 0 or null leaves it null and the title gets
		/// no client part.
		/// </summary>
		private clientes ClientePpal
		{
			get
			{
				if (_ClientePpal == null)
					if (Expediente != null && (Expediente.codcliente != null && Expediente.codcliente > 0))
						_ClientePpal = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa,
							(int)Expediente.codcliente, false);
				return _ClientePpal;
			}
			set { _ClientePpal = value; }
		}
		/// <summary>
		/// Loaded from Expediente.codpropro when it is above 0 and used only for the abogados
		/// version of the title.
		/// </summary>
		private abogados AbogadoPpal
		{
			get
			{
				if (_AbogadoPpal == null)
					if (Expediente != null && (Expediente.codpropro != null && Expediente.codpropro > 0))
						_AbogadoPpal = Modelo.Factorias.Servicios.ServicioAbogados.buscarAbogado(_instancia, _numEmpresa,
							(int)Expediente.codpropro);
				return _AbogadoPpal;
			}
			set { _AbogadoPpal = value; }
		}
		/// <summary>
		/// Loaded from Expediente.codabopro when it is above 0 and used only for the procuradores
		/// version of the title.
		/// </summary>
		private procurad ProcuradorPpal
		{
			get
			{
				if (_ProcuradorPpal == null)
					if (Expediente != null && (Expediente.codabopro != null && Expediente.codabopro > 0))
						_ProcuradorPpal = Modelo.Factorias.Servicios.ServicioProcuradores.buscarProcurador(_instancia, _numEmpresa,
							(int)Expediente.codabopro);
				return _ProcuradorPpal;
			}
			set { _ProcuradorPpal = value; }
		}
		/// <summary>
		/// Loaded from Expediente.codjuzga when above 0; the title appends it only when
		/// bverficjuzga is 1.
		/// </summary>
		private juzgado JuzgadoPpal
		{
			get
			{
				if (_JuzgadoPpal == null)
					if (Expediente != null && (Expediente.codjuzga != null && Expediente.codjuzga > 0))
						_JuzgadoPpal = Modelo.Factorias.Servicios.ServicioJuzgados.buscarJuzgado(_instancia, _numEmpresa,
							(int)Expediente.codjuzga, true);
				return _JuzgadoPpal;
			}
			set { _JuzgadoPpal = value; }
		}

		/// <summary>
		/// The DefaultValue attribute only informs designers; the real initial value is the bool
		/// default, false, until Inicializar sets it to true and Informacion toggles it.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		private bool propiedadesOrigenVisible
		{
			get;
			set;
		}

		/// <summary>
		/// Reads the last capture date saved in the registry the first time it is used. An empty
		/// value becomes DateTime.MinValue, so every file in the capture folder counts as new;
		/// FormClosing writes the value back.
		/// </summary>
		public DateTime UltimaFecha
		{
			get
			{
				if (_ultimaFecha == null)
				{
					String fecha = Modelo.Configuracion.Registro.leerClave(ClaveRegistro, claveRegistroUltimaCaptura);
					// DateTime.Parse uses the current culture, and the value stored on FormClosing
					// is a DateTime written through Registro.modificarClave.
					_ultimaFecha = string.IsNullOrEmpty(fecha) ? DateTime.MinValue : DateTime.Parse(fecha);
				}

				return (DateTime)_ultimaFecha;
			}
		}

		/// <summary>
		/// Module name used for access logging and as the prefix of the filter panel registry key,
		/// for example "DocManager\pnlFiltro".
		/// </summary>
		private readonly String NOMBRE_MODULO = "DocManager";
		/// <summary>
		/// Registry value names stored under this form's ClaveRegistro: last capture time,
		/// selection type as an int, and favourites view as 1 or 0.
		/// </summary>
		private readonly String claveRegistroUltimaCaptura = "fechaUltimaCaptura";
		private readonly String claveRegistroSelMultiple = "docManagerSelMultiple";
		private readonly String claveRegistroVistaFav = "docManagerVistaFav";
		/// <summary>
		/// Prefix of the window title, followed by " - " and the record description from
		/// GetDescripcionFicha.
		/// </summary>
		private readonly String ETIQUETA_DOC_MANAGER = "Doc Manager";
		/// <summary>
		/// Standard Win32 WM_CLOSE message id.
		/// </summary>
		private readonly int WM_CLOSE = 0x0010;
		/// <summary>
		/// Custom message id that WndProc reacts to by refreshing the most recently opened
		/// refreshable form.
		/// </summary>
		private readonly int PJ_DOCUMENTOESCANEADO = 88888;
		/// <summary>
		/// Registry key for the filter panel in email-only mode. ReconfigurarConfiguracionCapturar
		/// declares a local with the same name that hides this constant inside that method.
		/// </summary>
		private const string CLAVE_REGISTRO = "Documentacion\\frmPrincipal\\FiltroDocManCorreos";
		[System.ComponentModel.DefaultValue(false)]
		private bool abrirFiltrandoCorreos = false;
		/// <summary>
		/// The setter only accepts true; assigning false leaves the current value unchanged. It has
		/// to be set before Load, because Inicializar and CargarDocumentos read it to switch to
		/// email-only mode.
		/// </summary>
		public bool AbrirFiltrandoCorreos
		{
			get { return abrirFiltrandoCorreos; }
			set
			{
				if (value == true)
				{
					this.abrirFiltrandoCorreos = value;
				}
			}

		}
		#endregion

		#region Constructores y funciones auxiliares

		/// <summary>
		/// Base constructor; the keyed constructors chain to it so the designer controls exist
		/// before they touch pnlFiltro.
		/// </summary>
		public frmPrincipal()
		{
			InitializeComponent();
			this.Icon = global::Comun.Properties.Resources.ico_adjuntos;
		}
		/// <summary>
		/// Opens the form for a case file. codigoDelCliente stays 0, so CifrarAdjuntos falls back
		/// to the case file's client.
		/// </summary>
		public frmPrincipal(int _inumexp, int _iyear)
			: this()
		{
			//Constructor para Expedientes
			numeroDeExpediente = _inumexp;
			añoDelExpediente = _iyear;
			EsExpediente = true;
			InicializarPanelFiltros();
		}
		/// <summary>
		/// Opens the form for a client. numeroDeExpediente and añoDelExpediente stay 0.
		/// </summary>
		public frmPrincipal(int icodcli)
			: this()
		{
			//Constructor para Clientes
			codigoDelCliente = icodcli;
			EsExpediente = false;
			InicializarPanelFiltros();
		}

		/// <summary>
		/// Builds the record description for the title after clearing every cached entity, so data
		/// changed in the database since the last read is shown. For a case file 12 of 2023
		/// described "Desc" with client "Cli" and court "Juz" (bverficjuzga 1) in a version other
		/// than abogados or procuradores, the result is "(12/2023) Desc - Cli - Juz".
		/// </summary>
		private string GetDescripcionFicha()
		{
			ReinicializarPropiedadesFrm();

			const string formatoRaw = "{0} - {1}";

			string buffer;
			if (EsExpediente)
			{
				// Expediente is assumed non-null here; the case-file keys must point to an
				// existing record.
				buffer = string.Format("({0}/{1}) {2}", Expediente.expediente, Expediente.iyear, Expediente.descripcion);
				buffer = ClientePpal == null ? buffer : string.Format(formatoRaw, buffer, ClientePpal.snombrecli);

				// abogados appends the lawyer and procuradores the procurador; any other version
				// appends neither.
				switch (ObtenerConfiguracion.versionPrograma)
				{
					case ObtenerConfiguracion.version.abogados:
						buffer = AbogadoPpal == null ? buffer : string.Format(formatoRaw, buffer, AbogadoPpal.snombreabo);
						break;
					case ObtenerConfiguracion.version.procuradores:
						buffer = ProcuradorPpal == null ? buffer : string.Format(formatoRaw, buffer, ProcuradorPpal.snombrepro);
						break;
				}

				// Casting to int? compares the nullable configuration value with 1; a null setting
				// leaves the court out.
				if ((int?)_configuracion.bverficjuzga == 1)
				{
					buffer = JuzgadoPpal == null ? buffer : string.Format(formatoRaw, buffer, JuzgadoPpal.juzgado1);
				}
			}
			else
			{
				// Client branch: code and name, then " - " and the tax id when it is not empty.
				// For example, code 7, name "Cli" and tax id "X1" give "7 Cli - X1".
				buffer = string.Format("{0} {1}", Cliente.codigo, Cliente.snombrecli);
				buffer = string.IsNullOrEmpty(Cliente.snifcli) ? buffer : string.Format(formatoRaw, buffer, Cliente.snifcli);
			}

			return buffer;
		}

		/// <summary>
		/// Nulls every lazily loaded entity so the next property read goes back to the services.
		/// </summary>
		private void ReinicializarPropiedadesFrm()
		{
			Expediente = null;
			Cliente = null;
			ClientePpal = null;
			AbogadoPpal = null;
			ProcuradorPpal = null;
			JuzgadoPpal = null;
		}
		#endregion Constructores y funciones auxiliares

		#region Funciones del Formulario
		/// <summary>
		/// Builds the form in a fixed order. The title comes first. The origin-properties cache is
		/// created before IniciarVistas, because IniciarVistas reloads the documents and previews
		/// need the cache. IniciarBotones runs before the buttons are moved to the top bar, because
		/// EstablecerOrdenBotones reorders them inside flowLayoutPanel1.
		/// </summary>
		private void Inicializar()
		{
			this.Text = string.Format("{0} - {1}", ETIQUETA_DOC_MANAGER, GetDescripcionFicha());
			//Inicializar variables de estado
			propiedadesOrigen = new Dictionary<string, pnlPropiedadesOrigen>();
			propiedadesOrigenVisible = true;
			splitPrincipal.CargarRegistroPosicionSplitter();


			//Inicializar Botones
			IniciarBotones();

			//Inicializar vistas
			IniciarVistas();

			//Handler Evento
			pnlDocumentos.DocumentoEliminado += new pnlDocumentos.DocumentoEliminadoHandler(pnlDocumentos_DocumentoEliminado);

            // Lets the documents panel's own context menu start the form's Alta and Imprimir.
            pnlDocumentos.AltaAction = new Action<bool>(this.Alta);
			pnlDocumentos.ImprimirAction = new Action(this.Imprimir);

            // The folder watcher is reconfigured in both branches; the clipboard monitor is only
            // started when automatic capture is on.
            if (frmConfiguracion.CapturarAuto)
			{
				ReconfigurarFileWacther();
				ReconfigurarClipboardMonitor();
			}
			else
				ReconfigurarFileWacther();

			// When the application places button bars at the top, the bottom buttons are moved
			// into pnlBotoneraSuperior. In email-only mode flowBotones is not passed, so the small
			// view icons stay where they are.
			if (AppContext.AppContext.BotoneraArriba)
			{
                if (!AbrirFiltrandoCorreos)
                {
                    AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, flowLayoutPanel1, pnlBotoneraSuperior, flowBotones, savecontroles: false, controlAnadir: null
                        , pnlBotones);
					// Forzar el refresco del flowBotones a un altura correcta
					flowBotones.Controls.Cast<Control>().ForEach(c => c.Margin = new Padding(c.Margin.Left, 7, c.Margin.Right, c.Margin.Bottom));
                }
                else
                {
                    AuxMNStyle.CargarBotonesEnPanelSuperior(AppContext.AppContext.BotoneraArriba, flowLayoutPanel1, pnlBotoneraSuperior, null, savecontroles: false, controlAnadir: null
                        , pnlBotones);
                }
			}
			else
			{
                // Bottom bar and email-only mode: the action buttons are hidden entirely.
                if (this.abrirFiltrandoCorreos == true)
                {
                    this.pnlBotones.Visible = false;
                }
            }
            // Email-only mode. Informacion toggles propiedadesOrigenVisible from true to false, so
            // the origin panel starts hidden. The top bar is hidden and the search filters are
            // replaced by email fields.
            if(this.abrirFiltrandoCorreos == true)
            {
                this.Informacion();
                this.pnlBotoneraSuperior.Visible = false;
                this.InicializarBuscadorParaCorreo();
            }


		}

        /// <summary>
        /// Replaces the filter panel's search and date filters with email fields. FiltrosBuscar and
        /// FiltrosFecha must already be non-null, because Clear is called on them before the new
        /// lists are assigned.
        /// </summary>
        private void InicializarBuscadorParaCorreo()
        {
            this.pnlFiltro.FiltrosBuscar.Clear();
            this.pnlFiltro.FiltrosFecha.Clear();
            List<FiltroDataTable> listafiltro = new List<FiltroDataTable>();
            List<FiltroDataTable> listafecha = new List<FiltroDataTable>();
            // The saved state is loaded without the search text or the main combo choice, so the
            // search opens empty each time.
            OpcionesGuardarRegistro opcionesGuardarRegistro = new OpcionesGuardarRegistro { GuardarTextoBusqueda = false, GuardarFiltroPrincipalPorComboBox = false };

            List<string> listafiltroTodos = new List<string>();
            listafiltroTodos.Add("mailde");
            listafiltroTodos.Add("mailpara");
            listafiltroTodos.Add("mailasunto");

            listafiltro.Add(new FiltroDataTable("De", "mailde"));
            listafiltro.Add(new FiltroDataTable("Para", "mailpara"));
            listafiltro.Add(new FiltroDataTable("Asunto", "mailasunto"));
            listafiltro.Add(new FiltroDataTable("Todos", listafiltroTodos));
            // Keys compared with the mailrespondido column: the empty key means no filter, 16 is
            // labelled answered and 0 unanswered. Its state is stored under the "-Respondido"
            // registry subkey.
            Dictionary<object, string> listaFiltroRespondido = new Dictionary<object, string>
                    { { "", "Todos" }, {16, "Respondido"}, {0, "Sin Responder"} };
            FiltroDataTable mailRespondido = new FiltroDataTable(
                "Respuesta", "mailrespondido", listaFiltroRespondido, ServicioComun.TipoFiltroRapido.Lista
            ) { SubclaveRegistro = "-Respondido" };
            listafiltro.Add(mailRespondido);
            
            listafecha.Add(new FiltroDataTable("F. Correo", "fechacorreo"));
            
            this.pnlFiltro.FiltrosBuscar = listafiltro;
            this.pnlFiltro.FiltrosFecha = listafecha;
            // Email-only mode stores its filter state under its own key, apart from the normal
            // DocManager\pnlFiltro state.
            this.pnlFiltro.ClaveRegistro = String.Format("{0}", CLAVE_REGISTRO);
            this.pnlFiltro.PersonalizarModoFiltro = true;
            this.pnlFiltro.CargarFiltroRegistro(opcionesGuardarRegistro);

        }
		/// <summary>
		/// Restores the saved selection type (Simple when none is stored) and the favourites view,
		/// then configures the menus. EstablecerTipoSeleccion ends with CargarDocumentos, so the
		/// list is already loaded during Load, before Shown loads it again.
		/// </summary>
		private void IniciarVistas()
		{
			pnlDocumentos.TipoVista = Registro.leerClave(ClaveRegistro, claveRegistroSelMultiple, GarraNix.ETipoSeleccion.Simple);
			EstablecerTipoSeleccion(true);

			// The info icon is green while the origin panel is shown; Inicializar sets
			// propiedadesOrigenVisible to true just before, so it starts green.
			btnInformacion.Image = propiedadesOrigenVisible ? Comun.Properties.Resources.vista_info_verde : Comun.Properties.Resources.vista_info;

			bool vistaFavoritos = Registro.leerBool(ClaveRegistro, claveRegistroVistaFav);
			EstablecerVistaFavoritos(vistaFavoritos);

			ConfigurarMenus();
		}

		/// <summary>
		/// Creates the split buttons that are not in the designer, then fixes the tab and display
		/// order of all buttons. btnEnviarLexnet only exists when Lexnet is enabled;
		/// EstablecerOrdenBotones skips names it cannot find.
		/// </summary>
		private void IniciarBotones()
		{
			if (puedeEnviarLexnet)
			{
				CrearBotonMenuSplit("btnEnviarLexnet", "&Enviar Lexnet", InicializarDicBtnEnviarLexnet(), true, 90);
				MostrarBotonLexnet();
			}

			CrearBotonMenuSplit("btnZalvaZa", "&ZalvaZa", InicializarDicBtnZalvaZa(), true, 90);
			// The signature and options buttons reuse existing menus (the designer's menuFirma and
			// the documents panel's context menu) instead of building new ones from a dictionary.
			CrearBotonMenuSplit("btnFirmaElectronica", "&Firma Electrónica", menuFirma, CrearHandlerMenuStrip(menuFirma), true, 110);
			CrearBotonMenuSplit("btnOpciones", "&Opciones", pnlDocumentos.MenuContextual, CrearHandlerMenuStrip(pnlDocumentos.MenuContextual), true, 90);

			EstablecerOrdenBotones(new List<string> { "btnAltas", "btnBajas", "btnModificar", "btnCorreo", "btnHerramientasPdf", "btnFirmaElectronica",
				"btnZalvaZa", "btnEnviarLexnet", "btnExcel", "btnOpciones" });
			// ZalvaZa is only offered for case files with communications enabled;
			// menuSeleccionarFicha re-evaluates this after the record changes.
			MostrarBoton("btnZalvaZa", EsExpediente && _configuracion.bVerComunicaciones);
		}

		/// <summary>
		/// Menu definition for the ZalvaZa button: the key is the menu item name and the value
		/// pairs its caption with its click handler. Each handler calls pnlDocumentos.ZalvaZa with
		/// a different communication type.
		/// </summary>
		private Dictionary<string, KeyValuePair<string, EventHandler>> InicializarDicBtnZalvaZa()
		{

			Dictionary<string, KeyValuePair<string, EventHandler>> DicTextoHandler = new Dictionary<string, KeyValuePair<string, EventHandler>>();
			DicTextoHandler.Add("mnuNotificarNuevo", new KeyValuePair<string, EventHandler>("Notificar &Nuevo", (sender, args) => { pnlDocumentos.ZalvaZa(EnviarDatos.tipoComunicacionMN.NotificarNuevo); }));
			DicTextoHandler.Add("mnuNotificarAdjuntosFicha", new KeyValuePair<string, EventHandler>("Notificar Adjuntos de &Ficha", (sender, args) => { pnlDocumentos.ZalvaZa(EnviarDatos.tipoComunicacionMN.NotificarAdjuntosFicha); }));
			DicTextoHandler.Add("mnuNotificarAdjuntosSeleccionados", new KeyValuePair<string, EventHandler>("Notificar Adjuntos &Seleccionados", (sender, args) => { pnlDocumentos.ZalvaZa(EnviarDatos.tipoComunicacionMN.NotificarAdjuntosSeleccionados); }));

			// With bvertrasladar, an entry captioned "separador1" with a null handler is added,
			// followed by the option to transfer the record's attachments.
			if (_configuracion.bvertrasladar)
			{
				DicTextoHandler.Add("mnuSeparadorTrasladar", new KeyValuePair<string, EventHandler>("separador1", null));
				DicTextoHandler.Add("mnuTrasladarAdjuntosFicha", new KeyValuePair<string, EventHandler>("&Trasladar Adjuntos de Ficha", (sender, args) => { pnlDocumentos.ZalvaZa(EnviarDatos.tipoComunicacionMN.TrasladarAdjuntosFicha); }));
			}
			return DicTextoHandler;
		}

		/// <summary>
		/// Menu definition for the Lexnet button; each entry sends the selected documents through
		/// pnlDocumentos.EnviarLexnet with a different submission type.
		/// </summary>
		private Dictionary<string, KeyValuePair<string, EventHandler>> InicializarDicBtnEnviarLexnet()
		{
			Dictionary<string, KeyValuePair<string, EventHandler>> DicTextoHandler = new Dictionary<string, KeyValuePair<string, EventHandler>>();

			DicTextoHandler.Add("mnuEscritoDeTramite", new KeyValuePair<string, EventHandler>("&Escrito de Trámite",
				(sender, args) => { pnlDocumentos.EnviarLexnet(EnviarDatosLexnet.ETipo.EscritoTramite); }));
			DicTextoHandler.Add("mnuIniciadorAsunto", new KeyValuePair<string, EventHandler>("&Iniciador de Asunto",
				(sender, args) => { pnlDocumentos.EnviarLexnet(EnviarDatosLexnet.ETipo.IniciadorAsunto); }));
			DicTextoHandler.Add("mnuIniciadorEjecucion", new KeyValuePair<string, EventHandler>("I&niciador de Ejecución",
				(sender, args) => { pnlDocumentos.EnviarLexnet(EnviarDatosLexnet.ETipo.IniciadorEjecucion); }));
			DicTextoHandler.Add("mnuRecursoQueja", new KeyValuePair<string, EventHandler>("&Recurso de Queja",
				(sender, args) => { pnlDocumentos.EnviarLexnet(EnviarDatosLexnet.ETipo.RecursoQueja); }));
			DicTextoHandler.Add("mnuPersonalizacion", new KeyValuePair<string, EventHandler>("&Personación",
				(sender, args) => { pnlDocumentos.EnviarLexnet(EnviarDatosLexnet.ETipo.Personacion); }));
			DicTextoHandler.Add("mnuDefensaArt", new KeyValuePair<string, EventHandler>("&Defensa Art 800.2 LECr",
				(sender, args) => { pnlDocumentos.EnviarLexnet(EnviarDatosLexnet.ETipo.DefensaArt800LECr); }));
			DicTextoHandler.Add("mnuRecursoCasacion", new KeyValuePair<string, EventHandler>("Recurso de &Casación al TS",
				(sender, args) => { pnlDocumentos.EnviarLexnet(EnviarDatosLexnet.ETipo.RecursoCasacionTS); }));

			return DicTextoHandler;
		}

		/// <param name="esRecarga">
		/// Indica si la carga del control es la primera de la sesión;
		/// de no serlo, el tipo de filtro de defecto se recuperará 
		/// del ultimo valor cargado.
		/// </param>
		private void InicializarPanelFiltros(bool esRecarga = false)
		{

			// The panel identity, registry key and FiltroCambiado subscription are set only on the
			// first load, so reloads from LimpiarCaches or ConfigurarFiltros do not attach the
			// handler twice.
			if (!esRecarga)
			{

				//Indica si tenemos que poner la opcion de configuracion del panel filtro
				pnlFiltro.FiltroPersonalizable = true;
				pnlFiltro.ClaveFiltro = Modelo.Gestor.ClaveFiltrosRapidos.docManager.ToDescription();
				pnlFiltro.Instancia = _instancia;
				pnlFiltro.NumEmpresa = _numEmpresa;
				pnlFiltro.Operador = _operador;
				pnlFiltro.ClaveRegistro = String.Format("{0}{1}", NOMBRE_MODULO, @"\pnlFiltro");
				pnlFiltro.FiltroCambiado += pnlFiltro_EventoFiltroCambiado;
				pnlFiltro.CargarFiltroRegistro(new OpcionesGuardarRegistro
				{
					GuardarFiltroPrincipalPorComboBox = true,
					GuardarTextoBusqueda = true,
					GuardarCheckFechas = true
				});
			}

			//Establezco los filtros por base de datos
			pnlFiltro.CargarFiltroBD(true);
			System.Collections.Generic.List<FiltroDataTable> filtros = pnlFiltro.FiltrosBuscar;
			pnlFiltro.FiltrosBuscar = null; // Forzamos el reset de filtros

			//Le quitamos el filtro de Tipo Archivo. Usaremos el de Origen
			ConfigurarFiltroTipoArchivo(filtros);

			//Le quitamos el filtro de Origen al buscador, es necesario
			ConfigurarFiltroOrigen(filtros);

			//Configuramos o quitamos el filtro de carpetas según la configuración
			ConfigurarFiltroCarpetas(filtros);

			//Establecemos la configuracion (finalmente) optera
			pnlFiltro.FiltrosBuscar = filtros;

			// Column and filter name the panel uses for its colour filter.
			pnlFiltro.NombreFiltroColor = "icbDocManager";
			pnlFiltro.CampoFiltroColor = "color";
		}

		/// <summary>
		/// Only called when the Lexnet button can exist, because MostrarBoton throws when the
		/// button name is not found. It shows the button for case files and hides it for clients.
		/// </summary>
		private void MostrarBotonLexnet()
		{
			if (puedeEnviarLexnet)
				MostrarBoton("btnEnviarLexnet", EsExpediente);
		}

		/// <summary>
		/// Reloads the document list. It clears the preview, copies every visibility flag from the
		/// settings dialog into pnlDocumentos, overrides them in email-only mode, and loads by
		/// case-file keys or by client code.
		/// </summary>
		public void CargarDocumentos()
		{
			this.pnlVistaPrevia.Controls.Clear();

			//Apuntamos los filtros actuales
			pnlDocumentos.mostrarTodo = frmConfiguracion.mostrarTodo;
			pnlDocumentos.mostrarDocumentacion = frmConfiguracion.mostrarDocumentacion;
			pnlDocumentos.mostrarHistorial = frmConfiguracion.mostrarHistorial;
			pnlDocumentos.mostrarFacturas = frmConfiguracion.mostrarFacturas;
			pnlDocumentos.mostrarProforma = frmConfiguracion.mostrarProforma;
			pnlDocumentos.mostrarPresupuesto = frmConfiguracion.mostrarPresupuesto;
			pnlDocumentos.mostrarCorreo = frmConfiguracion.mostrarCorreo;
			pnlDocumentos.mostrarMensajeCorreo = frmConfiguracion.mostrarMensajeCorreo;
			pnlDocumentos.mostrarImagenCorreo = frmConfiguracion.mostrarImagenCorreo;
			pnlDocumentos.mostrarLinks = frmConfiguracion.mostrarLinks;
			pnlDocumentos.mostrarLexnet = frmConfiguracion.mostrarLexnet;
			pnlDocumentos.posicionFirma = frmConfiguracion.posicionFirma;
			pnlDocumentos.paginasFirma = frmConfiguracion.paginasFirma;

            // Email-only mode shows emails, email bodies and email images and hides every other
            // kind, regardless of the saved settings.
            if(abrirFiltrandoCorreos == true)
            {
                pnlDocumentos.mostrarTodo = false;
                pnlDocumentos.mostrarCorreo = true;
                pnlDocumentos.mostrarMensajeCorreo = true;

                pnlDocumentos.mostrarDocumentacion = false;

                pnlDocumentos.mostrarFacturas = false;
                pnlDocumentos.mostrarHistorial = false;
                pnlDocumentos.mostrarImagenCorreo = true;
                pnlDocumentos.mostrarLexnet = false;

                pnlDocumentos.mostrarLinks = false;
                pnlDocumentos.mostrarPresupuesto = false;
                pnlDocumentos.mostrarProforma = false;
            }

			// Encrypting with the client's tax id is offered only when the form shows a client.
			mnuCIF.Visible = !EsExpediente;

			if (EsExpediente)
				pnlDocumentos.Cargar(numeroDeExpediente, añoDelExpediente, abrirFiltrandoCorreos);
			else
				pnlDocumentos.Cargar(codigoDelCliente, abrirFiltrandoCorreos);
		}

		/// <summary>
		/// Closes the inline editor if one is open. If the editor's close returns No, the method
		/// returns with editar still set; Salir and menuSeleccionarFicha check editar afterwards
		/// and stop. Otherwise the editor panel is removed, the second split panel is hidden and
		/// the document's edit mark is cleared.
		/// </summary>
		private void FinalizarEdicion(bool guardarSinPreguntar)
		{
			if (editar != null)
			{
				System.Windows.Forms.DialogResult resultado = editar.Cerrar();
				if (resultado == System.Windows.Forms.DialogResult.No)
					return;
				splitDocumentos.Panel2.Controls.Clear();
				splitDocumentos.PosicionPanel2 = MNSplitContainer.EPosicionPanel2.oculto;
				pnlDocumentos.SetPropiedadesDocumentoEnEdicion(editar.ruta, false, "Documento del Historial");
				editar = null;
			}
		}

		/// <summary>
		/// Opens a new document in the editor at the place chosen in the settings: right or bottom
		/// of the preview split, a separate window, or the template's own application through
		/// GestorDocumentacion. In the last case the editor is created but not added to any
		/// container.
		/// </summary>
		private void EditarDocumento(string ruta)
		{
			editar = new pnlEditarDocumento();
			editar.Dock = System.Windows.Forms.DockStyle.Fill;
			editar.EditarDocumento(ruta);
			// The editor's close event ends editing through FinalizarEdicion, the same path used
			// by Alta and FormClosing.
			editar.CerrarEdicion += new pnlEditarDocumento.CerrarEdicionHandler(pnlEditarDocumento_CerrarEdición);

			switch (frmConfiguracion.ubicacionAlta)
			{
				case Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.InicialDer: //Word derecha
				case Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.DerechaSplit: //panel derecho
					splitDocumentos.PosicionPanel2 = MNSplitContainer.EPosicionPanel2.horizontal;
					splitDocumentos.Panel2.Controls.Add(editar);
					break;
				case Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.DebajoSplit: //panel abajo
					splitDocumentos.PosicionPanel2 = MNSplitContainer.EPosicionPanel2.vertical;
					splitDocumentos.Panel2.Controls.Add(editar);
					break;
				case Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.VentanaIndependiente: //Ventana independiente
					// In a separate window the editor is flagged esIndependiente, and the form is
					// shown modeless so this window stays usable.
					LorreVik frm = new LorreVik();
					frm.Text = System.IO.Path.GetFileNameWithoutExtension(ruta);
					frm.Size = new System.Drawing.Size(1000, 500);
					frm.StartPosition = FormStartPosition.CenterScreen;
					editar.esIndependiente = true;
					frm.Controls.Add(editar);
					frm.Show();
					break;
				case Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.PlantillaUtilizada: //Plantilla usada en el adjunto
					AppContext.AppContext.GestorDocumentacion.Abrir(ruta);
					break;

			}
			// Restores the saved splitter position after Panel2 may have been shown.
			splitDocumentos.CargarRegistroPosicionSplitter(true);
		}

		/// <summary>
		/// A null or empty selection means the user cancelled, so nothing is imported.
		/// </summary>
		private void ImportarFichero()
		{
			string[] RutaFican;

			RutaFican = Auxiliar.SeleccionarFicheros(this, null);
			if (RutaFican != null && RutaFican.Length > 0)
				AceptarImportacion(RutaFican);
		}

		/// <summary>
		/// Imports a whole folder into the current record; the callback reloads the list whenever
		/// the helper reports a created attachment. For clients the year is passed as -1 and the
		/// attachment type switches to Cliente.
		/// </summary>
		public void ImportarCarpeta()
		{
			using (FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				if (fbd.ShowDialog(this) == DialogResult.OK)
				{
					if (EsExpediente)
					{
						AdjuntoHelper.RealizarImportacionCarpeta(contexto, numeroDeExpediente, añoDelExpediente, Seleccion.frmSeleccionarAdjunto.Tipo.AdjuntosExpediente, new[]{fbd.SelectedPath} , delegate(object sender1, AdjuntoHelper.AdjuntoCreadoParams args)
							{
								CargarDocumentos();
							}, false, 0, true, null, -1, -1, -1, -1, -1, null, -1, false, null, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente, false);
					}
					else
					{
						AdjuntoHelper.RealizarImportacionCarpeta(contexto, codigoDelCliente, -1, Seleccion.frmSeleccionarAdjunto.Tipo.AdjuntosCliente, new[] { fbd.SelectedPath }, delegate (object sender1, AdjuntoHelper.AdjuntoCreadoParams args)
							{
								CargarDocumentos();
							}, false, 0, true, null, -1, -1, -1, -1, -1, null, -1, false, null, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, false);
					}
				}
			}
		}

		/// <summary>
		/// Shared import path for files picked by the user, scanned documents and pasted files.
		/// params lets single paths be passed; the callback reloads the list after each created
		/// attachment.
		/// </summary>
		private void AceptarImportacion(params string[] Ficheros)
		{
			//Recogemos los datos del expediente para saber en que ruta tenemos que almacenarlo.
			if (EsExpediente)
			{
				//Llamada al Formulario de Adjuntos Expediente---Fichero Nuevo.

				AdjuntoHelper.RealizarImportacionFicha(contexto, numeroDeExpediente, añoDelExpediente, Ficheros, delegate(object sender, AdjuntoHelper.AdjuntoCreadoParams args)
					{
						CargarDocumentos();
					}, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente, false, null, _configuracion.bimpdocmuestracarpeta, null, true, null, false, false, null, false, false);
			}
			else
			{
				//Llamada al Formulario de Adjuntos Cliente---Fichero Nuevo.
				AdjuntoHelper.RealizarImportacionFicha(contexto, codigoDelCliente, -1, Ficheros, delegate(object sender, AdjuntoHelper.AdjuntoCreadoParams args)
					{
						CargarDocumentos();
					}, Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, false, null, _configuracion.bimpdocmuestracarpeta, null, true, null, false, false, null, false, false);
			}
		}

		/// <summary>
		/// Builds one message from the two lists. For example, ficherosOK with "a.pdf" and
		/// ficherosERROR with "b.doc": error text gives the first sentence about converted files
		/// and a second line about files that failed to convert. The list is reloaded only when at
		/// least one file succeeded.
		/// </summary>
		private void MostrarMensajeResultado(string ficherosOK, string ficherosERROR, bool firmado)
		{
			String mensajeResultado = "";
			if (!string.IsNullOrEmpty(ficherosOK))
				mensajeResultado = String.Format("Los siguientes ficheros se han {0} correctamente: {1}", firmado ? "firmado" : "convertido", ficherosOK);
			if (!string.IsNullOrEmpty(ficherosERROR))
				mensajeResultado += Environment.NewLine +
					String.Format("Error al {0} los siguientes ficheros: {1}", firmado ? "firmar" : "convertir", ficherosERROR);
			if (!string.IsNullOrEmpty(mensajeResultado))
				MessageBox.Show(mensajeResultado, "Resultado", System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Information);
			if (!string.IsNullOrEmpty(ficherosOK))
				CargarDocumentos();
		}

		/// <summary>
		/// Searches only the direct children of flowLayoutPanel1 and uses First, so the named
		/// button must exist there or an InvalidOperationException is thrown.
		/// </summary>
		private void MostrarBoton(String nombreBoton, Boolean mostrar)
		{
			flowLayoutPanel1.Controls.Find(nombreBoton, false).First().Visible = mostrar;
		}

		private void Firmar()
		{

			// The viewer type is read from frmConfiguracion's static tipoVisor, not from the
			// instance field.
			pnlDocumentos.Firmar(DocManager.Forms.frmConfiguracion.tipoVisor);
		}

		/// <summary>
		/// Converts each selected row through pnlDocumentos and collects quoted relative paths for
		/// the result message. A failure whose errormess is null is left out of the error list.
		/// </summary>
		private void Convertir(bool PDFA = false)
		{
			List<DataRow> listRows = pnlDocumentos.filasSeleccionadas;

			if (listRows == null || listRows.Count == 0)
				return;

			String ficherosOK = "";
			String ficherosERROR = "";
			
			foreach (DataRow row in listRows)
			{
				String rutaRelativa;
                string errormess;
                bool ok = pnlDocumentos.Convertir(row, out rutaRelativa, out errormess, PDFA);

				if (ok)
				{ ficherosOK += Environment.NewLine + "\"" + rutaRelativa + "\""; }
				else
				{
					if (errormess != null)
						ficherosERROR += Environment.NewLine + "\"" + rutaRelativa + "\": " + errormess;
				}
			}
			MostrarMensajeResultado(ficherosOK, ficherosERROR, false);
		}
		
        /// <summary>
        /// Creates a new document for the current record. Editing is ended first so only one
        /// document is open in the editor. On OK the new file is opened in the editor, the list is
        /// reloaded and the file is marked as being edited. _rutaDocumento is assigned even when
        /// the dialog is cancelled.
        /// </summary>
        private void Alta(bool nuevoConPlantilla = false)
        {

            FinalizarEdicion(false);
            int num;
            int year;
            Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto tipoAdjun;
            if (EsExpediente)
            {
                num = numeroDeExpediente;
                year = añoDelExpediente;
                tipoAdjun = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente;
            }
            else
            {
                num = codigoDelCliente;
                // Clients have no year, so -1 is passed along with the Cliente attachment type.
                year = -1;
                tipoAdjun = Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente;
            }
            Comun.Adjuntos.frmNuevoDocumentoMN frm = new Comun.Adjuntos.frmNuevoDocumentoMN(contexto, num, year, AppContext.AppContext.Codusu, tipoAdjun, _configuracion.bimportarcarpetas);
            frm.MostrarPanelAsociarAHistorial = true;
            frm.Text = "Altas";
            frm.UsarPlantillaComoTitulo = true;
            frm.MostrarOpcionNoAsociar = true;
            frm.NuevoConPlantilla = nuevoConPlantilla;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                EditarDocumento(frm.RutaAbsoluta);
                CargarDocumentos();

                pnlDocumentos.SetPropiedadesDocumentoEnEdicion(frm.RutaAbsoluta, true, "Documento del Historial");
            }
            _rutaDocumento = frm.RutaAbsoluta;
        }
		/// <summary>
		/// Close path: if the user declines to close the editor, editar stays set and the form
		/// stays open.
		/// </summary>
		private void Salir()
		{
			FinalizarEdicion(false);
			pnlDocumentos.EliminarMarcasDeEdicion();
			if (editar != null)
				return;
			this.Close();
		}

		/// <summary>
		/// Switches the form to another record. Only the first selected code is used. The unused
		/// keys are set to -1 so the lazy entity getters skip them. The documents panel gets the
		/// new keys before the reload.
		/// </summary>
		private void CambiarFichaSeleccionada(object sender, SeleccionFichaEventArgs e)
		{
			if (e.SeleccionCliente)
			{
				this.codigoDelCliente = e.CodigosCli[0];
				this.numeroDeExpediente = -1;
				this.añoDelExpediente = -1;
				this.EsExpediente = false;
				this.pnlDocumentos.SetClaves(this.codigoDelCliente, -1, EsExpediente);
			}
			else
			{
				this.numeroDeExpediente = e.CodigosExp[0][0];
				this.añoDelExpediente = e.CodigosExp[0][1];
				this.codigoDelCliente = -1;
				this.EsExpediente = true;
				this.pnlDocumentos.SetClaves(this.numeroDeExpediente, this.añoDelExpediente, EsExpediente);
			}


			MostrarBotonLexnet();
			CargarDocumentos();
		}

		/// <summary>
		/// Shows the settings dialog on one tab. If the default viewer changed, the form closes,
		/// because the viewer needs a restart. On OK, caches are cleared, the watcher picks up the
		/// capture folder and the list reloads. The static viewer type is saved before the dialog
		/// so a switch back to Adobe clears adobeComprobado.
		/// </summary>
		private void Configurar(DocManager.Forms.frmConfiguracion.TipoConfiguracion tipoConfig)
		{
			var aux = DocManager.Forms.frmConfiguracion.tipoVisor;
			frmConfiguracion.TipoConfig = tipoConfig;

			DialogResult frmConfigResult = frmConfiguracion.ShowDialog();

			if (frmConfiguracion.visorPredetCambiado)
			{
				MessageBoxHelper.ShowInfo("Se ha cambiado el visor predeterminado. Es necesario reiniciar el programa.");
				this.Close();
			}
			else if (frmConfigResult == System.Windows.Forms.DialogResult.OK)
			{
				LimpiarCaches();

				ReconfigurarFileWacther();

				CargarDocumentos();
			}

			if (aux != DocManager.Forms.frmConfiguracion.tipoVisor)
			{
				if (DocManager.Forms.frmConfiguracion.tipoVisor == Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.TipoVisor.Adobe)
					adobeComprobado = false;
			}
		}

		/// <summary>
		/// Always removes the shown origin panel first, then re-adds one only when visible is true;
		/// passing false therefore hides it.
		/// </summary>
		private void ObtenerPropiedadesOrigen(Boolean visible = true)
		{
			//Ocultar cualquier pnlPropiedades que hay en el panel 1 del split
			OcultarPropiedadesOrigen();

			CargarPropiedadesOrigen(visible);
		}

		/// <summary>
		/// Removing a panel from the container does not remove it from the propiedadesOrigen cache,
		/// so it can be added back later without being rebuilt.
		/// </summary>
		private void OcultarPropiedadesOrigen()
		{
			foreach (System.Windows.Forms.Control control in this.splitDocumentos.Panel1.Controls)
			{
				if (control is pnlPropiedadesOrigen)
				{
					this.splitDocumentos.Panel1.Controls.Remove(control);
				}
			}
		}

		/// <summary>
		/// Shows the origin panel for the selected row. Emails are keyed as "Mail:" plus the
		/// attachment id, and other documents by their path. A cached panel is added back as built,
		/// and a new one is docked at the top and cached. Nothing happens when hidden or when no
		/// row is selected.
		/// </summary>
		private void CargarPropiedadesOrigen(bool visible = true)
		{
			if (!visible)
			{
				return;
			}
			if (pnlDocumentos.filaSeleccionada == null)
				return;

			//cogemos el origen de la propiedad
			string origen = DocManager.Controls.pnlDocumentos.GetPropiedad(pnlDocumentos.filaSeleccionada, "origen");

			Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio tipo;
			string origenValor = pnlDocumentos.ObtenerRuta(out tipo);

            if (pnlDocumentos.EsCorreo(pnlDocumentos.filaSeleccionada)) origenValor = "Mail:" + pnlDocumentos.GetIdAdjunDocSeleccionado().ToString();
            if (propiedadesOrigen.ContainsKey(origenValor))
			{
				splitDocumentos.Panel1.Controls.Add(propiedadesOrigen[origenValor]);
			}
			else
			{
				pnlPropiedadesOrigen pnlPropOrigen = CrearPropiedadesOrigen(origen, tipo);
				pnlPropOrigen.Dock = System.Windows.Forms.DockStyle.Top;
				this.splitDocumentos.Panel1.Controls.Add(pnlPropOrigen);

				propiedadesOrigen.Add(origenValor, pnlPropOrigen);
			}
			pnlVistaPrevia.BringToFront();
		}

		/// <summary>
		/// Chooses the pnlPropiedadesOrigen constructor by the row's origin text. History origins
		/// pass the action date and line, and email, Lexnet, invoice and proforma origins pass the
		/// attachment id and source table. Everything else gets the basic overload. The tipo
		/// argument is overwritten by ObtenerRuta.
		/// </summary>
		private pnlPropiedadesOrigen CrearPropiedadesOrigen(string origen, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio tipo)
		{

			DateTime? fechaA = pnlDocumentos.GetCampoTipoFechaDocSeleccionado("fechaactuacion");
			int actuacionPnl = pnlDocumentos.GetLineaActuacionDocSeleccionado();
			int num = EsExpediente ? numeroDeExpediente : codigoDelCliente;
			int year = EsExpediente ? añoDelExpediente : -1;
			string ruta = pnlDocumentos.ObtenerRuta(out tipo);
            // The "tabla" column is optional; rows without it pass null.
            string tabla = pnlDocumentos.filaSeleccionada.Table.Columns.Contains("tabla") ? pnlDocumentos.filaSeleccionada["tabla"].ToString() : null;
            switch (origen)
			{
				case "Adjunto del Historial":
				case "Documento del Historial":
					return new pnlPropiedadesOrigen(_instancia, _numEmpresa, ruta, origen, num, añoDelExpediente, fechaA, actuacionPnl);
				case "Adjunto de Correo":
                case "Correo":
                case "Adjunto de Lexnet":
				case "Adjunto Factura":
				case "Adjunto Proforma":
					return new pnlPropiedadesOrigen(_instancia, _numEmpresa, ruta, num, añoDelExpediente, origen,
                        pnlDocumentos.GetIdAdjunDocSeleccionado(),tabla);
				case "Adjunto":
					return new pnlPropiedadesOrigen(_instancia, _numEmpresa, ruta, origen, num, year);
				default:
					return new pnlPropiedadesOrigen(_instancia, _numEmpresa, ruta, origen, num, year);
			}

		}

		/// <summary>
		/// Drops every per-document cache (previews, text viewers, origin panels, panel properties)
		/// and the email-body filter flag. When folder import is enabled, the filters are rebuilt,
		/// since the folder list depends on the current record. GC.Collect then releases the
		/// dropped viewers.
		/// </summary>
		private void LimpiarCaches()
		{
			//borramos cache de propiedades
			pnlVistaPrevia.documentos.Clear();
			pnlVistaTxt.DisposeAll();
			propiedadesOrigen.Clear();
			pnlDocumentos.propiedades.Clear();

			//Borramos filtros cache
			pnlDocumentos.FiltrarPorCuerpoCorreo = false;

			if (_configuracion.bimportarcarpetas)
				InicializarPanelFiltros(true);

			GC.Collect();
		}

		private void ConfigurarMenus()
		{
			System.Drawing.Color color = AppContext.AppContext.colorSeleccionado;
			bool visible;

			// The grid colour and font-size menus are shown to supervisors, or to anyone when a
			// grid selection colour is configured; the current colour and size are checked.
			if (_operador.EsSupervisor || !_configuracion.colorSeleccionGrid.strVacio())
			{
				mnuConfigColorSelGrid.Visible = mnuConfigTamLetra.Visible = visible = true;
				Comun.Auxiliar.Colores.Auxiliar.CargarSubMenusColoresSeleccionGrid(_instancia, mnuConfigColorSelGrid, color
					, this.mnuColorSelecionGrid_Click, this.mnuNuevoColor_Click);
				Comun.Auxiliar.Colores.Auxiliar.MarcarColorMenuItemActivo(mnuConfigColorSelGrid, color);
				Comun.Auxiliar.Colores.Auxiliar.CargarSubMenusTamaniosLetraGrid(mnuConfigTamLetra, mnuConfigurarTamanioLetra_Click);
				Comun.Auxiliar.Colores.Auxiliar.MarcarMenuItemTamanioLetraActivo(mnuConfigTamLetra);
			}
			// Available, unlike Visible, also removes the item from the menu layout. Wacom signing
			// and online acceptance depend on bVerDalsaZa, and tablet signing on VerFirmaTablet.
			mnuWacom.Available = mnuAceptacionWeb.Available = visible = _configuracion.bVerDalsaZa;
            mnuFirmarWeb.Available = _configuracion.VerFirmaTablet;
        }

		/// <summary>
		/// Gives the listed buttons consecutive tab and child indices in list order. Names that are
		/// not found, or controls that are not IButtonControl, are skipped without using up an
		/// index. For example, without btnEnviarLexnet, btnExcel gets 7 and btnOpciones 8.
		/// </summary>
		private void EstablecerOrdenBotones(List<String> botones)
		{
			int indice = 0;
			foreach (string nombreBoton in botones)
			{
				Control boton = this.Controls.Find(nombreBoton, true).FirstOrDefault() as IButtonControl as Control;
				if (boton != null)
				{
					boton.TabIndex = indice;
					this.flowLayoutPanel1.Controls.SetChildIndex(boton, indice);
					indice++;
				}
			}
		}

		/// <summary>
		/// Sets the green icon on the active selection mode and shows the matching panel. Any
		/// unknown value is treated as Multiple. It always ends by reloading the document list.
		/// </summary>
		private void EstablecerTipoSeleccion(bool forzar = false)
		{
			switch (pnlDocumentos.TipoVista)
			{
				case GarraNix.ETipoSeleccion.Simple:
					btnSelSimple.Image = Comun.Properties.Resources.vista_rejilla_verde;
					btnSelMultiple.Image = Comun.Properties.Resources.vista_checks;
					btnSeleccionMultipleDeImagenes.Image = Comun.Properties.Resources.vista_checks_imagenes;
					CargarPanelsimple();
					break;
				case GarraNix.ETipoSeleccion.Multiple:
					btnSelSimple.Image = Comun.Properties.Resources.vista_rejilla;
					btnSelMultiple.Image = Comun.Properties.Resources.vista_checks_verde;
					btnSeleccionMultipleDeImagenes.Image = Comun.Properties.Resources.vista_checks_imagenes;
					CargarPanelMultiple();
					break;
				case GarraNix.ETipoSeleccion.SeleccionMultiple_Imagenes:
					btnSelSimple.Image = Comun.Properties.Resources.vista_rejilla;
					btnSelMultiple.Image = Comun.Properties.Resources.vista_checks;
					btnSeleccionMultipleDeImagenes.Image = Comun.Properties.Resources.vista_checks_imagenes_verde;
					CargarPanelImagenes();
					break;
				default:
					btnSelSimple.Image = Comun.Properties.Resources.vista_rejilla;
					btnSelMultiple.Image = Comun.Properties.Resources.vista_checks_verde;
					btnSeleccionMultipleDeImagenes.Image = Comun.Properties.Resources.vista_checks_imagenes;
					CargarPanelMultiple();
					break;
			}

			CargarDocumentos();
		}

		private void CargarPanelsimple()
		{
			//Obtenemos las propiedades de la pagina actual
			CargarPropiedadesOrigen();
			// Simple and multiple selection share the preview split; bringing it to the front
			// covers any image panel added earlier.
			splitDocumentos.BringToFront();
		}
		private void CargarPanelMultiple()
		{
			//Obtenemos las propiedades de la pagina actual
			CargarPropiedadesOrigen();
			splitDocumentos.BringToFront();
		}
		/// <summary>
		/// Builds a new image panel for the current record (year -1 for clients) and puts it in
		/// front of the preview split in splitPrincipal.Panel2.
		/// </summary>
		private void CargarPanelImagenes()
		{
			if (EsExpediente)
			{
				panelImagenes = new pnlImagenes(contexto, EsExpediente, numeroDeExpediente, añoDelExpediente);
			}
			else
			{
				panelImagenes = new pnlImagenes(contexto, EsExpediente, codigoDelCliente, -1);
			}

			panelImagenes.Dock = DockStyle.Fill;
			this.splitPrincipal.Panel2.Controls.Add(panelImagenes);
			panelImagenes.BringToFront();
		}

		private void LimpiarPanel()
		{
			foreach (System.Windows.Forms.Control component in this.splitPrincipal.Panel2.Controls)
			{
				this.splitPrincipal.Panel2.Controls.Remove(component);
			}
		}
		#endregion

		#region Eventos Controles
		/// <summary>
		/// Each selection button sets the mode on the documents panel and then applies it;
		/// FormClosing stores the mode in the registry as an int.
		/// </summary>
		private void btnSelSimple_Click(object sender, EventArgs e)
		{
			pnlDocumentos.TipoVista = Controles.IxraLix.GarraNix.ETipoSeleccion.Simple;
			EstablecerTipoSeleccion();
		}

		private void btnSelMultiple_Click(object sender, EventArgs e)
		{
			pnlDocumentos.TipoVista = Controles.IxraLix.GarraNix.ETipoSeleccion.Multiple;
			EstablecerTipoSeleccion();
		}

		private void btnSeleccionMultipleDeImagenes_Click(object sender, EventArgs e)
		{
			pnlDocumentos.TipoVista = Controles.IxraLix.GarraNix.ETipoSeleccion.SeleccionMultiple_Imagenes;
			EstablecerTipoSeleccion();
		}

		/// <summary>
		/// Updates the field, the star icon and the panel's flag. Only the button click also calls
		/// VistaFavoritosCambiada, so restoring the saved value at start-up does not trigger that
		/// call.
		/// </summary>
		private void EstablecerVistaFavoritos(bool vistaFavoritos = false)
		{
			_vistaFavoritos = vistaFavoritos;
			btnVistaFavoritos.Image = _vistaFavoritos ? Comun.Properties.Resources.estrella_verde : Comun.Properties.Resources.estrella_blanca;
			this.pnlDocumentos.VistaFavoritos = _vistaFavoritos;
		}

		/// <summary>
		/// Obtiene una lista con las rutas de los ficheros seleccionados, 
		/// si no hay ninguna selección devuelve la lista vacía.
		/// </summary>
		private List<String> ObtenerFicherosSeleccionados()
		{
			List<String> rutas = new List<string>();

			List<System.Data.DataRow> listaFilas = pnlDocumentos.filasSeleccionadas;
			if (listaFilas != null && listaFilas.Count() > 0)
			{
				foreach (System.Data.DataRow fila in listaFilas)
					rutas.Add(pnlDocumentos.ObtenerRuta(fila));
			}

			return rutas;
		}

		/// <summary>
		/// Adds a file produced by the PDF or zip tools to the record through the drag-and-drop
		/// import. It remembers the last new path, reloads, marks the first new path as being
		/// edited and deletes the temporary file. DragDropNuevoDocumento must return at least one
		/// path, because First() is called on the result.
		/// </summary>
		private void AceptarNuevoFicheroGenerado(string rutaFicheroTemp)
		{
			List<String> rutasNuevas = pnlDocumentos.DragDropNuevoDocumento(new[] { rutaFicheroTemp });
			if (rutasNuevas.Count > 0)
				pnlDocumentos.RutaUltimoFicheroCargado = rutasNuevas[rutasNuevas.Count - 1];

			// These Cargar overloads do not pass abrirFiltrandoCorreos, unlike CargarDocumentos.
			if (EsExpediente)
				pnlDocumentos.Cargar(numeroDeExpediente, añoDelExpediente);
			else
				pnlDocumentos.Cargar(codigoDelCliente);

			pnlDocumentos.SetPropiedadesDocumentoEnEdicion(rutasNuevas.First(), true, "Adjuntos");
			pnlDocumentos.docMarcadosComoEdicion.Add(rutasNuevas.First());
			Modelo.Conversores.Ficheros.eliminarFichero(rutaFicheroTemp);
		}

		/// <summary>
		/// Merges the selected files into one PDF, PDF/A when pdfa is true; an empty selection or
		/// an empty result path ends without changes.
		/// </summary>
		private void UnificarEnPDF(bool pdfa = false)
		{
			List<String> listaFicheros = ObtenerFicherosSeleccionados();
			if (listaFicheros.Count == 0)
				return;

			string path = HerramientasPdf.UnificarEnPdf(listaFicheros, pdfa, null);
			if (string.IsNullOrEmpty(path))
				return;

			AceptarNuevoFicheroGenerado(path);
		}

		/// <summary>
		/// Zips the selected files and imports the archive; an empty result path ends without
		/// changes, and mensajeError is not shown.
		/// </summary>
		private void ComprimirZip()
		{
			List<String> listaFicheros = ObtenerFicherosSeleccionados();
			if (listaFicheros.Count == 0)
				return;

			string mensajeError = null;
			string path = HerramientasPdf.ComprimirFicheros(listaFicheros, out mensajeError);
			if (string.IsNullOrEmpty(path))
				return;

			AceptarNuevoFicheroGenerado(path);
		}

		/// <summary>
		/// Encrypts the selected attachments with the chosen option. Rows that cannot be loaded as
		/// IAdjunto are dropped. A single invalid row shows a message and stops; with several rows
		/// a warning is shown and the valid ones are still encrypted. For example, 3 selected with
		/// 1 invalid encrypts 2.
		/// </summary>
		private void CifrarAdjuntos(pnlPestañaDocumentacion.EOpcCifrado opcion)
		{

			int count = pnlDocumentos.filasSeleccionadas.Count;

			List<Modelo.Entidades.IAdjunto> lista = new List<Modelo.Entidades.IAdjunto>();

			foreach (System.Data.DataRow fila in pnlDocumentos.filasSeleccionadas)
			{
				Modelo.Entidades.IAdjunto adjunto = pnlDocumentos.CargarIAdjunto(fila);
				if (adjunto != null)
					lista.Add(adjunto);

			}

			if (lista.Count != count)
			{
				if (count <= 1)
				{

					Comun.Auxiliar.MessageBoxHelper.ShowInfo("El Adjunto seleccionado no es un adjunto valido para cifrar");
					return;
				}
				else
					Comun.Auxiliar.MessageBoxHelper.ShowInfo("Algunos adjuntos no son validos para cifrar");
			}

			// A case file's documents are encrypted with its client's tax id (its constructor leaves codigoDelCliente unset).
			Comun.Adjuntos.Cifrado cifrado = new Adjuntos.Cifrado(_instancia, _numEmpresa, EsExpediente ? Expediente?.codcliente : this.codigoDelCliente, opcion);
			cifrado.CifrarAdjunto(lista);
			// The list is reloaded only when the encryption produced files.
			if (cifrado.ListaFicheros.Count > 0)
			{
				CargarDocumentos();
			}
		}

		private void CargarBuscador()
		{
			// Opens the attachment control window with all three keys; the unused ones are 0 or -1
			// depending on how the record was chosen.
			AbrirFichasNet.AbrirControlDocumentos(contexto, codigoDelCliente, numeroDeExpediente, añoDelExpediente);
		}

		/// <summary>
		/// The scanned-document handler is attached before the scan request is sent, so a document
		/// reported while the waiting dialog opens is still received.
		/// </summary>
		private void EscanearDocumento()
		{
			var formEscaner = new Comun.Escaner.frmEsperandoEscaner();
			formEscaner.DocumentoEscaneado += form_DocumentoEscaneado;
			EnviarDatos.enviarEscaner();
			formEscaner.ShowDialog();
		}

		/// <summary>
		/// A scanned file is imported into the current record like any picked file.
		/// </summary>
		private void form_DocumentoEscaneado(object sender, string ruta)
		{
			AceptarImportacion(new string[] { ruta });
		}

		/// <summary>
		/// Builds a dropdown named "menu" plus the button name, for example "menubtnZalvaZa", from
		/// the caption and handler dictionary, then creates the button that opens it.
		/// </summary>
		private void CrearBotonMenuSplit(string nombre, string texto, Dictionary<string, KeyValuePair<string, EventHandler>> DicTextoClick, bool todoElBotonEsSelectorMenu, int width)
		{
			var menu = Disenho.CrearMenuDesplegable(String.Format("menu{0}", nombre), DicTextoClick);
			EventHandler onClick = CrearHandlerMenuStrip(menu);

			CrearBotonMenuSplit(nombre, texto, menu, onClick, todoElBotonEsSelectorMenu, width);
		}

		private void CrearBotonMenuSplit(string nombre, string texto, ContextMenuStrip menu, EventHandler onClick, bool todoElBotonEsSelectorMenu, int width)
		{
			MNSplitButton btn = new MNSplitButton();
			btn.Name = nombre;
			btn.Text = texto;
			btn.Click += onClick;
			btn.Size = new System.Drawing.Size(width, 40);
			btn.SplitMenuStrip = menu;
			btn.AllButtonAsSplitRegion = todoElBotonEsSelectorMenu;
			btn.AutoSize = false;

			// New buttons are appended at the end; EstablecerOrdenBotones then moves them to their
			// place.
			this.flowLayoutPanel1.Controls.Add(btn);
		}

		private EventHandler CrearHandlerMenuStrip(ContextMenuStrip menuStrip)
		{
			// Opens the menu at the button's top-left corner growing upward, since the buttons sit
			// in a bar at the bottom of the form by default.
			EventHandler onclickbtn = (sender, args) => { menuStrip.Show(((Control)sender), new System.Drawing.Point(0, 0), ToolStripDropDownDirection.AboveRight); };
			return onclickbtn;
		}

		/// <summary>
		/// Adds client attachment origins to the origin filter list according to the configuration;
		/// each key equals its label. When ver_factu is "0", the method returns before the billing
		/// origins. A null bverPresupuesto or bverAlbaran is not equal to 0, so it adds its entry.
		/// </summary>
		private void ObtenerAdjuntosVisiblesCli(Dictionary<object, string> origenes)
		{
			if ((int?)_configuracion.bverprevias == 1) origenes.Add("Adjunto Previas", "Adjunto Previas");
			if ((int?)_configuracion.bverprevias1 == 1) origenes.Add("Adjunto Previas1", "Adjunto Previas1");
			if ((int?)_configuracion.bverprevias2 == 1) origenes.Add("Adjunto Previas2", "Adjunto Previas2");
			if ((int?)_configuracion.bverprevias3 == 1) origenes.Add("Adjunto Previas3", "Adjunto Previas3");

			if (AppContext.AppContext.EtiquetasIni.ver_opor == "1")
			{
				origenes.Add("Adjunto Oportunidad", "Adjunto Oportunidad");
				origenes.Add("Documento Oportunidad", "Documento Oportunidad");
				origenes.Add("Adjunto Concepto Oportunidad", "Adjunto Concepto Oportunidad");
				origenes.Add("Documento Concepto Oportunidad", "Documento Concepto Oportunidad");
			}

			if ((int?)_configuracion.bobligcli == 1) origenes.Add("Adjunto Obligación", "Adjunto Obligación");
			if ((int?)_configuracion.bverficvencimientos == 1) origenes.Add("Adjunto Vencimiento", "Adjunto Vencimiento");

			if (AppContext.AppContext.EtiquetasIni.ver_factu == "0") return;

			origenes.Add("Adjunto Factura", "Adjunto Factura");
			origenes.Add("Adjunto Proforma", "Adjunto Proforma");
			if ((int?)_configuracion.bverPresupuesto != 0) origenes.Add("Adjunto Presupuestos", "Adjunto Presupuestos");
			if ((int?)_configuracion.bverAlbaran != 0) origenes.Add("Adjunto Albaranes", "Adjunto Albaranes");
		}
		/// <summary>
		/// Case-file version: the four prior-stage origins, then invoice and optional proforma
		/// unless billing is hidden with ver_factu "0".
		/// </summary>
		private void ObtenerAdjuntosVisiblesExp(Dictionary<object, string> origenes)
		{
			if ((int?)_configuracion.bverprevias == 1) origenes.Add("Adjunto Previas", "Adjunto Previas");
			if ((int?)_configuracion.bverprevias1 == 1) origenes.Add("Adjunto Previas1", "Adjunto Previas1");
			if ((int?)_configuracion.bverprevias2 == 1) origenes.Add("Adjunto Previas2", "Adjunto Previas2");
			if ((int?)_configuracion.bverprevias3 == 1) origenes.Add("Adjunto Previas3", "Adjunto Previas3");
			if (AppContext.AppContext.EtiquetasIni.ver_factu == "0") return;

			origenes.Add("Adjunto Factura", "Adjunto Factura");
			if ((int?)_configuracion.bverproforma != 0) origenes.Add("Adjunto Proforma", "Adjunto Proforma");

		}


		private void cmbFiltroAvanz_SelectedIndexChanged(object sender, EventArgs e)
		{
			int Xcombo = pnlFiltro.pnlFiltro.cmbFiltro.CampoCombo.FindString("origen");

			this.pnlFiltro.pnlFiltro.cmbFiltro.CampoCombo.SelectedIndex = Xcombo;

			int nXpos;
			nXpos = pnlFiltro.pnlFiltro.cmbFiltroClaveValor.CampoCombo.FindString("correo");
			int nTodos;
			nTodos = pnlFiltro.pnlFiltro.cmbFiltroClaveValor.CampoCombo.FindString("todos");
			int nAdjun;
			nAdjun = pnlFiltro.pnlFiltro.cmbFiltroClaveValor.CampoCombo.FindString("adjunto");
			switch (cmbFiltroAvanz.SelectedItem.ToString())
			{
				case "Todos":
					this.pnlFiltro.pnlFiltro.cmbFiltroClaveValor.CampoCombo.SelectedIndex = nTodos;
					break;
				case "Adjuntos":
					this.pnlFiltro.pnlFiltro.cmbFiltroClaveValor.CampoCombo.SelectedIndex = nAdjun;
					break;
				case "Correos":
					this.pnlFiltro.pnlFiltro.cmbFiltroClaveValor.CampoCombo.SelectedIndex = nXpos;
					break;
				default:
					break;
			}

		}

		/// <summary>
		/// Replaces the first file-type list filter on nombrecarta with one built by Auxiliar that
		/// also covers the origen field; the list is left unchanged when no such filter exists.
		/// </summary>
		private void ConfigurarFiltroTipoArchivo(System.Collections.Generic.List<FiltroDataTable> filtros)
		{
			if (filtros == null)
				return;

			int indice = -1;

			for (int i = 0; i < filtros.Count; i++)
			{
				FiltroDataTable fdt = filtros[i];
				if (fdt.Campos.Contains("nombrecarta") && fdt.Tipo == Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.ListaTipoArchivo)
				{
					indice = i;
					break;
				}
			}

			if (indice > -1)
			{
				// lista así queda el filtro --> ("nombrecarta", [tipoadjunto] ¿?, "origen")
				filtros[indice] = Auxiliar.ObtenerFiltroDataTablePorTipoArchivo("nombrecarta", true, false, "Tipo Adjunto", new List<string> { "origen" });
			}
		}

		/// <summary>
		/// Replaces the first filter labelled "Origen" on the origen field with the list built by
		/// ObtenerFiltroDataTableOrigen.
		/// </summary>
		private void ConfigurarFiltroOrigen(System.Collections.Generic.List<Comun.Auxiliar.FiltroDataTable> filtros)
		{
			if (filtros == null)
				return;

			int indice = -1;
			for (int i = 0; i < filtros.Count; i++)
			{
				FiltroDataTable fdt = filtros[i];
				if (fdt.Texto == "Origen" && fdt.Campos.Contains("origen"))
				{
					indice = i;
					break;
				}
			}

			if (indice > -1)
				filtros[indice] = ObtenerFiltroDataTableOrigen();
		}

		/// <summary>
		/// The numeric range filter on idcarpeta becomes a list of folder names when folder import
		/// is enabled and is removed otherwise.
		/// </summary>
		private void ConfigurarFiltroCarpetas(List<FiltroDataTable> filtros)
		{
			if (filtros == null)
				return;

			int indice = -1;
			for (int i = 0; i < filtros.Count; i++)
			{
				FiltroDataTable fdt = filtros[i];
				if (fdt.Campos.Contains("idcarpeta") && fdt.Tipo == Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.RangoNum)
				{
					indice = i;
					break;
				}
			}

			if (indice > -1)
			{
				if (_configuracion.bimportarcarpetas)
					filtros[indice] = ObtenerFiltroDataTableCarpetas();
				else
					filtros.RemoveAt(indice);
			}
		}

		/// <summary>
		/// Builds the folder filter list. Folders with idmaster are skipped, and a folder with a
		/// parent is shown as "parent\child", one level deep. For example, parent "P" and folder
		/// "C" give "P\C". Parent names are cached per call; a parent that cannot be found leaves
		/// its child folder out.
		/// </summary>
		private FiltroDataTable ObtenerFiltroDataTableCarpetas()
		{
			DataTable carpetas;

			if (this.EsExpediente)
				carpetas = Modelo.Factorias.Servicios.servicioCarpetasDoc.buscarTodasCarpetasdocExpediente(_instancia, _numEmpresa, this.numeroDeExpediente, this.añoDelExpediente, false, false);
			else
				carpetas = Modelo.Factorias.Servicios.servicioCarpetasDoc.buscarTodasCarpetasdocExpediente(_instancia, _numEmpresa, codigoDelCliente, 0, false, false);

			Dictionary<object, string> listaFiltroCarpet = new Dictionary<object, string> { { string.Empty, "Todas" } };
			if (carpetas != null)
			{
				Dictionary<int, string> carpetasPadre = new Dictionary<int, string>();
				foreach (DataRow fila in carpetas.Rows)
				{
					bool correcto = true;
					string nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
					int? id = FactoriaConexionSqlServer.getNullableInt(fila["idcarpeta"]);

					if (FactoriaConexionSqlServer.getNullableInt(fila["idmaster"]) != null)
						continue;

					int? idpadre = FactoriaConexionSqlServer.getNullableInt(fila["idpadre"]);
					if (idpadre.HasValue)
					{
						if (!carpetasPadre.ContainsKey(idpadre.Value))
						{
							carpetasDoc cpadre = Modelo.Factorias.Servicios.servicioCarpetasDoc.buscarCarpetasdoc(_instancia, _numEmpresa, idpadre.Value);

							// correcto is assigned inside the condition, so a missing parent also
							// decides whether the folder is added below.
							if (correcto = (cpadre != null))
							{
								carpetasPadre.Add(idpadre.Value, cpadre.nombre);
								nombre = cpadre.nombre + "\\" + nombre;
							}
						}
						else
							nombre = carpetasPadre[idpadre.Value] + "\\" + nombre;
					}

					if (correcto)
						listaFiltroCarpet.Add(id.Value, nombre);
				}
			}

			FiltroDataTable filtroCarpetas = new FiltroDataTable(
				"Carpetas", "idcarpeta", listaFiltroCarpet,
				Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Lista, eModoFiltro.Contiene
			);

			return filtroCarpetas;
		}

		/// <summary>
		/// Origin list for the filter: the empty key means all origins, followed by the fixed
		/// origins, Lexnet and accounts when enabled, and the record-type attachments. The filter
		/// matches with Contiene.
		/// </summary>
		private FiltroDataTable ObtenerFiltroDataTableOrigen()
		{
			Dictionary<object, string> listaFiltroOrigen = new Dictionary<object, string> { { string.Empty, "Todos" },
				{"Correo", "Correo"},
				{"Adjunto", "Adjunto"},
				{"Documento del Historial", "Documento del Historial"},
				{"Adjunto del Historial", "Adjunto del Historial"},
                {"Adjunto de Correo", "Adjunto de Correo"} };

            if (puedeEnviarLexnet)
				listaFiltroOrigen.Add("Adjunto de Lexnet", "Adjunto de Lexnet");


			if ((int?)_configuracion.vermodcuentas == 1) listaFiltroOrigen.Add("Adjunto Cuentas", "Adjunto Cuentas");
			listaFiltroOrigen.Add("Documento del Historial MN", "Documento del Historial MN");
			listaFiltroOrigen.Add("Documento MN", "Documento MN");

			// Visibles (adjuntos) para expedientes o clientes
			if (EsExpediente) ObtenerAdjuntosVisiblesExp(listaFiltroOrigen);
			else ObtenerAdjuntosVisiblesCli(listaFiltroOrigen);

			FiltroDataTable filtroOrigen = new FiltroDataTable(
				"Origen", "origen", listaFiltroOrigen,
				Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.Lista, eModoFiltro.Contiene
			);
			return filtroOrigen;
		}

		/// <summary>
		/// Points the watcher at the configured capture folder and enables events only when
		/// automatic capture is on. A missing folder shows a message and disables the watcher, even
		/// when automatic capture is off. Any exception leaves the watcher as it was.
		/// </summary>
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
		private void ReconfigurarFileWacther()
		{
			String path = frmConfiguracion.CapturarRuta;

			try
			{
				if (!System.IO.Directory.Exists(path))
				{
					MessageBoxHelper.ShowInfo("No se encuentra la carpeta configurada para la detección automática de ficheros. Revisa la configuración.");
					fileWatcher.EnableRaisingEvents = false;
					return;
				}

				fileWatcher.Path = path;
				fileWatcher.EnableRaisingEvents = frmConfiguracion.CapturarAuto;
			}
			catch (Exception ex)
			{
				return;
			}
		}

		/// <summary>
		/// Busca en la carpeta asignada los ficheros que no han sido ya capturados en la última vez
		/// Muestra la ventana para que el usuario indique los datos del fichero y seleccione la opción de actuación
		/// </summary>
		private void CheckNewDocument()
		{
			string path = frmConfiguracion.CapturarRuta;
			if (!System.IO.Directory.Exists(path))
			{
				MessageBoxHelper.ShowInfo("No se encuentra la carpeta configurada para la captura de ficheros. Revisa la configuración.");
				return;
			}
			DirectoryInfo di = new DirectoryInfo(path);

			List<FileInfo> files = di.GetFiles("*", SearchOption.TopDirectoryOnly).Where(x => x.CreationTime > UltimaFecha).ToList();

			foreach (var file in files)
			{
				ImportMonitorDocuments(file.Name, file.FullName);
			}

			_ultimaFecha = DateTime.Now;
		}

		/// <summary>
		/// Offers one file for import in the new-document pop-up, labelled "Expediente num/year"
		/// (inumexp when expediente is null) or "Cliente" plus the name. The pop-up gets the record
		/// keys and the auto-delete setting.
		/// </summary>
		private void ImportMonitorDocuments(string file, string path)
		{
			string nombreXpor = (EsExpediente) ? string.Format("Expediente {0}/{1}", Expediente.expediente != null ? (int)Expediente.expediente : Expediente.inumexp, Expediente.iyear) : "Cliente " + Cliente.snombrecli;

			frmPopUpNuevoDocumento popUpNuevoDocumento = frmPopUpNuevoDocumento.Instance(file, path, (EsExpediente) ? numeroDeExpediente : codigoDelCliente, añoDelExpediente, nombreXpor, this);

			popUpNuevoDocumento.EsExpediente = EsExpediente;
			popUpNuevoDocumento.BorrarAutomatico = frmConfiguracion.CapturarBorrar;
			popUpNuevoDocumento.Ver(file, path, true);
		}

		private bool IsDownloadInProgressFile(string path)
		{
			return _listExtensionDownloadFiles.Contains(System.IO.Path.GetExtension(path));
		}

		/// <summary>
		/// Inicializa y estructura el registro de windows para capturar datos de nuevos documentos en el portapapeles
		/// </summary>
		private void ReconfigurarClipboardMonitor()
		{
			if (frmConfiguracion.CapturarAuto)
			{
				if (WindowClipboardManager != null)
					return;

				WindowClipboardManager = new Controles.Auxiliar.ClipboardMonitor();
				WindowClipboardManager.ClipboardChanged += ClipboardChanged;
			}
			else
			{
				if (WindowClipboardManager != null)
					((IDisposable)WindowClipboardManager).Dispose();

				WindowClipboardManager = null;
			}
		}

		/// <summary>
		/// Re-reads the automatic capture flag from the registry, where only "1" means on, and
		/// reapplies it to the watcher. The clipboard monitor is not changed here.
		/// </summary>
		public void ReconfigurarConfiguracionCapturar()
		{
			string CLAVE_REGISTRO = "Documentacion\\Configuracion";
			string CLAVE_CAPTURARAUTO = "CapturaAuto";
			string capturarRegistro = Modelo.Configuracion.Registro.leerClave(CLAVE_REGISTRO, CLAVE_CAPTURARAUTO);
			frmConfiguracion.CapturarAuto = !string.IsNullOrEmpty(capturarRegistro) && capturarRegistro == "1";

			//actualizamos la configuracion del File Watcher para que actualize los nuevos datos de ruta seleccionada
			ReconfigurarFileWacther();

		}

		private void ConfigurarDocManager(frmConfiguracion.TipoConfiguracion tipo = frmConfiguracion.TipoConfiguracion.Todo)
		{
			Configurar(tipo);
		}

		/// <summary>
		/// Saves the new-document placement through the settings dialog and checks the matching
		/// menu item.
		/// </summary>
		private void ConfigurarUbicacionAlta(Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta tipoUbicacion)
		{
			frmConfiguracion.CambiarUbicacionAlta(tipoUbicacion);
			MarcarUbicacionAltaSeleccionada(tipoUbicacion);
		}

		/// <summary>
		/// Clears the four check marks, then checks the item for the given placement; InicialDer
		/// has no item, so none stays checked.
		/// </summary>
		private void MarcarUbicacionAltaSeleccionada(Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta tipoUbicacion)
		{
			this.mnuVistaAltaVentana.Checked = this.mnuVistaAltaWord.Checked = this.mnuVistaAltaDerecha.Checked = this.mnuVistaAltaAbajo.Checked = false;

			if (tipoUbicacion == Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.DebajoSplit)
				mnuVistaAltaAbajo.Checked = true;
			else if (tipoUbicacion == Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.DerechaSplit)
				mnuVistaAltaDerecha.Checked = true;
			else if (tipoUbicacion == Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.VentanaIndependiente)
				mnuVistaAltaVentana.Checked = true;
			else if (tipoUbicacion == Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.PlantillaUtilizada)
				mnuVistaAltaWord.Checked = true;
		}

		/// <summary>
		/// Opens the quick-filter designer, limited to date-range filters when soloFiltrosDeFecha
		/// is true and showing all kinds otherwise. On OK the filters are rebuilt as a reload.
		/// </summary>
		private void ConfigurarFiltros(Boolean soloFiltrosDeFecha = false)
		{
			Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido? tipoFiltro =
				(soloFiltrosDeFecha) ? (Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido?)Modelo.Servicios.ServicioComun.ServicioComun.TipoFiltroRapido.RangoFecha : null;

			using (var frmConfigFiltros = new frmConfigFiltroRapido(_instancia, _numEmpresa, this.pnlFiltro.ClaveFiltro, _operador, null, tipoFiltro, true))
				if (frmConfigFiltros.ShowDialog() == DialogResult.OK)
					InicializarPanelFiltros(true);
		}

		/// <summary>
		/// Records the module opening before initialisation; FormClosing records the exit.
		/// </summary>
		private void frmPrincipal_Load(object sender, EventArgs e)
		{
			Modelo.Factorias.Servicios.ServicioComun.registrarControlAcceso(_instancia, _operador.CodOpe, NOMBRE_MODULO, ServicioComun.TipoAcceso.Apertura);
			Inicializar();
		}

		/// <summary>
		/// Loads the list again once the window is visible, after the load already done during
		/// Inicializar.
		/// </summary>
		private void frmPrincipal_Shown(object sender, EventArgs e)
		{
			CargarDocumentos();
		}

		private void pnlDocumentos_DocumentoEliminado(object sender, string ruta)
		{
			/* #10336: Mejorar la forma de identificar propiedades de correo en el manager de documentos.
			 * 
			 * Busco i elimino la propiedad del documento
			 * Es necesario comprovar si la ruta es un correo, por tanto, la comprovación se hará
			 * unicamente con vista de fichero.
			 */
			string tipo = ruta.Contains("Mail:") ? ruta : ruta + pnlVistaPrevia.tipoVisorPdf;
			if (pnlVistaPrevia.documentos.ContainsKey(tipo))
				pnlVistaPrevia.documentos.Remove(tipo);

			if (propiedadesOrigen.ContainsKey(ruta))
				propiedadesOrigen.Remove(ruta);

			if (pnlDocumentos.propiedades.ContainsKey(tipo))
				pnlDocumentos.propiedades.Remove(tipo);

			if (pnlDocumentos.docMarcadosComoEdicion.Contains(ruta))
				pnlDocumentos.docMarcadosComoEdicion.Remove(ruta);
		}
		/// <summary>
		/// In simple and multiple modes the selection goes to the preview. In image mode it is
		/// added to the image panel, if one has been built.
		/// </summary>
		private void pnlDocumentos_DocumentoSeleccionado(object sender, string ruta,
			Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio tipo, int idMail, bool mostrarPnlConversionTxt = false, bool añadirDocumentoAlPrincipio = false, Dictionary<string, bool> imagenesConEstado = null)
		{
			if (pnlDocumentos.TipoVista == GarraNix.ETipoSeleccion.Simple
				|| pnlDocumentos.TipoVista == GarraNix.ETipoSeleccion.Multiple)
			{
				CargarDocumentoEnVistaPrevia(ruta, idMail, mostrarPnlConversionTxt);
			}
			else if (pnlDocumentos.TipoVista == GarraNix.ETipoSeleccion.SeleccionMultiple_Imagenes)
			{
				if (panelImagenes != null)
				{
					panelImagenes.CargarImagen(ruta, añadirDocumentoAlPrincipio, imagenesConEstado);
				}
			}
		}

		/// <summary>
		/// Checks Adobe only for paths ending in .pdf in any letter case. Emails load by "Mail:"
		/// plus their id when idMail is not -1. The text tab is added only when requested, and
		/// filled now only if it is already selected; otherwise
		/// tabCtrlVistaPrevia_SelectedIndexChanged fills it when the tab is opened.
		/// </summary>
		private void CargarDocumentoEnVistaPrevia(string ruta, int idMail, bool mostrarPnlConversionTxt)
		{
			//Regenerar el adobe PDF solo si es un PDF
			if (ruta != null && ruta.ToLower().EndsWith(".pdf"))
				Comun.DocManager.Forms.frmConfiguracion.ComprobarAdobe();//Comprobar que puede utilizar adobe

			pnlVistaPrevia.tipoVisorPdf = Comun.DocManager.Forms.frmConfiguracion.tipoVisor;

			if (idMail != -1)
				pnlVistaPrevia.CargarDocumento("Mail:" + idMail.ToString());
			else
				pnlVistaPrevia.CargarDocumento(ruta);

			if (mostrarPnlConversionTxt)
			{
				if (!this.tabCtrlVistaPrevia.Contains(this.tabDocumentoTxt))
					this.tabCtrlVistaPrevia.TabPages.Add(this.tabDocumentoTxt);

				if (this.tabCtrlVistaPrevia.SelectedTab == this.tabDocumentoTxt)
					this.pnlVistaTxt.CargarDocumento(ruta);
			}
			else
				this.tabCtrlVistaPrevia.TabPages.Remove(this.tabDocumentoTxt);

			ObtenerPropiedadesOrigen(propiedadesOrigenVisible);
		}

		private void pnlEditarDocumento_CerrarEdición(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FinalizarEdicion(false);
		}

		/// <summary>
		/// Swaps the current splitter distance with the stored one. For example, at 926 with 0
		/// stored, the first double-click moves it to 0 and stores 926, and the next one moves it
		/// back to 926.
		/// </summary>
		private void splitPrincipal_DoubleClick(object sender, EventArgs e)
		{
			int anchoSplitPrincipal = splitPrincipal.SplitterDistance;
			splitPrincipal.SplitterDistance = this.anchoSplitPrincipal;
			this.anchoSplitPrincipal = anchoSplitPrincipal;
		}

		/// <summary>
		/// Same swap for the preview split, using its own stored distance.
		/// </summary>
		private void splitDocumentos_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			int anchoSplitDocumentos = splitDocumentos.SplitterDistance;
			splitDocumentos.SplitterDistance = this.anchoSplitDocumentos;
			this.anchoSplitDocumentos = anchoSplitDocumentos;
		}

		private void btnInformacion_Click(object sender, EventArgs e)
		{
			Informacion();
		}

		/// <summary>
		/// Flips the origin panel's visibility, updates the info icon and shows or hides the panel
		/// for the current row.
		/// </summary>
		private void Informacion()
		{
			propiedadesOrigenVisible = !propiedadesOrigenVisible;

			btnInformacion.Image = propiedadesOrigenVisible ? Comun.Properties.Resources.vista_info_verde : Comun.Properties.Resources.vista_info;
			//si no es visible las propiedadesOrigen no las ensenyes


			ObtenerPropiedadesOrigen(propiedadesOrigenVisible);
		}

		/// <summary>
		/// Drops all caches, reloads the list and rebuilds the title; GetDescripcionFicha also
		/// reloads the record's entities, so changes made elsewhere appear.
		/// </summary>
		private void btnRefrescar_Click(object sender, EventArgs e)
		{
			LimpiarCaches();
			CargarDocumentos();

			this.Text = string.Format("{0} - {1}", ETIQUETA_DOC_MANAGER, GetDescripcionFicha());
		}

		/// <summary>
		/// Email-body search settings are copied to the documents panel before FiltroCambiado runs,
		/// so its comparison uses the new values.
		/// </summary>
		private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs e)
		{
			//Se actualiza la variable que se usará para filtrar el cuerpo de correo dentro del Comparar de GarraNix
			this.pnlDocumentos.FiltrarPorCuerpoCorreo = pnlFiltro.FiltroCuerpoCorreo;
			this.pnlDocumentos.TextosFiltroCorreo = pnlFiltro.TextosBusquedaCorreo;

			this.pnlDocumentos.FiltroCambiado(e);
		}

		private void btnVistaFavoritos_Click(object sender, EventArgs e)
		{
			EstablecerVistaFavoritos(!_vistaFavoritos);
			this.pnlDocumentos.VistaFavoritosCambiada(_vistaFavoritos);
		}

		private void btnControlAdjuntos_Click(object sender, EventArgs e)
		{
			CargarBuscador();
		}

		/// <summary>
		/// Loads the text version only when the text tab becomes selected and a row is selected.
		/// </summary>
		private void tabCtrlVistaPrevia_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.tabCtrlVistaPrevia.SelectedTab != this.tabDocumentoTxt || this.pnlDocumentos.filaSeleccionada == null)
				return;

			string ruta = this.pnlDocumentos.ObtenerRuta(this.pnlDocumentos.filaSeleccionada);

			this.pnlVistaTxt.CargarDocumento(ruta);
		}

		/// <summary>
		/// Disposes the text viewers, ends editing and removes edit marks. It then saves the
		/// capture time (now when auto capture is on, so files already seen are not offered again),
		/// the selection mode and favourites, disposes the clipboard monitor and logs the exit.
		/// Closing is not cancelled when the user keeps the editor open.
		/// </summary>
		private void frmPrincipal_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			this.pnlVistaTxt.DisposeAll();

			FinalizarEdicion(false);

			pnlDocumentos.EliminarMarcasDeEdicion();

			Modelo.Configuracion.Registro.modificarClave(ClaveRegistro, claveRegistroUltimaCaptura, frmConfiguracion.CapturarAuto ? DateTime.Now : UltimaFecha);
			Modelo.Configuracion.Registro.modificarClave(ClaveRegistro, claveRegistroSelMultiple, (int)pnlDocumentos.TipoVista);
			Modelo.Configuracion.Registro.modificarClave(ClaveRegistro, claveRegistroVistaFav, _vistaFavoritos ? 1 : 0);
			if (WindowClipboardManager != null) ((IDisposable)WindowClipboardManager).Dispose();

			Modelo.Factorias.Servicios.ServicioComun.registrarControlAcceso(_instancia, _operador.CodOpe, NOMBRE_MODULO, ServicioComun.TipoAcceso.Salida);
		}

		/// <summary>
		/// Plain new document; btnAltaConPlantilla_Click starts from a template.
		/// </summary>
		private void btnAltas_Click(object sender, EventArgs e)
		{
			Alta(false);
		}

		private void btnAltaConPlantilla_Click(object sender, EventArgs e)
		{
			Alta(true);
		}

		private void btnBajas_Click(object sender, EventArgs e)
		{
			pnlDocumentos.EliminarDocumentosSeleccionados();
		}

		private void mnuImportar_Click(object sender, EventArgs e)
		{
			ImportarFichero();
		}

		private void mnuImportarCarpeta_Click(object sender, EventArgs e)
		{
			ImportarCarpeta();
		}

		private void btnEscáner_Click(object sender, EventArgs e)
		{
			EscanearDocumento();
		}

		private void btnCorreo_Click(object sender, EventArgs e)
		{
			pnlDocumentos.EnviarCorreo(false);
		}

		private void btnPropiedades_Click(object sender, EventArgs e)
		{
			pnlDocumentos.modificarPropiedades();
		}

		private void btnModificar_Click(object sender, EventArgs e)
		{
			pnlDocumentos.Modificar();
		}

		/// <summary>
		/// Both email menu items call EnviarCorreo with true as the first argument; the last
		/// argument is true only for the template variant.
		/// </summary>
		private void mnuEnviarCorreo_Click(object sender, EventArgs e)
		{
			pnlDocumentos.EnviarCorreo(true, false, false);
		}
		private void mnuEnviarCorreoPlantilla_Click(object sender, EventArgs e)
		{
			pnlDocumentos.EnviarCorreo(true, false, true);
		}

		private void btnIrAFicha_Click(object sender, EventArgs e)
		{
			pnlDocumentos.IrAFicha(false);
		}

		private void btnIrAHistorial_Click(object sender, EventArgs e)
		{
			pnlDocumentos.IrAFicha(true);
		}

		private void btnIrAEconomico_Click(object sender, EventArgs e)
		{
			pnlDocumentos.IrAEconomico();
		}

		private void btnExcel_Click(object sender, EventArgs e)
		{
			pnlDocumentos.ExportarExcel();
		}

		private void mnuCopiar_Click(object sender, EventArgs e)
		{
			pnlDocumentos.CopiarFicheros();
		}

		/// <summary>
		/// ObtenerFicherosAPegar must return an array, since its Length is read; an empty array
		/// imports nothing.
		/// </summary>
		private void mnuPegar_Click(object sender, EventArgs e)
		{
			String[] rutas = pnlDocumentos.ObtenerFicherosAPegar();
			if (rutas.Length > 0)
				AceptarImportacion(rutas);
		}

		private void menuImprimir_Click(object sender, EventArgs e)
		{
			// Printing receives the preview cache so already loaded documents can be reused.
			pnlDocumentos.Imprimir(pnlVistaPrevia.documentos);
		}

		private void Imprimir()
		{
			pnlDocumentos.Imprimir(pnlVistaPrevia.documentos);
		}

		/// <summary>
		/// Lets the user pick another record. The selection handler is attached before the dialog
		/// opens. Editing is closed first; if the user keeps the editor, the picker is not shown.
		/// On OK, CambiarFichaSeleccionada has already reloaded the list, and the caches and title
		/// are refreshed here.
		/// </summary>
		private void menuSeleccionarFicha_Click(object sender, EventArgs e)
		{
			frmSeleccionarFicha frmSeleccionarFicha = new frmSeleccionarFicha(contexto);
			frmSeleccionarFicha.FichaSeleccionada += new frmSeleccionarFicha.SeleccionFichaEventHandler((sen, x) => { CambiarFichaSeleccionada(sen, x); });
			FinalizarEdicion(false);
			pnlDocumentos.EliminarMarcasDeEdicion();
			if (editar != null)
				return;

			if (frmSeleccionarFicha.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				LimpiarCaches();
				this.Text = string.Format("{0} - {1}", ETIQUETA_DOC_MANAGER, GetDescripcionFicha());
			}

			// Re-evaluated for the new record type, whether or not the dialog was accepted.
			MostrarBoton("btnZalvaZa", EsExpediente && _configuracion.bVerComunicaciones);
		}

		private void menuFirmaDigital_Click(object sender, EventArgs e)
		{
			Firmar();
		}

		/// <summary>
		/// Converts to PDF/A only when the Word PDF/A check passes.
		/// </summary>
		private void menuConvertirPdf_Click(object sender, EventArgs e)
		{
			if (Modelo.PDF.PDFConverter.ComprobarWordPDFA())
				Convertir(true);
		}

		private void mnuDocsMostrar_Click(object sender, EventArgs e)
		{
			ConfigurarDocManager(DocManager.Forms.frmConfiguracion.TipoConfiguracion.MostrarDocumentos);
		}

		/// <summary>
		/// Syncs the placement check marks with the saved setting each time the menu opens.
		/// </summary>
		private void menuConfig_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			MarcarUbicacionAltaSeleccionada(frmConfiguracion.ubicacionAlta);
		}

		private void mnuVistaAltaDerecha_Click(object sender, EventArgs e)
		{
			ConfigurarUbicacionAlta(Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.DerechaSplit);
		}

		private void mnuVistaAltaAbajo_Click(object sender, EventArgs e)
		{
			ConfigurarUbicacionAlta(Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.DebajoSplit);
		}

		private void mnuVistaAltaVentana_Click(object sender, EventArgs e)
		{
			ConfigurarUbicacionAlta(Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.VentanaIndependiente);
		}

		private void mnuVistaAltaWord_Click(object sender, EventArgs e)
		{
			ConfigurarUbicacionAlta(Modelo.Servicios.ServicioDocumentos.ServicioDocumentos.UbicacionAlta.PlantillaUtilizada);
		}

		private void mnuConfigFirma_Click(object sender, EventArgs e)
		{
			ConfigurarDocManager(DocManager.Forms.frmConfiguracion.TipoConfiguracion.FirmaDigital);
		}

		private void mnuOpcionesAuto_Click(object sender, EventArgs e)
		{
			ConfigurarDocManager(DocManager.Forms.frmConfiguracion.TipoConfiguracion.OpcionesAutomaticas);
		}

		private void btnConfig_Click(object sender, EventArgs e)
		{
			// Shows the settings menu below the icon, opening to the left.
			menuConfig.Show(btnConfig, new System.Drawing.Point(0, btnConfig.Height), ToolStripDropDownDirection.Left);
		}

		private void mnuSelFiltrosRapidos_Click(object sender, EventArgs e)
		{
			ConfigurarFiltros(false);
		}

		private void mnuSelFiltrosFecha_Click(object sender, EventArgs e)
		{
			ConfigurarFiltros(true);
		}

		/// <summary>
		/// Saves the chosen grid colour on the operator in Delphi colour format and updates the
		/// operator record; open grids may only change after reopening.
		/// </summary>
		private void mnuColorSelecionGrid_Click(object sender, EventArgs e)
		{
			ColorMenuItem menuItem = (ColorMenuItem)sender;
			if (_operador != null)
			{
				_operador.colorSeleccionGrid = menuItem.color.ColorToDelphiColor();
				Modelo.Factorias.Servicios.ServicioOperador.actualizarOperador(_instancia, _operador);
				MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
			}
		}

		/// <summary>
		/// After a new colour is created, the colour submenu is rebuilt so it appears.
		/// </summary>
		private void mnuNuevoColor_Click(object sender, EventArgs e)
		{
			var frmColores = new Comun.Auxiliar.Colores.frmEditarColor(_instancia, Modelo.Conversores.Colores.IdTipos.GRID_SELECCION, true);
			if (System.Windows.Forms.DialogResult.OK == frmColores.ShowDialog())
			{
				Comun.Auxiliar.Colores.Auxiliar.CargarSubMenusColoresSeleccionGrid(_instancia, mnuConfigColorSelGrid, AppContext.AppContext.colorSeleccionado
					, this.mnuColorSelecionGrid_Click, this.mnuNuevoColor_Click);
			}
		}

		/// <summary>
		/// The size comes from the menu item's caption; a caption that is not a positive integer is
		/// ignored. For example, "12" sets grid fonts to 12.
		/// </summary>
		private void mnuConfigurarTamanioLetra_Click(object sender, EventArgs e)
		{
			int num = 0;
			Int32.TryParse(((ToolStripMenuItem)sender).Text, out num);

			if (num > 0)
			{
				AppContext.AppContext.TamanhoFuenteGrids = num;
				MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
			}
		}

		private void convertirAPDFA_Click(object sender, EventArgs e)
		{
			if (Modelo.PDF.PDFConverter.ComprobarWordPDFA())
				Convertir(true);
		}

		private void mnuUnificarPdf_Click(object sender, EventArgs e)
		{
			// Merging from the menu always produces PDF/A.
			UnificarEnPDF(true);
		}

		private void mnuComprimirZip_Click(object sender, EventArgs e)
		{
			ComprimirZip();
		}

		/// <summary>
		/// The three encryption items differ only in the option passed: new password, privacy level
		/// or client tax id.
		/// </summary>
		private void mnuCifradoPass_Click(object sender, EventArgs e)
		{
			CifrarAdjuntos(pnlPestañaDocumentacion.EOpcCifrado.nuevoPass);
		}

		private void mnuCifradoLevl_Click(object sender, EventArgs e)
		{
			CifrarAdjuntos(pnlPestañaDocumentacion.EOpcCifrado.nivelPrv);
		}

		private void mnuCIF_Click(object sender, EventArgs e)
		{
			CifrarAdjuntos(pnlPestañaDocumentacion.EOpcCifrado.nif);
		}

		private void mnuFavorito_Click(object sender, EventArgs e)
		{
			pnlDocumentos.MarcarFavorito();
		}

		private void mnuAccesoCliente_Click(object sender, EventArgs e)
		{
			pnlDocumentos.MarcarAccesoCliente();
		}

		#region rutinasFileWatcher&ClipboardMonitor

		/// <summary>
		/// Manual capture: scans the capture folder for files newer than the last capture.
		/// </summary>
		private void btnCapturarLocal_Click(object sender, EventArgs e)
		{
			CheckNewDocument();
		}

		private void btnCapturarWeb_Click(object sender, EventArgs e)
		{
			// Does nothing unless the clipboard text is a URL accepted by Cadenas.IsValidUrl.
			String url = Clipboard.GetText();
			if (!Cadenas.IsValidUrl(url))
				return;

			string url_content = string.Format("Hay nuevos documentos disponibles para importar al {0} {1} · {2} {3}¿Desea importarlos ahora?", url, Environment.NewLine, url, Environment.NewLine);
			if (MessageBox.Show(url_content, "Nuevos Documentos", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
			{
				System.Windows.Forms.MessageBox.Show("añadiendo URL", "Nueva URL", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Follows a tracked file through a rename, for example a download with a ".crdownload"
		/// extension renamed to its final name, so a later Changed event for the new name can
		/// import it. Renames of untracked files are ignored.
		/// </summary>
		private void WatcherRename(object sender, RenamedEventArgs e)
		{
			if (_waitingForClose.Contains(e.OldFullPath))
			{
				_waitingForClose.Remove(e.OldFullPath);
				_waitingForClose.Add(e.FullPath);
			}
		}

		/// <summary>
		/// Acts only on tracked files. A file still carrying a download extension keeps waiting, a
		/// file that is still locked also keeps waiting, and an unlocked one is imported and no
		/// longer tracked.
		/// </summary>
		private void WatcherChanged(object sender, FileSystemEventArgs e)
		{
			if (_waitingForClose.Contains(e.FullPath))
			{
				if (IsDownloadInProgressFile(e.FullPath))
				{
					return;
				}

				if (!Ficheros.IsFileLocked(e.FullPath))
				{
					ImportMonitorDocuments(e.Name, e.FullPath);
					_waitingForClose.Remove(e.FullPath);
				}
			}
		}

		/// <summary>
		/// The designer sets the watcher's SynchronizingObject to this form, so this runs on the UI
		/// thread. Download files and locked files are tracked for later, and any other new file is
		/// offered for import at once.
		/// </summary>
		private void WatcherCreated(object source, FileSystemEventArgs e)
		{
			if (IsDownloadInProgressFile(e.FullPath))
			{
				_waitingForClose.Add(e.FullPath);
			}
			else
			{
				if (Ficheros.IsFileLocked(e.FullPath))
				{
					_waitingForClose.Add(e.FullPath);
				}
				else
				{
					ImportMonitorDocuments(e.Name, e.FullPath);
				}
			}
		}

		/// <summary>
		/// Offers a copied URL as a new document, using the URL as both name and path; Ver is
		/// called with false, unlike the folder capture.
		/// </summary>
		private void ClipboardChanged(object sender, EventArgs e)
		{
			if (Clipboard.ContainsText())
			{
				String url = Clipboard.GetText();
				if (Cadenas.IsValidUrl(url))
				{
					//info del frm
					String nombreXpor = (EsExpediente) ? string.Format("Expediente {0}/{1}", Expediente.expediente != null ? (int)Expediente.expediente : Expediente.inumexp, Expediente.iyear) : "Cliente " + Cliente.snombrecli;

					frmPopUpNuevoDocumento popUpNuevoDocumento = frmPopUpNuevoDocumento.Instance(url, url, (EsExpediente) ? numeroDeExpediente : codigoDelCliente, añoDelExpediente, nombreXpor, this);
					popUpNuevoDocumento.EsExpediente = EsExpediente;
					popUpNuevoDocumento.BorrarAutomatico = frmConfiguracion.CapturarBorrar;
					popUpNuevoDocumento.Ver(url, url, false);
				}
			}
		}

		/// <summary>
		/// Necesaria para la intercepción del mensaje desde los otros procesos
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{
			//si nos llega el mensaje que hay nuevos actualizamos los formularios
			if (message.Msg == PJ_DOCUMENTOESCANEADO)
			{
				//Comprobamos si tenemos algún formulario de preview en primer plano para mostrar el nuevo documento
				foreach (Form frm in Application.OpenForms.Cast<Form>().Reverse())
				{
					// Walks the open forms from the last opened to the first and refreshes only
					// the first one that implements IRefrescable and is not disposed, which may be
					// this form.
					if (frm is IRefrescable && !frm.IsDisposed)//Si la ventana es visible, la refrescamos automáticamente
					{
						((IRefrescable)frm).Refrescar();
						break;
					}
				}
			}

			// Every message, including the custom one, still goes to the base handler.
			base.WndProc(ref message);
		}

		#endregion
		#endregion

		/// <summary>
		/// Keeps the top strip exactly as tall as the filter panel. For example, a filter panel
		/// that grows to 60 pixels makes the strip 60 pixels high.
		/// </summary>
		private void pnlFiltro_Resize(object sender, EventArgs e)
		{
			pnlSuperior.Height = this.pnlFiltro.Height;
		}
		#region IRefrescable Members

		/// <summary>
		/// Refresh entry point used by the custom message handling in WndProc; it reloads the
		/// document list.
		/// </summary>
		public void Refrescar()
		{
			CargarDocumentos();
		}

		#endregion

		/// <summary>
		/// Same signing path as menuFirmaDigital_Click, wired to the signature menu's digital
		/// certificate item.
		/// </summary>
		private void mnuFirmaDigital_Click(object sender, EventArgs e)
		{
			Firmar();
		}
		private void mnuFirmaWacom_Click(object sender, EventArgs e)
		{
			pnlDocumentos.FirmarWacom();
		}

		private void mnuFirmaOnline_Click(object sender, EventArgs e)
		{
			pnlDocumentos.EnviarCorreo(true, true, true);//Si los dos últimos parámetros son true, además de enviarse por correo, se subirá a MN Docsign
		}

		/// <summary>
		/// Sends the selected documents for acceptance over WhatsApp through the documents panel.
		/// </summary>
		private void mnuAceptacionWhatsapp_Click(object sender, EventArgs e)
		{
			pnlDocumentos.AceptacionWhatsapp();
		}

		private void mnuSeleccionVisor_Click(object sender, EventArgs e)
		{
			// Opens the settings dialog on the viewer tab; a changed default viewer closes the
			// form in Configurar.
			ConfigurarDocManager(Comun.DocManager.Forms.frmConfiguracion.TipoConfiguracion.Visor);
		}

        private void mnuFirmarWeb_Click(object sender, EventArgs e)
        {
            pnlDocumentos.FirmarWeb();
        }

		/// <summary>
		/// Signature of the FiltroModificado event declared with the form's fields.
		/// </summary>
		public delegate void FiltroModificadoHandler(object sender, FiltroEventArgs e);
	}
}
