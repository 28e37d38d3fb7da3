/*
 * Holds the cloud document service configuration for one instance, drawn from three sources.
 * ServicioDocsCloudCfg reads and writes switches, dates, intervals and timeouts as registry values
 * below a root key. It loads each one on first access and caches it in a field with a null or -1
 * sentinel. It swallows write errors, so a cached value changes only when its write succeeds.
 * ConfiguracionCloudBase keeps per-instance settings rows through ServicioComun in section
 * CONFIG_SECCION, cached until a write or removal clears them, plus the synchronized folder path
 * in the registry, and leaves drive-specific path resolution and test-file creation to subclasses.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Modelo.Configuracion;
using Modelo.Logs;

namespace Modelo.OneDrive
{
    /// <summary>
    /// Registry-backed options for backup, cleanup, cloud deletion and timeouts, rooted at the key
    /// passed to the constructor.
    /// </summary>
    public class ServicioDocsCloudCfg
    {
        private const int TIMEOUT_DEFECTO_CADUCIDAD_MS = 30000;
        public const int TIMEOUT_DEFECTO_SVC_MS = 30000;
        private const int INTERVALO_LIMPIEZA_DEFECTO_DIAS = 15;
        private const int CADUCIDAD_FICHERO_DEFECTO = 12;
        private const bool BACKUP_DEFECTO = true;
        private const bool LIMPIEZA_DEFECTO = true;
        private const bool ELIMINAR_DEFECTO = true;

        public const string SETTINGS_TIMEOUT_RLOAD = "TIMEOUT_REFRESCO_MS";

        private const string FDR_BACKUP = "\\Backup";
        private const string FDR_LIMPIEZA = "\\Limpieza";
        private const string FDR_PLANT = "\\Plantillas";

        /// <summary>
        /// Key strings are paths relative to the root; FormatearClavesRegistro splits each into a
        /// subkey and a value name.
        /// </summary>
        public static string REG_CONF_TIMEOUT_SVC => "\\TimeoutS";

        public static string REG_CONF_BACKUP => $"{FDR_BACKUP}\\Activo";
        public static string REG_CONF_ELIMINAR_NUBE => $"\\EliminarOneDrive";
        public static string REG_CONF_CADUCIDAD_FICHERO => $"{FDR_BACKUP}\\TimeoutCaducidadMS";
        public static string REG_CONF_DESCARGA_DOCPLANT => $"{FDR_BACKUP}{FDR_PLANT}\\UltimaFecha";
        public static string REG_CONF_BACKUP_LIMPIEZA => $"{FDR_BACKUP}{FDR_LIMPIEZA}\\Activo";
        public static string REG_CONF_BACKUP_LIMPIEZA_FECHA => $"{FDR_BACKUP}{FDR_LIMPIEZA}\\UltimaFecha";
        public static string REG_CONF_BACKUP_LIMPIEZA_ITVL_DIAS => $"{FDR_BACKUP}{FDR_LIMPIEZA}\\IntervaloDias";

        private DateTime? _FechaActuPlantillas = null;
        private DateTime? _FechaLimpiezaBackup = null;

        private bool? _RealizarBackupFicheros = null;
        private bool? _RealizarLimpiezaBackup = null;

        /// <summary>
        /// -1 marks "not loaded yet" for the int fields, as null does for the nullable ones.
        /// </summary>
        private int _IntervaloLimpiezaBackup = -1;

        private int _TimeOutServicio = -1;
        private int _TiempoCaducidadFichero = -1;

        private bool? _EliminarFicherosOneDrive = null;

        private string _claveRaiz;

        public ServicioDocsCloudCfg(string regRoot)
        {
            _claveRaiz = regRoot;
        }

        /// <summary>
        /// When the key has a backslash other than a single leading one, the part before the last
        /// backslash is appended to the root and the last non-blank segment becomes the value name:
        /// "\Backup\Limpieza\Activo" yields root + "\Backup\Limpieza" and "Activo". A key like
        /// "\TimeoutS" comes back unchanged beside the bare root.
        /// </summary>
        private Tuple<string, string> FormatearClavesRegistro(string clave)
        {
            string cRoot = _claveRaiz;
            if (clave.Contains("\\") && clave.LastIndexOf("\\") != 0)
            {
                cRoot = _claveRaiz + clave.Substring(0, clave.LastIndexOf("\\"));
                clave = ((string[])clave.Split('\\')).Where(x => !string.IsNullOrWhiteSpace(x)).Last();
            }

            return new Tuple<string, string>(cRoot, clave);
        }

        /// <summary>
        /// Values are stored as text through interpolation, so null becomes an empty string and
        /// booleans become "True" or "False".
        /// </summary>
        protected void SetPropReg(string key, object value)
        {
            Tuple<string, string> tupleClaves = FormatearClavesRegistro(key);
            Registro.modificarClave(tupleClaves.Item1, tupleClaves.Item2, $"{value}");
        }

        protected T GetPropReg<T>(string key)
        {
            Tuple<string, string> tupleClaves = FormatearClavesRegistro(key);
            // default(T) is the fallback passed to Registro.leerClave, which is null for the
            // nullable types the properties use.
            return Registro.leerClave<T>(tupleClaves.Item1, tupleClaves.Item2, default(T));
        }

        public DateTime? FechaActuPlantillas
        {
            get
            {
                // Only a parsed date is cached, so while the value is missing or unparseable the
                // registry is read again on every access.
                if (!_FechaActuPlantillas.HasValue)
                {
                    // Parsed with DateTime.TryParse under the current culture, while the setter
                    // writes dd/MM/yyyy HH:mm:ss.
                    if (DateTime.TryParse(GetPropReg<string>(REG_CONF_DESCARGA_DOCPLANT), out DateTime fechaPlantillas))
                        _FechaActuPlantillas = fechaPlantillas;
                    else _FechaActuPlantillas = null;
                }

                return _FechaActuPlantillas;
            }

            set
            {
                DateTime? valV = value, strFechaPlant = _FechaActuPlantillas;
                // Compares with the cached field rather than the getter, so setting null before
                // the value was ever loaded writes nothing.
                if (valV != strFechaPlant)
                {
                    try
                    {
                        SetPropReg(REG_CONF_DESCARGA_DOCPLANT, value?.ToString("dd/MM/yyyy HH:mm:ss"));
                        _FechaActuPlantillas = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        public DateTime? FechaLimpiezaBackup
        {
            get
            {
                if (!_FechaLimpiezaBackup.HasValue)
                {
                    // Same caching, parsing and format rules as FechaActuPlantillas.
                    if (DateTime.TryParse(GetPropReg<string>(REG_CONF_BACKUP_LIMPIEZA_FECHA), out DateTime fechaLimpieza))
                        _FechaLimpiezaBackup = fechaLimpieza;
                    else _FechaLimpiezaBackup = null;
                }

                return _FechaLimpiezaBackup;
            }

            set
            {
                DateTime? valV = value, strFechaLimp = _FechaLimpiezaBackup;
                if (valV != strFechaLimp)
                {
                    try
                    {
                        SetPropReg(REG_CONF_BACKUP_LIMPIEZA_FECHA, value?.ToString("dd/MM/yyyy HH:mm:ss"));
                        _FechaLimpiezaBackup = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        public bool RealizarBackupFicheros
        {
            get
            {
                if (!_RealizarBackupFicheros.HasValue)
                {
                    bool? b = GetPropReg<bool?>(REG_CONF_BACKUP);
                    // Always false outside the desktop build (esEscritorio), whatever the registry
                    // holds; otherwise the stored value, or true when none. The result is cached
                    // once.
                    _RealizarBackupFicheros = ObtenerConfiguracion.esEscritorio && (b ?? BACKUP_DEFECTO);
                }

                return _RealizarBackupFicheros.Value;
            }

            set
            {
                bool valV = value;
                if (_RealizarBackupFicheros != valV)
                {
                    try
                    {
                        SetPropReg(REG_CONF_BACKUP, $"{value}");
                        _RealizarBackupFicheros = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        public bool RealizarLimpiezaBackup
        {
            get
            {
                if (!_RealizarLimpiezaBackup.HasValue)
                {
                    bool? r = GetPropReg<bool?>(REG_CONF_BACKUP_LIMPIEZA);
                    // A missing value defaults to true.
                    _RealizarLimpiezaBackup = r.HasValue ? r : LIMPIEZA_DEFECTO;
                }

                return _RealizarLimpiezaBackup.Value;
            }

            set
            {
                bool valV = value;
                if (_RealizarLimpiezaBackup != valV)
                {
                    try
                    {
                        SetPropReg(REG_CONF_BACKUP_LIMPIEZA, $"{value}");
                        _RealizarLimpiezaBackup = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        public int IntervaloLimpiezaBackup
        {
            get
            {
                // A stored value is cached even when it is zero; only a negative one makes the
                // next access read the registry again.
                if (_IntervaloLimpiezaBackup < 0)
                {
                    int? iVal = GetPropReg<int?>(REG_CONF_BACKUP_LIMPIEZA_ITVL_DIAS);
                    _IntervaloLimpiezaBackup = iVal.HasValue ? iVal.Value : INTERVALO_LIMPIEZA_DEFECTO_DIAS;
                }
                return _IntervaloLimpiezaBackup;
            }

            set
            {
                // Values of zero or less are ignored, as in the other integer setters.
                if (value > 0 && value != _IntervaloLimpiezaBackup)
                {
                    try
                    {
                        SetPropReg(REG_CONF_BACKUP_LIMPIEZA_ITVL_DIAS, $"{value}");
                        _IntervaloLimpiezaBackup = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Twice the service timeout, 60000 ms with the default.
        /// </summary>
        public int TimeOutExtendido => TimeOutServicio * 2;

        public int TimeOutServicio
        {
            get
            {
                if (_TimeOutServicio < 0)
                {
                    int? iVal = GetPropReg<int?>(REG_CONF_TIMEOUT_SVC);
                    // Defaults to 30000 ms; Crear uses it as the wait for cloud downloads.
                    _TimeOutServicio = iVal.HasValue ? iVal.Value : TIMEOUT_DEFECTO_SVC_MS;
                }
                return _TimeOutServicio;
            }

            set
            {
                if (value > 0 && value != _TimeOutServicio)
                {
                    try
                    {
                        SetPropReg(REG_CONF_TIMEOUT_SVC, $"{value}");
                        _TimeOutServicio = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        public int TiempoCaducidadFichero
        {
            get
            {
                if (_TiempoCaducidadFichero < 0)
                {
                    int? iVal = GetPropReg<int?>(REG_CONF_CADUCIDAD_FICHERO);
                    // Defaults to 12 when the registry has no value.
                    _TiempoCaducidadFichero = iVal.HasValue ? iVal.Value : CADUCIDAD_FICHERO_DEFECTO;
                }
                return _TiempoCaducidadFichero;
            }

            set
            {
                if (value > 0 && value != _TiempoCaducidadFichero)
                {
                    try
                    {
                        SetPropReg(REG_CONF_CADUCIDAD_FICHERO, $"{value}");
                        _TiempoCaducidadFichero = value;
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Read from app settings on every access, never cached; a missing setting gives 30000, and
        /// a non-numeric one gives 0 because int.TryParse writes 0 to valor on failure.
        /// </summary>
        public int TimeOutCaducidad
        {
            get
            {
                if (string.IsNullOrEmpty(ConfigurationManager.AppSettings[SETTINGS_TIMEOUT_RLOAD])) return TIMEOUT_DEFECTO_CADUCIDAD_MS;

                int valor = TIMEOUT_DEFECTO_CADUCIDAD_MS;
                int.TryParse(ConfigurationManager.AppSettings[SETTINGS_TIMEOUT_RLOAD], out valor);

                return valor;
            }
        }

        public bool EliminarFicherosOneDrive
        {
            get
            {
                if (!_EliminarFicherosOneDrive.HasValue)
                {
                    bool? r = this.GetPropReg<bool?>(REG_CONF_ELIMINAR_NUBE);
                    // Defaults to true when nothing is stored.
                    _EliminarFicherosOneDrive = r.HasValue ? r : ELIMINAR_DEFECTO;
                }

                return _EliminarFicherosOneDrive.Value;
            }

            set
            {
                bool valV = value;
                if (_EliminarFicherosOneDrive != valV)
                {
                    try
                    {
                        SetPropReg(REG_CONF_ELIMINAR_NUBE, $"{value}");
                        _EliminarFicherosOneDrive = value;
                    }
                    catch
                    {

                    }
                }
            }
        }
    }

    /// <summary>
    /// Base for a cloud provider's configuration; subclasses supply the registry root, folder name,
    /// file prefix, settings section and path logic.
    /// </summary>
    public abstract class ConfiguracionCloudBase
    {
        /// <summary>
        /// Instance name; it scopes the settings rows and forms part of CarpetaMn.
        /// </summary>
        internal readonly string _instancia;

        private const string CONFIG_FICHERO = "FILESYNC";
        private const string CONFIG_CUENTA = "USER";
        public const string CONFIG_MUESTRAS = "MUESTRA_SIN_ADJ";

        private const string REG_K_FOLDER = "Folder";

        private const string CONFIG_EMPRESA = "IGNORAR_EMPRESAS";

        public const string CONFIGSECCIONTIPO = "DocCloud";
        public const string CONFIGIDENTIDADTIPO = "Tipo";

        private List<configuracion> _settings;
        private ServicioDocsCloudCfg _cfgSinc;

        public abstract string REG_ROOT { get; }
        public abstract string MN_FOLDER { get; }
        public abstract string MN_FILE_PREFIX { get; }
        public abstract string CONFIG_SECCION { get; }

        public abstract string GetRutaMN(string rutaDrive, bool ComprobarSiExiste = true);
        public abstract bool CrearFicheroTest(string ruta);

        /// <summary>
        /// IGNORAR_EMPRESAS holds a comma-separated list of excluded codes, and a non-numeric entry
        /// makes Convert.ToInt32 throw. Each row's icodprocu is kept when numeric, not excluded,
        /// and greater than 1 unless there is only one row: rows 1, 2, 3 with "3" excluded give
        /// [2], a single row 1 gives [1]. An empty result throws.
        /// </summary>
        public List<int> EmpresasVerificacion(string instancia)
        {
            List<int> empresasVerif = new List<int>();
            var cfgFiltroEmpresa = ServicioComun.buscarConfiguracion(instancia, CONFIG_SECCION, CONFIG_EMPRESA);
            List<int> empresasRechazadas = cfgFiltroEmpresa == null? null : cfgFiltroEmpresa.valor?.Split(',').Where(x => !string.IsNullOrWhiteSpace(x)).ToList().Select(x => Convert.ToInt32(x)).ToList();
                
            if (empresasRechazadas == null)
            {
                empresasRechazadas = new List<int>();
            }

            var empresasLiquidacion = ServicioComun.obtenerEmpresas(instancia);
            foreach (System.Data.DataRow e in empresasLiquidacion.Rows)
            {
                int iEmp;
                if (int.TryParse($"{e["icodprocu"]}", out iEmp) && !empresasRechazadas.Contains(iEmp) && (iEmp > 1 || empresasLiquidacion.Rows.Count == 1)) empresasVerif.Add(iEmp);
            }

            if (empresasVerif.Count == 0) throw new Exception("No hay empresas disponibles para verificar OneDrive");
            return empresasVerif;
        }

        protected ConfiguracionCloudBase(string instancia)
        {
            _instancia = instancia;
        }

        public List<configuracion> Settings
        {
            get
            {
                // A null result is not cached, so the lookup is retried on the next access while
                // an empty list is returned meanwhile.
                if (_settings == null) _settings = ServicioComun.obtenerConfiguracion(_instancia, CONFIG_SECCION);
                return _settings ?? new List<configuracion>();
            }
        }

        public ServicioDocsCloudCfg CfgSinc
        {
            get
            {
                if (_cfgSinc == null) _cfgSinc = new ServicioDocsCloudCfg(REG_ROOT);
                return _cfgSinc;
            }
        }

        /// <summary>
        /// Underscores are stripped from the instance: instance "A_B" gives MN_FOLDER + "_AB".
        /// </summary>
        public string CarpetaMn => $"{MN_FOLDER}_{_instancia.Replace("_", "")}";

        public string CarpetaTemp => "_tmp";

        private void ReiniciarCacheSettings()
        {
            _settings = null;
        }

        protected configuracion Prop(string key)
        {
            return Settings.FirstOrDefault(x => x.identidad == key);
        }

        /// <summary>
        /// Writes to this instance and drops the cache so the next Prop sees the new value; the
        /// public overload alone does not clear it.
        /// </summary>
        protected void SetProp(string clave, string valor)
        {
            SetProp(_instancia, clave, valor);
            ReiniciarCacheSettings();
        }

        protected void PropRemove(string clave)
        {
            ServicioComun.eliminarConfiguracion(_instancia, CONFIG_SECCION, clave);
            ReiniciarCacheSettings();
        }

        /// <summary>
        /// Writes a row for any instance under this provider's section and returns the row it sent.
        /// </summary>
        public configuracion SetProp(string instancia, string clave, string valor)
        {
            configuracion config = new configuracion();
            config.seccion = CONFIG_SECCION;
            config.identidad = clave;
            config.valor = valor;

            ServicioComun.actualizarConfiguracion(instancia, config);
            return config;
        }

        public configuracion SetTipoConfiguracion(TipoConfiguracionDocCloud valor)
        {
            // The type is saved as its integer value in the shared DocCloud section, not in
            // CONFIG_SECCION.
            configuracion config = new configuracion { seccion = CONFIGSECCIONTIPO, identidad = CONFIGIDENTIDADTIPO, valor = ((int)valor).ToString() };
            ServicioComun.actualizarConfiguracion(_instancia, config);
            return config;
        }
        public bool TipoConfiguracionGuardado()
        {
            // Para que el cfg se quede guardado, tiene que tener el flag.
            var cfg = ServicioComun.buscarConfiguracion(_instancia, CONFIGSECCIONTIPO, CONFIGIDENTIDADTIPO);
            // Only the presence of the row counts, not its value.
            return cfg != null;
        }

        public string getFicheroTest()
        {
            return Prop(CONFIG_FICHERO)?.valor;
        }

        public string generarGuidFichero()
        {
            // Unique test-file name: MN_FILE_PREFIX followed by a new GUID.
            return $"{MN_FILE_PREFIX}{Guid.NewGuid().ToString()}";
        }

        public void setFicheroTest(string filename)
        {
            SetProp(CONFIG_FICHERO, filename);
        }

        public void setUserMail(string email)
        {
            SetProp(CONFIG_CUENTA, email);
        }

        public string getUserMail()
        {
            return Prop(CONFIG_CUENTA)?.valor;
        }

        /// <summary>
        /// Polls for the test file in the folder resolved by GetRutaMN, with up to five one-second
        /// waits and one last check, so it can block about five seconds.
        /// </summary>
        public bool ValidarFicheroTest(string raizDrive, string filename)
        {
            int tries = 0;
            string rutaMn = GetRutaMN(raizDrive);

            if (string.IsNullOrEmpty(rutaMn)) return false;
            while (tries < 5 && !File.Exists(Path.Combine(rutaMn, filename)))
            {
                tries++;
                System.Threading.Thread.Sleep(1000);
            }

            return File.Exists(Path.Combine(rutaMn, filename));
        }

        /// <summary>
        /// "1" in MUESTRA_SIN_ADJ skips the check; otherwise &amp;= still evaluates every company
        /// after one fails, so each failing company logs its own entry.
        /// </summary>
        public bool ValidarArchivos(string raizDrive)
        {
            string muestrasSinAdjuntos =  ServicioComun.obtenerConfiguracion<string>(_instancia, CONFIG_SECCION, CONFIG_MUESTRAS);
            if (muestrasSinAdjuntos == "1") return true;

            bool validacion = true;
            foreach (int empresa in EmpresasVerificacion(_instancia))
                validacion &= ValidarArchivos(raizDrive, empresa);

            return validacion;
        }

        /// <summary>
        /// True as soon as one recent attachment exists under rutaMN\Usu{empresa}, and also true
        /// when the company has no recent attachments; otherwise it logs the message followed by
        /// every missing path and returns false.
        /// </summary>
        private bool ValidarArchivos(string raizDrive, int empresa)
        {
            string msg = "";
            var archivos = ServicioAdjuntos.ObtenerRutaAdjuntosRecientes(_instancia, empresa);
            var rutaMN = GetRutaMN(raizDrive);

            string errMSG = "";
            foreach (string rutaArchivo in archivos)
            {
                string rutaAdj = Path.Combine(rutaMN + $"\\Usu{empresa}", rutaArchivo);
                if (File.Exists(rutaAdj)) return true;
                if (!File.Exists(rutaAdj))
                {
                    msg = $"No se ha podido verificar la carpeta de OneDrive. Ningún adjunto se encuentra en la ruta \"{rutaMN}\".";                    
                    errMSG += Environment.NewLine + rutaAdj;
                }
            }

            bool isValid = string.IsNullOrEmpty(msg);
            if (!isValid) LogManager.RecordMessage(msg + errMSG);

            return isValid;
        }

        /// <summary>
        /// True only when the folder resolves, a test-file name is stored and that file exists in
        /// the folder.
        /// </summary>
        public bool VerificarConfiguracion()
        {
            string pathCarpeta = GetRutaCarpeta(false);
            if (!string.IsNullOrEmpty(pathCarpeta))
            {
                string checkFile = Prop(CONFIG_FICHERO)?.valor;
                if (!string.IsNullOrEmpty(checkFile))
                    return File.Exists(Path.Combine(pathCarpeta, checkFile));
            }

            return false;
        }

        /// <summary>
        /// Stores the folder only when it exists locally, returning false otherwise.
        /// </summary>
        public bool SetCarpeta(string srcOneDrive)
        {
            if (Directory.Exists(srcOneDrive))
            {
                Registro.modificarClave(REG_ROOT, REG_K_FOLDER, srcOneDrive);
                GetRutaCarpeta(false);
                return true;
            }

            return false;
        }

        public string GetRutaCarpeta(bool raizDrive = false)
        {
            // In API mode the path comes from the OneDrive directory plus CarpetaMn; otherwise it
            // is the folder SetCarpeta saved in the registry. With raizDrive it is returned as is;
            // otherwise GetRutaMN maps it.
            string pathCarpeta = ObtenerConfiguracion.ApiOneDrive ? Path.Combine(ConfiguracionOneDrive.DirectorioCarpetaOneDrive, CarpetaMn) : Registro.leerClave(REG_ROOT, REG_K_FOLDER); 
            if (raizDrive) return pathCarpeta;
            else return GetRutaMN(pathCarpeta);
        }

        /// <summary>
        /// The stored user mail and the other settings rows are left in place.
        /// </summary>
        public void Resetear()
        { // elimina la configuracion y borra la clave de registro
            PropRemove(CONFIG_FICHERO);
            Registro.eliminarClave(REG_ROOT, REG_K_FOLDER);
        }
    }
}
