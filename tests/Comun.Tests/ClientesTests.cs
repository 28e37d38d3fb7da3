using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.DocManager;
using Controles;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// A new client and a new patient: the operator logs in, the main window opens, the program's own
    /// AbrirFichasNet.crearNuevaFichaCliente opens the new record's form; Guardar with no name is refused and
    /// leaves the form open, then the name and tax id are typed in the visible fields of the general-data panel
    /// and Guardar stores the record under the code handed back.
    /// </summary>
    [Collection("SqlServer")]
    public class ClientesTests
    {
        public ClientesTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
        }

        private static void Escribir(frmEditarCliente ficha, string campo, string texto)
        {
            MNCampo control = Conductor.Control<MNCampo>(ficha, campo);
            Assert.True(control.Visible, campo + " no se ve");
            control.CampoTexto.Text = texto;
        }

        [Fact]
        public void ElClienteYElPacienteNuevosEscritosEnLaFichaSeGuardan()
        {
            var conductor = new Conductor();
            bool enviado = false, abierto = false, rechazado = false;
            var fichas = new List<frmEditarCliente>();
            var altas = new List<(DialogResult resultado, int icodcli)>();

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
                        foreach (var tipo in new[] { ServicioClientes.tipoCliente.Cliente, ServicioClientes.tipoCliente.Paciente })
                        {
                            DialogResult resultado = AbrirFichasNet.crearNuevaFichaCliente(AppContext.AppContext.ContextoUsu, tipo, out int icodcli);
                            altas.Add((resultado, icodcli));
                        }
                        f.Close();
                    }));
                }
                else if (f is frmEditarCliente ficha && ficha.Initialized() && ficha.Enabled && !fichas.Contains(ficha))
                {
                    if (fichas.Count == 0 && !rechazado)
                    {
                        // Guardar with the name still empty: the program refuses it with its message.
                        rechazado = true;
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                    else if (fichas.Count == 0)
                    {
                        fichas.Add(ficha);
                        Escribir(ficha, "snombrecli", "Julia Ferrer Oliva");
                        Escribir(ficha, "snifcli", "53214876K");
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                    else
                    {
                        fichas.Add(ficha);
                        Escribir(ficha, "snombrecli", "Tomás Rey Blanco");
                        conductor.Pulsar(ficha, "btnGuardar");
                    }
                }
            }, 180);

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Equal(new[] { "Para poder guardar la ficha debes cubrir el nombre." }, conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.Equal(2, altas.Count);
            Assert.All(altas, a => Assert.Equal(DialogResult.OK, a.resultado));

            clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, altas[0].icodcli, false);
            Assert.Equal("Julia Ferrer Oliva", cliente.snombrecli);
            Assert.Equal("53214876K", cliente.snifcli);
            Assert.Equal((int)ServicioClientes.tipoCliente.Cliente, cliente.tipobd);
            clientes paciente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, altas[1].icodcli, false);
            Assert.Equal("Tomás Rey Blanco", paciente.snombrecli);
            Assert.Equal((int)ServicioClientes.tipoCliente.Paciente, paciente.tipobd);
        }
    }
}
