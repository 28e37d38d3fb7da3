/*
 * Reads and writes per-user screen settings and spreadsheet templates kept in an instance's common
 * database, and runs caller-written SQL against either that common database or a company database.
 * Each method gets a connection string from Configuracion.ObtenerConfiguracion, either
 * getConexionTablaComun(instancia) or getConexionEmpresa(instancia, numEmpresa), and passes the
 * SQL text to FactoriaConexionSqlServer, with a Parametro list where one is built. Button settings
 * sit in filtroconfig and column settings in columnaconfig, both keyed by user code. Readers merge
 * these with the defaults held in filtro and gestorcolumna. Creating or deleting a template in
 * modexcel also grants or removes operator permissions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.DAOs.Factorias;
using System.Management.Instrumentation;
using Modelo.Entidades;
using System.Data.SqlClient;

namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer
    {
        /// <summary>
        /// Runs consulta exactly as given, with no parameters, and returns its rows. When
        /// datosComunes is true the common database of instancia is used and numEmpresa is ignored.
        /// When it is false the query goes to the database of company numEmpresa.
        /// </summary>
        public DataTable obtenerDatos(string instancia, bool datosComunes, int numEmpresa, string consulta)
        {
            if (datosComunes)
                return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            else
                return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
        }

        /// <summary>
        /// Uses the same routing as obtenerDatos, but returns the single value produced by
        /// ejecutarConsultaValorUnico instead of a table.
        /// </summary>
        public object obtenerValorUnico(string instancia, bool datosComunes, int numEmpresa, string consulta)
        {
            if (datosComunes)
                return FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            else
                
                return FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
        }

        /// <summary>
        /// A shortcut that always reads from the company database, because it passes datosComunes
        /// as false.
        /// </summary>
        public DataTable obtenerDatos(string instancia, int numEmpresa, string consulta)
        {
            return obtenerDatos(instancia, false, numEmpresa, consulta);
        }

        /// <summary>
        /// Routes the write the same way as obtenerDatos. It returns the count from
        /// ejecutarConsultaEscritura, which the rest of this file treats as affected rows; the
        /// template methods take 0 to mean nothing matched.
        /// </summary>
        public int modificarDatos(string instancia, bool datosComunes, int numEmpresa, string consulta)
        {
            if (datosComunes)
                return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            else
                return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
        }

        /// <summary>
        /// Passes -1 as idGrupo so that the full overload selects buttons by idTipoGestor rather
        /// than by group.
        /// </summary>
        public List<Entidades.filtro> obtenerBotonesConfig(string instancia, int idTipoGestor, int codusu, bool visibles)
        {
            return obtenerBotonesConfig(instancia, idTipoGestor, -1, codusu, visibles);
        }

        /// <summary>
        /// The four names match the @ placeholders in crearBotonConfig's insert.
        /// </summary>
        private List<Parametro> crearParametrosBotonConfig(filtroconfig config)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfiltro", config.idfiltro));
            parametros.Add(new Parametro(DbType.Int32, "Codusu", config.Codusu));
            parametros.Add(new Parametro(DbType.Int32, "verfiltro", config.verfiltro));
            parametros.Add(new Parametro(DbType.Int32, "orden", config.orden));
            return parametros;
        }

        public void crearBotonConfig(string instancia, filtroconfig config)
        {
            // The insert runs only when exactly one filtro row has this idfiltro. Otherwise
            // nothing is written and no error is raised. The count from the write is discarded. No
            // check is made for an existing filtroconfig row with the same filter and user;
            // existeBotonConfig answers that question.
            string consulta = @"IF (SELECT COUNT(*) FROM filtro WHERE idfiltro = @idfiltro) = 1
									BEGIN
										insert into filtroconfig (idfiltro, Codusu, verfiltro, orden) 
										values(@idfiltro, @Codusu, @verfiltro, @orden)
									END";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosBotonConfig(config));
        }

        public void actualizarBotonConfig(string instancia, filtroconfig config)
        {
            // Changes only the order and visibility of one filter and user pair. If no row
            // matches, nothing changes and the method stays silent.
            string consulta = "update filtroconfig set verfiltro = @verfiltro, orden = @orden where idfiltro = @idfiltro and Codusu = @Codusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfiltro", config.idfiltro));
            parametros.Add(new Parametro(DbType.Int32, "codusu", config.Codusu));
            parametros.Add(new Parametro(DbType.Int32, "verfiltro", config.verfiltro));
            parametros.Add(new Parametro(DbType.Int32, "orden", config.orden));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        public bool existeBotonConfig(string instancia, filtroconfig config)
        {
            // Every column is selected, but only the row count matters: the result is true when at
            // least one setting row exists for this filter and user.
            string consulta = "select * from filtroconfig where idfiltro = @idfiltro and Codusu = @Codusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfiltro", config.idfiltro));
            parametros.Add(new Parametro(DbType.Int32, "codusu", config.Codusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            return dt.Rows.Count > 0;
        }

        public List<Entidades.filtro> obtenerBotonesConfig(string instancia, int idTipoGestor, int idGrupo, int codusu, bool visibles)
        {
            List<Entidades.filtro> lista = new List<Entidades.filtro>();
            // The text is built in pieces. When idGrupo is 0 or more, the source becomes
            // grupofiltro joined to filtro and the filter is on idgrupo; otherwise filtro is
            // filtered by idtipogestor. The left join keeps filters that have no row for this
            // user. Order falls back to filtro.orden. Visibility uses the user's verfiltro, then
            // verFiltroDefecto, then 1. Only tipoFiltro 0 rows are returned. For example, a filter
            // with no user row and a null verFiltroDefecto gets ver 1, so it appears only when
            // visibles is true.
            string consulta = @"select  filtro.idfiltro, idtipogestor, nombre, imagen, texto, consultaSql, grupo, descripcion, 
tipoFiltro, subTipo, campo, winform, isnull(filtroconfig.orden, filtro.orden) as orden, isnull(verfiltro, ISNULL(verFiltroDefecto, 1)) as ver, 
campoVisualizacion, usarEtiquetasIni, nivelFiltro, filtro.otroscampos, filtro.valorDefecto " + (idGrupo >= 0 ? "from grupofiltro inner join filtro on filtro.idfiltro = grupofiltro.idfiltro " : "from filtro ") +
@"left outer join filtroconfig on filtroconfig.idfiltro = filtro.idfiltro and Codusu = @codusu
where " + (idGrupo >= 0 ? " idgrupo = @idgrupo " : "idtipogestor = @idtipogestor ") + @"and tipoFiltro = 0 and isnull(verfiltro, ISNULL(verFiltroDefecto, 1)) = " + (visibles ? "1 " : "0 ") + @"
order by orden ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idtipogestor", idTipoGestor));
            parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));
            // @idgrupo appears in the SQL only in the group branch, so the group parameter is
            // added only then.
            if (idGrupo >= 0)
                parametros.Add(new Parametro(DbType.Int32, "idGrupo", idGrupo));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            // Each row becomes a filtro through crearInstanciaFiltro, keeping the order produced
            // by "order by orden".
            foreach (DataRow row in dt.Rows)
                lista.Add(crearInstanciaFiltro(row));
            return lista;
        }

        public List<Entidades.filtroconfig> obtenerFiltrosConfig(string instancia, int idFiltro)
        {
            List<filtroconfig> lista = new List<filtroconfig>();
            // Returns every user's setting for one filter.
            string consulta = @"select  idfiltro, Codusu, orden, verfiltro from filtroconfig where idfiltro = @idfiltro";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfiltro", idFiltro));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            foreach (DataRow row in dt.Rows)
            {
                Entidades.filtroconfig obj = new Entidades.filtroconfig();
                obj.idfiltro = (int)row["idfiltro"];
                obj.Codusu = (int)row["Codusu"];
                // These direct casts need non-null values. A DBNull in orden or verfiltro makes
                // the cast throw InvalidCastException; the per-user reader below substitutes
                // defaults instead.
                obj.orden = (int)row["orden"];
                obj.verfiltro = (int)row["verfiltro"];
                lista.Add(obj);
            }
            return lista;
        }
        public List<Entidades.filtroconfig> obtenerFiltrosConfigPorUsuario(string instancia, int codusu)
        {
            List<filtroconfig> lista = new List<filtroconfig>();
            // Returns all of one user's filter settings.
            string consulta = @"select  idfiltro, Codusu, orden, verfiltro from filtroconfig where codusu = @codusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            foreach (DataRow row in dt.Rows)
            {
                Entidades.filtroconfig obj = new Entidades.filtroconfig();
                obj.idfiltro = (int)row["idfiltro"];
                obj.Codusu = (int)row["Codusu"];
                // A null orden becomes 1000 and a null verfiltro becomes 0, so a row with no
                // stored values is sorted late and treated as not shown.
                int? orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]);
                obj.orden = orden.HasValue ? orden.Value : 1000;
                int? verfiltro = FactoriaConexionSqlServer.getNullableInt(row["verfiltro"]);               
                obj.verfiltro = verfiltro.HasValue ? verfiltro.Value : 0;
                lista.Add(obj);
            }
            return lista;
        }

        private List<Parametro> crearParametrosColumnaConfig(columnaconfig config)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idcolumna", config.idcolumna));
            parametros.Add(new Parametro(DbType.String, "guidConsulta", config.guidConsulta));
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", config.idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "orden", config.orden));
            parametros.Add(new Parametro(DbType.Int32, "ancho", config.ancho));
            parametros.Add(new Parametro(DbType.Int32, "vercolumna", config.vercolumna));
            parametros.Add(new Parametro(DbType.Int32, "codusu", config.codusu));
            return parametros;
        }

        public int crearColumnaConfig(string instancia, columnaconfig config)
        {
            // Inserts unconditionally, with no check for an existing row with the same column,
            // query and user. It returns the count from the write.
            string consulta = "insert into columnaconfig (guidConsulta, idcolumna, idconsulta, orden, ancho, vercolumna, codusu) values(@guidConsulta, @idcolumna, @idconsulta, @orden, @ancho, @vercolumna, @codusu)";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosColumnaConfig(config));
        }

        public int actualizarColumnaConfig(string instancia, columnaconfig config)
        {
            // Rows are matched on idcolumna, idconsulta and codusu only. A result of 0 means the
            // user had no row for that column, and the caller gets that count back instead of an
            // exception.
            string consulta = "update columnaconfig set orden = @orden, ancho = @ancho, vercolumna = @vercolumna where idcolumna = @idcolumna and idconsulta = @idconsulta AND codusu = @codusu";
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosColumnaConfig(config));
        }

        public void borrarColumnaConfig(string instancia, string guidConsulta, int idconsulta, int idgrupo, int codusu, int idcolumna)
        {
            // Deletes on the query, user and column keys. If nothing matches, no error is raised.
            string consulta = @"delete from columnaconfig where idconsulta = @idconsulta and codusu = @codusu and idcolumna = @idcolumna";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));
            parametros.Add(new Parametro(DbType.Int32, "idcolumna", idcolumna));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        public DataTable obtenerColumnaConfig(string instancia, int idgrupo, int idconsulta, int codusu)
        {
            // Lists every column defined for the group, merged through a left join with this
            // user's settings for the query. Order falls back from the user's value to
            // gestorcolumna.orden and then to 10000. Width falls back from ancho to anchoPropio.
            // Visibility falls back from vercolumna to verColumnaDefecto. After that, visibility
            // is 1 when parteSql is null or shorter than 5 characters and 0 otherwise; for
            // example, parteSql 'abc' (length 3) with no other values gives 1.
            string consulta = @"select gestorcolumna.idcolumna, guidConsulta, idconsulta, isnull(isnull(columnaconfig.orden, gestorcolumna.orden), 10000) as orden, isnull(ancho, anchoPropio) as ancho, isnull(vercolumna, ISNULL(verColumnaDefecto, case when parteSql is null or len(parteSql) < 5 then 1 else 0 end)) as vercolumna, 
nombre, idgrupo, nombre, texto, campo, tipo, imagenes, usarEtiquetasIni, tabla, desglosable, actualizable, campoVisualizacion, parteSql, parteSqlIdgestorbasedatos, parteSqlResto, verColumnaDefecto from gestorcolumna
left outer join columnaconfig on columnaconfig.idcolumna = gestorcolumna.idcolumna and idconsulta = @idconsulta and codusu = @codusu
where idgrupo = @idgrupo order by orden ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "codusu", codusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            return dt;
        }

        public List<columnaconfig> obtenerColumnaConfig(string instancia, int idconsulta, int Codusu)
        {
            List<columnaconfig> lista = new List<columnaconfig>();
            // Returns only the columns for which this user has a saved row under the query.
            // Columns without a row are absent rather than defaulted.
            string consulta = @"select idconsulta, guidConsulta, idcolumna, Codusu, orden, ancho, vercolumna from columnaconfig where idconsulta = @idconsulta and Codusu = @Codusu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "Codusu", Codusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            foreach (DataRow row in dt.Rows)
                lista.Add(crearColumnaConfig(row));
            return lista;
        }

        public List<columnaconfig> obtenerColumnaConfigPorGrupo(string instancia, int idconsulta, int Codusu, int idgrupo)
        {
            List<columnaconfig> lista = new List<columnaconfig>();
            // The inner join to gestorcolumna restricts the saved rows to columns that belong to
            // idgrupo.
            string consulta = @"select columnaconfig.idconsulta, guidConsulta, columnaconfig.idcolumna, Codusu, columnaconfig.orden, ancho, vercolumna from columnaconfig
                                inner join gestorcolumna on columnaconfig.idcolumna = gestorcolumna.idcolumna
                                where idgrupo = @idgrupo and idconsulta = @idconsulta and Codusu = @Codusu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "Codusu", Codusu));
            parametros.Add(new Parametro(DbType.Int32, "idgrupo", idgrupo));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            foreach (DataRow row in dt.Rows)
                lista.Add(crearColumnaConfig(row));
            return lista;
        }

        public List<columnaconfig> obtenerColumnaConfig(string instancia, int idconsulta, bool verColumnasActivas)
        {
            List<columnaconfig> lista = new List<columnaconfig>();
            // Returns the settings of all users for the query. When verColumnasActivas is true,
            // only rows stored with vercolumna 1 are kept.
            string consulta = @"select idconsulta, guidConsulta, idcolumna, Codusu, orden, ancho, vercolumna from columnaconfig where idconsulta = @idconsulta";
            if (verColumnasActivas)
                consulta += " and vercolumna = 1";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            foreach (DataRow row in dt.Rows)
                lista.Add(crearColumnaConfig(row));
            return lista;
        }

        public columnaconfig buscarColumnaConfig(string instancia, string guidConsulta, int idconsulta, int idcolumna, int Codusu)
        {          
            string consulta = @"select idconsulta, guidConsulta, idcolumna, Codusu, orden, ancho, vercolumna from columnaconfig where idconsulta = @idconsulta and idcolumna = @idcolumna and Codusu = @Codusu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.Int32, "idcolumna", idcolumna));
            parametros.Add(new Parametro(DbType.Int32, "Codusu", Codusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            // Returns null when there is no row. If several rows match, only the first is
            // converted.
            if (dt.Rows.Count > 0)
                return crearColumnaConfig(dt.Rows[0]);
            else
                return null;
            
        }

        /// <summary>
        /// Maps one columnaconfig row. The key columns are cast directly and must not be null.
        /// orden defaults to 1000, ancho to 100 and vercolumna to 0. guidConsulta is read through
        /// getNullableString.
        /// </summary>
        private columnaconfig crearColumnaConfig(DataRow row)
        {
            columnaconfig config = new columnaconfig();
            config.idconsulta = (int)row["idconsulta"];
            config.codusu = (int)row["Codusu"];
            config.idcolumna = (int)row["idcolumna"];
            int? orden = FactoriaConexionSqlServer.getNullableInt(row["orden"]);
            config.orden = orden.HasValue ? orden.Value : 1000;
            int? ancho = FactoriaConexionSqlServer.getNullableInt(row["ancho"]);
            config.ancho = ancho.HasValue ? ancho.Value : 100;
            int? vercolumna = FactoriaConexionSqlServer.getNullableInt(row["vercolumna"]);
            config.vercolumna = vercolumna.HasValue ? vercolumna.Value : 0;
            config.guidConsulta = FactoriaConexionSqlServer.getNullableString(row["guidConsulta"]);
            return config;
        }

        private List<Parametro> crearParametrosPlantilla(plantilla objPlantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", objPlantilla.codigo));
            parametros.Add(new Parametro(DbType.String, "modelo", objPlantilla.modelo));
            parametros.Add(new Parametro(DbType.String, "tabla", objPlantilla.tabla));
            // The property is listacampos, but the parameter is named listcampos to match the
            // @listcampos placeholder and the column name. The user is not included because it
            // goes only to crearPermisoOperador.
            parametros.Add(new Parametro(DbType.String, "listcampos", objPlantilla.listacampos));
            return parametros;
        }

        public int crearPlantilla(string instancia, plantilla objPlantilla)
        {
            //recupero el último codigo
            string consulta = "select  codigo from modexcel where codigo = ( select max(codigo) from modexcel )";
            // When modexcel is empty, max(codigo) is null, the comparison matches nothing and no
            // row comes back.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            //incremento el código
            objPlantilla.codigo = 1;
            if (dt.Rows.Count == 1)
                objPlantilla.codigo = (int)dt.Rows[0]["codigo"] + 1;

            consulta = "insert into modexcel (codigo, modelo, tabla, listcampos) values(@codigo, @modelo, @tabla, @listcampos)";
            // The insert must run before the permission is granted, because the permission refers
            // to objPlantilla.codigo. The insert's count is what the method returns.
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosPlantilla(objPlantilla));
            //Damos permisos al usuario que la crea
            crearPermisoOperador(instancia, objPlantilla.codigo, objPlantilla.usuario);
            return result;
        }

        public void actualizarPlantilla(string instancia, plantilla objPlantilla)
        {
            // Matches on codigo and writes the same codigo back, so a template's code cannot be
            // changed here.
            string consulta = "update modexcel set codigo = @codigo, modelo = @modelo, tabla = @tabla, listcampos = @listcampos where codigo = @codigo";
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosPlantilla(objPlantilla));
            // No matching row raises InstanceNotFoundException with a message such as "codigo42".
            if (result == 0)
                throw new InstanceNotFoundException("codigo" + objPlantilla.codigo.ToString());            
        }

        public void borrarPlantilla(string instancia, int codigo)
        {
            // Permissions are removed before the template. If no template has this code, the
            // exception is thrown after the permission rows have already been deleted.
            borrarPermisosOperadores(instancia, codigo);
            string consulta = "delete from modexcel where codigo = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (result == 0)
                throw new InstanceNotFoundException("codigo" + codigo.ToString());
        }

        public DataTable obtenerPlantillas(string instancia, string tabla, int usuario)
        {
            // Returns only templates linked to the user through opeexcel (codope to codmodelo),
            // sorted by name. tabla is compared with LIKE, so SQL wildcards in it act as patterns.
            string consulta = "select codigo, modelo, tabla, listcampos, listetiquetas from modexcel inner join opeexcel on codmodelo = codigo where tabla like @tabla and codope = @codope order by modelo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.Int32, "codope", usuario));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        public DataTable obtenerPlantillasDeTodos(string instancia, string tabla)
        {
            // Returns every template whose tabla matches the LIKE pattern, whatever the
            // permissions, in no set order.
            string consulta = "select codigo, modelo, tabla, listcampos, listetiquetas from modexcel where tabla like @tabla";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
    }
}
