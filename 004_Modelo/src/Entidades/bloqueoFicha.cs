/*
 * Plain data holder with five strings (idsesion, sequipo, stabla, sclave and soperador) and two
 * int minute counts (minutosEdad and minutosRefresco). It has no methods.
 */
namespace Modelo.Entidades
{
    public class bloqueoFicha
    {
        public string idsesion { get; set; }
        public string sequipo { get; set; }
        public string stabla { get; set; }
        public string sclave { get; set; }
        public int minutosEdad { get; set; }
        public string soperador { get; set; }
        public int minutosRefresco { get; set; }
    }
}
