/*
 * Holds an id with nullable iddiascobro and idiacobro values, and has no behaviour.
 */
namespace Modelo.Entidades
{
    public class linediascobro
    {
        public int id { get; set; }
        public int? iddiascobro { get; set; }
        public int? idiacobro { get; set; }
    }
}
