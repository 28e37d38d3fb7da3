/*
 * Data access for several tables tied to an expediente (recobros, expResumenHono,
 * ResumenEjecucionExpedien, expjuzga, segfase with expedien, expperitos, client emails and
 * PersoValores), done as plain SQL run through FactoriaConexionSqlServer on the company connection
 * that ObtenerConfiguracion resolves from instancia and numEmpresa. Three tables each get a pair
 * of private helpers: one turns an entity into a full list of named parameters, and the other maps
 * a DataRow back into an entity. The public methods build a statement, reuse those helpers for
 * both writes and key lookups, and return null or an empty list when nothing matches. No state is
 * shared between calls apart from the two column-list constants, so each method stands on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ExpedientesDao
{
    public partial class ExpedientesDaoEntityFramework
    {

        /// <summary>
        /// Always emits every recobros column, so each statement in the recobros region can reuse
        /// this list, including those that reference only the key names.
        /// </summary>
        private List<Parametro> crearParametrosrecobros(recobros entidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", entidad.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", entidad.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", entidad.fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", entidad.linea));
            parametros.Add(new Parametro(DbType.String, "concepto", entidad.concepto));
            parametros.Add(new Parametro(DbType.Decimal, "salida", entidad.salida));
            parametros.Add(new Parametro(DbType.Int32, "backcolor", entidad.backcolor));

            return parametros;
        }

        /// <summary>
        /// The four key columns are read unconditionally and must be present and non-null. The
        /// other columns are mapped only when the result set has them, so a narrower SELECT still
        /// maps.
        /// </summary>
        private recobros getrecobrosFromDataRow(DataRow fila)
        {
            recobros entidad = new recobros();
            entidad.inumexp = Convert.ToInt32(fila["inumexp"]);
            entidad.iyear = Convert.ToInt32(fila["iyear"]);
            entidad.fecha = Convert.ToDateTime(fila["fecha"]);
            entidad.linea = Convert.ToInt32(fila["linea"]);
            if (fila.Table.Columns.Contains("concepto")) entidad.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            if (fila.Table.Columns.Contains("salida")) entidad.salida = FactoriaConexionSqlServer.getNullableDecimal(fila["salida"]);
            if (fila.Table.Columns.Contains("backcolor")) entidad.backcolor = FactoriaConexionSqlServer.getNullableInt(fila["backcolor"]);

            return entidad;
        }

        /// <summary>
        /// Includes id even though the INSERT leaves it out, so the same list also serves the
        /// UPDATE, DELETE and lookups by id.
        /// </summary>
        private List<Parametro> crearParametrosexpResumenHono(expResumenHono entidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", entidad.id));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", entidad.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", entidad.iyear));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", entidad.codsubusu));
            parametros.Add(new Parametro(DbType.Decimal, "porcenEstimado", entidad.porcenEstimado));
            parametros.Add(new Parametro(DbType.Decimal, "horasEstimadas", entidad.horasEstimadas));
            parametros.Add(new Parametro(DbType.Decimal, "honorarioHora", entidad.honorarioHora));
            parametros.Add(new Parametro(DbType.Decimal, "costeHora", entidad.costeHora));
            parametros.Add(new Parametro(DbType.Boolean, "facturado", entidad.facturado));
            parametros.Add(new Parametro(DbType.Decimal, "porcenDesvioFact", entidad.porcenDesvioFact));

            return parametros;
        }

        /// <summary>
        /// Only id is mandatory. Each column that is present is converted with Convert, so it is
        /// expected to hold a non-null value.
        /// </summary>
        private expResumenHono getexpResumenHonoFromDataRow(DataRow fila)
        {
            expResumenHono entidad = new expResumenHono();
            entidad.id = Convert.ToInt32(fila["id"]);
            if (fila.Table.Columns.Contains("inumexp")) entidad.inumexp = Convert.ToInt32(fila["inumexp"]);
            if (fila.Table.Columns.Contains("iyear")) entidad.iyear = Convert.ToInt32(fila["iyear"]);
            if (fila.Table.Columns.Contains("codsubusu")) entidad.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            if (fila.Table.Columns.Contains("porcenEstimado")) entidad.porcenEstimado = Convert.ToDecimal(fila["porcenEstimado"]);
            if (fila.Table.Columns.Contains("horasEstimadas")) entidad.horasEstimadas = Convert.ToDecimal(fila["horasEstimadas"]);
            if (fila.Table.Columns.Contains("honorarioHora")) entidad.honorarioHora = Convert.ToDecimal(fila["honorarioHora"]);
            if (fila.Table.Columns.Contains("costeHora")) entidad.costeHora = Convert.ToDecimal(fila["costeHora"]);
            if (fila.Table.Columns.Contains("facturado")) entidad.facturado = Convert.ToBoolean(fila["facturado"]);
            if (fila.Table.Columns.Contains("porcenDesvioFact")) entidad.porcenDesvioFact = Convert.ToDecimal(fila["porcenDesvioFact"]);

            return entidad;
        }

        /// <summary>
        /// Emits the key and every nullable date and text field; the INSERT and UPDATE both bind
        /// all of them by name.
        /// </summary>
        private List<Parametro> crearParametrosResumenEjecucionExpedien(ResumenEjecucionExpedien entidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", entidad.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", entidad.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "fechaSentencia", entidad.fechaSentencia));
            parametros.Add(new Parametro(DbType.DateTime, "fechaNotificacionSentencia", entidad.fechaNotificacionSentencia));
            parametros.Add(new Parametro(DbType.DateTime, "fechaSolicitudEjecucion", entidad.fechaSolicitudEjecucion));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAutoDespachando", entidad.fechaAutoDespachando));
            parametros.Add(new Parametro(DbType.DateTime, "fechaDiligencia", entidad.fechaDiligencia));
            parametros.Add(new Parametro(DbType.DateTime, "fechaSubasta", entidad.fechaSubasta));
            parametros.Add(new Parametro(DbType.String, "entidad", entidad.entidad));
            parametros.Add(new Parametro(DbType.String, "perito", entidad.perito));
            parametros.Add(new Parametro(DbType.DateTime, "fechaNombramiento", entidad.fechaNombramiento));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAceptacion", entidad.fechaAceptacion));
            parametros.Add(new Parametro(DbType.String, "notas", entidad.notas));

            return parametros;
        }

        /// <summary>
        /// Nullable columns go through the getNullable helpers, so a NULL date or text becomes null
        /// on the entity instead of failing.
        /// </summary>
        private ResumenEjecucionExpedien getResumenEjecucionExpedienFromDataRow(DataRow fila)
        {
            ResumenEjecucionExpedien entidad = new ResumenEjecucionExpedien();
            entidad.inumexp = Convert.ToInt32(fila["inumexp"]);
            entidad.iyear = Convert.ToInt32(fila["iyear"]);
            if (fila.Table.Columns.Contains("fechaSentencia")) entidad.fechaSentencia = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaSentencia"]);
            if (fila.Table.Columns.Contains("fechaNotificacionSentencia")) entidad.fechaNotificacionSentencia = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaNotificacionSentencia"]);
            if (fila.Table.Columns.Contains("fechaSolicitudEjecucion")) entidad.fechaSolicitudEjecucion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaSolicitudEjecucion"]);
            if (fila.Table.Columns.Contains("fechaAutoDespachando")) entidad.fechaAutoDespachando = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAutoDespachando"]);
            if (fila.Table.Columns.Contains("fechaDiligencia")) entidad.fechaDiligencia = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaDiligencia"]);
            if (fila.Table.Columns.Contains("fechaSubasta")) entidad.fechaSubasta = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaSubasta"]);
            if (fila.Table.Columns.Contains("entidad")) entidad.entidad = FactoriaConexionSqlServer.getNullableString(fila["entidad"]);
            if (fila.Table.Columns.Contains("perito")) entidad.perito = FactoriaConexionSqlServer.getNullableString(fila["perito"]);
            if (fila.Table.Columns.Contains("fechaNombramiento")) entidad.fechaNombramiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaNombramiento"]);
            if (fila.Table.Columns.Contains("fechaAceptacion")) entidad.fechaAceptacion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAceptacion"]);
            if (fila.Table.Columns.Contains("notas")) entidad.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);

            return entidad;
        }

        #region recobros

        public int crearRecobros(string instancia, int numEmpresa, recobros recobros)
        {
            // A line number is unique only within one expediente, year and date, so the next value
            // is taken from the maximum for that exact triple.
            string sql = "SELECT MAX(linea) as 'maxcodigo' FROM recobros WHERE inumexp = @inumexp AND iyear = @iyear AND fecha = @fecha ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosrecobros(recobros));
            recobros.linea = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            // The INSERT is built from the parameter list again, this time carrying the linea
            // computed above.
            sql = " INSERT INTO [recobros] (inumexp, iyear, fecha, linea, concepto, salida, backcolor) VALUES (@inumexp, @iyear, @fecha, @linea, @concepto, @salida, @backcolor) ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosrecobros(recobros));

            return recobros.linea;
        }

        /// <summary>
        /// The date is part of the key, so fechaAnterior is needed to find the row. fecha may then
        /// move it to a new date while linea stays unchanged.
        /// </summary>
        public void actualizarRecobros(string instancia, int numEmpresa, recobros recobros, DateTime fechaAnterior)
        {
            // Matches on the old date and writes the new one in the same statement; if the date
            // has not changed, the caller passes the same value twice.
            string sql = " UPDATE [recobros] SET fecha = @fecha, concepto = @concepto, salida = @salida, backcolor = @backcolor " +
                " WHERE inumexp = @inumexp AND iyear = @iyear AND fecha = @fechaAnterior AND linea = @linea ";
            List<Parametro> parametros = crearParametrosrecobros(recobros);
            parametros.Add(new Parametro(DbType.DateTime, "fechaAnterior", fechaAnterior));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void eliminarRecobros(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea)
        {
            // The key goes through a throwaway entity so the shared parameter builder can be used;
            // its other fields stay at their defaults and are not referenced.
            string sql = " DELETE [recobros] WHERE inumexp = @inumexp AND iyear = @iyear AND fecha = @fecha AND linea = @linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosrecobros(new recobros { inumexp = inumexp, iyear = iyear, fecha = fecha, linea = linea }));
        }

        public recobros buscarRecobros(string instancia, int numEmpresa, int inumexp, int iyear, DateTime fecha, int linea)
        {
            string sql = " SELECT * FROM [recobros] WHERE inumexp = @inumexp AND iyear = @iyear AND fecha = @fecha AND linea = @linea ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosrecobros(new recobros { inumexp = inumexp, iyear = iyear, fecha = fecha, linea = linea }));

            // Returns null when the full key matches nothing.
            return dt.Rows.Count > 0 ? getrecobrosFromDataRow(dt.Rows[0]) : null;
        }

        #endregion

        #region expResumenHono

        /// <summary>
        /// Leaves out id because the table generates it; the INSERT gets it back through
        /// SCOPE_IDENTITY.
        /// </summary>
        private const string CAMPOS_EXPRESUMENHONO = "inumexp, iyear, codsubusu, porcenEstimado, horasEstimadas, honorarioHora, costeHora, facturado, porcenDesvioFact";

        public int crearResumenHonorariosExpediente(string instancia, int numEmpresa, expResumenHono expResumen)
        {
            // Replace turns "inumexp, iyear, ..." into "inumexp, @iyear, ...", and the "@" written
            // before the list supplies the first prefix, giving "@inumexp, @iyear, ...". The SET
            // then returns the identity created by this INSERT.
            string sql = " INSERT INTO [expResumenHono] (" + CAMPOS_EXPRESUMENHONO + ") VALUES (@" + CAMPOS_EXPRESUMENHONO.Replace(", ", ", @") + ") SET @idRetorno = SCOPE_IDENTITY() ";

            // Output parameter that receives SCOPE_IDENTITY; its value is read after the statement
            // has run.
            System.Data.SqlClient.SqlParameter sqlParam = new System.Data.SqlClient.SqlParameter();
            sqlParam.DbType = DbType.Int32;
            sqlParam.ParameterName = "@idRetorno";
            sqlParam.Value = 0;
            sqlParam.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosexpResumenHono(expResumen), sqlParam);
            // Writes the new id back onto the entity passed in, as well as returning it.
            expResumen.id = Convert.ToInt32(sqlParam.Value);

            return expResumen.id;
        }

        public void actualizarResumenHonorariosExpediente(string instancia, int numEmpresa, expResumenHono expResumen)
        {
            // Every column, the expediente key included, is overwritten for the row with this id,
            // so the entity must be fully loaded before the call.
            string sql = " UPDATE [expResumenHono] SET inumexp = @inumexp, iyear = @iyear, codsubusu = @codsubusu, porcenEstimado = @porcenEstimado, horasEstimadas = @horasEstimadas, " +
                " honorarioHora = @honorarioHora, costeHora = @costeHora, facturado = @facturado, porcenDesvioFact = @porcenDesvioFact WHERE id = @id ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosexpResumenHono(expResumen));
        }

        public void borrarResumenHonorariosExpediente(string instancia, int numEmpresa, int idResumenHono)
        {
            string sql = " DELETE [expResumenHono] WHERE id = @id ";

            // Only @id is referenced; the other generated parameters are unused defaults.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosexpResumenHono(new expResumenHono { id = idResumenHono }));
        }

        public expResumenHono buscarResumenHonorariosExpediente(string instancia, int numEmpresa, int idResumen)
        {
            string sql = " SELECT * FROM [expResumenHono] WHERE id = @id ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosexpResumenHono(new expResumenHono { id = idResumen }));

            return dt.Rows.Count > 0 ? getexpResumenHonoFromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Looks up by expediente and subuser; if several rows match, only the first one returned
        /// is mapped.
        /// </summary>
        public expResumenHono buscarResumenHonorariosExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int codsubusu)
        {
            string sql = " SELECT * FROM [expResumenHono] WHERE inumexp = @inumexp AND iyear = @iyear AND codsubusu = @codsubusu ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql,
                crearParametrosexpResumenHono(new expResumenHono { inumexp = inumexp, iyear = iyear, codsubusu = codsubusu }));

            return dt.Rows.Count > 0 ? getexpResumenHonoFromDataRow(dt.Rows[0]) : null;
        }

        public List<expResumenHono> obtenerResumenesHonorariosExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Ordered by id, so summaries come back in creation order; no rows gives an empty
            // list.
            string sql = " SELECT * FROM [expResumenHono] WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY id ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));

            return dt.Rows.Cast<DataRow>().Select(fila => getexpResumenHonoFromDataRow(fila)).ToList();
        }

        public bool expedienteTieneResumenesHono(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // COUNT(*) always returns one row, so the check depends on the count value rather than
            // on the row count.
            string sql = " SELECT COUNT(*) FROM [expResumenHono] WHERE inumexp = @inumexp AND iyear = @iyear ";

            return existeEnTabla(instancia, numEmpresa, sql, crearParametrosClave(inumexp, iyear));
        }

        #endregion

        #region ResumenEjecucionExpedien

        /// <summary>
        /// Has no id column: rows are keyed by inumexp and iyear, so there is at most one summary
        /// per expediente as far as these statements go.
        /// </summary>
        private const string CAMPOS_RESUMENEJECUCION = "inumexp, iyear, fechaSentencia, fechaNotificacionSentencia, fechaSolicitudEjecucion, fechaAutoDespachando, fechaDiligencia, fechaSubasta, entidad, perito, fechaNombramiento, fechaAceptacion, notas";

        public void CrearResumenejecucionexpedien(string instancia, int numEmpresa, ResumenEjecucionExpedien ResumenEjecucionExpedien)
        {
            // Same Replace technique as the honorarios INSERT, so this list and the parameter
            // builder must keep the same names.
            string sql = " INSERT INTO [ResumenEjecucionExpedien] (" + CAMPOS_RESUMENEJECUCION + ") VALUES (@" + CAMPOS_RESUMENEJECUCION.Replace(", ", ", @") + ") ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosResumenEjecucionExpedien(ResumenEjecucionExpedien));
        }

        public void ActualizarResumenejecucionexpedien(string instancia, int numEmpresa, ResumenEjecucionExpedien ResumenEjecucionExpedien)
        {
            // The key columns appear only in WHERE, so an update never moves the summary to
            // another expediente.
            string sql = " UPDATE [ResumenEjecucionExpedien] SET fechaSentencia = @fechaSentencia, fechaNotificacionSentencia = @fechaNotificacionSentencia, " +
                " fechaSolicitudEjecucion = @fechaSolicitudEjecucion, fechaAutoDespachando = @fechaAutoDespachando, fechaDiligencia = @fechaDiligencia, " +
                " fechaSubasta = @fechaSubasta, entidad = @entidad, perito = @perito, fechaNombramiento = @fechaNombramiento, fechaAceptacion = @fechaAceptacion, notas = @notas " +
                " WHERE inumexp = @inumexp AND iyear = @iyear ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosResumenEjecucionExpedien(ResumenEjecucionExpedien));
        }

        public void EliminarResumenejecucionexpedien(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = " DELETE [ResumenEjecucionExpedien] WHERE inumexp = @inumexp AND iyear = @iyear ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));
        }

        public ResumenEjecucionExpedien BuscarResumenejecucionexpedien(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Returns null when the expediente has no execution summary.
            string sql = " SELECT * FROM [ResumenEjecucionExpedien] WHERE inumexp = @inumexp AND iyear = @iyear ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));

            return dt.Rows.Count > 0 ? getResumenEjecucionExpedienFromDataRow(dt.Rows[0]) : null;
        }

        #endregion

        public expjuzga buscarJuzgadoPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // This table's column is numexp, bound to the @inumexp key parameter. Rows marked
            // principal sort first, and ties go to the lowest linea, so an expediente with no
            // principal still returns its first court.
            string sql = " SELECT TOP 1 * FROM [expjuzga] WHERE numexp = @inumexp AND iyear = @iyear ORDER BY principal DESC, linea ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear));

            return dt.Rows.Count > 0 ? expjuzga.FromDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Passing a null id unmarks every phase and also clears faseproc, because "id = NULL" is
        /// never true and the subquery then returns NULL.
        /// </summary>
        public void actualizaFasePrincipal(string instancia, int numEmpresa, int inumexp, int iyear, int? id)
        {
            List<Parametro> parametros = crearParametrosClave(inumexp, iyear);
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            // One statement sets principal to 1 for the chosen row and 0 for every other phase of
            // the expediente, so at most one principal remains.
            string sql = " UPDATE [segfase] SET principal = CASE WHEN id = @id THEN 1 ELSE 0 END WHERE inumexp = @inumexp AND iyear = @iyear ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Runs after the flag update and copies that phase's fase onto the expediente. An id
            // that does not exist also leaves faseproc NULL. The two statements are separate
            // calls.
            sql = " UPDATE [expedien] SET faseproc = (SELECT fase FROM [segfase] WHERE id = @id) WHERE inumexp = @inumexp AND iyear = @iyear ";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void actualizaFasePrincipalAutomatico(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Keeps the current principal if one exists; otherwise it picks the latest fechaini
            // and, on a tie, the highest id. An expediente with no phases gives null.
            string sql = " SELECT TOP 1 id FROM [segfase] WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY principal DESC, fechaini DESC, id DESC ";

            int? id = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClave(inumexp, iyear)));

            // Calling the manual method with the chosen id applies the same two updates, so the
            // flags and faseproc stay consistent.
            actualizaFasePrincipal(instancia, numEmpresa, inumexp, iyear, id);
        }

        public void actualizarExpperitos(string instancia, int numEmpresa, int inumexp, int iyear, int codper, string numreferencia)
        {
            // Changes only the reference for this expert on this expediente; if no row matches,
            // nothing happens.
            string sql = " UPDATE [expperitos] SET numreferencia = @numreferencia WHERE inumexp = @inumexp AND iyear = @iyear AND codper = @codper ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "codper", codper));
            parametros.Add(new Parametro(DbType.String, "numreferencia", numreferencia));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerExpedientesRelacionadosPorMailDatosRelacionados(string instancia, int numEmpresa, IList<string> mails)
        {
            List<Parametro> parametros = new List<Parametro>();
            List<string> nombres = new List<string>();
            // One named parameter per address, so ["a", "b"] produces "@mail0, @mail1" with values
            // bound separately from the SQL text.
            for (int i = 0; i < mails.Count; i++)
            {
                nombres.Add("@mail" + i);
                parametros.Add(new Parametro(DbType.String, "mail" + i, mails[i]));
            }
            // An empty list becomes "IN (NULL)", which is valid SQL and matches no row, where "IN
            // ()" would be a syntax error.
            string lista = nombres.Count > 0 ? string.Join(", ", nombres) : "NULL";

            // A client matches through its main email or through any extra address in diremailcli.
            // DISTINCT collapses rows repeated when both routes match the same client.
            string sql = " SELECT DISTINCT e.inumexp, e.iyear, e.expediente, e.descripcion, C.icodcli, C.snombrecli as nombre, C.tipobd as tipo " +
                " FROM [expedien] e INNER JOIN [exclipro] X ON X.inumexp = e.inumexp AND X.iyear = e.iyear " +
                " INNER JOIN [clientes] C ON C.icodcli = X.icodcli " +
                " WHERE C.email IN (" + lista + ") OR C.icodcli IN (SELECT icodcli FROM [diremailcli] WHERE email IN (" + lista + ")) ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
            public List<Tuple<int, int>> obtenerContratosADuplicar(string instancia, int numEmpresa, int idCampo, DateTime? ultima)
        {
            // PersoValores keys an expediente as inumexp*10000+iyear, e.g. inumexp 7 and iyear 15
            // give 70015. The bigint cast keeps large numbers from overflowing int.
            string sql = " SELECT e.inumexp, e.iyear, PV.valor FROM [expedien] e " +
                " INNER JOIN [PersoValores] PV ON PV.codigo = (e.inumexp * cast(10000 as bigint) + e.iyear) AND PV.idCampo = @idCampo " +
                " WHERE PV.valor IS NOT NULL ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCampo", idCampo));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            List<Tuple<int, int>> contratos = new List<Tuple<int, int>>();
            foreach (DataRow fila in dt.Rows)
            {
                DateTime vencimiento;
                // valor is stored as text and parsed with Spanish culture, so "03/04/..." means 3
                // April. Values that fail to parse are skipped silently.
                if (!DateTime.TryParse(fila["valor"] + "", new System.Globalization.CultureInfo("es-ES"), System.Globalization.DateTimeStyles.None, out vencimiento))
                    continue;

                // Keeps contracts due today or earlier but after the last run, comparing dates
                // only. With ultima on the 10th and today the 20th, due dates from the 11th to the
                // 20th qualify, and a null ultima takes every due date up to today.
                if (vencimiento.Date <= DateTime.Today && (!ultima.HasValue || vencimiento.Date > ultima.Value.Date))
                    contratos.Add(new Tuple<int, int>(Convert.ToInt32(fila["inumexp"]), Convert.ToInt32(fila["iyear"])));
            }

            return contratos;
        }
    }
}
