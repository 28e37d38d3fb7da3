/*
 * Plain data holder with an id and an sdescripcion text, with no logic.
 */
namespace Modelo.Entidades
{
    public class EvaluacionPredef
    {
        public int id { get; set; }
        public string sdescripcion { get; set; }
    }
}
