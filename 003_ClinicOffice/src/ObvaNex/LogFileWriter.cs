using System;
using System.IO;

namespace ObvaNex
{
    public static class LogFileWriter
    {
        /// <summary>Appends the line, with the time, to the file; a form with no log file named writes none.</summary>
        public static void WriteToFile(string FileName, string Text)
        {
            if (string.IsNullOrEmpty(FileName))
                return;
            File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Text + Environment.NewLine);
        }
    }
}
