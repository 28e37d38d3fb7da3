/*
 * Chat message read from a data row. MensajePropio is true when the sender's code equals the
 * operator passed in. The text properties split the text into own and other sides and append a
 * formatted date for display.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Data;

namespace Modelo.FenbeNor.Entidades
{
    [Serializable]
    public class Mensaje
    {
        public int IdMensaje { get; set; }
        public string RemitenteMensaje { get; set; }
        public int CodOpeRemitente { get; set; }
        public string TextoMensaje { get; set; }
        public bool MensajePropio { get; set; }
        public bool MensajePendiente { get; set; } = false;
        public DateTime Fecha { get; set; }
        public string TextoMensajePropio => MensajePropio ? TextoMensaje : "";
        public string TextoMensajeOtroUsuario => !MensajePropio ? TextoMensaje : "";
        public string TextoVisible => $"{TextoMensaje} {FechaMensajeTexto}";
        /// <summary>
        /// Today's messages show only their time; older ones use the general "g" format with the
        /// short date and time.
        /// </summary>
        public string FechaMensajeTexto => Fecha.Date == DateTime.Today.Date ? Fecha.ToShortTimeString() : Fecha.ToString("g");
        public bool Leido { get; set; }
        public bool Grupo { get; set; }

        public Mensaje()
        {
        }
        public static Mensaje FromDataRow(DataRow fila, int operador)
        {
            var mensaje = new Mensaje
            {
                IdMensaje = FactoriaConexionSqlServer.getNullableInt(fila["id"]) ?? 0,
                CodOpeRemitente = FactoriaConexionSqlServer.getNullableInt(fila["remitente"]) ?? 0,
                TextoMensaje = FactoriaConexionSqlServer.getNullableString(fila["texto"]),
                Fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaenvio"]) ?? DateTime.Now,
            };
            mensaje.MensajePropio = operador == mensaje.CodOpeRemitente;
            mensaje.Grupo = FactoriaConexionSqlServer.getNullableBool(fila["grupo"]) ?? false;
            // The sender's name is read only for other people's messages; it stays null for the
            // operator's own messages.
            if(!mensaje.MensajePropio)
                mensaje.RemitenteMensaje = FactoriaConexionSqlServer.getNullableString(fila["nombreRemitente"]);
            return mensaje;
        }


    }
}
