using System;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Modelo.Entidades.Plantillas;
using System.Linq;
using Modelo.Entidades.Generic;

namespace Modelo.DAOs.PlantillasDao
{
    /// <summary>
    /// Clase de acceso a datos de configplantillas y linedcto
    /// </summary>
    public class PlantillasDaoSqlServer 
    {
    	/// <summary>
		/// Crea una lista de parametros configplantillas para insertar o actualizar en una tabla Configplantillas
		/// </summary>
		/// <param name="configplantillas">La configplantillas ya procesada por la WCF</param>
		/// <returns>La lista de parametros a insertar o actualizar</returns>
        private List<Parametro> crearParametrosConfigplantillas(configplantillas configplantillas)
       {
            // The id is always included even though the INSERT never uses @id; the UPDATE needs it
            // for its WHERE clause, so one list serves both.
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", configplantillas.id));
            listaParametros.Add(new Parametro(DbType.String, "nombre", configplantillas.nombre));
            listaParametros.Add(new Parametro(DbType.Int32, "valor", configplantillas.valor));

            return listaParametros;
        }

        /// <summary>
        /// Crea un Configplantillas
        /// </summary>
        /// <param name="instancia">La instancia en la que se creara el Configplantillas</param>
        /// <param name="numEmpresa">La empresa en la que se creara el Configplantillas</param>
        /// <param name="configplantillas">El objeto Configplantillas ya procesado por el WCF</param>
        /// <returns>El id del Configplantillas</returns>
        public int crearConfigplantillas(string instancia, int numEmpresa, configplantillas configplantillas)
        {
			string sentenciaSql =
			" INSERT INTO [configplantillas]" +
			"  (" +
			"      nombre," +
			"      valor" +
			"  )" +
			"  VALUES" +
			"  (" +
			"      @nombre," +
			"      @valor" +
			"  )" +
			" SET @idRetorno = SCOPE_IDENTITY() ";
			// The INSERT and the SET run as one batch, so SCOPE_IDENTITY() returns the id created
			// by this INSERT; the output parameter carries it back once the write finishes.
			SqlParameter parametroRetorno = new SqlParameter();
			parametroRetorno.DbType = DbType.Int32;
			parametroRetorno.ParameterName = "@idRetorno";
			// The starting 0 is only a placeholder; after the call the parameter holds the new
			// identity value.
			parametroRetorno.Value = 0;
			parametroRetorno.Direction = System.Data.ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql,  crearParametrosConfigplantillas(configplantillas), parametroRetorno);
            // Convert.ToInt32 reads the output parameter filled in by the batch above.
            return Convert.ToInt32(parametroRetorno.Value);
        }

