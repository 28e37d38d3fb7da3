/*
 * Reads and writes co-litigant records, the links between co-litigants and case files (expcolit)
 * and the lawyer and procurator assigned to each link (abosprocusenexpcolitiga). Every public
 * method resolves a connection from instancia and numEmpresa through
 * Configuracion.ObtenerConfiguracion.getConexionEmpresa and runs parameterised SQL through
 * FactoriaConexionSqlServer. Rows are turned into entities by the private DataRow mappers, and
 * entities into parameter lists by the crearParametros helpers. The class has no fields, so calls
 * share no state and can run in any order, except that creation fills in missing keys with MAX + 1
 * before inserting.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Modelo.DAOs.ColitigantesDao
{
    /// <summary>
    /// Stateless DAO: each method opens its work against the company database named by instancia
    /// and numEmpresa, so one instance can serve any company.
    /// </summary>
    public class ColitigantesDaoEntityFrameWork
    {
        // Obtiene una lista de parametros para actualizar o añadir un elemento de tipo colitiga
        private List<Factorias.Parametro> crearParametrosColitiga(Entidades.colitiga colitiga)
        {
            // One list feeds both the INSERT in crearColitiga and the UPDATE in
            // actualizarColitiga, so each name here must match a @ placeholder in both statements;
            // the UPDATE uses codcolit only in its WHERE clause.
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();

            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", colitiga.codcolit));
			parametros.Add(new Factorias.Parametro(DbType.String, "snombrecol", colitiga.snombrecol));
			parametros.Add(new Factorias.Parametro(DbType.String, "sdomiciliocol", colitiga.sdomiciliocol));
			parametros.Add(new Factorias.Parametro(DbType.String, "spoblacioncol", colitiga.spoblacioncol));
			parametros.Add(new Factorias.Parametro(DbType.String, "sprovinciacol", colitiga.sprovinciacol));
			parametros.Add(new Factorias.Parametro(DbType.String, "scodpostalcol", colitiga.scodpostalcol));
			parametros.Add(new Factorias.Parametro(DbType.String, "snifcol", colitiga.snifcol));
			parametros.Add(new Factorias.Parametro(DbType.String, "stelefonocol", colitiga.stelefonocol));
			parametros.Add(new Factorias.Parametro(DbType.String, "sfaxcol", colitiga.sfaxcol));
			parametros.Add(new Factorias.Parametro(DbType.String, "smovilcol", colitiga.smovilcol));
			parametros.Add(new Factorias.Parametro(DbType.String, "telefono2", colitiga.telefono2));
			parametros.Add(new Factorias.Parametro(DbType.String, "telefono3", colitiga.telefono3));
			parametros.Add(new Factorias.Parametro(DbType.String, "email", colitiga.email));
			parametros.Add(new Factorias.Parametro(DbType.String, "pagweb", colitiga.pagweb));
			parametros.Add(new Factorias.Parametro(DbType.String, "notas", colitiga.notas));
			parametros.Add(new Factorias.Parametro(DbType.String, "Nacionalidad", colitiga.Nacionalidad));
			parametros.Add(new Factorias.Parametro(DbType.String, "cuentabanco", colitiga.cuentabanco));
			// sincronizar goes as a 16-bit integer and usuario_cloud_auto as a boolean, matching
			// how getColitigaFromDataRow reads them back.
			parametros.Add(new Factorias.Parametro(DbType.Int16, "sincronizar", colitiga.sincronizar));
			parametros.Add(new Factorias.Parametro(DbType.String, "sNombrePais", colitiga.sNombrePais));
			parametros.Add(new Factorias.Parametro(DbType.Boolean, "usuario_cloud_auto", colitiga.usuario_cloud_auto));
			parametros.Add(new Factorias.Parametro(DbType.String, "estado", colitiga.estado));

            return parametros;
        }

        // Crea un elemento de tipo colitiga
        public int crearColitiga(string instancia, int numEmpresa, Entidades.colitiga colitiga)
        {
            string consultaSQL;

            // Comprobar el código
            if (colitiga.codcolit < 1)
            {
                // A code below 1 means the caller left it unset, so the next free code is taken
                // from the table; a code of 1 or more is inserted as given.
                consultaSQL = "SELECT MAX(codcolit) as 'maxcodigo' FROM colitiga ";
                DataTable dt = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL);
                // MAX returns DBNull on an empty table, which counts as 0, so the first record
                // gets code 1; with a highest code of 41 the new record gets 42. The entity passed
                // in is changed to carry that code.
                colitiga.codcolit = (dt.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dt.Rows[0]["maxcodigo"])) + 1;
            }

            consultaSQL = 
                " INSERT INTO [colitiga] " +
                " (" +
                "      codcolit,      snombrecol,      sdomiciliocol,      spoblacioncol,      sprovinciacol,      scodpostalcol,      snifcol,      stelefonocol,      sfaxcol,      smovilcol,      telefono2,      telefono3,      email,      pagweb,      notas,      Nacionalidad,      cuentabanco,      sincronizar,      sNombrePais,      usuario_cloud_auto,      estado " +
                " ) " +
                " VALUES " +
                " (" +
                "      @codcolit,      @snombrecol,      @sdomiciliocol,      @spoblacioncol,      @sprovinciacol,      @scodpostalcol,      @snifcol,      @stelefonocol,      @sfaxcol,      @smovilcol,      @telefono2,      @telefono3,      @email,      @pagweb,      @notas,      @Nacionalidad,      @cuentabanco,      @sincronizar,      @sNombrePais,      @usuario_cloud_auto,      @estado " +
                " ) ";

            // The entity's codcolit has already been fixed above, so the parameter list built here
            // carries the final code.
            Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, crearParametrosColitiga(colitiga));

            // Returns the code actually stored, whether supplied by the caller or computed from
            // MAX + 1.
            return colitiga.codcolit;
        }

        // Actualiza un elemento de tipo colitiga
        public void actualizarColitiga(string instancia, int numEmpresa, Entidades.colitiga colitiga)
        {
            string consultaSQL = 
                " UPDATE [colitiga] SET " +
                "      snombrecol = @snombrecol,      sdomiciliocol = @sdomiciliocol,      spoblacioncol = @spoblacioncol,      sprovinciacol = @sprovinciacol,      scodpostalcol = @scodpostalcol,      snifcol = @snifcol,      stelefonocol = @stelefonocol,      sfaxcol = @sfaxcol,      smovilcol = @smovilcol,      telefono2 = @telefono2,      telefono3 = @telefono3,      email = @email,      pagweb = @pagweb,      notas = @notas,      Nacionalidad = @Nacionalidad,      cuentabanco = @cuentabanco,      sincronizar = @sincronizar,      sNombrePais = @sNombrePais,      usuario_cloud_auto = @usuario_cloud_auto,      estado = @estado " +
                " WHERE " +
                "      codcolit = @codcolit ";

            // All columns except codcolit are overwritten from the entity, so fields left null on
            // it are written as null.
            int filasAfectadas = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, crearParametrosColitiga(colitiga));
        }

        // Elimina un elemento de tipo colitiga
        public void eliminarColitiga(string instancia, int numEmpresa, int codcolit)
        {
            // Email-address rows whose codigo equals this code and whose origen is 5 are removed
            // first, then the colitiga row itself.
            string consultaSQL = 
                " DELETE [diremail] " +
                " WHERE " +
                "      codigo = @codcolit AND origen = 5 ";
            // This single parameter list is reused by the second DELETE, which works because both
            // statements bind only @codcolit.
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));
            Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);

            consultaSQL = 
                " DELETE [colitiga] " +
                " WHERE " +
                "      codcolit = @codcolit ";

            // Deletes only the colitiga row; links in expcolit and assignments in
            // abosprocusenexpcolitiga for this code are left as they are.
            int filasAfectadas = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
        }

        // Obtiene un elemento de tipo colitiga desde un DataRow
        private Entidades.colitiga getColitigaFromDataRow(DataRow fila)
        {
            // Maps one result row to an entity; it expects every colitiga column to be present in
            // the row, as SELECT * in buscarColitiga provides.
            Entidades.colitiga colitiga = new Modelo.Entidades.colitiga();
            // codcolit and usuario_cloud_auto are read with Convert rather than the nullable
            // helpers, so a DBNull in either column makes Convert throw instead of yielding a
            // value.
            colitiga.codcolit = Convert.ToInt32(fila["codcolit"]);
			colitiga.snombrecol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["snombrecol"]);
			colitiga.sdomiciliocol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["sdomiciliocol"]);
			colitiga.spoblacioncol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["spoblacioncol"]);
			colitiga.sprovinciacol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["sprovinciacol"]);
			colitiga.scodpostalcol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["scodpostalcol"]);
			colitiga.snifcol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["snifcol"]);
			colitiga.stelefonocol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["stelefonocol"]);
			colitiga.sfaxcol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["sfaxcol"]);
			colitiga.smovilcol = Factorias.FactoriaConexionSqlServer.getNullableString(fila["smovilcol"]);
			colitiga.telefono2 = Factorias.FactoriaConexionSqlServer.getNullableString(fila["telefono2"]);
			colitiga.telefono3 = Factorias.FactoriaConexionSqlServer.getNullableString(fila["telefono3"]);
			colitiga.email = Factorias.FactoriaConexionSqlServer.getNullableString(fila["email"]);
			colitiga.pagweb = Factorias.FactoriaConexionSqlServer.getNullableString(fila["pagweb"]);
			colitiga.notas = Factorias.FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			colitiga.Nacionalidad = Factorias.FactoriaConexionSqlServer.getNullableString(fila["Nacionalidad"]);
			colitiga.cuentabanco = Factorias.FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
			colitiga.sincronizar = Factorias.FactoriaConexionSqlServer.getNullableShort(fila["sincronizar"]);
			colitiga.sNombrePais = Factorias.FactoriaConexionSqlServer.getNullableString(fila["sNombrePais"]);
			colitiga.usuario_cloud_auto = Convert.ToBoolean(fila["usuario_cloud_auto"]);
			colitiga.estado = Factorias.FactoriaConexionSqlServer.getNullableString(fila["estado"]);

            return colitiga;
        }

        // Busca un elemento de tipo colitiga en la base de datos
        public Entidades.colitiga buscarColitiga(string instancia, int numEmpresa, int codcolit)
        {
            // Looks up a single co-litigant by its code.
            string consultaSQL = 
                " SELECT * FROM [colitiga] " +
                " WHERE " +
                "      codcolit = @codcolit ";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));

            DataTable dt = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);

            // When no row matches, the method returns null rather than an empty entity, so callers
            // must check for null; only the first row is mapped.
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getColitigaFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Lists every link for a case file number and year, with the linked co-litigant's contact
        /// fields and the names of any lawyer and procurator assigned.
        /// </summary>
        public System.Data.DataTable obtenerColitigantesExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            // The left joins start from expcolit, so a link whose co-litigant, lawyer or
            // procurator is missing still appears with nulls in those columns; several assignment
            // rows for one link yield several result rows.
            string consultaSQL = "select E.*,C.snombrecol, C.stelefonocol, C.sfaxcol, C.snifcol, C.email, C.smovilcol, C.sdomiciliocol, C.scodpostalcol, C.spoblacioncol, C.sNombrePais, A.snombreabo, P.snombrepro, E.numreferencia, E.posicion from expcolit E left join colitiga C on E.codcolit=C.codcolit left join abosprocusenexpcolitiga abosprocus on abosprocus.inumexp = E.numexp and abosprocus.iyear = E.iyear and abosprocus.codcolit = C.codcolit left join abogados A on A.icodabo = abosprocus.icodabo left join procurad P on P.icodpro = abosprocus.icodpro where E.numexp=@inumexp and E.iyear=@iyear ";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", anho));

            //Establece un campo para ordenar los resultados de la consulta
            List<string> ordenacion = new List<string>() { "inumexp", "iyear", "linea" };

            // The column names inumexp, iyear and linea are handed to the read helper as the
            // ordering for the result.
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros, ordenacion);
        }

        /// <summary>
        /// Returns the procurator columns for each link of the given case file and year.
        /// </summary>
        public System.Data.DataTable obtenerProcuradoresColitiganteExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            // Because of the left joins, a link with no assigned procurator yields a row whose P
            // columns are all null rather than being left out.
            string consultaSQL = "select P.* from expcolit E left join colitiga C on E.codcolit=C.codcolit left join abosprocusenexpcolitiga abosprocus on abosprocus.inumexp = E.numexp and abosprocus.iyear = E.iyear and abosprocus.codcolit = C.codcolit left join procurad P on P.icodpro = abosprocus.icodpro where E.numexp=@inumexp and E.iyear=@iyear ";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", anho));

            // Null is passed for the ordering, so rows come back in whatever order the query
            // yields.
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros, null);
        }

        /// <summary>
        /// Returns every co-litigant row, unfiltered and unordered.
        /// </summary>
        public System.Data.DataTable obtenerColitigantes(string instancia, int numEmpresa)
        {
            string consultaSQL = "SELECT * from colitiga ";
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL);
        }

        /// <summary>
        /// Lists the case files a co-litigant is linked to by delegating to the shared case-file
        /// list query.
        /// </summary>
        public System.Data.DataTable obtenerExpedientesColitigante(string instancia, int numEmpresa, int codcolit, string camposAdicionales = "")
        {
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));
            // The fragment joins expcolit to the alias e and filters on @codcolit, so it relies on
            // the case-file query that obtenerListaExpedientes builds around it exposing that
            // alias with inumexp and iyear columns.
            string whereCond = " join expcolit on expcolit.numexp = e.inumexp and expcolit.iyear = e.iyear  where expcolit.codcolit = @codcolit ";
            return Modelo.Factorias.FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, whereCond, parametros, camposAdicionales, (string)null, true, false);
        }

        // Obtiene una lista de parametros para actualizar o añadir un elemento de tipo expcolit
        private List<Factorias.Parametro> crearParametrosExpcolit(Entidades.expcolit expcolit)
        {
            // Shared by crearExpcolit and actualizarExpcolit, which each bind only the
            // placeholders their own SQL names.
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();

            parametros.Add(new Factorias.Parametro(DbType.Int32, "numexp", expcolit.numexp));
			parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", expcolit.iyear));
			parametros.Add(new Factorias.Parametro(DbType.Int32, "linea", expcolit.linea));
			parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", expcolit.codcolit));
			parametros.Add(new Factorias.Parametro(DbType.String, "numreferencia", expcolit.numreferencia));
			parametros.Add(new Factorias.Parametro(DbType.String, "posicion", expcolit.posicion));

            return parametros;
        }

        // Crea un elemento de tipo expcolit
        public void crearExpcolit(string instancia, int numEmpresa, Entidades.expcolit expcolit)
        {
            string consultaSQL;
            // linea numbers links within one case file: the highest existing line for this year
            // and case file is read so the new link gets the next one.
            consultaSQL = "SELECT MAX(linea) as 'maxcodigo' FROM expcolit WHERE iyear = @iyear AND numexp = @inumexp";
            List<Factorias.Parametro> paramsComprobacionNumero = new List<Factorias.Parametro>();
            paramsComprobacionNumero.Add(new Factorias.Parametro(DbType.Int32, "iyear", expcolit.iyear));
            paramsComprobacionNumero.Add(new Factorias.Parametro(DbType.Int32, "inumexp", expcolit.numexp));
            DataTable dt = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, paramsComprobacionNumero);
            expcolit.linea = (dt.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dt.Rows[0]["maxcodigo"])) + 1;

            // Only the four key columns are inserted; numreferencia and posicion are set
            // afterwards through actualizarExpcolit.
            consultaSQL = 
                " INSERT INTO [expcolit] " +
                " (" +
                "      numexp,      iyear,      linea,      codcolit " +
                " ) " +
                " VALUES " +
                " (" +
                "      @numexp,      @iyear,      @linea,      @codcolit " +
                " ) ";

            Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, crearParametrosExpcolit(expcolit));
        }

        // Elimina un elemento de tipo expcolit
        public void eliminarExpcolit(string instancia, int numEmpresa, int numexp, int iyear, int codcolit)
        {
            // The WHERE clause ignores linea, so every link between this co-litigant and the case
            // file is removed, not just one line.
            string consultaSQL = 
                " DELETE [expcolit] " +
                " WHERE " +
                "      numexp = @numexp AND       iyear = @iyear AND       codcolit = @codcolit ";
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "numexp", numexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));

            int filasAfectadas = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
        }

        // Actualiza un elemento de tipo expcolit
        public void actualizarExpcolit(string instancia, int numEmpresa, Entidades.expcolit expcolit)
        {
            // Only posicion and numreferencia change, and like the delete it matches on case file,
            // year and co-litigant without linea, so all matching lines receive the same values.
            string consultaSQL = 
                " UPDATE [expcolit] SET " +
                "      posicion = @posicion,      numreferencia = @numreferencia " +
                " WHERE " +
                "      numexp = @numexp AND       iyear = @iyear AND       codcolit = @codcolit ";

            int filasAfectadas = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, crearParametrosExpcolit(expcolit));
        }

        // Obtiene un elemento de tipo expcolit desde un DataRow
        private Entidades.expcolit getExpcolitFromDataRow(DataRow fila)
        {
            // Unlike the colitiga mapper, the text fields use Convert.ToString, which turns a
            // DBNull into an empty string rather than null.
            Entidades.expcolit expcolit = new Modelo.Entidades.expcolit();
            expcolit.numexp = Convert.ToInt32(fila["numexp"]);
			expcolit.iyear = Convert.ToInt32(fila["iyear"]);
			expcolit.linea = Convert.ToInt32(fila["linea"]);
			expcolit.codcolit = Convert.ToInt32(fila["codcolit"]);
			expcolit.numreferencia = Convert.ToString(fila["numreferencia"]);
			expcolit.posicion = Convert.ToString(fila["posicion"]);

            return expcolit;
        }

        // Busca un elemento de tipo expcolit en la base de datos
        public Entidades.expcolit buscarExpcolit(string instancia, int numEmpresa, int numexp, int iyear, int codcolit)
        {
            // Looks up the link of one co-litigant to one case file and year, returning null when
            // none exists.
            string consultaSQL = 
                " SELECT * FROM [expcolit] " +
                " WHERE " +
                "      numexp = @numexp AND " +
                "      iyear = @iyear AND " +
                "      codcolit = @codcolit ";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "numexp", numexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));

            DataTable dt = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);

            // If several lines match, only the first row returned is mapped.
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getExpcolitFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Both this check and colitiganteTieneProcurador call existeElemento with the same
        /// arguments, so each returns true whenever any assignment row exists for the co-litigant,
        /// case file and year, whichever column it fills.
        /// </summary>
        public bool colitiganteTieneAbogado(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear)
        {
            return existeElemento(instancia, numEmpresa, icodclicon, inumexp, iyear);
        }

        public bool colitiganteTieneProcurador(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear)
        {
            return existeElemento(instancia, numEmpresa, icodclicon, inumexp, iyear);
        }

        /// <summary>
        /// Counts assignment rows for the triple co-litigant, case file number and year.
        /// </summary>
        private bool existeElemento(string instancia, int numEmpresa, int codcolit, int inumexp, int iyear)
        {
            string consultaSQL = "" +
                " SELECT COUNT(*) AS cuenta " +
                " FROM [abosprocusenexpcolitiga] " +
                " WHERE codcolit = @codcolit AND inumexp = @inumexp AND iyear = @iyear "
                ;
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));

            DataTable dt = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
            // COUNT(*) is guarded against DBNull before conversion, and any count above 0 means
            // true.
            return !(dt.Rows[0]["cuenta"] is System.DBNull) && Convert.ToInt32(dt.Rows[0]["cuenta"]) > 0;
        }

        /// <summary>
        /// The add and update wrappers each pass their code in one slot and null in the other, so
        /// the private helpers know which column the caller means.
        /// </summary>
        public int anhadirAbogadoAColitigante(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodabo)
        {
            return insertarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, icodabo, null);
        }

        public int actualizarAbogadoDeColitigante(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodabo)
        {
            return actualizarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, icodabo, null);
        }

        public int anhadirProcuradorAColitigante(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodpro)
        {
            return insertarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, null, icodpro);
        }

        public int actualizarProcuradorDeColitigante(string instancia, int numEmpresa, int icodclicon, int inumexp, int iyear, int icodpro)
        {
            return actualizarElemento(instancia, numEmpresa, icodclicon, inumexp, iyear, null, icodpro);
        }

        /// <summary>
        /// Inserts a new assignment row; the column whose argument is null receives that null as
        /// its parameter value.
        /// </summary>
        private int insertarElemento(string instancia, int numEmpresa, int codcolit, int inumexp, int iyear, int? icodabo, int? icodpro)
        {
            string consultaSQL =
                " INSERT INTO [abosprocusenexpcolitiga] " +
                " ( codcolit, inumexp, iyear, icodabo, icodpro)" +
                " VALUES " +
                " ( @codcolit, @inumexp, @iyear, @icodabo, @icodpro) ";
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "icodabo", icodabo));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "icodpro", icodpro));
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
        }

        /// <summary>
        /// Builds the SET clause from whichever codes are non-null, then updates the assignment row
        /// for the co-litigant, case file and year.
        /// </summary>
        private int actualizarElemento(string instancia, int numEmpresa, int codcolit, int inumexp, int iyear, int? icodabo, int? icodpro)
        {
            string consultaSQL =
                " UPDATE [abosprocusenexpcolitiga] " +
                " SET {0} " +
                " WHERE codcolit = @codcolit AND inumexp = @inumexp AND iyear = @iyear "
                ;
            // The {0} placeholder is filled according to which codes are present: with icodabo 7
            // and icodpro null the statement becomes SET icodabo = @icodabo; with both null the
            // method returns -1 without touching the database. The public wrappers always supply
            // exactly one code.
            if (icodabo != null && icodpro != null)
                consultaSQL = string.Format(consultaSQL, "icodabo = @icodabo, icodpro = @icodpro");
            else if (icodabo != null)
                consultaSQL = string.Format(consultaSQL, "icodabo = @icodabo");
            else if (icodpro != null)
                consultaSQL = string.Format(consultaSQL, "icodpro = @icodpro");
            else
                return -1;
            // Both code parameters are added even when the SET clause names only one of them.
            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "icodabo", icodabo));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "icodpro", icodpro));
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
        }

        /// <summary>
        /// Removes the lawyer and procurator assignment for one co-litigant in one case file and
        /// year, leaving the expcolit link itself in place.
        /// </summary>
        public void eliminarRelacionColitigantesConAboProcu(string instancia, int numEmpresa, int inumexp, int iyear, int codcolit)
        {
            string consultaSQL = " DELETE FROM abosprocusenexpcolitiga WHERE codcolit = @codcolit " +
                                 " AND inumexp = @inumexp " +
                                 " AND iyear = @iyear";

            List<Factorias.Parametro> parametros = new List<Factorias.Parametro>();
            parametros.Add(new Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Factorias.Parametro(DbType.Int32, "codcolit", codcolit));
            int filasAfectadas = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSQL, parametros);
        }

    }
}
