/*
 * Maps one row of the DocSign email table into a mailSign. ServicioDocSignWeb.obtenerListaEmails
 * calls FromDataRow once for each row returned by obtenerEmails.
 */
using Modelo.DocSign.Servicios;
using System;
using System.Data;

namespace Modelo.DocSign.Entidades
{
    /// <summary>
    /// Clase que controla un Mail enviado por DocSign
    /// </summary>
    public class mailSign
    {
        public int id { get; set; }
        public DateTime fecha { get; set; }
        public string destinatarios { get; set; }
        public string adjunto { get; set; }
        public ServicioDocSignWeb.EstadoCorreo estado { get; set; }
        public DateTime? fechaEnvio { get; set; }
        public string guid { get; set; }

        public static mailSign FromDataRow(System.Data.DataRow fila)
        {
            mailSign email = new mailSign();
            email.id = fila.Field<int>("id");
            // id and fecha are read with Field and throw on DBNull, unlike the nullable columns
            // below.
            email.fecha = fila.Field<DateTime>("fecha");
            email.destinatarios = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["destinatarios"]);
            email.adjunto = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["adjunto"]);
            email.fechaEnvio = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaEnvio"]);

            // The state comes from the enviado column. A null becomes 0, that is pendiente, and
            // any number outside the enum's range is cast without error into an unnamed enum
            // value.
            email.estado = (ServicioDocSignWeb.EstadoCorreo)(Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableShort(fila["enviado"]) ?? 0);
            email.guid = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["guid"]);

            return email;
        }
    }
}
