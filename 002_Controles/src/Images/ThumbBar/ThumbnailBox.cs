using Controles.Images.Auxiliar;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Images.ThumbBar
{
    /// <summary>
    /// Miniatura de una imagen de la barra; Imagen es el fichero que representa.
    /// </summary>
    public class ThumbnailBox : PictureBox
    {
        public ThumbnailBox(ImageFile imagen, int tamaño, Image provisional)
        {
            Imagen = imagen;
            Size = new Size(tamaño, tamaño);
            SizeMode = PictureBoxSizeMode.CenterImage;
            BorderStyle = BorderStyle.FixedSingle;
            Margin = new Padding(2);
            Image = provisional;
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        public ImageFile Imagen { get; private set; }
    }
}
