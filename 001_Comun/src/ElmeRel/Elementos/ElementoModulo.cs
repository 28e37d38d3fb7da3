/*
 * Holds the saved queries of one query manager type, together with their column settings, saved
 * filters and dashboards, and restores them for a user. The compact form stores IdTipoGestor in P
 * and each list as a JSON string in V, in the order Consultas, ColumnasConfig, FiltrosSalva,
 * Dashboards. Restoring creates each query first. It then re-links that query's child records from
 * the old query id to the id the service returns, so the lists must still hold their original
 * idconsulta values until that point.
 */
using Comun.Auxiliar;
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Comun.ElmeRel.Elementos {
	using static Modelo.Factorias.Servicios;
	public class ElementoModulo : IElementoConfiguracion {

		#region Campos
		public Int32 IdTipoGestor;
		public List<consulta> Consultas;
		public List<columnaconfig> ColumnasConfig;
		public List<filtrosalvado> FiltrosSalva;
		public List<gestordashboard> Dashboards;
		public List<Int32> IdsConsultasActivas;
		#endregion

		public ElementoModulo() { }
		public ElementoModulo(List<consulta> consultas, List<columnaconfig> columnas, List<filtrosalvado> filtros, List<gestordashboard> dashboards)
			: this() {
			this.Consultas = consultas;
			this.ColumnasConfig = columnas;
			this.FiltrosSalva = filtros;
			this.Dashboards = dashboards;
		}

		#region Métodos
		public void CargarDesdeComprimido(ElementoComprimido elemento) {
			this.IdTipoGestor = Convert.ToInt32(elemento.P);
			this.Consultas = (List<consulta>)JsonHelper.DeserializeWithJsonNet(elemento.V[0].ToString(), typeof(List<consulta>));
			this.ColumnasConfig = (List<columnaconfig>)JsonHelper.DeserializeWithJsonNet(elemento.V[1].ToString(), typeof(List<columnaconfig>));
			this.FiltrosSalva = (List<filtrosalvado>)JsonHelper.DeserializeWithJsonNet(elemento.V[2].ToString(), typeof(List<filtrosalvado>));
			// A V with only three entries leaves Dashboards null, which RestaurarElemento checks
			// before using it.
			if(elemento.V.Count > 3)
				this.Dashboards = (List<gestordashboard>)JsonHelper.DeserializeWithJsonNet(elemento.V[3].ToString(), typeof(List<gestordashboard>));
		}

		public void CargarDesdeDataRow(DataRow fila) {
		}

		public Boolean RestaurarElemento(String instancia, Int32 numEmpresa, Int32? codUsu) {
			LogManager.RecordMessage(String.Format("Restaurando Gestor {0}", this.IdTipoGestor), LogManager.MessageType.DEBUG);
			// Each query runs inside its own try block, so a failure is logged at DEBUG level and
			// the loop moves on to the next query. Anything already created for the failed query
			// stays in place.
			foreach(var consulta in Consultas) {
				var mensajeLog = String.Format("Codusu: {0}", codUsu ?? -1);
				try {
					// A fresh GUID is assigned before creation, so the query and the children
					// written below share the same new identifier.
					consulta.guidConsulta = Guid.NewGuid().ToString();
					consulta.Codusu = codUsu;
					var idConsulta = ServicioGestorConsultas.crearConsulta(instancia, consulta);
					mensajeLog += String.Format("; consulta {0} => {1}", consulta.idconsulta, idConsulta);
					// Children are picked by comparing with consulta.idconsulta and are then
					// repointed to idConsulta, the id returned by crearConsulta.
					var columnaConfigs = ColumnasConfig.Where(c => c.idconsulta == consulta.idconsulta).ToList();
					columnaConfigs.ForEach(c => {
						c.idconsulta = idConsulta;
						c.guidConsulta = consulta.guidConsulta;
						// codUsu.Value throws when codUsu is null. Because this line sits outside
						// the inner try, that exception ends the work for the current query in the
						// outer catch.
						c.codusu = codUsu.Value;
						// Each child insert has its own try, so one failing row is logged and the
						// remaining rows are still written.
						try {
							ServicioGestorConsultas.crearColumnaConfig(instancia, c);
						} catch(Exception) {
							LogManager.RecordError(String.Format("Restaurar columna config:{0}_{1}", c.idcolumna, c.idconsulta));
						}
					});
					mensajeLog += String.Format("; columnaconfig:{0}", columnaConfigs.Count);
					if(this.Dashboards != null) {
						var dashboards = this.Dashboards.Where(d => d.idconsulta == consulta.idconsulta).ToList();
						dashboards.ForEach(d => {
							d.idconsulta = idConsulta;
							try {
								ServicioGestorConsultas.crearDashboard(instancia, d);
							} catch(Exception ex) {
								LogManager.RecordError(String.Format("Restaurar dashboard:{0}", ex));
							}
						});
						mensajeLog += String.Format("; gestordashboard:{0}", dashboards.Count);
					}
					var salvaConfigs = FiltrosSalva.Where(c => c.idconsulta == consulta.idconsulta).ToList();
					salvaConfigs.ForEach(c => {
						c.idconsulta = idConsulta;
						c.guidConsulta = consulta.guidConsulta;
						try {
							ServicioGestorConsultas.crearSalva(instancia, c);
						} catch(Exception) {
							LogManager.RecordError(String.Format("Restaurar filtrosalvado:{0}_{1}", c.idgrupo, c.nombrefiltro));
						}
					});
					mensajeLog += String.Format("; filtrosalvado:{0}", salvaConfigs.Count);
					// The per-user link is updated when one already exists for this id, GUID and
					// user, and created otherwise, carrying the query's orden in both cases.
					try {
						var consultaUsuario = ServicioGestorConsultas.buscarConsultaUsuario(instancia, idConsulta, consulta.guidConsulta, codUsu.Value);
						if(consultaUsuario != null) {
							ServicioGestorConsultas.actualizarConsultaUsuario(instancia, idConsulta, consulta.guidConsulta, codUsu.Value, consulta.orden, null);
							mensajeLog += String.Format("; consultausuario:actu");
						} else {
							ServicioGestorConsultas.crearConsultaUsuario(instancia, idConsulta, consulta.guidConsulta, codUsu.Value, consulta.orden, null);
							mensajeLog += String.Format("; consultausuario:crear");
						}
					} catch(Exception ex) {
						LogManager.RecordError(String.Format("Crear consultausuario:{0}", ex));
					}
				} catch(Exception ex) {
					LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.DEBUG);
				}
				LogManager.RecordMessage(mensajeLog, LogManager.MessageType.DEBUG);
			}
			return true;
		}

		public ElementoComprimido ToElementoComprimido() {
			var elemento = new ElementoComprimido();
			elemento.P = IdTipoGestor.ToString();
			elemento.V = new List<object>();
			elemento.V.Add(JsonHelper.SerializeWithJsonNet(this.Consultas));
			elemento.V.Add(JsonHelper.SerializeWithJsonNet(this.ColumnasConfig));
			elemento.V.Add(JsonHelper.SerializeWithJsonNet(this.FiltrosSalva));
			// Dashboards is serialized even when it is null, so V always has four entries when it
			// is written here.
			elemento.V.Add(JsonHelper.SerializeWithJsonNet(this.Dashboards));
			return elemento;
		}
		#endregion
	}
}
