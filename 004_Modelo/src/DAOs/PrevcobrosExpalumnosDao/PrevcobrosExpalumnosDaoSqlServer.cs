/*
 * Wraps the GenericDao calls for PrevcobrosExpalumnos entities in the company database selected by
 * getConexionEmpresa(instancia, numEmpresa). Create and update pass the whole entity, while delete
 * works either by id or by an SqlFilter. Both lookups build a one-condition AND filter and pass it
 * to GenericDao.GetFirst.
 */
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic.UsuX;

namespace Modelo.DAOs.PrevcobrosExpalumnosDao
{
    /// <summary>
    /// Enlaces entre previsiones de cobro (idprevcobros) y líneas de expedientes de alumnos.
    /// </summary>
    public class PrevcobrosExpalumnosDaoSqlServer
    {
        public void crearPrevcobrosexpalumnos(string instancia, int numEmpresa, PrevcobrosExpalumnos prevcobrosExpalumnos)
        {
            GenericDao.Crear(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), prevcobrosExpalumnos);
        }

        public void actualizarPrevcobrosexpalumnos(string instancia, int numEmpresa, PrevcobrosExpalumnos prevcobrosExpalumnos)
        {
            GenericDao.Actualizar<PrevcobrosExpalumnos>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), prevcobrosExpalumnos);
        }

        public void eliminarPrevcobrosexpalumnos(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<PrevcobrosExpalumnos>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        /// <summary>
        /// The filter matches on idprevcobros rather than on the row id, so every link for that
        /// previsión de cobro is removed in one call.
        /// </summary>
        public void eliminarPrevcobrosexpalumnosIdPrevcobros(string instancia, int numEmpresa, int idprevcobros)
        {
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("idprevcobros", TipoComparacion.EQ, idprevcobros, DbType.Int32);
            GenericDao.Eliminar<PrevcobrosExpalumnos>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

        public PrevcobrosExpalumnos buscarPrevcobrosexpalumnos(string instancia, int numEmpresa, int id)
        {
            // Builds a one-condition filter on id with an explicit Int32 type; the AND operator
            // has no effect while the filter holds a single condition.
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<PrevcobrosExpalumnos>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

        /// <summary>
        /// Several rows can share an idprevcobros, but this method passes the filter to GetFirst
        /// and returns a single entity.
        /// </summary>
        public PrevcobrosExpalumnos buscarPrevcobrosexpalumnosidprevcobros(string instancia, int numEmpresa, int idprevcobros)
        {
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("idprevcobros", TipoComparacion.EQ, idprevcobros, DbType.Int32);
            return GenericDao.GetFirst<PrevcobrosExpalumnos>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }
    }
}
