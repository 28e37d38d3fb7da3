/*
 * Stores and reads a task manager's data in SQL Server: task lists, tasks and their links to
 * lists, per-task data and notes, extra column values, display columns and their per-user layout,
 * styles, groups, and the rows that place a list in a user's group. Each public method builds one
 * SQL text, fills a list of Parametro values, picks a connection string from ObtenerConfiguracion,
 * and hands both to FactoriaConexionSqlServer for a read that returns a DataTable or a write. A
 * task becomes visible in a list only through a gestortareavinculo row written by vincularTarea. A
 * list becomes visible to a user only through a gestorlistagrupo row, which crearListaTareas
 * writes right after inserting the list. Column definitions and their layout use the connection
 * from getConexionTablaComun, keyed by instancia alone, while everything else uses the connection
 * chosen by instancia and numEmpresa.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades;
using Modelo.Configuracion;
using Modelo;
using Modelo.DAOs.Factorias;
using System.Data.SqlClient;

namespace Modelo.DAOs.GestorTareasDao
{
    /// <summary>
    /// Apart from the constant column list camposTarea, the class keeps no state between calls, so
    /// instances are interchangeable. Methods that write more than one statement, such as
    /// crearListaTareas and borrarTarea, make one call to the factory per statement rather than
    /// sending a single batch.
    /// </summary>
    public class GestorTareasDaoSqlServer
    {
        #region GESTORLISTATAREAS

        /// <summary>
        /// Maps all eight gestorlistatareas properties to parameters named like the columns. Both
        /// the insert and the full update use this list. Statements that do not reference a
        /// parameter, such as the insert with id and the three filtro values, leave it unused.
        /// </summary>
        private List<Parametro> crearParametrosListaTarea(gestorlistatareas lista)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", lista.id));
            parametros.Add(new Parametro(DbType.Int32, "idConsulta", lista.idConsulta));
            parametros.Add(new Parametro(DbType.String, "nombre", lista.nombre));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", lista.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", lista.iyear));
            parametros.Add(new Parametro(DbType.Int32, "filtroRealizada", lista.filtroRealizada));
            parametros.Add(new Parametro(DbType.String, "filtroCampo", lista.filtroCampo));
            parametros.Add(new Parametro(DbType.String, "filtroValor", lista.filtroValor));

            return parametros;
        }

        /// <summary>
        /// Inserts the list, reads back its identity, then places it in the user's group through
        /// crearListaGrupo and returns the new id. The second step matters because
        /// obtenerListaTareas and obtenerListaTareasPorGrupo start from gestorlistagrupo, so a list
        /// with no such row never appears there for the user. Instead it shows up in
        /// obtenerListaTareasCerradas.
        /// </summary>
        public int crearListaTareas(string instancia, int numEmpresa, gestorlistatareas lista, int usuario, int? idGrupo)
        {
            int resultado;
            // Only idConsulta, nombre, inumexp and iyear are written here. Of the two update
            // overloads, only the one that takes the entity writes filtroRealizada, filtroCampo
            // and filtroValor. SCOPE_IDENTITY returns the identity generated by this insert in the
            // same scope, which the SET statement copies into the output parameter.
            string consulta = 
                @"insert into gestorlistatareas (idConsulta, nombre, inumexp, iyear)
                                values(@idConsulta, @nombre, @inumexp, @iyear)
                                set @idRetorno = SCOPE_IDENTITY()";
            // The output parameter is a SqlParameter passed apart from the Parametro list, because
            // its value has to be read back after the statement runs. Direction Output is what
            // lets the SET @idRetorno assignment travel back to the client.
            SqlParameter parametroSalida = new SqlParameter();
            parametroSalida.DbType = DbType.Int32;
            parametroSalida.ParameterName = "@idRetorno";
            parametroSalida.Value = 0;
            parametroSalida.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosListaTarea(lista), parametroSalida);
            // By now the output parameter holds the identity value assigned to the new
            // gestorlistatareas row.
            resultado = Convert.ToInt32(parametroSalida.Value);

            // Builds the placement row for the new list. A null idGrupo puts the list among the
            // user's ungrouped lists. orden and ordenGlobal are left to the SQL in
            // crearListaGrupo, which computes them as the next numbers for the user.
            gestorlistagrupo listaGrupo = new gestorlistagrupo();
            listaGrupo.idLista = resultado;
            listaGrupo.idGrupo = idGrupo;
            listaGrupo.usuario = usuario;
            
            crearListaGrupo(instancia, numEmpresa, listaGrupo);

            return resultado;
        }

        /// <summary>
        /// Partial update that changes only nombre, inumexp and iyear for the row with this id.
        /// idConsulta and the three filtro columns keep their stored values. A null inumexp or
        /// iyear is passed through to the parameter as is.
        /// </summary>
        public void actualizarListaTareas(string instancia, int numEmpresa, int id, string nombre, int? inumexp, int? iyear)
        {
            string consulta =
                @"update gestorlistatareas set nombre = @nombre, inumexp = @inumexp, iyear = @iyear
                               where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Full update driven by the entity. Its id selects the row, and nombre, idConsulta,
        /// inumexp, iyear and the three filtro columns are all overwritten with the entity's
        /// values.
        /// </summary>
        public void actualizarListaTareas(string instancia, int numEmpresa, gestorlistatareas lista)
        {
            string consulta =
                @"update gestorlistatareas set 
                                nombre = @nombre, idConsulta = @idConsulta, inumexp = @inumexp, iyear = @iyear,
                                filtroRealizada = @filtroRealizada, filtroCampo = @filtroCampo, filtroValor = @filtroValor
                                where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosListaTarea(lista));
        }
        /// <summary>
        /// Removes the gestorlistatareas row with this id. This statement does not touch
        /// gestorlistagrupo or gestortareavinculo rows that point at the id; borrarListaGrupo and
        /// borrarTarea are the methods here that delete those.
        /// </summary>
        public void borrarListaTareas(string instancia, int numEmpresa, int id)
        {
            string consulta =
                @"delete from gestorlistatareas 
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Returns every list the user has a gestorlistagrupo row for, whatever its group, joined
        /// to the list data and its importar flag. Rows come in ordenGlobal order, the per-user
        /// sequence that crearListaGrupo assigns across all groups.
        /// </summary>
        public DataTable obtenerListaTareas(string instancia, int numEmpresa, int usuario)
        {
            string consulta =
                @"select l.id, l.idConsulta, l.nombre, g.importar, inumexp, iyear, filtroRealizada, filtroCampo, filtroValor
                                from gestorlistagrupo g
                                inner join gestorlistatareas l on l.id = g.idLista 
                                where g.usuario = @usuario 
                                order by g.ordenGlobal";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;
        }
        public DataTable obtenerListaTareasPorGrupo(string instancia, int numEmpresa, int usuario, int? idGrupo)
        {
            string consulta =
                @"select l.id, l.idConsulta, l.nombre, g.importar, inumexp, iyear, filtroRealizada, filtroCampo, filtroValor 
                                from gestorlistagrupo g
                                inner join gestorlistatareas l on l.id = g.idLista 
                                where g.usuario = @usuario and " + (idGrupo.HasValue ? "idGrupo = @idGrupo " : "idGrupo is null ")
                                      + "order by g.orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            if (idGrupo.HasValue) parametros.Add(new Parametro(DbType.Int32, "idGrupo", idGrupo.Value));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;
        }
        /// <summary>
        /// Returns the lists that have no gestorlistagrupo row for this user: the correlated count
        /// must be 0. These are the lists not placed in any of the user's groups, sorted by name.
        /// There is no link row to read, so importar is not among the columns.
        /// </summary>
        public DataTable obtenerListaTareasCerradas(string instancia, int numEmpresa, int usuario)
        {
            string consulta =
                @"select l.id, l.idConsulta, l.nombre, inumexp, iyear, filtroRealizada, filtroCampo, filtroValor 
                                from gestorlistatareas l
                                where (select count(*) from gestorlistagrupo g where l.id = g.idLista  and g.usuario = @usuario) = 0
                                order by l.nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;
        }
        /// <summary>
        /// Reads one list by id. The table is empty when no row has that id, so callers should
        /// check Rows.Count before reading.
        /// </summary>
        public DataTable buscarListaTareas(string instancia, int numEmpresa, int id)
        {
            string consulta =
                @"select id, idConsulta, nombre, inumexp, iyear, filtroRealizada, filtroCampo, filtroValor 
                                from gestorlistatareas
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;

        }

        #endregion GESTORLISTATAREAS

        #region GESTORTAREA

        /// <summary>
        /// Column list shared by the buscarTarea, buscarUltimaTarea, buscarTareaAnterior and
        /// buscarTareaSiguiente queries. The trailing space is required, because callers append
        /// "from ..." directly after it: "…fechaEstimada " + "from gestortarea" yields
        /// "…fechaEstimada from gestortarea". Without it the SQL would read "fechaEstimadafrom".
        /// </summary>
        private string camposTarea = @"id, idPadre, origen, codcli, codexp, yearexp, fechaActu, lineaActu,
                               orden, porciento, fechaEstimada ";

        /// <summary>
        /// Maps the gestortarea entity to parameters for crearTarea and actualizarTarea. orden and
        /// porciento are sent as decimals and the two dates as DateTime. The id is included for the
        /// update's WHERE clause; the insert does not reference it.
        /// </summary>
        private List<Parametro> crearParametrosTarea(gestortarea tarea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", tarea.id));
            parametros.Add(new Parametro(DbType.Int32, "idPadre", tarea.idPadre));
            parametros.Add(new Parametro(DbType.String, "origen", tarea.origen));
            parametros.Add(new Parametro(DbType.Int32, "codcli", tarea.codcli));
            parametros.Add(new Parametro(DbType.Int32, "codexp", tarea.codexp));
            parametros.Add(new Parametro(DbType.Int32, "yearexp", tarea.yearexp));
            parametros.Add(new Parametro(DbType.DateTime, "fechaActu", tarea.fechaActu));
            parametros.Add(new Parametro(DbType.Int32, "lineaActu", tarea.lineaActu));
            parametros.Add(new Parametro(DbType.Decimal, "orden", tarea.orden));
            parametros.Add(new Parametro(DbType.Decimal, "porciento", tarea.porciento));
            parametros.Add(new Parametro(DbType.DateTime, "fechaEstimada", tarea.fechaEstimada));

            return parametros;
        }

        /// <summary>
        /// Inserts a task and returns its identity through the same output-parameter technique as
        /// crearListaTareas. The new task belongs to no list yet: obtenerTareas and the other
        /// list-scoped reads only find it after vincularTarea links it to a list.
        /// </summary>
        public int crearTarea(string instancia, int numEmpresa, gestortarea tarea)
        {
            string consulta = @"insert into gestortarea (idPadre, origen, codcli, codexp, yearexp, fechaActu, lineaActu,
                                orden, porciento, fechaEstimada)
                                values(@idPadre, @origen, @codcli, @codexp, @yearexp, @fechaActu, @lineaActu,
                                @orden, @porciento, @fechaEstimada)
                                set @idRetorno = SCOPE_IDENTITY()";
            SqlParameter parametroSalida = new SqlParameter();
            parametroSalida.DbType = DbType.Int32;
            parametroSalida.ParameterName = "@idRetorno";
            parametroSalida.Value = 0;
            parametroSalida.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosTarea(tarea), parametroSalida);
            return Convert.ToInt32(parametroSalida.Value);
        }

        /// <summary>
        /// Links a task to a list and gives it the next ordenlocal in that list. The IF NOT EXISTS
        /// guard makes the call idempotent: linking the same pair twice keeps the first row and its
        /// position.
        /// </summary>
        public void vincularTarea(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            // ordenlocal is the list's current maximum plus one, and isnull turns an empty list's
            // NULL maximum into 0. For example, links with ordenlocal 1, 2 and 5 give the new link
            // 6, and the first task linked to a list gets 1.
            string consulta = @"
                                IF not exists (select * from gestortareavinculo where idTarea = @idTarea and idLista = @idLista)
                                BEGIN
                                    insert into gestortareavinculo (idLista, idTarea, ordenlocal)
                                    values (@idLista, @idTarea, isnull((select max(ordenlocal) from gestortareavinculo where idLista = @idLista), 0) + 1)
                                END
                                ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Overwrites every gestortarea column except id for the row matching tarea.id, so the
        /// entity must carry the full current state. Fields left at their defaults overwrite stored
        /// values.
        /// </summary>
        public void actualizarTarea(string instancia, int numEmpresa, gestortarea tarea)
        {
            string consulta = @"update gestortarea set idPadre = @idPadre, origen = @origen, codcli = @codcli, 
                                codexp = @codexp, yearexp = @yearexp, fechaActu = @fechaActu, lineaActu = @lineaActu,
                                orden = @orden, porciento = @porciento, fechaEstimada = @fechaEstimada
                                where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, this.crearParametrosTarea(tarea));
        }
        /// <summary>
        /// Moves a task in the tree and in the global sequence by setting orden and idPadre
        /// together. A null idPadre is stored as given. orden is decimal, so a value such as 2.5
        /// sorts between tasks with 2 and 3 in obtenerTareas and buscarTareaAnterior/Siguiente.
        /// </summary>
        public void actualizarPosicion(string instancia, int numEmpresa, int idTarea, decimal orden, int? idPadre)
        {
            string consulta = @"update gestortarea set orden = @orden, idPadre = @idPadre
                                where id = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.Int32, "idPadre", idPadre));
            parametros.Add(new Parametro(DbType.Decimal, "orden", orden));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Changes a task's position inside one list only. ordenlocal lives on the link row, so the
        /// same task keeps its position in other lists. The list-scoped buscarTareaAnterior,
        /// buscarTareaSiguiente and buscarUltimaTarea read this value.
        /// </summary>
        public void actualizarOrdenLocal(string instancia, int numEmpresa, int idLista, int idTarea, decimal orden)
        {
            string consulta = @"update gestortareavinculo set ordenlocal = @ordenlocal 
                                where idLista = @idLista and idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.Decimal, "ordenlocal", orden));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Unlinks a task from one list and then removes the task itself if no other list still
        /// links it. The order matters: if the link were still present, the EXISTS check in the
        /// second statement would find it and the task would never be deleted.
        /// </summary>
        public void borrarTarea(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            string consulta = "delete from gestortareavinculo " +
                                "where idLista = @idLista and idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // Reuses the parameter list from the first statement. This SQL only references
            // @idTarea. The task row is deleted only when no gestortareavinculo row for it remains
            // in any list; rows in gestortareadatos, gestortareaextension and gestortareaestilo
            // are not touched by this statement.
            consulta = @"if not exists (select * from gestortareavinculo where idTarea = @idTarea)
                         BEGIN
                            delete from gestortarea 
                            where id = @idTarea
                         END
                        ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Returns the tasks linked to the list, ordered by the global orden column rather than by
        /// the list's own ordenlocal.
        /// </summary>
        public DataTable obtenerTareas(string instancia, int numEmpresa, int idLista)
        {
            string consulta = @"select id, idPadre, origen, codcli, codexp, yearexp, fechaActu, lineaActu,
                                orden, porciento, fechaEstimada 
                                from gestortarea
                                where exists (select * from gestortareavinculo where idTarea = id and idLista = @idLista)
                                order by orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }

        /// <summary>
        /// Builds the grid data for one list and user: each linked task with its action fields,
        /// style, extra columns and optional filters, numbered in orden order. Both column lists
        /// and the filter dictionary must be non-null, since they are enumerated or counted without
        /// a check.
        /// </summary>
        public DataTable obtenerDatosTareas(string instancia, int numEmpresa, int idLista, int usuario, List<string> listaColumnasSql, List<string> listaColumnasSqlExternas, Dictionary<string, Parametro> listaFiltros)
        {
            // The innermost select resolves each action field with a fallback chain: the segcli
            // row matched by the task's codcli, fechaActu and lineaActu first, then the segexp row
            // matched by codexp, yearexp, fechaActu and lineaActu, then gestortareadatos, then a
            // default ('' for text, 0 for subusu and realizada). inumexp and iyear come from the
            // task, or from gestortareaextension rows whose columna is 'inumexp' or 'iyear'. The
            // middle level joins subusu, expedien, clientes and type tables. The outer level
            // applies [FILTROS] and then numbers rows, so numero stays contiguous after filtering:
            // five tasks with three kept give 1, 2, 3.
            string consulta = @"select ROW_NUMBER() OVER(ORDER BY orden ASC) AS numero, * from (
                                select t.* [COLUMNASEXTERNAS] from 
                                (select t.id, t.idPadre, t.origen, t.codcli, t.codexp, t.yearexp, t.lineaActu,
                                t.orden, t.porciento, t.fechaEstimada,
                                isnull(segcli.dfechaact, isnull(segexp.dfechaact, isnull(t.fechaActu, null))) as dfechaact,
                                isnull(segcli.sactuacion, isnull(segexp.sactuacion, isnull(d.descripcion, ''))) as descripcion,
                                isnull(segcli.subusu, isnull(segexp.subusu, isnull(d.subusu, 0))) as subusu,
                                isnull(segcli.acturealizada, isnull(segexp.acturealizada, isnull(d.realizada, 0))) as realizada,
                                isnull(segcli.fecharealizacion, isnull(segexp.fecharealizacion, isnull(d.fechaRealizada, null))) as fecharealizacion,
                                e.negrita, e.cursiva, e.subrayado, e.fuente, e.letra, e.alineacion, e.colorfondo, e.colorletra,
                                isnull(t.codexp, (select dato from gestortareaextension where columna like 'inumexp' and idTarea = t.id)) as inumexp,
                                isnull(t.yearexp, (select dato from gestortareaextension where columna like 'iyear' and idTarea = t.id)) as iyear
                                [COLUMNAS]
                                from gestortarea t
                                left outer join gestortareadatos d on t.id = d.idTarea
                                left outer join segcli on t.codcli = segcli.icodcli and  t.fechaActu = segcli.dfechaact and  t.lineaActu = segcli.linea
                                left outer join segexp on t.codexp = segexp.inumexp and  t.yearexp = segexp.iyear and  t.fechaActu = segexp.dfechaact and  t.lineaActu = segexp.linea
                                left outer join gestortareaestilo e on t.id = e.idTarea and e.idLista = @idLista and e.usuario = @usuario
                                where exists (select * from gestortareavinculo where idTarea = t.id and idLista = @idLista)) T
                                left outer join subusu on icodsubusu = subusu
                                left join expedien Exp on T.inumexp=Exp.inumexp and T.iyear=Exp.iyear 
                                left join clientes C on codcli = C.icodcli or Exp.codcliente = C.icodcli 
			                    left join tipoficherocli on tipoficherocli.tipobd = C.tipobd
                                left join tipoexp  on tipoexp.codigo=Exp.itipoexp
                                left join tipoasun on tipoasun.codigo=Exp.itipoasunto) tt 
                                [FILTROS]
                                order by orden";
            // Each column text gets a leading ", " so it can follow the last fixed column. ["a",
            // "b"] becomes ", a, b", and an empty list leaves the placeholder empty, so the query
            // stays valid with no extra columns.
            string strColumnas = "";
            string strColumnasExternas = "";
            foreach (string columna in listaColumnasSql)
                strColumnas += ", " + columna;

            foreach (string columna in listaColumnasSqlExternas)
                strColumnasExternas += ", " + columna;

            // [COLUMNAS] lands in the innermost select, where it can refer to t, d, segcli, segexp
            // and e. [COLUMNASEXTERNAS] lands after t.* in the middle select, where it can use the
            // subusu, expedien, clientes and type tables. The two lists therefore have to name
            // columns visible at their own level.
            consulta = consulta.Replace("[COLUMNAS]", strColumnas);
            consulta = consulta.Replace("[COLUMNASEXTERNAS]", strColumnasExternas);

            // @idLista is used both to limit tasks to the list and to pick the list-specific style
            // row; @usuario picks the user's style row. Filter parameters appended below must use
            // other names.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));

            // Each dictionary key is a SQL predicate placed verbatim into the outer WHERE, and its
            // value is the Parametro that the predicate refers to. Predicates join with AND: keys
            // "realizada = @f1" and "subusu = @f2" produce " WHERE realizada = @f1 AND subusu =
            // @f2". An empty dictionary replaces [FILTROS] with nothing. The predicates run
            // against tt, so they must use column names as exposed by the middle select.
            string filtros = "";
            if (listaFiltros.Count > 0)
            {
                foreach (string clave in listaFiltros.Keys)
                {
                    filtros += (filtros != "" ? " AND " : "") + clave;
                    parametros.Add(listaFiltros[clave]);
                }
                filtros = " WHERE " + filtros;
            }

            // The placeholder is replaced even when filtros is empty, so the literal "[FILTROS]"
            // never reaches SQL Server.
            consulta = consulta.Replace("[FILTROS]", filtros);
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }

        /// <summary>
        /// Returns every gestortareaextension row whose task is linked to the list, one row per
        /// task and column. Callers get the raw idTarea, columna and dato triples and have to pivot
        /// them themselves.
        /// </summary>
        public DataTable obtenerExtensionDatosTareas(string instancia, int numEmpresa, int idLista)
        {
            string consulta = @"select idTarea, columna, dato
                                from gestortareaextension e
                                where exists (select * from gestortareavinculo v where v.idTarea = e.idTarea and v.idLista = @idLista)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }

        /// <summary>
        /// Resolves the six note fields for one task with the same precedence as
        /// obtenerDatosTareas: segcli, then segexp, then gestortareadatos, then ''. The left joins
        /// guarantee one row whenever the task exists, even without any data row; an unknown id
        /// gives an empty table.
        /// </summary>
        public DataTable obtenerNotasTarea(string instancia, int numEmpresa, int id)
        {
            string consulta = @"select 
                                isnull(segcli.notas, isnull(segexp.notas, isnull(d.notas, ''))) as notas,
                                isnull(segcli.notas2, isnull(segexp.notas2, isnull(d.notas2, ''))) as notas2,
                                isnull(segcli.notas3, isnull(segexp.notas3, isnull(d.notas3, ''))) as notas3,
                                isnull(segcli.notas4, isnull(segexp.notas4, isnull(d.notas4, ''))) as notas4,
                                isnull(segcli.notas5, isnull(segexp.notas5, isnull(d.notas5, ''))) as notas5,
                                isnull(segcli.notas6, isnull(segexp.notas6, isnull(d.notas6, ''))) as notas6
                                from gestortarea t
                                left outer join gestortareadatos d on t.id = d.idTarea
                                left outer join segcli on t.codcli = segcli.icodcli and  t.fechaActu = segcli.dfechaact and  t.lineaActu = segcli.linea
                                left outer join segexp on t.codexp = segexp.inumexp and  t.yearexp = segexp.iyear and  t.fechaActu = segexp.dfechaact and  t.lineaActu = segexp.linea
                                where t.id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;
        }

        /// <summary>
        /// Looks up one task by id using the shared column list. The table is empty when the id
        /// does not exist.
        /// </summary>
        public DataTable buscarTarea(string instancia, int numEmpresa, int id)
        {
            string consulta = "select " + camposTarea + "from gestortarea" + @"
                              where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }

        /// <summary>
        /// Same as the single-id lookup, but the inner join on the link adds ordenlocal and returns
        /// nothing when the task is not linked to that list.
        /// </summary>
        public DataTable buscarTarea(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            string consulta = "select ordenlocal, " + camposTarea + "from gestortarea t1" + @"
                              inner join gestortareavinculo v1 on v1.idTarea = t1.id and v1.idLista = @idLista
                              where id = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }
        /// <summary>
        /// Finds the task created from a client action by its origin 'cli', client code, line and
        /// action date. These are the same keys the segcli join in obtenerDatosTareas uses.
        /// </summary>
        public DataTable buscarTarea(string instancia, int numEmpresa, int codcli, int linea, DateTime fecha)
        {
            string consulta = "select " + camposTarea + "from gestortarea" + @"
                              where origen = 'cli' and codcli = @codcli and lineaActu = @linea and fechaActu = @fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codcli", codcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }
        /// <summary>
        /// Finds the task created from an action on the segexp side by origin 'exp', codexp,
        /// yearexp, line and action date, matching the keys of the segexp join.
        /// </summary>
        public DataTable buscarTarea(string instancia, int numEmpresa, int codexp, int iyear, int linea, DateTime fecha)
        {
            string consulta = "select " + camposTarea + "from gestortarea" + @"
                              where origen = 'exp' and codexp = @codexp and yearexp = @iyear and lineaActu = @linea and fechaActu = @fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codexp", codexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }

        /// <summary>
        /// Returns the link with the highest ordenlocal in the list together with its task, or an
        /// empty table for a list with no links. The unqualified idLista in the join resolves to
        /// the link table, which is the only joined table with that column.
        /// </summary>
        public DataTable buscarUltimaTarea(string instancia, int numEmpresa, int idLista)
        {
            string consulta = "select top(1) ordenlocal, " + camposTarea + "from gestortarea t" + @"
                              inner join gestortareavinculo v on v.idTarea = t.id and idLista = @idLista
                              order by ordenlocal desc";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }

        /// <summary>
        /// Returns the task with the highest global orden across all tasks, regardless of list, or
        /// an empty table when gestortarea is empty.
        /// </summary>
        public DataTable buscarUltimaTarea(string instancia, int numEmpresa)
        {
            string consulta = "select top(1) " + camposTarea + "from gestortarea" + @"
                              order by orden desc";

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);

            return resultado;

        }
        /// <summary>
        /// Returns the task immediately before this one in global orden. The strict &lt; skips any
        /// task with the same orden. An unknown id makes the subquery NULL, so no row compares true
        /// and the table is empty. The first task in the sequence also gives an empty table.
        /// </summary>
        public DataTable buscarTareaAnterior(string instancia, int numEmpresa, int idTarea)
        {
            string consulta = "select top(1) " + this.camposTarea + "from gestortarea t1" + @"
                                where t1.orden < (select orden from gestortarea t2 where id = @idTarea)
                                order by orden desc";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }
        /// <summary>
        /// Mirror of buscarTareaAnterior: the nearest task with a strictly greater global orden, or
        /// an empty table at the end of the sequence or for an unknown id.
        /// </summary>
        public DataTable buscarTareaSiguiente(string instancia, int numEmpresa, int idTarea)
        {
            string consulta = "select top(1) " + this.camposTarea + "from gestortarea t1" + @"
                                where t1.orden > (select orden from gestortarea t2 where id = @idTarea)
                                order by orden asc";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }

        /// <summary>
        /// List-scoped version of buscarTareaAnterior. It compares ordenlocal on the links of this
        /// list only, so tasks of other lists are ignored. A task that is not linked to the list
        /// makes the subquery NULL and the result empty.
        /// </summary>
        public DataTable buscarTareaAnterior(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            string consulta = "select top(1) ordenlocal, " + this.camposTarea + "from gestortarea t1" + @"
                               inner join gestortareavinculo v1 on v1.idTarea = t1.id and v1.idLista = @idLista
                               where v1.ordenlocal < (select ordenlocal from gestortareavinculo v2 where idTarea = @idTarea and v2.idLista = @idLista)
                               order by ordenlocal desc";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }
        /// <summary>
        /// List-scoped version of buscarTareaSiguiente: the nearest link in this list with a
        /// strictly greater ordenlocal, returned with its task data.
        /// </summary>
        public DataTable buscarTareaSiguiente(string instancia, int numEmpresa, int idLista, int idTarea)
        {
            string consulta = "select top(1) ordenlocal, " + this.camposTarea + "from gestortarea t1" + @"
                                inner join gestortareavinculo v1 on v1.idTarea = t1.id and v1.idLista = @idLista
                                where v1.ordenlocal > (select ordenlocal from gestortareavinculo v2 where idTarea = @idTarea and v2.idLista = @idLista)
                                order by ordenlocal asc";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }


        /// <summary>
        /// Sets only the progress value of one task. Other columns are untouched, unlike
        /// actualizarTarea, which rewrites them all.
        /// </summary>
        public void actualizarPorcientoTarea(string instancia, int numEmpresa, int id, decimal porciento)
        {
            string consulta = @"update gestortarea set porciento = @porciento
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Decimal, "porciento", porciento));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        #region GESTORTAREADATOS

        /// <summary>
        /// Maps gestortareadatos to parameters for both the insert and the full update. idTarea is
        /// the key: it is the only column the update uses in its WHERE clause.
        /// </summary>
        private List<Parametro> crearParametrosDatosTarea(gestortareadatos datos)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", datos.idTarea));
            parametros.Add(new Parametro(DbType.Int32, "subusu", datos.subusu));
            parametros.Add(new Parametro(DbType.String, "descripcion", datos.descripcion));
            parametros.Add(new Parametro(DbType.Boolean, "realizada", datos.realizada));
            parametros.Add(new Parametro(DbType.DateTime, "fechaRealizada", datos.fechaRealizada));
            parametros.Add(new Parametro(DbType.String, "notas", datos.notas));
            parametros.Add(new Parametro(DbType.String, "notas2", datos.notas2));
            parametros.Add(new Parametro(DbType.String, "notas3", datos.notas3));
            parametros.Add(new Parametro(DbType.String, "notas4", datos.notas4));
            parametros.Add(new Parametro(DbType.String, "notas5", datos.notas5));
            parametros.Add(new Parametro(DbType.String, "notas6", datos.notas6));

            return parametros;
        }

        /// <summary>
        /// Reads the task's own data row. The table is empty when the task has none, which is the
        /// case the fallback chains in obtenerDatosTareas cover with default values.
        /// </summary>
        public DataTable buscarDatosTarea(string instancia, int numEmpresa, int idTarea)
        {
            string consulta = @"select idTarea, subusu, descripcion, realizada, fechaRealizada, notas, notas2, notas3, 
                                notas4, notas5, notas6
                                from gestortareadatos
                                where idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;
        }

        /// <summary>
        /// Inserts the data row for a task. The partial setters below only update, so they change
        /// nothing until this row exists.
        /// </summary>
        public void crearDatosTarea(string instancia, int numEmpresa, gestortareadatos datos)
        {
            string consulta = @"insert into gestortareadatos (idTarea, subusu, descripcion, realizada, fechaRealizada, notas, notas2, notas3, 
                                notas4, notas5, notas6)
                                values(@idTarea, @subusu, @descripcion, @realizada, @fechaRealizada, @notas, @notas2, @notas3, 
                                @notas4, @notas5, @notas6)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosDatosTarea(datos));
        }

        /// <summary>
        /// Rewrites every data and note column for the task. Note fields left null in the entity
        /// overwrite stored notes.
        /// </summary>
        public void actualizarDatosTarea(string instancia, int numEmpresa, gestortareadatos datos)
        {
            string consulta = @"update gestortareadatos set subusu = @subusu, descripcion = @descripcion, realizada = @realizada, fechaRealizada = @fechaRealizada, 
                                notas = @notas, notas2 = @notas2, notas3 = @notas3, notas4 = @notas4, notas5 = @notas5, notas6 = @notas6
                                where idTarea = @idTarea";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosDatosTarea(datos));
        }

        /// <summary>
        /// Removes the task's data row. Reads that fall back to gestortareadatos then show defaults
        /// ('' or 0) unless segcli or segexp supplies the values.
        /// </summary>
        public void borrarDatosTarea(string instancia, int numEmpresa, int idTarea)
        {
            string consulta = @"delete from gestortareadatos 
                                where idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Sets the done flag and its date together. A null fechaRealizada is passed as given, so
        /// clearing realizada can also clear the date in the same call.
        /// </summary>
        public void actualizarRealizacionTarea(string instancia, int numEmpresa, int idTarea, bool realizada, DateTime? fechaRealizada)
        {
            string consulta = @"update gestortareadatos set realizada = @realizada, fechaRealizada = @fechaRealizada
                                where idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.Boolean, "realizada", realizada));
            parametros.Add(new Parametro(DbType.DateTime, "fechaRealizada", fechaRealizada));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Updates just the description. No row changes when the task has no gestortareadatos row.
        /// </summary>
        public void actualizarDescripcionTarea(string instancia, int numEmpresa, int idTarea, string descripcion)
        {
            string consulta = @"update gestortareadatos set descripcion = @descripcion
                                where idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void actualizarNotasTarea(string instancia, int numEmpresa, int idTarea, string notas, string campo)
        {
            // The target column name comes from the caller and is bracket-quoted by columnaSegura,
            // so a value such as notas3 yields "set [notas3] = @notas". The value itself always
            // travels as the @notas parameter.
            string consulta = @"update gestortareadatos set " + columnaSegura(campo) + @" = @notas
                                where idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.String, "notas", notas));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        #endregion GESTORTAREADATOS

        #endregion GESTORTAREA

        #region GESTORTAREACOLUMNA

        /// <summary>
        /// Maps a column definition to parameters. campoClave is the key the update and delete
        /// match on. The same list serves both statements.
        /// </summary>
        private List<Parametro> crearParametrosColumna(gestortareacolumna columna)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "campoClave", columna.campoClave));
            parametros.Add(new Parametro(DbType.String, "campoTexto", columna.campoTexto));
            parametros.Add(new Parametro(DbType.String, "origenDato", columna.origenDato));
            parametros.Add(new Parametro(DbType.String, "visualizacion", columna.visualizacion));
            parametros.Add(new Parametro(DbType.String, "origenEtiqueta", columna.origenEtiqueta));
            parametros.Add(new Parametro(DbType.String, "campoEtiqueta", columna.campoEtiqueta));
            parametros.Add(new Parametro(DbType.String, "formato", columna.formato));
            parametros.Add(new Parametro(DbType.String, "sql", columna.sql));
            parametros.Add(new Parametro(DbType.Int32, "numeracion", columna.numeracion));
            parametros.Add(new Parametro(DbType.String, "alineacion", columna.alineacion));
            parametros.Add(new Parametro(DbType.String, "tipoListado", columna.tipoListado));
            parametros.Add(new Parametro(DbType.String, "valoresListado", columna.valoresListado));
            parametros.Add(new Parametro(DbType.Boolean, "fija", columna.fija));
            parametros.Add(new Parametro(DbType.Boolean, "sololectura", columna.sololectura));

            return parametros;
        }

        /// <summary>
        /// Column definitions are stored through the connection from getConexionTablaComun, which
        /// depends only on instancia, so one definition is shared by every company of that
        /// instance.
        /// </summary>
        public void crearColumna(string instancia, gestortareacolumna columna)
        {
            string consulta = @"insert into gestortareacolumna (campoClave, campoTexto, origenDato, visualizacion, 
                                origenEtiqueta, campoEtiqueta, formato, sql, numeracion, alineacion, tipoListado, valoresListado,
                                fija, sololectura)
                                values(@campoClave, @campoTexto, @origenDato, @visualizacion, 
                                @origenEtiqueta, @campoEtiqueta, @formato, @sql, @numeracion, @alineacion, @tipoListado, @valoresListado,
                                @fija, @sololectura)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosColumna(columna));
        }
        /// <summary>
        /// Updates every attribute of the definition identified by campoClave; the key itself is
        /// not changed here.
        /// </summary>
        public void actualizarColumna(string instancia, gestortareacolumna columna)
        {
            string consulta = @"update gestortareacolumna set 
                                campoTexto = @campoTexto, origenDato = @origenDato, visualizacion = @visualizacion, 
                                origenEtiqueta = @origenEtiqueta, campoEtiqueta = @campoEtiqueta, formato = @formato, sql = @sql,
                                numeracion = @numeracion, alineacion = @alineacion, tipoListado = @tipoListado, valoresListado = @valoresListado,
                                fija = @fija, sololectura = @sololectura
                                where campoClave = @campoClave";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosColumna(columna));
        }
        /// <summary>
        /// Deletes a column definition by key. Layout rows in gestortareaconfig whose columna
        /// refers to it are not removed by this statement.
        /// </summary>
        public void borrarColumna(string instancia, string campoClave)
        {
            string consulta = @"delete from gestortareacolumna 
                                where campoClave = @campoClave";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "campoClave", campoClave));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Returns all column definitions without per-user layout. The rows come in no stated
        /// order.
        /// </summary>
        public DataTable obtenerColumnas(string instancia)
        {
            string consulta = @"select campoClave, campoTexto, origenDato, visualizacion, origenEtiqueta, campoEtiqueta
                                , formato, sql, numeracion, alineacion, tipoListado, valoresListado, fija, sololectura
                                from gestortareacolumna";
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);

            return resultado;
        }

        #endregion GESTORTAREACOLUMNA

        #region GESTORTAREACONFIG

        /// <summary>
        /// Returns every column definition with the user's layout for one list, company and side.
        /// The left join keeps columns that have no layout row, with visible, ancho, agrupada and
        /// orden NULL. numEmpresa, usuario, idLista and lado act as filters on the join, not on the
        /// column table.
        /// </summary>
        public DataTable obtenerColumnas(string instancia, int numEmpresa, int idLista, int usuario, string lado)
        {
            // The link is "campoClave like columna", so SQL LIKE rules apply: a % or _ in a stored
            // columna value matches as a wildcard, and one config row can match several
            // definitions.
            string consulta = @"select campoClave, campoTexto, origenDato, visualizacion, fija, sololectura, 
                                origenEtiqueta, campoEtiqueta, formato, sql, numeracion, alineacion, tipoListado, valoresListado,
                                config.visible, config.ancho, config.agrupada, config.orden
                                from gestortareacolumna
                                left outer join gestortareaconfig config on numEmpresa = @numEmpresa and idLista = @idLista and 
                                                                            usuario = @usuario and campoClave like columna and
                                                                            lado = @lado";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            parametros.Add(new Parametro(DbType.String, "lado", lado));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            return resultado;
        }

        /// <summary>
        /// Finds definitions whose key matches the argument as a LIKE pattern. A plain key returns
        /// at most its own row, while a key with % or _ can return several.
        /// </summary>
        public DataTable buscarColumna(string instancia, string campoClave)
        {
            string consulta = @"select campoClave, campoTexto, origenDato, visualizacion, fija, sololectura, 
                                origenEtiqueta, campoEtiqueta, formato, sql, numeracion, alineacion, tipoListado, valoresListado
                                from gestortareacolumna
                                where campoClave like @campoClave";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "campoClave", campoClave));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            return resultado;
        }

        /// <summary>
        /// MAX over an empty table yields NULL. getNullableInt turns it into a nullable int and the
        /// method returns 0 in that case, so one more than the result is a starting value even
        /// before any column exists.
        /// </summary>
        public int obtenerNumeracionMaxima(string instancia)
        {
            string consulta = @"select MAX(numeracion)
                                from gestortareacolumna";
            object objetoResultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            int? resultado = FactoriaConexionSqlServer.getNullableInt(objetoResultado);
            return resultado.HasValue ? resultado.Value : 0;
        }

        #endregion GESTORTAREACONFIG

        #region GESTORTAREACONFIG

        /// <summary>
        /// Maps a layout row to parameters. idLista, columna, usuario, numEmpresa and lado identify
        /// the row, and visible, agrupada, ancho and orden are its values.
        /// </summary>
        private List<Parametro> crearParametrosColumnaConfig(gestortareaconfig config)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", config.idLista));
            parametros.Add(new Parametro(DbType.String, "columna", config.columna));
            parametros.Add(new Parametro(DbType.Int32, "usuario", config.usuario));
            parametros.Add(new Parametro(DbType.Int32, "numEmpresa", config.numEmpresa));
            parametros.Add(new Parametro(DbType.String, "lado", config.lado));
            parametros.Add(new Parametro(DbType.Boolean, "visible", config.visible));
            parametros.Add(new Parametro(DbType.Int32, "agrupada", config.agrupada));
            parametros.Add(new Parametro(DbType.Int32, "ancho", config.ancho));
            parametros.Add(new Parametro(DbType.Int32, "orden", config.orden));

            return parametros;
        }

        /// <summary>
        /// Inserts a layout row with no existence check. Calling it twice for the same key creates
        /// two rows unless the table prevents it.
        /// </summary>
        public void crearColumnaConfig(string instancia, gestortareaconfig config)
        {
            string consulta = @"insert into gestortareaconfig (idLista, columna, usuario, numEmpresa, lado, visible, agrupada, ancho, orden)
                                values(@idLista, @columna, @usuario, @numEmpresa, @lado, @visible, @agrupada, @ancho, @orden)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosColumnaConfig(config));
        }
        /// <summary>
        /// Updates the layout values of the row matching list, user, company, side and a LIKE match
        /// on columna. It returns what ejecutarConsultaEscritura gives back, unlike
        /// crearColumnaConfig, which discards that value.
        /// </summary>
        public int actualizarColumnaConfig(string instancia, gestortareaconfig config)
        {
            string consulta = @"update gestortareaconfig set visible = @visible, agrupada = @agrupada, ancho = @ancho, orden = @orden
                                where idLista = @idLista and columna like @columna and 
                                usuario = @usuario and numEmpresa = @numEmpresa and lado = @lado";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosColumnaConfig(config));
        }

        #endregion GESTORTAREACONFIG

        #region ACTUACIONESEXPEDIENTES

        /// <summary>
        /// Updates any set of columns of one segexp action, identified by inumexp, iyear, linea and
        /// dfechaact. datos must hold at least one item, since an empty list leaves the SET clause
        /// empty and SQL Server rejects the statement.
        /// </summary>
        public void actualizarActuacionExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int linea, DateTime dfechaact,
                                                    List<DatoActuacion> datos)
        {
            List<Parametro> parametros = new List<Parametro>();

            // Runs before the key parameters are added, so the generated parameters are numbered
            // from campoActuacion0 and come first in the list.
            string consultaActualizacion = this.obtenerConsultaActualizacion(datos, parametros);

            string consulta = "update segexp set " + consultaActualizacion +
                              " where inumexp = @inumexp and iyear = @iyear and linea = @linea and dfechaact = @dfechaact";
            // The key parameter names differ from every generated campoActuacionN name, so the two
            // groups never clash within one command.
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

        }

        public void actualizarActuacionCliente(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfechaact,
                                                string campo, DbType tipo, object valor)
        {

            string consulta = "update segcli set " + columnaSegura(campo) + " = @valor" +
                              " where icodcli = @icodcli and linea = @linea and dfechaact = @dfechaact";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(tipo, "valor", valor));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

        }
        private string obtenerConsultaActualizacion(List<DatoActuacion> datos, List<Parametro> parametros)
        {
            string resultado = "";
            int indice = 0;

            foreach (DatoActuacion dato in datos)
            {
                // The post-increment uses the current index and then advances it, so names run 0,
                // 1, 2 and so on with no gaps.
                string nombreParametro = "campoActuacion" + indice++;
                parametros.Add(new Parametro(dato.Tipo, nombreParametro, dato.Valor));
                resultado += (resultado != "" ? ", " : "") + columnaSegura(dato.Campo) + " = @" + nombreParametro;
            }

            return resultado;
        }

        /// <summary>
        /// Wraps a name in square brackets for use as a T-SQL identifier. Any ] inside is doubled,
        /// as bracket quoting requires, so "a]b" becomes "[a]]b]". Null is treated as an empty
        /// string and gives "[]", which SQL Server refuses as a column name.
        /// </summary>
        private static string columnaSegura(string campo)
        {
            return "[" + (campo ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Returns the raw extension rows (columna and dato) for a single task.
        /// </summary>
        public DataTable obtenerExtensiones(string instancia, int numEmpresa, int idTarea)
        {
            string consulta = @"select idTarea, columna, dato
                                from gestortareaextension e
                                where idTarea = @idTarea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;

        }
        /// <summary>
        /// Tells whether an extension row exists for this task and column name by reading the
        /// matching rows and checking the count. crearExtensionDatosTarea and
        /// actualizarExtensionDatosTarea are the insert and update for that same key.
        /// </summary>
        public bool existeExtensionDatosTarea(string instancia, int numEmpresa, int idTarea, string columna)
        {
            string consulta = @"select * from gestortareaextension 
                                where idTarea = @idTarea and columna = @columna";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.String, "columna", columna));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado.Rows.Count > 0;
        }
        /// <summary>
        /// Inserts an extension value with no existence check. existeExtensionDatosTarea is the
        /// check for the same task and column.
        /// </summary>
        public void crearExtensionDatosTarea(string instancia, int numEmpresa, int idTarea, string columna, string dato)
        {
            string consulta = @"insert into gestortareaextension (idTarea, columna, dato)
                                values(@idTarea, @columna, @dato)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.String, "columna", columna));
            parametros.Add(new Parametro(DbType.String, "dato", dato));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

        }
        /// <summary>
        /// Replaces the value stored for one task and column. No row changes when the pair does not
        /// exist yet.
        /// </summary>
        public void actualizarExtensionDatosTarea(string instancia, int numEmpresa, int idTarea, string columna, string dato)
        {
            string consulta = @"update gestortareaextension set dato = @dato
                                where idTarea = @idTarea and columna = @columna";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idTarea", idTarea));
            parametros.Add(new Parametro(DbType.String, "columna", columna));
            parametros.Add(new Parametro(DbType.String, "dato", dato));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        #endregion ACTUACIONESEXPEDIENTES

        #region GESTORTAREAESTILO

        /// <summary>
        /// Maps a style entity to parameters for both the insert and the update. The nullable
        /// idTarea and idLista are passed as they are; the update decides by HasValue whether its
        /// SQL refers to them.
        /// </summary>
        private List<Parametro> crearParametrosEstilo(gestortareaestilo estilo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", estilo.id));
            parametros.Add(new Parametro(DbType.Int32, "usuario", estilo.usuario));
            parametros.Add(new Parametro(DbType.Int32, "idTarea", estilo.idTarea));
            parametros.Add(new Parametro(DbType.Int32, "idLista", estilo.idLista));
            parametros.Add(new Parametro(DbType.String, "columna", estilo.columna));
            parametros.Add(new Parametro(DbType.Boolean, "negrita", estilo.negrita));
            parametros.Add(new Parametro(DbType.Boolean, "cursiva", estilo.cursiva));
            parametros.Add(new Parametro(DbType.Boolean, "subrayado", estilo.subrayado));
            parametros.Add(new Parametro(DbType.String, "fuente", estilo.fuente));
            parametros.Add(new Parametro(DbType.Int32, "letra", estilo.letra));
            parametros.Add(new Parametro(DbType.String, "alineacion", estilo.alineacion));
            parametros.Add(new Parametro(DbType.Int32, "colorfondo", estilo.colorfondo));
            parametros.Add(new Parametro(DbType.Int32, "colorletra", estilo.colorletra));

            return parametros;
        }

        /// <summary>
        /// Inserts a style row for the user, task, list and column given in the entity, with no
        /// existence check.
        /// </summary>
        public void crearEstilo(string instancia, int numEmpresa, gestortareaestilo estilo)
        {
            string consulta = @"insert into gestortareaestilo (usuario, idTarea, idLista, columna, negrita, cursiva, subrayado, 
                                fuente, letra, alineacion, colorfondo, colorletra)
                                values(@usuario, @idTarea, @idLista, @columna, @negrita, @cursiva, @subrayado, 
                                @fuente, @letra, @alineacion, @colorfondo, @colorletra)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEstilo(estilo));
        }
        /// <summary>
        /// Updates the user's style rows that match the entity's task and list. It returns what
        /// ejecutarConsultaEscritura gives back, unlike crearEstilo, which discards it.
        /// </summary>
        public int actualizarEstilo(string instancia, int numEmpresa, gestortareaestilo estilo)
        {
            // Null keys are matched with "is null", because "= @idTarea" with a NULL value matches
            // no row. A null idTarea therefore targets the rows that belong to no task. columna is
            // not part of the WHERE clause, so every matching row of the user is updated
            // regardless of its column.
            string consulta = @"update gestortareaestilo set 
                                negrita = @negrita, cursiva = @cursiva, subrayado = @subrayado, 
                                fuente = @fuente, letra = @letra, alineacion = @alineacion, colorfondo = @colorfondo, colorletra = @colorletra
                                where usuario = @usuario "
                                + (estilo.idTarea.HasValue ? " and idTarea = @idTarea " : " and idTarea is null ")
                                + (estilo.idLista.HasValue ? " and idLista = @idLista " : " and idLista is null ");
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosEstilo(estilo));
        }
        /// <summary>
        /// Returns the user's styles that are tied to no task: either those of one list or, when
        /// idLista is null, those tied to no list. The idLista parameter is added only when the SQL
        /// references it.
        /// </summary>
        public DataTable obtenerEstilo(string instancia, int numEmpresa, int usuario, int? idLista)
        {
            string consulta = @"select id, usuario, idTarea, idLista, columna, negrita, cursiva, subrayado, 
                                fuente, letra, alineacion, colorfondo, colorletra 
                                from gestortareaestilo 
                                where idTarea is null and usuario = @usuario " + (idLista.HasValue ? "and idLista = @idLista " : " and idLista is null ");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            if (idLista.HasValue) parametros.Add(new Parametro(DbType.Int32, "idLista", idLista.Value));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;
        }

        #endregion GESTORTAREAESTILO

        #region GESTORTAREAGRUPO

        /// <summary>
        /// Maps a group to parameters. The insert uses only nombre and usuario and computes orden
        /// itself, while actualizarGrupo uses id, nombre and orden.
        /// </summary>
        private List<Parametro> crearParametrosGrupo(gestortareagrupo grupo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", grupo.id));
            parametros.Add(new Parametro(DbType.String, "nombre", grupo.nombre));
            parametros.Add(new Parametro(DbType.Int32, "usuario", grupo.usuario));
            parametros.Add(new Parametro(DbType.Int32, "orden", grupo.orden));

            return parametros;
        }

        /// <summary>
        /// Creates a group at the end of the user's group sequence and returns its identity through
        /// an output parameter, in the same way as crearListaTareas. The entity's orden and id are
        /// ignored.
        /// </summary>
        public int crearGrupo(string instancia, int numEmpresa, gestortareagrupo grupo)
        {
            int resultado;
            // The new orden is the user's current maximum plus one, and isnull makes the first
            // group 1. For example, groups with orden 1, 2 and 4 give the new group 5.
            string consulta = @"insert into gestortareagrupo(nombre, usuario, orden)
                                values(@nombre, @usuario, (isnull((Select Max(orden) from gestortareagrupo where usuario = @usuario), 0) + 1))
                                set @idRetorno = SCOPE_IDENTITY()";
            SqlParameter parametroSalida = new SqlParameter();
            parametroSalida.DbType = DbType.Int32;
            parametroSalida.ParameterName = "@idRetorno";
            parametroSalida.Value = 0;
            parametroSalida.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosGrupo(grupo), parametroSalida);
            resultado = Convert.ToInt32(parametroSalida.Value);
            return resultado;
        }
        /// <summary>
        /// Updates the name and order of a group from the entity. The owning user is not changed.
        /// </summary>
        public void actualizarGrupo(string instancia, int numEmpresa, gestortareagrupo grupo)
        {
            string consulta = @"update gestortareagrupo set 
                                nombre = @nombre, orden = @orden
                                where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosGrupo(grupo));
        }

        /// <summary>
        /// Deletes a group row. gestorlistagrupo rows that still carry its id are not changed by
        /// this statement, so obtenerListaTareasPorGrupo with that id keeps finding them.
        /// </summary>
        public void borrarGrupo(string instancia, int numEmpresa, int id)
        {
            string consulta = @"delete from gestortareagrupo 
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns the user's groups in their stored order.
        /// </summary>
        public DataTable obtenerGrupos(string instancia, int numEmpresa, int usuario)
        {
            string consulta = @"select id, nombre, usuario, orden
                                from gestortareagrupo
                                where usuario = @usuario
                                order by orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;
        }
        /// <summary>
        /// Changes only the name of a group, leaving its order untouched.
        /// </summary>
        public void renombrarGrupo(string instancia, int numEmpresa, int id, string nombre)
        {
            string consulta = @"update gestortareagrupo set nombre = @nombre
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Sets a group's position in the user's sequence. Other groups keep their values, so
        /// moving one group does not renumber the rest.
        /// </summary>
        public void actualizarOrdenGrupo(string instancia, int numEmpresa, int id, int orden)
        {
            string consulta = @"update gestortareagrupo set orden = @orden
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        #endregion GESTORTAREAGRUPO

        #region GESTORLISTAGRUPO

        /// <summary>
        /// Maps a list-to-group placement to parameters for the insert and the full update. The
        /// insert ignores id, orden and ordenGlobal and computes the two orders itself.
        /// </summary>
        private List<Parametro> crearParametrosListaGrupo(gestorlistagrupo listagrupo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", listagrupo.id));
            parametros.Add(new Parametro(DbType.Int32, "idGrupo", listagrupo.idGrupo));
            parametros.Add(new Parametro(DbType.Int32, "idLista", listagrupo.idLista));
            parametros.Add(new Parametro(DbType.Int32, "usuario", listagrupo.usuario));
            parametros.Add(new Parametro(DbType.Int32, "orden", listagrupo.orden));
            parametros.Add(new Parametro(DbType.Int32, "ordenGlobal", listagrupo.ordenGlobal));
            parametros.Add(new Parametro(DbType.Boolean, "importar", listagrupo.importar));

            return parametros;
        }

        /// <summary>
        /// Places a list for a user, optionally inside a group, at the end of both the group-local
        /// and the user-wide sequences. No check stops a second row for the same list and user.
        /// </summary>
        public void crearListaGrupo(string instancia, int numEmpresa, gestorlistagrupo listagrupo)
        {
            // orden is the maximum within the same group for this user (or among the ungrouped
            // rows when idGrupo is null) plus one, and ordenGlobal is the maximum over all of the
            // user's rows plus one. For example, with orden 1 and 2 in group 3 and a global
            // maximum of 7, a new row in group 3 gets orden 3 and ordenGlobal 8.
            string consulta = @"insert into gestorlistagrupo (idGrupo, idLista, usuario, importar, orden, ordenGlobal)
                                values(@idGrupo, @idLista, @usuario, @importar, 
                                (isnull((Select Max(orden) from gestorlistagrupo where usuario = @usuario and "
                                    + (listagrupo.idGrupo.HasValue ? "idGrupo = @idGrupo" : "idGrupo is null")
                    + @"), 0) + 1),
                                (isnull((Select Max(ordenGlobal) from gestorlistagrupo where usuario = @usuario), 0) + 1)
                                )";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosListaGrupo(listagrupo));
        }
        /// <summary>
        /// Overwrites group, both orders and importar for the placement row with this id.
        /// </summary>
        public void actualizarListaGrupo(string instancia, int numEmpresa, gestorlistagrupo listagrupo)
        {
            string consulta = @"update gestorlistagrupo set 
                                idGrupo = @idGrupo, orden = @orden, ordenGlobal = @ordenGlobal, importar = @importar
                                where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosListaGrupo(listagrupo));
        }

        /// <summary>
        /// Removes one placement row by its own id. The list then moves to
        /// obtenerListaTareasCerradas for that user if no other placement remains.
        /// </summary>
        public void borrarListaGrupo(string instancia, int numEmpresa, int id)
        {
            string consulta = @"delete from gestorlistagrupo 
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Removes every placement of this list for the user, in whichever group.
        /// </summary>
        public void borrarListaGrupo(string instancia, int numEmpresa, int usuario, int idLista)
        {
            string consulta = @"delete from gestorlistagrupo 
                                where usuario= @usuario and idLista = @idLista";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public DataTable obtenerListaGrupos(string instancia, int numEmpresa, int usuario, int idGrupo)
        {
            string consulta = @"select id, idGrupo, idLista, usuario, orden, ordenGlobal, importar
                                from gestorlistagrupo
                                where usuario = @usuario and idGrupo = @idGrupo
                                order by orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idGrupo", idGrupo));
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;
        }

        /// <summary>
        /// Returns the placement rows of all users for one list. orden counts within each user's
        /// group, so different users' rows can have equal orden values.
        /// </summary>
        public DataTable obtenerUsuariosVinculados(string instancia, int numEmpresa, int idLista)
        {
            string consulta = @"select id, idGrupo, idLista, usuario, orden, ordenGlobal, importar
                                from gestorlistagrupo
                                where idLista = @idLista
                                order by orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return resultado;
        }

        /// <summary>
        /// Moves the user's placement of a list to another group (or to ungrouped with null) and
        /// sets its group-local position. ordenGlobal is left as it was.
        /// </summary>
        public void actualizarPosicionListaGrupo(string instancia, int numEmpresa, int idLista, int usuario, int? idGrupo, int orden)
        {
            string consulta = @"update gestorlistagrupo set idGrupo = @idGrupo, orden = @orden
                               where idLista = @idLista and usuario = @usuario";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idGrupo", idGrupo));
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Sets the importar flag on the user's placement of the list. This is the flag that
        /// obtenerListaTareas and obtenerListaTareasPorGrupo return as g.importar.
        /// </summary>
        public void actualizarImportacionGrupo(string instancia, int numEmpresa, int idLista, int usuario, bool importar)
        {
            string consulta = @"update gestorlistagrupo set importar = @importar
                               where idLista = @idLista and usuario = @usuario";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idLista", idLista));
            parametros.Add(new Parametro(DbType.Int32, "usuario", usuario));
            parametros.Add(new Parametro(DbType.Boolean, "importar", importar));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        #endregion GESTORLISTAGRUPO

    }
}
