using System.Collections.Generic;

namespace COLib
{
    /// <summary>Small helpers for the program's data lists.</summary>
    public static class DBC
    {
        /// <summary>Empties the list; a null list is left alone.</summary>
        public static void ClearList<T>(List<T> List)
        {
            if (List != null)
                List.Clear();
        }
    }
}
