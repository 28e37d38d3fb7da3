/*
 * Stores one company's image-manager data with hand-written SQL: report templates and their
 * positioned sections, images keyed by the pair codigo and ruta with a two-point calibration, and
 * measurements with their ordered points. Every public method makes its own
 * FactoriaConexionSqlServer call on the connection that Conexion resolves for instancia and
 * numEmpresa, so nothing is kept between calls. Inserts append SET @idRetorno = SCOPE_IDENTITY()
 * and read the new id back through the output parameter from crearParametroRetorno. The
 * entity-to-parameter builders turn null fields into DBNull, so those fields become SQL NULL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.GestorImagenesDao
{
    /// <summary>
    /// Gestor de imágenes de la empresa: plantillas de informes (gesimagplantilla) y sus secciones (gesimagseccion),
    /// imágenes calibradas (gesimagimagen) y sus mediciones (gesimagmedicion, gesimagmedicionpunto).
    /// </summary>
    public class GestorImagenesDaoSqlServer
    {
        /// <summary>
        /// Resolves the company connection string on every call; the class holds no connection or
        /// other state of its own.
        /// </summary>
        private static string Conexion(string instancia, int numEmpresa)
        {
            return ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
        }

        /// <summary>
        /// A fresh output parameter is built for each insert, because an ADO.NET SqlParameter can
        /// belong to only one parameter collection. Value starts at 0; after the write it holds the
        /// id assigned in this batch by SCOPE_IDENTITY, which ignores identities produced by
        /// triggers in other scopes.
        /// </summary>
        private static SqlParameter crearParametroRetorno()
        {
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            return par;
        }

        /// <summary>
        /// Starts a list holding one Int32 parameter. obtenerPlantillasExpediente and
        /// crearPuntoMedicion append further parameters to the returned list.
        /// </summary>
        private static List<Parametro> parametroId(string nombre, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, nombre, id));
            return parametros;
        }

        #region Plantillas

        /// <summary>
        /// Shared by crearPlantilla and actualizarPlantilla, so both statements bind the same
        /// names. Nullable fields are cast to object so that ?? can fall back to DBNull.Value; for
        /// example, a null icodcli is written as SQL NULL. codusu and id are bound as plain values.
        /// </summary>
        private List<Parametro> crearParametrosPlantilla(gesimagPlantilla plantilla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codusu", plantilla.codusu));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)plantilla.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", (object)plantilla.fecha ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", (object)plantilla.icodcli ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "id", plantilla.id));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", (object)plantilla.inumexp ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "iyear", (object)plantilla.iyear ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "notas", (object)plantilla.notas ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tipo", (object)plantilla.tipo ?? DBNull.Value));
            return parametros;
        }

        public int crearPlantilla(string instancia, int numEmpresa, gesimagPlantilla plantilla)
        {
            string sql = "INSERT INTO gesimagplantilla (codusu, descripcion, fecha, icodcli, inumexp, iyear, notas, tipo) " +
                " VALUES (@codusu, @descripcion, @fecha, @icodcli, @inumexp, @iyear, @notas, @tipo) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, crearParametrosPlantilla(plantilla), par);
            plantilla.id = Convert.ToInt32(par.Value);
            return plantilla.id;
        }

        /// <summary>
        /// Overwrites every column of the row whose id equals plantilla.id, so fields left null on
        /// the object clear the stored values. If no row has that id, nothing changes.
        /// </summary>
        public void actualizarPlantilla(string instancia, int numEmpresa, gesimagPlantilla plantilla)
        {
            string sql = "UPDATE gesimagplantilla SET codusu = @codusu, descripcion = @descripcion, fecha = @fecha, icodcli = @icodcli, inumexp = @inumexp, iyear = @iyear, notas = @notas, tipo = @tipo WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, crearParametrosPlantilla(plantilla));
        }

        /// <summary>
        /// This statement deletes only the template row; gesimagseccion rows are not touched by it.
        /// </summary>
        public void borrarPlantilla(string instancia, int numEmpresa, int id)
        {
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), "DELETE gesimagplantilla WHERE id = @id", parametroId("id", id));
        }

        /// <summary>
        /// Returns a DataTable rather than a mapped entity: one row for an existing id, no rows
        /// otherwise.
        /// </summary>
        public DataTable buscarPlantilla(string instancia, int numEmpresa, int id)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagplantilla WHERE id = @id", parametroId("id", id));
        }

        public DataTable obtenerPlantillas(string instancia, int numEmpresa)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagplantilla ORDER BY descripcion");
        }

        /// <summary>
        /// Newest first by fecha; in SQL Server, rows with a null fecha sort last in descending
        /// order.
        /// </summary>
        public DataTable obtenerPlantillasCliente(string instancia, int numEmpresa, int icodcli)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagplantilla WHERE icodcli = @icodcli ORDER BY fecha DESC", parametroId("icodcli", icodcli));
        }

        /// <summary>
        /// Both values must match: inumexp 15 with iyear 2023 finds only templates of case 15 of
        /// that year, not case 15 of other years.
        /// </summary>
        public DataTable obtenerPlantillasExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            List<Parametro> parametros = parametroId("inumexp", inumexp);
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagplantilla WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY fecha DESC", parametros);
        }

        /// <summary>
        /// Plantillas que no están ligadas a ninguna ficha, que sirven de modelo para las demás.
        /// </summary>
        public DataTable obtenerPlantillasPredefinidas(string instancia, int numEmpresa)
        {
            // Only icodcli and inumexp are tested, so a row with iyear set but both of those null
            // still counts as predefined. This condition and the one in obtenerPlantillasFichas
            // are exact complements, so every template falls in exactly one of the two lists.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagplantilla WHERE icodcli IS NULL AND inumexp IS NULL ORDER BY descripcion");
        }

        /// <summary>
        /// Plantillas ligadas a un cliente o a un caso.
        /// </summary>
        public DataTable obtenerPlantillasFichas(string instancia, int numEmpresa)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagplantilla WHERE icodcli IS NOT NULL OR inumexp IS NOT NULL ORDER BY fecha DESC");
        }

        /// <summary>
        /// Informes (plantillas ligadas a una ficha) con el nombre del cliente.
        /// </summary>
        public DataTable obtenerInformes(string instancia, int numEmpresa)
        {
            // The LEFT JOIN keeps templates tied only to a case (icodcli null); their snombrecli
            // comes back null.
            string sql = "SELECT P.*, C.snombrecli FROM gesimagplantilla P LEFT JOIN clientes C ON C.icodcli = P.icodcli " +
                " WHERE P.icodcli IS NOT NULL OR P.inumexp IS NOT NULL ORDER BY P.fecha DESC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), sql);
        }

        public DataTable obtenerInformesExpediente(string instancia, int numEmpresa, int codExpediente, int ano)
        {
            // Gives the same rows as obtenerPlantillasExpediente, with codExpediente passed as
            // inumexp and ano as iyear.
            return obtenerPlantillasExpediente(instancia, numEmpresa, codExpediente, ano);
        }

        public DataTable obtenerInformesCliente(string instancia, int numEmpresa, int codCliente)
        {
            // Gives the same rows as obtenerPlantillasCliente for codCliente.
            return obtenerPlantillasCliente(instancia, numEmpresa, codCliente);
        }

        #endregion Plantillas

        #region Secciones

        /// <summary>
        /// Shared by crearSeccion and actualizarSeccion. idPlantilla, orden, and the position and
        /// size values posX, posY, ancho and alto are bound as plain values. The text fields valor,
        /// tipo, tipoVisual and formato become SQL NULL when null.
        /// </summary>
        private List<Parametro> crearParametrosSeccion(gesimagSeccion seccion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", seccion.id));
            parametros.Add(new Parametro(DbType.Int32, "idPlantilla", seccion.idPlantilla));
            parametros.Add(new Parametro(DbType.String, "valor", (object)seccion.valor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "posX", seccion.posX));
            parametros.Add(new Parametro(DbType.Int32, "posY", seccion.posY));
            parametros.Add(new Parametro(DbType.Int32, "ancho", seccion.ancho));
            parametros.Add(new Parametro(DbType.Int32, "alto", seccion.alto));
            parametros.Add(new Parametro(DbType.String, "tipo", (object)seccion.tipo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tipoVisual", (object)seccion.tipoVisual ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "orden", seccion.orden));
            parametros.Add(new Parametro(DbType.String, "formato", (object)seccion.formato ?? DBNull.Value));
            return parametros;
        }

        public int crearSeccion(string instancia, int numEmpresa, gesimagSeccion seccion)
        {
            string sql = "INSERT INTO gesimagseccion (idPlantilla, valor, posX, posY, ancho, alto, tipo, tipoVisual, orden, formato) " +
                " VALUES (@idPlantilla, @valor, @posX, @posY, @ancho, @alto, @tipo, @tipoVisual, @orden, @formato) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, crearParametrosSeccion(seccion), par);
            seccion.id = Convert.ToInt32(par.Value);
            return seccion.id;
        }

        /// <summary>
        /// idPlantilla is in the SET list, so an update can also move a section to another
        /// template.
        /// </summary>
        public void actualizarSeccion(string instancia, int numEmpresa, gesimagSeccion seccion)
        {
            string sql = "UPDATE gesimagseccion SET idPlantilla = @idPlantilla, valor = @valor, posX = @posX, posY = @posY, ancho = @ancho, alto = @alto, tipo = @tipo, tipoVisual = @tipoVisual, orden = @orden, formato = @formato WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, crearParametrosSeccion(seccion));
        }

        public void borrarSeccion(string instancia, int numEmpresa, int id)
        {
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), "DELETE gesimagseccion WHERE id = @id", parametroId("id", id));
        }

        public DataTable buscarSeccion(string instancia, int numEmpresa, int id)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagseccion WHERE id = @id", parametroId("id", id));
        }

        public DataTable obtenerSecciones(string instancia, int numEmpresa, int idPlantilla)
        {
            // Sections come back ordered by orden, the column that obtenerMaxOrden reads.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagseccion WHERE idPlantilla = @idPlantilla ORDER BY orden", parametroId("idPlantilla", idPlantilla));
        }

        /// <summary>
        /// Mayor orden de las secciones de la plantilla, 0 si no tiene ninguna.
        /// </summary>
        public int obtenerMaxOrden(string instancia, int numEmpresa, int idPlantilla)
        {
            // With orders 1, 2 and 5 the result is 5. Over no rows, SQL MAX yields NULL, which
            // reaches here as DBNull (or null) and is turned into 0 before conversion.
            object max = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Conexion(instancia, numEmpresa), "SELECT MAX(orden) FROM gesimagseccion WHERE idPlantilla = @idPlantilla", parametroId("idPlantilla", idPlantilla));
            return max == null || max is DBNull ? 0 : Convert.ToInt32(max);
        }

        #endregion Secciones

        #region Imágenes y mediciones

        /// <summary>
        /// The codigo and ruta pair is how obtenerImagen and obtenerMediciones identify an image;
        /// both are bound as given, as strings.
        /// </summary>
        private List<Parametro> parametrosImagen(string codigo, string ruta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "codigo", codigo));
            parametros.Add(new Parametro(DbType.String, "ruta", ruta));
            return parametros;
        }

        /// <summary>
        /// Da de alta la imagen (codigo, ruta) sin calibrar y devuelve su id.
        /// </summary>
        public int crearImagen(string instancia, int numEmpresa, string codigo, string ruta)
        {
            // Only codigo and ruta are inserted, so the calibration columns keep the table's
            // values for new rows until actualizarMedicionImagen writes them. The new id is
            // returned but stored on no object.
            string sql = "INSERT INTO gesimagimagen (codigo, ruta) VALUES (@codigo, @ruta) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, parametrosImagen(codigo, ruta), par);
            return Convert.ToInt32(par.Value);
        }

        public DataTable obtenerImagen(string instancia, int numEmpresa, string codigo, string ruta)
        {
            // Both values must match exactly. Because crearImagen inserts without looking for an
            // existing row, the table can hold several rows for a pair inserted more than once.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagimagen WHERE codigo = @codigo AND ruta = @ruta", parametrosImagen(codigo, ruta));
        }

        /// <summary>
        /// Guarda la calibración (puntos, distancia y unidad) de la imagen.
        /// </summary>
        public void actualizarMedicionImagen(string instancia, int numEmpresa, gesimagImagen img)
        {
            // Every field goes through ?? DBNull.Value, so a null coordinate, distancia or
            // unidadmedida clears that column. The row is chosen by img.id alone; a null id binds
            // DBNull, and WHERE id = NULL matches no row, so nothing is updated.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "codigo", (object)img.codigo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Decimal, "distancia", (object)img.distancia ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "id", (object)img.id ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "posX1", (object)img.posX1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "posX2", (object)img.posX2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "posY1", (object)img.posY1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "posY2", (object)img.posY2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "ruta", (object)img.ruta ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "unidadmedida", (object)img.unidadmedida ?? DBNull.Value));
            string sql = "UPDATE gesimagimagen SET posX1 = @posX1, posY1 = @posY1, posX2 = @posX2, posY2 = @posY2, distancia = @distancia, unidadmedida = @unidadmedida WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Parameters for inserting and updating a measurement. color, distancia, idImagen and
        /// visible are bound as plain values, with visible sent as a Boolean; descripcion and
        /// unidadmedida become SQL NULL when null.
        /// </summary>
        private List<Parametro> crearParametrosMedicion(gesimagMedicion medicion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "color", medicion.color));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)medicion.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Decimal, "distancia", medicion.distancia));
            parametros.Add(new Parametro(DbType.Int32, "id", medicion.id));
            parametros.Add(new Parametro(DbType.Int32, "idImagen", medicion.idImagen));
            parametros.Add(new Parametro(DbType.String, "unidadmedida", (object)medicion.unidadmedida ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "visible", medicion.visible));
            return parametros;
        }

        public int crearMedicion(string instancia, int numEmpresa, gesimagMedicion medicion)
        {
            string sql = "INSERT INTO gesimagmedicion (color, descripcion, distancia, idImagen, unidadmedida, visible) " +
                " VALUES (@color, @descripcion, @distancia, @idImagen, @unidadmedida, @visible) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, crearParametrosMedicion(medicion), par);
            medicion.id = Convert.ToInt32(par.Value);
            return medicion.id;
        }

        public void actualizarMedicion(string instancia, int numEmpresa, gesimagMedicion medicion)
        {
            string sql = "UPDATE gesimagmedicion SET color = @color, descripcion = @descripcion, distancia = @distancia, idImagen = @idImagen, unidadmedida = @unidadmedida, visible = @visible WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, crearParametrosMedicion(medicion));
        }

        /// <summary>
        /// Elimina la medición y sus puntos.
        /// </summary>
        public void eliminarMedicion(string instancia, int numEmpresa, int id)
        {
            // Points are deleted before their measurement, so no point row is ever left referring
            // to a removed measurement. The same id value is bound to both statements, first as
            // idMedicion and then as id.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), "DELETE gesimagmedicionpunto WHERE idMedicion = @id", parametroId("id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), "DELETE gesimagmedicion WHERE id = @id", parametroId("id", id));
        }

        /// <summary>
        /// Elimina todas las mediciones de la imagen y sus puntos.
        /// </summary>
        public void eliminarMediciones(string instancia, int numEmpresa, int idImagen)
        {
            // Points must be deleted while the measurements still exist, because the IN subquery
            // finds them through gesimagmedicion; swapping the two statements would leave the
            // points in place. An image with no measurements makes both deletes affect zero rows.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa),
                "DELETE gesimagmedicionpunto WHERE idMedicion IN (SELECT id FROM gesimagmedicion WHERE idImagen = @idImagen)", parametroId("idImagen", idImagen));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), "DELETE gesimagmedicion WHERE idImagen = @idImagen", parametroId("idImagen", idImagen));
        }

        public DataTable buscarMedicion(string instancia, int numEmpresa, int id)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagmedicion WHERE id = @id", parametroId("id", id));
        }

        /// <summary>
        /// Mediciones de la imagen (codigo, ruta), en el orden en que se crearon.
        /// </summary>
        public DataTable obtenerMediciones(string instancia, int numEmpresa, string codigo, string ruta)
        {
            // The join resolves the image by codigo and ruta, so the caller needs no image id. If
            // the pair matches several image rows, the measurements of all of them come back
            // together.
            string sql = "SELECT M.* FROM gesimagmedicion M INNER JOIN gesimagimagen I ON I.id = M.idImagen WHERE I.codigo = @codigo AND I.ruta = @ruta ORDER BY M.id";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), sql, parametrosImagen(codigo, ruta));
        }

        public void crearPuntoMedicion(string instancia, int numEmpresa, gesimagMedicionPunto punto)
        {
            // The list starts with idMedicion, and posX and posY are appended; no id is read back,
            // because this insert has no @idRetorno.
            List<Parametro> parametros = parametroId("idMedicion", punto.idMedicion);
            parametros.Add(new Parametro(DbType.Int32, "posX", punto.posX));
            parametros.Add(new Parametro(DbType.Int32, "posY", punto.posY));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), "INSERT INTO gesimagmedicionpunto (idMedicion, posX, posY) VALUES (@idMedicion, @posX, @posY)", parametros);
        }

        /// <summary>
        /// Puntos de la medición, en el orden en que se crearon.
        /// </summary>
        public DataTable obtenerPuntosMedicion(string instancia, int numEmpresa, int idMedicion)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), "SELECT * FROM gesimagmedicionpunto WHERE idMedicion = @idMedicion ORDER BY id", parametroId("idMedicion", idMedicion));
        }

        #endregion Imágenes y mediciones
    }
}
