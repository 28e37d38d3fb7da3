/*
 * Three integer settings keyed by codope, each zero when unset.
 */
namespace Modelo.Entidades
{
    public class configtpv
    {
        public int codope { get; set; }
        public int gridarticulos { get; set; }
        public int altacodbarras { get; set; }
    }
}
