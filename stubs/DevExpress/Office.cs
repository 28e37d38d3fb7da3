// Stand-in for DevExpress: DevExpress.Office.Utils (images held by documents).
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DevExpress.Office.Utils
{
    public enum OfficeImageFormat { Png, Jpeg, Gif, Bmp, Tiff, Emf, Wmf }

    public class OfficeImage
    {
        public OfficeImage(Image image) { NativeImage = image; }

        public Image NativeImage { get; }
        public Size SizeInPixels => NativeImage.Size;

        public byte[] GetImageBytes(OfficeImageFormat format)
        {
            using (var ms = new MemoryStream())
            {
                NativeImage.Save(ms, format == OfficeImageFormat.Jpeg ? ImageFormat.Jpeg : format == OfficeImageFormat.Gif ? ImageFormat.Gif : ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
