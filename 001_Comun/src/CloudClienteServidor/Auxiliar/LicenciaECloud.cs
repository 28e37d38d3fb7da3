/*
 * Limits which processes, modules and client types the current licence mode may use, but only when
 * the cloud client–server configuration is active. A singleton for each mode looks up its
 * DatosLicencia in a static table. Modes not listed in the table get no data, and every check then
 * returns true. Process checks always accept a fixed list of basic processes, then match the
 * process name against the licence's list.
 */
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using tipoCliente = Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente;

namespace Comun.CloudClienteServidor.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public class LicenciaECloud
    {
        #region Constantes
        public const string MSG_ERROR = "Esta característica no está disponible en tu licencia actual.";
        public const string PR_CORREO = "Correo";
        /// <summary>
        /// Patterns flagged with a true *_REGEXP constant are matched as unanchored regular
        /// expressions. The others are compared as whole names, ignoring case.
        /// </summary>
        public const string PR_GESTOR = "GestorConsultas\\w*";
        public const bool PR_GESTOR_REGEXP = true;
        public const string PR_CONFIG_ONEDRIVE = "ConfigOneDrive\\w*";
        public const bool PR_CONFIG_ONEDRIVE_REGEXP = true;
        public const string PR_CONFIG_CONFIGGENERALES = "ConfigGenerales\\w*";
        public const bool PR_CONFIG_CONFIGGENERALES_REGEXP = true;
        public const string PR_WELLETO = "WelleTo";
        public const bool PR_WELLETO_REGEXP = false;
        #endregion
        #region Propiedades
        public ObtenerConfiguracion.modalidad Modalidad { get; internal set; }
        public static LicenciaECloud _instance;
        public bool SoloActuacionesPropias => Modalidad == ObtenerConfiguracion.modalidad.SUPERVISOR_COMERCIAL;
        /// <summary>
        /// A value of -1 means it has not been resolved yet. It stays -1, and is looked up again on
        /// the next read, while there is no operator with a non-negative CodOpe.
        /// </summary>
        int _codTrabajador = -1;
        public int CodTrabajador
        {
            get
            {
                if (_codTrabajador < 0)
                {
                    if ((AppContext.AppContext.operador?.CodOpe ?? -1) < 0)
                        _codTrabajador = -1;
                    else
                        _codTrabajador = ServicioClientes.buscarIcodcliTrabajadorPorSubUsuario(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, AppContext.AppContext.Codusu);
                }
                return _codTrabajador;
            }
        }
        private DatosLicencia _datos = null;

        private DatosLicencia Licencia
        {
            get
            {
                // Loaded only once, and only if the configuration flag is on and the mode has an
                // entry. Loading resets CodTrabajador so that it is resolved again.
                if (_datos == null
                    && ObtenerConfiguracion.CloudClienteServidor
                    && DatosLicencia._datosLicencia.ContainsKey(Modalidad))
                {
                    _codTrabajador = -1;
                    _datos = DatosLicencia._datosLicencia[Modalidad];
                }
                return _datos;
            }
        }

        public class DatosLicencia
        {
            public bool Inclusiva { get; set; } = true;
            internal List<ProcesoLicencia> Procesos = new List<ProcesoLicencia>();
            internal List<ModulosControl> Modulos = new List<ModulosControl>();
            /// <summary>
            /// The only entry, the SUPERVISOR_COMERCIAL mode, is inclusive with an empty module
            /// list, so ComprobarModulo returns false for every module in that mode.
            /// </summary>
            internal static readonly Dictionary<ObtenerConfiguracion.modalidad, DatosLicencia> _datosLicencia
                = new Dictionary<ObtenerConfiguracion.modalidad, DatosLicencia> {
                { ObtenerConfiguracion.modalidad.SUPERVISOR_COMERCIAL,new DatosLicencia(){
                    Inclusiva = true,
                    Procesos = new List<ProcesoLicencia>(){
                        new ProcesoLicencia(){
                            nombre = PR_GESTOR,
                            regExp = PR_GESTOR_REGEXP
                        }
                    },
                    // GRC and ESCRITURAS are another version's modules; this version has neither.
                    Modulos = new List<ModulosControl>()
                }}
            };
            #region Excepciones
            #region ConfiguracionOneDrive
            /// <summary>
            /// Processes accepted before the licence's own rules are checked, whatever the mode.
            /// </summary>
            internal static List<ProcesoLicencia> _exclusiones
                = new List<ProcesoLicencia>() {
                    new ProcesoLicencia(){
                        nombre = PR_CONFIG_ONEDRIVE,
                        regExp = PR_CONFIG_ONEDRIVE_REGEXP
                    },
                    new ProcesoLicencia(){
                        nombre = PR_CONFIG_CONFIGGENERALES,
                        regExp = PR_CONFIG_CONFIGGENERALES_REGEXP
                    },
                    new ProcesoLicencia(){
                        nombre = PR_WELLETO,
                        regExp = PR_WELLETO_REGEXP
                    }
                };
            #endregion
            public bool esModuloBasico(Process process)
                => _exclusiones.Any(p => ComprobarNombre(process.ProcessName, p.nombre, p.regExp));
            #endregion
            #region Comprobaciones de procesos y módulos
            // This version's client types map to modules as Modelo.Gestor.Extension maps them; a type with no
            // module gives -1 (the other version's NOMOSTRAR), which is never in Modulos.
            public ModulosControl TipoClienteToModulo(tipoCliente tipo)
                => ((ModulosControl)(-1)).TipoClienteToModulo(tipo);
            /// <summary>
            /// Maps the client type to a module, then applies the licence's module rule.
            /// </summary>
            public bool ComprobarTipoCliente(tipoCliente tipo)
                => ComprobarModulo(TipoClienteToModulo(tipo));
            public bool Comprobar(Process process)
            {
                if (esModuloBasico(process))
                    return true;

                //si no es una exclusion en una licencia inclusiva no se muestra
                //en caso contrario se comprueban todas las excepciones en busca de la proceso o expresion regular
                bool retorno = !Inclusiva;
                // For an inclusive licence a listed process is allowed and any other is refused. A
                // non-inclusive licence does the reverse.
                for (int i = 0; i < Procesos.Count; i++)
                {
                    var p = Procesos[i];
                    if (ComprobarNombre(process.ProcessName, p.nombre, p.regExp))
                        return Inclusiva;
                }

                return retorno;
            }
            /// <summary>
            /// The regular-expression branch matches anywhere in the name, so "GestorConsultasX"
            /// and "MiGestorConsultas" both match PR_GESTOR.
            /// </summary>
            bool ComprobarNombre(string p1, string pattern, bool regExp = false)
                => (regExp && Regex.Match(p1, pattern).Success) //si es una expresion regulas y el proceso coincide con la expression se comprueba
                    || (!regExp && p1.ToLower() == pattern.ToLower()); //si no es una expresion regular se comprueba que sea la misma cadena
            ProcesoLicencia GetProceso(string pattern, bool regExp = false)
                => (from ProcesoLicencia p in Procesos
                    where ComprobarNombre(p.nombre, pattern, regExp)
                    select p).FirstOrDefault();
            public bool ComprobarModulo(ModulosControl modulo)
            {
                //se comprueban los datos de la expresión regular del gestor de consultas
                //porque es única para el cliente
                ProcesoLicencia p1 = GetProceso(PR_GESTOR, true);
                // Without a gestor entry, an inclusive licence refuses every module and a
                // non-inclusive one allows every module.
                if (p1 == null)
                    return !Inclusiva;
                return Inclusiva && Modulos.Contains(modulo);
            }
            #endregion
        }

        public class ProcesoLicencia
        {
            public string nombre { get; set; }
            public bool regExp { get; set; } = false;
        }
        #endregion

        private LicenciaECloud(ObtenerConfiguracion.modalidad modalidad)
        {
            Modalidad = modalidad;
        }

        public static LicenciaECloud GetInstance(ObtenerConfiguracion.modalidad modalidad)
        {
            // Asking for a different mode replaces the shared instance, which drops the old
            // instance's cached licence data.
            if (_instance == null || modalidad != _instance.Modalidad)
                _instance = new LicenciaECloud(modalidad);
            return _instance;
        }

        /// <summary>
        /// When this is false, every check method returns true.
        /// </summary>
        public bool AplicarLicencia() => ObtenerConfiguracion.CloudClienteServidor && Licencia != null;

        public bool ComprobarProceso()
        {
            if (!AplicarLicencia())
                return true;

            Process process = Process.GetCurrentProcess();

            // Licencia is checked again here because AplicarLicencia already requires it to be
            // non-null.
            if (process != null && Licencia != null)
                return Licencia.Comprobar(process);
            return true;
        }

        public bool ComprobarModulo(ModulosControl modulo)
        {
            if (!AplicarLicencia())
                return true;
            return Licencia.ComprobarModulo(modulo);
        }
        public bool ComprobarTipoCliente(tipoCliente tipo)
        {
            if (!AplicarLicencia())
                return true;
            return Licencia.ComprobarTipoCliente(tipo);
        }
    }
}
