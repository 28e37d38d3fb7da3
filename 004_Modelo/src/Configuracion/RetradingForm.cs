/*
 * Defines a tab-panel context and two cached views that describe the tabs of the economic panel
 * and the payment-forecast panel. GetInstance builds a ContextoPestañas, creates a view in
 * instancesCache when none exists for that key or a reload is forced, and returns the cached one.
 * Each view fills three dictionaries in its constructor: display labels per tab id, form field
 * names mapped to tab ids, and tab names mapped from other modules. Each view also defines a set
 * of tabs fixed per module. First-level visibility is worked out by
 * VisibilidadPermisosParametrizacion from a small dictionary of flags built by each view.
 */
using System;
using System.Collections.Generic;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Servicios.ServicioClientes;

namespace Modelo.Configuracion
{
	/// <summary>
	/// Adds the application type and panel id to the base user context. Only panel, not tipoApp,
	/// takes part in the comparer below.
	/// </summary>
	public class ContextoPestañas : ContextoUsu
	{
		public Visualizacion.tipoApp tipoApp;
		public Visualizacion.IdPaneles panel;

		public ContextoPestañas(string instancia, int numEmpresa, Entidades.Operador op, Entidades.config conf, Entidades.configgenerales confg, Visualizacion.tipoApp tipo, Visualizacion.IdPaneles panel)
			: base(instancia, numEmpresa, op, conf, confg)
		{
			tipoApp = tipo;
			this.panel = panel;
		}
	}

	/// <summary>
	/// Class that implements value-equality semantics for Contexto -> used for Dictionary to work fine
	/// </summary>
	public class ContextoPestañasEqualityComparer : IEqualityComparer<ContextoPestañas>
	{
		#region IEqualityComparer Members

		/// <summary>
		/// Two contexts are equal when instancia, numEmpresa and panel match and the operators are
		/// either both null or share the same CodOpe. Configuration objects and tipoApp are
		/// ignored, so contexts that differ only in those count as the same key.
		/// </summary>
		public bool Equals(ContextoPestañas x, ContextoPestañas y)
		{
			return x.instancia == y.instancia && x.numEmpresa.Equals(y.numEmpresa) && x.panel == y.panel
				&& (x.operador == null && y.operador == null || x.operador != null && y.operador != null && x.operador.CodOpe.Equals(y.operador.CodOpe));
		}

		/// <summary>
		/// Hashes the same fields Equals compares, so equal contexts give equal hashes. Example:
		/// instancia "A", empresa 3, panel pestañasEconomico and CodOpe 12 give
		/// "A|3|pestañasEconomico|12". A null operator leaves the last part empty.
		/// </summary>
		public int GetHashCode(ContextoPestañas obj)
		{
			string s = obj.instancia + "|" + obj.numEmpresa.ToString() + "|" + obj.panel.ToString() + "|" + (obj.operador != null ? obj.operador.CodOpe.ToString() : null);
			return s.GetHashCode();
		}

		#endregion
	}

	public class VisualizacionPestañasEconomico : VisualizacionPestañasTipoEntidad<Visualizacion.IdPestañasEconomico>
	{
		/// <summary>
		/// Changing the value clears _listadoPorDefecto so the default list is rebuilt. GetInstance
		/// writes the backing field directly, so that path does not clear the list.
		/// </summary>
		public bool EsPrevcobrosDeExpediente
		{
			get
			{
				return _EsEconomicoDeExpediente;
			}

			set
			{
				if (value != _EsEconomicoDeExpediente)
				{// si hay que regenerar el listado por defecto
					_listadoPorDefecto = null;
				}
				_EsEconomicoDeExpediente = value;
			}
		}
		private bool _EsEconomicoDeExpediente = false;
		/// <summary>
		/// Overwritten on every GetInstance call and read only when building the esTercero flag.
		/// </summary>
		private ServicioClientes.tipoCliente tipoBD = ServicioClientes.tipoCliente.Cliente;

		public Entidades.tipoexp tipoExp = null;

