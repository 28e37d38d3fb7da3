/*
 * Attachment row linked to a receta through id_receta, with the adjunto string, a descripcion and
 * a required fecha.
 */
using System;
using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic
{
    public class recetasAdjuntos : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int id_receta { get; set; }
        public string adjunto { get; set; }
        public string descripcion { get; set; }
        public DateTime fecha { get; set; }
    }
}
