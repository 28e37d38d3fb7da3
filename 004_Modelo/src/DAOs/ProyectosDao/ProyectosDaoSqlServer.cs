/*
 * Stores and reads rows of the proyecto, proyectoseg, proyectoestados, proyectopredefinido,
 * proyectocategoria and proyectolog tables in the SQL Server database chosen per call. Every
 * public method first resolves a connection string from instancia and numEmpresa through
 * ObtenerConfiguracion.getConexionEmpresa. It then builds the SQL text and a list of named
 * Parametro values and passes both to FactoriaConexionSqlServer, which reads into a DataTable,
 * writes, or returns one value. Private crearParametros* helpers map an entity's fields to
 * parameters and are shared by that entity's insert and update, so their names must match the @
 * placeholders in both statements. Inserts that return a key end with SET @idRetorno =
 * SCOPE_IDENTITY() and read it back through an output SqlParameter.
 */
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;

namespace Modelo.DAOs.ProyectosDao
{
    /// <summary>
    /// The only state is the base SELECT strings, which no method changes. One instance can
    /// therefore serve any instancia and numEmpresa pair, because each call resolves its own
    /// connection.
    /// </summary>
    public class ProyectosDaoSqlServer
    {
        /// <summary>
        /// Base query for proyecto rows, to which callers append a WHERE suffix. The LEFT JOIN
        /// keeps projects whose icodusu has no matching subusu row, and for those rows susuario
        /// comes back NULL. The trailing space lets a suffix be concatenated directly.
        /// </summary>
        private string consultaProyectos = @"SELECT p.*, subusu.nombre AS susuario
                                   FROM [proyecto] p 
                                   LEFT JOIN subusu ON p.icodusu = subusu.icodsubusu ";

        /// <summary>
        /// Base query for proyectoseg rows. It joins subusu three times under separate aliases so
        /// that the subusu, modusu and respusu codes each resolve to their own name column. Because
        /// every join is LEFT, an unmatched code gives NULL rather than dropping the row.
        /// </summary>
        private string consultaActuacion = @"SELECT seg.*, s1.nombre AS usuarioactu, s2.nombre AS usuariomod, s3.nombre AS usuarioresp
                                   FROM [proyectoseg] seg 
                                   LEFT JOIN subusu s1 ON seg.subusu = s1.icodsubusu
                                   LEFT JOIN subusu s2 ON seg.modusu = s2.icodsubusu
                                   LEFT JOIN subusu s3 ON seg.respusu = s3.icodsubusu ";

        /// <summary>
        /// Base query for proyectopredefinido. It has no trailing space, so each suffix appended to
        /// it must begin with a space, as the suffixes in buscarPredefinido and obtenerPredefinidos
        /// do.
        /// </summary>
        private string consultaPredefinidos = @"SELECT  id, idCategoria, orden, referencia, tipo, descripcion, grupousuario, canal, prioridad, puntuacion, 
                                                codusu, utilizado, tiempopromedio, tiempomaximo
                                        FROM proyectopredefinido";

        private string consultaCategorias = @"SELECT id, orden, tipo, descripcion
                                      FROM proyectocategoria";

        /// <summary>
        /// Builds the parameter list shared by crear and actualizar. Each name here must match an @
        /// placeholder in both statements, so adding a column means changing this list and both SQL
        /// texts. The id entry is referenced only by the UPDATE's WHERE clause, and the INSERT
        /// leaves it unused.
        /// </summary>
        private List<Parametro> crearParametros(Modelo.Entidades.proyecto p)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", p.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", p.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", p.dfecha));
            parametros.Add(new Parametro(DbType.DateTime, "fechaestado", p.fechaestado));
            parametros.Add(new Parametro(DbType.Int32, "icodusu", p.icodusu));
            parametros.Add(new Parametro(DbType.Int32, "icodcon", p.icodcon));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", p.icodpro));
            parametros.Add(new Parametro(DbType.String, "estado", p.estado));
            parametros.Add(new Parametro(DbType.String, "etapa", p.etapa));
            parametros.Add(new Parametro(DbType.String, "tipo", p.tipo));
            parametros.Add(new Parametro(DbType.String, "codigo", p.codigo));
            parametros.Add(new Parametro(DbType.String, "descripcion", p.descripcion));
            parametros.Add(new Parametro(DbType.String, "notas", p.notas));

