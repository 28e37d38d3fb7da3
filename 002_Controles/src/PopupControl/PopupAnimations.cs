using System.Diagnostics.CodeAnalysis;

namespace PopupControl
{
    /// <summary>
    /// A mask of possible animations to use
    /// </summary>
    /// This really should not be a flags like this, but I wanted to simplify the protocol required
    /// to be implemented by 3rd party extenders and simplify the switching code needed to run them.
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [System.Flags]
    public enum PopupAnimations
    {
        /// <summary>
        /// No animation
        /// </summary>
        None = 0
            ,
        /// <summary>
        /// Slide from the left to the right
        /// </summary>
        LeftToRight = 0x00001
            ,
        /// <summary>
        /// Slide from the right to the left
        /// </summary>
        RightToLeft = 0x00002
            ,
        /// <summary>
        /// Slide from the top to the bottom
        /// </summary>
        TopToBottom = 0x00004
            ,
        /// <summary>
        /// Slide from the bottom to the top
        /// </summary>
        BottomToTop = 0x00008
            ,
        /// <summary>
        /// Grow or shrink towards the center
        /// </summary>
        Center = 0x00010
            ,
        /// <summary>
        /// Emulate the 3D slide appearance
        /// </summary>
        Slide = 0x40000
            ,
        /// <summary>
        /// Emulate the Blend appearance
        /// </summary>
        Blend = 0x80000
            ,
        /// <summary>
        /// Emulate the Roll from the left
        /// </summary>
        Roll = 0x100000
            ,
        /// <summary>
        /// Ask the system what animation should be used, depending on whether
        /// a direction was specified in the protocol popup method.
        /// </summary>
        SystemDefault = 0x200000
    }
}
