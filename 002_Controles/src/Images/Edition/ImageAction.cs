/*
 * Editing operations applied to an image, from rotations and color filters to tonal adjustments
 * and cropping.
 */
namespace Controles.Images.Edition
{
    public enum ImageAction
    {
        RotarIzquierda,
        RotarDerecha,
        EjeHorizontal,
        EjeVertical,
        Sepia,
        Gris,
        Negative,
        Brightness,
        Contrast,
        Gamma,
        Saturation,
        Cortar
    }
}