            parametros.Add(new Parametro(DbType.String, "grupousuario", p.grupousuario));
            parametros.Add(new Parametro(DbType.String, "canal", p.canal));
            parametros.Add(new Parametro(DbType.String, "prioridad", p.prioridad));
            parametros.Add(new Parametro(DbType.Boolean, "eliminado", p.eliminado));
            parametros.Add(new Parametro(DbType.DateTime, "fechaeliminado", p.fechaeliminado));
            parametros.Add(new Parametro(DbType.Decimal, "puntuacion", p.puntuacion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaalta", p.fechaalta));
            parametros.Add(new Parametro(DbType.DateTime, "fechaactualizado", p.fechaactualizado));
            parametros.Add(new Parametro(DbType.Int32, "idCategoria", p.idCategoria));
            parametros.Add(new Parametro(DbType.Int32, "tiempopromedio", p.tiempopromedio));
            parametros.Add(new Parametro(DbType.Int32, "tiempomaximo", p.tiempomaximo));
            parametros.Add(new Parametro(DbType.Int32, "tiempoencurso", p.tiempoencurso));
            parametros.Add(new Parametro(DbType.Int32, "idProyectopredefinido", p.idProyectopredefinido));
            parametros.Add(new Parametro(DbType.DateTime, "fechaCorreo", p.fechaCorreo));
            parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", p.fechaInicio));
            parametros.Add(new Parametro(DbType.Int32, "numActuaciones", p.numActuaciones));
            parametros.Add(new Parametro(DbType.Int32, "ultimoUsuario", p.ultimoUsuario));
            parametros.Add(new Parametro(DbType.Int32, "valoracion", p.valoracion));
            parametros.Add(new Parametro(DbType.String, "opinion", p.opinion));
            parametros.Add(new Parametro(DbType.Int32, "modusu", p.modusu));
            parametros.Add(new Parametro(DbType.Boolean, "esProducto", p.esProducto));
            parametros.Add(new Parametro(DbType.String, "tipoStory", p.tipoStory));
            parametros.Add(new Parametro(DbType.String, "fase", p.fase));
            parametros.Add(new Parametro(DbType.String, "version", p.version));
            parametros.Add(new Parametro(DbType.Int32, "votos", p.votos));
            parametros.Add(new Parametro(DbType.DateTime, "fechacierreprevista", p.fechacierreprevista));
            parametros.Add(new Parametro(DbType.Boolean, "postit", p.postit));
            parametros.Add(new Parametro(DbType.Int32, "tiempoprevistototal", p.tiempoprevistototal));
            parametros.Add(new Parametro(DbType.Int32, "tiemporealtotal", p.tiemporealtotal));

            return parametros;
        }

        /// <summary>
        /// Inserts a project from every field of p except id, which the database generates. It
        /// returns the new key, which SCOPE_IDENTITY() writes into the output parameter in the same
        /// batch.
        /// </summary>
        public int crear(string instancia, int numEmpresa, proyecto p)
        {
            string consultaInsert = @"INSERT INTO proyecto 
                                (icodcli ,dfecha ,icodusu, icodpro, icodcon ,estado ,fechaestado, 
                                etapa ,tipo ,codigo,descripcion, notas,
                                grupousuario, canal, prioridad, eliminado, puntuacion, fechaalta, fechaactualizado,
                                idCategoria, tiempopromedio, tiempomaximo, fechaCorreo, fechaInicio,
                                numActuaciones, ultimoUsuario, fechaeliminado, tiempoencurso, idProyectopredefinido,
								valoracion, opinion, modusu, tipoStory, fase, version, votos, fechacierreprevista, postit, esProducto, tiempoprevistototal, tiemporealtotal) 
                                VALUES 
                                (@icodcli ,@dfecha ,@icodusu ,@icodpro, @icodcon ,@estado, @fechaestado, 
                                @etapa ,@tipo ,@codigo, @descripcion, @notas,
                                @grupousuario, @canal, @prioridad, @eliminado, @puntuacion, @fechaalta, @fechaactualizado,
                                @idCategoria, @tiempopromedio, @tiempomaximo, @fechaCorreo, @fechaInicio,
                                @numActuaciones, @ultimoUsuario, @fechaeliminado, @tiempoencurso, @idProyectopredefinido,
								@valoracion, @opinion, @modusu, @tipoStory, @fase, @version, @votos, @fechacierreprevista, @postit, @esProducto, @tiempoprevistototal, @tiemporealtotal)

                                set @idRetorno = SCOPE_IDENTITY()";

            // This output parameter is passed alongside the Parametro list and is read back after
            // the write. Its initial 0 is what the method would return if the batch never assigned
            // it.
            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            // The INSERT and the SET @idRetorno line run as one command, so SCOPE_IDENTITY() sees
            // the identity value produced by this INSERT and not one from another scope.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, crearParametros(p), idRetorno);

            // The value is read only after ejecutarConsultaEscritura has run, because the output
            // parameter is filled when the command executes.
            return Convert.ToInt32(idRetorno.Value);
        }

        /// <summary>
        /// Overwrites every column of the proyecto row whose id equals p.id with p's values, so any
        /// field left unset in p is written as well. The affected-row count is not checked, so an
        /// id that matches no row produces no exception here, unlike eliminar.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, proyecto p)
        {
            string consultaUpdate = @"UPDATE proyecto SET icodcli = @icodcli, dfecha = @dfecha,
                                icodusu = @icodusu, icodpro = @icodpro, icodcon = @icodcon, estado = @estado, 
                                etapa = @etapa, tipo = @tipo, codigo = @codigo, fechaestado = @fechaestado, 
                                descripcion = @descripcion, notas = @notas,
                                grupousuario = @grupousuario, canal = @canal, prioridad = @prioridad, 
                                eliminado = @eliminado, puntuacion = @puntuacion, fechaalta = @fechaalta, fechaactualizado = @fechaactualizado,
                                idCategoria = @idCategoria, tiempopromedio = @tiempopromedio, tiempomaximo = @tiempomaximo, modusu = @modusu,
                                fechaInicio = @fechaInicio, numActuaciones = @numActuaciones, ultimoUsuario = @ultimoUsuario,
								fechaeliminado = @fechaeliminado, tiempoencurso = @tiempoencurso, idProyectopredefinido = @idProyectopredefinido,
								fechaCorreo = @fechaCorreo, valoracion = @valoracion, opinion = @opinion, tipoStory = @tipoStory, 
                                fase = @fase, version = @version, votos = @votos, fechacierreprevista = @fechacierreprevista, postit = @postit, 
                                esProducto = @esProducto, tiempoprevistototal = @tiempoprevistototal, tiemporealtotal = @tiemporealtotal 
                                WHERE id = @id";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaUpdate, crearParametros(p));
        }

        /// <summary>
        /// Returns a DataTable with the project whose id matches, plus the joined susuario name. It
        /// is empty when the id does not exist.
        /// </summary>
        public DataTable buscar(string instancia, int numEmpresa, int id)
        {
            string consulta = consultaProyectos + " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes a project by id and treats zero affected rows as "not found".
        /// </summary>
        public void eliminar(string instancia, int numEmpresa, int id)
        {
            string consultaDelete = "DELETE [proyecto] " +
                                    " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaDelete, parametros);

            // The returned count is used as the number of deleted rows. Zero raises
            // InstanceNotFoundException with the id in its message instead of silently succeeding.
            if (registrosAfectados == 0)
                throw new InstanceNotFoundException(id + " proyecto");
        }

        /// <summary>
        /// Lists a client's projects that are not marked eliminated, where a NULL eliminado counts
        /// as not eliminated. They can optionally be restricted to a comma-separated set of states.
        /// </summary>
        public DataTable obtenerProyectosCliente(string instancia, int numEmpresa, int icodcli, string estados)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            string filtroEstados = "";
            // A null or empty estados adds no state filter, so every non-eliminated project of the
            // client is returned.
            if (!string.IsNullOrEmpty(estados))
            {
                string[] listaEstados = estados.Split(',');
                List<string> nombresEstados = new List<string>();
                for (int i = 0; i < listaEstados.Length; i++)
                {
                    nombresEstados.Add("@estado" + i);
                    // Each state gets its own parameter rather than being spliced into the SQL.
                    // Spaces are trimmed first, then single quotes. For example, "'abierto',
                    // 'cerrado'" becomes @estado0 = abierto and @estado1 = cerrado. A trailing
                    // comma would add a parameter whose value is an empty string.
                    parametros.Add(new Parametro(DbType.String, "estado" + i, listaEstados[i].Trim().Trim('\'')));
                }
                // For two states this produces " and estado in (@estado0, @estado1)". The
                // parameter names here and the names added to the list come from the same loop
                // index, so they stay aligned.
                filtroEstados = " and estado in (" + string.Join(", ", nombresEstados) + ")";
            }

            // The eliminado test is grouped in parentheses so that the appended "and estado in
            // (...)" narrows the whole condition.
            string consulta = consultaProyectos + " WHERE icodcli = @icodcli and (eliminado = 0 or eliminado is null) " +
                                                  filtroEstados;

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Computes the next id as the table's current MAX(id) plus one, using a separate read that
        /// is not tied to any insert.
        /// </summary>
        public int proximoId(string instancia, int numEmpresa)
        {
            string consulta = "SELECT MAX(id) as maxid FROM [proyecto]";

            int? maxId = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta));

            // For example, a MAX of 41 yields 42. When getNullableInt gives no value, as for the
            // NULL that MAX returns on an empty table, the result is 1.
            return maxId.HasValue ? maxId.Value + 1 : 1;
        }