        /// <summary>
        /// Actualiza un Configplantillas
        /// </summary>
		/// <param name="instancia">La instancia en la que se guardara el Configplantillas</param>
        /// <param name="numEmpresa">La empresa en la que se guardara el Configplantillas</param>
        /// <param name="configplantillas">El objeto configplantillas ya procesado por el WCF</param>
        public void actualizarConfigplantillas(string instancia, int numEmpresa, configplantillas configplantillas)
        {
            string sentenciaSql =
			" UPDATE [configplantillas]" +
			" SET" +
			"      nombre = @nombre," +
			"      valor = @valor" +
			"  WHERE" +
			"      id = @id";

            // The row is matched by configplantillas.id; a 0 count means no row had that id, and
            // nothing is reported to the caller.
            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, crearParametrosConfigplantillas(configplantillas));
            if (filasActualizadas == 0)
            {
                //no se actualizó nada
            }
        }

        /// <summary>
        /// Borra un configplantillas por id
        /// </summary>
		/// <param name="instancia">La instancia en la que se borrara el Configplantillas</param>
        /// <param name="numEmpresa">La empresa en la que se borrara el Configplantillas</param>
        /// <param name="id">El id del Configplantillas a borrar</param>
        public void eliminarConfigplantillas(string instancia, int numEmpresa, int id)
        {
            string sentenciaSql =
            " DELETE [configplantillas]" +
			"  WHERE" +
			"      id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id)); 

            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, listaParametros);
            if (filasActualizadas == 0)
            {
                //no se actualizó nada
            }
        }

        /// <summary>
        /// Borra un configplantillas por campos
        /// </summary>
        /// <param name="instancia">La instancia en la que se borrara el Configplantillas</param>
        /// <param name="numEmpresa">La empresa en la que se borrara el Configplantillas</param>
        /// <param name="nombre">El nombre del Configplantillas a borrar</param>
        public void eliminarConfigplantillas(string instancia, int numEmpresa, string nombre)
        {
            // Every row with this nombre is deleted, not just one.
            string sentenciaSql =
            " DELETE [configplantillas]" +
			"  WHERE" +
			"      nombre = @nombre";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.String, "nombre", nombre)); 



            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, listaParametros);
            if (filasActualizadas == 0)
            {
                //no se actualizó nada
            }
        }

		/// <summary>
		/// Carga un objeto Configplantillas desde un dataRow
		/// </summary>
		/// <param name="fila">El dataRow del que se leen los datos</param>
		/// <returns>El objeto Configplantillas leido</returns>
		private configplantillas getConfigplantillasFromDataRow(DataRow fila)
		{
			configplantillas configplantillas = new configplantillas();
			
			// Convert.ToInt32 throws on DBNull, so id and valor must never be null in the table.
			configplantillas.id = Convert.ToInt32(fila["id"]);
			// Convert.ToString turns a DBNull nombre into an empty string.
			configplantillas.nombre = Convert.ToString(fila["nombre"]);
			configplantillas.valor = Convert.ToInt32(fila["valor"]);

			return configplantillas;
        }
		/// <summary>
		/// Busca una Configplantillas por su id
		/// </summary>
		/// <param name="instancia">La instancia en la que se buscara</param>
		/// <param name="numEmpresa">La empresa en la que se buscara</param>
		/// <param name="id">El id del Configplantillas a buscar</param>
		/// <returns>El objeto Configplantillas encontrado, null en caso contrario</returns>
		public configplantillas buscarConfigplantillas(string instancia, int numEmpresa, int id)
        {
            string query =
            " SELECT *" +
			"  FROM [configplantillas]" +
			"  WHERE" +
			"      id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable configplantillas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);

            // Only the first row is used when several match.
            if(configplantillas.Rows.Count > 0) {
				DataRow fila = configplantillas.Rows[0];
				return getConfigplantillasFromDataRow(fila);
			}
            else
                return null;

        }
        /// <summary>
        /// Busca una Configplantillas por su nombre
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="nombre">El nombre del Configplantillas a buscar</param>
        /// <returns>El objeto Configplantillas encontrado, null en caso contrario</returns>
        public configplantillas buscarConfigplantillas(string instancia, int numEmpresa, string nombre)
        {
            string query =
            " SELECT *" +
            "  FROM [configplantillas]" +
            "  WHERE" +
            "      nombre = @nombre";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.String, "nombre", nombre));

            DataTable configplantillas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);

            // nombre is not keyed here, so if several rows share it only the first is returned, in
            // no fixed order.
            if (configplantillas.Rows.Count > 0)
            {
                DataRow fila = configplantillas.Rows[0];
                return getConfigplantillasFromDataRow(fila);
            }
            else
                return null;

        }

        #region Linedcto

        /// <summary>
        /// Crea una lista de parametros linedcto para insertar o actualizar en una tabla Linedcto
        /// </summary>
        /// <param name="linedcto">La linedcto ya procesada por la WCF</param>
        /// <returns>La lista de parametros a insertar o actualizar</returns>
        private List<Parametro> crearParametrosLinedcto(linedcto linedcto)
        {
            // One list serves both INSERT and UPDATE; the INSERT never references @id, and the
            // UPDATE uses it to pick the row.
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", linedcto.id));
            listaParametros.Add(new Parametro(DbType.String, "tipodocumento", linedcto.tipodocumento));
            listaParametros.Add(new Parametro(DbType.String, "descripcion", linedcto.descripcion));
            listaParametros.Add(new Parametro(DbType.String, "plantilla", linedcto.plantilla));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaFTP", linedcto.fechaFTP));
            listaParametros.Add(new Parametro(DbType.Int16, "subidoFTP", linedcto.subidoFTP));
            listaParametros.Add(new Parametro(DbType.Int32, "itipo", linedcto.itipo));
            listaParametros.Add(new Parametro(DbType.String, "theme", linedcto.theme));
            listaParametros.Add(new Parametro(DbType.String, "orientation", linedcto.orientation));
            listaParametros.Add(new Parametro(DbType.Boolean, "favorito", linedcto.favorito));
            return listaParametros;
        }

        /// <summary>
        /// Crea un linedcto
        /// </summary>
        /// <param name="instancia">La instancia en la que se creara el linedcto</param>
        /// <param name="numEmpresa">La empresa en la que se creara el linedcto</param>
        /// <param name="linedcto">El objeto linedcto ya procesado por el WCF</param>
        /// <returns>El id del linedcto</returns>
        public int crearLinedcto(string instancia, int numEmpresa, linedcto linedcto)
        {
            string sentenciaSql =
            " INSERT INTO [linedcto]" +
            "  (" +
            "      tipodocumento," +
            "      descripcion," +
            "      plantilla," +
            "      fechaFTP," +
            "      subidoFTP," +
            "      itipo," +
            "      theme," +
            "      orientation," +
            "      favorito" +
            "  )" +
            "  VALUES" +
            "  (" +
            "      @tipodocumento," +
            "      @descripcion," +
            "      @plantilla," +
            "      @fechaFTP," +
            "      @subidoFTP," +
            "      @itipo," +
            "      @theme," +
            "      @orientation," +
            "      @favorito" +
            "  )" +
            " SET @idRetorno = SCOPE_IDENTITY() ";
            // Same output-parameter pattern as configplantillas: the batch puts the new identity
            // into @idRetorno.
            SqlParameter parametroRetorno = new SqlParameter();
            parametroRetorno.DbType = DbType.Int32;
            parametroRetorno.ParameterName = "@idRetorno";
            parametroRetorno.Value = 0;
            parametroRetorno.Direction = System.Data.ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, crearParametrosLinedcto(linedcto), parametroRetorno);
            // The new id of the linedcto row, read from the output parameter after the write.
            return Convert.ToInt32(parametroRetorno.Value);
        }

        /// <summary>
        /// Actualiza un Linedcto
        /// </summary>
        /// <param name="instancia">La instancia en la que se guardara el Linedcto</param>
        /// <param name="numEmpresa">La empresa en la que se guardara el Linedcto</param>
        /// <param name="linedcto">El objeto Linedcto ya procesado por el WCF</param>
        public void actualizarLinedcto(string instancia, int numEmpresa, linedcto linedcto)
        {
            string sentenciaSql =
            " UPDATE [linedcto]" +
            " SET" +
            "      tipodocumento = @tipodocumento," +
            "      descripcion = @descripcion," +
            "      plantilla = @plantilla," +
            "      fechaFTP = @fechaFTP," +
            "      subidoFTP = @subidoFTP," +
            "      itipo = @itipo," +
            "      theme = @theme," +
            "      orientation = @orientation," +
            "      favorito = @favorito" +
            "  WHERE" +
            "      id = @id";

            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, crearParametrosLinedcto(linedcto));
            if (filasActualizadas == 0)
            {
                //no se actualizó nada
            }
        }

        /// <summary>
        /// Borra un Linedcto por id
        /// </summary>
        /// <param name="instancia">La instancia en la que se borrara el Linedcto</param>
        /// <param name="numEmpresa">La empresa en la que se borrara el Linedcto</param>
        /// <param name="id">El id del Linedcto a borrar</param>
        public void eliminarLinedcto(string instancia, int numEmpresa, int id)
        {
            string sentenciaSql =
            " DELETE [linedcto]" +
            "  WHERE" +
            "      id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasActualizadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sentenciaSql, listaParametros);
            if (filasActualizadas == 0)
            {
                //no se actualizó nada
            }
        }

        /// <summary>
        /// Busca un Linedcto por su id
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="id">El id del Linedcto a buscar</param>
        /// <returns>El objeto Linedcto encontrado, null en caso contrario</returns>
        public linedcto buscarLinedcto(string instancia, int numEmpresa, int id)
        {
            string query =
            " SELECT *" +
            "  FROM [linedcto]" +
            "  WHERE" +
            "      id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable linedcto = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);

            if (linedcto.Rows.Count > 0)
            {
                DataRow fila = linedcto.Rows[0];
                return Modelo.Entidades.Plantillas.linedcto.FromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Busca un nombre de plantilla por el id
        /// </summary>
        /// <param name="instancia">Instancia que usa</param>
        /// <param name="numEmpresa">Base de datos que usa</param>
        /// <param name="idPlantilla">Id de la plantilla a buscar</param>
        /// <returns></returns>
        public string obtenerDescripcionPlantilla(string instancia, int numEmpresa, int idPlantilla)
        {
            String query = "select plantilla from linedcto where id=@id";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", idPlantilla));

            Object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);

            // Returns null when no row matches the id, since the cast of a missing value yields
            // null.
            return (String)resultado;
        }
        public int obtenerIdPlantilla(string instancia, int numempresa, string sPlantilla)
        {
            // LIKE treats % and _ in sPlantilla as wildcards, so one name can match several rows;
            // only the first value comes back, and the order is not fixed.
            string query = "select id from linedcto where plantilla like @sPlantilla";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.String, "sPlantilla", sPlantilla));

            // No matching row gives null, which is turned into -1 so callers get an int in every
            // case.
            Object resultado = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), query, listaParametros));
            if (resultado == null)
                return -1;
            else
                return (int)resultado;
        }

        public void eliminarPlantilla(string instancia, int numempresa, string sPlantilla)
        {
            // With LIKE, wildcards in sPlantilla can delete more than one template in a single
            // call.
            string query = "delete from linedcto where plantilla like @sPlantilla";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.String, "sPlantilla", sPlantilla));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), query, listaParametros);
        }

        /// <summary>
        /// Busca el tipo de documento de una plantilla por el id
        /// </summary>
        /// <param name="instancia">Instancia que usa</param>
        /// <param name="numEmpresa">Base de datos que usa</param>
        /// <param name="idPlantilla">Id de la plantilla a buscar</param>
        /// <returns></returns>
        public string ObtenerTipoDocumentoPlantilla(string instancia, int numempresa, int idPlantilla)
        {
            string query = "select tipodocumento from linedcto where id=@id";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", idPlantilla));

            Object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), query, listaParametros);

            // Returns null when no row matches the id, since the cast of a missing value yields
            // null.
            return (String)resultado;
        }
        #endregion Linedcto

        /// <summary>
        /// Busca todos los objetos Linedcto
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="listaIds">Los ids de los Linedcto a buscar, todos si es null o vacia</param>
        /// <returns>La tabla con los Linedcto encontrados</returns>
        public DataTable getPlantillas(string instancia, int numEmpresa, List<int> listaIds = null)
        {
            string query =
            " SELECT *" +
            "  FROM [linedcto]";
            if (listaIds != null && listaIds.Count > 0)
            {
                // The ids are ints, so joining their text into the IN list cannot bring in
                // anything other than digits, minus signs and commas. A null or empty list leaves
                // out the WHERE and returns every row.
                query += " where id in (" + string.Join(",", listaIds.Select(n => n.ToString()).ToArray()) + ")";
            }

            DataTable linedcto = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);

            return linedcto;
        }

        /// <summary>
        /// Busca todos los objetos Linedcto de un tipo
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="tipo">Tipo a buscar los datos</param>
        /// <returns>La tabla con los Linedcto encontrados</returns>
        public DataTable getPlantillasPorTipo(string instancia, int numEmpresa, string tipo)
        {
            // An exact match on tipodocumento; no wildcards apply here.
            string query =
            " SELECT *" +
            "  FROM [linedcto]" +
            "  WHERE" +
            "      tipodocumento = @tipodocumento";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.String, "tipodocumento", tipo));

            DataTable linedcto = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);

            return linedcto;
        }

        #region camposdcto

        /// <summary>
        /// Crea un camposdcto
        /// </summary>
        /// <param name="instancia">La instancia en la que se creara el camposdcto</param>
        /// <param name="numEmpresa">La empresa en la que se creara el camposdcto</param>
        /// <param name="camposdcto">El objeto camposdcto ya procesado por el WCF</param>
        public void crearCamposdcto(string instancia, int numEmpresa, camposdcto camposdcto)
        {
            // The false argument is handed to GenericDao.Crear unchanged; no id is read back here.
            GenericDao.Crear<camposdcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), camposdcto, false);
        }

        /// <summary>
        /// Actualiza un camposdcto
        /// </summary>
        /// <param name="instancia">La instancia en la que se guardara el camposdcto</param>
        /// <param name="numEmpresa">La empresa en la que se guardara el camposdcto</param>
        /// <param name="camposdcto">El objeto camposdcto ya procesado por el WCF</param>
        public void actualizarCamposdcto(string instancia, int numEmpresa, camposdcto camposdcto)
        {
            GenericDao.Actualizar<camposdcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), camposdcto);
        }

        /// <summary>
        /// Borra un camposdcto por id
        /// </summary>
        /// <param name="instancia">La instancia en la que se borrara el camposdcto</param>
        /// <param name="numEmpresa">La empresa en la que se borrara el camposdcto</param>
        /// <param name="id">El id del camposdcto a borrar</param>
        public void eliminarCamposdcto(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<camposdcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// Busca un camposdcto por su id
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="id">El id del camposdcto a buscar</param>
        /// <returns>El objeto camposdcto encontrado, null en caso contrario</returns>
        public camposdcto buscarCamposdcto(string instancia, int numEmpresa, int id)
        {
            // GenericDao.GetFirst gives the first match for the id, or null when there is none.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);

            return GenericDao.GetFirst<camposdcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Busca un camposdcto por el id de la plantilla
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="id">El id de la plantilla</param>
        /// <returns>La lista de camposdctoAux encontrados</returns>
        public List<camposdctoAux> buscarCamposdctoAux(string instancia, int numEmpresa, int id)
        {
            // The left joins keep a field mapping even when its table or field row is missing, in
            // which case tabla or campo come back null. Rows come in descending indice order.
            string query = "select camposdcto.id_tabla,camposdcto.id_linedcto,camposdcto.indice,tabladcto.tabla,fielddcto.campo,camposdcto.numero,camposdcto.itabla from camposdcto" +
                " left join tabladcto on camposdcto.id_tabla = tabladcto.id" +
                " left join fielddcto on camposdcto.id_field = fielddcto.id" +
                " where id_linedcto = @id" +
                " order by camposdcto.indice desc ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable camposdcto = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);

            List<camposdctoAux> lCampos = new List<camposdctoAux>();
            // A template with no mappings gives an empty list, never null.
            if (camposdcto.Rows.Count > 0)
            {
                foreach (DataRow fila in camposdcto.Rows)
                {
                    lCampos.Add(camposdctoAux.FromDataRow(fila));
                }
            }
            return lCampos;
        }

        public DataTable getDistinctCamposDcto(string instancia, int numEmpresa, int id)
        {
            // One row per distinct table used by the template, whatever the number of fields
            // mapped to it.
            string query =
            "select distinct camposdcto.id_tabla,camposdcto.id_linedcto from camposdcto where id_linedcto = @id ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);

        }

        public DataTable getCamposTabla(string instancia, int numEmpresa, int id, int itabla)
        {
            // Same columns and order as buscarCamposdctoAux, limited to one itabla of the
            // template.
            string query = "select camposdcto.id_tabla,camposdcto.id_linedcto,camposdcto.indice,tabladcto.tabla,fielddcto.campo,camposdcto.numero,camposdcto.itabla from camposdcto" +
                " left join tabladcto on camposdcto.id_tabla = tabladcto.id" +
                " left join fielddcto on camposdcto.id_field = fielddcto.id" +
                " where id_linedcto = @id_linedcto and itabla=@itabla" +
                " order by camposdcto.indice desc ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id_linedcto", id));
            listaParametros.Add(new Parametro(DbType.Int32, "itabla", itabla));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);
        }
        #endregion camposdcto

        #region querydcto

        /// <summary>
        /// Crea un querydcto
        /// </summary>
        /// <param name="instancia">La instancia en la que se creara el querydcto</param>
        /// <param name="numEmpresa">La empresa en la que se creara el querydcto</param>
        /// <param name="querydcto">El objeto querydcto ya procesado por el WCF</param>
        public void crearQuerydcto(string instancia, int numEmpresa, querydcto querydcto)
        {
            // As with camposdcto, no generated id is returned to the caller.
            GenericDao.Crear<querydcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), querydcto, false);
        }

        /// <summary>
        /// Actualiza un querydcto
        /// </summary>
        /// <param name="instancia">La instancia en la que se guardara el querydcto</param>
        /// <param name="numEmpresa">La empresa en la que se guardara el querydcto</param>
        /// <param name="querydcto">El objeto querydcto ya procesado por el WCF</param>
        public void actualizarQuerydcto(string instancia, int numEmpresa, querydcto querydcto)
        {
            GenericDao.Actualizar<querydcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), querydcto);
        }

        /// <summary>
        /// Borra un querydcto por id
        /// </summary>
        /// <param name="instancia">La instancia en la que se borrara el querydcto</param>
        /// <param name="numEmpresa">La empresa en la que se borrara el querydcto</param>
        /// <param name="id_linedcto">El id del plantilla a borrar</param>
        public void eliminarQuerydcto(string instancia, int numEmpresa, int id_linedcto)
        {
            // The value given is passed as the key, while the parameter name speaks of a template
            // id; which rows go depends on the key GenericDao uses for querydcto.
            GenericDao.Eliminar<querydcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id_linedcto);
        }

        /// <summary>
        /// Busca un querydcto por la plantilla y la tabla
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="id_linedcto">El id de la plantilla</param>
        /// <param name="id_tabla">El id de la tabla</param>
        /// <returns>El objeto querydcto encontrado, null en caso contrario</returns>
        public querydcto buscarQuerydcto(string instancia, int numEmpresa, int id_linedcto, int id_tabla)
        {
            // Both conditions must hold, so the result is the first query for this template and
            // table pair, or null.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id_linedcto", TipoComparacion.EQ, id_linedcto, DbType.Int32);
            filtro.Add("id_tabla", TipoComparacion.EQ, id_tabla, DbType.Int32);

            return GenericDao.GetFirst<querydcto>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// obtiene los datos de la consulta que llega
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="consultaQueryDcto">La consulta que se lanzara a la base de datos</param>
        /// <param name="esQryDirector">Boolean para saber si la consulta es del director para que se ejecute desde la base de datos del director</param>
        /// <param name="listaParametros">Lista de todos los parametros que contendra la consulta</param>
        /// <returns>Los datos de la consulta en un objeto Datatable para despues mapearlos</returns>
        public DataTable getDatosConsultaQueryDcto(string instancia, int numEmpresa, string consultaQueryDcto,  bool esQryDirector, List<Parametro> listaParametros)
        {
            // The query text is run exactly as received; only the values in listaParametros are
            // bound as parameters.
            string query = consultaQueryDcto;

            // Director queries run against the shared common database instead of the company one,
            // so the company number travels as @icodprocu for the query text to filter by.
            if (esQryDirector)
            {
                // The caller's list is changed in place: calling twice with the same list adds
                // @icodprocu twice.
                listaParametros.Add(new Parametro(DbType.Int32, "icodprocu", numEmpresa));

                return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, null), query, listaParametros);
            }
            else
                return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, listaParametros);
        }

        #endregion querydcto

        #region config
        /// <summary>
        /// Obtiene un valor de la config por el nombre del campo
        /// </summary>
        /// <param name="instancia">La instancia en la que se buscara</param>
        /// <param name="numEmpresa">La empresa en la que se buscara</param>
        /// <param name="campo">El campo de la config a recibir</param>
        /// <returns>El entero con el valor de lo encontrado</returns>
        public int buscarPlantillaPredefEnConfig(string instancia, int numEmpresa, string campo)
        {
            // The column name cannot be sent as a SQL parameter, so it is spliced into the query
            // text; only letters, digits and underscores pass, and anything else, null or empty
            // returns 0 without touching the database.
            if (string.IsNullOrEmpty(campo) || !campo.All(c => char.IsLetterOrDigit(c) || c == '_'))
                return 0;

            string query =
            " SELECT [" + campo + "]" +
            "  FROM [config]";

            DataTable config = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);

            // Only the first row of config is read; any further rows are ignored.
            if (config.Rows.Count > 0)
            {
                DataRow fila = config.Rows[0];
                // A DBNull in the column reads as 0, the same value returned when the config table
                // has no rows or the name is rejected, so callers cannot tell a stored 0 from a
                // missing value.
                return FactoriaConexionSqlServer.getNullableInt(fila[campo]) ?? 0;
            }
            else
                return 0;
        }

        #endregion config
    }
}
