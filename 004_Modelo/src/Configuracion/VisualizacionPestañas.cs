/*
 * Decides which tabs of each record screen are visible by reading rows from the visualizacion
 * store for a panel, a client type and an entity type; a tab with no stored row counts as visible.
 * The abstract base holds the shared lookup logic, and each subclass supplies its panel, its enum
 * of tab ids, an optional tab-name mapping table and whether the settings vary by type. Instances
 * live in one static cache keyed by class key, instance, company and operator, and are always
 * obtained through GetInstance, which reattaches the caller's context on every call. Setting
 * tipoEntidad, tipoBD, tipoOportunidad or the Economico EsPrevcobrosDeExpediente flag drops the
 * filtered list, so the next read of ListadoVisualizacion queries the store again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Servicios.ServicioPerso;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
        /// <summary>
        /// Una pestaña de una ficha en la configuración de pestañas visibles: descripcion es el
        /// nombre de la página y etiqueta el texto que se muestra.
        /// </summary>
        public class VisualizacionPestañas : visualizacion
        {
            /// <summary>
            /// Display text only; the inherited descripcion is the key that is matched against
            /// stored rows.
            /// </summary>
            public string etiqueta { get; set; }

            public VisualizacionPestañas(string etiqueta)
            {
                this.etiqueta = etiqueta;
            }
        }
    }

    /// <summary>
    /// Visibilidad de las pestañas de una ficha guardada en [visualizacion] por panel, tipo de
    /// cliente (tipobd) y tipo de entidad (tipoOpor). Una pestaña sin fila guardada es visible.
    /// </summary>
    public abstract class VisualizacionPestañasTipoEntidad
    {
        /// <summary>
        /// Static, so one dictionary is shared by every subclass and every context in the process;
        /// keys come from ClaveCache.
        /// </summary>
        protected static Dictionary<string, VisualizacionPestañasTipoEntidad> instancesCache = new Dictionary<string, VisualizacionPestañasTipoEntidad>();

        protected ContextoUsu _contexto;
        protected Visualizacion.tipoApp _tipoApp;

        public Tuple<ModulosControl, ServicioPerso.PersoEntidades> persoDatos { get; set; }

        /// <summary>
        /// Never null: the setter turns null into an empty string.
        /// </summary>
        private string _tipoEntidad = string.Empty;
        public string tipoEntidad
        {
            get { return _tipoEntidad; }
            set
            {
                // The comparison uses the normalized value, so assigning null while the field is
                // already empty keeps the cached list.
                if (_tipoEntidad != (value ?? string.Empty))
                {
                    _tipoEntidad = value ?? string.Empty;
                    // Dropping the list makes the next ListadoVisualizacion read query the store
                    // again and filter by the new type.
                    _listadoVisualizacion = null;
                }
            }
        }

        private List<visualizacion> _listadoVisualizacion = null;
        /// <summary>
        /// Filas del panel para el tipo de entidad actual; con tipo vacío, las que no tienen tipo.
        /// </summary>
        public List<visualizacion> ListadoVisualizacion
        {
            get
            {
                // Loaded once and kept until a setter or ResetearCache clears it. For example,
                // with tipoEntidad "A" only rows whose tipoOpor is "A" are kept; with tipoEntidad
                // empty only rows with a null or empty tipoOpor are kept, which is the general,
                // untyped configuration.
                if (_listadoVisualizacion == null)
                    _listadoVisualizacion = ObtenerListadoVisualizacion()
                        .Where(x => string.IsNullOrEmpty(tipoEntidad) ? string.IsNullOrEmpty(x.tipoOpor) : x.tipoOpor == tipoEntidad).ToList();
                return _listadoVisualizacion;
            }
            // Subclass setters assign null here to force a reload when a value that feeds the
            // query changes.
            set { _listadoVisualizacion = value; }
        }

        protected VisualizacionPestañasTipoEntidad(ContextoUsu contexto, Visualizacion.tipoApp tipo)
        {
            _contexto = contexto;
            _tipoApp = tipo;
        }

        protected static string ClaveCache(ContextoUsu contexto, string clase)
        {
            // For example, class "Clientes", instance "inst", company 3 and operator 12 give
            // "Clientes|inst|3|12". With no operator the last segment is empty, so all contexts
            // without an operator share one instance.
            return clase + "|" + contexto.instancia + "|" + contexto.numEmpresa + "|" + (contexto.operador != null ? contexto.operador.CodOpe.ToString() : "");
        }

        protected static T ObtenerInstancia<T>(ContextoUsu contexto, string clave, bool forzar, Func<T> crear) where T : VisualizacionPestañasTipoEntidad
        {
            string claveCache = ClaveCache(contexto, clave);
            // With forzar, a fresh object replaces the cached one, which discards its filtered
            // list and any type settings left by earlier callers.
            if (forzar || !instancesCache.ContainsKey(claveCache))
                instancesCache[claveCache] = crear();
            T instancia = (T)instancesCache[claveCache];
            // The cached object may have been built from an earlier context, so it is pointed at
            // the caller's current one before any query runs; _tipoApp keeps the value it was
            // given at creation.
            instancia._contexto = contexto;
            return instancia;
        }

        protected abstract Visualizacion.IdPaneles Panel { get; }

        /// <summary>
        /// Enumeración cuyos miembros (o su Description) son los nombres de las pestañas del panel.
        /// </summary>
        protected abstract Type TipoIdPestañas { get; }

        protected virtual ServicioClientes.tipoCliente TipoBD { get { return ServicioClientes.tipoCliente.Todos; } }

        public abstract bool EsConfiguracionPorTipo();

        /// <summary>
        /// The base returns an empty list. The Actuaciones and Oportunidades overloads that take
        /// condicionales ignore that dictionary and delegate here.
        /// </summary>
        public virtual List<string> GetVisibilidadPrimerNivel(bool usarSupervisor)
        {
            return new List<string>();
        }

        /// <summary>
        /// Todas las filas del panel para el tipo de cliente, de cualquier tipo de entidad.
        /// </summary>
        public List<visualizacion> ObtenerListadoVisualizacion()
        {
            // Not cached and not filtered by entity type: every call queries the service. Panel
            // and TipoBD are read at call time, so the current subclass state chooses the panel
            // and client type.
            return Factorias.Servicios.ServicioVisualizacion.buscarVisualizacion(_contexto.instancia, _contexto.numEmpresa, Panel, (int)TipoBD, true);
        }

        /// <summary>
        /// With todas false, only this instance's list is cleared. With todas true, the shared
        /// cache is also emptied for all classes and contexts, so later GetInstance calls build new
        /// objects while references already held keep working.
        /// </summary>
        public void ResetearCache(bool todas)
        {
            _listadoVisualizacion = null;
            if (todas) instancesCache.Clear();
        }

        /// <summary>
        /// Maps tab names used in module views to the names stored in the panel; null means no
        /// mapping.
        /// </summary>
        protected virtual Dictionary<string, string> Equivalencias { get { return null; } }

        protected virtual string ColocarEtiqueta(string nombrePestaña)
        {
            return nombrePestaña;
        }

        private string NombreEnFicha(string nombrePestaña, bool vistaModulo)
        {
            // The mapping applies only when vistaModulo is true. For example, in PrevCobros
            // "tabNota1" is looked up as "tabNotas"; a name missing from the table is used as is.
            if (vistaModulo && Equivalencias != null && Equivalencias.ContainsKey(nombrePestaña))
                return Equivalencias[nombrePestaña];
            return nombrePestaña;
        }

        private visualizacion BuscarGuardada(string nombrePestaña)
        {
            // Searches the list filtered by entity type; if several rows share a name, the first
            // one wins.
            return ListadoVisualizacion.FirstOrDefault(x => x.descripcion == nombrePestaña);
        }

        /// <summary>
        /// The id is resolved in order: from a stored row, then from an enum member's name or
        /// Description, and otherwise from a hash of the name.
        /// </summary>
        protected Visualizacion.IdCampos IdCampoPestaña(string nombrePestaña, List<visualizacion> guardadasPanel)
        {
            // Uses the unfiltered panel list passed in, so a row stored for any entity type can
            // supply the id.
            visualizacion guardada = guardadasPanel.FirstOrDefault(x => x.descripcion == nombrePestaña);
            if (guardada != null) return guardada.idCampo;

            if (TipoIdPestañas != null)
                foreach (Enum valor in Enum.GetValues(TipoIdPestañas))
                    if (valor.ToString() == nombrePestaña || valor.ToDescription() == nombrePestaña)
                        return (Visualizacion.IdCampos)Convert.ToInt32(valor);

            // Pestañas personalizadas y dinámicas: un identificador fijo obtenido del nombre.
            int hash = 17;
            // A deterministic hash that multiplies by 31 for each character; unchecked lets it
            // wrap on overflow instead of throwing.
            foreach (char c in nombrePestaña) hash = unchecked(hash * 31 + c);
            // Masking clears the sign bit and the modulo keeps 0 to 99,999,999, so ids fall
            // between 2,000,000,000 and 2,099,999,999, which is still below int.MaxValue. For
            // example, "a" gives 17*31+97 = 624, so its id is 2,000,000,624. Different names can
            // hash to the same id.
            return (Visualizacion.IdCampos)(2000000000 + (hash & 0x7FFFFFFF) % 100000000);
        }

        /// <summary>
        /// Para cada pestaña (nombre, texto) indica si es visible según lo guardado.
        /// </summary>
        public Dictionary<string, bool> VisibilidadSegundoNivel(List<string[]> pestañas, bool vistaModulo)
        {
            // Keyed by the tab name as passed in, not by the mapped name used for the lookup.
            Dictionary<string, bool> visibilidad = new Dictionary<string, bool>();
            foreach (string[] pestaña in pestañas)
            {
                // Element 0 is the tab name; for a repeated name, the first occurrence decides.
                if (visibilidad.ContainsKey(pestaña[0])) continue;
                visualizacion guardada = BuscarGuardada(NombreEnFicha(pestaña[0], vistaModulo));
                // A tab with no stored row is visible.
                visibilidad.Add(pestaña[0], guardada == null || guardada.visible);
            }
            return visibilidad;
        }

        /// <summary>
        /// Las pestañas de la ficha con su identificador, panel y visibilidad guardada.
        /// </summary>
        public List<Visualizacion.VisualizacionPestañas> ObtenerPestañas(List<Visualizacion.VisualizacionPestañas> pestañas, string modulo = "")
        {
            List<Visualizacion.VisualizacionPestañas> resultado = new List<Visualizacion.VisualizacionPestañas>();
            // A null input gives an empty list, not an exception.
            if (pestañas == null) return resultado;
            // Loaded once per call and passed to IdCampoPestaña, so the store is not queried once
            // per tab.
            List<visualizacion> guardadasPanel = ObtenerListadoVisualizacion();
            foreach (Visualizacion.VisualizacionPestañas pestaña in pestañas)
            {
                // Visibility comes from the list filtered by the current entity type, while the id
                // comes from the unfiltered list; a tab hidden only for another type therefore
                // shows as visible here.
                visualizacion guardada = BuscarGuardada(pestaña.descripcion);
                // Builds new objects and leaves the input list untouched. tipoOpor is stamped with
                // the current tipoEntidad, so the rows carry the type currently selected.
                resultado.Add(new Visualizacion.VisualizacionPestañas(pestaña.etiqueta)
                {
                    descripcion = pestaña.descripcion,
                    idCampo = IdCampoPestaña(pestaña.descripcion, guardadasPanel),
                    idPanel = Panel,
                    tipobd = TipoBD,
                    tipoOpor = tipoEntidad,
                    visible = guardada == null || guardada.visible
                });
            }
            return resultado;
        }

        /// <summary>
        /// Las pestañas guardadas, cuando no hay una ficha abierta de la que tomarlas.
        /// </summary>
        public List<Visualizacion.VisualizacionPestañas> ObtenerPestañasFromVisualizacion()
        {
            // Built from the filtered list and keeps the stored id and orden; the label comes from
            // ColocarEtiqueta because a stored row has no display text of its own.
            return ListadoVisualizacion.Select(x => new Visualizacion.VisualizacionPestañas(ColocarEtiqueta(x.descripcion))
            {
                descripcion = x.descripcion,
                idCampo = x.idCampo,
                idPanel = x.idPanel,
                tipobd = x.tipobd,
                tipoOpor = x.tipoOpor,
                visible = x.visible,
                orden = x.orden,
                id = x.id
            }).ToList();
        }
    }

    public class VisualizacionPestañasActuaciones : VisualizacionPestañasTipoEntidad
    {
        /// <summary>
        /// Public, static and empty at start, so NombreEnFicha passes names through unchanged until
        /// entries are added.
        /// </summary>
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>();

        private VisualizacionPestañasActuaciones(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañasActuaciones GetInstance(ContextoUsu contexto, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzar = false)
        {
            // The tipo argument only matters when the instance is first created for this cache
            // key.
            return ObtenerInstancia(contexto, "Actuaciones", forzar, () => new VisualizacionPestañasActuaciones(contexto, tipo));
        }

        protected override Visualizacion.IdPaneles Panel { get { return Visualizacion.IdPaneles.pestañasActuaciones; } }
        protected override Type TipoIdPestañas { get { return typeof(Visualizacion.IdPestañasActu); } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        public override bool EsConfiguracionPorTipo()
        {
            return _contexto.configuracion.MostrarPestañasConTipoActu;
        }

        /// <summary>
        /// The condicionales dictionary is not used.
        /// </summary>
        public List<string> GetVisibilidadPrimerNivel(bool usarSupervisor, Dictionary<string, bool> condicionales)
        {
            return GetVisibilidadPrimerNivel(usarSupervisor);
        }
    }

    public class VisualizacionPestañasClientes : VisualizacionPestañasTipoEntidad
    {
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>();

        /// <summary>
        /// Starts as Cliente; it is kept on the cached instance between callers because GetInstance
        /// does not reset it.
        /// </summary>
        private ServicioClientes.tipoCliente _tipoBD = ServicioClientes.tipoCliente.Cliente;
        public ServicioClientes.tipoCliente tipoBD
        {
            get { return _tipoBD; }
            set
            {
                if (_tipoBD != value)
                {
                    _tipoBD = value;
                    // Clears the list through the public setter because TipoBD feeds the query.
                    ListadoVisualizacion = null;
                }
            }
        }

        private VisualizacionPestañasClientes(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañasClientes GetInstance(ContextoUsu contexto, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzar = false)
        {
            // All client types share one cached instance, so a caller must set tipoBD after
            // getting it.
            return ObtenerInstancia(contexto, "Clientes", forzar, () => new VisualizacionPestañasClientes(contexto, tipo));
        }

        protected override Visualizacion.IdPaneles Panel { get { return Visualizacion.IdPaneles.pestañasClientes; } }
        protected override Type TipoIdPestañas { get { return typeof(Visualizacion.IdPestañas); } }
        protected override ServicioClientes.tipoCliente TipoBD { get { return tipoBD; } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        /// <summary>
        /// Nombre de la opción de configuración que guarda si las pestañas van por tipo para el
        /// tipo de cliente actual.
        /// </summary>
        private string NombreConfiguracionPorTipo()
        {
            // Maps the client type to the name of a bool property on config; Cliente and any type
            // not listed fall to the default.
            switch (tipoBD)
            {
                case ServicioClientes.tipoCliente.Trabajador: return "MostrarPestañasConTipoTrab";
                case ServicioClientes.tipoCliente.Potencial: return "MostrarPestañasConTipoPot";
                case ServicioClientes.tipoCliente.Tercero: return "MostrarPestañasConTipoTerc";
                case ServicioClientes.tipoCliente.Paciente: return "MostrarPestañasConTipoPac";
                case ServicioClientes.tipoCliente.Alumno: return "MostrarPestañasConTipoAlu";
                case ServicioClientes.tipoCliente.Compañía: return "MostrarPestañasConTipoComp";
                case ServicioClientes.tipoCliente.MascotaTutor: return "MostrarPestañasConTipoMascTutor";
                case ServicioClientes.tipoCliente.Mutua: return "MostrarPestañasConTipoMutua";
                case ServicioClientes.tipoCliente.Proveedor: return "MostrarPestañasConTipoPro";
                case ServicioClientes.tipoCliente.Voluntario: return "MostrarPestañasConTipoVolun";
                case ServicioClientes.tipoCliente.Financiador: return "MostrarPestañasConTipoFinan";
                case ServicioClientes.tipoCliente.TerceraEdad: return "MostrarPestañasConTipoTerEdad";
                default: return "MostrarPestañasConTipoCli";
            }
        }

        public override bool EsConfiguracionPorTipo()
        {
            // Reads the property by reflection. A name that does not exist on config makes
            // GetProperty return null, and the call then throws.
            return (bool)typeof(config).GetProperty(NombreConfiguracionPorTipo()).GetValue(_contexto.configuracion, null);
        }

        public void ActualizarConfiguracionCliente(bool porTipo)
        {
            // SetConfigVisualizacion inserts the option's row when the company has none yet (an UPDATE alone changed nothing).
            Factorias.Servicios.ServicioComun.SetConfigVisualizacion(_contexto.instancia, _contexto.numEmpresa, _contexto.configuracion, NombreConfiguracionPorTipo(), porTipo);
        }
    }

    public class VisualizacionPestañasOportunidades : VisualizacionPestañasTipoEntidad
    {
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>();

        private ServicioOportunidades.TipoOportunidad _tipoOportunidad = ServicioOportunidades.TipoOportunidad.Oportunidades;
        public ServicioOportunidades.TipoOportunidad tipoOportunidad
        {
            get { return _tipoOportunidad; }
            set
            {
                if (_tipoOportunidad != value)
                {
                    _tipoOportunidad = value;
                    ListadoVisualizacion = null;
                }
            }
        }

        private VisualizacionPestañasOportunidades(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañasOportunidades GetInstance(ContextoUsu contexto, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzar = false, ServicioOportunidades.TipoOportunidad tipoOportunidad = ServicioOportunidades.TipoOportunidad.Oportunidades)
        {
            // The numeric type is part of the cache key, so each opportunity type gets its own
            // instance. A new instance starts as Oportunidades, and the next line sets the
            // requested type, which also chooses its panel.
            VisualizacionPestañasOportunidades instancia = ObtenerInstancia(contexto, "Oportunidades" + (int)tipoOportunidad, forzar, () => new VisualizacionPestañasOportunidades(contexto, tipo));
            instancia.tipoOportunidad = tipoOportunidad;
            return instancia;
        }

        /// <summary>
        /// Oportunidades, tareas (atención al cliente) y pedidos guardan sus pestañas en paneles distintos.
        /// </summary>
        protected override Visualizacion.IdPaneles Panel
        {
            get
            {
                switch (tipoOportunidad)
                {
                    case ServicioOportunidades.TipoOportunidad.Tareas: return Visualizacion.IdPaneles.pestañasAtencionCliente;
                    case ServicioOportunidades.TipoOportunidad.Pedidos: return Visualizacion.IdPaneles.pestañasPedidos;
                    default: return Visualizacion.IdPaneles.pestañasOportunidades;
                }
            }
        }
        protected override Type TipoIdPestañas { get { return typeof(Visualizacion.IdPestañasOpor); } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        public override bool EsConfiguracionPorTipo()
        {
            // Tareas has its own flag; Pedidos and Oportunidades both use
            // MostrarPestañasConTipoOpor.
            return tipoOportunidad == ServicioOportunidades.TipoOportunidad.Tareas ? _contexto.configuracion.MostrarPestañasConTipoTarea : _contexto.configuracion.MostrarPestañasConTipoOpor;
        }

        public List<string> GetVisibilidadPrimerNivel(bool usarSupervisor, Dictionary<string, bool> condicionales)
        {
            return GetVisibilidadPrimerNivel(usarSupervisor);
        }
    }

    public class VisualizacionPestañaExpedientes : VisualizacionPestañasTipoEntidad
    {
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>();

        private tipoexp _tipoExp = null;
        /// <summary>
        /// Con configuración por tipo, el tipo de expediente da el tipo de entidad.
        /// </summary>
        public tipoexp tipoExp
        {
            get { return _tipoExp; }
            set
            {
                _tipoExp = value;
                // When the flag is off (baplicatodosexp equal to 1) or no type is given,
                // tipoEntidad becomes empty and the untyped rows apply. Otherwise tipoexp1 is the
                // type key matched against tipoOpor.
                tipoEntidad = _tipoExp != null && EsConfiguracionPorTipo() ? _tipoExp.tipoexp1 : string.Empty;
            }
        }

        private VisualizacionPestañaExpedientes(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañaExpedientes GetInstance(ContextoUsu contexto, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzarBD = false)
        {
            // forzarBD works like forzar in the other GetInstance methods.
            return ObtenerInstancia(contexto, "Expedientes", forzarBD, () => new VisualizacionPestañaExpedientes(contexto, tipo));
        }

        protected override Visualizacion.IdPaneles Panel { get { return Visualizacion.IdPaneles.pestañasExpedientes; } }
        protected override Type TipoIdPestañas { get { return typeof(Visualizacion.IdPestañaExpedientes); } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        public override bool EsConfiguracionPorTipo()
        {
            // Any value other than 1 means the settings vary by type.
            return _contexto.configuracion.baplicatodosexp != 1;
        }
    }

    public class VisualizacionPestañasFact : VisualizacionPestañasTipoEntidad
    {
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>();

        public bool nuevaFactura;
        public bool esRecibida;

        private ClaseCuenta _tipoFact = ClaseCuenta.NoConstar;
        /// <summary>
        /// Con configuración por tipo, la clase de factura da el tipo de entidad.
        /// </summary>
        public ClaseCuenta tipoFact
        {
            get { return _tipoFact; }
            set
            {
                _tipoFact = value;
                // With NoConstar or the flag off, tipoEntidad is empty. Otherwise the Description
                // of the enum value becomes the entity type matched against tipoOpor.
                tipoEntidad = _tipoFact != ClaseCuenta.NoConstar && EsConfiguracionPorTipo() ? _tipoFact.ToDescription() : string.Empty;
            }
        }

        private VisualizacionPestañasFact(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañasFact GetInstance(ContextoUsu contexto, bool nuevaFactura, bool isTipo, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzar = false)
        {
            VisualizacionPestañasFact instancia = ObtenerInstancia(contexto, "Facturas", forzar, () => new VisualizacionPestañasFact(contexto, tipo));
            instancia.nuevaFactura = nuevaFactura;
            // The isTipo argument is stored as esRecibida. Both flags are overwritten on every
            // call because the instance is shared.
            instancia.esRecibida = isTipo;
            return instancia;
        }

        protected override Visualizacion.IdPaneles Panel { get { return Visualizacion.IdPaneles.pestañasFacturas; } }
        protected override Type TipoIdPestañas { get { return typeof(Visualizacion.IdPestañasFact); } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        public override bool EsConfiguracionPorTipo()
        {
            return _contexto.configuracion.MostrarPestañasConTipoFactura;
        }
    }

    public class VisualizacionPestañasPrevCobros : VisualizacionPestañasTipoEntidad
    {
        /// <summary>
        /// Keys are the tab names in the module view and values are the stored names;
        /// "tabOtrosDatos" maps to itself.
        /// </summary>
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>{
            {"tabConceptosFactura","tabConceptos"},
            {"tabNota1","tabNotas"},
            {"tabPrevisionesCobroOportunidad","tabPrevCobro"},
            {"tabOtrosDatos","tabOtrosDatos"},
            {"tabOporRelacionadas","tabOporVinculada"}
        };

        /// <summary>
        /// A plain property: unlike the Economico flag, it does not clear the list or change the
        /// panel.
        /// </summary>
        public bool EsPrevcobrosDeExpediente { get; set; }

        private VisualizacionPestañasPrevCobros(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañasPrevCobros GetInstance(ContextoUsu contexto, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzar = false)
        {
            return ObtenerInstancia(contexto, "PrevCobros", forzar, () => new VisualizacionPestañasPrevCobros(contexto, tipo));
        }

        protected override Visualizacion.IdPaneles Panel { get { return Visualizacion.IdPaneles.pestañasPrevcobros; } }
        protected override Type TipoIdPestañas { get { return typeof(Visualizacion.IdPestañasPrevCobros); } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        public override bool EsConfiguracionPorTipo()
        {
            // Always per type; tipoEntidad still has to be set by the caller, since this class has
            // no setter that derives it.
            return true;
        }
    }

    public class VisualizacionPestañasEconomico : VisualizacionPestañasTipoEntidad
    {
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>();

        /// <summary>
        /// Display labels used by ColocarEtiqueta when tabs are rebuilt from stored rows.
        /// </summary>
        private static readonly Dictionary<Visualizacion.IdPestañasEconomico, string> relacionNombrePestañas = new Dictionary<Visualizacion.IdPestañasEconomico, string> {
            { Visualizacion.IdPestañasEconomico.tabCobros, "Cobros" },
            { Visualizacion.IdPestañasEconomico.tabFacturas, "Facturas" },
            { Visualizacion.IdPestañasEconomico.tabPedidos, "Pedidos" },
            { Visualizacion.IdPestañasEconomico.tabPresupuestos, "Presupuestos" },
            { Visualizacion.IdPestañasEconomico.tabOrdenesTrabajo, "Órdenes de Trabajo" },
            { Visualizacion.IdPestañasEconomico.tabAlbaranes, "Albaranes" },
            { Visualizacion.IdPestañasEconomico.tabPendientes, "Pendiente de Facturar" },
            { Visualizacion.IdPestañasEconomico.tabSaldos, "Saldos" },
            { Visualizacion.IdPestañasEconomico.tabResumenEconomico, "Resumen Económico" },
            { Visualizacion.IdPestañasEconomico.tabComisiones, "Comisiones" },
            { Visualizacion.IdPestañasEconomico.tabSaldosRecobrosEconomico, "Saldos de Recobros" }
        };

        private bool _esExpediente = false;
        public bool EsPrevcobrosDeExpediente
        {
            get { return _esExpediente; }
            set
            {
                if (_esExpediente != value)
                {
                    _esExpediente = value;
                    // Panel depends on this flag, so the list must be reloaded from the other
                    // panel.
                    ListadoVisualizacion = null;
                }
            }
        }

        public tipoexp tipoExp = null;
        private ServicioClientes.tipoCliente tipoBD = ServicioClientes.tipoCliente.Cliente;

        private VisualizacionPestañasEconomico(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañasEconomico GetInstance(ContextoUsu contexto, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzar = false, bool esExpediente = false, ServicioClientes.tipoCliente tipoBD = ServicioClientes.tipoCliente.Cliente)
        {
            // Expediente and client views have separate cache entries, so the flag set below only
            // changes a newly created instance.
            VisualizacionPestañasEconomico instancia = ObtenerInstancia(contexto, "Economico" + (esExpediente ? "Exp" : "Cli"), forzar, () => new VisualizacionPestañasEconomico(contexto, tipo));
            instancia.EsPrevcobrosDeExpediente = esExpediente;
            instancia.tipoBD = tipoBD;
            return instancia;
        }

        protected override Visualizacion.IdPaneles Panel { get { return EsPrevcobrosDeExpediente ? Visualizacion.IdPaneles.pestañasEconomicoExp : Visualizacion.IdPaneles.pestañasEconomicoCli; } }
        /// <summary>
        /// The query always uses ninguno, whatever client type was passed to GetInstance.
        /// </summary>
        protected override ServicioClientes.tipoCliente TipoBD { get { return ServicioClientes.tipoCliente.ninguno; } }
        protected override Type TipoIdPestañas { get { return typeof(Visualizacion.IdPestañasEconomico); } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        public override bool EsConfiguracionPorTipo()
        {
            return false;
        }

        protected override string ColocarEtiqueta(string nombrePestaña)
        {
            Visualizacion.IdPestañasEconomico id;
            // For example, "tabSaldos" parses and is in the table, so it becomes "Saldos"; a name
            // that does not parse, or a member missing from the table, is returned unchanged.
            return Enum.TryParse(nombrePestaña, out id) && relacionNombrePestañas.ContainsKey(id) ? relacionNombrePestañas[id] : nombrePestaña;
        }
    }

    public class VisualizacionPestañasArticulos : VisualizacionPestañasTipoEntidad
    {
        public static Dictionary<string, string> equivalenciasPestañasModulos = new Dictionary<string, string>();

        private VisualizacionPestañasArticulos(ContextoUsu contexto, Visualizacion.tipoApp tipo) : base(contexto, tipo) { }

        public static VisualizacionPestañasArticulos GetInstance(ContextoUsu contexto, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzar = false)
        {
            return ObtenerInstancia(contexto, "Articulos", forzar, () => new VisualizacionPestañasArticulos(contexto, tipo));
        }

        protected override Visualizacion.IdPaneles Panel { get { return Visualizacion.IdPaneles.pestañasArticulos; } }
        /// <summary>
        /// With no enum, ids come from stored rows or from the name hash.
        /// </summary>
        protected override Type TipoIdPestañas { get { return null; } }
        protected override Dictionary<string, string> Equivalencias { get { return equivalenciasPestañasModulos; } }

        public override bool EsConfiguracionPorTipo()
        {
            return false;
        }
    }
}
