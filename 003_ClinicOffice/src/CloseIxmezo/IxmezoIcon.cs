using System.Drawing;

namespace CloseIxmezo
{
    /// <summary>The program's icon, for the windows that show it in their title bar.</summary>
    public static class IxmezoIcon
    {
        public static Icon Icon
        {
            get
            {
                var exe = System.Reflection.Assembly.GetEntryAssembly();
                return (exe == null ? null : Icon.ExtractAssociatedIcon(exe.Location)) ?? SystemIcons.Application;
            }
        }
    }
}
