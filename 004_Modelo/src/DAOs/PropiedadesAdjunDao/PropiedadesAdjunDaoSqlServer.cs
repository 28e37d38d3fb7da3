/*
 * Reads and writes the propiedadesAdjun rows that hold per-attachment settings (selection, colour,
 * link, web publishing, signature state, path type). It also builds the large listing queries that
 * merge attachments from many source tables with those settings. Each settings row points at its
 * attachment through the pair idAdjunOrigen plus idTablaOrigen, and the listings join on that same
 * pair using the numeric idTabla each union branch emits. The CRUD methods pick the company
 * database when numEmpresa is positive and the common database otherwise. The mail listings always
 * run on the common database and reach the company tables through a "[instancia advabousu
 * numEmpresa].dbo." prefix.
 */
using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.DocumentosHistorialClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.PropiedadesAdjunDao
{
    /// <summary>
    /// Stateless: every method opens its own call through FactoriaConexionSqlServer, so instances
    /// can be shared and methods called in any order.
    /// </summary>
    public class PropiedadesAdjunDaoSqlServer
    {
        /// <summary>
        /// Inserts one settings row built from the entity's own parameter list, writes the new
        /// identity back into propiedadesAdjun.idPropAdjun and also returns it. May fill the
        /// entity's fechaHora before inserting.
        /// </summary>
        public int crearPropiedadesadjun(string instancia, int numEmpresa, propiedadesAdjun propiedadesAdjun)
        {
            // A missing timestamp is filled on the passed object itself, so the caller sees the
            // value that was stored. An entity that also implements IAdjunto takes that
            // attachment's fecha; any other entity takes the local DateTime.Now.
            if (!propiedadesAdjun.fechaHora.HasValue)
            {
                // The as cast yields null instead of throwing when the entity does not implement
                // IAdjunto, which selects the DateTime.Now branch below.
                IAdjunto adj = propiedadesAdjun as IAdjunto;
                if (adj != null) propiedadesAdjun.fechaHora = adj.fecha;
                else propiedadesAdjun.fechaHora = DateTime.Now;
            }

            // The column list and the VALUES list are matched by position, so both lists must
            // change together. idAdjunOrigen is fed from @idAdjun, meaning the entity's idAdjun
            // holds the origin attachment id, while the row's own key comes back through
            // SCOPE_IDENTITY. fechaFirma is not inserted here and is only written by the update.
            // The creator columns are written only here.
            string sql = " INSERT INTO [propiedadesAdjun]  (" +
                "      idAdjunOrigen," +
                "      idTablaOrigen," +
                "      fechaHora," +
                "      seleccionado," +
                "      color," +
                "      enlace," +
                "      publicarweb," +
                "      creadoporcodsubusu," +
                "      creadoporicodcli," +
                "      guid," +
                "      estadoFirma,\r\n\t\t\t\t\ttipoRuta\r\n" +
                "			 ) " +
                "			 VALUES " +
                " (" +
                "      @idAdjun," +
                "      @idTablaOrigen," +
                "      @fechaHora," +
                "      @seleccionado," +
                "      @color," +
                "      @enlace," +
                "      @publicarweb," +
                "      @creadoporcodsubusu," +
                "      @creadoporicodcli," +
                "      @guid," +
                "      @estadoFirma,\r\n\t\t\t\t\t@tipoRuta\r\n" +
                "			 ) " +
                "			 SET @idRetorno = SCOPE_IDENTITY() ";

            // Output parameter that receives SCOPE_IDENTITY(), the identity produced by this
            // INSERT in the same batch scope, so identities created by triggers on other tables do
            // not leak in. It starts at 0 and is read back after the write call.
            var param = new System.Data.SqlClient.SqlParameter()
            {
                DbType = System.Data.DbType.Int32,
                ParameterName = "@idRetorno",
                Value = 0,
                Direction = System.Data.ParameterDirection.Output,
            };

            // Connection rule shared by every CRUD method here: numEmpresa 3 goes to the company-3
            // connection, while 0 or any negative value goes to the common-table connection. Reads
            // and writes for one row must use the same numEmpresa, or they hit different
            // databases.
            if (numEmpresa > 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, propiedadesAdjun.crearParametros(), param);
            else
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, propiedadesAdjun.crearParametros(), param);

            // Storing the id on the entity lets the caller pass the same object to
            // actualizarPropiedadesadjun, whose WHERE needs @idPropAdjun.
            propiedadesAdjun.idPropAdjun = Convert.ToInt32(param.Value);
            return propiedadesAdjun.idPropAdjun;
        }

        

        public void actualizarPropiedadesadjun(string instancia, int numEmpresa, propiedadesAdjun propiedadesAdjun)
        {

            // SET pairs are name-based, so their order does not matter, but every @name must exist
            // in crearParametros(). fechaFirma can only be set through this statement.
            string sql = " UPDATE [propiedadesAdjun] SET" +
                "      idAdjunOrigen = @idAdjun," +
                "      idTablaOrigen = @idTablaOrigen," +
                "      fechaHora = @fechaHora," +
                "      seleccionado = @seleccionado," +
                "      color = @color," +
                "      enlace = @enlace," +
                "      publicarweb = @publicarweb," +
                //No se actualiza el idUser de creacion por seguridad
                "      guid = @guid," +
                "      estadoFirma = @estadoFirma," +
                "      fechaFirma = @fechaFirma," +
                "      tipoRuta = @tipoRuta\r\n" +
                "			 WHERE " +
                "			     idAdjun = @idPropAdjun ";

            int filasAfectadas = 0;
            if (numEmpresa > 0) filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, propiedadesAdjun.crearParametros());
            else filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, propiedadesAdjun.crearParametros());
        }

        /// <summary>
        /// Deletes by the settings row's own key (column idAdjun), not by the origin attachment id.
        /// To remove the settings of a given attachment, use eliminarPropiedadesadjunPorIdOrigen.
        /// </summary>
        public void eliminarPropiedadesadjun(string instancia, int numEmpresa, int idAdjun)
        {
            string sql = " DELETE [propiedadesAdjun]  WHERE " +
                "      idAdjun = @idAdjun ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAdjun", idAdjun));

            int filasAfectadas = 0;
            if (numEmpresa > 0) filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            else filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Deletes every settings row that points at one attachment. Both columns are required
        /// because the same numeric id can exist in several source tables, which the listings tell
        /// apart with idTabla codes such as 0 for adjuntos and 15 for mail. More than one matching
        /// row means all of them are removed.
        /// </summary>
        public void eliminarPropiedadesadjunPorIdOrigen(string instancia, int numEmpresa, int idAdjunOrigen, short idTablaOrigen)
        {
            string sql = " DELETE [propiedadesAdjun]  WHERE " +
                "      idAdjunOrigen = @idAdjunOrigen " +
                "      AND idTablaOrigen = @idTablaOrigen ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAdjunOrigen", idAdjunOrigen));
            // Int16 matches the short idTablaOrigen and the smallint codes that the listings cast
            // with cast(n as smallint).
            parametros.Add(new Parametro(System.Data.DbType.Int16, "idTablaOrigen", idTablaOrigen));

            int filasAfectadas = 0;
            if (numEmpresa > 0) filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            else filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Loads one settings row by its own key. The aliases turn idadjun into idPropAdjun and
        /// idAdjunOrigen into idAdjun, which is the naming FromDataRow and the insert parameters
        /// use. Returns null when nothing matches.
        /// </summary>
        public propiedadesAdjun buscarPropiedadesadjun(string instancia, int numEmpresa, int idAdjun)
        {
            // {0} receives the shared column list. COALESCE turns NULL seleccionado and
            // publicarweb into bit 0, so FromDataRow always sees false rather than DBNull for
            // those two flags.
            string sql = string.Format(" SELECT {0}, P.idAdjunOrigen as idAdjun FROM [propiedadesAdjun] P", 
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ") 
                + " WHERE " +
                "      idAdjun = @idAdjun ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAdjun", idAdjun));

            DataTable dttResult;
            if (numEmpresa > 0) dttResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            else dttResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            // The key is the row's own identity, so at most one row can come back and taking
            // Rows[0] loses nothing.
            if (dttResult.Rows.Count > 0)
            {
                DataRow row = dttResult.Rows[0];
                return propiedadesAdjun.FromDataRow(row);
            }
            else return null;
        }

        /// <summary>
        /// Filters on idTablaOrigen and on the row's own key column idAdjun, not on idAdjunOrigen.
        /// The idAdjun argument must therefore be a settings-row id; for an origin attachment id
        /// use BuscarPropiedadesAdjunPorOrigen.
        /// </summary>
        public propiedadesAdjun BuscarPropiedadesAdjunPorTablaOrigen(string instancia, int numEmpresa, short tablaOrigen, int idAdjun)
        {
            string sql = string.Format(@" 
				SELECT {0}, P.idAdjunOrigen as idAdjun 
				FROM [propiedadesAdjun] P
				WHERE P.idTablaOrigen = @tablaOrigen AND idAdjun = @idAdjun ",
                //Campos
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta "
            );
            // Parameter names match @tablaOrigen and @idAdjun in the text above; the tablaOrigen
            // value is sent as Int16.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int16, "tablaOrigen", tablaOrigen));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAdjun", idAdjun));

            DataTable dttResult;
            if (numEmpresa > 0) dttResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            else dttResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            // Returns the first row or null. The key filter keeps this to at most one row.
            if (dttResult.Rows.Count > 0) return propiedadesAdjun.FromDataRow(dttResult.Rows[0]);
            else return null;
        }

        /// <summary>
        /// Finds the settings of an attachment by its origin pair, the same pair the listing
        /// queries join on. With no ORDER BY, if several rows share the pair, the one returned is
        /// whichever the server yields first.
        /// </summary>
        public propiedadesAdjun BuscarPropiedadesAdjunPorOrigen(string instancia, int numEmpresa, short tablaOrigen, int idAdjunOrigen)
        {
            string sql = string.Format(@" 
				SELECT {0}, P.idAdjunOrigen AS idAdjun
				FROM [propiedadesAdjun] P
				WHERE P.idTablaOrigen = @tablaOrigen AND idAdjunOrigen = @idAdjunOrigen ",
                "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta "
            );

            // Types mirror the columns: Int16 for the table code, Int32 for the origin attachment
            // id.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int16, "tablaOrigen", tablaOrigen));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAdjunOrigen", idAdjunOrigen));

            DataTable dttResult;
            if (numEmpresa > 0) dttResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            else dttResult = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            // Null means the attachment has no settings row yet. Callers that need one then create
            // it with crearPropiedadesadjun.
            if (dttResult.Rows.Count > 0) return propiedadesAdjun.FromDataRow(dttResult.Rows[0]);
            else return null;
        }


        /// <summary>
        /// Lists the mail attachments (adjuntos rows reached through mailasociacion) linked to one
        /// document dcto of operator numEmpresa. A positive ano means an expediente (dcto plus
        /// year); otherwise dcto is a client. Settings are joined with idTablaOrigen 0. When
        /// mostrarImagenesCorreo is false the query adds adjuntos.oculto &lt;&gt; 1, which under
        /// SQL NULL rules also drops rows whose oculto is NULL.
        /// </summary>
        public DataTable obtenerAdjuntosPropiedadesAdjunComun(string instancia, int numEmpresa, int dcto, int ano, bool mostrarImagenesCorreo = false)
        {
            // Three-part prefix for the company database. For example, instancia "abc" and
            // numEmpresa 3 give "[abcadvabousu3].dbo.", which is prepended to segexp, segcli and
            // subusu.
            string bdGestion = string.Format("[{0}advabousu{1}].dbo.", instancia, numEmpresa);

            // Sets the name of the first result column. With ano 2020, dcto comes out as inumexp
            // and ano as iyear. With ano 0, dcto comes out as icodcli and no year column is
            // produced.
            string campo = (ano > 0 ? "inumexp, mailasociacion.ano as iyear" : "icodcli");
            // Only the positive-year branch references @ano, which is why the parameter below is
            // added only in that case. The client branch accepts both NULL and non-positive years.
            string condAno = (ano > 0 ? "AND mailasociacion.ano = @ano " : " AND (mailasociacion.ano IS NULL OR mailasociacion.ano <= 0) ");

            // Both branches bind alias S, which the query uses for s.sactuacion and for the
            // USU_ACT join. The match is on the document plus the action date and line stored in
            // mailasociacion, so mails not tied to an action keep NULL action columns.
            string joinAno = (ano > 0 ? string.Format(" LEFT JOIN {0}segexp S on S.inumexp = mailasociacion.dcto and S.iyear = mailasociacion.ano and s.dfechaact = mailasociacion.fechaseg and s.linea =  mailasociacion.lineaseg ", bdGestion) : string.Format(" LEFT JOIN {0}segcli S on S.icodcli = mailasociacion.dcto and S.dfechaact = mailasociacion.fechaseg and S.linea =  mailasociacion.lineaseg ", bdGestion));

            // Al haberme hecho una tabla comun con operadores para compartir adjuntos, paso el "numEmpresa" = codsubusu del operador y le aplico la condición para que me traiga los adjuntos compartidos y los suyos propios
            string sql = string.Format(@"SELECT mailasociacion.dcto as {0}, mailasociacion.fechaseg as fechaactuacion, mailasociacion.lineaseg as linea,
                mail.fecha as fechadcto, mail.fecha as fechacorreo, cast(0 as integer) as lineadcto,
                descripcion as titulo, archivo as nombrecarta,
                cast(null as datetime) as fechaftp,
                '{1}' as origen,
				s.sactuacion as sactuacion, USU_ACT.nombre as usuact, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3,
                cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,
                cast(null as varchar) as fase, cast(null as varchar) as tipodocumento, cast(null as varchar) as campo1, 
                cast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(null as varchar) as campo4,
                'adjuntos' as tabla,cast(null as varchar) as faseseg,
                adjuntos.idAdjun as idAdjunto, cast (0 as smallint) as idTabla,
				isnull (propiedadesAdjun.fechaHora ,mail.fecha)as fechaHora,
				propiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado,
				propiedadesAdjun.color,propiedadesAdjun.enlace, cast(null as integer) as idcarpeta,'Sin Archivar' as nombreCarpeta,
				mail.operador creadoporcodsubusu, null creadoporicodcli, coalesce(propiedadesAdjun.publicarweb, convert(bit,0)) publicarweb,
				mail.remitente as mailde, mail.destinatario as mailpara, mail.cc as mailcc, mail.cco as mailcco, mail.asunto as mailasunto
				FROM adjuntos
				INNER JOIN mailasociacion ON adjuntos.Id = mailasociacion.idmail
				LEFT JOIN mail ON adjuntos.Id = mail.id
				LEFT JOIN propiedadesAdjun ON adjuntos.idAdjun = propiedadesAdjun.idAdjunOrigen AND 0 = propiedadesAdjun.idTablaOrigen
				{2}
				LEFT JOIN {3}subusu USU_ACT on USU_ACT.icodsubusu = S.subusu
				WHERE mailasociacion.dcto = @dcto AND mailasociacion.usuario = @numEmpresa
				{4}
                {5}
				ORDER BY fechaHora DESC", campo, "Adjunto de Correo", joinAno, bdGestion, condAno, mostrarImagenesCorreo ? "" : "AND adjuntos.oculto <> 1");

            // @dcto and @numEmpresa are always referenced. @ano is added under the same ano > 0
            // test that puts it into condAno, so the parameter list and the text never disagree.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "dcto", dcto));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "numEmpresa", numEmpresa));
            if (ano > 0) parametros.Add(new Parametro(System.Data.DbType.Int32, "ano", ano));

            // Always runs on the common connection, whatever numEmpresa is, because adjuntos, mail
            // and mailasociacion live there. Company tables are reached only through the bdGestion
            // prefix.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }


        /// <summary>
        /// Rewrites the generic " ENTIDAD." alias to " CLI.", the client alias that
        /// ObtenerLeftJoinClienteMailasociacion joins. Only occurrences preceded by a space are
        /// rewritten. A null filtro throws at Replace before the private overload can treat it as
        /// empty.
        /// </summary>
        public DataTable obtenerAdjuntosPropiedadesAdjunComunClientes(string instancia, int numEmpresa, string filtro)
        {
            string filtroExp = filtro.Replace(" ENTIDAD.", " CLI.");
            return obtenerAdjuntosPropiedadesAdjunComun(instancia, numEmpresa, false, filtroExp);
        }

        /// <summary>
        /// Same as the client variant, but " ENTIDAD." becomes " EX.", the expedien alias joined by
        /// ObtenerLeftJoinExpMailasociacion.
        /// </summary>
        public DataTable obtenerAdjuntosPropiedadesAdjunComunExpedientes(string instancia, int numEmpresa, string filtro)
        {
            string filtroExp = filtro.Replace(" ENTIDAD.", " EX.");
            return obtenerAdjuntosPropiedadesAdjunComun(instancia, numEmpresa, true, filtroExp);
        }

        /// <summary>
        /// Lists every mail attachment of operator numEmpresa, for clients or for expedientes,
        /// instead of for a single dcto. It then narrows the list with a caller-supplied SQL
        /// condition written in the column names of the generic document grid. Settings are joined
        /// with idTablaOrigen 0, as in the single-document version.
        /// </summary>
        private DataTable obtenerAdjuntosPropiedadesAdjunComun(string instancia, int numEmpresa, bool expedientes, string filtro)
        {
            // Same "[instancia advabousu numEmpresa].dbo." prefix as the public overload, built by
            // BaseDatos.
            string bdGestion = BaseDatos(instancia, numEmpresa);

            // Gives the first column the name the caller's grid expects: inumexp plus iyear for
            // expedientes, icodcli for clients.
            string campo = (expedientes ? "inumexp, mailasociacion.ano as iyear" : "icodcli");

            // The join fragments must appear in dependency order. EX ({2}) comes before USU_EXP
            // and TIPO_EXP, and before {6} and {7}, which read EX columns. ACT ({5}) comes before
            // the USU_ACT join. The format arguments below follow that order.
            string joinExpedientesMailasociacion = ObtenerLeftJoinExpMailasociacion(bdGestion, expedientes);
            string joinClientesMailasociacion = ObtenerLeftJoinClienteMailasociacion(bdGestion, expedientes);
            string joinSegMailasociacion = ObtenerLeftJoinSegMailasociacion(bdGestion, expedientes);
            string joinExpJuzgado = ObtenerLeftJoinExpJuzgado(bdGestion);
            string joinExpCliecont = ObtenerLeftJoinExpCliecont(bdGestion);

            // Al haberme hecho una tabla comun con operadores para compartir adjuntos, paso el "numEmpresa" = codsubusu del operador y le aplico la condición para que me traiga los adjuntos compartidos y los suyos propios
            string sql = string.Format(@"SELECT mailasociacion.dcto as {0}, mailasociacion.fechaseg as fechaactuacion, mailasociacion.lineaseg as linea,
				mail.fecha as fechadcto, cast(0 as integer) as lineadcto,
				adjuntos.descripcion as titulo, archivo as nombrecarta, cast(null as datetime) as fechaftp,
				'{1}' as origen,
				cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3,
				cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,
				cast(null as varchar) as fase, cast(null as varchar) as tipodocumento, cast(null as varchar) as campo1, 
				cast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(null as varchar) as campo4,
				'adjuntos' as tabla,cast(null as varchar) as faseseg,
				adjuntos.idAdjun as idAdjunto, cast (0 as smallint) as idTabla,
				isnull (propiedadesAdjun.fechaHora ,mail.fecha)as fechaHora,
				propiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado,
				propiedadesAdjun.color,propiedadesAdjun.enlace, cast(null as integer) as idcarpeta,'Sin Archivar' as nombreCarpeta,
				mail.operador creadoporcodsubusu, null creadoporicodcli, coalesce(propiedadesAdjun.publicarweb, convert(bit,0)) publicarweb

				FROM adjuntos
				INNER JOIN mailasociacion ON adjuntos.Id = mailasociacion.idmail
				LEFT JOIN mail ON adjuntos.Id = mail.id
				LEFT JOIN propiedadesAdjun ON adjuntos.idAdjun = propiedadesAdjun.idAdjunOrigen AND 0 = propiedadesAdjun.idTablaOrigen 
				{2}
				LEFT JOIN {3}subusu USU_EXP on USU_EXP.icodsubusu = EX.codsubusu
				LEFT JOIN {4}tipoexp TIPO_EXP on TIPO_EXP.codigo = EX.itipoexp
				{5}
				{6}
				{7}
				LEFT JOIN {8}subusu USU_ACT on USU_ACT.icodsubusu = ACT.subusu
				{9}
				WHERE mailasociacion.usuario = @numEmpresa ", campo, "Adjunto de Correo", joinExpedientesMailasociacion, bdGestion, bdGestion, joinSegMailasociacion, joinClientesMailasociacion, joinExpJuzgado, bdGestion, joinExpCliecont);

            // Translates the grid's column names into expressions that exist in this query before
            // appending them to the WHERE. The replacements are plain case-sensitive substring
            // swaps. titulo, for example, is rewritten wherever it appears in the text, not only
            // as a whole word.
            if (!string.IsNullOrEmpty(filtro))
            {
                string filtroAdjuntoCorreo = filtro;
                filtroAdjuntoCorreo = filtroAdjuntoCorreo.Replace("nombreReal", "[adjuntos].descripcion");
                filtroAdjuntoCorreo = filtroAdjuntoCorreo.Replace("[Descripcion]", "[adjuntos].descripcion");
                filtroAdjuntoCorreo = filtroAdjuntoCorreo.Replace("adjuntos.nombrecarta", "Archivo");
                filtroAdjuntoCorreo = filtroAdjuntoCorreo.Replace("titulo", "[adjuntos].descripcion");
                filtroAdjuntoCorreo = filtroAdjuntoCorreo.Replace("[dfechaact]", "mailasociacion.fechaseg");
                filtroAdjuntoCorreo = filtroAdjuntoCorreo.Replace("fechadcto", "mail.fecha");
                // A SELECT alias such as fechaHora cannot be used in a WHERE, so the filter gets
                // the full ISNULL expression that produces it: the settings timestamp, or the mail
                // date when no settings row exists.
                filtroAdjuntoCorreo = filtroAdjuntoCorreo.Replace("[fechaHora]", "isnull(propiedadesAdjun.fechaHora, mail.fecha)");

                // The WHERE already ends with "@numEmpresa ", so the condition is joined with a
                // plain "and". The filter text must be a complete boolean expression.
                sql += "and " + filtroAdjuntoCorreo;
            }

            // This overload tells the two modes apart only by NULL: any non-null ano counts as an
            // expediente. The public overload also treats ano <= 0 as a client.
            if (expedientes) sql += " and mailasociacion.ano is not null ";
            else sql += " and mailasociacion.ano is null ";

            // ORDER BY, unlike WHERE, may use the fechaHora alias, so newest first works directly.
            sql += " ORDER BY fechaHora DESC";

            List<Parametro> parametros = new List<Parametro>();
            // @numEmpresa is the only parameter; every other value arrives inside the filter text.
            parametros.Add(new Parametro(System.Data.DbType.Int32, "numEmpresa", numEmpresa));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }


        /// <summary>
        /// Returns every column of the LexnetAdjuntos row with the given idAdjun, together with its
        /// LexnetAsociacion and LexnetMensajes rows joined by idLexnet. Unlike the CRUD methods it
        /// always uses the company connection, so numEmpresa must be a real company number here.
        /// </summary>
        public DataTable obtenerMensajeLexnetAdjunto(string instancia, int numEmpresa, int idAdjun)
        {
            string sql = "SELECT * FROM LexnetAdjuntos " +
                "\r\n\t\t\t\tLEFT JOIN LexnetAsociacion " +
                "\r\n\t\t\t\tON LexnetAdjuntos.idLexnet = LexnetAsociacion.idLexnet" +
                "\r\n\t\t\t\tLEFT JOIN LexnetMensajes " +
                "\r\n\t\t\t\tON LexnetAdjuntos.idLexnet = LexnetMensajes.idLexnet\r\n\t\t\t\tWHERE idAdjun = @idAdjun";

            // idAdjun is the only parameter; the joins add no filters of their own.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAdjun", idAdjun));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Bit flags stored in mail.tipo. MascarasAntiguas covers the four older bits documented
        /// below (1+2+4+8 = 15). Respondido is the next free bit.
        /// </summary>
        public enum MarcasMail
        {
            /// <summary>
            /// 1 --> respondido
            /// 2 --> pasado a cuenta
            /// 4 --> moroso
            /// 8 --> enviado
            /// </summary>
            MascarasAntiguas = 15,
            /// <summary>
            /// Used as a bitmask in SQL: mail.tipo &amp; 16 yields 16 when the flag is set and 0
            /// otherwise. For example, a tipo of 17 gives 16. The mailrespondido column is
            /// therefore 0 or 16, not a boolean.
            /// </summary>
            Respondido = 16,
        }


        /// <summary>
        /// Lists the mails themselves as rows shaped like attachments, for one dcto and year in the
        /// same sense as obtenerAdjuntosPropiedadesAdjunComun. Each mail gets idTabla 15 and joins
        /// its settings with idTablaOrigen 15. The subject becomes titulo, nombrecarta is NULL, and
        /// campo4 carries mail.origen as text. The WHERE on mailasociacion.dcto discards mails with
        /// no association, despite the LEFT JOIN.
        /// </summary>
        public DataTable obtenerCorreosComoAdjuntos(string instancia, int numEmpresa, int dcto, int ano)
        {
            // Company-database prefix, built in the same way as BaseDatos.
            string bdGestion = string.Format("[{0}advabousu{1}].dbo.", instancia, numEmpresa);

            // With ano > 0 the document key is split into inumexp and iyear; otherwise it is
            // labelled icodcli.
            string campo = (ano > 0 ? "inumexp, mailasociacion.ano as iyear" : "icodcli");
            // Only the year branch references @ano, which matches the conditional parameter added
            // below.
            string condAno = (ano > 0 ? "AND mailasociacion.ano = @ano " : " AND (mailasociacion.ano IS NULL OR mailasociacion.ano <= 0) ");

            // Binds alias S to the expediente or client action table, matching on date and line,
            // for sactuacion and the USU_ACT join.
            string joinAno = (ano > 0 ? string.Format(" LEFT JOIN {0}segexp S on S.inumexp = mailasociacion.dcto and S.iyear = mailasociacion.ano and s.dfechaact = mailasociacion.fechaseg and s.linea =  mailasociacion.lineaseg ", bdGestion) : string.Format(" LEFT JOIN {0}segcli S on S.icodcli = mailasociacion.dcto and S.dfechaact = mailasociacion.fechaseg and S.linea =  mailasociacion.lineaseg ", bdGestion));

            // The format fills {2} with the integer 16 from MarcasMail.Respondido, so the flag
            // test is literal SQL, and {3}, {4} and {5} with the join, prefix and year condition.
            string sql = string.Format(@"SELECT mailasociacion.dcto as {0}, mailasociacion.fechaseg as fechaactuacion, mailasociacion.lineaseg as linea,
                mail.fecha as fechadcto, mail.fecha as fechacorreo, cast(0 as integer) as lineadcto,
                asunto as titulo, CAST (null as varchar) as nombrecarta,
                cast(null as datetime) as fechaftp,
                '{1}' as origen,
                s.sactuacion as sactuacion, USU_ACT.nombre as usuact, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3,
                cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,
                cast(null as varchar) as fase, cast(null as varchar) as tipodocumento, cast(null as varchar) as campo1, 
                cast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(mail.origen as varchar) as campo4,
                'adjuntos' as tabla,cast(null as varchar) as faseseg,
                mail.id as idAdjunto, cast (15 as smallint) as idTabla,
				isnull (propiedadesAdjun.fechaHora ,mail.fecha)as fechaHora,
				propiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado,
				propiedadesAdjun.color,propiedadesAdjun.enlace, cast(null as integer) as idcarpeta, 'Sin Archivar' as nombreCarpeta,
				mail.operador as creadoporcodsubusu, null creadoporicodcli,
				mail.remitente as mailde, mail.destinatario as mailpara, mail.cc as mailcc, mail.cco as mailcco, mail.asunto as mailasunto, mail.tipo&{2} as mailrespondido
				FROM mail
				LEFT JOIN mailasociacion ON mail.Id = mailasociacion.idmail
				LEFT JOIN propiedadesAdjun ON mail.id = propiedadesAdjun.idAdjunOrigen AND 15 = propiedadesAdjun.idTablaOrigen
				{3}
				LEFT JOIN {4}subusu USU_ACT on USU_ACT.icodsubusu = S.subusu
				WHERE mailasociacion.dcto = @dcto AND mailasociacion.usuario = @numEmpresa
				{5}
				ORDER BY fechaHora DESC", campo, "Correo", (int)MarcasMail.Respondido, joinAno, bdGestion, condAno);

            // The parameter set matches the text: @dcto and @numEmpresa always, @ano only when
            // condAno references it.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "dcto", dcto));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "numEmpresa", numEmpresa));
            if (ano > 0) parametros.Add(new Parametro(System.Data.DbType.Int32, "ano", ano));

            // Runs on the common connection for the same reason as the attachment listing: mail
            // and mailasociacion live there.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }


        /// <summary>
        /// Client wrapper: " ENTIDAD." becomes " CLI." before the filter reaches the private
        /// builder. filtro must not be null.
        /// </summary>
        public DataTable obtenerCorreosComoAdjuntosClientes(string instancia, int numEmpresa, string filtro)
        {
            string filtroExp = filtro.Replace(" ENTIDAD.", " CLI.");
            return obtenerCorreosComoAdjuntos(instancia, numEmpresa, false, filtroExp);
        }
        /// <summary>
        /// Expediente wrapper: " ENTIDAD." becomes " EX.".
        /// </summary>
        public DataTable obtenerCorreosComoAdjuntosExpedientes(string instancia, int numEmpresa, string filtro)
        {
            string filtroExp = filtro.Replace(" ENTIDAD.", " EX.");
            return obtenerCorreosComoAdjuntos(instancia, numEmpresa, true, filtroExp);
        }

        /// <summary>
        /// Operator-wide version of the mail listing, with the same join layout, mode rule and
        /// filter append as the private attachment builder. It adds ACT.sactuacion and the shared
        /// settings columns from camposFechaLinea.
        /// </summary>
        private DataTable obtenerCorreosComoAdjuntos(string instancia, int numEmpresa, bool expedientes, string filtro)
        {
            // Same company-database prefix as the other mail queries.
            string bdGestion = BaseDatos(instancia, numEmpresa);

            // The leading space in the expediente text is harmless inside the SELECT list.
            string campo = (expedientes ? " inumexp, mailasociacion.ano as iyear" : "icodcli");

            // Join fragments in the same dependency order as the attachment builder. EX and ACT
            // must precede the aliases USU_EXP, TIPO_EXP, the client and court joins, and USU_ACT.
            string joinExpedientesMailasociacion = ObtenerLeftJoinExpMailasociacion(bdGestion, expedientes);
            string joinClientesMailasociacion = ObtenerLeftJoinClienteMailasociacion(bdGestion, expedientes);
            string joinSegMailasociacion = ObtenerLeftJoinSegMailasociacion(bdGestion, expedientes);
            string joinExpJuzgado = ObtenerLeftJoinExpJuzgado(bdGestion);
            string joinExpCliecont = ObtenerLeftJoinExpCliecont(bdGestion);

            // Ends with a comma because it is inserted at {2} with more columns following it.
            string camposFechaLinea = @"isnull (propiedadesAdjun.fechaHora ,mail.fecha) as fechaHora,
					propiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado,
					propiedadesAdjun.color,propiedadesAdjun.enlace, ";

            string sql = string.Format(@"SELECT mailasociacion.dcto as {0}, mailasociacion.fechaseg as fechaactuacion, mailasociacion.lineaseg as linea,
				mail.fecha as fechadcto, cast(0 as integer) as lineadcto, asunto as titulo, CAST (null as varchar) as nombrecarta,
				cast(null as datetime) as fechaftp, '{1}' as origen,
				ACT.sactuacion as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3,
				cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,
				cast(null as varchar) as fase, cast(null as varchar) as tipodocumento, cast(null as varchar) as campo1, 
				cast(null as varchar) as campo2, cast(null as varchar) as campo3, cast(null as varchar) as campo4,
				'adjuntos' as tabla,cast(null as varchar) as faseseg, mail.id as idAdjunto, cast (15 as smallint) as idTabla,
				{2}
				cast(null as integer) as idcarpeta, 'Sin Archivar' as nombreCarpeta,
				mail.operador as creadoporcodsubusu, null creadoporicodcli 

				FROM mail
				LEFT JOIN mailasociacion ON mail.Id = mailasociacion.idmail
				LEFT JOIN propiedadesAdjun ON mail.id = propiedadesAdjun.idAdjunOrigen AND 15 = propiedadesAdjun.idTablaOrigen
				{3}
				LEFT JOIN {4}subusu USU_EXP on USU_EXP.icodsubusu = EX.codsubusu
				LEFT JOIN {5}tipoexp TIPO_EXP on TIPO_EXP.codigo = EX.itipoexp
				{6}
				{7}
				{8}
				LEFT JOIN {9}subusu USU_ACT on USU_ACT.icodsubusu = ACT.subusu
				{10}
				WHERE mailasociacion.usuario = @numEmpresa ", campo, "Correo", camposFechaLinea, joinExpedientesMailasociacion, bdGestion, bdGestion, joinSegMailasociacion, joinClientesMailasociacion, joinExpJuzgado, bdGestion, joinExpCliecont);

            // Maps the grid's column names onto mail columns. Both nombreReal and titulo become
            // asunto. adjuntos.nombrecarta becomes the literal 'Correo', so a file-name filter is
            // compared against that constant. [Descripcion] and [dfechaact] are not mapped here,
            // unlike the attachment variant.
            if (!string.IsNullOrEmpty(filtro))
            {
                string filtroCorreo = filtro;
                filtroCorreo = filtroCorreo.Replace("nombreReal", "asunto");
                filtroCorreo = filtroCorreo.Replace("titulo", "asunto");
                filtroCorreo = filtroCorreo.Replace("adjuntos.nombrecarta", "'Correo'");
                filtroCorreo = filtroCorreo.Replace("fechadcto", "mail.fecha");
                filtroCorreo = filtroCorreo.Replace("[fechaHora]", "isnull (propiedadesAdjun.fechaHora ,mail.fecha)");

                // Appended straight after the numEmpresa test, so filtroCorreo must be a complete
                // condition.
                sql += "and " + filtroCorreo;
            }

            if (expedientes) sql += " and mailasociacion.ano is not null ";
            else sql += " and mailasociacion.ano is null ";

            // No leading space is needed because both mode conditions above end with a space.
            sql += "ORDER BY fechaHora DESC";

            List<Parametro> parametros = new List<Parametro>();
            // @numEmpresa is again the only bound value.
            parametros.Add(new Parametro(System.Data.DbType.Int32, "numEmpresa", numEmpresa));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }


        /// <summary>
        /// Lists every document of the company's expedientes as one UNION ALL over expadjun
        /// (idTabla 1), expimage (2), expedcto (3) and, when docsmn is set, docs (4). With
        /// idfaseseg only the expadjun branch is built, filtered to that phase. With
        /// propiedadesAdjun false the plain union is ordered and returned, and filtros is not used.
        /// With propiedadesAdjun true the union is wrapped, joined to settings and expediente
        /// tables, filtered by filtros and ordered newest first.
        /// </summary>
        public DataTable buscarAdjuntosExpedientesPor(string instancia, int numEmpresa, bool docsmn, int? idfaseseg, bool propiedadesAdjun, string filtros, bool filtrarFacturaEmitida)
        {
            // Starts a WHERE only when a phase is given, so the invoice condition below must
            // choose between AND and WHERE.
            string condicionFase = idfaseseg.HasValue ? " where expadjun.idfaseseg = @idfaseseg " : "";

            // The first branch opens a parenthesis that the trailing expression closes. With a
            // phase and filtrarFacturaEmitida the text ends in " AND ... )"; without a phase it
            // ends in " WHERE ... )"; without filtrarFacturaEmitida it ends in ")". The output of
            // OrigenesAdjuntos.BuildSQLOrigen sits where other branches place the origen column.
            // The FOR XML PATH('') subquery joins the expediente's client names, each followed by
            // a comma, for example "A,B,".
            string select1 = string.Format(@"(select expadjun.inumexp,expadjun.iyear,CAST('1900-01-01 00:00:00.000' AS datetime) as fechaactuacion, cast(0 as integer) as linea, fecha as fechadcto, linea as lineadcto, 
				descripcion as titulo, imagen as nombrecarta,fechaftp,subidoftp, 
				{0}
				, cast(null as varchar) as sactuacion, titulo2, titulo3, titulo4, ubicacion,
				expadjun.fase, tipodocumento, campo1, campo2, campo3, campo4, 'expadjun' as tabla,
				SF.fase as faseseg, expadjun.idAdjun as idAdjunto, cast(1 as smallint) as idTabla,
				isnull(c1.nombre,'Sin Archivar') nombreCarpeta, {1}
				, (select snombrecli + ',' from exclipro expro left join clientes cli on expro.icodcli = cli.icodcli where expro.inumexp = expadjun.inumexp and expro.iyear = expadjun.iyear FOR XML PATH('')) as snombrecli

				FROM expadjun 
				LEFT JOIN carpetasDoc c1 on c1.idcarpeta = expadjun.idCarpeta
				LEFT JOIN segfase SF ON expadjun.idfaseseg = SF.id", OrigenesAdjuntos.BuildSQLOrigen("expadjun"), GetNombreReal("imagen")) + condicionFase
                + (filtrarFacturaEmitida ? (idfaseseg.HasValue ? " AND expadjun.origen <> 6) " : " WHERE expadjun.origen <> 6) ") : ") ");


            // Expedientes
            if (!idfaseseg.HasValue)
            {
                // UNION ALL matches columns by position and takes names from the first branch, so
                // each added branch must keep the same count and order. expimage and expedcto also
                // join segexp by date and line to fill sactuacion.
                select1 += string.Format(@" union all 
					(select e.inumexp, e.iyear, e.dfechaactuacion as fechaactuacion, e.lineaactu as linea, e.fecha as fechadcto, e.linea as lineadcto,  
					e.descripcion as titulo, e.imagen as nombrecarta,fechaftp,subidoftp,'{0}' as origen, ACT.sactuacion as sactuacion, titulo2, 
					titulo3, titulo4,  ubicacion, e.fase, e.tipodocumento, e.campo1, e.campo2, e.campo3, e.campo4, 'expimage' as tabla,
					null as faseseg, e.idAdjun as idAdjunto, cast(2 as smallint) as idTabla,
					isnull(c1.nombre,'Sin Archivar') nombreCarpeta, {1}
					,(select snombrecli + ',' from exclipro expro left join clientes cli on expro.icodcli = cli.icodcli where expro.inumexp = e.inumexp and expro.iyear = e.iyear FOR XML PATH('')) as snombrecli 

					FROM expimage e 
					LEFT JOIN carpetasDoc c1 on c1.idcarpeta = e.idCarpeta
					LEFT JOIN segexp ACT on e.inumexp=ACT.inumexp and e.iyear=ACT.iyear and ACT.dfechaact=e.dfechaactuacion and ACT.linea=e.lineaactu 
					) 

					union all

					(select e.inumexp, e.iyear, e.fechaactuacion, e.linea, e.fechadcto, e.lineadcto, 
					e.titulo, e.nombrecarta, fechaftp, subidoftp, '{2}' as origen, ACT.sactuacion as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,
					null as fase, null as tipodocumento, null as campo1, null as campo2, null as campo3, null as campo4, 'expedcto' as tabla,
					null as faseseg, e.idAdjun as idAdjunto, cast(3 as smallint) as idTabla,
					isnull(c1.nombre,'Sin Archivar') nombreCarpeta, {3}
					,(select snombrecli + ',' from exclipro expro left join clientes cli on expro.icodcli = cli.icodcli where expro.inumexp = e.inumexp and expro.iyear = e.iyear FOR XML PATH('')) as snombrecli
					
					FROM expedcto e 
					LEFT JOIN carpetasDoc c1 on c1.idcarpeta = e.idCarpeta
					LEFT JOIN segexp ACT on e.inumexp=ACT.inumexp and e.iyear=ACT.iyear and ACT.dfechaact=e.fechaactuacion and ACT.linea=e.linea 
					) ", 
                    "Adjunto del Historial",
                    GetNombreReal("e.imagen"),
                    "Documento del Historial",
                    GetNombreReal("e.nombrecarta")
                    );

                // Buscar los documentos de Manos Nomadas
                if (docsmn)
                {
                    // docs rows may lack an action date or line, so the ISNULLs give the same
                    // fixed date and 0 that expadjun uses. tipoEntidad 'expedien' labels the row
                    // with the first origin text, and 'segexp' with the second. LIKE with no
                    // wildcard works as an equality test here.
                    select1 += string.Format(@" union all 
						(select docs.inumexp, docs.iyear, isnull(fecha, CAST('1900-01-01 00:00:00.000' AS datetime)) as fechaactuacion, isnull(linea, 0), fechaAlta as fechadcto, id as lineadcto, 
						titulo, ruta as nombrecarta, cast(null as datetime) as fechaftp, Cast(null as smallint) as subidoftp, 
						case when tipoEntidad like 'expedien' then '{0}' else '{1}' end as origen,
						cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,
						fase, tipodocumento, campo1, campo2, campo3, campo4, 'docs' as tabla,
						null as faseseg, docs.id as idAdjunto, cast(4 as smallint) as idTabla,
						isnull(c1.nombre,'Sin Archivar') nombreCarpeta, {2}
						,(select snombrecli + ',' from exclipro expro left join clientes cli on expro.icodcli = cli.icodcli where expro.inumexp = docs.inumexp and expro.iyear = docs.iyear FOR XML PATH('')) as snombrecli

						FROM docs 
						LEFT JOIN carpetasDoc c1 on c1.idcarpeta = docs.idCarpeta
						where (tipoEntidad like 'expedien' or tipoEntidad like 'segexp')) ",
                         "Documento MN", "Documento del Historial MN", GetNombreReal("ruta"));
                }
            }


            // Without settings the union is returned as is, ordered by the clause from
            // getOrderByFechaLinea over fechadcto, linea and lineadcto. filtros is not applied in
            // this branch.
            if (!propiedadesAdjun)
                select1 = select1 += DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(true, "fechadcto", "linea", "lineadcto");

            //Devolver las propiedades del adjunto
            else
            {
                // Parte principal de la consulta
                string camposFechaLinea = @"isnull (propiedadesAdjun.fechaHora ,adjuntos.fechadcto) as fechaHora,
					propiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado,
					propiedadesAdjun.color,propiedadesAdjun.enlace, propiedadesAdjun.estadoFirma, propiedadesAdjun.fechaFirma, propiedadesAdjun.tipoRuta";

                // Reference columns read from the expediente alias ENTIDAD. nombreReal is the
                // column that GetNombreReal produced inside every branch of the union.
                string camposRefs = "adjuntos.origen, 'Expediente' as tipofichero, ENTIDAD.descripcion as descripcionExp, " +
                    "\r\n\t\t\t\t\tENTIDAD.inivelprivacidad, nombreReal, ENTIDAD.expediente as codigoexp, ";


                // Wraps the union as the derived table adjuntos. DISTINCT collapses the identical
                // rows that arise when a one-to-many join below, such as courts or contacts,
                // matches several times, because those joined tables contribute no selected
                // columns.
                select1 = string.Format(@"Select distinct {0} adjuntos.*, {1} from ( {2} {3}", camposRefs, camposFechaLinea, select1, ") adjuntos");

                // Settings are matched on both the attachment id and its idTabla code, so
                // identical ids from different source tables never share settings.
                select1 += @"
					LEFT JOIN propiedadesAdjun ON adjuntos.idAdjunto = propiedadesAdjun.idAdjunOrigen and adjuntos.idTabla = propiedadesAdjun.idTablaOrigen
					LEFT JOIN expedien ENTIDAD on adjuntos.INumExp = ENTIDAD.inumexp and adjuntos.IYear = ENTIDAD.iyear
					LEFT JOIN segexp ACT on adjuntos.INumExp = ACT.inumexp and adjuntos.IYear = ACT.iyear and adjuntos.fechaactuacion = ACT.dfechaact  and adjuntos.linea = ACT.linea ";

                // Binds the alias ABO and the related link table according to the program edition:
                // abogados via codpropro for procuradores, procurad via codabopro for abogados.
                // Any other edition gets neither join, so filtros that reference ABO, expropro or
                // exabopro only work in the matching edition.
                if (Configuracion.ObtenerConfiguracion.versionPrograma == Configuracion.ObtenerConfiguracion.version.procuradores)
                {
                    select1 += " LEFT JOIN abogados ABO on ABO.icodabo = ENTIDAD.codpropro ";
                    select1 += " LEFT JOIN expropro on expropro.inumexp = ENTIDAD.inumexp AND expropro.iyear = ENTIDAD.iyear AND expropro.icodpro = ENTIDAD.codpropro";
                }
                else if (Configuracion.ObtenerConfiguracion.versionPrograma == Configuracion.ObtenerConfiguracion.version.abogados)
                {
                    select1 += " LEFT JOIN procurad ABO on ABO.icodpro = ENTIDAD.codabopro ";
                    select1 += " LEFT JOIN exabopro on exabopro.inumexp = ENTIDAD.inumexp AND exabopro.iyear = ENTIDAD.iyear AND exabopro.icodabo = ENTIDAD.codabopro";
                }

                // These aliases (TIPO_EXP, EXP_JUZ, JUZ, USU_EXP, USU_ACT, EXP_CON, CONT) exist
                // only so filtros can test them.
                select1 += @"
					LEFT JOIN tipoexp TIPO_EXP on TIPO_EXP.codigo = ENTIDAD.itipoexp
					LEFT JOIN expjuzga EXP_JUZ on EXP_JUZ.numexp = ENTIDAD.inumexp and EXP_JUZ.iyear = ENTIDAD.iyear
					LEFT JOIN juzgado JUZ on JUZ.codjuzga = EXP_JUZ.codjuzga
					LEFT JOIN subusu USU_EXP on USU_EXP.icodsubusu = ENTIDAD.codsubusu
					LEFT JOIN subusu USU_ACT on USU_ACT.icodsubusu = ACT.subusu
					LEFT JOIN exclicon EXP_CON on EXP_CON.inumexp = ENTIDAD.inumexp and EXP_CON.iyear = ENTIDAD.iyear
					LEFT JOIN cliecont CONT on CONT.icodclicon = EXP_CON.icodclicon ";
                // filtros is mandatory in this mode: an empty string leaves a bare WHERE, and null
                // throws at Replace. [EX] in the filter is renamed to this query's ENTIDAD alias.
                select1 += "WHERE " + filtros.Replace("[EX]", "ENTIDAD");

                // Orden del documento
                select1 += " ORDER BY fechaHora DESC, idTablaOrigen DESC, linea Desc, lineadcto DESC ";
            }

            // The same parameter set is sent on every call, whether or not the built text refers
            // to each name. idfaseseg is passed even when it is null and the phase condition is
            // absent.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idfaseseg", idfaseseg));
            parametros.Add(new Parametro(System.Data.DbType.String, "nomCue", "Adjunto Cuentas"));
            parametros.Add(new Parametro(System.Data.DbType.String, "nomPrev", "Adjunto Previas"));
            parametros.Add(new Parametro(System.Data.DbType.String, "nomPrev1", "Adjunto Previas1"));
            parametros.Add(new Parametro(System.Data.DbType.String, "nomPrev2", "Adjunto Previas2"));
            parametros.Add(new Parametro(System.Data.DbType.String, "nomPrev3", "Adjunto Previas3"));
            parametros.Add(new Parametro(System.Data.DbType.String, "nomFactura", "Adjunto Factura"));
            parametros.Add(new Parametro(System.Data.DbType.String, "nomProforma", "Adjunto Proforma"));
            // Runs on the company connection with unprefixed table names, because all the
            // expediente tables are local to that database.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), select1, parametros);
        }

        /// <summary>
        /// Returns a SQL column expression, aliased nombreReal, that reduces a stored path to its
        /// bare file name. For example, 'C:\docs\informe.final.pdf' gives 'informe.final'. A value
        /// with no backslash gives '', and NULL also gives ''.
        /// </summary>
        internal static string GetNombreReal(string campo)
        {
            // Keeps the text after the last backslash. For 'C:\docs\informe.final.pdf', CHARINDEX
            // on the reversed string finds the backslash at position 18, and RIGHT(campo, 17)
            // yields 'informe.final.pdf'. Without a backslash the length is 0, so RIGHT returns
            // ''.
            string nombre = string.Format("CASE WHEN {0} IS NOT NULL OR {1} <> '' THEN (RIGHT({2}, CASE WHEN CHARINDEX('\\', REVERSE({3})) > 0 THEN CHARINDEX('\\', REVERSE({4})) - 1 ELSE 0 END )) ELSE '' END ", campo, campo, campo, campo, campo);
            // Removes only the last extension. Reversed, 'informe.final.pdf' has its first dot at
            // position 4, so SUBSTRING from 5, reversed back, gives 'informe.final'. A name with
            // no dot has CHARINDEX 0 and is kept whole.
            return string.Format(" REVERSE(SUBSTRING(REVERSE({0}),  CHARINDEX('.', REVERSE({1})) + 1, 999)) as [nombreReal] ", nombre, nombre);
        }

        /// <summary>
        /// Client counterpart of buscarAdjuntosClientesPor's expediente twin. It unions cliadjun
        /// (5), cliimage (6), clidcto (7), oporadjun (8), opordcto (9), oporcuentasadjun (10),
        /// oporcuentasdcto (11), cliobligdetailadj (12), docs (4) when docsmn is set, and cliVenAdj
        /// (13). filtrarFacturaEmitida only narrows the cliadjun branch, through the closing text
        /// placed at {2}. The modes and filtros rules are the same as for expedientes.
        /// </summary>
        public DataTable buscarAdjuntosClientesPor(string instancia, int numEmpresa, bool docsmn, bool propiedadesAdjun, string filtros, bool filtrarFacturaEmitida)
        {
            // Parte NO Dinámica de la Consulta - Unión de tablas
            string select1 = string.Format(@"(select icodcli,cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, fecha as fechadcto, linea as lineadcto,  descripcion as titulo,
				imagen as nombrecarta,fechaftp,subidoftp,
				{0}, 
				cast(null as varchar) as sactuacion, titulo2, titulo3, titulo4, ubicacion, principal,cast(0 as integer) as icodopor,  cast(0 as integer) as id,tipodocumento,fase,
                campo1, campo2, campo3, campo4, clasificacion, 'cliadjun' as tabla, 
                cliadjun.idAdjun as idAdjunto, cast(5 as smallint) as idTabla, 
				{1} 
				from cliadjun {2} 

				union all

				(select c.icodcli, c.dfechaactuacion as fechaactuacion, c.lineaactu as linea, c.fecha as fechadcto, c.linea as lineadcto,  c.descripcion as titulo, 
				c.imagen as nombrecarta,fechaftp,subidoftp,'{3}' as origen,s.sactuacion, c.titulo2, c.titulo3, 
				c.titulo4, ubicacion, c.principal,  cast(0 as integer) as icodopor, cast(0 as integer) as id, tipodocumento,c.fase,
				c.campo1, c.campo2, c.campo3, c.campo4, c.clasificacion, 'cliimage' as tabla, 
                c.idAdjun as idAdjunto, cast(6 as smallint) as idTabla, 
				{4} 

				from cliimage c left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.dfechaactuacion and s.linea=c.lineaactu)

				union all

				(select c.icodcli, c.fechaactuacion, c.linea, c.fechadcto, c.lineadcto,  c.titulo, c.nombrecarta, fechaftp, subidoftp, '{5}' as origen, 
				s.sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion, 
				cast(0 as integer) as principal,  cast(0 as integer) as icodopor,cast(0 as integer) as id,tipodocumento, c.fase,
                null as campo1, null as campo2, null as campo3, null as campo4, 0 as clasificacion, 'clidcto' as tabla, 
                c.idAdjun as idAdjunto, cast(7 as smallint) as idTabla, 
				{6} 
                from clidcto c left join segcli s on c.icodcli=s.icodcli and s.dfechaact=c.fechaactuacion and s.linea=c.linea)

				union all

				(select icodcli,cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, fecha as fechadcto, linea as lineadcto, descripcion as titulo, 
				imagen as nombrecarta,fechaftp,subidoftp,'{7}' as origen, cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, 
				cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, ubicacion, cast(0 as integer) as principal,icodopor,id,tipodocumento,fase, 
                null as campo1, null as campo2, null as campo3, null as campo4, 0 as clasificacion, 'oporadjun' as tabla, 
                oporadjun.id as idAdjunto, cast(8 as smallint) as idTabla,
				{8} 
                from oporadjun)

				union all

				(select icodcli,cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, fechadcto, linea as lineadcto,titulo, nombrecarta,fechaftp,
				subidoftp,'{9}'  as origen, cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3,
				cast(null as varchar) as titulo4, cast(null as varchar) ubicacion, cast(0 as integer) as principal,icodopor,id,tipodocumento,fase,
                null as campo1, null as campo2, null as campo3, null as campo4, 0 as clasificacion, 'opordcto' as tabla, 
                opordcto.id as idAdjunto, cast(9 as smallint) as idTabla,
				{10} 
                from opordcto)

				union all

				(select icodcli,cast(null as datetime) as fechaactuacion, cast(0 as integer) as linea, fecha as fechadcto, linea as lineadcto, descripcion as titulo,
				imagen as nombrecarta,fechaftp,subidoftp,'{11}' as origen, cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, 
				cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, ubicacion, cast(0 as integer) as principal,cast(0 as integer) as icodopor,id,tipodocumento,fase, 
                null as campo1, null as campo2, null as campo3, null as campo4, 0 as clasificacion, 'oporcuentasadjun' as tabla, 
                oporcuentasadjun.id as idAdjunto, cast(10 as smallint) as idTabla,
				{12}    
                from oporcuentasadjun)

				union all

				(select icodcli,cast(null as datetime) as fechaactuacion, linea, fechadcto, lineadcto,titulo, nombrecarta,fechaftp,subidoftp,'{13}'  as origen, 
				cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) ubicacion, 
				cast(0 as integer) as principal,cast(0 as integer) as icodopor,id,tipodocumento,fase, 
                null as campo1, null as campo2, null as campo3, null as campo4, 0 as clasificacion, 'oporcuentasdcto' as tabla, 
                oporcuentasdcto.id as idAdjunto, cast(11 as smallint) as idTabla,
				{14}    
                from oporcuentasdcto)

				union all

				(select c2.icodcli, cast(null as datetime) as fechaactuacion, cast(null as integer) as linea, c1.fecha as fechadcto, cast(null as integer) as lineadcto,
				descripcion as titulo, adjunto as nombrecarta, cast(null as datetime) as fechaftp, Cast(null as smallint) as subidoftp, '{15}' as origen, 
				cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, ubicacion, 
				cast(0 as integer) as principal,cast(0 as integer) as icodopor,c1.id,tipodocumento,c1.fase, 
                null as campo1, null as campo2, null as campo3, null as campo4, 0 as clasificacion, 'cliobligdetailadj' as tabla,
                c1.id as idAdjunto, cast(12 as smallint) as idTabla,
				{16}    
                from cliobligdetailadj c1 
                left join clientesobligdetalles c2 on c1.id_cliobligdetail=c2.id)",
        OrigenesAdjuntos.BuildSQLOrigen("cliadjun"), GetNombreReal("imagen"), filtrarFacturaEmitida ? " WHERE cliadjun.origen <> 6) " : ") ",
        "Adjunto del Historial", GetNombreReal("c.imagen"), "Documento del Historial", GetNombreReal("c.nombrecarta"), "Adjunto Oportunidad", GetNombreReal("imagen"),
        "Adjunto Oportunidad", GetNombreReal("nombrecarta"), "Adjunto Concepto Oportunidad", GetNombreReal("imagen"), "Documento Concepto Oportunidad", GetNombreReal("nombrecarta"), 
        "Adjunto Obligación", GetNombreReal("adjunto"));

            // Optional docs branch for tipoEntidad 'clientes' or 'segcli'. It sits before the
            // cliVenAdj branch and must match the client union's column order, including
            // principal, icodopor, id and clasificacion.
            if (docsmn)
            {
                select1 += string.Format(@" union all 
                  (select icodcli, fecha as fechaactuacion, linea, fechaAlta as fechadcto, cast(null as integer) as lineadcto,  
                  titulo, ruta as nombrecarta, cast(null as datetime) as fechaftp, Cast(null as smallint) as subidoftp, 
                  case when tipoEntidad like 'clientes' then '{0}' else '{1}' end as origen,
                  cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, cast(null as varchar) as ubicacion,      
                  cast(0 as integer) as principal,cast(0 as integer) as icodopor, id,tipodocumento, cast(null as varchar) as fase, 
                  campo1, campo2, campo3, campo4, clasificacion, 'docs' as tabla, 
                  docs.id as idAdjunto, cast(4 as smallint) as idTabla,
				  {2}    
                  from docs 
                  where (tipoEntidad like 'clientes' or tipoEntidad like 'segcli'))", "Documento MN", "Documento del Historial MN", GetNombreReal("ruta"));
            }

            // Always appended last. icodcli comes from clivencimientos through a LEFT JOIN, so an
            // attachment whose vencimiento is missing yields a NULL icodcli.
            select1 += string.Format(@" 
                union all

                (select c2.icodcli, cast(null as datetime) as fechaactuacion, cast(null as integer) as linea, c1.fecha as fechadcto, cast(null as integer) as lineadcto,
                c1.descripcion as titulo, c1.adjunto as nombrecarta, cast(null as datetime) as fechaftp, Cast(null as smallint) as subidoftp, '{0}' as origen, 
                cast(null as varchar) as sactuacion, cast(null as varchar) as titulo2, cast(null as varchar) as titulo3, cast(null as varchar) as titulo4, ubicacion, 
                cast(0 as integer) as principal,cast(0 as integer) as icodopor,c1.id,tipodocumento,fase, 
                null as campo1, null as campo2, null as campo3, null as campo4, 0 as clasificacion, 'cliVenAdj' as tabla, 
                c1.id as idAdjunto, cast(13 as smallint) as idTabla,
				{1}    
				from cliVenAdj c1 
                left join clivencimientos c2 on c1.idcliven=c2.id)", "Adjunto Vencimiento", GetNombreReal("c1.adjunto"));

            // As in the expediente listing, the non-settings mode only adds ordering and leaves
            // filtros unused.
            if (!propiedadesAdjun)
                select1 = select1 += DocumentosHistorialClientesDaoEntityFramework.getOrderByFechaLinea(true, "fechadcto", "linea", "lineadcto");

            //Devolver las propiedades del adjunto
            else
            {
                // Parte principal de la consulta
                string camposFechaLinea = @"isnull (propiedadesAdjun.fechaHora ,adjuntos.fechadcto) as fechaHora,
					propiedadesAdjun.idAdjun, propiedadesAdjun.idAdjunOrigen, propiedadesAdjun.idTablaOrigen, propiedadesAdjun.seleccionado,
					propiedadesAdjun.color,propiedadesAdjun.enlace, propiedadesAdjun.estadoFirma, propiedadesAdjun.fechaFirma, propiedadesAdjun.tipoRuta";

                // The empty-string columns srefprocurador, srefabogado, srefcliente, itipoexp and
                // descripcionExp are always '' here. tipofichero is ENTIDAD.tipobd cast to
                // varchar, and snombrecli comes from the client row.
                string camposRefs = "adjuntos.origen,'' as srefprocurador, '' as srefabogado, '' as srefcliente, '' as itipoexp, cast(ENTIDAD.tipobd as varchar) as tipofichero, ENTIDAD.snombrecli, '' as descripcionExp, " +
                    "\r\n\t\t\t\t\tENTIDAD.inivelprivacidad, nombreReal, ";

                // Same wrapping as the expediente listing: DISTINCT over the derived table
                // adjuntos plus the settings columns.
                select1 = string.Format(@"Select distinct {0} adjuntos.*, {1} from ( {2} {3}", camposRefs, camposFechaLinea, select1, ") adjuntos");

                // Fewer joins than the expediente version: filtros here may use only adjuntos,
                // propiedadesAdjun, ENTIDAD (clientes), ACT (segcli) and USU_ACT.
                select1 += @" 
					LEFT JOIN propiedadesAdjun ON adjuntos.idAdjunto = propiedadesAdjun.idAdjunOrigen and adjuntos.idTabla = propiedadesAdjun.idTablaOrigen
					LEFT JOIN clientes ENTIDAD on adjuntos.icodcli = ENTIDAD.icodcli
					LEFT JOIN segcli ACT on adjuntos.icodcli = ACT.icodcli and adjuntos.fechaactuacion = ACT.dfechaact and adjuntos.linea = ACT.linea
					LEFT JOIN subusu USU_ACT on USU_ACT.icodsubusu = ACT.subusu ";

                // filtros must be non-empty and non-null. [CLI] is renamed to [ENTIDAD], and
                // [Descripcion] to the union's [titulo] column.
                select1 += "WHERE " + filtros.Replace("[CLI]", "[ENTIDAD]").Replace("[Descripcion]", "[titulo]");

                // Orden del documento
                select1 += " ORDER BY fechaHora DESC, idTablaOrigen DESC, linea Desc, lineadcto DESC ";
            }

            // No parameters are needed: every value in this query is literal text or part of
            // filtros.
            List<Parametro> parametros = new List<Parametro>();
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), select1, parametros);
        }

        /// <summary>
        /// Binds alias EX for the mail builders. In expediente mode it matches on number and year.
        /// In client mode it matches every expediente whose codcliente is the client, giving one
        /// result row per such expediente.
        /// </summary>
        private static string ObtenerLeftJoinExpMailasociacion(string basededatos, bool esExpediente)
        {
            return esExpediente ?
                string.Format("LEFT JOIN {0}expedien EX on EX.inumexp = mailasociacion.dcto and EX.iyear = mailasociacion.ano", basededatos) :
                string.Format("LEFT JOIN {0}expedien EX on EX.codcliente = mailasociacion.dcto", basededatos);
        }

        /// <summary>
        /// Binds alias CLI. In expediente mode it goes through exclipro and reads EX, so the EX
        /// join must come first. In client mode it matches the client directly on
        /// mailasociacion.dcto.
        /// </summary>
        private static string ObtenerLeftJoinClienteMailasociacion(string basededatos, bool esExpediente)
        {
            return esExpediente ?
                string.Format(@"LEFT JOIN {0}exclipro EXCLI on EXCLI.inumexp = EX.inumexp and EXCLI.iyear = EX.iyear
					LEFT JOIN {1}clientes CLI on CLI.icodcli = EXCLI.icodcli ", 
                            basededatos, basededatos) :
                string.Format("LEFT JOIN {0}clientes CLI on CLI.icodcli = mailasociacion.dcto", basededatos);
        }

        /// <summary>
        /// Binds alias ACT to the action line that mailasociacion points at, by date and line, in
        /// segexp or segcli. USU_ACT and sactuacion depend on it.
        /// </summary>
        private static string ObtenerLeftJoinSegMailasociacion(string basededatos, bool esExpediente)
        {
            return esExpediente ?
                string.Format(" LEFT JOIN {0}segexp ACT on ACT.inumexp = mailasociacion.dcto and ACT.iyear = mailasociacion.ano and ACT.dfechaact = mailasociacion.fechaseg and ACT.linea =  mailasociacion.lineaseg ", basededatos) :
                string.Format(" LEFT JOIN {0}segcli ACT on ACT.icodcli = mailasociacion.dcto and ACT.dfechaact = mailasociacion.fechaseg and ACT.linea =  mailasociacion.lineaseg ", basededatos);
        }

        /// <summary>
        /// Court joins for filters on EXP_JUZ or JUZ. They read EX, so they must follow the EX
        /// join.
        /// </summary>
        private static string ObtenerLeftJoinExpJuzgado(string basededatos)
        {
            return string.Format(@"
				LEFT JOIN {0}expjuzga EXP_JUZ on EXP_JUZ.numexp = EX.inumexp and EXP_JUZ.iyear = EX.iyear
				LEFT JOIN {1}juzgado JUZ on JUZ.codjuzga = EXP_JUZ.codjuzga ", basededatos, basededatos);
        }

        /// <summary>
        /// Contact joins for filters on EXP_CON or CONT, likewise dependent on EX.
        /// </summary>
        private static string ObtenerLeftJoinExpCliecont(string basededatos)
        {
            return string.Format(@"
				LEFT JOIN {0}exclicon EXP_CON on EXP_CON.inumexp = EX.inumexp and EXP_CON.iyear = EX.iyear
				LEFT JOIN {1}cliecont CONT on CONT.icodclicon = EXP_CON.icodclicon ", basededatos, basededatos);
        }
        /// <summary>
        /// Builds the three-part prefix for another database on the same server. For example,
        /// instancia "abc" with numEmpresa 3 gives "[abcadvabousu3].dbo.", to which table names are
        /// appended directly.
        /// </summary>
        private static string BaseDatos(string instancia, int numEmpresa)
        {
            return string.Format("[{0}advabousu{1}].dbo.", instancia, numEmpresa);
        }
    }
}
