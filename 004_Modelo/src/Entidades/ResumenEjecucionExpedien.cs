/*
 * Holds the enforcement-stage summary of a record identified by inumexp and iyear: dated steps
 * from sentencia to subasta, an entidad, a perito with appointment and acceptance dates, and
 * notes. GetFromDataRow builds an instance from a query row.
 * CrearParametrosResumenejecucionexpedien turns an instance back into named database parameters.
 * Both use the same column names, so a row read by one can be written back by the other. Only the
 * two key columns are required; every other field may be null.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Entidades
{
    public class ResumenEjecucionExpedien
    {
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public DateTime? fechaSentencia { get; set; }
        public DateTime? fechaNotificacionSentencia { get; set; }
        public DateTime? fechaSolicitudEjecucion { get; set; }
        public DateTime? fechaAutoDespachando { get; set; }
        public DateTime? fechaDiligencia { get; set; }
        public DateTime? fechaSubasta { get; set; }
        public string entidad { get; set; }


        public string perito { get; set; }
        public DateTime? fechaNombramiento { get; set; }
        public DateTime? fechaAceptacion { get; set; }
        public string notas { get; set; }
        /// <summary>
        /// Only inumexp and iyear go through Convert.ToInt32, which throws InvalidCastException on
        /// DBNull, so a row without the key fails here. The other columns use the factory's
        /// nullable helpers. A column name missing from the row's table makes the DataRow indexer
        /// throw ArgumentException.
        /// </summary>
        public static ResumenEjecucionExpedien GetFromDataRow(System.Data.DataRow fila)
        {
            ResumenEjecucionExpedien entidad = new ResumenEjecucionExpedien();

            entidad.inumexp = Convert.ToInt32(fila["inumexp"]);
            entidad.iyear = Convert.ToInt32(fila["iyear"]);
            entidad.fechaSentencia = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaSentencia"]);
            entidad.fechaNotificacionSentencia = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaNotificacionSentencia"]);
            entidad.fechaSolicitudEjecucion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaSolicitudEjecucion"]);
            entidad.fechaAutoDespachando = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAutoDespachando"]);
            entidad.fechaDiligencia = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaDiligencia"]);
            entidad.fechaSubasta = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaSubasta"]);
            entidad.entidad = FactoriaConexionSqlServer.getNullableString(fila["entidad"]);
            entidad.perito = FactoriaConexionSqlServer.getNullableString(fila["perito"]);
            entidad.fechaNombramiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaNombramiento"]);
            entidad.fechaAceptacion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAceptacion"]);
            entidad.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            return entidad;
        }
        /// <summary>
        /// Emits one parameter per property, the keys first, each named exactly like the column
        /// read in GetFromDataRow. Nullable dates and strings are passed as they stand, each tagged
        /// with an explicit DbType next to a value that may be null.
        /// </summary>
        public List<Parametro> CrearParametrosResumenejecucionexpedien()
        {
            List<Parametro> listaparam = new List<Parametro>();
            listaparam.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            listaparam.Add(new Parametro(DbType.Int32, "iyear", iyear));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaSentencia", fechaSentencia));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaNotificacionSentencia", fechaNotificacionSentencia));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaSolicitudEjecucion", fechaSolicitudEjecucion));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaAutoDespachando", fechaAutoDespachando));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaDiligencia", fechaDiligencia));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaSubasta", fechaSubasta));
            listaparam.Add(new Parametro(DbType.String, "entidad", entidad));
            listaparam.Add(new Parametro(DbType.String, "perito", perito));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaNombramiento", fechaNombramiento));
            listaparam.Add(new Parametro(DbType.DateTime, "fechaAceptacion", fechaAceptacion));
            listaparam.Add(new Parametro(DbType.String, "notas", notas));

            return listaparam;
        }
    }
}
