/*
 * Reads and writes attachment records in SQL Server: general attachments, the document folders
 * assigned to client and case fichas, and renaming of attachment file names. Each method resolves
 * a connection string from instancia and numEmpresa, or the common database for the COM methods.
 * It then runs one statement through FactoriaConexionSqlServer with named Parametro values.
 * DirectorioFicha create, update, delete and lookup are handed to GenericDao instead. Table and
 * column names, which cannot be parameters, are bracketed after escaparIdentificador, while data
 * values travel as parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Adjuntos;
using Modelo.Entidades.Generic.UsuX;

namespace Modelo.DAOs.Adjuntos
{
    /// <summary>
    /// Adjuntos generales (tabla adjuntosgeneral), directorios de documentos de las fichas (DirectorioFicha) y
    /// renombrado de adjuntos en las tablas de la empresa y de la BD común.
    /// </summary>
    public class AdjuntosDaoSqlServer
    {
        /// <summary>
        /// Tipo de adjunto de la tabla attach.
        /// </summary>
        public enum eTipoAttach
        {
            PreOpor = 6,
            Banco = 12
        }

        private static string escaparIdentificador(string valor)
        {
            // Doubles every closing bracket so the name stays inside the [ ] quoting: "a]b"
            // becomes "a]]b" and is written as [a]]b].
            return valor == null ? null : valor.Replace("]", "]]");
        }

        #region adjuntosgeneral

        private List<Parametro> crearParametrosAdjuntosgeneral(AdjuntosGeneral adjunto)
        {
            // id is in the list so the same parameters serve the UPDATE's WHERE. A null ruta or
            // titulo is sent as DBNull so the column stores SQL NULL.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", adjunto.id));
            parametros.Add(new Parametro(DbType.Int32, "entidad", adjunto.entidad));
            parametros.Add(new Parametro(DbType.Int32, "tipoEntidad", adjunto.tipoEntidad));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", adjunto.fecha));
            parametros.Add(new Parametro(DbType.String, "ruta", (object)adjunto.ruta ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "titulo", (object)adjunto.titulo ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Devuelve el id del adjunto creado, que también queda en el adjunto.
        /// </summary>
        public int crearAdjuntosgeneral(string instancia, int numEmpresa, AdjuntosGeneral adjunto)
        {
            // INSERT and SET run as one batch, so SCOPE_IDENTITY() reads the identity produced by
            // this INSERT in this scope, not one made by a trigger.
            string sql = "INSERT INTO adjuntosgeneral (entidad, tipoEntidad, fecha, ruta, titulo) VALUES (@entidad, @tipoEntidad, @fecha, @ruta, @titulo) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            // Declared as output so the value set by SET @idRetorno comes back to the caller once
            // the batch has run.
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosAdjuntosgeneral(adjunto), par);
            // Read only after the call returns. The new id is also written into the passed entity,
            // so the caller's object is updated in place.
            adjunto.id = Convert.ToInt32(par.Value);
            return adjunto.id;
        }

        public void actualizarAdjuntosgeneral(string instancia, int numEmpresa, AdjuntosGeneral adjunto)
        {
            // Every column is overwritten from the entity. An id that matches no row changes
            // nothing and raises no error.
            string sql = "UPDATE adjuntosgeneral SET entidad = @entidad, tipoEntidad = @tipoEntidad, fecha = @fecha, ruta = @ruta, titulo = @titulo WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosAdjuntosgeneral(adjunto));
        }

        public void eliminarAdjuntosgeneral(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "DELETE adjuntosgeneral WHERE id = @id", parametros);
        }

        public AdjuntosGeneral buscarAdjuntosgeneral(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT * FROM adjuntosgeneral WHERE id = @id", parametros);
            // A missing id gives null rather than an exception; only the first row is ever used.
            if (tabla.Rows.Count > 0)
                return AdjuntosGeneral.FillEntityWithDataRow(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Adjuntos de la entidad (p.ej. una actuación predefinida) del tipo dado.
        /// </summary>
        public DataTable ObtenerAdjuntosActuPredef(string instancia, int numEmpresa, int entidad, int tipo)
        {
            // Oldest first. Rows must match both entidad and tipoEntidad, so the same entidad
            // number under another type is not returned.
            string sql = "SELECT * FROM adjuntosgeneral WHERE entidad = @entidad AND tipoEntidad = @tipoEntidad ORDER BY fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "entidad", entidad));
            parametros.Add(new Parametro(DbType.Int32, "tipoEntidad", tipo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Rutas (rutaRel) de los últimos adjuntos generales añadidos, del más reciente al más antiguo.
        /// </summary>
        public DataTable ObtenerRutaAdjuntosRecientes(string instancia, int numEmpresa)
        {
            // At most 20 rows. id DESC breaks ties between rows with the same fecha, so the order
            // is stable.
            string sql = "SELECT TOP 20 ruta AS rutaRel FROM adjuntosgeneral ORDER BY fecha DESC, id DESC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        #endregion adjuntosgeneral

        #region DirectorioFicha

        public int crearDirectorioficha(string instancia, int numEmpresa, DirectorioFicha directorioFicha)
        {
            // Returns the id read from the entity after GenericDao.Crear, so the result depends on
            // Crear having filled directorioFicha.id.
            GenericDao.Crear(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), directorioFicha);
            return directorioFicha.id;
        }

        public void actualizarDirectorioficha(string instancia, int numEmpresa, DirectorioFicha directorioFicha)
        {
            GenericDao.Actualizar<DirectorioFicha>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), directorioFicha);
        }

        public void eliminarDirectorioficha(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<DirectorioFicha>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        public DirectorioFicha buscarDirectorioficha(string instancia, int numEmpresa, int id)
        {
            return GenericDao.Buscar<DirectorioFicha>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// El directorio de la ficha (cliente codigo, o caso codigo/año), o null si no tiene ninguno.
        /// </summary>
        public DirectorioFicha buscarDirectorioficha(string instancia, int numEmpresa, DirectorioFicha.ETipoFicha tipo, int codigo, int? año = null)
        {
            // All conditions added below are combined with AND.
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("TipoFicha", TipoComparacion.EQ, (int)tipo, DbType.Int32);
            filter.Add("codigo", TipoComparacion.EQ, codigo, DbType.Int32);
            // Without año the year is not filtered at all, so a case with directories in several
            // years returns whichever GetFirst meets first. With año only that year's directory
            // can match.
            if (año.HasValue)
                filter.Add("ano", TipoComparacion.EQ, año.Value, DbType.Int32);
            return GenericDao.GetFirst<DirectorioFicha>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

        /// <summary>
        /// Número de directorios de otras fichas iguales a la ruta (o, con dentro, por debajo de ella).
        /// </summary>
        public int contarDirectoriosOtrasFichas(string instancia, int numEmpresa, string directorio, bool dentro, DirectorioFicha.ETipoFicha tipo, int codigo, int? año)
        {
            // With dentro, a folder C:\Docs\Cli becomes LIKE 'C:\Docs\Cli\%'. That pattern finds
            // paths below it but neither the folder itself nor a sibling such as C:\Docs\Cli2.
            // Without dentro only the exact path counts.
            string sql = "SELECT COUNT(*) AS num FROM [DirectorioFicha] WHERE " + (dentro ? "directorio LIKE @directorio + '\\%'" : "directorio = @directorio") +
                " AND NOT (TipoFicha = @tipo AND codigo = @codigo AND ISNULL(ano, 0) = ISNULL(@ano, 0))";
            List<Parametro> parametros = new List<Parametro>();
            // Trailing backslashes are removed, so C:\Docs\Cli and C:\Docs\Cli\ build the same =
            // value and the same LIKE pattern.
            parametros.Add(new Parametro(DbType.String, "directorio", directorio.TrimEnd('\\')));
            parametros.Add(new Parametro(DbType.Int32, "tipo", (int)tipo));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "ano", año));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return Convert.ToInt32(tabla.Rows[0]["num"]);
        }

        /// <summary>
        /// Adjuntos de la ficha (cliente codigo, o caso codigo/año) guardados en la carpeta; con eliminar se borran sus
        /// registros (los ficheros no) y se devuelve cuántos eran.
        /// </summary>
        public int adjuntosEnDirectorioFicha(string instancia, int numEmpresa, string directorio, DirectorioFicha.ETipoFicha tipo, int codigo, int? año, bool eliminar)
        {
            // Case fichas are looked up in Expadjun by number and year. Every other type is looked
            // up in cliadjun by client code.
            string tabla = tipo == DirectorioFicha.ETipoFicha.Caso ? "[Expadjun] WHERE inumexp = @codigo AND iyear = @ano" : "[cliadjun] WHERE icodcli = @codigo";
            // Only attachments whose imagen lies below the folder match, e.g. folder C:\Docs\Exp
            // gives LIKE 'C:\Docs\Exp\%'. A path equal to the folder itself is not counted.
            string condicion = " AND imagen LIKE @directorio + '\\%'";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "directorio", directorio.TrimEnd('\\')));
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "ano", año));
            // For the DELETE, the value returned by ejecutarConsultaEscritura is passed straight
            // back, so both branches return a number.
            if (eliminar)
                return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "DELETE FROM " + tabla + condicion, parametros);
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT COUNT(*) AS num FROM " + tabla + condicion, parametros);
            return Convert.ToInt32(resultado.Rows[0]["num"]);
        }

        /// <summary>
        /// La ficha (cliente, o expediente con año) ya tiene un adjunto con esa ruta.
        /// </summary>
        public bool existeAdjuntoFicha(string instancia, int numEmpresa, int codigo, int? año, string ruta)
        {
            // The table is chosen by whether año has a value, not by a ficha type. With a year it
            // is a case in Expadjun, without one a client in cliadjun, and the path must match
            // exactly.
            string sql = año.HasValue
                ? "SELECT COUNT(*) AS num FROM [Expadjun] WHERE inumexp = @codigo AND iyear = @ano AND Imagen = @ruta"
                : "SELECT COUNT(*) AS num FROM [cliadjun] WHERE icodcli = @codigo AND imagen = @ruta";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));
            parametros.Add(new Parametro(DbType.Int32, "ano", año));
            parametros.Add(new Parametro(DbType.String, "ruta", ruta));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Any count above zero, duplicates included, gives true.
            return Convert.ToInt32(tabla.Rows[0]["num"]) > 0;
        }

        #endregion DirectorioFicha

        #region Renombrado de adjuntos

        /// <summary>
        /// Filas de la tabla de la empresa cuyo campo es el nombre del adjunto.
        /// </summary>
        public DataTable BuscarAdjuntoPorNombre(string instancia, int numEmpresa, string nombreAdjunto, string tabla, string campo)
        {
            // Only the table and field names are spliced in, bracketed and escaped. The attachment
            // name is a parameter and must match exactly.
            string sql = string.Format("SELECT * FROM [{0}] WHERE [{1}] = @nombre", escaparIdentificador(tabla), escaparIdentificador(campo));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombreAdjunto));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Cambia el nombre del adjunto en el campo de la tabla de la empresa; devuelve el número de filas cambiadas.
        /// </summary>
        public int ActualizarUSUAdjuntoPorNombre(string instancia, int numEmpresa, string tabla, string campo, string nombreAdjunto, string nuevoNombreAdjunto)
        {
            // The same field is both set and tested, so every row holding the old name receives
            // the new one, not just the first.
            string sql = string.Format("UPDATE [{0}] SET [{1}] = @nuevo WHERE [{1}] = @nombre", escaparIdentificador(tabla), escaparIdentificador(campo));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nuevo", nuevoNombreAdjunto));
            parametros.Add(new Parametro(DbType.String, "nombre", nombreAdjunto));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Cambia el archivo y la descripción del adjunto del correo idPadre (tabla adjuntos de la BD común); devuelve
        /// el número de filas cambiadas.
        /// </summary>
        public int ActualizarCOMAdjuntoPorNombre(string instancia, int numEmpresa, int idPadre, string nombreAdjunto, string titulo, string nombreNuevo)
        {
            // Both Id and the old Archivo must match, so only that parent's attachment with that
            // file name is renamed. A null titulo sets Descripcion to NULL.
            string sql = "UPDATE adjuntos SET Archivo = @nuevo, Descripcion = @titulo WHERE Id = @id AND Archivo = @nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nuevo", nombreNuevo));
            parametros.Add(new Parametro(DbType.String, "titulo", (object)titulo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "id", idPadre));
            parametros.Add(new Parametro(DbType.String, "nombre", nombreAdjunto));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Cambia el archivo de los adjuntos de correo de la tabla de la BD común; devuelve el número de filas cambiadas.
        /// </summary>
        public int ActualizarCOMAdjuntoMAILPorNombre(string instancia, int numEmpresa, string tabla, string nombreAdjunto, string nombreNuevo)
        {
            // Runs against the common database and renames every row in that table holding the old
            // file name, whatever its parent.
            string sql = string.Format("UPDATE [{0}] SET Archivo = @nuevo WHERE Archivo = @nombre", escaparIdentificador(tabla));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nuevo", nombreNuevo));
            parametros.Add(new Parametro(DbType.String, "nombre", nombreAdjunto));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        #endregion Renombrado de adjuntos
    }
}
