/*
 * Creates a window handle on construction and registers it with the Windows clipboard format
 * listener API, so WndProc gets WM_CLIPBOARDUPDATE after every clipboard change and raises
 * ClipboardChanged. Disposing is reachable only through IDisposable; it unregisters the listener
 * and then destroys the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Controles.Auxiliar
{
    /// <summary>
    /// Ventana oculta que avisa con ClipboardChanged cada vez que cambia el contenido del portapapeles.
    /// </summary>
    public class ClipboardMonitor : NativeWindow, IDisposable
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;

        public event EventHandler ClipboardChanged;

        public ClipboardMonitor()
        {
            // The handle has to exist before it can be registered as a listener.
            CreateHandle(new CreateParams());
            AddClipboardFormatListener(Handle);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLIPBOARDUPDATE)
                ClipboardChanged?.Invoke(this, EventArgs.Empty);
            // Every message, including the clipboard one, still goes on to default handling.
            base.WndProc(ref m);
        }

        void IDisposable.Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                RemoveClipboardFormatListener(Handle);
                DestroyHandle();
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);
    }
}
