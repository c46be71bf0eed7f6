using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// The clinic's settings for clinical cases: each case type (cn_casetype) has three extra texts (extra_text1..3)
    /// that a case of that type is shown with.
    /// </summary>
    public static class CaseTypeSettings
    {
        public static cConfig Config { get; } = new cConfig();
        public static cCfgTreatment CfgTreatment { get; } = new cCfgTreatment();

        public class cConfig
        {
            public int Treatment_NumUserConfigableColumns { get { return 3; } }
            public string Treatment_GetExtraTextColName(int Index) { return "Extra text " + (Index + 1); }
        }

        public class cCfgTreatment
        {
            public bool HasUserConfigableColumns { get { return Config.Treatment_NumUserConfigableColumns > 0; } }

            /// <summary>Fills Values with the case type's extra texts; null where one is empty.</summary>
            public void LoadValues(PracticeManager.cConnection cn, long CaseTypeID, ref object[] Values)
            {
                DataTable t = SQL.Table("SELECT extra_text1, extra_text2, extra_text3 FROM cn_casetype WHERE id = {0}", CommandFlags.Parameters, CaseTypeID);
                for (int i = 0; i < Values.Length; i++)
                    Values[i] = t.Rows.Count == 0 || i >= t.Columns.Count || string.IsNullOrEmpty(t.Rows[0][i] as string) ? null : t.Rows[0][i];
            }
        }
    }
}
