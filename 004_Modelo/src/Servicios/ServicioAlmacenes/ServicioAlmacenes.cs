using Modelo.Contexto;
using System.Data;

namespace Modelo.Servicios.ServicioAlmacenes
{
    /// <summary>
    /// Servicio de almacenes.
    /// </summary>
    public class ServicioAlmacenes
    {
        /// <summary>
        /// Almacenes (id, nombre); con incluirVacio, una primera fila sin almacén.
        /// </summary>
        public DataTable ObtenerListadoAlmacenes(ContextoUsu contexto, bool incluirVacio)
        {
            DataTable tabla = Factorias.Servicios.ServicioArticulos.obtenerListaAlmacenes(((ContextoCom)contexto).instancia, contexto.numEmpresa);
            if (incluirVacio)
            {
                DataRow vacia = tabla.NewRow();
                tabla.Rows.InsertAt(vacia, 0);
            }
            return tabla;
        }
    }
}
