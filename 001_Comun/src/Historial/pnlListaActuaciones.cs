#define TODO_EN_WORD
#define ENVIAR_CORREOS
#define FIRMAR_DIGITALMENTE
#define VIA_REPORT

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Web;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Historial.Auxiliar;
using Controles.Auxiliar;
using Controles.IxraLix;
using DevExpress.Utils.Behaviors;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using Microsoft.Office.Interop.Word;
using Modelo;
using Modelo.Clases;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioHistorial;
using Word = Microsoft.Office.Interop.Word;
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using Controles;
using PlantillasPDF;
using Comun.Agenda;

#if VIA_REPORT
#endif

namespace Comun.Historial
{
	using static Modelo.Factorias.Servicios;
	public partial class pnlListaActuaciones : Controles.IxraLix.MNUserControl
	{
		//Columnas de grid
		private const string COLUMNA_SELECCION_MULTIPLE = "mnsel";
		private const string COLUMNA_NOTAS = "notas";
		private const string COLUMNA_NOTAS_IMG = "ImgNotas";
		private const string COLUMNA_DFECHAACT = "dfechaact";
		private const string COLUMNA_HORA_INICIO_TRATAMIENTO = "horainiact";

		// Columnas de datos (típicas de las consultas de vistur / vactuacione / vacinco / vacexp / voportunidades)
		private const string COLUMNA_IDACT = "idAct";
		private const string COLUMNA_DESCRIPCION = "sactuacion";
		private const string COLUMNA_TIEMPO_ESTADO = "tiempoEstado";
		private const string COLUMNA_HORA_ESTADO = "horaEstado";
		private const string COLUMNA_DISPONIBLE = "disponible";
		private const string COLUMNA_ID_ESTADO_CITA = "idEstadoCita";
		private const string COLUMNA_TIEMPO_ESTADOS_CITA = "tiempoTotalEstados";

		private const string COLUMNA_ACTUREALIZADA = "acturealizada";

		/// <summary>
		/// Indica si solo se cargarán los datos a partir de la fecha de la última factura. Si busca el contador solo a partir de la última factura.
		/// </summary>
		public bool soloRecobros = false;

		private FlowLayoutPanel panelMaximizar;
		private bool mostrarEstadosCita;
		private Dictionary<int, string> NotasCacheadas = new Dictionary<int, string>();
		int linea = 0;
		DateTime fechaActu;
		public string idAct;
		int inumexp;
		int iyear;
		DataTable _datos;

		int icodcliRelExp;
		/// <summary>
		/// Se usa para guardar el valor de si lo que estamos contemplando es una factura, no un expediente
		/// </summary>
		private bool esFactura = false;
		/// <summary>
		/// Se usa para guardar el valor de si lo que estamos contemplando es una historia de clinica, o un paciente, no un expediente
		/// </summary>
		private bool esHistoriaClinica = false;
		/// <summary>
		/// Si se quiere, cuando se cree una nueva actuación reemplazar la ficha de este control por la nueva ficha.
		/// El control en el que se muestra la ficha.
		/// </summary>
		public Action<Modelo.Entidades.oporcli> ActualizarPadre;

		public Action GuardarOportunidad = delegate () { };

		/// <summary>
		/// Raised after an action of the list is created, changed or deleted from this panel.
		/// </summary>
		public event EventHandler handlerActuacionModificada;

		protected void OnActuacionModificada()
		{
			handlerActuacionModificada?.Invoke(this, EventArgs.Empty);
		}

		public Action EstablecerIdsClases = delegate () { };

		private Modelo.Contexto.ContextoUsu contexto;
		private Comun.OpcionesRaton.OpcionesRaton _opcionesRaton;
		private PersoCamposManager persoCamposManager;

