/*
 * Holds the text criteria for a general search over contact data: name, tax id, contact and
 * address fields, and notes. The constructor sets nothing.
 */
namespace Modelo.Entidades
{
    public class BusqGeneral
    {
       
        new public string nombre { get; set; }
        public string nif { get; set; }
        public string email { get; set; }
        public string telefonos { get; set; }
        public string direccion { get; set; }
        public string poblacion { get; set; }
        public string provincia { get; set;}
        public string notas { get; set; }
        public string codpostal { get; set; }


        public BusqGeneral()
        {
        }
    }
}
