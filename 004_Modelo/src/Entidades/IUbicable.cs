/*
 * Holds postal code, province, town and country as plain strings, with no validation or
 * formatting.
 */
namespace Modelo.Entidades
{
    public class IUbicable
    {
        public string codpostal { get; set; }
        public string provincia { get; set; }
        public string poblacion { get; set; }
        public string pais { get; set; }
    }
}
