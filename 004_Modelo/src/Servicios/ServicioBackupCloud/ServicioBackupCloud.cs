/*
 * Forwards create, update, delete and lookup of a backupcloudconfig, plus a listing of cloud
 * backups, to FactoriaDAOs.BackupCloudDaoSqlServer. Each method logs any exception as ERROR and
 * throws a generic one without the original attached. The update works as an upsert: it first
 * looks the config up by instancia and creates it when none is found.
 */
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Data;

namespace Modelo.Servicios.ServicioBackupCloud
{
    public class ServicioBackupCloud
    {
        #region BACKUPCLOUDCONFIG
        public void crearBackupcloudconfig(string instancia, backupcloudconfig backupcloudconfig)
        {
            try
            {
                FactoriaDAOs.BackupCloudDaoSqlServer.crearBackupcloudconfig(instancia, backupcloudconfig);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear backupcloudconfig");
            }
        }

        public void actualizarBackupcloudconfig(string instancia, backupcloudconfig backupcloudconfig)
        {
            try
            {
                // A null lookup means the instance has no config yet. An error raised inside the
                // lookup or the create is logged there and logged again here, and the caller
                // receives the update message.
                if (buscarBackupcloudconfig(instancia) == null)
                    crearBackupcloudconfig(instancia, backupcloudconfig);
                else
                    FactoriaDAOs.BackupCloudDaoSqlServer.actualizarBackupcloudconfig(instancia, backupcloudconfig);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar backupcloudconfig");
            }
        }

        /// <summary>
        /// Deletion goes by id, while the lookup below goes by instancia alone.
        /// </summary>
        public void eliminarBackupcloudconfig(string instancia, int id)
        {
            try
            {
                FactoriaDAOs.BackupCloudDaoSqlServer.eliminarBackupcloudconfig(instancia, id);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar backupcloudconfig");
            }
        }

        /// <summary>
        /// Takes no id, so it returns the single config the DAO finds for the instance, or null
        /// when there is none.
        /// </summary>
        public backupcloudconfig buscarBackupcloudconfig(string instancia)
        {
            try
            {
                return FactoriaDAOs.BackupCloudDaoSqlServer.buscarBackupcloudconfig(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar backupcloudconfig");
            }
        }
        #endregion
        /// <summary>
        /// The DAO's DataTable is returned as is, with no filtering or reshaping here.
        /// </summary>
        public DataTable obtenerListadoBackupsCloud(string instancia)
        {
            try
            {
                return FactoriaDAOs.BackupCloudDaoSqlServer.obtenerListadoBackupsCloud(instancia);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de Backups Cloud");
            }
        }

    }
}
