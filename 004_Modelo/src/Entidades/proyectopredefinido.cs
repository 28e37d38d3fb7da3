/*
 * Plain record of preset values for a proyecto: categoria, prioridad, timing and puntuacion. orden
 * and utilizado are plain ints defaulting to 0; nothing in this class increments utilizado.
 */
using System;

namespace Modelo.Entidades
{
    public class proyectopredefinido
    {
        public string canal { get; set; }
        public int? codusu { get; set; }
        public string descripcion { get; set; }
        public string grupousuario { get; set; }
        public int id { get; set; }
        public int? idCategoria { get; set; }
        public int orden { get; set; }
        public string prioridad { get; set; }
        public decimal? puntuacion { get; set; }
        public string referencia { get; set; }
        public int? tiempomaximo { get; set; }
        public int? tiempopromedio { get; set; }
        public string tipo { get; set; }
        public int utilizado { get; set; }
    }
}
