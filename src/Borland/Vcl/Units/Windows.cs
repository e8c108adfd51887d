/*
 * Declares kernel32 semaphore functions (create, release, wait, close) and the WAIT_TIMEOUT result
 * for use from managed code, with every handle passed as a 32-bit integer. The static constructor
 * runs the System and Types class constructors before calling InitializeUnit, which is empty.
 * UnitTypes only holds private fields whose types carry Windows handle and callback names.
 */
namespace Borland.Vcl.Units
{
	using Global.Units;
	using System;
	using System.Web;
	using Borland.Delphi;
	using Borland.Vcl;
	using System.Runtime.InteropServices;

	internal sealed class Windows
	{
		/// <summary>
		/// Value WaitForSingleObject returns when the given interval elapses before the object is
		/// signalled.
		/// </summary>
		internal const uint WAIT_TIMEOUT = 0x102;

		[DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, SetLastError = true)]
		[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
		internal static extern Borland.Delphi.LongBool CloseHandle(System.Int32 hObject);

		/// <summary>
		/// CharSet.Auto lets the marshaller choose the ANSI or wide entry point for the lpName
		/// string. The return value is the new semaphore handle.
		/// </summary>
		[DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Auto, SetLastError = true)]
		[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
		internal static extern System.Int32 CreateSemaphore(System.IntPtr lpSemaphoreAttributes, System.Int32 lInitialCount, System.Int32 lMaximumCount, System.String lpName);

		/// <summary>
		/// lpPreviousCount is a raw pointer, so IntPtr.Zero can be passed when the previous count
		/// is not needed.
		/// </summary>
		[DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, SetLastError = true)]
		[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
		internal static extern Borland.Delphi.LongBool ReleaseSemaphore(System.Int32 hSemaphore, System.Int32 lReleaseCount, System.IntPtr lpPreviousCount);

		/// <summary>
		/// Blocks for up to dwMilliseconds and returns WAIT_TIMEOUT if the handle is not signalled
		/// in that time.
		/// </summary>
		[DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi, CharSet = CharSet.Ansi, SetLastError = true)]
		[System.Security.SuppressUnmanagedCodeSecurityAttribute()]
		internal static extern uint WaitForSingleObject(System.Int32 hHandle, System.UInt32 dwMilliseconds);

		internal static void InitializeUnit()
		{
		}
		private static class UnitTypes
		{
			private static Borland.Delphi.LongBool BOOL;
			private static System.IntPtr PSID;
			private static System.IntPtr PSECURITY_DESCRIPTOR;
			private static System.IntPtr FARPROC;
			private static System.IntPtr TFarProc;
			private static System.IntPtr PROC_22;
			private static System.IntPtr ENUMRESTYPEPROC;
			private static System.IntPtr ENUMRESNAMEPROC;
			private static System.IntPtr ENUMRESLANGPROC;
			private static System.IntPtr TWinTrustSubject;
			private static System.IntPtr HDEVNOTIFY;
		}

		/// <summary>
		/// RunClassConstructor runs each class constructor at most once, so System and Types are
		/// ready before InitializeUnit even if they were already initialized elsewhere.
		/// </summary>
		static Windows()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			Windows.InitializeUnit();
		}
	}
}
