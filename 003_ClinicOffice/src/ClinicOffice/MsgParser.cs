using System.Data;
using CO_DB;
using JalveLor.DBSchema;

namespace ClinicOffice
{
    /// <summary>The e-mail templates of one kind of message (table emessage_template), as the e-mail editor lists them.</summary>
    public static class MsgParser
    {
        private const string Sql = "SELECT memotitle, subject, memomessage FROM emessage_template";

        /// <summary>An empty table with the templates' columns.</summary>
        public static DataTable GetTemplatesAsDataTable()
        {
            return SQL.Table(Sql + " WHERE false");
        }

        /// <summary>Adds the templates of the kind to the table, by title.</summary>
        public static void GetTemplatesAsDataTable(eMsgSrcType MsgType, DataTable Table)
        {
            Table.Merge(SQL.Table(Sql + " WHERE msg_type = {0} ORDER BY " + DbTables.Re_EMessages_Subject.MemoTitle, CommandFlags.Parameters, (int)MsgType));
        }
    }

    /// <summary>Stores and removes the e-mail editor's templates (table emessage_template).</summary>
    public static class cMailMessage
    {
        /// <summary>What SaveTemplate returns once the template is stored.</summary>
        public const int TEMPLATE_SAVED = 120;

        /// <summary>Stores the template under its title for the kind of message, replacing one of that title.</summary>
        public static int SaveTemplate(string Title, string Subject, string Body, int MsgType)
        {
            SQL.Execute("INSERT INTO emessage_template (memotitle, msg_type, subject, memomessage) VALUES ({0}, {1}, {2}, {3}) " +
                "ON CONFLICT (memotitle, msg_type) DO UPDATE SET subject = excluded.subject, memomessage = excluded.memomessage",
                CommandFlags.Parameters, Title, MsgType, Subject ?? "", Body ?? "");
            return TEMPLATE_SAVED;
        }

        public static void DeleteTempLate(string Title)
        {
            SQL.Execute("DELETE FROM emessage_template WHERE memotitle = {0}", CommandFlags.Parameters, Title);
        }
    }
}
