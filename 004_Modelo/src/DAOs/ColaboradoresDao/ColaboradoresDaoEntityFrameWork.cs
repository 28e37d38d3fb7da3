/*
 * Reads and writes the colabora table of one company database, together with its links to clients
 * (CLICOLAB) and to expedientes (expcolab). Every public method first turns the instancia and
 * numEmpresa pair into a connection string through ObtenerConfiguracion.getConexionEmpresa, so all
 * calls for a given pair hit the same database. Single collaborator records are built with
 * handwritten SQL whose @-placeholders are filled by the parameter builders. The link rows go
 * through GenericDao, with a line number calculated before insert. The list queries return
 * DataTables, passing key column names along with the query, or setting the primary key by hand in
 * the expediente case.
 */
using Modelo.Configuracion;
using Modelo.DAOs.DocumentosDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;

namespace Modelo.DAOs.ColaboradoresDao
{
    /// <summary>
    /// ColaboradoresDao Implementación en EntityFramework
    /// </summary>
    public class ColaboradoresDaoEntityFrameWork
    {
        /// <summary>
        /// Builds the parameter list shared by Create and Update, one entry per column with names
        /// matching the @-placeholders in both SQL strings. A new column must be added here and to
        /// both statements, or one of them will be missing a parameter. balerta is sent as Int16
        /// and codcolab as Int32; all the other fields go as strings.
        /// </summary>
        private List<Parametro> crearParametros(colabora colabora)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "codcolab", colabora.codcolab));
            parametros.Add(new Parametro(DbType.String, "snombrecol", colabora.snombrecol));
            parametros.Add(new Parametro(DbType.String, "sdomiciliocol", colabora.sdomiciliocol));
            parametros.Add(new Parametro(DbType.String, "spoblacioncol", colabora.spoblacioncol));
            parametros.Add(new Parametro(DbType.String, "sprovinciacol", colabora.sprovinciacol));
            parametros.Add(new Parametro(DbType.String, "scodpostalcol", colabora.scodpostalcol));
            parametros.Add(new Parametro(DbType.String, "stelefonocol", colabora.stelefonocol));
            parametros.Add(new Parametro(DbType.String, "telefono2", colabora.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", colabora.telefono3));
            parametros.Add(new Parametro(DbType.String, "smovilcol", colabora.smovilcol));
            parametros.Add(new Parametro(DbType.String, "sfaxcol", colabora.sfaxcol));
            parametros.Add(new Parametro(DbType.String, "snifcol", colabora.snifcol));
            parametros.Add(new Parametro(DbType.String, "email", colabora.email));
            parametros.Add(new Parametro(DbType.String, "pagweb", colabora.pagweb));
            parametros.Add(new Parametro(DbType.String, "notas", colabora.notas));
            parametros.Add(new Parametro(DbType.String, "Nacionalidad", colabora.Nacionalidad));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", colabora.cuentabanco));
            parametros.Add(new Parametro(DbType.String, "Perso1", colabora.Perso1));
            parametros.Add(new Parametro(DbType.String, "Perso2", colabora.Perso2));
            parametros.Add(new Parametro(DbType.String, "Perso3", colabora.Perso3));
            parametros.Add(new Parametro(DbType.String, "Perso4", colabora.Perso4));
            parametros.Add(new Parametro(DbType.String, "Perso5", colabora.Perso5));
            parametros.Add(new Parametro(DbType.String, "Perso6", colabora.Perso6));
            parametros.Add(new Parametro(DbType.String, "Perso7", colabora.Perso7));
            parametros.Add(new Parametro(DbType.String, "Perso8", colabora.Perso8));
            parametros.Add(new Parametro(DbType.String, "Perso9", colabora.Perso9));
            parametros.Add(new Parametro(DbType.String, "Perso10", colabora.Perso10));
            parametros.Add(new Parametro(DbType.String, "estado", colabora.estado));
            parametros.Add(new Parametro(DbType.Int16, "balerta", colabora.balerta));
            parametros.Add(new Parametro(DbType.String, "textoalerta", colabora.textoalerta));

            return parametros;
        }

        /// <summary>
        /// Builds named parameters for an expcolab row, covering its numexp, iyear and linea
        /// identifiers, the collaborator code and the reference and three state fields.
        /// </summary>
        private List<Parametro> crearParametrosExpcolab(expcolab expcolab)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "numexp", expcolab.numexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", expcolab.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", expcolab.linea));
            parametros.Add(new Parametro(DbType.Int32, "codcolab", expcolab.codcolab));
            parametros.Add(new Parametro(DbType.String, "numreferencia", expcolab.numreferencia));
            parametros.Add(new Parametro(DbType.String, "estado1", expcolab.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", expcolab.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", expcolab.estado3));

            return parametros;
        }

        public int Create(string instancia, int numEmpresa, colabora colabora)
        {
            //Sacamos el maximo del id para simular el autonumerico que tenemos desde antes
            string sql = "SELECT MAX(codcolab) as 'maxcodigo' FROM colabora ";
            DataTable dt_max = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null);
            // codcolab is written back into the caller's object before the insert, so the INSERT
            // parameters and the returned value carry the generated code.
            colabora.codcolab = ((dt_max.Rows[0]["maxcodigo"] is DBNull) ? 0 : (int)dt_max.Rows[0]["maxcodigo"]) + 1;

            sql = "INSERT INTO colabora (codcolab, snombrecol, sdomiciliocol, spoblacioncol, sprovinciacol, scodpostalcol, stelefonocol, telefono2, telefono3, smovilcol, sfaxcol, snifcol, email, pagweb, notas, Nacionalidad, cuentabanco, Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, Perso9, Perso10, estado,balerta,textoalerta) "
                + " VALUES (@codcolab, @snombrecol, @sdomiciliocol, @spoblacioncol, @sprovinciacol, @scodpostalcol, @stelefonocol, @telefono2, @telefono3, @smovilcol, @sfaxcol, @snifcol, @email, @pagweb, @notas, @Nacionalidad, @cuentabanco, @Perso1, @Perso2, @Perso3, @Perso4, @Perso5, @Perso6, @Perso7, @Perso8, @Perso9, @Perso10, @estado,@balerta,@textoalerta) ";
            // The insert reuses crearParametros, so the column list here must stay in step with
            // that method's parameter names.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametros(colabora));

            return colabora.codcolab;
        }

        /// <summary>
        /// Loads one collaborator by code and throws InstanceNotFoundException when no row matches,
        /// so callers never receive null.
        /// </summary>
        public colabora Find(string instancia, int numEmpresa, int codcolab)
        {
            string sql = "SELECT codcolab, snombrecol, sdomiciliocol, spoblacioncol, sprovinciacol, scodpostalcol, stelefonocol, telefono2, telefono3, smovilcol, sfaxcol, snifcol, email, pagweb, notas, Nacionalidad, cuentabanco, Perso1, Perso2, Perso3, Perso4, Perso5, Perso6, Perso7, Perso8, Perso9, Perso10, estado,balerta,textoalerta FROM colabora " +
                         "WHERE codcolab = @codcolab ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codcolab", codcolab));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count > 0)
            {
                colabora colabora = new colabora();

                // Text columns use ToString, which turns a DB NULL into an empty string; estado,
                // balerta and textoalerta go through the getNullable helpers instead.
                colabora.codcolab = (int)dt.Rows[0]["codcolab"];
                colabora.snombrecol = dt.Rows[0]["snombrecol"].ToString();
                colabora.sdomiciliocol = dt.Rows[0]["sdomiciliocol"].ToString();
                colabora.spoblacioncol = dt.Rows[0]["spoblacioncol"].ToString();
                colabora.sprovinciacol = dt.Rows[0]["sprovinciacol"].ToString();
                colabora.scodpostalcol = dt.Rows[0]["scodpostalcol"].ToString();
                colabora.stelefonocol = dt.Rows[0]["stelefonocol"].ToString();
                colabora.telefono2 = dt.Rows[0]["telefono2"].ToString();
                colabora.telefono3 = dt.Rows[0]["telefono3"].ToString();
                colabora.smovilcol = dt.Rows[0]["smovilcol"].ToString();
                colabora.sfaxcol = dt.Rows[0]["sfaxcol"].ToString();
                colabora.snifcol = dt.Rows[0]["snifcol"].ToString();
                colabora.email = dt.Rows[0]["email"].ToString();
                colabora.pagweb = dt.Rows[0]["pagweb"].ToString();
                colabora.notas = dt.Rows[0]["notas"].ToString();
                colabora.Nacionalidad = dt.Rows[0]["Nacionalidad"].ToString();
                colabora.cuentabanco = dt.Rows[0]["cuentabanco"].ToString();
                colabora.Perso1 = dt.Rows[0]["Perso1"].ToString();
                colabora.Perso2 = dt.Rows[0]["Perso2"].ToString();
                colabora.Perso3 = dt.Rows[0]["Perso3"].ToString();
                colabora.Perso4 = dt.Rows[0]["Perso4"].ToString();
                colabora.Perso5 = dt.Rows[0]["Perso5"].ToString();
                colabora.Perso6 = dt.Rows[0]["Perso6"].ToString();
                colabora.Perso7 = dt.Rows[0]["Perso7"].ToString();
                colabora.Perso8 = dt.Rows[0]["Perso8"].ToString();
                colabora.Perso9 = dt.Rows[0]["Perso9"].ToString();
                colabora.Perso10 = dt.Rows[0]["Perso10"].ToString();
                colabora.estado = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["estado"]);
                colabora.balerta = FactoriaConexionSqlServer.getNullableShort(dt.Rows[0]["balerta"]);
                colabora.textoalerta = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["textoalerta"]);

                return colabora;
            }
            else
                throw new InstanceNotFoundException(codcolab.ToString() + " colabora");
        }

        /// <summary>
        /// The delete is keyed on codcolab alone; zero affected rows means the code did not exist
        /// and is reported as InstanceNotFoundException.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int codcolab)
        {
            string sql = "DELETE colabora WHERE codcolab = @codcolab ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codcolab", codcolab));

            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (registrosAfectados == 0)
                throw new InstanceNotFoundException(codcolab.ToString() + " colabora");
        }

        public void Update(string instancia, int numEmpresa, colabora colabora)
        {

            // codcolab appears both in SET and in WHERE with the same parameter value, so an
            // update can never change a collaborator's code, only the other columns of the row it
            // identifies.
            string sql = "UPDATE colabora SET codcolab = @codcolab, snombrecol = @snombrecol, sdomiciliocol = @sdomiciliocol, spoblacioncol = @spoblacioncol, sprovinciacol = @sprovinciacol, scodpostalcol = @scodpostalcol, stelefonocol = @stelefonocol, telefono2 = @telefono2, telefono3 = @telefono3, smovilcol = @smovilcol, sfaxcol = @sfaxcol, snifcol = @snifcol, email = @email, pagweb = @pagweb, notas = @notas, Nacionalidad = @Nacionalidad, cuentabanco = @cuentabanco, Perso1 = @Perso1, Perso2 = @Perso2,Perso3 = @Perso3, Perso4 = @Perso4, Perso5 = @Perso5, Perso6 = @Perso6, Perso7 = @Perso7, Perso8 = @Perso8, Perso9 = @Perso9, Perso10 = @Perso10, estado = @estado, balerta = @balerta, textoalerta = @textoalerta " +
                         "WHERE codcolab = @codcolab ";
            int registrosAfectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametros(colabora));
            // A zero count means no row had that codcolab, and it is reported the same way as in
            // Remove.
            if (registrosAfectados == 0)
                throw new InstanceNotFoundException(colabora.codcolab.ToString() + " colabora");
        }

        /// <summary>
        /// Links an existing collaborator to a client by inserting a CLICOLAB row.
        /// </summary>
        public void anhadirColaboradorACliente(string instancia, int numEmpresa, int icodcli, int codcolabdor)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            CLICOLAB entidad = new CLICOLAB();
            entidad.ICodCli = icodcli;
            entidad.CodColab = codcolabdor;

            // The line number must be set before Crear, because a link is later identified by
            // icodcli plus linea, as borrarColaboradorDeCliente shows.
            entidad.Linea = GenericDao.CalcularLinea<CLICOLAB>(conexion, entidad);

            GenericDao.Crear<CLICOLAB>(conexion, entidad, false);
        }

        /// <summary>
        /// Removes a single client link chosen by client code and line, leaving the colabora row
        /// itself untouched.
        /// </summary>
        public void borrarColaboradorDeCliente(string instancia, int numEmpresa, int icodcli, int linea)
        {
            GenericDao.Eliminar<CLICOLAB>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), icodcli, linea);
        }
        public DataTable obtenerColaboradoresCliente(string instancia, int numEmpresa, int icodcli)
        {
            // The inner join returns only collaborators linked to this client. CLICOLAB.linea is
            // included so a caller can pass it back to borrarColaboradorDeCliente. A collaborator
            // linked twice appears once per line.
            string sql = "select colabora.* ,CLICOLAB.ICodCli,CLICOLAB.linea from colabora join CLICOLAB on colabora.codcolab = CLICOLAB.codcolab where CLICOLAB.ICodCli = @icodcli";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // ICodCli and Linea are passed as the index column names, matching the key that
            // identifies each link row.
            List<string> campoIndexName = new List<string>();
            campoIndexName.Add("ICodCli");
            campoIndexName.Add("Linea");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, campoIndexName);
        }
        /// <summary>
        /// Obtiene todos los colaboradores para la lista de colaboradores
        /// </summary>

        public DataTable obtenerListaColaboradores(string instancia, int numEmpresa, string filtroAdicional = null)
        {
            // Only the columns shown in the collaborator list are selected, not the full record.
            string sql = @"select colabora.codcolab,colabora.snombrecol,colabora.stelefonocol,
				colabora.sfaxcol,colabora.snifcol,colabora.smovilcol,colabora.telefono2,colabora.telefono3,
				colabora.email, colabora.estado, colabora.notas from colabora";

            // The filter is appended verbatim after WHERE, so it must be a complete SQL condition
            // over colabora columns; null or empty means no filter.
            if (!string.IsNullOrEmpty(filtroAdicional))
                sql += " where " + filtroAdicional;

            // Descending order on codcolab puts the most recently created codes first, since
            // Create always assigns max plus one.
            sql += " order by codcolab desc";

            List<string> campoIndexName = new List<string>();
            campoIndexName.Add("codcolab");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, campoIndexName);
        }

        public DataTable obtenerListaColaboradoresCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            // When only collaborators with email are wanted, every row also gets a constant
            // principal column of 1 typed as smallint; otherwise the column is absent.
            string adicional = (soloConCorreo ? ", CAST(1 as smallint) as principal " : " ");

            //Los campos id,nifcif,movil,nombre,tipoOrigen y email son obligatorios para poder añadirse bien como destinatario
            string sql = "select codcolab as id,snombrecol as nombre, stelefonocol as telefono, snifcol as nifcif, smovilcol as movil, email, sdomiciliocol as domicilio, spoblacioncol as poblacion, " +
                       "sprovinciacol as provincia, sNombrePais as pais, estado, nacionalidad, 2 as tipoOrigen, sfaxcol as fax " + adicional +
                       "from colabora where 1=1 ";

            // This drops rows whose email is NULL and rows whose email is the empty string.
            if (soloConCorreo)
                sql += " AND email is not null AND email not like '' ";

            //Si traae filtro de expediente, nos interesan sólo los colaboradores asociados a los expediente (filtrados por número)
            if (inumexp.HasValue && iyear.HasValue)
                sql += " AND codcolab in (select codcolab from expcolab where numexp=" + inumexp + " and iyear=" + iyear + " )";
            else
                if (inumexp.HasValue)
                sql += " AND codcolab in (select codcolab from CLICOLAB where icodcli=" + inumexp + ")";

            // Results are sorted alphabetically by name. The index column name passed is codcolab,
            // although the query renames that column to id.
            sql += " order by snombrecol asc";

            List<string> campoIndexName = new List<string>();
            campoIndexName.Add("codcolab");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, campoIndexName);
        }

        /// <summary>
        /// Uses its own ADO.NET provider objects instead of FactoriaConexionSqlServer. The provider
        /// comes from DbProviderFactories using ObtenerConfiguracion.dll as the invariant name, and
        /// the same company connection string is used.
        /// </summary>
        public DataTable obtenerColaboradoresExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            System.Data.Common.DbConnection objConexion = null;
            System.Data.Common.DbProviderFactory objProveedor = null;
            System.Data.Common.DbDataAdapter objAdaptador = null;
            System.Data.Common.DbCommandBuilder objConstructor = null;

            string sql = "";

            objProveedor = System.Data.Common.DbProviderFactories.GetFactory(ObtenerConfiguracion.dll);
            objConexion = objProveedor.CreateConnection();
            objAdaptador = objProveedor.CreateDataAdapter();
            objConstructor = objProveedor.CreateCommandBuilder();
            objConstructor.DataAdapter = objAdaptador;
            objConexion.ConnectionString = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            System.Data.Common.DbCommand objComando = objProveedor.CreateCommand();
            objComando.Connection = objConexion;

            DataTable dt = new DataTable();
            // The left join keeps every expcolab line of the expediente even when its codcolab has
            // no colabora row; the C columns are then null. Both tables have codcolab, and the
            // data adapter gives the second one a numeric suffix.
            sql = "select E.*, C.* from expcolab E left join colabora C on E.codcolab=C.codcolab where E.numexp=@inumexp and E.iyear=@iyear ";

            objComando.CommandText = sql;
            // One DbParameter variable is reused: after the first is added, it is reassigned to a
            // fresh parameter for @iyear.
            System.Data.Common.DbParameter param_1 = objComando.CreateParameter();
            param_1.ParameterName = "@inumexp";
            param_1.Value = inumexp;
            objComando.Parameters.Add(param_1);
            param_1 = objComando.CreateParameter();
            param_1.ParameterName = "@iyear";
            param_1.Value = anho;
            objComando.Parameters.Add(param_1);

            try
            {
                // The connection is opened explicitly and always closed in finally, even if Fill
                // or the key assignment throws.
                if (objConexion.State == ConnectionState.Closed) objConexion.Open();
                objAdaptador.SelectCommand = objComando;
                objAdaptador.Fill(dt);

                // The table key is set to numexp, iyear and linea, the same triple that identifies
                // an expcolab row in buscarExpcolab and eliminarExpcolab. Setting it fails if the
                // result holds duplicate triples.
                DataColumn[] pkColumns = new DataColumn[3];
                pkColumns[0] = dt.Columns["numexp"];
                pkColumns[1] = dt.Columns["iyear"];
                pkColumns[2] = dt.Columns["linea"];
                dt.PrimaryKey = pkColumns;
            }
            finally
            {
                if (objConexion != null) objConexion.Close();
            }
            return dt;
        }

        /// <summary>
        /// Obtenemos los expedientes donde esta el colaborador
        /// </summary>
        public DataTable obtenerExpedientesColaborador(string instancia, int numEmpresa, int codcolab, string camposAdicionales = "")
        {
            // The collaborator code travels as a parameter named codcolab, which the join fragment
            // below references.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codcolab", codcolab));

            // The fragment is spliced into the expediente list query, so it relies on that query
            // aliasing the expediente table as e with inumexp and iyear columns. An expediente
            // where the collaborator appears on several lines comes back once per line.
            string filtroAdicional = " join expcolab on expcolab.numexp=e.inumexp and expcolab.iyear=e.iyear  where expcolab.codcolab=@codcolab ";

            return FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, filtroAdicional, parametros, camposAdicionales, null, true, false);
        }

        /// <summary>
        /// Returns every collaborator with no filter, keyed on icodcli.
        /// </summary>
        public DataTable obtenerListaColaboradoresEmailer(string instancia, int numEmpresa)
        {
            string sql;
            //el nombre de los campos es el mismo que tienen los de la tabla de clientes
            sql = "select codcolab as icodcli,snombrecol as snombrecli,stelefonocol as stelefonocli,snifcol as snifcli,smovilcol as smovilcli,email as email,null as min,null as max FROM colabora ";

            List<string> campoIndexName = new List<string>();
            campoIndexName.Add("icodcli");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null, campoIndexName);
        }

        /// <summary>
        /// Adds a collaborator line to an expediente and returns the line number assigned to it.
        /// </summary>
        public int crearExpcolab(string instancia, int numEmpresa, expcolab expcolab)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            // The line is computed first and stored in the caller's object, so the insert and the
            // return value both carry it.
            expcolab.linea = GenericDao.CalcularLinea<expcolab>(conexion, expcolab);

            GenericDao.Crear<expcolab>(conexion, expcolab, false);
            return expcolab.linea;
        }

        /// <summary>
        /// Saves an expcolab row through GenericDao.Actualizar, with no affected-row check here.
        /// </summary>
        public void actualizarExpcolab(string instancia, int numEmpresa, expcolab expcolab)
        {
            GenericDao.Actualizar<expcolab>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), expcolab);
        }

        /// <summary>
        /// Deletes one expediente line, identified by expediente number, year and line.
        /// </summary>
        public void eliminarExpcolab(string instancia, int numEmpresa, int numexp, int iyear, int linea)
        {
            GenericDao.Eliminar<expcolab>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), numexp, iyear, linea);
        }

        public expcolab buscarExpcolab(string instancia, int numEmpresa, int numexp, int iyear, int linea)
        {
            // The three equality conditions are combined with AND over the full key, so at most
            // one row matches and GetFirst returns it.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("numexp", TipoComparacion.EQ, numexp, DbType.Int32);
            filtro.Add("iyear", TipoComparacion.EQ, iyear, DbType.Int32);
            filtro.Add("linea", TipoComparacion.EQ, linea, DbType.Int32);

            return GenericDao.GetFirst<expcolab>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }
    }
}
