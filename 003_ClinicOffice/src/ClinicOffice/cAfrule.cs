using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// An associate fee rule (table afrule): what a practitioner earns, a fixed amount or a percentage of the
    /// revenue, on the invoices raised or the payments received for the items it covers.
    /// </summary>
    public class cAfrule : cDBBaseRec
    {
        public cAfrule() : base("afrule") { }
        public cAfrule(long ID) : this() { Load(ID); }

        /// <summary>The rule's id as the rule editor names it; 0 for a rule not yet saved.</summary>
        public int APP_AFRuleID { get { return (int)ID; } }
        public string name { get { return Str("name"); } }
        /// <summary>True: a fixed amount (af_fixedamt); false: a percentage (af_percent) of the revenue.</summary>
        public bool calc_on_revenue { get { return (bool)Row["calc_on_revenue"]; } }
        public decimal af_percent { get { return (decimal)Row["af_percent"]; } }
        public decimal af_fixedamt { get { return (decimal)Row["af_fixedamt"]; } }
        public bool all_item_categories { get { return (bool)Row["all_item_categories"]; } }
        public bool all_staff { get { return (bool)Row["all_staff"]; } }
        public bool process_credits { get { return (bool)Row["process_credits"]; } }
        /// <summary>"PMT": on payments received; "INV": on invoices raised.</summary>
        public string pmt_or_invoice { get { return Str("pmt_or_invoice"); } }

        /// <summary>The staff the rule covers: every staff member, or those listed in afrule_staff.</summary>
        public List<long> StaffIDs()
        {
            return IDs(all_staff ? "SELECT id FROM staff ORDER BY name" : "SELECT app_user_id FROM afrule_staff WHERE afrule_id = {0}");
        }

        /// <summary>The items the rule covers: none listed (meaning every item) or those in afrule_categories.</summary>
        public List<long> ItemIDs()
        {
            return all_item_categories ? new List<long> { 0 } : IDs("SELECT itm_id FROM afrule_categories WHERE afrule_id = {0}");
        }

        private List<long> IDs(string Sql)
        {
            var ids = new List<long>();
            foreach (DataRow r in SQL.Table(Sql, CommandFlags.Parameters, ID).Rows)
                ids.Add(Convert.ToInt64(r[0]));
            return ids;
        }
    }
}
