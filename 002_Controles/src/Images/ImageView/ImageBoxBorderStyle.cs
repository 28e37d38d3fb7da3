/*
 * Border options for the image box, plain or with a drop or glow shadow.
 */
namespace Controles.Images.ImageView {
    public enum ImageBoxBorderStyle {
        None,
        FixedSingle,
        FixedSingleDropShadow,
        FixedSingleGlowShadow
    }
}
