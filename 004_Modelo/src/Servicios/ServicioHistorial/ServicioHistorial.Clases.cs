/*
 * Builds a class occupancy table for one client. It groups the client's class enrolments by
 * expediente, loads each expediente's activity history through a SQL filter, and keeps only the
 * rows that match an enrolment. The course's places come from the expediente's campotipo1, and
 * each row gets its free places from that figure. All per-expediente tables are then merged into
 * one result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Clases (actuaciones de tipo tipoActuacion) de los expedientes a las que está apuntada la ficha icodcli
        /// como tipo (alumno, cliente o paciente), con las columnas del historial de expediente y las de ocupación:
        /// numPlazas (plazas del curso, campotipo1 del expediente), ocupacion ("ocupadas/plazas"), disponible y
        /// cursoCompleto. Sólo las de los usuarios de filtroUsuarios y los centros de filtroCentros, si se dan.
        /// </summary>
        public DataTable ObtenerActuacionesExpedienteDeClases(ContextoUsu contexto, int icodcli, tipoCliente tipo, List<int> filtroUsuarios, List<int> filtroCentros, string tipoActuacion)
        {
            // filtro starts with the activity-type condition bound as @tipoactu; user and centre
            // ids are joined as integers into IN lists, and a null or empty list adds no
            // condition.
            string filtro = " AND segexp.tipo = @tipoactu ";
            if (filtroUsuarios != null && filtroUsuarios.Count > 0)
                filtro += string.Format(" AND segexp.subusu IN ({0}) ", string.Join(",", filtroUsuarios));
            if (filtroCentros != null && filtroCentros.Count > 0)
                filtro += string.Format(" AND trabajador.idcentros IN ({0}) ", string.Join(",", filtroCentros));

            DataTable resultado = null;
            // Enrolments missing any of inumexp, iyear, dfechaact or linea are dropped before
            // grouping, because each one is needed either for the group key or for the row match
            // below.
            var cursos = FactoriaDAOs.SegexpAlumnosDaoSqlServer.ObtenerClasesCliente(contexto.instancia, contexto.numEmpresa, icodcli, tipo)
                .Where(c => c.inumexp.HasValue && c.iyear.HasValue && c.dfechaact.HasValue && c.linea.HasValue)
                .GroupBy(c => new { inumexp = c.inumexp.Value, iyear = c.iyear.Value });
            foreach (var curso in cursos)
            {
                expedien expediente = Factorias.Servicios.ServicioExpedientes.buscarExpediente(contexto.instancia, contexto.numEmpresa, curso.Key.inumexp, curso.Key.iyear, false);
                int plazas;
                // A missing expediente and a campotipo1 that is not an integer both give 0 places,
                // so disponible becomes 0 on every row of that course.
                if (expediente == null || !int.TryParse(expediente.campotipo1, out plazas))
                    plazas = 0;

                DataTable tabla = HistorialExpedientesDao.obtenerActuacionesExpediente(contexto.instancia, contexto.numEmpresa, curso.Key.inumexp, curso.Key.iyear, filtro,
                    tipoActuacion ?? "", plazas.ToString());
                if (!tabla.Columns.Contains("numPlazas")) tabla.Columns.Add("numPlazas", typeof(int));
                if (!tabla.Columns.Contains("disponible")) tabla.Columns.Add("disponible", typeof(int));

                // tabla.Select() returns an array of the rows taken before the loop, so removing
                // rows from tabla inside the loop does not disturb the iteration.
                foreach (DataRow fila in tabla.Select())
                {
                    DateTime dfechaact = Convert.ToDateTime(fila["dfechaact"]);
                    int linea = Convert.ToInt32(fila["linea"]);
                    if (!curso.Any(c => c.dfechaact.Value == dfechaact && c.linea.Value == linea))
                    {
                        tabla.Rows.Remove(fila);
                        continue;
                    }
                    int ocupadas;
                    // The occupied count is the text before the slash; for "7/20" ocupadas is 7,
                    // and if that part does not parse it stays 0. With 20 places disponible is 13,
                    // and Math.Max keeps it from going below 0.
                    int.TryParse(Convert.ToString(fila["ocupacion"]).Split('/')[0], out ocupadas);
                    fila["numPlazas"] = plazas;
                    fila["disponible"] = Math.Max(plazas - ocupadas, 0);
                }

                // The first table becomes the result and later ones are merged into it; when no
                // enrolment survives the filter, the method returns an empty DataTable rather than
                // null.
                if (resultado == null) resultado = tabla;
                else resultado.Merge(tabla);
            }
            return resultado ?? new DataTable();
        }
    }
}
