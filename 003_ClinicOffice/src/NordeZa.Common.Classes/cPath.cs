using System;

namespace NordeZa.Common.Classes
{
	public static class cPath
	{
		/// <summary>
		/// The folder the program runs from; its Logs folder takes the exception logs.
		/// </summary>
		public static string SiteRoot { get; set; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
	}
}
