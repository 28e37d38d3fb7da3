/*
 * Holds the database connection settings read from the dbconfig.ini file in the directory given by
 * ObtenerConfiguracion.DirectorioPlanJuridico(). The file is read lazily: every public getter
 * calls leerDbconfig while inicializado is false, and leerDbconfig fills the private fields
 * through the non-public setters. In cloud mode, set either by the file or by forzarEsCloud, the
 * host and port come from AuxCloudClienteServidor instead. Three methods change settings: one
 * writes ini keys by section, one changes the user and password in memory only in cloud mode, and
 * one rewrites the file's own lines and updates the in-memory values.
 */
using Modelo.CloudClienteServidor;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;

namespace Modelo.Configuracion
{
    public static class Dbconfig
    {
        /// <summary>
        /// Becomes true only at the end of a leerDbconfig call that does not throw. After a failed
        /// read, the next getter call reads the file again.
        /// </summary>
        private static bool inicializado = false;

        private static string InstanciaBD;
        private static string PuertoBD;
        private static string ContrasenaBD;
        private static string UsuarioBD;

        private static string MaxRec;
        private static string MaxRecExp;
        private static string MaxRecContacto;

        private static bool _autenticacionWindows = false;
        private static int _timeout = 30;
        private static bool _bdcloud = false;

        /// <summary>
        /// When true, leerDbconfig skips the file entirely and uses the cloud host and port. The
        /// file check for missing data is also skipped.
        /// </summary>
        public static bool forzarEsCloud { get; set; } = false;

