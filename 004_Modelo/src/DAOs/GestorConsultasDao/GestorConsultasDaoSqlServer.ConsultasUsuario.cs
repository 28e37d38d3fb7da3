/*
 * Reads and writes saved queries in SQL Server. The consulta table holds each query's definition,
 * and consultausuario holds one user's own position (orden) and folder (idcarpeta) for a query.
 * Every call runs against the common-table connection of the given instancia through
 * FactoriaConexionSqlServer. Read methods build SQL text with named Parametro values, run it, and
 * pass each returned row to crearInstanciaConsulta, so every select that feeds that mapper must
 * expose all the columns it reads. Write methods insert or update consultausuario rows and shift
 * orden values in bulk for one user.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;

namespace Modelo.DAOs.GestorConsultasDao
{
	public partial class GestorConsultasDaoSqlServer
	{
        /// <summary>
        /// Returns the queries with tipoconsulta 1 for one gestor type, either the user's own or
        /// those plus the ones with no owner. The left join keeps queries the user has no
        /// consultausuario row for, so they still come back with orden 0 and the query's own
        /// folder. No order by is applied, so the rows arrive in whatever order the database
        /// returns them.
        /// </summary>
        public List<Entidades.consulta> obtenerConsultasSalvadas(string instancia, int codusu, int idTipoGestor, bool incluirGenerales)
        {
            List<Entidades.consulta> lista = new List<Entidades.consulta>();

            // The join condition, not the where clause, filters consultausuario by @codusu, so
            // another user's row never replaces this user's orden or idcarpeta. Example: a general
            // query with idcarpeta 4 that this user filed under folder 7 comes back with idcarpeta
            // 7 and the user's orden. Without a user row it keeps 4 and orden 0.
            string consulta = @"select idtipogestor, consulta.guidConsulta, consulta.idconsulta, nombre, consulta.Codusu, fechaconsulta, tipoconsulta, operacion,
						campoOrdenacion, basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, 
						isnull(consultausuario.orden, 0) as orden,  
						isnull(consultausuario.idcarpeta, consulta.idcarpeta) as idcarpeta,  
						operacionAnterior, basedatosAnterior, campoFechaAnterior, desdeAnterior, hastaAnterior, mantenerFechaAnterior, columnaOrden, tipoOrden, idgrupo, desestimarAnno,desde2,hasta2, paneles, anchoH, anchoV, empresas, maximo, 
						favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs, objetivoConsulta,
						etiquetaIndicador1, etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4
						from consulta left outer join consultausuario on consulta.idconsulta = consultausuario.idconsulta and consultausuario.codusu = @codusu where idtipogestor = @idtipogestor and tipoconsulta = 1 and ";

            // The base text ends with "and ", so exactly one of these branches has to complete the
            // where clause. Rows with a null Codusu are the shared ones that incluirGenerales
            // adds.
            if (incluirGenerales)
                consulta += "(consulta.Codusu = @codusu or consulta.Codusu is null ) ";
            else
                consulta += "consulta.Codusu = @codusu ";


            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.Int32, "Codusu", codusu));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idtipogestor", idTipoGestor));

            // The DataTable is fully filled before mapping starts, so no reader stays open while
            // the entities are built.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                                consulta, 
                                                                                lstParametrosSql);

            // A NULL in any column that crearInstanciaConsulta casts directly makes the whole call
            // fail with a cast exception rather than skip the row.
            foreach (DataRow row in tabla.Rows)
                lista.Add(crearInstanciaConsulta(row));

            return lista;
        }


        /// <summary>
        /// Returns only the user's own queries of the historico type in gestor type 1. Shared
        /// queries with a null Codusu are never included.
        /// </summary>
        public List<Entidades.consulta> obtenerConsultasHistoAgrupado(string instancia, int codusu)
        {
            List<Entidades.consulta> lista = new List<Entidades.consulta>();

            // The where clause is appended straight onto consultaUsuarios, so that text must end
            // where a where clause can follow. The tipoconsulta value comes from the enum, not
            // from the caller, so formatting it into the text adds no caller input.
            string consulta = consultaUsuarios + string.Format("where consulta.idtipogestor = 1 and consulta.Codusu = @codusu and consulta.tipoconsulta = {0}", (int)Perfil.tipoConsulta.TIPO_HISTORICO);
            
            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.Int32, "Codusu", codusu));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                                consulta, 
                                                                                lstParametrosSql);

            foreach (DataRow row in tabla.Rows)
                lista.Add(crearInstanciaConsulta(row));

            return lista;
        }

        /// <summary>
        /// Returns the queries that hold a visible position for the user, sorted by it. Because of
        /// isnull(..., 0) &gt; 0, a query with no consultausuario row, or one with orden 0, is left
        /// out. Example: user rows with orden 3, 0 and 1 yield only the queries at 1 and 3, in that
        /// order.
        /// </summary>
        public List<Entidades.consulta> obtenerConsultasActivas(string instancia, int codusu, int idTipoGestor, bool incluirGenerales)
        {
            List<Entidades.consulta> lista = new List<Entidades.consulta>();

            string consulta = @"select idtipogestor, consulta.guidConsulta, consulta.idconsulta, nombre, consulta.Codusu, fechaconsulta, tipoconsulta, operacion,
						campoOrdenacion, basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, 
						isnull(consultausuario.orden, 0) as orden,  
						isnull(consultausuario.idcarpeta, consulta.idcarpeta) as idcarpeta,  
						operacionAnterior, basedatosAnterior, campoFechaAnterior, desdeAnterior, hastaAnterior, mantenerFechaAnterior, columnaOrden, tipoOrden, idgrupo, desestimarAnno,desde2,hasta2, paneles, anchoH, anchoV, empresas, maximo, 
						favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs, objetivoConsulta,
						etiquetaIndicador1, etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4
						from consulta left outer join consultausuario on consulta.idconsulta = consultausuario.idconsulta and consultausuario.codusu = @codusu where idtipogestor = @idtipogestor and isnull(consultausuario.orden, 0) > 0 and tipoconsulta <> 1000 and ";

            // Both branches end in a space so that the order by appended next stays a separate SQL
            // token.
            if (incluirGenerales)
                consulta += "(consulta.Codusu = @codusu or consulta.Codusu is null ) ";
            else
                consulta += "consulta.Codusu = @codusu ";

            // orden here is the alias from the select list, so the sort uses the isnull-resolved
            // value.
            consulta += "order by orden";

            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.Int32, "Codusu", codusu));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idtipogestor", idTipoGestor));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                                consulta, 
                                                                                lstParametrosSql);

            foreach (DataRow row in tabla.Rows)
                lista.Add(crearInstanciaConsulta(row));

            return lista;
        }

        /// <summary>
        /// Passes no filters, so ObtenerListaConsultas sends consultaSinUsuario unchanged with no
        /// where clause and no parameters.
        /// </summary>
        public List<Entidades.consulta> obtenerConsultas(string instancia)
        {
            return ObtenerListaConsultas(instancia, consultaSinUsuario);
        }

        public List<Entidades.consulta> obtenerConsultas(string instancia, int idTipoGestor)
        {
            return ObtenerListaConsultas(instancia, 
                                         consultaSinUsuario, 
                                         new Parametro(DbType.Int32, "idtipogestor", idTipoGestor));
        }

        /// <summary>
        /// Matches nombre, Codusu and idtipogestor exactly, joined with and. FirstOrDefault gives
        /// null when nothing matches. When several rows match, it takes the first the database
        /// returns, since no order is set.
        /// </summary>
        public Entidades.consulta BuscarConsultaPorNombre(string instancia, string nombre, int codusu, int idTipoGestor)
        {
            return ObtenerListaConsultas(instancia,
                                         consultaSinUsuario,
                                         new Parametro(DbType.String, "nombre", nombre),
                                         new Parametro(DbType.Int32, "Codusu", codusu),
                                         new Parametro(DbType.Int32, "idtipogestor", idTipoGestor)).FirstOrDefault();
        }

        /// <summary>
        /// Filters the gestor type to queries whose tipoconsulta is the alert type. The parameter
        /// name doubles as the column name, which is how ObtenerListaConsultas builds each
        /// condition.
        /// </summary>
        public List<Entidades.consulta> ObtenerConsultasSugerencia(string instancia, int idTipoGestor)
        {
            return ObtenerListaConsultas(instancia, 
                                         consultaSinUsuario, 
                                         new Parametro(DbType.Int32, "idtipogestor", idTipoGestor),
                                         new Parametro(DbType.Int32, "tipoconsulta", 
                                         (int)Perfil.tipoConsulta.TIPO_ALERTA));
        }

        /// <summary>
        /// Builds one equality condition per Parametro and appends a single where clause to
        /// consultaSql. consultaSql must therefore not already contain a where clause, and each
        /// parameter name must also be a column name. With no filters, the parameter list stays
        /// null and the SQL runs as given.
        /// </summary>
        private List<Entidades.consulta> ObtenerListaConsultas(
            string instancia, 
            string consultaSql, 
            params Parametro[] valoresFiltros)
        {
            List<Entidades.consulta> lista = new List<Entidades.consulta>();
            string consulta = consultaSql;
            List<Parametro> lstParametrosSql = null;

            if (valoresFiltros != null && valoresFiltros.Length > 0)
            {
                // Any leading @ is stripped so the same name serves as column and as placeholder.
                // Example: a Parametro named "@nombre" gives "nombre = @nombre", and one named
                // "idtipogestor" gives "idtipogestor = @idtipogestor".
                var condiciones = valoresFiltros.Select(x => $"{x.nombre.Replace("@", "")} = @{x.nombre.Replace("@", "")}")
                    .ToArray();
                // Example: filters idtipogestor and tipoconsulta produce "... where idtipogestor =
                // @idtipogestor and tipoconsulta = @tipoconsulta".
                consulta = $"{consulta} where {string.Join(" and ", condiciones)}";
                lstParametrosSql = new List<Parametro>();
                lstParametrosSql.AddRange(valoresFiltros);
            }

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                                consulta, 
                                                                                lstParametrosSql);

            foreach (DataRow row in tabla.Rows)
                lista.Add(crearInstanciaConsulta(row));

            return lista;
        }


		/// <summary>
		/// Returns queries of tipoconsulta 1 for one gestor type, split by the generales flag. With
		/// generales set, it returns rows with no owner or with favorito = 1; that branch puts no
		/// condition on Codusu. Otherwise it returns the user's own rows whose favorito is null or
		/// 0.
		/// </summary>
		public List<Entidades.consulta> obtenerConsultasFavoritas(string instancia, int idTipoGestor, int codusu, bool generales)
		{
			List<Entidades.consulta> lista = new List<Entidades.consulta>();

			// The extra left join to gestorcarpeta uses the same isnull-resolved folder as the
			// select list, so it follows the user's folder when one exists. No gestorcarpeta
			// columns are selected. Columns are read by name, so their order here can differ from
			// the other selects.
			string consulta = @"select consulta.idtipogestor, consulta.guidConsulta, consulta.idconsulta, consulta.nombre, consulta.Codusu, fechaconsulta, tipoconsulta, operacion, isnull(consultausuario.orden, 0) as orden,  isnull(consultausuario.idcarpeta, consulta.idcarpeta) as idcarpeta,  campoOrdenacion, basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, operacionAnterior, basedatosAnterior, campoFechaAnterior, desdeAnterior, hastaAnterior, mantenerFechaAnterior, columnaOrden, tipoOrden, idgrupo, desestimarAnno,desde2,hasta2, paneles, anchoH, anchoV, empresas, maximo, favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs, objetivoConsulta, etiquetaIndicador1, etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4 from consulta left outer join consultausuario on consulta.idconsulta = consultausuario.idconsulta and consultausuario.codusu = @codusu left outer join gestorcarpeta on gestorcarpeta.idcarpeta = isnull(consultausuario.idcarpeta, consulta.idcarpeta) where consulta.idtipogestor = @idtipogestor and tipoconsulta = 1 and ";

			// As in the other readers, the base text ends with "and ", so one branch must always
			// be appended.
			if (generales)
				consulta += "(consulta.Codusu is null or consulta.favorito = 1) ";
			else
				consulta += "consulta.Codusu = @codusu  and (consulta.favorito is null or consulta.favorito = 0)";

            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.Int32, "codusu", codusu));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idtipogestor", idTipoGestor));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                                consulta, 
                                                                                lstParametrosSql);

            foreach (DataRow row in tabla.Rows)
                lista.Add(crearInstanciaConsulta(row));

            return lista;
		}
            
        /// <summary>
        /// Maps one row to a consulta entity by column name. Columns read with a plain cast
        /// (idtipogestor, idconsulta, nombre, fechaconsulta, orden, tipoconsulta, operacion,
        /// verVistaPreviaDocs) must be non-NULL, or the cast throws. The others go through the
        /// getNullable helpers. The selects in this file supply orden through isnull(..., 0) for
        /// this reason.
        /// </summary>
        private Modelo.Entidades.consulta crearInstanciaConsulta(DataRow row)
        {
            Modelo.Entidades.consulta c = new Modelo.Entidades.consulta();
            c.idtipogestor = (int)row["idtipogestor"];
            c.guidConsulta = FactoriaConexionSqlServer.getNullableString(row["guidConsulta"]);
            c.idconsulta = (int)row["idconsulta"];
            c.nombre = (string)row["nombre"];
            c.fechaconsulta = (DateTime)row["fechaconsulta"];
            c.Codusu = FactoriaConexionSqlServer.getNullableInt(row["Codusu"]);
            c.orden = (int)row["orden"];
            c.tipoconsulta = (int)row["tipoconsulta"];
            c.operacion = (int)row["operacion"];
            c.campoFecha = FactoriaConexionSqlServer.getNullableString(row["campoFecha"]);
            c.basedatos = FactoriaConexionSqlServer.getNullableString(row["basedatos"]);
            c.campoOrdenacion = FactoriaConexionSqlServer.getNullableString(row["campoOrdenacion"]);
            c.idcarpeta = FactoriaConexionSqlServer.getNullableInt(row["idcarpeta"]);
            // desde is read here but may be replaced below: a value in year 1900, whatever its
            // month or day, becomes 1 January of the current year.
            c.desde = FactoriaConexionSqlServer.getNullableDateTime(row["desde"]);
            c.hasta = FactoriaConexionSqlServer.getNullableDateTime(row["hasta"]);
            c.mantenerFecha = FactoriaConexionSqlServer.getNullableInt(row["mantenerFecha"]);
            c.periodo = FactoriaConexionSqlServer.getNullableInt(row["periodo"]);
            c.desde2 = FactoriaConexionSqlServer.getNullableDateTime(row["desde2"]);
            c.hasta2 = FactoriaConexionSqlServer.getNullableDateTime(row["hasta2"]);
            c.desdeAnterior = FactoriaConexionSqlServer.getNullableDateTime(row["desdeAnterior"]);
            c.hastaAnterior = FactoriaConexionSqlServer.getNullableDateTime(row["hastaAnterior"]);
            c.mantenerFechaAnterior = FactoriaConexionSqlServer.getNullableInt(row["mantenerFechaAnterior"]);
            c.campoFechaAnterior = FactoriaConexionSqlServer.getNullableString(row["campoFechaAnterior"]);
            c.basedatosAnterior = FactoriaConexionSqlServer.getNullableString(row["basedatosAnterior"]);
            c.operacionAnterior = FactoriaConexionSqlServer.getNullableInt(row["operacionAnterior"]);
            c.columnaOrden = FactoriaConexionSqlServer.getNullableString(row["columnaOrden"]);
            c.tipoOrden = FactoriaConexionSqlServer.getNullableInt(row["tipoOrden"]);
            c.paneles = FactoriaConexionSqlServer.getNullableInt(row["paneles"]);
            c.anchoH = FactoriaConexionSqlServer.getNullableInt(row["anchoH"]);
            c.anchoV = FactoriaConexionSqlServer.getNullableInt(row["anchoV"]);
            c.empresas = FactoriaConexionSqlServer.getNullableString(row["empresas"]);
            c.maximo = FactoriaConexionSqlServer.getNullableInt(row["maximo"]);
            c.favorito = FactoriaConexionSqlServer.getNullableBool(row["favorito"]);
            c.modoConsultaLlamada = FactoriaConexionSqlServer.getNullableBool(row["modoConsultaLlamada"]);
            // This is a direct Boolean cast, so verVistaPreviaDocs must never be NULL in any
            // select that feeds this mapper.
            c.VerVistaPreviaDocs = (Boolean)row["verVistaPreviaDocs"];
            
            //01/1900 --> 01/Año Actual; 12/1900 --> ahora
            if (c.desde != null && c.desde.Value.Year == 1900)
                c.desde = new DateTime(DateTime.Now.Year, 1, 1);
            // Only the year is tested, so the stored month and day are ignored. Example: a hasta
            // of 30 June 2050 becomes 31 December of the current year at midnight. A hasta in 1900
            // becomes the current date and time, including the clock part. Callers therefore
            // receive concrete dates instead of the 1900 and 2050 marker years.
            if (c.hasta != null)
            {
                if (c.hasta.Value.Year == 1900)
                    c.hasta = DateTime.Now;
                else if (c.hasta.Value.Year == 2050)
                    c.hasta = new DateTime(DateTime.Now.Year, 12, 31);
            }
            
            // These fields are read after the date adjustment. Their position does not matter,
            // because none of them depends on desde or hasta.
            c.idgrupo = FactoriaConexionSqlServer.getNullableInt(row["idgrupo"]);
            c.desestimarAnno = FactoriaConexionSqlServer.getNullableInt(row["desestimarAnno"]);
            c.idCuadroMandos = FactoriaConexionSqlServer.getNullableInt(row["idCuadroMandos"]);
            c.ObjetivoConsulta = FactoriaConexionSqlServer.getNullableString(row["objetivoConsulta"]);
            c.EtiquetaIndicador1 = FactoriaConexionSqlServer.getNullableString(row["etiquetaIndicador1"]);
            c.EtiquetaIndicador2 = FactoriaConexionSqlServer.getNullableString(row["etiquetaIndicador2"]);
            c.EtiquetaIndicador3 = FactoriaConexionSqlServer.getNullableString(row["etiquetaIndicador3"]);
            c.EtiquetaIndicador4 = FactoriaConexionSqlServer.getNullableString(row["etiquetaIndicador4"]);

            return c;
        }

        /// <summary>
        /// Returns the highest idconsulta owned by codusu, or the highest among shared queries when
        /// codusu is null.
        /// </summary>
        public int buscarUltimaConsulta(string instancia, int? codusu, int idTipoGestor)
        {
            string consulta = "select max(idconsulta) as idconsulta from consulta where ";            

            // A null codusu needs "is null", because "Codusu = @Codusu" with a NULL value matches
            // no row under SQL comparison rules.
            if (codusu != null)
                consulta += "Codusu = @Codusu";
            else
                consulta += "Codusu is null";

            List<Parametro> lstParametrosSql = new List<Parametro>();
            // The parameter is added even in the "is null" branch. There the SQL text does not
            // reference it and it carries a null value.
            lstParametrosSql.Add(new Parametro(DbType.Int32, "Codusu", codusu));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                                consulta, 
                                                                                lstParametrosSql);

            //Si se ha encontrado alguna consulta se devuelve su valor de la columna idconsulta
            if (tabla.Rows.Count > 0)
            {
                return (int)tabla.Rows[0]["idconsulta"];
            }
            else
                throw new InstanceNotFoundException("codusu" + codusu);

        }

        /// <summary>
        /// Inserts the user's own row for a query, keyed by idConsulta and Codusu. A null idcarpeta
        /// is sent as a NULL parameter value. The return value is whatever
        /// ejecutarConsultaEscritura reports for the insert.
        /// </summary>
        public int crearConsultaUsuario(string instancia, int idConsulta, string guidConsulta, int codusu, int orden, int? idcarpeta)
        {
            string consulta = "insert into consultausuario (guidConsulta, idConsulta, Codusu, orden, idcarpeta) values(@guidConsulta, @idConsulta, @Codusu, @orden, @idcarpeta)";

            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.String, "guidConsulta", guidConsulta));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idConsulta", idConsulta));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "Codusu", codusu));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "orden", orden));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));


            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                      consulta, 
                                                                      lstParametrosSql);
        }

        /// <summary>
        /// Updates the row with the same idConsulta and Codusu key that crearConsultaUsuario
        /// inserts and buscarConsultaUsuario reads. guidConsulta is overwritten rather than
        /// matched. When no row has that key, nothing changes.
        /// </summary>
        public int actualizarConsultaUsuario(string instancia, int idConsulta, string guidConsulta, int codusu, int orden, int? idcarpeta)
        {
            string consulta = "update consultausuario set orden = @orden, idcarpeta = @idcarpeta, guidConsulta = @guidConsulta where idConsulta = @idConsulta and Codusu = @Codusu";
            
            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.String, "guidConsulta", guidConsulta));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idConsulta", idConsulta));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "Codusu", codusu));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "orden", orden));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));


            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                       consulta, 
                                                                       lstParametrosSql);
        }

        /// <summary>
        /// Returns a partial entity holding only the key fields, orden and idcarpeta, or null when
        /// the user has no row for idConsulta. guidConsulta is copied from the argument, not from
        /// the row, and the lookup ignores it. Only the first returned row is used.
        /// </summary>
        public Entidades.consulta buscarConsultaUsuario(string instancia, int idConsulta, string guidConsulta, int codusu)
        {
            string consulta = "select idConsulta, guidConsulta, Codusu, orden, idcarpeta from consultausuario where idConsulta = @idConsulta and Codusu = @Codusu";
        
            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idConsulta", idConsulta));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "Codusu", codusu));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                                                consulta, 
                                                                                lstParametrosSql);

            if (tabla.Rows.Count > 0)
            {
                Modelo.Entidades.consulta c = new Modelo.Entidades.consulta();
                c.idconsulta = idConsulta;
                c.guidConsulta = guidConsulta;
                c.Codusu = codusu;
                int? orden = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["orden"]);
                // A NULL orden becomes 0, the same value the list readers produce through isnull.
                c.orden = orden != null ? orden.Value : 0;
                c.idcarpeta = FactoriaConexionSqlServer.getNullableInt(tabla.Rows[0]["idcarpeta"]);

                return c;
            }
            else
                return null;
        }

        /// <summary>
        /// Adds 1 to every positioned (orden &gt;= 1) consultausuario row of this user in the given
        /// gestor type, except queries whose tipoconsulta is 2, 3 or 5. Example: positions 1, 2, 3
        /// become 2, 3, 4, leaving position 1 unused. Rows with orden 0 stay where they are.
        /// </summary>
        public void incrementarOrdenConsultasUsuario(string instancia, int idtipogestor, int codusu)
        {
            string consulta = @"UPDATE CU
								SET orden = CU.orden + 1
								FROM consultausuario CU
								JOIN consulta C ON CU.idconsulta = C.idconsulta
								WHERE C.tipoconsulta NOT IN (2, 3, 5) AND CU.orden >= 1
									AND C.idtipogestor = @idtipogestor and CU.Codusu = @codusu";

            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idtipogestor", idtipogestor));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "codusu", codusu));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), 
                                                               consulta, 
                                                               lstParametrosSql);
        }

        /// <summary>
        /// Runs in two steps for gestor type 1. First it reads the starting position
        /// inicioInstanciasAgrupada; if none exists it returns without writing. Otherwise it adds
        /// one shared offset to the user's positioned queries, so that a row at the starting
        /// position lands on totalPestanas + 2.
        /// </summary>
        public void incrementarOrdenConsultasVistaAgrupadaUsuario(string instancia, int codusu, int totalPestanas)
        {
            List<Parametro> parametrosAgrupacion = new List<Parametro>();
            parametrosAgrupacion.Add(new Parametro(DbType.Int32, "codusu", codusu));

            //buscar el orden mínimo (OrdenMin) de la consulta de tipo histo agrupado
            //y el mínimo orden mayor que OrdenMin (MinOrden) que no sean una consulta de los tipos cuadromandos,
            //faq o histo_agrupado e incrementar el orden de las consultas que no son un cuadro de mandos,
            //faq o histo_agrupado y con un orden mayor que MinOrden
            //Nota: Ahora se incrementa o decrementa en fiinción del total de pestañas disponibles
            var numInstanciasVistaAgrupada = $@"SELECT distinct ISNULL(MIN(cu.orden),-1)
					FROM consulta c1
					LEFT JOIN consulta c2
					LEFT JOIN consultausuario cu ON cu.idconsulta = c2.idconsulta
					ON c1.orden <= cu.orden and c2.tipoconsulta not in ({(int)Modelo.Perfil.tipoConsulta.TIPO_HISTORICO},{(int)Modelo.Perfil.tipoConsulta.TIPO_ALERTA}) and c1.idtipogestor = c2.idtipogestor AND c1.Codusu = c2.Codusu
					where c1.Codusu = @codusu AND c1.idtipogestor = 1 and c1.tipoconsulta = {(int)Modelo.Perfil.tipoConsulta.TIPO_HISTORICO} and c2.nombre is not null";

            // The SQL returns a single value, so it is read as a scalar instead of through a
            // DataTable.
            int inicioInstanciasAgrupada = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(ObtenerConfiguracion.getConexionTablaComun(instancia),
                numInstanciasVistaAgrupada, parametrosAgrupacion, 0);

            // -1 is the ISNULL marker for "no candidate", so nothing is shifted.
            if (inicioInstanciasAgrupada < 0)
                return;

            // The offset is computed in C# and placed in the SQL as a literal. Example:
            // totalPestanas 5 and start 3 give +4, so orden 3 becomes 7. Start 10 with
            // totalPestanas 5 gives -3, so orders move down. Every matched row with orden >= 1
            // receives the same offset, including rows below the start. Types 1, 2 and historico
            // are never moved.
            string consultaIncremento = $@"UPDATE CU
				SET orden = CU.orden + {(totalPestanas) + 2 - inicioInstanciasAgrupada}
				FROM consultausuario CU
				JOIN consulta C ON CU.idconsulta = C.idconsulta " +
				$@"WHERE C.tipoconsulta NOT IN (1,2,{(int)Perfil.tipoConsulta.TIPO_HISTORICO}) AND CU.orden >= 1
				AND C.idtipogestor = 1 and CU.Codusu = @codusu";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consultaIncremento, parametrosAgrupacion);

        }


        /// <summary>
        /// Builds the eleven named parameters for a consultaLlamada, one per field, without running
        /// any SQL. estadollamada is typed Int16, and the two date fields and the hour field are
        /// typed DateTime.
        /// </summary>
        private List<Parametro> crearParametrosConsultaLlamada(consultaLlamada consultaLlamada)
        {
            List<Parametro> lstParametrosSql = new List<Parametro>();
            lstParametrosSql.Add(new Parametro(DbType.Int32, "id", consultaLlamada.id));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "idconsulta", consultaLlamada.idconsulta));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "codusu", consultaLlamada.codusu));
            lstParametrosSql.Add(new Parametro(DbType.Int16, "estadollamada", consultaLlamada.estadollamada));
            lstParametrosSql.Add(new Parametro(DbType.String, "descripcion", consultaLlamada.descripcion));
            lstParametrosSql.Add(new Parametro(DbType.DateTime, "fechaproxllamada", consultaLlamada.fechaproxllamada));
            lstParametrosSql.Add(new Parametro(DbType.DateTime, "horaproxllamada", consultaLlamada.horaproxllamada));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "numempresa", consultaLlamada.numempresa));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "icodcli", consultaLlamada.icodcli));
            lstParametrosSql.Add(new Parametro(DbType.DateTime, "dfechaactuagendada", consultaLlamada.dfechaactuagendada));
            lstParametrosSql.Add(new Parametro(DbType.Int32, "lineaactuagendada", consultaLlamada.lineaactuagendada));
            return lstParametrosSql;
        }
	}
}
