/*
 * Lists invoice line kinds PROVISION, SUPLIDO, HONORARIO and INVALIDO, valued 0 to 3.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    public enum TipoLineaFactura
    {
        PROVISION = 0, 
        SUPLIDO = 1, 
        HONORARIO = 2, 
        INVALIDO = 3
    }
}
