using System.Linq;

namespace Modelo.Servicios.ServicioEstados
{
    /// <summary>
    /// Servicio de estados.
    /// </summary>
    public class ServicioEstados
    {
        /// <summary>
        /// Estados definidos para la tabla (Clientes, Expedientes...), en orden de alta.
        /// </summary>
        public string[] ObtenerListaEstados(string instancia, int numEmpresa, string tabla)
        {
            return Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, tabla, "estado").ToArray();
        }
    }
}
