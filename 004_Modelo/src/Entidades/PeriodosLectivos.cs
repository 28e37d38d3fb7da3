/*
 * Plain id-and-description pair with no behaviour; both properties can be set freely.
 */
namespace Modelo.Entidades
{
    public class PeriodosLectivos
    {
        public int id { get; set; }
        public string descripcion { get; set; }
    }
}
