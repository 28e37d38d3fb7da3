/*
 * Shared colour constants; verde is opaque RGB 145, 210, 60.
 */
using System.Drawing;

namespace Comun.Templates
{
    public static class Estilos
    {
        public static readonly Color verde = Color.FromArgb(145, 210, 60);
    }
}
