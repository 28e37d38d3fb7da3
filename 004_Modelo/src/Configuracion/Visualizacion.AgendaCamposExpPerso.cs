/*
 * Builds the agenda's field lists for expedientes by merging several sources: file fields, agenda
 * fields, summary tabs, history fields and custom ("perso") fields. The name-list and
 * configuration paths first run the matching Opciones… setup calls, then union each source's
 * dictionary into one keyed by field id, adding typology fields only when bvertipologiaexpe is 1.
 * Custom fields come from the static cache _persoCampos, which CargarDiccionarioPersoCampos fills
 * for one TipoEntidadAgenda at a time. ObtenerValoresPersoCampos reads that cache without loading
 * it, so a load has to come first.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Configuracion
{
    public static partial class Visualizacion
    {
		public partial class VisualizacionAgenda
        {
			/// <summary>
			/// Custom fields keyed by a synthetic IdCampos (see the key formula below); shared by
			/// every caller and rebuilt whenever a different tipo is requested.
			/// </summary>
			private static Dictionary<IdCampos, CampoFicha> _persoCampos;
			/// <summary>
			/// The tipo that _persoCampos was last built for; null until the first load.
			/// </summary>
			private static TipoEntidadAgenda? _persoCamposTipo;

			public static Dictionary<IdCampos, string> ObtenerListaNombreCamposExpediente(string instancia, int numEmpresa, Operador operador, config configuracion)
            {
				// The expediente and summary visualization options are prepared before any of the
				// sources below are read.
				VisualizacionAgenda.OpcionesVisualizacionCamposExpediente();
				OpcionesVisualizacionCamposResumenExp(instancia, numEmpresa, configuracion, null);

				Dictionary<IdCampos, string> todo = null;

				var d0 = VisualizacionFichaExp.obtenerListaNombreCampos(configuracion, null);
				var d1 = VisualizacionAgenda.ObtenerListaNombreCamposAgendaExpediente();
				var d3 = VisualizacionFichaExp.ObtenerListaNombresCamposResumen(instancia, numEmpresa, configuracion, null, IdPaneles.camposAgenda);
				var d4 = VisualizacionAgenda.ObtenerListaNombreCamposHistorial(operador, configuracion, TipoEntidadAgenda.Expedientes);
				var d5 = VisualizacionAgenda.ObtenerListaNombrePersoCampos(instancia, numEmpresa, TipoEntidadAgenda.Expedientes);

				// Union compares whole key/value pairs, so identical pairs collapse, but one key
				// with two different names gives two pairs and ToDictionary throws on the
				// duplicate key.
				todo = d0.Union(d1).Union(d3).Union(d4).Union(d5).ToDictionary(d => d.Key, d => d.Value);

				// Typology custom fields are added only when bvertipologiaexpe equals 1; any other
				// value leaves them out.
				if (configuracion.bvertipologiaexpe == 1)
				{
					var d2 = VisualizacionFichaExp.obtenerListaNombreCamposPerso(configuracion, null, IdPaneles.camposAgenda);
					todo = todo.Union(d2).ToDictionary(d => d.Key, d => d.Value);
				}

				return todo;
			}

			public static Dictionary<IdCampos, string> ObtenerListaNombreIndicadores(Operador operador, config configuracion)
			{
				VisualizacionAgenda.OpcionesVisualizacionIndicadoresCliente();

				return VisualizacionFichaExp.obtenerListaNombreIndicadores(operador, configuracion);
			}

			public static Dictionary<IdCamposExp, CampoFicha> CargarConfiguracionCamposExpediente(string instancia, int numEmpresa, Operador operador, config configuracion)
			{
				VisualizacionAgenda.OpcionesVisualizacionCamposHistorial(operador, configuracion, TipoEntidadAgenda.Expedientes);
				OpcionesVisualizacionCamposResumenExp(instancia, numEmpresa, configuracion, null);
				VisualizacionAgenda.OpcionesVisualizacionCamposExpediente();

				Dictionary<IdCamposExp, CampoFicha> todo = null;
				// One saved visualization list for the agenda panel and the Expedientes entity is
				// fetched once and passed to every loader below, so all of them read the same
				// stored order and visibility.
				var vis = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, true, TipoEntidadAgenda.Expedientes.ToString());
				var d0 = VisualizacionFichaExp.cargarConfiguracion(instancia, numEmpresa, IdPaneles.camposAgenda, configuracion, null, vis);
				var d1 = VisualizacionAgenda.CargarConfiguracionAgendaExpediente(instancia, numEmpresa, vis);
				var d3 = VisualizacionAgenda.CargarConfiguracionResumen(instancia, numEmpresa, configuracion, null, vis);
				var d4 = VisualizacionAgenda.CargarConfiguracionHistorial(instancia, numEmpresa, operador, configuracion, TipoEntidadAgenda.Expedientes, vis);
				var d5 = VisualizacionAgenda.CargarConfiguracionPersoCampos<IdCamposExp>(instancia, numEmpresa, TipoEntidadAgenda.Expedientes, vis);

				// Each source has its own key type, so keys are cast to IdCamposExp before
				// merging, and the merged pairs are sorted by orden before the final dictionary is
				// built.
				todo = d0.ToDictionary(d => (IdCamposExp)d.Key, d => d.Value)
					.Union(d1.ToDictionary(d => (IdCamposExp)d.Key, d => d.Value))
					.Union(d3.ToDictionary(d => (IdCamposExp)d.Key, d => d.Value))
					.Union(d4.ToDictionary(d => (IdCamposExp)d.Key, d => d.Value))
					.Union(d5).OrderBy(d => d.Value.orden).ToDictionary(d => d.Key, d => d.Value);

				if (configuracion.bvertipologiaexpe == 1)
				{
					var d2 = VisualizacionFichaExp.cargarConfiguracionDatosPersoExp(instancia, numEmpresa, IdPaneles.camposAgenda, configuracion, null);
					// The merge is sorted again so the typology fields take their place by orden
					// among the rest.
					todo = todo.Union(d2.ToDictionary(d => (IdCamposExp)d.Key, d => d.Value)).OrderBy(d => d.Value.orden).ToDictionary(d => d.Key, d => d.Value);
				}

				return todo;
			}

			/// <summary>
			/// Copies the saved orden and visible onto each resumenPestañas entry that has a
			/// matching visualization row. If no entry matches, it reruns the summary options for
			/// tipoexpediente and returns resumenPestañas itself.
			/// </summary>
			private static Dictionary<VisualizacionFichaExp.CamposResumen, CampoFicha> CargarConfiguracionResumen(string instancia, int numEmpresa, config configuracion, tipoexp tipoexpediente, List<visualizacion> campos)
			{
				Dictionary<VisualizacionFichaExp.CamposResumen, CampoFicha> dic = new Dictionary<VisualizacionFichaExp.CamposResumen, CampoFicha>();

				foreach (var idCampo in VisualizacionFichaExp.resumenPestañas.Keys)
				{
					// Ids are compared as integers because the summary enum and the stored idCampo
					// are different types.
					var v = campos.FirstOrDefault(c => (int)c.idCampo == (int)idCampo);

					if (v != null)
					{
						var valor = VisualizacionFichaExp.resumenPestañas[idCampo];

						valor.orden = v.orden;
						valor.visible = v.visible;

						dic.Add(idCampo, valor);
					}
				}

				if (dic.Count == 0)
				{
					OpcionesVisualizacionCamposResumenExp(instancia, numEmpresa, configuracion, tipoexpediente);
					dic = VisualizacionFichaExp.resumenPestañas;
				}

				return dic;
			}

			/// <summary>
			/// Loads the cache for tipo, then returns id-to-label pairs for its custom fields. A
			/// field with no saved row gets a hidden row inserted with its default orden and label,
			/// so later configuration loads find a row for it.
			/// </summary>
			public static Dictionary<IdCampos, string> ObtenerListaNombrePersoCampos(string instancia, int numEmpresa, TipoEntidadAgenda tipo)
			{
				Dictionary<IdCampos, string> dic = new Dictionary<IdCampos, string>();

				CargarDiccionarioPersoCampos(instancia, numEmpresa, tipo);
				var vis = ServicioVisualizacion.buscarVisualizacion(instancia, numEmpresa, IdPaneles.camposAgenda, tipo.ToString());
				foreach (var idCampo in _persoCampos.Keys)
				{
					if (!vis.Any(v => v.idCampo == idCampo)) ServicioVisualizacion.insertarVisualizacion(instancia, numEmpresa, idCampo, IdPaneles.camposAgenda, false, _persoCampos[idCampo].orden, _persoCampos[idCampo].etiqueta, Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, tipo.ToString());

					dic.Add(idCampo, _persoCampos[idCampo].etiqueta);
				}

				return dic;
			}

			/// <summary>
			/// Unlike the name list, this returns only custom fields that already have a saved row,
			/// taking label, orden and visible from that row.
			/// </summary>
			private static Dictionary<T, CampoFicha> CargarConfiguracionPersoCampos<T>(string instancia, int numEmpresa, TipoEntidadAgenda tipo, List<visualizacion> campos)
			{
				Dictionary<T, CampoFicha> dic = new Dictionary<T, CampoFicha>();
				CargarDiccionarioPersoCampos(instancia, numEmpresa, tipo);
				foreach (var idCampo in _persoCampos.Keys)
				{
					var v = campos.FirstOrDefault(v2 => v2.idCampo == idCampo);
					// The cast goes through object because T is generic; a T that cannot unbox an
					// IdCampos value throws InvalidCastException.
					if (v != null) dic.Add((T)(object)idCampo, new CampoFicha(null, idCampo, v.descripcion, null, v.orden, v.visible, true));
				}

				return dic;
			}

			/// <summary>
			/// Uses whichever tipo was loaded last into _persoCampos, so the caller must load the
			/// right tipo before calling this.
			/// </summary>
			public static Dictionary<IdCampos, string> ObtenerValoresPersoCampos(string instancia, int numEmpresa, long codigo)
			{
				Dictionary<IdCampos, string> dic = new Dictionary<IdCampos, string>();

				var valores = ServicioPerso.ObtenerPersoValores(instancia, numEmpresa, codigo);
                                  
				foreach (var idCampo in _persoCampos.Keys)
                {
					var campo = _persoCampos[idCampo];
					// nombreCampo holds the custom field id as text (set from campoPerso.id when
					// the cache is built), so it is parsed back to match stored values. A field
					// with no stored value maps to null.
					var persoValor = valores.FirstOrDefault(p => p.idCampo == int.Parse(campo.nombreCampo));
					dic.Add(idCampo, persoValor?.valor);
				}

				return dic;
			}

			public static void CargarDiccionarioPersoCampos(string instancia, int numEmpresa, TipoEntidadAgenda tipo)
			{
				// The dictionary is built once per tipo. A call with another tipo than the last
				// load rebuilds it for that tipo.
				if (_persoCampos == null || _persoCamposTipo != tipo)
				{
					// A fresh dictionary drops the fields of the previously loaded tipo.
					_persoCampos = new Dictionary<IdCampos, CampoFicha>();
					_persoCamposTipo = tipo;
					// Passed by ref through every per-module load, so orden keeps counting across
					// modules: with three expediente fields numbered 0, 1 and 2, the history
					// fields start at 3.
					int idx_ordencampo = 0;

					List<int> entidad;
					Modelo.Gestor.ModulosControl modulo;

					if (tipo == TipoEntidadAgenda.Expedientes)
					{
						modulo = Gestor.ModulosControl.ControlExpedientes;
						// For expedientes the first entity of the ControlExpedientes group and the
						// second of the Historial group are used; the other branch takes the first
						// Historial entity.
						entidad = new List<int>() { Servicios.ServicioPerso.ServicioPerso.DicModuloEntidadGrupo[Gestor.ModulosControl.ControlExpedientes].Item1[0] };
						CargarDiccionarioPersoCampos(instancia, numEmpresa, modulo, entidad.ToArray(), ref idx_ordencampo);
						
						modulo = Gestor.ModulosControl.Historial;
						entidad = new List<int>() { Servicios.ServicioPerso.ServicioPerso.DicModuloEntidadGrupo[Gestor.ModulosControl.Historial].Item1[1] };
						CargarDiccionarioPersoCampos(instancia, numEmpresa, modulo, entidad.ToArray(), ref idx_ordencampo);
					}
					else
					{
						// Each call asks only for the entity of the current client type, under
						// that type's module.
						foreach (Servicios.ServicioClientes.ServicioClientes.tipoCliente tip in Enum.GetValues(typeof(Servicios.ServicioClientes.ServicioClientes.tipoCliente)))
						{
							modulo = Modelo.Servicios.ServicioPerso.ServicioPerso.GetModuloTipoBD(tip);
							entidad = new List<int>() { Modelo.Servicios.ServicioPerso.ServicioPerso.GetEntidadTipoBD(tip) };

							CargarDiccionarioPersoCampos(instancia, numEmpresa, modulo, entidad.ToArray(), ref idx_ordencampo);
						}

						modulo = Gestor.ModulosControl.Historial;
						entidad = new List<int>() { Servicios.ServicioPerso.ServicioPerso.DicModuloEntidadGrupo[Gestor.ModulosControl.Historial].Item1[0] };
						
						CargarDiccionarioPersoCampos(instancia, numEmpresa, modulo, entidad.ToArray(), ref idx_ordencampo);
					}
				}
			}

			/// <summary>
			/// Appends the custom fields of the given entities to _persoCampos, numbering them from
			/// orden onward.
			/// </summary>
			private static void CargarDiccionarioPersoCampos(string instancia, int numEmpresa, Modelo.Gestor.ModulosControl modulo, int[] entidad, ref int orden)
			{
				_persoCampos = _persoCampos ?? new Dictionary<IdCampos, CampoFicha>();

				var listaCampos = Factorias.Servicios.ServicioPerso.ObtenerCamposFromEntidad(instancia, numEmpresa, entidad, true, false, false);
				foreach (var campoPerso in listaCampos)
				{
					var c = new CampoFicha(campoPerso.id.ToString(), campoPerso.etiqueta, (TipoCampo)campoPerso.tipoCampo, 100, orden, false);
					// The key is 1000000000 + module × 100000 + field id, e.g. module 3 and id 42
					// give 1000300042, so equal field ids under different modules stay distinct.
					var i = (IdCampos)(1000000000 + ((int)modulo * 100000) + campoPerso.id);

					// A repeated key replaces the earlier field, while orden still advances for
					// it.
					if (!_persoCampos.ContainsKey(i)) _persoCampos.Add(i, c);
					else _persoCampos[i] = c;

					orden++;
				}
			}
		}
	}
}
