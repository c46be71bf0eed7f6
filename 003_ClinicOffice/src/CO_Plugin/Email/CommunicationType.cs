using System;

namespace CO_Plugin.Email
{
    /// <summary>The kinds of communication kept in the offline store (_email._type).</summary>
    public static class CommunicationType
    {
        public static class InternalMessage
        {
            public enum enumId { EMAIL = 0, SCRIBBLE, NOTE, TASK }

            /// <summary>The kind's id from its name (any case); -1 for a name that is none.</summary>
            public static long NameToID(string Name)
            {
                enumId id;
                return Enum.TryParse(Name, true, out id) ? (long)id : -1;
            }
        }
    }
}
