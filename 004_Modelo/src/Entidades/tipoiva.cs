/*
 * Plain record with idiva, a descripcion and nullable double iva and recequ values.
 */
namespace Modelo.Entidades
{
    public class tipoiva
    {
        public int idiva { get; set; }
        public string descripcion { get; set; }
        public double? iva { get; set; }
        public double? recequ { get; set; }
    }
}
