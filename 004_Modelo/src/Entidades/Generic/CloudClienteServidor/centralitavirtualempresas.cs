/*
 * Record whose identity key Id links a company id and a company number to a phone string.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.CloudClienteServidor
{
    public class centralitavirtualempresas : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int Id { get; set; }
        public int IdEmpresa { get; set; }
        public int NumEmpresa { get; set; }
        public string TelefonoCentralita { get; set; }
    }
}
