/*
 * Deleting a court agent that a case file uses both as its own and as the opposing agent must
 * clear both references on that file.
 */
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class ProcuradoresTests
    {
        private const int Empresa = ClientesTests.Empresa;

        [Fact]
        public void BorrarUnProcuradorLoQuitaComoPrincipalDeSusExpedientes()
        {
            int inumexp = ExpedientesTests.CrearExpediente(ClientesTests.CrearCliente("SARA GIL"), 457);
            int icodpro = ServicioProcuradores.crearProcurador(null, Empresa, new procurad { snombrepro = "PROCURADORA NIEVES" });
            // The same agent fills both slots, so one deletion must clear two columns.
            ServicioProcuradores.anhadirProcuradorPropioAExpediente(null, Empresa, inumexp, 2024, icodpro);
            ServicioProcuradores.anhadirProcuradorContrarioAExpediente(null, Empresa, inumexp, 2024, icodpro);

            ServicioProcuradores.borrarProcurador(null, Empresa, icodpro);

            // The file is read back for year 2024, the year the agent calls used.
            expedien expediente = ServicioExpedientes.buscarExpediente(null, Empresa, inumexp, 2024, true);
            Assert.Null(expediente.codabopro);
            Assert.Null(expediente.codprocon);
        }
    }
}
