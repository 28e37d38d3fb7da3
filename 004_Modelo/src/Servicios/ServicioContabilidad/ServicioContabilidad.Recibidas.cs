using Modelo.Entidades;

namespace Modelo.Servicios.ServicioContabilidad
{
    public partial class ServicioContabilidad
    {
        /// <summary>
        /// La factura recibida ya tiene asiento en el diario.
        /// </summary>
        public bool ExisteAsientoFacturaRecibida(string instancia, int numEmpresa, contagastos recibida)
        {
            return recibida != null && (recibida.asiento ?? 0) > 0;
        }
    }
}
