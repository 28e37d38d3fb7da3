/*
 * Image sizing options in the box: normal, stretched, or fitted.
 */
namespace Controles.Images.ImageView {
    public enum ImageBoxSizeMode {
        Normal,
        Stretch,
        Fit
    }
}
