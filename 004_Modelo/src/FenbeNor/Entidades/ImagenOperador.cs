/*
 * Base class for anything that shows an operator-style round avatar. Derived classes supply a name
 * and an integer image code. When no image file can be used, a circle with the name's first letter
 * is drawn, in a palette color chosen from the name's hash. Finished bitmaps are kept in a static
 * dictionary keyed by the image code, so every object with the same code shares one bitmap.
 */
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Modelo.FenbeNor.Entidades
{
    public abstract class ImagenOperador
    {
        public static readonly List<Color> ColoresBase = new List<Color>
        {
            Colores.DelphiIntColorToColor(8689404),
            Colores.DelphiIntColorToColor(14982788),
            Colores.DelphiIntColorToColor(6610596),
            Colores.DelphiIntColorToColor(7649020),
            Colores.DelphiIntColorToColor(8703700),
            Colores.DelphiIntColorToColor(16033476),
            Colores.DelphiIntColorToColor(12897956),
            Colores.DelphiIntColorToColor(7661308),
        };
        private Image _imagenBase;
        private bool _inicializado;
        private Bitmap _imagenConversacion;
        private static readonly Dictionary<int, Bitmap> ImagenesOperador = new Dictionary<int, Bitmap>();
        public abstract string NombreBase { get; }
        public abstract int CodigoImagen { get; }
        
        public string RutaImagen { get; set; }
        /// <summary>
        /// Built once per object; throws if NombreBase is null or empty.
        /// </summary>
        public Image ImagenBase => _imagenBase ?? (_imagenBase = Imagenes.CrearImagenCirculo(ColorImagenBase, nombre: NombreBase.Substring(0, 1).ToUpper()));

        /// <summary>
        /// The hash picks one of the eight colors; for example, a hash of -13 gives 13 % 8 = 5, the
        /// sixth color.
        /// </summary>
        private Color ColorImagenBase => ColoresBase[Math.Abs(NombreBase.GetHashCode()) % ColoresBase.Count];

        /// <summary>
        /// Widths above 1024 become 640 and heights above 768 become 480. The source is drawn
        /// unscaled at the origin and clipped to an ellipse, so a 1200x900 image is cropped to its
        /// top-left 640x480 part, not shrunk.
        /// </summary>
        public static Image CropCircle2(Image imgSource)
        {
            // Resize images visualization properly, just a fix
            var w = imgSource.Width;
            if (w > 1024) w = 640;
            var h = imgSource.Height;
            if (h > 768) h = 480;
            // conversion to bitmap
            using (var src = new Bitmap(imgSource))
            {
                Bitmap bitm;
                // create a new bitmap with round edges
                bitm = new Bitmap(w, h);
                // High-DPI sources take the new bitmap's resolution, so drawing at a point does
                // not change their drawn size.
                if (imgSource.HorizontalResolution > 200 || imgSource.VerticalResolution > 200)
                    src.SetResolution(bitm.HorizontalResolution, bitm.VerticalResolution);
                using (var path = new GraphicsPath())
                {
                    path.AddEllipse(0, 0, w, h);
                    using (var g = Graphics.FromImage(bitm))
                    {
                        g.SetClip(path);
                        g.DrawImage(src, Point.Empty);
                    }
                }
                // The caller owns the returned bitmap; only the temporary copy of the source is
                // disposed.
                return bitm;
            }
        }

        public Bitmap ImagenConversacion
        {
            get
            {
                // A cache hit wins over this object's own field, and the setter does not touch the
                // cache, so a bitmap set after caching is replaced on the next read.
                if (ImagenesOperador.ContainsKey(CodigoImagen))
                {
                    _imagenConversacion = ImagenesOperador[CodigoImagen];
                }
                else
                {
                    // Falls back to the letter circle when no path is set or the file does not
                    // exist.
                    if (_imagenConversacion == null && (string.IsNullOrWhiteSpace(RutaImagen) || !File.Exists(RutaImagen)))
                    {
                        _imagenConversacion = new Bitmap(ImagenBase);
                    }
                    else
                    {
                        _imagenConversacion = _imagenConversacion ?? (Bitmap)CropCircle2(Image.FromFile(RutaImagen));
                    }
                    // Whatever bitmap was chosen becomes the shared one for this image code from
                    // now on.
                    ImagenesOperador[CodigoImagen] = _imagenConversacion;
                }
                return _imagenConversacion;
            }
            set
            {
                _imagenConversacion = value;
            }
        }
    }
}
