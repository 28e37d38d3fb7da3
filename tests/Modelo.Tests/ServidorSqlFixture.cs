/*
 * Runs one SQL Server process for the whole test collection and points the program's configuration
 * at it. The constructor picks a port, writes a settings folder whose dbconfig.ini names that port
 * and starts the server. It waits until the port accepts connections and only then loads
 * App.config, so CadenaConexion and the global settings are ready before any test class is built.
 * Dispose reverses this by dropping pooled connections, stopping the process and deleting the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Modelo.Configuracion;
using Modelo.Configuracion.ProveedorConfiguracion;
using Xunit;

namespace Modelo.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in with the shipped schema on a free port, points a copy of the shipped
    /// settings (dbconfig.ini, etiquetas.ini, App.config) at it and reads them with the program's own ObtenerConfiguracion.
    /// </summary>
    public sealed class ServidorSqlFixture : IDisposable
    {
        private readonly Process proceso;
        /// <summary>
        /// A new folder per fixture under the temp path holds the copied settings in plan and the
        /// server's files in datos.
        /// </summary>
        private readonly string carpeta = Path.Combine(Path.GetTempPath(), "modelo_tests_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Stays null when the fixture is built with a login, because that path returns before the
        /// settings are read.
        /// </summary>
        public string CadenaConexion { get; }

        /// <summary>
        /// Reads a value stored in this test assembly through AssemblyMetadataAttribute; First
        /// throws InvalidOperationException when the key is absent.
        /// </summary>
        private static string Metadato(string clave)
        {
            return typeof(ServidorSqlFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == clave).Value;
        }

        /// <summary>
        /// Binding to port 0 lets the operating system choose a free loopback port, which is read
        /// back and released at once so the server can bind it.
        /// </summary>
        private static int PuertoLibre()
        {
            var escucha = new TcpListener(IPAddress.Loopback, 0);
            escucha.Start();
            int puerto = ((IPEndPoint)escucha.LocalEndpoint).Port;
            escucha.Stop();
            return puerto;
        }

        public ServidorSqlFixture() : this(PuertoLibre(), null)
        {
        }

        /// <summary>With a login (user:password) the stand-in serves code with its own connection string on that port; the settings are left as they are.</summary>
        internal ServidorSqlFixture(int puerto, string login)
        {
            string servidor = Path.GetFullPath(Metadato("SqlServerDll"));
            if (!File.Exists(servidor))
                throw new FileNotFoundException("Build stubs/SqlServer first (the SQL Server stand-in)", servidor);
            string configuracion = Metadato("Configuracion");

            string plan = Path.Combine(carpeta, "plan");
            Directory.CreateDirectory(plan);
            File.WriteAllLines(Path.Combine(plan, "dbconfig.ini"),
                File.ReadAllLines(Path.Combine(configuracion, "dbconfig.ini")).Select(l => l.StartsWith("IP=") ? "IP=127.0.0.1," + puerto : l));
            File.Copy(Path.Combine(configuracion, "etiquetas.ini"), Path.Combine(plan, "etiquetas.ini"));

            // The arguments are the server assembly, the port, the schema script, the data folder
            // and, only when given, the login. Paths are quoted so spaces survive.
            proceso = Process.Start(new ProcessStartInfo("dotnet", $"\"{servidor}\" {puerto} \"{Path.GetFullPath(Metadato("EsquemaSql"))}\" --data \"{Path.Combine(carpeta, "datos")}\"" + (login == null ? "" : $" --login \"{login}\""))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Both redirected streams are read asynchronously below so the child never blocks on a
            // full pipe. Standard output is dropped, and each line of standard error is echoed to
            // the console's error stream.
            proceso.OutputDataReceived += (s, e) => { };
            proceso.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
            proceso.BeginOutputReadLine();
            proceso.BeginErrorReadLine();
            // Blocks until the server accepts TCP connections, so no test reaches the database
            // before it listens.
            EsperarPuerto(puerto);
            if (login != null)
                return;

            // Settings come from the shipped App.config and from the plan folder written above,
            // which holds the rewritten dbconfig.ini.
            ObtenerConfiguracion.leerConfiguracion(new ProveedorFichero(Path.Combine(configuracion, "App.config")), plan, false);
            CadenaConexion = ObtenerConfiguracion.getConexionTablaComun(null);
        }

        private void EsperarPuerto(int puerto)
        {
            // Polls for up to 60 seconds: each try either connects and returns, or hits a
            // SocketException and waits 200 ms. A process that has exited fails at once with its
            // exit code.
            var limite = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < limite)
            {
                if (proceso.HasExited)
                    throw new InvalidOperationException("The SQL Server stand-in stopped with code " + proceso.ExitCode);
                try
                {
                    using (var cliente = new TcpClient())
                    {
                        cliente.Connect(IPAddress.Loopback, puerto);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("The SQL Server stand-in did not listen on port " + puerto);
        }

        public void Dispose()
        {
            // Pooled connections are cleared first, so idle connections to this server are closed
            // before the process is killed.
            System.Data.SqlClient.SqlConnection.ClearAllPools();
            // An InvalidOperationException from HasExited or Kill, as when the process has already
            // gone, is swallowed so the folder is still removed.
            try
            {
                if (!proceso.HasExited)
                {
                    proceso.Kill();
                    proceso.WaitForExit(10000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            try
            {
                // An IOException, such as from a file still held open, leaves the folder behind
                // rather than failing the run.
                Directory.Delete(carpeta, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>The shipped App.config, read as a file: under the test runner the process's own configuration is the runner's.</summary>
        private sealed class ProveedorFichero : IProveedorConfiguracion
        {
            private readonly Dictionary<string, string> ajustes;
            private readonly string cadena;

            public ProveedorFichero(string fichero)
            {
                XDocument xml = XDocument.Load(fichero);
                // Every add element under appSettings becomes a key and value; ToDictionary throws
                // on a repeated key.
                ajustes = xml.Root.Element("appSettings").Elements("add").ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
                // Only the connection string named sqlConnectionEmpresa is kept, and First throws
                // if it is missing.
                cadena = (string)xml.Root.Element("connectionStrings").Elements("add").First(e => (string)e.Attribute("name") == "sqlConnectionEmpresa").Attribute("connectionString");
            }

            public string GetSetting(string nombre) => ajustes.TryGetValue(nombre, out string valor) ? valor : null;

            public string sqlConnectionEmpresa => cadena;
            /// <summary>
            /// Each setting property is a plain lookup of the key with the same name, null when
            /// absent.
            /// </summary>
            public string claveMaestra => GetSetting("claveMaestra");
            public string multipleEmpresa => GetSetting("multipleEmpresa");
            public string versionColectivos => GetSetting("versionColectivos");
            public string nombreAplicacion => GetSetting("nombreAplicacion");
            public string nombreDistribuidora => GetSetting("nombreDistribuidora");
            public string logo => GetSetting("logo");
            public string logomobile => GetSetting("logomobile");
            public string webSoporte => GetSetting("webSoporte");
            public string rutaFavicon => GetSetting("rutaFavicon");
            public string urlAcuerdoLicencia => GetSetting("urlAcuerdoLicencia");
            public string noPedirContrasena => GetSetting("noPedirContrasena");
            public string directorioClientesActualizados => GetSetting("directorioClientesActualizados");
            public string operadorClientesActualizados => GetSetting("operadorClientesActualizados");
            public string operadorSoftwareCrm => GetSetting("operadorSoftwareCrm");
            public string ClaveRegistro => GetSetting("ClaveRegistro");
            public string VELNONIX => GetSetting("VELNONIX");
            public string MIRATO => GetSetting("MIRATO");
            public string TELNORIA => GetSetting("TELNORIA");
            public string PINTADO => GetSetting("PINTADO");
            public string QUADABEX => GetSetting("QUADABEX");
            public string AyG => GetSetting("AyG");
            public string QUIRONASESLP => GetSetting("QUIRONASESLP");
            public string MAX_URI_LENGTH => GetSetting("MAX_URI_LENGTH");
            public string GABINETEFENVILIA => GetSetting("GABINETEFENVILIA");
            public string DORNETEC => GetSetting("DORNETEC");
            public string MELVOLIO => GetSetting("MELVOLIO");
            public string WELLANIA => GetSetting("WELLANIA");
            public string TORVEVEL => GetSetting("TORVEVEL");
            public string BELRATOR => GetSetting("BELRATOR");
            public string mostrarPopInfoAgenda => GetSetting("mostrarPopInfoAgenda");
            public string CssSkin => GetSetting("CssSkin");
            public string RutaPlan => GetSetting("RutaPlan");
            public string forzarCitaOnline => GetSetting("forzarCitaOnline");
            public string IMAPMeses => GetSetting("IMAPMeses");
        }
    }

    /// <summary>
    /// Every test class marked with this collection name shares the one fixture instance, and xUnit
    /// does not run those classes in parallel with each other.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public class ColeccionSqlServer : ICollectionFixture<ServidorSqlFixture>
    {
    }
}
