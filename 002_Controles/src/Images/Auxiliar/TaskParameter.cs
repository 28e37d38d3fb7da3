/*
 * Value pair that carries a main index together with a thread index.
 */
namespace Controles.Images.Auxiliar
{
    internal struct TaskParameter
    {
        public int mainIndex;
        public int threadIndex;
    }
}
