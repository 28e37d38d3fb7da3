/*
 * Integration tests that link a client to a case file and check the listing, the principal flag
 * and removal, plus a check of which operator flags grant which actions. xUnit builds a new
 * instance for every test, so the constructor inserts a fresh client and a fresh case file with
 * raw SQL each time. Each test therefore starts from rows no other test has touched. The service
 * calls then reach those rows through a ContextoUsu for the same company.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioOperador;
using Xunit;
using RelacionInterviniente = Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes.RelacionInterviniente;
using TipoInterviniente = Modelo.Servicios.ServicioIntervinientes.ServicioIntervinientes.TipoInterviniente;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class IntervinientesTests
    {
        private const int Empresa = ClientesTests.Empresa;
        private const int Year = 2025;

        /// <summary>
        /// Field initializers run before the constructor body, so this relies on the collection
        /// fixture having already loaded the settings that map the company to its connection
        /// string.
        /// </summary>
        private readonly string cadena = ObtenerConfiguracion.getConexionEmpresa(null, Empresa);
        private readonly int icodcli;
        private readonly int inumexp;

        public IntervinientesTests(ServidorSqlFixture servidor)
        {
            // Next free client code: on an empty table ISNULL turns the NULL maximum into 0,
            // giving 1; with a highest code of 41 it gives 42.
            icodcli = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(cadena, "SELECT ISNULL(MAX(icodcli), 0) + 1 FROM clientes"));
            // tipobd holds the numeric client type, the same value later passed as tipo to
            // CrearInterviniente.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, "INSERT INTO clientes (icodcli, snombrecli, snifcli, tipobd) VALUES (@icodcli, @snombrecli, @snifcli, @tipobd)",
                new List<Parametro> { new Parametro(DbType.Int32, "icodcli", icodcli), new Parametro(DbType.String, "snombrecli", "ELENA MARÍN"),
                    new Parametro(DbType.String, "snifcli", "87654321X"), new Parametro(DbType.Int32, "tipobd", (int)TipoInterviniente.Cliente) });

            // Case numbers are counted per year, so the maximum is taken only among 2025 files,
            // and the first file of that year gets 1.
            inumexp = Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(cadena, "SELECT ISNULL(MAX(inumexp), 0) + 1 FROM expedien WHERE iyear = @iyear",
                new List<Parametro> { new Parametro(DbType.Int32, "iyear", Year) }));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, "INSERT INTO expedien (inumexp, iyear, descripcion) VALUES (@inumexp, @iyear, @descripcion)",
                new List<Parametro> { new Parametro(DbType.Int32, "inumexp", inumexp), new Parametro(DbType.Int32, "iyear", Year), new Parametro(DbType.String, "descripcion", "Herencia") });
        }

        [Fact]
        public void ClienteEnlazadoAlExpedienteSeListaSeHacePrincipalYSeQuita()
        {
            var contexto = new ContextoUsu(null, Empresa);

            ServicioIntervinientes.CrearInterviniente(contexto, new expIntervinientes { inumexp = inumexp, iyear = Year, tipo = (int)TipoInterviniente.Cliente, codigo = icodcli });

            // Assert.Single checks that the new file has exactly one linked party and also returns
            // its row. The name and NIF columns must come from the client row inserted in the
            // constructor.
            DataRow interviniente = Assert.Single(ServicioIntervinientes.ObtenerIntervinientes(contexto, inumexp, Year).Rows.Cast<DataRow>());
            Assert.Equal(icodcli, interviniente["codigo"]);
            Assert.Equal((int)TipoInterviniente.Cliente, interviniente["tipointerviniente"]);
            Assert.Equal("ELENA MARÍN", interviniente["nombre"]);
            Assert.Equal("87654321X", interviniente["nif"]);
            Assert.False((bool)interviniente["principal"]);

            // The principal and removal calls take this row id, not the client code.
            int id = (int)interviniente["id"];
            ServicioIntervinientes.HacerPrincipalDeExpediente(contexto, inumexp, Year, id);
            Assert.True((bool)Assert.Single(ServicioIntervinientes.ObtenerIntervinientes(contexto, inumexp, Year).Rows.Cast<DataRow>())["principal"]);

            // Removal is addressed by relation kind and row id, after which the file lists no
            // parties at all.
            ServicioIntervinientes.QuitarInterviente(contexto, RelacionInterviniente.Expediente, id);
            Assert.Empty(ServicioIntervinientes.ObtenerIntervinientes(contexto, inumexp, Year).Rows);
        }

        [Theory]
        [InlineData(OperadorPermisoAccion.PermisoAccion.DocManagerAbrir, true)]
        [InlineData(OperadorPermisoAccion.PermisoAccion.BonosCobrosBorrar, true)]
        [InlineData(OperadorPermisoAccion.PermisoAccion.EditRPA, false)]
        public void PermisoAccionSoloSeConcedeConElDerechoDelOperador(OperadorPermisoAccion.PermisoAccion accion, bool conDerechos)
        {
            // An operator with no flags set refuses every action. With both flags at 1, the first
            // two actions are granted and the third stays refused, as the inline data sets out.
            Assert.False(new Operador().PermisoAccionActivado(accion));
            Assert.Equal(conDerechos, new Operador { bcontroldocumentos = 1, bcobrosper = 1 }.PermisoAccionActivado(accion));
        }
    }
}
