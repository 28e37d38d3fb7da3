/*
 * Stores three kinds of records in SQL Server: calls attached to a query (consultaLlamada), saved
 * filter values (filtrosalvado) and detail entries grouped by idgrupo (gestordetalle). Each public
 * method builds its SQL text and a Parametro list, resolves a connection string for the given
 * instancia through ObtenerConfiguracion.getConexionTablaComun, and hands both to
 * FactoriaConexionSqlServer, which returns a DataTable for reads or an int count for writes.
 * Private helpers turn entities into parameter lists and DataRows back into entities, so the
 * column lists in the SQL and in the mappers must stay in step. No state is kept between calls.
 * Missing rows are handled in two ways: consultaLlamada and filtrosalvado lookups give null, false
 * or an empty list, while the gestordetalle update, delete and lookup throw
 * InstanceNotFoundException.
 */
using System.Collections.Generic;
using Modelo.Entidades;
using Modelo.Configuracion;
using System.Data.SqlClient;
using System.Management.Instrumentation;
using System;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer
    {
        #region CONSULTALLAMADA

        public int crearConsultaLlamada(string instancia, consultaLlamada consultaLlamada)
        {
            const string sentencia = @" INSERT INTO [consultaLlamada]  (      idconsulta,      codusu,      estadollamada,      descripcion,      fechaproxllamada,      horaproxllamada,      numempresa,      icodcli,      dfechaactuagendada,      lineaactuagendada  )  VALUES  (      @idconsulta,      @codusu,      @estadollamada,      @descripcion,      @fechaproxllamada,      @horaproxllamada,      @numempresa,      @icodcli,      @dfechaactuagendada,      @lineaactuagendada  )  SET @idRetorno = SCOPE_IDENTITY() ";

            // The output parameter is passed apart from the entity parameters so that its Value
            // can be read after the write. The starting 0 is only a placeholder, and the statement
            // overwrites it.
            SqlParameter parameter = new SqlParameter();
            parameter.DbType = DbType.Int32;
            parameter.ParameterName = "@idRetorno";
            parameter.Value = 0;
            parameter.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia,
                                                           crearParametrosConsultaLlamada(consultaLlamada), parameter);

            // Read only after execution. For example, if SCOPE_IDENTITY() yields 57,
            // parameter.Value holds 57 and 57 is returned.
            return Convert.ToInt32(parameter.Value);
        }

        public void actualizarConsultaLlamada(string instancia, consultaLlamada consultaLlamada)
        {
            const string sentencia = @" UPDATE [consultaLlamada] SET      idconsulta = @idconsulta,      codusu = @codusu,      estadollamada = @estadollamada,      descripcion = @descripcion,      fechaproxllamada = @fechaproxllamada,      horaproxllamada = @horaproxllamada,      numempresa = @numempresa,      icodcli = @icodcli,      dfechaactuagendada = @dfechaactuagendada,      lineaactuagendada = @lineaactuagendada  WHERE      id = @id ";
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia,
                                                           crearParametrosConsultaLlamada(consultaLlamada));

            if (result == 0)
            {
            }
        }

        /// <summary>
        /// Deletes the row with the given id. The returned count is not reported to the caller.
        /// </summary>
        public void eliminarConsultaLlamada(string instancia, int id)
        {
            const string sentencia = @" DELETE [consultaLlamada]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            if (result == 0)
            {
            }
        }

        /// <summary>
        /// Maps one row to a consultaLlamada. Convert.ToInt32 and Convert.ToInt16 throw on DBNull,
        /// so id, idconsulta, estadollamada, numempresa and icodcli must be non-NULL. The other
        /// columns go through the getNullable helpers. An estadollamada outside the Int16 range
        /// (-32768 to 32767) throws OverflowException.
        /// </summary>
        private consultaLlamada getConsultaLlamadaFromDataRow(DataRow fila)
        {
            consultaLlamada consultaLlamada = new consultaLlamada();

            consultaLlamada.id = Convert.ToInt32(fila["id"]);
            consultaLlamada.idconsulta = Convert.ToInt32(fila["idconsulta"]);
            consultaLlamada.codusu = FactoriaConexionSqlServer.getNullableInt(fila["codusu"]);
            consultaLlamada.estadollamada = Convert.ToInt16(fila["estadollamada"]);
            consultaLlamada.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            consultaLlamada.fechaproxllamada = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaproxllamada"]);
            consultaLlamada.horaproxllamada = FactoriaConexionSqlServer.getNullableDateTime(fila["horaproxllamada"]);
            consultaLlamada.numempresa = Convert.ToInt32(fila["numempresa"]);
            consultaLlamada.icodcli = Convert.ToInt32(fila["icodcli"]);
            consultaLlamada.dfechaactuagendada = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaactuagendada"]);
            consultaLlamada.lineaactuagendada = FactoriaConexionSqlServer.getNullableInt(fila["lineaactuagendada"]);

            return consultaLlamada;
        }

        public consultaLlamada buscarConsultaLlamada(string instancia, int id)
        {
            // SELECT * means the mapper depends on column names, not positions, and ignores any
            // extra columns.
            const string sentencia = @" SELECT * FROM [consultaLlamada]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            // If several rows matched, only the first is mapped. No row yields null.
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getConsultaLlamadaFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Returns every call linked to one query. The list is empty when there are none, and the
        /// method returns null only if the read gives back no table.
        /// </summary>
        public List<consultaLlamada> buscarConsultaLlamadasPorIdConsulta(string instancia, int idconsulta)
        {
            const string sentencia = @" SELECT * FROM [consultaLlamada]  WHERE      idconsulta = @idconsulta ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            if (dt != null)
            {
                List<consultaLlamada> consultaLlamadas = new List<consultaLlamada>();
                foreach (DataRow fila in dt.Rows)
                {
                    consultaLlamadas.Add(getConsultaLlamadaFromDataRow(fila));
                }

                return consultaLlamadas;
            }
            else
                return null;
        }

        /// <summary>
        /// Removes all calls of a query in one statement. As with the single delete, the count is
        /// not passed back.
        /// </summary>
        public void eliminarConsultaLlamadasPorIdConsulta(string instancia, int idconsulta)
        {
            const string sentencia = @" DELETE [consultaLlamada]  WHERE      idconsulta = @idconsulta ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sentencia, parametros);

            if (result == 0)
            {
            }
        }

        #endregion

        #region FILTROSALVADO

        /// <summary>
        /// Builds one parameter list used by both crearSalva and actualizarSalva, so it must cover
        /// the placeholders of both statements. The bool modificado is stored as an Int32 1 or 0,
        /// while negacion is sent as a Boolean.
        /// </summary>
        private List<Parametro> crearParametrosSalva(filtrosalvado salva)
        {
            List<Parametro> parms = new List<Parametro>();
            parms.Add(new Parametro(DbType.Int32, "idconsulta", salva.idconsulta));
            parms.Add(new Parametro(DbType.String, "guidConsulta", salva.guidConsulta));
            parms.Add(new Parametro(DbType.String, "nombrefiltro", salva.nombrefiltro));
            parms.Add(new Parametro(DbType.String, "datos", salva.datos));
            parms.Add(new Parametro(DbType.String, "datosAnteriores", salva.datosAnteriores));
            parms.Add(new Parametro(DbType.Int32, "incluirVacios", salva.incluirVacios));
            parms.Add(new Parametro(DbType.Int32, "incluirVaciosAnterior", salva.incluirVaciosAnterior));
            parms.Add(new Parametro(DbType.Int32, "modificado", salva.modificado ? 1 : 0));
            parms.Add(new Parametro(DbType.Boolean, "negacion", salva.negacion));
            parms.Add(new Parametro(DbType.Int32, "idgrupo", salva.idgrupo));
            return parms;
        }

        public int crearSalva(string instancia, filtrosalvado salva)
        {
            string gidsql = salva.idgrupo > 0 ? "@idgrupo" : "null";

            string sql = @"insert into filtrosalvado (guidConsulta, idconsulta, nombrefiltro, datos, incluirVacios, datosAnteriores, 
                                incluirVaciosAnterior, modificado, negacion, idgrupo) 
                                values (@guidConsulta, @idconsulta, @nombrefiltro, @datos, @incluirVacios, @datosAnteriores, 
                                @incluirVaciosAnterior, @modificado, @negacion, " + gidsql + ")";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosSalva(salva));
        }

        /// <summary>
        /// Matches rows by idconsulta and by nombrefiltro. Because the name is compared with LIKE,
        /// % and _ in it act as wildcards and several rows may be updated. A row with a NULL
        /// idgrupo also matches and takes salva.idgrupo; for example, a NULL-group row updated with
        /// idgrupo 4 ends with idgrupo 4.
        /// </summary>
        public int actualizarSalva(string instancia, filtrosalvado salva)
        {
            string sql = @"update filtrosalvado set datos = @datos, incluirVacios = @incluirVacios, guidConsulta = @guidConsulta, 
                                datosAnteriores = @datosAnteriores, incluirVaciosAnterior = @incluirVaciosAnterior, modificado = @modificado,
                                negacion = @negacion, idgrupo = @idgrupo 
                                where idconsulta = @idconsulta and nombrefiltro like @nombrefiltro and (idgrupo is null or idgrupo = @idgrupo)";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosSalva(salva));
        }

        /// <summary>
        /// Looks up one saved filter by query and name, with the name compared by LIKE. With
        /// idgrupo null, rows of any group match. With a value, rows of that group or of no group
        /// match. There is no ORDER BY, so when several rows match, the database decides which
        /// comes first. No match returns null.
        /// </summary>
        public filtrosalvado buscarSalva(string instancia, int idConsulta, string nombrefiltro, int? idgrupo = null)
        {
            string sql = @"select id, guidConsulta, idconsulta, nombrefiltro, datos, incluirVacios, datosAnteriores, incluirVaciosAnterior, 
                                modificado, negacion, idgrupo 
                                from filtrosalvado 
                                where idconsulta = @idconsulta and nombrefiltro like @nombrefiltro";

            List<Parametro> prms = new List<Parametro>();

            prms.Add(new Parametro(DbType.Int32, "idconsulta", idConsulta));
            prms.Add(new Parametro(DbType.String, "nombrefiltro", nombrefiltro));

            if (idgrupo.HasValue)
            {
                sql += " and (idgrupo is null or idgrupo = @idgrupo) ";
                prms.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            }

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);

            if (dt.Rows.Count > 0)
                return crearInstanciaSalva(dt.Rows[0]);

            return null;
        }

        public filtrosalvado buscarSalvaFecha(string instancia, int idConsulta)
        {
            // Joins to filtro by name with LIKE, so the stored nombrefiltro acts as a pattern
            // against filtro.nombre, and keeps only rows whose tipoFiltro is 2. When several
            // filtro names match one pattern, the rows repeat, and only the first is mapped.
            string sql = @"select guidConsulta, idconsulta, nombrefiltro, datos, incluirVacios, datosAnteriores, incluirVaciosAnterior, modificado, negacion, idgrupo from filtrosalvado inner join filtro on filtro.nombre like  filtrosalvado.nombrefiltro where idconsulta = @idconsulta and tipoFiltro = 2";

            List<Parametro> prms = new List<Parametro>();

            prms.Add(new Parametro(DbType.Int32, "idconsulta", idConsulta));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);

            if (dt.Rows.Count > 0)
                return crearInstanciaSalva(dt.Rows[0]);

            return null;
        }

        /// <summary>
        /// Returns all saved filters of a query, narrowed by idgrupo in the same way as
        /// buscarSalva. The result is an empty list when nothing matches.
        /// </summary>
        public List<filtrosalvado> obtenerSalvas(string instancia, int idconsulta, int? idgrupo = null)
        {
            List<filtrosalvado> salvas = new List<filtrosalvado>();

            string sql = @"select guidConsulta, idconsulta, nombrefiltro, datos, incluirVacios, datosAnteriores, incluirVaciosAnterior, modificado, negacion, idgrupo from filtrosalvado where idconsulta = @idconsulta";

            List<Parametro> prms = new List<Parametro>();
            prms.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));

            if (idgrupo.HasValue)
            {
                sql += " and (idgrupo is null or idgrupo = @idgrupo) ";
                prms.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            }

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);

            foreach (DataRow row in dt.Rows)
                salvas.Add(crearInstanciaSalva(row));

            return salvas;
        }

        /// <summary>
        /// Returns true when at least one consulta row with this idtipogestor has tipoconsulta
        /// 1001. Only the row count is used; the selected names are ignored.
        /// </summary>
        public bool existePestanhaMN(string instancia, int idtipogestor)
        {
            string sql = @"select nombre from consulta where idtipogestor = @idtipogestor and tipoconsulta = 1001";

            List<Parametro> prms = new List<Parametro>();
            prms.Add(new Parametro(DbType.Int32, "idtipogestor", (int)idtipogestor));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);

            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Compares nombrefiltro with =, unlike buscarSalva and borrarSalva, so wildcard characters
        /// are matched literally. For example, the name "a%" exists here only if it is stored as
        /// "a%", while buscarSalva would also find "abc".
        /// </summary>
        public bool existeSalva(string instancia, int idconsulta, string nombrefiltro, int? idgrupo = null)
        {
            string sql = @"select guidConsulta, idconsulta, nombrefiltro, datos, incluirVacios, datosAnteriores, incluirVaciosAnterior, modificado, idgrupo from filtrosalvado where idconsulta = @idconsulta and nombrefiltro = @nombrefiltro";

            List<Parametro> prms = new List<Parametro>();

            prms.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            prms.Add(new Parametro(DbType.String, "nombrefiltro", nombrefiltro));

            if (idgrupo.HasValue)
            {
                sql += " and (idgrupo is null or idgrupo = @idgrupo) ";
                prms.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            }

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);

            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// With idgrupo null, deletes every saved filter of the query. With a value, deletes that
        /// group's rows plus the rows with no group. Returns true only if the write count is above
        /// 0.
        /// </summary>
        public bool borrarSalvas(string instancia, int idconsulta, int? idgrupo = null)
        {
            string sql = @"delete from filtrosalvado where idconsulta = @idconsulta";

            List<Parametro> prms = new List<Parametro>();

            prms.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));

            if (idgrupo.HasValue)
            {
                sql += " and (idgrupo is null or idgrupo = @idgrupo) ";
                prms.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            }

            int aux = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);

            return aux > 0;
        }

        /// <summary>
        /// Deletes by LIKE on the name, so a pattern can remove several filters at once. Group
        /// narrowing and the boolean result work as in borrarSalvas.
        /// </summary>
        public bool borrarSalva(string instancia, int idconsulta, string nombrefiltro, int? idgrupo = null)
        {
            string sql = @"delete from filtrosalvado where idconsulta = @idconsulta and nombrefiltro like @nombrefiltro";

            List<Parametro> prms = new List<Parametro>();

            prms.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            prms.Add(new Parametro(DbType.String, "nombrefiltro", nombrefiltro));

            if (idgrupo.HasValue)
            {
                sql += " and (idgrupo is null or idgrupo = @idgrupo) ";
                prms.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            }

            int aux = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);

            return aux > 0;
        }

        /// <summary>
        /// Reads one row into a filtrosalvado. The direct casts on idconsulta, nombrefiltro and
        /// datos throw if those columns are NULL, and every column read here must be in the
        /// caller's SELECT. A NULL incluirVacios, incluirVaciosAnterior or idgrupo becomes 0, so a
        /// row stored with a NULL group reads back the same as group 0.
        /// </summary>
        private filtrosalvado crearInstanciaSalva(DataRow row)
        {
            filtrosalvado salva = new filtrosalvado();

            salva.guidConsulta = FactoriaConexionSqlServer.getNullableString(row["guidConsulta"]);
            salva.idconsulta = (int)row["idconsulta"];
            salva.nombrefiltro = (string)row["nombrefiltro"];
            salva.datos = (string)row["datos"];
            salva.datosAnteriores = FactoriaConexionSqlServer.getNullableString(row["datosAnteriores"]);
            int? aux = FactoriaConexionSqlServer.getNullableInt(row["incluirVacios"]);
            salva.incluirVacios = aux.HasValue ? aux.Value : 0;
            aux = FactoriaConexionSqlServer.getNullableInt(row["incluirVaciosAnterior"]);
            salva.incluirVaciosAnterior = aux.HasValue ? aux.Value : 0;
            // A nullable int compared with 1 is false for NULL, so modificado is true only for a
            // stored 1; the values 0, 2 and NULL all give false.
            salva.modificado = FactoriaConexionSqlServer.getNullableInt(row["modificado"]) == 1 ? true : false;
            salva.negacion = FactoriaConexionSqlServer.getNullableBool(row["negacion"]);
            aux = FactoriaConexionSqlServer.getNullableInt(row["idgrupo"]);
            salva.idgrupo = aux.HasValue ? aux.Value : 0;

            return salva;
        }

        #endregion

        #region GESTORDETALLES

        private List<Parametro> crearParametrosDetalle(gestordetalle detalle)
        {
            List<Parametro> parms = new List<Parametro>();
            parms.Add(new Parametro(DbType.Int32, "id", detalle.id));
            parms.Add(new Parametro(DbType.Int32, "idgrupo", detalle.idgrupo));
            parms.Add(new Parametro(DbType.String, "nombre", detalle.nombre));
            parms.Add(new Parametro(DbType.String, "texto", detalle.texto));
            parms.Add(new Parametro(DbType.String, "campo", detalle.campo));
            parms.Add(new Parametro(DbType.String, "campoVisualizacion", detalle.campoVisualizacion));
            return parms;
        }

        /// <summary>
        /// Inserts a detail without an id column, leaving the id to the database. Returns the write
        /// count rather than that id.
        /// </summary>
        public int crearDetalle(string instancia, gestordetalle detalle)
        {
            string sql = @"insert into gestordetalle (idgrupo, nombre, texto, campo, campoVisualizacion)  values(@idgrupo, @nombre, @texto, @campo, @campoVisualizacion)";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosDetalle(detalle));
        }

        /// <summary>
        /// A count of 0 means no row had detalle.id. It becomes an InstanceNotFoundException with a
        /// message such as "id42" for id 42.
        /// </summary>
        public int actualizarDetalle(string instancia, gestordetalle detalle)
        {
            string sql = @"update gestordetalle set idgrupo = @idgrupo, nombre = @nombre, texto = @texto, campo = @campo, campoVisualizacion = @campoVisualizacion where id = @id";
            int aux = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosDetalle(detalle));
            if (aux == 0)
                throw new InstanceNotFoundException("id" + detalle.id.ToString());
            return aux;
        }

        /// <summary>
        /// Follows the same rule as actualizarDetalle: deleting an id that does not exist throws
        /// instead of returning quietly.
        /// </summary>
        public void borrarDetalle(string instancia, int id)
        {
            string sql = @"delete from gestordetalle where id = @id";
            List<Parametro> prms = new List<Parametro>();
            prms.Add(new Parametro(DbType.Int32, "id", id));
            int aux = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);
            if (aux == 0)
                throw new InstanceNotFoundException("id" + id.ToString());
        }

        /// <summary>
        /// Returns the raw DataTable with the six selected columns and leaves mapping to the
        /// caller, unlike buscarDetalle, which maps a single row.
        /// </summary>
        public DataTable obtenerDetalles(string instancia, int idgrupo)
        {
            string sql = @"select id, idgrupo, nombre, texto, campo, campoVisualizacion from gestordetalle where idgrupo = @idgrupo";
            List<Parametro> prms = new List<Parametro>();
            prms.Add(new Parametro(DbType.Int32, "idgrupo", (int)idgrupo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);
        }

        public gestordetalle buscarDetalle(string instancia, int id)
        {
            string sql = @"select  id, idgrupo, nombre, texto, campo, campoVisualizacion from gestordetalle where id = @id";
            List<Parametro> prms = new List<Parametro>();
            prms.Add(new Parametro(DbType.Int32, "id", (int)id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, prms);
            // A missing id throws InstanceNotFoundException rather than returning null, unlike
            // buscarConsultaLlamada and buscarSalva.
            if (dt.Rows.Count > 0)
            {
                // The casts throw if id, nombre, texto or campo is NULL; a NULL idgrupo reads as 0.
                var resultado = new gestordetalle();
                resultado.id = (int)dt.Rows[0]["id"];
                resultado.idgrupo = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["idgrupo"]) ?? 0;
                resultado.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["campoVisualizacion"]);
                resultado.nombre = (string)dt.Rows[0]["nombre"];
                resultado.texto = (string)dt.Rows[0]["texto"];
                resultado.campo = (string)dt.Rows[0]["campo"];
                return resultado;
            }
            else
                throw new InstanceNotFoundException("id" + id.ToString());
        }

        #endregion
    }
}