		Controles.IxraLix.GarraNix _currentGrid;
		private const string CLAVE_REJILLA = "grid";
		private const string CLAVE_REJILLA_TRATAMIENTO = "grid_tratamiento";
		private const string CLAVE_FILTROS = "filtros";
		private const string CLAVE_SPLITTER_NOTAS = "splitter_notas";
		private const string CLAVE_INDICADORES = "indicadoreshistorial";
		private List<expedien> _cacheExpedientes;
		private List<clientes> _cacheClientes;
		private AuxRejillaDatosAsociados datosAsociados;
		TipoVistaHistorial _tipoVista;
		Modelo.Servicios.ServicioHistorial.ServicioHistorial.Orden OrdenDfechaactDatosCargados;
		RichEditControl _txtHisClinicaNotas;
		bool? _desdePestañaAgenda;
		// KEY: código del cliente; VALOR: Lista de PersoValores en la que se almacenan los valores de los campos del cliente con los que se cargan los formularios/
		//campos perso. Antes de serializar la actuación, en PnlGeneral miramos si tiene valores en esta variable. Si es así trabajaremos con ella. De el caso de que
		// no se encuentre en la variable, habrá que recurrir a la serialización.
		private Dictionary<int, List<persoValores>> persoValoresSegcli = null;
		// KEY: código del expediente; VALOR: Lista de PersoValores en la que se almacenan los valores de los campos del expediente con los que se cargan los formularios/
		//campos perso. Antes de serializar la actuación, en PnlGeneral miramos si tiene valores en esta variable. Si es así trabajaremos con ella.De el caso de que
		// no se encuentre en la variable, habrá que recurrir a la serialización.
		private Dictionary<int, List<persoValores>> persoValoresSegexp = null;

