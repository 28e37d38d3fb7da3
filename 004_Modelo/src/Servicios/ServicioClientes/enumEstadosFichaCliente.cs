/*
 * Client record states; Baja is the only member and, with no explicit value, equals 0.
 */
namespace Modelo.Servicios.ServicioClientes
{
    public enum enumEstadosFichaCliente
    {
        Baja
    }
}
