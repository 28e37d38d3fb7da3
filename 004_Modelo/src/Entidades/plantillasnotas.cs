/*
 * Plain holder for a plantilla text with optional tipo and indice numbers.
 */
namespace Modelo.Entidades
{
    public class plantillasnotas
    {
        public int id { get; set; }

        public int? tipo { get; set; }

        public int? indice { get; set; }

        public string plantilla { get; set; }
    }
}