		private const short MAX_ALTO = 90;
		private System.Windows.Forms.ToolTip ToolTip;
		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private Controles.IxraLix.MNPanel pnlContenido;
		private Controles.IxraLix.MNSplitContainer splitGridNotas;
		private System.Windows.Forms.Panel pnlGrid;
		private Controles.IxraLix.GarraNix gridTratamientos;
		private Controles.IxraLix.GarraNix gridActuaciones;
		private pnlNotas pnlNotas;
		private System.Windows.Forms.Panel pnlFiltros;
		private System.Windows.Forms.Panel pnlSuperior;
		private Controles.IxraLix.MNTabControl tabPestaña;
		private pnlFiltroMultiple pnlFiltro;
		private System.Windows.Forms.FlowLayoutPanel flpBotones;
		private System.Windows.Forms.PictureBox btnRejillaFiltro;
		private System.Windows.Forms.PictureBox btnNotasFiltro;
		private System.Windows.Forms.PictureBox btnBotones;
		private System.Windows.Forms.Panel pnlScroll;
		private System.Windows.Forms.FlowLayoutPanel pnlBotonesGridImagen;
		private System.Windows.Forms.FlowLayoutPanel pnlBotonesGrid;
		private Controles.IxraLix.DaltaVia_WinForms btnRecomendadorHorario;
		private Controles.IxraLix.DaltaVia_WinForms btnAltas;
		private Controles.IxraLix.DaltaVia_WinForms btnBajas;
		private Controles.IxraLix.DaltaVia_WinForms btnModificar;
		private Controles.IxraLix.DaltaVia_WinForms btnDocumentos;
		private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos;
		private Controles.IxraLix.DaltaVia_WinForms btnLinks;
		private Controles.IxraLix.DaltaVia_WinForms btnFiltrar;
		private Controles.IxraLix.DaltaVia_WinForms btnImportar;
		private System.Windows.Forms.PictureBox btnIrAHistorial;
		private System.Windows.Forms.Panel pnlFiltroBotones;
		private System.Windows.Forms.ContextMenuStrip menuContextualVistaNotas;
		private System.Windows.Forms.ToolStripMenuItem mnuAltaActuacionVistaNotas;
		private System.Windows.Forms.ToolStripMenuItem mnuAltaActuacionRapidaVN;
		private System.Windows.Forms.ToolStripMenuItem mnuBajaActuacion;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem mnuMarcarRealizada;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuaciones;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuCliente;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuPotencial;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuTrabajador;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuTercero;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuAlumno;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuPaciente;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuCompania;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuMutua;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuProveedor;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuMascotaOTutor;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuVoluntario;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuFinanciador;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuTerceraEdad;
		private System.Windows.Forms.ToolStripMenuItem menuTraspasarActuExpediente;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuaciones;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuCliente;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuPotencial;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuTrabajador;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuTercero;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuAlumno;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuPaciente;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuCompania;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuMutua;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuProveedor;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuMascotaOTutor;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuVoluntario;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuFinanciador;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuTerceraEdad;
		private System.Windows.Forms.ToolStripMenuItem menuCopiarActuExpediente;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem mnuDepurar;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem mnuBuscar;
		private System.Windows.Forms.ContextMenuStrip mnuClickDerecho;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreo;
		private System.Windows.Forms.ToolStripMenuItem nuevoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem conPlantillaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem mnuValoracion;
		private System.Windows.Forms.ToolStripMenuItem mnuActualizarUsuario;
		private System.Windows.Forms.ToolStripMenuItem mnuDepurarCampo;
		private System.Windows.Forms.ToolStripMenuItem mnuAsociarABono;
		private System.Windows.Forms.ToolStripMenuItem mnuMoverActuacionesPeridodicas;
		private System.Windows.Forms.ContextMenuStrip menuBotonTab;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaListado;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaListadoNotas;
		private System.Windows.Forms.ToolStripMenuItem mnuVistaNotas;
		private System.Windows.Forms.ContextMenuStrip menuClickDerechoSesionFormativa;
		private System.Windows.Forms.ToolStripMenuItem mnuAltaHorario;
		private System.Windows.Forms.ToolStripMenuItem mnuBajaHorario;
		private System.Windows.Forms.ToolStripMenuItem mnuAltaActuacionRapida;
		private System.Windows.Forms.ToolStripMenuItem mnuAltaActuacionCompleta;
		private Controles.IxraLix.MNFlowLayoutPanel flpBotonesOcultos;
		private System.Windows.Forms.ToolStripMenuItem menuZalvaZa;
		private System.Windows.Forms.ToolStripMenuItem menuNotifNuevo;
		private System.Windows.Forms.ToolStripMenuItem menuNotifAdjFicha;
		private System.Windows.Forms.ToolStripMenuItem menuNotifAdjActu;
		private System.Windows.Forms.ToolStripSeparator separador21;
		private System.Windows.Forms.ToolStripMenuItem menuTrasAdjFicha;
		private System.Windows.Forms.ToolStripMenuItem menuTrasAdjActu;
		private System.Windows.Forms.ToolStripSeparator separadorLexnet;
		private System.Windows.Forms.ToolStripMenuItem menuLexnet;
		private System.Windows.Forms.ToolStripMenuItem escritoDeTrámiteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iniciadorDeAsuntoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iniciadorDeEjecuciónToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem recursoDeQuejaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem personaciónToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem defensaArt8002LECrToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem recursoDeCasaciónAlTSToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuEnviarActuacion;
		private Controles.IxraLix.MNSplitButton btnEnviarCorreo;
		private System.Windows.Forms.ContextMenuStrip menuOpcionesCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuNuevoCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoPlantilla;
		private System.Windows.Forms.ToolStripSeparator sepCorreo;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoValoracion;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoActuacion;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem mnuCorreoPlantillaAdj;
		private System.Windows.Forms.ToolStripMenuItem conPlantillaYAdjuntosToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuMensajeInterno;
		private System.Windows.Forms.ToolStripMenuItem mnuMensajeInternoDer;
		private ResumenPanelHisto resumenPanelHisto1;
		private Controles.IxraLix.DaltaVia_WinForms btnAltas2;
		private Controles.IxraLix.DaltaVia_WinForms btnBajas2;
		private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
		private Controles.IxraLix.DaltaVia_WinForms btnEnviarCorreo2;
		private Controles.IxraLix.DaltaVia_WinForms btnRecomendadorHorario2;
		private Controles.IxraLix.DaltaVia_WinForms btnDocumentos2;
		private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos2;
		private Controles.IxraLix.DaltaVia_WinForms btnLinks2;
		private Controles.IxraLix.DaltaVia_WinForms btnFiltrar2;
		private Controles.IxraLix.DaltaVia_WinForms btnImportar2;
		private Controles.IxraLix.DaltaVia_WinForms btnMaximizar;
		private System.Windows.Forms.Panel pnlIndicadores;
		private System.Windows.Forms.Panel pnlBordeGris;
		private System.Windows.Forms.Panel pnlOpcionesExternas;
		private System.Windows.Forms.ContextMenuStrip mnuFavoritosLateral;
		private Controles.IxraLix.DaltaVia_WinForms btnFavoritos;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.Panel pnlTop;
		private Controles.IxraLix.MNPanel pnlBotones;
		private Controles.IxraLix.DaltaVia_WinForms btnWhatsapp;
		private System.Windows.Forms.ToolStripSeparator sepMarcarLeido;
		private System.Windows.Forms.ToolStripMenuItem mnuMarcarLeido;
		private Comun.Agenda.pnlEstadosCita pnlEstadosCita1;
		private Controles.IxraLix.DaltaVia_WinForms btnActuacionesAgenda;

