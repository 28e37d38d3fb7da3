/*
 * Send record tying idInforme and idmail to a scheduled date and a message date. Both dates are
 * non-nullable DateTime, so an unset one reads as DateTime.MinValue.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class gestorcuadroinformesEnvios : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idInforme { get; set; }
        public int idmail { get; set; }
        public DateTime fechaEnvioProgramado { get; set; }
        public DateTime fechaEnvioMensaje { get; set; }
    }
}
