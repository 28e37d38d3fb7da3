/*
 * Handles client profile fields and per-client profile values, with every call scoped by instancia
 * and numEmpresa. Field definitions go through PerfilDao and per-client values through
 * ValoresPerfilDao. The column count and column labels are stored as configuration entries in the
 * "ColumnasPerfil" section through ServicioComun. Most DAO calls are wrapped so the full exception
 * text goes to LogManager and the caller gets a new Exception with only a fixed Spanish message.
 * The percentage and field-type helpers work only on objects already loaded and make no database
 * calls.
 */
using Modelo.DAOs.PerfilDao;
using Modelo.DAOs.ValoresPerfilDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Modelo.Servicios.ServicioPerfil
{
    /// <summary>
    /// Servicio de los campos de perfil de clientes (etiquetasPerfil) y sus valores (cliValoresPerfil).
    /// </summary>
    public class ServicioPerfil
    {
        /// <summary>
        /// Both DAOs are taken from FactoriaDAOs when each service object is built, and every
        /// method below uses them.
        /// </summary>
        PerfilDaoSqlServer PerfilDao = FactoriaDAOs.PerfilDAO;
        ValoresPerfilDao ValoresPerfilDao = FactoriaDAOs.ValoresPerfilDAO;

        public List<campoPerfil> obtenerListaCamposPerfil(string instancia, int numEmpresa, bool soloVisibles)
        {
            try
            {
                return PerfilDao.obtenerListaCamposPerfil(instancia, numEmpresa, soloVisibles);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // The rethrown exception has no inner exception, so the details survive only in
                // the log entry written just above.
                throw new Exception("Error al obtener la lista de campos de perfil");
            }
        }

        private const string SECCION_COLUMNAS_PERFIL = "ColumnasPerfil";
        private const int COLUMNAS_PERFIL_DEFECTO = 3;

        public campoPerfil buscarCampoPerfil(string instancia, int numEmpresa, int id)
        {
            // Hidden fields are included because soloVisibles is false. Returns null when no field
            // has that id, and load failures arrive already logged and rewrapped by
            // obtenerListaCamposPerfil.
            return obtenerListaCamposPerfil(instancia, numEmpresa, false).FirstOrDefault(c => c.id == id);
        }

        /// <summary>
        /// Number of columns of the client's profile; 3 when never set.
        /// </summary>
        public int ObtenerMaxColumnasPerfil(string instancia, int numEmpresa)
        {
            // The key is per company: for numEmpresa 7 it reads "7_columnas". A null result falls
            // back to COLUMNAS_PERFIL_DEFECTO, which is 3.
            return Factorias.Servicios.ServicioComun.obtenerConfiguracion<int?>(instancia, SECCION_COLUMNAS_PERFIL, string.Format("{0}_columnas", numEmpresa)) ?? COLUMNAS_PERFIL_DEFECTO;
        }

        public void GuardarMaxColumnasPerfil(string instancia, int numEmpresa, int columnas)
        {
            Factorias.Servicios.ServicioComun.guardarConfiguracion(instancia, SECCION_COLUMNAS_PERFIL, string.Format("{0}_columnas", numEmpresa), columnas);
        }

        public string[] ObtenerEtiquetasColumnas(string instancia, int numEmpresa, int numColumnas)
        {
            string[] etiquetas = new string[numColumnas];
            // Label keys are 1-based: numEmpresa 7 with 3 columns reads "7_1", "7_2" and "7_3"
            // into positions 0 to 2.
            for (int i = 0; i < numColumnas; i++)
                etiquetas[i] = Factorias.Servicios.ServicioComun.obtenerConfiguracion<string>(instancia, SECCION_COLUMNAS_PERFIL, string.Format("{0}_{1}", numEmpresa, i + 1));
            return etiquetas;
        }

        public void GuardarEtiquetasColumnas(string instancia, int numEmpresa, string[] etiquetas)
        {
            // Writes only as many keys as the array holds, so labels already stored for higher
            // positions are left as they are.
            for (int i = 0; i < etiquetas.Length; i++)
                Factorias.Servicios.ServicioComun.guardarConfiguracion(instancia, SECCION_COLUMNAS_PERFIL, string.Format("{0}_{1}", numEmpresa, i + 1), etiquetas[i]);
        }

        public void actualizarCampoPerfil(string instancia, int numEmpresa, campoPerfil campoPerfil)
        {
            try
            {
                PerfilDao.actualizarCampoPerfil(instancia, numEmpresa, campoPerfil);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el campo de perfil");
            }
        }

        public void ActualizarCamposPerfil(string instancia, int numEmpresa, List<campoPerfil> campos)
        {
            // Each field is saved by its own call, so a failure stops the loop and fields saved
            // before it stay saved.
            foreach (campoPerfil campo in campos)
                actualizarCampoPerfil(instancia, numEmpresa, campo);
        }

        public cliValoresPerfil buscarCliValor(string instancia, int numEmpresa, int icodcli, int idcampo)
        {
            try
            {
                return ValoresPerfilDao.burcarValorPerfil(instancia, numEmpresa, icodcli, idcampo);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar el valor de perfil");
            }
        }

        public void actualizarCliValor(string instancia, int numEmpresa, int icodcli, int idcampo, string valor, bool crearSiNoExiste = false)
        {
            try
            {
                cliValoresPerfil cliValor = ValoresPerfilDao.burcarValorPerfil(instancia, numEmpresa, icodcli, idcampo);
                // An existing value is overwritten. A missing one is created only when
                // crearSiNoExiste is true; otherwise the call does nothing.
                if (cliValor != null)
                {
                    cliValor.valor = valor;
                    ValoresPerfilDao.actualizarValorPerfil(instancia, numEmpresa, cliValor);
                }
                else if (crearSiNoExiste)
                    ValoresPerfilDao.crearValorPerfil(instancia, numEmpresa, new cliValoresPerfil() { icodcli = icodcli, idcampo = idcampo, valor = valor });
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar el valor de perfil");
            }
        }

        public Dictionary<int, string> obtenerValoresPerfil(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                return ValoresPerfilDao.obtenerValoresPerfil(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los valores de perfil");
            }
        }

        /// <summary>
        /// Valores de perfil del cliente limitados a los campos dados (todos si camposPerfil es null).
        /// </summary>
        public Dictionary<int, string> obtenerValoresPerfil(string instancia, int numEmpresa, int icodcli, List<campoPerfil> camposPerfil)
        {
            Dictionary<int, string> valores = obtenerValoresPerfil(instancia, numEmpresa, icodcli);
            // A null list means no filter, while an empty list yields an empty dictionary.
            if (camposPerfil == null)
                return valores;
            // Keeps the entries whose key matches the id of some given field, scanning the whole
            // field list for every entry.
            return valores.Where(x => camposPerfil.Any(c => c.id == x.Key)).ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Porcentaje (0-100) de los campos del perfil que tienen valor. Sin campos, 0.
        /// </summary>
        public int calcularPorcentaje(List<campoPerfil> camposPerfil, Dictionary<int, string> valores)
        {
            if (camposPerfil == null || camposPerfil.Count == 0)
                return 0;
            // A field counts only when its id has a value that is not empty or whitespace, and a
            // null valores counts nothing.
            int cubiertos = camposPerfil.Count(c => valores != null && valores.ContainsKey(c.id) && !string.IsNullOrWhiteSpace(valores[c.id]));
            // Integer division rounds down: 2 of 3 fields covered gives 200 / 3 = 66.
            return cubiertos * 100 / camposPerfil.Count;
        }

        public bool esCampoFecha(campoPerfil campo)
        {
            // A null field is never treated as a date field.
            return campo != null && campo.Tipo == campoPerfil.TipoCampo.Fecha;
        }

        public bool esCampoComboMultiple(campoPerfil campo)
        {
            return campo != null && campo.Tipo == campoPerfil.TipoCampo.SeleccionMultiple;
        }

        public string getNombreComboMultiple(campoPerfil campo)
        {
            // Only multi-select fields return their CampoComboValores; any other field, or null,
            // returns null.
            return esCampoComboMultiple(campo) ? campo.CampoComboValores : null;
        }

        public System.Collections.Generic.Dictionary<int, string> obtenerCliValorClientes(string instancia, int numEmpresa, System.Collections.Generic.List<int> icodclis, int idcampo)
        {
            // Unlike the wrapped methods, this call and the next let DAO exceptions through
            // without logging them.
            return ValoresPerfilDao.obtenerCliValorClientes(instancia, numEmpresa, icodclis, idcampo);
        }

        public System.Data.DataTable obtenerListaCamposPerfilDatatable(string instancia, int numeroEmpresa)
        {
            return PerfilDao.obtenerListaCamposPerfilDatatable(instancia, numeroEmpresa);
        }
    }
}
