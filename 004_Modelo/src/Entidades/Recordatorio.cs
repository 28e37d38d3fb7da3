/*
 * Describes a reminder triggered by an actuación: its origin, recipient type, reminder type,
 * template text or template id, delay in days and state. CrearParametros flattens an instance into
 * typed Parametro entries named after the storage columns, and FromDataRow rebuilds an instance
 * from a row with the same column names, so the two must keep the same names and types.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Modelo.DAOs.Factorias;
using System.Collections.Generic;

namespace Modelo.Entidades
{
    [Serializable()]
    public class Recordatorio
    {
        public int id { get; set; }
        /// <summary>
        /// Id. de la actuación q lo origina.
        /// </summary>
        public int IdActuacion { get; set; }
        /// <summary>
        /// Origen, TipoDestinatario, TipoRecordatorio and Estado travel as Int16 in both
        /// directions, so each enum value must fit in a short to survive a round trip.
        /// </summary>
        public OrigenRecordatorio Origen { get; set; } 
        public DestinatarioRecordatorio TipoDestinatario { get; set; }  
        public TipoRecordatorios TipoRecordatorio { get; set; } 
        public String Plantilla { get; set; }  
        public Nullable<int> Idplantilla { get; set; }
        /// <summary>
        /// Número de días que queremos el rec. tras las actuación ej: tras 1 mes si hay agenda pendiente.
        /// </summary>
        public int PlazoEnvio { get; set; }
        /// <summary>
        /// Activo-Inactivo
        /// </summary>
        public EstadoRecordatorio Estado { get; set; } 
        /// <summary>
        /// Not written by CrearParametros; FromDataRow always sets it to Modificacion, while an
        /// instance built with new keeps the enum's default.
        /// </summary>
        public TipoInserccion TipoInsercion { get; set; } 

        /// <summary>
        /// Builds one parameter per persisted member, casting each enum to short for DbType.Int16;
        /// Idplantilla is passed as a nullable int, and TipoInsercion is left out.
        /// </summary>
        public List<Parametro> CrearParametros()
        {
            List<Parametro> parametros = new List<Parametro> {
            new Parametro(DbType.Int32, "id", id),
            new Parametro(DbType.Int32, "idActuacion", IdActuacion),
            new Parametro(DbType.Int16, "origen", (short)Origen),
            new Parametro(DbType.Int16, "tipoDestinatario", (short)TipoDestinatario),
            new Parametro(DbType.Int16, "tipoRecordatorio", (short)TipoRecordatorio),
            new Parametro(DbType.String, "plantilla", Plantilla),
            new Parametro(DbType.Int32, "idplantilla", Idplantilla),
            new Parametro(DbType.Int32, "plazoEnvio", PlazoEnvio),
            new Parametro(DbType.Int16, "estado", (short)Estado)};
            return parametros;
        }

        /// <summary>
        /// Reads each column by name; Convert.ToInt32 and Convert.ToInt16 throw
        /// InvalidCastException on DBNull, so id, idActuacion, origen, tipoDestinatario,
        /// tipoRecordatorio, plazoEnvio and estado must hold values, while plantilla and
        /// idplantilla go through the nullable helpers.
        /// </summary>
        public static Recordatorio FromDataRow(DataRow fila)
        {
            Recordatorio entidadRecordatorio = new Recordatorio()
            {
                id = Convert.ToInt32(fila["id"]),
                IdActuacion = Convert.ToInt32(fila["idActuacion"]),
                Origen = (OrigenRecordatorio)Convert.ToInt16(fila["origen"]),
                TipoDestinatario = (DestinatarioRecordatorio)Convert.ToInt16(fila["tipoDestinatario"]),
                TipoRecordatorio = (TipoRecordatorios)Convert.ToInt16(fila["tipoRecordatorio"]),
                Plantilla = FactoriaConexionSqlServer.getNullableString(fila["plantilla"]),
                Idplantilla = FactoriaConexionSqlServer.getNullableInt(fila["idplantilla"]),
                PlazoEnvio = Convert.ToInt32(fila["plazoEnvio"]),
                Estado = (EstadoRecordatorio)Convert.ToInt16(fila["estado"]),
                TipoInsercion = TipoInserccion.Modificacion
            };
            return entidadRecordatorio;
        }

    }
}
