/*
 * Stores and reads per-customer profile values in cliValoresPerfil, where each value is identified
 * by the customer id icodcli together with the field id idcampo. Insert, update, delete, single
 * lookup, one field across many customers, and a full read for one customer each open the company
 * database chosen by instancia and numEmpresa. actualizarCampoPerfil instead saves field
 * definitions from a DataTable: it maps each row with PerfilDAO and hands it to ServicioPerfil. No
 * state is kept between calls.
 */
namespace Modelo.DAOs.ValoresPerfilDao
{
    public class ValoresPerfilDao
    {
        private System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> crearParametrosClivaloresperfil(
            Modelo.Entidades.cliValoresPerfil cliValoresPerfil)
        {
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> Parametro = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli", cliValoresPerfil.icodcli));
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idcampo", cliValoresPerfil.idcampo));
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "valor", cliValoresPerfil.valor));
            return Parametro;
        }

        /// <summary>
        /// Inserts without first checking whether the pair already exists; an existing value is
        /// changed with actualizarValorPerfil instead.
        /// </summary>
        public void crearValorPerfil(string instancia, int numEmpresa, Modelo.Entidades.cliValoresPerfil cliValoresPerfil)
        {
            string sql = @" INSERT INTO [cliValoresPerfil]
										 (icodcli,
										 idcampo,
										 valor)
										 VALUES
										 (@icodcli,
										 @idcampo,
										 @valor)		 ";

            Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosClivaloresperfil(cliValoresPerfil));
        }

        /// <summary>
        /// Each row must have the columns that cargarCampoPerfilDesdeDataRow reads. A null label is
        /// turned into an empty string before saving, so the stored etiqueta is "" rather than
        /// null.
        /// </summary>
        public void actualizarCampoPerfil(string instancia, int numEmpresa, System.Data.DataTable datos)
        {
            foreach (System.Data.DataRow fila in datos.Rows)
            {
                Modelo.Entidades.campoPerfil campoPerfil = Modelo.Factorias.FactoriaDAOs.PerfilDAO.cargarCampoPerfilDesdeDataRow(fila);

                if (campoPerfil.etiqueta == null)
                {
                    campoPerfil.etiqueta = "";
                }
                Modelo.Factorias.Servicios.ServicioPerfil.actualizarCampoPerfil(instancia, numEmpresa, campoPerfil);
            }
        }

        /// <summary>
        /// Changes only valor for an existing pair; when no row matches, nothing is inserted, so a
        /// new value needs crearValorPerfil.
        /// </summary>
        public void actualizarValorPerfil(string instancia, int numEmpresa, Modelo.Entidades.cliValoresPerfil cliValoresPerfil)
        {
            string sql = @" UPDATE [cliValoresPerfil] SET
										 valor = @valor
										 WHERE
										 icodcli = @icodcli AND 													 idcampo = @idcampo		 ";

            int registrosActualizados = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, this.crearParametrosClivaloresperfil(cliValoresPerfil));
        }

        /// <summary>
        /// Removes one field's value for one customer and leaves that customer's other fields
        /// untouched.
        /// </summary>
        public void eliminarValorPerfil(string instancia, int numEmpresa, int icodcli, int idcampo)
        {
            string sql = @" DELETE [cliValoresPerfil] 
										 WHERE
										 icodcli = @icodcli AND 													 idcampo = @idcampo		 ";

            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> Parametro = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idcampo", idcampo));

            int registrosActualizados = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, Parametro);
        }

        /// <summary>
        /// Convert.ToInt32 throws InvalidCastException on a NULL icodcli or idcampo, while valor
        /// may stay null.
        /// </summary>
        private Modelo.Entidades.cliValoresPerfil getClivaloresperfilFromDataRow(System.Data.DataRow fila)
        {
            Modelo.Entidades.cliValoresPerfil elemento = new Modelo.Entidades.cliValoresPerfil();

            elemento.icodcli = System.Convert.ToInt32(fila["icodcli"]);
            elemento.idcampo = System.Convert.ToInt32(fila["idcampo"]);
            elemento.valor = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["valor"]);

            return elemento;
        }

        /// <summary>
        /// Returns null when the pair has no row; if several rows match, only the first returned is
        /// used.
        /// </summary>
        public Modelo.Entidades.cliValoresPerfil burcarValorPerfil(string instancia, int numEmpresa, int icodcli, int idcampo)
        {
            string sql = @" SELECT * FROM [cliValoresPerfil] 
										 WHERE
										 icodcli = @icodcli AND 													 idcampo = @idcampo		 ";

            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> Parametro = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idcampo", idcampo));

            System.Data.DataTable resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, Parametro);

            if (resultado.Rows.Count > 0)
            {
                System.Data.DataRow elemento = resultado.Rows[0];
                return this.getClivaloresperfilFromDataRow(elemento);
            }
            else return null;
        }
        /// <summary>
        /// Looks up one field for many customers in a single query and maps icodcli to valor.
        /// Customers without a row for idcampo are absent from the result. A repeated id in
        /// icodclis does not repeat rows, because IN matches each row once.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> obtenerCliValorClientes(string instancia, int numEmpresa, System.Collections.Generic.List<int> icodclis, int idcampo)
        {
            string sql = @" SELECT * FROM [cliValoresPerfil] 
										 WHERE
										 icodcli IN {0} AND 													 idcampo = @idcampo		 ";

            string prefijo = "icodcli";
            
            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> Parametro = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();

            int inc = 0;
            string clientesCad = "";
            string campoParam;

            // Each id gets its own numbered parameter. Example: icodclis 10, 20, 30 give the text
            // @icodcli0,@icodcli1,@icodcli2 and the parameters icodcli0=10, icodcli1=20,
            // icodcli2=30. An empty list produces IN (), so at least one id is needed. SQL
            // Server's limit of 2100 parameters per request also bounds the list length.
            foreach (int icodcli in icodclis)
            {
                campoParam = string.Format("{0}{1}", prefijo, inc);
                clientesCad += (string.IsNullOrEmpty(clientesCad) ? "" : ",") + string.Format("@{0}", campoParam);
                Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, campoParam, icodcli));
                inc++;
            }

            // Only parameter names are formatted into {0}; the values travel as parameters.
            sql = string.Format(sql, string.Format("({0})", clientesCad));

            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "idcampo", idcampo));

            System.Data.DataTable resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, Parametro);

            System.Collections.Generic.Dictionary<int, string> dict = new System.Collections.Generic.Dictionary<int, string>();

            // Rows whose icodcli does not parse as an integer are skipped, and a NULL valor
            // becomes an empty string. Two rows for the same customer would make dict.Add throw
            // ArgumentException.
            foreach(System.Data.DataRow fila in resultado.Rows)
            {
                int val = -1;
                if (int.TryParse(fila["icodcli"]?.ToString(), out val))
                    dict.Add(val, fila["valor"]?.ToString());
            }
            return dict;
        }
        public void insertarValoresMulti(string instancia, int numeroEmpresa, Modelo.Entidades.cliValoresPerfil valor)
        {
            string sql = "INSERT INTO cliValoresPerfil(icodcli,idcampo,valor) VALUES (@icodcli,@campo,@valor) ";

            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> parametrotes = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();

            parametrotes.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli", valor.icodcli));
            parametrotes.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "campo", valor.idcampo));
            parametrotes.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.String, "valor", valor.valor));

            int registrosActualizados = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numeroEmpresa), sql, parametrotes);

        }

        /// <summary>
        /// All profile values of one customer, keyed by field id.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, string> obtenerValoresPerfil(string instancia, int numEmpresa, int icodcli)
        {
            string sql = @" SELECT idcampo, valor FROM [cliValoresPerfil] WHERE icodcli = @icodcli ";

            System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro> Parametro = new System.Collections.Generic.List<Modelo.DAOs.Factorias.Parametro>();
            Parametro.Add(new Modelo.DAOs.Factorias.Parametro(System.Data.DbType.Int32, "icodcli", icodcli));

            System.Data.DataTable resultado = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, Parametro);

            System.Collections.Generic.Dictionary<int, string> valores = new System.Collections.Generic.Dictionary<int, string>();
            // Assigning through the indexer means a second row for the same field replaces the
            // first, instead of throwing as obtenerValoresBasicosPerfil does. A NULL valor becomes
            // an empty string.
            foreach (System.Data.DataRow fila in resultado.Rows)
                valores[System.Convert.ToInt32(fila["idcampo"])] = System.Convert.ToString(fila["valor"]);
            return valores;
        }
    }
}
