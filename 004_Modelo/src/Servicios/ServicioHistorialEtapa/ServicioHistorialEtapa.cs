using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.Servicios.ServicioHistorial;

namespace Modelo.Servicios.ServicioHistorialEtapa
{
    /// <summary>
    /// Stages of the opportunities' service tasks (combovalores oporcliserv / etapa), the time spent
    /// in each one (historialEtapa) and the report-field script built from the stages that measure
    /// time, in the same way as the appointment statuses (ServicioEstadosCita).
    /// </summary>
    public partial class ServicioHistorialEtapa
    {
        public const string TABLA_ETAPAS = "oporcliserv";
        public const string CAMPO_ETAPA = "etapa";
        /// <summary>
        /// {0} is replaced by the stage id; opor.id refers to the opportunity alias in the
        /// consuming report query.
        /// </summary>
        public const string PARTESQL_TEMPLATE = "(SELECT SUM(tiempo) FROM historialEtapa WHERE idEtapa = {0} AND idOpor = opor.id) as [ID_CAMPO_DINAMICO]";
        public const string CASESQL_TEMPLATE = "(SELECT SUM(tiempo) FROM historialEtapa WHERE idEtapa = {0} AND idOpor = opor.id)";
        public static readonly int idTipoGestor = (int)ModulosControl.Oportunidades + 1;
        public const int idGrupo = 1;

        /// <summary>
        /// Builds a time column and a total indicator for each stage that measures time, and
        /// removes the fields of the other stages and of the stages in idsEliminados (already
        /// deleted), then writes the script and triggers the version check.
        /// </summary>
        public void GenerarFicheroSQL(string instancia, int numEmpresa, List<int> idsEliminados)
        {
            DataTable etapas = Factorias.Servicios.ServicioComun.obtenerDatosComboValores(instancia, TABLA_ETAPAS, CAMPO_ETAPA);
            Func<DataRow, bool> mideTiempo = r => etapas.Columns.Contains("mideTiempo") && !(r["mideTiempo"] is DBNull) && Convert.ToInt16(r["mideTiempo"]) == 1;
            string querySQL = string.Empty;
            foreach (DataRow dr in etapas.AsEnumerable().Where(mideTiempo))
            {
                string campo = string.Format("Tiempo {0}", dr["valor"]);
                int idEtapa = Convert.ToInt32(dr["id"]);
                querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryColumnaCampoDinamico(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EtapaOportunidad, idTipoGestor, idGrupo, campo, TipoColumna.Time, idEtapa, null, string.Format(PARTESQL_TEMPLATE, idEtapa));
                querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryIndicadorCampoDinamico(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EtapaOportunidad, idTipoGestor, idGrupo, campo, TipoResumen.Tiempo, idEtapa, string.Format("SUM([{0}])", campo), string.Format(CASESQL_TEMPLATE, idEtapa));
            }
            List<int> idsEliminar = etapas.AsEnumerable().Where(r => !mideTiempo(r)).Select(r => Convert.ToInt32(r["id"])).ToList();
            if (idsEliminados != null)
                idsEliminar.AddRange(idsEliminados);
            querySQL += ServicioGestorConsultas.ServicioGestorConsultas.CrearQueryEliminarCampoDinamico(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EtapaOportunidad, idTipoGestor, idsEliminar, false, false, true);
            ServicioGestorConsultas.ServicioGestorConsultas.CrearFicheroScript(ServicioGestorConsultas.ServicioGestorConsultas.TipoCampoDinamico.EtapaOportunidad, idTipoGestor, querySQL);
            GestorContextoSinCache.VerificarVersionPropia(instancia, numEmpresa, 0, GestorContextoSinCache.origenScript.gestor);
        }
    }
}
