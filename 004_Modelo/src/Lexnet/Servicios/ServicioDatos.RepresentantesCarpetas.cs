/*
 * Reads and writes the Lexnet tables on SQL Server: participants (LexnetIntervinientes) with their
 * address and linked representatives, the representative link rows, subjects, professional
 * colleges and per-user folders. Every method resolves its connection from propiedades.instancia
 * and propiedades.numEmpresa and hands parameterized SQL to FactoriaConexionSqlServer.
 * Representatives are stored as link rows pairing a participant id with a subject dn. Reading them
 * resolves each dn through buscarSujeto, and guardarRepresentantes adds only the missing links,
 * creating the subject first when needed. Inserts return the new identity through a SCOPE_IDENTITY
 * output parameter, and the read-only listings return raw DataTables instead of entities.
 */
using Modelo.DAOs.Factorias;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Lexnet.Entidades;

namespace Modelo.Lexnet.Servicios
{
    public partial class ServicioDatos
    {

        /// <summary>
        /// Builds a participant from one LexnetIntervinientes row, wrapping an intervinienteType in
        /// the entity and filling the address only when the row carries address data;
        /// representatives are not loaded here, and buscarLexnetintervinientes adds them
        /// afterwards.
        /// </summary>
        private LexnetIntervinientes getLexnetintervinientesFromDataRow(DataRow fila)
        {
            LexnetIntervinientes obj = new LexnetIntervinientes();


			intervinienteType interviniente = new intervinienteType();
			obj.interviniente = interviniente;
			// The id column must be non-null, because Convert.ToInt32 on DBNull throws.
			obj.id = Convert.ToInt32(fila["id"]);
			obj.idLexnetMensajes = FactoriaConexionSqlServer.getNullableLong(fila["idLexnetMensajes"]);
			interviniente.tipoPersona = FactoriaConexionSqlServer.getNullableString(fila["tipoPersona"]);
			interviniente.tipoDocumento = FactoriaConexionSqlServer.getNullableString(fila["tipoDocumento"]);
			interviniente.idTipoDocumento = FactoriaConexionSqlServer.getNullableString(fila["idTipoDocumento"]);
			interviniente.idFuncion = FactoriaConexionSqlServer.getNullableString(fila["idFuncion"]);
			interviniente.nombreFuncion = FactoriaConexionSqlServer.getNullableString(fila["nombreFuncion"]);
			interviniente.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
			interviniente.apellido1 = FactoriaConexionSqlServer.getNullableString(fila["apellido1"]);
			interviniente.apellido2 = FactoriaConexionSqlServer.getNullableString(fila["apellido2"]);
			interviniente.razonSocial = FactoriaConexionSqlServer.getNullableString(fila["razonSocial"]);
			interviniente.sexo = FactoriaConexionSqlServer.getNullableString(fila["sexo"]);
			// A missing birth date leaves fechanacimientoSpecified false and stores
			// DateTime.MinValue as a placeholder, so readers must check the flag before trusting
			// the date.
			var fechanacimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechanacimiento"]);
			interviniente.fechanacimientoSpecified = fechanacimiento.HasValue;
			interviniente.fechanacimiento = fechanacimiento.HasValue ? fechanacimiento.Value : DateTime.MinValue;
			interviniente.lugarnacimiento = FactoriaConexionSqlServer.getNullableString(fila["lugarnacimiento"]);
			// Each country value is built from a pair of code and description columns, and the
			// same helper is reused for birth country, nationality and the address country.
			interviniente.paisnacimiento = parsearPaisInterviniente(fila, "paisnacimientoCodigo", "paisnacimientoDescripcion");
			interviniente.nacionalidad = parsearPaisInterviniente(fila, "nacionalidadCodigo", "nacionalidadDescripcion");
			interviniente.nombrepadre = FactoriaConexionSqlServer.getNullableString(fila["nombrepadre"]);
			interviniente.nombremadre = FactoriaConexionSqlServer.getNullableString(fila["nombremadre"]);

			// The address is always built, but it is only attached to the participant by the check
			// below.
			var domicilio = new domicilioType();
			domicilio.tipovia = parsearTipoviaInterviniente(fila);
			domicilio.nombrevia = FactoriaConexionSqlServer.getNullableString(fila["domicilioNombrevia"]);
			domicilio.numerovia = FactoriaConexionSqlServer.getNullableString(fila["domicilioNumerovia"]);
			domicilio.bloque = FactoriaConexionSqlServer.getNullableString(fila["domicilioBloque"]);
			domicilio.escalera = FactoriaConexionSqlServer.getNullableString(fila["domicilioEscalera"]);
			domicilio.piso = FactoriaConexionSqlServer.getNullableString(fila["domicilioPiso"]);
			domicilio.letra = FactoriaConexionSqlServer.getNullableString(fila["domicilioLetra"]);
			domicilio.pais = parsearPaisInterviniente(fila, "domicilioPaisCodigo", "domicilioPaisDescripcion");
			domicilio.codigoprovincia = FactoriaConexionSqlServer.getNullableString(fila["domicilioCodigoprovincia"]);
			domicilio.codigoPoblacion = FactoriaConexionSqlServer.getNullableString(fila["domicilioCodigopoblacion"]);
			domicilio.codigoPostal = FactoriaConexionSqlServer.getNullableString(fila["domicilioCodigopostal"]);
			domicilio.direccionExtrangero = FactoriaConexionSqlServer.getNullableString(fila["domicilioDireccionextranjero"]);

			// The address is attached when either tipovia or pais is non-null, or when any of the
			// text fields is non-empty; string concatenation treats null as empty, so all-null
			// text gives "". Example: every field null except domicilioCodigopostal "28001"
			// concatenates to "28001", so the address is attached; with everything null or empty,
			// interviniente.domicilio keeps its default.
			if (!(domicilio.tipovia == null && domicilio.pais == null) || 
				!String.IsNullOrEmpty(domicilio.nombrevia + domicilio.numerovia + domicilio.bloque + domicilio.escalera + domicilio.piso + domicilio.letra + domicilio.codigoprovincia + domicilio.codigoPoblacion + domicilio.codigoPostal + domicilio.direccionExtrangero))
			{
				interviniente.domicilio = domicilio;
			}
			
			
			interviniente.infoComplementaria = FactoriaConexionSqlServer.getNullableString(fila["infoComplementaria"]);

            return obj;
        }