		private VisualizacionPestañasEconomico(ContextoPestañas contexto)
			: base(contexto)
		{
			// Left empty, so this view has no fixed tabs.
			pestañasVisiblesFijas = new Dictionary<string, AmbitoPestanha>();

			// The four "previas" labels come from EtiquetasIni rather than literals. tabProformas
			// has no entry here, so ColocarEtiqueta returns the caller's default label for it.
			relacionNombrePestañas = new Dictionary<Visualizacion.IdPestañasEconomico, string> {
				{ Visualizacion.IdPestañasEconomico.tabCobros, "Cobros" },
				{ Visualizacion.IdPestañasEconomico.tabFacturas, "Facturas" },
				{ Visualizacion.IdPestañasEconomico.tabPedidos, "Pedidos" },
				{ Visualizacion.IdPestañasEconomico.tabPresupuestos, "Presupuestos" },
				{ Visualizacion.IdPestañasEconomico.tabOrdenesTrabajo, "Órdenes de Trabajo" },
				{ Visualizacion.IdPestañasEconomico.tabAlbaranes, "Albaranes" },
                { Visualizacion.IdPestañasEconomico.tabPrevias, EtiquetasIni.CuePrevi},
                { Visualizacion.IdPestañasEconomico.tabPrevias1, EtiquetasIni.CuePrevi1},
                { Visualizacion.IdPestañasEconomico.tabPrevias2, EtiquetasIni.CuePrevi2},
                { Visualizacion.IdPestañasEconomico.tabPrevias3, EtiquetasIni.CuePrevi3},
				{ Visualizacion.IdPestañasEconomico.tabPendientes, "Pendiente de Facturar" },
				{ Visualizacion.IdPestañasEconomico.tabSaldos, "Saldos" },
				{ Visualizacion.IdPestañasEconomico.tabResumenEconomico, "Resumen Económico" },
				{ Visualizacion.IdPestañasEconomico.tabComisiones, "Comisiones" },
				{ Visualizacion.IdPestañasEconomico.tabSaldosRecobrosEconomico, "Saldos de Recobros" }
			};

			// The field name "tabPendiente" maps to tabPendientes. tabResumenEconomico has a label
			// above but no field name here.
			relacionPestañasIdCamposFicha = new Dictionary<string, Visualizacion.IdPestañasEconomico> {
				{ "tabCobros", Visualizacion.IdPestañasEconomico.tabCobros },
				{ "tabFacturas", Visualizacion.IdPestañasEconomico.tabFacturas },
				{ "tabProformas", Visualizacion.IdPestañasEconomico.tabProformas },
				{ "tabPedidos", Visualizacion.IdPestañasEconomico.tabPedidos },
				{ "tabPresupuestos", Visualizacion.IdPestañasEconomico.tabPresupuestos },
				{ "tabAlbaranes", Visualizacion.IdPestañasEconomico.tabAlbaranes },
				{ "tabOrdenesTrabajo", Visualizacion.IdPestañasEconomico.tabOrdenesTrabajo },
				{ "tabPrevias", Visualizacion.IdPestañasEconomico.tabPrevias },
				{ "tabPrevias1", Visualizacion.IdPestañasEconomico.tabPrevias1 },
				{ "tabPrevias2", Visualizacion.IdPestañasEconomico.tabPrevias2 },
				{ "tabPrevias3", Visualizacion.IdPestañasEconomico.tabPrevias3 },
				{ "tabPendiente", Visualizacion.IdPestañasEconomico.tabPendientes },
				{ "tabSaldos", Visualizacion.IdPestañasEconomico.tabSaldos },
				{ "tabComisiones", Visualizacion.IdPestañasEconomico.tabComisiones },
				{ "tabSaldosRecobrosEconomico", Visualizacion.IdPestañasEconomico.tabSaldosRecobrosEconomico }
			};
            // No module equivalences are defined for this panel.
            equivalenciasPestañasModulos = new Dictionary<string, string>();
		}

