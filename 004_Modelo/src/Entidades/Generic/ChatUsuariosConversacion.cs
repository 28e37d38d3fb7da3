/*
 * Per-member conversation record. It holds the identity key id, the conversation and operator ids,
 * and nullable markers for the last message, the last message read and when it was read.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class ChatUsuariosConversacion : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idConversacion { get; set; }
        public int codOpe { get; set; }
        public int? IdUltimoMensaje { get; set; }
        public int? IdUltimoMensajeLeido { get; set; }
        public DateTime? FechaUltimoMensajeLeido { get; set; }
    }
}
