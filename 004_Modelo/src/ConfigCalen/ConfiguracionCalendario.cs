using Microsoft.Graph;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioComun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.ConfigCalen
{
    /// <summary>
    /// Holds one calendar configuration per instance, reached only through GetInstance because the
    /// constructor is private.
    /// </summary>
    public class ConfiguracionCalendario
    {
        #region variables estáticas

        #region Generales

        /// <summary>
        /// ApplicationId asignadas por Microsoft en el portal de desarrolladores para hotmail, outlook, live, etc.
        /// </summary>
        public const string MsaClientId = "YOUR_MSA_CLIENT_ID";
        public const string MsaReturnUrl = "urn:ietf:wg:oauth:2.0:oob";

        public const string CONFIG_SECCION = "OUTLOOK";
        public const string CONFIG_IDCALENDARIO = "IDCALENDARIO";
        private const string CONFIG_CUENTA = "USER";
        private const string CONFIG_EMPRESA = "IGNORAR_EMPRESAS";

        private const int EMPRESA_DEF = 2;

        //Parámetros de usuario
        private static Dictionary<string, ConfiguracionCalendario> _dict = new Dictionary<string, ConfiguracionCalendario>();
        /// <summary>
        /// A null instance is stored under the empty-string key, so null and "" share one entry;
        /// forzarRecarga replaces any cached entry.
        /// </summary>
        public static ConfiguracionCalendario GetInstance(string instancia, bool forzarRecarga = false)
        {
            if (instancia == null) instancia = string.Empty;

            // The Dictionary is static and unsynchronised, so concurrent calls can race on it.
            if (!_dict.ContainsKey(instancia) | forzarRecarga) _dict[instancia] = new ConfiguracionCalendario(instancia);

            return _dict[instancia];
        }

        /// <summary>
        /// Busca en la BBDD las empresas en las que pudiera ejecutarse una sincronización
        /// a partir del lado del programa, salvo que alguna esté en la lista de empresas a omitir.
        /// 
        /// En caso de no especificar manualmente la configuración de empresas se
        /// empezará por la empresa número 2 (excluyendo la "definición de programas")
        /// </summary>
        /// <returns>Lista de empresas a verificar</returns>
        public static List<int> EmpresasVerificacion(string instancia)
        {
            var retorno = new List<int>();

            // The exclusion list is a comma-separated list of company numbers; a missing setting
            // means no exclusions, and a non-numeric item makes Convert.ToInt32 throw.
            var listaExclusion =
                (Factorias.Servicios.ServicioComun.buscarConfiguracion(instancia, CONFIG_SECCION, CONFIG_EMPRESA)?.valor?.Split(',').Where(x => !string.IsNullOrWhiteSpace(x)).ToList().Select(x => Convert.ToInt32(x)).ToList() ?? new List<int>())
                ?? new List<int>();

            var dtEmpresas = Factorias.Servicios.ServicioComun.obtenerEmpresas(instancia);
            foreach (DataRow rwEmpresa in dtEmpresas.Rows)
            {
                int numEmpresa = -1;
                if (int.TryParse(rwEmpresa["icodprocu"] + "", out numEmpresa))
                    if (!listaExclusion.Contains(numEmpresa))
                        //Solo puede sincronizarse desde las empresas del programa
                        if (numEmpresa > 1 || dtEmpresas.Rows.Count == 1)
                            retorno.Add(numEmpresa);
            }

            // The caller always gets a non-empty list; an empty result is reported as an
            // exception.
            if (retorno.Count == 0)
                throw new Exception("No hay empresas disponibles para verificar el Calendario");

            return retorno;
        }

        #endregion
        #endregion

        //Parámetros de desarrollo
        string instancia = null;

        private ServicioComun servComun = Factorias.Servicios.ServicioComun;

        #region Configuracion general

        /// <summary>
        /// Constructor privado utilizado por el singleton
        /// </summary>
        /// <param name="instancia">Instancia del programa a crear</param>
        private ConfiguracionCalendario(string instancia)
        {
            this.instancia = instancia;
        }

        public bool existenSincPrevias(string idCalen, int numEmpresa)
        {
            return servComun.existeIdCalen(idCalen, instancia, numEmpresa);
        }


        /// <summary>
        /// Returns false instead of throwing when the calendar id cannot be obtained.
        /// </summary>
        public bool intentarGetIdeCalendario()
        {
            try
            {
                getIdCalendario();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string getIdCalendario()
        {
            return "";

        }

        //Métodos de Acceso a datos

        /// <summary>
        /// Actualiza la configuración de agenda
        /// </summary>
        /// <param name="instancia">Instancia del programa</param>
        /// <param name="configuracion">Configuración de agenda a guardar</param>
        public bool ActualizarConfAgenda(string instancia, confagenda configuracion)
        {
            try
            {
                Factorias.Servicios.ServicioComun.actualizarConfiguracionAgenda(instancia, configuracion);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configuración de agenda");
                
            }


        }
        public void propRemove(string clave)
        {
            Factorias.Servicios.ServicioComun.eliminarConfiguracion(instancia, CONFIG_SECCION, clave);
        }


        #endregion

        public confagenda setOfficeData(confagenda configuracionAgenda, string instancia, int codope, byte[] officeData, string officeUsuario)
        {
                       
            // Nueva is the same object as the argument, so the caller's configuration is changed
            // too.
            confagenda Nueva = configuracionAgenda;
            Nueva.codope = codope;
            Nueva.officeData = officeData;
            Factorias.Servicios.ServicioComun.actualizarConfiguracionAgenda(instancia, Nueva);
            return (Nueva);

        }

        public void guardarIdCalen(confagenda configuracionAgenda, string idCalen, int subusu, int numEmpresa, int? codOpe)
        {
            confagenda Nueva = configuracionAgenda;
            Nueva.codope = Convert.ToInt32(codOpe);
            Nueva.officeIdCalendario = idCalen;
            Nueva.officeSubUsu = subusu;
            Nueva.officeEmpresa = numEmpresa;
            // Saves through the cached instance for this object's own instance, not through a
            // parameter.
            ConfiguracionCalendario.GetInstance(instancia).ActualizarConfAgenda(instancia, Nueva);
        }


        public void setUserMail(confagenda configAgen, string Usuario)
        {
            confagenda Nueva = configAgen;
            Nueva.officeUsuario = Usuario;
            Factorias.Servicios.ServicioComun.actualizarConfiguracionAgenda(instancia, Nueva);
        }

    }
}
