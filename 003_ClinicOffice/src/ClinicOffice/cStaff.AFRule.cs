using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;

namespace ClinicOffice
{
    public partial class cStaff
    {
        /// <summary>The staff fee rule AFRuleID covers (afrule_staff).</summary>
        public static List<long> GetSelectedStaff(bool ForAFRule, int AFRuleID)
        {
            var ids = new List<long>();
            // The order is unspecified; a rule with no staff gives an empty list.
            foreach (DataRow r in SQL.Table("SELECT app_user_id FROM afrule_staff WHERE afrule_id = {0}", CommandFlags.Parameters, (long)AFRuleID).Rows)
                ids.Add(Convert.ToInt64(r[0]));
            return ids;
        }
    }
}
