/*
 * Opens and fills the editing window for one case file, identified by its number and year.
 * CrearFormularioEditarExpediente is the only way in, because the constructor is private. It
 * reuses a window already open for the same number and year; otherwise it checks that the record
 * exists, that the operator may see it and that no active lock holds it, and only then builds the
 * form. The constructor stores the context and entity, wires the side panels' resize notifications
 * and, when asked, links an opportunity or adds tasks from the case type. CargarDatos then
 * initialises every tab, chooses one side panel, raises modal alerts for the file and its parties,
 * and last sets the flag that Initialized reports.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using Modelo;
using System.Data.Common;
using Modelo.Servicios.ServicioClientes;
using Comun.Clientes;
using Comun.Clientes.Auxiliar;
using Modelo.Servicios.ServicioFicheros;
using DevExpress.XtraPivotGrid;
using Comun.Auxiliar;
using DevExpress.XtraEditors;
using Comun.AppContext;
using DevExpress.XtraEditors.DXErrorProvider;
using Modelo.Contexto;
using Comun.Seguridad;
using Modelo.Entidades;
using Microsoft.Office.Interop.Excel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraSpellChecker;
using Comun.Expedientes.Paneles;
using Modelo.Servicios.ServicioOportunidades;
using Comun.Expedientes.Pestañas;

namespace Comun.Expedientes
{
  public partial class frmEditarExpediente : Comun.Clientes.Auxiliar.MNMultipleForm, ICambioValorNotificable, IActuNotificable
  {

    /// <summary>
    /// Private, so instances come only from CrearFormularioEditarExpediente, which has already
    /// checked existence, permission and lock before calling it. The number and year are copied out
    /// of the entity so that the factory can later match open windows against them.
    /// </summary>
    private frmEditarExpediente(Modelo.Contexto.ContextoUsu contexto, Modelo.Entidades.expedien expediente, bool esNuevo, int? icodopor, bool crearTareas)
    {
      InitializeComponent();
      this.contexto = contexto;
      this.inumexp = expediente.inumexp;
      this.iyear = expediente.iyear;
      this._expediente = expediente;
      this._esExpNuevo = esNuevo;
      this.icodopor = icodopor;
      this.crearTareas = crearTareas;

      // The icon depends on the program edition: the course icon for the CRMformacion edition, the
      // case-file icon otherwise.
      this.Icon = Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRMformacion ? Properties.Resources.Cursos : Properties.Resources.ico_expedientes;

      // Asociamos el metodo al evento Resize de la ventana principal
      this.Resize += new System.EventHandler(this.resizeWindow);

      // Asociamos los metodos para actualizar el ancho del panel    
      pnlDatosGeneralesExp.ParentResizing += new pnlDatosGeneralesExp.ParentResizingHandler(ParentResizing);
      // All six side panels report to the same ParentResizing handler, so whichever panel
      // CargarDatos later makes visible is covered.
      pnlResumen.ParentResizing += new Paneles.pnlResumen.ParentResizingHandler(ParentResizing);
      pnlDatosCombinados.ParentResizing += new pnlDatosCombinados.ParentResizingHandler(ParentResizing);
      pnlDatosPersonalizados.ParentResizing += new pnlDatosPersonalizados.ParentResizingHandler(ParentResizing);
      pnlIndicadoresExp.ParentResizing += new pnlIndicadoresExp.ParentResizingHandler(ParentResizing);
      pnlResumenPersonalizado.ParentResizing += new Paneles.pnlResumenPersonalizado.ParentResizingHandler(ParentResizing);

      //Lógica para crear un expediente a partir de una oportunidad
      if (icodopor.HasValue)
      {
        // An opportunity code means the window was opened to create a file from that opportunity,
        // so Cancel is disabled before the opportunity and its tasks are linked.
        this.btnCancelar.Enabled = false;
        vincularOportunidadYTareas();
      }

      //Si el expediente es creado por TareasRelacionadasConExpedeintes, le añadimos las tareas
      //Además guardare el año y el tipo de esae expediente para controlar que no modifique dichos campos, ya que modificaria el vinculo tambien.
      if (esNuevo && configuracion.bTareasRelacionadasExp)
      {
        // The service adds the tasks defined for the case type and returns codes, which are kept
        // in the general-data panel. A null type or client is passed as 0.
        pnlDatosGeneralesExp.icodOporPorTipoExp.AddRange(Modelo.Factorias.Servicios.ServicioExpedientes.añadirTareasDesdeTipo(instancia, numEmpresa, expediente.itipoexp ?? 0, Comun.AppContext.AppContext.configuracion.bMostrarConceptosEnTareas, expediente.codcliente ?? 0, expediente.inumexp, expediente.iyear, Comun.AppContext.AppContext.Codusu));
        // The same null-to-0 rule applies, so a file without a type is recorded under type 0.
        pnlDatosGeneralesExp.tiposExpTareasVinculadas.Add(expediente.itipoexp ?? 0);
      }
      CrearRelacionesActualizacion();
      // Tab captions come from the module names in the global configuration, not from the designer
      // text.
      this.tabOportunidades.Text = Comun.AppContext.AppContext.configgenerales.nombreModuloOporPlural;
      this.tabAtencionCliente.Text = Comun.AppContext.AppContext.nombreModuloPlural;
    }

    #region Formulario Bloqueado
    /// <summary>
    /// Returns true only when ficha locking is enabled, a lock record exists for this number and
    /// year, and the service still reports that lock as active. In that case it also shows a
    /// warning naming the operator and machine that hold the lock. A lock that is no longer active
    /// returns false, so the file opens as if unlocked.
    /// </summary>
    public static bool fichaExpedienteBloqueada(string instancia, int numEmpresa, Modelo.Entidades.config configuracion, int inumexp, int iyear)
    {
      if (configuracion.busarbloqueoficha)
      {
        if (Modelo.Factorias.Servicios.ServicioBloqueoFicha.existeBloqueoFichaExpediente(instancia, numEmpresa, inumexp, iyear))
        {
          Modelo.Entidades.bloqueoFicha bq = Modelo.Factorias.Servicios.ServicioBloqueoFicha.obtenerBloqueoFichaExpediente(instancia, numEmpresa, inumexp, iyear);
          if (!Modelo.Factorias.Servicios.ServicioBloqueoFicha.bloqueoSigueActivo(instancia, bq))
          {
            return false;
          }

          Comun.Auxiliar.MessageBoxHelper.ShowWarning(String.Format("Este expediente está bloqueado por el operador {0} desde el equipo {1}", bq.soperador, bq.sequipo));
          return true;
        }
      }

      return false;
    }
    #endregion

    #region Crear formularios de expediente
    /// <summary>
    /// Returns null whenever no new window should be shown: the file is already open (that window
    /// is restored and brought forward instead), it does not exist, the operator lacks permission,
    /// or it is locked. Otherwise it returns a new form that has not been shown yet, and the caller
    /// must show it.
    /// </summary>
    public static frmEditarExpediente CrearFormularioEditarExpediente(Modelo.Contexto.ContextoUsu contexto,
      int inumexp, int iyear, bool esNuevo = false, int? icodopor = null, bool crearTareas = false)
    {
      // The window id is computed before the search but is stored only on a newly created form.
      string mnWindowId = GetWindowIdExpedientes(contexto.numEmpresa, inumexp, iyear, TipoVentana.Ficha);
      var ventanas = Comun.Clientes.Auxiliar.GestionVentanas.BuscarVentanas(typeof(frmEditarExpediente));
      frmEditarExpediente ventana = null;
      foreach (var item in ventanas)
      {
        // Matching is on number and year. If several open windows match, the last one in the list
        // is the one reused.
        if (((frmEditarExpediente)item).inumexp == inumexp && ((frmEditarExpediente)item).iyear == iyear)
          ventana = (frmEditarExpediente)item;
      }

      if (ventana != null)
      {
        // A minimised window is restored first, since activating it alone would leave it
        // minimised.
        if (ventana.WindowState == FormWindowState.Minimized)
          ventana.WindowState = FormWindowState.Normal;
        ventana.Activate();
        return null;
      }
      else
      {
        // Filled by TengoPermiso's out parameter. The record returned by the existence check below
        // is discarded, so the form works on the entity that the permission check returns.
        Modelo.Entidades.expedien expediente;
        // A case file that is not there opens nothing, as a client's record that is not there.
        if (Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(contexto.instancia, contexto.numEmpresa, inumexp, iyear, false) == null)
        {
          // This check runs before permission and lock, so a missing record gets its own message
          // and no later lookup runs.
          MessageBoxHelper.ShowWarning("No se encuentra la ficha.");
          return null;
        }
        //Controlamos seguridad de acceso al expediente
        if (!Comun.Seguridad.AuxNivelesPrivacidad.TengoPermiso(contexto.instancia, contexto.numEmpresa, contexto.operador, inumexp, iyear, out expediente, true))
          return null;

        //Controlamos bloqueo de ficha
        if (fichaExpedienteBloqueada(contexto.instancia, contexto.numEmpresa, contexto.configuracion, inumexp, iyear))
          return null;

        //instanciamos el formulario y lo mostramos
        frmEditarExpediente frm = new frmEditarExpediente(contexto, expediente, esNuevo, icodopor, crearTareas);
        frm.MN_WINDOW_ID = mnWindowId;
        return frm;
      }
    }
    #endregion

    #region CargarDatos
    private void CargarDatos()
    {
      // The caption is the case-file label followed by the file's expediente value and its year,
      // separated by a slash. For example, a file whose expediente is 57 shows the label, then 57,
      // a slash and its year.
      this.Text = String.Format("{0} {1}/{2}", Comun.AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false), expediente.expediente, expediente.iyear);

      if (configuracion.bTareasRelacionadasExp)
      {
        // The handler is added before Inicializar receives TipoExpCambiado because a delegate is
        // passed by value. A handler added after that call would not be part of what the panel
        // holds.
        TipoExpCambiado += new TipoExpCambiadoHandler(tipoExpCambiado);
      }

      // The general-data panel is initialised before CargarDatos fills it with the entity. Every
      // tab below follows the same order: Inicializar, then CargarDatos.
      this.pnlDatosGeneralesExp.Inicializar(this.contexto, Modelo.Configuracion.Visualizacion.IdPaneles.camposFichaExp, this.TipoExpCambiado);

      this.pnlDatosGeneralesExp.CargarDatos(this.expediente);

      #region Pestañas

      // Each tab receives HabilitarEdicion from editarExpCerrados before it is initialised, so the
      // edit setting is already in place when its data loads.
      this.pnlPestañaEmplazamiento.HabilitarEdicion = this.editarExpCerrados;
      this.pnlPestañaEmplazamiento.Inicializar(this.instancia, this.numEmpresa, this.operador, this.inumexp, this.iyear,
          this.expediente, this.tipoexpediente, this.configuracion);

      this.pnlPestañaEmplazamiento.CargarDatos();

      this.pnlPestañaOtros.HabilitarEdicion = this.editarExpCerrados;
      // This tab, Pestaña1 and Pestaña2 are initialised with identical arguments and differ only
      // in the TipoPestaña value passed last.
      this.pnlPestañaOtros.Inicializar(this.instancia,
                                     this.numEmpresa,
                                     this.operador,
                                     this.inumexp,
                                     this.iyear,
                                     this.expediente,
                                     this.tipoexpediente,
                                     this.configuracion,
      Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Expediente
      );
      this.pnlPestañaOtros.CargarDatos();

      //Pestaña 1
      this.pnlPestaña1.HabilitarEdicion = this.editarExpCerrados;
      this.pnlPestaña1.Inicializar(this.instancia,
                                     this.numEmpresa,
                                     this.operador,
                                     this.inumexp,
                                     this.iyear,
                                     this.expediente,
                                     this.tipoexpediente,
                                     this.configuracion,
      Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Pestaña1
      );
      this.pnlPestaña1.CargarDatos();
      //Pestaña 2
      this.pnlPestaña2.HabilitarEdicion = this.editarExpCerrados;
      this.pnlPestaña2.Inicializar(this.instancia,
                                     this.numEmpresa,
                                     this.operador,
                                     this.inumexp,
                                     this.iyear,
                                     this.expediente,
                                     this.tipoexpediente,
                                     this.configuracion,
      Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos.TipoPestaña.Pestaña2
      );
      this.pnlPestaña2.CargarDatos();
      // The collaborators tab only gets its edit setting here; this method neither initialises nor
      // loads it.
      this.pnlPestañaColaboradores1.HabilitarEdicion = this.editarExpCerrados;

      #region Fases bonificadas
      // Fases bonificadas      
      this.pnlPestañaFBonificadaExp.Inicializar(instancia, numEmpresa, operador, inumexp, iyear, expediente, false);
      #endregion

      #region Indicadores

      // The indicators panel stays visible unless the operator hides both economic and historic
      // indicators. Hiding only one, such as economic true and historic false, still shows it.
      // When hidden, it is neither initialised nor loaded.
      pnlIndicadoresExp.Visible = !operador.bOcultarIndicadoresEconom || !operador.bOcultarIndicadoresHisto;
      if (pnlIndicadoresExp.Visible)
      {
        pnlIndicadoresExp.Inicializar(this.contexto, expediente, Modelo.Configuracion.Visualizacion.IdPaneles.indicadoresFichaExp, "");
        this.pnlIndicadoresExp.CargarDatos(this.expediente);
      }
      #endregion

      // Exactly one side panel is chosen, in this order: custom summary, custom data, combined
      // data, plain summary. The chosen panel has its width doubled, and porcentajeAnchoPanel is
      // recomputed as that panel's share of the two panels' combined width, in integer percent.
      if (configuracion.bResumenExpPersonalizado)
      {
        pnlResumenPersonalizado.Visible = true;
        pnlResumenPersonalizado.TabStop = true;
        this.pnlResumenPersonalizado.Width *= 2;

        //Inicializamos el panel de datos personalizados
        pnlResumenPersonalizado.Inicializar(this.expediente, this.tipoexpediente);
        // For example, a general panel 600 wide and this panel at 200 doubled to 400 give 400 *
        // 100 / 1000 = 40. Integer division drops any fraction.
        this.porcentajeAnchoPanel = pnlResumenPersonalizado.Width * 100 / (this.pnlDatosGeneralesExp.Width + pnlResumenPersonalizado.Width);
      }
      else
      {
        pnlResumenPersonalizado.Visible = false;
        // When baplicatodosexp is 1, the global bvertipologiaexpe flag decides. Otherwise the case
        // type's flag decides, and a null case type gives null == 1, which is false, so the panel
        // stays hidden.
        bool panelDatosPersonalizadosVisible =
          configuracion.baplicatodosexp == 1 ? configuracion.bvertipologiaexpe == 1 : tipoexpediente?.bvertipologiaexpe == 1;

        datosPersonalizadosToolStripMenuItem.Visible = panelDatosPersonalizadosVisible;
        // The menu item takes the type's own panel title only when settings are per type and a
        // type exists. Otherwise it uses the global ExpInf label.
        datosPersonalizadosToolStripMenuItem.Text =
          configuracion.baplicatodosexp != 1 && tipoexpediente != null ? tipoexpediente.etipaneltitulo : Comun.AppContext.AppContext.EtiquetasIni.ExpInf;



        if (panelDatosPersonalizadosVisible)
        {

          this.pnlDatosPersonalizados.TabStop = true;

          this.pnlDatosPersonalizados.Visible = true;
          this.pnlDatosPersonalizados.Width *= 2;
          //Inicializamos el panel de datos personalizados
          this.pnlDatosPersonalizados.inicializar(this.instancia, this.numEmpresa, this.expediente, this.operador, this.configuracion, this.tipoexpediente);
          // Lets the custom data panel ask the form to reload its grids through CargarRejillas.
          this.pnlDatosPersonalizados.ActualizarPestañas = () => CargarRejillas();
          this.pnlDatosPersonalizados.cargarDatos(this.expediente);
          this.porcentajeAnchoPanel = pnlDatosPersonalizados.Width * 100 / (this.pnlDatosGeneralesExp.Width + pnlDatosPersonalizados.Width);
        }
        else if (this.configuracion.bverfichacampocombinado)
        {
          //PnlDatosCombinados
          this.pnlDatosCombinados.TabStop = true;
          this.pnlDatosCombinados.Visible = true;
          this.pnlDatosCombinados.Width *= 2;
          //Inicializamos el panel de datos personalizados
          this.pnlDatosCombinados.inicializar(this.contexto, this.expediente);
          this.pnlDatosCombinados.cargarDatos(this.expediente);

          //Para que cuando se cambie la dirección del panel de datos combinados, se cambie también el de la ficha
          if (this.tabPrincipal.TabPages.Contains(pgEmplazamiento))
          {
            // These four handlers link the combined panel's address and town fields with the
            // location tab's fields. They are attached only when that tab page is in the tab
            // control; otherwise the combined panel's fields are not linked to anything.
            this.pnlDatosCombinados.sdirArq.CampoTexto.TextChanged += DireccionCombinados_TextChanged;
            this.pnlDatosCombinados.spobArq.CampoTexto.TextChanged += PoblacionCombinados_TextChanged;

            this.pnlPestañaEmplazamiento.txtDirección.CampoTexto.TextChanged += txtDireccionEmplazamiento_TextChanged;
            this.pnlPestañaEmplazamiento.txtPoblacion.CampoTexto.TextChanged += txtPoblacionEmplazamiento_TextChanged;
          }

          this.porcentajeAnchoPanel = pnlDatosCombinados.Width * 100 / (this.pnlDatosGeneralesExp.Width + pnlDatosCombinados.Width);
        }
        else
        {

          //pnlResumen
          this.pnlResumen.TabStop = true;
          this.pnlResumen.Visible = true;
          this.pnlResumen.Width *= 2;
          this.pnlResumen.inicializar(this.contexto, inumexp, iyear, this.expediente);
          // The summary receives three flags, one each for the contacts, third-party and location
          // pages. Each flag is true only when that page is both in the tab control and visible.
          this.pnlResumen.ForzarVisibilidadCampos(this.tabPrincipal.TabPages.Contains(pgContactos) && this.pgContactos.PageVisible, this.tabPrincipal.TabPages.Contains(pgTerceros) && this.pgTerceros.PageVisible, this.tabPrincipal.TabPages.Contains(pgEmplazamiento) && this.pgEmplazamiento.PageVisible);

          this.pnlResumen.cargarDatos(this.expediente);

          //Asociamos el evento para marcar/desmarcar la referencia 
          if (this.pnlResumen.nig.Visible)
          {
            // Visibility is read after inicializar and cargarDatos have run. The NIG and
            // snumasunto fields share the same double-click and key-press handlers, which are
            // attached only to whichever of them is visible.
            this.pnlResumen.nig.CampoTexto.DoubleClick += codnig_DoubleClick;
            this.pnlResumen.nig.CampoTexto.KeyPress += codnig_KeyPress;
          }

          if (this.pnlResumen.snumasunto.Visible)
          {
            this.pnlResumen.snumasunto.CampoTexto.DoubleClick += codnig_DoubleClick;
            this.pnlResumen.snumasunto.CampoTexto.KeyPress += codnig_KeyPress;
          }

          this.porcentajeAnchoPanel = pnlResumen.Width * 100 / (this.pnlDatosGeneralesExp.Width + pnlResumen.Width);
        }
      }
      #region Notas
      // Notes are loaded whichever side panel was chosen.
      this.CargarDatosNotas();
      #endregion

      #endregion

      //icono de alerta de cliente
      if (expediente.balerta == 1 && !String.IsNullOrEmpty(expediente.textoalerta))//Si esta activo el check de aviso
      {
        // Shown with ShowDialog, so loading pauses until the user closes it. It appears only when
        // the alert flag is 1 and the text is not empty.
        Comun.Auxiliar.frmAlertaCliente frmalerta = new Comun.Auxiliar.frmAlertaCliente(expediente.textoalerta,
            Comun.Auxiliar.frmAlertaCliente.Tipo.Expediente);
        frmalerta.ShowDialog();
      }

      //Alerta para ficheros vinculados (Cliente, contrario, colitigante, colaborador)
      if (this.configuracion.bAlertaImplicadosExpediente)
      {
        // The parties list is read once. Each row's tipoOrigen code picks which service looks up
        // the record by its id. A row whose code matches no case keeps an empty text and raises no
        // dialog.
        var intervinientes = Modelo.Factorias.Servicios.ServicioExpedientes.ObtenerIntervinientesExpediente(this.instancia, this.numEmpresa, this.expediente.inumexp, this.iyear, false);

        if (intervinientes.Rows.Count > 0)
        {
          // The services are created once before the loop and reused for every row.
          ServicioClientes servicioClientes = new ServicioClientes();
          Modelo.Servicios.ServicioAbogados.ServicioAbogados servicioAbogados = new Modelo.Servicios.ServicioAbogados.ServicioAbogados();
          Modelo.Servicios.ServicioProcuradores.ServicioProcuradores servicioProcuradores = new Modelo.Servicios.ServicioProcuradores.ServicioProcuradores();
          Modelo.Servicios.ServicioContrarios.ServicioContrarios servicioContrarios = new Modelo.Servicios.ServicioContrarios.ServicioContrarios();
          Modelo.Servicios.ServicioColaboradores.ServicioColaboradores servicioColaboradores = new Modelo.Servicios.ServicioColaboradores.ServicioColaboradores();
          //recorremos lista de intervinientes buscando Tag=Alerta
          foreach (System.Data.DataRow interviniente in intervinientes.Rows)
          {
            // The title starts with "Alerta" and then gains the type label, an optional role word
            // and the name. The line break is added only when the name is not null, because it
            // sits inside the conditional. For example, code "701" with name N yields "Alerta",
            // the procurador label, "contrario" and N, followed by a line break.
            string mensaje = "Alerta";
            string textoalerta = "";
            switch (interviniente.IsNull("tipoOrigen") ? "" : interviniente["tipoOrigen"].ToString())
            {
              // Codes 600, 601 and 801 all look up the record through the lawyers service; they
              // differ only in the role word in the title.
              case "600":   // Abogados
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Abogados, false) + " " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.abogados abogado = servicioAbogados.buscarAbogado(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (abogado.balerta == 1) textoalerta = abogado.textoalerta;
                break;
              case "601":   // Abogados contrarios
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Abogados, false) + " contrario " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.abogados abogadocontrario = servicioAbogados.buscarAbogado(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (abogadocontrario.balerta == 1) textoalerta = abogadocontrario.textoalerta;
                break;
              case "801":   // Abogados colitigantes
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Abogados, false) + " colitigante " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.abogados abogadocolitigante = servicioAbogados.buscarAbogado(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (abogadocolitigante.balerta == 1) textoalerta = abogadocolitigante.textoalerta;
                break;
              // Codes 700, 701 and 901 likewise share the solicitors lookup.
              case "700":   // Procuradores
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Procuradores, false) + " " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.procurad procurador = servicioProcuradores.buscarProcurador(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (procurador.balerta == 1) textoalerta = procurador.textoalerta;
                break;
              case "701":   // Procuradores contrarios
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Procuradores, false) + " contrario " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.procurad procuradorcontrario = servicioProcuradores.buscarProcurador(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (procuradorcontrario.balerta == 1) textoalerta = procuradorcontrario.textoalerta;
                break;
              case "901":   // Procuradores colitigante
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Procuradores, false) + " colitigante " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.procurad procuradorcolitigante = servicioProcuradores.buscarProcurador(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (procuradorcolitigante.balerta == 1) textoalerta = procuradorcolitigante.textoalerta;
                break;
              // Codes 1000, 1003 and 1001 share the clients lookup, each passing true. They differ
              // only in the client-type label used in the title.
              case "1000":
                mensaje += " " + Comun.AppContext.AppContext.EtiquetasIni.EtiqClientes(false) + " " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n"); //Cliente
                Modelo.Entidades.clientes cliente = servicioClientes.buscarCliente(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]), true);
                if (cliente.balerta == 1) textoalerta = cliente.textoalerta;
                break;
              case "1003":
                mensaje += " " + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.MascotaTutor, false) + " " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n"); //Cliente Veterinario
                Modelo.Entidades.clientes clienteVeterinario = servicioClientes.buscarCliente(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]), true);
                if (clienteVeterinario.balerta == 1) textoalerta = clienteVeterinario.textoalerta;
                break;
              case "5":     // Contrarios
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Contrarios, false) + " " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.cliecont contrario = servicioContrarios.buscarContrario(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (contrario.balerta == 1) textoalerta = contrario.textoalerta;
                break;
              case "2":     // Colaboradores
                mensaje += " " + Modelo.Configuracion.EtiquetasIni.EtiquetaPorTipoFichero(ServicioFicheros.TipoFichero.Colaboradores, false) + " " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n");
                Modelo.Entidades.colabora colaborador = servicioColaboradores.buscarColaborador(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]));
                if (colaborador.balerta == 1) textoalerta = colaborador.textoalerta;
                break;
              case "1001":
                mensaje += " " + Comun.AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Potencial, false) + " " + (interviniente.IsNull("nombre") ? "" : interviniente["nombre"].ToString() + "\n"); //Cliente potencial
                Modelo.Entidades.clientes potencial = servicioClientes.buscarCliente(this.instancia, this.numEmpresa, Convert.ToInt32(interviniente["id"]), true);
                if (potencial.balerta == 1) textoalerta = potencial.textoalerta;
                break;
            }

            // Each party with alert text gets its own modal dialog, one after another in row
            // order.
            if (!string.IsNullOrEmpty(textoalerta)) //Si hay texto de alerta, la mostramos
            {
              Comun.Auxiliar.frmAlertaCliente frm = new Comun.Auxiliar.frmAlertaCliente(textoalerta,
                  Comun.Auxiliar.frmAlertaCliente.Tipo.Expediente);
              frm.Text = mensaje;
              frm.ShowDialog();
            }
          }
        }
      }

      #region Código cliente
      // The main client code is taken from the file only when the clients tab is visible and
      // either client-number setting is 1. Otherwise icodcliprincipal keeps whatever value it
      // already had.
      if ((pnlPestañaClientes.Visible && (configuracion.vernumexpcli == 1 || configuracion.vernumexpanhocliexp == 1)))
      {
        icodcliprincipal = expediente.codcliente;
      }
      #endregion

      #region Configuración de botones
      // a. Configuración individual y global que habilita o deshabilita el botón    
      CargarDatosConfigBotones();

      #endregion
      // Set last, after every panel has loaded and every modal alert has been closed, so
      // Initialized returns true only once the whole load has finished.
      this.fInitialized = true;
    }

    /// <summary>
    /// Carga los datos de las Notas
    /// </summary>
    private void CargarDatosNotas()
    {
      // Each of the six notes tabs receives one of the file's six notes fields, notas through
      // notas6, with the same two flags.
      this.pnlPestañaNotas1.CargarDatos(this.expediente.notas, false, true);
      this.pnlPestañaNotas2.CargarDatos(this.expediente.notas2, false, true);
      this.pnlPestañaNotas3.CargarDatos(this.expediente.notas3, false, true);
      this.pnlPestañaNotas4.CargarDatos(this.expediente.notas4, false, true);
      this.pnlPestañaNotas5.CargarDatos(this.expediente.notas5, false, true);
      this.pnlPestañaNotas6.CargarDatos(this.expediente.notas6, false, true);

    }

    #endregion

    /// <summary>
    /// Indica si el expediente está inicializado
    /// </summary>
    /// <returns></returns>
    public bool Initialized()
    {
      // Reports the flag that CargarDatos sets at its very end; it is false until then.
      return this.fInitialized;
    }
  }
}
