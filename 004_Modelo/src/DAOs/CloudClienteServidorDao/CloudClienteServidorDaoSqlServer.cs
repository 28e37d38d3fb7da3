/*
 * Reads and writes the shared cloud-accounts database rather than a per-company one. Each
 * connection comes from the fixed "empresascloud" entry through CadenaConexion, optionally with a
 * timeout, a domain set or a swapped-in login. Lookups cover cloud users (by login, id or email),
 * the app version and subdomain for a user's company, tokens, virtual switchboard numbers and
 * backup copies. Plain entity work goes through GenericDao, while hand-written SQL and stored
 * procedures go through GenericDao.GetDataTable or FactoriaConexionSqlServer with named
 * parameters.
 */
using Modelo.CloudClienteServidor;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.CloudClienteServidorDao
{
    public class CloudClienteServidorDaoSqlServer
    {
        /// <summary>
        /// Builds the empresascloud connection string with no instance. The timeout and domain set
        /// are passed through as null when the caller omits them.
        /// </summary>
        internal string CadenaConexion(int? ConnectionTimeout = null, DominiosCloud dominios = null)
        {
            return ObtenerConfiguracion.getConexionBD(null, "empresascloud", ConnectionTimeout, dominios);
        }

        /// <summary>
        /// Returns the same connection string with the database user and password replaced, so the
        /// query runs under that login.
        /// </summary>
        private string GetCadenaConexion(string usuariobd, string contraseñabd)
        {
            return ObtenerConfiguracion.ModificarUsuarioContraseñaEnConnectionString(CadenaConexion(), usuariobd, contraseñabd);
        }

        //SELECT
        public Entidades.Generic.miusuario buscarMiusuario(string usuariobd, string contraseñabd)
        {
            // No filter is passed, so which miusuario row comes back depends on the login used
            // rather than on any argument.
            return GenericDao.GetFirst<miusuario>(GetCadenaConexion(usuariobd, contraseñabd));
        }

        //SELECT
        public Entidades.Generic.miusuario buscarMiusuario(int? timeout)
        {
            // Same unfiltered lookup under the configured login, with an optional connection
            // timeout.
            return GenericDao.GetFirst<miusuario>(CadenaConexion(timeout));
        }

        /// <summary>
        /// Returns the enabled user with this id whose company has estado 1, or null when no row
        /// matches.
        /// </summary>
        public Entidades.Generic.miusuario buscarMiusuarioPorIdusuario(int idUsuario) {
            Entidades.Generic.miusuario usuario = null;

            // The WHERE test on E.estado drops users that have no matching company, so the LEFT
            // JOIN acts here like an inner join.
            string query = @"SELECT U.id,U.idEmpresa,U.correo,U.CodOpe,E.estado,E.version,E.colectivo,E.welletoweb,E.versionWeb,E.modalidad
								FROM usuarioscloud U
								LEFT JOIN empresas E ON U.idEmpresa = E.id
								WHERE E.estado = 1 AND U.habilitado = 1 AND U.id = @idUsuario";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idUsuario", idUsuario));

            DataTable tabla = GenericDao.GetDataTable(CadenaConexion(), query, parametros);

            if (tabla.Rows.Count > 0)
                usuario = GenericEntityHelper.FromDataRow<miusuario>(tabla.Rows[0]);

            return usuario;
        }

        public Entidades.Generic.miusuarioModoCliente buscarMiusuarioModoCliente(string correo, int? timeout = null)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("correo", TipoComparacion.EQ, correo, DbType.String);
            return GenericDao.GetFirst<miusuarioModoCliente>(CadenaConexion(timeout), filtro);
        }

        public Tuple<string, string> obtenerNombreAppVersionYSubdominioUsuario(DominiosCloud dominios, string correo, bool versionWeb = true)
        {
            // nombreAppVersion appends '_' and versionWeb when versionWeb is set. For example,
            // version 'v1' with versionWeb 2 gives 'v1_2', and with versionWeb NULL it gives just
            // 'v1'.
            string sql = @"SELECT E.Version, E.version + CASE WHEN E.versionWeb IS NULL THEN '' ELSE '_' + cast(E.versionWeb as VARCHAR(10)) END as nombreAppVersion,
				E.estado, E.subdominio
				FROM usuarioscloud U 
				JOIN empresas E ON U.idEmpresa = E.id
				WHERE U.correo = @correo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "correo", correo));

            string cadenaConexion = CadenaConexion(dominios: dominios);
            DataTable tabla = GenericDao.GetDataTable(cadenaConexion, sql, parametros);
            Tuple<string, string> resultado = null;
            // Zero rows or several users sharing the email both fall to the else branch and give
            // (null, null).
            if (tabla.Rows.Count == 1) {
                DataRow fila = tabla.Rows[0];
                // versionWeb chooses between the combined name and the plain version column. The
                // subdomain is returned only when estado is 3, otherwise null. estado is read with
                // Field<short>, so the column must come back as smallint or the cast throws.
                resultado = new Tuple<string, string>(fila.Field<string>(versionWeb ? "nombreAppVersion" : "version"),
                    fila.Field<short>("estado") == 3 ? fila.Field<string>("subdominio") : null);
            } else
                resultado = new Tuple<string, string>(null, null);
            return resultado;

        }

        /// <summary>
        /// Asks stored procedure getUsuariosCloud for the email of the cloud user linked to
        /// operator CodOpe, in client mode or not, and reports whether one came back.
        /// </summary>
        public bool OperadorTieneUsuarioCreado(int CodOpe, bool modoCliente = false)
        {

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro(DbType.Int32, "CodOpe", CodOpe),
                new Parametro(DbType.Boolean, "modoCliente", modoCliente)
            };

            // Output parameter for the email, up to 255 characters; the procedure writes into it
            // and its Value is read after the call returns.
            System.Data.SqlClient.SqlParameter sqlParameter = new System.Data.SqlClient.SqlParameter();
            sqlParameter.DbType = DbType.String;
            sqlParameter.Size = 255;
            sqlParameter.ParameterName = "@correo";
            sqlParameter.Value = string.Empty;
            sqlParameter.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarProcedimientoAlmacenado(CadenaConexion(), "getUsuariosCloud", parametros, sqlParameter);

            // Appending "" turns both null and DBNull into an empty string, since DBNull's text is
            // empty. No email, DBNull and an empty email therefore all yield false.
            return (!string.IsNullOrEmpty(sqlParameter.Value + ""));
        }

        /// <summary>
        /// Inserts the token and returns token.id as it stands after GenericDao.Crear has run.
        /// </summary>
        public int CrearToken(Entidades.Generic.tokens token)
        {
            GenericDao.Crear<tokens>(CadenaConexion(), token);
            return token.id;
            
        }

        public Entidades.Generic.tokens BuscarToken(string token) {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            // Exact, case as the database compares it, match on the token text.
            filtro.Add("token", TipoComparacion.EQ, token, DbType.String);
            return GenericDao.GetFirst<tokens>(CadenaConexion(), filtro);
        }

        public void EliminarToken(int id) {
            GenericDao.Eliminar<tokens>(CadenaConexion(), id);
        }

        public DataTable RecuperarCentralitaVirtual(string telefonoCentralita)
        {
            Entidades.Generic.CloudClienteServidor.centralitavirtualempresas centralita = new Entidades.Generic.CloudClienteServidor.centralitavirtualempresas();
            string query = @"SELECT *
									FROM centralitavirtualempresas 
									WHERE telefonoCentralita = @telefonoCentralita";
            List<Parametro> parametros = new List<Parametro> {
                new Parametro(DbType.String, "telefonoCentralita",telefonoCentralita)
            };

            // Returns every column of the switchboard rows for this phone number as a raw
            // DataTable for the caller to read.
            var result = FactoriaConexionSqlServer.ejecutarConsultaLectura(CadenaConexion(), query, parametros);

            return result;
        }
        /// <summary>
        /// Hands the company number and phone to stored procedure
        /// guardarConfiguracionCentralitaVirtual. No output parameter is passed, so nothing is read
        /// back.
        /// </summary>
        public void GuardarConfiguracionCentralitaVirtual(int numEmpresa, string telefonoCentralita)
        {

            List<Parametro> parametros = new List<Parametro>() {
                new Parametro(DbType.String, "numEmpresa", numEmpresa),
                new Parametro(DbType.String, "telefonoCentralita", telefonoCentralita)
            };

            System.Data.SqlClient.SqlParameter sqlParameter = new System.Data.SqlClient.SqlParameter();

            FactoriaConexionSqlServer.ejecutarProcedimientoAlmacenado(CadenaConexion(), "guardarConfiguracionCentralitaVirtual", parametros, null);

        }

        public DataTable BuscarMisCopias()
        {
            // Loads the miscopias rows as a DataTable without any filter.
            return GenericDao.GetDataTable<Entidades.Generic.miscopias>(CadenaConexion());
        }

        public void SolicitarCopia()
        {
            // Runs stored procedure solicitarCopia with no parameters, and nothing is returned to
            // the caller.
            FactoriaConexionSqlServer.ejecutarProcedimientoAlmacenado(CadenaConexion(), "solicitarCopia");
        }
    }
}
