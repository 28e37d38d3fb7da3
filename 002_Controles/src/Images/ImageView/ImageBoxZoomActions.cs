/*
 * Zoom operations as bit flags, combinable because each one uses a distinct bit.
 */
using System;

namespace Controles.Images.ImageView {
    [Flags]
    public enum ImageBoxZoomActions {
        None = 0,
        ZoomIn = 1,
        ZoomOut = 2,
        ActualSize = 4
    }
}
