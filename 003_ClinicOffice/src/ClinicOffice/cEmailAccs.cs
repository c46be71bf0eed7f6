using System;
using System.Collections.Generic;
using System.Data;
using CO_DB;
using ZenleVo;

namespace ClinicOffice
{
    /// <summary>The mail accounts of a staff member, ordered by name.</summary>
    public class cEmailAccs : List<cEmailacc>
    {
        /// <summary>
        /// The accounts owned by the staff member logged on; UserName is the caller's own tag for
        /// that user and does not change the result.
        /// </summary>
        public static cEmailAccs GetEmailAccountsForUser(string UserName)
        {
            var accs = new cEmailAccs();
            DataTable tbl = SQL.Table("SELECT id FROM emailacc WHERE owner_staff_id = {0} ORDER BY name, id", CommandFlags.Parameters, cMisc.LastLoggedOnStaffID);
            foreach (DataRow r in tbl.Rows)
                accs.Add(cEmailacc.Load(Convert.ToInt64(r["id"])));
            return accs;
        }
    }
}