		/// <summary>
		/// esExpediente selects the panel id, so expediente and non-expediente views are cached
		/// under different keys. The flag and tipoBD are then written onto the shared cached
		/// instance on every call, so the last caller's values apply to all holders of it.
		/// </summary>
		public static VisualizacionPestañasEconomico GetInstance(string instancia, int numEmpresa, Entidades.config conf1, Entidades.configgenerales conf2, Entidades.Operador ope, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzarRecarga = false, bool esExpediente = false, ServicioClientes.tipoCliente tipoBD = ServicioClientes.tipoCliente.Cliente)
		{
			ContextoPestañas contexto = new ContextoPestañas(instancia, numEmpresa, ope, conf1, conf2, tipo,
				esExpediente ? Visualizacion.IdPaneles.pestañasEconomicoExpediente : Visualizacion.IdPaneles.pestañasEconomico);

			// forzarRecarga replaces any cached instance with a newly built one.
			if (!instancesCache.ContainsKey(contexto) || forzarRecarga)
			{// si no existe la instancia
				instancesCache[contexto] = new VisualizacionPestañasEconomico(contexto);
			}

			VisualizacionPestañasEconomico vistaEconomico = (VisualizacionPestañasEconomico)instancesCache[contexto];
			vistaEconomico._EsEconomicoDeExpediente = esExpediente;
			vistaEconomico.tipoBD = tipoBD;
			return vistaEconomico;
		}

		public override bool EsConfiguracionPorTipo()
		{
			return false;
		}

		/// <summary>
		/// campo must be a boxed IdPestañasEconomico, otherwise the unboxing cast throws
		/// InvalidCastException.
		/// </summary>
		public override string ColocarEtiqueta(object campo, string etiqPorDefecto)
		{
			return relacionNombrePestañas.ContainsKey((Visualizacion.IdPestañasEconomico)campo) ? relacionNombrePestañas[(Visualizacion.IdPestañasEconomico)campo] : etiqPorDefecto;
		}

		protected override List<Entidades.visualizacion> ConfiguracionPorDefecto()
		{
			List<Entidades.visualizacion> _listado = ConfiguracionesDefecto.PestanasEconomico.ListadoVisualizacion();
			return _listado;
		}

		/// <summary>
		/// nuevaFactura and esExpediente both come from the expediente flag, and esTercero is true
		/// only when tipoBD is Tercero.
		/// </summary>
		public override List<String> GetVisibilidadPrimerNivel(bool usarSupervisor)
		{
			Dictionary<string, bool> datos = new Dictionary<string, bool>();

			datos["nuevaFactura"] = _EsEconomicoDeExpediente;
			datos["esExpediente"] = _EsEconomicoDeExpediente;
			datos["esTercero"] = tipoBD == ServicioClientes.tipoCliente.Tercero;

			return VisibilidadPermisosParametrizacion.VisibilidadPestañasEconomico(_contexto, datos);
		}
	}

