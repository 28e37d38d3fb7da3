/*
 * Hosts the client's company-record tabs and loads each page's panel. InicializarDatos stores the
 * context and client and copies the read-only flag and button style to child panels. It then fills
 * the General, Escrituras y contratos and Libros oficiales pages at once and loads whichever page
 * is selected. Later page changes reach the handler, which turns the selected page into a Tabs
 * value by its place in a fixed array and initialises the matching list panel with the client's
 * icodcli. GuardarDatos writes back only the three eagerly filled pages, into the client it is
 * given.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Modelo.Contexto;
using Modelo.Entidades;
using static Comun.Auxiliar.Disenho;

namespace Comun.Clientes.Pestañas
{
  using static Modelo.Factorias.Servicios;
  public class pnlDatosSociales : UserControl
  {
    /// <summary>
    /// Must list the pages in the same order as the array in TabSeleccionada,
    /// because the handler casts the selected page's position in that array to this enum.
    /// </summary>
    public enum Tabs
    {
      General,
      Socios,
      Administradores,
      MiembrosConsejo,
      Consejeros,
      Apoderados,
      EscriturasContratos,
      LibrosOficiales,
      LibrosContabilidad,
      CuentasAnuales,
      Retenciones
    }

    /// <summary>
    /// Null until InicializarDatos. The page handler passes it on to each list panel it
    /// initialises.
    /// </summary>
    private ContextoUsu contexto;

    /// <summary>
    /// Each read goes through contexto, so these throw until InicializarDatos sets it. _instancia
    /// also throws if the context is not a ContextoCom.
    /// </summary>
    private string _instancia => ((ContextoCom)contexto).instancia;
    private int _numEmpresa => contexto.numEmpresa;
    private Operador _operador => contexto.operador;
    private config _configuracion => contexto.configuracion;



    /// <summary>
    /// Set by InicializarDatos. The list pages take its icodcli, and the notes pages take its
    /// librosoficiales and socienotas text.
    /// </summary>
    private clientes _cliente;

    /// <summary>
    /// Same rule as SoloLectura: it is applied to the grids only inside InicializarDatos.
    /// </summary>
    private EstiloBotones _estiloBotones = EstiloBotones.SoloImagen;
    [System.ComponentModel.DefaultValue(EstiloBotones.SoloImagen)]
    public EstiloBotones EstiloBotonesGrid
    {
      get { return _estiloBotones; }
      set { if (_estiloBotones != value) _estiloBotones = value; }
    }

    bool _lectura;
    /// <summary>
    /// Only copied to the child panels in CargarPropiedades, so it must be set before
    /// InicializarDatos. Changing it afterwards has no effect on them.
    /// </summary>
    [System.ComponentModel.DefaultValue(false)]
    public bool SoloLectura
    {
      get { return _lectura; }
      set { if (_lectura != value)_lectura = value; }
    }

    private System.ComponentModel.IContainer components = null;
    private Controles.IxraLix.MNTabControl tabDetalles;
    private XtraTabPage tabDSGeneral;
    private XtraTabPage tabDSSocios;
    private XtraTabPage tabDSAdmin;
    private XtraTabPage tabDSMiembros;
    private XtraTabPage tabDSConsejeros;
    private XtraTabPage tabDSApoderados;
    private XtraTabPage tabEsciturasContratos;
    private XtraTabPage tabLibrosOfi;
    private XtraTabPage tabLibroCont;
    private XtraTabPage tabCuentas;
    private XtraTabPage tabRetenciones;
    private Comun.Clientes.Pestañas.DatosSociales.Socios.pnlSocios pnlSocios;
    private Comun.Clientes.Pestañas.DatosSociales.pnlDatosSocialesGenerales pnlDatosGeneralesSociales;
    private Comun.Clientes.Pestañas.DatosSociales.Administradores.pnlAdministradores pnlAdministradores;
    private Comun.Clientes.Pestañas.DatosSociales.Miembros.pnlMiembros pnlMiembros;
    private Comun.Clientes.Pestañas.DatosSociales.Consejeros.pnlConsejeros pnlConsejeros;
    private Comun.Clientes.Pestañas.DatosSociales.Apoderados.pnlApoderados pnlApoderados;
    private Comun.Pestañas.pnlPestañaNotas pnlEscriturasContratos;
    private Comun.Pestañas.pnlPestañaNotas pnlLibrosOficiales;
    private Comun.Clientes.Pestañas.DatosSociales.LibrosCont.pnlLibrosCont pnlLibrosCont;
    private Comun.Clientes.Pestañas.DatosSociales.CuentasAnuales.pnlCuentasAnuales pnlCuentasAnuales;
    private Comun.Clientes.Pestañas.DatosSociales.Retenciones.pnlRetenciones pnlRetenciones;



    public pnlDatosSociales()
    {
      InitializeComponent();
    }

    public void InicializarDatos(ContextoUsu contexto, int icodcli)
    {
      // Looks the client up by the context's instance and company plus icodcli, then runs the
      // overload below. The context must be a ContextoCom, or the cast throws.
      InicializarDatos(contexto, ServicioClientes.buscarCliente(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodcli, true));
    }
    /// <summary>
    /// contexto and _cliente must be set first, since every later step reads them. A null client
    /// fails in TabsIniObligatorias.
    /// </summary>
    public void InicializarDatos(ContextoUsu contexto, clientes cliente)
    {
      this.contexto = contexto;
      this._cliente = cliente;

      CargarPropiedades();
      TabsIniObligatorias();
      // On a fresh control the designer leaves General selected, and TabsIniObligatorias has just
      // filled it, so this call loads nothing new.
      CargarDatos();
    }

    private void CargarPropiedades()
    {
      // The chained assignments give the general panel and both notes panels the same read-only
      // flag, and read-only hides the notes toolbars. The list panels get no read-only flag here.
      pnlDatosGeneralesSociales.ReadOnly = pnlLibrosOficiales.ReadOnly = pnlEscriturasContratos.ReadOnly = SoloLectura;
      pnlLibrosOficiales.MostrarBarraHerramientas = pnlEscriturasContratos.MostrarBarraHerramientas = !SoloLectura;

      // An assignment chain evaluates right to left, so all ten child panels take this control's
      // EstiloBotonesGrid value.
      pnlLibrosOficiales.EstiloBotonesGrid
      = pnlEscriturasContratos.EstiloBotonesGrid
      = pnlSocios.EstiloBotonesGrid
      = pnlAdministradores.EstiloBotonesGrid
      = pnlMiembros.EstiloBotonesGrid
      = pnlConsejeros.EstiloBotonesGrid
      = pnlApoderados.EstiloBotonesGrid
      = pnlLibrosCont.EstiloBotonesGrid
      = pnlCuentasAnuales.EstiloBotonesGrid
      = pnlRetenciones.EstiloBotonesGrid
      = EstiloBotonesGrid;
    }

    /// <summary>
    /// Calls the page-changed handler directly with null args to load whichever page is selected
    /// now. This is safe only because the handler ignores both arguments.
    /// </summary>
    public void CargarDatos()
    {
      this.tabDetalles_SelectedPageChanged(this, null);
    }


    /// <summary>
    /// Loaded eagerly so GuardarDatos can read these three pages even if the user never opened
    /// them.
    /// </summary>
    private void TabsIniObligatorias()
    {
      pnlDatosGeneralesSociales.CargarDatos(contexto, _cliente);
      // The notes text comes from the client's librosoficiales and socienotas fields, the same
      // fields GuardarDatos writes back from getTextoNotas.
      pnlLibrosOficiales.CargarDatos(_cliente.librosoficiales,false,false);
      pnlEscriturasContratos.CargarDatos(_cliente.socienotas, false,false);
    }

    /// <summary>
    /// Writes into the client passed in, not into _cliente.
    /// </summary>
    public void GuardarDatos(clientes cliente)
    {
      pnlDatosGeneralesSociales.GuardarDatos(cliente);
      // A null cliente throws by this line at the latest.
      cliente.librosoficiales = pnlLibrosOficiales.getTextoNotas();
      cliente.socienotas = pnlEscriturasContratos.getTextoNotas();
    }


    private Tabs TabSeleccionada()
    {
      // The page is matched by object, not by its slot in TabPages, so a tab dragged to a new
      // position still maps to the same value. For example, tabLibroCont sits at index 8 of this
      // array, giving LibrosContabilidad.
      return (Tabs)Array.IndexOf(new XtraTabPage[] { tabDSGeneral, tabDSSocios, tabDSAdmin, tabDSMiembros, tabDSConsejeros, tabDSApoderados, tabEsciturasContratos, tabLibrosOfi, tabLibroCont, tabCuentas, tabRetenciones }, tabDetalles.SelectedTabPage);
    }

    private void tabDetalles_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      // A selected page not listed in TabSeleccionada reaches the default case and throws.
      switch (TabSeleccionada())
      {
        // These pages are already filled by TabsIniObligatorias, so selecting them loads nothing.
        case Tabs.General:
        case Tabs.EscriturasContratos:
        case Tabs.LibrosOficiales:
          break;
        // Inicializar runs every time the page is selected, not only the first time; any guard
        // against reloading is up to each panel.
        case Tabs.Socios:
          pnlSocios.Inicializar(contexto, _cliente.icodcli);
          break;
        case Tabs.Administradores:
          pnlAdministradores.Inicializar(contexto, _cliente.icodcli);
          break;
        case Tabs.MiembrosConsejo:
          pnlMiembros.Inicializar(contexto, _cliente.icodcli);
          break;
        case Tabs.Consejeros:
          pnlConsejeros.Inicializar(contexto, _cliente.icodcli);
          break;
        case Tabs.Apoderados:
          pnlApoderados.Inicializar(contexto, _cliente.icodcli);
          break;
        case Tabs.LibrosContabilidad:
          pnlLibrosCont.Inicializar(contexto, _cliente.icodcli);
          break;
        case Tabs.CuentasAnuales:
          pnlCuentasAnuales.Inicializar(contexto, _cliente.icodcli);
          break;
        case Tabs.Retenciones:
          pnlRetenciones.Inicializar(contexto, _cliente.icodcli);
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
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
    /// SelectedTabPage is set before SelectedPageChanged is subscribed, so the designer's initial
    /// selection never calls the handler while contexto is still null. The five panels from Socios
    /// to Apoderados are given TieneUnaPK, and the three dated lists are given TieneDosPK.
    /// </summary>
    private void InitializeComponent()
    {
      this.tabDetalles = new Controles.IxraLix.MNTabControl();
      this.tabDSGeneral = new DevExpress.XtraTab.XtraTabPage();
      this.pnlDatosGeneralesSociales = new Comun.Clientes.Pestañas.DatosSociales.pnlDatosSocialesGenerales();
      this.tabDSSocios = new DevExpress.XtraTab.XtraTabPage();
      this.pnlSocios = new Comun.Clientes.Pestañas.DatosSociales.Socios.pnlSocios();
      this.tabDSAdmin = new DevExpress.XtraTab.XtraTabPage();
      this.pnlAdministradores = new Comun.Clientes.Pestañas.DatosSociales.Administradores.pnlAdministradores();
      this.tabDSMiembros = new DevExpress.XtraTab.XtraTabPage();
      this.pnlMiembros = new Comun.Clientes.Pestañas.DatosSociales.Miembros.pnlMiembros();
      this.tabDSConsejeros = new DevExpress.XtraTab.XtraTabPage();
      this.pnlConsejeros = new Comun.Clientes.Pestañas.DatosSociales.Consejeros.pnlConsejeros();
      this.tabDSApoderados = new DevExpress.XtraTab.XtraTabPage();
      this.pnlApoderados = new Comun.Clientes.Pestañas.DatosSociales.Apoderados.pnlApoderados();
      this.tabEsciturasContratos = new DevExpress.XtraTab.XtraTabPage();
      this.pnlEscriturasContratos = new Comun.Pestañas.pnlPestañaNotas();
      this.tabLibrosOfi = new DevExpress.XtraTab.XtraTabPage();
      this.pnlLibrosOficiales = new Comun.Pestañas.pnlPestañaNotas();
      this.tabLibroCont = new DevExpress.XtraTab.XtraTabPage();
      this.pnlLibrosCont = new Comun.Clientes.Pestañas.DatosSociales.LibrosCont.pnlLibrosCont();
      this.tabCuentas = new DevExpress.XtraTab.XtraTabPage();
      this.pnlCuentasAnuales = new Comun.Clientes.Pestañas.DatosSociales.CuentasAnuales.pnlCuentasAnuales();
      this.tabRetenciones = new DevExpress.XtraTab.XtraTabPage();
      this.pnlRetenciones = new Comun.Clientes.Pestañas.DatosSociales.Retenciones.pnlRetenciones();
      ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).BeginInit();
      this.tabDetalles.SuspendLayout();
      this.tabDSGeneral.SuspendLayout();
      this.tabDSSocios.SuspendLayout();
      this.tabDSAdmin.SuspendLayout();
      this.tabDSMiembros.SuspendLayout();
      this.tabDSConsejeros.SuspendLayout();
      this.tabDSApoderados.SuspendLayout();
      this.tabEsciturasContratos.SuspendLayout();
      this.tabLibrosOfi.SuspendLayout();
      this.tabLibroCont.SuspendLayout();
      this.tabCuentas.SuspendLayout();
      this.tabRetenciones.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabDetalles
      // 
      this.tabDetalles.AllowDrop = true;
      this.tabDetalles.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.tabDetalles.Appearance.Options.UseBackColor = true;
      this.tabDetalles.ClaveRegistro = "devenv\\Form\\mnTabControl1";
      this.tabDetalles.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabDetalles.Location = new System.Drawing.Point(0, 0);
      this.tabDetalles.LookAndFeel.SkinName = "WelleToBotones";
      this.tabDetalles.LookAndFeel.UseDefaultLookAndFeel = false;
      this.tabDetalles.Name = "tabDetalles";
      this.tabDetalles.SelectedTabPage = this.tabDSGeneral;
      this.tabDetalles.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
      this.tabDetalles.Size = new System.Drawing.Size(925, 282);
      this.tabDetalles.TabIndex = 0;
      this.tabDetalles.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDSGeneral,
            this.tabDSSocios,
            this.tabDSAdmin,
            this.tabDSMiembros,
            this.tabDSConsejeros,
            this.tabDSApoderados,
            this.tabEsciturasContratos,
            this.tabLibrosOfi,
            this.tabLibroCont,
            this.tabCuentas,
            this.tabRetenciones});
      this.tabDetalles.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabDetalles_SelectedPageChanged);
      // 
      // tabDSGeneral
      // 
      this.tabDSGeneral.Controls.Add(this.pnlDatosGeneralesSociales);
      this.tabDSGeneral.Name = "tabDSGeneral";
      this.tabDSGeneral.Size = new System.Drawing.Size(919, 243);
      this.tabDSGeneral.Text = "General";
      this.tabDSGeneral.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlDatosGeneralesSociales
      // 
      this.pnlDatosGeneralesSociales.AutoScroll = true;
      this.pnlDatosGeneralesSociales.BackColor = System.Drawing.Color.White;
      this.pnlDatosGeneralesSociales.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlDatosGeneralesSociales.Location = new System.Drawing.Point(0, 0);
      this.pnlDatosGeneralesSociales.Name = "pnlDatosGeneralesSociales";
      this.pnlDatosGeneralesSociales.ReadOnly = false;
      this.pnlDatosGeneralesSociales.Size = new System.Drawing.Size(919, 243);
      this.pnlDatosGeneralesSociales.TabIndex = 0;
      // 
      // tabDSSocios
      // 
      this.tabDSSocios.Controls.Add(this.pnlSocios);
      this.tabDSSocios.Name = "tabDSSocios";
      this.tabDSSocios.Size = new System.Drawing.Size(919, 243);
      this.tabDSSocios.Text = "Socios";
      this.tabDSSocios.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlSocios
      // 
      this.pnlSocios.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlSocios.Location = new System.Drawing.Point(0, 0);
      this.pnlSocios.Name = "pnlSocios";
      this.pnlSocios.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneUnaPK;
      this.pnlSocios.Size = new System.Drawing.Size(919, 243);
      this.pnlSocios.TabIndex = 0;
      // 
      // tabDSAdmin
      // 
      this.tabDSAdmin.Controls.Add(this.pnlAdministradores);
      this.tabDSAdmin.Name = "tabDSAdmin";
      this.tabDSAdmin.Size = new System.Drawing.Size(919, 243);
      this.tabDSAdmin.Text = "Administradores";
      this.tabDSAdmin.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlAdministradores
      // 
      this.pnlAdministradores.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlAdministradores.Location = new System.Drawing.Point(0, 0);
      this.pnlAdministradores.Name = "pnlAdministradores";
      this.pnlAdministradores.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneUnaPK;
      this.pnlAdministradores.Size = new System.Drawing.Size(919, 243);
      this.pnlAdministradores.TabIndex = 0;
      // 
      // tabDSMiembros
      // 
      this.tabDSMiembros.Controls.Add(this.pnlMiembros);
      this.tabDSMiembros.Name = "tabDSMiembros";
      this.tabDSMiembros.Size = new System.Drawing.Size(919, 243);
      this.tabDSMiembros.Text = "Miembros del consejo";
      this.tabDSMiembros.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlMiembros
      // 
      this.pnlMiembros.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlMiembros.Location = new System.Drawing.Point(0, 0);
      this.pnlMiembros.Name = "pnlMiembros";
      this.pnlMiembros.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneUnaPK;
      this.pnlMiembros.Size = new System.Drawing.Size(919, 243);
      this.pnlMiembros.TabIndex = 0;
      // 
      // tabDSConsejeros
      // 
      this.tabDSConsejeros.Controls.Add(this.pnlConsejeros);
      this.tabDSConsejeros.Name = "tabDSConsejeros";
      this.tabDSConsejeros.Size = new System.Drawing.Size(919, 243);
      this.tabDSConsejeros.Text = "Consejeros delegados";
      this.tabDSConsejeros.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlConsejeros
      // 
      this.pnlConsejeros.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlConsejeros.Location = new System.Drawing.Point(0, 0);
      this.pnlConsejeros.Name = "pnlConsejeros";
      this.pnlConsejeros.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneUnaPK;
      this.pnlConsejeros.Size = new System.Drawing.Size(919, 243);
      this.pnlConsejeros.TabIndex = 0;
      // 
      // tabDSApoderados
      // 
      this.tabDSApoderados.Controls.Add(this.pnlApoderados);
      this.tabDSApoderados.Name = "tabDSApoderados";
      this.tabDSApoderados.Size = new System.Drawing.Size(919, 243);
      this.tabDSApoderados.Text = "Apoderados";
      this.tabDSApoderados.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlApoderados
      // 
      this.pnlApoderados.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlApoderados.Location = new System.Drawing.Point(0, 0);
      this.pnlApoderados.Name = "pnlApoderados";
      this.pnlApoderados.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneUnaPK;
      this.pnlApoderados.Size = new System.Drawing.Size(919, 243);
      this.pnlApoderados.TabIndex = 0;
      // 
      // tabEsciturasContratos
      // 
      this.tabEsciturasContratos.Controls.Add(this.pnlEscriturasContratos);
      this.tabEsciturasContratos.Name = "tabEsciturasContratos";
      this.tabEsciturasContratos.Size = new System.Drawing.Size(919, 243);
      this.tabEsciturasContratos.Text = "Escrituras y contratos";
      this.tabEsciturasContratos.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlEscriturasContratos
      // 
      this.pnlEscriturasContratos.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlEscriturasContratos.Location = new System.Drawing.Point(0, 0);
      this.pnlEscriturasContratos.mostrarBtnArchivar = false;
      this.pnlEscriturasContratos.Name = "pnlEscriturasContratos";
      this.pnlEscriturasContratos.Size = new System.Drawing.Size(919, 243);
      this.pnlEscriturasContratos.TabIndex = 0;
      this.pnlEscriturasContratos.TituloNotasMaximizda = "";
      // 
      // tabLibrosOfi
      // 
      this.tabLibrosOfi.Controls.Add(this.pnlLibrosOficiales);
      this.tabLibrosOfi.Name = "tabLibrosOfi";
      this.tabLibrosOfi.Size = new System.Drawing.Size(919, 243);
      this.tabLibrosOfi.Text = "Libros oficiales";
      this.tabLibrosOfi.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlLibrosOficiales
      // 
      this.pnlLibrosOficiales.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlLibrosOficiales.Location = new System.Drawing.Point(0, 0);
      this.pnlLibrosOficiales.mostrarBtnArchivar = false;
      this.pnlLibrosOficiales.Name = "pnlLibrosOficiales";
      this.pnlLibrosOficiales.Size = new System.Drawing.Size(919, 243);
      this.pnlLibrosOficiales.TabIndex = 1;
      this.pnlLibrosOficiales.TituloNotasMaximizda = "";
      // 
      // tabLibroCont
      // 
      this.tabLibroCont.Controls.Add(this.pnlLibrosCont);
      this.tabLibroCont.Name = "tabLibroCont";
      this.tabLibroCont.Size = new System.Drawing.Size(919, 243);
      this.tabLibroCont.Text = "Libros contabilidad";
      this.tabLibroCont.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlLibrosCont
      // 
      this.pnlLibrosCont.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlLibrosCont.Location = new System.Drawing.Point(0, 0);
      this.pnlLibrosCont.Name = "pnlLibrosCont";
      this.pnlLibrosCont.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
      this.pnlLibrosCont.Size = new System.Drawing.Size(919, 243);
      this.pnlLibrosCont.TabIndex = 0;
      // 
      // tabCuentas
      // 
      this.tabCuentas.Controls.Add(this.pnlCuentasAnuales);
      this.tabCuentas.Name = "tabCuentas";
      this.tabCuentas.Size = new System.Drawing.Size(919, 243);
      this.tabCuentas.Text = "Cuentas anuales";
      this.tabCuentas.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlCuentasAnuales
      // 
      this.pnlCuentasAnuales.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlCuentasAnuales.Location = new System.Drawing.Point(0, 0);
      this.pnlCuentasAnuales.Name = "pnlCuentasAnuales";
      this.pnlCuentasAnuales.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
      this.pnlCuentasAnuales.Size = new System.Drawing.Size(919, 243);
      this.pnlCuentasAnuales.TabIndex = 0;
      // 
      // tabRetenciones
      // 
      this.tabRetenciones.Controls.Add(this.pnlRetenciones);
      this.tabRetenciones.Name = "tabRetenciones";
      this.tabRetenciones.Size = new System.Drawing.Size(919, 243);
      this.tabRetenciones.Text = "Retenciones";
      this.tabRetenciones.Tooltip = "Arrastra para cambiar el orden de las pestañas";
      // 
      // pnlRetenciones
      // 
      this.pnlRetenciones.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlRetenciones.Location = new System.Drawing.Point(0, 0);
      this.pnlRetenciones.Name = "pnlRetenciones";
      this.pnlRetenciones.PKType = Comun.Auxiliar.MNElementList.PrimaryKeysEnum.TieneDosPK;
      this.pnlRetenciones.Size = new System.Drawing.Size(919, 243);
      this.pnlRetenciones.TabIndex = 0;
      // 
      // pnlDatosSociales
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabDetalles);
      this.Name = "pnlDatosSociales";
      this.Size = new System.Drawing.Size(925, 282);
      ((System.ComponentModel.ISupportInitialize)(this.tabDetalles)).EndInit();
      this.tabDetalles.ResumeLayout(false);
      this.tabDSGeneral.ResumeLayout(false);
      this.tabDSSocios.ResumeLayout(false);
      this.tabDSAdmin.ResumeLayout(false);
      this.tabDSMiembros.ResumeLayout(false);
      this.tabDSConsejeros.ResumeLayout(false);
      this.tabDSApoderados.ResumeLayout(false);
      this.tabEsciturasContratos.ResumeLayout(false);
      this.tabLibrosOfi.ResumeLayout(false);
      this.tabLibroCont.ResumeLayout(false);
      this.tabCuentas.ResumeLayout(false);
      this.tabRetenciones.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
