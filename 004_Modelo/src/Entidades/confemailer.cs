/*
 * Per-codope set of five boolean email-sending options; each defaults to false when an instance is
 * built without values.
 */
namespace Modelo.Entidades
{
    public class confemailer
    {
        public int codope { get; set; }
        public bool enviartodasdirecciones { get; set; }
        public bool unicocorreoporcliente { get; set; }
        public bool evitarenvioduplicados { get; set; }
        public bool confirmacionlectura { get; set; }
        public bool crearactuacionenvio { get; set; }
    }
}
