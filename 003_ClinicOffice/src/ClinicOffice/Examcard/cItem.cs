using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;
using DevExpress.XtraGrid.Views.Grid;

namespace ClinicOffice.Examcard
{
    /// <summary>
    /// The items a fee rule can cover (table item), by category, with a tick each, as the fee rule editor lists
    /// them. A category is known by its number in the list of categories (1 the first).
    /// </summary>
    public static class cItem
    {
        private static readonly List<string> m_categories = new List<string>();
        private static readonly HashSet<string> m_hidden = new HashSet<string>();

        /// <summary>The items listed: id, checked, code, description, category, ITL_App_CatGp ("0" for an inactive item).</summary>
        public static DataTable Data { get; private set; }

        /// <summary>Reads the items (the inactive ones too when the setting asks for them), none ticked.</summary>
        public static void RefreshForAFRules()
        {
            bool inactive = cSCM.GetAppSetting(cSCM.SCM_SHOWINACTIVEITEMS) == "True";
            DataTable items = SQL.Table("SELECT id, false AS checked, code, description, category, CASE WHEN active THEN '' ELSE '0' END AS \"ITL_App_CatGp\" FROM item" +
                (inactive ? "" : " WHERE active") + " ORDER BY category, description");
            m_categories.Clear();
            foreach (DataRow r in items.Select())
            {
                string category = (string)r["category"];
                if (m_hidden.Contains(category)) items.Rows.Remove(r);
                else if (!m_categories.Contains(category)) m_categories.Add(category);
            }
            Data = items;
        }

        public static List<long> listSelectedCategories()
        {
            var ids = new List<long>();
            foreach (DataRow r in Data.Rows)
                if ((bool)r["checked"]) ids.Add(Convert.ToInt64(r["id"]));
            return ids;
        }

        public static void SetSelectedCategories(List<long> IDs)
        {
            foreach (DataRow r in Data.Rows)
                r["checked"] = IDs != null && IDs.Contains(Convert.ToInt64(r["id"]));
        }

        /// <summary>The items fee rule AFRuleID covers (afrule_categories).</summary>
        public static List<long> GetSelectedCategories(bool ForAFRule, int AFRuleID)
        {
            var ids = new List<long>();
            foreach (DataRow r in SQL.Table("SELECT itm_id FROM afrule_categories WHERE afrule_id = {0}", CommandFlags.Parameters, (long)AFRuleID).Rows)
                ids.Add(Convert.ToInt64(r[0]));
            return ids;
        }

        /// <summary>The number of the category of the view's row, 0 when the row has none.</summary>
        public static long Category2Id(GridView View, int RowHandle)
        {
            DataRow row = View.GetDataRow(RowHandle);
            return row == null ? 0 : m_categories.IndexOf((string)row["category"]) + 1;
        }

        public static string Category2Text(int ID)
        {
            return ID > 0 && ID <= m_categories.Count ? m_categories[ID - 1] : "";
        }

        /// <summary>Takes the category's items off the list until the program restarts.</summary>
        public static void Category2Hide(int ID)
        {
            string category = Category2Text(ID);
            m_hidden.Add(category);
            foreach (DataRow r in Data.Select())
                if ((string)r["category"] == category) Data.Rows.Remove(r);
        }

        public static void Category2SelectAll() { Tick(null, true); }
        public static void Category2SelectNone() { Tick(null, false); }
        public static void Category2SelectItem(int ID) { Tick(Category2Text(ID), true); }
        public static void Category2UnselectItem(int ID) { Tick(Category2Text(ID), false); }

        private static void Tick(string Category, bool Checked)
        {
            foreach (DataRow r in Data.Rows)
                if (Category == null || (string)r["category"] == Category) r["checked"] = Checked;
        }
    }

    /// <summary>The program's settings (table options) by name.</summary>
    public static class cSCM
    {
        public const string SCM_SHOWINACTIVEITEMS = "SCM_SHOWINACTIVEITEMS";

        public static string GetAppSetting(string Name)
        {
            return SQL.Str("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, Name);
        }

        public static void SetAppSetting(string Name, object Value)
        {
            SQL.Execute("INSERT INTO options (name, value) VALUES ({0}, {1}) ON CONFLICT (name) DO UPDATE SET value = EXCLUDED.value",
                CommandFlags.Parameters, Name, Convert.ToString(Value));
        }
    }
}
