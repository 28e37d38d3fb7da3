/*
 * Plain record with a description, account and counterpart, an optional amount, notes, area and
 * reference.
 */
namespace Modelo.Entidades
{
    public class suplidos
    {
        public string descripcion { get; set; }
        public string cuenta { get; set; }
        public decimal? importe { get; set; }
        public string notas { get; set; }
        public string contrapartida { get; set; }
        public string area { get; set; }
        public string referencia { get; set; }
    }
}
