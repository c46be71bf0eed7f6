// Stand-in for Ghostscript.NET's GhostscriptProcessor: runs the gs program (Debian's
// ghostscript) with the given switches and waits for it, instead of calling the Ghostscript DLL.
using System;
using System.Diagnostics;
using System.Linq;

namespace Ghostscript.NET.Processor
{
    public class GhostscriptProcessor
    {
        private readonly GhostscriptVersionInfo _version;

        public GhostscriptProcessor(GhostscriptVersionInfo version)
        {
            _version = version;
        }

        public void Process(string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("gs", string.Join(" ", args.Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (System.Diagnostics.Process gs = System.Diagnostics.Process.Start(psi))
            {
                string error = gs.StandardError.ReadToEnd();
                gs.WaitForExit();
                if (gs.ExitCode != 0) throw new Exception("Ghostscript failed (exit code " + gs.ExitCode + "): " + error);
            }
        }
    }
}
