using System.Linq;
using Modelo.Configuracion;
using Modelo.Entidades;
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

        /// <summary>
        /// The values saved in a custom tab's fields come back in the tab's panel, a multiple-choice field's
        /// values joined by ';'.
        /// </summary>
        [Fact]
        public void ValoresGuardadosEnUnaPestanaPersonalizadaSeLeenEnSuPanel()
        {
            int idPestana = ServicioPerso.CrearPestana(null, Empresa, "Datos del recobro", (int)ServicioPerso.PersoEntidades.AtencionCliente, ModulosControl.AtencionCliente, "Recobros", 2);
            int texto = ServicioPerso.CrearCampo(null, new persoCampos { idPestana = idPestana, tipoCampo = 1, etiqueta = "Juzgado", visualizar = 1, orden = 1 });
            int colores = ServicioPerso.CrearCampo(null, new persoCampos { idPestana = idPestana, tipoCampo = 3, etiqueta = "Colores", visualizar = 1, orden = 2 });
            ServicioPerso.CrearValor(null, Empresa, new persoValores { idCampo = texto, codigo = 77, valor = "Juzgado 3" });
            ServicioPerso.CrearValor(null, Empresa, new persoValores { idCampo = colores, codigo = 77, valor = "rojo" }, true);
            ServicioPerso.CrearValor(null, Empresa, new persoValores { idCampo = colores, codigo = 77, valor = "verde" }, true);

            var campos = ServicioPerso.ObtenerPersoValores(null, Empresa, new persoPestanas { id = idPestana }, 77);

            Assert.Equal("Juzgado 3", Assert.Single(campos, c => c.id == texto).valor);
            Assert.Equal("rojo;verde", Assert.Single(campos, c => c.id == colores).valor);
        }
    }
}
