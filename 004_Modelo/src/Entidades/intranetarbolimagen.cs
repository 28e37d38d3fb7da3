/*
 * Holds one image path, tied through idintranetarbol to an intranetarbol node's id.
 */
namespace Modelo.Entidades
{
    public class intranetarbolimagen
    {
        public int id
        {
            get;
            set;
        }
        public int idintranetarbol
        {
            get;
            set;
        }
        public string ruta
        {
            get;
            set;
        }
    }
}
