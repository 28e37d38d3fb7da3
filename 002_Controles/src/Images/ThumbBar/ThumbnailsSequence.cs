/*
 * Shows a scrolling row of thumbnail boxes, one per image file, and fills them in on a background
 * thread. ShowThumbnails adds boxes that show the loading image, selects the first one if nothing
 * is selected, and starts a thread over a copy of the list. That thread loads and shrinks each
 * image and hands the result to the UI thread with BeginInvoke. The volatile detener flag, set by
 * StopThumbnailsGeneration and Dispose, is the only way to stop it.
 */
using Controles.Images.Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Controles.Images.ThumbBar
{
    /// <summary>
    /// Barra horizontal con una miniatura por imagen. Las miniaturas se muestran primero con
    /// LoadingImageThumbnail y se generan después en segundo plano; una imagen que no se puede leer
    /// queda con InvalidImageThumbnail y una que no cabe en memoria con TooLargeImageThumbnail.
    /// </summary>
    public class ThumbnailsSequence : UserControl
    {
        private readonly FlowLayoutPanel panel;
        private readonly List<ThumbnailBox> miniaturas = new List<ThumbnailBox>();
        private Thread generacion;
        private volatile bool detener;
        private ThumbnailBox currentThumbnail;

        public ThumbnailsSequence()
        {
            // WrapContents false keeps all boxes on one row, and AutoScroll adds the scroll bar.
            panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, WrapContents = false };
            Controls.Add(panel);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThumbnailBox CurrentThumbnail
        {
            get { return currentThumbnail; }
            set
            {
                if (currentThumbnail == value) return;
                // The previous box gets the control's own back colour again before the new one is
                // highlighted.
                if (currentThumbnail != null) currentThumbnail.BackColor = BackColor;
                currentThumbnail = value;
                if (currentThumbnail != null)
                {
                    currentThumbnail.BackColor = SystemColors.Highlight;
                    panel.ScrollControlIntoView(currentThumbnail);
                }
            }
        }

        public Image InvalidImageThumbnail { get; set; }
        public Image LoadingImageThumbnail { get; set; }
        public Image TooLargeImageThumbnail { get; set; }

        [DefaultValue(64)]
        public int ThumbnailWidthAndHeight { get; set; } = 64;

        /// <summary>
        /// Añade una miniatura por fichero (clave: Tag de la imagen, valor: ruta) y empieza a
        /// generarlas.
        /// </summary>
        public void ShowThumbnails(Dictionary<object, string> files)
        {
            foreach (ImageFile imagen in new ImageFolder(files).ImagesList)
            {
                var miniatura = new ThumbnailBox(imagen, ThumbnailWidthAndHeight, LoadingImageThumbnail);
                // Clicking a box selects it.
                miniatura.Click += (s, e) => CurrentThumbnail = (ThumbnailBox)s;
                miniaturas.Add(miniatura);
                panel.Controls.Add(miniatura);
            }
            if (miniaturas.Count > 0 && CurrentThumbnail == null) CurrentThumbnail = miniaturas[0];

            detener = false;
            // The thread gets its own copy, so adding or clearing boxes on the UI thread does not
            // change the list being walked.
            var pendientes = new List<ThumbnailBox>(miniaturas);
            generacion = new Thread(() => GenerarMiniaturas(pendientes)) { IsBackground = true };
            generacion.Start();
        }

        private void GenerarMiniaturas(List<ThumbnailBox> pendientes)
        {
            foreach (ThumbnailBox miniatura in pendientes)
            {
                if (detener) return;
                Image resultado;
                try
                {
                    // A null result gets the invalid placeholder; the full-size image is disposed
                    // as soon as the thumbnail exists.
                    using (Image original = ImageHelper.ToImage(miniatura.Imagen.LongFileName))
                        resultado = original == null ? InvalidImageThumbnail : ImageResizer.CreateThumbnailFromImage(original, ThumbnailWidthAndHeight);
                }
                catch (OutOfMemoryException)
                {
                    // Running out of memory while decoding or resizing is shown as too large,
                    // separately from other failures, which count as unreadable.
                    resultado = TooLargeImageThumbnail;
                }
                catch (Exception)
                {
                    resultado = InvalidImageThumbnail;
                }
                // A stop request, a disposed box or a box with no window handle yet skips the
                // update, because BeginInvoke needs a live handle.
                if (detener || miniatura.IsDisposed || !miniatura.IsHandleCreated) continue;
                // Image is set on the UI thread because controls may only be changed from the
                // thread that owns them.
                miniatura.BeginInvoke((Action)(() => miniatura.Image = resultado));
            }
        }

        public void StopThumbnailsGeneration()
        {
            detener = true;
            // Waits at most a second; a thread still working then finishes its current image and
            // exits at the next check without updating anything, because detener is set.
            generacion?.Join(1000);
            generacion = null;
        }

        public void DisposeOfPreviousThumbnails()
        {
            // The selection is cleared first, so CurrentThumbnail never points to a disposed box.
            CurrentThumbnail = null;
            panel.Controls.Clear();
            foreach (ThumbnailBox miniatura in miniaturas)
                miniatura.Dispose();
            miniaturas.Clear();
        }

        public void MoveToNextThumbnail()
        {
            // With no selection IndexOf gives -1, so this moves to the first box, while
            // MoveToPreviousThumbnail does nothing.
            int i = miniaturas.IndexOf(CurrentThumbnail);
            if (i + 1 < miniaturas.Count) CurrentThumbnail = miniaturas[i + 1];
        }

        public void MoveToPreviousThumbnail()
        {
            int i = miniaturas.IndexOf(CurrentThumbnail);
            if (i > 0) CurrentThumbnail = miniaturas[i - 1];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) StopThumbnailsGeneration();
            base.Dispose(disposing);
        }
    }
}
