/*
 * Plain data holder that links the ints numexp, iyear and linea to a codcolit, with numreferencia
 * and posicion text fields.
 */
namespace Modelo.Entidades
{
    public class expcolit
    {
        public int numexp { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public int codcolit { get; set; }
        public string numreferencia { get; set; }
        public string posicion { get; set; }
    }
}
