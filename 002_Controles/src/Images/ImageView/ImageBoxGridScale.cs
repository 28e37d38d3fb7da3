/*
 * Grid cell size options for the image box, from none up to large.
 */
namespace Controles.Images.ImageView {
    public enum ImageBoxGridScale {
        None,
        Tiny,
        Small,
        Medium,
        Large
    }
}
