// Stand-in for iTextSharp.text.pdf.Barcode128: the bars come from iTextSharp.LGPLv2.Core's Code 128
// encoder and are drawn on a System.Drawing bitmap, as iTextSharp's CreateDrawingImage does.
extern alias LGPL;
using System.Drawing;
using L = LGPL::iTextSharp.text.pdf;

namespace iTextSharp.text.pdf
{
    public class Barcode128
    {
        public const int CODE128 = L.Barcode.CODE128;
        public const int CODE128_UCC = L.Barcode.CODE128_UCC;
        public const int CODE128_RAW = L.Barcode.CODE128_RAW;

        public Barcode128()
        {
            CodeType = CODE128;
            BarHeight = 24;
            ChecksumText = false;
            GenerateChecksum = false;
            StartStopText = false;
            Code = "";
        }

        public int CodeType { get; set; }

        public bool ChecksumText { get; set; }

        public bool GenerateChecksum { get; set; }

        public bool StartStopText { get; set; }

        public string Code { get; set; }

        public float BarHeight { get; set; }

        public Image CreateDrawingImage(Color foreground, Color background)
        {
            string bCode;
            if (CodeType == CODE128_RAW)
            {
                int idx = Code.IndexOf('\uffff');
                bCode = idx >= 0 ? Code.Substring(0, idx) : Code;
            }
            else
            {
                bCode = L.Barcode128.GetRawText(Code, CodeType == CODE128_UCC);
            }
            int len = bCode.Length;
            int fullWidth = (len + 2) * 11 + 2;
            byte[] bars = L.Barcode128.GetBarsCode128Raw(bCode);
            int height = (int)BarHeight;
            Bitmap bmp = new Bitmap(fullWidth, height);
            for (int h = 0; h < height; ++h)
            {
                bool print = true;
                int ptr = 0;
                for (int k = 0; k < bars.Length; ++k)
                {
                    int w = bars[k];
                    Color c = print ? foreground : background;
                    print = !print;
                    for (int j = 0; j < w; ++j)
                        bmp.SetPixel(ptr++, h, c);
                }
            }
            return bmp;
        }
    }
}
