/*
 * Message record that is declared in the Modelo namespace rather than Modelo.Entidades. Its Id is
 * marked through Campo as an identity primary key. FromDataRow builds a message by copying
 * same-named columns through GenericEntityHelper.
 */
using System;
using System.Data;
using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo
{
    public class ChatMensajes : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int Id { get; set; }
        public int IdConversacion { get; set; }
        public int Remitente { get; set; }
        public DateTime FechaEnvio { get; set; }
        public string Texto { get; set; }

        /// <summary>
        /// Only columns whose names match a settable property are copied; properties with no
        /// matching column keep their default.
        /// </summary>
        public static ChatMensajes FromDataRow(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<ChatMensajes>(fila);
        }
    }
}
