using Modelo.Contexto;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        public int crearActuacion(string instancia, int numEmpresa, IActuacion actuacion, ContextoUsu contexto)
        {
            return crearActuacion(instancia, numEmpresa, actuacion);
        }
    }
}