        /// <summary>
        /// Returns the participant with the given id together with its representatives, or null
        /// when no row matches; only the first row of the result is used.
        /// </summary>
        public LexnetIntervinientes buscarLexnetintervinientes(PropiedadesLexnet propiedades, int id)
        {
            string sql = " SELECT * FROM [LexnetIntervinientes] "
                + " WHERE "
                        + "     id = @id "
                                        ;

            List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];

                
				var lexnetintervinientes = getLexnetintervinientesFromDataRow(fila);
				// Representatives come from the link table keyed by the same id, costing one more
				// query plus one buscarSujeto call per link.
				lexnetintervinientes.representantes = obtenerRepresentantes(propiedades, id);
				return lexnetintervinientes;
            }
            else
                return null;
        }
		
		private List<Parametro> crearParametrosLexnetrepresentantes(LexnetRepresentantes LexnetRepresentantes) {
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", LexnetRepresentantes.id));
			parametros.Add(new Parametro(DbType.Int32, "idLexnetIntervinientes", LexnetRepresentantes.idLexnetIntervinientes));
			parametros.Add(new Parametro(DbType.String, "dnLexnetSujetos", LexnetRepresentantes.dnLexnetSujetos));
			return parametros;
		}

		public int crearLexnetrepresentantes(PropiedadesLexnet propiedades, LexnetRepresentantes LexnetRepresentantes)
		{
			string sql = " INSERT INTO [LexnetRepresentantes] "
				   + " ( " 
				   + "     idLexnetIntervinientes, "
				   + "     dnLexnetSujetos "
				   + " ) "
				   + " VALUES "
				   + " ( "
				   + "     @idLexnetIntervinientes, "
				   + "     @dnLexnetSujetos "
				   + " ) SET @idRetorno = SCOPE_IDENTITY() ";


			// The output parameter is passed separately from the Parametro list so that its Value
			// can be read after execution; the initial 0 is overwritten by the statement.
			System.Data.SqlClient.SqlParameter param = new System.Data.SqlClient.SqlParameter();
			param.DbType = DbType.Int32;
			param.ParameterName = "@idRetorno";
			param.Value = 0;
			param.Direction = ParameterDirection.Output;

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, crearParametrosLexnetrepresentantes(LexnetRepresentantes), param);

			return Convert.ToInt32(param.Value);
		}

		/// <summary>
		/// Overwrites both link columns of the row whose id matches, so the caller must supply a
		/// complete LexnetRepresentantes.
		/// </summary>
		public void actualizarLexnetrepresentantes(PropiedadesLexnet propiedades, LexnetRepresentantes LexnetRepresentantes)
		{
			string sql = " UPDATE [LexnetRepresentantes] SET " 
				   + "     idLexnetIntervinientes = @idLexnetIntervinientes, "
				   + "     dnLexnetSujetos = @dnLexnetSujetos "
				   + " WHERE "
				   + "     id = @id "
								   ;


			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, crearParametrosLexnetrepresentantes(LexnetRepresentantes));
		}

		/// <summary>
		/// Deletes a single link row by its id; the subject it pointed to is left untouched.
		/// </summary>
		public void eliminarLexnetrepresentantes(PropiedadesLexnet propiedades, int id)
		{
			string sql = " DELETE [LexnetRepresentantes] "
				   + " WHERE "
				   + "     id = @id "
								   ;

			List<Parametro> parametros = new List<Parametro>();
				parametros.Add(new Parametro(DbType.Int32, "id", id));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);
		}

		/// <summary>
		/// idLexnetIntervinientes goes through Convert.ToInt32, so like id it must be non-null,
		/// while dnLexnetSujetos may be null.
		/// </summary>
		private LexnetRepresentantes getLexnetrepresentantesFromDataRow(DataRow fila)
		{
			LexnetRepresentantes obj = new LexnetRepresentantes();
		
			obj.id = Convert.ToInt32(fila["id"]);
			obj.idLexnetIntervinientes = Convert.ToInt32(fila["idLexnetIntervinientes"]);
			obj.dnLexnetSujetos = FactoriaConexionSqlServer.getNullableString(fila["dnLexnetSujetos"]);

			return obj;
		}

		/// <summary>
		/// Returns the link row with the given id, or null when there is none.
		/// </summary>
		public LexnetRepresentantes buscarLexnetrepresentantes(PropiedadesLexnet propiedades, int id)
		{
			string sql = " SELECT * FROM [LexnetRepresentantes] "
				+ " WHERE "
						+ "     id = @id "
										;

			List<Parametro> parametros = new List<Parametro>();
				parametros.Add(new Parametro(DbType.Int32, "id", id));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

			if (tabla.Rows.Count > 0)
			{
				DataRow fila = tabla.Rows[0];

				return getLexnetrepresentantesFromDataRow(fila);
			}
			else
				return null;
		}

		/// <summary>
		/// Adds links for representatives that are not yet linked to the participant; a null list
		/// means nothing to save, and existing links missing from the list are left in place rather
		/// than removed.
		/// </summary>
		private void guardarRepresentantes(PropiedadesLexnet propiedades, LexnetIntervinientes interviniente) {
			if (interviniente.representantes == null)
				return;
			// The current links are read once before the loop, so a dn that appears twice in
			// interviniente.representantes is not found in this list on its second occurrence
			// either.
			List<LexnetSujetos> RepresentantesActuales = obtenerRepresentantes(propiedades, interviniente.id);
			foreach (LexnetSujetos sujeto in interviniente.representantes)
            {
				// Matching is by dn only; an already-linked subject is skipped without updating
				// its data.
				if (RepresentantesActuales.Find((x) => x.dn == sujeto.dn) != null)
                {
					continue;
                }

				// The subject row is created before the link so that the new link's
				// dnLexnetSujetos names an existing subject.
				if (!existeSujeto(propiedades, sujeto.dn))
					crearSujeto(propiedades, sujeto);

				// The link uses interviniente.id, so the participant must already be stored with
				// its real id before this runs.
				crearLexnetrepresentantes(propiedades, new LexnetRepresentantes { idLexnetIntervinientes = interviniente.id, dnLexnetSujetos = sujeto.dn });
			}
		}

        /// <summary>
        /// Returns the subjects linked to a participant, resolved one by one through buscarSujeto,
        /// in the order the query returns the link rows; with no links the list is empty, not null.
        /// </summary>
        private List<LexnetSujetos> obtenerRepresentantes(PropiedadesLexnet propiedades, int idInterviniente)
        {
			string sql = @"SELECT dnLexnetSujetos
				FROM LexnetRepresentantes
				WHERE idLexnetIntervinientes = @idLexnetIntervinientes";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "idLexnetIntervinientes", idInterviniente));

			var listaRepresentantes = new List<LexnetSujetos>();

			DataTable representantes = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);
			foreach (DataRow fila in representantes.Rows)
			{
				listaRepresentantes.Add(buscarSujeto(propiedades, FactoriaConexionSqlServer.getNullableString(fila["dnLexnetSujetos"])));
			}

			return listaRepresentantes;
		}

		/// <summary>
		/// Summary columns of every participant of a message, returned as a DataTable; the message
		/// id is bound as Int64 to match the long parameter.
		/// </summary>
		public DataTable obtenerIntervinientes(PropiedadesLexnet propiedades, long idMensaje)
		{
			string sql = "SELECT id, nombre, apellido1, apellido2, razonSocial, idFuncion, nombreFuncion, tipoDocumento, idTipoDocumento " +
				"FROM LexnetIntervinientes I " +
				"WHERE I.idLexnetMensajes = @idLexnet";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

			return resultado;
		}

		/// <summary>
		/// Destinations of a message joined to their subject rows by dn, with esCopia taken from
		/// the destination row; the inner join drops any destination whose dn has no subject row.
		/// </summary>
		public DataTable obtenerDestinos(PropiedadesLexnet propiedades, long idMensaje)
		{
			string sql = "SELECT S.dn, S.nombre, S.apellido1, S.apellido2, D.esCopia " +
				"FROM lexnetdestinosmensaje D " +
				"JOIN lexnetsujetos S ON D.dnDestino = S.dn " +
				"WHERE idLexnet = @idLexnet";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

			return resultado;
		}

		public DataTable obtenerJuzgadosDestino(PropiedadesLexnet propiedades, long idMensaje)
		{
			// Same join as obtenerDestinos, narrowed to subjects whose tipoSujeto is 1; that
			// constant is formatted into the SQL text, while the message id stays a bound
			// parameter.
			string sql = "SELECT S.dn, S.nombre, D.esCopia " +
				"FROM lexnetdestinosmensaje D " +
				"JOIN lexnetsujetos S ON D.dnDestino = S.dn " +
				string.Format("WHERE idLexnet = @idLexnet and S.tipoSujeto = {0}", 1);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

			return resultado;

		}

		/// <summary>
		/// All columns of the subject with the given dn; the table is empty when no subject
		/// matches.
		/// </summary>
		public DataTable obtenerSujeto(PropiedadesLexnet propiedades, string dn)
        {
            string sql = "SELECT * FROM LexnetSujetos WHERE dn = @dn";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "dn", dn));

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

			return resultado;
		}

		/// <summary>
		/// Lists subjects that are active and have at least one row in LexnetSujetosTipos with the
		/// same dn; the query takes no parameters, so the list passed is empty.
		/// </summary>
		public DataTable obtenerSujetos(PropiedadesLexnet propiedades)
		{
			string sql = "SELECT dn, nombre, tipoSujeto, esDestino, apellido1, apellido2, email, codigoColegiado, nif, codigo, subtipo, partidoJudicial, numeroOrgano, dnColectivo, activo " +
				"FROM LexnetSujetos " +
				"where activo = 1 and (select count(*) from LexnetSujetosTipos where LexnetSujetosTipos.dn = LexnetSujetos.dn ) > 0 ";

			List<Parametro> parametros = new List<Parametro>();

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

			return resultado;
		}

		/// <summary>
		/// The argument is bound as a LIKE pattern, so any wildcards the caller includes take
		/// effect. Although the join is LEFT, the IS NOT NULL test on S2.subtipo keeps only
		/// subjects whose collective row exists and has a subtipo.
		/// </summary>
		public DataTable buscarSujetosPorCodigoColegiado(PropiedadesLexnet propiedades, string codigoColegiado)
		{
			string sql = @"SELECT S1.dn, S1.nombre, S1.apellido1, S1.apellido2, S1.codigoColegiado, S2.subtipo
				FROM LexnetSujetos S1
				LEFT JOIN LexnetSujetos S2 ON S1.dnColectivo = S2.dn
				where S2.subtipo IS NOT NULL AND S1.codigoColegiado LIKE @codigoColegiado";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "codigoColegiado", codigoColegiado));

			DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

			return resultado;
		}

        /// <summary>
        /// Maps a full LexnetSujetos row to an entity, or to a LexnetColegioProfesional when
        /// esColegio is true, which is what lets buscarColegiosProfesionales cast the result. The
        /// row must contain every column read here, including codigoConsejo, comunidad and
        /// provincia, so it needs a SELECT * style query.
        /// </summary>
        private LexnetSujetos crearInstanciaSujeto(DataRow row, bool esColegio = false)
        {
            LexnetSujetos sujeto = null;

            if (esColegio)
                sujeto = new LexnetColegioProfesional();
            else
                sujeto = new LexnetSujetos();

            // ToString() on a DBNull value yields an empty string, so these columns become ""
            // rather than null when the database holds NULL.
            sujeto.dn = row["dn"].ToString();
            sujeto.nombre = row["nombre"].ToString();
            sujeto.tipoSujeto = FactoriaConexionSqlServer.getNullableShort(row["tipoSujeto"]);
            var esDestino = FactoriaConexionSqlServer.getNullableShort(row["esDestino"]);
            // The result is true only when the stored value is exactly 1; NULL or any other number
            // gives false.
            sujeto.esDestino = esDestino == 1 ? esDestino.HasValue : false;
            sujeto.apellido1 = row["apellido1"].ToString();
            sujeto.apellido2 = row["apellido2"].ToString();
            sujeto.email = row["email"].ToString();
            sujeto.codigoColegiado = row["codigoColegiado"].ToString();
            sujeto.nif = row["nif"].ToString();
            sujeto.codigo = row["codigo"].ToString();
            sujeto.subtipo = row["subtipo"].ToString();
            sujeto.partidoJudicial = row["partidoJudicial"].ToString();
            sujeto.numeroOrgano = row["numeroOrgano"].ToString();
            sujeto.dnColectivo = row["dnColectivo"].ToString();
            var activo = FactoriaConexionSqlServer.getNullableShort(row["activo"]);
            // A NULL activo is stored as 0.
            sujeto.activo = activo.HasValue ? activo.Value : (short)0;
            sujeto.codigoConsejo = FactoriaConexionSqlServer.getNullableString(row["codigoConsejo"]);
            sujeto.comunidad = FactoriaConexionSqlServer.getNullableString(row["comunidad"]);
            sujeto.provincia = FactoriaConexionSqlServer.getNullableString(row["provincia"]);

            return sujeto;
        }

        /// <summary>
        /// Returns the colleges whose subtipo matches the description of tipoColegio, ordered by
        /// nombre, optionally limited to the given province codes.
        /// </summary>
        public List<LexnetColegioProfesional> buscarColegiosProfesionales(PropiedadesLexnet propiedades, LexnetColegioProfesional.TipoColegio tipoColegio, List<string> codigosProvincia = null)
        {
            string sql = @"SELECT * FROM LexnetSujetos WHERE subtipo = @tipoColegio";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tipoColegio", tipoColegio.ToDescription()));

            // A null list skips the province filter; a non-null list adds one bound parameter per
            // code, with null codes sent as empty strings. Example: ["28", null] binds
            // @codigoProvincia0 = "28" and @codigoProvincia1 = "" and appends IN
            // (@codigoProvincia0, @codigoProvincia1).
            if (codigosProvincia != null)
            {
                List<string> nombresParametros = new List<string>();
                for (int i = 0; i < codigosProvincia.Count; i++)
                {
                    nombresParametros.Add("@codigoProvincia" + i);
                    parametros.Add(new Parametro(DbType.String, "codigoProvincia" + i, codigosProvincia[i] ?? string.Empty));
                }
                // An empty list would leave IN () with nothing inside, which SQL Server rejects,
                // so a single empty-string parameter is added; as a result an empty list still
                // filters, keeping only rows whose partidoJudicial prefix equals "".
                if (nombresParametros.Count == 0)
                {
                    nombresParametros.Add("@codigoProvincia0");
                    parametros.Add(new Parametro(DbType.String, "codigoProvincia0", string.Empty));
                }
                // The first two characters of partidoJudicial are compared with the province
                // codes; only parameter names are spliced into the text, and the values stay
                // bound.
                sql += string.Format(" AND substring(partidoJudicial, 1, 2) IN ({0})", string.Join(", ", nombresParametros.ToArray()));
            }

            sql += " ORDER BY nombre";

            System.Data.DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);

            List<LexnetColegioProfesional> resultado = new List<LexnetColegioProfesional>();

            // The cast holds because crearInstanciaSujeto is called with esColegio true, which
            // constructs a LexnetColegioProfesional.
            foreach (DataRow fila in tabla.Rows)
                resultado.Add((LexnetColegioProfesional)crearInstanciaSujeto(fila, true));

            return resultado;
        }
        private List<Parametro> crearParametrosCarpeta(LexnetCarpeta carpeta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", carpeta.id));
            parametros.Add(new Parametro(DbType.Int32, "idPadre", carpeta.idPadre));
            parametros.Add(new Parametro(DbType.String, "nombre", carpeta.nombre));
            parametros.Add(new Parametro(DbType.Int32, "iCodUsu", carpeta.iCodUsu));
            parametros.Add(new Parametro(DbType.Int32, "posicion", carpeta.posicion));
            parametros.Add(new Parametro(DbType.Int32, "tipo", carpeta.tipo));
            return parametros;
        }

        /// <summary>
        /// Inserts a folder and returns its new identity; the id already set on carpeta is not used
        /// by the insert.
        /// </summary>
        public int crearCarpeta(PropiedadesLexnet propiedades, LexnetCarpeta carpeta)
        {
            string sql = @"INSERT INTO LexnetCarpetas (idPadre, nombre, iCodUsu, posicion, tipo) VALUES (@idPadre, @nombre, @iCodUsu, @posicion, @tipo) SET @idRetorno = SCOPE_IDENTITY()";
            // The new folder's id is read back from this output parameter, filled in the same
            // statement as the insert.
            System.Data.SqlClient.SqlParameter param = new System.Data.SqlClient.SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "@idRetorno";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, crearParametrosCarpeta(carpeta), param);
            return Convert.ToInt32(param.Value);
        }

        /// <summary>
        /// Rewrites every column of the folder with the given id, so fields left unset on carpeta
        /// overwrite the stored values.
        /// </summary>
        public void actualizarCarpeta(PropiedadesLexnet propiedades, LexnetCarpeta carpeta)
        {
            string sql = @"UPDATE LexnetCarpetas SET idPadre = @idPadre, nombre = @nombre, iCodUsu = @iCodUsu, posicion = @posicion, tipo = @tipo where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, crearParametrosCarpeta(carpeta));
        }

        /// <summary>
        /// Changes only the name and leaves the parent, owner, position and type unchanged.
        /// </summary>
        public void renombrarCarpeta(PropiedadesLexnet propiedades, int idCarpeta, string nombre)
        {
            string sql = @"UPDATE LexnetCarpetas SET nombre = @nombre where id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idCarpeta));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Deletes only the row with this id; nothing in this method touches folders that have it
        /// as idPadre.
        /// </summary>
        public void eliminarCarpeta(PropiedadesLexnet propiedades, int idCarpeta)
        {
            string sql = @"delete from LexnetCarpetas where id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idCarpeta));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the folders whose iCodUsu equals propiedades.subusu, in ascending id order, each
        /// mapped by crearInstanciaCarpeta; the list is empty when the user has none.
        /// </summary>
        public List<LexnetCarpeta> obtenerCarpetas(PropiedadesLexnet propiedades)
        {
            string sql = @"SELECT id, idPadre, nombre, iCodUsu, posicion, tipo
                 FROM LexnetCarpetas WHERE iCodUsu = @subusu ORDER BY id ASC ";
            List<string> excluir = new List<string>();
            excluir.Add("id");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), sql, parametros, excluir);
            List<LexnetCarpeta> carpetas = new List<LexnetCarpeta>();
            foreach (DataRow fila in tabla.Rows)
                carpetas.Add(crearInstanciaCarpeta(fila));
            return carpetas;
        }

        /// <summary>
        /// Unboxing casts require id, iCodUsu, posicion and tipo to be non-null int columns and
        /// nombre a non-null string, otherwise an InvalidCastException is thrown; only idPadre may
        /// be NULL.
        /// </summary>
        public LexnetCarpeta crearInstanciaCarpeta(DataRow row)
        {
            LexnetCarpeta carpeta = new LexnetCarpeta();
            carpeta.id = (int)row["id"];
            carpeta.idPadre = FactoriaConexionSqlServer.getNullableInt(row["idPadre"]);
            carpeta.nombre = (string)row["nombre"];
            carpeta.iCodUsu = (int)row["iCodUsu"];
            carpeta.posicion = (int)row["posicion"];
            carpeta.tipo = (int)row["tipo"];
            return carpeta;
        }
    }
}
