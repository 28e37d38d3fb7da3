/*
 * Wraps audiometry persistence in a SQL Server DAO taken from FactoriaDAOs, and adds a reflection
 * helper that copies non-null property values of an audioMetria into a dictionary. Each
 * persistence method passes instancia and numEmpresa through to the DAO unchanged. On any
 * exception it logs the full text as ERROR and throws a new generic exception with a Spanish
 * message. The tipoPruebas names double as uppercase substrings that choose which properties the
 * helper keeps.
 */
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Modelo.Servicios.ServicioAudiometria
{
    public class ServicioAudiometria
    {
        /// <summary>
        /// Frequency labels in hertz, held as strings; none of the methods shown here read them.
        /// </summary>
        public string[] frecuencias = { "125", "250", "500", "1000", "2000", "3000", "4000", "6000", "8000" };

        /// <summary>
        /// The RINNE, WEBER and ENMASC names are matched as substrings of uppercased property names
        /// when no field name is given to ObtenerCamposPorPropiedadAudioMet.
        /// </summary>
        public enum tipoPruebas { RINNE, WEBER, ENMASC, LRET, VaD, Imp }

        public enum tipoZona { AOD, AOI, OOD, OOI }

        /// <summary>
        /// An int cast to tipoZona that matches no member falls to the default branch and yields an
        /// empty string rather than throwing.
        /// </summary>
        public string TextoOidoMedidas(tipoZona tipo)
        {
            switch (tipo)
            {
                case tipoZona.AOD:
                    return "Aérea oído derecho";
                case tipoZona.AOI:
                    return "Aérea oído izquierdo";
                case tipoZona.OOD:
                    return "Ósea oído derecho";
                case tipoZona.OOI:
                    return "Ósea oído izquierdo";
                default:
                    return "";
            }
        }

        #region Audiometria
        public int crearAudiometria(string instancia, int numEmpresa, audioMetria audiometria)
        {
            try
            {
                return FactoriaDAOs.audiometriaDaoSqlServer.CrearAudiometria(instancia, numEmpresa, audiometria);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // The original exception is not attached as inner exception, so its detail
                // survives only in the log entry written just above.
                throw new Exception("Error al crear Audiometría");
            }
        }

        public void actualizarAudiometria(string instancia, int numEmpresa, audioMetria audiometria)
        {
            try
            {

                FactoriaDAOs.audiometriaDaoSqlServer.ActualizarAudiometria(instancia, numEmpresa, audiometria);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Audiometría");
            }
        }
        public void EliminarAudiometria(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                FactoriaDAOs.audiometriaDaoSqlServer.EliminarAudiometria(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar Audiometría");
            }
        }

        /// <summary>
        /// The record is located by client code, date and line together.
        /// </summary>
        public audioMetria BuscarAudioMetria(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            try
            {
                return FactoriaDAOs.audiometriaDaoSqlServer.BuscarAudiometria(instancia, numEmpresa, icodcli, dfechaact, linea);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar Audiometría");
            }
        }

        public DataTable BuscarAudiometriaCli(string instancia, int numEmpresa, int idCodcli)
        {
            try
            {
                return FactoriaDAOs.audiometriaDaoSqlServer.BuscarAudiometriaCli(instancia, numEmpresa, idCodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar Audiometría");
            }
        }

        /// <summary>
        /// With a non-empty nombreCampo, a property is kept when its uppercased name contains
        /// nombreCampo as given, which is not uppercased. With an empty one, it is kept when its
        /// name contains RINNE, WEBER or ENMASC.
        /// </summary>
        public Dictionary<string, string> ObtenerCamposPorPropiedadAudioMet(string nombreCampo, audioMetria audioMetr, bool soloValor = false)
        {
            Dictionary<string, string> camposSelecDic = new Dictionary<string, string>();
            List<PropertyInfo> propiedadesSel = typeof(audioMetria).GetProperties().ToList();
            try
            {
                foreach (var item in propiedadesSel)
                {

                    // Properties whose value is null are skipped, so the dictionary holds only
                    // values that were actually set.
                    if (camposSelecDic.ContainsKey(item.Name) || audioMetr.GetType().GetProperty(item.Name).GetValue(audioMetr, null) == null)
                    {
                        continue;
                    }

                    string valor = audioMetr.GetType().GetProperty(item.Name).GetValue(audioMetr, null).ToString();
                    string campo = item.Name;
                    if ((!String.IsNullOrEmpty(nombreCampo) && item.Name.ToUpper().Contains(nombreCampo)) || (String.IsNullOrEmpty(nombreCampo) && (item.Name.ToUpper().Contains(tipoPruebas.RINNE.ToString()) || item.Name.ToUpper().Contains(tipoPruebas.WEBER.ToString()) || item.Name.ToUpper().Contains(tipoPruebas.ENMASC.ToString()))))
                    {
                        // For example, with nombreCampo "AOD" a property named AOD1000HZ becomes
                        // the key "1000"; both Replace calls are case-sensitive.
                        if (soloValor) campo = item.Name.Replace(nombreCampo, "").Replace("HZ", "");
                        camposSelecDic.Add(campo, valor);
                    }
                }
                return camposSelecDic;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // Any reflection or ToString failure during the scan ends here and surfaces only
                // as this generic message.
                throw new Exception("Error al Obtener Campos Por Nombre");
            }
        }

        #endregion
    }
}