		private int Inumexp
		{
			get
			{
				return EsOportunidad ? ((Modelo.Entidades.IOpor)oportunidad).icodcli : inumexp;
			}
		}

		private int Iyear
		{
			get
			{
				return EsCliente || EsOportunidad ? -1 : iyear;
			}
		}

		/// <summary>
		/// Menu contextual personalizado para la rejilla.
		/// Contiene el menú contextual para las notas, y el menú contextual para la rejilla de actuaciones
		/// </summary>
		public ContextMenuStrip MenuContextualRejilla { get; set; }

		#region Placeholders
		/// <summary>
		/// Pestaña en la que se encuentra la tabla
		/// </summary>
		private XtraTabWithButtons.XtraTabPageDescendant ParentTab { get; set; }

		private Controles.IxraLix.MNTabControl ParentTabControl { get; set; }

		private string ClaveRegistroParentTabControl { get; set; }
		#endregion

		#region Propiedades		
		private bool EsCliente { get { return iyear == -1 && !HistorialExpedienteEnCliente; } }
		private bool EsExpediente { get { return iyear > 0 && inumexp > 0; } }
		private bool ContieneExpedientes
		{
			get
			{
				return ((DataGridView)getCurrentGrid()).Columns.Cast<DataGridViewColumn>().Any(c => c.Name == "iyear") &&
					   ((DataGridView)getCurrentGrid()).SelectedRows.Cast<DataGridViewRow>().Any(r => (r.Cells["iyear"].Value != DBNull.Value) && (System.Convert.ToInt32(r.Cells["iyear"].Value) > 0));
			}
		}
		private bool EsOportunidad { get { return iyear == -2; } }
		private string instancia { get { return ((Modelo.Contexto.ContextoCom)contexto).instancia; } }
		private int numEmpresa { get { return contexto.numEmpresa; } }
		private Operador operador { get { return contexto?.operador; } }
		private config configuracion { get { return contexto.configuracion; } }

		public bool VerCampoTarifa
		{
			get { return EsCliente && !esTipoAgenda() && configuracion.MostrarGestionTarifas; }
		}

		private Comun.OpcionesRaton.OpcionesRaton OpcionesDisponiblesRaton
		{
			get
			{
				if (_opcionesRaton == null)
					_opcionesRaton = new Comun.OpcionesRaton.OpcionesRaton(instancia, numEmpresa, Modelo.Configuracion.Visualizacion.IdPaneles.pnlHistorial, getOpcionesMenu());
				return _opcionesRaton;
			}
		}

