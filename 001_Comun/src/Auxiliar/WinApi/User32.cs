using System;
using System.Runtime.InteropServices;

namespace Comun.Auxiliar.WinApi
{
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static class User32
    {
        public delegate bool EnumThreadDelegate(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Recorre las ventanas de nivel superior del hilo; el callback devuelve false para parar.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool EnumThreadWindows(int dwThreadId, EnumThreadDelegate lpfn, IntPtr lParam);
    }
}
