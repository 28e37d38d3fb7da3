/*
 * Tests for the client service: creating and finding clients, rejecting a repeated internal code,
 * personal files, obligations copied into a client, bank accounts and client-access settings.
 * CrearCliente and BuscarCliente give each test a fresh client and read it back by the code the
 * service returned. The other database test classes also use `Empresa`.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class ClientesTests
    {
        /// <summary>
        /// Public so the agenda, configuration and mail tests work on the same company.
        /// </summary>
        public const int Empresa = 1;

        /// <summary>
        /// Every client made here gets the same NIF and the Cliente type. The test reading it back
        /// checks both.
        /// </summary>
        public static int CrearCliente(string nombre)
        {
            return ServicioClientes.crearCliente(null, Empresa, new clientes { snombrecli = nombre, snifcli = "12345678Z" }, ServicioClientes.tipoCliente.Cliente);
        }

        /// <summary>
        /// Assert.Single fails if the code finds no client or more than one.
        /// </summary>
        private static DataRow BuscarCliente(int icodcli)
        {
            return Assert.Single(ServicioClientes.ObtenerCliente(null, Empresa, icodcli).Rows.Cast<DataRow>());
        }

        [Fact]
        public void ClienteCreadoSeEncuentraConElSiguienteCodigo()
        {
            // A client created just before gives the baseline, so the check does not depend on
            // clients already in the database.
            DataRow anterior = BuscarCliente(CrearCliente("BERTA LUQUE"));

            DataRow cliente = BuscarCliente(CrearCliente("CARLOS PEÑA"));

            Assert.Equal("CARLOS PEÑA", cliente["snombrecli"]);
            Assert.Equal("12345678Z", cliente["snifcli"]);
            Assert.Equal((int)ServicioClientes.tipoCliente.Cliente, Convert.ToInt32(cliente["tipobd"]));
            // `codigo` is a string column, parsed on both sides. If BERTA LUQUE got "41", CARLOS
            // PEÑA must get "42".
            Assert.Equal(int.Parse((string)anterior["codigo"]) + 1, int.Parse((string)cliente["codigo"]));
        }

        [Fact]
        public void ClienteConCodigoInternoRepetidoSeRechazaConElMensajeDelServicio()
        {
            int icodcli = CrearCliente("DIANA SOLER");

            // Reuses an existing `icodcli` through the overload without a client type.
            // Assert.Throws requires exactly Exception, not a derived type.
            Exception error = Assert.Throws<Exception>(() => ServicioClientes.crearCliente(null, Empresa, new clientes { icodcli = icodcli, snombrecli = "OTRA" }));

            Assert.Equal("Error al crear un cliente", error.Message);
            // The rejected insert must leave the first client's name unchanged.
            Assert.Equal("DIANA SOLER", BuscarCliente(icodcli)["snombrecli"]);
        }

        [Fact]
        public void FicheroPersonal1ComunSeCreaYSeActualiza()
        {
            // The same trailing 1 is passed on create, search and update, so all three calls
            // address the same personal file.
            int codigo = ServicioFicherosPersonales.crearFicheroPersonal(null, Empresa, new persoX { Perso1 = "NOTARIA ALBA" }, 1);

            persoX fichero = ServicioFicherosPersonales.buscarFicheroPersonal(null, Empresa, codigo, 1);
            fichero.Perso1 = "NOTARIA ALBA BIS";
            ServicioFicherosPersonales.actualizarFicheroPersonal(null, Empresa, fichero, 1);

            Assert.Equal("NOTARIA ALBA BIS", ServicioFicherosPersonales.buscarFicheroPersonal(null, Empresa, codigo, 1).Perso1);
        }

        /// <summary>
        /// A catalogue deadline stored with no user (NULL codsubusu) takes the client's user instead of stopping
        /// the creation after the client's obligation header was already written.
        /// </summary>
        [Fact]
        public void ObligacionDelCatalogoConUnPlazoSinUsuarioSeCreaEnElCliente()
        {
            string cadena = ObtenerConfiguracion.getConexionEmpresa(null, Empresa);
            int icodcli = CrearCliente("ELISA NAVARRO");
            var cliente = new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli) };
            // Sets the client's user to 4 by raw SQL, so it differs from the header's user 3 and
            // the first deadline's user 5.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, "UPDATE clientes SET codsubusu = 4 WHERE icodcli = @icodcli", cliente);
            int codigo = ServicioClientes.crearObligacion(null, Empresa, new obligaciones { indice = 1, descripcion = "IVA trimestral", modelo = "303", codsubusu = 3 });
            int conUsuario = ServicioClientes.crearObligacionDetalles(null, Empresa, new obligacionesdetalles { codobligacion = codigo, fecha = "20/04", obligacion = "1T", codsubusu = 5 });
            // This deadline is created without `codsubusu`, so it stays NULL.
            int sinUsuario = ServicioClientes.crearObligacionDetalles(null, Empresa, new obligacionesdetalles { codobligacion = codigo, fecha = "20/07", obligacion = "2T" });

            ServicioClientes.crearObligacionesCliente(null, Empresa, icodcli, codigo, new List<int> { conUsuario, sinUsuario });

            DataRow[] plazos = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadena, "SELECT obligacion, codsubusu FROM clientesobligdetalles WHERE icodcli = @icodcli ORDER BY obligacion",
                cliente).Rows.Cast<DataRow>().ToArray();
            // ORDER BY obligacion returns 1T before 2T, so both arrays compare in that order.
            Assert.Equal(new[] { "1T", "2T" }, plazos.Select(f => (string)f["obligacion"]));
            // 1T keeps its own user 5. 2T takes the client's 4, not the header's 3.
            Assert.Equal(new[] { 5, 4 }, plazos.Select(f => Convert.ToInt32(f["codsubusu"])));
        }

        [Fact]
        public void BorrarUnBancoQueNoEsElPrincipalConservaElPrincipalYLaCuentaDelCliente()
        {
            int icodcli = CrearCliente("ELENA RIUS");
            foreach (string cuenta in new[] { "21000418450200051332", "00491500052710123456", "20852066623330012345" })
                ServicioClientes.crearBanco(null, Empresa, new clibancos { icodcli = icodcli, CuentaBanco = cuenta, IBAN = "ES91" + cuenta });
            ServicioClientes.hacerBancoPrincipal(null, Empresa, icodcli, 2);

            ServicioClientes.borrarBanco(null, Empresa, icodcli, 3);

            // `principal` may be NULL, so NULL and 0 both count as not main.
            var principales = ServicioClientes.obtenerBancos(null, Empresa, icodcli).Rows.Cast<DataRow>()
                .Where(f => !(f["principal"] is DBNull) && Convert.ToInt32(f["principal"]) > 0).Select(f => Convert.ToInt32(f["linea"]));
            Assert.Equal(new[] { 2 }, principales);
            // The client record must still hold the main account's number, without the "ES91"
            // prefix that went only into the IBAN.
            Assert.Equal("00491500052710123456", BuscarCliente(icodcli)["cuentabanco"]);
        }

        /// <summary>
        /// With no client-access settings stored yet, the activity types ticked in those settings are saved, so an
        /// action of a ticked type makes a communication for the client.
        /// </summary>
        [Fact]
        public void TiposDeActuacionMarcadosSinAjustesDeAccesoClienteGuardadosSeGuardan()
        {
            // Built with no client-access settings stored, so `saveConfig` has to create them.
            var ajustes = new Modelo.AccesoCliente.configACWrp(null);
            ajustes.addComSTipoAct("Llamada");

            ajustes.saveConfig();

            // Read back through the static check, not the instance, so the ticked type has to come
            // from what was saved.
            Assert.True(Modelo.AccesoCliente.configACWrp.generaComunicacion(null, "Llamada"));
        }
    }
}
