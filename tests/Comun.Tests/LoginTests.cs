using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Comun.DocManager;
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
    /// The document manager's start behind the licence check: the configuration is read without it
    /// (ServidorSqlFixture), then the program's own AppContext.login shows the login form, as its Main does.
    /// </summary>
    [Collection("SqlServer")]
    public class LoginTests
    {
        private const string OPERADOR = "LUIS PARDO";
        private const string CLAVE = "Río2025";

        public LoginTests(ServidorSqlFixture servidor)
        {
            if (ServicioOperador.buscarOperador(null, OPERADOR, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(servidor.CadenaConexion, "INSERT INTO operador (operador, Clave) VALUES (@operador, @Clave)",
                    new List<Parametro> { new Parametro(DbType.String, "operador", OPERADOR), new Parametro(DbType.String, "Clave", PasswordEncrypter.Crypt(CLAVE)) });
            AppContext.AppContext.context = new ApplicationContext();
        }

        private static void Arrancar()
        {
            AppContext.AppContext.login(() => new frmPrincipal());
        }

        private static void Entrar(frmLoginWelleTo login, string nombre, string clave)
        {
            Conductor.Control<MNCampo>(login, "mnNombre").Valor = nombre;
            Conductor.Control<MNCampo>(login, "mnContrasena").Valor = clave;
            Button aceptar = Conductor.Control<Button>(login, "btnAceptar");
            login.BeginInvoke(new Action(aceptar.PerformClick));
        }

        [Fact]
        public void ElOperadorEntraPorElLoginYSeAbreLaVentanaPrincipal()
        {
            var conductor = new Conductor();
            bool enviado = false;
            Form principal = null;

            conductor.Ejecutar(Arrancar, f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    Entrar(login, OPERADOR, CLAVE);
                }
                else if (f is frmPrincipal && principal == null)
                {
                    principal = f;
                    f.BeginInvoke(new Action(f.Close));
                }
            });

            Assert.Empty(conductor.Errores);
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.NotNull(principal);
            Assert.Equal(OPERADOR, AppContext.AppContext.operador.Operador1);
        }

        [Fact]
        public void UnaClaveErroneaSeRechazaConElMensajeDelPrograma()
        {
            var conductor = new Conductor();
            bool enviado = false;
            bool cerrado = false;
            bool principal = false;

            conductor.Ejecutar(Arrancar, f =>
            {
                if (f is frmLoginWelleTo login)
                {
                    if (!enviado)
                    {
                        enviado = true;
                        Entrar(login, OPERADOR, "río2025");
                    }
                    else if (conductor.Mensajes.Count > 0 && !cerrado)
                    {
                        cerrado = true;
                        Assert.Equal("", Conductor.Control<MNCampo>(login, "mnContrasena").Valor);
                        Button salir = Conductor.Control<Button>(login, "btnSalir");
                        login.BeginInvoke(new Action(salir.PerformClick));
                    }
                }
                else if (f is frmPrincipal)
                    principal = true;
            });

            Assert.Empty(conductor.Errores);
            Assert.False(conductor.Agotado);
            Assert.Equal(new[] { "Usuario y/o contraseña incorrectos" }, conductor.Mensajes);
            Assert.False(principal);
        }
    }
}
