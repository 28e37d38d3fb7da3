/*
 * Stores task-assignment rules and applies them, with plain SQL on the company connection. Each
 * rule holds task types, stages, the stages counted against a limit, the limit and the candidate
 * users. Types and stages are stored as comma-separated text and users as '|'-separated ids.
 * RepartirTarea walks the rules, finds a pending task for each, picks a user under the limit and
 * writes that user onto the task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;

namespace Modelo.Servicios.ServicioRepartoAutomaticoTareas
{
    /// <summary>
    /// Reglas de reparto automático de tareas (tabla repartoAutomaticoTareas) y el reparto en sí.
    /// </summary>
    public class ServicioRepartoAutomaticoTareas
    {
        /// <summary>
        /// Shared by the list and the single search, so both return exactly the columns DesdeFila
        /// reads.
        /// </summary>
        private const string COLUMNAS = "id, tipos, etapas, etapasMaxTareas, numMaxTareas, usuarios";

        public DataTable ObtenerRepartoAutomaticoTareas(string instancia, int numEmpresa)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT " + COLUMNAS + " FROM repartoAutomaticoTareas ORDER BY id");
        }

        public repartoAutomaticoTareas BuscarRepartoAutomaticoTarea(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT " + COLUMNAS + " FROM repartoAutomaticoTareas WHERE id = @id", parametros);
            // An unknown id gives null.
            return tabla.Rows.Count > 0 ? DesdeFila(tabla.Rows[0]) : null;
        }

        public void CrearRepartoAutomaticoTareas(string instancia, int numEmpresa, repartoAutomaticoTareas reparto)
        {
            // No id is supplied; the INSERT sets only the five rule columns.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "INSERT INTO repartoAutomaticoTareas (tipos, etapas, etapasMaxTareas, numMaxTareas, usuarios) VALUES (@tipos, @etapas, @etapasMaxTareas, @numMaxTareas, @usuarios)",
                Parametros(reparto));
        }

        public void ActualizarRepartoAutomaticoTareas(string instancia, int numEmpresa, repartoAutomaticoTareas reparto)
        {
            List<Parametro> parametros = Parametros(reparto);
            // The id parameter is added after the five from Parametros; it selects the row and is
            // never written.
            parametros.Add(new Parametro(DbType.Int32, "id", reparto.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "UPDATE repartoAutomaticoTareas SET tipos = @tipos, etapas = @etapas, etapasMaxTareas = @etapasMaxTareas, numMaxTareas = @numMaxTareas, usuarios = @usuarios WHERE id = @id",
                parametros);
        }

        public void EliminarRepartoAutomaticoTareas(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "DELETE FROM repartoAutomaticoTareas WHERE id = @id", parametros);
        }

        /// <summary>
        /// Asigna la tarea sin trabajador más antigua que cumpla una regla (tipo y etapa) al primer
        /// trabajador de la regla, por orden, que tenga menos de numMaxTareas tareas en las etapas de
        /// límite. Devuelve su icodopor, o -1 si no se ha repartido ninguna; codsubusuAnterior es el
        /// trabajador que tenía antes (0 si ninguno).
        /// </summary>
        public int RepartirTarea(string instancia, int numEmpresa, int codusu, out int codsubusuAnterior, config configuracion)
        {
            codsubusuAnterior = 0;
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            // Rules are tried in id order, and the first one that produces an assignment ends the
            // call, so at most one task is assigned per call.
            foreach (DataRow filaRegla in ObtenerRepartoAutomaticoTareas(instancia, numEmpresa).Rows)
            {
                repartoAutomaticoTareas regla = DesdeFila(filaRegla);
                List<string> tipos = Lista(regla.tipos);
                List<string> etapas = Lista(regla.etapas);
                // Parts that are not numbers, or not above 0, are dropped: "3|x|0|5" gives [3, 5].
                // A rule with no valid user is skipped.
                List<int> usuarios = (regla.usuarios ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(u => { int v; return int.TryParse(u, out v) ? v : 0; }).Where(u => u > 0).ToList();
                if (usuarios.Count == 0)
                    continue;

                List<Parametro> parametros = new List<Parametro>();
                // Candidate tasks have the task type, icodusu null or 0, and a state other than
                // "Cerrada", ordered by dfecha and then icodopor. An empty type or stage list adds
                // no filter, so that rule matches any type or stage.
                string consulta = "SELECT TOP 1 icodopor, icodusu FROM oporcli WHERE ISNULL(tipoOportunidad, 0) = @tipoTarea AND ISNULL(icodusu, 0) = 0 " +
                                  "AND ISNULL(estado, '') <> 'Cerrada'" +
                                  FiltroLista("tipo", "tipo", tipos, parametros) + FiltroLista("etapa", "etapa", etapas, parametros) +
                                  " ORDER BY dfecha, icodopor";
                parametros.Add(new Parametro(DbType.Int32, "tipoTarea", (int)ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas));
                DataTable pendientes = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexion, consulta, parametros);
                if (pendientes.Rows.Count == 0)
                    continue;

                int icodopor = Convert.ToInt32(pendientes.Rows[0]["icodopor"]);
                // The cast to int? makes FirstOrDefault give null, not 0, when no user qualifies.
                // A missing or non-positive numMaxTareas means no limit, so the first user is
                // taken without counting. Example: with limit 3 and users [3, 5], where user 3 has
                // 3 open tasks in the limit stages and user 5 has 1, user 5 is chosen.
                int? trabajador = usuarios.Cast<int?>().FirstOrDefault(u => regla.numMaxTareas == null || regla.numMaxTareas <= 0
                    || ContarTareas(conexion, u.Value, Lista(regla.etapasMaxTareas)) < regla.numMaxTareas);
                // When every user of the rule is at the limit, the task stays unassigned and the
                // next rule is tried.
                if (trabajador == null)
                    continue;

                // Read before the update; a NULL value maps to 0, matching the query's
                // ISNULL(icodusu, 0) test.
                codsubusuAnterior = pendientes.Rows[0]["icodusu"] == DBNull.Value ? 0 : Convert.ToInt32(pendientes.Rows[0]["icodusu"]);
                List<Parametro> asignar = new List<Parametro>();
                asignar.Add(new Parametro(DbType.Int32, "icodusu", trabajador.Value));
                asignar.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "UPDATE oporcli SET icodusu = @icodusu WHERE icodopor = @icodopor", asignar);
                return icodopor;
            }
            // Also reached when the table holds no rules.
            return -1;
        }

        private static int ContarTareas(string conexion, int icodusu, List<string> etapas)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodusu", icodusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoTarea", (int)ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Tareas));
            // Counts the user's open tasks of the task type. With an empty stage list every stage
            // counts; otherwise only the limit stages count.
            string consulta = "SELECT COUNT(*) AS total FROM oporcli WHERE icodusu = @icodusu AND ISNULL(tipoOportunidad, 0) = @tipoTarea AND ISNULL(estado, '') <> 'Cerrada'" +
                              FiltroLista("etapa", "etapaLimite", etapas, parametros);
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(conexion, consulta, parametros);
            return tabla.Rows.Count > 0 ? Convert.ToInt32(tabla.Rows[0]["total"]) : 0;
        }

        private static string FiltroLista(string columna, string prefijo, List<string> valores, List<Parametro> parametros)
        {
            if (valores.Count == 0)
                return "";
            List<string> nombres = new List<string>();
            for (int i = 0; i < valores.Count; i++)
            {
                nombres.Add("@" + prefijo + i);
                parametros.Add(new Parametro(DbType.String, prefijo + i, valores[i]));
            }
            return " AND " + columna + " IN (" + string.Join(", ", nombres) + ")";
        }

        private static List<string> Lista(string valores)
        {
            // Removes double quotes, splits on commas, trims each part and drops empty parts. For
            // example, "A" (quoted), B, an empty part and C give A, B and C; null gives an empty
            // list.
            return (valores ?? "").Replace("\"", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
        }

        private static List<Parametro> Parametros(repartoAutomaticoTareas reparto)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tipos", reparto.tipos));
            parametros.Add(new Parametro(DbType.String, "etapas", reparto.etapas));
            parametros.Add(new Parametro(DbType.String, "etapasMaxTareas", reparto.etapasMaxTareas));
            // numMaxTareas is written as a 16-bit integer, matching the short? that DesdeFila
            // reads back.
            parametros.Add(new Parametro(DbType.Int16, "numMaxTareas", reparto.numMaxTareas));
            parametros.Add(new Parametro(DbType.String, "usuarios", reparto.usuarios));
            return parametros;
        }

        private static repartoAutomaticoTareas DesdeFila(DataRow fila)
        {
            // Text columns go through getNullableString. A NULL numMaxTareas stays null, which
            // RepartirTarea treats as no limit.
            return new repartoAutomaticoTareas
            {
                id = Convert.ToInt32(fila["id"]),
                tipos = FactoriaConexionSqlServer.getNullableString(fila["tipos"]),
                etapas = FactoriaConexionSqlServer.getNullableString(fila["etapas"]),
                etapasMaxTareas = FactoriaConexionSqlServer.getNullableString(fila["etapasMaxTareas"]),
                numMaxTareas = fila["numMaxTareas"] == DBNull.Value ? (short?)null : Convert.ToInt16(fila["numMaxTareas"]),
                usuarios = FactoriaConexionSqlServer.getNullableString(fila["usuarios"])
            };
        }
    }
}
