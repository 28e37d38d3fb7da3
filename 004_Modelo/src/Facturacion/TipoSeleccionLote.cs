/*
 * MANUAL is 0 and AUTOMATICO is 1, by declaration order.
 */
namespace Modelo.Facturacion
{
    public enum TipoSeleccionLote
    {
        MANUAL,
        AUTOMATICO
    }
}
