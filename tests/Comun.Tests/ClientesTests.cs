using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.DocManager;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A new client: the operator logs in, the main window opens, the program's own
    /// AbrirFichasNet.crearNuevaFichaCliente opens the new client's form, the name and tax id are typed in
    /// their fields and the form's Guardar stores the record under the code handed back.
    /// </summary>
    [Collection("SqlServer")]
    public class ClientesTests
    {
        public ClientesTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
        }

        [Fact]
        public void ElClienteNuevoRellenadoEnLaFichaSeGuarda()
        {
            var conductor = new Conductor();
            bool enviado = false, abierto = false, guardado = false;
            DialogResult resultado = DialogResult.None;
            int icodcli = -1;
            DateTime? vuelta = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal && !abierto)
                {
                    abierto = true;
                    f.BeginInvoke(new Action(() =>
                    {
                        resultado = AbrirFichasNet.crearNuevaFichaCliente(AppContext.AppContext.ContextoUsu, ServicioClientes.tipoCliente.Cliente, out icodcli);
                        vuelta = DateTime.Now;
                    }));
                }
                // Guardar closes the form at once and stores the record in a background task: the main window is closed
                // once the record is stored (or after ten seconds, for the assertions to tell what is missing).
                else if (f is frmPrincipal && vuelta != null
                    && (!string.IsNullOrEmpty(Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, icodcli, false)?.snombrecli) || DateTime.Now > vuelta.Value.AddSeconds(10)))
                {
                    vuelta = null;
                    f.BeginInvoke(new Action(f.Close));
                }
                else if (f is frmEditarCliente ficha && !guardado)
                {
                    guardado = true;
                    Conductor.Control<MNCampo>(ficha, "snombrecli").Valor = "Julia Ferrer Oliva";
                    Conductor.Control<MNCampo>(ficha, "snifcli").Valor = "53214876K";
                    conductor.Pulsar(ficha, "btnGuardar");
                }
            }, 180);

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(guardado);
            Assert.Equal(DialogResult.OK, resultado);
            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, icodcli, false);
            Assert.Equal("Julia Ferrer Oliva", cliente.snombrecli);
            Assert.Equal("53214876K", cliente.snifcli);
            Assert.Equal((int)ServicioClientes.tipoCliente.Cliente, cliente.tipobd);
        }
    }
}
