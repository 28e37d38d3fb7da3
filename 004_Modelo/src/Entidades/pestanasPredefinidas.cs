/*
 * Record with id, nombre, an optional idPadre and a tipo typed as
 * ServicioPredefinidos.eTipoPredefinido.
 */
using System;

namespace Modelo.Entidades
{
    public class pestanasPredefinidas
    {
        public int id { get; set; }
        public int? idPadre { get; set; }
        public string nombre { get; set; }
        public Modelo.Servicios.ServicioPredefinidos.ServicioPredefinidos.eTipoPredefinido tipo { get; set; }
    }
}
