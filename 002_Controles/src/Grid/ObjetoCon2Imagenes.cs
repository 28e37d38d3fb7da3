/*
 * Holds one image for normal display and one for a selected row. The one-image constructor uses
 * the same image for both.
 */
using System.Drawing;

namespace Controles.Grid
{
    public class ObjetoCon2Imagenes
    {
        public Image imgNormal { get; set; }
        public Image imgFilaSelec { get; set; }
        public ObjetoCon2Imagenes(Image imgN)
        {
            imgNormal = imgN;
            imgFilaSelec = imgN;
        }
        public ObjetoCon2Imagenes(Image imgN, Image imgFS)
        {
            imgNormal = imgN;
            imgFilaSelec = imgFS;
        }
    }
}
