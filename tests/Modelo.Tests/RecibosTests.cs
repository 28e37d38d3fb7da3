/*
 * A planned collection with a centre is switched to the payment method Recibo. This must create a
 * receipt for it and keep the centre on the stored plan.
 */
using System;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class RecibosTests
    {
        private const int Empresa = ClientesTests.Empresa;

        [Fact]
        public void PasarAReciboUnaPrevisionConCentroConservaSuCentro()
        {
            int icodcli = ClientesTests.CrearCliente("LUIS CANO");
            var dia = new DateTime(2024, 6, 12);
            // The client code goes in inumexp with iyear 0 and origen cli; idcentros 3 is the
            // value checked at the end.
            var prevision = new prevcobros { fecha = dia, fechaingreso = dia, total = 80m, concepto = "Cuota de junio", formapago = "Cheque",
                inumexp = icodcli, iyear = 0, origen = "cli", codsubusu = 1, idcentros = 3 };
            prevision.id = ServicioCobros.crearPrevisionCobro(null, Empresa, prevision, false);

            prevision.formapago = "Recibo";
            ServicioCobros.actualizarPrevisionCobro(null, Empresa, prevision, null);

            prevcobros guardada = ServicioCobros.buscarPrevisionCobro(null, Empresa, prevision.id);
            Assert.NotNull(ServicioRecibos.buscarReciboDePrevision(null, Empresa, guardada));
            Assert.Equal(3, guardada.idcentros);
        }
    }
}
