/*
 * Shows one of a fixed set of image types in a picture box that zooms to fit while keeping
 * proportions. The control owns the bitmap it shows and disposes it together with itself.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Comun.DocManager.Controls.Visores
{
    /// <summary> Visor de imágenes </summary>
    public class pnlVisorImagen : IVisor
    {
        /// <summary>
        /// Stored with the leading dot and in lower case, to match the lower-casing done in
        /// SoportaExtension.
        /// </summary>
        private static readonly string[] extensiones = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff", ".ico" };
        private readonly PictureBox imagen;

        public static bool SoportaExtension(string extension)
        {
            return extension != null && extensiones.Contains(extension.ToLower());
        }

        public pnlVisorImagen()
        {
            imagen = new PictureBox();
            imagen.Dock = DockStyle.Fill;
            imagen.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(imagen);
        }

        public override void CargarDocumento(string ruta)
        {
            base.CargarDocumento(ruta);
            // The file is read into memory so it is not kept locked while shown.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(ruta)))
                imagen.Image = new Bitmap(Image.FromStream(ms));
        }

        protected override void Dispose(bool disposing)
        {
            // The image is released only on an explicit dispose, as in the standard dispose
            // pattern, because on the finalizer path other managed objects may already be
            // finalized.
            if (disposing) imagen.Image?.Dispose();
            base.Dispose(disposing);
        }
    }
}
