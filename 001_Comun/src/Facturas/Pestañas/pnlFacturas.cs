using Comun.Clientes.Paneles;
using Controles.IxraLix;
using DevExpress.XtraTab;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Conversores;
using Modelo.Factorias;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using static Comun.Auxiliar.Disenho;

namespace Comun.Facturas.Pestañas
{
	public partial class pnlFacturas : UserControl
	{
		#region Propiedades posibles de pnlComun

		private Modelo.Contexto.ContextoUsu contexto;
		/// <summary>
		/// This property and the others below all dereference contexto, so contexto must be
		/// assigned before any of them is read. Here contexto must also be a ContextoCom; any other
		/// ContextoUsu throws InvalidCastException on the cast.
		/// </summary>
		private string instancia => ((Modelo.Contexto.ContextoCom)contexto).instancia;
		private int numEmpresa => contexto.numEmpresa;
		private Modelo.Entidades.Operador operador => contexto.operador;
		private Modelo.Entidades.config configuracion => contexto.configuracion;
		/// <summary>
		/// Indica si se permite modificar una factura por totales (NO ES POSIBLE MODIFICAR POR PORCENTAJES)
		/// </summary>
		private bool PermitirModificarFacturaPorTotales => System.Configuration.ConfigurationManager.AppSettings["ModificarFacturasPorTotales"] == "1";
		#endregion

		#region Propiedades

		public event OnConfiguracionHandler OnConfiguracion;
		public event OnActualizarHandler OnActualizar;
		private string descripcion => tipo.ToDescription();
		/// <summary>
		/// Only FACTURAS reads the collected amount from "totalcobros"; every other account class
		/// reads "totacuenta".
		/// </summary>
		private string IMPORTECOBRADO => tipo == Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL ? "totalcobros" : "totacuenta";
		/// <summary>
		/// Indica si mostrar el botón de configuración
		/// </summary>
		[DefaultValue(false)]
		public bool MostrarBotonConfiguracion { get { return _MostrarBotonConfiguracion; } set { btnConfig.Visible = _MostrarBotonConfiguracion = value; } }
		/// <summary>
		/// Indica si mostrar el buscador de la rejilla
		/// </summary>
		[DefaultValue(false)]
		public bool MostrarBuscador
		{
			get { return _MostrarBuscador; }
			set
			{
				// Assigning value to both the control's visibility and the field keeps the two in
				// step. The top container is then recalculated, so it hides once both the search
				// box and the list options are off.
				pnlBuscador.Visible = _MostrarBuscador = value;
				VisibilidadPanelSuperior();
			}
		}
		/// <summary>
		/// Indica si mostrar los indicadores
		/// </summary>
		[DefaultValue(false)]
		public bool MostrarIndicadores { get { return _MostrarIndicadores; } set { pnlIndicadores.Visible = _MostrarIndicadores = value; } }
		/// <summary>
		/// Indica si mostrar los bordes del panel
		/// </summary>
		[DefaultValue(false)]
		public bool MostrarBordes { get { return _MostrarBordes; } set { _MostrarBordes = value; mnPanelBorde.OcultarBorde = !value; mnPanelBorde.Padding = value ? new Padding(1) : new Padding(0); } }
		/// <summary>
		/// Indica si mostrar los botones
		/// </summary>
		[DefaultValue(true)]
		public bool MostrarBotones { get { return _MostrarBotones; } set { _MostrarBotones = value; AjustarVisibilidadBotones(); } }
		/// <summary>
		/// Indica como visualizar los botones
		/// </summary>
		[DefaultValue(EstiloBotones.SoloImagen)]
		public EstiloBotones EstiloBotones { get { return _EstiloBotones; } set { _EstiloBotones = value; AjustarVisibilidadBotones(); } }
		/// <summary>
		/// Indica si mostrar la opcin de listado más pestañas
		/// </summary>
		[DefaultValue(false)]
		public bool MostrarOpcionListadoMasPestañas { get { return _MostrarOpcionListadoMasPestañas; } set { _MostrarOpcionListadoMasPestañas = pnlOpciones.Visible = value; VisibilidadPanelSuperior(); } }
		/// <summary>
		/// Obtiene el context menu asigando a la grid
		/// </summary>
		public ContextMenuStrip MenuContextualRejilla { get; private set; }

