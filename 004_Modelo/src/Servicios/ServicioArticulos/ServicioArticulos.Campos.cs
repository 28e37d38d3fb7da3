/*
 * Reads article data through a user context: one property of the article entity chosen by name,
 * whether an article id exists, the providers that have price rows for an article, and one
 * provider's price rows for it. Every query gets its company connection from the context's
 * instancia and numEmpresa and sends values as typed parameters.
 */
using System;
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
        /// Valor de la columna campo del artículo id; null si el artículo no tiene esa columna.
        /// </summary>
        public object ObtenerCampoArticulo(ContextoUsu contexto, int id, string campo)
        {
            Modelo.Entidades.articulos articulo = buscarArticulo(contexto.instancia, contexto.numEmpresa, id);
            // GetProperty finds only public properties and matches the name case-sensitively, so a
            // campo that differs only in case, or names no property, gives null.
            System.Reflection.PropertyInfo propiedad = typeof(Modelo.Entidades.articulos).GetProperty(campo);
            // Both null checks come before GetValue, so a missing article or an unknown field
            // returns null without reflection being invoked; otherwise the property's value comes
            // back boxed as object.
            return articulo == null || propiedad == null ? null : propiedad.GetValue(articulo);
        }

        public bool ExisteArticulo(ContextoUsu contexto, int id)
        {
            // COUNT(*) always yields exactly one row, so the Rows.Count test only guards the
            // indexing; a count above zero means the id exists.
            string sql = "SELECT COUNT(*) FROM articulos WHERE id = @id";
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "id", id) };
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa), sql, parametros);
            return tabla.Rows.Count > 0 && Convert.ToInt32(tabla.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Proveedores con precio para el artículo (icodcli, snombrecli).
        /// </summary>
        public DataTable ObtenerProveedoresArticulo(ContextoUsu contexto, int idarticulo)
        {
            // An article can have several preciosart rows for the same provider, so DISTINCT
            // collapses them into one row per provider, matched on p.icodprov = c.icodcli.
            string sql = "SELECT DISTINCT c.icodcli, c.snombrecli FROM preciosart p INNER JOIN clientes c ON c.icodcli = p.icodprov " +
                         "WHERE p.idarticulo = @idarticulo ORDER BY c.snombrecli";
            List<Parametro> parametros = new List<Parametro> { new Parametro(DbType.Int32, "idarticulo", idarticulo) };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Precios del artículo del proveedor dado.
        /// </summary>
        public DataTable ObtenerPreciosartDeProveedor(ContextoUsu contexto, int idarticulo, int icodprov)
        {
            // Every column and every matching row is returned; a provider with no prices for the
            // article gives an empty table.
            string sql = "SELECT * FROM preciosart WHERE idarticulo = @idarticulo AND icodprov = @icodprov";
            List<Parametro> parametros = new List<Parametro>
            {
                new Parametro(DbType.Int32, "idarticulo", idarticulo),
                new Parametro(DbType.Int32, "icodprov", icodprov)
            };
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa), sql, parametros);
        }
    }
}
