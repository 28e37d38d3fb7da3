/*
 * Pairs a ctaservart account code with a nullable baseimp amount.
 */
namespace Modelo.Servicios.ServicioContabilidad
{
    class datoslineahono
    {
        public string ctaservart { get; set; }
        public decimal? baseimp { get; set; }
    }
}
