/*
 * Service layer for a task manager that works with task lists, tasks, per-task data, display
 * columns, column configuration, styles, groups and list-to-group links, for a given instancia and
 * numEmpresa. Nearly every public method forwards to one shared SQL Server DAO and turns the
 * returned DataTable rows into entity objects through private mappers. Tasks whose origen is "cli"
 * or "exp" are backed by client or file actuaciones, so edits to them go through ServicioHistorial
 * or dedicated DAO calls instead of the task's own data row. Reordering spaces the moved tasks
 * evenly between two decimal order values, once for the global order and once for the list-local
 * order. Most methods log any exception at ERROR level and rethrow it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs;
using Modelo.DAOs.GestorTareasDao;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Auxiliar;

namespace Modelo.Servicios.ServicioGestorTareas
{
    /// <summary>
    /// Holds no state of its own besides the DAO reference, so calls share only what the database
    /// holds; each method takes instancia and, in most cases, numEmpresa and passes them straight
    /// through to select the data set.
    /// </summary>
    public class ServicioGestorTareas
    {
        #region ListaTareas
        /// <summary>
        /// The DAO is taken from FactoriaDAOs when the service is constructed, and every method
        /// below uses this one reference.
        /// </summary>
        private GestorTareasDaoSqlServer GestorTareasDao = FactoriaDAOs.GestorTareasDAO;

        /// <summary>
        /// Returns whatever integer the DAO returns for the insert; crearTarea and the list/group
        /// methods below rely on such returned ids to link rows together. idGrupo may be null.
        /// </summary>
        public int crearListaTareas(string instancia, int numEmpresa, gestorlistatareas lista, int usuario, int? idGrupo)
        {
            // Each wrapper follows this pattern: the full exception text, stack included, is
            // recorded at ERROR level, then the bare throw rethrows the same exception with its
            // original stack, so callers still see the failure.
            try
            {
                return GestorTareasDao.crearListaTareas(instancia, numEmpresa, lista, usuario, idGrupo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Updates a list by id with only the name and the optional inumexp/iyear pair; nulls are
        /// passed through to the DAO as they are.
        /// </summary>
        public void actualizarListaTareas(string instancia, int numEmpresa, int idLista, string nombre, int? inumexp, int? iyear)
        {
            try
            {
                GestorTareasDao.actualizarListaTareas(instancia, numEmpresa, idLista, nombre, inumexp, iyear);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Overload that hands the whole gestorlistatareas entity to the DAO instead of single
        /// fields.
        /// </summary>
        public void actualizarListaTareas(string instancia, int numEmpresa, gestorlistatareas lista)
        {
            try
            {
                GestorTareasDao.actualizarListaTareas(instancia, numEmpresa, lista);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        public void borrarListaTareas(string instancia, int numEmpresa, int id)
        {
            try
            {
                GestorTareasDao.borrarListaTareas(instancia, numEmpresa, id);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Maps each row through obtenerInstanciaListaTareas; an empty table gives an empty list,
        /// never null.
        /// </summary>
        public List<gestorlistatareas> obtenerListaTareas(string instancia, int numEmpresa, int usuario)
        {
            try
            {
                List<gestorlistatareas> lista = new List<gestorlistatareas>();
                DataTable table = GestorTareasDao.obtenerListaTareas(instancia, numEmpresa, usuario);
                foreach (DataRow row in table.Rows)
                    lista.Add(obtenerInstanciaListaTareas(row));

                return lista;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Same mapping as obtenerListaTareas, with idGrupo passed to the DAO unchanged even when
        /// it is null.
        /// </summary>
        public List<gestorlistatareas> obtenerListaTareasPorGrupo(string instancia, int numEmpresa, int usuario, int? idGrupo)
        {
            try
            {
                List<gestorlistatareas> lista = new List<gestorlistatareas>();
                DataTable table = GestorTareasDao.obtenerListaTareasPorGrupo(instancia, numEmpresa, usuario, idGrupo);
                foreach (DataRow row in table.Rows)
                    lista.Add(obtenerInstanciaListaTareas(row));

                return lista;

            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Same row-to-entity mapping, fed by the DAO query for closed lists.
        /// </summary>
        public List<gestorlistatareas> obtenerListaTareasCerradas(string instancia, int numEmpresa, int usuario)
        {
            try
            {
                List<gestorlistatareas> lista = new List<gestorlistatareas>();
                DataTable table = GestorTareasDao.obtenerListaTareasCerradas(instancia, numEmpresa, usuario);
                foreach (DataRow row in table.Rows)
                    lista.Add(obtenerInstanciaListaTareas(row));

                return lista;

            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Only the first row is mapped; when the DAO returns no rows the result is null, and
        /// callers such as obtenerTareas by id depend on that list existing.
        /// </summary>
        public gestorlistatareas buscarListaTareas(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarListaTareas(instancia, numEmpresa, id);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaListaTareas(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Builds a gestorlistatareas from one row; nullable columns go through the
        /// FactoriaConexionSqlServer helpers, while id is cast directly and so has to be a non-null
        /// int.
        /// </summary>
        private gestorlistatareas obtenerInstanciaListaTareas(DataRow row)
        {
            gestorlistatareas lst = new gestorlistatareas();
            lst.id = (int)row["id"];
            lst.idConsulta = FactoriaConexionSqlServer.getNullableInt(row["idConsulta"]);
            lst.nombre = row["nombre"].ToString();
            // importar is read only when the result set carries that column, so queries without it
            // still map and leave importar at its default.
            if (row.Table.Columns.Contains("importar"))
                lst.importar = (bool)row["importar"];
            lst.inumexp = FactoriaConexionSqlServer.getNullableInt(row["inumexp"]);
            lst.iyear = FactoriaConexionSqlServer.getNullableInt(row["iyear"]);
            lst.filtroRealizada = FactoriaConexionSqlServer.getNullableInt(row["filtroRealizada"]);
            lst.filtroCampo = FactoriaConexionSqlServer.getNullableString(row["filtroCampo"]);
            lst.filtroValor = FactoriaConexionSqlServer.getNullableString(row["filtroValor"]);
            return lst;
        }
        #endregion

        #region Tareas
        /// <summary>
        /// The task row is inserted first because the link needs its new id; if vincularTarea
        /// throws, the exception propagates and nothing in this method reverts the insert already
        /// made.
        /// </summary>
        public int crearTarea(string instancia, int numEmpresa, gestortarea tarea, int idLista)
        {
            try
            {
                int idTarea = GestorTareasDao.crearTarea(instancia, numEmpresa, tarea);
                vincularTarea(instancia, numEmpresa, idLista, idTarea);
                return idTarea;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Links an existing task to a list; crearTarea calls this right after inserting, and it
        /// can also attach a task to further lists.
        /// </summary>
        public void vincularTarea(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            try
            {
                GestorTareasDao.vincularTarea(instancia, numEmpresa, idLista, idTarea);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Writes the whole gestortarea; guardarTarea and reordenarTareasGeneral load a task,
        /// change fields in memory and then call this to persist all of them.
        /// </summary>
        public void actualizarTarea(string instancia, int numEmpresa, gestortarea tarea)
        {
            try
            {
                GestorTareasDao.actualizarTarea(instancia, numEmpresa, tarea);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Takes both the list id and the task id, so the DAO gets the list context along with the
        /// task.
        /// </summary>
        public void borrarTarea(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            try
            {
                GestorTareasDao.borrarTarea(instancia, numEmpresa, idLista, idTarea);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Plain entity listing of a list's tasks, mapped row by row with obtenerInstanciaTarea.
        /// </summary>
        public List<gestortarea> obtenerTareas(string instancia, int numEmpresa, int idLista)
        {
            try
            {
                List<gestortarea> lista = new List<gestortarea>();
                DataTable table = GestorTareasDao.obtenerTareas(instancia, numEmpresa, idLista);
                foreach (DataRow row in table.Rows)
                    lista.Add(obtenerInstanciaTarea(row));

                return lista;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Resolves the list by id and delegates to the entity overload; the list must exist, since
        /// buscarListaTareas returns null for an unknown id and the overload reads lista.id at
        /// once.
        /// </summary>
        public DataTable obtenerTareas(string instancia, int numEmpresa, int idLista, int usuario, bool filtrar, string lado)
        {
            gestorlistatareas lista = buscarListaTareas(instancia, numEmpresa, idLista);
            return obtenerTareas(instancia, numEmpresa, lista, usuario, filtrar, lado);
        }

        /// <summary>
        /// Builds the grid data for a list: the user's columns are sorted into extension columns,
        /// base-query expressions and outer-query expressions, filters are collected as SQL
        /// fragments with parameters, the DAO runs the query, and extension values are then merged
        /// into the returned table in memory.
        /// </summary>
        public DataTable obtenerTareas(string instancia, int numEmpresa, gestorlistatareas lista, int usuario, bool filtrar, string lado)
        {
            try
            {
                // Column visibility here already combines the stored flag with
                // Metadatos.obtenerVisibilidad, as obtenerListaColumnas does.
                List<gestortareacolumna> columnas = obtenerListaColumnas(instancia, numEmpresa, lista.id, usuario, lado);

                List<gestortareacolumna> columnasExtension = new List<gestortareacolumna>();
                List<string> columnasQueryBase = new List<string>();
                List<string> columnasQueryExterna = new List<string>();
                // "descripcion" counts as a valid filter field even when no column names it; any
                // other filtroCampo must match the campoTexto of a visible column found in the
                // loop below.
                bool filtroEncontrado = lista.filtroCampo == "descripcion";

                foreach (gestortareacolumna col in columnas)
                {
                    // Hidden columns add no SQL and cannot enable the text filter.
                    if (!col.visible)
                        continue;

                    // A saved filter on a column this user does not see is thus ignored, not
                    // applied against a field missing from the select.
                    if (lista.filtroCampo == col.campoTexto)
                        filtroEncontrado = true;

                    string sql = col.sql;

                    // origenDato decides where a column's value comes from; the string is compared
                    // case-sensitively, so any other spelling falls into the default branch.
                    switch (col.origenDato)
                    {
                        case "EXTENSION":
                            columnasExtension.Add(col);
                            break;
                        case "CONSULTA":
                            // Without custom sql the default expression takes the field from
                            // segcli, then segexp, then the extension table. For campoClave
                            // "importe" it yields isnull(segcli.importe, isnull(segexp.importe,
                            // isnull((select dato from gestortareaextension where columna like
                            // 'importe' and idTarea = t.id), NULL))) as importe, so the base query
                            // must expose the aliases segcli, segexp and t.
                            if (string.IsNullOrEmpty(sql))
                                sql = string.Format("isnull(segcli.{0}, isnull(segexp.{0}, isnull((select dato from gestortareaextension where columna like '{0}' and idTarea = t.id), NULL))) as {0}", col.campoClave);
                            columnasQueryBase.Add(sql);
                            break;
                        case "CONSULTA_EXTERNA":
                            // The default outer expression uses the field already present in the
                            // outer query and falls back to the extension table row for the same
                            // task, aliased to campoClave.
                            if (string.IsNullOrEmpty(sql))
                                sql = string.Format("isnull({0}, (select dato from gestortareaextension where columna like '{0}' and idTarea = t.id)) as {0}", col.campoClave);
                            columnasQueryExterna.Add(sql);
                            break;
                        default:
                            // Columns of any other origin add an expression only when they carry
                            // their own sql; otherwise they contribute nothing to the query.
                            if (!string.IsNullOrEmpty(sql))
                                columnasQueryExterna.Add(sql);
                            break;
                    }
                }

                // Each key is the literal SQL condition and its value the bound parameter; keys
                // must be distinct, as Dictionary.Add throws on a repeat, which the three distinct
                // conditions below satisfy.
                Dictionary<string, Parametro> filtros = new Dictionary<string, Parametro>();
                if (filtrar)
                    filtros.Add("subusu = @subusu", new Parametro(DbType.Int32, "subusu", usuario));
                // filtroRealizada 1 selects realizada = 0 and any value above 1 selects realizada
                // = 1; null or 0 adds no condition.
                if (lista.filtroRealizada != null && lista.filtroRealizada > 0)
                    filtros.Add("realizada = @realizada", new Parametro(DbType.Int32, "realizada", lista.filtroRealizada == 1 ? 0 : 1));
                // filtroCampo serves both as the column name and as the parameter name, so
                // filtroCampo "descripcion" with filtroValor "abc" becomes "descripcion like
                // @descripcion" bound to "%abc%". Both strings must be non-empty and the field
                // found above.
                if (!string.IsNullOrEmpty(lista.filtroCampo) && !string.IsNullOrEmpty(lista.filtroValor) && filtroEncontrado)
                {
                    filtros.Add(string.Format("{0} like @{0}", lista.filtroCampo), new Parametro(DbType.String, lista.filtroCampo, "%" + lista.filtroValor + "%"));
                }



                // The DAO gets both expression lists and the filter set; extension columns are not
                // in the query and are added afterwards.
                DataTable table = GestorTareasDao.obtenerDatosTareas(instancia, numEmpresa, lista.id, usuario, columnasQueryBase, columnasQueryExterna, filtros);

                // When there are no extension columns the DAO table is returned as it is.
                return obtenerExtensionDatosTareas(instancia, numEmpresa, lista.id, table, columnasExtension);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Turns the extension rows of one task into a columna-to-dato map; a repeated columna in
        /// the rows would make Add throw.
        /// </summary>
        public Dictionary<string, string> obtenerExtensiones(string instancia, int numEmpresa, int idTarea)
        {
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                DataTable table = GestorTareasDao.obtenerExtensiones(instancia, numEmpresa, idTarea);
                foreach (DataRow row in table.Rows)
                    dic.Add(row["columna"].ToString(), row["dato"].ToString());

                return dic;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Adds one string column per extension column to datosBase and fills it from the list's
        /// extension rows, matching rows by task id; datosBase is changed in place and the same
        /// instance is returned.
        /// </summary>
        public DataTable obtenerExtensionDatosTareas(string instancia, int numEmpresa, int idLista, DataTable datosBase, List<gestortareacolumna> columnas)
        {
            // Returns early so no extension query runs when no extension column is visible.
            if (columnas.Count == 0)
                return datosBase;
            else
            {
                DataTable extensiones = GestorTareasDao.obtenerExtensionDatosTareas(instancia, numEmpresa, idLista);
                Dictionary<int, DataRow> dic = new Dictionary<int, DataRow>();
                // The added column names must not already exist in datosBase, otherwise
                // DataColumnCollection.Add throws.
                foreach (gestortareacolumna col in columnas)
                    datosBase.Columns.Add(col.campoClave, typeof(string));

                // The id lookup requires an int "id" column with unique values in datosBase, since
                // Dictionary.Add throws on a repeated key.
                foreach (DataRow row in datosBase.Rows)
                    dic.Add((int)row["id"], row);

                foreach (DataRow row in extensiones.Rows)
                {
                    int idTarea = (int)row["idTarea"];
                    string columna = row["columna"].ToString();
                    // Extension rows for tasks not present in the filtered base result are
                    // skipped.
                    if (!dic.ContainsKey(idTarea))
                        continue;

                    // Extension rows for columns not added above are skipped.
                    if (!datosBase.Columns.Contains(columna))
                        continue;

                    // Writes into the DataRow held in the lookup, which is the row inside
                    // datosBase, so the change shows in the returned table; a later row for the
                    // same task and column overwrites an earlier one.
                    dic[idTarea][columna] = row["dato"].ToString();
                }

                return datosBase;
            }
        }

        /// <summary>
        /// Returns a fixed array of six note slots; each slot stays null unless the DAO returns
        /// exactly one row.
        /// </summary>
        public string[] obtenerNotasTarea(string instancia, int numEmpresa, int id)
        {
            try
            {
                // Six slots line up with the fields notas to notas6 that actualizarNotas and
                // buscarDatosTarea handle.
                string[] notas = new string[6];
                DataTable table = GestorTareasDao.obtenerNotasTarea(instancia, numEmpresa, id);
                // Values are copied by column position, so the query's column order decides which
                // slot receives which note.
                if (table.Rows.Count == 1)
                {
                    for(int i = 0; i < table.Columns.Count; i++)
                        notas[i] = FactoriaConexionSqlServer.getNullableString(table.Rows[0][i]);
                }
                return notas;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Looks a task up by its id alone; the first row is mapped and null means not found, which
        /// the update methods below treat as nothing to do.
        /// </summary>
        public gestortarea buscarTarea(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTarea(instancia, numEmpresa, id);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Looks the task up within a list; its row can carry ordenlocal, which
        /// reordenarTareasLocal reads.
        /// </summary>
        public gestortarea buscarTarea(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTarea(instancia, numEmpresa, idLista, idTarea);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Finds the task tied to a client actuacion by client code, line and date; null when there
        /// is none.
        /// </summary>
        public gestortarea buscarTarea(string instancia, int numEmpresa, int codcli, int linea, DateTime fecha)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTarea(instancia, numEmpresa, codcli, linea, fecha);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Finds the task tied to a file actuacion by file code, year, line and date; null when
        /// there is none.
        /// </summary>
        public gestortarea buscarTarea(string instancia, int numEmpresa, int codexp, int iyear, int linea, DateTime fecha)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTarea(instancia, numEmpresa, codexp, iyear, linea, fecha);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Neighbour before the given task in the global order; reordenarTareasGeneral uses it as
        /// the lower bound when inserting before.
        /// </summary>
        public gestortarea buscarTareaAnterior(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTareaAnterior(instancia, numEmpresa, id);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Neighbour after the given task in the global order; null when the task is the last,
        /// which makes reordering fall back to buscarUltimaTarea.
        /// </summary>
        public gestortarea buscarTareaSiguiente(string instancia, int numEmpresa, int id)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTareaSiguiente(instancia, numEmpresa, id);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// List-scoped neighbour before the task, feeding the ordenlocal bounds in
        /// reordenarTareasLocal.
        /// </summary>
        public gestortarea buscarTareaAnterior(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTareaAnterior(instancia, numEmpresa, idLista, idTarea);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// List-scoped neighbour after the task; null means the task is the last in that list.
        /// </summary>
        public gestortarea buscarTareaSiguiente(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarTareaSiguiente(instancia, numEmpresa, idLista, idTarea);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Last task in the global order; its orden sets the upper bound when moving tasks after
        /// the final one.
        /// </summary>
        public gestortarea buscarUltimaTarea(string instancia, int numEmpresa)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarUltimaTarea(instancia, numEmpresa);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Last task of one list, used for the ordenlocal upper bound.
        /// </summary>
        public gestortarea buscarUltimaTarea(string instancia, int numEmpresa, int idLista)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarUltimaTarea(instancia, numEmpresa, idLista);
                if (table.Rows.Count > 0)
                    return obtenerInstanciaTarea(table.Rows[0]);
                else
                    return null;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Maps a task row; id, orden and porciento are cast directly, so those columns must be
        /// non-null of type int and decimal.
        /// </summary>
        public gestortarea obtenerInstanciaTarea(DataRow row)
        {
            gestortarea tar = new gestortarea();
            tar.id = (int)row["id"];
            tar.idPadre = FactoriaConexionSqlServer.getNullableInt(row["idPadre"]);
            tar.origen = FactoriaConexionSqlServer.getNullableString(row["origen"]);
            tar.codcli = FactoriaConexionSqlServer.getNullableInt(row["codcli"]);
            tar.codexp = FactoriaConexionSqlServer.getNullableInt(row["codexp"]);
            tar.yearexp = FactoriaConexionSqlServer.getNullableInt(row["yearexp"]);
            tar.fechaActu = FactoriaConexionSqlServer.getNullableDateTime(row["fechaActu"]);
            tar.lineaActu = FactoriaConexionSqlServer.getNullableInt(row["lineaActu"]);
            tar.orden = (decimal)row["orden"];
            tar.porciento = (decimal)row["porciento"];
            tar.fechaEstimada = FactoriaConexionSqlServer.getNullableDateTime(row["fechaEstimada"]);
            // When the row has no ordenlocal column, or holds DBNull, the lookup or cast throws
            // and the empty catch leaves ordenlocal at its default, so rows from queries outside a
            // list still map.
            try
            {
                tar.ordenlocal = (decimal)row["ordenlocal"];
            }
            catch { }

            return tar;
        }

        /// <summary>
        /// Marks a task done or not done, writing to the actuacion for "cli" and "exp" tasks and to
        /// the task's own data otherwise; an unknown id returns without doing anything.
        /// </summary>
        public void actualizarRealizacion(string instancia, int numEmpresa, int id, bool realizada, DateTime? fechaRealizada)
        {
            try
            {
                gestortarea tarea = buscarTarea(instancia, numEmpresa, id);
                if (tarea == null)
                    return;

                // origen is compared exactly; only the strings "cli" and "exp" route to
                // ServicioHistorial.
                if (tarea.origen == "cli")
                {
                    segcli actuacion = buscarActuacionCliente(instancia, numEmpresa, tarea);
                    // acturealizada is stored as a short, 1 for done and 0 for not done.
                    actuacion.acturealizada = (short)(realizada ? 1 : 0);
                    actuacion.fecharealizacion = fechaRealizada;

                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actuacion, null, false, false, null);
                }
                else if (tarea.origen == "exp")
                {
                    segexp actuacion = buscarActuacionExpediente(instancia, numEmpresa, tarea);
                    actuacion.acturealizada = (short)(realizada ? 1 : 0);
                    actuacion.fecharealizacion = fechaRealizada;

                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, actuacion, null, false, false, null);
                }
                else
                {
                    // Tasks with any other origen, including null, keep completion on their own
                    // record.
                    GestorTareasDao.actualizarRealizacionTarea(instancia, numEmpresa, tarea.id, realizada, fechaRealizada);
                }

                // Marking done sets porciento to 100 for every origen; marking not done leaves
                // porciento as it was.
                if (realizada)
                    GestorTareasDao.actualizarPorcientoTarea(instancia, numEmpresa, tarea.id, 100);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Sets one of six notes chosen by indice 0 to 5, mapping to notas up to notas6; an unknown
        /// task id returns early.
        /// </summary>
        public void actualizarNotas(string instancia, int numEmpresa, int id, string nota, int indice)
        {
            try
            {
                gestortarea tarea = buscarTarea(instancia, numEmpresa, id);
                if (tarea == null)
                    return;

                string notas = "";
                // For tasks that are neither "cli" nor "exp" this fresh segcli only gives the
                // switch a target; the note then goes to the DAO by column name.
                IActuacion actuacion = new segcli();
                if (tarea.origen == "cli")
                    actuacion = buscarActuacionCliente(instancia, numEmpresa, tarea);
                else if (tarea.origen == "exp")
                    actuacion = buscarActuacionExpediente(instancia, numEmpresa, tarea);

                // An indice outside 0 to 5 matches no case, so notas stays an empty string and no
                // actuacion field is set.
                switch (indice)
                {
                    case 0:
                        actuacion.notas = nota;
                        notas = "notas";
                        break;
                    case 1:
                        actuacion.notas2 = nota;
                        notas = "notas2";
                        break;
                    case 2:
                        actuacion.notas3 = nota;
                        notas = "notas3";
                        break;
                    case 3:
                        actuacion.notas4 = nota;
                        notas = "notas4";
                        break;
                    case 4:
                        actuacion.notas5 = nota;
                        notas = "notas5";
                        break;
                    case 5:
                        actuacion.notas6 = nota;
                        notas = "notas6";
                        break;
                }

                // The cast matches how the actuacion was loaded above, since the same origen test
                // picked segcli or segexp.
                if (tarea.origen == "cli")
                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, (segcli)actuacion, null, false, false, null);
                else if (tarea.origen == "exp")
                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, (segexp)actuacion, null, false, false, null);
                else
                    GestorTareasDao.actualizarNotasTarea(instancia, numEmpresa, tarea.id, nota, notas);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Changes a task's description, on the actuacion's sactuacion for "cli" or "exp" and on
        /// the task data otherwise; an unknown id is ignored.
        /// </summary>
        public void actualizarDescripcion(string instancia, int numEmpresa, int id, string descripcion)
        {
            try
            {
                gestortarea tarea = buscarTarea(instancia, numEmpresa, id);
                if (tarea == null) return;

                if (tarea.origen == "cli")
                {
                    segcli actuacion = buscarActuacionCliente(instancia, numEmpresa, tarea);
                    actuacion.sactuacion = descripcion;

                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actuacion, null, false, false, null);
                }
                else if (tarea.origen == "exp")
                {
                    segexp actuacion = buscarActuacionExpediente(instancia, numEmpresa, tarea);
                    actuacion.sactuacion = descripcion;

                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, actuacion, null, false, false, null);
                }
                else
                {
                    GestorTareasDao.actualizarDescripcionTarea(instancia, numEmpresa, tarea.id, descripcion);
                }
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Moves a linked actuacion to a new date by passing fecha to ServicioHistorial; null tasks
        /// and tasks of any other origen return without changes.
        /// </summary>
        public void actualizarFechaActuacion(string instancia, int numEmpresa, gestortarea tarea, DateTime fecha)
        {
            try
            {
                // && binds tighter than ||, so this reads tarea == null || (origen is neither
                // "cli" nor "exp"); after it, the else below only sees "exp".
                if (tarea == null || tarea.origen != "cli" && tarea.origen != "exp") return;

                if (tarea.origen == "cli")
                {
                    segcli actuacionCli = buscarActuacionCliente(instancia, numEmpresa, tarea);
                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actuacionCli, fecha, false, false, null);
                }
                else
                {
                    segexp actuacionExp = buscarActuacionExpediente(instancia, numEmpresa, tarea);
                    Modelo.Factorias.Servicios.ServicioHistorial.actualizarActuacionExpediente(instancia, numEmpresa, actuacionExp, fecha, false, false, null);
                }
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Needs codcli, fechaActu and lineaActu set on the task; the casts and .Value throw when
        /// any of them is null.
        /// </summary>
        private segcli buscarActuacionCliente(string instancia, int numEmpresa, gestortarea tarea)
        {
            try
            {
                return Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(instancia, numEmpresa, tarea.codcli.Value, (DateTime)tarea.fechaActu, (int)tarea.lineaActu, true, false);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Needs codexp, yearexp, fechaActu and lineaActu set; .Value throws on a missing one.
        /// </summary>
        private segexp buscarActuacionExpediente(string instancia, int numEmpresa, gestortarea tarea)
        {
            try
            {
                return Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, tarea.codexp.Value, tarea.yearexp.Value, tarea.fechaActu.Value, tarea.lineaActu.Value, true, false);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Stores a new global order and parent for one task.
        /// </summary>
        public void actualizarPosicion(string instancia, int numEmpresa, int idTarea, decimal orden, int? idPadre)
        {
            try
            {
                GestorTareasDao.actualizarPosicion(instancia, numEmpresa, idTarea, orden, idPadre);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Stores the order of a task inside one list, separate from the global orden.
        /// </summary>
        public void actualizarOrdenLocal(string instancia, int numEmpresa, int idLista, int idTarea, decimal orden)
        {
            try
            {
                GestorTareasDao.actualizarOrdenLocal(instancia, numEmpresa, idLista, idTarea, orden);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Moves the tasks in dicTareas next to idTarea, before or after it by siguiente, in both
        /// the global and the list order, then applies valores to each moved task; each dictionary
        /// value says whether that task takes idPadre as its new parent.
        /// </summary>
        public void reordenarTareas(string instancia, int numEmpresa, int idLista, int idTarea, int? idPadre, Dictionary<int, bool> dicTareas, bool siguiente, Dictionary<gestortareacolumna, object> valores)
        {
            // The anchor task is removed so it is never placed relative to itself; this changes
            // the caller's dictionary.
            dicTareas.Remove(idTarea);

            // Tasks are looked up again by id so the reorder works on current database values; the
            // dictionary is keyed by these objects, so the same objects move through all three
            // steps.
            Dictionary<gestortarea, bool> dicTareasPorTarea = new Dictionary<gestortarea, bool>();
            foreach (int id in dicTareas.Keys)
            {
                gestortarea tarea = buscarTarea(instancia, numEmpresa, id);
                dicTareasPorTarea.Add(tarea, dicTareas[id]);
            }

            // The global step runs first and writes orden and idPadre into these objects, which
            // actualizarValores later sees.
            reordenarTareasGeneral(instancia, numEmpresa, idTarea, idPadre, dicTareasPorTarea, siguiente);
            reordenarTareasLocal(instancia, numEmpresa, idLista, idTarea, dicTareasPorTarea, siguiente);
            // Values are applied only to the moved tasks, not to the anchor.
            actualizarValores(instancia, numEmpresa, dicTareasPorTarea.Keys.ToList(), valores);
        }

        /// <summary>
        /// For every task and every writable column, routes the value to the place it is stored,
        /// based on the task's origen and the column's origenDato.
        /// </summary>
        private void actualizarValores(string instancia, int numEmpresa, List<gestortarea> tareas, Dictionary<gestortareacolumna, object> valores)
        {
            foreach(gestortarea tarea in tareas)
            {
                foreach(gestortareacolumna col in valores.Keys)
                {
                    // Read-only columns are skipped for every task.
                    if (col.sololectura)
                        continue;

                    // Non-actuacion tasks: DATO fields go to the task data row, TAREA fields to
                    // the task row, everything else to the extension table.
                    if (tarea.origen != "cli" && tarea.origen != "exp")
                    {
                        switch (col.origenDato)
                        {
                            case "DATO":
                                guardarDato(instancia, numEmpresa, tarea.id, col, valores[col]);
                                break;
                            case "TAREA":
                                guardarTarea(instancia, numEmpresa, tarea.id, col, valores[col]);
                                break;
                            default:
                                guardarExtension(instancia, numEmpresa, tarea.id, col, valores[col]);
                                break;
                        }
                    }
                    else
                    {
                        // A date change on an actuacion moves the actuacion itself, so it is
                        // handled apart from ordinary column updates.
                        if (col.campoClave == "dfechaact")
                        {
                            DateTime nuevaFecha = Convert.ToDateTime(valores[col]).Date;
                            actualizarFechaActuacion(instancia, numEmpresa, tarea, nuevaFecha);
                            // The in-memory task now carries the new date, so later columns in
                            // this loop locate the actuacion by its moved date; columns handled
                            // before this one used the old date.
                            tarea.fechaActu = nuevaFecha;
                        }
                        else
                        {
                            // Other columns are written straight to the client or file actuacion
                            // by campoClave.
                            if (tarea.origen == "cli")
                                actualizarActuacionCliente(instancia, numEmpresa, tarea, col, valores[col]);
                            else if (tarea.origen == "exp")
                                actualizarActuacionExpediente(instancia, numEmpresa, tarea, col, valores[col]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a column value to the extension table, one row per sub-field, formatted with the
        /// column's formato; each row is updated if it exists and created if not.
        /// </summary>
        private void guardarExtension(string instancia, int numEmpresa, int idTarea, gestortareacolumna columna, object valor)
        {
            try
            {
                // A campoClave such as "a|b" splits into two fields, each saved as its own
                // extension row.
                Dictionary<string, object> dicDetalle = desglosarValores(columna.campoClave, valor);
                foreach (string campo in dicDetalle.Keys)
                {
                    string valorDetalle = Metadatos.formatearValor(dicDetalle[campo], columna.formato);
                    // The existence check and the write are two separate DAO calls made per field.
                    if (GestorTareasDao.existeExtensionDatosTarea(instancia, numEmpresa, idTarea, campo))
                        GestorTareasDao.actualizarExtensionDatosTarea(instancia, numEmpresa, idTarea, campo, valorDetalle);
                    else
                        GestorTareasDao.crearExtensionDatosTarea(instancia, numEmpresa, idTarea, campo, valorDetalle);
                }
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Loads the task's data row, changes only the field named by campoClave and writes the
        /// whole row back.
        /// </summary>
        private void guardarDato(string instancia, int numEmpresa, int idTarea, gestortareacolumna columna, object valor)
        {
            try
            {
                gestortareadatos datos = buscarDatosTarea(instancia, numEmpresa, idTarea);
                int usuario = 0;
                DateTime fecha;

                // Matched in lower case, so "SubUsu" and "subusu" both hit this case; any other
                // field leaves datos unchanged but it is still written back.
                switch (columna.campoClave.ToLower())
                {
                    case "subusu":
                        // A null, DBNull or non-numeric value stores user 0; for example "12"
                        // stores 12 and "abc" stores 0.
                        if (valor is DBNull || valor == null || !int.TryParse(valor.ToString(), out usuario))
                            usuario = 0;

                        datos.subusu = usuario;
                        break;
                    case "fecharealizada":
                        DateTime? fechaRealizada = null;
                        // A value that is null, DBNull or does not parse as a date clears
                        // fechaRealizada to null.
                        if (!(valor is DBNull) && valor != null && DateTime.TryParse(valor.ToString(), out fecha))
                            fechaRealizada = fecha;

                        datos.fechaRealizada = fechaRealizada;
                        break;
                }

                // Writes the whole gestortareadatos row, including fields this call did not
                // change.
                actualizarDatosTarea(instancia, numEmpresa, datos);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Loads the task, applies the date for a dfechaact column and writes the full task back
        /// through actualizarTarea.
        /// </summary>
        private void guardarTarea(string instancia, int numEmpresa, int idTarea, gestortareacolumna columna, object valor)
        {
            try
            {
                gestortarea tarea = buscarTarea(instancia, numEmpresa, idTarea);
                // DateTime.Today is only an initial value; TryParse overwrites fecha, and
                // fechaActu changes only on a successful parse.
                DateTime fecha = DateTime.Today;
                switch (columna.campoClave.ToLower())
                {
                    case "dfechaact":
                        // An unparsable or empty value leaves fechaActu as it was.
                        if (!(valor is DBNull) && valor != null && DateTime.TryParse(valor.ToString(), out fecha))
                            tarea.fechaActu = fecha;
                        break;
                }

                // The task is written back even when no field changed, such as for an unmatched
                // campoClave.
                actualizarTarea(instancia, numEmpresa, tarea);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Single-value overload wrapping the column and value in a one-entry dictionary for the
        /// batch overload.
        /// </summary>
        public void actualizarActuacionExpediente(string instancia, int numEmpresa, gestortarea tarea, gestortareacolumna columna, object valor)
        {
            Dictionary<gestortareacolumna, object> dicValores = new Dictionary<gestortareacolumna, object>();
            dicValores.Add(columna, valor);
            actualizarActuacionExpediente(instancia, numEmpresa, tarea, dicValores);
        }

        /// <summary>
        /// Collects the writable columns as DatoActuacion items and sends them in one DAO call
        /// keyed by file code, year, line and date.
        /// </summary>
        public void actualizarActuacionExpediente(string instancia, int numEmpresa, gestortarea tarea, Dictionary<gestortareacolumna, object> dicValores)
        {
            List<DatoActuacion> datos = new List<DatoActuacion>();
            foreach (gestortareacolumna col in dicValores.Keys)
            {
                if (col.sololectura)
                    continue;

                // DBType is cast to System.Data.DbType, so the column's stored number must be a
                // DbType value.
                DatoActuacion dato = new DatoActuacion(col.campoClave, (DbType)col.DBType, dicValores[col]);
                datos.Add(dato);
            }

            try
            {
                GestorTareasDao.actualizarActuacionExpediente(instancia, numEmpresa, tarea.codexp.Value, tarea.yearexp.Value, tarea.lineaActu.Value, tarea.fechaActu.Value, datos);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Unlike the file variant, each sub-field is sent as its own DAO call, all sharing the
        /// column's DBType.
        /// </summary>
        private void actualizarActuacionCliente(string instancia, int numEmpresa, gestortarea tarea, gestortareacolumna columna, object valor)
        {
            try
            {
                Dictionary<string, object> dicDetalle = desglosarValores(columna.campoClave, valor);
                foreach (string campo in dicDetalle.Keys)
                    GestorTareasDao.actualizarActuacionCliente(instancia, numEmpresa, tarea.codcli.Value, tarea.lineaActu.Value, tarea.fechaActu.Value, campo, (DbType)columna.DBType, dicDetalle[campo]);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Splits a composite key into field-to-value pairs: for "a|b" with valor new object[]{1,
        /// 2} it returns {a: 1, b: 2}.
        /// </summary>
        private Dictionary<string, object> desglosarValores(string campoClave, object valor)
        {
            Dictionary<string, object> dicDetalle = new Dictionary<string, object>();
            // A key without a pipe maps the whole value to that single field.
            if (campoClave.IndexOf('|') >= 0)
            {
                string[] campos = campoClave.Split('|');
                // For a composite key, valor must be an object[] with at least as many items as
                // fields, else the cast or index throws.
                object[] valoresDetalle = (object[])valor;
                for (int i = 0; i < campos.Length; i++)
                    dicDetalle.Add(campos[i], valoresDetalle[i]);
            }
            else
                dicDetalle.Add(campoClave, valor);

            return dicDetalle;
        }

        /// <summary>
        /// Spaces the tasks evenly between the anchor's orden and its neighbour's, in dictionary
        /// key order, and writes each task with its new orden and, where flagged, the new parent.
        /// </summary>
        private void reordenarTareasGeneral(string instancia, int numEmpresa, int idTarea, int? idPadre, Dictionary<gestortarea, bool> dicTareas, bool siguiente)
        {
            List<gestortarea> tareas = dicTareas.Keys.ToList();

            // With no tasks to move nothing is looked up or written.
            if (tareas.Count == 0)
                return;

            gestortarea tarea = buscarTarea(instancia, numEmpresa, idTarea);
            // The neighbour is taken on the side the tasks are inserted: the next one when
            // siguiente is true, the previous one otherwise.
            gestortarea tareaPar = siguiente ? buscarTareaSiguiente(instancia, numEmpresa, idTarea) : buscarTareaAnterior(instancia, numEmpresa, idTarea);
            // After the anchor the range starts at its orden; before it the range ends at its
            // orden, with 0 as the lower bound when no previous task exists.
            decimal ordenInicio = siguiente ? tarea.orden : 0;
            decimal ordenFinal = siguiente ? 0 : tarea.orden;

            // A found neighbour closes the range on the other side.
            if (tareaPar != null)
            {
                if (siguiente)
                    ordenFinal = tareaPar.orden;
                else
                    ordenInicio = tareaPar.orden;
            }
            else
            {
                // With no next task the upper bound becomes one past the ceiling of the last
                // task's orden: a last orden of 7.4 gives 9, and no tasks at all gives 1.
                if (siguiente)
                {
                    gestortarea ultima = buscarUltimaTarea(instancia, numEmpresa);
                    if (ultima != null)
                        ordenFinal = Math.Ceiling(ultima.orden) + 1;
                    else
                        ordenFinal = 1;
                }
            }

            // An empty or inverted range cannot hold new values, so it is refused; inserting
            // before a first task whose orden is 0 hits this.
            if (ordenInicio >= ordenFinal)
                throw new Exception("Ha ocurrido un fallo grave en el sistema de ordenación general de tareas");

            // For anchor 3, next 4 and three tasks the step is (4 - 3) / 4 = 0.25, giving 3.25,
            // 3.5 and 3.75, all strictly inside the range.
            decimal intervalo = (ordenFinal - ordenInicio) / (tareas.Count + 1);

            for (int i = 0; i < tareas.Count; i++)
            {
                gestortarea t = tareas[i];
                // The new orden is also kept on the shared object, which actualizarValores later
                // receives.
                t.orden = ordenInicio + intervalo * (i + 1);
                // Only tasks flagged true take the new parent; the others keep their idPadre.
                if (dicTareas[tareas[i]])
                    t.idPadre = idPadre;
                actualizarTarea(instancia, numEmpresa, t);
            }
        }

        /// <summary>
        /// Same spacing as the general reorder but on ordenlocal within one list, stored through
        /// actualizarOrdenLocal instead of a full task update.
        /// </summary>
        private void reordenarTareasLocal(string instancia, int numEmpresa, int idLista, int idTarea, Dictionary<gestortarea, bool> dicTareas, bool siguiente)
        {
            gestortarea tarea = buscarTarea(instancia, numEmpresa, idLista, idTarea);
            gestortarea tareaPar = siguiente ? buscarTareaSiguiente(instancia, numEmpresa, idLista, idTarea) : buscarTareaAnterior(instancia, numEmpresa, idLista, idTarea);
            // The anchor's ordenlocal comes from the list-scoped lookup, since only rows read with
            // a list context carry it.
            decimal ordenInicio = siguiente ? tarea.ordenlocal : 0;
            decimal ordenFinal = siguiente ? 0 : tarea.ordenlocal;

            if (tareaPar != null)
            {
                if (siguiente)
                    ordenFinal = tareaPar.ordenlocal;
                else
                    ordenInicio = tareaPar.ordenlocal;
            }
            else
            {
                if (siguiente)
                {
                    gestortarea ultima = buscarUltimaTarea(instancia, numEmpresa, idLista);
                    if (ultima != null)
                        ordenFinal = Math.Ceiling(ultima.ordenlocal) + 1;
                    else
                        ordenFinal = 1;
                }
            }

            // An empty or inverted range in the list order is refused, as in the general reorder.
            if (ordenInicio >= ordenFinal)
                throw new Exception("Ha ocurrido un fallo grave en el sistema de ordenación local de tareas");

            // Example: anchor ordenlocal 2, no next task and last ordenlocal 5.5 give the range 2
            // to 7; two tasks give a step of 5 / 3, so 3.67 and 5.33 in decimal.
            decimal intervalo = (ordenFinal - ordenInicio) / (dicTareas.Count + 1);
            List<gestortarea> tareas = dicTareas.Keys.ToList();
            for (int i = 0; i < tareas.Count; i++)
            {
                decimal orden = ordenInicio + intervalo * (i + 1);
                // The local order is stored through actualizarOrdenLocal; the in-memory objects
                // keep their old ordenlocal.
                actualizarOrdenLocal(instancia, numEmpresa, idLista, tareas[i].id, orden);
            }
        }

        // Datos de Tarea
        public gestortareadatos buscarDatosTarea(string instancia, int numEmpresa, int idTarea)
        {
            // Returns null when the task has no data row; subusu and realizada are cast directly
            // and must be non-null, while dates and notes may be null.
            try
            {
                DataTable table = GestorTareasDao.buscarDatosTarea(instancia, numEmpresa, idTarea);
                if (table.Rows.Count == 0)
                    return null;

                gestortareadatos datos = new gestortareadatos();
                datos.idTarea = idTarea;
                datos.descripcion = table.Rows[0]["descripcion"].ToString();
                datos.subusu = (int)table.Rows[0]["subusu"];
                datos.realizada = (bool)table.Rows[0]["realizada"];
                datos.fechaRealizada = FactoriaConexionSqlServer.getNullableDateTime(table.Rows[0]["fechaRealizada"]);
                datos.notas = FactoriaConexionSqlServer.getNullableString(table.Rows[0]["notas"]);
                datos.notas2 = FactoriaConexionSqlServer.getNullableString(table.Rows[0]["notas2"]);
                datos.notas3 = FactoriaConexionSqlServer.getNullableString(table.Rows[0]["notas3"]);
                datos.notas4 = FactoriaConexionSqlServer.getNullableString(table.Rows[0]["notas4"]);
                datos.notas5 = FactoriaConexionSqlServer.getNullableString(table.Rows[0]["notas5"]);
                datos.notas6 = FactoriaConexionSqlServer.getNullableString(table.Rows[0]["notas6"]);
                return datos;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        public void crearDatosTarea(string instancia, int numEmpresa, gestortareadatos datos)
        {
            try
            {
                GestorTareasDao.crearDatosTarea(instancia, numEmpresa, datos);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        public void actualizarDatosTarea(string instancia, int numEmpresa, gestortareadatos datos)
        {
            try
            {
                GestorTareasDao.actualizarDatosTarea(instancia, numEmpresa, datos);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        public void borrarDatosTarea(string instancia, int numEmpresa, int idTarea)
        {
            try
            {
                GestorTareasDao.borrarDatosTarea(instancia, numEmpresa, idTarea);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        // Columnas
        public void crearColumna(string instancia, gestortareacolumna columna)
        {
            try
            {
                // Column definitions are per instancia only, with no numEmpresa.
                GestorTareasDao.crearColumna(instancia, columna);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Replaces a column definition with the given entity.
        /// </summary>
        public void actualizarColumna(string instancia, gestortareacolumna columna)
        {
            try
            {
                GestorTareasDao.actualizarColumna(instancia, columna);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Columns are identified by campoClave here and in buscarColumna.
        /// </summary>
        public void borrarColumna(string instancia, string campoClave)
        {
            try
            {
                GestorTareasDao.borrarColumna(instancia, campoClave);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Raw table of all column definitions for the instancia, without visibility or label
        /// resolution.
        /// </summary>
        public DataTable obtenerColumnas(string instancia)
        {
            try
            {
                return GestorTareasDao.obtenerColumnas(instancia);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Raw table of the columns for one list, user and lado; obtenerListaColumnas then derives
        /// visibility and labels from it.
        /// </summary>
        public DataTable obtenerColumnas(string instancia, int numEmpresa, int idLista, int usuario, string lado)
        {
            try
            {
                return GestorTareasDao.obtenerColumnas(instancia, numEmpresa, idLista, usuario, lado);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Maps every column definition of the instancia through crearInstanciaColumna, with no
        /// per-user adjustment.
        /// </summary>
        public List<gestortareacolumna> obtenerListaColumnas(string instancia)
        {
            try
            {
                List<gestortareacolumna> lista = new List<gestortareacolumna>();
                DataTable table = obtenerColumnas(instancia);
                foreach (DataRow row in table.Rows)
                    lista.Add(crearInstanciaColumna(row));
                return lista;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Maps the user's columns for a list and then adjusts each one in memory with Metadatos
        /// for visibility and label text.
        /// </summary>
        public List<gestortareacolumna> obtenerListaColumnas(string instancia, int numEmpresa, int idLista, int usuario, string lado)
        {
            try
            {
                List<gestortareacolumna> lista = new List<gestortareacolumna>();
                DataTable table = obtenerColumnas(instancia, numEmpresa, idLista, usuario, lado);
                foreach (DataRow row in table.Rows)
                    lista.Add(crearInstanciaColumna(row));

                foreach (gestortareacolumna col in lista)
                {
                    // A column shows only when stored as visible and Metadatos also allows its
                    // visualizacion.
                    col.visible = col.visible && Metadatos.obtenerVisibilidad(instancia, numEmpresa, col.visualizacion);

                    // Label source code: 0 when origenEtiqueta is empty, 1 when it is "ini" in any
                    // case, 2 for any other value.
                    int origen = string.IsNullOrEmpty(col.origenEtiqueta) ? 0 : col.origenEtiqueta.ToLower() == "ini" ? 1 : 2;
                    col.campoEtiqueta = Metadatos.obtenerEtiqueta(instancia, numEmpresa, col.origenEtiqueta, col.campoEtiqueta, origen);
                }

                return lista;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// First matching column by campoClave, or null when there is none.
        /// </summary>
        public gestortareacolumna buscarColumna(string instancia, string campoClave)
        {
            try
            {
                DataTable table = GestorTareasDao.buscarColumna(instancia, campoClave);
                if (table.Rows.Count == 0)
                    return null;

                return crearInstanciaColumna(table.Rows[0]);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Returns the DAO's integer unchanged.
        /// </summary>
        public int obtenerNumeracionMaxima(string instancia)
        {
            try
            {
                return GestorTareasDao.obtenerNumeracionMaxima(instancia);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Maps a column row; campoClave, campoTexto and origenDato turn DBNull into an empty
        /// string via ToString, while numeracion, fija and sololectura are cast directly and must
        /// be non-null.
        /// </summary>
        public gestortareacolumna crearInstanciaColumna(DataRow row)
        {
            gestortareacolumna col = new gestortareacolumna();
            col.campoClave = row["campoClave"].ToString();
            col.campoTexto = row["campoTexto"].ToString();
            col.origenDato = row["origenDato"].ToString();
            col.visualizacion = FactoriaConexionSqlServer.getNullableString(row["visualizacion"]);
            col.origenEtiqueta = FactoriaConexionSqlServer.getNullableString(row["origenEtiqueta"]);
            col.campoEtiqueta = FactoriaConexionSqlServer.getNullableString(row["campoEtiqueta"]);
            col.formato = FactoriaConexionSqlServer.getNullableString(row["formato"]);
            col.sql = FactoriaConexionSqlServer.getNullableString(row["sql"]);
            col.numeracion = (int)row["numeracion"];
            col.alineacion = FactoriaConexionSqlServer.getNullableString(row["alineacion"]);
            col.tipoListado = FactoriaConexionSqlServer.getNullableString(row["tipoListado"]);
            col.valoresListado = FactoriaConexionSqlServer.getNullableString(row["valoresListado"]);
            col.fija = (bool)row["fija"];
            col.sololectura = (bool)row["sololectura"];
            // The optional fields below are read only when the query includes them; absent columns
            // leave the property untouched.
            if (row.Table.Columns.Contains("visible"))
            {
                bool? visible = FactoriaConexionSqlServer.getNullableBool(row["visible"]);
                // A null visible counts as hidden.
                col.visible = visible != null ? (bool)visible : false;
            }
            if (row.Table.Columns.Contains("agrupada"))
            {
                int? agrupada = FactoriaConexionSqlServer.getNullableInt(row["agrupada"]);
                // A null agrupada becomes 0.
                col.agrupada = agrupada != null ? (int)agrupada : 0;
            }
            if (row.Table.Columns.Contains("orden"))
            {
                int? orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]);
                // A null orden becomes 0.
                col.orden = orden != null ? (int)orden : 0;
            }
            if (row.Table.Columns.Contains("ancho"))
            {
                int? ancho = FactoriaConexionSqlServer.getNullableInt(row["ancho"]);
                // A null ancho falls back to a width of 100.
                col.ancho = ancho != null ? (int)ancho : 100;
            }

            return col;
        }
        #endregion

        #region Config
        /// <summary>
        /// Inserts a column configuration entry for the instancia.
        /// </summary>
        public void crearColumnaConfig(string instancia, gestortareaconfig config)
        {
            try
            {
                GestorTareasDao.crearColumnaConfig(instancia, config);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Returns the integer the DAO returns for the update.
        /// </summary>
        public int actualizarColumnaConfig(string instancia, gestortareaconfig config)
        {
            try
            {
                return GestorTareasDao.actualizarColumnaConfig(instancia, config);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }
        #endregion
        #region Estilos
        /// <summary>
        /// Stores a style for the company; the entity carries the user, task, list and column it
        /// applies to.
        /// </summary>
        public void crearEstilo(string instancia, int numEmpresa, gestortareaestilo estilo)
        {
            try
            {
                GestorTareasDao.crearEstilo(instancia, numEmpresa, estilo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }
        /// <summary>
        /// Returns the integer the DAO returns for the style update.
        /// </summary>
        public int actualizarEstilo(string instancia, int numEmpresa, gestortareaestilo estilo)
        {
            try
            {
                return GestorTareasDao.actualizarEstilo(instancia, numEmpresa, estilo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }
        /// <summary>
        /// Returns the first style row for the user and optional list, or null when none exists.
        /// </summary>
        public gestortareaestilo obtenerEstilo(string instancia, int numEmpresa, int usuario, int? idLista)
        {
            try
            {
                DataTable table = GestorTareasDao.obtenerEstilo(instancia, numEmpresa, usuario, idLista);
                if (table.Rows.Count > 0)
                    return crearInstanciaEstilo(table.Rows[0]);
                else
                    return null;
                
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Maps a style row; id, usuario and the three font flags are cast directly, while font,
        /// size, alignment and colours may be null.
        /// </summary>
        private gestortareaestilo crearInstanciaEstilo(DataRow row)
        {
            gestortareaestilo estilo = new gestortareaestilo();
            estilo.id = (int)row["id"];
            estilo.usuario = (int)row["usuario"];
            estilo.idTarea = FactoriaConexionSqlServer.getNullableInt(row["idTarea"]);
            estilo.idLista = FactoriaConexionSqlServer.getNullableInt(row["idLista"]);
            estilo.columna = FactoriaConexionSqlServer.getNullableString(row["columna"]);
            estilo.negrita = (bool)row["negrita"];
            estilo.cursiva = (bool)row["cursiva"];
            estilo.subrayado = (bool)row["subrayado"];
            estilo.fuente = FactoriaConexionSqlServer.getNullableString(row["fuente"]);
            estilo.letra = FactoriaConexionSqlServer.getNullableInt(row["letra"]);
            estilo.alineacion = FactoriaConexionSqlServer.getNullableString(row["alineacion"]);
            estilo.colorfondo = FactoriaConexionSqlServer.getNullableInt(row["colorfondo"]);
            estilo.colorletra = FactoriaConexionSqlServer.getNullableInt(row["colorletra"]);
            return estilo;
        }

        #endregion
        #region Grupos
        /// <summary>
        /// Returns the group id given back by the DAO.
        /// </summary>
        public int crearGrupo(string instancia, int numEmpresa, gestortareagrupo grupo)
        {
            try
            {
                return GestorTareasDao.crearGrupo(instancia, numEmpresa, grupo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Replaces a group's stored data with the given entity.
        /// </summary>
        public void actualizarGrupo(string instancia, int numEmpresa, gestortareagrupo grupo)
        {
            try
            {
                GestorTareasDao.actualizarGrupo(instancia, numEmpresa, grupo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Deletes a group by id.
        /// </summary>
        public void borrarGrupo(string instancia, int numEmpresa, int id)
        {
            try
            {
                GestorTareasDao.borrarGrupo(instancia, numEmpresa, id);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Maps each group row by direct casts, so id, nombre, usuario and orden must all be
        /// non-null.
        /// </summary>
        public List<gestortareagrupo> obtenerGrupos(string instancia, int numEmpresa, int usuario)
        {
            try
            {
                List<gestortareagrupo> lista = new List<gestortareagrupo>();
                DataTable table = GestorTareasDao.obtenerGrupos(instancia, numEmpresa, usuario);
                foreach(DataRow row in table.Rows)
                {
                    gestortareagrupo grupo = new gestortareagrupo();
                    grupo.id = (int)row["id"];
                    grupo.nombre = (string)row["nombre"];
                    grupo.usuario = (int)row["usuario"];
                    grupo.orden = (int)row["orden"];
                    lista.Add(grupo);
                }
                return lista;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Changes only the name of a group.
        /// </summary>
        public void renombrarGrupo(string instancia, int numEmpresa, int id, string nombre)
        {
            try
            {
                GestorTareasDao.renombrarGrupo(instancia, numEmpresa, id, nombre);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }
        /// <summary>
        /// Changes only the order value of a group.
        /// </summary>
        public void actualizarOrdenGrupo(string instancia, int numEmpresa, int id, int orden)
        {
            try
            {
                GestorTareasDao.actualizarOrdenGrupo(instancia, numEmpresa, id, orden);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }
        #endregion
        #region ListasGrupo
        /// <summary>
        /// Links a list to a group.
        /// </summary>
        public void crearListaGrupo(string instancia, int numEmpresa, gestorlistagrupo listagrupo)
        {
            try
            {
                GestorTareasDao.crearListaGrupo(instancia, numEmpresa, listagrupo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Replaces a list-group link with the given entity.
        /// </summary>
        public void actualizarListaGrupo(string instancia, int numEmpresa, gestorlistagrupo listagrupo)
        {
            try
            {
                GestorTareasDao.actualizarListaGrupo(instancia, numEmpresa, listagrupo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Removes a list-group link by its own id.
        /// </summary>
        public void borrarListaGrupo(string instancia, int numEmpresa, int id)
        {
            try
            {
                GestorTareasDao.borrarListaGrupo(instancia, numEmpresa, id);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Removes the link of one list for one user, without needing the link id.
        /// </summary>
        public void borrarListaGrupo(string instancia, int numEmpresa, int usuario, int idLista)
        {
            try
            {
                GestorTareasDao.borrarListaGrupo(instancia, numEmpresa, usuario, idLista);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Returns the raw DAO table of lists for the user and group.
        /// </summary>
        public DataTable obtenerListaGrupos(string instancia, int numEmpresa, int usuario, int idGrupo)
        {
            try
            {
                return GestorTareasDao.obtenerListaGrupos(instancia, numEmpresa, usuario, idGrupo);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Sets a list's position for a user, inside a group or, with idGrupo null, outside any
        /// group.
        /// </summary>
        public void actualizarPosicionListaGrupo(string instancia, int numEmpresa, int idLista, int usuario, int? idGrupo, int orden)
        {
            try
            {
                GestorTareasDao.actualizarPosicionListaGrupo(instancia, numEmpresa, idLista, usuario, idGrupo, orden);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Sets the importar flag of a list for one user, the value obtenerInstanciaListaTareas
        /// reads when present.
        /// </summary>
        public void actualizarImportacionGrupo(string instancia, int numEmpresa, int idLista, int usuario, bool importar)
        {
            try
            {
                GestorTareasDao.actualizarImportacionGrupo(instancia, numEmpresa, idLista, usuario, importar);
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }

        /// <summary>
        /// Returns the distinct users linked to a list, in the order they first appear in the rows.
        /// </summary>
        public List<int> obtenerUsuariosVinculados(string instancia, int numEmpresa, int idLista)
        {
            try
            {
                List<int> result = new List<int>();
                DataTable table = GestorTareasDao.obtenerUsuariosVinculados(instancia, numEmpresa, idLista);
                foreach (DataRow row in table.Rows)
                {
                    int usuario = (int)row["usuario"];
                    // List.Contains scans the list, so duplicates are dropped while the first
                    // occurrence keeps its place.
                    if (!result.Contains(usuario))
                        result.Add(usuario);
                }
                return result;
            }
            catch (Exception e)
            { LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR); throw; }
        }
        #endregion
    }
}
