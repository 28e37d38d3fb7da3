/*
 * Re-exposes the invoice concept kinds held as constants on ServicioFacturacion, so both names
 * give the same compile-time strings.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    public static class TipoConcepto
    {
        public const string HONORARIO = ServicioFacturacion.HONORARIO;
        public const string ANTICIPO = ServicioFacturacion.ANTICIPO;
        public const string GASTO = ServicioFacturacion.GASTO;
        public const string PROVISION = ServicioFacturacion.PROVISION;
    }
}
