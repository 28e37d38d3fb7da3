using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Controles.Images.Auxiliar
{
    /// <summary>
    /// Imagen guardada en un fichero. La imagen se lee del fichero cada vez que se pide, sin dejarlo
    /// bloqueado; Tag lleva los datos que la acompañan.
    /// </summary>
    public class ImageFile
    {
        public ImageFile(string longFileName, object tag = null)
        {
            LongFileName = longFileName;
            Tag = tag;
        }

        public string LongFileName { get; private set; }

        public string ShortFileName { get { return Path.GetFileName(LongFileName); } }

        public object Tag { get; set; }

        public Image FullSizeImage { get { return ImageHelper.ToImage(LongFileName); } }
    }

    /// <summary>
    /// Conjunto de imágenes a partir de sus ficheros: cada entrada da la ruta (valor) y el Tag de
    /// la imagen (clave), en el orden del diccionario.
    /// </summary>
    public class ImageFolder
    {
        public ImageFolder(Dictionary<object, string> files)
        {
            ImagesList = files.Select(f => new ImageFile(f.Value, f.Key)).ToList();
        }

        public List<ImageFile> ImagesList { get; private set; }
    }
}