		/// <summary>
		/// Panel de resumen en la parte inferior de las actuaciones.
		/// </summary>
		private Panel panelResumen
		{
			get
			{
				if (_panelResumen == null)
				{
					_panelResumen = new System.Windows.Forms.Panel();
					_panelResumen.Dock = System.Windows.Forms.DockStyle.Bottom;
					_panelResumen.Location = new System.Drawing.Point(0, 0);
					_panelResumen.Name = "panelResumen";
					_panelResumen.Size = new System.Drawing.Size(0, 30);
					_panelResumen.Visible = true;
					_panelResumen.Controls.Add(resumenPanelHisto1);

					// Limpio el color que se le dá al panel a través del diseñador...
					_panelResumen.BackColor = Color.FromArgb(225, 225, 255);

					_panelResumen.AutoSize = true;
					_panelResumen.MaximumSize = new System.Drawing.Size(0, 30);
				}
				return _panelResumen;
			}
		}

		internal string ActuacionPredef
		{
			get
			{
				if (_ActuacionPredef == null)
				{
					List<combovaloresusu> CombovaloresUsu = new List<combovaloresusu>();

					CombovaloresUsu = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, "controlasistencia", "tipoact");
					if (CombovaloresUsu.Count > 0)
						_ActuacionPredef = CombovaloresUsu[0].valor;
					if (string.IsNullOrEmpty(_ActuacionPredef))
						_ActuacionPredef = "Acción Formativa";
				}
				return _ActuacionPredef;
			}
		}

		public Controles.IxraLix.GarraNix getCurrentGrid()
		{
			return _currentGrid == null ? gridActuaciones : (Controles.IxraLix.GarraNix)_currentGrid;
		}

		private void setCurrentGrid(GarraNix grid)
		{
			_currentGrid = grid;
			// Cambiar la visibilidad de los DataGridView		
			gridTratamientos.Visible = grid == gridTratamientos;
			gridActuaciones.Visible = !(grid == gridTratamientos);
		}

