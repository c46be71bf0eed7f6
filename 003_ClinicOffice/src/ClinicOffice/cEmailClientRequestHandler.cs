using System;
using System.IO;
using ZenleVo;

namespace ClinicOffice
{
	/// <summary>
	/// Hands a second launch's command line (for example a mailto request) to the copy that is
	/// already running, through a file in cGlobals.STR_PATH_MAILTO, as the older Program did.
	/// </summary>
	public static class cEmailClientRequestHandler
	{
		public static void SendArgsToOtherInstance(int ProcessID)
		{
			cGlobals.Initialize();
			string fileName = cMisc.GetUnusedFileName(cGlobals.STR_PATH_MAILTO + @"emailurl.txt");
			File.WriteAllText(fileName, string.Join(" ", Environment.GetCommandLineArgs()));
		}
	}
}
