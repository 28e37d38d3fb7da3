/*
 * Links an average, by idMedia, to one associated assessed test.
 */
namespace Modelo.Entidades
{
    public class PruebasEvaluablesMedias
    {
        public int id { get; set; }
        public int idMedia { get; set; }
        public int idPruebaEvaluableAsociada { get; set; }        
    }
}
