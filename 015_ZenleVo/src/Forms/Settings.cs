using System;
using System.Drawing;
using System.Linq;

namespace ZenleVo.Forms
{
    /// <summary>The forms' shared pictures, found by file name among the program's embedded resources.</summary>
    public static class Settings
    {
        /// <summary>The embedded picture whose resource name ends with the file name; null when there is none.</summary>
        public static object GetResource(string FileName)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                string name = asm.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("." + FileName, StringComparison.OrdinalIgnoreCase));
                if (name != null)
                    using (var stream = asm.GetManifestResourceStream(name))
                        return new Bitmap(stream);
            }
            return null;
        }
    }
}