	public class VisualizacionPestañasPrevCobros : VisualizacionPestañasTipoEntidad<Visualizacion.IdPestañasPrevCobros>
	{
		public bool EsPrevcobrosDeExpediente
		{
			get
			{
				return _EsPrevcobrosDeExpediente;
			}

			set
			{
				// Unlike the economic view, the default list here depends on this flag (see
				// ConfiguracionPorDefecto), so clearing the cache on change keeps that list in
				// step with the flag.
				if (value != _EsPrevcobrosDeExpediente)
				{// si hay que regenerar el listado por defecto
					_listadoPorDefecto = null;
				}
				_EsPrevcobrosDeExpediente = value;
			}
		}
		private bool _EsPrevcobrosDeExpediente = false;
		private VisualizacionPestañasPrevCobros(ContextoPestañas contexto)
			: base(contexto)
		{
			// The keys are the enum descriptions from ToDescription, not the enum names, and all
			// six are scoped to the module.
			pestañasVisiblesFijas = new Dictionary<string, AmbitoPestanha>{
				{Visualizacion.IdPestañasPrevCobros.tabNotas.ToDescription(),AmbitoPestanha.Modulo},
				{Visualizacion.IdPestañasPrevCobros.tabOportunidades.ToDescription(),AmbitoPestanha.Modulo},
				{Visualizacion.IdPestañasPrevCobros.tabFacturasOportunidad.ToDescription(),AmbitoPestanha.Modulo},
				{Visualizacion.IdPestañasPrevCobros.tabPrevisionesCobroOportunidad.ToDescription(),AmbitoPestanha.Modulo},
				{Visualizacion.IdPestañasPrevCobros.tabHistorialCliente.ToDescription(),AmbitoPestanha.Modulo},
				{Visualizacion.IdPestañasPrevCobros.tabPerfil.ToDescription(),AmbitoPestanha.Modulo}
			}; // para ocultarlas siempre
			relacionNombrePestañas = new Dictionary<Visualizacion.IdPestañasPrevCobros, string> {
				{ Visualizacion.IdPestañasPrevCobros.tabNotas, "Notas" },
				{ Visualizacion.IdPestañasPrevCobros.tabOtrosDatos, "Otros Datos" },
				{ Visualizacion.IdPestañasPrevCobros.tabOportunidades, "Presupuestos/Ventas" },
				{ Visualizacion.IdPestañasPrevCobros.tabFacturasOportunidad, "Facturas" },
				{ Visualizacion.IdPestañasPrevCobros.tabPrevisionesCobroOportunidad, "Cobros" },
				{ Visualizacion.IdPestañasPrevCobros.tabHistorialCliente, "Historial" },
				{ Visualizacion.IdPestañasPrevCobros.tabPerfil, "Perfil" },
			};

			// Maps form field names to tab ids. The conceptos field is named "tbConceptos", with a
			// tb prefix.
			relacionPestañasIdCamposFicha = new Dictionary<string, Visualizacion.IdPestañasPrevCobros> {
                { "tabNotas", Visualizacion.IdPestañasPrevCobros.tabNotas },
				{ "tabOtrosDatos", Visualizacion.IdPestañasPrevCobros.tabOtrosDatos },
				{ "tabContable", Visualizacion.IdPestañasPrevCobros.tabContable },
                { "tabCliente", Visualizacion.IdPestañasPrevCobros.tabCliente },
				{ "tbConceptos", Visualizacion.IdPestañasPrevCobros.tbConceptos },
			};
			// Maps tab names used by other modules to the names in this panel, for example
			// "tabNota1" to "tabNotas". The tabOtrosDatos entry maps to itself.
			equivalenciasPestañasModulos = new Dictionary<string, string>{
				{"tabConceptosFactura","tabConceptos"},
				{"tabNota1","tabNotas"},
				{"tabPrevisionesCobroOportunidad","tabPrevCobro"},
				{"tabOtrosDatos","tabOtrosDatos"},
				{"tabOporRelacionadas","tabOporVinculada"}
			};
		}

		/// <summary>
		/// There is no expediente parameter, so the returned instance keeps whatever
		/// EsPrevcobrosDeExpediente was last set on it.
		/// </summary>
		public static VisualizacionPestañasPrevCobros GetInstance(string instancia, int numEmpresa, Entidades.config conf1, Entidades.configgenerales conf2, Entidades.Operador ope, Visualizacion.tipoApp tipo = Visualizacion.tipoApp.escritorio, bool forzarRecarga = false)
		{
			ContextoPestañas contexto = new ContextoPestañas(instancia, numEmpresa, ope, conf1, conf2, tipo, Visualizacion.IdPaneles.pestañasPrevcobros);

			if (!instancesCache.ContainsKey(contexto) || forzarRecarga)
			{// si no existe la instancia
				instancesCache[contexto] = new VisualizacionPestañasPrevCobros(contexto);
			}

			return (VisualizacionPestañasPrevCobros)instancesCache[contexto];
		}

		protected override List<Entidades.visualizacion> ConfiguracionPorDefecto()
		{
			List<Entidades.visualizacion> _listado = ConfiguracionesDefecto.PestanasPrevCobros.ListadoVisualizacion(EsPrevcobrosDeExpediente);
			return _listado;
		}

		public override bool EsConfiguracionPorTipo()
		{
			return true;
		}

		public override string ColocarEtiqueta(object campo, string etiqPorDefecto)
		{
			return relacionNombrePestañas.ContainsKey((Visualizacion.IdPestañasPrevCobros)campo) ? relacionNombrePestañas[(Visualizacion.IdPestañasPrevCobros)campo] : etiqPorDefecto;
		}

		public override List<String> GetVisibilidadPrimerNivel(bool usarSupervisor)
		{
			Dictionary<string, bool> datos = new Dictionary<string, bool>();

			// The flag key is all lowercase, unlike the keys used by the economic view.
			datos["esprevisiondeexpediente"] = EsPrevcobrosDeExpediente;

			return VisibilidadPermisosParametrizacion.VisibilidadPestañasCobros(_contexto, datos);
		}
	}
}
