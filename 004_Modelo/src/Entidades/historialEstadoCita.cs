/*
 * Record marked IGenericEntity, with fInicio and ffin DateTimes, an int tiempo, short idEstado and
 * tabla, an idAct and a usuario string.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class historialEstadoCita : IGenericEntity
    {
        public DateTime ffin { get; set; }
        public DateTime fInicio { get; set; }
        public int idAct { get; set; }
        public short idEstado { get; set; }
        public short tabla { get; set; }
        public int tiempo { get; set; }
        public string usuario { get; set; }
    }
}
