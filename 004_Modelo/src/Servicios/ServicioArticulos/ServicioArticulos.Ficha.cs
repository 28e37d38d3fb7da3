/*
 * Article card operations: creating an article, checking a column value for uniqueness, reading
 * families and subfamilies, and writing back an edited family or subfamily list.
 * GuardarFamiliasArticulos takes a DataTable that a caller filled from ObtenerFamiliasArticulos or
 * ObtenerSubfamiliasArticulos and then edited. It turns each row's RowState into one INSERT,
 * UPDATE or DELETE against the same table those readers query.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioArticulos
{
    public partial class ServicioArticulos
    {
        /// <summary>
        /// Da de alta el artículo; el id creado queda en articulo.id.
        /// </summary>
        public void CrearArticulo(ContextoUsu contexto, Entidades.articulos articulo)
        {
            // Only instancia and numEmpresa are taken from the context; the new id is written back
            // into the passed entity by crearArticulo.
            crearArticulo(contexto.instancia, contexto.numEmpresa, articulo);
        }

        /// <summary>
        /// Indica si otro artículo (distinto de idArticulo) tiene el mismo valor en la columna campoBD.
        /// </summary>
        public bool ExisteArticuloSimilar(ContextoUsu contexto, string campoBD, string valor, int idArticulo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            parametros.Add(new Parametro(DbType.Int32, "id", idArticulo));
            // The column name goes between brackets with every ']' removed, so it cannot end the
            // bracketed name early; the value travels as a string parameter. TOP 1 is enough
            // because only existence matters. Example: campoBD "referencia", valor "R-1",
            // idArticulo 5 returns true only if some article other than 5 has referencia R-1, so
            // an article being edited never matches itself.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa),
                "SELECT TOP 1 id FROM articulos WHERE [" + campoBD.Replace("]", "") + "] = @valor AND id <> @id", parametros);
            return tabla.Rows.Count > 0;
        }

        /// <summary>
        /// Familias de artículos (id, nombre) por nombre.
        /// </summary>
        public DataTable ObtenerFamiliasArticulos(ContextoUsu contexto)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa),
                "SELECT id, nombre FROM familias ORDER BY nombre");
        }

        /// <summary>
        /// Subfamilias (id, nombre) de la familia idFamilia por nombre.
        /// </summary>
        public DataTable ObtenerSubfamiliasArticulos(ContextoUsu contexto, int idFamilia)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfamilia", idFamilia));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa),
                "SELECT id, nombre FROM subfamilias WHERE idfamilia = @idfamilia ORDER BY nombre", parametros);
        }

        /// <summary>
        /// Guarda los cambios de la tabla (id, nombre) de familias, o de subfamilias de idFamilia si
        /// se indica: filas nuevas, modificadas y borradas. Devuelve si había cambios.
        /// </summary>
        public bool GuardarFamiliasArticulos(ContextoUsu contexto, int? idFamilia, DataTable tabla)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa);
            // Becomes true on the first write; false means the table held no added, modified or
            // deleted rows.
            bool modificado = false;
            foreach (DataRow fila in tabla.Rows)
            {
                List<Parametro> parametros = new List<Parametro>();
                string sql = null;
                // Unchanged and Detached rows match no case, leave sql null and are skipped
                // further down.
                switch (fila.RowState)
                {
                    case DataRowState.Added:
                        parametros.Add(new Parametro(DbType.String, "nombre", fila["nombre"]));
                        // idFamilia picks the target table: with a value the row becomes a
                        // subfamily of that family, with null it becomes a family. Only nombre is
                        // written; the id comes from the database, not from the row.
                        if (idFamilia.HasValue)
                        {
                            parametros.Add(new Parametro(DbType.Int32, "idfamilia", idFamilia.Value));
                            sql = "INSERT INTO subfamilias (idfamilia, nombre) VALUES (@idfamilia, @nombre)";
                        }
                        else
                            sql = "INSERT INTO familias (nombre) VALUES (@nombre)";
                        break;
                    case DataRowState.Modified:
                        parametros.Add(new Parametro(DbType.String, "nombre", fila["nombre"]));
                        parametros.Add(new Parametro(DbType.Int32, "id", fila["id"]));
                        // Only nombre changes; a subfamily's idfamilia is never updated here.
                        sql = (idFamilia.HasValue ? "UPDATE subfamilias" : "UPDATE familias") + " SET nombre = @nombre WHERE id = @id";
                        break;
                    case DataRowState.Deleted:
                        // A Deleted row's current values cannot be read, so the id is taken from
                        // its Original version.
                        parametros.Add(new Parametro(DbType.Int32, "id", fila["id", DataRowVersion.Original]));
                        if (!idFamilia.HasValue)
                            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "DELETE FROM subfamilias WHERE idfamilia = @id", parametros);
                        sql = idFamilia.HasValue ? "DELETE FROM subfamilias WHERE id = @id" : "DELETE FROM familias WHERE id = @id";
                        break;
                }
                if (sql == null) continue;
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, sql, parametros);
                modificado = true;
            }
            // Row states are not reset here, so saving the same table again would repeat its
            // writes unless the caller accepts the changes.
            return modificado;
        }
    }
}