        public static string instanciaBD
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                return InstanciaBD;
            }
            internal set { InstanciaBD = value; }
        }

        public static string puertoBD
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                return PuertoBD;
            }
            internal set { PuertoBD = value; }
        }

        public static string contrasenaBD
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                return ContrasenaBD;
            }
            private set { ContrasenaBD = value; }
        }

        public static string usuarioBD
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                return UsuarioBD;
            }
            private set { UsuarioBD = value; }
        }

        public static string maxrec
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                // This value is missing when the file has no "maxrec=" line, so the getter stores
                // and returns "0". The other two limits below follow the same rule.
                if (MaxRec == null)
                    MaxRec = "0";
                return MaxRec;
            }
            private set { MaxRec = value; }
        }

        public static string maxrecexp
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                if (MaxRecExp == null)
                    MaxRecExp = "0";
                return MaxRecExp;
            }
            private set { MaxRecExp = value; }
        }

        public static string maxreccontacto
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                if (MaxRecContacto == null)
                    MaxRecContacto = "0";
                return MaxRecContacto;
            }
            private set { MaxRecContacto = value; }
        }

        public static bool autenticacionWindows
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                return _autenticacionWindows;
            }
            private set { _autenticacionWindows = value; }
        }

        public static int timeout
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                return _timeout;
            }
            private set { _timeout = value; }
        }

        public static bool bdcloud
        {
            get
            {
                if (!inicializado)
                    leerDbconfig();
                return _bdcloud;
            }
            private set { _bdcloud = value; }
        }

        /// <summary>
        /// The prefix match ignores case under the current culture, and the value is everything
        /// after the prefix, including any spaces. For example, "ip=srv01 " matched with "IP="
        /// gives "srv01 ".
        /// </summary>
        private static bool GetValor(string fila, string prefijo, out string Valor)
        {
            if (fila != null && fila.StartsWith(prefijo, StringComparison.CurrentCultureIgnoreCase))
            {
                Valor = fila.Substring(prefijo.Length);
                return true;
            }
            else
            {
                Valor = null;
                return false;
            }
        }

        private static void leerDbconfig()
        {
            // When a key appears more than once, each matching line overwrites the previous value,
            // so the last one wins. The checks run in order and stop at the first match.
            // "maxrecexp=" does not match the "maxrec=" check, because its seventh character is
            // 'e' and not '='.
            if (!forzarEsCloud)
            {
                string archivo = ObtenerConfiguracion.DirectorioPlanJuridico() + "dbconfig.ini";
                using (StreamReader ConversorSR = new StreamReader(archivo, Encoding.Default))
                {
                    while (!ConversorSR.EndOfStream)
                    {
                        string Linea = ConversorSR.ReadLine();

                        string Valor;
                        if (GetValor(Linea, "IP=", out Valor))
                            instanciaBD = Valor;
                        else if (GetValor(Linea, "User=", out Valor))
                            usuarioBD = Valor;
                        else if (GetValor(Linea, "Puerto=", out Valor))
                            puertoBD = Valor;
                        else if (GetValor(Linea, "maxrec=", out Valor))
                            maxrec = Valor;
                        else if (GetValor(Linea, "Password=", out Valor))
                            contrasenaBD = Claves.encriptar(Valor);
                        else if (GetValor(Linea, "maxrecexp=", out Valor))
                            maxrecexp = Valor;
                        else if (GetValor(Linea, "maxreccontacto=", out Valor))
                            maxreccontacto = Valor;
                        else if (GetValor(Linea, "SoloAutenticacionWindows=", out Valor) && ConfigurationManager.AppSettings["ForzarAutenticacionSql"] != "1")
                            autenticacionWindows = Valor == "1";
                        else if (GetValor(Linea, "TimeOutDeInstruccion=", out Valor))
                            timeout = Convert.ToInt32(Valor);
                        else if (GetValor(Linea, "bdcloud=", out Valor))
                            bdcloud = Valor == "1";
                    }
                }
            }

            // Cloud mode replaces whatever IP and port the file gave and skips the completeness
            // check.
            if (_bdcloud || forzarEsCloud)
            {
                InstanciaBD = AuxCloudClienteServidor.DnCloud;
                PuertoBD = "" + AuxCloudClienteServidor.PuertoCloud;
            }
            else if ((!_autenticacionWindows && (string.IsNullOrEmpty(UsuarioBD) || string.IsNullOrEmpty(ContrasenaBD))) || string.IsNullOrEmpty(PuertoBD) || string.IsNullOrEmpty(InstanciaBD))
            {
                throw new Exception("Faltan datos en el fichero dbconfig.ini");
            }

            inicializado = true;
        }

        /// <summary>
        /// Sirve para modificar el fichero dbconfig.ini, pero no para definir si es bd cloud o no los parámetros de conexión
        /// </summary>
        public static void cambiarValor(string seccion, string llave, string valor)
        {
            // IniFile writes to the named section of the file. The values already held in memory
            // are not updated, so changes show up only after the file is read again.
            string archivo = ObtenerConfiguracion.DirectorioPlanJuridico() + "dbconfig.ini";
            IniFile ini = new IniFile(archivo);
            ini.IniWriteValue(seccion, llave, valor);
        }

        /// <summary>
        /// Sirve para modificar en tiempo de ejecución el usuario y la clave para la bd, pero no modifica el .ini
        /// </summary>
        public static void CambiarUsuarioClave(string nuevoUsuario, string nuevaClave)
        {
            // Reading bdcloud here may trigger the first file read, so this check can also throw
            // the exceptions from leerDbconfig.
            if (!bdcloud && !forzarEsCloud)
                throw new Exception("No permitido");
            Dbconfig.usuarioBD = nuevoUsuario;
            Dbconfig.contrasenaBD = nuevaClave;

            // The values passed to ObtenerConfiguracion.cambiarUsuario are the ones just assigned.
            // The ini file is left unchanged.
            ObtenerConfiguracion.cambiarUsuario(usuarioBD, contrasenaBD, false);
        }

        /// <summary>
        /// Guarda en el fichero dbconfig.ini los datos de conexión dados (los nulos no se tocan) y los aplica a la conexión en curso
        /// </summary>
        public static void ModificarDbconfig(string ip, string puerto, string usuario, string clave, bool autenticacionWindows, string maxRec, string maxRecExp, string maxRecContacto, bool aplicarConexion)
        {
            string archivo = ObtenerConfiguracion.DirectorioPlanJuridico() + "dbconfig.ini";
            // A missing file starts as an empty list, so every non-null value is added as a new
            // line.
            List<string> lineas = File.Exists(archivo) ? new List<string>(File.ReadAllLines(archivo, Encoding.Default)) : new List<string>();
            var valores = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("IP=", ip),
                new KeyValuePair<string, string>("Puerto=", puerto),
                new KeyValuePair<string, string>("User=", usuario),
                new KeyValuePair<string, string>("Password=", clave),
                new KeyValuePair<string, string>("SoloAutenticacionWindows=", autenticacionWindows ? "1" : "0"),
                new KeyValuePair<string, string>("maxrec=", maxRec),
                new KeyValuePair<string, string>("maxrecexp=", maxRecExp),
                new KeyValuePair<string, string>("maxreccontacto=", maxRecContacto)
            };
            foreach (var valor in valores)
            {
                // A null value leaves its existing line untouched. SoloAutenticacionWindows is
                // never null, so it is always written as "1" or "0".
                if (valor.Value == null) continue;
                // Only the first line that starts with the key, compared without case, is
                // replaced. A key with no such line is appended at the end.
                int indice = lineas.FindIndex(l => l.StartsWith(valor.Key, StringComparison.CurrentCultureIgnoreCase));
                if (indice >= 0) lineas[indice] = valor.Key + valor.Value;
                else lineas.Add(valor.Key + valor.Value);
            }
            File.WriteAllLines(archivo, lineas, Encoding.Default);

            if (ip != null) InstanciaBD = ip;
            if (puerto != null) PuertoBD = puerto;
            if (usuario != null) UsuarioBD = usuario;
            // The file keeps the password as given, but the in-memory copy goes through
            // Claves.encriptar. This matches what leerDbconfig produces when it reads the same
            // "Password=" line.
            if (clave != null) ContrasenaBD = Claves.encriptar(clave);
            if (maxRec != null) MaxRec = maxRec;
            if (maxRecExp != null) MaxRecExp = maxRecExp;
            if (maxRecContacto != null) MaxRecContacto = maxRecContacto;
            // inicializado is not set here. If the file had never been read, the next getter still
            // reads the rewritten file, including keys this method does not manage, such as
            // bdcloud and the timeout.
            _autenticacionWindows = autenticacionWindows;

            // The new credentials are pushed to the current connection only when asked and when
            // SQL authentication is in use.
            if (aplicarConexion && !autenticacionWindows)
                ObtenerConfiguracion.cambiarUsuario(UsuarioBD, ContrasenaBD, false);
        }
    }
}
