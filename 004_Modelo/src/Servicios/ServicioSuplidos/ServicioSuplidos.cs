/*
 * Passes suplidos operations straight to a SuplidosDaoSqlServer that the service creates itself,
 * with no logging or wrapping of errors. Suplidos are found and deleted by descripcion instead of
 * a numeric key. That is why an update takes the previous descripcion to locate the row while the
 * entity may carry a new one.
 */
using Modelo.Factorias;
using Modelo.Entidades;
using System.Data;
using System.Collections.Generic;
using System;
namespace Modelo.Servicios.ServicioSuplidos
{
    /// <summary>
    /// Servicio de suplidos.
    /// </summary>
    public class ServicioSuplidos
    {
        DAOs.SuplidosDao.SuplidosDaoSqlServer SuplidosDao = new DAOs.SuplidosDao.SuplidosDaoSqlServer();

        /// <summary>
        /// throwIfNotExists defaults to true and is only forwarded; the DAO decides what a missing
        /// descripcion gives.
        /// </summary>
        public suplidos buscarSuplido(string instancia, int numEmpresa, string descripcion, bool throwIfNotExists = true)
        {
            return SuplidosDao.buscarSuplido(instancia, numEmpresa, descripcion, throwIfNotExists);
        }

        public int crearSuplido(string instancia, int numEmpresa, suplidos suplido)
        {
            return SuplidosDao.crear(instancia, numEmpresa, suplido);
        }

        public void actualizarSuplido(string instancia, int numEmpresa, string descripcionAnterior, suplidos suplido)
        {
            SuplidosDao.actualizar(instancia, numEmpresa, descripcionAnterior, suplido);
        }

        public DataTable obtenerSuplidos(string instancia, int numEmpresa)
        {
            return SuplidosDao.obtenerSuplidos(instancia, numEmpresa);
        }

        public void eliminarSuplido(string instancia, int numEmpresa, string descripcion)
        {
            SuplidosDao.eliminar(instancia, numEmpresa, descripcion);
        }
    }
}
