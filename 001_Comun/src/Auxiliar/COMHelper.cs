/*
 * Checks and changes COM registration through native calls. A ProgID lookup tells whether a class
 * is registered. Registration or unregistration loads the library, calls its self-registration
 * export through a delegate and frees the library again.
 */
using System;
using System.Runtime.InteropServices;

namespace Comun.Auxiliar
{
	public static class COMHelper
	{
		private delegate Int32 DllRegisterServerInvoker();

		/// <summary>
		/// Comprueba el registro de una libreria OCS
		/// </summary>
		public static bool ComprobarClaseCOM(string ClassName)
		{
			Guid ClassClsid;

			var hr = Win32API.CLSIDFromProgID(ClassName, out ClassClsid);

			// CLSIDFromProgID returns S_OK (0) only when the ProgID resolves to a CLSID; any
			// failure HRESULT counts as not registered.
			if (hr == 0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Función para registrar una libreria OCX externa
		/// </summary>
		public static bool RegisterDLL(string FileName)
		{
			IntPtr LoadedDLL = Win32API.LoadLibrary(FileName);

			var procAddr = Win32API.GetProcAddress(LoadedDLL, "DllRegisterServer");

			bool success;

			// A library without the export yields no address and reports failure without calling
			// anything.
			if (procAddr != IntPtr.Zero) {
				DllRegisterServerInvoker Register = (DllRegisterServerInvoker)Marshal.GetDelegateForFunctionPointer(procAddr, typeof(DllRegisterServerInvoker));

				var hr = Register();

				success = hr == 0x0;
			} else {
				success = false;
			}

			// Freed on both branches, so each call leaves the library's load count as it found it.
			Win32API.FreeLibrary(LoadedDLL);

			return success;
		}

		/// <summary>
		/// Función para quitar el registro de una libreria OCS
		/// </summary>
		public static bool UnRegisterDLL(string FileName)
		{
			IntPtr LoadedDLL = Win32API.LoadLibrary(FileName);

			var procAddr = Win32API.GetProcAddress(LoadedDLL, "DllUnregisterServer");

			bool success;

			if (procAddr != IntPtr.Zero) {
				DllUnregisterServerInvoker UnRegister = (DllUnregisterServerInvoker)Marshal.GetDelegateForFunctionPointer(procAddr, typeof(DllUnregisterServerInvoker));

				var hr = UnRegister();

				success = hr == 0x0;
			} else {
				success = false;
			}

			Win32API.FreeLibrary(LoadedDLL);

			return success;
		}

		private delegate Int32 DllUnregisterServerInvoker();
	}
}
