using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace ClinicOffice
{
	/// <summary>
	/// Calls into user32 for the windows of other processes.
	/// </summary>
	public static class cWin32
	{
		private delegate bool EnumThreadWndProc(IntPtr hWnd, IntPtr lParam);

		[DllImport("user32.dll")] private static extern bool IsWindow(IntPtr hWnd);
		[DllImport("user32.dll")] private static extern bool IsWindowVisible(IntPtr hWnd);
		[DllImport("user32.dll")] private static extern bool EnumThreadWindows(int dwThreadId, EnumThreadWndProc lpfn, IntPtr lParam);
		[DllImport("user32.dll", CharSet = CharSet.Unicode)] private static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);
		[DllImport("user32.dll")] private static extern bool SetForegroundWindow(IntPtr hWnd);
		[DllImport("user32.dll")] public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		private const int SW_RESTORE = 9;

		/// <summary>
		/// A window is valid when it still exists and is visible.
		/// </summary>
		public static bool IsValidWindow(IntPtr hWnd)
		{
			// IntPtr.Zero is rejected before any call into user32.
			return hWnd != IntPtr.Zero && IsWindow(hWnd) && IsWindowVisible(hWnd);
		}

		public static IEnumerable<IntPtr> EnumerateProcessWindowHandles(int ProcessID)
		{
			var handles = new List<IntPtr>();
			// Collects the top-level windows of every thread. The callback is used only during
			// each synchronous call, so it does not need to be kept alive.
			foreach (ProcessThread thread in Process.GetProcessById(ProcessID).Threads)
				EnumThreadWindows(thread.Id, (hWnd, lParam) => { handles.Add(hWnd); return true; }, IntPtr.Zero);
			return handles;
		}

		public static string GetWindowText(IntPtr hWnd)
		{
			var sb = new StringBuilder(256);
			// Titles longer than 255 characters are cut; a window with no title, or a failed call,
			// gives "".
			GetWindowText(hWnd, sb, sb.Capacity);
			return sb.ToString();
		}

		public static void ForceForegroundWindow(IntPtr hWnd)
		{
			// Restored first, since a minimized window brought forward would stay minimized.
			// Windows may still refuse the foreground change.
			ShowWindowAsync(hWnd, SW_RESTORE);
			SetForegroundWindow(hWnd);
		}
	}
}
