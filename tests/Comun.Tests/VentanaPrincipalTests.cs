using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.DocManager;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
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
            // The main window opened with no case file shows the practice's own record, client 0.
            string empresa = ObtenerConfiguracion.getConexionEmpresa(null, 1);
            if (Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, 0, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(empresa, "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", 0), new Parametro(DbType.String, "snombrecli", "Despacho"), new Parametro(DbType.Int32, "tipobd", 0) });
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
