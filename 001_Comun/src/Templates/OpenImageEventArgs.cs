/*
 * Event data carrying an image path that is set once at construction.
 */
using System;

namespace Comun.Templates
{
    public class OpenImageEventArgs : EventArgs
    {
        public string Path { get; private set; }

        public OpenImageEventArgs(string path)
        {
            Path = path;
        }
    }
}
