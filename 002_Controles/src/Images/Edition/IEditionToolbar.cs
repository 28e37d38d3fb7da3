/*
 * Contract for an image-editing toolbar. It raises events for edit actions, undo, redo, save,
 * zoom, edition mode and measurements. It holds a thumbnail, zoom rectangle, calibration flag and
 * a DataTable of measurements. The host pushes zoom state through updateZoom and starts measuring
 * through startMeassuring.
 */
using System;
using System.Data;
using System.Drawing;

namespace Controles.Images.Edition
{
    public interface IEditionToolbar
    {
        event EventHandler<ActionEventArgs> ActionPerformed;
        event EventHandler UndoAction;
        event EventHandler RedoAction;
        event EventHandler SaveAction;
        event EventHandler ZoomLocationChanged;
        event EventHandler ZoomChanged;
        event EventHandler EditionModeChanged;

        #region Meassures
        event EventHandler CreateMeassure;
        event EventHandler DeleteMeassure;
        event EventHandler EditMeassure;
        event EventHandler ShowHideMeassure;
        event EventHandler<SelectionEventArgs> MeassureVisibilityChanged;
        #endregion

        //Properties
        Image Thumbnail { get; set; }
        Rectangle OuterZoomRect { get; set; }
        ImageEditionMode EditionMode { get; set; }
        int Zoom { get; set; }
        bool Calibrated { get; set; }
        DataTable Meassures { get; set; }
        /// <summary>
        /// Read-only, so only the implementer decides which measurement is current.
        /// </summary>
        int CurrentMeassureIndex { get; }

        //Methods
        void updateZoom(int zoom, Rectangle rect, Size originalSize);
        void startMeassuring();
        bool ShowMeassuresPanel { get; set; }
    }
}
