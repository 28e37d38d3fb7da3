/*
 * Reads and writes the SQL Server tables behind HTML templates: data origins (plantillaorigen),
 * links between origins, the templates themselves, template folders, field definitions and field
 * folders. Each public method takes an instancia, gets a connection string from
 * Configuracion.ObtenerConfiguracion, builds a parameterized SQL statement and passes it to
 * FactoriaConexionSqlServer to read a DataTable, write, or read one scalar. Write methods receive
 * entity objects, and private builders turn them into Parametro lists that the insert and the
 * update of the same table share. Inserts that return the new key add an output SqlParameter that
 * SCOPE_IDENTITY fills. The class keeps no state other than the consultaCampos text that several
 * field queries start from, and callers read the returned DataTables by the column names each
 * select lists.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Modelo.DAOs.PlantillasDao
{
    public class PlantillasHtmlDaoSqlServer 
    {
        #region origenes

        /// <summary>
        /// Builds the full parameter list for a plantillaorigen, shared by crearOrigen and
        /// actualizarOrigen. Each statement binds only the names it references, so the list carries
        /// id for the update's where clause and orden for the insert, even though the insert
        /// ignores id and the update never sets orden.
        /// </summary>
        private List<Parametro> crearParametrosOrigen(plantillaorigen objOrigen)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", objOrigen.id));
            parametros.Add(new Parametro(DbType.String, "nombre", objOrigen.nombre));
            parametros.Add(new Parametro(DbType.Int32, "origendatos", objOrigen.origendatos));
            parametros.Add(new Parametro(DbType.String, "consultasql", objOrigen.consultasql));
            parametros.Add(new Parametro(DbType.String, "permiso", objOrigen.permiso));
            parametros.Add(new Parametro(DbType.Int32, "orden", objOrigen.orden));
            parametros.Add(new Parametro(DbType.String, "tipo", objOrigen.tipo));
            parametros.Add(new Parametro(DbType.String, "filtroEntidad", objOrigen.filtroEntidad));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenPadre", objOrigen.idOrigenPadre));
            parametros.Add(new Parametro(DbType.String, "filtroPropio", objOrigen.filtroPropio));
            parametros.Add(new Parametro(DbType.String, "finalConsulta", objOrigen.finalConsulta));
            parametros.Add(new Parametro(DbType.String, "tabla", objOrigen.tabla));
            parametros.Add(new Parametro(DbType.Int32, "idCarpetaGeneral", objOrigen.idCarpetaGeneral));
            parametros.Add(new Parametro(DbType.String, "prefijo", objOrigen.prefijo));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenReal", objOrigen.idOrigenReal));
            parametros.Add(new Parametro(DbType.Int32, "idModuloControl", objOrigen.idModuloControl));
            parametros.Add(new Parametro(DbType.String, "titulo", objOrigen.titulo));
            parametros.Add(new Parametro(DbType.Int32, "origentitulo", objOrigen.origentitulo));
            parametros.Add(new Parametro(DbType.String, "tablatitulo", objOrigen.tablatitulo));
            return parametros;
        }
        /// <summary>
        /// Inserts an origin and returns its new id. The statement ends with SCOPE_IDENTITY, which
        /// gives the identity produced by this insert in the same batch rather than one produced
        /// elsewhere on the connection.
        /// </summary>
        public int crearOrigen(string instancia, plantillaorigen objOrigen)
        {
            string consulta = @"insert into plantillaorigen (nombre, origendatos, consultasql, permiso, orden, tipo, 
                                filtroEntidad, idOrigenPadre, filtroPropio, finalConsulta, tabla, idCarpetaGeneral, prefijo, idOrigenReal,
                                idModuloControl, titulo, origentitulo, tablatitulo) 
                                values(@nombre, @origendatos, @consultasql, @permiso, @orden, @tipo, @filtroEntidad, 
                                @idOrigenPadre, @filtroPropio, @finalConsulta, @tabla, @idCarpetaGeneral, @prefijo, @idOrigenReal,
                                @idModuloControl, @titulo, @origentitulo, @tablatitulo )
                                set @idRetorno = SCOPE_IDENTITY()";
            // The output parameter is created separately from the Parametro list because it must
            // be a SqlParameter with Direction Output. The initial 0 is what the method returns if
            // the command never sets it.
            SqlParameter param = new SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "@idRetorno";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosOrigen(objOrigen), param);
            // Convert.ToInt32 reads the value the command wrote back into this same SqlParameter
            // object. For example, if the new row receives identity 42, the method returns 42.
            return Convert.ToInt32(param.Value);
        }

        /// <summary>
        /// Overwrites every column of the origin whose id matches objOrigen.id except orden, which
        /// changes only through actualizarOrigenOrden. A nonexistent id updates no rows and raises
        /// no error in this method.
        /// </summary>
        public void actualizarOrigen(string instancia, plantillaorigen objOrigen)
        {
            string consulta = @"update plantillaorigen set 
                                nombre = @nombre, origendatos = @origendatos, consultasql = @consultasql, permiso = @permiso, tipo = @tipo, 
                                filtroEntidad = @filtroEntidad, idOrigenPadre = @idOrigenPadre, filtroPropio = @filtroPropio, 
                                finalConsulta = @finalConsulta, tabla = @tabla, idCarpetaGeneral = @idCarpetaGeneral, prefijo = @prefijo,
                                idOrigenReal = @idOrigenReal, idModuloControl = @idModuloControl, titulo = @titulo, origentitulo = @origentitulo, tablatitulo = @tablatitulo
                                where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosOrigen(objOrigen));
        }
        /// <summary>
        /// Changes only the sort position of one origin. obtenerOrigenes returns origins in this
        /// orden.
        /// </summary>
        public void actualizarOrigenOrden(string instancia, int id, int orden)
        {
            string consulta = @"update plantillaorigen set 
                                orden = @orden
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Deletes the plantillaorigen row only. This statement does not touch links in
        /// plantillaorigenasociado, templates, fields or field folders that point at the id.
        /// </summary>
        public void borrarOrigen(string instancia, int id)
        {
            string consulta = @"delete from plantillaorigen where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Returns every origin, sorted by orden, with the same columns as buscarOrigen and
        /// buscarOrigenPorTipo.
        /// </summary>
        public DataTable obtenerOrigenes(string instancia)
        {
            string consulta = @"select id, nombre, origendatos, consultasql, permiso, orden, tipo, filtroEntidad, idOrigenPadre, filtroPropio, 
                                finalConsulta, tabla, idCarpetaGeneral, prefijo, idOrigenReal, idModuloControl, titulo, origentitulo, tablatitulo
                                from plantillaorigen 
                                order by orden";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
        }
        /// <summary>
        /// Returns the rows whose id matches, so the table is empty when the id does not exist;
        /// callers must check Rows.Count before indexing.
        /// </summary>
        public DataTable buscarOrigen(string instancia, int id)
        {
            string consulta = @"select id, nombre, origendatos, consultasql, permiso, orden, tipo, filtroEntidad, idOrigenPadre, filtroPropio, 
                                finalConsulta, tabla, idCarpetaGeneral, prefijo, idOrigenReal, idModuloControl, titulo, origentitulo, tablatitulo
                                from plantillaorigen
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// tipo is used as a LIKE pattern, so % and _ in the argument act as wildcards. Without
        /// them the match is on the whole value.
        /// </summary>
        public DataTable buscarOrigenPorTipo(string instancia, string tipo)
        {
            string consulta = @"select id, nombre, origendatos, consultasql, permiso, orden, tipo, filtroEntidad, idOrigenPadre, filtroPropio, 
                                finalConsulta, tabla, idCarpetaGeneral, prefijo, idOrigenReal, idModuloControl, titulo, origentitulo, tablatitulo
                                from plantillaorigen
                                where tipo like @tipo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Reports whether the origin table has at least one row: a count of 0 gives false, and any
        /// positive count gives true.
        /// </summary>
        public bool origenesInicializados(string instancia)
        {
            string consulta = "SELECT COUNT(*) FROM plantillaorigen";
            Object objorigenesInicializados = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            return Convert.ToInt32(objorigenesInicializados) > 0;
        }
        #endregion

        #region origenesAsociados
        /// <summary>
        /// Parameters for an origin link. There is no id field: the pair idOrigen and
        /// idOrigenAsociado is what update and delete use to find the row.
        /// </summary>
        private List<Parametro> crearParametrosOrigenAsociado(plantillaorigenasociado origenAsociado)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", origenAsociado.idOrigen));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenAsociado", origenAsociado.idOrigenAsociado));
            parametros.Add(new Parametro(DbType.String, "texto", origenAsociado.texto));
            parametros.Add(new Parametro(DbType.Boolean, "usarConsulta", origenAsociado.usarConsulta));
            parametros.Add(new Parametro(DbType.String, "consultasql", origenAsociado.consultasql));
            parametros.Add(new Parametro(DbType.String, "campos", origenAsociado.campos));
            parametros.Add(new Parametro(DbType.Boolean, "multiple", origenAsociado.multiple));
            parametros.Add(new Parametro(DbType.String, "filtro", origenAsociado.filtro));
            parametros.Add(new Parametro(DbType.String, "vinculo", origenAsociado.vinculo));
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", origenAsociado.idCarpeta));
            parametros.Add(new Parametro(DbType.Boolean, "seleccionarFila", origenAsociado.seleccionarFila));
            parametros.Add(new Parametro(DbType.String, "prefijo", origenAsociado.prefijo));
            return parametros;
        }
        /// <summary>
        /// Inserts a link row. No key is returned, because callers already know the (idOrigen,
        /// idOrigenAsociado) pair that identifies it.
        /// </summary>
        public void crearOrigenAsociado(string instancia, plantillaorigenasociado origenAsociado)
        {
            
            string consulta = @"insert into plantillaorigenasociado (idOrigen, idOrigenAsociado, texto, usarConsulta, consultasql, 
                                campos, multiple, filtro, vinculo, idCarpeta, seleccionarFila, prefijo) 
                               values(@idOrigen, @idOrigenAsociado, @texto, @usarConsulta, @consultasql, @campos, 
                                @multiple, @filtro, @vinculo, @idCarpeta, @seleccionarFila, @prefijo )";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosOrigenAsociado(origenAsociado));
        }

        /// <summary>
        /// Rewrites the link's settings. The two ids appear only in the where clause, so a link
        /// cannot be moved to other origins here; delete it and create it again.
        /// </summary>
        public void actualizarOrigenAsociado(string instancia, plantillaorigenasociado origenAsociado)
        {
            string consulta = @"update plantillaorigenasociado set 
                                texto = @texto, usarConsulta = @usarConsulta, consultasql = @consultasql, campos = @campos, 
                                multiple = @multiple, filtro = @filtro, vinculo = @vinculo, idCarpeta = @idCarpeta, 
                                seleccionarFila = @seleccionarFila, prefijo = @prefijo
                                where idOrigen = @idOrigen and idOrigenAsociado = @idOrigenAsociado";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosOrigenAsociado(origenAsociado));
        }
        /// <summary>
        /// Removes the single link between idOrigen and idOrigenAsociado. Other links of either
        /// origin stay in place.
        /// </summary>
        public void borrarOrigenAsociado(string instancia, int idOrigen, int idOrigenAsociado)
        {
            string consulta = @"delete from plantillaorigenasociado 
                                where idOrigen = @idOrigen and idOrigenAsociado = @idOrigenAsociado";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", idOrigen));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenAsociado", idOrigenAsociado));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Lists the links of one origin, enriched with the name and permiso of the associated
        /// origin. The inner join drops any link whose idOrigenAsociado has no matching
        /// plantillaorigen row. consultasql and prefijo are table-qualified because both tables
        /// have those columns.
        /// </summary>
        public DataTable obtenerOrigenesAsociados(string instancia, int idOrigen)
        {
            string consulta = @"select idOrigen, idOrigenAsociado, texto, usarConsulta, usarConsulta, plantillaorigenasociado.consultasql, campos, 
                                plantillaorigen.nombre as nombreasociado, plantillaorigen.permiso as permisoasociado, multiple, filtro, vinculo, 
                                idCarpeta, seleccionarFila, plantillaorigenasociado.prefijo
                                from plantillaorigenasociado 
                                inner join plantillaorigen on plantillaorigen.id = plantillaorigenasociado.idOrigenAsociado
                                where idOrigen = @idOrigen";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", idOrigen));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Fetches one link by its key pair without the join, so nombreasociado and permisoasociado
        /// are not in this result.
        /// </summary>
        public DataTable buscarOrigenAsociado(string instancia, int idOrigen, int idOrigenAsociado)
        {
            string consulta = @"select idOrigen, idOrigenAsociado, texto, usarConsulta, usarConsulta, consultasql, campos, multiple, filtro, 
                                vinculo, idCarpeta, seleccionarFila, prefijo
                                from plantillaorigenasociado
                                where idOrigen = @idOrigen and idOrigenAsociado = @idOrigenAsociado";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", idOrigen));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenAsociado", idOrigenAsociado));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        #endregion

        #region plantillasHtml

        /// <summary>
        /// Parameters for a template. The entity's fichero property is bound to the ruta column.
        /// </summary>
        private List<Parametro> crearParametrosPlantilla(plantillahtml objPlantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", objPlantilla.id));
            parametros.Add(new Parametro(DbType.String, "titulo", objPlantilla.titulo));
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", objPlantilla.idCarpeta));
            parametros.Add(new Parametro(DbType.String, "html", objPlantilla.html));
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", objPlantilla.idOrigen));
            parametros.Add(new Parametro(DbType.String, "ruta", objPlantilla.fichero));
            return parametros;
        }
        public int crearPlantilla(string instancia, plantillahtml objPlantilla)
        {
             string consulta = @"insert into plantillahtml (titulo, idcarpeta, html, idOrigen, ruta) values(@titulo, @idcarpeta, @html, @idOrigen, @ruta ) set @idRetorno = SCOPE_IDENTITY()";
             SqlParameter param = new SqlParameter();
             param.DbType = DbType.Int32;
             param.ParameterName = "@idRetorno";
             param.Value = 0;
             param.Direction = ParameterDirection.Output;
             FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosPlantilla(objPlantilla), param);
             return Convert.ToInt32(param.Value);
        }

        /// <summary>
        /// The set list leaves out idOrigen, so after crearPlantilla writes a template's origin,
        /// this update never changes it. Only titulo, idcarpeta, html and ruta are rewritten for
        /// the given id.
        /// </summary>
        public void actualizarPlantilla(string instancia, plantillahtml objPlantilla) 
        {
            string consulta = @"update plantillahtml set titulo = @titulo, idcarpeta = @idcarpeta, html = @html, ruta = @ruta where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosPlantilla(objPlantilla));
        }
        
        /// <summary>
        /// Deletes the template row with the given id.
        /// </summary>
        public void borrarPlantilla(string instancia, int id)
        {
            string consulta = @"delete from plantillahtml where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        
        /// <summary>
        /// Lists templates without the html column, which can be large; use buscarPlantilla to get
        /// a template's content. An idCarpeta of -1 means any folder, and a null or empty filtro
        /// means no title filter.
        /// </summary>
        public DataTable obtenerPlantillas(string instancia, int idCarpeta = -1, string filtro = null)
        {
            string consulta = "select id, titulo, idcarpeta, idOrigen, ruta from plantillahtml ";
            // The folder condition is only added when a folder is given, so the default -1 never
            // reaches the where clause.
            if (idCarpeta != -1) consulta += "where idcarpeta = @idcarpeta ";
            // The connector depends on whether a where clause already exists. For example,
            // idCarpeta 5 and filtro "fac" give "where idcarpeta = @idcarpeta  and titulo like
            // @filtroTitulo". With idCarpeta -1 and the same filtro, the result is "where titulo
            // like @filtroTitulo".
            if (!string.IsNullOrEmpty(filtro)) consulta += (idCarpeta != -1 ? " and" : "where") + " titulo like @filtroTitulo ";
            List<Parametro> parametros = new List<Parametro>();
            // The folder parameter is bound every time, including when the query text does not
            // reference it.
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            // Wraps the filter in % on both sides so the title only has to contain it; "fac"
            // becomes "%fac%".
            if (!string.IsNullOrEmpty(filtro)) parametros.Add(new Parametro(DbType.String, "filtroTitulo", string.Format("%{0}%",filtro)));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Checks for a template with exactly this title in the given folder, for example before a
        /// create or a rename.
        /// </summary>
        public bool existePlantilla(string instancia, int idCarpeta, string nombre) {
            bool retorno = false;
            string consulta = "select count(id) as nPlantillas from plantillahtml where idcarpeta = @idcarpeta and titulo = @nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // A count query always returns one row, so Rows[0][0] exists. Any count other than 0
            // means a template with that title is already present.
            retorno = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros).Rows[0][0].ToString() != "0";
            return retorno;
        }

        /// <summary>
        /// Lists templates whose folder's tipo matches the LIKE pattern. The inner join leaves out
        /// templates whose idcarpeta has no plantillacarpeta row.
        /// </summary>
        public DataTable obtenerPlantillas(string instancia, string tipo)
        {
            string consulta = @"select p.id, p.titulo, p.idcarpeta, p.idOrigen, p.ruta
                                from plantillahtml p
                                inner join plantillacarpeta c on p.idcarpeta = c.idcarpeta
                                where tipo like @tipo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Unlike the list methods, this one includes html. It returns zero rows for an unknown id.
        /// </summary>
        public DataTable buscarPlantilla(string instancia, int id)
        {
            string consulta = "select id, titulo, idcarpeta, html, idOrigen, ruta from plantillahtml where id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

          #endregion

        #region carpeta
        /// <summary>
        /// Inserts a template folder and returns its identity. The parameters are built inline
        /// because no other statement in this class writes all of these folder columns.
        /// </summary>
        public int crearCarpeta(string instancia, plantillacarpeta carpeta)
        {
            string consulta = @"insert into plantillacarpeta (idCarpetaPadre, nombre, rtf,
                                permiso, origentitulo, tablatitulo, tipo, subtipo, idOrigen, titulo, predefinida) 
                                values(@idCarpetaPadre, @nombre, @rtf,
                                @permiso, @origentitulo, @tablatitulo, @tipo, @subtipo, @idOrigen, @titulo, @predefinida) 
                                SET @id = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpetaPadre", carpeta.idCarpetaPadre));
            parametros.Add(new Parametro(DbType.String, "nombre", carpeta.nombre));
            parametros.Add(new Parametro(DbType.String, "titulo", carpeta.titulo));
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", carpeta.idOrigen));
            parametros.Add(new Parametro(DbType.String, "rtf", carpeta.rtf));
            parametros.Add(new Parametro(DbType.String, "permiso", carpeta.permiso));
            parametros.Add(new Parametro(DbType.Int32, "origentitulo", carpeta.origentitulo));
            parametros.Add(new Parametro(DbType.String, "tablatitulo", carpeta.tablatitulo));
            parametros.Add(new Parametro(DbType.String, "tipo",carpeta.tipo));
            parametros.Add(new Parametro(DbType.String, "subtipo",carpeta.subtipo));
            parametros.Add(new Parametro(DbType.Boolean, "predefinida", carpeta.predefinida));

            // This output parameter is named @id, matching the SET @id in the statement above,
            // whereas the other inserts use @idRetorno.
            SqlParameter param = new SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "@id";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta,parametros, param);
            return Convert.ToInt32(param.Value);
        }

        /// <summary>
        /// Renaming writes the same text to both titulo and nombre. obtenerCarpetas sorts by
        /// nombre, so the sorting follows the new name.
        /// </summary>
        public void renombrarCarpeta(string instancia, int idCarpeta, string titulo)
        {
            string consulta = "update plantillacarpeta set titulo = @titulo, nombre = @titulo Where idCarpeta = @idCarpeta ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            parametros.Add(new Parametro(DbType.String, "titulo", titulo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Deletes the folder row only. This statement leaves child folders and templates that
        /// reference idCarpeta unchanged.
        /// </summary>
        public void borrarCarpeta(string instancia, int idCarpeta)
        {
            string consulta = @"delete from plantillacarpeta where idCarpeta = @idCarpeta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Returns every template folder sorted by nombre, with the same columns as the other
        /// folder queries, so rows from any of them can be mapped the same way.
        /// </summary>
        public DataTable obtenerCarpetas(string instancia) {
            string consulta = @"select idCarpeta, nombre, idCarpetaPadre, rtf ,
                                permiso, origentitulo, tablatitulo, tipo, subtipo, idOrigen, predefinida, titulo
                                from plantillacarpeta 
                                order by nombre";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
        }

        /// <summary>
        /// Returns the direct children of one folder. Because = never matches NULL, root folders
        /// cannot be fetched here; obtenerCarpetasRaiz does that.
        /// </summary>
        public DataTable obtenerCarpetas(string instancia, int idCarpetaPadre)
        {
            string consulta = @"select idCarpeta, nombre, idCarpetaPadre, rtf ,
                                permiso, origentitulo, tablatitulo, tipo, subtipo, idOrigen, predefinida, titulo
                                from plantillacarpeta 
                                where idCarpetaPadre = @idCarpetaPadre ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpetaPadre", idCarpetaPadre));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta,parametros);
        }
        
        /// <summary>
        /// Fetches one folder by id, or an empty table when it does not exist.
        /// </summary>
        public DataTable buscarCarpeta(string instancia, int idCarpeta) 
        {
            string consulta = "select idCarpeta, nombre, idCarpetaPadre, rtf, permiso, origentitulo, tablatitulo, tipo, subtipo, idOrigen, predefinida, titulo from plantillacarpeta where idCarpeta = @idCarpeta";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        
        /// <summary>
        /// Filters by exact equality on tipo. The template query by tipo uses LIKE instead.
        /// </summary>
        public DataTable obtenerCarpetasPorTipo(string instancia, string tipo)
        {
            string consulta = @"select idCarpeta, nombre, idCarpetaPadre, rtf, permiso, origentitulo, tablatitulo, tipo, subtipo, idOrigen, predefinida, titulo from plantillacarpeta where tipo = @tipo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        
        /// <summary>
        /// Root folders are those whose idCarpetaPadre is NULL, returned in idCarpeta order.
        /// </summary>
        public DataTable obtenerCarpetasRaiz(string instancia)
        {
            string consulta = @"select idCarpeta, nombre, idCarpetaPadre, rtf ,
                                permiso, origentitulo, tablatitulo, tipo, subtipo, idOrigen, predefinida, titulo
                                from plantillacarpeta 
                                where idCarpetaPadre is null
                                order by idCarpeta ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
        }

        #endregion

        #region campos

        /// <summary>
        /// Shared select for fields. The left join keeps fields that have no idCarpeta, or whose
        /// folder row is missing, with a NULL nombrecarpeta. The text ends with a space and no
        /// where clause, so callers append their own where or order by.
        /// </summary>
        private string consultaCampos = @"select plantillacampo.id, plantillacampo.nombre, plantillacampo.titulo, plantillacampo.tablatitulo, plantillacampo.origentitulo, campo, plantillacampo.idorigen, plantillacampo.orden, 
                                formato, plantillacampo.permiso, plantillacampo.idCarpeta, plantillacampocarpeta.nombre as nombrecarpeta, idPadre, idOrigenAsociado, camposAgrupados, agrupa
                                from plantillacampo 
                                left join plantillacampocarpeta on plantillacampo.idCarpeta = plantillacampocarpeta.id ";

        /// <summary>
        /// Parameters for a field, shared by crearCampo and actualizarCampo. The insert does not
        /// reference id, and idPadre is not bound because neither statement writes it.
        /// </summary>
        private List<Parametro> crearParametrosCampos(plantillacampo objCampo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32,"id", objCampo.id));
            parametros.Add(new Parametro(DbType.String, "nombre", objCampo.nombre));
            parametros.Add(new Parametro(DbType.String, "titulo", objCampo.titulo));
            parametros.Add(new Parametro(DbType.String, "tablatitulo", objCampo.tablatitulo));
            parametros.Add(new Parametro(DbType.Int32, "origentitulo", objCampo.origentitulo));
            parametros.Add(new Parametro(DbType.String, "campo", objCampo.campo));
            parametros.Add(new Parametro(DbType.Int32, "idorigen", objCampo.idorigen));
            parametros.Add(new Parametro(DbType.Int32, "orden", objCampo.orden));
            parametros.Add(new Parametro(DbType.String, "formato", objCampo.formato));
            parametros.Add(new Parametro(DbType.String, "permiso", objCampo.permiso));
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", objCampo.idCarpeta));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenAsociado", objCampo.idOrigenAsociado));
            parametros.Add(new Parametro(DbType.String, "camposAgrupados", objCampo.camposAgrupados));
            parametros.Add(new Parametro(DbType.Boolean, "agrupa", objCampo.agrupa));
            return parametros;
        }
        /// <summary>
        /// Inserts a field without returning its new key. Callers that need the row must find it
        /// again, for example by origin and name.
        /// </summary>
        public void crearCampo(string instancia, plantillacampo objCampo) 
        {
            string consulta = @"insert into plantillacampo (nombre, titulo, tablatitulo, origentitulo, campo, idorigen, orden, 
                               formato, permiso, idCarpeta, idOrigenAsociado, camposAgrupados, agrupa) 
                               values(@nombre, @titulo, @tablatitulo, @origentitulo, @campo, @idorigen, @orden,
                               @formato, @permiso, @idCarpeta, @idOrigenAsociado, @camposAgrupados, @agrupa )";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosCampos(objCampo));
        }

        /// <summary>
        /// Rewrites every column bound by crearParametrosCampos for the field with the given id,
        /// including orden, so a stale orden on the entity overwrites the one ordenarCampo set.
        /// </summary>
        public void actualizarCampo(string instancia, plantillacampo objCampo) 
        {
            string consulta = @"update plantillacampo set 
                                nombre = @nombre, titulo = @titulo, tablatitulo = @tablatitulo, origentitulo = @origentitulo, campo = @campo, 
                                idorigen = @idorigen, orden = @orden, formato = @formato, permiso = @permiso, idCarpeta = @idCarpeta, 
                                idOrigenAsociado = @idOrigenAsociado, camposAgrupados = @camposAgrupados, agrupa = @agrupa
                                where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosCampos(objCampo));
        }
        /// <summary>
        /// Deletes one field row by id.
        /// </summary>
        public void borrarCampo(string instancia, int id) 
        {
            string consulta = @"delete from plantillacampo where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id)); 
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Changes only the sort position of a field. MaxOrdenPlantillasCampo reads the highest of
        /// these per origin.
        /// </summary>
        public void ordenarCampo(string instancia, int id, int orden) 
        {
            string consulta = @"update plantillacampo set 
                                orden = @orden
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Appends the id filter to consultaCampos. The qualified column name is needed because
        /// plantillacampocarpeta also has an id column.
        /// </summary>
        public DataTable buscarCampo(string instancia, int id)
        {
            string consulta = consultaCampos;
            consulta += "where plantillacampo.id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Sorts by folder order first, then field order within the folder. SQL Server sorts NULLs
        /// first in ascending order, so fields without a folder row come before the rest.
        /// </summary>
        public DataTable obtenerCampos(string instancia)
        {
            string consulta = consultaCampos + " order by plantillacampocarpeta.orden, plantillacampo.orden ";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
        }

        /// <summary>
        /// Builds the field list for origin idOrigenCampos as it is used under idOrigenPrincipal.
        /// It merges fields stored in plantillacampo with column labels from etiexcel for the
        /// origin's table and sorts the merged list by titulo. When soloVisibles is true, etiexcel
        /// rows hidden by bocultar or excluded by bverword are dropped.
        /// </summary>
        public DataTable obtenerCamposPorOrigen(string instancia, int idOrigenPrincipal, int idOrigenCampos, bool soloVisibles)
        {
            string consulta = @"select id, nombre, titulo, tablatitulo, origentitulo, campo, idorigen, orden, formato, permiso, idCarpeta, nombrecarpeta, 
                                idPadre, idOrigenAsociado, camposAgrupados, agrupa
                                from
                                (select plantillacampo.id, plantillacampo.nombre, plantillacampo.titulo, plantillacampo.tablatitulo, plantillacampo.origentitulo, campo, plantillacampo.idorigen, 
                                plantillacampo.orden, formato, plantillacampo.permiso,   isnull(CarpetaOrigen.id, CarpetaPrincipal.id) as idCarpeta, isnull(CarpetaOrigen.nombre, CarpetaPrincipal.nombre) as nombrecarpeta, 
                                 isnull(CarpetaOrigen.idPadre, CarpetaPrincipal.idPadre) as idPadre , idOrigenAsociado, camposAgrupados, agrupa 
                                from plantillacampo 
                                left join plantillacampocarpeta CarpetaOrigen on 
                                 (CarpetaOrigen.idOrigenCampos is not null and  CarpetaOrigen.idOrigenCampos = @idorigen and  CarpetaOrigen.idOrigen = @idOrigenPrincipal)
                                 left join plantillacampocarpeta CarpetaPrincipal on plantillacampo.idCarpeta = CarpetaPrincipal.id
                                where (plantillacampo.idorigen = @idorigen) and ((plantillacampo.idOrigenAsociado is null and plantillacampo.idorigen = @idOrigenPrincipal)
                                or plantillacampo.idOrigenAsociado = @idorigen and plantillacampo.camposAgrupados not like '' and plantillacampo.camposAgrupados is not null )
                                union 
                                select 0, OP.prefijo + '_' + etiexcel.campo, ltrim(etiqueta), '', 0, etiexcel.campo, isnull(OP.idOrigenReal, OP.id), isnull(etiexcel.orden, 0), etiexcel.formato, '', 
                                isnull(plantillacampocarpeta.id, -1), isnull(plantillacampocarpeta.nombre, '') as nombrecarpeta, idPadre, 
                                idOrigenAsociado, camposAgrupados, agrupa
                                from etiexcel
                                inner join plantillaorigen OP on OP.id = @idorigen
                                inner join plantillaorigen OC on OC.tabla LIKE etiexcel.tabla and (OC.id = OP.id or OP.idOrigenPadre = OC.id)
                                left join plantillacampo on plantillacampo.idOrigen = @idOrigenPrincipal
                                and plantillacampo.idOrigenAsociado = @idorigen and plantillacampo.nombre = etiexcel.campo
                                left join plantillacampocarpeta on plantillacampo.idCarpeta = plantillacampocarpeta.id   or
                                ((plantillacampo.idCarpeta is null) and plantillacampocarpeta.idOrigen = @idOrigenPrincipal 
                                and plantillacampocarpeta.idOrigenCampos = OP.id)
                                where OP.id = @idorigen " + (soloVisibles ? "and (bocultar is NULL or bocultar = 0) and ISNULL(bverword, 1) = 1" : "") + ") as T" +
                               @" order by titulo ";


            // The SQL name @idorigen carries idOrigenCampos, not the principal origin, so the two
            // arguments must not be swapped.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idorigen", idOrigenCampos));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenPrincipal", idOrigenPrincipal));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }


        /// <summary>
        /// Lists the fields of one field folder in their orden. Fields without a folder never
        /// match, because = does not match NULL.
        /// </summary>
        public DataTable obtenerCamposPorCarpeta(string instancia, int idCarpeta)
        {
            string consulta = consultaCampos;
            consulta += @"where plantillacampo.idCarpeta = @idCarpeta 
                         order by plantillacampo.orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Builds the set of column names that may be referenced for a table. It reads sys.columns
        /// and then adds names that are not real columns but are accepted for each table.
        /// numEmpresa chooses the company database for tables other than the director ones.
        /// </summary>
        public HashSet<string> obtenerColumnasValidas(string instancia, int numEmpresa, string tabla)
        {
            // Comparison ignores case, so "Nombre" and "nombre" count as the same column when
            // callers test membership.
            HashSet<string> columnasValidas = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            // OBJECT_ID returns NULL for a table that does not exist in the chosen database. The
            // query then returns no rows, and the set holds only the names added by the switch
            // below.
            string consultaObtenerColumnas = "SELECT name FROM sys.columns WHERE object_id = OBJECT_ID(@tabla)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            DataTable dtColumnas = new DataTable();
            // Any table name containing "director" is looked up in the common-table database, and
            // all others in the company database for numEmpresa.
            if (tabla.Contains("director"))
            {
                dtColumnas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaObtenerColumnas, parametros);
            }
            else
            {
                dtColumnas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaObtenerColumnas, parametros);

            }

            foreach (DataRow row in dtColumnas.Rows)
            {
                columnasValidas.Add(row["name"].ToString());
            }


            // The switch uses exact match, while the database choice above uses Contains. For
            // example, "director" gains fechaimpresion and fechaimpresionlarga, but "directores"
            // is read from the common database and only gains firma through the default case, the
            // same as "clientes" and every other table.
            switch (tabla)
            {
                case "director":
                    columnasValidas.Add("fechaimpresion");
                    columnasValidas.Add("fechaimpresionlarga");
                    break;
                case "clientes":
                    columnasValidas.Add("firma");
                    break;
                default:
                    columnasValidas.Add("firma");
                    break;
            }

            return columnasValidas;
        }

        /// <summary>
        /// Returns the etiexcel campo names whose tabla matches the LIKE pattern, always read
        /// through the common-table connection, for example to compare with what
        /// obtenerColumnasValidas returns.
        /// </summary>
        public HashSet<string> obtenerColumnasEtiexcel(string instancia, string tabla)
        {
            var nombreSP = "SELECT campo FROM [advAboCom].[dbo].[etiexcel] where tabla like @tabla";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));

            DataTable dtEtiexcel = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), nombreSP, parametros);

            // This set uses the default comparer, so membership is case-sensitive, unlike
            // obtenerColumnasValidas. Repeated campo values collapse into one entry.
            HashSet<string> palotesEtiexcel = new HashSet<string>();

            foreach (DataRow row in dtEtiexcel.Rows)
            {
                palotesEtiexcel.Add(row[0].ToString());
            }

            return palotesEtiexcel;
        }

        #endregion

        #region camposCarpeta
        /// <summary>
        /// Parameters for a field folder, shared by insert and update. Both tipo and origentitulo
        /// are bound as Int32.
        /// </summary>
        private List<Parametro> crearParametrosCampoCarpeta(plantillacampocarpeta carpeta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", carpeta.id));
            parametros.Add(new Parametro(DbType.String, "nombre", carpeta.nombre));
            parametros.Add(new Parametro(DbType.Int32, "idPadre", carpeta.idPadre));
            parametros.Add(new Parametro(DbType.Int32, "orden", carpeta.orden));
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", carpeta.idOrigen));
            parametros.Add(new Parametro(DbType.Int32, "idOrigenCampos", carpeta.idOrigenCampos));
            parametros.Add(new Parametro(DbType.Boolean, "heredartitulo", carpeta.heredartitulo));
            parametros.Add(new Parametro(DbType.String, "permiso", carpeta.permiso));
            parametros.Add(new Parametro(DbType.Int32, "origentitulo", carpeta.origentitulo));
            parametros.Add(new Parametro(DbType.String, "tablatitulo", carpeta.tablatitulo));
            parametros.Add(new Parametro(DbType.String, "titulo", carpeta.titulo));
            parametros.Add(new Parametro(DbType.Int32, "tipo", carpeta.tipo));
            return parametros;
        }
        public int crearCampoCarpeta(string instancia, plantillacampocarpeta carpeta) 
        {
            string consulta = @"insert into plantillacampocarpeta (nombre, idPadre, idOrigen, orden, idOrigenCampos, heredartitulo, permiso,
                                origentitulo, tablatitulo, titulo, tipo) 
                               values(@nombre, @idPadre, @idOrigen, @orden, @idOrigenCampos, @heredartitulo, @permiso,
                                @origentitulo, @tablatitulo, @titulo, @tipo)
                               set @idRetorno = SCOPE_IDENTITY()";

            SqlParameter param = new SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "@idRetorno";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosCampoCarpeta(carpeta), param);
            return Convert.ToInt32(param.Value);

        }

        /// <summary>
        /// The update leaves idPadre, idOrigen and orden unchanged, so a folder cannot be moved to
        /// another parent or origin here, and its position changes only through
        /// ordenarCampoCarpeta.
        /// </summary>
        public void actualizarCampoCarpeta(string instancia, plantillacampocarpeta carpeta)
        {
            string consulta = @"update plantillacampocarpeta set 
                                nombre = @nombre, idOrigenCampos = @idOrigenCampos, heredartitulo = @heredartitulo, permiso = @permiso,
                                origentitulo = @origentitulo, tablatitulo = @tablatitulo, titulo = @titulo, tipo = @tipo
                                where id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosCampoCarpeta(carpeta));
        }
        /// <summary>
        /// Changes only the sort position of a field folder among its siblings.
        /// </summary>
        public void ordenarCampoCarpeta(string instancia, int id, int orden) 
        {
            string consulta = @"update plantillacampocarpeta set 
                                orden = @orden
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Deletes the folder row only. Fields whose idCarpeta points at it then show a NULL
        /// nombrecarpeta through the left join in consultaCampos.
        /// </summary>
        public void borrarCampoCarpeta(string instancia, int id) 
        {
            string consulta = @"delete from plantillacampocarpeta where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Returns all field folders of one origin, grouped by parent and then ordered within each
        /// parent, which suits building a tree in one pass.
        /// </summary>
        public DataTable obtenerCampoCarpetas(string instancia, int idOrigen)
        {
            string consulta = @"select id, nombre, idPadre, idOrigen, orden, idOrigenCampos, heredartitulo,permiso,origentitulo, tablatitulo, titulo, tipo
                                from plantillacampocarpeta 
                                where idOrigen = @idOrigen
                                order by idPadre, orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", idOrigen));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        /// <summary>
        /// Fetches one field folder by its id, or an empty table when it does not exist.
        /// </summary>
        public DataTable buscarCampoCarpeta(string instancia, int idCarpeta)
        {
            string consulta = @"select id, nombre, idPadre, idOrigen, orden, idOrigenCampos, heredartitulo,permiso,origentitulo, tablatitulo, titulo, tipo
                                from plantillacampocarpeta 
                                where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idCarpeta));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Lists the field folders of an origin. With a non-empty nombre, it keeps only folders
        /// whose name matches regardless of case.
        /// </summary>
        public DataTable buscarCampoCarpetaPorOrigen(string instancia, int idOrigen, string nombre = null) {
            List<Parametro> parametros = new List<Parametro>();
            string consulta = @"select id, nombre, idPadre, idOrigen, orden, idOrigenCampos, heredartitulo,permiso,origentitulo, tablatitulo, titulo, tipo
                                from plantillacampocarpeta 
                                where idOrigen = @idOrigen ";
            // Both sides are uppercased, so "Datos" is sent as "DATOS" and matches a stored
            // "datos" or "Datos". A null or empty nombre skips the filter entirely.
            if (!string.IsNullOrEmpty(nombre))
            {
                consulta += "  and UPPER(nombre) = @nombre ";
                parametros.Add(new Parametro(DbType.String, "nombre", nombre.ToUpper()));
            }
            parametros.Add(new Parametro(DbType.Int32, "idOrigen", idOrigen));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        #endregion

        /// <summary>
        /// Returns the highest field orden for an origin, or 0 when the origin has no fields, so
        /// callers can place a new field after the last one.
        /// </summary>
        public int MaxOrdenPlantillasCampo(string instancia, int numEmpresa, int idOrigen)
        {
            string consulta = "select max(orden) maxi from plantillacampo where idOrigen = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idOrigen));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            int orden = 0;
            // MAX over no rows still yields one row holding NULL, which DataRow exposes as DBNull.
            // Its ToString is empty, so orden stays 0, and the cast runs only when a real value is
            // present.
            if (dt.Rows.Count > 0 && dt.Rows[0]["maxi"] != null && !string.IsNullOrEmpty(dt.Rows[0]["maxi"].ToString())) orden = (int)dt.Rows[0]["maxi"];
            return orden;
        }

        /// <summary>
        /// Collects the ids of origins whose nombre starts with one of the listed words. The LIKE
        /// patterns have only a trailing %, so the match is on prefixes.
        /// </summary>
        public List<int> ObtenerIdPlantillasOrigenClientes(string instancia, int numEmpresa)
        {
            List<int> retorno = new List<int>();
            string consulta = @"select * from plantillaorigen 
			where nombre like 'cliente%' 
			or nombre like 'paciente%'
			or nombre like 'alumnos%'
			or nombre like 'compañia%'
			or nombre like 'tercera%'
			or nombre like 'mascotas%'
			or nombre like 'voluntario%'
			or nombre like 'tercero%'
			or nombre like 'mutua%'
			or nombre like 'trabajador%'";
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consulta);
            foreach (DataRow dr in dt.Rows)
            {
                int idOrigen = 0;
                // Takes the first column of each row of select * and keeps the values that parse
                // as int, silently skipping any row whose first value does not parse.
                if (int.TryParse(dr[0].ToString(), out idOrigen)) retorno.Add(idOrigen);
            }

            return retorno;
        }
    }
}
