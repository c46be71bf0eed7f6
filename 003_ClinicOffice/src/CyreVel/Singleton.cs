using System;

namespace CyreVel.Controls
{
    /// <summary>The last click on a list, shared by the lists that tell a double click from two clicks themselves.</summary>
    public static class Singleton
    {
        public static int PreviousClickPosition = -1;
        public static DateTime LastClickTime;
    }
}
