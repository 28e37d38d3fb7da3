/*
 * Holds the state and designer options of the documentation tab panel, which lists one record's
 * attachments in a grid and acts on them. The fields tipo, icod, inumexp, iyear, linea and the
 * rest identify the owning record. Other parts of the class read them when loading the table or
 * opening forms. contexto supplies the instance, company, operator and configuration. The
 * context-menu handlers here only forward to worker methods, so each menu entry and its matching
 * button share one code path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.Documentacion;
using Modelo.Contexto;
using Modelo.Entidades;
using static Comun.Auxiliar.Disenho;

namespace Comun.Expedientes.Pestañas
{
    public partial class pnlPestañaDocumentacion : UserControl
    {
        private const string C_PANEL_FILTRO = "panelFiltroActivo";
        /// <summary>
        /// The action-date alias is taken from the DAO's query alias constants, so the grid and the
        /// query use the same column name.
        /// </summary>
        private const string C_FECHA_ACTUACION = Modelo.DAOs.AdjuntosClientesDao.AliasCamposConsultaAdjuntos.FECHAACTUACION;
        private const string C_ACC_CLIENTES = "publicarweb";
        private const string C_FAVORITO = "seleccionado";
        private const string C_IMG_FILE = "imgFile";
        private const string TAG_IMG_FILE = "Tipo";

        private IContainer components = null;

        private ContextoUsu contexto;
        /// <summary>
        /// Casts contexto to ContextoCom on every read. If contexto holds another type the cast
        /// throws, and while contexto is null this property, numEmpresa and operador all throw a
        /// NullReferenceException.
        /// </summary>
        private string instancia => ((ContextoCom)contexto).instancia;
        private int numEmpresa => contexto.numEmpresa;
        private Operador operador => contexto.operador;
        /// <summary>
        /// Unlike the three properties above, uses ?. so it returns null instead of throwing while
        /// no context is set.
        /// </summary>
        private config configuracion => contexto?.configuracion;

        private AdjuntosAuxiliar.TipoAdjunto tipo;
        private int icod;
        /// <summary>
        /// For this field and the three below, -1 means no record or related record is set.
        /// </summary>
        private int inumexp = -1;
        private int iyear = -1;
        private int inumexprelacionado = -1;
        private int iyearrelacionado = -1;
        private int linea;
        private DateTime fecha;
        private DateTime fechaAct;
        private int subusu;
        private int numfact;
        private int yearfact;
        private string serie;
        /// <summary>
        /// -1 means no professional type is set, as with the record numbers above.
        /// </summary>
        private int tipoprof = -1;
        private int idprev;
        private int? idfaseseg;
        private int? idsegodont;
        private Modelo.Servicios.ServicioFacturacion.TipoPrevia? tipoPrevia;
        private int? origenPrevia;
        /// <summary>
        /// Backs the grid. While it is null, TieneAdjuntos reports that there are no attachments.
        /// </summary>
        private DataTable tabla;

        private string COL_NOMBRE_DOCUMENTO;
        private string COL_FECHA;
        private string COL_LINEA;
        private string col_titulo;
        private string col_titulo2;
        private string col_titulo3;
        private string col_titulo4;
        private string col_fase;
        private string col_actuacion;
        private string col_usu_actuacion;
        private string col_tamaño;
        private string col_ubicacion;

        private bool rejillaInicializada;
        private bool treeInicializado;
        private bool fichaAbierta;
        private bool copiaraTmp = true;
        private bool _esActuPredef;
        private string UltimoFicheroIncluido;
        private string _filtroCarpeta;
        private string _filtroRapido;
        private int idImprimirCarpetaTemporal;
        /// <summary>
        /// Keyed by string. It is created empty once per panel instance.
        /// </summary>
        private Dictionary<string, ListSortDirection> cacheOrdenacion = new Dictionary<string, ListSortDirection>();
        private FileInfoCache _cacheDatosFichero;
        private SincronizarCarpeta _syncCarpeta;
        private List<int> _tiposPermitidos;

        private EstiloBotones _estiloBotonesGrid;
        private bool _habilitarEdicion = true;
        private bool _visibilidadBotonesPoderes;

        public pnlPestañaDocumentacion()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// There is no initializer, so the property starts at the enum's default value.
        /// DefaultValue only tells the designer which value it need not serialize; it does not set
        /// the value.
        /// </summary>
        [DefaultValue(EMostrarFiltros.Siempre)]
        public EMostrarFiltros MostrarFiltros { get; set; }

        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        /// <summary>
        /// Here the initializer and the attribute agree, so the designer omits true and the
        /// property really starts as true.
        /// </summary>
        [DefaultValue(true)]
        public bool FiltroEstatico { get; set; } = true;

        [DefaultValue(false)]
        public bool MostrarBotonesGrid { get; set; }

        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set { _estiloBotonesGrid = value; }
        }

        [DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            // Always calls DeshabilitarEdicion, even when the value has not changed, so assigning
            // true also runs it.
            set
            {
                _habilitarEdicion = value;
                DeshabilitarEdicion();
            }
        }

        [DefaultValue(false)]
        public bool visibilidadBotonesPoderes
        {
            get { return _visibilidadBotonesPoderes; }
            set { _visibilidadBotonesPoderes = value; }
        }

        [DefaultValue(false)]
        public bool ForzarVersionado { get; set; }

        [DefaultValue(false)]
        public bool VersionadoEnMemoria { get; set; }

        [DefaultValue(false)]
        public bool UnificarAdjuntos { get; set; }

        [DefaultValue(false)]
        public bool MsgBoxBajaConCheck { get; set; }

        [DefaultValue(true)]
        public bool MostrarMenuAltas { get; set; } = true;

        [DefaultValue(true)]
        public bool SeleccionMultiple { get; set; } = true;

        [DefaultValue("Documento")]
        public string elementoEliminar { get; set; } = "Documento";

        /// <summary>
        /// Ficha en la que está el panel
        /// </summary>
        [Browsable(false)]
        public Form Padre { get; set; }

        /// <summary>
        /// Cliente en cuya carpeta se guardan los documentos nuevos
        /// </summary>
        [Browsable(false)]
        public int? codCliSubDirectorio { get; set; }

        [Browsable(false)]
        public bool TieneAdjuntos
        {
            // False both when no table is loaded and when the loaded table has no rows.
            get { return tabla != null && tabla.Rows.Count > 0; }
        }

        private int FilasSeleccionadas
        {
            // Counts only fully selected rows. Cells selected without their whole row are not
            // counted.
            get { return grid.SelectedRows.Count; }
        }

        private string CLAVE_REGISTRO
        {
            // Recomputed on every read, with no caching.
            get { return ObtenerClaveRegistro(); }
        }

        private DocumentacionBase GestorDocs
        {
            get { return Comun.AppContext.AppContext.GestorDocumentacion; }
        }

        private List<int> TiposPermitidos
        {
            // Built lazily from the documentation manager's cache of permitted types, keeping only
            // the ids. If that cache is null the result stays null and the lookup runs again on
            // the next read. Once a list is stored it is never refreshed.
            get { return _tiposPermitidos ?? (_tiposPermitidos = Comun.AppContext.AppContext.GestorDocumentacion.CacheTiposPermitidos?.Select(x => x.id).ToList()); }
        }

        private void mnuNuevo_Click(object sender, EventArgs e)
        {
            CrearNuevoDocumento();
        }

        private void mnuNuevoConPlantilla_Click(object sender, EventArgs e)
        {
            // Same path as mnuNuevo_Click, but with the flag set to true.
            CrearNuevoDocumento(true);
        }

        private void mnuFirmaDigital_Click(object sender, EventArgs e)
        {
            FirmaDigital();
        }

        private void mnuFirmaWacom_Click(object sender, EventArgs e)
        {
            FirmaWacom();
        }

        private void mnuFirmarWeb_Click(object sender, EventArgs e)
        {
            FirmarWeb();
        }

        private void mnuAceptacionWhatsapp_Click(object sender, EventArgs e)
        {
            AceptacionWhatsapp();
        }

        private void mnuMarcarFavorito_Click(object sender, EventArgs e)
        {
            MarcarFavoritos();
        }

        private void mnuImprimir_Click(object sender, EventArgs e)
        {
            EnviarImpresora();
        }

        private void mnuIrACarpetaAlmacenamiento_Click(object sender, EventArgs e)
        {
            IrACarpetaAlmacenamiento();
        }

        private void ubicaciónDelAdjuntoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abrirUbicacion();
        }

        private void mnuDirectorio_Click(object sender, EventArgs e)
        {
            EditarDirectorioFicha();
        }

        private void mnuControlAdjuntos_Click(object sender, EventArgs e)
        {
            AbrirControlAdjuntos();
        }

        private void mnuCifradoPass_Click(object sender, EventArgs e)
        {
            // The three encryption entries share CifradoArchivo and differ only in the EOpcCifrado
            // option they pass.
            CifradoArchivo(EOpcCifrado.nuevoPass);
        }

        private void mnuCifradoLevl_Click(object sender, EventArgs e)
        {
            CifradoArchivo(EOpcCifrado.nivelPrv);
        }

        private void mnuCIF_Click(object sender, EventArgs e)
        {
            CifradoArchivo(EOpcCifrado.nif);
        }
    }
}
