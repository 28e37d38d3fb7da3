/*
 * Record with an idLista, an optional idGrupo, an importar flag, a usuario and two separate order
 * values, orden and ordenGlobal.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorlistagrupo
    {
        public int id { get; set; }
        public int? idGrupo { get; set; }
        public int idLista { get; set; }
        public bool importar { get; set; }
        public int orden { get; set; }
        public int ordenGlobal { get; set; }
        public int usuario { get; set; }
    }
}
