using Modelo.Contexto;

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
            System.Reflection.PropertyInfo propiedad = typeof(Modelo.Entidades.articulos).GetProperty(campo);
            return articulo == null || propiedad == null ? null : propiedad.GetValue(articulo);
        }
    }
}
