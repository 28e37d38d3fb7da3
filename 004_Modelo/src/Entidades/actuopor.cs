/*
 * Plain holder of four properties with no behavior: three ints and the string Descripcion.
 */
namespace Modelo.Entidades
{
    public class actuopor
    {
        public int Indice { get; set; }

        public int Orden { get; set; }

        public int Campo { get; set; }

        public string Descripcion { get; set; }
    }
}
