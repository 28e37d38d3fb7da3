/*
 * Record with a required codusu and id, a tipo, descripcion and notas, and optional icodcli,
 * inumexp, iyear and fecha values that may all be null.
 */
using System;

namespace Modelo.Entidades
{
    public class gesimagPlantilla
    {
        public int codusu { get; set; }
        public string descripcion { get; set; }
        public DateTime? fecha { get; set; }
        public int? icodcli { get; set; }
        public int id { get; set; }
        public int? inumexp { get; set; }
        public int? iyear { get; set; }
        public string notas { get; set; }
        public string tipo { get; set; }
    }
}
