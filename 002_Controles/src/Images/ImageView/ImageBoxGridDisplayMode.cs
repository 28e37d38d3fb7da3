/*
 * Chooses whether a grid is shown and whether it covers the client area or the image.
 */
namespace Controles.Images.ImageView {
    public enum ImageBoxGridDisplayMode {
        None,
        Client,
        Image
    }
}
