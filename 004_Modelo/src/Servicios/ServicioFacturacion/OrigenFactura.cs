/*
 * Lists invoice origins Cliente, Expediente and Invalido, numbered 0 to 2.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    public enum OrigenFactura
    {
        Cliente =0, Expediente =1, Invalido =2
    }
}
