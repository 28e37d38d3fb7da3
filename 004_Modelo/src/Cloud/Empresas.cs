/*
 * Keeps the central cloud record of each company (tenant) and prepares the per-company storage
 * that goes with it. A company row is inserted by crearEmpresa in the unactivated state, with its
 * identity returned through an output parameter. activarCuenta later marks it active and clears
 * its ticket. The numeric id becomes an instance prefix such as "42_" through getNombreInstancia,
 * and that prefix names the databases built by crearBD, the folders filled by
 * crearFicherosDefecto, and the database files matched by the size queries. Stored mail and
 * document sizes are overwritten by recalcularTamañoOcupado and adjusted by the modificar methods,
 * and the obtener methods read them back, alone or added to database file sizes.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;

namespace Modelo.Cloud
{
    public class Empresas
    {
        /// <summary>
        /// Column list that parsearEmpresa reads by name. Any query whose rows go to parsearEmpresa
        /// must return all of these columns, as the inline SELECTs below do.
        /// </summary>
        private const string selectEmpresa = "SELECT id,nombre,correo,colectivo,ticket,telefono,fechaRegistro,estado,licencia,numLicencias,fechaLicencia,referencia,icodcli,demo,usarUltimaVersion FROM empresas ";

        /// <summary>
        /// Stored as a short in the estado column. crearEmpresa writes the literal 0 (sinActivar),
        /// activarCuenta writes activa, and parsearEmpresa casts the stored number back without
        /// checking it.
        /// </summary>
        public enum estadoRegistro
        {
            sinActivar = 0,
            activa = 1,
            deshabilitada = 2
        }

        /// <summary>
        /// Each sector gets a block of one hundred values, with the plan as the offset: 0 free, 1
        /// premium, 2 one, 3 advance. For example, advance_auditorias is 16 * 100 + 3 = 1603. The
        /// value is stored as a short, and local (-1) sits outside this scheme.
        /// </summary>
        public enum tipoLicencia
        {
            // Planes de versión Web
            local = -1,
            gratuita = 0,
            premium = 1,
            one = 2,
            advance = 3,

            // Planes de versión Web Abogados
            gratuita_abogados = 100,
            premium_abogados = 101,
            one_abogados = 102,
            advance_abogados = 103,

            // Planes de versión Web Procuradores
            gratuita_procuradores = 200,
            premium_procuradores = 201,
            one_procuradores = 202,
            advance_procuradores = 203,

            // Planes de versión Web Clinicas
            gratuita_clinicas = 300,
            premium_clinicas = 301,
            one_clinicas = 302,
            advance_clinicas = 303,

            // Planes de versión Web Servicios
            gratuita_servicios = 400,
            premium_servicios = 401,
            one_servicios = 402,
            advance_servicios = 403,

            // Planes de versión Web Odontologos
            gratuita_odontologos = 500,
            premium_odontologos = 501,
            one_odontologos = 502,
            advance_odontologos = 503,

            // Planes de versión Web Arquitectos
            gratuita_arquitectos = 600,
            premium_arquitectos = 601,
            one_arquitectos = 602,
            advance_arquitectos = 603,

            // Planes de versión Web Asesorias
            gratuita_asesorias = 700,
            premium_asesorias = 701,
            one_asesorias = 702,
            advance_asesorias = 703,

            // Planes de versión Web Consulting
            gratuita_consulting = 800,
            premium_consulting = 801,
            one_consulting = 802,
            advance_consulting = 803,

            // Planes de versión Web Ingenieros
            gratuita_ingenieros = 900,
            premium_ingenieros = 901,
            one_ingenieros = 902,
            advance_ingenieros = 903,

            // Planes de versión Web Crm
            gratuita_crm = 1000,
            premium_crm = 1001,
            one_crm = 1002,
            advance_crm = 1003,

            // Planes de versión Web Distribuciones
            gratuita_distribucion = 1100,
            premium_distribucion = 1101,
            one_distribucion = 1102,
            advance_distribucion = 1103,

            // Planes de versión Web Seguros
            gratuita_seguros = 1200,
            premium_seguros = 1201,
            one_seguros = 1202,
            advance_seguros = 1203,

            // Planes de versión Web Limpieza
            gratuita_limpieza = 1300,
            premium_limpieza = 1301,
            one_limpieza = 1302,
            advance_limpieza = 1303,

            // Planes de versión Web Socialia
            gratuita_socialia = 1400,
            premium_socialia = 1401,
            one_socialia = 1402,
            advance_socialia = 1403,

            // Planes de versión Web Guarderías
            gratuita_guarderias = 1500,
            premium_guarderias = 1501,
            one_guarderias = 1502,
            advance_guarderias = 1503,

            // Planes de versión Web Auditorías
            gratuita_auditorias = 1600,
            premium_auditorias = 1601,
            one_auditorias = 1602,
            advance_auditorias = 1603
        }

        /// <summary>
        /// Result of detectarNavegador. otros covers every user agent that matches none of the
        /// other tokens.
        /// </summary>
        public enum navegador
        {
            iphone,
            ipad,
            android,
            blackberry,
            chrome,
            opera,
            msie,
            firefox,
            safari,
            otros
        }

        /// <summary>
        /// Builds the prefix shared by a company's databases and folders, for example 42 gives
        /// "42_". obtenerTamañoOcupadoBD and obtenerTamañoOcupadoTotal rely on this same format in
        /// their LIKE pattern.
        /// </summary>
        public static string getNombreInstancia(int idInstancia)
        {
            return idInstancia + "_";
        }

        /// <summary>
        /// Inverse of getNombreInstancia. It removes every underscore and parses what remains, so
        /// "42_" gives 42, and any other non-numeric text makes int.Parse throw.
        /// </summary>
        public static int getIdInstancia(string instancia)
        {
            string idInstancia = instancia.Replace("_", string.Empty);
            return int.Parse(idInstancia);
        }

        /// <summary>
        /// Builds a company's databases under its "id_" prefix and fills in its first company
        /// record. It returns false only when the optional sector scripts run and one of them
        /// fails. Otherwise it returns true, and failures inside the ServicioComun calls are left
        /// to those calls.
        /// </summary>
        public static bool crearBD(int id, string nombreEmpresa, string telefono, string colectivo, bool garlera = false)
        {
            bool retorno = true;
            string instancia = getNombreInstancia(id);

            // The common database is created first, because every later call addresses the same
            // instance and needs it to exist.
            ServicioComun.crearBaseDatosComun(instancia, colectivo);
            director dir = new director();
            dir.telefono = telefono;
            dir.snombreprocu = nombreEmpresa;
            // These two sectors keep a sample company under code 1, built from a template named
            // after the sector plus "Prueba". The real company is then added through crearEmpresa
            // with the caller's name and phone.
            if (colectivo == "Abogados" || colectivo == "Clinicas")
            {
                director dirPrueba = new director();
                dirPrueba.icodprocu = 1;
                dirPrueba.telefono = "123456789";
                dirPrueba.snombreprocu = "Empresa de prueba";
                ServicioComun.crearEmpresaPrueba(instancia, colectivo + "Prueba");
                ServicioComun.actualizarEmpresa(instancia, dirPrueba);

                ServicioComun.crearEmpresa(instancia, dir, colectivo);

                // The extra sector scripts run only for the two sectors that have a sample
                // company, and only when garlera is set. The instance prefix is never empty here,
                // so the check on it always passes.
                if (garlera && !string.IsNullOrEmpty(instancia))
                    return ejecutarScripts(instancia, "advAboComLED.sql", "advAboUsuXLED.sql");
            }
            else
            {
                // In every other sector there is no sample: the company created from the sector
                // template takes code 1 and is overwritten with the caller's name and phone.
                dir.icodprocu = 1;
                ServicioComun.crearEmpresaPrueba(instancia, colectivo);
                ServicioComun.actualizarEmpresa(instancia, dir);
            }
            return retorno;
        }

        /// <summary>
        /// Runs one SQL file against an instance. The whole file is decoded with Encoding.Default,
        /// so it must be saved in the encoding that setting uses. A missing file or any exception
        /// is logged and gives false. A file that decodes to empty text runs nothing and still
        /// returns true.
        /// </summary>
        private static bool ejecutarScript(string instancia, string script, bool ejecutarEnComun = true)
        {
            string textoScript = null;
            bool retorno = true;
            try
            {
                if (File.Exists(script))
                {
                    using (FileStream fsSource = new FileStream(script,
                                    FileMode.Open, FileAccess.Read))
                    {
                        // Read the source file into a byte array.
                        int numBytesToRead = Convert.ToInt32(fsSource.Length);
                        byte[] bytes = new byte[numBytesToRead];
                        fsSource.Read(bytes, 0, numBytesToRead);
                        textoScript = Encoding.Default.GetString(bytes);
                    }
                    if (!string.IsNullOrEmpty(textoScript))
                    {
                        // With ejecutarEnComun the script runs once against the common database.
                        // Otherwise it runs once for each company listed by
                        // ServicioComun.obtenerEmpresas.
                        if (ejecutarEnComun)
                            ServicioGestorConsultas.modificarDatos(instancia, true, -1, textoScript);
                        else
                        {
                            DataTable dtSucursales = ServicioComun.obtenerEmpresas(instancia);
                            if (dtSucursales.Rows.Count > 0)
                            {
                                List<int> empresas = new List<int>();
                                foreach (DataRow fila in dtSucursales.Rows)
                                {
                                    // Rows whose icodprocu does not parse as an integer are
                                    // skipped, and the loop goes on with the remaining companies.
                                    int id = -1;
                                    if (int.TryParse(fila["icodprocu"].ToString(), out id))
                                        ServicioGestorConsultas.modificarDatos(instancia, id, textoScript);
                                }
                            }
                        }
                    }
                }
                else
                {
                    Logs.LogManager.RecordError(string.Format("No se ha encontrado el fichero SQL {0}. No se ejecuta el script en la empresa {1}",script,instancia));
                    retorno = false;
                }
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError(string.Format("Error ejecutando scripts de nueva empresa {0} : {1}", instancia, ex.ToString()));
                retorno = false;
            }
            return retorno;
        }

        /// <summary>
        /// Runs the common script first and the per-company script second. Because of the
        /// &amp;&amp; short-circuit, the per-company script is not run at all when the common one
        /// fails, and the result is false if either one fails. Both names are resolved inside the
        /// BasesIni directory.
        /// </summary>
        private static bool ejecutarScripts(string instancia, string scriptComun, string scriptUsu)
        {
            bool resultado = true;
            string scriptCom = Configuracion.ObtenerConfiguracion.directorioBasesIni() + scriptComun;
            if (!string.IsNullOrEmpty(scriptCom))
                resultado = ejecutarScript(instancia, scriptCom);
            string scriptUsuario = Configuracion.ObtenerConfiguracion.directorioBasesIni() + scriptUsu;
            if (!string.IsNullOrEmpty(scriptUsuario))
                resultado = resultado && ejecutarScript(instancia, scriptUsuario, false);
            return resultado;
        }

        /// <summary>
        /// Takes the version flag from the web configuration (0 to 9, otherwise 0), then delegates
        /// to the full overload.
        /// </summary>
        public static int crearEmpresa(string nombre, string correo, string telefono, string colectivo, string ticket, tipoLicencia licencia, DateTime? fechaLicencia, string referencia, int? icodcli = null)
        {
            short ultimaVersion = getVersionRegistro();
            return crearEmpresa(nombre, correo, telefono, colectivo, ticket, licencia, fechaLicencia, referencia, ultimaVersion, icodcli);
        }

        public static int crearEmpresa(string nombre, string correo, string telefono, string colectivo, string ticket, tipoLicencia licencia, DateTime? fechaLicencia, string referencia, short ultimaVersion, int? icodcli = null)
        {
            string sql = "INSERT INTO empresas (nombre, correo, fechaRegistro, telefono, colectivo, estado, ticket, licencia, numLicencias, fechaLicencia, referencia, usarUltimaVersion, icodcli, fichaCreada) " +
                " VALUES (@nombre, @correo, @fechaRegistro, @telefono, @colectivo, 0, @ticket, @licencia, @numLicencias, @fechaLicencia, @referencia, @usarUltimaVersion, @icodcli, @fichaCreada) SET @id = SCOPE_IDENTITY()";

            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "nombre", Value: nombre));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "correo", Value: correo));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "telefono", Value: telefono));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "colectivo", Value: colectivo));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "ticket", Value: ticket));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.DateTime, Name: "fechaRegistro", Value: DateTime.Now));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int16, Name: "licencia", Value: (short)licencia));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "numLicencias", Value: Configuracion.ObtenerConfiguracion.numeroLicenciasAlRegistrar));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.DateTime, Name: "fechaLicencia", Value: fechaLicencia));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "referencia", Value: referencia));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int16, Name: "usarUltimaVersion", Value: ultimaVersion));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "icodcli", Value: icodcli));
            // fichaCreada is true only for a positive icodcli. A null icodcli becomes 0 and gives
            // false, and so does 0 or a negative code.
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Boolean, Name: "fichaCreada", Value: (icodcli ?? 0)>0));

            SqlParameter parIdEmpresa = new SqlParameter();
            parIdEmpresa.DbType = DbType.Int32;
            parIdEmpresa.ParameterName = "@id";
            parIdEmpresa.Value = 0;
            parIdEmpresa.Direction = ParameterDirection.Output;

            DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sql,
                Parametros: listaParametros,
                parOutput: parIdEmpresa);

            // The new id is read from the output parameter after the write has run. Before that it
            // still holds the placeholder 0.
            int retorno = Convert.ToInt32(parIdEmpresa.Value);
            return retorno;
        }

        /// <summary>
        /// Looks up a key among the direct child elements of the root of parametros.config under
        /// the web plan directory. Key matching is case-sensitive and the first match wins. It
        /// returns null when the file does not exist or no element has that key.
        /// </summary>
        public static string getValorConfig(string valor)
        {
            string rutaWeb = Configuracion.ObtenerConfiguracion.directorioPlanWeb + @"App_Data\\parametros.config";
            if (!System.IO.File.Exists(rutaWeb))
                return null;
            XmlDocument doc = new XmlDocument();
            doc.Load(rutaWeb);
            XmlElement root = doc.DocumentElement;
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                XmlElement appSetting = root.ChildNodes[i] as XmlElement;
                if (appSetting != null && appSetting.Attributes["key"].Value == valor)
                    return appSetting.Attributes["value"].Value;
            }
            return null;
        }
        /// <summary>
        /// Turns the versionRegistro setting into a number from 0 to 9. A missing, non-numeric or
        /// out-of-range value gives 0. For example "3" gives 3, while "12" and "abc" give 0.
        /// </summary>
        public static short getVersionRegistro()
        {
            string regParam = getValorConfig("versionRegistro");
            short retorno;
            if (string.IsNullOrEmpty(regParam) || !short.TryParse(regParam, out retorno) || retorno < 0 || retorno > 9)
                return 0;
            return retorno;
        }


        /// <summary>
        /// Maps one row of the selectEmpresa columns onto the entity. Dates, icodcli and demo go
        /// through the nullable helpers. The other numeric columns use Convert, which throws on
        /// DBNull, while the text columns turn DBNull into an empty string.
        /// </summary>
        public static global::Cloud.Entidades.empresas parsearEmpresa(DataRow fila)
        {
            global::Cloud.Entidades.empresas registro = new global::Cloud.Entidades.empresas();
            registro.id = Convert.ToInt32(fila["id"]);
            registro.nombre = fila["nombre"].ToString();
            registro.correo = fila["correo"].ToString();
            registro.colectivo = fila["colectivo"].ToString();
            registro.ticket = fila["ticket"].ToString();
            registro.telefono = fila["telefono"].ToString();
            registro.fechaRegistro = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaRegistro"]);
            // The enum casts do not validate, so a stored number with no enum member gives an
            // unnamed enum value instead of an error.
            registro.estado = (estadoRegistro)Convert.ToInt16(fila["estado"]);
            registro.licencia = (tipoLicencia)Convert.ToInt16(fila["licencia"]);
            registro.numLicencias = Convert.ToInt32(fila["numLicencias"]);
            registro.fechaLicencia = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaLicencia"]);
            registro.referencia = fila["referencia"].ToString();
            registro.icodcli = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            registro.demo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila["demo"]);
            registro.usarUltimaVersion = Convert.ToInt16(fila["usarUltimaVersion"]);

            return registro;
        }

        /// <summary>
        /// Returns the company only when exactly one row has this id. In every other case it
        /// returns null.
        /// </summary>
        public static global::Cloud.Entidades.empresas buscarEmpresa(int id)
        {
            string consulta = "SELECT id,nombre,correo,colectivo,ticket,telefono,fechaRegistro,estado,licencia,numLicencias,fechaLicencia,referencia,icodcli,demo,usarUltimaVersion FROM empresas WHERE id = @id";

            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "id", Value: id));

            DataTable dtEmpresa = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: consulta,
                Parametros: listaParametros);
            if (dtEmpresa.Rows.Count == 1)
                return parsearEmpresa(dtEmpresa.Rows[0]);
            else
                return null;
        }

        /// <summary>
        /// Returns null at once for a null or empty address. When two or more rows share the
        /// address, it also returns null, because only a single match is accepted.
        /// </summary>
        public static global::Cloud.Entidades.empresas buscarEmpresa(string correo)
        {
            if (string.IsNullOrEmpty(correo))
                return null;
            string consulta = "SELECT id,nombre,correo,colectivo,ticket,telefono,fechaRegistro,estado,licencia,numLicencias,fechaLicencia,referencia,icodcli,demo,usarUltimaVersion FROM empresas WHERE correo = @correo";

            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "correo", Value: correo));

            DataTable dtEmpresa = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: consulta,
                Parametros: listaParametros);
            if (dtEmpresa.Rows.Count == 1)
                return parsearEmpresa(dtEmpresa.Rows[0]);
            else
                return null;
        }

        public static List<global::Cloud.Entidades.empresas> obtenerEmpresas(estadoRegistro estado)
        {
            return obtenerEmpresas(estado, null);
        }

        /// <summary>
        /// filtroAdicional is appended verbatim after AND, so it must be a complete SQL condition
        /// on empresas columns, and it is not parameterised. A null or empty filter lists every
        /// company in the given state.
        /// </summary>
        public static List<global::Cloud.Entidades.empresas> obtenerEmpresas(estadoRegistro estado, string filtroAdicional)
        {
            List<global::Cloud.Entidades.empresas> resultado = new List<global::Cloud.Entidades.empresas>();
            string consulta = "SELECT id,nombre,correo,colectivo,ticket,telefono,fechaRegistro,estado,licencia,numLicencias,fechaLicencia,referencia,icodcli,demo,usarUltimaVersion FROM empresas WHERE estado = @estado";
            if (!string.IsNullOrEmpty(filtroAdicional))
                consulta += " AND " + filtroAdicional;

            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int16, Name: "estado", Value: estado));

            DataTable dtEmpresas = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: consulta,
                Parametros: listaParametros);
            foreach (DataRow fila in dtEmpresas.Rows)
            {
                resultado.Add(parsearEmpresa(fila));
            }
            return resultado;
        }

        /// <summary>
        /// Token checks run in a fixed order and the first match wins. Mobile tokens come before
        /// desktop ones, and chrome is tested before safari, so a user agent containing both words
        /// is reported as chrome.
        /// </summary>
        public static navegador detectarNavegador(HttpContext Context)
        {
            if (Context.Request.UserAgent.ToLower().Contains("iphone") ||
                Context.Request.UserAgent.ToLower().Contains("ipod"))
                return navegador.iphone;
            else if (Context.Request.UserAgent.ToLower().Contains("ipad"))
                return navegador.ipad;
            else if (Context.Request.UserAgent.ToLower().Contains("android"))
                return navegador.android;
            else if (Context.Request.UserAgent.ToLower().Contains("blackberry"))
                return navegador.blackberry;
            else if (Context.Request.UserAgent.ToLower().Contains("chrome"))
                return navegador.chrome;
            else if (Context.Request.UserAgent.ToLower().Contains("opera"))
                return navegador.opera;
            else if (Context.Request.UserAgent.ToLower().Contains("msie"))
                return navegador.msie;
            else if (Context.Request.UserAgent.ToLower().Contains("firefox"))
                return navegador.firefox;
            else if (Context.Request.UserAgent.ToLower().Contains("safari"))
                return navegador.safari;
            else
                return navegador.otros;
        }

        /// <summary>
        /// Activation sets estado to activa and replaces the ticket with an empty string. After
        /// that, the old ticket no longer matches the stored one.
        /// </summary>
        public static void activarCuenta(int id)
        {
            string consulta = "UPDATE empresas SET ticket = @ticket, estado = @estado WHERE id = @id";

            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "ticket", Value: ""));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "id", Value: id));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int16, Name: "estado", Value: (short)estadoRegistro.activa));
            int numReg = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: consulta,
                Parametros: listaParametros);
        }

        /// <summary>
        /// Filters on the address rather than the id, so every row that shares this address
        /// receives the same ticket.
        /// </summary>
        public static void nuevoTicket(string correo, string ticket)
        {
            string consulta = "UPDATE empresas SET ticket = @ticket WHERE correo = @correo";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "ticket", Value: ticket));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "correo", Value: correo));
            DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: consulta,
                Parametros: listaParametros);
        }

        /// <summary>
        /// Counts the company's enabled users that are not in client mode, by fetching their ids
        /// and counting the rows returned.
        /// </summary>
        public static int licenciasOcupadas(int idEmpresa)
        {
            string consulta = "SELECT id FROM usuarioscloud WHERE idEmpresa = @idEmpresa AND habilitado = 1 AND modoCliente = 0";

            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            DataTable dtUsuarios = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: consulta,
                Parametros: listaParametros);
            return dtUsuarios.Rows.Count;
        }

        /// <summary>
        /// True when at least one company row already uses this address, including rows in any
        /// state.
        /// </summary>
        public static bool existeCorreo(string direccion)
        {
            string sentencia = "SELECT id FROM empresas WHERE correo = @correo ";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "correo", Value: direccion));
            DataTable dtEmpresa = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
            return dtEmpresa.Rows.Count > 0;
        }

        /// <summary>
        /// Measures the mail directory and the documents directory on disk and overwrites both
        /// stored counters with the results. This resets any drift left by the incremental updates
        /// below.
        /// </summary>
        public static void recalcularTamañoOcupado(int idEmpresa)
        {
            string rutaCorreos = Configuracion.ObtenerConfiguracion.directorioMail(getNombreInstancia(idEmpresa));
            long tamCorreo = Conversores.Ficheros.calcularTamañoDirectorio(rutaCorreos);
            string rutaDocumentos = Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(getNombreInstancia(idEmpresa), 1);
            long tamPlanJuridico = Conversores.Ficheros.calcularTamañoDirectorio(rutaDocumentos);

            string sentencia = "UPDATE empresas SET docSize = @docSize, mailSize = @mailSize WHERE id = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int64, Name: "docSize", Value: tamPlanJuridico));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int64, Name: "mailSize", Value: tamCorreo));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);

        }

        /// <summary>
        /// Adds a signed difference to the stored mail size inside the database, so a negative
        /// value shrinks it. For example, a stored 5000 with diferencia -1200 becomes 3800.
        /// </summary>
        public static void modificarTamañoOcupadoCorreos(int idEmpresa, long diferencia)
        {
            string sentencia = "UPDATE empresas SET mailSize = mailSize + @diferencia WHERE id = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int64, Name: "diferencia", Value: diferencia));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
        }

        /// <summary>
        /// Same signed adjustment as the mail version, applied to docSize. recalcularTamañoOcupado
        /// later overwrites whatever these increments have built up.
        /// </summary>
        public static void modificarTamañoOcupadoDocumentos(int idEmpresa, long diferencia)
        {
            string sentencia = "UPDATE empresas SET docSize = docSize + @diferencia WHERE id = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int64, Name: "diferencia", Value: diferencia));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
        }

        /// <summary>
        /// Returns the stored counter as it is. Convert.ToInt64 turns a null object into 0.
        /// </summary>
        public static long obtenerTamañoOcupadoDocumentos(int idEmpresa)
        {
            string sentencia = "SELECT docSize FROM empresas WHERE id = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            object resultado = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
            return Convert.ToInt64(resultado);
        }

        public static long obtenerTamañoOcupadoMail(int idEmpresa)
        {
            string sentencia = "SELECT mailSize FROM empresas WHERE id = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            object resultado = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
            return Convert.ToInt64(resultado);
        }

        /// <summary>
        /// sys.master_files reports size in 8 KB pages, so the sum is multiplied by 8192 to give
        /// bytes. With ESCAPE '.', the sequence "._" matches a literal underscore. For company 42,
        /// the pattern "42._%" matches "42_x" but not "420_x".
        /// </summary>
        public static long obtenerTamañoOcupadoBD(int idEmpresa)
        {
            string sentencia = "SELECT CAST(SUM(size) AS BIGINT) FROM sys.master_files WHERE DB_NAME(database_id) LIKE @patron ESCAPE '.'";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "patron", Value: idEmpresa + "._%"));
            object resultado = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
            return Convert.ToInt64(resultado) * 8192;
        }


        /// <summary>
        /// Works in pages: mail plus document size is divided by 8192 and added to the database
        /// pages, then the total is multiplied by 8192. With integer columns the division
        /// truncates. For example, 10000 bytes and 100 pages give (1 + 100) * 8192 = 827392.
        /// </summary>
        public static long obtenerTamañoOcupadoTotal(int idEmpresa)
        {
            string sentencia = "SELECT (SELECT (mailSize + docSize)/8192 FROM empresas WHERE id = @idEmpresa) + (SELECT CAST(SUM(size) AS BIGINT) FROM sys.master_files WHERE DB_NAME(database_id) LIKE @patron ESCAPE '.') ";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.String, Name: "patron", Value: idEmpresa + "._%"));
            object resultado = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
            return Convert.ToInt64(resultado) * 8192;
        }


        /// <summary>
        /// Returns sizeLimit unchanged, with no unit conversion, unlike the database sizes above.
        /// </summary>
        public static long obtenerTamañoMaximo(int idEmpresa)
        {
            string sentencia = "SELECT sizeLimit FROM empresas WHERE id = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            object resultado = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);
            return Convert.ToInt64(resultado);
        }

        /// <summary>
        /// Recursive copy: each subdirectory is created under the target and filled before the
        /// current folder's files are copied. FileInfo.CopyTo is called without overwrite, so a
        /// file that already exists in the target throws.
        /// </summary>
        private static void CopiarDirectorioPlantillas(DirectoryInfo source, DirectoryInfo target)
        {
            foreach (DirectoryInfo dir in source.GetDirectories())
            {
                CopiarDirectorioPlantillas(dir, target.CreateSubdirectory(dir.Name));
            }
            foreach (FileInfo file in source.GetFiles())
            {
                file.CopyTo(Path.Combine(target.FullName, file.Name));
            }

        }

        /// <summary>
        /// Counts access rows whose joined user has this company id. Accesses with no matching user
        /// do not pass the filter.
        /// </summary>
        public static int numeroAccesos(int idEmpresa)
        {
            string sentencia = "SELECT COUNT(*) from accesos a left join usuarioscloud u on a.idUsuario = u.id where idEmpresa = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));

            object res = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);

            return Convert.ToInt32(res);
        }

        /// <summary>
        /// Returns the latest access date among this company's users, converted with
        /// Convert.ToDateTime.
        /// </summary>
        public static DateTime ultimoAcceso(int idEmpresa)
        {
            string sentencia = "SELECT max(fecha) from accesos a left join usuarioscloud u on a.idUsuario = u.id where idEmpresa = @idEmpresa";
            List<DAOs.Factorias.Parametro> listaParametros = new List<DAOs.Factorias.Parametro>();
            listaParametros.Add(new DAOs.Factorias.Parametro(DbType: DbType.Int32, Name: "idEmpresa", Value: idEmpresa));
            object res = DAOs.Factorias.FactoriaConexionSqlServer.ejecutarConsultaValorUnico(
                cadenaConexion: ConfiguracionCloud.CadenaConexion,
                consulta: sentencia,
                Parametros: listaParametros);

            return Convert.ToDateTime(res);
        }

        /// <summary>
        /// Picks the template folder for a sector. With colectivo "Clinicas" it uses
        /// "RegistroClinicas" if that folder exists; otherwise, and for an empty sector, it falls
        /// back to "Registro".
        /// </summary>
        private static string origenFicheros(string colectivo)
        {
            string rutaDef = Configuracion.ObtenerConfiguracion.directorioBasesIni() + @"Registro";
            string rutaOrigen = rutaDef + "_" + colectivo;
            // Si se identifica el colectivo y existe una ruta con el nombre del colectivo de origen se usa esa
            if (string.IsNullOrEmpty(colectivo) || !Directory.Exists(rutaOrigen))
                return rutaDef;
            else
                return rutaOrigen;
        }

        /// <summary>
        /// Copies the sector's template files into the company's documents folder, which is named
        /// with the same "id_" prefix as getNombreInstancia. When the source folder is missing, it
        /// logs the problem and copies nothing.
        /// </summary>
        public static void crearFicherosDefecto(int idEmpresa, string colectivo)
        {
            string rutaOrigen = origenFicheros(colectivo);
            string rutaDestino = Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(idEmpresa + "_");

            DirectoryInfo source = new DirectoryInfo(rutaOrigen);
            DirectoryInfo target = new DirectoryInfo(rutaDestino);

            if (!source.Exists)
            {
                Logs.LogManager.RecordError(string.Format("Activación de empresa {0}. No se han podido recuperar los ficheros por defecto de BasesIni", idEmpresa));
                return;
            }

            CopiarDirectorioPlantillas(source, target);
        }

        /// <summary>
        /// Matching ignores case. Only "clinicas" gets the clinic-specific one plan, and every
        /// other sector, including sectors with their own blocks in tipoLicencia, gets the generic
        /// one plan.
        /// </summary>
        public static tipoLicencia asignarLicencia(string colectivo)
        {
            colectivo = colectivo.ToLower();
            switch (colectivo)
            {
                
                case "clinicas":
                    return tipoLicencia.one_clinicas;
                default:
                    return tipoLicencia.one;
            }
        }
    }
}
