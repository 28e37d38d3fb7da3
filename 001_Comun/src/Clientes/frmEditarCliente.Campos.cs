/*
 * Holds the state of the customer record edit form: the save event, flags, panels for each tab,
 * shortcuts into the user context, and the private constructor that wires everything up once the
 * designer controls exist. Most tab panels are built only when their property is first read: the
 * getter creates the panel, adds it to its tab page, sets its options and caches it, so later
 * reads return the same instance. The context shortcuts read `contexto` on every access, and the
 * customer record and its visibility rules are fetched once and then cached. A static helper
 * checks whether another operator holds a lock on a customer record.
 */
using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Clientes.Auxiliar;
using Comun.Clientes.Formularios;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Modelo;
using DevExpress.XtraGrid.Views.Grid;
using Comun.Oportunidades;
using DevExpress.XtraRichEdit.Model;
using Newtonsoft.Json;
using Comun.Expedientes.Pestañas;
using Comun.Expedientes;
using DevExpress.Utils;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraReports.Localization;
using Comun.Historial;
using Comun.Configuracion;
using Modelo.Configuracion;
using Comun.FormacionBonificada;
using Comun.FormacionBonificada.Pestañas;
using Comun.Pestañas;
using Comun.Pestañas.VencimientoPolizas;
using Comun.Oportunidades.Pestañas;
using DevExpress.Export.StoredSettings;
using DevExpress.XtraReports.UI;
using Comun.Clientes.Pestañas;
using Comun.Clientes.Pestañas.HorarioLaboral;
using Comun.CuentaBanco;
using DevExpress.XtraRichEdit.Import.Doc;
using DevExpress.XtraScheduler.Services.Implementation;
using Comun.Clientes.Paneles;
using Comun.Diagnosticos;
using Comun.Contactos;
using Comun.Colaboradores;
using Comun.Historial.HistoriaClinica;


using Comun.Correo;
using Modelo.Contexto;
using Comun.Centros.Paneles;
using System.Drawing.Drawing2D;
using DevExpress.XtraPrinting.Export.Web;

