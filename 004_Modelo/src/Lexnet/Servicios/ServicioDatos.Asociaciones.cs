/*
 * Stores and reads Lexnet-related data in a company's SQL Server database: file attachments of a
 * case actuation (expimage), links between Lexnet messages and actuations (LexnetAsociacion), the
 * NIG of a case, key/value settings (LexnetConfig) and the lawyers tied to a case. Every method
 * builds a parameterized SQL string plus a list of Parametro, resolves the connection string from
 * propiedades.instancia and propiedades.numEmpresa through
 * ObtenerConfiguracion.getConexionEmpresa, and runs it with FactoriaConexionSqlServer's read or
 * write call. An actuation is keyed by case number, year, actuation date and line; in
 * LexnetAsociacion the same key is stored as dcto, ano, fechaseg and lineaseg. Apart from the
 * static random field, no state is kept between calls.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Lexnet.AccesoServicios;
using Modelo.Lexnet.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Lexnet.Servicios
{
	public partial class ServicioDatos
	{
		#region publico
		/// <summary>
		/// Adds one attachment row for an actuation and a document date, giving it the next free
		/// line number within that actuation and date; the read and the insert are two separate
		/// round trips.
		/// </summary>
		public void crearAdjuntoActuacion(PropiedadesLexnet propiedades, int inumexp, int iyear, DateTime dfechaact, int linea, DateTime fechaDocumento, string nombreFichero, string ruta)
		{
			//Obtenemos el linea mas alto de expimage para esta actuación
			int linea2;
			// MAX over zero rows still returns one row holding NULL, so Rows[0] below always
			// exists.
			string miSQL = "SELECT MAX(linea) as 'maxcodigo' FROM expimage WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaactuacion = @dfechaact AND lineaactu = @linea AND fecha = @fechaDocumento";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			// Only the date part is sent, so any time of day in the caller's values is dropped
			// before matching dfechaactuacion and fecha.
			listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact.Date));
			listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));
			listaParametros.Add(new Parametro(DbType.DateTime, "fechaDocumento", fechaDocumento.Date));

			DataTable dtCodigo = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
			linea2 = (dtCodigo.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dtCodigo.Rows[0]["maxcodigo"]) + 1;

			//Añadimos una fila a la tabla expimage
			miSQL = "INSERT INTO expimage (inumexp, iyear, dfechaactuacion, lineaactu, fecha, linea, imagen, descripcion, fechaFTP, enviar) " +
					"VALUES (@inumexp, @iyear, @dfechaact, @linea, @fechaDocumento, @lineaDocumento, @imagen, @descripcion, @fechaFTP, 0) ";

			// The five key parameters already in the list are reused by the INSERT, so only the
			// new columns are appended here.
			listaParametros.Add(new Parametro(DbType.Int32, "lineaDocumento", linea2));
			// fechaFTP is stamped with the local time of the insert, and enviar is written as the
			// literal 0 in the SQL.
			listaParametros.Add(new Parametro(DbType.DateTime, "fechaFTP", DateTime.Now));
			listaParametros.Add(new Parametro(DbType.String, "imagen", ruta));
			listaParametros.Add(new Parametro(DbType.String, "descripcion", nombreFichero));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// Returns every attachment of the actuation across all document dates, with columns fecha,
		/// linea, imagen, descripcion and tipoRuta.
		/// </summary>
		public DataTable obtenerAdjuntosActuacion(PropiedadesLexnet propiedades, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			string miSQL;

			// The origin table id 2 is formatted into the text rather than bound; the LEFT JOIN
			// keeps attachments that have no PropiedadesAdjun row, giving them a NULL tipoRuta.
			miSQL = string.Format(@"SELECT C.fecha, C.linea, C.imagen, C.descripcion, P.tipoRuta
				FROM expimage C
				left join PropiedadesAdjun P on P.idadjunOrigen = C.idAdjun and P.idTablaOrigen = {0}
				WHERE C.inumexp = @inumexp AND C.iyear = @iyear AND C.dfechaactuacion = @dfechaact AND C.lineaactu = @linea", (short)2);

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact.Date));
			listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// Inserts one link row per call, with no existence check in this method.
		/// </summary>
		public void asociarMensaje(PropiedadesLexnet propiedades, LexnetAsociacion asociacion)
		{
			string miSQL;
			miSQL = "insert into LexnetAsociacion (idLexnet, usuario, origen, dcto, ano, fechaseg, lineaseg) values (@idLexnet, @usuario, @origen, @dcto, @ano, @fechaseg, @lineaseg)";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int64, "idLexnet", asociacion.idLexnet));
			listaParametros.Add(new Parametro(DbType.Int32, "usuario", asociacion.usuario));
			listaParametros.Add(new Parametro(DbType.Int32, "origen", asociacion.origen));
			listaParametros.Add(new Parametro(DbType.Int32, "dcto", asociacion.dcto));
			listaParametros.Add(new Parametro(DbType.Int32, "ano", asociacion.ano));
			listaParametros.Add(new Parametro(DbType.DateTime, "fechaseg", asociacion.fechaseg));
			listaParametros.Add(new Parametro(DbType.Int32, "lineaseg", asociacion.lineaseg));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// usuario is not part of the WHERE clause, so every row matching the message, origin and
		/// actuation is removed whichever user created it.
		/// </summary>
		public void desasociarMensaje(PropiedadesLexnet propiedades, LexnetAsociacion asociacion)
		{
			string miSQL;
			miSQL = "delete from LexnetAsociacion where idLexnet = @idLexnet and dcto = @dcto and ano = @ano and fechaseg = @fechaseg and " +
					"lineaseg = @lineaseg AND origen = @origen";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int64, "idLexnet", asociacion.idLexnet));
			listaParametros.Add(new Parametro(DbType.Int32, "dcto", asociacion.dcto));
			listaParametros.Add(new Parametro(DbType.Int32, "ano", asociacion.ano));
			listaParametros.Add(new Parametro(DbType.DateTime, "fechaseg", asociacion.fechaseg));
			listaParametros.Add(new Parametro(DbType.Int32, "lineaseg", asociacion.lineaseg));
			listaParametros.Add(new Parametro(DbType.Int32, "origen", asociacion.origen));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// DISTINCT over these five columns merges rows that differ only in usuario or origen, and
		/// those two fields are not set on the returned objects.
		/// </summary>
		public List<LexnetAsociacion> obtenerAsociaciones(PropiedadesLexnet propiedades, long idLexnet)
		{
			string miSQL;
			miSQL = "SELECT distinct idLexnet, dcto, ano, fechaseg, lineaseg FROM LexnetAsociacion WHERE idLexnet = @idLexnet ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int64, "idLexnet", idLexnet));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
			List<LexnetAsociacion> listaAsoc = new List<LexnetAsociacion>();
			foreach (DataRow row in dt.Rows)
			{
				LexnetAsociacion asociacion = new LexnetAsociacion();
				// Direct casts require idLexnet to come back as bigint, the int columns as int and
				// fechaseg as a non-NULL datetime.
				asociacion.idLexnet = (long)row["idLexnet"];
				asociacion.dcto = (int)row["dcto"];
				asociacion.ano = (int)row["ano"];
				asociacion.lineaseg = (int)row["lineaseg"];
				asociacion.fechaseg = (DateTime)row["fechaseg"];
				listaAsoc.Add(asociacion);
			}

			return listaAsoc;
		}

		/// <summary>
		/// Returns the ids of the messages linked to one actuation, each id once; the date is sent
		/// as given, time included, so it only matches an identical fechaseg.
		/// </summary>
		public List<long> obtenerMensajesAsociaciadosActuacion(PropiedadesLexnet propiedades, int inumexp, int iyear, DateTime dfechaact, int linea)
		{
			string miSQL;
			miSQL = "SELECT distinct idLexnet FROM LexnetAsociacion WHERE dcto = @inumexp AND ano = @iyear AND fechaseg = @dfechaact AND lineaseg = @linea ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
			listaParametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
			listaParametros.Add(new Parametro(DbType.Int32, "linea", linea));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
			List<long> listaAsoc = new List<long>();
			foreach (DataRow row in dt.Rows)
				listaAsoc.Add((long)row[0]);

			return listaAsoc;
		}

		/// <summary>
		/// Deletes every link of the message, whatever actuation, user or origin it points to.
		/// </summary>
		public void eliminarAsociaciones(PropiedadesLexnet propiedades, long idLexnet)
		{
			string miSQL = "DELETE LexnetAsociacion WHERE idLexnet = @idLexnet ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int64, "idLexnet", idLexnet));

			var res = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// The INNER JOIN with segexp drops links whose actuation row is not found there, so this
		/// list can be shorter than obtenerAsociaciones for the same message.
		/// </summary>
		public List<LexnetAsociacion> obtenerAsociacionesExpediente(PropiedadesLexnet propiedades, long idLexnet)
		{
			//De esta forma obtenemos el número y año del expediente de la asociacion
			string miSQL = @"SELECT distinct L.idLexnet, L.dcto, L.ano, E.expediente, L.lineaseg, L.fechaseg 
								FROM LexnetAsociacion L 

								INNER JOIN segexp S 
								ON L.lineaseg = S.linea 
								AND L.dcto = S.inumexp
								AND L.ano = S.iyear
								and L.fechaseg = S.dfechaact 

								JOIN expedien E 
								ON L.dcto = E.inumexp AND L.ano = E.iyear 
								WHERE L.idLexnet = @idLexnet ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int64, "idLexnet", idLexnet));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
			List<LexnetAsociacion> listaAsoc = new List<LexnetAsociacion>();
			foreach (DataRow row in dt.Rows)
			{
				LexnetAsociacion asociacion = new LexnetAsociacion();
				asociacion.idLexnet = (long)row["idLexnet"];
				asociacion.dcto = (int)row["dcto"];
				asociacion.ano = (int)row["ano"];
				// expediente goes through getNullableInt, unlike the direct casts around it.
				asociacion.expediente = FactoriaConexionSqlServer.getNullableInt(row["expediente"]);
				asociacion.lineaseg = (int)row["lineaseg"];
				asociacion.fechaseg = (DateTime)row["fechaseg"];
				listaAsoc.Add(asociacion);
			}

			return listaAsoc;
		}

		/// <summary>
		/// Writes the NIG to the case and then to its principal court; the two updates are separate
		/// calls.
		/// </summary>
		public void actualizarNigExpediente(PropiedadesLexnet propiedades, int inumexp, int iyear, string nig)
		{
			string miSQL;

			miSQL = "UPDATE expedien SET nig = @nig WHERE inumexp = @inumexp and iyear = @iyear";
			List<Parametro> listaParametros = new List<Parametro> { new Parametro(DbType.String, "nig", nig), new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", iyear) };
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);

			//Actualizamos el nig del juzgado principal
			miSQL = "UPDATE expjuzga SET NIG = @nig WHERE numexp = @inumexp AND iyear = @iyear AND principal = '1'";
			// The same parameter list serves both statements; in expjuzga the case number column
			// is numexp, and only rows with principal = '1' change.
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// Every LexnetConfig method calls this first, passing DummyOtrosModulos applications to
		/// LexnetError.aplicacionNoTienePermisos before any SQL runs.
		/// </summary>
		private void impedirConfigDummy(PropiedadesLexnet propiedades)
		{
			if (propiedades.tipoApli == PropiedadesLexnet.TipoApli.DummyOtrosModulos)
				LexnetError.aplicacionNoTienePermisos(propiedades.tipoApli);
		}

		/// <summary>
		/// Inserts without looking for an existing key; existeConfig lets a caller pick between
		/// this and actualizarConfig.
		/// </summary>
		public void crearConfig(PropiedadesLexnet propiedades, string llave, string valor)
		{
			impedirConfigDummy(propiedades);

			string miSQL;
			miSQL = "INSERT INTO LexnetConfig (llave, valor) VALUES (@llave, @valor)";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.String, "llave", llave));
			listaParametros.Add(new Parametro(DbType.String, "valor", valor));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// If the key does not exist the UPDATE touches no row and nothing is created.
		/// </summary>
		public void actualizarConfig(PropiedadesLexnet propiedades, string llave, string valor)
		{
			impedirConfigDummy(propiedades);

			string miSQL;
			miSQL = "UPDATE LexnetConfig SET valor = @valor WHERE llave = @llave ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.String, "llave", llave));
			listaParametros.Add(new Parametro(DbType.String, "valor", valor));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
		}

		/// <summary>
		/// True when at least one row has the key; an empty result gives false.
		/// </summary>
		public bool existeConfig(PropiedadesLexnet propiedades, string llave)
		{
			impedirConfigDummy(propiedades);

			string miSQL;
			miSQL = "SELECT llave FROM LexnetConfig WHERE llave = @llave ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.String, "llave", llave));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
			return tabla.Rows.Count > 0;
		}

		/// <summary>
		/// Returns null both for a missing key and for a NULL valor; if the key appears more than
		/// once, the first row returned wins.
		/// </summary>
		public string obtenerConfig(PropiedadesLexnet propiedades, string llave)
		{
			impedirConfigDummy(propiedades);

			string miSQL;
			miSQL = "SELECT valor FROM LexnetConfig WHERE llave = @llave ";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.String, "llave", llave));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);
			if (tabla.Rows.Count > 0 && tabla.Rows[0]["valor"] != null && tabla.Rows[0]["valor"] != DBNull.Value)
			{
				return tabla.Rows[0]["valor"].ToString();
			}
			else
			{
				return null;
			}

		}


		/// <summary>
		/// Returns each professional code linked to the case once, or an empty list when there are
		/// none.
		/// </summary>
		public List<int> obtenerAbogadosRelacionados(PropiedadesLexnet propiedades, int inumexp, int iyear)
		{
			List<int> listaAbogados = new List<int>();

			string miSQL = @"SELECT distinct icodpro FROM expropro
								WHERE inumexp = @inumexp and iyear = @iyear";

			List<Parametro> listaParametros = new List<Parametro>();
			listaParametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
			listaParametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

			DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), miSQL, listaParametros);

			foreach (DataRow r in tabla.Rows)
				listaAbogados.Add((int)r[0]);

			return listaAbogados;
		}

		public enum AsociacionAdjuntos
		{
			Todos,
			SoloJustificante,
		}


		/// <summary>
		/// Static, so every ServicioDatos instance shares this single generator, seeded from the
		/// tick count when the class is first initialized.
		/// </summary>
		private static Random random = new Random(Environment.TickCount);
		#endregion

	}
}