		public Modelo.Entidades.expedien expediente
		{
			get
			{
				if (_expediente == null && !EsCliente && !EsOportunidad && !esFactura && !esHistoriaClinica && !HistorialExpedienteEnCliente)
				{
					_expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear);
				}
				else if (HistorialExpedienteEnCliente)
				{
					// En el caso de que en la ficha del cliente en la pestaña de actuaciones estén activos 

					// los checks Expedientes, el control no carga el expediente.

					int iNumExp = getValorColumnaFilaSeleccionado("codigo", -1);
					int iYear = getValorColumnaFilaSeleccionado("iyear", -1);

					_expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, iNumExp, iYear);
				}
				return _expediente;
			}
		}

		public Modelo.Entidades.clientes cliente
		{
			get
			{
				if (_cliente == null && esTipoCliente())
				{
					_cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, inumexp);
				}
				return _cliente;
			}
		}

		public clientes clienteAvisos
		{
			get
			{
				if (_clienteAvisos == null)
				{
					if (cliente != null)
						_clienteAvisos = cliente;
					else if (expediente != null && expediente.codcliente.HasValue)
						_clienteAvisos = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, expediente.codcliente.Value, false);
				}
				return _clienteAvisos;
			}
		}

		public Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente
		{
			get
			{
				if (cliente != null)
					return Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente);
				else
					return Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.ninguno;
			}
		}

		/// <summary>
		/// Columnas de la rejilla que no se copiaran al traspasar/copiar actuaciones entre clientes/expedientes
		/// </summary>
		public List<string> ColumnasIgnorarTraspasoCopia
		{
			get;
			set;
		}

		public System.Data.DataTable JuzgadosExpediente
		{
			get
			{
				if (_dtJuzgadosExpediente == null && !EsCliente && !EsOportunidad)
				{
					_dtJuzgadosExpediente = Modelo.Factorias.Servicios.ServicioJuzgados.obtenerJuzgadosExpediente(instancia, numEmpresa, inumexp, iyear);
					_dtJuzgadosExpediente.DefaultView.Sort = "codjuzga";
				}
				return _dtJuzgadosExpediente;
			}
		}

		public oporcli oportunidad
		{
			get
			{
				if (_oportunidad == null && EsOportunidad)
				{
					_oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, inumexp);
				}
				return _oportunidad;
			}
		}

		/// <summary>
		/// Código del cliente anterior de la oportunidad
		/// </summary>
		private int IcodcliOportunidad
		{
			get { return ((Modelo.Entidades.IOpor)oportunidad)?.icodcli ?? -1; }
		}

		/// <summary>
		/// Indica si la pestaña activa es la de tratamiento
		/// </summary>
		/// <returns></returns>
		public bool esTratamientoTab()
		{
			bool esTratamientoTb = EsPaciente(false) && tabPestaña.SelectedTabPage.Text == HISTORIAL_ODONTOGRAMA;
			return esTratamientoTb;
		}

		public bool esAgrupadaPor
		{
			get
			{
				if (!_esAgrupada.HasValue)
					_esAgrupada = System.Convert.ToBoolean(operador.bpestanaagrupadahist ?? 0);
				return _esAgrupada ?? false;
			}
			internal set { _esAgrupada = value; }
		}
		private bool mostrarFiltroDiagnostico
		{
			get
			{
				return ((tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente && configuracion.bVerDiagnosticos_Paciente) ||
						(tipoCliente == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno && configuracion.bVerDiagnosticos_Alumno));
			}
		}

		/// <summary>
		/// Útil para cargar la página en función de la ficha a la que pertenece.
		/// </summary>
		public Modelo.Gestor.ModulosControl modulo { get; set; }

		/// <summary>
		/// Límite de actuaciones a mostrar en la rejilla de visturActuaciones.
		/// </summary>
		[DefaultValue(0)]
		public int LimiteActuacionesMostrar
		{
			get { return _LimiteActuacionesMostrar; }
			set
			{
				_LimiteActuacionesMostrar = value;
				if (value > 0)
					FiltrarEnSql = true;
			}
		}

		/// <summary>
		/// Indica si el LimiteActuacionesMostrar se aplicará en el WHERE en SQL o como Parámetro
		/// </summary>
		[DefaultValue(false)]
		public bool FiltrarEnSql
		{ get; set; }

		private List<expedien> CacheExpedientes
		{
			get
			{
				if (_cacheExpedientes == null)
					CargarExpedientes();
				return _cacheExpedientes;
			}
		}

		private List<clientes> CacheClientes
		{
			get
			{
				if (_cacheClientes == null)
					CargarClientes();
				return _cacheClientes;
			}
		}
		private bool ColumnasEstadoCitaVisibles
		{
			get
			{
				return _columnasEstados?.Count > 0
					&& ((DataGridView)getCurrentGrid())?.Columns.Cast<DataGridViewColumn>().Any(x => x.Visible && _columnasEstados.Contains(x.Name)) == true;
			}
		}
		/// <summary>
		/// Indica si actualizar y recargar siempre del datatable siempre aún no habiendo cambiado los criterios de filtrado/ordenacion/agrupación.
		/// </summary>
		[DefaultValue(false)]
		public bool RecargarSiempre { get; set; }

		[DefaultValue(Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen)]
		public Comun.Auxiliar.Disenho.EstiloBotones EstiloBotonesGrid
		{
			get { return _estiloBotonesGrid; }
			set
			{
				if (!value.Equals(_estiloBotonesGrid))
				{
					_estiloBotonesGrid = value;
					MostrarBotonesGrid = _mostrarBotonesGrid;
				}
			}
		}

		[DefaultValue(false)]
		public bool MostrarBordes
		{
			get { return _MostrarBordes; }
			set
			{
				_MostrarBordes = value;
				pnlContenido.OcultarBorde = !value;
				pnlBordeGris.Visible = value;
				pnlContenido.Padding = value ? new Padding(1) : new Padding(0);
			}
		}

		[DefaultValue(true)]
		public bool MostrarBotonesGrid
		{
			get { return _mostrarBotonesGrid; }
			set
			{
				switch (_estiloBotonesGrid)
				{
					case Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen:
						pnlBotonesGridImagen.Visible = value;
						pnlBotonesGrid.Visible = false;
						break;
					case Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto:
					default:
						pnlBotonesGrid.Visible = value;
						pnlBotonesGridImagen.Visible = false;
						break;
				}
				_mostrarBotonesGrid = value;
			}
		}

		[DefaultValue(true)]
		public bool MostrarBotonAdjuntos
		{
			get { return _mostrarBotonAdjuntos; }
			set
			{
				btnAdjuntos.Visible = value;
				btnAdjuntos2.Visible = value;
				_mostrarBotonAdjuntos = value;
			}
		}

		[DefaultValue(true)]
		public bool MostrarBotonBuscar
		{
			get { return _MostrarBotonBuscar; }
			set
			{
				btnFiltrar.Visible = value;
				btnFiltrar2.Visible = value;
				_MostrarBotonBuscar = value;
			}
		}

		[DefaultValue(true)]
		public bool MostrarBotonCorreo
		{
			get { return _MostrarBotonCorreo; }
			set
			{
				btnEnviarCorreo.Visible = value;
				btnEnviarCorreo2.Visible = value;
				_MostrarBotonCorreo = value;
			}
		}

		[DefaultValue(false)]
		public bool MostrarBotonDocumentos
		{
			get { return _mostrarBotonDocumentos; }
			set
			{
				btnDocumentos.Visible = value;
				btnDocumentos2.Visible = value;
				_mostrarBotonDocumentos = value;
			}
		}

		[DefaultValue(true)]
		public bool MostrarBotonLinks
		{
			get { return _mostrarBotonLinks; }
			set
			{
				btnLinks.Visible = value;
				btnLinks2.Visible = value;
				_mostrarBotonLinks = value;
			}
		}

		[DefaultValue(true)]
		public bool FiltroEstatico
		{
			get { return _filtroEstatico; }
			set
			{
				btnBotones.Visible =
				btnAdjuntos.Visible = btnAdjuntos2.Visible =
				btnRecomendadorHorario.Visible = btnRecomendadorHorario2.Visible =
				btnDocumentos.Visible = btnDocumentos2.Visible =
				btnLinks.Visible = btnLinks2.Visible =
				btnFiltrar.Visible = btnFiltrar2.Visible =
				btnImportar.Visible = btnImportar2.Visible = value;
				_filtroEstatico = value;
			}
		}

		[DefaultValue(MNSplitContainer.EPosicionPanel2.Panel2)]
		public MNSplitContainer.EPosicionPanel2 MostrarPanelNotas
		{
			get { return _MostrarPanelNotas; }
			set
			{
				if (_MostrarPanelNotas != value || RecargarSiempre)
				{
					MostrarPanelNotasAnterior = _MostrarPanelNotas;
					_MostrarPanelNotas = value;
					splitGridNotas.PosicionPanel2 = _MostrarPanelNotas;
					splitGridNotas.CargarRegistroPosicionSplitter(true);
				}
			}
		}

		/// <summary>
		/// Para llevar una instancia de la posición previa del panel de notas.
		/// </summary>
		private MNSplitContainer.EPosicionPanel2 MostrarPanelNotasAnterior { get; set; }

		[DefaultValue(true)]
		public bool MostrarBotonesVista
		{
			get { return _mostrarBotonesVista; }
			set
			{
				_mostrarBotonesVista = value;
			}
		}

		[DefaultValue(true)]
		public bool MostrarOpcionesVistaPanel
		{
			get { return _MostrarOpcionesVistaPanel; }
			set
			{
				if (_MostrarOpcionesVistaPanel != value)
				{
					_MostrarOpcionesVistaPanel = value;
					flpBotones.Visible = _MostrarOpcionesVistaPanel;
				}
			}
		}

		#endregion

	}
}
