/*
 * Handles appointment states (estadosCita) for one company's database, chosen by
 * getConexionEmpresa(instancia, numEmpresa). Create, update, delete and read all go through
 * GenericDao, and reads build an AND-joined SqlFilter.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System.Data;


namespace Modelo.DAOs.EstadosCitaDao
{
    public class EstadosCitaDaoSqlServer
    {
        public void CrearEstadosCita(string instancia, int numEmpresa, estadosCita estadosCita)
        {
            GenericDao.Crear(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), estadosCita);
        }
        public void ActualizarEstadosCita(string instancia, int numEmpresa, estadosCita estadosCita)
        {
            GenericDao.Actualizar<estadosCita>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), estadosCita);
        }
        public void EliminarEstadosCita(string instancia, int numEmpresa, short id)
        {
            GenericDao.Eliminar<estadosCita>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        public estadosCita BuscarEstadosCita(string instancia, int numEmpresa, short id)
        {
            // Builds a single equality condition on id, and GetFirst returns the first entity that
            // matches it.
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int16);
            return GenericDao.GetFirst<estadosCita>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

        /// <summary>
        /// Each optional condition is added to the same AND filter. For example, tabla 3 with
        /// soloActivos true returns only rows where tabla equals 3 and activo equals 1, while a
        /// null tabla drops the tabla condition.
        /// </summary>
        public DataTable ObtenerEstadosCita(string instancia, int numEmpresa, short? tabla, bool soloActivos)
        {
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            if (tabla.HasValue)
                filter.Add("tabla", TipoComparacion.EQ, tabla, DbType.Int16);
            if (soloActivos)
                filter.Add("activo", TipoComparacion.EQ, 1, DbType.Int16);

            return GenericDao.GetDataTable<estadosCita>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

    }
}
