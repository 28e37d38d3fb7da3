/*
 * P/Invoke declarations for COM class lookup, dynamic library loading and window calls. The
 * window-property calls go through private imports wrapped so that a missing user32 library or
 * entry point returns a neutral value instead of throwing. The remaining user32 imports are
 * exposed directly and throw where user32 is absent.
 */
using System;
using System.Runtime.InteropServices;

namespace Comun.Auxiliar
{
    public static class Win32API
    {
        /// <summary>
        /// Returns an HRESULT; check it before using pclsid.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode)]
        public static extern int CLSIDFromProgID(string lpszProgID, out Guid pclsid);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr LoadLibrary(string lpFileName);

        /// <summary>
        /// Ansi because exported function names are narrow strings; GetProcAddress has no Unicode
        /// form.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("user32.dll", EntryPoint = "GetProp", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetPropUser32(IntPtr hWnd, string lpString);

        [DllImport("user32.dll", EntryPoint = "SetProp", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetPropUser32(IntPtr hWnd, string lpString, IntPtr hData);

        [DllImport("user32.dll", EntryPoint = "RemoveProp", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr RemovePropUser32(IntPtr hWnd, string lpString);

        // Window properties are user32's; where the system has no user32 (Mono on Linux) a window has none:
        // SetProp fails and GetProp/RemoveProp find nothing, as user32 answers for a property never set.
        public static IntPtr GetProp(IntPtr hWnd, string lpString)
        {
            // Only a missing DLL or entry point is caught; any other exception still propagates.
            try { return GetPropUser32(hWnd, lpString); }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) { return IntPtr.Zero; }
        }

        public static bool SetProp(IntPtr hWnd, string lpString, IntPtr hData)
        {
            // Returning false here matches the failure result of a real SetProp call, so callers
            // handle both cases the same way.
            try { return SetPropUser32(hWnd, lpString, hData); }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) { return false; }
        }

        public static IntPtr RemoveProp(IntPtr hWnd, string lpString)
        {
            try { return RemovePropUser32(hWnd, lpString); }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) { return IntPtr.Zero; }
        }

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr hWnd);

        /// <summary>
        /// Declared to return IntPtr; a nonzero value means the window is minimized.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr IsIconic(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SendNotifyMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
    }
}
