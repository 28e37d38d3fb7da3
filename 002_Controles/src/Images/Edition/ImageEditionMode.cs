/*
 * Editor interaction modes, including crop, calibration, measuring and selection.
 */
namespace Controles.Images.Edition
{
    public enum ImageEditionMode
    {
        Normal,
        Crop,
        Calibration,
        Meassure,
        Selection
    }
}
