/*
 * Plain property bag of account codes and nullable decimal amounts for one invoice; it holds no
 * logic, so unset amounts stay null and readers must handle that.
 */
namespace Modelo.Servicios.ServicioContabilidad
{
    class datosfacturadiario
    {
        public string ctaiva { get; set; }
        public string ctairpf { get; set; }
        public decimal? iva { get; set; }
        public decimal? irpf { get; set; }
        public decimal? dcto { get; set; }
        public decimal? TotalEuro { get; set; }
        public string ctaservart { get; set; }
        public decimal? TotalIvaEuro { get; set; }
        public decimal? TotalIrpfEuro { get; set; }
        public decimal? baseimp { get; set; }
		public decimal? DctoLinea { get; set; }
	}
}
