/*
 * Contract for controls whose border color can be read and set.
 */
using System.Drawing;

namespace Controles.IxraLix
{
    public interface ICustomizableBorder
    {
        Color BorderColor { get; set; }
    }
}
