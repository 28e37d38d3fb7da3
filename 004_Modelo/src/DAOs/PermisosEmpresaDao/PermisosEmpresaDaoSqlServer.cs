/*
 * Handles the operator permissions of a company through GenericDao. Each call passes the company
 * connection from getConexionEmpresa plus either an entity or a SqlFilter; no SQL text is written
 * here.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PermisosEmpresaDao
{
    /// <summary>
    /// Permisos de los operadores en la empresa (tabla permisosEmpresa de la empresa).
    /// </summary>
    public class PermisosEmpresaDaoSqlServer
    {
        public void CrearPermisosEmpresa(string instancia, int numEmpresa, permisosEmpresa permisosEmpresa)
        {
            GenericDao.Crear(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), permisosEmpresa);
        }

        public void ActualizarPermisosEmpresa(string instancia, int numEmpresa, permisosEmpresa permisosEmpresa)
        {
            GenericDao.Actualizar<permisosEmpresa>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), permisosEmpresa);
        }

        /// <summary>
        /// Con codpermiso null elimina todos los permisos del operador en la empresa.
        /// </summary>
        public void EliminarPermisoOperadorEmpresa(string instancia, int numEmpresa, int icodope, int? codpermiso)
        {
            // The filter joins its conditions with AND. Example: icodope 7 with codpermiso 3
            // deletes only permission 3 of operator 7, because both columns must match. With
            // codpermiso null the only condition is icodope = 7.
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("icodope", TipoComparacion.EQ, icodope, DbType.Int32);
            if (codpermiso.HasValue)
                filter.Add("codpermiso", TipoComparacion.EQ, codpermiso.Value, DbType.Int32);
            GenericDao.Eliminar<permisosEmpresa>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

        public permisosEmpresa BuscarPermisosEmpresa(string instancia, int numEmpresa, int id)
        {
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            // The filter holds a single equality on the id column, and GetFirst returns the match.
            return GenericDao.GetFirst<permisosEmpresa>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }

        public List<permisosEmpresa> ObtenerPermisosEmpresa(string instancia, int numEmpresa)
        {
            // The cast gives null the SqlFilter type, so the call binds to the GetList overload
            // that takes a filter. Unlike ObtenerPermisosOperadorEmpresa, this sets no icodope
            // condition.
            return GenericDao.GetList<permisosEmpresa>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), (SqlFilter)null);
        }

        public List<permisosEmpresa> ObtenerPermisosOperadorEmpresa(string instancia, int numEmpresa, int icodope)
        {
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("icodope", TipoComparacion.EQ, icodope, DbType.Int32);
            return GenericDao.GetList<permisosEmpresa>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }
    }
}
