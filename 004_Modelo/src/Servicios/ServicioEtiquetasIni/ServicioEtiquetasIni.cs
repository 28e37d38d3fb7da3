/*
 * Wraps the DAO for the section, label and value settings of an instance. Each public method
 * forwards to FactoriaDAOs.etiquetasiniDaoSqlServer, logs any exception as an error and replaces
 * it with a generic one carrying a fixed message. crearActualizarEtiquetasini combines a lookup by
 * section and label with a create or an update. actualizarEtiquetasUsuarios builds on it to write
 * one fixed setting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Logs;
using Modelo.Entidades;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.DAOs.EtiquetasIniDao;
using Modelo.Factorias;

namespace Modelo.Servicios.ServicioEtiquetasIni
{
    public class ServicioEtiquetasIni
    {
        #region CRUD

        public int crearEtiquetasini(string instancia, etiquetasini etiquetasini)
        {
            try
            {
                return FactoriaDAOs.etiquetasiniDaoSqlServer.crearEtiquetasini(instancia, etiquetasini);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al crear etiquetasini");
            }
        }

        public void crearActualizarEtiquetasini(string instancia, string seccion, string etiqueta, string valor)
        {
            try
            {

                // Upsert by section and label: a missing entry is created with all three values,
                // while an existing one only has its value replaced. A failed lookup is logged
                // here a second time and comes back out with the create message.
                etiquetasini etini = this.buscarEtiquetasini(instancia, seccion, etiqueta);
                if (etini == null)
                {
                    etini = new etiquetasini();
                    etini.seccion = seccion;
                    etini.etiqueta = etiqueta;
                    etini.valor = valor;
                    FactoriaDAOs.etiquetasiniDaoSqlServer.crearEtiquetasini(instancia, etini);
                }
                else
                {
                    etini.valor = valor;
                    FactoriaDAOs.etiquetasiniDaoSqlServer.actualizarEtiquetasini(instancia, etini);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al crear etiquetasini");
            }
        }

        public void actualizarEtiquetasini(string instancia, etiquetasini etiquetasini)
        {
            try
            {
                FactoriaDAOs.etiquetasiniDaoSqlServer.actualizarEtiquetasini(instancia, etiquetasini);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al actualizar etiquetasini");
            }
        }

        /// <summary>
        /// Cambia la etiqueta con que se nombra a los usuarios en la ficha (CodPerso/cliUsuario).
        /// </summary>
        public void actualizarEtiquetasUsuarios(string instancia, string etiquetaAnterior, string etiquetaNueva)
        {
            // A blank new label or one equal to the previous label is ignored, so no lookup or
            // write happens; etiquetaAnterior is only compared and is never written.
            if (string.IsNullOrWhiteSpace(etiquetaNueva) || etiquetaNueva == etiquetaAnterior) return;
            // Stored as label cliUsuario in section CodPerso through the upsert, so the entry is
            // created on first use.
            crearActualizarEtiquetasini(instancia, "CodPerso", "cliUsuario", etiquetaNueva);
        }

        public void actualizarListaEtiquetasini(string instancia, IEnumerable<etiquetasini> listaEtiquetasIni)
        {
            try
            {
                // The whole collection goes to the DAO in one call, and any failure is reported
                // with the single update message.
                FactoriaDAOs.etiquetasiniDaoSqlServer.actualizarListaEtiquetasini(instancia, listaEtiquetasIni);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al actualizar etiquetasini");
            }
        }

        public void eliminarEtiquetasini(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.etiquetasiniDaoSqlServer.eliminarEtiquetasini(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al eliminar etiquetasini");
            }
        }

        public etiquetasini buscarEtiquetasini(string instancia, int id)
        {
            try
            {
                return FactoriaDAOs.etiquetasiniDaoSqlServer.buscarEtiquetasini(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al buscar etiquetasini");
            }
        }

        /// <summary>
        /// Lookup by section and label, used by crearActualizarEtiquetasini, where a null result is
        /// taken to mean that no entry exists yet.
        /// </summary>
        public etiquetasini buscarEtiquetasini(string instancia, string seccion, string etiqueta)
        {
            try
            {
                return FactoriaDAOs.etiquetasiniDaoSqlServer.buscarEtiquetasini(instancia, seccion, etiqueta);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al buscar etiquetasini");
            }
        }

        /// <summary>
        /// The section defaults to an empty string and is handed to the DAO as is; failures are
        /// reported with the search message.
        /// </summary>
        public DataTable ObtenerListadoEtiquetas(string instancia, string seccion = "")
        {
            try
            {
                return FactoriaDAOs.etiquetasiniDaoSqlServer.ObtenerListadoEtiquetasini(instancia, seccion);
            }
            catch(Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);

                throw new Exception("Error al buscar etiquetasini");
            }
        }

        #endregion
    }
}
