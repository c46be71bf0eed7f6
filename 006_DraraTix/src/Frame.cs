using System;

namespace DraraTix
{
    /// <summary>
    /// Opens a named frame of the program (such as "Data.Contacts") on one of its forms; the program hands in
    /// the opener, as this library does not know the program's frames. With none handed in nothing opens.
    /// </summary>
    public static class Frame
    {
        public static Action<string, Enum, object> Opener;

        public static void Open(string Name, Enum Form, object Args = null)
        {
            Opener?.Invoke(Name, Form, Args);
        }
    }
}
