/*
 * Opens registry subkeys in an explicitly chosen 64-bit or 32-bit view by calling the native
 * RegOpenKeyEx and wrapping the returned handle in a managed RegistryKey. RegistryKey exposes
 * neither its handle nor a constructor that takes one, so the helpers reach both through
 * reflection on non-public members. The parent key's handle is read from its private "hkey" field.
 * The result is built with the private SafeRegistryHandle and RegistryKey constructors.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Reflection;

namespace Modelo.Auxiliar
{
    public static class Registro64bits
    {
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        private static extern int RegOpenKeyEx
            (IntPtr hKey, string subKey, int ulOptions, int samDesired, out IntPtr phkResult);

        [Flags]
        public enum RegWow64Options
        {
            None = 0,
            KEY_WOW64_64KEY = 0x0100,
            KEY_WOW64_32KEY = 0x0200
        }
        private enum RegistryRights
        {
            ReadKey = 131097,
            WriteKey = 131078
        }
        /// <summary>
        /// Returns null rather than throwing when the parent handle is zero or the native call
        /// fails. The view flag in options is ORed into the requested access rights, so the caller
        /// picks which view is opened.
        /// </summary>
        public static RegistryKey _openSubKey(RegistryKey parentKey,
           string subKeyName, bool writable, RegWow64Options options)
        {
            IntPtr hKey = _getRegistryKeyHandle(parentKey);
            if (hKey == IntPtr.Zero)
                return null;

            int rights, result;
            IntPtr handle;
            rights = (writable == false) ? (int)RegistryRights.ReadKey :
                (int)RegistryRights.WriteKey;
            // RegOpenKeyEx reports success as 0; any other return value is an error code, and in
            // that case the out handle is not used.
            result = RegOpenKeyEx(hKey, subKeyName, 0, rights | (int)options, out handle);
            if (result != 0)
                return null;

            // ownsHandle is passed as false, so the handle wrapper of the returned key is not set
            // to release the native handle.
            var key = _pointerToRegistryKey((IntPtr)handle, writable, false);
            return key;
        }
        private static IntPtr _getRegistryKeyHandle(RegistryKey registryKey)
        {
            Type registryKeyType = typeof(RegistryKey);
            // This depends on the runtime's private field being named "hkey"; if it is absent,
            // GetField returns null and GetValue throws.
            FieldInfo keyHandleField = registryKeyType.GetField("hkey",
                BindingFlags.NonPublic | BindingFlags.Instance);
            SafeHandle keyHandle = (SafeHandle)keyHandleField.GetValue(registryKey);
            // DangerousGetHandle returns the raw value without adding a reference, so the parent
            // key has to stay open while the child is being opened.
            IntPtr hKey = keyHandle.DangerousGetHandle();
            return hKey;
        }
        private static RegistryKey _pointerToRegistryKey(IntPtr hKey, bool writable, bool ownsHandle)
        {
            // Create a SafeHandles.SafeRegistryHandle from this pointer - this is a private class
            BindingFlags privateConstructors = BindingFlags.Instance | BindingFlags.NonPublic;
            Type safeRegistryHandleType = typeof(SafeHandleZeroOrMinusOneIsInvalid).Assembly.GetType
                ("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
            Type[] safeRegistryHandleConstructorTypes = new Type[] { typeof(IntPtr), typeof(bool) };
            ConstructorInfo safeRegistryHandleConstructor = safeRegistryHandleType.GetConstructor
                (privateConstructors, null, safeRegistryHandleConstructorTypes, null);
            Object safeHandle = safeRegistryHandleConstructor.Invoke(new Object[] { hKey, ownsHandle });

            // Create a new Registry key using the private constructor using the 
            // SafeRegistryHandle from above -  this is a private class
            Type registryKeyType = typeof(RegistryKey);
            Type[] registryKeyConstructorTypes = new Type[] { safeRegistryHandleType, typeof(bool) };
            ConstructorInfo registryKeyConstructor = registryKeyType.GetConstructor(privateConstructors,
                null, registryKeyConstructorTypes, null);
            RegistryKey key = (RegistryKey)registryKeyConstructor.Invoke(new Object[] { safeHandle,
                writable });

            return key;
        }
    }

}
