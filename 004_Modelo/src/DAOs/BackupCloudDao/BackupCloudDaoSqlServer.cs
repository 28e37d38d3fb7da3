/*
 * Manages the cloud backup configuration record and lists cloud backups, always through the
 * getConexionTablaComun connection of the given instance. Configuration create, update, delete and
 * lookup are delegated to the GenericDao methods keyed by the entity type, while the backup
 * listing uses its own query.
 */
namespace Modelo.DAOs.BackupCloudDao
{
    using Modelo.DAOs.Factorias;
    using NCalc;
    using System.Data;

    /// <summary>
    /// Clase 'Implementación' que contiene las funciones generadas para acceso tabla backupcloudconfig
    /// </summary>
    public class BackupCloudDaoSqlServer
    {
        public void crearBackupcloudconfig(string instancia, Modelo.Entidades.Generic.backupcloudconfig backupcloudconfig)
        {
            //no pongo la asignación del id porque si es autonum el parámetro de tipo AutoNum después no se carga con el valor recuperado
            GenericDao.Crear<Modelo.Entidades.Generic.backupcloudconfig>(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), backupcloudconfig);
        }

        public void actualizarBackupcloudconfig(string instancia, Modelo.Entidades.Generic.backupcloudconfig backupcloudconfig)
        {
            GenericDao.Actualizar<Modelo.Entidades.Generic.backupcloudconfig>(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), backupcloudconfig);
        }

        public void eliminarBackupcloudconfig(string instancia, int id)
        {
            GenericDao.Eliminar<Modelo.Entidades.Generic.backupcloudconfig>(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }

        /// <summary>
        /// Returns only the first configuration row that GenericDao.GetFirst finds, so any further
        /// rows are ignored.
        /// </summary>
        public Modelo.Entidades.Generic.backupcloudconfig buscarBackupcloudconfig(string instancia)
        {
            return GenericDao.GetFirst<Modelo.Entidades.Generic.backupcloudconfig>(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia));
        }

        public DataTable obtenerListadoBackupsCloud(string instancia)
        {
            // Combines full backups from backupcloud, reported with id_backup 0, and differential
            // backups from backupclouddif with their own id_backup, keeping only rows with cloud =
            // 1; size is sizedir plus sizebbdd rounded to two decimals, and the ORDER BY sorts the
            // combined result newest first.
            string cadSql = @"select nombre, fecha, round((sizedir + sizebbdd),2) as size, 0 as id_backup, id 
                              from backupcloud where cloud = 1 
                              union all 
                              select nombre, fecha, round((sizedir + sizebbdd),2) as size, id_backup, id  
                              from backupclouddif where cloud = 1 
                              order by fecha desc";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql);
        }
    }
}
