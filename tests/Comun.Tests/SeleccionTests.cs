using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Comun.Clientes;
using Comun.DocManager;
using Controles;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// Find/select: the operator logs in, the main window's "Seleccionar Ficha" opens frmSeleccionarFicha, the
    /// clients are picked in its type combo, a name typed in the filter leaves the one client, and Modificar opens
    /// that client's form.
    /// </summary>
    [Collection("SqlServer")]
    public class SeleccionTests
    {
        private const int ICODCLI = 7351;

        public SeleccionTests(ServidorSqlFixture servidor)
        {
            LoginTests.Preparar(servidor);
            if (Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(null, 1, ICODCLI, false) == null)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(null, 1), "INSERT INTO clientes (icodcli, snombrecli, tipobd) VALUES (@icodcli, @snombrecli, @tipobd)",
                    new List<Parametro> { new Parametro(DbType.Int32, "icodcli", ICODCLI), new Parametro(DbType.String, "snombrecli", "Inés Lago Prieto"), new Parametro(DbType.Int32, "tipobd", 0) });
        }

        /// <summary>Picks the entry of a combo by its text, as the user does.</summary>
        internal static void Elegir(ComboBox combo, string texto)
        {
            combo.SelectedIndex = combo.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(texto);
        }

        /// <summary>Types a name in the selector's client filter, on the name field.</summary>
        internal static void FiltrarPorNombre(frmSeleccionarFicha seleccion, string nombre)
        {
            Elegir(Conductor.Control<ComboBox>(seleccion, "cmbFiltroCliente"), "Nombre");
            Conductor.Control<TextBox>(seleccion, "txtFiltroCliente").Text = nombre;
        }

        /// <summary>True once the filter (which runs when typing pauses) leaves only that client in the grid.</summary>
        internal static bool SoloQueda(DataGridView grid, string nombre)
        {
            return grid.Rows.Count == 1 && Convert.ToString(grid.Rows[0].Cells["snombrecli"].Value) == nombre;
        }

        internal static void AbrirSeleccion(Conductor conductor, frmPrincipal principal)
        {
            var menu = (ToolStripMenuItem)typeof(frmPrincipal).GetField("mnuSeleccionFicha", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(principal);
            principal.BeginInvoke(new Action(() =>
            {
                try
                {
                    menu.PerformClick();
                }
                catch (Exception e)
                {
                    conductor.Errores.Add(e);
                }
            }));
        }

        [Fact]
        public void UnClienteBuscadoPorNombreSeAbreDesdeLaSeleccion()
        {
            var conductor = new Conductor();
            bool enviado = false, abierto = false, filtrado = false, pulsado = false, cerrado = false;
            string abiertoNombre = null;

            conductor.Ejecutar(() => AppContext.AppContext.login(() => new frmPrincipal()), f =>
            {
                if (f is frmLoginWelleTo login && !enviado)
                {
                    enviado = true;
                    LoginTests.Entrar(conductor, login, LoginTests.OPERADOR, LoginTests.CLAVE);
                }
                else if (f is frmPrincipal principal && !abierto)
                {
                    abierto = true;
                    AbrirSeleccion(conductor, principal);
                }
                else if (f is frmSeleccionarFicha seleccion && f.Enabled)
                {
                    DataGridView grid = Conductor.Control<DataGridView>(seleccion, "gridClientes");
                    if (!filtrado)
                    {
                        filtrado = true;
                        Elegir(Conductor.Control<ComboBox>(seleccion, "cmbTipoBD"), AppContext.AppContext.EtiquetasIni.EtiqClientes(true));
                        FiltrarPorNombre(seleccion, "Lago");
                    }
                    else if (!pulsado && SoloQueda(grid, "Inés Lago Prieto"))
                    {
                        pulsado = true;
                        conductor.Pulsar(seleccion, "btnModificar");
                    }
                    else if (abiertoNombre != null && !cerrado)
                    {
                        cerrado = true;
                        f.BeginInvoke(new Action(f.Close));
                    }
                }
                else if (f is frmEditarCliente ficha && ficha.Initialized() && abiertoNombre == null)
                {
                    abiertoNombre = (string)Conductor.Control<MNCampo>(ficha, "snombrecli").Valor;
                    conductor.Pulsar(ficha, "btnCancelar");
                }
                else if (f is frmPrincipal && cerrado && !Application.OpenForms.OfType<frmSeleccionarFicha>().Any())
                    f.BeginInvoke(new Action(f.Close));
            });

            // Under Mono the capture folder's default, the Windows Pictures known folder, is asked of Shell32,
            // which Linux lacks: that one Windows-only call fails, and nothing else.
            Assert.All(conductor.Errores, e => Assert.Contains("Shell32", Assert.IsType<DllNotFoundException>(e).Message));
            Assert.Empty(conductor.Mensajes);
            Assert.False(conductor.Agotado);
            Assert.True(pulsado, "the name filter did not leave the client alone in the list");
            Assert.Equal("Inés Lago Prieto", abiertoNombre);
        }
    }
}
