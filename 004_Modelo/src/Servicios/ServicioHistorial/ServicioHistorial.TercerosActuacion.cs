/*
 * Wraps SegcliTercerosDaoSqlServer to handle the third parties linked to a client activity: list
 * them by client code, activity date and line, create one, toggle its principal flag, or delete
 * one by id. Every call passes instancia and numEmpresa straight through to the DAO.
 */
using System;
using System.Data;
using Modelo.DAOs.SegcliTercerosDao;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioHistorial
{
    /// <summary>
    /// Terceros relacionados con una actuación de cliente (tabla segcliterceros).
    /// </summary>
    public partial class ServicioHistorial
    {
        /// <summary>
        /// Each access builds a new DAO, so no DAO instance or state is kept between calls.
        /// </summary>
        private SegcliTercerosDaoSqlServer SegcliTercerosDao => new SegcliTercerosDaoSqlServer();

        public DataTable obtenerTercerosActuacion(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            return SegcliTercerosDao.obtenerTercerosActuacion(instancia, numEmpresa, icodcli, dfechaact, linea);
        }

        public int crearTerceroActuacion(string instancia, int numEmpresa, segcliTerceros tercero)
        {
            return SegcliTercerosDao.crearSegcliterceros(instancia, numEmpresa, tercero);
        }

        /// <summary>
        /// Marca (1) o desmarca (0) como principal el tercero id de la actuación.
        /// </summary>
        public void actualizarPrincipalTerceroActuacion(string instancia, int numEmpresa, int id, bool principal)
        {
            // This is a read-modify-write: the stored entity is loaded and sent back with only
            // principal changed. An unknown id makes the method return without writing anything.
            segcliTerceros tercero = SegcliTercerosDao.buscarSegcliterceros(instancia, numEmpresa, id);
            if (tercero == null) return;
            tercero.principal = principal ? 1 : 0;
            SegcliTercerosDao.actualizarSegcliterceros(instancia, numEmpresa, tercero);
        }

        public void eliminarTerceroActuacion(string instancia, int numEmpresa, int id)
        {
            SegcliTercerosDao.eliminarSegcliterceros(instancia, numEmpresa, id);
        }
    }
}
