/*
 * Pairs an idirpf key and a description with a nullable double irpf.
 */
namespace Modelo.Entidades
{
    public class tipoirpf
    {
        public int idirpf { get; set; }
        public string descripcion { get; set; }
        public double? irpf { get; set; }
    }
}
