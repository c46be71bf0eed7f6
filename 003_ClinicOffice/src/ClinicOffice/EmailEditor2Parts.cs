using System.Drawing;
using DevExpress.Utils;

namespace ClinicOffice
{
    /// <summary>The logged-on user, as ucEmailEditor2 names it.</summary>
    public static class Login
    {
        public static long CurrentUserID { get { return COLib.Staff.Current == null ? 0 : COLib.Staff.Current.ID; } }
        /// <summary>A test system (option TestSystem '1'): the consent panel offers to set up the clinic's information.</summary>
        public static bool TestSystem { get { return CO_DB.SQL.Str("SELECT value FROM options WHERE name = 'TestSystem'") == "1"; } }
    }

    /// <summary>
    /// A settings record kept for its owner under a class name: at level 2 (the only level the callers use)
    /// the owner is a staff member, and the data is that user's staff_setting of the class's name.
    /// </summary>
    public class dbSettings
    {
        private COLib.Staff m_owner;
        private string m_className;

        /// <summary>The stored data ("" when the owner has none yet).</summary>
        public string Data { get; private set; }

        public void Load(int Level, long OwnerID, string ClassName)
        {
            m_owner = new COLib.Staff { ID = OwnerID };
            m_className = ClassName;
            Data = m_owner.GetUserSetting(ClassName) ?? "";
        }

        public void StoreData(string Data)
        {
            m_owner.SetUserSetting(m_className, Data, COLib.eSettingType.ST_STRING);
            this.Data = Data;
        }
    }

    /// <summary>The program's settings helpers that ucEmailEditor2 calls.</summary>
    public static class CO_Settings
    {
        /// <summary>A tool tip: the title, then the header and the text where they are given.</summary>
        public static SuperToolTip Geo_GetSuperTip(string Title, string Header, string Text, Image Icon)
        {
            SuperToolTip tip = new SuperToolTip();
            tip.Items.Add(new ToolTipTitleItem { Text = Title });
            foreach (string line in new[] { Header, Text })
                if (!string.IsNullOrEmpty(line))
                    tip.Items.Add(new ToolTipItem { Text = line });
            return tip;
        }

        /// <summary>Whether the logged-on user may change the settings that all sessions share: a supervisor may.</summary>
        public static bool User_MayEditConfigDictionary(bool ShowMessage)
        {
            return cGlobals.CurrUserLevel >= ConstantsUserLevel._LEVEL_SUPERVISOR;
        }
    }
}
