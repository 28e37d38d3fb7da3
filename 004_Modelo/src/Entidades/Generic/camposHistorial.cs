/*
 * Per-field settings row that ties idCampo to idPanel and to an optional idActuaci, with an
 * etiqueta and an int visible flag instead of a bool.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class camposHistorial : IGenericEntity
    {
        public string etiqueta { get; set; }
        public int? idActuaci { get; set; }
        public int idCampo { get; set; }
        public int idPanel { get; set; }
        public int visible { get; set; }
    }
}
