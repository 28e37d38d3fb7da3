/*
 * String value keyed by idCampo and a long codigo; no behaviour.
 */
namespace Modelo.Entidades
{
    public class persoValores
    {
        public int idCampo { get; set; }
        public long codigo { get; set; }
        public string valor { get; set; }
    }
}
