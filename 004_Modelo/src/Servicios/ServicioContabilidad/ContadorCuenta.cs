/*
 * Lists account counter kinds; only Clientes, with value 0, is defined.
 */
namespace Modelo.Servicios.ServicioContabilidad
{
    public enum ContadorCuenta
    {
        Clientes = 0
        
    }
}
