using System;
using System.Runtime.InteropServices;

namespace Modelo.Configuracion
{
	/// <summary>
	/// Wraps SetThreadExecutionState. The requested state lasts while ES_CONTINUOUS stays set and
	/// until another call replaces it.
	/// </summary>
	public static class OpcionesEnergia
	{
		// Import SetThreadExecutionState Win32 API and necessary flags
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

		[FlagsAttribute]
		public enum EXECUTION_STATE : uint
		{
			ES_AWAYMODE_REQUIRED = 0x00000040,
			ES_CONTINUOUS        = 0x80000000,
			ES_DISPLAY_REQUIRED  = 0x00000002,
			ES_SYSTEM_REQUIRED   = 0x00000001
		}

		/// <summary>
		/// Don't let the monitor power down
		/// </summary>
		private static void PreventMonitorPowerdown()
		{
			// The display is kept on until a later call with only ES_CONTINUOUS.
			SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_DISPLAY_REQUIRED);
		}

		/// <summary>
		/// Allow monitor to power down
		/// </summary>
		private static void AllowMonitorPowerdown()
		{
			SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
		}

		/// <summary>
		/// Prevent sleep, but allow monitor to powerdown
		/// </summary>
		private static void PreventSleep()
		{
			SetThreadExecutionState(EXECUTION_STATE.ES_AWAYMODE_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS);
		}

		/// <summary>
		/// Don't let the session enter sleep/hibernation/suspension
		/// </summary>
		public static void EvitarHibernacionYSuspension()
		{
			// System, away mode and continuous are combined so the machine stays awake until
			// PermitirHibernacionYSuspension is called.
			SetThreadExecutionState(EXECUTION_STATE.ES_AWAYMODE_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS | EXECUTION_STATE.ES_SYSTEM_REQUIRED);
		}

		/// <summary>
		/// Restore normal behaviour of the session
		/// </summary>
		public static void PermitirHibernacionYSuspension()
		{
			// ES_CONTINUOUS alone clears any earlier requirement set by these methods.
			SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
		}
	}
}
