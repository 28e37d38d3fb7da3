/*
 * Kind of document a collection refers to: Factura is 1 and Proforma is 2, with no member for 0.
 */
namespace Modelo.Servicios.ServicioCobros
{
    public enum fCobroFactura
    {
        Factura = 1,
        Proforma = 2
    }
}
