/*
 * Lists the activities that belong to the same periodic series as a given case activity. Members
 * of a series share the four _per keys (inumexp_per, iyear_per, dfechaact_per, linea_per), which
 * are taken from the activity passed in. An optional date window is applied in SQL. Each row is
 * turned into a segexp by the class's shared parsearSegexp.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Actuaciones de la serie periódica de la actuación (mismas claves _per), con fecha entre
        /// fechaDesde y fechaHasta (sin límite si no se dan).
        /// </summary>
        public List<segexp> obtenerActuacionesDeLaSerie(string instancia, int numEmpresa, segexp actuacion, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            // Each "@x IS NULL OR" clause switches its bound off when that parameter is null.
            // Passing no fechaDesde and no fechaHasta returns the whole series.
            string consulta = @" SELECT * FROM segexp 
 WHERE 
     inumexp_per = @inumexp_per AND 
     iyear_per = @iyear_per AND 
     dfechaact_per = @dfechaact_per AND 
     linea_per = @linea_per AND 
     (@fechaDesde IS NULL OR dfechaact >= @fechaDesde) AND 
     (@fechaHasta IS NULL OR dfechaact <= @fechaHasta) ";

            List<Parametro> parametros = new List<Parametro>();
            // actuacion must not be null, because its _per fields are read here directly.
            parametros.Add(new Parametro(DbType.Int32, "inumexp_per", actuacion.inumexp_per));
            parametros.Add(new Parametro(DbType.Int32, "iyear_per", actuacion.iyear_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", actuacion.dfechaact_per));
            parametros.Add(new Parametro(DbType.Int32, "linea_per", actuacion.linea_per));
            // ?.Date drops the time and keeps null as null. A fechaHasta at 15:30 becomes midnight
            // of that day, so a dfechaact later than midnight on that same day falls outside the
            // range.
            parametros.Add(new Parametro(DbType.DateTime, "fechaDesde", fechaDesde?.Date));
            parametros.Add(new Parametro(DbType.DateTime, "fechaHasta", fechaHasta?.Date));

            List<segexp> lista = new List<segexp>();
            foreach (DataRow fila in FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros).Rows)
                lista.Add(parsearSegexp(fila));
            return lista;
        }
    }
}
