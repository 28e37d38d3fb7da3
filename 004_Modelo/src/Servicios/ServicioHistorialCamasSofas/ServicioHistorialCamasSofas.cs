/*
 * Sends create, update, delete and lookup requests for bed and sofa history records to one of two
 * DAOs, fetched from FactoriaDAOs on each call. Create and update pick the DAO by the exact
 * runtime type of the ISegCamaSofa argument, while delete and the two lookups pick it by the
 * esCama flag. Each method logs any failure and throws a new Exception whose message carries the
 * original exception's full text.
 */
using System;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorialCamasSofas
{
    public class ServicioHistorialCamasSofas
    {
        /// <summary>
        /// Returns whatever the matching DAO returns. An object whose runtime type is neither
        /// exactly SegCamas nor exactly SegSofas, including a subclass of either, reaches no DAO
        /// and gets 0.
        /// </summary>
        public int crearSegCamaSofa(string instancia, int numEmpresa, ISegCamaSofa seg)
        {
            try
            {
                // A null seg makes GetType throw NullReferenceException, which the catch below
                // logs and wraps like any other error.
                if (typeof(SegCamas) == seg.GetType()) return FactoriaDAOs.SegCamasDao.crearSegcamas(instancia, numEmpresa, (SegCamas)seg);
                if (typeof(SegSofas) == seg.GetType()) return FactoriaDAOs.SegSofasDao.crearSegsofas(instancia, numEmpresa, (SegSofas)seg);
                return 0;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                // The original exception type is not kept; callers get a plain Exception whose
                // message holds the text from ToString.
                throw new Exception("Error al crear Historial Camas/Sofas: " + ex.ToString());
            }
        }

        /// <summary>
        /// Uses the same exact-type dispatch as crearSegCamaSofa. An object that matches neither
        /// type returns normally without any write.
        /// </summary>
        public void actualizarSegCamaSofa(string instancia, int numEmpresa, ISegCamaSofa seg)
        {
            try
            {
                if (typeof(SegCamas) == seg.GetType()) FactoriaDAOs.SegCamasDao.actualizarSegcamas(instancia, numEmpresa, (SegCamas)seg);
                else if (typeof(SegSofas) == seg.GetType()) FactoriaDAOs.SegSofasDao.actualizarSegsofas(instancia, numEmpresa, (SegSofas)seg);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar Historial Camas/Sofas: " + ex.ToString());
            }
        }

        public void eliminarSegCamaSofa(string instancia, int numEmpresa, int id, bool esCama)
        {
            try
            {
                // Any false value selects the sofa DAO, so the id is looked for only in the table
                // that matches the flag.
                if (esCama) FactoriaDAOs.SegCamasDao.eliminarSegcamas(instancia, numEmpresa, id);
                else FactoriaDAOs.SegSofasDao.eliminarSegsofas(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar Historial Camas/Sofas: " + ex.ToString());
            }
        }

        public ISegCamaSofa buscarSegCamaSofa(string instancia, int numEmpresa, int id, bool esCama, bool buscarActiva)
        {
            try
            {
                // The id is passed through unchanged, and esCama alone decides which DAO searches
                // for it.
                if(esCama) return FactoriaDAOs.SegCamasDao.buscarSegcamas(instancia, numEmpresa, id);
                return FactoriaDAOs.SegSofasDao.buscarSegsofas(instancia, numEmpresa, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar Historial Camas/Sofas: " + ex.ToString());
            }
        }

        /// <summary>
        /// Searches by client code instead of record id. Which record counts as active is decided
        /// by the DAO call.
        /// </summary>
        public ISegCamaSofa buscarSegCamaSofaActiva(string instancia, int numEmpresa, int icodcli, bool esCama)
        {
            try
            {
                if (esCama) return FactoriaDAOs.SegCamasDao.buscarSegcamasActiva(instancia, numEmpresa, icodcli);
                return FactoriaDAOs.SegSofasDao.buscarSegsofasActiva(instancia, numEmpresa, icodcli);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar Historial Camas/Sofas: " + ex.ToString());
            }
        }

    }
}
