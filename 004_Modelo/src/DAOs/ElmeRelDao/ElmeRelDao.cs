using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System.Data;

namespace Modelo.DAOs.ElmeRelDao
{
    /// <summary>
    /// Data Access Object para realizar operaciones sobre la tabla elmeRel
    /// </summary>
    public class ElmeRelDao
    {
        /// <summary>
        /// Crea una configuracionMN
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="configuracion">La configuración a crear</param>
        public void CrearConfiguracion(string instancia, int numEmpresa, configuracionMN configuracion)
        {
            // The connection is chosen per instance and company, so the same configuration object
            // written with another numEmpresa lands in that company's database.
            GenericDao.Crear<configuracionMN>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), configuracion, false);
        }

        /// <summary>
        /// Elimina una configuracionMN por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la configuración a eliminar</param>
        public void EliminarConfiguracion(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<configuracionMN>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// Busca una configuración por su id
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <param name="id">El id de la configuración a buscar</param>
        /// <returns> La conifguración con ese id si existe, en caso contrario null </returns>
        public configuracionMN BuscarConfiguracion(string instancia, int numEmpresa, int id)
        {
            // Filters only on id; if several rows shared an id, GetFirst returns just one of them.
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<configuracionMN>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Obtiene un datatable con todas las configuraciones de la empresa
        /// </summary>
        /// <param name="instancia">Nombre de la instancia</param>
        /// <param name="numEmpresa">Número de la empresa</param>
        /// <returns>Los datos de todas las conifguraciones de la empresa</returns>
        public DataTable ObtenerConfiguraciones(string instancia, int numEmpresa)
        {
            // Reads every column and every row of elmeRel with no filter, so the table's
            // full contents for this company come back; an empty table gives a DataTable with no
            // rows.
            string consulta = "SELECT * FROM elmeRel";
            return GenericDao.GetDataTable(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
        }
    }
}
