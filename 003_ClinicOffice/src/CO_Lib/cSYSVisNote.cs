namespace CO_Lib
{
    /// <summary>The visual-note templates: a name and a picture (table sys_visnote).</summary>
    public static class cSYSVisNote
    {
        public const string TABLE_NAME = "sys_visnote";
        public const string _table = TABLE_NAME;
        public const string _tid = "id";
        public const string _name = "name";
        public const string _BLOB = "blob";
        public const string _query = "SELECT a.id, a.name, a.blob FROM " + TABLE_NAME + " a";
    }

    /// <summary>System parameters, per user or for all users (user_id null), by type (table syspars).</summary>
    public static class cSyspars
    {
        public const string _table = "syspars";
        public const string _userID = "user_id";
        public const string _type = "type";
        public const string _string_data = "string_data";
        public const string _BLOB_data = "blob_data";
        /// <summary>The background picture of a visual note.</summary>
        public const string TYPE_VISNOTE_BG = "VISNOTE_BG";
    }
}
