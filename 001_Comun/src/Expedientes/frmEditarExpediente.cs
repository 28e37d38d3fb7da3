/*
 * Declares the expediente editing form's fields: its state, its controls, and the backing fields
 * for panels that fill its tab pages. Each tab panel is created only when its property is first
 * read. At that point the panel is built, added to its tab page, docked to fill it and given its
 * starting settings. Later reads return the same instance. Two static helpers, CrearPestañaNotas
 * and CrearPestañaClientes, hold the setup shared by panels of the same kind, so each property
 * passes only its page, a control name and, for clients, a tab index.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Clientes.Auxiliar;
using Modelo.Entidades;
using Modelo.Contexto;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Clases;
using Comun.Clientes;
using Comun.Correo;
using Comun.Expedientes.Paneles;
using Comun.Expedientes.Pestañas;

namespace Comun.Expedientes
{
    public partial class frmEditarExpediente : MNMultipleForm, ICambioValorNotificable, IActuNotificable
    {
        #region Pestañas bajo demanda

        /// <summary>
        /// Backing fields for the tab panels. Each stays null until its wrapping property is read
        /// for the first time. Code that only needs to know whether a panel exists should test the
        /// field, because reading the property creates the panel as a side effect.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas1;
        Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas2;
        Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas3;
        Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas4;
        Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas5;
        Comun.Pestañas.pnlPestañaNotas _pnlPestañaNotas6;
        /// <summary>
        /// Backs pnlPestañaOtros, which builds this panel on first access and places it inside
        /// pgOtrosDatos.
        /// </summary>
        pnlPestañaOtrosDatos _pnlPestañaOtros;
        pnlPestañaDocumentacion _pnlPestañaDocumentacion;
        pnlPestañaLinks _pnlPestañaLinks;
        /// <summary>
        /// The same pnlPestañaClientes type backs several tabs (clients, potentials, workers, third
        /// parties, suppliers and more below). The field a panel is stored in tells them apart, not
        /// the panel's type.
        /// </summary>
        pnlPestañaClientes _pnlPestañaClientes;
        pnlPestañaClientes _pnlPestañaPotenciales;
        pnlPestañaClientes _pnlPestañaTrabajadores;
        pnlPestañaClientes _pnlPestañaTerceros;
        pnlPestañaClientes _pnlPestañaProveedores;
        Comun.Contactos.pnlPestañaContactos _pnlPestañaContactos;
        pnlPestañaContrarios _pnlPestañaContrarios;
        pnlPestañaColitigantes _pnlPestañaColitigantes;
        pnlPestañaAbogadosProcuradores _pnlPestañaAbogadosPropios;
        pnlPestañaAbogadosProcuradores _pnlPestañaAbogadosContrarios;
        pnlPestañaAbogadosProcuradores _pnlPestañaProcuradoresPropios;
        pnlPestañaAbogadosProcuradores _pnlPestañaProcuradoresContrarios;
        pnlPestañaJuzgados _pnlPestañaJuzgados;
        pnlPestañaRecobros _pnlPestañaRecobros;
        pnlPestañaEmplazamiento _pnlPestañaEmplazamiento;
        Comun.Colaboradores.pnlPestañaColaboradores _pnlPestañaColaboradores1;
        pnlPestañaExpedientes _pnlPestañaExpRelacionados;
        /// <summary>
        /// Two fields share the pnlListaActuaciones type. Which one is meant follows from the
        /// field, not the type.
        /// </summary>
        Comun.Historial.pnlListaActuaciones _pnlListaActuacionesSesionesFormativas;
        Comun.Oportunidades.Pestañas.pnlPestañaOportunidades _pnlPestanaOporcli;
        Comun.Oportunidades.Pestañas.pnlPestañaOportunidades _pnlPestañaOportunidades;
        Comun.Oportunidades.Pestañas.pnlPestañaOportunidades _pnlPestañaPedidos;
        Comun.Historial.pnlListaActuaciones _pnlListaAtuacionesExpediente;
        pnlPestañaPresupuestosTR _pnlPestañaPresupuestosTR1;
        pnlPestañaFases _pnlPestañaFases;
        pnlPestañaPersoX _pnlPestañaPersoX2;
        pnlPestañaPeritos _pnlPeritos;
        pnlPestañaClientes _pnlPestañaCompañias;
        pnlPestañaOrganismos _pnlPestañaOrganismos;
        /// <summary>
        /// Two more pnlPestañaOtrosDatos fields, separate from _pnlPestañaOtros. Each instance has
        /// its own state.
        /// </summary>
        pnlPestañaOtrosDatos _pnlPestaña1;
        pnlPestañaOtrosDatos _pnlPestaña2;
        pnlSegurosLesionad _pnlCompaniasSeguros;
        pnlPestañaClientes _pnlPacientesRelacionados;
        pnlPestañaClientes _pnlPestañaAlumnos;
        pnlPestañaEmbargos _pnlPestañaEmbargos;
        pnlPestañaPersoX _pnlPestañaPersoX1;
        Comun.Bancos.pnlPestañaBancos _pnlPestañaBancos;
        pnlPestañaClientes _pnlPestañaVoluntarios;
        pnlPestañaClientes _pnlPestañaFinanciadores;
        pnlPestañaClientes _pnlPestañaMascotas;
        pnlPestañaPersoX _pnlPestañaPersoX8;
        pnlPestañaPersoX _pnlPestañaPersoX9;
        pnlPestañaPersoX _pnlPestañaPersoX10;
        pnlPestañaPersoX _pnlPestañaPersoX7;
        Comun.FormacionBonificada.Pestañas.pnlPestañaFBonificadaExp _pnlPestañaFBonificadaExp;
        pnlPestañaGralInmuebles _pnlPestañaGralInmuebles;
        Comun.Pestañas.Talleres.pnlPestañaTalleres _pnlPestañaTalleres;
        pnlPestañaPersoX _pnlPestañaPersoX4;
        pnlPestañaPersoX _pnlInmobiliarias;
        pnlPestañaPersoX _pnlPromotoras;
        Comun.Correo.pnlPestañaCorreos _pnlPestanaCorreos;
        Comun.Clientes.Pestañas.pnlPestañaResumenEconomico _pnlResumenEconomico;
        Comun.Oportunidades.Pestañas.pnlPestañaOportunidades _pnlPestanaRecobros;
        pnlPestanaOtrosIntervinientes _pnlOtrosIntervinientes;

        #endregion

        #region Miembros

        /// <summary>
        /// As a const, this value is fixed at compile time, so any branch that tests it always
        /// takes the true path.
        /// </summary>
        private const bool soloSupervisor = true;
        GestorPestañas gestorPestañas;
        ContextoUsu contexto;

        int inumexp;
        int iyear;
        bool fInitialized;
        int porcentajeAnchoPanel;
        bool cambioConfigHisto, cambioConfigEconomico, inicializado;
        bool editarExpCerrados;
        bool editarHisCerrados;
        DataTable datosCliente;
        int icodcli, codusu;
        /// <summary>
        /// Nullable, so "no main client" (null) is kept apart from a real code, including 0.
        /// </summary>
        int? icodcliprincipal;

        /// <summary>
        /// Backing flag for whether the form works on a newly created expediente rather than an
        /// existing one.
        /// </summary>
        bool _esExpNuevo;

        expedien _expediente;
        #endregion

        #region Gestión de los botones

        /// <summary>
        /// Maps a string key to a form button. Each key can hold only one button, so registering a
        /// second button under the same key needs care.
        /// </summary>
        Dictionary<string, DaltaVia_WinForms> botones;
        int ButtonTabIndex;
        #endregion

        #region IActuNotificable

        MNSplitButton btnCuentasSplit;
        bool guardado;
        public int? icodclirelacionado;
        /// <summary>
        /// The explicit null matches the default for int?. It marks that no code has been given
        /// yet.
        /// </summary>
        int? icodopor = null;
        bool crearTareas;
        /// <summary>
        /// Nullable amount: null means no amount is known, which is different from an amount of
        /// zero.
        /// </summary>
        decimal? importeExp;
        ActuNotificador notificador;

        #endregion

        #region Controles

        /// <summary>
        /// Designer-style container for components that must be disposed along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private pnlDatosGeneralesExp pnlDatosGeneralesExp;
        private Panel pnlDatosExpediente;
        private pnlIndicadoresExp pnlIndicadoresExp;
        private pnlResumen pnlResumen;
        private System.Windows.Forms.Timer timerBloqueo;
        private pnlDatosCombinados pnlDatosCombinados;
        private pnlDatosPersonalizados pnlDatosPersonalizados;
        private Panel pnlPestañas;
        private Panel pnlInferior;
        private MNTabControl tabPrincipal;
        private DevExpress.XtraTab.XtraTabPage pgNotas;
        private DevExpress.XtraTab.XtraTabPage pgNotas2;
        private DevExpress.XtraTab.XtraTabPage pgNotas3;
        private DevExpress.XtraTab.XtraTabPage pgNotas4;
        private DevExpress.XtraTab.XtraTabPage pgNotas5;
        private DevExpress.XtraTab.XtraTabPage pgNotas6;
        private DevExpress.XtraTab.XtraTabPage pgOtrosDatos;
        private DevExpress.XtraTab.XtraTabPage pgDocumentacion;
        private DevExpress.XtraTab.XtraTabPage pgLinks;
        private DevExpress.XtraTab.XtraTabPage pgClientes;
        private DevExpress.XtraTab.XtraTabPage pgPotenciales;
        private DevExpress.XtraTab.XtraTabPage pgTrabajadores;
        private DevExpress.XtraTab.XtraTabPage pgTerceros;
        private DevExpress.XtraTab.XtraTabPage pgProveedores;
        private DevExpress.XtraTab.XtraTabPage pgContactos;
        private DevExpress.XtraTab.XtraTabPage pgContrarios;
        private DevExpress.XtraTab.XtraTabPage pgAbogadosPropios;
        private DevExpress.XtraTab.XtraTabPage pgAbogadosContrarios;
        private DevExpress.XtraTab.XtraTabPage pgProcuradoresPropios;
        private DevExpress.XtraTab.XtraTabPage pgProcuradoresContrarios;
        private DevExpress.XtraTab.XtraTabPage pgJuzgados;
        private DevExpress.XtraTab.XtraTabPage pgRecobros;
        private DevExpress.XtraTab.XtraTabPage pgEmplazamiento;
        private DevExpress.XtraTab.XtraTabPage pgColaboradores;
        private DevExpress.XtraTab.XtraTabPage pgExpRelacionados;
        /// <summary>
        /// Some pages use the XtraTabPageDescendant type instead of the plain XtraTabPage. Code
        /// that expects one of them cannot take the other in its place without checking.
        /// </summary>
        private XtraTabWithButtons.XtraTabPageDescendant pgHistorialSesionesFormativas;
        private XtraTabWithButtons.XtraTabPageDescendant pgHistorialExpediente;
        private Panel pnlbotones;
        private PictureBox btnConfiguracion;
        private ContextMenuStrip mnuConfiguracionFicha;
        private ToolStripMenuItem mnuConfAlerta;
        private ToolStripMenuItem mnuConfCampos;
        private ToolStripMenuItem mnuConfIndicadores;
        private ToolTip toolTip1;
        private ToolStripMenuItem nmuConfPestañas;
        private DevExpress.XtraTab.XtraTabPage pgTR;
        private DevExpress.XtraTab.XtraTabPage pgFases;
        private MNSplitContainer mnSplit;
        private Panel pnlDummyScroll;
        private FlowLayoutPanel pnlbtnder;
        private ContextMenuStrip menuNotas;
        private ToolStripMenuItem toolStripMenuItem2;
        private PictureBox btnCorreo;
        private ToolStripMenuItem mnuPersonalizarFicha;
        private PictureBox btnWord;
        private DevExpress.XtraTab.XtraTabPage pgNotarias;
        private DevExpress.XtraTab.XtraTabPage pgPeritos;
        private DevExpress.XtraTab.XtraTabPage pgCompañias;
        private DevExpress.XtraTab.XtraTabPage pgOrganismos;
        private DevExpress.XtraTab.XtraTabPage pgPestaña1;
        private DevExpress.XtraTab.XtraTabPage pgPestaña2;
        private DevExpress.XtraTab.XtraTabPage pgCompaniasSeguros;
        private DevExpress.XtraTab.XtraTabPage pgPacientesRelacionados;
        private DevExpress.XtraTab.XtraTabPage pgAlumnos;
        private ToolStripMenuItem mnuDatosPersonalizados;
        private ToolStripMenuItem mnuBotones;
        private ToolStripMenuItem mnuVerHistorial;
        private ToolStripMenuItem mnuVerEconomico;
        private DevExpress.XtraTab.XtraTabPage pgEmbargos;
        private DevExpress.XtraTab.XtraTabPage pgPerso1;
        private DevExpress.XtraTab.XtraTabPage pgColitigantes;
        private FlowLayoutPanel pnlbtnizq;
        private DevExpress.XtraTab.XtraTabPage pgBancos;
        private DevExpress.XtraTab.XtraTabPage pgVoluntarios;
        private DevExpress.XtraTab.XtraTabPage pgFinanciadores;
        private DevExpress.XtraTab.XtraTabPage pgMascotas;
        private DevExpress.XtraTab.XtraTabPage pgFicheroLibre1;
        private DevExpress.XtraTab.XtraTabPage pgFicheroLibre2;
        private DevExpress.XtraTab.XtraTabPage pgFicheroLibre3;
        private DevExpress.XtraTab.XtraTabPage pgFicheroLibre;
        private DevExpress.XtraTab.XtraTabPage pgFormacionBonificada;
        private DevExpress.XtraTab.XtraTabPage pgGeneralInmuebles;
        private DevExpress.XtraTab.XtraTabPage pgTalleres;
        private DevExpress.XtraTab.XtraTabPage pgVehiculos;
        private DevExpress.XtraTab.XtraTabPage pgInmobiliarias;
        private XtraTabWithButtons.XtraTabPageDescendant pgPromotoras;
        private XtraTabWithButtons.XtraTabPageDescendant tabOportunidades;
        private XtraTabWithButtons.XtraTabPageDescendant tabAtencionCliente;
        private DevExpress.XtraTab.XtraTabPage tabCorreos;
        private Panel pnlSeparador;
        private MNPanel pnlContenido;
        private XtraTabWithButtons.XtraTabPageDescendant tabResumenEconomico;
        private ToolStripMenuItem mnuRepartoComisiones;
        private XtraTabWithButtons.XtraTabPageDescendant tabPedidos;
        private pnlResumenPersonalizado pnlResumenPersonalizado;
        private ToolStripMenuItem mnuResumenPersonalizado;
        private ToolStripMenuItem configuracionesInicialesToolStripMenuItem;
        private ToolStripMenuItem configuracionesAvanzadasToolStripMenuItem;
        private ToolStripMenuItem camposToolStripMenuItem;
        private ToolStripMenuItem pestañasToolStripMenuItem;
        private ToolStripMenuItem botonesToolStripMenuItem;
        private ToolStripMenuItem historialToolStripMenuItem;
        private ToolStripMenuItem económicoToolStripMenuItem;
        private ToolStripMenuItem indicadoresToolStripMenuItem;
        private ToolStripMenuItem alertaToolStripMenuItem;
        private ToolStripMenuItem datosPersonalizadosToolStripMenuItem;
        private ToolStripMenuItem resumenToolStripMenuItem;
        private ToolStripMenuItem nivelDePrivacidadToolStripMenuItem;
        private ToolStripMenuItem configuraciónEconómicaToolStripMenuItem;
        private XtraTabWithButtons.XtraTabPageDescendant tabRecobrosOpor;
        private XtraTabWithButtons.XtraTabPageDescendant tabOtrosIntervinientes;
        private ToolStripMenuItem camposObligatoriosToolStripMenuItem;
        private ContextMenuStrip mnuOpcionesCorreo;
        private ToolStripMenuItem mnuEnviarCorreo;
        private ToolStripMenuItem mnuEnviarCorreoPlantilla;
        private ToolStripSeparator separadorCorreoAdjuntos;
        private ToolStripMenuItem mnuCorreo;
        private ToolStripMenuItem mnuCorreoConAdjuntosNuevo;
        private ToolStripMenuItem mnuCorreoConAjuntosPlantilla;
        private ToolStripSeparator separadorMNAcceptCorreo;
        private ToolStripMenuItem mnuMNAcceptCorreo;
        private ToolStripMenuItem mnuMNAcceptCorreoAdjunto;
        private ToolStripMenuItem mnuMNAcceptCorreoCorreo;
        private ToolStripSeparator mnuSeparadorAtajosRpa;
        private ToolStripMenuItem mnuAtajosRpa;
        private ToolStripSeparator mnuSeparadorValoracion;
        private ToolStripMenuItem mnuCorreoDeValoración;
        private ToolStripSeparator mnuSeparadorMensajeInterno;
        private ToolStripMenuItem mnuNuevoMensajeInterno;
        private ContextMenuStrip mnuWhatsApp;
        private ToolStripMenuItem mnuWhatsAppNuevo;
        private ToolStripMenuItem mnuWhatsAppConPlantilla;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuWhatsAppMNAccept;
        private ToolStripMenuItem mnuWhatsAppAceptacionAdjunto;
        private ToolStripMenuItem mnuWhatsAppAceptacion;
        private ContextMenuStrip mnuActuacion;
        private ToolStripMenuItem mnuActuacionRapida;
        private ToolStripMenuItem mnuActuacionCompleta;
        private ContextMenuStrip mnuImprimir;
        private ToolStripMenuItem mnuImprimirWord;
        private ToolStripMenuItem mnuImprimirPDF;
        private DaltaVia_WinForms btnGuardar;
        private DaltaVia_WinForms btnCancelar;
        private MNSplitButton btnSliptCorreo;
        private MNSplitButton btnSplitWhatsApp;
        private MNSplitButton btnSplitActuacion;
        private DaltaVia_WinForms btnAdjuntos;
        private MNSplitButton btnSplitImprimir;
        private DaltaVia_WinForms btnHistorial;
        private DaltaVia_WinForms btnCuentas;
        private DaltaVia_WinForms btnControlAsistencia;
        private DaltaVia_WinForms btnCalificacion;
        private DaltaVia_WinForms btnDocManager;
        private DaltaVia_WinForms btnPeopleSoft;

        #endregion

        #region Creación de pestañas

        /// <summary>
        /// The first read creates the notes panel inside pgNotas through CrearPestañaNotas, and
        /// later reads return the cached instance. If the page has not been created yet, the helper
        /// fails when it adds the panel to it.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas1
        {
            get
            {
                // The null test is the only guard against building a second panel. Assigning the
                // field the helper's result keeps later reads from adding another copy to the
                // page.
                if (_pnlPestañaNotas1 == null)
                    _pnlPestañaNotas1 = CrearPestañaNotas(pgNotas, "pnlPestañaNotas1");
                return _pnlPestañaNotas1;
            }
        }

        /// <summary>
        /// Same lazy pattern as pnlPestañaNotas1, bound to pgNotas2 under its own control name.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas2
        {
            get
            {
                if (_pnlPestañaNotas2 == null)
                    _pnlPestañaNotas2 = CrearPestañaNotas(pgNotas2, "pnlPestañaNotas2");
                return _pnlPestañaNotas2;
            }
        }

        /// <summary>
        /// Same lazy pattern, bound to pgNotas3.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas3
        {
            get
            {
                if (_pnlPestañaNotas3 == null)
                    _pnlPestañaNotas3 = CrearPestañaNotas(pgNotas3, "pnlPestañaNotas3");
                return _pnlPestañaNotas3;
            }
        }

        /// <summary>
        /// Same lazy pattern, bound to pgNotas4.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas4
        {
            get
            {
                if (_pnlPestañaNotas4 == null)
                    _pnlPestañaNotas4 = CrearPestañaNotas(pgNotas4, "pnlPestañaNotas4");
                return _pnlPestañaNotas4;
            }
        }

        /// <summary>
        /// Same lazy pattern, bound to pgNotas5.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas5
        {
            get
            {
                if (_pnlPestañaNotas5 == null)
                    _pnlPestañaNotas5 = CrearPestañaNotas(pgNotas5, "pnlPestañaNotas5");
                return _pnlPestañaNotas5;
            }
        }

        /// <summary>
        /// Same lazy pattern, bound to pgNotas6.
        /// </summary>
        Comun.Pestañas.pnlPestañaNotas pnlPestañaNotas6
        {
            get
            {
                if (_pnlPestañaNotas6 == null)
                    _pnlPestañaNotas6 = CrearPestañaNotas(pgNotas6, "pnlPestañaNotas6");
                return _pnlPestañaNotas6;
            }
        }

        /// <summary>
        /// Builds a notes panel and places it in the given page. It is static and uses only its
        /// arguments, so the six notes properties share one setup and differ only in page and
        /// control name. Every notes panel gets the same TabIndex of 51 and shows the print button.
        /// </summary>
        static Comun.Pestañas.pnlPestañaNotas CrearPestañaNotas(DevExpress.XtraTab.XtraTabPage pagina, string nombre)
        {
            Comun.Pestañas.pnlPestañaNotas panel = new Comun.Pestañas.pnlPestañaNotas();
            // The panel joins the page's Controls collection first, so the Dock setting that
            // follows fills that page.
            pagina.Controls.Add(panel);
            panel.Dock = DockStyle.Fill;
            panel.Location = new Point(0, 0);
            panel.mostrarBtnImprimir = true;
            panel.Name = nombre;
            // Size is the starting size only. With Dock set to Fill, layout resizes the panel to
            // the page, so 958x223 matters only until the first layout pass.
            panel.Size = new Size(958, 223);
            panel.TabIndex = 51;
            // The maximized-notes title starts as an empty string, not null.
            panel.TituloNotasMaximizda = "";
            return panel;
        }

        /// <summary>
        /// Builds the other-data panel in pgOtrosDatos on first access. Every entity-like property
        /// (article, insured party, client, configuration, contact, opposing party, expediente,
        /// received invoice, expediente type) is set to null, so the panel starts with no record
        /// assigned.
        /// </summary>
        pnlPestañaOtrosDatos pnlPestañaOtros
        {
            get
            {
                if (_pnlPestañaOtros == null)
                {
                    _pnlPestañaOtros = new pnlPestañaOtrosDatos();
                    pgOtrosDatos.Controls.Add(_pnlPestañaOtros);
                    _pnlPestañaOtros.articulo = null;
                    _pnlPestañaOtros.asegurado = null;
                    // AutoScroll lets the docked panel scroll when its content is larger than the
                    // page.
                    _pnlPestañaOtros.AutoScroll = true;
                    _pnlPestañaOtros.BackColor = Color.White;
                    _pnlPestañaOtros.cliente = null;
                    _pnlPestañaOtros.configuracion = null;
                    _pnlPestañaOtros.contacto = null;
                    _pnlPestañaOtros.contrario = null;
                    _pnlPestañaOtros.Dock = DockStyle.Fill;
                    _pnlPestañaOtros.expediente = null;
                    _pnlPestañaOtros.factRecibida = null;
                    _pnlPestañaOtros.Location = new Point(0, 0);
                    _pnlPestañaOtros.Name = "pnlPestañaOtros";
                    // noMostrarNada is set to false explicitly, leaving the panel free to show its
                    // content.
                    _pnlPestañaOtros.noMostrarNada = false;
                    _pnlPestañaOtros.Padding = new Padding(3);
                    _pnlPestañaOtros.Size = new Size(958, 223);
                    // TabIndex 160 is this panel's own value, separate from the indexes the
                    // helpers give the notes and client panels.
                    _pnlPestañaOtros.TabIndex = 160;
                    _pnlPestañaOtros.tipoexpediente = null;
                }
                return _pnlPestañaOtros;
            }
        }

        /// <summary>
        /// Builds the documentation panel in pgDocumentacion on first access. It asks to reload
        /// every time (RecargarSiempre), shows filters behind a filter button, and uses a static
        /// filter.
        /// </summary>
        pnlPestañaDocumentacion pnlPestañaDocumentacion
        {
            get
            {
                if (_pnlPestañaDocumentacion == null)
                {
                    _pnlPestañaDocumentacion = new pnlPestañaDocumentacion();
                    pgDocumentacion.Controls.Add(_pnlPestañaDocumentacion);
                    _pnlPestañaDocumentacion.BackColor = Color.White;
                    _pnlPestañaDocumentacion.Dock = DockStyle.Fill;
                    _pnlPestañaDocumentacion.Location = new Point(0, 0);
                    // pnlPestañaDocumentacion is the name of both this property and its type.
                    // Under C#'s rule for a member that shares its type's name,
                    // pnlPestañaDocumentacion.EMostrarFiltros here resolves to the nested enum on
                    // the type.
                    _pnlPestañaDocumentacion.MostrarFiltros = pnlPestañaDocumentacion.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
                    _pnlPestañaDocumentacion.RecargarSiempre = true;
                    _pnlPestañaDocumentacion.Size = new Size(958, 223);
                    _pnlPestañaDocumentacion.TabIndex = 0;
                    // MsgBoxBajaConCheck and elementoEliminar go together: the removal prompt is
                    // configured with a check and the element name "Documento".
                    _pnlPestañaDocumentacion.MsgBoxBajaConCheck = true;
                    _pnlPestañaDocumentacion.elementoEliminar = "Documento";
                    _pnlPestañaDocumentacion.FiltroEstatico = true;
                }
                return _pnlPestañaDocumentacion;
            }
        }

        /// <summary>
        /// Builds the links panel in pgLinks on first access. Both the base filter and the quick
        /// filter start as empty strings, not null.
        /// </summary>
        pnlPestañaLinks pnlPestañaLinks
        {
            get
            {
                if (_pnlPestañaLinks == null)
                {
                    _pnlPestañaLinks = new pnlPestañaLinks();
                    pgLinks.Controls.Add(_pnlPestañaLinks);
                    _pnlPestañaLinks.Dock = DockStyle.Fill;
                    _pnlPestañaLinks.filtroBase = "";
                    _pnlPestañaLinks.filtroRapido = "";
                    _pnlPestañaLinks.Location = new Point(0, 0);
                    _pnlPestañaLinks.Name = "pnlPestañaLinks";
                    _pnlPestañaLinks.Size = new Size(958, 223);
                    _pnlPestañaLinks.TabIndex = 1;
                    // Configures the removal prompt the same way as the documentation panel, but
                    // with the element name "Link".
                    _pnlPestañaLinks.MsgBoxBajaConCheck = true;
                    _pnlPestañaLinks.elementoEliminar = "Link";
                }
                return _pnlPestañaLinks;
            }
        }

        /// <summary>
        /// The first read creates the clients panel in pgClientes with tab index 0 through
        /// CrearPestañaClientes. Later reads return the cached panel.
        /// </summary>
        pnlPestañaClientes pnlPestañaClientes
        {
            get
            {
                if (_pnlPestañaClientes == null)
                    _pnlPestañaClientes = CrearPestañaClientes(pgClientes, "pnlPestañaClientes", 0);
                return _pnlPestañaClientes;
            }
        }

        /// <summary>
        /// The potentials tab reuses the clients panel type and helper, in pgPotenciales with tab
        /// index 1. Only the field, page, name and index set it apart from pnlPestañaClientes.
        /// </summary>
        pnlPestañaClientes pnlPestañaPotenciales
        {
            get
            {
                if (_pnlPestañaPotenciales == null)
                    _pnlPestañaPotenciales = CrearPestañaClientes(pgPotenciales, "pnlPestañaPotenciales", 1);
                return _pnlPestañaPotenciales;
            }
        }

        /// <summary>
        /// Shared setup for client-type panels. The caller chooses the page, control name and tab
        /// index, and everything else is fixed. The panel is added to the page before it is docked,
        /// so it fills that page.
        /// </summary>
        static pnlPestañaClientes CrearPestañaClientes(DevExpress.XtraTab.XtraTabPage pagina, string nombre, int tabIndex)
        {
            pnlPestañaClientes panel = new pnlPestañaClientes();
            pagina.Controls.Add(panel);
            panel.Dock = DockStyle.Fill;
            // icodprincipal starts at -1 rather than the int default of 0. Code that reads it can
            // therefore tell a panel not yet given a main code apart from one given 0.
            panel.icodprincipal = -1;
            panel.Location = new Point(0, 0);
            panel.Name = nombre;
            // As with the notes panels, the fixed 958x223 size holds only until Dock Fill sizes
            // the panel to its page.
            panel.Size = new Size(958, 223);
            panel.TabIndex = tabIndex;
            return panel;
        }

        #endregion
    }
}
