using System.Linq;
using Modelo.Configuracion;
using Modelo.Gestor;
using Modelo.Servicios.ServicioPerso;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class PersoTests
    {
        private const int Empresa = ClientesTests.Empresa;

        /// <summary>
        /// A custom tab made for the customer-service module (as the Recobros set-up does) is listed among the
        /// module's tabs, which are read for every client type.
        /// </summary>
        [Fact]
        public void PestanaPersonalizadaDeAtencionAlClienteSeListaEnSuPanel()
        {
            int id = ServicioPerso.CrearPestana(null, Empresa, "Titular de correspondencia", (int)ServicioPerso.PersoEntidades.AtencionCliente, ModulosControl.AtencionCliente, "Recobros", 2);

            var pestanas = ServicioVisualizacion.buscarVisualizacion(null, Empresa, Visualizacion.IdPaneles.pestañasAtencionCliente,
                (int)Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Todos, true);

            Assert.Contains(pestanas, v => v.descripcion == "pgTabPersoAtencionCliente" + id);
        }
    }
}