		#endregion

		#region Propiedades
		/// <summary>
		/// Obtiene el número de cuentas pendientes de facturar
		/// </summary>
		private int Pendientes
		{
			get
			{ 
				// This runs a billing query on every read, so read it once and keep the result.
				// For a case file it filters by case number and year and passes no client.
				// Otherwise it passes the code from the _cliente field, not the lazy cliente
				// property, so no client lookup happens here; while that field is null, a null
				// client code is passed. A null table counts as 0.
				return Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerCuentasPendientesFacturar(instancia, numEmpresa, !esExpediente ? _cliente?.icodcli : (int?)null, null, null, esExpediente ? inumexp : default(int?), esExpediente ? iyear : default(int?), true)?.Rows.Count ?? 0;
			}
		}
		/// <summary>
		/// Indica si el origen del panel proviene de la ficha de un cliente
		/// </summary>
		private bool esCliente => origen == EOrigen.Cliente;
		/// <summary>
		/// Indica si el origen del panel proviene de la ficha de un expediente
		/// </summary>
		private bool esExpediente => origen == EOrigen.Expediente;
		/// <summary>
		/// Indica si el panel se muestra desde ficha de cliente o expediente
		/// </summary>
		private bool economicoFicha => esCliente || esExpediente;
		#endregion

		#region Campos

		/// <summary>
		/// Número de expediente en el que se visualiza el panel de fras, abonos, facturas proforma y notas de débito
		/// </summary>
		int inumexp = -1;
		/// <summary>
		/// Año del expedientes en el que se visualiza el panel de fras, abonos, facturas proforma y notas de débito
		/// </summary>
		int iyear = -1;
		/// <summary>
		/// Indica si el origen de la factura proviene de una hoja de desplazamiento en previsión
		/// </summary>
		bool esPrevision = false;
		/// <summary>
		/// Indica el número de factura que solicitó el panel de facturación
		/// </summary>
		int numFactOrigen = -1;
		/// <summary>
		/// Indica el año de la factura que solicitó el panel de facturación
		/// </summary>
		int yearFactOrigen = -1;
		/// <summary>
		/// Indica la serie de la factura que solicitó el panel de facturación
		/// </summary>
		string serieFactOrigen = null;
		/// <summary>
		/// Indica el tipo profesional de la factura que solicitó el panel de facturación
		/// </summary>
		int? tipoProfOrigen = null;
		/// <summary>
		/// Indica el número de mandamiento de la factura que solicitó el panel de facturación
		/// </summary>
		int codSubUsuOrigen = -1;
		/// <summary>
		/// Indica si la rejilla de del panel ha sido inicializada
		/// </summary>
		bool rejillaInicializada = false;
		/// <summary>
		/// Indica si el panel de filtro ha sido inicalizado
		/// </summary>
		bool filtroInicializado = false;
		/// <summary>
		/// Indica si los indicadores han sido inicializados
		/// </summary>
		bool indicadoresInicializados = false;
		/// <summary>
		/// Control para el control de las opciones del ratón
		/// </summary>
		Control pnlBotoneraSuperior = null;
		/// <summary>
		/// Expediente del panel
		/// </summary>
		Modelo.Entidades.expedien _expediente = null;
		/// <summary>
		/// Cliente del panel
		/// </summary>
		Modelo.Entidades.clientes _cliente = null;
		/// <summary>
		/// These initial values match the [DefaultValue] attributes on the public properties. The
		/// designer does not serialize a property equal to its DefaultValue, so changing one
		/// without the other leaves forms built with the wrong value. The setters are not run for
		/// these initial values.
		/// </summary>
		bool _MostrarBotonConfiguracion = false;
		bool _MostrarBuscador = false;
		bool _MostrarIndicadores = false;
		bool _MostrarBordes = false;
		bool _MostrarBotones = true;
		EstiloBotones _EstiloBotones = EstiloBotones.SoloImagen;
		bool _MostrarOpcionListadoMasPestañas = false;
		/// <summary>
		/// This starting view is replaced by the stored one in OpcionesVisualizacion.
		/// </summary>
		ETipoVista TipoVista = ETipoVista.SoloRejilla;

						#endregion

