/*
 * Reads and writes tipoPrevias records through GenericDao. Every call goes to the common-table
 * connection that ObtenerConfiguracion returns for the instance string, so different instances
 * never share rows. The class holds no state, and its methods can be called in any order.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.TipoPreviasDao
{
    /// <summary>
    /// Tipos de previas, guardados en la BD común de la instancia.
    /// </summary>
    public class TipoPreviasDaoSqlServer
    {
        public void crearTipoprevias(string instancia, tipoPrevias tipoPrevias)
        {
            GenericDao.Crear(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), tipoPrevias);
        }

        public void actualizarTipoprevias(string instancia, tipoPrevias tipoPrevias)
        {
            GenericDao.Actualizar<tipoPrevias>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), tipoPrevias);
        }

        public void eliminarTipoprevias(string instancia, int id)
        {
            GenericDao.Eliminar<tipoPrevias>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), id);
        }

        public tipoPrevias buscarTipoprevias(string instancia, int id)
        {
            // Single AND filter on the id column, typed Int32; GetFirst returns the first match,
            // or null when there is none.
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return GenericDao.GetFirst<tipoPrevias>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), filter);
        }

        public List<tipoPrevias> buscarTodosTipoprevias(string instancia)
        {
            // Casting null to SqlFilter makes the compiler pick the GetList overload that takes a
            // SqlFilter.
            return GenericDao.GetList<tipoPrevias>(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), (SqlFilter)null);
        }

        /// <summary>
        /// Un id que no existe no es fijo.
        /// </summary>
        public bool esTipoFijo(string instancia, int id)
        {
            tipoPrevias tipo = buscarTipoprevias(instancia, id);
            // The null check comes first, so an unknown id returns false instead of throwing a
            // NullReferenceException on esFijo.
            return tipo != null && tipo.esFijo;
        }
    }
}
