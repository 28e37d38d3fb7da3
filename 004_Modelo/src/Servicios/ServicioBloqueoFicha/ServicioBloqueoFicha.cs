/*
 * Protects client and case records from concurrent editing by keeping a lock row per record and
 * operator through the lock DAO. The editing operator creates a lock, refreshes it and releases
 * it. Other callers decide whether a case is taken in three steps: the configuration switch, then
 * whether a lock exists, then whether the lock is still fresh under the per-instance refresh and
 * age limits. The case methods log failures and rethrow a generic message, while the client and
 * refresh methods let DAO exceptions through unchanged.
 */
using System.Collections.Generic;
using Modelo.DAOs.BloqueoFichaDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioBloqueoFicha
{
    /// <summary>
    /// Servicio de bloqueo de fichas de clientes y expedientes mientras un operador las edita.
    /// </summary>
    public class ServicioBloqueoFicha
    {
        /// <summary>
        /// The DAO is taken once from the factory when the service is built and is shared by every
        /// call on this instance.
        /// </summary>
        BloqueoFichaDaoSqlServer BloqueoFichaDao = FactoriaDAOs.BloqueoFichaDAO;

        public bool existeBloqueoFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return BloqueoFichaDao.existeBloqueoFichaExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                // The full exception goes only to the log; callers receive a new exception with
                // just the Spanish message and no inner exception.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar el bloqueo del expediente");
            }
        }

        public bloqueoFicha obtenerBloqueoFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            try
            {
                return BloqueoFichaDao.obtenerBloqueoFichaExpediente(instancia, numEmpresa, inumexp, iyear);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener el bloqueo del expediente");
            }
        }

        public void liberarFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string operador)
        {
            try
            {
                BloqueoFichaDao.liberarFichaExpediente(instancia, numEmpresa, inumexp, iyear, operador);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al liberar el expediente");
            }
        }

        /// <summary>
        /// Un bloqueo sigue activo mientras no supere el tiempo sin refrescar ni el tiempo máximo de bloqueo.
        /// </summary>
        public bool bloqueoSigueActivo(string instancia, bloqueoFicha bloqueo)
        {
            // A null lock is inactive and no limits are read for it. Both limits are inclusive:
            // with a limit of 10 minutes without refresh, minutosRefresco 10 is still active and
            // 11 is not; the age limit works the same way against minutosEdad. Each evaluation
            // reads both limits from the DAO again.
            return bloqueo != null
                && bloqueo.minutosRefresco <= BloqueoFichaDao.obtenerMaxMinutosSinRefresco(instancia)
                && bloqueo.minutosEdad <= BloqueoFichaDao.obtenerMaxMinutosBloqueo(instancia);
        }

        /// <summary>
        /// Cierto si el bloqueo de fichas está activado y el expediente tiene un bloqueo activo.
        /// </summary>
        public bool fichaExpedienteBloqueada(string instancia, int numEmpresa, config configuracion, int inumexp, int iyear)
        {
            // With the switch off, the database is not queried at all. The existence check runs
            // before the load, so a record with no lock returns false without loading anything.
            if (!configuracion.busarbloqueoficha || !existeBloqueoFichaExpediente(instancia, numEmpresa, inumexp, iyear))
                return false;
            // If the lock disappears between the two queries and the load returns null,
            // bloqueoSigueActivo reports it as inactive.
            return bloqueoSigueActivo(instancia, obtenerBloqueoFichaExpediente(instancia, numEmpresa, inumexp, iyear));
        }

        public void crearBloqueoFichaCliente(string instancia, int numEmpresa, int icodcli, string operador)
        {
            // Unlike the case methods, the client and refresh methods have no logging or
            // rewrapping, so DAO exceptions reach the caller as they were thrown.
            BloqueoFichaDao.crearBloqueoFichaCliente(instancia, numEmpresa, icodcli, operador);
        }

        public void crearBloqueoFichaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string operador)
        {
            BloqueoFichaDao.crearBloqueoFichaExpediente(instancia, numEmpresa, inumexp, iyear, operador);
        }

        public bool existeBloqueoFichaCliente(string instancia, int numEmpresa, int icodcli)
        {
            return BloqueoFichaDao.existeBloqueoFichaCliente(instancia, numEmpresa, icodcli);
        }

        public void liberarFichaCliente(string instancia, int numEmpresa, int icodcli, string operador)
        {
            BloqueoFichaDao.liberarFichaCliente(instancia, numEmpresa, icodcli, operador);
        }

        public bloqueoFicha obtenerBloqueoFichaCliente(string instancia, int numEmpresa, int icodcli)
        {
            return BloqueoFichaDao.obtenerBloqueoFichaCliente(instancia, numEmpresa, icodcli);
        }

        public int obtenerSegundosRefrescoBloqueo(string instancia)
        {
            // Read per instance from the DAO, like the two limits used by bloqueoSigueActivo.
            return BloqueoFichaDao.obtenerSegundosRefrescoBloqueo(instancia);
        }

        public void refrescarBloqueoCliente(string instancia, int numEmpresa, int icodcli, string operador)
        {
            BloqueoFichaDao.refrescarBloqueoCliente(instancia, numEmpresa, icodcli, operador);
        }

        public void refrescarBloqueoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, string operador)
        {
            BloqueoFichaDao.refrescarBloqueoExpediente(instancia, numEmpresa, inumexp, iyear, operador);
        }
    }
}
