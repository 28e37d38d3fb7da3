using System;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class HistorialTests
    {
        private const int Empresa = ClientesTests.Empresa;

        [Fact]
        public void ActuacionDeUnExpedienteSeGuardaEnSuDiaYLinea()
        {
            int inumexp = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("FÉLIX ROCA"), 58);
            var actuacion = new segexp { inumexp = inumexp, iyear = 2024, dfechaact = new DateTime(2024, 3, 5, 17, 30, 0), sactuacion = "Presentación de la demanda", tiempo = 5400 };

            int id = ServicioHistorial.crearActuacionExpediente(null, Empresa, actuacion, false);

            segexp guardada = ServicioHistorial.buscarActuacionExpediente(null, Empresa, id);
            Assert.Equal("Presentación de la demanda", guardada.sactuacion);
            Assert.Equal(inumexp, guardada.inumexp);
            Assert.Equal(new DateTime(2024, 3, 5), guardada.dfechaact);
            Assert.Equal(1, guardada.linea);
            Assert.Equal(5400, guardada.tiempo);
        }
    }
}
