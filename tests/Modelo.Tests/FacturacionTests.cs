using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    public class FacturacionTests
    {
        [Fact]
        public void DescuentosSeEncadenanYLaBaseSeDeduceDelTotalConIvaEIrpf()
        {
            Assert.Equal(28m, ServicioFacturacion.calcularDescuentoLinea(20m, 10m));
            Assert.Equal(10m, ServicioFacturacion.calcularDescuentoLinea(null, 10m));

            Assert.Equal(100m, ServicioFacturacion.ObtenerBaseImpPorTotales(121m, 21m, 0m));
            Assert.Equal(100m, ServicioFacturacion.ObtenerBaseImpPorTotales(106m, 21m, 15m));
            Assert.Equal(100m, decimal.Round(ServicioFacturacion.ObtenerBaseImpPorTotales(108.9m, 21m, 0m, 10m), 2));
            Assert.Equal(100m, decimal.Round(ServicioFacturacion.ObtenerBaseImpPorTotales(98.01m, 21m, 0m, 10m, 10m), 2));
            Assert.Equal(100m, decimal.Round(ServicioFacturacion.ObtenerBaseImpPorTotales(85.86m, 21m, 15m, 10m, 10m), 2));
        }
    }
}
