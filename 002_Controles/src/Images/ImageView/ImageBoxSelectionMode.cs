/*
 * Selection behaviors for the image box: none, a rectangle, or a zoom region.
 */
namespace Controles.Images.ImageView {
    public enum ImageBoxSelectionMode {
        None,
        Rectangle,
        Zoom
    }
}
