/*
 * Record with id and idgrupo and the strings campo, campoVisualizacion, nombre and texto.
 */
using System;

namespace Modelo.Entidades
{
    public class gestordetalle
    {
        public string campo { get; set; }
        public string campoVisualizacion { get; set; }
        public int id { get; set; }
        public int idgrupo { get; set; }
        public string nombre { get; set; }
        public string texto { get; set; }
    }
}
