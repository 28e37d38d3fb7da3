using System;
using System.Data;
using System.Linq;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class ClientesTests
    {
        public const int Empresa = 1;

        public static int CrearCliente(string nombre)
        {
            return ServicioClientes.crearCliente(null, Empresa, new clientes { snombrecli = nombre, snifcli = "12345678Z" }, ServicioClientes.tipoCliente.Cliente);
        }

        private static DataRow BuscarCliente(int icodcli)
        {
            return Assert.Single(ServicioClientes.ObtenerCliente(null, Empresa, icodcli).Rows.Cast<DataRow>());
        }

        [Fact]
        public void ClienteCreadoSeEncuentraConElSiguienteCodigo()
        {
            DataRow anterior = BuscarCliente(CrearCliente("BERTA LUQUE"));

            DataRow cliente = BuscarCliente(CrearCliente("CARLOS PEÑA"));

            Assert.Equal("CARLOS PEÑA", cliente["snombrecli"]);
            Assert.Equal("12345678Z", cliente["snifcli"]);
            Assert.Equal((int)ServicioClientes.tipoCliente.Cliente, Convert.ToInt32(cliente["tipobd"]));
            Assert.Equal(int.Parse((string)anterior["codigo"]) + 1, int.Parse((string)cliente["codigo"]));
        }

        [Fact]
        public void ClienteConCodigoInternoRepetidoSeRechazaConElMensajeDelServicio()
        {
            int icodcli = CrearCliente("DIANA SOLER");

            Exception error = Assert.Throws<Exception>(() => ServicioClientes.crearCliente(null, Empresa, new clientes { icodcli = icodcli, snombrecli = "OTRA" }));

            Assert.Equal("Error al crear un cliente", error.Message);
            Assert.Equal("DIANA SOLER", BuscarCliente(icodcli)["snombrecli"]);
        }

        [Fact]
        public void FicheroPersonal1ComunSeCreaYSeActualiza()
        {
            int codigo = ServicioFicherosPersonales.crearFicheroPersonal(null, Empresa, new persoX { Perso1 = "NOTARIA ALBA" }, 1);

            persoX fichero = ServicioFicherosPersonales.buscarFicheroPersonal(null, Empresa, codigo, 1);
            fichero.Perso1 = "NOTARIA ALBA BIS";
            ServicioFicherosPersonales.actualizarFicheroPersonal(null, Empresa, fichero, 1);

            Assert.Equal("NOTARIA ALBA BIS", ServicioFicherosPersonales.buscarFicheroPersonal(null, Empresa, codigo, 1).Perso1);
        }
    }
}
