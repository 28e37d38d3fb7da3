/*
 * Event data carrying a TextStyle value that is set once at construction.
 */
using System;
using Controles;

namespace Comun.Templates
{
    public class TextStyleEventArgs : EventArgs
    {
        public TextStyle Style { get; private set; }

        public TextStyleEventArgs(TextStyle style)
        {
            Style = style;
        }
    }
}
