/*
 * Reads and writes several tables in the shared database of a named instance: Excel templates and
 * operator permissions (modexcel, opeexcel, operador), data source definitions (gestorbasedatos),
 * a folder tree (gestorcarpeta), dashboard layouts (gestordashboard) and tabla/llave/dato/valor
 * entries (gestorvalores). Every method resolves its connection through
 * getConexionTablaComun(instancia), builds a parameterized SQL string and a list of Parametro, and
 * passes both to FactoriaConexionSqlServer. A read returns a DataTable and a write returns an int.
 * Private builders map an entity to its full parameter list, so the insert and update of one table
 * share a single mapping. Lookups by key either throw InstanceNotFoundException or return null
 * when nothing matches, depending on the method, and several updates and deletes treat a write
 * result of 0 as a missing row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer
    {
        /// <summary>
        /// Lists the templates that operator usuario may use, one row per template joined to its
        /// opeexcel permission row, sorted by model name. Both tabla and nombre are matched with
        /// LIKE, so callers may pass SQL wildcard patterns such as "%" to match any value; a string
        /// without wildcards acts as an exact match under the database collation. An operator with
        /// no opeexcel rows gets an empty table.
        /// </summary>
        public DataTable buscarPlantilla(string instancia, string tabla, int usuario, string nombre)
        {
      			string consulta = "select codigo, modelo, tabla, listcampos, listetiquetas " +
			                      "from modexcel inner join opeexcel on codmodelo = codigo " +
			                      "where tabla like @tabla and modelo like @modelo and codope = @codope " +
			                      "order by modelo";

            List<Parametro> parametros =  new  List<Parametro>();
      			parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "modelo", nombre));
            parametros.Add(new Parametro(DbType.Int32, "codope", usuario));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Returns the operators that hold a permission row for template codigo, with their display
        /// name from operador. The next method returns the operators of operador left out of this
        /// set.
        /// </summary>
        public DataTable obtenerOperadoresConPermisos(string instancia, int codigo)
        {
            string consulta = "select opeexcel.codope, operador.operador from opeexcel inner join operador on " +
                              "operador.codope = opeexcel.codope where codmodelo = @codmodelo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codmodelo", codigo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// The NOT IN subquery excludes only the operators with a row for this template, so an
        /// operator whose permissions are all for other templates is still returned.
        /// </summary>
        public DataTable obtenerOperadoresSinPermisos(string instancia, int codigo)
        {
             string consulta = "select operador.codope, operador.operador from operador where operador.codope " +
                               "not in (select opeexcel.codope from opeexcel where opeexcel.codmodelo = @codmodelo) ";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codmodelo", codigo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Removes every permission row of template codigo without checking how many were deleted,
        /// so a template with no permissions is not an error. Together with crearPermisoOperador,
        /// which inserts one row per call, this lets the permission set be replaced: delete first,
        /// then insert each operator again.
        /// </summary>
        public void borrarPermisosOperadores(string instancia, int codigo)
        {
            string consulta = "delete from opeexcel where codmodelo = @codmodelo";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codmodelo", codigo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Adds one permission row. Nothing here checks for an existing (codmodelo, codope) pair,
        /// so whether a repeated call fails or creates a duplicate depends on the table's
        /// constraints.
        /// </summary>
        public void crearPermisoOperador(string instancia, int codigo, int usuario)
        {
            string consulta = "insert into opeexcel (codmodelo, codope) values(@codmodelo, @codope)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codmodelo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "codope", usuario));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        private List<Parametro> crearParametrosBasedato(gestorbasedatos basedato)
        {
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", basedato.id));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", basedato.idgrupo));
            parametros.Add(new Parametro(DbType.String, "nombre", basedato.nombre));
            parametros.Add(new Parametro(DbType.String, "consultaDatos", basedato.consultaDatos));
            parametros.Add(new Parametro(DbType.String, "consultaCache", basedato.consultaCache));
            parametros.Add(new Parametro(DbType.String, "consultaDetalle", basedato.consultaDetalle));
            parametros.Add(new Parametro(DbType.String, "llaves", basedato.llaves));
            parametros.Add(new Parametro(DbType.String, "campoVisualizacion", basedato.campoVisualizacion));
            parametros.Add(new Parametro(DbType.Int32, "usarEtiquetasIni", basedato.usarEtiquetasIni));
            parametros.Add(new Parametro(DbType.String, "tabla", basedato.tabla));
            parametros.Add(new Parametro(DbType.String, "texto", basedato.texto));
            parametros.Add(new Parametro(DbType.String, "consultaParteFrom", basedato.consultaParteFrom));
            parametros.Add(new Parametro(DbType.Int32, "idPrincipal", basedato.idPrincipal));
            parametros.Add(new Parametro(DbType.String, "campos", basedato.campos));
            return parametros;
        }

        /// <summary>
        /// Inserts a new data source definition and returns the int from the write helper
        /// unchanged; the new row's id is not read back here.
        /// </summary>
        public int crearBasedatos(string instancia, gestorbasedatos basedato)
        {
            string consulta = "insert into gestorbasedatos (idgrupo, nombre, consultaDatos, consultaDetalle, llaves, campoVisualizacion, usarEtiquetasIni, tabla, texto, consultaCache, consultaParteFrom, idPrincipal, campos) " +
                              "values(@idgrupo, @nombre, @consultaDatos, @consultaDetalle, @llaves, @campoVisualizacion, @usarEtiquetasIni, @tabla, @texto, @consultaCache, @consultaParteFrom, @idPrincipal, @campos) ";

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosBasedato(basedato));
        }

        /// <summary>
        /// Overwrites every column of the row whose id is basedato.id.
        /// </summary>
        public int actualizarBasedatos(string instancia, gestorbasedatos basedato)
        {

            string consulta = "update gestorbasedatos set idgrupo = @idgrupo, nombre = @nombre, consultaDatos = @consultaDatos, consultaDetalle = @consultaDetalle, " +
                              "llaves = @llaves, campoVisualizacion = @campoVisualizacion, usarEtiquetasIni = @usarEtiquetasIni, tabla = @tabla, texto = @texto, consultaCache = @consultaCache, consultaParteFrom = @consultaParteFrom, idPrincipal = @idPrincipal, campos = @campos " +
                              "where id = @id";

            int retorno = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosBasedato(basedato));
            // A result of 0 is treated as no matching row. The message is "id" with the number
            // appended directly, so id 42 gives "id42".
            if (retorno == 0) throw new InstanceNotFoundException("id" + basedato.id);
            return retorno;
        }

        /// <summary>
        /// Applies the same rule as the update: a delete that reports 0 rows throws, so deleting
        /// the same id twice fails on the second call.
        /// </summary>
        public void borrarBasedatos(string instancia, int id)
        {
            string consulta = "delete from gestorbasedatos where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int retorno = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (retorno == 0) throw new InstanceNotFoundException("id" + id);
        }

        /// <summary>
        /// Returns the data source definitions of one group as raw rows; an unknown group gives an
        /// empty table, not an exception.
        /// </summary>
        public DataTable obtenerBasedatos(string instancia, int idgrupo)
        {
            string consulta = "select id, idgrupo, nombre, consultaDatos, consultaDetalle, llaves, campoVisualizacion, usarEtiquetasIni, tabla, texto, consultaCache, consultaParteFrom, idPrincipal, campos " +
                              "from gestorbasedatos where idgrupo = @idgrupo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Loads one definition into an entity, or throws InstanceNotFoundException when the id has
        /// no row.
        /// </summary>
        public gestorbasedatos buscarBasedatos(string instancia, int id)
        {
            string consulta = "select  id, idgrupo, nombre, consultaDatos, consultaDetalle, llaves, campoVisualizacion, usarEtiquetasIni, tabla, texto, consultaCache, consultaParteFrom, idPrincipal, campos from gestorbasedatos where id = @id";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable resultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (resultados.Rows.Count > 0)
            {
                var gestorBasedatos = new gestorbasedatos();
                // id, idgrupo, nombre, consultaDatos, consultaDetalle and llaves are cast
                // directly, so a DBNull in any of them throws InvalidCastException. The remaining
                // columns go through the getNullable helpers.
                gestorBasedatos.id = (Int32)resultados.Rows[0]["id"];
                gestorBasedatos.idgrupo = (Int32)resultados.Rows[0]["idgrupo"];
                gestorBasedatos.nombre = (String)resultados.Rows[0]["nombre"];
                gestorBasedatos.consultaDatos = (String)resultados.Rows[0]["consultaDatos"];
                gestorBasedatos.consultaDetalle = (String)resultados.Rows[0]["consultaDetalle"];
                gestorBasedatos.llaves = (String)resultados.Rows[0]["llaves"];
                gestorBasedatos.campoVisualizacion = FactoriaConexionSqlServer.getNullableString(resultados.Rows[0]["campoVisualizacion"]);
                gestorBasedatos.usarEtiquetasIni= FactoriaConexionSqlServer.getNullableInt(resultados.Rows[0]["usarEtiquetasIni"]);
                gestorBasedatos.tabla = FactoriaConexionSqlServer.getNullableString(resultados.Rows[0]["tabla"]);
                gestorBasedatos.texto = FactoriaConexionSqlServer.getNullableString(resultados.Rows[0]["texto"]);
                gestorBasedatos.consultaCache = FactoriaConexionSqlServer.getNullableString(resultados.Rows[0]["consultaCache"]);
                gestorBasedatos.consultaParteFrom = FactoriaConexionSqlServer.getNullableString(resultados.Rows[0]["consultaParteFrom"]);
                gestorBasedatos.idPrincipal = FactoriaConexionSqlServer.getNullableInt(resultados.Rows[0]["idPrincipal"]);
                gestorBasedatos.campos = FactoriaConexionSqlServer.getNullableString(resultados.Rows[0]["campos"]);
                return gestorBasedatos;
            }
            else throw new InstanceNotFoundException("id" + id);

        }

        /// <summary>
        /// Creates a folder for manager type idtipogestor under idpadre. idpadre and codusu are
        /// handed to Parametro as nullable ints, and how a null is bound is left to Parametro.
        /// Returns the write helper's int; buscarUltimaCarpeta is the method here that reads the
        /// highest idcarpeta.
        /// </summary>
        public int crearCarpeta(string instancia, int idtipogestor, int? idpadre, int? codusu, string nombre)
        {
            string consulta = "insert into gestorcarpeta(idtipogestor, idpadre, codusu, nombre) " +
                              "values(@idtipogestor, @idpadre, @codusu, @nombre) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idtipogestor", idtipogestor));
            parametros.Add(new Parametro(DbType.Int32, "idpadre", idpadre));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Throws InstanceNotFoundException with a message such as "idcarpeta7" when no folder has
        /// that id. This statement does not touch child folders whose idpadre points here.
        /// </summary>
        public void borrarCarpeta(string instancia, int idcarpeta)
        {
            string consulta = "delete from gestorcarpeta where idcarpeta = @idcarpeta";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));
            int retorno = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (retorno == 0) throw new InstanceNotFoundException("idcarpeta" + idcarpeta);

        }

        public void actualizarCarpeta(string instancia, int idcarpeta, int? idpadre)
        {
            // Moves the folder under a new parent, or to the top level when idpadre has no value.
            // In the top-level case NULL is written as a literal in the SQL and @idpadre is left
            // out of the list, so the statement text and the parameters always agree.
            string consulta = "update gestorcarpeta set " + (idpadre.HasValue ? " idpadre = @idpadre " : " idpadre = NULL ") + "where idcarpeta = @idcarpeta";
            List<Parametro> parametros = new List<Parametro>();
            if (idpadre.HasValue) parametros.Add(new Parametro(DbType.Int32, "idpadre", idpadre));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));

            // The result is ignored, so moving a folder id that does not exist passes silently.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Renames a folder; as with the move, a missing idcarpeta is not reported.
        /// </summary>
        public void actualizarNombreCarpeta(string instancia, int idcarpeta, string nombre)
        {
            string consulta = "update gestorcarpeta set nombre = @nombre where idcarpeta = @idcarpeta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "idcarpeta", idcarpeta));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Lists the direct children of folder idpadre for one manager type and one user. A null
        /// idpadre selects the top-level folders, and a null codusu selects the folders that have
        /// no user.
        /// </summary>
        public List<Modelo.Entidades.gestorcarpeta> obtenerCarpetas(string instancia, int? idpadre, int idtipogestor, int? codusu)
        {
            string consulta = "select idcarpeta, idpadre, idtipogestor, codusu, nombre from gestorcarpeta where idtipogestor = @idtipogestor AND ";
            // A null filter must become "is null", because "= NULL" never matches in SQL. For
            // idpadre null and codusu 5 the text ends "idtipogestor = @idtipogestor AND idpadre is
            // null AND codusu = @codusu ".
            if (idpadre.HasValue) consulta += "idpadre = @idpadre AND "; else consulta += "idpadre is null AND ";
            if (codusu.HasValue) consulta += "codusu = @codusu "; else consulta += "codusu is null  ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idtipogestor", idtipogestor));
            // Both nullable parameters are added even when the text built above does not reference
            // them.
            parametros.Add(new Parametro(DbType.Int32, "idpadre", idpadre));
            parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            var lista = new List<Modelo.Entidades.gestorcarpeta>();
            foreach (DataRow row in dt.Rows)
            {
                var gestorcarpeta = new Modelo.Entidades.gestorcarpeta();
                // idcarpeta, idtipogestor and nombre are cast directly and must not be DBNull;
                // codusu and idpadre go through getNullableInt. An empty result gives an empty
                // list.
                gestorcarpeta.idcarpeta = (Int32)row["idcarpeta"];
                gestorcarpeta.idtipogestor = (Int32)row["idtipogestor"];
                gestorcarpeta.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
                gestorcarpeta.nombre = (String)row["nombre"];
                gestorcarpeta.idpadre = FactoriaConexionSqlServer.getNullableInt(row["idpadre"]);
                lista.Add(gestorcarpeta);

            }
            return lista;
        }

        /// <summary>
        /// Returns the largest idcarpeta in the whole table, across every manager type and user. An
        /// empty table throws InstanceNotFoundException with no message.
        /// </summary>
        public int buscarUltimaCarpeta(String instancia)
        {
            string consulta = "select  idcarpeta from gestorcarpeta where idcarpeta = ( select max(idcarpeta) from gestorcarpeta )";
             
            DataTable resultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);

            if (resultados.Rows.Count > 0)
            {
                return (Int32)resultados.Rows[0]["idcarpeta"];
            }
            else throw new InstanceNotFoundException();
        }

        /// <summary>
        /// Leading and trailing pipes are stripped before saving, so "|a|b|" is stored as "a|b".
        /// All six lists are stored as "" instead of null.
        /// </summary>
        private List<Parametro> crearParametrosDashboard(gestordashboard dashboard)
        {
            var parametros = new List<Parametro>();

            // idconsulta and idgrupo are in the list for both statements. The update uses them
            // only in its where clause, so they select the row and actualizarDashboard never
            // changes them.
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", dashboard.idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", dashboard.idgrupo));
            // Trim('|') removes whole runs at each end, so "||a|b|" also becomes "a|b", while
            // pipes between items stay. Trim is skipped when the list is null, and "" is stored
            // instead, so reading the layout back gives "" rather than null.
            parametros.Add(new Parametro(DbType.String, "columnas", dashboard.columnas?.Trim('|') ?? ""));
            parametros.Add(new Parametro(DbType.String, "indicadores", dashboard.indicadores?.Trim('|') ?? ""));
            parametros.Add(new Parametro(DbType.String, "valoresgraficados", dashboard.valoresgraficados?.Trim('|') ?? ""));
            parametros.Add(new Parametro(DbType.Int32, "tipografico", dashboard.tipografico));
            parametros.Add(new Parametro(DbType.Boolean, "veretiquetas", dashboard.veretiquetas));
            parametros.Add(new Parametro(DbType.String, "dragcolumnas", dashboard.dragcolumnas?.Trim('|') ?? ""));
            parametros.Add(new Parametro(DbType.String, "columnasIndicador", dashboard.columnasIndicador?.Trim('|') ?? ""));
            parametros.Add(new Parametro(DbType.String, "indicadoresOrden", dashboard.indicadoresOrden?.Trim('|') ?? ""));

            return parametros;
        }

        /// <summary>
        /// Inserts a layout for the pair (idconsulta, idgrupo) and returns the write helper's
        /// result; nothing here checks whether that pair already has a row.
        /// </summary>
        public int crearDashboard(string instancia, gestordashboard dashboard)
        {
            string consulta = "insert into gestordashboard (idconsulta, idgrupo, columnas, indicadores, valoresgraficados, tipografico, veretiquetas, dragcolumnas, columnasIndicador, indicadoresOrden)  " +
                              "values(@idconsulta, @idgrupo, @columnas, @indicadores, @valoresgraficados, @tipografico, @veretiquetas, @dragcolumnas, @columnasIndicador, @indicadoresOrden)";

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosDashboard(dashboard)); ;
        }

        /// <summary>
        /// Rewrites the layout fields of the row that matches both idconsulta and idgrupo. The
        /// write result is discarded, so a pair with no row is not reported and no row is created.
        /// </summary>
        public void actualizarDashboard(string instancia, gestordashboard dashboard)
        {
            string consulta = "update gestordashboard set columnas = @columnas, indicadores = @indicadores, valoresgraficados = @valoresgraficados, tipografico = @tipografico, veretiquetas = @veretiquetas, dragcolumnas = @dragcolumnas, columnasIndicador = @columnasIndicador, indicadoresOrden = @indicadoresOrden where idconsulta = @idconsulta and idgrupo = @idgrupo ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosDashboard(dashboard));
        }

        /// <summary>
        /// Returns null instead of throwing when the pair has no layout, so callers must check for
        /// null. select * relies on the column names that crearInstanciaDashboard reads.
        /// </summary>
        public gestordashboard buscarDashboard(string instancia, int idconsulta, int idgrupo)
        {
            string consulta = "select * from gestordashboard where idconsulta = @idconsulta and idgrupo = @idgrupo ";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            if (dt.Rows.Count > 0) return crearInstanciaDashboard(dt.Rows[0]);

            return null;
        }

        /// <summary>
        /// Every column except tipografico and indicadoresOrden is cast directly, so a DBNull in
        /// any of them throws InvalidCastException. Lists saved through crearParametrosDashboard
        /// are never null there, because null is stored as "".
        /// </summary>
        private gestordashboard crearInstanciaDashboard(DataRow row)
        {
            var dashboard = new gestordashboard();

            dashboard.idconsulta = (Int32?)row["idconsulta"];
            dashboard.idgrupo = (Int32)row["idgrupo"];
            dashboard.columnas = (String)row["columnas"];
            dashboard.indicadores = (String)row["indicadores"];
            dashboard.valoresgraficados = (String)row["valoresgraficados"];
            dashboard.tipografico = FactoriaConexionSqlServer.getNullableInt(row["tipografico"]);
            dashboard.veretiquetas = (Boolean)row["veretiquetas"];
            dashboard.dragcolumnas = (String)row["dragcolumnas"];
            dashboard.columnasIndicador = (String)row["columnasIndicador"];
            dashboard.indicadoresOrden = FactoriaConexionSqlServer.getNullableString(row["indicadoresOrden"]);

            return dashboard;
        }

        private List<Parametro> crearParametrosValor(gestorvalores valor)
        {
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", valor.id));
            parametros.Add(new Parametro(DbType.String, "tabla", valor.tabla));
            parametros.Add(new Parametro(DbType.String, "llave", valor.llave));
            parametros.Add(new Parametro(DbType.String, "dato", valor.dato));
            parametros.Add(new Parametro(DbType.String, "valor", valor.valor));

            return parametros;
        }

        /// <summary>
        /// Inserts one tabla/llave/dato/valor entry and returns the write helper's result;
        /// duplicates are not checked here.
        /// </summary>
        public int crearValor(string instancia, gestorvalores valor)
        {
            string consulta = "insert into gestorvalores (tabla, llave, dato, valor)  " +
                              "values(@tabla, @llave, @dato, @valor)";

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosValor(valor));
        }

        /// <summary>
        /// Rewrites all four columns of entry valor.id. When no row changed it throws
        /// InstanceNotFoundException with a message such as "id9".
        /// </summary>
        public int actualizarValor(string instancia, gestorvalores valor)
        {
            string consulta = "update gestorvalores set tabla = @tabla, llave = @llave, dato = @dato, valor = @valor where id = @id";

            int retorno = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosValor(valor));
            if (retorno == 0) throw new InstanceNotFoundException("id" + valor.id);
            return retorno;
        }

        /// <summary>
        /// Deletes one entry by id and throws when no row was removed.
        /// </summary>
        public void borrarValor(string instancia, int id)
        {
            string consulta = "delete from gestorvalores where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int retorno = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (retorno == 0) throw new InstanceNotFoundException("id" + id);
        }

        /// <summary>
        /// Removes every entry whose tabla and dato both match, which may be many rows or none.
        /// Unlike the overload by id, removing nothing is not an error.
        /// </summary>
        public void borrarValor(string instancia, string tabla, string dato)
        {
            string consulta = "delete from gestorvalores where tabla = @tabla and dato = @dato ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "dato", dato));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Works like the overload above but matches llave instead of dato, so it can also remove
        /// several rows or none without complaint.
        /// </summary>
        public void borrarValorPorLlave(string instancia, string tabla, string llave)
        {
            string consulta = "delete from gestorvalores where tabla = @tabla and llave = @llave ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "llave", llave));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

    }
}
