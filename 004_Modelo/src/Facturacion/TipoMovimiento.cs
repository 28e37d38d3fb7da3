/*
 * ENTRADA is 0 and SALIDA is 1, both set explicitly.
 */
namespace Modelo.Facturacion
{
    public enum TipoMovimiento
    {
        ENTRADA = 0,
        SALIDA = 1
    }
}
