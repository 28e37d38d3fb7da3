/*
 * Thin data access for audioMetria records in a company database. Each method resolves the company
 * connection and delegates to GenericDao. Single records are addressed by client code, action date
 * and line, while the per-client listing filters on the idCodcli column. Only creation adds logic
 * of its own, filling in a missing line before the insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.AudiometriaDao
{
    /// <summary>
    /// Audiometrías de la actuación (icodcli, dfechaact, linea) de un cliente.
    /// </summary>
    public class audiometriaDaoSqlServer
    {
        /// <summary>
        /// Si la audiometría no trae línea se le asigna la siguiente de la actuación. Devuelve la línea guardada.
        /// </summary>
        public int CrearAudiometria(string instancia, int numEmpresa, audioMetria audiometria)
        {
            string conexion = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            // A line of 0 or below means none was assigned. CalcularLinea computes one on the same
            // connection before the insert and stores it on the caller's object, so the returned
            // line and the object always agree. For example, linea 0 becomes the value
            // CalcularLinea returns, and that is what gets saved.
            if (audiometria.linea < 1)
                audiometria.linea = GenericDao.CalcularLinea(conexion, audiometria);
            GenericDao.Crear(conexion, audiometria);
            return audiometria.linea;
        }

        public void ActualizarAudiometria(string instancia, int numEmpresa, audioMetria audiometria)
        {
            GenericDao.Actualizar<audioMetria>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), audiometria);
        }

        public void EliminarAudiometria(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            GenericDao.Eliminar<audioMetria>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), icodcli, dfechaact, linea);
        }

        public audioMetria BuscarAudiometria(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            return GenericDao.Buscar<audioMetria>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), icodcli, dfechaact, linea);
        }

        public DataTable BuscarAudiometriaCli(string instancia, int numEmpresa, int idCodcli)
        {
            // This builds an AND filter with one condition, idCodcli equal to the given code. It
            // returns every audiometry of the client across all of its actions, not just one
            // action.
            SqlFilter filter = new SqlFilter(DAOs.Factorias.OperadorLogico.AND);
            filter.Add("idCodcli", TipoComparacion.EQ, idCodcli, DbType.Int32);
            return GenericDao.GetDataTable<audioMetria>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filter);
        }
    }
}
