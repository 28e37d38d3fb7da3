/*
 * Loads every segcli row in the same periodic series as a given actuación, optionally bounded by
 * date. The series is identified by the three _per columns taken from the given actuación. The
 * query runs against the company database chosen by instancia and numEmpresa, and each returned
 * row is passed through parsearSegcli to build the list.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.HistorialClientesDao
{
    public partial class HistorialClientesDaoSqlServer
    {
        /// <summary>
        /// Actuaciones de la serie periódica de la actuación (mismas claves _per), con fecha entre
        /// fechaDesde y fechaHasta (sin límite si no se dan).
        /// </summary>
        public List<segcli> obtenerActuacionesDeLaSerie(string instancia, int numEmpresa, segcli actuacion, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            // A row belongs to the series only when all three _per columns match. Each date bound
            // is optional on its own, because its test is skipped when the parameter is NULL.
            string consulta = @" SELECT * FROM segcli 
 WHERE 
     icodcli_per = @icodcli_per AND 
     dfechaact_per = @dfechaact_per AND 
     linea_per = @linea_per AND 
     (@fechaDesde IS NULL OR dfechaact >= @fechaDesde) AND 
     (@fechaHasta IS NULL OR dfechaact <= @fechaHasta) ";

            List<Parametro> parametros = new List<Parametro>();
            // The series keys are read from actuacion itself, so actuacion must not be null.
            parametros.Add(new Parametro(DbType.Int32, "icodcli_per", actuacion.icodcli_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", actuacion.dfechaact_per));
            parametros.Add(new Parametro(DbType.Int32, "linea_per", actuacion.linea_per));
            // Only the day is kept, so a bound given at 15:30 is sent as midnight of that day. A
            // null bound stays null and leaves that side of the range open.
            parametros.Add(new Parametro(DbType.DateTime, "fechaDesde", fechaDesde?.Date));
            parametros.Add(new Parametro(DbType.DateTime, "fechaHasta", fechaHasta?.Date));

            List<segcli> lista = new List<segcli>();
            foreach (DataRow fila in FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros).Rows)
                lista.Add(parsearSegcli(fila));
            return lista;
        }
    }
}
