using System;
using System.Windows.Forms;
using Comun.DocManager;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// The document manager's start behind the licence check: its Main's AppContext.login(() => new frmPrincipal())
    /// shows the login form; an operator of the stand-in database logs in and the main window opens.
    /// </summary>
    [Collection("SqlServer")]
    public class VentanaPrincipalTests
    {
        public VentanaPrincipalTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
        }

        [Fact]
        public void ElOperadorEntraPorElLoginYSeAbreLaVentanaPrincipal()
        {
            var conductor = new Conductor();
            bool enviado = false;
            Form principal = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && principal == null)
                {
                    principal = f;
                    f.BeginInvoke(new Action(f.Close));
                }
            });

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.NotNull(principal);
            Assert.Equal(LoginTests.OPERADOR, AppContext.AppContext.operador.Operador1);
        }
    }
}