		#region Campos
		Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipo;
		int ejercicio;
		int icodcli;
		DateTime dfecha;
		int linea;
		DataTable tabla;
		EOrigen origen;
		string[] _opcionesTextoExtendido;
		Comun.OpcionesRaton.OpcionesRaton _opcionesRaton;
		#endregion

		#region Constantes

		private const int PNL_INDICADORES_V_HEIGHT = 50;
		private const int SCROLLBAR_WIDTH = 18;
		private const string INUMFACTURA = "inumfactura";
		private const string YEARFACT = "yearfact";
		private const string CODSUBUSU = "codsubusu";
		private const string SERIE = "serie";
		private const string TIPOPROF = "tipoprof";
		private const string TOTAL = "TotalEuro";
		private const string TOTALIVA = "totalivaeuro";
		private const string TOTALIRPF = "totalirpfeuro";
		private const string TOTALHONO = "totalhonoeuro";
		private const string TOTALPROV = "totalprovisioneseuro";
		private const string TOTALSUPL = "totalsuplidoseuro";
		private const string TOTALDCTO = "TotalDctoEuro";
		private const string TOTALBASEIMP = "baseimpeuro";
		private const string TOTALPENDIENTE = "totalpendientecobro";
		private const string REFFACTURA = "reffactu";

		#endregion

		#region Métodos

		private void AjustarVisibilidadPestañas()
		{
			// With the list-plus-tabs option off, the tabs are hidden with no settings key. The
			// early return also skips the button highlighting and the image reset below.
			if (!MostrarOpcionListadoMasPestañas)
			{
				MostrarPestañas(false, split, tabPestañas, null);
				return;
			}
			SetBotonSeleccionadoPestañas(TipoVista, btnSoloRejilla, btnRejillaPestañas, btnSeleccionMultiple);
			btnConfig.Image = Properties.Resources.configuración;
			btnActualizar.Image = Properties.Resources.refrescar;
			// The tabs open only in the RejillaYPestañas view, and the splitter state is handled
			// under the base key.
			MostrarPestañas(TipoVista == ETipoVista.RejillaYPestañas, split, tabPestañas, CLAVEREGISTROBASE);
		}
		/// <summary>
		/// The top container stays visible while either the search box or the list-plus-tabs option
		/// is shown.
		/// </summary>
		private void VisibilidadPanelSuperior() { pnlcontTop.Visible = MostrarBuscador || MostrarOpcionListadoMasPestañas; }

		#endregion

