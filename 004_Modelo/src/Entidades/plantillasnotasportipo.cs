/*
 * Same shape as plantillasnotas plus an optional idtipoexpcli value, with no behaviour.
 */
namespace Modelo.Entidades
{
    public class plantillasnotasportipo
    {
        public int id { get; set; }

        public int? idtipoexpcli { get; set; }

        public int? tipo { get; set; }

        public int? indice { get; set; }

        public string plantilla { get; set; }
    }
}
