/*
 * Links bitmaps to string values for one named column that also has a default value, and compares
 * two bitmaps byte by byte through memcmp from msvcrt.dll.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Modelo.Auxiliar
{
    /// <summary>
    /// Clase que permite mapear iconos por valor
    /// </summary>
    public class MNImageColumn
    {
        public string column { get; set; }
        public string defaultValue { get; set; }
        /// <summary>
        /// Keys are Bitmap instances compared by reference, so a lookup only finds the same
        /// instance that was added, and adding one instance twice throws ArgumentException.
        /// </summary>
        public Dictionary<Bitmap, string> valores { get; private set; }
        public MNImageColumn(string column, string valor)
        {
            this.column = column;
            this.defaultValue = valor;
            valores = new Dictionary<Bitmap, string>();
        }
        public void AñadirIcono(Image icono, string valor)
        {
            // The Image must actually be a Bitmap, or this cast throws InvalidCastException.
            valores.Add((Bitmap)icono, valor);
        }

        /// <summary>
        /// Funcion para comparar imagenes https://stackoverflow.com/questions/8595462/compare-two-images-byte-by-byte-c-sharp
        /// </summary>
        [DllImport("msvcrt.dll")]
        private static extern int memcmp(IntPtr b1, IntPtr b2, long count);

        public static bool CompareMemCmp(Bitmap b1, Bitmap b2)
        {
            // Returns false when exactly one argument is null or when the sizes differ.
            if ((b1 == null != (b2 == null)) || b1.Size != b2.Size)
                return false;

            // Copies both images so that each can be locked as 32bpp ARGB, whatever its own pixel
            // format.
            var bmp1 = new Bitmap(b1);
            var bmp2 = new Bitmap(b2);

            BitmapData bd1 = bmp1.LockBits(new Rectangle(new Point(0, 0), bmp1.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData bd2 = bmp2.LockBits(new Rectangle(new Point(0, 0), bmp2.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            try
            {
                IntPtr bd1scan0 = bd1.Scan0;
                IntPtr bd2scan0 = bd2.Scan0;

                int stride = bd1.Stride;
                // Both locks share the same size and format, so bd1's stride fits both buffers; a
                // 16x16 image compares 64 * 16 = 1024 bytes.
                int len = stride * bmp1.Height;

                return memcmp(bd1scan0, bd2scan0, len) == 0;
            }
            finally
            {
                // Unlocks and disposes only the copies; the caller's bitmaps are not touched.
                bmp1.UnlockBits(bd1);
                bmp2.UnlockBits(bd2);
                bmp1.Dispose();
                bmp2.Dispose();
            }
        }
    }
}
