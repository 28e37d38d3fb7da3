/*
 * Runs the program's real entry point in a separate application domain and checks that it exits
 * with code 0 after showing exactly one message, the licence warning. A dbconfig.ini is first
 * written one folder above the test binaries, with its IP= line pointed at the test server. Inside
 * the new domain, a timer installed before Main runs answers every message box and appends its
 * caption and text to the domain's "mensajes" data. The test reads that data back and then unloads
 * the domain.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Modelo.Tests;
using Xunit;

namespace Comun.Tests
{
    /// <summary>
    /// The program's own start, Documentacion.exe's Main in an application domain of its own (its folder, its
    /// App.config, its dbconfig.ini one folder up pointing at the stand-in): the licence check stays in force and
    /// the start ends in the code's own licence message.
    /// </summary>
    [Collection("SqlServer")]
    public class ArranqueTests
    {
        private readonly ServidorSqlFixture servidor;

        public ArranqueTests(ServidorSqlFixture servidor)
        {
            this.servidor = servidor;
        }

        [Fact]
        public void ElArranqueTerminaEnElMensajeDeLicencia()
        {
            string programa = Path.GetDirectoryName(typeof(ArranqueTests).Assembly.Location);
            string configuracion = typeof(ArranqueTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "Configuracion").Value;
            // Every line is copied unchanged except those starting with IP=, which get the test
            // server's data source.
            File.WriteAllLines(Path.Combine(Path.GetDirectoryName(programa), "dbconfig.ini"),
                File.ReadAllLines(Path.Combine(configuracion, "dbconfig.ini")).Select(l => l.StartsWith("IP=") ? "IP=" + new SqlConnectionStringBuilder(servidor.CadenaConexion).DataSource : l));

            // ApplicationBase is the test binaries' folder, so the program's assemblies are loaded
            // from there.
            AppDomain dominio = AppDomain.CreateDomain("Documentacion", null, new AppDomainSetup
            {
                ApplicationBase = programa,
                ConfigurationFile = Path.Combine(configuracion, "App.config")
            });
            try
            {
                // Runs before ExecuteAssembly, so the timer already exists on this thread when
                // Main shows its message.
                dominio.DoCallBack(VigilarMensajes);
                int codigo = dominio.ExecuteAssembly(Path.Combine(programa, "Documentacion.exe"));
                Assert.Equal(0, codigo);
                Assert.Equal(new[] { "Aviso: Para usar este programa es necesario estar registrado." }, (string[])dominio.GetData("mensajes"));
            }
            finally
            {
                // Unloaded in finally, so a failed assertion does not leave the domain loaded.
                AppDomain.Unload(dominio);
            }
        }

        private static void VigilarMensajes()
        {
            // Starts as an empty array, so a start that shows no message still reads back an empty
            // list.
            AppDomain.CurrentDomain.SetData("mensajes", new string[0]);
            var reloj = new Timer { Interval = 200 };
            reloj.Tick += (s, e) =>
            {
                // Only visible boxes with no answer yet are taken, so a box that is still closing
                // is not recorded twice on the next tick.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    // The box's text sits in a private field, read by reflection; the caption
                    // comes from the form's Text.
                    string texto = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                    AppDomain.CurrentDomain.SetData("mensajes", ((string[])AppDomain.CurrentDomain.GetData("mensajes")).Concat(new[] { f.Text + ": " + texto }).ToArray());
                    // Setting DialogResult answers the box with OK and lets the program go on.
                    f.DialogResult = DialogResult.OK;
                }
            };
            reloj.Start();
        }
    }
}
