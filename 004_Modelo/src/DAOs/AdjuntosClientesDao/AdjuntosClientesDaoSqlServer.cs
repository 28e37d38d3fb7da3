/*
 * Reads and writes rows of the cliadjun attachment table, plus a few related attachment tables,
 * for one company database chosen by instance and company number. Each method builds SQL text,
 * fills a list of named Parametro values, and passes both to FactoriaConexionSqlServer with the
 * connection string from ObtenerConfiguracion. A row is keyed either by the identity idAdjun or by
 * the trio icodcli, fecha and linea. Create and the date-changing update first call calcularLinea
 * to pick the next linea for the given client and date. Methods that splice a caller-supplied
 * table name into SQL check it with validarNombreTabla first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.AdjuntosClientesDao
{
    public partial class AdjuntosClientesDaoSqlServer
    {
        /// <summary>
        /// Accepts only letters, digits, underscore and dot, so a schema-qualified name like
        /// dbo.cliadjun passes but anything with spaces, quotes or brackets throws
        /// ArgumentException. A null or empty name is let through unchecked.
        /// </summary>
        private static void validarNombreTabla(string tabla)
        {
            if (!string.IsNullOrEmpty(tabla) && !Regex.IsMatch(tabla, @"^[A-Za-z0-9_.]+$"))
                throw new ArgumentException("Nombre de tabla no válido", "tabla");
        }

        private int calcularLinea(string instancia, int numEmpresa, cliadjun documento)
        {
            string strSQL = "SELECT MAX(linea) as 'maxcodigo' FROM cliadjun WHERE icodcli = @icodcli AND fecha = @fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", documento.icodcli));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", documento.fecha));
            DataTable vendedores = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
            return vendedores.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)vendedores.Rows[0]["maxcodigo"] + 1;
        }
        /// <summary>
        /// Maps every persisted field of an attachment to a parameter named as its @ placeholder in
        /// the INSERT and UPDATE statements. Create and the full actualizarAdjuntosClientes both
        /// use it, so renaming a parameter here means renaming it in those SQL strings too.
        /// </summary>
        private List<Parametro> crearParametros(cliadjun adjunto)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", adjunto.icodcli));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", adjunto.fecha));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", adjunto.linea));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaftp", adjunto.fechaftp));
            parametros.Add(new Parametro(System.Data.DbType.String, "descripcion", adjunto.descripcion));
            parametros.Add(new Parametro(System.Data.DbType.String, "imagen", adjunto.imagen));
            parametros.Add(new Parametro(System.Data.DbType.Boolean, "subidocli", adjunto.subidocli));
            parametros.Add(new Parametro(System.Data.DbType.Boolean, "revisado", adjunto.revisado));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "origen", adjunto.origen));
            parametros.Add(new Parametro(System.Data.DbType.Int16, "principal", adjunto.principal));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "lineaorigen", adjunto.lineaorigen));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaorigen", adjunto.fechaorigen));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfactor", adjunto.yearfactor));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "numfacturaor", adjunto.numfacturaor));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusuor", adjunto.codsubusuor));
            parametros.Add(new Parametro(System.Data.DbType.String, "serieor", adjunto.serieor));
            parametros.Add(new Parametro(System.Data.DbType.String, "tipodocumento", adjunto.tipodocumento));
            parametros.Add(new Parametro(System.Data.DbType.String, "fase", adjunto.fase));
            parametros.Add(new Parametro(System.Data.DbType.String, "campo1", adjunto.campo1));
            parametros.Add(new Parametro(System.Data.DbType.String, "campo2", adjunto.campo2));
            parametros.Add(new Parametro(System.Data.DbType.String, "campo3", adjunto.campo3));
            parametros.Add(new Parametro(System.Data.DbType.String, "campo4", adjunto.campo4));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "clasificacion", adjunto.clasificacion));
            parametros.Add(new Parametro(System.Data.DbType.String, "titulo2", adjunto.titulo2));
            parametros.Add(new Parametro(System.Data.DbType.String, "titulo3", adjunto.titulo3));
            parametros.Add(new Parametro(System.Data.DbType.String, "titulo4", adjunto.titulo4));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idprevcobro", adjunto.idprevcobro));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idcarpeta", adjunto.idcarpeta));
            parametros.Add(new Parametro(System.Data.DbType.String, "ubicacion", adjunto.ubicacion));
            return parametros;
        }

		/// <summary>
		/// Inserts the attachment and returns its new identity, which is also stored in
		/// adjunto.idAdjun. The caller's adjunto.linea is overwritten before the insert, so any
		/// linea already set on it is ignored.
		/// </summary>
		public int Create(string instancia, int numEmpresa, cliadjun adjunto)
		{
            adjunto.linea = calcularLinea(instancia, numEmpresa, adjunto);
            // The trailing SET assigns SCOPE_IDENTITY(), the identity generated by this INSERT in
            // the current scope, to the output parameter declared below.
            string strSQL = $@"INSERT INTO cliadjun 
						(icodcli, fecha, linea, fechaftp, 
						descripcion, imagen, subidocli, revisado, origen, principal, 
						lineaorigen,fechaorigen,
						yearfactor, numfacturaor, codsubusuor, serieor,
						campo1, campo2, campo3, campo4, clasificacion,
						titulo2, titulo3, titulo4, tipodocumento, fase, idprevcobro, idcarpeta, ubicacion) 
						VALUES 
						(@icodcli, @fecha, @linea, @fechaftp, 
						@descripcion, @imagen, @subidocli, @revisado, @origen, @principal, 
						@lineaorigen,@fechaorigen,
						@yearfactor, @numfacturaor, @codsubusuor, @serieor,
						@campo1, @campo2, @campo3, @campo4, @clasificacion,
						@titulo2, @titulo3, @titulo4, @tipodocumento, @fase, @idprevcobro, @idcarpeta, @ubicacion) SET @idRetorno = SCOPE_IDENTITY()";

            // The output parameter is passed to the write call separately from the ordinary
            // parameters, and its value is read back once the call returns.
            System.Data.SqlClient.SqlParameter retorno = new System.Data.SqlClient.SqlParameter();
			retorno.DbType = System.Data.DbType.Int32;
			retorno.ParameterName = "@idRetorno";
			retorno.Value = 0;
			retorno.Direction = System.Data.ParameterDirection.Output;

			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, crearParametros(adjunto), retorno);
            adjunto.idAdjun = Convert.ToInt32(retorno.Value);
			return adjunto.idAdjun;
        }

        /// <summary>
        /// Looks up one attachment by its composite key. The left join keeps attachments that have
        /// no PropiedadesAdjun row, and COALESCE makes seleccionado and publicarweb come back false
        /// instead of NULL for them.
        /// </summary>
        public cliadjun Find(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha)
		{
			// The property columns go in through placeholder {0} and the table-origin filter value
			// through {1}. P.idadjun is aliased as idPropAdjun to keep it apart from C's own
			// idAdjun column.
			string strSQL = string.Format(@"SELECT C.*, {0}
								FROM cliadjun C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
								WHERE icodcli = @icodcli AND linea = @linea AND fecha = @fecha",
								@"P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ", 5);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
			parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));

            System.Data.DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);

            // Only the first row is mapped. A missing attachment gives null, not an exception.
            if (tabla.Rows.Count > 0)
			{
				System.Data.DataRow row = tabla.Rows[0];
				cliadjun documento = cliadjun.FromDataRow(row);
				return documento;
			}
			else
				return null;
		}

        /// <summary>
        /// Same query and mapping as the composite-key Find, but it selects by the identity column
        /// idAdjun.
        /// </summary>
        public cliadjun Find(string instancia, int numEmpresa, int idAdjun)
		{
			string strSQL = string.Format(@"SELECT C.*, {0}
								FROM cliadjun C
								left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {1}
								WHERE C.idAdjun = @idAdjun",
								@"P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ", 5);

			List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAdjun", idAdjun));

            System.Data.DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);

            if (tabla.Rows.Count > 0)
			{
				System.Data.DataRow row = tabla.Rows[0];
				cliadjun documento = cliadjun.FromDataRow(row);
				return documento;
			}
			else
				return null;
		}

        /// <summary>
        /// Tells whether the client has any attachments that came from the given origin row,
        /// counting only those that also match a row in the caller-named table on icodcli, dfecha
        /// and linea. Passing fecha.Date drops the time part, so only the day is compared.
        /// </summary>
        public bool tieneAdjuntosdePrevias(string instancia, int numEmpresa, int codigo, int origen, DateTime fecha, int linea, string tabla, int? inumexp = null, int? iyear = null)
        {
            validarNombreTabla(tabla);
            string strSQL = string.Format(@"SELECT count(*)
								FROM cliadjun c INNER JOIN {0} p ON c.icodcli = p.icodcli AND c.fechaorigen = p.dfecha AND c.lineaorigen = p.linea
								where c.origen = @origen and c.icodcli = @codigo and c.fechaorigen = @fecha and c.lineaorigen=@linea", tabla);

            // Comparisons on nullable ints are false when either side is null, so the expedient
            // filter is appended only when both inumexp and iyear are given and positive. Their
            // parameters are still added below in every case.
            if (inumexp > 0 && iyear > 0)
                strSQL += " and p.inumexprelacionado = @inumexp and p.iyearrelacionado = @iyear";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha.Date));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));

            int resultado = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros));

            // Any count of one or more counts as having attachments.
            if (resultado > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the rows tieneAdjuntosdePrevias would count, with every cliadjun column plus
        /// imagen repeated as nombre. The left-joined properties add tipoRuta, which stays NULL
        /// where no property row exists.
        /// </summary>
        public System.Data.DataTable obtenerAdjuntosPrevias(string instancia, int numEmpresa, int codigo, int origen, DateTime fecha, int linea, string tabla, int? inumexp = null, int? iyear = null)
        {
            validarNombreTabla(tabla);
            // The table name fills {0} and the property-origin filter value fills {1}. The join to
            // the caller's table limits results to attachments whose origin row still exists
            // there.
            string strSQL = string.Format(@"SELECT C.*, C.imagen as nombre, Pr.tipoRuta
								FROM cliadjun C INNER JOIN {0} p ON c.icodcli = p.icodcli AND c.fechaorigen = p.dfecha AND c.lineaorigen = p.linea
								left join PropiedadesAdjun Pr on Pr.idadjunOrigen = C.idAdjun and Pr.idTablaOrigen = {1}
								where c.origen = @origen and c.icodcli = @codigo and c.fechaorigen = @fecha and c.lineaorigen = @linea ", tabla, 5);

            if (inumexp > 0 && iyear > 0)
                strSQL += " and p.inumexprelacionado = @inumexp and p.iyearrelacionado = @iyear";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha.Date));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyear", iyear));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
        }

        /// <summary>
        /// Deletes every attachment of the client that came from the given origin row. Unlike the
        /// two queries above, it doesn't join any other table, and fecha is again reduced to its
        /// date.
        /// </summary>
        public void eliminarAdjuntosPrevias(string instancia, int numEmpresa, int codigo, int origen, DateTime fecha, int linea)
        {
            string strSQL = @"DELETE cliadjun where icodcli = @codigo and fechaorigen = @fecha and lineaorigen = @linea and origen = @origen";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha.Date));
            FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
        }

        /// <summary>
        /// Replaces only the file name stored in Imagen for the attachment with this composite key.
        /// The other columns stay as they are.
        /// </summary>
        public void actualizarAdjuntosClientes(
			string instancia, 
			int numEmpresa, 
			int icodcli, 
			int linea, 
			DateTime fecha,
            string imagen)
		{
			string strSQL = @"UPDATE cliadjun SET Imagen = @imagen WHERE icodcli = @icodcli AND linea = @linea AND fecha = @fecha";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
			parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
			parametros.Add(new Parametro(System.Data.DbType.String, "imagen", imagen));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
		}

        /// <summary>
        /// Rewrites the editable columns of an existing attachment from documento, found by its
        /// key. Passing a different nuevaFecha moves it to that date under a newly computed line.
        /// </summary>
        public void actualizarAdjuntosClientes(
            string instancia,
            int numEmpresa,
            cliadjun documento,
			DateTime? nuevaFecha = null)
        {
            // Imagen is written only when documento.imagen has text, so an empty or null name
            // keeps the stored file name.
            string strSQL = string.Format(@"UPDATE cliadjun SET descripcion = @descripcion,
								tipodocumento = @tipodocumento, fase = @fase, campo1 = @campo1, campo2 = @campo2, 
								campo3 = @campo3, campo4 = @campo4, clasificacion = @clasificacion, fechaftp = @fechaftp, ubicacion = @ubicacion,
								titulo2 = @titulo2, titulo3 = @titulo3, titulo4 = @titulo4{0}, idcarpeta = @idcarpeta,
								codsubusuor = @codsubusuor, yearfactor = @yearfactor, numfacturaor = @numfacturaor, serieor = @serieor, origen = @origen",
                                !string.IsNullOrEmpty(documento.imagen) ? ", imagen = @imagen" : "");
			
			// The old key is saved before documento can be changed. The WHERE clause needs the
			// row's current fecha and linea, while crearParametros below reads the new ones.
			int linea = documento.linea; 
			DateTime fecha = documento.fecha;
			
			if (nuevaFecha.HasValue && nuevaFecha.Value != documento.fecha)
			{
				strSQL += ", fecha = @fecha, linea = @linea ";
				documento.fecha = nuevaFecha.Value;
				documento.linea = calcularLinea(instancia, numEmpresa, documento);
			}

			strSQL += " WHERE icodcli = @icodcli AND linea = @lineaAnterior AND fecha = @fechaAnterior";
            List<Parametro> parametros = crearParametros(documento);
            parametros.Add(new Parametro(System.Data.DbType.Int32, "lineaAnterior", linea));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaAnterior", fecha));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
        }

        /// <summary>
        /// Updates the name, location and title of an attachment stored in one of several tables.
        /// tabla decides the target columns and key columns. All nine parameters are always sent,
        /// and each statement uses only the ones it names.
        /// </summary>
        public void actualizarAdjuntoClientes(
                    string instancia,
                    int numEmpresa,
                    string tabla,
                    int codcliente,
                    int linea,
                    DateTime fecha,
                    string nombre,
                    string ubicacion,
                    string titulo,
                    string titulo2,
                    string titulo3,
                    string titulo4)
        {
            validarNombreTabla(tabla);
            string strSQL = $"UPDATE {tabla} SET ";
            string where = " WHERE ";

            // cliVenAdj has no client column of its own. The statement is replaced by an UPDATE
            // through a join to clivencimientos, which filters on that table's icodcli plus fecha,
            // and linea is not used.
            if (tabla == "cliVenAdj")
            {
                strSQL = @"UPDATE A SET adjunto = @imagen, ubicacion = @ubicacion, descripcion = @descripcion FROM cliVenAdj A LEFT JOIN clivencimientos B on A.idcliven = B.id";
                where += "B.icodcli = @icodcli AND fecha = @fecha";
            }
            else if (Array.IndexOf(new string[] { "opordcto", "oporcuentasdcto", "clidcto" }, tabla) >= 0) {
                // The document tables hold the name in nombrecarta and the title in titulo, and
                // they have no location column. opordcto keys on linea, while the other two key on
                // lineadcto, and all three key on fechadcto.
                strSQL += "nombrecarta = @imagen, titulo = @descripcion";
                if(tabla != "opordcto")
                {
                    where += "icodcli = @icodcli AND lineadcto = @linea AND fechadcto = @fecha";
                }
                else
                {
                    where += "icodcli = @icodcli AND linea = @linea AND fechadcto = @fecha";
                }
            }
            else if (Array.IndexOf(new string[] { "cliadjun","cliimage","oporadjun","oporcuentasadjun"}, tabla) >= 0)
            {
                // The plain attachment tables share column names with cliadjun and key on icodcli,
                // linea and fecha.
                strSQL += "imagen = @imagen, ubicacion = @ubicacion, descripcion = @descripcion";
                where += "icodcli = @icodcli AND linea = @linea AND fecha = @fecha";
            }            
            else if (tabla == "docs")
            {
                // docs keeps the file path in ruta and is matched by client and fechaAlta only, so
                // every docs row of that client with that timestamp is updated.
                strSQL += "ruta = @imagen, titulo = @descripcion";
                where += "icodcli = @icodcli AND fechaAlta = @fecha";
            }

            // Only these three tables get the extra titles. This runs after the branch above, so
            // the clause is appended to the SET list before the WHERE text.
            if (Array.IndexOf(new string[] { "clidcto", "cliadjun", "cliimage" }, tabla) >= 0)
            {
                strSQL += ", titulo2 = @titulo2, titulo3 = @titulo3, titulo4 = @titulo4";
            }                       

            // The WHERE text is kept separate until now so the optional title columns can be added
            // to SET first.
            strSQL += where;

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", codcliente));            
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.String, "imagen", nombre));
            parametros.Add(new Parametro(System.Data.DbType.String, "ubicacion", ubicacion));
            parametros.Add(new Parametro(System.Data.DbType.String, "descripcion", titulo));
            parametros.Add(new Parametro(System.Data.DbType.String, "titulo2", titulo2));
            parametros.Add(new Parametro(System.Data.DbType.String, "titulo3", titulo3));
            parametros.Add(new Parametro(System.Data.DbType.String, "titulo4", titulo4));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
        }

        /// <summary>
        /// Deletes the single attachment identified by client, line and date. Other attachments
        /// that point to it through the origin columns are not touched.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha)
		{
			string strSQL = @"DELETE cliadjun WHERE icodcli = @icodcli AND linea = @linea AND fecha = @fecha";

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(System.Data.DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
			parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), strSQL, parametros);
		}
	}
}
