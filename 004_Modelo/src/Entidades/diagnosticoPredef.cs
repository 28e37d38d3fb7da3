/*
 * Plain data holder with an id and three text fields: diagnostico, tipo and codigocie9.
 */
namespace Modelo.Entidades
{
    public class diagnosticoPredef
    {
        public int id { get; set; }
        public string diagnostico { get; set; }
        public string tipo { get; set; }
        public string codigocie9 { get; set; }
    }
}
