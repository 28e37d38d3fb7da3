/*
 * Five values 0 to 4 in order, from Cliente first to Tratamiento last.
 */
namespace Modelo.Gestor
{
    public enum TipoFicha
    {
        Cliente,
        Expediente,
        Factura,
        Proforma,
        Tratamiento
    }
}
