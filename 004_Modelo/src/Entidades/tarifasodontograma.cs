/*
 * Plain record pairing an id and rate number with a description.
 */
namespace Modelo.Entidades
{
    public class tarifasodontograma
    {
        public int id { get; set; }
        public int numtarifa { get; set; }
        public string sdescripcion { get; set; }
    }
}
