/*
 * Plain data holder with no behavior; habilitada is a non-nullable bool and id_habitacion may be
 * null.
 */
namespace Modelo.Entidades
{
    public class camas
    {
        public int id { get; set; }

        public string numcama { get; set; }
        public bool habilitada { get; set; }
        public string tipo { get; set; }
        public int? id_habitacion { get; set; }

        
    }
}