		public pnlFacturas()
		{
			InitializeComponent();
			grid.ActivarColoreadoFilas("backcolor", false, true);
		}
		private Comun.OpcionesRaton.OpcionesRaton OpcionesRaton
		{
			get
			{
				// The mouse options are built once on first access and capture pnlBotoneraSuperior
				// and _opcionesTextoExtendido as they are at that moment. Set both before the
				// first read, because later changes to them are ignored.
				if (_opcionesRaton == null)
					_opcionesRaton = new Comun.OpcionesRaton.OpcionesRaton(pnlBotoneraSuperior, instancia, numEmpresa, IdPaneles.pnlFacturas, _opcionesTextoExtendido, null);
				return _opcionesRaton;
			}
		}
		/// <summary>
		/// This loads only when the origin is a case file and otherwise returns null. It uses
		/// inumexp and iyear, which stay -1 until set. A lookup that returns null is retried on the
		/// next access.
		/// </summary>
		private Modelo.Entidades.expedien Expediente { get { if (_expediente == null && esExpediente) _expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, false); return _expediente; } }
		/// <summary>
		/// This loads whatever the origin, using icodcli, which is 0 until set. A null result is
		/// retried on every access.
		/// </summary>
		private Modelo.Entidades.clientes cliente { get { if (_cliente == null) _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true); return _cliente; } }
		/// <summary>
		/// This is the root for the settings stored by this panel, built from the enum name of
		/// tipo. For example, FACTURAS gives "Comun\FACTURAS". Renaming a ClaseCuenta member
		/// orphans the layouts users have already saved under the old name.
		/// </summary>
		private string CLAVEREGISTROBASE => $"Comun\\{tipo}";
		/// <summary>
		/// When the panel sits in a client or case file, the grid layout is kept per origin. For
		/// example, FACTURAS from a client gives "Comun\FACTURAS\Economico\Cliente\grid", so it
		/// does not share a layout with the firm-wide list.
		/// </summary>
		private string CLAVEREGISTROGRID => economicoFicha ? $"{CLAVEREGISTROBASE}\\Economico\\{origen}\\grid" : $"{CLAVEREGISTROBASE}\\grid";
		private string CLAVEREGISTROSPLITTER => $"{CLAVEREGISTROBASE}\\split";
		private void OpcionesVisualizacion()
		{
			// TipoVista has to be loaded before AjustarVisibilidadPestañas runs, because that
			// method decides from it whether the tabs are shown.
			TipoVista = CargarTipoVista(CLAVEREGISTROBASE);
			AjustarVisibilidadPestañas();
			EtiquetasMenuOpciones();
			OpcionesVisibilidadBotones();
			CargarTraspasar();
		}

		#region Controles

		private IContainer components = null;
		private Panel pnlGrid;
		private Panel pnlIndicadores;
		private GarraNix grid;
		private FlowLayoutPanel pnlBotonesImagen;
		private DaltaVia_WinForms btnModificar2;
		private FlowLayoutPanel pnlBotones;
		private DaltaVia_WinForms btnAltas;
		private DaltaVia_WinForms btnBajas;
		private DaltaVia_WinForms btnModificar;
		private DaltaVia_WinForms btnAdjuntos;
		private DaltaVia_WinForms btnImprimir;
		private DaltaVia_WinForms btnExcel;
		private pnlIndicadoresPie pnlIndicadoresPie;
		private FlowLayoutPanel pnlOpciones;
		private PictureBox btnRejillaPestañas;
		private PictureBox btnSoloRejilla;
		private MNSplitContainer split;
		private ToolTip toolTip1;
		private MNTabControl tabPestañas;
		private XtraTabPage tabConceptos;
		private XtraTabPage tabCobros;
		private XtraTabPage tabNotas;
		private pnlConceptos pnlConceptos;
		private pnlPrevCobro pnlPrevCobro;
		private pnlNotas pnlNotas;
		private ContextMenuStrip menuContextual;
		private MNSplitButton btnCorreo;
		private ContextMenuStrip menuCorreo;
		private ToolStripMenuItem menuCorreoNuevo;
		private ToolStripMenuItem menuCorreoPlantilla;
		private ToolStripSeparator menuCorreoSep;
		private MNSplitButton btnActuacion;
		private ContextMenuStrip menuActuacion;
		private ToolStripMenuItem menuActuacionRapida;
		private ToolStripMenuItem menuActuacionCompleta;
		private MNSplitButton btnImprimirPlantilla;
		private ContextMenuStrip menuImprimirPlant;
		private ToolStripMenuItem menuImprimirPlantWord;
		private ToolStripMenuItem menuImprimirPlantPDF;
		private DaltaVia_WinForms btnCobrar;
		private ToolStripMenuItem menuCorreoInterno;
		private ToolStripMenuItem menuCorreoValoracion;
		private ToolStripSeparator menuCorreoSep3;
		private ToolStripMenuItem menuImprimirWacom;
		private PictureBox btnSeleccionMultiple;
		private pnlFiltroMultiple pnlFiltro;
		private Panel pnlBuscador;
		private Panel pnlcontTop;
		private ToolStripMenuItem irAToolStripMenuItem;
		private ToolStripMenuItem fichaToolStripMenuItem;
		private ToolStripMenuItem historialToolStripMenuItem;
		private ToolStripMenuItem docManagerToolStripMenuItem;
		private ToolStripMenuItem asignarColorToolStripMenuItem;
		private ToolStripMenuItem facturaDeAbonoToolStripMenuItem;
		private ToolStripMenuItem altaToolStripMenuItem;
		private ToolStripMenuItem oportunidadToolStripMenuItem;
		private ToolStripMenuItem tareaToolStripMenuItem;
		private ToolStripMenuItem duplicarToolStripMenuItem;
		private ToolStripMenuItem enviarSMSToolStripMenuItem;
		private ToolStripMenuItem depurarToolStripMenuItem;
		private ToolStripMenuItem actualizarUsuarioToolStripMenuItem;
		private ToolStripMenuItem actualizarToolStripMenuItem;
		private ToolStripMenuItem versiónAntiguaToolStripMenuItem;
		private ToolStripMenuItem fichaAntiguaToolStripMenuItem;
		private ToolStripMenuItem filtrarListadosToolStripMenuItem;
		private ToolStripMenuItem recalcularIndicadoresToolStripMenuItem;
		private ToolStripMenuItem EnviarADiarioToolStripMenuItem;
		private MNPanel mnPanelBorde;
		private Panel pnlBordeGris;
		private PictureBox btnConfig;
		private DaltaVia_WinForms btnTraspasar;
		private ToolStripSeparator mnSep1;
		private ToolStripSeparator mnSep2;
		private ToolStripSeparator mnSep3;
		private ToolStripSeparator mnSep4;
		private ToolStripSeparator mnsep5;
		private ToolStripSeparator mnSep6;
		private ToolStripSeparator mnSep7;
		private PictureBox btnActualizar;
		private DaltaVia_WinForms btnWhatsapp;
		private ToolStripMenuItem menuImprimirPredeterminada;
		private MNSplitButton btnOpciones;
		private ContextMenuStrip mnuOpciones;
		private ToolStripMenuItem mnuOpcionesMenuEnviarTareas;
		private ToolStripMenuItem menuEnviarTareas;
		private ToolStripSeparator mnSeparadorEnviarTareas;
		private ToolStripMenuItem mnuOpcionesirA;
		private ToolStripSeparator mnuOpcionesMnSep1;
		private ToolStripSeparator mnuOpcionesMnSeparadorEnviarTareas;
		private ToolStripMenuItem mnuOpcionesAsignarColor;
		private ToolStripSeparator mnuOpcionesMnSep2;
		private ToolStripMenuItem mnuOpcionesFacturaDeAbono;
		private ToolStripMenuItem mnuOpcionesEnviarADiario;
		private ToolStripSeparator mnuOpcionesMnSep3;
		private ToolStripMenuItem mnuOpcionesAlta;
		private ToolStripSeparator mnuOpcionesMnSep4;
		private ToolStripMenuItem mnuOpcionesDuplicar;
		private ToolStripSeparator mnuOpcionesMnsep5;
		private ToolStripMenuItem mnuOpcionesEnviarSMS;
		private ToolStripSeparator mnuOpcionesMnSep6;
		private ToolStripMenuItem mnuOpcionesFicha;
		private ToolStripMenuItem mnuOpcionesHistorial;
		private ToolStripMenuItem mnuOpcionesDocManager;
		private ToolStripMenuItem mnuOpcionesOportunidad;
		private ToolStripMenuItem mnuOpcionesTarea;
		private ToolStripMenuItem mnuOpcionesDepurar;
		private ToolStripMenuItem mnuOpcionesActualizarUsuario;
		private ToolStripMenuItem mnuOpcionesActualizar;
		private ToolStripMenuItem mnuOpcionesVersionAntigua;
		private ToolStripMenuItem mnuOpcionesFichaAntigua;
		private ToolStripMenuItem mnuOpcionesFiltrarListados;
		private ToolStripSeparator mnuOpcionesMnSep7;
		private ToolStripMenuItem mnuOpcionesRecalcularIndicadores;
		private ToolStripMenuItem menuOpcionesToolStripMenuItem;
		private ToolStripMenuItem menuOpcionesAgrupar;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem menuVideollamada;
		private ToolStripMenuItem menuVideoZoom;
		private ToolStripMenuItem mnuOpcionesIrAsientoDiario;
		private ToolStripMenuItem asientoDiarioToolStripMenuItem;
		private ToolStripMenuItem mnuOpcionesRelacionarExpediente;
		private ToolStripMenuItem RelacionarExpedienteToolStripMenuItem;
		private ToolStripMenuItem mnuCobrarTarjeta;
		private ToolStripMenuItem mnuCobrarTarjetaCorreo;
		private ToolStripMenuItem mnuCobrarTarjetaWhatsApp;
		private ToolStripMenuItem mnuOpcionesTraspasarCliente;
		private ToolStripMenuItem TraspasarClienteToolStripMenuItem;

		#endregion

	}

}
