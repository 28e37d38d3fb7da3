// Stand-in for PdfiumViewer's PdfDocument. PdfiumViewer draws pages with the native PDFium library,
// which this machine lacks, so loading a document fails as it does when PDFium cannot be loaded.
using System;
using System.Drawing;
using System.IO;

namespace PdfiumViewer
{
    [Flags]
    public enum PdfRenderFlags
    {
        None = 0,
        Annotations = 0x01,
        LcdText = 0x02,
        NoNativeText = 0x04,
        Grayscale = 0x08,
        LimitImageCacheSize = 0x200,
        ForceHalftone = 0x400,
        ForPrinting = 0x800,
        CorrectFromDpi = 0x1000,
        Transparent = 0x2000
    }

    public class PdfDocument : IDisposable
    {
        private PdfDocument()
        {
        }

        public int PageCount { get; private set; }

        public System.Collections.Generic.IList<SizeF> PageSizes { get; private set; }

        public static PdfDocument Load(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException(path);
            throw new DllNotFoundException("Unable to load DLL 'pdfium.dll': the PDFium renderer is not available.");
        }

        public static PdfDocument Load(Stream stream)
        {
            throw new DllNotFoundException("Unable to load DLL 'pdfium.dll': the PDFium renderer is not available.");
        }

        public Image Render(int page, float dpiX, float dpiY, PdfRenderFlags flags)
        {
            throw new ObjectDisposedException(nameof(PdfDocument));
        }

        public void Dispose()
        {
        }
    }
}
