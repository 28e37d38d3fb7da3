/*
 * Stores and reads historialEstadoCita records in the company database that ObtenerConfiguracion
 * resolves from instancia and numEmpresa on every call. Create and update hand the entity straight
 * to GenericDao. BuscarHistorialEstado finds an entry whose tiempo is still 0.
 * ObtenerHistorialActuacion returns every entry for an idAct and table type, joined with its
 * estadosCita data. No state is kept between calls.
 */
using Modelo.Configuracion;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.HistorialEstadoCitaDao
{
    public class HistorialEstadoCitaDaoSqlServer
    {
        public void CrearHistorialEstadoCita(string instancia, int numEmpresa, historialEstadoCita historialEstadoCita)
        {
            GenericDao.Crear<historialEstadoCita>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), historialEstadoCita);
        }

        public void ActualizarHistorialEstadoCita(string instancia, int numEmpresa, historialEstadoCita historialEstadoCita)
        {
            GenericDao.Actualizar<historialEstadoCita>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), historialEstadoCita);
        }

        /// <summary>
        /// Returns the first record where idAct, tabla, idEstado and tiempo all match; the
        /// conditions are combined with AND.
        /// </summary>
        public historialEstadoCita BuscarHistorialEstado(string instancia, int numEmpresa, int idAct, int idEstadoCita, short tipoTabla)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("idAct", TipoComparacion.EQ, idAct, DbType.Int32);
            filtro.Add("tabla", TipoComparacion.EQ, tipoTabla, DbType.Int16);
            filtro.Add("idEstado", TipoComparacion.EQ, idEstadoCita, DbType.Int16);
            // Only entries whose tiempo is still 0 qualify, so an entry that already has a
            // recorded time is skipped.
            filtro.Add("tiempo", TipoComparacion.EQ, 0, DbType.Int32);
            return GenericDao.GetFirst<historialEstadoCita>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), filtro);
        }

        /// <summary>
        /// Returns one row per history entry, newest fInicio first, with the description and
        /// mideTiempo of its state; an entry whose idEstado has no estadosCita row is dropped by
        /// the inner join.
        /// </summary>
        public DataTable ObtenerHistorialActuacion(string instancia, int numEmpresa, int idAct, short tipoTabla)
        {
            // Entries are filtered by idAct and by table type.
            string consulta = @"SELECT h.fInicio, e.descripcion, h.tiempo, h.idEstado, h.usuario, e.mideTiempo
					FROM historialEstadoCita h INNER JOIN estadosCita e ON h.idEstado = e.id
					WHERE idAct = @idAct AND h.tabla = @tabla
					ORDER BY h.fInicio DESC";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idAct", idAct));
            parametros.Add(new Parametro(DbType.Int16, "tabla", tipoTabla));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
        }
    }
}
