/*
 * Inserts an operator by raw SQL with an encrypted password, then checks three things: the lookup
 * finds it by name, only the exact password matches, and an unknown name gives null.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Auxiliar;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Xunit;

namespace Modelo.Tests
{
    using static Modelo.Factorias.Servicios;

    [Collection("SqlServer")]
    public class OperadorTests
    {
        private readonly string cadena;

        public OperadorTests(ServidorSqlFixture servidor)
        {
            cadena = servidor.CadenaConexion;
        }

        [Fact]
        public void LoginEncuentraAlOperadorYSoloAceptaSuClave()
        {
            // The password is stored already passed through PasswordEncrypter.Crypt, the form the
            // check below compares against.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, "INSERT INTO operador (operador, Clave) VALUES (@operador, @Clave)",
                new List<Parametro> { new Parametro(DbType.String, "operador", "ANA ROMERO"), new Parametro(DbType.String, "Clave", PasswordEncrypter.Crypt("Año2024")) });

            Operador operador = ServicioOperador.buscarOperador(null, "ANA ROMERO", false);

            Assert.Equal("ANA ROMERO", operador.Operador1);
            Assert.True(ServicioComun.comprobarClave("Año2024", operador.Clave, false));
            // Only the case of the first letter differs here, so the test requires a
            // case-sensitive comparison.
            Assert.False(ServicioComun.comprobarClave("año2024", operador.Clave, false));
            Assert.Null(ServicioOperador.buscarOperador(null, "NADIE", false));
        }
    }
}
