using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    public partial class MNElementList : System.Windows.Forms.UserControl
    {
	    private const String C_PANEL_FILTRO = "panelFiltroActivo";

        protected int _codigo;
        private string _keyReg;
        protected Dictionary<String, object> PrimaryKeys;
        protected DataTable tabla;
        private String _filtroRapido;
        private String _filtroBase;

        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Properties

        [
        DefaultValue( false ) 
        ]
        public Boolean VerAdjuntos
        {
            get { return _verAdjuntos; }
            set 
            { 
                if (_verAdjuntos != value)
                {
                    _verAdjuntos = value;
                    this.btnAdjuntos.Visible = this.btnAdjuntos2.Visible = value;
                }
            }
        }

        [
        DefaultValue( false )
        ]
        public Boolean MostrarBotonPrincipal
        {
            get { return _mostrarBotonPrincipal; }
            set 
            { 
                _mostrarBotonPrincipal = value;
                this.btnPrincipal.Visible = this.btnPrincipal2.Visible = value;
            }
        }

        
        [
        DefaultValue( false )
        ]
        public Boolean MostrarBotonesAsociar
        {
            get { return _mostrarBotonesAsociar; }
            set 
            { 
                _mostrarBotonesAsociar = value;
                this.btnAsociarAbogado.Visible = this.btnAsociarAbogado2.Visible = value;
                this.btnAsociarProcu.Visible = this.btnAsociarProcu2.Visible = value;
            }
        }

        [
        DefaultValue( true )
        ]
        public Boolean PermiteModificar
        {
            get { return _permiteModificar; }
            set 
            { 
				_permiteModificar = value;
				this.btnModificar.Visible = value && this.MostrarBotonModificar && this.EstiloBotonesGrid == Disenho.EstiloBotones.SoloTexto;
                this.btnModificar2.Visible = value && this.MostrarBotonModificar && this.EstiloBotonesGrid == Disenho.EstiloBotones.SoloImagen;
            }
        }

		[
		DefaultValue( PrimaryKeysEnum.TieneUnaPK )
		]
		public PrimaryKeysEnum PKType
		{
			get { return _PKType; }
			set { if( _PKType != value ) _PKType = value; }
		}

		[
		DefaultValue( Disenho.EstiloBotones.SoloImagen )
		]
		public Disenho.EstiloBotones EstiloBotonesGrid
		{
			get { return _estiloBotonesGrid; }
			set
			{
				if( value != _estiloBotonesGrid ) {
					_estiloBotonesGrid = value;
					MostrarBotonesGrid = _mostrarBotonesGrid;
				}
			}
		}

		/// <summary>
		/// Controla si el panel de botones que hay a la derecha de las rejillas está visible
		/// </summary>
		[
		DefaultValue( true )
        ]
		public Boolean MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                switch( _estiloBotonesGrid ) 
				{
                    case Disenho.EstiloBotones.SoloImagen:
                        this.pnlBotonesGridImagen.Visible = value;
						this.pnlBotonesGrid.Visible = false;
						break;
					case Disenho.EstiloBotones.SoloTexto:
					default:
						this.pnlBotonesGrid.Visible = value;
						this.pnlBotonesGridImagen.Visible = false;
						break;
                }
                _mostrarBotonesGrid = value;
            }
        }

		[
		DefaultValue( false )
		]
		public Boolean MostrarBotonMaximizar
		{
			get { return _mostrarBotonMaximizar; }
			set
			{
				_mostrarBotonMaximizar = value;
				if( _mostrarBotonMaximizar ) this.btnMaximizar.Visible = true;
			}
		}

		/// <summary>
		/// Especifica si queremos mostrar el combo para poder realizar selección múltiple, etc.
		/// </summary>
		[
		DefaultValue( false )
		]
		public Boolean MostrarTipoSeleccion
		{
			get { return _mostrarTipoSeleccion; }
			set
			{
				_mostrarTipoSeleccion = value;
			}
		}

        [
		DefaultValue( false ),
		Description( "Desactiva el empleo de message box en el padre para que el hijo pueda gestionarse los suyos propios." )
		]
        public Boolean MsgBoxAlternativo
        {
            get { return _MsgBoxAlternativo; }
            set
            {
                if( _MsgBoxAlternativo != value ) _MsgBoxAlternativo = value;
            }
        }


		/// <summary>
		/// Muestra el mensaje de confirmación de baja con un check
		/// </summary>
		[
		DefaultValue( false ),
		Description( "Muestra el mensaje de confirmación de baja con un check" )
		]
		public Boolean MsgBoxBajaConCheck
		{
			get { return _MsgBoxBajaConCheck; }
			set
			{
				if( _MsgBoxBajaConCheck != value ) _MsgBoxBajaConCheck = value;
			}
		}

		[
		DefaultValue( "¿Estás seguro de que deseas eliminar el elemento seleccionado?" )
		]
		public string MensajeConfirmacionBaja { get; set; } = "¿Estás seguro de que deseas eliminar el elemento seleccionado?";

		[
		DefaultValue( "Elemento" )
		]
		public string elementoEliminar { get; set; } = "Elemento";


		[
		DefaultValue( false ),
		Description( "Prepara la pestaña para usar un panel superior con el fin de incluir tags o texto encima del grid. Esto desactiva el filtro/buscador, \r\n\t\t\tasí como el propio botón. Congela el tamaño de las columnas y desactiva cualquier modo de modificación de las mismas." )
		]
		public Boolean HabilitarPanelTopAlternativo
		{
			get { return _HabilitarPanelTopAlternativo; }
			set
			{
				if( _HabilitarPanelTopAlternativo != value )
				{
					_HabilitarPanelTopAlternativo = value;
					this.pnlTopExtra.Visible = value;
				}
			}
		}

		/// <summary>
		/// Controla la visibilidad del botón "Modificar". Para los casos en los que se pueda modificar haciendo doble clic en la rejilla, debería estar oculto.
		/// </summary>
		[
		DefaultValue( true ),
		Description( "Controla la visibilidad del botón \"Modificar\". Para los casos en los que se pueda modificar haciendo doble click en la rejilla, debería estar oculto." )
		]
		public Boolean MostrarBotonModificar
		{
			get { return _mostrarBotonModificar; }
			set
			{
				_mostrarBotonModificar = value;
				this.btnModificar.Visible = PermiteModificar && value && this.EstiloBotonesGrid == Disenho.EstiloBotones.SoloTexto;
				this.btnModificar2.Visible = PermiteModificar && value && this.EstiloBotonesGrid == Disenho.EstiloBotones.SoloImagen;
			}
		}

		[
		DefaultValue( false )
		]
		public Boolean MostrarBotonImprimir
		{
			get { return _mostrarBotonImprimir; }
			set
			{
				_mostrarBotonImprimir = value;
				this.btnImprimir.Visible = this.btnImprimir2.Visible = value;
			}
		}

		[
		DefaultValue( true )
		]
		public Boolean MostrarBotonBaja
		{
			get { return _mostrarBotonBaja; }
			set 
			{ 
				_mostrarBotonBaja = value;
				this.btnBajas.Visible = this.btnBajas2.Visible = value; 
			}
		}

		/// <summary>
		/// Fuerza el refrescado del grid por completo.
		/// </summary>
		public Boolean GridRefreshing
		{
			get { return this.grid.Refreshing; }
			set { this.grid.Refreshing = value; }
		}

		/// <summary>
		/// Si se pone a true el grid permitirá la tabulación normal entre los controles
		/// que tiene el formulario, de manera que el evento CellEndEdit se producirá cuando
		/// se pase a editar otro control
		/// </summary>
		public Boolean GridStandardTab
		{
			get { return this.grid.StandardTab; }
			set { this.grid.StandardTab = value; }
		}

		[
		DefaultValue( true )
		]
		public Boolean HabilitarEdicion
		{
			get => _habilitarEdicion;
			set
			{
				_habilitarEdicion = value;
			}
		}

		[
		DefaultValue( EMostrarFiltros.Nunca )
		]
		public EMostrarFiltros MostrarFiltros
		{
			get => _MostrarFiltros;
			set
			{
				if( value == _MostrarFiltros ) return;
				_MostrarFiltros = value;

				switch( _MostrarFiltros )
				{
					case EMostrarFiltros.Siempre:
						this.pnlFiltros.Visible = true;
						break;
					case EMostrarFiltros.Nunca:
						this.pnlFiltros.Visible = false;
						this.btnFiltrar.Visible = this.btnFiltrar2.Visible = false;
						break;
					case EMostrarFiltros.BotonFiltrar:
						// mostramos sólo el botón filtrar, para eso primero se debe desactivar el panel
						this.pnlFiltros.Visible = false;
						this.btnFiltrar.Visible = this.btnFiltrar2.Visible = true;
						break;
				}
			}
		}

		public Boolean EstanFiltrosVisibles
		{
			get
			{
				return this.pnlFiltros.Visible;
			}
		}

		[
		DefaultValue( null )
		]
		public String filtroRapido
		{
			get
			{
				// si no hay filtro rápido devuelve cadena vacía
				if( String.IsNullOrEmpty( this._filtroRapido ) )
					return "";
				else
					return this._filtroRapido;
			}
			set
			{
				this._filtroRapido = value;
			}
		}

		[
		DefaultValue( null )
		]
		public String filtroBase
		{
			get
			{
				if( String.IsNullOrEmpty( this._filtroBase ) )
					return "";
				else
					return this._filtroBase;
			}
			set
			{
				if( String.IsNullOrEmpty( value ) )
				{
					this._filtroBase = "";
				}
				else if( value == "0" )
					this._filtroBase = String.Format( " (indice = {0} OR indice IS NULL ) ", value );
				else
					this._filtroBase = String.Format( " (indice = {0} ) ", value );
			}
		}

		[
		DefaultValue( null )
		]
		public String nexoFiltro
		{
			get
			{
				// si falta por lo menos alguno de los dos filtro devuelve cadena vacia
				// (los operadores lo meteremos en el subfiltro si es necesario)
				if( String.IsNullOrEmpty( this._filtroRapido ) || String.IsNullOrEmpty( this._filtroBase ) )
					return "";
				else
					return " AND ";
			}
		}

        #endregion

		#region Instance Data 

        protected Modelo.Contexto.ContextoUsu _contextoUsu = Comun.AppContext.AppContext.ContextoUsu;
        protected Modelo.Contexto.ContextoUsu bco = Comun.AppContext.AppContext.ContextoUsu;
		protected String _instancia = Comun.AppContext.AppContext.instancia;
        protected int _numEmpresa = Comun.AppContext.AppContext.numEmpresa;
        protected Modelo.Entidades.config _configuracion = Comun.AppContext.AppContext.configuracion;
        protected Modelo.Entidades.Operador _operador = Comun.AppContext.AppContext.operador;

        protected Boolean _inicializando = true;

        protected String PK_UNO = "linea";
        protected String PK_DOS = "fecha";
		protected String COL_ADJUNTOS = "adjuntos";

        /// <summary>
        /// Flag para ignorar la validación de PKs. Es un control especial para
        /// que no evite la eliminación de registros que no tienen PKs para validar.
        /// </summary>
        protected Boolean _ignorarValidacionPKs = false;

        /// <summary>
        /// Flag para controlar que la rejilla ha sido inicializada con sus columnas.
        /// </summary>
        private Boolean _rejillaInicializada = false;

        private Dictionary<int, DataTable> cacheAdjuntos = new Dictionary<int, DataTable>();

		public String periodoFechas = null;

        #endregion
        #region Constructores 

        protected MNElementList()
        {
            InitializeComponent();
        }        

        #endregion

        #region Propiedades

		/// <summary>
		/// Controla que en caso de modificación se seleccione la siguiente en el grid, tras
		/// recargar de nuevo todos los datos. Debe asignarse un valor y luego desactivarse.
		/// </summary>
		protected Int32 indiceTrasModificar = -1;

        /// <summary>
        /// Columnas que contienen notas RTF; en la rejilla se muestran como texto plano.
        /// </summary>
        protected List<String> ColumnaNotas = new List<String>();


        private Boolean _verAdjuntos = false;
        private Boolean _mostrarBotonPrincipal = false;
        private Boolean _mostrarBotonesAsociar = false;

        private Boolean _permiteModificar = true;

		private PrimaryKeysEnum _PKType = PrimaryKeysEnum.TieneUnaPK;
        private Disenho.EstiloBotones _estiloBotonesGrid = Disenho.EstiloBotones.SoloImagen;

		private Boolean _mostrarBotonesGrid = true;
		private Boolean _mostrarBotonMaximizar = false;

		private Boolean _mostrarTipoSeleccion = false;

        private Boolean _MsgBoxAlternativo = false;
		private Boolean _MsgBoxBajaConCheck = false;

		[DefaultValue( false )]
		public Boolean Contrario { get; set; } = false;

        private Boolean _HabilitarPanelTopAlternativo = false;

		private Boolean _mostrarBotonModificar = true;
		private Boolean _mostrarBotonImprimir = false;
		private Boolean _mostrarBotonBaja = true;

		private Boolean _habilitarEdicion = true;

		public enum EMostrarFiltros { Siempre, Nunca, BotonFiltrar }
		private EMostrarFiltros _MostrarFiltros = EMostrarFiltros.Nunca;

		public enum PrimaryKeysEnum { TieneUnaPK, TieneDosPK }

		#endregion

        #region Métodos heredados

        // sólo se deben usar de manera que extiendan la funcionalidad (no cambiarán de nombre, ni de parámetros)
        // si el método no está definido como virtual en el padre, entonces el hijo no se podrá sobreescribir.
        // Esto se usa cuando claramente el método no se diseñó para aceptar extensiones

        /*--------------------------------------------------------------------------------------
         * Los métodos para los filtros, ahora son virtuales y están declarados en esta clase
         *---------------------------------------------------------------------------------------*/
		
		protected virtual List<FiltroDataTable> Filtros()
		{
			return new List<FiltroDataTable>();
		}

		protected virtual List<FiltroDataTable> FiltrosFecha()
		{
			return new List<FiltroDataTable>();
		}

		protected virtual List<FiltroConsulta> FiltrosConsulta()
		{
			return new List<FiltroConsulta>();
		}


        protected virtual void GestionarAdjuntos( Boolean fAbrirAdjuntoSiSoloUno )
        {
        }

		/// <summary>
		/// Nos permite meternos en el contenido de la clase para recalcular los indicadores, si el
		/// padre no lo hace ya.
		/// </summary>
		protected virtual void RecalcularIndicadores()
		{
		}

		// para no tener que redibujar todo el grid desde la clase derivada
        protected virtual DataTable CargarDatos() { return null; }

        protected virtual void Altas() { }
        /// <summary>
        /// Nos permite meternos en el contenido de la clase
        /// </summary>
		protected virtual void Imprimir() { }
        protected virtual void EliminarElemento() { }
        protected virtual void ModificarElemento() { }

        protected virtual void Principal() { }
		protected virtual void AsociarAbogado() { }
		protected virtual void AsociarProcurador() { }

        /// <summary>
        /// Nos permite meternos en el contenido de la clase, después de haber ejecutado el .CargarDatos()
        /// </summary>
        protected virtual void ExecDespuesDeCarga() { }

		protected virtual void Maximizar() { }

        #endregion
        #region Métodos CRUD 

        protected void CrearRejilla( List<Controles.Grid.IColumnaGrid> columnas, string keyReg, String mainName, Boolean readOnly = true, DataGridViewAutoSizeColumnsMode modoAutoSize = DataGridViewAutoSizeColumnsMode.None )
        {
            if( !_rejillaInicializada )
            {
				// si el grid es readonly se pondra en readonly el grid
				this.grid.ReadOnly = readOnly;

                this._keyReg = keyReg + "\\";
                this.grid.añadirColumnas( columnas );

				if( HabilitarPanelTopAlternativo )
				{
					this.grid.AllowUserToResizeColumns = false;
					this.grid.AllowUserToOrderColumns = false;
					this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.NoPersonalizable;
				}
				else
				{
					this.grid.ClaveRegistro = this._keyReg + "grid";
					this.grid.NombreColumnaPrincipal = mainName;
					this.grid.AutoAdjustColumnsWidthToGridWidth = true;
					this.grid.AutoSizeColumnsMode = modoAutoSize;
				}

                this.PrimaryKeys = new Dictionary<String, object>();

                this._rejillaInicializada = true;

                // si el el grid es redimensionable se reordenan las columnas de modo que quede como se guardó
                if( this.grid.ColumnasPersonalizables == Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Redimensionable )
                    this.grid.ReordenarColumnasRegistro();

            }

            // Si no hay filtro se omite este paso
            if( this.MostrarFiltros != EMostrarFiltros.Nunca )
				this.InicializarPanelFiltros();

            // Se realizan las acciones para mostrar / ocultar elementos del formulario / grid
            // como paso final tras la inicialización.
            this.OpcionesVisualizacion();

            this._inicializando = false;

            this.VisibilidadFiltro();

            // pedimos al padre que muestre los datos
            CargarTabla( true );
		}


		protected void CargarTabla( Boolean forzarRecarga = true )
		{
			if( tabla != null && !forzarRecarga ) return;

			tabla = CargarDatos();

			// es necesario reasignar los PKs al recargar a la rejilla por completo
			ObtenerPKs( false );

			this.grid.Refreshing = true;
			this.grid.DataSource = tabla;

			this.grid.Refreshing = false;
			this.grid.SeleccionarFila( PrimaryKeys );

			this.ExecDespuesDeCarga();

			// refresco del filtro aplicado
			AplicarFiltro();

		}



        public virtual void AltaElemento()
        {
            // esto se puede usar para alta automática sin necesiadad de hacer clic en "Alta"
            this.Altas();
        }

        public void Bajas()
        {
            if( NadaSeleccionado( 0 ) ) return; // sin nada seleccionado, no hay nada que borrar

			if( MsgBoxBajaConCheck ) {
				// si la opción está activada, mostramos el mensaje personalizado + bool de CheckBox
				// si el check es false, se cancela la operación
				if( !ConfirmarBajaConCheck() )
					return;

			} else {
				// mensaje de confirmación (si es preciso)
				if( !MsgBoxAlternativo ) {
					if( MessageBoxHelper.ShowQuestion(this.MensajeConfirmacionBaja) != DialogResult.Yes )
						return;
				}
			}


			ObtenerPKs( true );

            if( ValidarPKs() )
            {
                EliminarElemento();
                CargarTabla( true );
            }
        }

		private Boolean ConfirmarBajaConCheck() => MessageBoxHelper.ConfirmarBajaConCheck( this.elementoEliminar, "Este", "" );

		public void Modificar()
        {
			if( !PermiteModificar ) return;

            if( NadaSeleccionado( 1 ) ) return; // sin nada seleccionado, no se puede modificar

            ObtenerPKs( true );
            if( ValidarPKs() )
            {
                ModificarElemento();
				CargarTabla( true );

				// post-modificación: seleccionaremos otro índice si es preciso
				if( indiceTrasModificar != -1 && indiceTrasModificar < grid.Rows.Count )
				{
					this.setSelectedIndexGrid( indiceTrasModificar );
					indiceTrasModificar = -1;

				} // loc. indiceTrasModificar

            }
        }

        protected void AbrirAdjuntos( Boolean fAbrirAdjuntoSiSoloUno = false )
        {
	        if( NadaSeleccionado( 2 ) ) return; // sin nada seleccionado, no se puede gestionar los adjuntos

            ObtenerPKs( true );
            if( ValidarPKs() )
            {
				GestionarAdjuntos( fAbrirAdjuntoSiSoloUno );
				CargarTabla( true );
			}
        }

        // Mostrar/Ocultar según se plantea el formulario
        // (estas cosas no se deben tocar en los hijos)
        private void OpcionesVisualizacion()
        {
			// si se los oculta, nos ocultamos del panel general
			if( !MostrarBotonesGrid )
			{
				pnlBotonera.Visible = false;
				return;
			}

			// si ponemos en modo texto y nuevo filtro, saldrá en texto
			Disenho.AjustarPanelBotones( this._estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width );
        }

        private Dictionary<String, object>  ObtenerPKs( Boolean forzarUpdate = false )
        {
            if( this.PrimaryKeys == null | forzarUpdate ) this.PrimaryKeys = new Dictionary<String, object>();

            if( !PrimaryKeys.Keys.Contains( this.PK_UNO ) )
                this.PrimaryKeys.Add( this.PK_UNO, this.getElementoGrid<int>( this.PK_UNO ) );

            switch( this.PKType ) 
            {
				case PrimaryKeysEnum.TieneDosPK:
					if( !PrimaryKeys.Keys.Contains( this.PK_DOS ) )
						this.PrimaryKeys.Add( this.PK_DOS, this.getElementoGrid<DateTime?>( this.PK_DOS ) );
                    break;
				default:
					break;
            }

			return this.PrimaryKeys;
        }

		private Boolean ValidarPKs() =>
			_ignorarValidacionPKs ? true :
			 (
				/*si tenemos claves >= 0 (si tenemos dos claves, la segunda no puede ser null): True */
				(Convert.ToInt32( PrimaryKeys[PK_UNO] ) >= 0) &&
					((PKType == PrimaryKeysEnum.TieneDosPK) ? PrimaryKeys[PK_DOS] != null : true)
			);
		/*----------------------------------------------------------------
		Inicialización de los filtros
		-----------------------------------------------------------------*/
		protected void inicializarFiltros( String keyReg, OpcionesGuardarRegistro opciones )
		{
			// clave base para cargar luego los filtros
			this.pnlFiltro.ClaveRegistro = keyReg;
			this.pnlFiltro.CargarFiltroRegistro( opciones, false );

			// tomamos el filtro seleccionado y lo metemos en filtroRapido
			filtroRapido = this.pnlFiltro.FiltroSeleccionado;
		}

		/*-------------------------------------------------------------
		Comportamiento del panel de filtros
		--------------------------------------------------------------*/
		private void InicializarPanelFiltros()
		{
			if( this.pnlFiltro.FiltrosBuscar == null )
			{
				// añadimos filtros de tipo búsqueda
				List<FiltroDataTable> filtrosBuscar = this.Filtros();
				this.pnlFiltro.FiltrosBuscar = filtrosBuscar;
			}
			if( this.pnlFiltro.FiltrosFecha == null )
			{
				// filtros de tipo fecha
				List<FiltroDataTable> filtrosFecha = this.FiltrosFecha();
				this.pnlFiltro.FiltrosFecha = filtrosFecha;
			}
			if( this.pnlFiltro.FiltrosConsulta == null )
			{
				// y por último, los filtros de tipo combo, etc.
				List<FiltroConsulta> filtrosConsulta = this.FiltrosConsulta();
				this.pnlFiltro.FiltrosConsulta = filtrosConsulta;
			}
			this.pnlFiltro.FiltroCambiado -= new pnlFiltro.FiltroCambiadoHandler( pnlFiltro_EventoFiltroCambiado );
			this.pnlFiltro.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler( pnlFiltro_EventoFiltroCambiado );

			this.pnlFiltro.TipoSeleccionCambiada -= new pnlFiltro.TipoSeleccionCambiadaHandler( pnlFiltro_TipoSelCambiada );
			this.pnlFiltro.TipoSeleccionCambiada += new pnlFiltro.TipoSeleccionCambiadaHandler( pnlFiltro_TipoSelCambiada );
		}

		/// <summary>
		/// Cambia la visibilidad normal del panel de filtros, y según el caso nos aseguramos también
		/// de que se esconde si es preciso
		/// </summary>
		/// <param name="esLectura">True para leer de registro; false para escribir a registro</param>
		private void VisibilidadFiltro( Boolean esLectura = true, Boolean visible = false )
		{
			if( this.MostrarFiltros == EMostrarFiltros.Nunca ) return;

			// si es siempre se dibuja siempre el panel, si no, leemos de la clave de registro
			// y escribimos a la clave de registro .. para saber si ha de mostrarse o no
			if( this.MostrarFiltros == EMostrarFiltros.Siempre )
				// siempre lo ponemos a true, da igual si es lectura o no, ya que es fijo
				visible = true;

			else
			{
				// si estamos en escritura, efectivamente modificamos
				if( !esLectura )
					Modelo.Configuracion.Registro.modificarClave( this._keyReg + "\\" + "panelFiltro", C_PANEL_FILTRO, visible );

				else
					// si estamos en ele estado de lectura, sincronizamos la variable off/on
					visible = Modelo.Configuracion.Registro.leerBool( this._keyReg + "\\panelFiltro", C_PANEL_FILTRO );
			}
			// si hemos introducido un valor en la propiedad, usaremos ese... sino, el que toca
			this.pnlFiltros.Visible = visible;

			// si lo habilitamos, ponemos el foco
			if( visible )
			{
				this.VisibilidadTipoSeleccion();
				this.pnlFiltro.SetFocus();
			}

		}

		private void VisibilidadTipoSeleccion()
		{
			if( this.MostrarTipoSeleccion )
				this.pnlFiltro.VerBotonTipoSeleccion = true;
			else
				this.pnlFiltro.VerBotonTipoSeleccion = false;
		}

		// por si hay que carga los filtros de registro en un momento dado (ej: en pestaña)
		public void CargarFiltrosRegistro( string filtro )
		{
			this.pnlFiltro.ClaveRegistro = this._keyReg + "\\panelFiltro\\" + filtro;
			this.pnlFiltro.CargarFiltroRegistro();
		}

        public void DeshabilitarEdicion()
        {
            this.pnlBotonesGrid.Enabled = _habilitarEdicion;
            this.pnlBotonesGridImagen.Enabled = _habilitarEdicion;
        }

        public void GridRefresh()
        {
            this.grid.Refresh();
        }

		/// <summary>
		/// Utilizado para refrescar el grid con datos no pertenecientes al padre, sino obtenidos externamente.
		/// Los cargará en una variable temporal, y dispondremos de una función que nos sirve de backup
		/// cuando se vuelva a CargarDatos()
		/// </summary>
		public void CargarDatosExternos( DataTable datos )
		{
			this.tabla = datos;
			this.grid.DataSource = tabla;
		}

		public void FiltrarClick()
		{
			this.VisibilidadFiltro( false, !this.pnlFiltros.Visible );

			// de paso, ajustamos los botones i la rejilla (sólo cuando se cambia el panel, tampoco es preciso
			// hacerlo en cada rezise de la pestañas)
			Disenho.AjustarPanelBotones( this._estiloBotonesGrid, this.pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width );

			// y a continuación filtramos si estaba habilitado
			AplicarFiltro();
		}

		public void CargarVistaNotas( Boolean vistaNotas, Boolean mostrarRejilla )
		{
			if( vistaNotas && !mostrarRejilla )
			{
				this.mnSplitContainer1.Panel1Collapsed = true;
			}
			else {
				this.mnSplitContainer1.Panel1Collapsed = false;
			}
			this.mnSplitContainer1.Panel2Collapsed = !vistaNotas;
		}

		public void CargarNotas( String texto )
		{
			this.pnlNotas.HtmlText = texto;
		}
        #endregion

		#region Funciones más usadas 

		// Funciones accesibles a sus hijos
		protected int getPKUno()
		{
			if( PrimaryKeys.Keys.Count == 0 || !PrimaryKeys.Keys.Contains( PK_UNO ) )
				return -1;
			else
				return Convert.ToInt32( PrimaryKeys[PK_UNO] ); 	// las claves principales siempre serán INTS (linea de operación?)
		}
		protected DateTime? getFecha()
		{
			if( PrimaryKeys.Keys.Count == 0 || !PrimaryKeys.Keys.Contains( PK_DOS ) ) 
				return null;
			else
				return (DateTime?)PrimaryKeys[PK_DOS];
		}
		protected int getSelectedIndexGrid()
		{
			return this.grid.Rows.IndexOf( this.grid.SelectedRows[0] );
		}
		// añado un setSelectedIndex para uso como el de getSelectedIndex
		private void setSelectedIndexGrid( int index )
		{
			this.grid.Rows[index].Selected = true;
		}
		protected T getElementoGrid<T>( string key, int rowIndex = -1 )
		{
            return grid.getCellValue<T>( key, rowIndex, false );
        }

		protected int getElementoGrid( string key, int rowIndex )
		{
            return getElementoGrid<int>( key, rowIndex );
        }

		protected string GetNombreColumna( int col ) => this.grid.Columns[col].Name;

		protected int getColumnWidth( String column )
        {
            int indiceCol = this.grid.GetColumnIndex( column );
            if( indiceCol == -1 )
                return 0;
            else
                return this.grid.Columns[indiceCol].Width;
        }

		/// <summary>
		/// Da acceso a los elementos de la fila actualmente seleccionada
		/// </summary>
		/// <returns></returns>
		protected DataRowView GetFilaSeleccionada()
        {
            var indiceFila = this.grid.GetFilaSeleccionada();
            return GetFila( indiceFila );
        }

        protected DataRowView GetFila( int indice )
        {
            DataRowView fila = null;
            if( indice != -1 ) fila = grid.GetFila( indice, false );

            return fila;
        }

        protected void SetFilaSeleccionada( string columna, object valor )
        {
            this.grid.SeleccionarFila( columna, valor );
        }

        private Boolean TieneAdjuntos( int RowIndex )
        {
			if( !this.grid.Columns.Contains( COL_ADJUNTOS ) )
				return false;

			return Convert.ToInt32( grid.Rows[RowIndex].Cells[COL_ADJUNTOS].Value ) == 1;
		}

        private Boolean NadaSeleccionado( int tipoAccion )
        {
            if( grid.SelectedRows.Count < 1 )
            {
                switch( tipoAccion )
                {
                    case 0: MessageBoxHelper.ShowInfo( "Debes seleccionar un elemento para poder eliminarlo." ); break;
                    case 1: MessageBoxHelper.ShowInfo( "Debes seleccionar un elemento para poder modificarlo." ); break;
                    case 2: MessageBoxHelper.ShowInfo( "Debes seleccionar un elemento para poder ver los adjuntos." ); break;
                }
                return true;
            }
            return false;
        }

		protected void AplicarFiltro()
		{
			// dibuja sólo si no es none
			if( this.MostrarFiltros == EMostrarFiltros.Nunca ) return;

			if( tabla != null )
				tabla.DefaultView.RowFilter = string.Format( "{0} {1} {2}", filtroBase, nexoFiltro, filtroRapido );
		}

		#endregion

		#region Eventos 

		private void pnlFiltro_EventoFiltroCambiado( object sender, FiltroEventArgs args )
		{
			// según el filtro, refrescamos la rejilla (método heredado)
			filtroRapido = args.NuevoFiltro;
			AplicarFiltro();
			this.RecalcularIndicadores();
		}

		private void pnlFiltro_TipoSelCambiada( object sender, TipoSeleccionCambiadaEventArgs args )
		{
			grid.TipoSeleccion = args.TipoSeleccion;
		}

        private void btnAltas_Click( object sender, EventArgs e )
        {
            Altas();
        }

        private void btnBajas_Click( object sender, EventArgs e )
        {
            Bajas();
        }

        private void btnModificar_Click( object sender, EventArgs e )
        {
            this.Modificar();
        }

		private void btnImprimir_Click( object sender, EventArgs e )
		{
			Imprimir();
		}

        private void btnPrincipal_Click( object sender, EventArgs e )
        {
            Principal();
        }

        private void btnAdjuntos_Click( object sender, EventArgs e )
        {
            AbrirAdjuntos();
        }

		private void btnAsociarAbogado_Click( object sender, EventArgs e )
		{
			AsociarAbogado();
		}
		private void btnAsociarProcu_Click( object sender, EventArgs e )
		{
			AsociarProcurador();
		}

		/// <summary>
        /// Se activa cuando se hace doble clic sobre el grid. Comportamiento por defecto si el padre no lo cambia.
        /// </summary>
        protected virtual void GridCellDoubleClick( object sender, DataGridViewCellEventArgs e )
        {
            if( grid.Columns.Contains( COL_ADJUNTOS ) && grid.Columns[e.ColumnIndex].Name == COL_ADJUNTOS )
            {
                this.AbrirAdjuntos( true );
            }
            else
				Modificar();
		}

		/// <summary>
        /// Método heredado para mostrar los adjuntos propios del registro seleccionado
        /// </summary>
        protected virtual void GridCellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
		{
			if( e.ColumnIndex == grid.GetColumnIndex( COL_ADJUNTOS ) )
			{
				if( this._verAdjuntos && TieneAdjuntos( e.RowIndex ) )
					e.Value = grid.Rows[e.RowIndex].Selected ? Properties.Resources.adjuntos_verde : Adjuntos.AdjuntosAuxiliar.GetIcoAdjuntos();
				else
					e.Value = null;
			}

			// Son notas RTF en una columna de texto simple, las convertimos a texto plano.
			foreach( String nColNotas in this.ColumnaNotas )
			{
				if( e.ColumnIndex == grid.GetColumnIndex( nColNotas ) && e.Value != DBNull.Value && e.Value != null )
				{
					String textoPlano = Modelo.Conversores.RtfToText.convertirRtfToText( e.Value.ToString() );

					e.Value = textoPlano;
				}
			}
		}

		private void grid_CellDoubleClick( object sender, DataGridViewCellEventArgs e )
		{
			if( e.RowIndex < 0 ) return;

			// esto es lo mismo que en el listado y modificar, lo mismo que en el padre!
			ObtenerPKs( true );
			GridCellDoubleClick( sender, e );
		}

		private void grid_CellToolTipTextNeeded( object sender, DataGridViewCellToolTipTextNeededEventArgs e )
        {
            if( !( _mostrarBotonesGrid && !this._habilitarEdicion ) ) return;
            if( e.RowIndex < 0 ) return;

            // si el registro se puede modificar, mostraremos un mensaje de ayuda
            if( !PermiteModificar ) return;
            e.ToolTipText = "Doble clic para ir a la ficha";
        }

		/// <summary>
		/// Nos permite mover los botones, etc de sitio al redimensionar la pestaña.
		/// </summary>
		private void pnlPestañaContactos_Resize( object sender, EventArgs e )
		{
			Disenho.AjustarPanelBotones( this._estiloBotonesGrid,
				this.pnlBotonera,
				this.pnlBotonesGrid,
				this.pnlBotonesGridImagen.Width
			);
		}

		private void grid_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
		{
			if( e.RowIndex == -1 ) return;

			this.GridCellFormatting( sender, e );
		}

		private void btnFiltrar_Click( object sender, EventArgs e )
		{
			FiltrarClick();
		}


        private void btnCopiar_Click_1( object sender, EventArgs e )
        {
			this.copiar();
		}

		protected virtual void copiar() { }
        protected virtual void GridMouseClick( Object sender, MouseEventArgs e ) { }
		private void grid_MouseClick( object sender, MouseEventArgs e )
		{
			this.GridMouseClick( sender, e );
		}

        protected virtual void GridCellEndEdit( Object sender, DataGridViewCellEventArgs e ) { }
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
			this.GridCellEndEdit( sender, e );
        }

		protected virtual void GridEditingControlShowing( Object sender, DataGridViewEditingControlShowingEventArgs e ) { }
		private void grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			this.GridEditingControlShowing( sender, e );
		}

        /// <summary>
        /// Formatos de validación de decimales.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void Grid_KeyPress_Decimal(object sender, KeyPressEventArgs e)
        {
            // We only want to allow the use of Backspace, Numeric characters and '.' characters.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // The '.' is replaced by ','.
            if (e.KeyChar == '.')
            {
                e.KeyChar = ',';
            }

            // We also will only allow one ',' character.
            if (e.KeyChar == ',' && (sender as TextBox).Text.IndexOf(',') > -1)
            {
                e.Handled = true;
            }

            if (e.KeyChar == ',' && !((sender as TextBox).Text.Length > 0))
            {
                e.Handled = true;
            }

        }

        protected virtual void GridSelectionChanged( Object sender, EventArgs e ) { }
        private void grid_SelectionChanged( object sender, EventArgs e )
        {
            this.GridSelectionChanged( sender, e );
        }

        protected void setbtnFiltrarVisible( Boolean visibilidad )
        {
            this.btnFiltrar2.Visible = visibilidad;
        }

        protected void setbtnCopiarVisible(Boolean visibilidad)
        {
            this.btnCopiar.Visible = visibilidad;
        }

		private void btnMaximizar_Click( object sender, EventArgs e )
		{
			Maximizar();
		}

		private void pnlNotas_ContentChanged( object sender, EventArgs e )
		{
			this.BeginInvoke( (MethodInvoker)( () =>
			{
				// VerticalScrollBar is protected, we use reflection to get the VerticalScrollBar.Enabled
				System.Reflection.PropertyInfo p = typeof(DevExpress.XtraRichEdit.RichEditControl).GetProperty( "VerticalScrollBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance );
				DevExpress.XtraEditors.ScrollBarBase vbar = p.GetValue( sender, null ) as DevExpress.XtraEditors.ScrollBarBase;

				if( vbar != null ) {
					if( vbar.Enabled ) {
						// show scrollbars if vertical scrollbar should be visible
						this.pnlNotas.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
					} else {
						// hide scrollbars if vertical scrollbar is hidden
						this.pnlNotas.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
					}
				}
			} ) );
		}
		#endregion

		/// <summary>
		/// Libere los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
		protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Código generado por el Diseñador de componentes

		// NOTA: el Diseñador necesita el siguiente método (Inicializar componente).
		// Se puede modificar usando el Diseñador de componentes.
		// No lo modifique usando el editor de código.
		private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MNElementList));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.pnlBotonesGridImagen = new System.Windows.Forms.FlowLayoutPanel();
			this.btnMaximizar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAltas2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBajas2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnModificar2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnImprimir2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAdjuntos2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnPrincipal2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAsociarAbogado2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAsociarProcu2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnFiltrar2 = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnCopiar = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlBotonesGrid = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAltas = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnBajas = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnModificar = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnImprimir = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAdjuntos = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnPrincipal = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAsociarAbogado = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnAsociarProcu = new Controles.IxraLix.DaltaVia_WinForms();
			this.btnFiltrar = new Controles.IxraLix.DaltaVia_WinForms();
			this.pnlBotonera = new System.Windows.Forms.Panel();
			this.pnlFiltros = new System.Windows.Forms.Panel();
			this.pnlFiltro = new Comun.pnlFiltro();
			this.pnlTopExtra = new System.Windows.Forms.Panel();
			this.pnlBottomExtra = new System.Windows.Forms.Panel();
			this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlVistaRejilla = new System.Windows.Forms.Panel();
			this.pnlDatos = new Controles.IxraLix.MNPanel();
			this.mnSplitContainer1 = new Controles.IxraLix.MNSplitContainer();
			this.grid = new Controles.IxraLix.GarraNix();
			this.pnlNotas = new DevExpress.XtraRichEdit.RichEditControl();
			this.pnlIndicadores = new Comun.Clientes.Paneles.pnlIndicadoresPie();
			this.pnlBotonesGridImagen.SuspendLayout();
			this.pnlBotonesGrid.SuspendLayout();
			this.pnlBotonera.SuspendLayout();
			this.pnlFiltros.SuspendLayout();
			this.pnlVistaRejilla.SuspendLayout();
			this.pnlDatos.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer1)).BeginInit();
			this.mnSplitContainer1.Panel1.SuspendLayout();
			this.mnSplitContainer1.Panel2.SuspendLayout();
			this.mnSplitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBotonesGridImagen
			// 
			this.pnlBotonesGridImagen.AutoSize = true;
			this.pnlBotonesGridImagen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlBotonesGridImagen.Controls.Add(this.btnMaximizar);
			this.pnlBotonesGridImagen.Controls.Add(this.btnAltas2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnBajas2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnModificar2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnImprimir2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnAdjuntos2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnPrincipal2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnAsociarAbogado2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnAsociarProcu2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnFiltrar2);
			this.pnlBotonesGridImagen.Controls.Add(this.btnCopiar);
			this.pnlBotonesGridImagen.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlBotonesGridImagen.Location = new System.Drawing.Point(0, 0);
			this.pnlBotonesGridImagen.MinimumSize = new System.Drawing.Size(33, 100);
			this.pnlBotonesGridImagen.Name = "pnlBotonesGridImagen";
			this.pnlBotonesGridImagen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.pnlBotonesGridImagen.Size = new System.Drawing.Size(40, 330);
			this.pnlBotonesGridImagen.TabIndex = 17;
			// 
			// btnMaximizar
			// 
			this.btnMaximizar.BackColor = System.Drawing.Color.Transparent;
			this.btnMaximizar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnMaximizar.DibujarFoco = false;
			this.btnMaximizar.FlatAppearance.BorderSize = 0;
			this.btnMaximizar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnMaximizar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnMaximizar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMaximizar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnMaximizar.ForeColor = System.Drawing.Color.White;
			this.btnMaximizar.Image = global::Comun.Properties.Resources.maximizar;
			this.btnMaximizar.Location = new System.Drawing.Point(8, 3);
			this.btnMaximizar.Name = "btnMaximizar";
			this.btnMaximizar.Size = new System.Drawing.Size(24, 24);
			this.btnMaximizar.TabIndex = 10;
			this.ToolTip.SetToolTip(this.btnMaximizar, "Maximizar");
			this.btnMaximizar.UseVisualStyleBackColor = false;
			this.btnMaximizar.Visible = false;
			this.btnMaximizar.Click += new System.EventHandler(this.btnMaximizar_Click);
			// 
			// btnAltas2
			// 
			this.btnAltas2.BackColor = System.Drawing.Color.Transparent;
			this.btnAltas2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAltas2.DibujarFoco = false;
			this.btnAltas2.FlatAppearance.BorderSize = 0;
			this.btnAltas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnAltas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnAltas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAltas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAltas2.ForeColor = System.Drawing.Color.White;
			this.btnAltas2.Image = global::Comun.Properties.Resources.btn_altas;
			this.btnAltas2.Location = new System.Drawing.Point(8, 33);
			this.btnAltas2.Name = "btnAltas2";
			this.btnAltas2.Size = new System.Drawing.Size(24, 24);
			this.btnAltas2.TabIndex = 0;
			this.ToolTip.SetToolTip(this.btnAltas2, "Alta");
			this.btnAltas2.UseVisualStyleBackColor = false;
			this.btnAltas2.Click += new System.EventHandler(this.btnAltas_Click);
			// 
			// btnBajas2
			// 
			this.btnBajas2.BackColor = System.Drawing.Color.Transparent;
			this.btnBajas2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnBajas2.DibujarFoco = false;
			this.btnBajas2.FlatAppearance.BorderSize = 0;
			this.btnBajas2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnBajas2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnBajas2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBajas2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBajas2.ForeColor = System.Drawing.Color.White;
			this.btnBajas2.Image = global::Comun.Properties.Resources.btn_bajas;
			this.btnBajas2.Location = new System.Drawing.Point(8, 63);
			this.btnBajas2.Name = "btnBajas2";
			this.btnBajas2.Size = new System.Drawing.Size(24, 24);
			this.btnBajas2.TabIndex = 1;
			this.ToolTip.SetToolTip(this.btnBajas2, "Baja");
			this.btnBajas2.UseVisualStyleBackColor = false;
			this.btnBajas2.Click += new System.EventHandler(this.btnBajas_Click);
			// 
			// btnModificar2
			// 
			this.btnModificar2.BackColor = System.Drawing.Color.Transparent;
			this.btnModificar2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnModificar2.DibujarFoco = false;
			this.btnModificar2.FlatAppearance.BorderSize = 0;
			this.btnModificar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnModificar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnModificar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModificar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnModificar2.ForeColor = System.Drawing.Color.White;
			this.btnModificar2.Image = global::Comun.Properties.Resources.btn_modificar;
			this.btnModificar2.Location = new System.Drawing.Point(8, 93);
			this.btnModificar2.Name = "btnModificar2";
			this.btnModificar2.Size = new System.Drawing.Size(24, 24);
			this.btnModificar2.TabIndex = 2;
			this.ToolTip.SetToolTip(this.btnModificar2, "Modificar");
			this.btnModificar2.UseVisualStyleBackColor = false;
			this.btnModificar2.Click += new System.EventHandler(this.btnModificar_Click);
			// 
			// btnImprimir2
			// 
			this.btnImprimir2.BackColor = System.Drawing.Color.Transparent;
			this.btnImprimir2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImprimir2.DibujarFoco = false;
			this.btnImprimir2.FlatAppearance.BorderSize = 0;
			this.btnImprimir2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnImprimir2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnImprimir2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimir2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImprimir2.ForeColor = System.Drawing.Color.White;
			this.btnImprimir2.Image = global::Comun.Properties.Resources.imprimir2;
			this.btnImprimir2.Location = new System.Drawing.Point(8, 123);
			this.btnImprimir2.Name = "btnImprimir2";
			this.btnImprimir2.Size = new System.Drawing.Size(24, 24);
			this.btnImprimir2.TabIndex = 3;
			this.ToolTip.SetToolTip(this.btnImprimir2, "Imprimir");
			this.btnImprimir2.UseVisualStyleBackColor = false;
			this.btnImprimir2.Visible = false;
			this.btnImprimir2.Click += new System.EventHandler(this.btnImprimir_Click);
			// 
			// btnAdjuntos2
			// 
			this.btnAdjuntos2.BackColor = System.Drawing.Color.Transparent;
			this.btnAdjuntos2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAdjuntos2.DibujarFoco = false;
			this.btnAdjuntos2.FlatAppearance.BorderSize = 0;
			this.btnAdjuntos2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnAdjuntos2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnAdjuntos2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdjuntos2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAdjuntos2.ForeColor = System.Drawing.Color.White;
			this.btnAdjuntos2.Image = global::Comun.Properties.Resources.btn_adjuntos;
			this.btnAdjuntos2.Location = new System.Drawing.Point(8, 153);
			this.btnAdjuntos2.Name = "btnAdjuntos2";
			this.btnAdjuntos2.Size = new System.Drawing.Size(24, 24);
			this.btnAdjuntos2.TabIndex = 4;
			this.ToolTip.SetToolTip(this.btnAdjuntos2, "Adjuntos");
			this.btnAdjuntos2.UseVisualStyleBackColor = false;
			this.btnAdjuntos2.Visible = false;
			this.btnAdjuntos2.Click += new System.EventHandler(this.btnAdjuntos_Click);
			// 
			// btnPrincipal2
			// 
			this.btnPrincipal2.BackColor = System.Drawing.Color.Transparent;
			this.btnPrincipal2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPrincipal2.DibujarFoco = false;
			this.btnPrincipal2.FlatAppearance.BorderSize = 0;
			this.btnPrincipal2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnPrincipal2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnPrincipal2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrincipal2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrincipal2.ForeColor = System.Drawing.Color.White;
			this.btnPrincipal2.Image = global::Comun.Properties.Resources.btn_hacer_principal;
			this.btnPrincipal2.Location = new System.Drawing.Point(8, 183);
			this.btnPrincipal2.Name = "btnPrincipal2";
			this.btnPrincipal2.Size = new System.Drawing.Size(24, 24);
			this.btnPrincipal2.TabIndex = 5;
			this.ToolTip.SetToolTip(this.btnPrincipal2, "Principal");
			this.btnPrincipal2.UseVisualStyleBackColor = false;
			this.btnPrincipal2.Visible = false;
			this.btnPrincipal2.Click += new System.EventHandler(this.btnPrincipal_Click);
			// 
			// btnAsociarAbogado2
			// 
			this.btnAsociarAbogado2.BackColor = System.Drawing.Color.Transparent;
			this.btnAsociarAbogado2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAsociarAbogado2.DibujarFoco = false;
			this.btnAsociarAbogado2.FlatAppearance.BorderSize = 0;
			this.btnAsociarAbogado2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnAsociarAbogado2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnAsociarAbogado2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAsociarAbogado2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAsociarAbogado2.ForeColor = System.Drawing.Color.White;
			this.btnAsociarAbogado2.Image = global::Comun.Properties.Resources.vincular_abogado;
			this.btnAsociarAbogado2.Location = new System.Drawing.Point(8, 213);
			this.btnAsociarAbogado2.Name = "btnAsociarAbogado2";
			this.btnAsociarAbogado2.Size = new System.Drawing.Size(24, 24);
			this.btnAsociarAbogado2.TabIndex = 6;
			this.ToolTip.SetToolTip(this.btnAsociarAbogado2, "Asociar Abogado");
			this.btnAsociarAbogado2.UseVisualStyleBackColor = false;
			this.btnAsociarAbogado2.Visible = false;
			this.btnAsociarAbogado2.Click += new System.EventHandler(this.btnAsociarAbogado_Click);
			// 
			// btnAsociarProcu2
			// 
			this.btnAsociarProcu2.BackColor = System.Drawing.Color.Transparent;
			this.btnAsociarProcu2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAsociarProcu2.DibujarFoco = false;
			this.btnAsociarProcu2.FlatAppearance.BorderSize = 0;
			this.btnAsociarProcu2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnAsociarProcu2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnAsociarProcu2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAsociarProcu2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAsociarProcu2.ForeColor = System.Drawing.Color.White;
			this.btnAsociarProcu2.Image = global::Comun.Properties.Resources.vincular_procurador;
			this.btnAsociarProcu2.Location = new System.Drawing.Point(8, 243);
			this.btnAsociarProcu2.Name = "btnAsociarProcu2";
			this.btnAsociarProcu2.Size = new System.Drawing.Size(24, 24);
			this.btnAsociarProcu2.TabIndex = 7;
			this.ToolTip.SetToolTip(this.btnAsociarProcu2, "Asociar Procurador");
			this.btnAsociarProcu2.UseVisualStyleBackColor = false;
			this.btnAsociarProcu2.Visible = false;
			this.btnAsociarProcu2.Click += new System.EventHandler(this.btnAsociarProcu_Click);
			// 
			// btnFiltrar2
			// 
			this.btnFiltrar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFiltrar2.BackColor = System.Drawing.Color.Transparent;
			this.btnFiltrar2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFiltrar2.DibujarFoco = false;
			this.btnFiltrar2.FlatAppearance.BorderSize = 0;
			this.btnFiltrar2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnFiltrar2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnFiltrar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFiltrar2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFiltrar2.ForeColor = System.Drawing.Color.White;
			this.btnFiltrar2.Image = global::Comun.Properties.Resources.buscar;
			this.btnFiltrar2.Location = new System.Drawing.Point(8, 273);
			this.btnFiltrar2.Name = "btnFiltrar2";
			this.btnFiltrar2.Size = new System.Drawing.Size(24, 24);
			this.btnFiltrar2.TabIndex = 8;
			this.ToolTip.SetToolTip(this.btnFiltrar2, "Buscar");
			this.btnFiltrar2.UseVisualStyleBackColor = false;
			this.btnFiltrar2.Visible = false;
			this.btnFiltrar2.Click += new System.EventHandler(this.btnFiltrar_Click);
			// 
			// btnCopiar
			// 
			this.btnCopiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCopiar.BackColor = System.Drawing.Color.Transparent;
			this.btnCopiar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCopiar.DibujarFoco = false;
			this.btnCopiar.FlatAppearance.BorderSize = 0;
			this.btnCopiar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnCopiar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnCopiar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCopiar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCopiar.ForeColor = System.Drawing.Color.White;
			this.btnCopiar.Image = global::Comun.Properties.Resources.cphorarios;
			this.btnCopiar.Location = new System.Drawing.Point(8, 303);
			this.btnCopiar.Name = "btnCopiar";
			this.btnCopiar.Size = new System.Drawing.Size(24, 24);
			this.btnCopiar.TabIndex = 9;
			this.ToolTip.SetToolTip(this.btnCopiar, "Copiar Horario a");
			this.btnCopiar.UseVisualStyleBackColor = false;
			this.btnCopiar.Visible = false;
			this.btnCopiar.Click += new System.EventHandler(this.btnCopiar_Click_1);
			// 
			// pnlBotonesGrid
			// 
			this.pnlBotonesGrid.AutoSize = true;
			this.pnlBotonesGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlBotonesGrid.Controls.Add(this.btnAltas);
			this.pnlBotonesGrid.Controls.Add(this.btnBajas);
			this.pnlBotonesGrid.Controls.Add(this.btnModificar);
			this.pnlBotonesGrid.Controls.Add(this.btnImprimir);
			this.pnlBotonesGrid.Controls.Add(this.btnAdjuntos);
			this.pnlBotonesGrid.Controls.Add(this.btnPrincipal);
			this.pnlBotonesGrid.Controls.Add(this.btnAsociarAbogado);
			this.pnlBotonesGrid.Controls.Add(this.btnAsociarProcu);
			this.pnlBotonesGrid.Controls.Add(this.btnFiltrar);
			this.pnlBotonesGrid.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
			this.pnlBotonesGrid.Location = new System.Drawing.Point(50, 0);
			this.pnlBotonesGrid.MinimumSize = new System.Drawing.Size(95, 100);
			this.pnlBotonesGrid.Name = "pnlBotonesGrid";
			this.pnlBotonesGrid.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.pnlBotonesGrid.Size = new System.Drawing.Size(99, 411);
			this.pnlBotonesGrid.TabIndex = 18;
			this.pnlBotonesGrid.Visible = false;
			// 
			// btnAltas
			// 
			this.btnAltas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAltas.FlatAppearance.BorderSize = 0;
			this.btnAltas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAltas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAltas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAltas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAltas.ForeColor = System.Drawing.Color.White;
			this.btnAltas.Location = new System.Drawing.Point(6, 0);
			this.btnAltas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.btnAltas.Name = "btnAltas";
			this.btnAltas.Size = new System.Drawing.Size(90, 40);
			this.btnAltas.TabIndex = 0;
			this.btnAltas.Text = "&Alta";
			this.btnAltas.UseVisualStyleBackColor = true;
			this.btnAltas.Click += new System.EventHandler(this.btnAltas_Click);
			// 
			// btnBajas
			// 
			this.btnBajas.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnBajas.FlatAppearance.BorderSize = 0;
			this.btnBajas.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnBajas.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnBajas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBajas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBajas.ForeColor = System.Drawing.Color.White;
			this.btnBajas.Location = new System.Drawing.Point(6, 46);
			this.btnBajas.Name = "btnBajas";
			this.btnBajas.Size = new System.Drawing.Size(90, 40);
			this.btnBajas.TabIndex = 1;
			this.btnBajas.Text = "&Baja";
			this.btnBajas.UseVisualStyleBackColor = true;
			this.btnBajas.Click += new System.EventHandler(this.btnBajas_Click);
			// 
			// btnModificar
			// 
			this.btnModificar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnModificar.FlatAppearance.BorderSize = 0;
			this.btnModificar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnModificar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnModificar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnModificar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnModificar.ForeColor = System.Drawing.Color.White;
			this.btnModificar.Location = new System.Drawing.Point(6, 92);
			this.btnModificar.Name = "btnModificar";
			this.btnModificar.Size = new System.Drawing.Size(90, 40);
			this.btnModificar.TabIndex = 2;
			this.btnModificar.Text = "&Modificar";
			this.btnModificar.UseVisualStyleBackColor = true;
			this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
			// 
			// btnImprimir
			// 
			this.btnImprimir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnImprimir.FlatAppearance.BorderSize = 0;
			this.btnImprimir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnImprimir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnImprimir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImprimir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImprimir.ForeColor = System.Drawing.Color.White;
			this.btnImprimir.Location = new System.Drawing.Point(6, 138);
			this.btnImprimir.Name = "btnImprimir";
			this.btnImprimir.Size = new System.Drawing.Size(90, 40);
			this.btnImprimir.TabIndex = 23;
			this.btnImprimir.Text = "Imprimir";
			this.btnImprimir.UseVisualStyleBackColor = false;
			this.btnImprimir.Visible = false;
			this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
			// 
			// btnAdjuntos
			// 
			this.btnAdjuntos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdjuntos.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAdjuntos.FlatAppearance.BorderSize = 0;
			this.btnAdjuntos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAdjuntos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAdjuntos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAdjuntos.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAdjuntos.ForeColor = System.Drawing.Color.White;
			this.btnAdjuntos.Location = new System.Drawing.Point(6, 184);
			this.btnAdjuntos.Name = "btnAdjuntos";
			this.btnAdjuntos.Size = new System.Drawing.Size(90, 40);
			this.btnAdjuntos.TabIndex = 3;
			this.btnAdjuntos.Text = "A&djuntos";
			this.btnAdjuntos.UseVisualStyleBackColor = true;
			this.btnAdjuntos.Visible = false;
			this.btnAdjuntos.Click += new System.EventHandler(this.btnAdjuntos_Click);
			// 
			// btnPrincipal
			// 
			this.btnPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrincipal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnPrincipal.FlatAppearance.BorderSize = 0;
			this.btnPrincipal.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnPrincipal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnPrincipal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrincipal.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrincipal.ForeColor = System.Drawing.Color.White;
			this.btnPrincipal.Location = new System.Drawing.Point(6, 230);
			this.btnPrincipal.Name = "btnPrincipal";
			this.btnPrincipal.Size = new System.Drawing.Size(90, 40);
			this.btnPrincipal.TabIndex = 3;
			this.btnPrincipal.Text = "P&rincipal";
			this.btnPrincipal.UseVisualStyleBackColor = true;
			this.btnPrincipal.Visible = false;
			this.btnPrincipal.Click += new System.EventHandler(this.btnPrincipal_Click);
			// 
			// btnAsociarAbogado
			// 
			this.btnAsociarAbogado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAsociarAbogado.FlatAppearance.BorderSize = 0;
			this.btnAsociarAbogado.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAsociarAbogado.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAsociarAbogado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAsociarAbogado.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAsociarAbogado.ForeColor = System.Drawing.Color.White;
			this.btnAsociarAbogado.Location = new System.Drawing.Point(6, 276);
			this.btnAsociarAbogado.Name = "btnAsociarAbogado";
			this.btnAsociarAbogado.Size = new System.Drawing.Size(90, 40);
			this.btnAsociarAbogado.TabIndex = 19;
			this.btnAsociarAbogado.Text = "Abogado";
			this.btnAsociarAbogado.UseVisualStyleBackColor = true;
			this.btnAsociarAbogado.Visible = false;
			this.btnAsociarAbogado.Click += new System.EventHandler(this.btnAsociarAbogado_Click);
			// 
			// btnAsociarProcu
			// 
			this.btnAsociarProcu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnAsociarProcu.FlatAppearance.BorderSize = 0;
			this.btnAsociarProcu.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnAsociarProcu.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnAsociarProcu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAsociarProcu.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAsociarProcu.ForeColor = System.Drawing.Color.White;
			this.btnAsociarProcu.Location = new System.Drawing.Point(6, 322);
			this.btnAsociarProcu.Name = "btnAsociarProcu";
			this.btnAsociarProcu.Size = new System.Drawing.Size(90, 40);
			this.btnAsociarProcu.TabIndex = 19;
			this.btnAsociarProcu.Text = "Procurador";
			this.btnAsociarProcu.UseVisualStyleBackColor = true;
			this.btnAsociarProcu.Visible = false;
			this.btnAsociarProcu.Click += new System.EventHandler(this.btnAsociarProcu_Click);
			// 
			// btnFiltrar
			// 
			this.btnFiltrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFiltrar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.btnFiltrar.FlatAppearance.BorderSize = 0;
			this.btnFiltrar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			this.btnFiltrar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.btnFiltrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFiltrar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnFiltrar.ForeColor = System.Drawing.Color.White;
			this.btnFiltrar.Location = new System.Drawing.Point(6, 368);
			this.btnFiltrar.Name = "btnFiltrar";
			this.btnFiltrar.Size = new System.Drawing.Size(90, 40);
			this.btnFiltrar.TabIndex = 10;
			this.btnFiltrar.Text = "&Buscar";
			this.btnFiltrar.UseVisualStyleBackColor = true;
			this.btnFiltrar.Visible = false;
			this.btnFiltrar.Click += new System.EventHandler(this.btnFiltrar_Click);
			// 
			// pnlBotonera
			// 
			this.pnlBotonera.AutoScroll = true;
			this.pnlBotonera.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnlBotonera.Controls.Add(this.pnlBotonesGridImagen);
			this.pnlBotonera.Controls.Add(this.pnlBotonesGrid);
			this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlBotonera.Location = new System.Drawing.Point(665, 34);
			this.pnlBotonera.MinimumSize = new System.Drawing.Size(40, 0);
			this.pnlBotonera.Name = "pnlBotonera";
			this.pnlBotonera.Size = new System.Drawing.Size(119, 313);
			this.pnlBotonera.TabIndex = 19;
			// 
			// pnlFiltros
			// 
			this.pnlFiltros.BackColor = System.Drawing.SystemColors.Control;
			this.pnlFiltros.Controls.Add(this.pnlFiltro);
			this.pnlFiltros.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFiltros.Location = new System.Drawing.Point(0, 0);
			this.pnlFiltros.Name = "pnlFiltros";
			this.pnlFiltros.Size = new System.Drawing.Size(784, 34);
			this.pnlFiltros.TabIndex = 20;
			this.pnlFiltros.Visible = false;
			// 
			// pnlFiltro
			// 
			this.pnlFiltro.BackColor = System.Drawing.Color.White;
			this.pnlFiltro.CamposSinConsultaAparte = ((System.Collections.Generic.List<string>)(resources.GetObject("pnlFiltro.CamposSinConsultaAparte")));
			this.pnlFiltro.ClaveFiltro = null;
			this.pnlFiltro.ClaveRegistro = null;
			this.pnlFiltro.Diseño = Comun.pnlFiltro.EDiseño.Compacto;
			this.pnlFiltro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFiltro.EtiquetaFiltroConsultaAdicional = null;
			this.pnlFiltro.FechaDesde = new System.DateTime(((long)(0)));
			this.pnlFiltro.FechaHasta = new System.DateTime(((long)(0)));
			this.pnlFiltro.FiltroCuerpoDocumento = false;
			this.pnlFiltro.FiltroFechaCampoChequeadoSiNoHayClaveRegistro = null;
			this.pnlFiltro.FiltroFechasFuturas = false;
			this.pnlFiltro.FiltrosBuscarEtiqueta = "Buscar";
			this.pnlFiltro.FiltrosConsultaEtiqueta = "Estado";
			this.pnlFiltro.Instancia = null;
			this.pnlFiltro.ListaFiltroConsultaAdicional = null;
			this.pnlFiltro.Location = new System.Drawing.Point(0, 0);
			this.pnlFiltro.MostrarTodosFiltroFechas = true;
			this.pnlFiltro.Name = "pnlFiltro";
			this.pnlFiltro.NumEmpresa = 0;
			this.pnlFiltro.Operador = null;
			this.pnlFiltro.Padding = new System.Windows.Forms.Padding(1);
			this.pnlFiltro.Size = new System.Drawing.Size(784, 34);
			this.pnlFiltro.SubClaveFiltro = null;
			this.pnlFiltro.TabIndex = 0;
			this.pnlFiltro.TextoBusquedaDocumento = null;
			// 
			// pnlTopExtra
			// 
			this.pnlTopExtra.AutoSize = true;
			this.pnlTopExtra.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopExtra.Location = new System.Drawing.Point(0, 0);
			this.pnlTopExtra.Name = "pnlTopExtra";
			this.pnlTopExtra.Size = new System.Drawing.Size(784, 0);
			this.pnlTopExtra.TabIndex = 1;
			this.pnlTopExtra.Visible = false;
			// 
			// pnlBottomExtra
			// 
			this.pnlBottomExtra.AutoSize = true;
			this.pnlBottomExtra.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomExtra.Location = new System.Drawing.Point(0, 347);
			this.pnlBottomExtra.Name = "pnlBottomExtra";
			this.pnlBottomExtra.Size = new System.Drawing.Size(784, 0);
			this.pnlBottomExtra.TabIndex = 3;
			this.pnlBottomExtra.Visible = false;
			// 
			// pnlVistaRejilla
			// 
			this.pnlVistaRejilla.Controls.Add(this.pnlDatos);
			this.pnlVistaRejilla.Controls.Add(this.pnlBotonera);
			this.pnlVistaRejilla.Controls.Add(this.pnlFiltros);
			this.pnlVistaRejilla.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlVistaRejilla.Location = new System.Drawing.Point(0, 0);
			this.pnlVistaRejilla.Name = "pnlVistaRejilla";
			this.pnlVistaRejilla.Size = new System.Drawing.Size(784, 347);
			this.pnlVistaRejilla.TabIndex = 0;
			// 
			// pnlDatos
			// 
			this.pnlDatos.BackColor = System.Drawing.Color.White;
			this.pnlDatos.BorderColor = System.Drawing.Color.LightGray;
			this.pnlDatos.Controls.Add(this.mnSplitContainer1);
			this.pnlDatos.Controls.Add(this.pnlIndicadores);
			this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDatos.Location = new System.Drawing.Point(0, 34);
			this.pnlDatos.Name = "pnlDatos";
			this.pnlDatos.Size = new System.Drawing.Size(665, 313);
			this.pnlDatos.TabIndex = 2;
			// 
			// mnSplitContainer1
			// 
			this.mnSplitContainer1.ClaveRegistro = null;
			this.mnSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mnSplitContainer1.Location = new System.Drawing.Point(0, 0);
			this.mnSplitContainer1.Name = "mnSplitContainer1";
			// 
			// mnSplitContainer1.Panel1
			// 
			this.mnSplitContainer1.Panel1.Controls.Add(this.grid);
			// 
			// mnSplitContainer1.Panel2
			// 
			this.mnSplitContainer1.Panel2.Controls.Add(this.pnlNotas);
			this.mnSplitContainer1.Panel2Collapsed = true;
			this.mnSplitContainer1.Size = new System.Drawing.Size(665, 283);
			this.mnSplitContainer1.SplitterDistance = 350;
			this.mnSplitContainer1.TabIndex = 3;
			// 
			// grid
			// 
			this.grid.AllowDrop = true;
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToOrderColumns = true;
			this.grid.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.grid.AutoAdjustColumnsWidthToGridWidth = false;
			this.grid.BackgroundColor = System.Drawing.Color.White;
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.grid.ClaveRegistro = "devenv\\Form\\garraNix1";
			this.grid.Columnas = null;
			this.grid.ColumnasPersonalizables = Controles.IxraLix.GarraNix.ePersonalizacionColumnas.Redimensionable;
			this.grid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Custom;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.NombreColumnaPrincipal = "";
			this.grid.ReadOnly = true;
			this.grid.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
			this.grid.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.grid.RowTemplate.Height = 30;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.Size = new System.Drawing.Size(665, 283);
			this.grid.StandardTab = true;
			this.grid.TabIndex = 0;
			this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
			this.grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grid_CellFormatting);
			this.grid.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.grid_CellToolTipTextNeeded);
			this.grid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.grid_EditingControlShowing);
			this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
			this.grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseClick);
			// 
			// pnlNotas
			// 
			this.pnlNotas.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
			this.pnlNotas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlNotas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlNotas.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
			this.pnlNotas.Location = new System.Drawing.Point(0, 0);
			this.pnlNotas.Name = "pnlNotas";
			this.pnlNotas.ReadOnly = true;
			this.pnlNotas.Size = new System.Drawing.Size(311, 283);
			this.pnlNotas.TabIndex = 2;
			this.pnlNotas.Views.SimpleView.Padding = new System.Windows.Forms.Padding(0);
			this.pnlNotas.ContentChanged += new System.EventHandler(this.pnlNotas_ContentChanged);
			// 
			// pnlIndicadores
			// 
			this.pnlIndicadores._OrientacionHorizontal = true;
			this.pnlIndicadores.BackColor = System.Drawing.SystemColors.Control;
			this.pnlIndicadores.CheckNombre = false;
			this.pnlIndicadores.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlIndicadores.Location = new System.Drawing.Point(0, 283);
			this.pnlIndicadores.Name = "pnlIndicadores";
			this.pnlIndicadores.OrientacionHorizontal = true;
			this.pnlIndicadores.Size = new System.Drawing.Size(665, 30);
			this.pnlIndicadores.TabIndex = 1;
			this.pnlIndicadores.Visible = false;
			// 
			// MNElementList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlBottomExtra);
			this.Controls.Add(this.pnlVistaRejilla);
			this.Controls.Add(this.pnlTopExtra);
			this.Name = "MNElementList";
			this.Size = new System.Drawing.Size(784, 347);
			this.Resize += new System.EventHandler(this.pnlPestañaContactos_Resize);
			this.pnlBotonesGridImagen.ResumeLayout(false);
			this.pnlBotonesGrid.ResumeLayout(false);
			this.pnlBotonera.ResumeLayout(false);
			this.pnlBotonera.PerformLayout();
			this.pnlFiltros.ResumeLayout(false);
			this.pnlVistaRejilla.ResumeLayout(false);
			this.pnlDatos.ResumeLayout(false);
			this.mnSplitContainer1.Panel1.ResumeLayout(false);
			this.mnSplitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.mnSplitContainer1)).EndInit();
			this.mnSplitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

        public FlowLayoutPanel pnlBotonesGridImagen;
		public FlowLayoutPanel pnlBotonesGrid;
		private Panel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar2;
        private Controles.IxraLix.DaltaVia_WinForms btnModificar;
        private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos;
        private Controles.IxraLix.DaltaVia_WinForms btnAdjuntos2;
        private Controles.IxraLix.DaltaVia_WinForms btnPrincipal;
        private Controles.IxraLix.DaltaVia_WinForms btnPrincipal2;
        private Panel pnlFiltros;
		private pnlFiltro pnlFiltro;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltrar2;
        private Controles.IxraLix.DaltaVia_WinForms btnFiltrar;
		protected Panel pnlTopExtra;
		protected Panel pnlBottomExtra;
		protected Controles.IxraLix.DaltaVia_WinForms btnBajas2;
		protected Controles.IxraLix.DaltaVia_WinForms btnAltas2;
		protected Controles.IxraLix.DaltaVia_WinForms btnAltas;
		protected Controles.IxraLix.DaltaVia_WinForms btnBajas;
		protected Controles.IxraLix.GarraNix grid;
		protected Clientes.Paneles.pnlIndicadoresPie pnlIndicadores;
		private Controles.IxraLix.MNPanel pnlDatos;
		private Controles.IxraLix.DaltaVia_WinForms btnAsociarAbogado2;
		private Controles.IxraLix.DaltaVia_WinForms btnAsociarProcu2;
		private Controles.IxraLix.DaltaVia_WinForms btnAsociarAbogado;
		private Controles.IxraLix.DaltaVia_WinForms btnAsociarProcu;
		private Controles.IxraLix.DaltaVia_WinForms btnImprimir;
		private ToolTip ToolTip;
		private Controles.IxraLix.DaltaVia_WinForms btnImprimir2;
		private Controles.IxraLix.DaltaVia_WinForms btnCopiar;
		protected Panel pnlVistaRejilla;
		protected Controles.IxraLix.DaltaVia_WinForms btnMaximizar;
		protected DevExpress.XtraRichEdit.RichEditControl pnlNotas;
		private Controles.IxraLix.MNSplitContainer mnSplitContainer1;
	}
}
