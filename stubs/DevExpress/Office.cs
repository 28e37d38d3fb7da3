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
        /// <summary>
        /// Images other than JPEG, GIF or BMP report Png here.
        /// </summary>
        public OfficeImageFormat RawFormat =>
            NativeImage.RawFormat.Equals(ImageFormat.Jpeg) ? OfficeImageFormat.Jpeg : NativeImage.RawFormat.Equals(ImageFormat.Gif) ? OfficeImageFormat.Gif
            : NativeImage.RawFormat.Equals(ImageFormat.Bmp) ? OfficeImageFormat.Bmp : OfficeImageFormat.Png;

        public byte[] GetImageBytes(OfficeImageFormat format)
        {
            using (var ms = new MemoryStream())
            {
                // Bmp, Tiff and metafile formats are saved as PNG here, not in the format asked
                // for.
                NativeImage.Save(ms, format == OfficeImageFormat.Jpeg ? ImageFormat.Jpeg : format == OfficeImageFormat.Gif ? ImageFormat.Gif : ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}

namespace DevExpress.Office.Services
{
    using DevExpress.Office.Utils;

    public interface IUriProvider
    {
        string CreateCssUri(string rootUri, string styleText, string relativeUri);
        string CreateImageUri(string rootUri, OfficeImage image, string relativeUri);
    }
}

namespace DevExpress.Office.Utils
{
    /// <summary>Unit conversions; documents measure in 1/300 inch.</summary>
    public static class Units
    {
        public static int HundredthsOfInchToDocuments(int value) => value * 3;
        public static float CentimetersToDocumentsF(float value) => value * 300F / 2.54F;
    }
}
