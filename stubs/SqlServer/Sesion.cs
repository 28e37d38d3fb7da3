// Stands in for SQL Server: one client connection — pre-login (no encryption), LOGIN7, SQL batches,
// RPC (sp_executesql with typed parameters), transaction manager requests and attention.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class ErrorSql : Exception
    {
        public readonly int Numero;
        public readonly byte Clase;
        public byte Estado = 1;

        public ErrorSql(int numero, int clase, string mensaje) : base(mensaje)
        {
            Numero = numero;
            Clase = (byte)clase;
        }
    }

    public sealed class Variable
    {
        public TipoSql Tipo;
        public object Valor;
    }

    public sealed partial class Sesion
    {
        private const ushort DoneMas = 0x01, DoneError = 0x02, DoneCuenta = 0x10, DoneAtencion = 0x20;

        private readonly Servidor servidor;
        private readonly TcpClient cliente;
        private readonly CanalTds canal;
        private EscritorBytes salida;
        private bool enRpc;
        private long descriptorTransaccion;
        private int tamanoNegociado;

        public string Usuario = "";
        public string Equipo = "";
        public string Aplicacion = "";
        public string BaseDatos = "master";
        private string baseDatosLogin = "master";
        public SqliteConnection Conexion;
        public Esquema Esquema;
        public ushort Spid;

        public readonly Dictionary<string, Variable> Variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
        public object UltimaIdentidad;
        public object UltimaIdentidadGlobal;
        public long FilasUltimaSentencia;
        public int NivelTransaccion;
        private bool sinCuenta, soloFormato, infoClaves;

        public Sesion(Servidor servidor, TcpClient cliente)
        {
            this.servidor = servidor;
            this.cliente = cliente;
            canal = new CanalTds(cliente.GetStream());
            Spid = servidor.NuevoSpid();
            canal.Spid = Spid;
        }

        public void Atender()
        {
            try
            {
                while (true)
                {
                    Mensaje m = canal.Leer();
                    if (m == null)
                        break;
                    if (servidor.Detalle)
                        Console.Error.WriteLine("<- " + m.Tipo.ToString("X2") + " " + BitConverter.ToString(m.Datos, 0, Math.Min(64, m.Datos.Length)));
                    salida = new EscritorBytes();
                    try
                    {
                        switch (m.Tipo)
                        {
                            case CanalTds.TipoPrelogin:
                                Prelogin();
                                break;
                            case CanalTds.TipoLogin7:
                                if (!Login(m.Datos))
                                {
                                    canal.Escribir(CanalTds.TipoRespuesta, salida.ToArray());
                                    return;
                                }
                                break;
                            case CanalTds.TipoLote:
                                if (m.ReiniciarConexion) Reiniciar(m.Estado);
                                Lote(m.Datos);
                                break;
                            case CanalTds.TipoRpc:
                                if (m.ReiniciarConexion) Reiniciar(m.Estado);
                                Rpc(m.Datos);
                                break;
                            case CanalTds.TipoTransaccion:
                                if (m.ReiniciarConexion) Reiniciar(m.Estado);
                                Transaccion(m.Datos);
                                break;
                            case CanalTds.TipoAtencion:
                                // Only the acknowledgement is sent: the next message is read only
                                // after the previous reply has been written, so an attention never
                                // interrupts a running request, whereas SQL Server cancels the
                                // batch in progress.
                                Done(0xFD, DoneAtencion, 0, 0);
                                break;
                            default:
                                Error(new ErrorSql(4014, 20, "A fatal error occurred while reading the input stream from the network."));
                                Done(0xFD, DoneError, 0, 0);
                                break;
                        }
                    }
                    catch (Exception e) when (!(e is IOException) && m.Tipo != CanalTds.TipoLogin7 && m.Tipo != CanalTds.TipoPrelogin)
                    {
                        Console.Error.WriteLine("[" + BaseDatos + "] stand-in failure: " + e);
                        salida = new EscritorBytes();
                        Error(new ErrorSql(8180, 16, "The SQL Server stand-in could not run this request: " + e.Message));
                        Done(0xFD, DoneError, 0, 0);
                    }
                    if (servidor.Detalle)
                        Console.Error.WriteLine("-> " + BitConverter.ToString(salida.ToArray(), 0, Math.Min(300, salida.Longitud)));
                    canal.Escribir(CanalTds.TipoRespuesta, salida.ToArray());
                    if (tamanoNegociado > 0)
                    {
                        canal.TamanoPaquete = tamanoNegociado;
                        tamanoNegociado = 0;
                    }
                }
                if (servidor.Detalle)
                    Console.Error.WriteLine("cerrada por el cliente");
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("sesión " + Spid + ": " + e);
            }
            finally
            {
                try
                {
                    if (NivelTransaccion > 0)
                        EjecutarSimple("ROLLBACK");
                }
                catch
                {
                }
                Conexion?.Dispose();
                cliente.Dispose();
            }
        }

        // ------------------------------------------------------------------ tokens

        private void Done(byte token, ushort estado, ushort comando, long filas)
        {
            salida.Byte(token);
            salida.UShort(estado);
            salida.UShort(comando);
            salida.Long(filas);
        }

        private void EnvChange(byte tipo, string nuevo, string anterior)
        {
            var e = new EscritorBytes();
            e.Byte(tipo);
            e.BVarchar(nuevo);
            e.BVarchar(anterior);
            byte[] b = e.ToArray();
            salida.Byte(0xE3);
            salida.UShort((ushort)b.Length);
            salida.Bytes(b);
        }

        private void EnvChange(byte tipo, byte[] nuevo, byte[] anterior)
        {
            var e = new EscritorBytes();
            e.Byte(tipo);
            e.BVarbyte(nuevo);
            e.BVarbyte(anterior);
            byte[] b = e.ToArray();
            salida.Byte(0xE3);
            salida.UShort((ushort)b.Length);
            salida.Bytes(b);
        }

        private void Mensaje(byte token, int numero, byte estado, byte clase, string texto)
        {
            var e = new EscritorBytes();
            e.Int(numero);
            e.Byte(estado);
            e.Byte(clase);
            e.UsVarchar(texto);
            e.BVarchar("localhost");
            e.BVarchar("");
            e.Int(1);
            byte[] b = e.ToArray();
            salida.Byte(token);
            salida.UShort((ushort)b.Length);
            salida.Bytes(b);
        }

        private void Error(ErrorSql e) => Mensaje(0xAA, e.Numero, e.Estado, e.Clase, e.Message);

        public void Informacion(string texto) => Mensaje(0xAB, 0, 1, 0, texto);

        // ------------------------------------------------------------------ pre-login and login

        private void Prelogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, TERMINATOR
            var opciones = new List<(byte, byte[])>
            {
                (0x00, new byte[] { 11, 0, 0x08, 0x34, 0, 0 }),
                (0x01, new byte[] { 0x02 }),
                (0x02, new byte[] { 0x00 }),
                (0x03, new byte[0]),
                (0x04, new byte[] { 0x00 })
            };
            int desplazamiento = opciones.Count * 5 + 1;
            foreach (var (token, datos) in opciones)
            {
                salida.Byte(token);
                salida.Byte((byte)(desplazamiento >> 8));
                salida.Byte((byte)desplazamiento);
                salida.Byte((byte)(datos.Length >> 8));
                salida.Byte((byte)datos.Length);
                desplazamiento += datos.Length;
            }
            salida.Byte(0xFF);
            foreach (var (_, datos) in opciones)
                salida.Bytes(datos);
        }

        private static string Contrasena(byte[] datos, int desplazamiento, int caracteres)
        {
            var b = new byte[caracteres * 2];
            for (int i = 0; i < b.Length; i++)
            {
                byte x = (byte)(datos[desplazamiento + i] ^ 0xA5);
                b[i] = (byte)((x >> 4) | (x << 4));
            }
            return Encoding.Unicode.GetString(b);
        }

        private bool Login(byte[] datos)
        {
            var l = new LectorBytes(datos);
            if (servidor.Detalle)
                Console.Error.WriteLine("LOGIN7 " + BitConverter.ToString(datos));
            l.Posicion = 4;
            uint version = l.UInt();
            int tamanoPaquete = l.Int();
            l.Posicion = 27;
            byte opciones3 = l.Byte();
            string Campo(int posicion)
            {
                var c = new LectorBytes(datos, posicion);
                ushort desde = c.UShort();
                ushort largo = c.UShort();
                return c.UnicodeEn(desde, largo);
            }
            Equipo = Campo(36);
            Usuario = Campo(40);
            var lp = new LectorBytes(datos, 44);
            ushort desdeClave = lp.UShort();
            ushort largoClave = lp.UShort();
            string clave = Contrasena(datos, desdeClave, largoClave);
            Aplicacion = Campo(48);
            string baseDatos = Campo(68);
            if (string.IsNullOrEmpty(baseDatos))
                baseDatos = "master";

            // Only the one user and password held by Servidor are accepted, and no login gets any
            // other rights, unlike SQL Server, which checks against its own set of logins.
            if (!string.Equals(Usuario, servidor.Usuario, StringComparison.OrdinalIgnoreCase) || clave != servidor.Contrasena)
            {
                Error(new ErrorSql(18456, 14, "Login failed for user '" + Usuario + "'."));
                Done(0xFD, DoneError, 0, 0);
                return false;
            }
            try
            {
                AbrirBaseDatos(baseDatos);
            }
            catch (Exception e)
            {
                Error(new ErrorSql(4060, 11, "Cannot open database \"" + baseDatos + "\" requested by the login. The login failed. (" + e.Message + ")"));
                Done(0xFD, DoneError, 0, 0);
                return false;
            }
            baseDatosLogin = BaseDatos;

            EnvChange(1, BaseDatos, "master");
            Informacion("Changed database context to '" + BaseDatos + "'.");
            EnvChange(2, "us_english", "");
            EnvChange(7, TipoSql.Intercalacion, new byte[0]);
            int negociado = tamanoPaquete >= 512 && tamanoPaquete <= 32767 ? tamanoPaquete : 4096;
            EnvChange(4, negociado.ToString(), "4096");

            var ack = new EscritorBytes();
            ack.Byte(1);
            ack.Byte(0x74); ack.Byte(0x00); ack.Byte(0x00); ack.Byte(0x04);
            ack.BVarchar("Microsoft SQL Server");
            ack.Byte(11); ack.Byte(0); ack.Byte(0x08); ack.Byte(0x34);
            byte[] b = ack.ToArray();
            salida.Byte(0xAD);
            salida.UShort((ushort)b.Length);
            salida.Bytes(b);
            // When the client sends feature extensions, the reply acknowledges none of them and
            // holds only the terminator, while SQL Server acknowledges the features it supports.
            if ((opciones3 & 0x10) != 0)
            {
                salida.Byte(0xAE);
                salida.Byte(0xFF);
            }
            Done(0xFD, 0, 0, 0);
            tamanoNegociado = negociado;
            return true;
        }

        private void AbrirBaseDatos(string nombre)
        {
            if (NivelTransaccion > 0)
                throw new ErrorSql(226, 16, "USE statement not allowed within multi-statement transaction.");
            var conexion = servidor.Abrir(nombre, out Esquema esquema);
            Conexion?.Dispose();
            Conexion = conexion;
            Esquema = esquema;
            BaseDatos = nombre;
        }

        private void Reiniciar(byte estado)
        {
            Variables.Clear();
            sinCuenta = soloFormato = infoClaves = false;
            // A reset here clears only variables, the three SET flags, temporary tables and the
            // current database, whereas SQL Server also restores its other session settings, such
            // as language and isolation level, to their login values.
            if ((estado & 0x10) == 0 && NivelTransaccion > 0)
            {
                EjecutarSimple("ROLLBACK");
                NivelTransaccion = 0;
            }
            // a reset connection keeps none of the session's temporary tables (#name)
            foreach (object[] temporal in Consultar("SELECT name FROM temp.sqlite_master WHERE type = 'table'").Filas)
                EjecutarSimple("DROP TABLE temp.\"" + ((string)temporal[0]).Replace("\"", "\"\"") + "\"");
            if (!string.Equals(BaseDatos, baseDatosLogin, StringComparison.OrdinalIgnoreCase))
                AbrirBaseDatos(baseDatosLogin);
            EnvChange(18, new byte[0], new byte[0]);
        }

        // ------------------------------------------------------------------ requests

        private static void SaltarCabeceras(LectorBytes l)
        {
            if (l.Longitud < 4)
                return;
            int inicio = l.Posicion;
            uint total = l.UInt();
            if (total >= 4 && total <= l.Longitud - inicio && total < 1024)
                l.Posicion = inicio + (int)total;
            else
                l.Posicion = inicio;
        }

        private void Lote(byte[] datos)
        {
            var l = new LectorBytes(datos);
            SaltarCabeceras(l);
            string sql = Encoding.Unicode.GetString(datos, l.Posicion, datos.Length - l.Posicion);
            if (servidor.Detalle)
                Console.Error.WriteLine("   lote: " + sql);
            enRpc = false;
            Variables.Clear();
            bool error = EjecutarTexto(sql);
            Done(0xFD, error ? DoneError : (ushort)0, 0, 0);
        }

        private sealed class ParametroRpc
        {
            public string Nombre;
            public bool Salida;
            public TipoSql Tipo;
            public object Valor;
            public int Ordinal;
        }

        private void Rpc(byte[] datos)
        {
            var l = new LectorBytes(datos);
            SaltarCabeceras(l);
            while (!l.Fin)
            {
                ushort largoNombre = l.UShort();
                string procedimiento;
                // Of the numbered procedures, only id 10 is recognized, so sp_prepare, sp_execute
                // and the cursor procedures become "#id" and fail with error 2812, whereas SQL
                // Server runs them.
                if (largoNombre == 0xFFFF)
                {
                    ushort id = l.UShort();
                    procedimiento = id == 10 ? "sp_executesql" : "#" + id;
                }
                else
                    procedimiento = l.Unicode(largoNombre);
                l.UShort();
                var parametros = new List<ParametroRpc>();
                bool otra = false;
                while (!l.Fin)
                {
                    int siguiente = datos[l.Posicion];
                    if (siguiente == 0xFF || siguiente == 0xFE)
                    {
                        l.Byte();
                        otra = true;
                        break;
                    }
                    var p = new ParametroRpc { Ordinal = parametros.Count, Nombre = l.BVarchar() };
                    p.Salida = (l.Byte() & 0x01) != 0;
                    p.Tipo = TipoSql.LeerParametro(l, out p.Valor);
                    parametros.Add(p);
                }
                EjecutarRpc(procedimiento, parametros);
                if (!otra)
                    break;
            }
        }

        private void EjecutarRpc(string procedimiento, List<ParametroRpc> parametros)
        {
            enRpc = true;
            Variables.Clear();
            bool error;
            string nombre = procedimiento.Split('.').Last().Trim('[', ']');
            if (nombre.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string sql = parametros.Count > 0 ? Convert.ToString(parametros[0].Valor) : "";
                foreach (var p in parametros.Skip(2))
                {
                    string variable = (p.Nombre.StartsWith("@") ? p.Nombre : "@" + p.Nombre).TrimEnd(' ');
                    Variables[variable] = new Variable { Tipo = p.Tipo, Valor = p.Valor };
                }
                error = EjecutarTexto(sql);
            }
            else
            {
                // No procedure other than sp_executesql runs here, neither system nor
                // user-defined, while SQL Server executes any procedure that exists.
                Error(new ErrorSql(2812, 16, "Could not find stored procedure '" + nombre + "'."));
                Done(0xFF, DoneError | DoneMas, 0, 0);
                error = true;
            }
            salida.Byte(0x79);
            salida.Int(error ? -6 : 0);
            if (!error)
            {
                foreach (var p in parametros.Where(x => x.Salida))
                {
                    string variable = (p.Nombre.StartsWith("@") ? p.Nombre : "@" + p.Nombre).TrimEnd(' ');
                    object valor = Variables.TryGetValue(variable, out Variable v) ? v.Valor : p.Valor;
                    salida.Byte(0xAC);
                    salida.UShort((ushort)p.Ordinal);
                    salida.BVarchar(variable);
                    salida.Byte(0x01);
                    salida.UInt(0);
                    salida.UShort(0x0009);
                    p.Tipo.EscribirTypeInfo(salida);
                    p.Tipo.EscribirValor(salida, valor is DBNull ? null : valor);
                }
            }
            Done(0xFE, error ? DoneError : (ushort)0, 0, 0);
            enRpc = false;
        }

        private void Transaccion(byte[] datos)
        {
            var l = new LectorBytes(datos);
            SaltarCabeceras(l);
            ushort tipo = l.UShort();
            try
            {
                // Only begin, commit and rollback act: the isolation level and name sent with a
                // begin are not read, a rollback ignores its savepoint name and undoes the whole
                // transaction, and type 9 (save) does nothing, whereas SQL Server creates and
                // rolls back to named savepoints.
                switch (tipo)
                {
                    case 5:
                        Comenzar();
                        EnvChange(8, BitConverter.GetBytes(++descriptorTransaccion), new byte[0]);
                        break;
                    case 7:
                    case 8:
                    {
                        l.BVarchar();
                        byte banderas = l.Byte();
                        if (tipo == 7) Confirmar(true);
                        else Deshacer();
                        EnvChange(tipo == 7 ? (byte)9 : (byte)10, new byte[0], BitConverter.GetBytes(descriptorTransaccion));
                        if ((banderas & 0x01) != 0)
                        {
                            Comenzar();
                            EnvChange(8, BitConverter.GetBytes(++descriptorTransaccion), new byte[0]);
                        }
                        break;
                    }
                    case 9:
                        break;
                    default:
                        throw new ErrorSql(8525, 16, "Distributed transactions are not supported by this server.");
                }
                Done(0xFD, 0, 0, 0);
            }
            catch (ErrorSql e)
            {
                Error(e);
                Done(0xFD, DoneError, 0, 0);
            }
        }

        public void Comenzar()
        {
            if (NivelTransaccion == 0)
                EjecutarSimple("BEGIN");
            NivelTransaccion++;
        }

        public void Confirmar(bool todo)
        {
            if (NivelTransaccion == 0)
                throw new ErrorSql(3902, 16, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            NivelTransaccion = todo ? 0 : NivelTransaccion - 1;
            if (NivelTransaccion == 0)
                EjecutarSimple("COMMIT");
        }

        public void Deshacer()
        {
            if (NivelTransaccion == 0)
                throw new ErrorSql(3903, 16, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            NivelTransaccion = 0;
            EjecutarSimple("ROLLBACK");
        }

        private void EjecutarSimple(string sql)
        {
            using (var c = Conexion.CreateCommand())
            {
                c.CommandText = sql;
                c.ExecuteNonQuery();
            }
        }
    }
}
