/*
 * Implements ISegexpClientes with a single nullable icodcli code.
 */
namespace Modelo.Entidades
{
    public class segexpClientes : ISegexpClientes
    {
        public int? icodcli { get; set; }
    }
}
