/*
 * Reads and writes the online appointment settings for one instance. Most values are properties of
 * the web configuration object loaded through ObtenerConfiguracion and are looked up by name
 * through reflection, with appSettings keys and constants as fallbacks. The company, client, user
 * list, allowed record types and company list are loaded on first use and kept in fields for the
 * object's lifetime. Writes change the in-memory configuration and, unless the object was built
 * with caching on, are also saved through ObtenerConfiguracion.cambiarParametro. The company
 * number is resolved first because the company configuration and the client lookup both depend on
 * it.
 */
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioClientes;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Modelo.Cita_Online
{
    public class ConfigCitaOnline
    {
        private const bool FORZAR_RECARGA = true;
        private const bool ACTIVO_DEFAULT = true;
        private const bool SIN_FICHA_DEFAULT = true;
        private const bool CORREO_DEFAULT = false;
        private const OrigenCita ORIGEN_DEFAULT = OrigenCita.Actuacion;
        private const int NUM_EMPRESA_DEFAULT = 1;
        private const string APP_SETTINGS_EMPRESA = "numEmpresaCitaOnline";
        private const string APP_SETTINGS_USUARIO = "usuariosCitaOnline";
        private const string CLIENTE_NOMBRE = "Cita Online";

        #region ATRIBUTOS

        private string _instancia;

        public bool? _mostrarCitaOnline = null;
        public clientes _cliente = null;
        public Dictionary<int, string> _empresas = null;

        private List<int> _subusus = null;
        private List<ServicioClientes.tipoCliente> _tiposDisponibles = null;
        
        /// <summary>
        /// When true, SetValor and SetCuenta change only the in-memory ConfWeb object and skip
        /// saving through cambiarParametro.
        /// </summary>
        private bool _cache;

        private config _configuracion;
        private confwelletoweb _confWeb;

        private Servicios.ServicioComun.ServicioComun SvcComun { get => Factorias.Servicios.ServicioComun; }
        private Servicios.ServicioClientes.ServicioClientes SvcClientes { get => Factorias.Servicios.ServicioClientes; }

        public ConfigCitaOnline(string instancia, bool cache = false)
        {
            _instancia = instancia;
            _cache = cache;
        }

        private config Config
        {
            get
            {
                // Loaded once for the company that EmpresaCitaOnline gives at first access; a
                // later change to the company number does not reload it.
                if (_configuracion == null)
                    _configuracion = SvcComun.obtenerConfiguracionEmpresa(_instancia, EmpresaCitaOnline);
                return _configuracion;
            }
        }
        private confwelletoweb ConfWeb
        {
            get
            {
                // A null instance is passed as an empty string; the object is fetched once and
                // reused by every reflective read and write below.
                if (_confWeb == null)
                    _confWeb = ObtenerConfiguracion.getConfiguracionWeb(_instancia ?? "");
                return _confWeb;
            }
        }


        #endregion

        #region ENUMERADOS

        public enum OrigenCita
        {
            Actuacion,
            Tarea
        }

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// Indica si el usuario tiene Cita Online Habilitada
        /// </summary>
        public bool Habilitar { get => MostrarCitaOnline; }

        /// <summary>
        /// Dirección de la web donde los clientes piden cita.
        /// </summary>
        public string URLCitaOnline { get => ConfWeb?.URLInicio; }

        public bool MostrarCitaOnline
        {
            get
            {
                // Looked up by name at run time; if ConfWeb has no such property or its value is
                // not a bool, the result is ACTIVO_DEFAULT, so online appointments count as
                // enabled.
                var valor = ConfWeb.GetType().GetProperty("activarCitaOnline")?.GetValue(ConfWeb);
                return valor is bool activo ? activo : ACTIVO_DEFAULT;
            }
            set => SetValor<bool>("activarCitaOnline", value);
        }

        public clientes Cliente
        {
            get
            {
                if (_cliente == null)
                {
                    // Looks for an existing Cliente-type record named "Cita Online" in the online
                    // appointment company; when none is found one is created with that name, and
                    // an id of zero or less raises an exception instead of caching a client.
                    _cliente = SvcClientes.buscarCliente(_instancia, EmpresaCitaOnline, new Dictionary<string, object>()
                                { { "snombrecli", CLIENTE_NOMBRE } }, new List<tipoCliente>() { tipoCliente.Cliente });

                    var tempCliente = new clientes() { snombrecli = CLIENTE_NOMBRE, tipobd = 0 };
                    if (_cliente == null)
                    {
                        tempCliente.icodcli = SvcClientes.crearCliente(_instancia, EmpresaCitaOnline, tempCliente);
                        if (tempCliente.icodcli > 0)
                            _cliente = tempCliente;
                        else
                            throw new Exception("No se ha podido recuperar al cliente de Cita Online");
                    }
                }
                return _cliente;
            }
        }

        public int EmpresaCitaOnline
        {
            get
            {
                var param = "empresaCitaOnline";
                // GetValor treats 0 as unset, so the order is: the stored value when positive,
                // then the numEmpresaCitaOnline appSettings key, then the key of the last entry of
                // Empresas. Example: stored 0 and appSettings "2" gives 2.
                int id = GetValor<int>(param) ?? -1;
                if (id <= 0)
                    id = GetValorAppSettings<int>(param, APP_SETTINGS_EMPRESA)
                            // Si no está configurada da la última posibilidad (es la última pq puede que el GetValor sea el numero de la empresa y no el codigo
                            ?? Empresas.Last().Key;
                return id;
            }
            set => SetValor<int>("empresaCitaOnline", value);
        }

        /// <summary>
        /// Usurios permitidos para Cita Online, se obtiene de AppSettings
        /// </summary>
        private List<int> UsuariosPermitidosAppSettings
        {
            get
            {
                // Expects a comma-separated list such as "3,7"; a missing key gives an empty list.
                var usuarios = ConfigurationManager.AppSettings[APP_SETTINGS_USUARIO];
                return StringToListSubusu(usuarios);
            }
        }

        /// <summary>
        /// Lista de Usuarios que veran en sus permisos la pestaña de Cita Online
        /// </summary>
        public List<int> SubUsus
        {
            get
            {
                // The ConfWeb property takes priority; the appSettings list is used only when that
                // property is missing or blank, and an empty result lets GestorCitaOnline accept
                // every active user.
                if (_subusus == null)
                {
                    var usuariosEnBd = "";
                    PropertyInfo prop = ConfWeb.GetType().GetProperty(APP_SETTINGS_USUARIO);
                    if (prop != null)
                    {
                        usuariosEnBd = prop.GetValue(_confWeb)?.ToString();
                        if (!string.IsNullOrWhiteSpace(usuariosEnBd))
                            _subusus = StringToListSubusu(usuariosEnBd);
                    }
                    if(_subusus == null)
                        _subusus = UsuariosPermitidosAppSettings;
                }
                return _subusus;
            }
            set
            {
                // Writes the comma-joined list, or null, straight into the in-memory ConfWeb
                // property without going through SetValor, so nothing is saved through
                // cambiarParametro here.
                PropertyInfo prop = ConfWeb.GetType().GetProperty(APP_SETTINGS_USUARIO);
                if (prop != null)
                    prop.SetValue(ConfWeb, value != null ? string.Join(",", value) : null);
            }
        }

        /// <summary>
        /// Desde dnde se da la cita online
        /// </summary>
        public OrigenCita Origen
        {
            get
            {
                // A stored 0 reads as unset and maps to ORIGEN_DEFAULT (Actuacion); a stored 1
                // gives Tarea.
                var origen = GetValor<int>("origenCitaOnline");
                if (origen != null)
                    return (OrigenCita)origen;
                return ORIGEN_DEFAULT;
            }
            set => SetValor<int>("origenCitaOnline", (int)value);
        }

        /// <summary>
        /// Indica si hay que enviar correo a la persona que acaba de concertar una cita online
        /// </summary>
        public bool EnviarCorreo
        {
            // A stored false reads as unset and falls to CORREO_DEFAULT, which is also false.
            get => GetValor<bool>("enviarCorreoCitaOnline") ?? CORREO_DEFAULT;
            set => SetValor<bool>("enviarCorreoCitaOnline", value);
        }

        /// <summary>
        /// Tipo de Ficha a crear
        /// </summary>
        public tipoCliente TipoFicha
        {
            get
            {
                tipoCliente tipo;

                var param = "tipoFichaCitaOnline";
                var valor = GetValor<int>(param);
                // A stored 0 counts as unset, so the value then comes from the legacy flag below.
                if (valor != null && Enum.TryParse(valor.ToString(), out tipo))
                    return tipo;
                else
                {
                    // Fallback order: the legacy crearClientePotencialCita flag gives Potencial
                    // when true, otherwise the first entry of TiposDisponibles, which is
                    // Potencial, Paciente, Alumno or, when none of those is switched on, Cliente.
                    var param2 = "crearClientePotencialCita";
                    var valor2 = GetValor<bool>(param2);
                    if(valor2 == true)
                        return tipoCliente.Potencial;
                    else
                        return TiposDisponibles[0];
                }
            }
            set
            {
                // Both keys are written so code reading the legacy flag agrees: it becomes true
                // for any type whose numeric value is at least that of Potencial.
                SetValor<int>("tipoFichaCitaOnline", (int)value);
                // Por retrocompatibilidad
                SetValor<bool>("crearClientePotencialCita", (int)value >= (int)tipoCliente.Potencial);
            }
        }

        /// <summary>
        /// indica si la cita se podrá dar sin que se le exijan los datos de ficha al usuario
        /// </summary>
        public bool PermitirCitaSinFicha
        {
            get => TipoFicha != tipoCliente.Todos;
        }

        /// <summary>
        /// Tipos de fichas permitidos para las citas online
        /// </summary>
        public List<tipoCliente> TiposDisponibles
        {
            get
            {
                if (_tiposDisponibles == null)
                {
                    var list = new List<tipoCliente>();
                    // Order matters because TipoFicha falls back to the first entry; Cliente is
                    // always added last, so the list is never empty.
                    if (Config.bverpotenciales)
                        list.Add(tipoCliente.Potencial);
                    if (Config.bverpaciente == 1)
                        list.Add(tipoCliente.Paciente);
                    if (Config.bveralumno == 1)
                        list.Add(tipoCliente.Alumno);
                    
                    list.Add(tipoCliente.Cliente);
                    _tiposDisponibles = list;
                }
                return _tiposDisponibles;
            }
        }

        /// <summary>
        /// Diccionario de Empresas <Codigo, Nombre>
        /// </summary>
        public Dictionary<int, string> Empresas
        {
            get
            {
                if (_empresas == null)
                {
                    var temp = new Dictionary<int, string>();
                    // Each row's icodprocu becomes the key and snombreprocu the value; rows whose
                    // code does not parse as an int are skipped, and a repeated code makes
                    // Dictionary.Add throw.
                    DataTable lista = Factorias.Servicios.ServicioComun.obtenerEmpresas(_instancia);
                    foreach (DataRow fila in lista.Rows)
                    {
                        int num = -1; // Valor por defecto en caso de contradictorio
                        if (int.TryParse(fila["icodprocu"]?.ToString(), out num))
                            temp.Add(num, fila["snombreprocu"]?.ToString());
                        _empresas = temp;
                    }
                }
                return _empresas;
            }
        }

        #endregion

        #region Métodos Auxiliares

        private List<int> StringToListSubusu(string sUsuarios)
        {
            int intx = -1;
            // Items are parsed one by one and anything unparsable, zero or negative is dropped:
            // "3,x,0,7" gives [3, 7]. A null or blank string gives an empty list.
            if (!string.IsNullOrWhiteSpace(sUsuarios))
                return sUsuarios.Split(',').Select(u => int.TryParse(u, out intx) ? intx : -1).Where(x => x > 0).ToList();
            else
                return new List<int>();
        }

        private T? GetValor<T>(string param) where T : struct
        {
            PropertyInfo prop = ConfWeb.GetType().GetProperty(param);
            if (prop != null)
            {
                var valor = prop.GetValue(_confWeb);
                // Returns null when the property is missing, holds another type, or equals
                // default(T); so a stored 0 or false cannot be told apart from an unset value, and
                // callers supply their own defaults.
                if (valor is T && !((T)valor).Equals(default(T)))
                    return (T?)valor;
            }
            return default(T?);
        }

        private T? GetValorAppSettings<T>(string param, string appSettings) where T : struct
        {
            if (!string.IsNullOrWhiteSpace(appSettings))
            {
                var ret = GetValorAppSettings(appSettings);
                if (ret != null)
                {
                    try
                    {
                        // Convert.ChangeType turns the text into T, e.g. "2" into 2 for int; text
                        // that does not convert, such as "abc", is caught and yields null.
                        return (T)Convert.ChangeType(ret, typeof(T));
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return default(T?);
        }

        private void SetValor<T>(string param, T valor) where T : struct
        {
            PropertyInfo prop = ConfWeb.GetType().GetProperty(param);
            if (prop != null)
            {
                var actual = (T?)prop.GetValue(_confWeb);
                // The write happens only when the value changes: a null or different current value
                // triggers it, an equal one does nothing. The value is saved in its string form.
                if (actual == null || !actual.GetValueOrDefault().Equals(valor))
                {
                    if (!_cache)
                        ObtenerConfiguracion.cambiarParametro(_instancia ?? "", param, valor + ""); // Siempre se actualizarán las properties a no ser que se seleccione cachear
                    // The in-memory copy is updated after the save so later reads through GetValor
                    // see the new value even when caching is on.
                    prop.SetValue(ConfWeb, valor);
                }
            }
        }


        /// <summary>
        /// Blank and whitespace-only entries come back as null so the generic overload treats them
        /// as missing.
        /// </summary>
        private string GetValorAppSettings(string appSettings)
        {
            var value = ConfigurationManager.AppSettings[appSettings];
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }
        internal void SetCuenta(int iCodOpe, int iLinea)
        {
            string param1 = "iCodOpeCuentaCitaOnline";
            string param2 = "iLineaCuentaCitaOnline";

            // Keeps the pair consistent: a negative operator code or line resets both to -1, e.g.
            // (5, -1) becomes (-1, -1), which GetCuenta reads as no account.
            if (iCodOpe < 0) iLinea = -1;
            if (iLinea < 0) iCodOpe = -1;

            SetValor<int>(param1, iCodOpe);
            SetValor<int>(param2, iLinea);

            // Unlike SetValor, which saves only changed values, this saves both parameters again
            // whenever caching is off.
            if (!_cache)
            {
                ObtenerConfiguracion.cambiarParametro(_instancia ?? "", param1, iCodOpe + "");
                ObtenerConfiguracion.cambiarParametro(_instancia ?? "", param2, iLinea + "");
            }
        }

        internal cuencorreo GetCuenta()
        {
            // Returns null only when both stored values are negative; otherwise it looks up the
            // mail account by operator code and line through the mail service.
            if (ConfWeb.iCodOpeCuentaCitaOnline < 0 && ConfWeb.iLineaCuentaCitaOnline < 0) return null;
            else return Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(_instancia, ConfWeb.iCodOpeCuentaCitaOnline, ConfWeb.iLineaCuentaCitaOnline);
        }

        #endregion
    }
}