        /// <summary>
        /// Adds segundos to the project's accumulated tiempoencurso. The addition is done by the
        /// server in a single UPDATE from the stored value, so no read in the application is
        /// needed.
        /// </summary>
        public void añadirTiempoEnCursoProyecto(string instancia, int numEmpresa, int idProyecto, int segundos)
        {
            // COALESCE treats a NULL tiempoencurso as 0. For example, NULL plus 90 stores 90, and
            // 120 plus 90 stores 210. A negative segundos subtracts.
            string consultaUpdate = "UPDATE [proyecto] " +
                                    " SET tiempoencurso = COALESCE(tiempoencurso, 0) + @segundos " +
                                    " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idProyecto));
            parametros.Add(new Parametro(DbType.Int32, "segundos", segundos));

            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaUpdate, parametros);

            // Zero affected rows means no project has that id, which is reported as
            // InstanceNotFoundException.
            if (registrosAfectados == 0)
                throw new InstanceNotFoundException(idProyecto + " proyecto");
        }

        /// <summary>
        /// Builds the parameter list shared by crearActuacion and actualizarActuacion. The id entry
        /// is used only by the UPDATE's WHERE clause.
        /// </summary>
        private List<Parametro> crearParametrosActuacion(proyectoseg actu)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", actu.id));
            parametros.Add(new Parametro(DbType.Int32, "idproyecto", actu.idproyecto));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", actu.fecha));
            parametros.Add(new Parametro(DbType.String, "estado", actu.estado));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", actu.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "lineaact", actu.lineaact));
            parametros.Add(new Parametro(DbType.DateTime, "fechaact", actu.fechaact));
            parametros.Add(new Parametro(DbType.DateTime, "horainiact", actu.horainiact));
            parametros.Add(new Parametro(DbType.DateTime, "horafinact", actu.horafinact));
            parametros.Add(new Parametro(DbType.DateTime, "fechaCreacion", actu.fechaCreacion));
            parametros.Add(new Parametro(DbType.Int32, "subusu", actu.subusu));
            parametros.Add(new Parametro(DbType.Int32, "modusu", actu.modusu));
            parametros.Add(new Parametro(DbType.Int32, "respusu", actu.respusu));
            parametros.Add(new Parametro(DbType.Boolean, "automatica", actu.automatica));
            parametros.Add(new Parametro(DbType.String, "descripcion", actu.descripcion));
            parametros.Add(new Parametro(DbType.Boolean, "realizada", actu.realizada));

