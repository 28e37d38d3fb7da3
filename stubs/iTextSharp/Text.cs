// Stand-in for iTextSharp.text (Rectangle, Font, FontFactory): wrappers of iTextSharp.LGPLv2.Core's.
extern alias LGPL;

namespace iTextSharp.text
{
    public class Rectangle
    {
        internal readonly LGPL::iTextSharp.text.Rectangle rect;

        internal Rectangle(LGPL::iTextSharp.text.Rectangle rect)
        {
            this.rect = rect;
        }

        public Rectangle(float llx, float lly, float urx, float ury)
        {
            rect = new LGPL::iTextSharp.text.Rectangle(llx, lly, urx, ury);
        }

        public float Width
        {
            get { return rect.Width; }
        }

        public float Height
        {
            get { return rect.Height; }
        }
    }

    public class Font
    {
        internal readonly LGPL::iTextSharp.text.Font font;

        /// <summary>
        /// Fonts here come only from FontFactory.GetFont, unlike iTextSharp, whose Font also has
        /// public constructors.
        /// </summary>
        internal Font(LGPL::iTextSharp.text.Font font)
        {
            this.font = font;
        }
    }

    public sealed class FontFactory
    {
        public static bool IsRegistered(string fontname)
        {
            return LGPL::iTextSharp.text.FontFactory.IsRegistered(fontname);
        }

        public static void Register(string path)
        {
            LGPL::iTextSharp.text.FontFactory.Register(path);
        }

        public static Font GetFont(string fontname, string encoding, bool embedded)
        {
            return new Font(LGPL::iTextSharp.text.FontFactory.GetFont(fontname, encoding, embedded));
        }
    }
}
