/*
 * Sets up a login for the UI tests and checks that a refused login stops short of the main window.
 * Preparar seeds an operator and the practice's client 0 once, then gives the program a new
 * ApplicationContext. Entrar fills and submits the login form. Rechazar runs AppContext.login
 * under a Conductor, answers each form it is handed, and reports the messages shown and whether
 * the main-window factory was ever called. Other test classes reuse Preparar, Entrar and these
 * credentials.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles;
using Modelo.Auxiliar;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// The start behind the licence check: the configuration is read without it (ServidorSqlFixture), then the
    /// program's own AppContext.login shows the login form; a refused login never asks for the main window.
    /// </summary>
    [Collection("SqlServer")]
    public class LoginTests
    {
        internal const string OPERADOR = "LUIS PARDO";
        internal const string CLAVE = "Río2025";
        public LoginTests(ServidorSqlFixture servidor)
        {
            Preparar(servidor);
        }

        internal static void Preparar(ServidorSqlFixture servidor)
        {
            // Each insert runs only when its row is missing, so every test class can call Preparar
            // and the shared database keeps a single operator and a single client 0.
            if (ServicioOperador.buscarOperador(null, OPERADOR, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(servidor.CadenaConexion, "INSERT INTO operador (operador, Clave) VALUES (@operador, @Clave)",
                    new List<Parametro> { new Parametro(DbType.String, "operador", OPERADOR), new Parametro(DbType.String, "Clave", PasswordEncrypter.Crypt(CLAVE)) });
            // The practice's own record, client 0: the main window opened with no case file shows it, and an
            // appointment with no client goes to it.
            if (ServicioClientes.buscarCliente(null, 1, 0, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(null, 1), "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", 0), new Parametro(DbType.String, "snombrecli", "Despacho"), new Parametro(DbType.Int32, "tipobd", 0) });
            // Set after the rows exist and before any AppContext.login, so each test's login runs
            // with a new context rather than one left behind by an earlier test.
            AppContext.AppContext.context = new ApplicationContext();
        }

        internal static void Entrar(Conductor conductor, frmLoginWelleTo login, string nombre, string clave)
        {
            Conductor.Control<MNCampo>(login, "mnNombre").Valor = nombre;
            Conductor.Control<MNCampo>(login, "mnContrasena").Valor = clave;
            conductor.Pulsar(login, "btnAceptar");
        }

        /// <summary>
        /// The handler may be handed the login form several times. The first time, it submits the
        /// credentials. Once a message has been recorded, it presses btnSalir, and only once. The
        /// factory passed to login only raises pedida and returns null, so principal tells whether
        /// the main window was ever asked for.
        /// </summary>
        private static List<string> Rechazar(string nombre, string clave, out bool principal)
        {
            var conductor = new Conductor();
            bool enviado = false;
            bool cerrado = false;
            bool pedida = false;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => { pedida = true; return null; }), f =>
            {
                if (f is frmLoginWelleTo login)
                {
                    if (!enviado)
                    {
                        enviado = true;
                        Entrar(conductor, login, nombre, clave);
                    }
                    else if (conductor.Mensajes.Count > 0 && !cerrado)
                    {
                        cerrado = true;
                        conductor.Pulsar(login, "btnSalir");
                    }
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.False(conductor.Agotado);
            principal = pedida;
            return conductor.Mensajes;
        }

        [Fact]
        public void UnaClaveErroneaSeRechazaConElMensajeDelPrograma()
        {
            // This key differs from CLAVE only in letter case, so the test expects the check to
            // tell upper and lower case apart.
            List<string> mensajes = Rechazar(OPERADOR, "río2025", out bool principal);

            Assert.Equal(new[] { "Usuario y/o contraseña incorrectos" }, mensajes);
            Assert.False(principal);
        }

        [Fact]
        public void UnOperadorDesconocidoSeRechazaConElMensajeDelPrograma()
        {
            List<string> mensajes = Rechazar("NADIE", CLAVE, out bool principal);

            Assert.Equal(new[] { "Usuario y/o contraseña incorrectos" }, mensajes);
            Assert.False(principal);
        }
    }
}
