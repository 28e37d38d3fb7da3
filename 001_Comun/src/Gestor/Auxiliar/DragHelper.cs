/*
 * P/Invoke declarations for the comctl32 image-list drag functions, which draw an image that
 * follows the cursor during a drag. The native API expects BeginDrag first, then DragEnter on the
 * window and DragMove as the cursor moves. DragLeave and EndDrag finish the drag, so callers must
 * keep that order.
 */
using System;
using System.Runtime.InteropServices;

namespace Comun.Gestor.Auxiliar
{
    /// <summary> Imagen que acompaña al cursor al arrastrar (funciones ImageList de comctl32) </summary>
    public static class DragHelper
    {
        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern bool ImageList_DragMove(int x, int y);

        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern void ImageList_EndDrag();

        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern bool ImageList_DragLeave(IntPtr hwndLock);

        [DllImport("comctl32.dll", CharSet = CharSet.Auto)]
        public static extern bool ImageList_DragShowNolock(bool fShow);
    }
}
