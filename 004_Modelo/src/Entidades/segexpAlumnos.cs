/*
 * Implements ISegexpClientes with a single nullable icodalum code.
 */
namespace Modelo.Entidades
{
    public class segexpAlumnos : ISegexpClientes
    {
        public int? icodalum { get; set; }
    }
}
