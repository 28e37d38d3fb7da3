/*
 * Property-only record for an inumexp, iyear and codsubusu, with decimal fields porcenEstimado,
 * horasEstimadas, honorarioHora, costeHora and porcenDesvioFact and a facturado flag; nothing is
 * computed here.
 */
namespace Modelo.Entidades
{
    public class expResumenHono
    {
        public int id { get; set; }
        public int inumexp { get; set; }
        public int iyear { get; set; }
        public int codsubusu { get; set; }
        public decimal porcenEstimado { get; set; }
        public decimal horasEstimadas { get; set; }
        public decimal honorarioHora { get; set; }
        public decimal costeHora { get; set; }
        public bool facturado { get; set; }
        public decimal porcenDesvioFact { get; set; }
    }
}
