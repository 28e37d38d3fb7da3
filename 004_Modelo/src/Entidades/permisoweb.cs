/*
 * Record pairing a codope and a codpermiso string with five bool flags, acceso, nueva, editar,
 * eliminar and importes, all false by default.
 */
namespace Modelo.Entidades
{
    public class permisoweb
    {
        public int codope { get; set; }
        public string codpermiso { get; set; }
        public bool acceso { get; set; }
        public bool nueva { get; set; }
        public bool editar { get; set; }
        public bool eliminar { get; set; }
        public bool importes { get; set; }
    }
}
