/*
 * Record that holds only an identity primary key id.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun
{
    public class MailDestinatarios : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
    }
}
