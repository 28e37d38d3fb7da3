/*
 * Plain holder that pairs an integer id with a nombre string, with no logic.
 */
namespace Modelo.Entidades
{
    public class odontab
    {
        public int id { get; set; }

        public string nombre { get; set; }
    }
}
