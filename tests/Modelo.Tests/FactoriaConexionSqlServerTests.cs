/*
 * Checks the static SQL Server helpers directly against the fixture's connection string. It covers
 * a parameterised insert with an output identity, a typed read-back, a scalar count and the error
 * numbers raised on duplicate keys. A configuration file rewrite must also leave no transaction
 * open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.DAOs.Factorias;
using Xunit;

namespace Modelo.Tests
{
    [Collection("SqlServer")]
    public class FactoriaConexionSqlServerTests
    {
        private readonly string cadena;

        /// <summary>
        /// xUnit injects the collection's ServidorSqlFixture, so every test here uses the same
        /// server and connection string.
        /// </summary>
        public FactoriaConexionSqlServerTests(ServidorSqlFixture servidor)
        {
            cadena = servidor.CadenaConexion;
        }

        [Fact]
        public void FilaEscritaConParametrosSeLeeConSusTipos()
        {
            var fecha = new DateTime(2024, 2, 29, 13, 45, 10);
            // The Parametro names carry no @, while the SQL text refers to them with one.
            var parametros = new List<Parametro>
            {
                new Parametro(DbType.String, "operador", "LAURA NIETO"),
                new Parametro(DbType.String, "Clave", "d41d8cd98f00b204e9800998ecf8427e"),
                new Parametro(DbType.Boolean, "EsSupervisor", true),
                new Parametro(DbType.Int16, "nivelCambioClave", (short)3),
                new Parametro(DbType.DateTime, "fechaCambioClave", fecha)
            };
            // This output parameter is filled by the SET at the end of the batch. Because it is
            // Int32, its Value is expected to read back as an int.
            var id = new SqlParameter { DbType = DbType.Int32, ParameterName = "@id", Value = 0, Direction = ParameterDirection.Output };

            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena,
                "INSERT INTO [operador] (operador, Clave, EsSupervisor, nivelCambioClave, fechaCambioClave) VALUES (@operador, @Clave, @EsSupervisor, @nivelCambioClave, @fechaCambioClave) SET @id = SCOPE_IDENTITY()",
                parametros, id);

            Assert.Equal(1, filas);
            int codOpe = Assert.IsType<int>(id.Value);
            // The last argument names CodOpe as key column, which the read is expected to set as
            // the DataTable's PrimaryKey.
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadena,
                "SELECT CodOpe, operador, Clave, EsSupervisor, nivelCambioClave, fechaCambioClave, accesoWeb FROM operador WHERE CodOpe = @CodOpe",
                new List<Parametro> { new Parametro(DbType.Int32, "CodOpe", codOpe) }, new List<string> { "CodOpe" });
            DataRow fila = Assert.Single(datos.Rows.Cast<DataRow>());
            Assert.Equal(codOpe, Assert.IsType<int>(fila["CodOpe"]));
            Assert.Equal("LAURA NIETO", Assert.IsType<string>(fila["operador"]));
            Assert.True(Assert.IsType<bool>(fila["EsSupervisor"]));
            Assert.Equal((short)3, Assert.IsType<short>(fila["nivelCambioClave"]));
            Assert.Equal(fecha, Assert.IsType<DateTime>(fila["fechaCambioClave"]));
            // accesoWeb was not inserted, so it reads as DBNull rather than null.
            Assert.Equal(DBNull.Value, fila["accesoWeb"]);
            Assert.Equal("CodOpe", Assert.Single(datos.PrimaryKey).ColumnName);
            Assert.Equal(1, FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(cadena, "SELECT COUNT(*) FROM operador WHERE operador = @operador",
                new List<Parametro> { new Parametro(DbType.String, "operador", "LAURA NIETO") }));
        }

        [Fact]
        public void ClaveRepetidaDaElNumeroDeErrorQueElCodigoComprueba()
        {
            string consulta = "insert into opeexcel (codmodelo, codope) values(@codmodelo, @codope)";
            var parametros = new List<Parametro> { new Parametro(DbType.Int32, "codmodelo", 7), new Parametro(DbType.Int32, "codope", 1) };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, consulta, parametros);

            // Inserting the same codmodelo/codope pair twice must raise a SqlException whose
            // Number is UNIQUE_CONSTRAINT_CODE. Below, a repeated operador name must raise one
            // with PRIMARY_KEY_CODE.
            SqlException clave = Assert.Throws<SqlException>(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, consulta, parametros));
            Assert.Equal(FactoriaConexionSqlServer.UNIQUE_CONSTRAINT_CODE, clave.Number);

            var operador = new List<Parametro> { new Parametro(DbType.String, "operador", "PEDRO SANZ") };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, "INSERT INTO operador (operador) VALUES (@operador)", operador);
            SqlException indice = Assert.Throws<SqlException>(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadena, "INSERT INTO operador (operador) VALUES (@operador)", operador));
            Assert.Equal(FactoriaConexionSqlServer.PRIMARY_KEY_CODE, indice.Number);
        }

        [Fact]
        public void FicheroDeConfiguracionSeReescribeEnUnaTransaccion()
        {
            Assert.True(Configuracion.Parametr.escribirContenidoFichero(null, "PruebaTransaccion.dat", new List<string> { "uno", "dos" }));
            Assert.True(Configuracion.Parametr.escribirContenidoFichero(null, "PruebaTransaccion.dat", new List<string> { "tres" }));

            // Current is null once both writes return, so no ambient transaction is left behind.
            // ignorarCache forces the read to the stored content, which must hold only the second
            // write's line.
            Assert.Null(TransactionUtils.Current);
            Assert.Equal(new[] { "tres" }, Configuracion.Parametr.obtenerContenidoFichero(null, "PruebaTransaccion.dat", ignorarCache: true));
        }
    }
}
