/*
 * Turns drops on or off for a DevExpress gallery by setting its AllowDrop flag; the class attaches
 * no drag or drop handlers itself.
 */
using DevExpress.XtraBars.Ribbon;

namespace Comun.DocManager.Controls
{
    /// <summary> Arrastrar y soltar sobre una galería de imágenes </summary>
    public class GalleryControlExtension
    {
        private readonly GalleryControl galeria;

        public GalleryControlExtension(GalleryControl galeria)
        {
            // Stores a reference, so both methods change the caller's own gallery.
            this.galeria = galeria;
        }

        public void EnableDragDrop()
        {
            galeria.AllowDrop = true;
        }

        public void DisableDragDrop()
        {
            galeria.AllowDrop = false;
        }
    }
}