            return parametros;
        }

        /// <summary>
        /// Inserts a proyectoseg row and returns its generated key through the same
        /// SCOPE_IDENTITY() output-parameter pattern used by crear.
        /// </summary>
        public int crearActuacion(string instancia, int numEmpresa, proyectoseg actu)
        {
            string insert = @"INSERT INTO proyectoseg 
                                (idproyecto, fecha, estado, icodcli, lineaact, fechaact,
                                horainiact, horafinact, fechaCreacion, subusu, modusu, respusu,
                                automatica, descripcion, realizada) 
                                VALUES 
                                (@idproyecto, @fecha, @estado, @icodcli, @lineaact, @fechaact,
                                @horainiact, @horafinact, @fechaCreacion, @subusu, @modusu, @respusu,
                                @automatica, @descripcion, @realizada)
                                set @idRetorno = SCOPE_IDENTITY()";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), insert, crearParametrosActuacion(actu), idRetorno);

            return Convert.ToInt32(idRetorno.Value);
        }

        /// <summary>
        /// Updates the proyectoseg row with actu.id. The icodcli, lineaact and fechaact values are
        /// bound but do not appear in the SET list, so those stored columns keep their current
        /// values.
        /// </summary>
        public void actualizarActuacion(string instancia, int numEmpresa, proyectoseg actu)
        {
            string update = @"UPDATE proyectoseg SET
                                idproyecto = @idproyecto, fecha = @fecha, estado = @estado,
                                horainiact = @horainiact, horafinact = @horafinact, fechaCreacion = @fechaCreacion, 
                                subusu = @subusu, modusu = @modusu, respusu = @respusu,
                                automatica = @automatica, descripcion = @descripcion, realizada = @realizada 
                                WHERE id = @id ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), update, crearParametrosActuacion(actu));
        }

        /// <summary>
        /// Returns the proyectoseg row with this id, with the three joined user names. It is empty
        /// if the id does not exist.
        /// </summary>
        public DataTable buscarActuacion(string instancia, int numEmpresa, int id)
        {
            string consulta = consultaActuacion + " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Finds follow-up rows by the combination of project, client, fechaact and line number,
        /// rather than by id.
        /// </summary>
        public DataTable buscarActuacion(string instancia, int numEmpresa, int idProyecto, int icodcli, DateTime fechaact, int linea)
        {
            // fechaact is compared with equality, so the stored value must match the DateTime
            // passed in exactly, including any time part.
            string consulta = consultaActuacion + " WHERE idProyecto = @idProyecto and icodcli = @icodcli and fechaact = @fechaact and lineaact = @lineaact ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idProyecto", idProyecto));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "fechaact", fechaact));
            parametros.Add(new Parametro(DbType.Int32, "lineaact", linea));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns all proyectoseg rows of one project. No ORDER BY is applied, so row order is
        /// whatever SQL Server returns.
        /// </summary>
        public DataTable obtenerActuaciones(string instancia, int numEmpresa, int idProyecto)
        {
            string consulta = consultaActuacion + " WHERE idProyecto = @idProyecto";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idProyecto", idProyecto));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Builds the parameters for crearEstado. The id entry is not referenced by that INSERT.
        /// </summary>
        private List<Parametro> crearParametrosEstado(proyectoestados estado)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", estado.id));
            parametros.Add(new Parametro(DbType.Int32, "idproyecto", estado.idproyecto));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", estado.fecha));
            parametros.Add(new Parametro(DbType.String, "estado", estado.estado));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", estado.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "lineaact", estado.lineaact));
            parametros.Add(new Parametro(DbType.DateTime, "fechaact", estado.fechaact));

            return parametros;
        }

        /// <summary>
        /// Inserts a proyectoestados row from the given fields and returns the key read back
        /// through SCOPE_IDENTITY() and the output parameter.
        /// </summary>
        public int crearEstado(string instancia, int numEmpresa, proyectoestados estado)
        {
            string insert = @"INSERT INTO proyectoestados 
                                (idproyecto, fecha, estado, icodcli, lineaact, fechaact ) 
                                VALUES 
                                (@idproyecto, @fecha, @estado, @icodcli, @lineaact, @fechaact  )

                                set @idRetorno = SCOPE_IDENTITY()";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), insert, crearParametrosEstado(estado), idRetorno);

            return Convert.ToInt32(idRetorno.Value);
        }

        /// <summary>
        /// Builds the parameter list shared by crearPredefinido and actualizarPredefinido. The id
        /// entry is referenced only by the UPDATE.
        /// </summary>
        private List<Parametro> crearParametrosPredefinidos(proyectopredefinido predef)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", predef.id));
            parametros.Add(new Parametro(DbType.Int32, "idCategoria", predef.idCategoria));
            parametros.Add(new Parametro(DbType.Int32, "orden", predef.orden));
            parametros.Add(new Parametro(DbType.String, "referencia", predef.referencia));
            parametros.Add(new Parametro(DbType.String, "tipo", predef.tipo));
            parametros.Add(new Parametro(DbType.String, "descripcion", predef.descripcion));
            parametros.Add(new Parametro(DbType.String, "grupousuario", predef.grupousuario));
            parametros.Add(new Parametro(DbType.String, "canal", predef.canal));
            parametros.Add(new Parametro(DbType.String, "prioridad", predef.prioridad));
            parametros.Add(new Parametro(DbType.Decimal, "puntuacion", predef.puntuacion));
            parametros.Add(new Parametro(DbType.Int32, "codusu", predef.codusu));
            parametros.Add(new Parametro(DbType.Int32, "utilizado", predef.utilizado));
            parametros.Add(new Parametro(DbType.Int32, "tiempopromedio", predef.tiempopromedio));
            parametros.Add(new Parametro(DbType.Int32, "tiempomaximo", predef.tiempomaximo));

            return parametros;
        }

        /// <summary>
        /// Inserts a template row without returning its key. utilizado is bound but absent from the
        /// column list, so the stored value comes from the table definition rather than from
        /// predef.
        /// </summary>
        public void crearPredefinido(string instancia, int numEmpresa, proyectopredefinido predef)
        {
            string insert = @"INSERT INTO proyectopredefinido 
                                (idCategoria, orden, referencia, tipo, descripcion, grupousuario, canal, prioridad, puntuacion, 
                                codusu, tiempopromedio, tiempomaximo) 
                                VALUES 
                                (@idCategoria, @orden, @referencia, @tipo, @descripcion, @grupousuario, @canal, @prioridad, @puntuacion, 
                                @codusu, @tiempopromedio, @tiempomaximo )";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), insert, crearParametrosPredefinidos(predef));
        }

        /// <summary>
        /// Overwrites all mapped columns of the template with id predef.id, including utilizado.
        /// The affected-row count is not checked.
        /// </summary>
        public void actualizarPredefinido(string instancia, int numEmpresa, proyectopredefinido predef)
        {
            string update = @"UPDATE proyectopredefinido SET 
                                idCategoria = @idCategoria, orden = @orden, referencia = @referencia, tipo = @tipo, 
                                descripcion = @descripcion, grupousuario = @grupousuario, 
                                canal = @canal, prioridad = @prioridad, puntuacion = @puntuacion, codusu = @codusu,
                                utilizado = @utilizado, tiempopromedio = @tiempopromedio, tiempomaximo = @tiempomaximo
                                WHERE id = @id";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), update, crearParametrosPredefinidos(predef));
        }

        /// <summary>
        /// Returns the template with this id, or an empty DataTable if none exists.
        /// </summary>
        public DataTable buscarPredefinido(string instancia, int numEmpresa, int id)
        {
            string consulta = consultaPredefinidos + " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Looks up templates by referencia using LIKE instead of =.
        /// </summary>
        public DataTable buscarPredefinido(string instancia, int numEmpresa, string referencia)
        {
            // Because LIKE is used, % and _ in the caller's string act as wildcards. A string
            // without them behaves as an equality match under the column's collation.
            string consulta = consultaPredefinidos + " WHERE referencia like @referencia";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "referencia", referencia));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes a template by id and raises InstanceNotFoundException when no row was removed.
        /// </summary>
        public void eliminarPredefinido(string instancia, int numEmpresa, int id)
        {
            string consultaDelete = "DELETE proyectopredefinido " +
                                    " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaDelete, parametros);

            // Zero affected rows is turned into an exception, the same rule eliminar and
            // eliminarCategoria follow.
            if (registrosAfectados == 0)
                throw new InstanceNotFoundException(id + " proyecto");
        }

        /// <summary>
        /// Lists the templates of one category ordered by orden. A null idCategoria selects
        /// templates with no category.
        /// </summary>
        public DataTable obtenerPredefinidos(string instancia, int numEmpresa, int? idCategoria)
        {
            // A null category needs "is null" because "= NULL" matches no row in SQL. For that
            // reason no @idCategoria parameter is added in that case.
            string filtro = idCategoria != null ? " WHERE idCategoria = @idCategoria " : " WHERE idCategoria is null ";
            string consulta = consultaPredefinidos + filtro + "  order by orden";

            List<Parametro> parametros = new List<Parametro>();
            if (idCategoria != null)
                parametros.Add(new Parametro(DbType.Int32, "idCategoria", idCategoria.Value));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns up to cantidad templates, ranked by utilizado in descending order, each with a
        /// computed orden rank.
        /// </summary>
        public DataTable obtenerPredefinidosMasUtilizados(string instancia, int numEmpresa, int cantidad)
        {
            // TOP is parenthesized so that it accepts a parameter. ROW_NUMBER returns bigint,
            // which Convert turns into int. For example, with cantidad 3 and utilizado values 10,
            // 7, 7 and 2, the rows 10, 7 and 7 come back with orden 1, 2 and 3, and the two 7s are
            // in no guaranteed order. This select does not include tiempopromedio or tiempomaximo.
            string consulta = @"SELECT TOP (@cantidad) id, idCategoria, referencia, tipo, descripcion, grupousuario, canal, prioridad, puntuacion, 
                                        codusu, utilizado, Convert(int, ROW_NUMBER() OVER(ORDER BY utilizado DESC )) as orden
                                FROM proyectopredefinido
                                order by utilizado DESC ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "cantidad", cantidad));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Builds the parameters for category writes. The id entry is used only by the UPDATE, and
        /// tipo is used only by the INSERT.
        /// </summary>
        private List<Parametro> crearParametrosCategoria(proyectocategoria categoria)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", categoria.id));
            parametros.Add(new Parametro(DbType.Int32, "orden", categoria.orden));
            parametros.Add(new Parametro(DbType.String, "tipo", categoria.tipo));
            parametros.Add(new Parametro(DbType.String, "descripcion", categoria.descripcion));

            return parametros;
        }

        /// <summary>
        /// Inserts a category with orden, tipo and descripcion and returns its key through
        /// SCOPE_IDENTITY() and the output parameter.
        /// </summary>
        public int crearCategoria(string instancia, int numEmpresa, proyectocategoria categoria)
        {
            string insert = @"INSERT INTO proyectocategoria 
                                (orden, tipo, descripcion) 
                                VALUES 
                                (@orden, @tipo, @descripcion ) 
                                set @idRetorno = SCOPE_IDENTITY()";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), insert, crearParametrosCategoria(categoria), idRetorno);

            return Convert.ToInt32(idRetorno.Value);
        }

        /// <summary>
        /// Changes only descripcion and orden of the category with categoria.id. tipo is bound but
        /// not written, so it keeps the value set at creation.
        /// </summary>
        public void actualizarCategoria(string instancia, int numEmpresa, proyectocategoria categoria)
        {
            string update = @"UPDATE proyectocategoria SET 
                                descripcion = @descripcion, orden = @orden
                                WHERE id = @id";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), update, crearParametrosCategoria(categoria));
        }

        /// <summary>
        /// Returns the category with this id, or an empty DataTable if none exists.
        /// </summary>
        public DataTable buscarCategoria(string instancia, int numEmpresa, int id)
        {
            string consulta = consultaCategorias + " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes a category by id and raises InstanceNotFoundException when no row was removed.
        /// </summary>
        public void eliminarCategoria(string instancia, int numEmpresa, int id)
        {
            string consultaDelete = "DELETE proyectocategoria " +
                                    " WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaDelete, parametros);

            if (registrosAfectados == 0)
                throw new InstanceNotFoundException(id + " proyecto");
        }

        /// <summary>
        /// Lists all categories ordered by orden. It uses the overload of ejecutarConsultaLectura
        /// that takes no parameter list, because the query has no placeholders.
        /// </summary>
        public DataTable obtenerCategorias(string instancia, int numEmpresa)
        {
            string consulta = consultaCategorias + " order by orden";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
        }

        /// <summary>
        /// Builds the parameters for crearLog. The id entry is not referenced by its INSERT.
        /// </summary>
        private List<Parametro> crearParametrosLog(proyectolog log)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", log.id));
            parametros.Add(new Parametro(DbType.Int32, "codusu", log.codusu));
            parametros.Add(new Parametro(DbType.String, "accion", log.accion));
            parametros.Add(new Parametro(DbType.DateTime, "inicio", log.inicio));
            parametros.Add(new Parametro(DbType.DateTime, "final", log.final));

            return parametros;
        }

        /// <summary>
        /// Appends one proyectolog row with the user code, action text and start and end times. It
        /// returns nothing and checks no row count.
        /// </summary>
        public void crearLog(string instancia, int numEmpresa, proyectolog log)
        {
            string insert = @"INSERT INTO proyectolog 
                                (codusu, accion, inicio, final ) 
                                VALUES 
                                (@codusu, @accion, @inicio, @final )";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), insert, crearParametrosLog(log));
        }
    }
}
