/*
 * Contract for a zoomable image surface. It exposes the image, its underlying Control, zoom,
 * calibration and the measurement list. It raises zoom, paint and edition mouse events, and it can
 * zoom to fit or to a given region.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Controles.Images.Edition
{
    public interface IPictureBox
    {
        Image Image { get; set; }     
        Control Control { get; }
        int Zoom { get; set; }

        /// <summary>
        /// Returns the part of the source image currently shown, as a float rectangle.
        /// </summary>
        RectangleF GetSourceImageRegion();
        void ZoomToRegion(float x, float y, float width, float height);

        bool Calibrated { get; set; }
        List<MeassureInfo> Meassures { get; set; }

        event EventHandler ZoomChanged;
        event PaintEventHandler Painting;
        event MouseEventHandler OnEditionMouseDown;
        event MouseEventHandler OnEditionMouseMove;
        event MouseEventHandler OnEditionMouseUp;

        //Methods
        void ZoomToFit();
        ImageEditionMode EditionMode { get; set; }
    }
}
