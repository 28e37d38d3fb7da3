/*
 * Named entry with an id and an optional parent id.
 */
namespace Modelo.Entidades
{
    public class actuaciPestana
    {
        public int id { get; set; }
        public int? padre { get; set; }
        public string snombre { get; set; }
    }
}