namespace Comun.Clientes
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarCliente : MNMultipleForm, IActuNotificable, Comun.Auxiliar.IRefrescable
    {
        #region Variables

        /// <summary>
        /// Raised to tell subscribers that a customer was saved.
        /// </summary>
        public event ClienteGuardadoHandler ClienteGuardado;

        /// <summary>
        /// Read straight from the general data panel each time, so it shows the name as that panel
        /// currently holds it, even if it has not been saved yet.
        /// </summary>
        public string NombreCliente
        {
            get
            {
                return pnlDatosGenerales.nombreFicha;
            }
        }

        private int ButtonTabIndex = 2;
        private bool fInitialized = false;
        private bool EsAlta = false;
        private bool cambioConfigHisto = false;
        private bool cambioConfigEconomico = false;
        private bool EsSubCliente = false;
        /// <summary>
        /// Stays -1 unless the constructor is given a principal customer code, which the
        /// constructor does for sub-customers.
        /// </summary>
        private int icodcliprincipal = -1;
        /// <summary>
        /// Maps a string key to a control. The key and control types are the only limits the
        /// declaration puts on entries, and a duplicate key passed to `Add` throws.
        /// </summary>
        private Dictionary<string, System.Windows.Forms.Control> botones = new Dictionary<string, System.Windows.Forms.Control>();
        private ctlDatosActualizacion ctlDatosActualizacion1 = null;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        private bool _lanzarEventoRefrescarModulo = true;

        /// <summary>
        /// -1 when the form was built without a customer object. Only this class can change it.
        /// </summary>
        public int icodcli { get; private set; } = -1;

        private bool inicializado = false;
        private bool inicializadoeventotipocliente = false;
        private bool esEditable = false;
        private bool esHistoEditable = true;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread and handlers may touch controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer timerLlamada = new System.Windows.Forms.Timer();
        private System.ComponentModel.IContainer components = null;

        #region Pestañas

        /// <summary>
        /// Panel fields with no getter in this part start out null and must be assigned before use.
        /// </summary>
        pnlPestañaNotas _pnlPestañaNotas1 = null;

        pnlPestañaPerfil _pnlPestañaPerfil = null;




        pnlPestañaDocumentacion _pnlPestañaDocumentacion = null;

        pnlPestañaContactos _pnlPestañaContactos = null;



        pnlPestañaExpedientes _pnlPestañaExpedientes = null;



        pnlPestañaDatosBancarios _pnlDatosBancarios = null;




        pnlPestañaNotas _pnlPestañaNotas2 = null;
        pnlPestañaNotas _pnlPestañaNotas3 = null;
        pnlPestañaNotas _pnlPestañaNotas4 = null;
        pnlPestañaNotas _pnlPestañaNotas5 = null;
        pnlPestañaNotas _pnlPestañaNotas6 = null;
        pnlPestañaOtrosDatos _pnlPestañaOtrosDatos = null;





        pnlPestañaLinks _pnlPestañaLinks = null;



        pnlPestañaClientes _pnlPestañaTrabajadores = null;


        pnlPestañaColaboradores _pnlPestañaColaboradores = null;


        pnlPestañaOtrosDatos _pnlPestañaOtrosDatos2 = null;


        pnlPestañaOtrosDatos _pnlPestañaOtrosDatos3 = null;


        pnlPestañaClientes _pnlPestañaAlumnos = null;


        pnlPestañaClientes _pnlPestañaTerceros = null;


        pnlPestañaClientes _pnlPestañaPacientes = null;
        pnlPestañaClientes _pnlPestañaClientes = null;
        pnlListaActuaciones _pnlListaActuaciones = null;

        pnlListaActuaciones _pnlListaActuacionesExpediente = null;
        pnlPestañaClientes _pnlPestañaMutuas = null;



        pnlPestañaClientes _pnlPestañaPotenciales = null;



        PnlPestañaClipersX _pnlPestañaClipers5 = null;



        PnlPestañaClipersX _pnlPestañaDirecciones = null;


        panelActuaciones _panelActuacionesRelacionadas = null;

        pnlPestañaBonos _pnlPestañaBonos = null;
        Comun.Obligaciones.pnlPestañaObligaciones _pnlPestañaObligaciones = null;
        pnlDatosSociales _pnlDatosSociales = null;

        pnlDatosFiscales _pnlDatosFiscales = null;

        pnlVenPolizas _pnlPestañaVenPolizas = null;

        pnlPestañaFBonificadaAlum _pnlPestañaFBonificadaAlum = null;

        pnlPestañaSubClientes _pnlPestañaSubClientes = null;

        pnlPestañaClientes _pnlPestañaFinanciadores = null;



        pnlPestañaMedicacion _pnlPestañaMedicacion = null;

        pnlPestañaDiagnosticos _pnlPestañaDiagnosticos = null;




        pnlPestañaClientes _pnlPestañaTutores = null;


        pnlCentros _pnlCentros = null;

        pnlPestañaClientes _pnlPestañaVoluntarios = null;

        pnlHorarioLaboral _pnlHorarioLaboral = null;

        /// <summary>
        /// Builds the working-hours panel on first read and adds it to tabHorarioLaboral before
        /// setting its options. Because of the null check, later reads return the cached panel and
        /// do not add a second copy to the tab. With Dock set to Fill, the tab's layout sets the
        /// final size, so the Size value only holds until layout runs.
        /// </summary>
        private pnlHorarioLaboral pnlHorarioLaboral
        {
            get
            {
                if (_pnlHorarioLaboral == null)
                {

                    _pnlHorarioLaboral = new pnlHorarioLaboral();
                    tabHorarioLaboral.Controls.Add(_pnlHorarioLaboral);

                    _pnlHorarioLaboral.Dock = System.Windows.Forms.DockStyle.Fill;
                    // Both filters start empty, and filters are shown at all times (`Siempre`).
                    // The edit button is hidden, but `PermiteModificar` still allows changes.
                    _pnlHorarioLaboral.filtroBase = "";
                    _pnlHorarioLaboral.filtroRapido = "";
                    _pnlHorarioLaboral.Location = new System.Drawing.Point(0, 0);
                    _pnlHorarioLaboral.MostrarBotonModificar = false;
                    _pnlHorarioLaboral.MostrarFiltros = MNElementList.EMostrarFiltros.Siempre;
                    _pnlHorarioLaboral.Name = "pnlHorarioLaboral";
                    _pnlHorarioLaboral.MsgBoxAlternativo = true;
                    _pnlHorarioLaboral.PermiteModificar = true;
                    _pnlHorarioLaboral.Size = new System.Drawing.Size(967, 257);
                    _pnlHorarioLaboral.TabIndex = 0;
                }
                return _pnlHorarioLaboral;
            }


        }
        pnlPestañaOportunidades _pnlPestanaRecobros = null;

        /// <summary>
        /// Recovery (`Recobros`) panel, created lazily in tabRecobros. It has the same setup as the
        /// purchases and tasks panels below, differing only in opportunity type, name and the
        /// element label used when deleting.
        /// </summary>
        private pnlPestañaOportunidades pnlPestanaRecobros
        {
            get
            {
                if (_pnlPestanaRecobros == null)
                {
                    _pnlPestanaRecobros = new pnlPestañaOportunidades();
                    tabRecobros.Controls.Add(_pnlPestanaRecobros);
                    this._pnlPestanaRecobros.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaRecobros.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaRecobros.Name = "pnlPestanaRecobros";
                    this._pnlPestanaRecobros.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestanaRecobros.TabIndex = 0;
                    _pnlPestanaRecobros.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Recobros;
                    // The filter area opens from a button, and only the add button is enabled.
                    // Duplicate, invoice and transfer stay hidden, and deletion asks through a
                    // message box with a check.
                    _pnlPestanaRecobros.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaRecobros.MostrarBotonAltas = true;
                    _pnlPestanaRecobros.MostrarBotonDuplicar = false;
                    _pnlPestanaRecobros.MostrarBotonFacturar = false;
                    _pnlPestanaRecobros.MostrarBotonTraspasar = false;
                    _pnlPestanaRecobros.RecargarSiempre = false;
                    _pnlPestanaRecobros.MostrarPanelHistorialOportunidad = false;
                    _pnlPestanaRecobros.MsgBoxBajaConCheck = true;
                    _pnlPestanaRecobros.elementoEliminar = "Recobro";
                }
                return _pnlPestanaRecobros;
            }
        }

        pnlPestañaOportunidades _pnlPestanaPedidos = null;

        /// <summary>
        /// Purchases panel in tabPedidos. It uses opportunity type `Compras`, and deletions are
        /// labelled "Compra".
        /// </summary>
        private pnlPestañaOportunidades pnlPestanaPedidos
        {
            get
            {
                if (_pnlPestanaPedidos == null)
                {
                    _pnlPestanaPedidos = new pnlPestañaOportunidades();
                    tabPedidos.Controls.Add(_pnlPestanaPedidos);
                    this._pnlPestanaPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaPedidos.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaPedidos.Name = "pnlPestanaPedidos";
                    this._pnlPestanaPedidos.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestanaPedidos.TabIndex = 0;
                    _pnlPestanaPedidos.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Compras;
                    _pnlPestanaPedidos.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaPedidos.MostrarBotonAltas = true;
                    _pnlPestanaPedidos.MostrarBotonDuplicar = false;
                    _pnlPestanaPedidos.MostrarBotonFacturar = false;
                    _pnlPestanaPedidos.MostrarBotonTraspasar = false;
                    _pnlPestanaPedidos.RecargarSiempre = false;
                    _pnlPestanaPedidos.MostrarPanelHistorialOportunidad = false;
                    _pnlPestanaPedidos.MsgBoxBajaConCheck = true;
                    _pnlPestanaPedidos.elementoEliminar = "Compra";
                }
                return _pnlPestanaPedidos;
            }
        }

        pnlPestañaOportunidades _pnlPestanaOporcli = null;

        /// <summary>
        /// Task panel hosted in tabAtencionCliente, set up like the recovery and purchase panels.
        /// </summary>
        private pnlPestañaOportunidades pnlPestanaOporcli
        {
            get
            {
                if (_pnlPestanaOporcli == null)
                {
                    _pnlPestanaOporcli = new pnlPestañaOportunidades();
                    tabAtencionCliente.Controls.Add(_pnlPestanaOporcli);
                    this._pnlPestanaOporcli.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaOporcli.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaOporcli.Name = "pnlPestanaOporcli";
                    this._pnlPestanaOporcli.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestanaOporcli.TabIndex = 0;
                    // OPO restricts this panel to customer service tasks (the Tareas-Plazos module), as
                    // the same panel on the opportunity's tabAtencionCliente.
                    _pnlPestanaOporcli.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas;
                    _pnlPestanaOporcli.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaOporcli.MostrarBotonAltas = true;
                    _pnlPestanaOporcli.MostrarBotonDuplicar = false;
                    _pnlPestanaOporcli.MostrarBotonFacturar = false;
                    // The partial-invoice button is visible only when customer service is enabled
                    // and sending budgets to tasks is on. If either configuration flag is false,
                    // it stays hidden.
                    _pnlPestanaOporcli.setVisibilidadBtnFacturarParcial(Comun.AppContext.AppContext.configuracion.bVerAtencionCliente && Comun.AppContext.AppContext.configuracion.bEnviarPresupuestoATarea);
                    _pnlPestanaOporcli.MostrarBotonTraspasar = false;
                    _pnlPestanaOporcli.RecargarSiempre = false;
                    _pnlPestanaOporcli.MostrarPanelHistorialOportunidad = false;
                    _pnlPestanaOporcli.MsgBoxBajaConCheck = true;
                    _pnlPestanaOporcli.elementoEliminar = "Tarea";
                }
                return _pnlPestanaOporcli;
            }
        }

        pnlPestañaOportunidades _pnlPestañaOportunidades = null;

        /// <summary>
        /// General opportunities panel in tabOportunidades. Unlike the recovery, purchase and task
        /// panels, it enables the duplicate, invoice and transfer buttons. It lists the combined
        /// `OPO_PED_REC` type.
        /// </summary>
        private pnlPestañaOportunidades pnlPestañaOportunidades
        {
            get
            {
                if (_pnlPestañaOportunidades == null)
                {
                    _pnlPestañaOportunidades = new pnlPestañaOportunidades();
                    tabOportunidades.Controls.Add(_pnlPestañaOportunidades);
                    // Marks the data as not loaded right after the panel joins the tab, so its
                    // content is not treated as current until it is loaded.
                    _pnlPestañaOportunidades.DatosCargados = false;
                    this._pnlPestañaOportunidades.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaOportunidades.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaOportunidades.Name = "pnlPestañaOportunidades";
                    this._pnlPestañaOportunidades.RecargarSiempre = false;
                    this._pnlPestañaOportunidades.Size = new System.Drawing.Size(740, 249);
                    this._pnlPestañaOportunidades.TabIndex = 0;
                    _pnlPestañaOportunidades.MostrarPanelHistorialOportunidad = false;
                    _pnlPestañaOportunidades.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.OPO_PED_REC;
                    _pnlPestañaOportunidades.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaOportunidades.MostrarBotonAltas = true;
                    _pnlPestañaOportunidades.MostrarBotonDuplicar = true; _pnlPestañaOportunidades.MostrarBotonFacturar = true; _pnlPestañaOportunidades.MostrarBotonTraspasar = true; _pnlPestañaOportunidades.RecargarSiempre = false;
                }
                return _pnlPestañaOportunidades;
            }
        }


        pnlPestañaRecetas _pnlPestañaRecetas = null;

        /// <summary>
        /// Prescriptions panel in tabRecetas, created on first read with empty base and quick
        /// filters.
        /// </summary>
        private pnlPestañaRecetas pnlPestañaRecetas
        {
            get
            {
                if (_pnlPestañaRecetas == null)
                {
                    _pnlPestañaRecetas = new pnlPestañaRecetas();


                    tabRecetas.Controls.Add(_pnlPestañaRecetas);




                    _pnlPestañaRecetas.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaRecetas.filtroBase = "";
                    _pnlPestañaRecetas.filtroRapido = "";
                    // The grid starts in its standard tab mode and is not marked as refreshing.
                    _pnlPestañaRecetas.GridRefreshing = false;
                    _pnlPestañaRecetas.GridStandardTab = true;
                    _pnlPestañaRecetas.Location = new Point(0, 0);
                    _pnlPestañaRecetas.Name = "pnlPestañaRecetas";
                    _pnlPestañaRecetas.Size = new Size(967, 257);
                    _pnlPestañaRecetas.TabIndex = 0;
                }
                return _pnlPestañaRecetas;
            }
        }

        pnlPestañaPresupuestosTR _pnlResumenTR = null;
        /// <summary>
        /// Panel shown in tabResumenTR. Like the economic summary below, it gets 3 pixels of
        /// padding and TabIndex 50 instead of 0.
        /// </summary>
        private pnlPestañaPresupuestosTR pnlResumenTR
        {
            get
            {
                if (_pnlResumenTR == null)
                {
                    _pnlResumenTR = new pnlPestañaPresupuestosTR();

                    tabResumenTR.Controls.Add(_pnlResumenTR);
                    _pnlResumenTR.Dock = DockStyle.Fill;
                    _pnlResumenTR.Location = new System.Drawing.Point(0, 0);
                    _pnlResumenTR.Name = "pnlPestañaTR";
                    _pnlResumenTR.Padding = new Padding(3);
                    _pnlResumenTR.Size = new System.Drawing.Size(967, 257);
                    _pnlResumenTR.TabIndex = 50;
                }
              
                return _pnlResumenTR;
            }
        }

        pnlPestañaResumenEconomico _pnlResumenEconomico = null;


        /// <summary>
        /// Economic summary panel, created lazily in tabResumenEconomico, with the same docking,
        /// padding and TabIndex as the panel above.
        /// </summary>
        private pnlPestañaResumenEconomico pnlResumenEconomico
        {
            get
            {
                if (_pnlResumenEconomico == null)
                {
                    _pnlResumenEconomico = new pnlPestañaResumenEconomico();

                    tabResumenEconomico.Controls.Add(_pnlResumenEconomico);
                    _pnlResumenEconomico.Dock = DockStyle.Fill;
                    _pnlResumenEconomico.Location = new System.Drawing.Point(0, 0);
                    _pnlResumenEconomico.Name = "pnlResumenEconomico";
                    _pnlResumenEconomico.Padding = new Padding(3);
                    _pnlResumenEconomico.Size = new System.Drawing.Size(967, 257);
                    _pnlResumenEconomico.TabIndex = 50;
                }

                return _pnlResumenEconomico;
            }
        }
        
        pnlPestañaCorreos _pnlPestanaCorreos = null;

        /// <summary>
        /// Mail panel in tabCorreos. It is padded by 3 pixels and starts at a smaller size than
        /// most panels until docking resizes it.
        /// </summary>
        private pnlPestañaCorreos pnlPestanaCorreos
        {
            get
            {
                if (_pnlPestanaCorreos == null)
                {
                    _pnlPestanaCorreos = new pnlPestañaCorreos();
                    tabCorreos.Controls.Add(_pnlPestanaCorreos);
                    this._pnlPestanaCorreos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaCorreos.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaCorreos.Name = "pnlPestañaCorreos";
                    this._pnlPestanaCorreos.Padding = new Padding(3);
                    this._pnlPestanaCorreos.Size = new System.Drawing.Size(784, 294);
                    this._pnlPestanaCorreos.TabIndex = 0;
                }
                return _pnlPestanaCorreos;
            }
        }

        
        pnlSegexpClientes _pnlSesionesFormativas = null;
        /// <summary>
        /// Panel of type `pnlSegexpClientes` placed in tabClases. Its background is set to the
        /// system Control colour before it is docked.
        /// </summary>
        private pnlSegexpClientes pnlSesionesFormativas
        {
            get
            {
                if (_pnlSesionesFormativas == null)
                {
                    _pnlSesionesFormativas = new pnlSegexpClientes();
                    tabClases.Controls.Add(_pnlSesionesFormativas);

                    //
                    // pnlSesionesFormativas
                    //
                    _pnlSesionesFormativas.BackColor = System.Drawing.SystemColors.Control;
                    _pnlSesionesFormativas.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlSesionesFormativas.Location = new Point(0, 0);
                    _pnlSesionesFormativas.Name = "pnlSesionesFormativas";
                    _pnlSesionesFormativas.Size = new Size(958, 223);
                    _pnlSesionesFormativas.TabIndex = 0;

                }
                return _pnlSesionesFormativas;
            }
        }

        pnlPestañaPadres _pnlDatosPadres = null;
        /// <summary>
        /// Parents panel in tabPadres, with the plain lazy setup: docked, named and TabIndex 0.
        /// </summary>
        private pnlPestañaPadres pnlDatosPadres
        {
            get
            {
                if (_pnlDatosPadres == null)
                {
                    _pnlDatosPadres = new pnlPestañaPadres();
                    tabPadres.Controls.Add(_pnlDatosPadres);
                    this._pnlDatosPadres.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlDatosPadres.Location = new System.Drawing.Point(0, 0);
                    this._pnlDatosPadres.Name = "pnlDatosPadres";
                    this._pnlDatosPadres.Size = new System.Drawing.Size(967, 257);
                    this._pnlDatosPadres.TabIndex = 0;
                }

                return _pnlDatosPadres;
            }
        }

        pnlHistoriaClinica _pnlHistoriaClinica = null;
        /// <summary>
        /// Clinical history panel in tabHistoriaClinica. It has a white background, filters behind
        /// a button, visible grid buttons and TabIndex 1.
        /// </summary>
        private pnlHistoriaClinica pnlHistoriaClinica
        {
            get
            {
                if (_pnlHistoriaClinica == null)
                {
                    _pnlHistoriaClinica = new pnlHistoriaClinica();
                    tabHistoriaClinica.Controls.Add(_pnlHistoriaClinica);
                    _pnlHistoriaClinica.BackColor = Color.White;
                    _pnlHistoriaClinica.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlHistoriaClinica.Location = new System.Drawing.Point(0, 0);

                    _pnlHistoriaClinica.MostrarFiltros = MNElementList.EMostrarFiltros.BotonFiltrar;
                    _pnlHistoriaClinica.MostrarBotonesGrid = true;
                    _pnlHistoriaClinica.Name = "pnlHistoriaClinica";
                    _pnlHistoriaClinica.Size = new System.Drawing.Size(740, 249);
                    _pnlHistoriaClinica.TabIndex = 1;
                }
                return _pnlHistoriaClinica;
            }
        }

        /// <summary>
        /// Public read-only flag that only this class can set.
        /// </summary>
        public bool ConfigFichaCambiada { get; private set; }

        pnlPestañaProductosContratados _pnlPestañaProductosContratados = null;
        /// <summary>
        /// Contracted products panel in tabProductosContratados. Filters are always shown.
        /// </summary>
        private pnlPestañaProductosContratados pnlPestañaProductosContratados
        {
            get
            {
                if (_pnlPestañaProductosContratados == null)
                {
                    _pnlPestañaProductosContratados = new pnlPestañaProductosContratados();

                    tabProductosContratados.Controls.Add(this._pnlPestañaProductosContratados);
                    _pnlPestañaProductosContratados.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaProductosContratados.Location = new Point(0, 0);
                    _pnlPestañaProductosContratados.MostrarFiltros = MNElementList.EMostrarFiltros.Siempre;
                    _pnlPestañaProductosContratados.Name = "pnlPestañaProductosContratados";
                    _pnlPestañaProductosContratados.Size = new Size(973, 298);
                    _pnlPestañaProductosContratados.TabIndex = 0;
                }
                return _pnlPestañaProductosContratados;
            }
        }


        #endregion

        /// <summary>
        /// Each of these shortcuts reads the current `contexto` when accessed, so they must not be
        /// used before the constructor assigns it.
        /// </summary>
        private string instancia { get => contexto.instancia; }

        private int numEmpresa { get => contexto.numEmpresa; }

        private Operador operador { get => contexto.operador; }

        private config configuracion { get => contexto.configuracion; }

        private configgenerales configgenerales { get => contexto.confGeneral; }

        /// <summary>
        /// Labels are looked up from the instance in the global AppContext, not from
        /// `contexto.instancia`, so the two can differ if the contexts hold different instances.
        /// </summary>
        private Modelo.Configuracion.EtiquetasIni.EtiquetasInstancia Etiquetas { get => Modelo.Configuracion.EtiquetasIni.GetInstance(Comun.AppContext.AppContext.instancia); }

        private clientes _cliente = null;
        Modelo.Visibilidad.visibilidadcli _visibilidadcli = null;

        /// <summary>
        /// Returns the customer passed to the constructor. If none was passed, it loads the
        /// customer by `icodcli` on first read. The null check runs on every read, so if the lookup
        /// returns null, each later read queries the service again instead of caching the miss.
        /// </summary>
        private clientes cliente
        {
            get
            {
                if (_cliente == null)
                    _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);

                return _cliente;
            }
        }

        /// <summary>
        /// Visibility rules are computed from `contexto` and `_tipoOrigen` on first read and then
        /// kept. Changing `_tipoOrigen` afterwards has no effect unless `_visibilidadcli` is reset
        /// to null.
        /// </summary>
        private Modelo.Visibilidad.visibilidadcli visibilidadcli
        {
            get
            {
                if (_visibilidadcli == null)
                    _visibilidadcli = Modelo.Visibilidad.VisibilidadClientes.ObtenerVisibilidad(contexto, _tipoOrigen);

                return _visibilidadcli;
            }
        }
        private Int32 Codusu { get { return contexto.Codusu; } }

        /// <summary>
        /// Turns the selected tab page's Tag into a `pestañas` value. With no selected page or no
        /// Tag, the result is `Ninguna`. A Tag of 5, or the string "5", gives `(pestañas)5`. A Tag
        /// that `Convert.ToInt32` cannot parse, such as a non-numeric string, throws.
        /// </summary>
        private pestañas PestañaSeleccionada
        {
            get
            {
                DevExpress.XtraTab.XtraTabPage tabbPage = tabPrincipal.SelectedTabPage;

                if (tabbPage == null || tabbPage.Tag == null)
                    return pestañas.Ninguna;
                else
                    return (pestañas)Convert.ToInt32(tabbPage.Tag);
            }
        }



        #region FiltrarGrupoSegexper


        /// <summary>
        /// Null until a value is assigned. These two nullable values carry no other checks in this
        /// part.
        /// </summary>
        public DateTime? FechaSeg
        {
            get;
            set;
        }
        public int? LineaSeg
        {
            get;
            set;
        }
        #endregion

        #endregion //VARIABLES

        #region Inicio

        /// <summary>
        /// Private, so instances can only be made from inside this class. `InitializeComponent`
        /// runs first so that the tab pages and panels used below exist. `contexto` is assigned
        /// before any line that reads `configuracion`, since that property reads `contexto`.
        /// </summary>
        private frmEditarCliente(Modelo.Contexto.ContextoUsu contexto, clientes cliente, bool EsClienteNuevo = false, bool EsSubCliente = false, int icodcliprincipal = -1) : base()
        {
            InitializeComponent();

            this.contexto = contexto;



            // Storing the given customer in the cache means the `cliente` property does not query
            // the service again for it. A null customer leaves `icodcli` at -1.
            _cliente = cliente;

            this.icodcli = cliente == null ? -1 : cliente.icodcli;
            this.EsAlta = EsClienteNuevo;
            this.EsSubCliente = EsSubCliente;
            this.icodcliprincipal = icodcliprincipal;
            // The window icon depends on the customer type, which is worked out from the customer
            // object passed in.
            this.Icon = IconHelper.BuscarIconoFichaCliente(Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente));

            // Both the general data panel and the indicators panel send their resize requests to
            // the same `ParentResizing` handler.
            pnlDatosGenerales.ParentResizing += new pnlDatosGenerales.ParentResizingHandler(ParentResizing);
            pnlIndicadores.ParentResizing += new pnlIndicadores.ParentResizingHandler(ParentResizing);



            // The clinic links menu is shown and filled only when `bverodontograma` equals 1 and
            // the customer is a patient. Any other value, or any other type, leaves it as the
            // designer set it.
            if (configuracion.bverodontograma == 1 && Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente)
            {
                enlacesAMáquinasClínicasToolStripMenuItem.Visible = true;

                AgregarEnlacesClinica();
            }



            // Copying data to a new parent applies to customers with `bcopiardatos_Cliente` set,
            // or to students with `bcopiardatos_Alumno` set. For example, a student with only
            // `bcopiardatos_Alumno` on still subscribes both the customers tab and the students
            // tab to `OnAltaPadre`.
            if ((Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente && configuracion.bcopiardatos_Cliente)
                || (Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno && configuracion.bcopiardatos_Alumno))
            {
                pnlPestañaClientes.AltaPadreEventHandler += OnAltaPadre;
                pnlPestañaAlumnos.AltaPadreEventHandler += OnAltaPadre;
            }

            // For students, saving record data from the files tab also goes through `OnAltaPadre`,
            // whatever the copy-data settings are.
            if (Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno)
                pnlPestañaExpedientes.GuardarDatosFichaEventHandler += OnAltaPadre;

            this.CrearRelacionesActualizacion();


            //el nombreModuloOporPlural usa Comun.AppContext.AppContext motivo por el que se deja así en el init
            tabOportunidades.Text = Comun.AppContext.AppContext.configgenerales.nombreModuloOporPlural;


            // The customer service tab title comes from the global AppContext module name.
            tabAtencionCliente.Text = Comun.AppContext.AppContext.nombreModuloPlural;

        }


        #endregion

        #region Metodos

        /// <summary>
        /// Returns true only when record locking is enabled, a lock exists for this customer, and
        /// the service says that lock is still active. In that case it also shows a warning naming
        /// the locking operator and machine, so callers need not show their own message. If
        /// `busarbloqueoficha` is off, it returns false without querying. A lock that exists but is
        /// no longer active also returns false, with no message.
        /// </summary>
        public static bool fichaClienteBloqueada(string instancia, int numEmpresa, config configuracion, int icodcli)
        {
            if (configuracion.busarbloqueoficha)
            {
                if (Modelo.Factorias.Servicios.ServicioBloqueoFicha.existeBloqueoFichaCliente(instancia, numEmpresa, icodcli))
                {
                    bloqueoFicha bloqueo = Modelo.Factorias.Servicios.ServicioBloqueoFicha.obtenerBloqueoFichaCliente(instancia, numEmpresa, icodcli);

                    if (!Modelo.Factorias.Servicios.ServicioBloqueoFicha.bloqueoSigueActivo(instancia, bloqueo))
                    {
                        return false;
                    }
                    else
                    {
                        MessageBoxHelper.ShowWarning(string.Format("Esta ficha está bloqueada por el operador {0} desde el equipo {1}.", bloqueo.soperador, bloqueo.sequipo));
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

    }
}
