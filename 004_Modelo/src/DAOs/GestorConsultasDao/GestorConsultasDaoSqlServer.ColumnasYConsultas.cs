/*
 * Reads and writes three tables through the connection that
 * ObtenerConfiguracion.getConexionTablaComun returns for the given instancia: gestorcolumna rows,
 * which are column definitions grouped by idgrupo; gestorsqlcolumna rows, which are SQL fragments
 * keyed by database id and campo; and consulta rows. Each method builds a SQL string, packs its
 * values into a list of Parametro and passes both to FactoriaConexionSqlServer. Its write call
 * returns an affected-row count, and its read calls return a DataTable or a single value. Updates
 * and deletes on gestorcolumna and consulta turn a zero count into an InstanceNotFoundException
 * that names the id. crearParametrosConsulta is shared by crearConsulta and actualizarConsulta, so
 * both write consulta from one mapping of the entity.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer
    {

        public int actualizarColumna(string instancia,  gestorcolumna columna) {
            string sql = "update gestorcolumna set idgrupo = @idgrupo, nombre = @nombre, usarEtiquetasIni = @usarEtiquetasIni, " + 
                         "actualizable = @actualizable, texto = @texto, campo = @campo, tipo = @tipo, orden = @orden, " +
                         "imagenes = @imagenes, tabla = @tabla, desglosable = @desglosable, campoVisualizacion = @campoVisualizacion, anchoPropio = @anchoPropio, " +
                         "tablaorigen = @tablaorigen, parteSql = @parteSql, parteSqlIdgestorbasedatos = @parteSqlIdgestorbasedatos, parteSqlResto = @parteSqlResto, " + 
                         "verColumnaDefecto = @verColumnaDefecto where idcolumna = @idcolumna";

            
            // The statement changes no row when idcolumna does not exist. That is the only way
            // resultado can be zero here.
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosColumna(columna));
            
            // A missing row is reported as an exception whose message is the literal "idcolumna"
            // followed directly by the id, for example "idcolumna42".
            if (resultado == 0) throw new System.Management.Instrumentation.InstanceNotFoundException("idcolumna" + columna.idcolumna.ToString());
            return resultado;
        }

        /// <summary>
        /// Sets campoVisualizacion to the same visibilidad string on every listed column and
        /// returns how many rows changed. Here a zero count is returned, not thrown.
        /// </summary>
        public int VisibilidadGestorColumna(string instancia, int[] idcolumnas, string visibilidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The ids go straight into the SQL text as a quoted, comma-separated IN list, while
            // only visibilidad travels as a parameter. For example, {3, 7} becomes in ('3','7').
            // Because the values are ints, each item is only digits and a possible minus sign.
            string sql = string.Format("UPDATE gestorcolumna SET campoVisualizacion = @campoVisualizacion WHERE idcolumna in ('{0}')", string.Join("','", idcolumnas.Select(x => x.ToString()).ToArray()));

            parametros.Add(new Parametro(DbType.String, "campoVisualizacion", visibilidad));
            
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            return resultado;
        }
        /// <summary>
        /// Deletes one column definition by id. If nothing was deleted, it throws
        /// InstanceNotFoundException, the same way actualizarColumna does.
        /// </summary>
        public void borrarColumna(string instancia, int id)
        {
            string sql = "delete from gestorcolumna where idcolumna = @idcolumna";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idcolumna", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            if (resultado == 0) throw new System.Management.Instrumentation.InstanceNotFoundException("idcolumna" + id.ToString());
        }
        /// <summary>
        /// Returns every column of the group as a DataTable with the same column list that
        /// buscarColumna maps, ordered by the orden field. A group with no columns yields an empty
        /// table, not an exception.
        /// </summary>
        public DataTable obtenerColumnas(string instancia, int idgrupo) {
            string sql = "select idcolumna, idgrupo, nombre, texto, campo, tipo, orden, imagenes, usarEtiquetasIni, tabla, " +
                         "desglosable, actualizable, campoVisualizacion, anchoPropio, tablaorigen, parteSql, parteSqlIdgestorbasedatos, " +
                         "parteSqlResto, verColumnaDefecto " +
                         "from gestorcolumna where idgrupo = @idgrupo order by orden ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Filters the group's columns with SQL LIKE on campo. The caller supplies any wildcards.
        /// Without % or _, the match behaves as an equality test, so "fecha%" finds fecha and
        /// fechaAlta, while "fecha" finds only fecha.
        /// </summary>
        public DataTable buscarColumnaPorCampo(string instancia, int idgrupo, string campo)
        {
            string sql = "select idcolumna, idgrupo, nombre, texto, campo, tipo, orden, imagenes, usarEtiquetasIni, tabla, " +
                        "desglosable, actualizable, campoVisualizacion, anchoPropio, tablaorigen, parteSql, parteSqlIdgestorbasedatos, " +
                        "parteSqlResto, verColumnaDefecto " +
                        "from gestorcolumna where idgrupo = @idgrupo and campo like @campo order by orden ";
     
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Works the same way as buscarColumnaPorCampo, but the LIKE pattern is applied to texto.
        /// </summary>
        public DataTable buscarColumnaPorTexto(string instancia, int idgrupo, string texto)
        {
            string sql = "select idcolumna, idgrupo, nombre, texto, campo, tipo, orden, imagenes, usarEtiquetasIni, tabla, " +
                        "desglosable, actualizable, campoVisualizacion, anchoPropio, tablaorigen, parteSql, parteSqlIdgestorbasedatos, " +
                        "parteSqlResto, verColumnaDefecto " +
                        "from gestorcolumna where idgrupo = @idgrupo and texto like @texto order by orden ";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            parametros.Add(new Parametro(DbType.String, "texto", texto));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Loads a single gestorcolumna by id and copies the row into a new entity. Text and
        /// optional integer columns go through getNullableString and getNullableInt, so a database
        /// NULL becomes a null property.
        /// </summary>
        public gestorcolumna buscarColumna(string instancia, int id)
        {
            string sql = "select  idcolumna, idgrupo, nombre, texto, campo, tipo, orden, imagenes, usarEtiquetasIni, tabla, " +
                         "desglosable, actualizable, campoVisualizacion, anchoPropio, tablaorigen, parteSql, parteSqlIdgestorbasedatos, " +
                         "parteSqlResto, verColumnaDefecto " +
                         "from gestorcolumna where idcolumna = @idcolumna";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idcolumna", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // Only the first row is read. Because idcolumna is the filter, more than one row is
            // not expected. An empty result throws InstanceNotFoundException, so callers never
            // receive null from this method.
            if (dt.Rows.Count > 0)
            {
                gestorcolumna c = new gestorcolumna();
                // idcolumna, tipo and verColumnaDefecto are unboxed directly with an int cast, not
                // through the nullable helpers. These columns must therefore hold a non-null int,
                // or the cast throws.
                c.idcolumna = (Int32)dt.Rows[0]["idcolumna"];
                c.nombre = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["nombre"]);
                c.texto = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["texto"]);
                c.campo = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["campo"]);
                c.tabla = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["tabla"]);
                c.tipo = (int) dt.Rows[0]["tipo"];
                c.imagenes = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["imagenes"]);
                c.usarEtiquetasIni = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["usarEtiquetasIni"]);
                c.desglosable = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["desglosable"]);
                c.actualizable = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["actualizable"]);
                c.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["campoVisualizacion"]);
                c.anchoPropio = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["anchoPropio"]);
                c.tablaorigen = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["tablaorigen"]);
                c.parteSql = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["parteSql"]);
                c.parteSqlIdgestorbasedatos = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["parteSqlIdgestorbasedatos"]);
                c.parteSqlResto = FactoriaConexionSqlServer.getNullableString(dt.Rows[0]["parteSqlResto"]);
                c.verColumnaDefecto = (int) dt.Rows[0]["verColumnaDefecto"];
                return c;
            }
            else
                throw new System.Management.Instrumentation.InstanceNotFoundException("idcolumna" + id.ToString());
        }

        /// <summary>
        /// Inserts one SQL fragment for the pair of database id and campo. The write count is not
        /// checked, so any failure surfaces only as an exception raised by the insert itself.
        /// </summary>
        public void crearSqlColumna(string instancia, int idBaseDato, string campo, string  parteSql)
        {
            string sql = "insert into gestorsqlcolumna (idBaseDato, campo, parteSql) " +
                        " values(@idBaseDato, @campo, @parteSql)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idBaseDato", idBaseDato));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "parteSql", parteSql));
            
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Deletes the fragment stored for the pair of database id and campo. When no such row
        /// exists, the count is zero and nothing is thrown.
        /// </summary>
        public void borrarSqlColumna(string instancia, int idBaseDato, string campo)
        {
            string sql = "delete from gestorsqlcolumna " +
                         " where idBaseDato = @idBaseDato and campo = @campo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idBaseDato", idBaseDato));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

        }

        /// <summary>
        /// Replaces parteSql for the pair of database id and campo. When the pair is not stored, no
        /// row changes and no error is raised, so an update does not create the row.
        /// </summary>
        public void actualizarSqlColumna(string instancia, int idBaseDato, string campo, string parteSql)
        {
            string sql = "update gestorsqlcolumna set parteSql = @parteSql " +
                        " where idBaseDato = @idBaseDato and campo = @campo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idBaseDato", idBaseDato));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "parteSql", parteSql));
            
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            
        }

        /// <summary>
        /// Fetches the parteSql stored for one pair of database id and campo through the
        /// single-value query. The raw result is passed through getNullableString, so a database
        /// NULL comes back as a null string.
        /// </summary>
        public string buscarSqlColumna(string instancia, int idBaseDato, string campo)
        {
            string sql = @"select parteSql from gestorsqlcolumna
                               where idBaseDato = @idBaseDato and campo = @campo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idBaseDato", idBaseDato));
            parametros.Add(new Parametro(DbType.String, "campo", campo));

            object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            return FactoriaConexionSqlServer.getNullableString(resultado);
        }

        public DataTable obtenerSqlColumna(string instancia, int idBaseDato)
        {
            string sql = @"select idBaseDato, gestorsqlcolumna.campo, gestorsqlcolumna.parteSql from gestorsqlcolumna
                                inner join gestorbasedatos on gestorbasedatos.id = @idBaseDato
                                where idBaseDato = isnull(gestorbasedatos.idprincipal, gestorbasedatos.id) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idBaseDato", idBaseDato));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

        }
        /// <summary>
        /// Maps every persisted field of a consulta onto parameters named after their columns, for
        /// use by both crearConsulta and actualizarConsulta. The list also carries idconsulta and
        /// the *Anterior values, which the insert text does not reference.
        /// </summary>
        private List<Parametro> crearParametrosConsulta(consulta query)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "guidConsulta", query.guidConsulta));
            parametros.Add(new Parametro(DbType.String, "nombre", query.nombre));
            parametros.Add(new Parametro(DbType.Int32, "Codusu", query.Codusu));
            parametros.Add(new Parametro(DbType.Int32, "idtipogestor", query.idtipogestor));
            parametros.Add(new Parametro(DbType.DateTime, "fechaconsulta", query.fechaconsulta));
            parametros.Add(new Parametro(DbType.Int32, "tipoconsulta", query.tipoconsulta));
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", query.idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "orden", query.orden));
            parametros.Add(new Parametro(DbType.Int32, "operacion", query.operacion));
            parametros.Add(new Parametro(DbType.Int32, "operacionAnterior", query.operacionAnterior));
            parametros.Add(new Parametro(DbType.String, "campoOrdenacion", query.campoOrdenacion));
            parametros.Add(new Parametro(DbType.String, "basedatos", query.basedatos));
            parametros.Add(new Parametro(DbType.String, "basedatosAnterior", query.basedatosAnterior));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", query.idcarpeta));
            parametros.Add(new Parametro(DbType.String, "campoFecha", query.campoFecha));
            parametros.Add(new Parametro(DbType.String, "campoFechaAnterior", query.campoFechaAnterior));
            parametros.Add(new Parametro(DbType.String, "columnaOrden", query.columnaOrden));
            parametros.Add(new Parametro(DbType.Int32, "tipoOrden", query.tipoOrden));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", query.idgrupo));
            parametros.Add(new Parametro(DbType.Int32, "desestimarAnno", query.desestimarAnno));
            parametros.Add(new Parametro(DbType.Int32, "paneles", query.paneles));
            parametros.Add(new Parametro(DbType.Int32, "anchoH", query.anchoH));
            parametros.Add(new Parametro(DbType.Int32, "anchoV", query.anchoV));
            parametros.Add(new Parametro(DbType.String, "empresas", query.empresas));
            // desde and hasta start as DBNull. Each one takes the entity's value only when it is
            // set and differs from DateTime.MinValue. For example, a desde equal to
            // DateTime.MinValue is stored as NULL rather than as that date.
            object desde = System.DBNull.Value;
            object hasta = System.DBNull.Value;
            if (query.desde != null && query.desde.Value.CompareTo(DateTime.MinValue) != 0)
                desde = query.desde;

            if (query.hasta != null && query.hasta.Value.CompareTo(DateTime.MinValue) != 0)
                hasta = query.hasta;
            parametros.Add(new Parametro(DbType.DateTime, "desde", desde));
            parametros.Add(new Parametro(DbType.DateTime, "hasta", hasta));
            parametros.Add(new Parametro(DbType.Int32, "periodo", query.periodo));
            // The same two locals are reset to DBNull and reused for the previous-period pair, so
            // the desdeAnterior and hastaAnterior parameters never inherit the current period's
            // dates. These resets must stay between the two blocks.
            desde = System.DBNull.Value;
            hasta = System.DBNull.Value;
            if (query.desdeAnterior != null && query.desdeAnterior.Value.CompareTo(DateTime.MinValue) != 0)
                desde = query.desdeAnterior;

            if (query.hastaAnterior != null && query.hastaAnterior.Value.CompareTo(DateTime.MinValue) != 0)
                hasta = query.hastaAnterior;
            parametros.Add(new Parametro(DbType.DateTime, "desdeAnterior", desde));
            parametros.Add(new Parametro(DbType.DateTime, "hastaAnterior", hasta));
            // desde2 and hasta2 are passed through as they are, without the
            // DateTime.MinValue-to-NULL conversion applied to the other date pairs.
            parametros.Add(new Parametro(DbType.DateTime, "desde2", query.desde2));
            parametros.Add(new Parametro(DbType.DateTime, "hasta2", query.hasta2));
            parametros.Add(new Parametro(DbType.Int32, "mantenerFecha", query.mantenerFecha));
            parametros.Add(new Parametro(DbType.Int32, "mantenerFechaAnterior", query.mantenerFechaAnterior));
            parametros.Add(new Parametro(DbType.Int32, "maximo", query.maximo));

            parametros.Add(new Parametro(DbType.Boolean, "favorito", query.favorito));
            parametros.Add(new Parametro(DbType.Boolean, "modoConsultaLlamada", query.modoConsultaLlamada));
            parametros.Add(new Parametro(DbType.Int32, "idCuadroMandos", query.idCuadroMandos));
            parametros.Add(new Parametro(DbType.Boolean, "verVistaPreviaDocs", query.VerVistaPreviaDocs));
            parametros.Add(new Parametro(DbType.String, "objetivoConsulta", query.ObjetivoConsulta));
            parametros.Add(new Parametro(DbType.String, "etiquetaIndicador1", query.EtiquetaIndicador1));
            parametros.Add(new Parametro(DbType.String, "etiquetaIndicador2", query.EtiquetaIndicador2));
            parametros.Add(new Parametro(DbType.String, "etiquetaIndicador3", query.EtiquetaIndicador3));
            parametros.Add(new Parametro(DbType.String, "etiquetaIndicador4", query.EtiquetaIndicador4));
            return parametros;
        }

        /// <summary>
        /// Inserts a new consulta and returns its identity value. The caller's query object is
        /// changed in the process, because it receives a fresh guidConsulta.
        /// </summary>
        public int crearConsulta(string instancia,consulta query)
        {
            // The GUID must be assigned before crearParametrosConsulta runs, because that method
            // reads query.guidConsulta into the @guidConsulta parameter.
            query.guidConsulta = Guid.NewGuid().ToString();
            string sql = "insert into consulta (guidConsulta, nombre, Codusu, idtipogestor, fechaconsulta, tipoconsulta, orden, operacion, campoOrdenacion, "+
                         "basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, idcarpeta, columnaOrden, tipoOrden, idgrupo, desestimarAnno, " +
                         "desde2, hasta2, paneles, anchoH, anchoV, empresas, maximo, favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs,"+
                         "objetivoConsulta, etiquetaIndicador1,etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4)" +
                         " values(@guidConsulta, @nombre, @Codusu, @idtipogestor, @fechaconsulta, @tipoconsulta, @orden, "+ 
                         "@operacion, @campoOrdenacion, @basedatos, @campoFecha, @desde, @hasta, @periodo, @mantenerFecha, @idcarpeta, @columnaOrden, @tipoOrden, "+ 
                         "@idgrupo, @desestimarAnno, @desde2, @hasta2, @paneles, @anchoH, @anchoV, @empresas, @maximo, @favorito, @modoconsultaLlamada, "+ 
                         "@idCuadroMandos, @verVistaPreviaDocs, @objetivoConsulta, @etiquetaIndicador1, @etiquetaIndicador2, @etiquetaIndicador3, @etiquetaIndicador4)"+
                         " SET @id = SCOPE_IDENTITY()";



            // This output parameter receives SCOPE_IDENTITY() from the batch, which is the
            // identity value produced by the insert in the same scope. It is passed separately
            // from the Parametro list because it is a SqlParameter with Direction set to Output.
            System.Data.SqlClient.SqlParameter id = new System.Data.SqlClient.SqlParameter();
            id.DbType = System.Data.DbType.Int32;
            id.ParameterName = "@id";
            id.Value = 0;
            id.Direction = System.Data.ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosConsulta(query), id);

            // By this point the write has finished and the output value has been filled in, so the
            // conversion yields the new idconsulta.
            return Convert.ToInt32(id.Value);
        }
        /// <summary>
        /// Overwrites every stored field of the consulta whose idconsulta matches query.idconsulta,
        /// including guidConsulta and the *Anterior fields. The caller must therefore supply a
        /// complete entity, not just the changed fields.
        /// </summary>
        public void actualizarConsulta(string instancia, consulta query) {
            string sql = "update consulta set nombre = @nombre, Codusu = @Codusu, idtipogestor = @idtipogestor, operacion = @operacion, " +
                        "guidConsulta = @guidConsulta, fechaconsulta = @fechaconsulta, tipoconsulta = @tipoconsulta, orden = @orden, campoOrdenacion = @campoOrdenacion, " +
                        "basedatos = @basedatos, idcarpeta = @idcarpeta, campoFecha = @campoFecha, " +
                        "desde = @desde, hasta = @hasta, periodo = @periodo, mantenerFecha = @mantenerFecha, " +
                        "mantenerFechaAnterior = @mantenerFechaAnterior, basedatosAnterior = @basedatosAnterior, campoFechaAnterior = @campoFechaAnterior, " +
                        "desdeAnterior = @desdeAnterior, hastaAnterior = @hastaAnterior, " +
                        "operacionAnterior = @operacionAnterior, columnaOrden = @columnaOrden,"+
                        " tipoOrden = @tipoOrden, idgrupo = @idgrupo, desestimarAnno = @desestimarAnno, "+
                        " desde2 = @desde2,hasta2 = @hasta2, paneles = @paneles, anchoH = @anchoH, anchoV = @anchoV, empresas = @empresas, " +
                        "maximo = @maximo, favorito = @favorito, modoConsultaLlamada = @modoConsultaLlamada, idCuadroMandos = @idCuadroMandos, " +
                        "verVistaPreviaDocs = @verVistaPreviaDocs, objetivoConsulta = @objetivoConsulta, etiquetaIndicador1 = @etiquetaIndicador1, "+
                        "etiquetaIndicador2 = @etiquetaIndicador2 , etiquetaIndicador3 = @etiquetaIndicador3, etiquetaIndicador4 = @etiquetaIndicador4 where idconsulta = @idconsulta";


            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosConsulta(query));
            // A zero count means that no consulta has that id. The exception message has the form
            // "idconsulta" followed by the id.
            if (resultado == 0) throw new System.Management.Instrumentation.InstanceNotFoundException("idconsulta" + query.idconsulta.ToString());
        }
                
        /// <summary>
        /// Deletes the consulta by id and throws when no row was removed. Rows in consultausuario
        /// are not touched by this statement.
        /// </summary>
        public void borrarConsulta(string instancia, int id)
        {
            string sql = "delete from consulta where idconsulta = @idconsulta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", id));
            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            if (resultado == 0) throw new System.Management.Instrumentation.InstanceNotFoundException("idconsulta" + id.ToString());
        }

        /// <summary>
        /// Loads a consulta together with the per-user settings for codusu. The left join keeps the
        /// consulta even when the user has no consultausuario row.
        /// </summary>
        public consulta buscarConsulta(string instancia, int idConsulta, int? codusu)
        {
            // orden falls back to 0, and idcarpeta falls back to the consulta's own folder, when
            // the user has no row. A null codusu never satisfies the join's equality, so it always
            // yields these defaults.
            string sql = "select consulta.guidConsulta, consulta.idconsulta, idtipogestor, nombre, consulta.Codusu, fechaconsulta, tipoconsulta, " +
                         " isnull(consultausuario.orden, 0) as orden, " +
                         " isnull(consultausuario.idcarpeta, consulta.idcarpeta) as idcarpeta," +
                         " operacion, campoOrdenacion, basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, " +
                         " operacionAnterior, basedatosAnterior," +
                         " campoFechaAnterior, desdeAnterior, hastaAnterior, " +
                         " mantenerFechaAnterior, columnaOrden, tipoOrden, idgrupo, desestimarAnno,desde2,hasta2," +
                         " paneles, anchoH, anchoV, empresas, maximo, favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs," +
                         " objetivoConsulta, etiquetaIndicador1, etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4" +
                         " from consulta " +
                         " left outer join consultausuario on consulta.idconsulta = consultausuario.idconsulta and consultausuario.codusu = @codusu where consulta.idconsulta = @idconsulta";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idConsulta));
            parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            // A consulta is built through crearInstanciaConsulta only when exactly one row comes
            // back. No row returns null, and so does more than one row, which happens if
            // consultausuario holds several rows for the same user and consulta.
            if (dt.Rows.Count ==1)
            return crearInstanciaConsulta(dt.Rows[0]);
            else
                return null;
        }
    }
}
