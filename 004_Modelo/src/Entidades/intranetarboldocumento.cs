/*
 * Holds one document's path and name, tied through idintranetarbol to an intranetarbol node's id.
 */
namespace Modelo.Entidades
{
    public class intranetarboldocumento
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
        public string rutadocumento
        {
            get;
            set;
        }
        public string nombredocumento
        {
            get;
            set;
        }
    }
}
