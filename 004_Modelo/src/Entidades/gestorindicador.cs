/*
 * Record with non-nullable id, idConsulta, idCuadro, idResumen and orden, plus strings for nombre,
 * filtro, formato and activacion.
 */
using System;

namespace Modelo.Entidades
{
    public class gestorindicador
    {
        public string activacion { get; set; }
        public string campoDato { get; set; }
        public string descripcion { get; set; }
        /// <summary>
        /// fecha is a string, not a DateTime, so it holds text rather than a parsed date.
        /// </summary>
        public string fecha { get; set; }
        public string filtro { get; set; }
        public string formato { get; set; }
        public int id { get; set; }
        public int idConsulta { get; set; }
        public int idCuadro { get; set; }
        public int idResumen { get; set; }
        public string nombre { get; set; }
        public int orden { get; set; }
    }
}
