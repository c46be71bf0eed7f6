/*
 * Declares user32 imports that read and write a window's style words and set a layered window's
 * transparency.
 */
using System;
using System.Runtime.InteropServices;

namespace ClinicOffice
{
	/// <summary>
	/// The user32 window-style calls that frmEmailProcessor makes on its own window.
	/// </summary>
	public static class Win32
	{
		/// <summary>
		/// These negative values are the user32 indexes that pick the extended-style word or the
		/// style word for GetWindowLong and SetWindowLong.
		/// </summary>
		public enum WindowLongFlags { GWL_EXSTYLE = -20, GWL_STYLE = -16 }

		[Flags]
		public enum WindowStylesEx { WS_EX_NOACTIVATE = 0x08000000 }

		[DllImport("user32.dll")] public static extern int GetWindowLong(IntPtr hWnd, WindowLongFlags nIndex);
		[DllImport("user32.dll")] public static extern int SetWindowLong(IntPtr hWnd, WindowLongFlags nIndex, int dwNewLong);
		[DllImport("user32.dll")] public static extern bool SetLayeredWindowAttributes(IntPtr hwnd, uint crKey, byte bAlpha, uint dwFlags);
	}
}
