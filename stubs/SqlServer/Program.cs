// Stands in for SQL Server: listens on 127.0.0.1, speaks TDS 7.4 to SqlClient and keeps one SQLite
// file per database, created from the T-SQL schema folder.
//   dotnet SqlServer.dll <port> <schema folder> [--data <folder>] [--login <user>:<password>] [--verbose]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class Servidor
    {
        public readonly Dictionary<string, Esquema> Esquemas = new Dictionary<string, Esquema>(StringComparer.OrdinalIgnoreCase);
        public string CarpetaDatos;
        public string Usuario = "sa";
        public string Contrasena = "suite";
        public bool Detalle;
        private readonly object cerrojo = new object();
        private readonly HashSet<string> creadas = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private int siguienteSpid = 51;

        public ushort NuevoSpid() => (ushort)Interlocked.Increment(ref siguienteSpid);

        public void CargarEsquemas(string carpeta)
        {
            foreach (string sub in Directory.GetDirectories(carpeta))
                Esquemas[Path.GetFileName(sub)] = Esquema.Cargar(Path.GetFileName(sub), Directory.GetFiles(sub, "*.sql", SearchOption.AllDirectories));
            foreach (string fichero in Directory.GetFiles(carpeta, "*.sql"))
                Esquemas[Path.GetFileNameWithoutExtension(fichero)] = Esquema.Cargar(Path.GetFileNameWithoutExtension(fichero), new[] { fichero });
            foreach (var esquema in Esquemas.Values)
            {
                using (var prueba = new SqliteConnection("Data Source=:memory:"))
                {
                    prueba.Open();
                    Funciones.Registrar(prueba);
                    try
                    {
                        Crear(prueba, esquema, esquema.Nombre);
                    }
                    catch (SqliteException e)
                    {
                        throw new InvalidDataException(esquema.Nombre + ": " + e.Message);
                    }
                }
            }
        }

        /// <summary>The schema of a database: the one whose name ends the database's name (trailing digits aside).</summary>
        public Esquema EsquemaDe(string baseDatos)
        {
            string sinNumero = baseDatos.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
            var candidato = Esquemas
                .Where(e => baseDatos.EndsWith(e.Key, StringComparison.OrdinalIgnoreCase) || sinNumero.EndsWith(e.Key, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(e => e.Key.Length)
                .Select(e => e.Value)
                .FirstOrDefault();
            if (candidato != null)
                return candidato;
            // A database name that matches no schema gets an empty schema here, so any name can be
            // opened and Abrir then creates an empty file for it, whereas SQL Server refuses a
            // login or USE naming a database that does not exist.
            lock (cerrojo)
            {
                if (!Esquemas.TryGetValue(baseDatos, out Esquema vacio))
                    Esquemas[baseDatos] = vacio = new Esquema { Nombre = baseDatos };
                return vacio;
            }
        }

        public static string NombreFichero(string baseDatos)
        {
            var sb = new StringBuilder();
            foreach (char c in baseDatos)
                sb.Append(char.IsLetterOrDigit(c) || c == '_' || c == '-' ? c : '_');
            return sb + ".sqlite";
        }

        /// <summary>Opens a connection to a database, creating it from its schema on first use.</summary>
        public SqliteConnection Abrir(string baseDatos, out Esquema esquema)
        {
            esquema = EsquemaDe(baseDatos);
            string ruta = Path.Combine(CarpetaDatos, NombreFichero(baseDatos));
            var conexion = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = ruta, Pooling = false }.ToString());
            conexion.Open();
            Funciones.Registrar(conexion);
            using (var c = conexion.CreateCommand())
            {
                c.CommandText = "PRAGMA busy_timeout = 30000; PRAGMA foreign_keys = ON;";
                c.ExecuteNonQuery();
            }
            lock (cerrojo)
            {
                if (!creadas.Contains(ruta))
                {
                    using (var c = conexion.CreateCommand())
                    {
                        c.CommandText = "PRAGMA journal_mode = WAL";
                        c.ExecuteNonQuery();
                        c.CommandText = "SELECT count(*) FROM sqlite_master";
                        bool nueva = Convert.ToInt64(c.ExecuteScalar()) == 0;
                        if (nueva)
                            Crear(conexion, esquema, baseDatos);
                    }
                    creadas.Add(ruta);
                }
            }
            return conexion;
        }

        private void Crear(SqliteConnection conexion, Esquema esquema, string baseDatos)
        {
            using (var tx = conexion.BeginTransaction())
            {
                foreach (string ddl in esquema.Ddl)
                {
                    using (var c = conexion.CreateCommand())
                    {
                        c.Transaction = tx;
                        c.CommandText = ddl;
                        c.ExecuteNonQuery();
                    }
                }
                foreach (var insert in esquema.Datos)
                {
                    using (var c = conexion.CreateCommand())
                    {
                        c.Transaction = tx;
                        c.CommandText = new Traductor(null, esquema).Traducir(insert).Sql;
                        c.ExecuteNonQuery();
                    }
                }
                tx.Commit();
            }
            if (Detalle)
                Console.Error.WriteLine("base de datos " + baseDatos + " creada con el esquema " + esquema.Nombre + " (" + esquema.Tablas.Count + " tablas)");
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            if (args.Length < 2 || !int.TryParse(args[0], out int puerto))
            {
                Console.Error.WriteLine("uso: dotnet SqlServer.dll <puerto> <carpeta del esquema> [--data <carpeta>] [--login <usuario>:<clave>] [--verbose]");
                return 2;
            }
            var servidor = new Servidor();
            bool temporal = true;
            for (int i = 2; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data":
                        servidor.CarpetaDatos = Path.GetFullPath(args[++i]);
                        temporal = false;
                        break;
                    case "--login":
                    {
                        string[] partes = args[++i].Split(new[] { ':' }, 2);
                        servidor.Usuario = partes[0];
                        servidor.Contrasena = partes.Length > 1 ? partes[1] : "";
                        break;
                    }
                    case "--verbose":
                        servidor.Detalle = true;
                        break;
                }
            }
            // Without --data, the files go to a new temporary folder that Terminar deletes when
            // the process ends, so no data outlives a run, unlike SQL Server, whose databases
            // persist across restarts.
            if (temporal)
                servidor.CarpetaDatos = Path.Combine(Path.GetTempPath(), "sqlserver-standin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(servidor.CarpetaDatos);
            try
            {
                servidor.CargarEsquemas(args[1]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("error en el esquema: " + e.Message);
                return 1;
            }

            var escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            void Terminar()
            {
                try { escucha.Stop(); } catch { }
                if (temporal)
                {
                    SqliteConnection.ClearAllPools();
                    try { Directory.Delete(servidor.CarpetaDatos, true); } catch { }
                }
            }
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Terminar();
            Console.CancelKeyPress += (s, e) => { Terminar(); Environment.Exit(0); };
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + puerto + " (schemas: " + string.Join(", ", servidor.Esquemas.Keys) + "; data: " + servidor.CarpetaDatos + ")");
            Console.Out.Flush();
            while (true)
            {
                TcpClient cliente;
                try
                {
                    cliente = escucha.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                cliente.NoDelay = true;
                var hilo = new Thread(() => new Sesion(servidor, cliente).Atender()) { IsBackground = true };
                hilo.Start();
            }
            return 0;
        }
    }
}
