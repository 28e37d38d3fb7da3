/*
 * Builds and configures the window for editing an existing opportunity (`oporcli`) or creating a
 * new one, including a variant for a list of client codes at once. Each secondary tab gets its
 * panel lazily: the property creates it, adds it to its tab page and configures it on first read,
 * then returns the cached instance. The static `Crear…` methods are the entry points. They check
 * the operator's permission for the opportunity type, return null when the action is refused,
 * cancelled or the window is already open, and otherwise construct the form. The private
 * constructor for a new opportunity saves a blank record before any data is shown, so an open
 * "new" form already has an `icodopor`. Context values such as `instancia`, `numEmpresa` and
 * configuration are read through `contexto` on every access.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Modelo.Servicios.ServicioOportunidades;
using static Modelo.Servicios.ServicioOportunidades.ServicioOportunidades;
using Modelo.Gestor;

using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using Modelo.Servicios.ServicioOperador;
using Modelo.Visibilidad;
using Comun.Auxiliar;
using Controles.IxraLix;

using Comun.Facturas.Pestañas;
using Comun.Oportunidades.Pestañas;
using Modelo.Contexto;
using Comun.Clientes.Auxiliar;
using System.ComponentModel;
using Comun.Historial;
using static Comun.Historial.pnlListaActuaciones;
using Comun.Gestor;
using Comun.Seleccion;
using Comun.Expedientes.Pestañas;
using Modelo.Cita_Online;
using Comun.Clientes.Pestañas;
using Modelo;
using Modelo.Servicios.ServicioContactos;
using Modelo.Servicios.ServicioDirecciones;
using System.Linq.Expressions;
using Modelo.Servicios;
using Newtonsoft.Json;
using static Comun.Auxiliar.Disenho;

namespace Comun
{
    public partial class frmEditarOportunidad : MNMultipleForm
    {
        #region Propiedades Privadas

        /// <summary>
        /// Created on first read only, so `tabPrevisiones` holds no panel until some code reads
        /// this property; every later read returns the same instance.
        /// </summary>
        private pnlPrevCobro panelPrevisiones
        {
            get
            {
                if (_panelPrevisiones == null)
                {
                    _panelPrevisiones = new pnlPrevCobro
                    {
                        AutoSize = true,
                        Dock = DockStyle.Fill,
                        Location = new Point(0, 0),
                        Name = "panelPrevisiones",
                        Size = new Size(705, 219),
                        TabIndex = 0,
                        MostrarBotonesGrid = true,
                        EstiloBotones = EstiloBotones.SoloImagen
                    };
                    // The panel is added to the tab at run time rather than by the designer, so
                    // code that inspects `tabPrevisiones.Controls` before this getter runs finds
                    // it empty.
                    tabPrevisiones.Controls.Add(_panelPrevisiones);
                }
                return _panelPrevisiones;
            }
        }

        /// <summary>
        /// The `tipoOportunidad` setter also reads this property, so changing the form's
        /// opportunity type creates this panel even if its tab is never opened. The panel starts
        /// with `TipoPestaña` set to `Recordatorios` and shows only the add button.
        /// </summary>
        private pnlPestañaOportunidades pnlPestañaOporRelacionadas
        {
            get
            {
                if (_pnlPestañaOporRelacionadas == null)
                {
                    _pnlPestañaOporRelacionadas = new pnlPestañaOportunidades();
                    // The panel is attached to its tab before being configured. All of the
                    // following assignments therefore apply to a control that is already parented.
                    tabOporRelacionadas.Controls.Add(_pnlPestañaOporRelacionadas);
                    _pnlPestañaOporRelacionadas.DatosCargados = false;
                    _pnlPestañaOporRelacionadas.Dock = DockStyle.Fill;
                    _pnlPestañaOporRelacionadas.Location = new Point(0, 0);
                    _pnlPestañaOporRelacionadas.MostrarBotonAltas = true;
                    _pnlPestañaOporRelacionadas.MostrarBotonDuplicar = false;
                    _pnlPestañaOporRelacionadas.MostrarBotonFacturar = false;
                    _pnlPestañaOporRelacionadas.MostrarBotonTraspasar = false;
                    _pnlPestañaOporRelacionadas.MostrarPanelHistorialOportunidad = false;
                    _pnlPestañaOporRelacionadas.Name = "pnlPestañaOporRelacionadas";
                    _pnlPestañaOporRelacionadas.RecargarSiempre = false;
                    _pnlPestañaOporRelacionadas.Size = new Size(705, 219);
                    _pnlPestañaOporRelacionadas.TabIndex = 0;
                    _pnlPestañaOporRelacionadas.TipoPestaña = TipoOrigenOportunidad.Recordatorios;
                }
                return _pnlPestañaOporRelacionadas;
            }
        }

        private pnlListaActuaciones pnlListaActuacionesCliente
        {
            get
            {
                if (_pnlListaActuacionesCliente == null)
                {
                    _pnlListaActuacionesCliente = new pnlListaActuaciones();
                    tabActuacionCliente.Controls.Add(_pnlListaActuacionesCliente);
                    _pnlListaActuacionesCliente.BackColor = SystemColors.Window;
                    _pnlListaActuacionesCliente.Dock = DockStyle.Fill;
                    _pnlListaActuacionesCliente.Location = new Point(0, 0);
                    _pnlListaActuacionesCliente.modulo = ModulosControl.pnlDatosOportunidad;
                    _pnlListaActuacionesCliente.MostrarFiltros = EMostrarFiltros.Nunca;
                    _pnlListaActuacionesCliente.Name = "pnlListaActuaciones";
                    // This condition is evaluated against the `TipoVista` the panel has at
                    // construction, because the assignment of `ListaNotas` comes three lines
                    // later.
                    if (_pnlListaActuacionesCliente.TipoVista == TipoVistaHistorial.ListaNotas) _pnlListaActuacionesCliente.MostrarPanelNotas = MNSplitContainer.EPosicionPanel2.Derecha;
                    _pnlListaActuacionesCliente.Size = new Size(705, 219);
                    _pnlListaActuacionesCliente.TabIndex = 0;
                    _pnlListaActuacionesCliente.TipoVista = TipoVistaHistorial.ListaNotas;
                    _pnlListaActuacionesCliente.ModoVista = pnlListaActuaciones.EModoVista.Notas;
                    _pnlListaActuacionesCliente.OrdenPanelFiltrosInverso = true;
                    _pnlListaActuacionesCliente.MostrarBotonBuscar = false;
                    _pnlListaActuacionesCliente.MostrarBotonAdjuntos = false;
                    _pnlListaActuacionesCliente.MostrarBotonImportarHistorial = true;

                    // These handlers are attached only inside the creation branch, so each is
                    // subscribed exactly once however often the property is read.
                    _pnlListaActuacionesCliente.Enter += notas_Enter;
                    _pnlListaActuacionesCliente.Leave += notas_Leave;
                }

                return _pnlListaActuacionesCliente;
            }
        }

        /// <summary>
        /// The profile panel is read-only here. Its `PorcentajeCambiado` event is wired once, when
        /// the panel is created, to the form's handler.
        /// </summary>
        private pnlPestañaPerfil pnlPestañaPerfil
        {
            get
            {
                if (_pnlPestañaPerfil == null)
                {
                    _pnlPestañaPerfil = new pnlPestañaPerfil();
                    tabPerfil.Controls.Add(_pnlPestañaPerfil);
                    _pnlPestañaPerfil.Dock = DockStyle.Fill;
                    _pnlPestañaPerfil.Location = new Point(0, 0);
                    _pnlPestañaPerfil.Name = "pnlPestañaPerfil";
                    _pnlPestañaPerfil.ReadOnly = true;
                    _pnlPestañaPerfil.Size = new Size(740, 249);
                    _pnlPestañaPerfil.TabIndex = 0;
                    _pnlPestañaPerfil.PorcentajeCambiado += pnlPestañaPerfil_PorcentajeCambiado;
                }

                return _pnlPestañaPerfil;
            }
        }

        /// <summary>
        /// Main opportunities panel. Unlike the related and task panels, it shows duplicate,
        /// invoice and transfer buttons and uses the `TipoOportunidades` type.
        /// </summary>
        private pnlPestañaOportunidades pnlPestañaOportunidades
        {
            get
            {
                if (_pnlPestañaOportunidades == null)
                {
                    _pnlPestañaOportunidades = new pnlPestañaOportunidades();
                    tabOportunidades.Controls.Add(_pnlPestañaOportunidades);
                    _pnlPestañaOportunidades.DatosCargados = false;
                    _pnlPestañaOportunidades.Dock = DockStyle.Fill;
                    _pnlPestañaOportunidades.Location = new Point(0, 0);
                    _pnlPestañaOportunidades.Name = "pnlPestañaOportunidades";
                    _pnlPestañaOportunidades.RecargarSiempre = false;
                    _pnlPestañaOportunidades.Size = new Size(740, 249);
                    _pnlPestañaOportunidades.TabIndex = 0;
                    _pnlPestañaOportunidades.MostrarPanelHistorialOportunidad = false;
                    _pnlPestañaOportunidades.tipoOportunidad = TipoOportunidad.TipoOportunidades;
                    _pnlPestañaOportunidades.MostrarBotonAltas = true;
                    _pnlPestañaOportunidades.MostrarBotonDuplicar = true;
                    _pnlPestañaOportunidades.MostrarBotonFacturar = true;
                    _pnlPestañaOportunidades.MostrarBotonTraspasar = true;
                    _pnlPestañaOportunidades.RecargarSiempre = false;
                    _pnlPestañaOportunidades.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                }

                return _pnlPestañaOportunidades;
            }
        }

        /// <summary>
        /// Task list for the client, placed in `tabAtencionCliente` with type `Tareas`. Deletion
        /// goes through a message box with a check option, and `elementoEliminar` names the item as
        /// "Tarea" in that prompt.
        /// </summary>
        private pnlPestañaOportunidades pnlPestanaOporcli
        {
            get
            {
                if (_pnlPestanaOporcli == null)
                {
                    _pnlPestanaOporcli = new pnlPestañaOportunidades();
                    tabAtencionCliente.Controls.Add(_pnlPestanaOporcli);
                    _pnlPestanaOporcli.Dock = DockStyle.Fill;
                    _pnlPestanaOporcli.Location = new Point(0, 0);
                    _pnlPestanaOporcli.Name = "pnlPestanaOporcli";
                    _pnlPestanaOporcli.Size = new Size(967, 257);
                    _pnlPestanaOporcli.TabIndex = 0;
                    _pnlPestanaOporcli.MostrarPanelHistorialOportunidad = false;
                    _pnlPestanaOporcli.tipoOportunidad = TipoOportunidad.Tareas;
                    _pnlPestanaOporcli.MostrarBotonAltas = true;
                    _pnlPestanaOporcli.MostrarBotonDuplicar = false;
                    _pnlPestanaOporcli.MostrarBotonFacturar = false;
                    _pnlPestanaOporcli.MostrarBotonTraspasar = false;
                    _pnlPestanaOporcli.RecargarSiempre = false;
                    _pnlPestanaOporcli.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaOporcli.MsgBoxBajaConCheck = true;
                    _pnlPestanaOporcli.elementoEliminar = "Tarea";
                }

                return _pnlPestanaOporcli;
            }
        }
        /// <summary>
        /// Suppliers, third parties and resources all use `pnlPestañaClientes` with the same setup:
        /// `icodprincipal` -1 and `FiltroEstatico` true. They differ only in their tab page and
        /// `Name`.
        /// </summary>
        private pnlPestañaClientes pnlPestañaProveedores
        {
            get
            {
                if (_pnlPestañaProveedores == null)
                {
                    _pnlPestañaProveedores = new pnlPestañaClientes();
                    tabProveedores.Controls.Add(_pnlPestañaProveedores);
                    _pnlPestañaProveedores.Dock = DockStyle.Fill;
                    _pnlPestañaProveedores.icodprincipal = -1;
                    _pnlPestañaProveedores.Location = new Point(0, 0);
                    _pnlPestañaProveedores.Name = "pnlPestañaProveedores";
                    _pnlPestañaProveedores.Size = new Size(967, 257);
                    _pnlPestañaProveedores.TabIndex = 0;
                    _pnlPestañaProveedores.FiltroEstatico = true;
                }

                return _pnlPestañaProveedores;
            }
        }
        /// <summary>
        /// Same configuration as the suppliers panel, placed in `tabTerceros`.
        /// </summary>
        private pnlPestañaClientes pnlPestañaTerceros
        {
            get
            {
                if (_pnlPestañaTerceros == null)
                {
                    _pnlPestañaTerceros = new pnlPestañaClientes();
                    tabTerceros.Controls.Add(_pnlPestañaTerceros);
                    _pnlPestañaTerceros.Dock = DockStyle.Fill;
                    _pnlPestañaTerceros.icodprincipal = -1;
                    _pnlPestañaTerceros.Location = new Point(0, 0);
                    _pnlPestañaTerceros.Name = "pnlPestañaTerceros";
                    _pnlPestañaTerceros.Size = new Size(967, 257);
                    _pnlPestañaTerceros.TabIndex = 0;
                    _pnlPestañaTerceros.FiltroEstatico = true;
                }

                return _pnlPestañaTerceros;
            }
        }

        /// <summary>
        /// Economic summary panel with 3-pixel padding. `TabIndex` 50 orders it within its own tab
        /// page, which holds no other control added here.
        /// </summary>
        private pnlPestañaResumenEconomico pnlPestañaResumenEconomico
        {
            get
            {
                if (_pnlResumenEconomico == null)
                {
                    _pnlResumenEconomico = new pnlPestañaResumenEconomico();
                    tabResumenEconomico.Controls.Add(_pnlResumenEconomico);
                    _pnlResumenEconomico.Dock = DockStyle.Fill;
                    _pnlResumenEconomico.Location = new Point(0, 0);
                    _pnlResumenEconomico.Name = "pnlResumenEconomico";
                    _pnlResumenEconomico.Padding = new Padding(3);
                    _pnlResumenEconomico.Size = new Size(967, 257);
                    _pnlResumenEconomico.TabIndex = 50;
                }

                return _pnlResumenEconomico;
            }
        }
        /// <summary>
        /// `MostrarBotonesLaterales` is set in the object initializer, so it is already true when
        /// the panel is added to `tabSaldosRecobros`.
        /// </summary>
        private pnlPrevias pnlSaldosRecobros
        {
            get
            {
                if (_pnlSaldosRecobros == null)
                {
                    _pnlSaldosRecobros = new pnlPrevias() { MostrarBotonesLaterales = true };
                    tabSaldosRecobros.Controls.Add(_pnlSaldosRecobros);
                    _pnlSaldosRecobros.Dock = DockStyle.Fill;
                    _pnlSaldosRecobros.Location = new Point(0, 0);
                    _pnlSaldosRecobros.Name = "pnlSaldosRecobros";
                    _pnlSaldosRecobros.Padding = new Padding(3);
                    _pnlSaldosRecobros.Size = new Size(967, 257);
                    _pnlSaldosRecobros.TabIndex = 51;
                }

                return _pnlSaldosRecobros;
            }
        }

        /// <summary>
        /// Resources panel for tasks, configured the same way as the suppliers and third-party
        /// panels.
        /// </summary>
        private pnlPestañaClientes pnlPestanaRecursos
        {
            get
            {
                if (_pnlPestanaRecursos == null)
                {
                    _pnlPestanaRecursos = new pnlPestañaClientes();
                    tabRecursosTarea.Controls.Add(_pnlPestanaRecursos);
                    _pnlPestanaRecursos.Dock = DockStyle.Fill;
                    _pnlPestanaRecursos.icodprincipal = -1;
                    _pnlPestanaRecursos.Location = new Point(0, 0);
                    _pnlPestanaRecursos.Name = "pnlPestanaRecursos";
                    _pnlPestanaRecursos.Size = new Size(967, 257);
                    _pnlPestanaRecursos.TabIndex = 0;
                    _pnlPestanaRecursos.FiltroEstatico = true;
                }

                return _pnlPestanaRecursos;
            }
        }

        /// <summary>
        /// `TipoRelacion` is `Oportunidad`, so the interveners listed are those related to an
        /// opportunity rather than to another entity.
        /// </summary>
        private pnlPestanaOtrosIntervinientes pnlOtrosIntervinientes
        {
            get
            {
                if (_pnlOtrosIntervinientes == null)
                {
                    _pnlOtrosIntervinientes = new pnlPestanaOtrosIntervinientes();
                    tabOtrosIntervinientes.Controls.Add(_pnlOtrosIntervinientes);
                    _pnlOtrosIntervinientes.Dock = DockStyle.Fill;
                    _pnlOtrosIntervinientes.Location = new Point(0, 0);
                    _pnlOtrosIntervinientes.Name = "pnlOtrosIntervinientes";
                    _pnlOtrosIntervinientes.Size = new Size(958, 223);
                    _pnlOtrosIntervinientes.TabIndex = 0;
                    _pnlOtrosIntervinientes.TipoRelacion = Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes.RelacionInterviniente.Oportunidad;
                }

                return _pnlOtrosIntervinientes;
            }
        }
        #endregion Propiedades Privadas

        #region Propiedades Públicas
        public event EventHandler OportunidadGuardada;

        public event EventHandler Cancelada;

        /// <summary>
        /// The four shortcuts below read `contexto` on each access rather than copying its values,
        /// so they reflect whatever `contexto` holds at call time.
        /// </summary>
        private string _instancia => contexto.instancia;

        private int _numEmpresa => contexto.numEmpresa;

        private Operador _operador => contexto.operador;

        private Modelo.Entidades.config _configuracion => contexto.configuracion;

        /// <summary>
        /// Loads from the opportunities service only when nothing is cached and `icodopor` is
        /// positive. With `icodopor` 0 or negative and no cached value, the getter returns null.
        /// The private setter lets the constructor store a freshly created record so it is not
        /// fetched again.
        /// </summary>
        public oporcli Oportunidad
        {
            get
            {
                if (_Oportunidad == null && icodopor > 0) _Oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, icodopor, true);

                return _Oportunidad;
            }

            private set
            {
                _Oportunidad = value;
            }
        }

        public enum tipoVista { vistaSimple }

        public enum tipoOporMultiple { enBloque, Periodica }

        public tipoVista modoVisualizacion
        {
            get
            {
                return modovisualizacion;
            }
            set
            {
                modovisualizacion = value;
            }
        }

        /// <summary>
        /// The setter does nothing when the value is unchanged. Otherwise it stores the value,
        /// pushes it into the related-opportunities panel (creating that panel) and renames the tab
        /// from the enum name. For example, `Tareas` gives "Tareas Relacionadas". The getter is
        /// private, so outside code can set the type but not read it.
        /// </summary>
        public Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad tipoOportunidad
        {
            private get
            {
                return _tipoOportunidad;
            }
            set
            {
                if (_tipoOportunidad == value) return;

                _tipoOportunidad = value;
                pnlPestañaOporRelacionadas.tipoOportunidad = value;
                tabOporRelacionadas.Text = tipoOportunidad + " Relacionadas";
            }
        }

        public ServicioOportunidades.TipoOrigenOportunidad TipoOrigen
        {
            private get
            {
                return _tipoOrigen;
            }

            set
            {
                _tipoOrigen = value;
            }
        }

        /// <summary>
        /// True for either budget origin, for suppliers or for clients. Every other `TipoOrigen`
        /// value, including `Ninguno`, gives false.
        /// </summary>
        private bool EsPresupuesto
        {
            get { return TipoOrigen == TipoOrigenOportunidad.PresupuestoProveedores || TipoOrigen == TipoOrigenOportunidad.PresupuestoClientes; }
        }

        /// <summary>
        /// True only when the opportunity is a task and the configuration flag
        /// `bMostrarConceptosEnTareas` is off. Every other type keeps the concepts tab.
        /// </summary>
        private bool ocultarTabConceptos => tipoOportunidad == TipoOportunidad.Tareas && !_configuracion.bMostrarConceptosEnTareas;
        /// <summary>
        /// Reports whether the concepts grid has at least one row. The setter is empty, so
        /// assigning this property has no effect.
        /// </summary>
        public bool TieneConceptos
        {
            get
            {
                return panelConceptos1.DatosGrid.Rows.Count > 0;
            }

            set { }
        }

        /// <summary>
        /// Lazily loads the client for `Oportunidad.icodcli`, so `Oportunidad` must be non-null the
        /// first time this is read. The factory methods assign the property directly so the form
        /// does not query it again.
        /// </summary>
        private clientes cliente
        {           
            get
            {
                if (_cliente == null)
                    _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(_instancia, _numEmpresa, Oportunidad.icodcli, true);
                return _cliente;
            }
            set
            {
                _cliente = value;
            }
        }

        /// <summary>
        /// True when `ListaIcodcli` is non-null and holds at least one code, which is the
        /// bulk-creation case. The setter ignores assignments.
        /// </summary>
        private bool _esOportunidadEnBloque
        {
            get
            {
                return ListaIcodcli != null && ListaIcodcli.Count > 0;
            }

            set { }
        }

        public ModulosControl moduloOrigen { get; set; }

        /// <summary>
        /// The online-appointment service is obtained from `FactoriaCitaOnline` for the current
        /// `instancia` on first use and then cached.
        /// </summary>
        private ICitaOnline CitaOnline
        {
            get
            {
                if (_citaOnline == null) _citaOnline = FactoriaCitaOnline.getInstance(_instancia);
                return _citaOnline;
            }
        }

        #endregion Propiedades Públicas

        #region Propiedades Publicas Devolucion

        /// <summary>
        /// Write-only pass-through that shows or hides the recalculate-economics button on
        /// `pnlDatos`.
        /// </summary>
        public bool MostrarRecalcularEconomico
        {
            set
            {
                pnlDatos.MostrarBtnRecalcularEconomico = value;
            }
        }

        #endregion

        #region Propiedades Privadas - Verifactu

        /// <summary>
        /// Resolved once from `contexto` using `_tipoCliente` cast to `int`. Later reads reuse the
        /// cached value.
        /// </summary>
        private tipoficherocli TipoFichero
        {
            get
            {
                if (_tipoFichero == null)
                    _tipoFichero = contexto.tipoficherocli((int)_tipoCliente);

                return _tipoFichero;
            }
        }

        /// <summary>
        /// Always requests visibility for `tipoCliente.Cliente` and uses
        /// `AppContext.AppContext.ContextoUsu` rather than the form's own `contexto`. The result is
        /// cached after the first call.
        /// </summary>
        private visibilidadcli VisibilidadCliente
        {
            get
            {
                if (_visibilidadCliente == null)
                {
                    tipoCliente tipoCliente = tipoCliente.Cliente;
                    _visibilidadCliente = VisibilidadClientes.ObtenerVisibilidad(AppContext.AppContext.ContextoUsu, tipoCliente);
                }

                return _visibilidadCliente;
            }
        }

        #endregion Propiedades Privadas - Verifactu
        
        #region Métodos Públicos

        /// <summary>
        /// Runs these checks in order: the operator's Editar permission for the stored opportunity
        /// type, whether a window for this opportunity is already open, and the client-level
        /// permissions from `TienePermisos`. Any failure returns null; only the permission refusal
        /// shows a message. On success the form receives the window id and the already loaded
        /// client.
        /// </summary>
        public static frmEditarOportunidad CrearFormEditarOportunidad(ContextoUsu contexto, int ejercicio, int icodopor, bool esModuloVentas, TipoOportunidad tipoOportunidad = TipoOportunidad.TipoOportunidades, TipoOrigenOportunidad tipoOrigen = TipoOrigenOportunidad.Ninguno, bool ocultarBtnCancelar = false, string tipo = null, bool desdeOdontograma=false)
        {
            string instancia = contexto.instancia;
            int numEmpresa = contexto.numEmpresa;

            oporcli oportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.buscarOportunidad(instancia, numEmpresa, icodopor, true);
            if (!contexto.operador.PermisoAccionActivado(oportunidad.Tipooportunidad, OperadorPermisoAccion.PermisoTipoAccion.Editar))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return null;
            }
            // The window id combines the company, the opportunity code and the window type.
            // `ComprobarVentanaAbierta` uses it on the next line to stop the same opportunity from
            // opening twice.
            string IdVentana = MNMultipleForm.GetWindowIdClientes(numEmpresa, oportunidad.icodopor, TipoVentana.Oportunidades);

            if (GestionVentanas.ComprobarVentanaAbierta(IdVentana)) return null;

            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, oportunidad.icodcli, true);

            if (!TienePermisos(instancia, numEmpresa, contexto.operador, cliente)) return null;


            frmEditarOportunidad form = new frmEditarOportunidad(contexto, icodopor, oportunidad, ejercicio, esModuloVentas, tipoOportunidad, tipoOrigen: tipoOrigen, tipo: tipo, desdeOdontograma: desdeOdontograma);
            form.MN_WINDOW_ID = IdVentana;
            // Assigning the already loaded client fills the lazy cache, so the `cliente` getter
            // will not query the service again.
            form.cliente = cliente;
            // The type comes from the `tipoOportunidad` parameter (default `TipoOportunidades`),
            // not from the record's stored type. It also sets the related-tab caption through the
            // setter.
            form.tipoOportunidad = tipoOportunidad;

            // The two flags are applied in order, so `desdeOdontograma` wins. For example, with
            // both `ocultarBtnCancelar` and `desdeOdontograma` true, the cancel button ends up
            // visible and enabled.
            if (ocultarBtnCancelar)
                form.btnCancelar.Visible = false;
            if (desdeOdontograma)
            {
                form.btnCancelar.Visible=form.btnCancelar.Enabled=true ;
            }
            return form;
        }

        /// <summary>
        /// After the Nueva permission check, the method can offer the client's open opportunities
        /// through `frmSelOporServicio`; the final argument is true only for tasks. Its result
        /// picks the path: an id of -1 returns null; an id above -1 opens that opportunity for
        /// editing, unless the origin is `PresupuestoProveedores`; any other result, including
        /// null, creates a new opportunity.
        /// </summary>
        public static frmEditarOportunidad CrearFormAltaOportunidad(ContextoUsu contexto, int ejercicio, int icodcli, bool esModuloVentas, int subusu, TipoOportunidad tipoOportunidad = 0, TipoOrigenOportunidad tipoOrigen = TipoOrigenOportunidad.Ninguno, int inumexp = -1, int iyear = -1, bool mostrarTareasAbiertas = true, int? icodcliRelacionado = null, string tipo = null)
        {
            if (!contexto.operador.PermisoAccionActivado(tipoOportunidad, OperadorPermisoAccion.PermisoTipoAccion.Nueva))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return null;
            }

            int? icodopor;

            if (mostrarTareasAbiertas)
            {
                icodopor = frmSelOporServicio.SeleccionarOportunidadServicio(contexto.instancia, contexto.numEmpresa, contexto.configuracion, contexto.operador, icodcli, -1, -1, tipoOportunidad == TipoOportunidad.Tareas);
            }
            else
            {
                icodopor = null;
            }


            // Example: if the selector returns 57 with origin `Ninguno`, the edit form for 57
            // opens. If it returns 57 with origin `PresupuestoProveedores`, execution continues
            // and a new opportunity is created. The edit call passes `esModuloVentas` as false and
            // does not pass `tipo`, so those arguments do not reach this path.
            if (icodopor != null && icodopor > -1 && tipoOrigen != ServicioOportunidades.TipoOrigenOportunidad.PresupuestoProveedores) return CrearFormEditarOportunidad(contexto, ejercicio, icodopor.Value, false, tipoOportunidad, tipoOrigen);

            // A result of -1 from the selector returns null, so no form is built.
            if (icodopor == -1) return null;

            frmEditarOportunidad form = new frmEditarOportunidad(contexto, ejercicio, icodcli, esModuloVentas, subusu, tipoOportunidad, tipoOrigen, inumexp, iyear, icodcliRelacionado, tipo);

            return form;
        }

        /// <summary>
        /// Bulk variant: after the Nueva permission check, the form is built from the list of
        /// client codes and optional related mails keyed by `int`.
        /// </summary>
        public static frmEditarOportunidad CrearFormAltaOportunidadEnBloque(ContextoUsu contexto, List<int> ListaIcodcli, bool esModuloVentas, int subusu, TipoOportunidad tipoOportunidad = 0, Dictionary<int, mail> actuRelacionadas = null)
        {
            if (!contexto.operador.PermisoAccionActivado(tipoOportunidad, OperadorPermisoAccion.PermisoTipoAccion.Nueva))
            {
                MessageBoxHelper.ShowInfo("No tienes permiso para realizar esta acción");
                return null;
            }

            frmEditarOportunidad form = new frmEditarOportunidad(contexto, subusu, ListaIcodcli, tipoOportunidad, actuRelacionadas);
            // The window id uses -1 as the opportunity code, so for a given company every
            // bulk-creation form gets the same id.
            form.MN_WINDOW_ID = MNMultipleForm.GetWindowIdClientes(contexto.numEmpresa, -1, TipoVentana.Oportunidades);
            return form;
        }

        #endregion //Métodos Públicos

        #region Constructor

        /// <summary>
        /// Creates and saves a new opportunity for client `codigo` before the form shows anything.
        /// It chains to the general constructor with no existing opportunity, then fills a blank
        /// `oporcli`, persists it, optionally assigns a user, and loads `pnlDatos` from the saved
        /// record.
        /// </summary>
        private frmEditarOportunidad(ContextoUsu contexto, int ejercicio, int codigo, bool esModuloVentas, int subusu, TipoOportunidad tipoOportunidad = 0, TipoOrigenOportunidad tipoOrigen = TipoOrigenOportunidad.Ninguno, int inumexp = -1, int iyear = -1, int? icodcliRelacionado = null, string tipo = null) : this(contexto, null, null, ejercicio, esModuloVentas, tipoOportunidad, codigo, tipoOrigen: tipoOrigen, tipo: tipo)
        {
            this.tipoOportunidad = tipoOportunidad;

            oporcli oportunidad = new oporcli();
            oportunidad.icodcli = codigo;
            // Links an expediente only when both `inumexp` and `iyear` are positive. With the
            // defaults of -1, or for example `inumexp` 12 and `iyear` -1, nothing is linked.
            if (inumexp > 0 && iyear > 0)
            {
                oportunidad.inumexp = inumexp;
                oportunidad.iyear = iyear;
            }
            // Only tasks get the client's main centre; other types leave `idCentro` unset.
            if (tipoOportunidad == TipoOportunidad.Tareas)
                oportunidad.idCentro = Modelo.Factorias.Servicios.ServicioCentros.ObtenerCentroPrincipalCliente(_instancia, _numEmpresa, codigo);
            oportunidad.dfecha = System.DateTime.Today;
            oportunidad.tipooportunidad = (int)tipoOportunidad;

            // Recovery opportunities get their `tipo` text preset to "Recobro" before saving.
            if (tipoOportunidad == TipoOportunidad.Recobros)
            {
                oportunidad.tipo = "Recobro";
            }
            // The "Abierta" state is set only from the sales module; otherwise `estado` keeps the
            // value of a new `oporcli`.
            if (esModuloVentas)
                oportunidad.estado = "Abierta";

            if (subusu > 0)
                oportunidad.creadopor = subusu;

            oportunidad.icodcliRelacionado = icodcliRelacionado;

            // The record is saved before the form shows any data. The following steps read the new
            // code from `oportunidad.icodopor`, not from the returned `nuevaOportunidad`.
            int nuevaOportunidad = Modelo.Factorias.Servicios.ServicioOportunidades.crearOportunidad(_instancia, _numEmpresa, oportunidad, false, _configuracion, true);

            // Runs after `crearOportunidad` because it passes `oportunidad.icodopor` when linking
            // the sub-user. It also records the same user in `icodusu` on the object.
            if (subusu > 0)
            {
                oportunidad.icodusu = subusu;
                Modelo.Factorias.Servicios.ServicioOportunidades.crearUsuarioOportunidad(_instancia, _numEmpresa, oportunidad.icodopor, subusu, false, _configuracion);
            }

            // Storing the object through the private setter fills the cache, so the `Oportunidad`
            // getter will not reload it from the service.
            Oportunidad = oportunidad;

            pnlDatos.Oportunidad = oportunidad;
            // `icodopor` is copied from the cached object. This keeps the getter's `icodopor > 0`
            // condition and the window id consistent with the saved record.
            this.icodopor = Oportunidad.icodopor;

            // The window id is computed here because the opportunity code only exists after
            // saving. It uses the same format as the edit path, so both paths give the same id for
            // the same opportunity.
            this.MN_WINDOW_ID = MNMultipleForm.GetWindowIdClientes(_numEmpresa, this.icodopor, TipoVentana.Oportunidades);
            this.NuevaOportunidad = true;

            // Loading comes last, once `pnlDatos` has been given the saved opportunity, so the
            // panel works with the persisted record.
            pnlDatos.CargarDatos(tipo);
        }
        #endregion Constructor
    }
}
