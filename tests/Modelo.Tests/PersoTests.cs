using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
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

        /// <summary>
        /// A query-manager filter built on another filter's query (ConsultaOtroFiltro), given a name with an apostrophe
        /// for its LIKE line: the condition it builds runs and finds that client.
        /// </summary>
        [Fact]
        public void UnFiltroDeOtraConsultaConUnApostrofoEncuentraSuCliente()
        {
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, Empresa);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (7461, @snombrecli, 0)",
                new List<Parametro> { new Parametro(DbType.String, "snombrecli", "JUAN O'NEILL") });
            int id = ServicioGestorConsultas.crearFiltro(null, new filtro { idtipogestor = 1, nombre = "ClientesPorNombre", texto = "Nombre", campo = "icodcli",
                consultaSql = "SELECT icodcli FROM clientes WHERE\nsnombrecli LIKE '%{snombrecli}%'" });

            string condicion = new ConsultaOtroFiltro(new GestorContextoSinCache(null, 1, 1, Empresa, -1), id)
                .ObtenerConsulta(new Dictionary<string, string> { { "snombrecli", "O'NEILL" } }, "icodcli");

            DataRow cliente = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(empresa, "SELECT icodcli FROM clientes WHERE " + condicion).Rows.Cast<DataRow>());
            Assert.Equal(7461, Convert.ToInt32(cliente["icodcli"]));
        }

        /// <summary>
        /// Saving one user's query under a new name for another user gives the copy to that user and leaves the
        /// original query with its owner.
        /// </summary>
        [Fact]
        public void GuardarUnaConsultaComoParaOtroUsuarioDaLaCopiaAEseUsuario()
        {
            int idConsulta = ServicioGestorConsultas.crearConsulta(null, new consulta { nombre = "Clientes de Ana", Codusu = 1, idtipogestor = 1, fechaconsulta = new DateTime(2024, 6, 3) });

            new GestorContextoSinCache(null, 1, 1, Empresa, -1).GuardarConsultaComo(idConsulta, 2, "Clientes de Luis");

            DataRow copia = Assert.Single(FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(null),
                "SELECT Codusu FROM consulta WHERE nombre = @nombre", new List<Parametro> { new Parametro(DbType.String, "nombre", "Clientes de Luis") }).Rows.Cast<DataRow>());
            Assert.Equal(2, Convert.ToInt32(copia["Codusu"]));
            Assert.Equal(1, ServicioGestorConsultas.buscarConsulta(null, idConsulta).Codusu);
        }
    }
}
