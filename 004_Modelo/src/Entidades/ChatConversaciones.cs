/*
 * Conversation record whose id is marked through Campo as an identity primary key, plus a name and
 * a group flag.
 */
using System;
using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class ChatConversaciones : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public string Nombre { get; set; }
        public bool grupo { get; set; }
    }
}
