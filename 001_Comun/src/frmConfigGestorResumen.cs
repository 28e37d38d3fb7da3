/*
 * Lets the user pick which summaries of a query manager are shown as indicators on a dashboard,
 * filling the Disponibles and Seleccionados lists of the base configuration form. CargarDatos
 * reads the dashboard's '|'-separated id list, and GuardarDatos writes the selection back,
 * updating the dashboard or creating one.
 */
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Comun
{
	using static Modelo.Factorias.Servicios;
	public class frmConfigGestorResumen : Configuracion.IfrmConfig
    {
		private string instancia;
		private int idGestor;
		private int idConsultaActual;
		private int idGrupoActual;
		private int subusu;
		private GestorContextoSinCache gestor;
		private gestordashboard dashboard;

		public frmConfigGestorResumen( string instancia, int idGestor, int idConsultaActual, int idGrupoActual, int subusu, GestorContextoSinCache gestor, gestordashboard dashboard) : base("id","texto")
		{
			this.instancia = instancia;
			this.idGestor = idGestor;
			this.idConsultaActual = idConsultaActual;
			this.idGrupoActual = idGrupoActual;
			this.subusu = subusu;
			this.gestor = gestor;
			this.dashboard = dashboard;
            TipoConfiguracion =TipoConfig.Indicadores;
        }

		public override void CargarDatos()
		{
			List<gestorresumen> lista = ServicioGestorConsultas.obtenerListaResumenes(instancia, idGestor, idGrupoActual, subusu);

            List<int> idsIncluidos = new List<int>();

            if(dashboard != null)
            {
                int idindicador;
                // "3|12||x" yields ids 3 and 12; empty entries are removed and non-numeric ones
                // are skipped.
                string[] indicadores = dashboard.indicadores.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string indicador in indicadores)
                {
                    if (int.TryParse(indicador,out idindicador))
                        idsIncluidos.Add(idindicador);
                }
            }

			List<gestorresumen> incluidos = new List<gestorresumen>();
			foreach (gestorresumen resumen in lista)
            {
                bool visible = true;
                // An empty campoVisualizacion means the summary is always visible.
                if(resumen.campoVisualizacion != "")
                    visible = gestor.ObtenerVisibilidad(resumen.campoVisualizacion);

                // A summary needs a field, a SQL case or an unbound expression and must be
                // visible; otherwise it appears in neither list.
                if ((!string.IsNullOrEmpty(resumen.campo) || !string.IsNullOrEmpty(resumen.caseSql) || !string.IsNullOrEmpty(resumen.expresionUnBound)) && visible)
				{
                    if (idsIncluidos.Contains(resumen.id))
						incluidos.Add(resumen);
					else
						Disponibles.Add(resumen);
				}
            }

			// Selected items follow the order stored in the dashboard string; ids that no longer
			// match an eligible summary are dropped.
			foreach (int id in idsIncluidos)
			{
				gestorresumen resumen = incluidos.FirstOrDefault(x => x.id == id);
				if(resumen != null)
					Seleccionados.Add(resumen);

			}
		}

		public override void GuardarDatos()
        {
            string seleccion = "";
            foreach (gestorresumen resumen in Seleccionados)
                seleccion += (seleccion != "" ? "|" : "") + Convert.ToString(resumen.id);

            if(dashboard != null)
            {
                dashboard.indicadores = seleccion;
                ServicioGestorConsultas.actualizarDashboard(instancia, dashboard);
            }
            else
            {
                // The new dashboard stays in the field, so a later save on this instance takes the
                // update branch.
                dashboard = new gestordashboard();
                dashboard.idconsulta = idConsultaActual;
                dashboard.idgrupo = idGrupoActual;
                dashboard.indicadores = seleccion;
                dashboard.veretiquetas = false;
                dashboard.columnas = "";
                dashboard.valoresgraficados = "";
                dashboard.dragcolumnas = "";
                ServicioGestorConsultas.crearDashboard(instancia, dashboard);
            }
        }
    }
}
