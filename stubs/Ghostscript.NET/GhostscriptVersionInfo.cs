// Stand-in for Ghostscript.NET's GhostscriptVersionInfo: names the Ghostscript library. Here the
// work goes to the gs program on the PATH (Debian's ghostscript), so the library path is kept
// but not loaded.
namespace Ghostscript.NET
{
    public class GhostscriptVersionInfo
    {
        private readonly string _dllPath;

        public GhostscriptVersionInfo(string dllPath)
        {
            _dllPath = dllPath;
        }
    }
}
