using System;

namespace ZenleVo.Database
{
    /// <summary>Tells the program's listeners that a record was saved (the saved record's key as text).</summary>
    public static class EndUser
    {
        public static event Action<string> SaveDataChanged;

        public static void NotifySaveDataChanged(string Key)
        {
            SaveDataChanged?.Invoke(Key);
        }
    }
}
