/*
 * Shows payment forecasts and collections in a grid with button panels, optional tabs and an
 * indicator footer, for an opportunity, a client, an expediente or an invoice. Each CargarDatos
 * overload stores the user context and the source, sets origen, creates an AuxCobros helper,
 * adjusts which panels and buttons show, and then calls CargarPrevisiones(-1). The layout
 * properties depend on each other: changing EstiloBotones re-runs MostrarBotonesGrid so the
 * visible button panel follows the new style. The Expediente, anhoEjercici and OpcionesRaton
 * values are computed lazily and cached in fields, and the per-view settings keys are built from
 * origen, so origen must be set before any of them is read.
 */
using Comun.Facturas.Clases;
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraGrid.Columns;
using Modelo.Auxiliar;
using Modelo.Auxiliar.Extensiones;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Comun.Facturas.Pestañas
{
	/// <summary>
	/// Clase para la visualización de previsiones y cobros
	/// </summary>
	public partial class pnlPrevCobro : MNUserControl
	{
		#region Constantes

		/// <summary>
		/// Height in pixels given to pnlTotales when the client and expediente loads switch the
		/// indicator footer to vertical orientation.
		/// </summary>
		const int PNL_INDICADORES_V_HEIGHT = 47;

		/// <summary>
		/// Display texts for the forecast states: collected again, definitively lost, and unpaid.
		/// </summary>
		const string PREVCOBROS_ESTADOVUELTOACOBRAR		= "Vuelto a cobrar";
		const string PREVCOBROS_ESTADOIMPAGADODEFINITIVO= "Perdido definitivo";
		const string PREVCOBROS_ESTADOIMPAGADO			= "Impagado";
		/// <summary>
		/// Message shown when the collections of a proforma that has already been invoiced cannot
		/// be changed.
		/// </summary>
		const string COBRO_TRASPASADO = "No se pueden realizar modificaciones en los cobros de una proforma facturada";
		/// <summary>
		/// Message that refuses to mark a collection as unpaid when it has no collected mark.
		/// </summary>
		const string COBRO_IMPAGADO = "No se puede marcar como impagado porque no tiene marca de cobrado";

		#endregion

		#region Eventos

		public event OnConfiguracionHandler OnConfiguracion;

		public event OnActualizarHandler OnActualizar;
		#endregion

		#region Controles

		/// <summary>
		/// Designer container that holds the components created by InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.FlowLayoutPanel pnlBotones;
		private Controles.IxraLix.DaltaVia_WinForms btnBajas;
		private Controles.IxraLix.DaltaVia_WinForms btnModificar;
		private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
		private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
		private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
		private Controles.IxraLix.DaltaVia_WinForms btnCobrar2;
		private Controles.IxraLix.DaltaVia_WinForms btnCobrar;
		private System.Windows.Forms.Panel pnlBotonera;
		private System.Windows.Forms.FlowLayoutPanel pnlBotonesImg;
		private System.Windows.Forms.Panel pnlTotales;
		private Comun.Clientes.Paneles.pnlIndicadoresPie pnlIndicadoresPie;
		private System.Windows.Forms.Panel pnlBuscador;
		private System.Windows.Forms.FlowLayoutPanel pnlOpciones;
		private System.Windows.Forms.PictureBox btnRejillaPestañas;
		private System.Windows.Forms.PictureBox btnSoloRejilla;
		private Controles.IxraLix.MNSplitContainer split;
		private Controles.IxraLix.MNTabControl tabPestañas;
		private DevExpress.XtraTab.XtraTabPage tabNotas;
		private DevExpress.XtraTab.XtraTabPage tabConceptos;
		private pnlNotas pnlNotas;
		private pnlConceptos pnlConceptos;
		private System.Windows.Forms.ToolTip toolTip1;
		private Controles.IxraLix.MNSplitButton btnOpciones;
		private System.Windows.Forms.ContextMenuStrip mnuOpciones;
		private System.Windows.Forms.ToolStripMenuItem mnuExcel;
		private Controles.IxraLix.DaltaVia_WinForms btnTraspasar2;
		private Controles.IxraLix.DaltaVia_WinForms BtnImpagado2;
		private Controles.IxraLix.DaltaVia_WinForms btnDiario2;
		/// <summary>
		/// Declared internal so that other classes in the same assembly can reach the grid.
		/// </summary>
		internal Controles.IxraLix.GarraNix gridDatos;
		private Controles.IxraLix.DaltaVia_WinForms BtnExcel;
		private Controles.IxraLix.MNSplitButton btnCorreo;
		private System.Windows.Forms.ContextMenuStrip mnuCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoNuevo;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoPlantilla;
		private System.Windows.Forms.ContextMenuStrip menuImprimirPlant;
		private System.Windows.Forms.ToolStripMenuItem menuImprimirPlantWord;
		private System.Windows.Forms.ToolStripMenuItem menuImprimirPlantPDF;
		private System.Windows.Forms.ContextMenuStrip menuActuacion;
		private System.Windows.Forms.ToolStripMenuItem menuActuacionRapida;
		private System.Windows.Forms.ToolStripMenuItem menuActuacionCompleta;
		private System.Windows.Forms.ToolStripMenuItem wacomToolStripMenuItem;
		private Controles.IxraLix.MNSplitButton btnImprimir;
		private System.Windows.Forms.ToolStripSeparator mnuCorreoSep;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoValoracion;
		private System.Windows.Forms.ToolStripSeparator mnuCorreoSep2;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoInterno;
		private System.Windows.Forms.PictureBox btnSeleccionMultiple;
		private pnlFiltroMultiple pnlFiltro;
		private System.Windows.Forms.ContextMenuStrip menuContextual;
		private System.Windows.Forms.ToolStripMenuItem irAToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem fichaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem historialToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem docManagerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem enviarSMSToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem depurarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem actualizarUsuarioToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem actualizarCampoToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip menuAlta;
		private System.Windows.Forms.ToolStripMenuItem altaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem altaPeriódicaToolStripMenuItem;
		private Controles.IxraLix.MNSplitButton btnAltas;
		private Controles.IxraLix.MNPanel mnPanelBorde;
		private System.Windows.Forms.Panel pnlBordeGris;
		private System.Windows.Forms.PictureBox btnConfiguracion;
		private Controles.IxraLix.MNSplitButton btnImpagado;
		private System.Windows.Forms.ContextMenuStrip mnuImpagados;
		private System.Windows.Forms.ToolStripMenuItem marcarDesmarcarImpagadoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cambiarEstadoImpagadoToolStripMenuItem;
		private Controles.IxraLix.DaltaVia_WinForms btnFacturarCobros;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuDividirPrevCobro;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.PictureBox btnActualizar;
		private Controles.IxraLix.DaltaVia_WinForms btnWhatsapp;
		private System.Windows.Forms.ToolStripMenuItem mnuCopiarPrevisionOtroAnho;
		private System.Windows.Forms.ToolStripMenuItem mnuCopiarPrevisionEnBloque;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem mnuFacturarNoFacturarCobro;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparatorDiario;
		private System.Windows.Forms.ToolStripMenuItem mnEnviarADiario;
		private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos2;
		private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem mnuVideollamada;
		private System.Windows.Forms.ToolStripMenuItem mnuVideoZoom;
		private System.Windows.Forms.ToolStripMenuItem mnuCobrarConTarjeta;
		private System.Windows.Forms.ToolStripMenuItem mnuCobrarTarjetaCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuCobrarTarjetaWhatsApp;
		private Controles.IxraLix.DaltaVia_WinForms btnSeleccionar;
		private System.Windows.Forms.ToolStripMenuItem actualizarNombreToolStripMenuItem;

		#endregion

		/// <summary>
		/// Backing fields for the layout properties below. Their start values match the
		/// DefaultValue attributes, so the designer writes no value for an unchanged property.
		/// </summary>
		private bool _MostrarBotonConfiguracion = false;
		private bool _MostrarBordes = false;
		private bool _mostrarBotonesGrid = true;
		private Comun.Auxiliar.Disenho.EstiloBotones _EstiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;
		private Comun.Auxiliar.Disenho.PosicionPnlBotones _posicionPnlBotones = Comun.Auxiliar.Disenho.PosicionPnlBotones.Derecha;
		private bool _MostrarBuscador = false;
		private bool _MostrarOpcionListadoMasPestañas = false;

		/// <summary>
		/// Mostrar Botón de configuración
		/// </summary>
		[DefaultValue(false)]
		public bool MostrarBotonConfiguracion
		{
			get
			{
				return _MostrarBotonConfiguracion;
			}
			set
			{
				// The chained assignment stores the value and sets the button's visibility in one
				// step.
				btnConfiguracion.Visible = _MostrarBotonConfiguracion = value;
			}
		}
		[DefaultValue(false)]
		public bool MostrarBordes
		{
			get
			{
				return _MostrarBordes;
			}
			set
			{
				_MostrarBordes = value;
				// OcultarBorde is the inverse of the flag. The 1-pixel padding leaves room for the
				// border, and it drops to 0 when the border is hidden.
				mnPanelBorde.OcultarBorde = !value;
				mnPanelBorde.Padding = value ? new Padding(1) : new Padding(0);
			}
		}

		[DefaultValue(true)]
		public bool MostrarBotonesGrid
		{
			get
			{
				return _mostrarBotonesGrid;
			}
			set
			{
				// Only one of the two button panels is ever visible. SoloImagen uses
				// pnlBotonesImg, and any other style uses the text panel pnlBotones. The value
				// applies only to the chosen panel, and the other panel is always hidden.
				switch (_EstiloBotones)
				{
					case Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen:
						pnlBotonesImg.Visible = value;
						pnlBotones.Visible = false;
						break;
					case Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto:
					default:
						pnlBotones.Visible = value;
						pnlBotonesImg.Visible = false;
						break;
				}

				// Stored last so that EstiloBotones can later replay the same visibility through
				// this setter.
				_mostrarBotonesGrid = value;
			}
		}

		[DefaultValue(Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen)]
		public Comun.Auxiliar.Disenho.EstiloBotones EstiloBotones
		{
			get
			{
				return _EstiloBotones;
			}
			set
			{
				// Acts only on a real change. It re-runs the MostrarBotonesGrid setter with the
				// stored visibility so the panels swap. For example, going from SoloImagen to
				// SoloTexto while visibility is true shows pnlBotones and hides pnlBotonesImg.
				if (_EstiloBotones != value)
				{
					_EstiloBotones = value;
					MostrarBotonesGrid = _mostrarBotonesGrid;
				}
			}
		}

		[DefaultValue(Comun.Auxiliar.Disenho.PosicionPnlBotones.Derecha)]
		public Comun.Auxiliar.Disenho.PosicionPnlBotones posicionPnlBotones
		{
			get
			{
				return _posicionPnlBotones;
			}
			set
			{
				// The new position is stored even when the early return below leaves the layout
				// untouched.
				_posicionPnlBotones = value;
				// Skips all relayout when the application context puts the button bar on top, the
				// control is not in design mode, and pnlBotones has no buttons.
				if (Comun.AppContext.AppContext.BotoneraArriba && !Comun.Auxiliar.Disenho.IsInDesignMode() && pnlBotones.Controls.Count == 0)
					return;
				switch (value)
				{
					// Bottom layout: the buttons run in a horizontal row, each with a top margin
					// of 10 and a right margin of 5. pnlBotones is undocked first so its Height
					// can be set. Fill docking is applied only after pnlBotonera has taken its own
					// height from it. If btnAltas sits in pnlBotones, a 30-pixel button gives 40
					// pixels here and 50 for pnlBotonera.
					case Comun.Auxiliar.Disenho.PosicionPnlBotones.Inferior:
						pnlBotones.Dock = DockStyle.None;
						pnlBotones.Controls.Cast<Control>().ForEach(c => c.Margin = new Padding(0, 10, 5, 0));
						pnlBotones.Height = btnAltas.Height + btnAltas.Margin.Top;
						pnlBotones.FlowDirection = FlowDirection.LeftToRight;
						pnlBotonera.Dock = DockStyle.Bottom;
						pnlBotonera.Height = pnlBotones.Height + 10;
						pnlBotones.Dock = DockStyle.Fill;
						pnlBotonera.AutoScroll = false;
						// Adding the panel to this control's Controls takes it out of its previous
						// parent. SendToBack puts it at the back of the z-order, so WinForms docks
						// it to the bottom edge before the filled siblings take the remaining
						// space.
						Controls.Add(pnlBotonera);
						pnlBotonera.Padding = new Padding(10, 0, 0, 0);
						pnlBotonera.SendToBack();
						pnlBotones.Visible = true;
						break;
					case Comun.Auxiliar.Disenho.PosicionPnlBotones.Derecha:
					default:
						// Right-hand layout: both panels dock right inside mnPanelBorde, the
						// buttons stack top-down, and the image panel is shown.
						pnlBotonera.Dock = DockStyle.Right;
						pnlBotones.Dock = DockStyle.Right;
						pnlBotones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
						mnPanelBorde.Controls.Add(pnlBotonera);
						pnlBotonera.SendToBack();
						pnlBotonesImg.Visible = true;
						break;
				}
			}
		}

		[DefaultValue(false)]
		public bool MostrarBuscador
		{
			get
			{
				return _MostrarBuscador;
			}
			set
			{
				// Chained assignment that stores the flag and toggles the search panel together.
				pnlBuscador.Visible = _MostrarBuscador = value;
			}
		}

		[DefaultValue(false)]
		public bool MostrarOpcionListadoMasPestañas
		{
			get
			{
				return _MostrarOpcionListadoMasPestañas;
			}
			set
			{
				// Chained assignment that stores the flag and shows or hides the view-option
				// buttons. AjustarVisibilidadPestañas reads it to decide whether tabs can be
				// shown.
				_MostrarOpcionListadoMasPestañas = pnlOpciones.Visible = value;
			}
		}

		/// <summary>
		/// Set by every CargarDatos overload. The instancia, numEmpresa, operador and configuracion
		/// properties all read it, so a CargarDatos overload must run before any of them is used.
		/// </summary>
		private Modelo.Contexto.ContextoUsu contexto;
		private Control pnlBotoneraSuperior = null;
		/// <summary>
		/// Starts as Oportunidad. The opportunity overload never changes it, and the other
		/// overloads overwrite it.
		/// </summary>
		private OrigenDatos origen = OrigenDatos.Oportunidad;
		private Modelo.Entidades.oporcli oportunidad = null;
		/// <summary>
		/// Expediente number and year used by the Expediente lookup. They stay -1 unless the
		/// expediente overload sets them.
		/// </summary>
		private int inumexp = -1;
		private int iyear = -1;
		private Modelo.Entidades.IFactura fact = null;
		public bool formaCobroCambiada = false;

		/// <summary>
		/// Assumes the context is a ContextoCom; any other type makes the cast throw.
		/// </summary>
		private string instancia { get { return ((Modelo.Contexto.ContextoCom)contexto).instancia; } }
		private int numEmpresa { get { return contexto.numEmpresa; } }
		private Modelo.Entidades.Operador operador { get { return contexto.operador; } }
		private Modelo.Entidades.config configuracion { get { return contexto.configuracion; } }

		/// <summary>
		/// Respuesta de las opciones seleccionadas por el usuario al far click en la parte superior de la botonera
		/// </summary>
		private Comun.OpcionesRaton.OpcionesRaton OpcionesRaton
		{
			get
			{
				// Built on first read from the current pnlBotoneraSuperior, instancia, numEmpresa
				// and _opcionesTextoExtendido. Later changes to these are not reflected because
				// the instance is cached.
				if (_opcionesRaton == null)
				{
					_opcionesRaton = new Comun.OpcionesRaton.OpcionesRaton(pnlBotoneraSuperior, instancia, numEmpresa, Modelo.Configuracion.Visualizacion.IdPaneles.pnlCobros, _opcionesTextoExtendido);
				}

				return _opcionesRaton;
			}
		}

		/// <summary>
		/// Opciones disponibles antes de cargar las obtenidas de la configuración de los operadores
		/// </summary>
		public Comun.OpcionesRaton.OpcionesRaton OpcionesDisponiblesRaton { get; private set; }

		/// <summary>
		/// Expediente recuperado de bbdd
		/// </summary>
		private Modelo.Entidades.expedien Expediente
		{
			get
			{
				// With Expediente origin the record is fetched once and cached. With Factura
				// origin it is fetched again on every read. With any other origin the cached field
				// is returned as it is, without a lookup.
				if ((_expediente == null && origen == OrigenDatos.Expediente) || origen == OrigenDatos.Factura)
					_expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, false);
				return _expediente;
			}
		}

		private Modelo.Entidades.expedien _expediente = null;

		private bool economicoFicha
		{
			get
			{
				// True only for the client and expediente views. It drives the visibility of the
				// print, mail and collect buttons.
				return origen == OrigenDatos.Cliente || origen == OrigenDatos.Expediente;
			}
		}

		private int anhoEjercici
		{
			get
			{
				// Computed once and cached as soon as it is positive.
				if (_anhoEjercici > 0) return _anhoEjercici;

				// Uses the loaded ejercicio, which only the invoice overload sets. Otherwise it
				// asks the service for the last available fiscal year based on the current year.
				// If the result is 0 or below, it falls back to the current calendar year.
				if (ejercicio != null)
					_anhoEjercici = ejercicio.Ejercici;
				else
					_anhoEjercici = Modelo.Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, DateTime.Now.Year);

				if (_anhoEjercici <= 0)
					_anhoEjercici = DateTime.Now.Year;

				return _anhoEjercici;
			}
		}
		private int _anhoEjercici = -1;

		bool esOportunidad
		{
			get
			{
				// Only the opportunity overload assigns oportunidad, so this is false in every
				// other view.
				return oportunidad != null;
			}
		}

		/// <summary>
		/// Total de los importes mostrados
		/// </summary>
		public decimal Total
		{
			get
			{
				// Recomputed on every read by calling Compute with "total" and these fixed
				// arguments.
				return Compute("total", false, true, "");
			}
		}

		public ContextMenuStrip MenuContextualRejilla { get; private set; }

		private string tipocli
		{
			get
			{
				// Returns "alumno" for two program versions and "paciente" for a third. For any
				// other version it returns whatever _tipocli already holds.
				if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.PriveLin)
				{
					_tipocli = "alumno";
					return _tipocli;
				}
				else if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.DORBEVAN)
				{
					_tipocli = "alumno";
					return _tipocli;
				}
				else if (Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.WELBETEC)
				{
					_tipocli = "paciente";
					return _tipocli;
				}
				return _tipocli;
			}
		}

		private string _tipocli = "";

		public bool CobroCambiado { get; set; }

		/// <summary>
		/// factura is set by the expediente and invoice overloads. tipoFactura and ejercicio are
		/// set only by the invoice overload.
		/// </summary>
		private Modelo.Entidades.IFactura factura;
		private int icodcli;
		private Modelo.Entidades.clientes cliente;
		private Modelo.Entidades.clientes clienteaFactu;
		private Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipoFactura;
		private Modelo.Entidades.ejercici ejercicio;
		private Modelo.Servicios.ServicioFacturacion.ClaseCuenta tipo;
		private bool esCobros;

		/// <summary>
		/// Collections helper recreated by every overload. Only the invoice overload passes it a
		/// client.
		/// </summary>
		private Comun.Facturas.Clases.AuxCobros _gestionCobros;

		private string[] _opcionesTextoExtendido;

		#region Variables rejilla
		
		private Comun.OpcionesRaton.OpcionesRaton _opcionesRaton;

		#endregion

		/// <summary>
		/// Stays false except when the invoice overload loads a proforma with no invoiced parts.
		/// </summary>
		private bool modificable = false;

		/// <summary>
		/// Visibilidad del menú contextual a nivel externo
		/// </summary>
		private bool _mostrarMenuContextual = true;

		/// <summary>
		/// Clave base para guardar y recuperar la configuración
		/// </summary>
		private string CLAVEREGISTROBASE => string.Format("Comun\\PrevCobros\\{0}", origen);

		/// <summary>
		/// Clave para guardar de para recuperar la configuración de la rejilla
		/// </summary>
		private string CLAVEREGISTROGRID => $"{CLAVEREGISTROBASE}\\grid";

		/// <summary>
		/// Clave para guardar de para recuperar la configuración de los filtros
		/// </summary>
		private string CLAVEREGISTROFILTRO => $"{CLAVEREGISTROBASE}\\pnlFiltro";

		/// <summary>
		/// Indica si solo puede seleccionarse un cobro
		/// </summary>
		[DefaultValue(false)]
		[System.ComponentModel.Browsable(false)]
		public bool ModoSeleccionCobro { get; set; }

		/// <summary>
		/// Data the grid shows.
		/// </summary>
		private DataTable previsiones;

		private bool rejillaInicializada = false;
		private bool filtroInicializado = false;
		private bool indicadoresInicializados = false;

		/// <summary>
		/// Default view, replaced by the stored setting in OpcionesVisualizacion.
		/// </summary>
		private Comun.Auxiliar.Disenho.ETipoVista TipoVista = Comun.Auxiliar.Disenho.ETipoVista.SoloRejilla;

		public event CobroSeleccionadoHandler cobroSeleccionado;

		#region Constructores
		public pnlPrevCobro()
		{
			InitializeComponent();
		}
		#endregion
		#region Procedimientos públicos
		/// <summary>
		/// Carga los datos de la oportunidad indicada
		/// </summary>
		/// <param name="oportunidad">Oportunidad a cargar sus previsiones de cobro</param>
		public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, Modelo.Entidades.oporcli oportunidad)
		{
			this.contexto = contexto;
			this.oportunidad = oportunidad;
			Inicializar();
			// The client is looked up only when the opportunity carries a positive client code;
			// otherwise cliente keeps its earlier value.
			if (oportunidad.icodcli > 0)
			{
				cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, oportunidad.icodcli, false);
			}
			pnlBotonesImg.Visible = true;

			_gestionCobros = new Comun.Facturas.Clases.AuxCobros(contexto, false, null);

			CargarPrevisiones(-1);

			// Among the four overloads, only this one applies the visibility rules here. Because
			// origen stays Oportunidad, economicoFicha is false: printing and mail are hidden, and
			// btnCobrar shows only if esCobros is already true.
			OpcionesVisibilidadBotones();
		}

		/// <summary>
		/// Carga los datos de los cobros de un cliente
		/// </summary>
		public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, Modelo.Entidades.clientes cliente)
		{
			this.contexto = contexto;
			this.cliente = cliente;
			// Inicializar reads only the operator, so calling it before origen is set does not
			// affect it.
			Inicializar();

			origen = OrigenDatos.Cliente;

			_gestionCobros = new Comun.Facturas.Clases.AuxCobros(contexto, false, null);

			// Client and expediente views stack the indicators vertically and shrink the totals
			// panel to match.
			pnlIndicadoresPie.OrientacionHorizontal = false;
			pnlTotales.Height = PNL_INDICADORES_V_HEIGHT;

			pnlBotonesImg.Visible = true;
			CargarPrevisiones(-1);
		}

		/// <summary>
		/// Carga los datos de los cobros de un expediente
		/// </summary>
		public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, int inumexp, int iyear, Modelo.Entidades.IFactura factu = null, bool esCobro = false)
		{
			this.contexto = contexto;
			this.inumexp = inumexp;
			this.iyear = iyear;
			this.factura = factu;
			esCobros = esCobro;

			// A collections load is treated as the Factura origin, which also makes Expediente
			// re-query on every read.
			if (esCobro)
				origen = OrigenDatos.Factura;
			else
				origen = OrigenDatos.Expediente;

			Inicializar();
			// The invoice-billing button appears only when no invoice was passed in.
			btnFacturarCobros.Visible = factura == null;
			_gestionCobros = new Comun.Facturas.Clases.AuxCobros(contexto, false, null);

			pnlIndicadoresPie.OrientacionHorizontal = false;
			pnlTotales.Height = PNL_INDICADORES_V_HEIGHT;
			CargarPrevisiones(-1);
		}

		/// <summary>
		/// Carga los datos de los cobros de una factura
		/// </summary>
		public void CargarDatos(Modelo.Contexto.ContextoUsu contexto, Modelo.Entidades.IFactura factura, int ejercicio, bool esCobro = false, Modelo.Entidades.clientes cli = null)
		{
			// Invoice views hide the external context menu.
			_mostrarMenuContextual = false;
			this.contexto = contexto;
			this.factura = factura;
			cliente = cli;
			Inicializar();

			// An official invoice maps to OFICIAL. Any other IFactura is treated as a proforma,
			// and its tipoprof is cast to ClaseCuenta.
			tipoFactura = factura is Modelo.Entidades.facturas ? Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL : (Modelo.Servicios.ServicioFacturacion.ClaseCuenta)((Modelo.Entidades.proforma)factura).tipoprof;

			this.ejercicio = Modelo.Factorias.Servicios.ServicioComun.buscarEjercici(instancia, numEmpresa, ejercicio);
			origen = OrigenDatos.Factura;


			esCobros = esCobro;

			_gestionCobros = new Comun.Facturas.Clases.AuxCobros(contexto, false, cliente);

			if (factura is Modelo.Entidades.proforma)
			{
				string mensaje;
				// A proforma with invoiced parts becomes read-only and loses its image buttons.
				// The returned message is not used here.
				modificable = !Modelo.Factorias.Servicios.ServicioFacturacion.esProformaConPartesFacturadas(instancia, numEmpresa, (Modelo.Entidades.proforma)factura, out mensaje);
				if (!modificable)
					pnlBotonesImg.Visible = false;
			}

			pnlIndicadoresPie.Visible = false;
			// The button bar appears only for invoices whose origen is "cli".
			pnlBotonera.Visible = factura.origen == "cli";
			// In collections mode the text buttons replace the image buttons, overriding what the
			// proforma check did.
			if (esCobros)
			{
				pnlBotonesImg.Visible = false;
				pnlBotones.Visible = true;
			}
			else
				pnlBotonesImg.Visible = true;

			// An invoice is always supplied here, so the invoice-billing button ends up hidden.
			btnFacturarCobros.Visible = factura == null;
			pnlTotales.Visible = false;
			CargarPrevisiones(-1);
		}
		#endregion

		private void Inicializar()
		{
			Modelo.Entidades.Operador operadorConf = operador;
			// Hides btnCobrar2 when the operator's bocultarbtncobrar flag is 1. A null operator
			// makes the comparison false, so the button stays visible.
			btnCobrar2.Visible = !(operadorConf?.bocultarbtncobrar == 1);
		}

		private void AjustarVisibilidadPestañas()
		{
			// With the option off, the tabs are always hidden. Otherwise the concepts tab is
			// hidden, the view buttons are highlighted to match TipoVista, and the tabs show only
			// in RejillaYPestañas mode.
			if (!MostrarOpcionListadoMasPestañas)
			{
				Comun.Auxiliar.Disenho.MostrarPestañas(false, split, tabPestañas);
			}
			else
			{
				tabConceptos.PageVisible = false;
				Comun.Auxiliar.Disenho.SetBotonSeleccionadoPestañas(TipoVista, btnSoloRejilla, btnRejillaPestañas, btnSeleccionMultiple);
				btnConfiguracion.Image = Comun.Properties.Resources.configuración;
				btnActualizar.Image = Comun.Properties.Resources.refrescar;
				Comun.Auxiliar.Disenho.MostrarPestañas(TipoVista == Comun.Auxiliar.Disenho.ETipoVista.RejillaYPestañas, split, tabPestañas,CLAVEREGISTROBASE);
			}
		}

		private void OpcionesVisibilidadBotones()
		{
			// 1. Botones visibles según el origen de datos
			btnSeleccionar.Visible = ModoSeleccionCobro;

			btnImprimir.Visible = economicoFicha;
			btnCorreo.Visible = economicoFicha;

			// Collecting is offered in the client and expediente views, or whenever collections
			// mode is on.
			btnCobrar.Visible = (economicoFicha || esCobros);

			// Each chained assignment shows or hides a menu item together with its separator,
			// based on the configuration.
			mnuCorreoValoracion.Visible = mnuCorreoSep.Visible = configuracion.VerValoracionesServicio(operador);
			mnuCorreoInterno.Visible = mnuCorreoSep2.Visible = configuracion.bVerMensajesInternos;

			mnEnviarADiario.Visible = toolStripSeparatorDiario.Visible = configuracion.bverContPGC == 1;
		}

		private void CargarBotonesPorSeleccion()
		{
			// Mail and WhatsApp are enabled only when exactly one row is selected. No selection or
			// a multiple selection disables both.
			bool esUnaSelect = gridDatos.SelectedRows.Count == 1;
			btnCorreo.Enabled = esUnaSelect;
			btnWhatsapp.Enabled = esUnaSelect;
		}

		private void OpcionesVisualizacion()
		{
			if (!MostrarBotonesGrid)
			{
				pnlBotonera.Visible = false;
			}
			else
			{
				// Uses the same operator flag as Inicializar, but applies it to the button that
				// matches the current style.
				bool visible = !(operador?.bocultarbtncobrar == 1);

				if (_EstiloBotones == Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto)
					btnCobrar.Visible = visible;
				else
					btnCobrar2.Visible = visible;
			}
			Comun.Auxiliar.Disenho.AjustarPanelBotones(_EstiloBotones, pnlBotonera, pnlBotones, pnlBotonesImg.Width);

			//botones de cambio de estilo de visualización de la rejilla
			TipoVista = Comun.Auxiliar.Disenho.CargarTipoVista(CLAVEREGISTROBASE);
			AjustarVisibilidadPestañas();

			// Tab data is loaded only when the restored view actually shows the tabs.
			if (TipoVista == Comun.Auxiliar.Disenho.ETipoVista.RejillaYPestañas)
				CargarDatosPestañaSeleccionada();
		}
	}
}
