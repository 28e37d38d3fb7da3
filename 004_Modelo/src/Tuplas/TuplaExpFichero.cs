/*
 * Value type grouping an expediente number and year with a client code and a line.
 */
namespace Modelo.Tuplas
{
    public struct TuplaExpFichero
    {
        public int inumexp;
        public int iyear;
        public int icodcli;
        public int linea;
    }
}
