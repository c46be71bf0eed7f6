using System;
using System.Collections.Generic;
using System.Data;

namespace CO_DB
{
    /// <summary>
    /// The stored record of a claim (Patient Care Centre) rule (table pcrule): its name and text, the
    /// kind of rule, its settings (pr_parameter: one "field=value" a line; pr_parameter_BINARY: how the
    /// patient and the practitioner are contacted), when it runs and for whom.
    /// </summary>
    public class cPcrule
    {
        public long pr_id;
        public string name = "";
        public string description = "";
        /// <summary>
        /// A new rule defaults to AppBooking, runs every 1 interval, and has auto_run_type 1.
        /// </summary>
        public string rule_type = "AppBooking";
        public string pr_parameter = "";
        public byte[] pr_parameter_BINARY;
        public long staff_id;
        public int interval_type;
        public int run_interval = 1;
        /// <summary>
        /// 09:00 on the day the object is made.
        /// </summary>
        public DateTime run_time = DateTime.Today.AddHours(9);
        /// <summary>
        /// null means no next run is stored. Save writes it as NULL.
        /// </summary>
        public DateTime? next_run;
        public int auto_run_type = 1;
        public int only_days;
        public string computer = "";

        public cPcrule() { }

        private cPcrule(DataRow Row)
        {
            pr_id = Convert.ToInt64(Row["id"]);
            name = Convert.ToString(Row["name"]);
            description = Convert.ToString(Row["description"]);
            rule_type = Convert.ToString(Row["rule_type"]);
            pr_parameter = Convert.ToString(Row["pr_parameter"]);
            // A NULL column reads as null.
            pr_parameter_BINARY = Row["pr_parameter_binary"] as byte[];
            // A NULL staff reads as 0, and Save writes 0 back as NULL.
            staff_id = Row["staff_id"] is DBNull ? 0 : Convert.ToInt64(Row["staff_id"]);
            interval_type = Convert.ToInt32(Row["interval_type"]);
            run_interval = Convert.ToInt32(Row["run_interval"]);
            run_time = Convert.ToDateTime(Row["run_time"]);
            next_run = Row["next_run"] is DBNull ? (DateTime?)null : Convert.ToDateTime(Row["next_run"]);
            auto_run_type = Convert.ToInt32(Row["auto_run_type"]);
            only_days = Convert.ToInt32(Row["only_days"]);
            computer = Convert.ToString(Row["computer"]);
        }

        /// <summary>The stored rules of the kind (every kind when null), oldest first.</summary>
        public static List<cPcrule> LoadAll(string RuleType = null)
        {
            var rules = new List<cPcrule>();
            // With a null RuleType, DBNull is passed and every row matches. The ::text cast gives
            // the parameter a type when it is NULL.
            foreach (DataRow row in SQL.Table("SELECT * FROM pcrule WHERE {0}::text IS NULL OR rule_type = {0} ORDER BY id",
                                              CommandFlags.Parameters, (object)RuleType ?? DBNull.Value).Rows)
                rules.Add(new cPcrule(row));
            return rules;
        }

        /// <summary>Inserts the rule (pr_id is read back) or updates the stored one.</summary>
        public void Save()
        {
            // Null strings are written as empty. pr_id is last so that the INSERT's {0} to {12}
            // leave it out and the UPDATE uses it as {13}.
            object[] values = { name ?? "", description ?? "", rule_type, pr_parameter ?? "", (object)pr_parameter_BINARY ?? DBNull.Value,
                staff_id > 0 ? (object)staff_id : DBNull.Value, interval_type, run_interval, run_time, (object)next_run ?? DBNull.Value,
                auto_run_type, only_days, computer ?? "", pr_id };
            // A pr_id of 0 or less is a rule not yet stored. The INSERT sets pr_id, so the next
            // Save updates.
            if (pr_id <= 0)
                pr_id = Convert.ToInt64(SQL.Scalar("INSERT INTO pcrule (name, description, rule_type, pr_parameter, pr_parameter_binary, staff_id, interval_type, " +
                    "run_interval, run_time, next_run, auto_run_type, only_days, computer) VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}) RETURNING id",
                    CommandFlags.Parameters, values));
            else
                SQL.Execute("UPDATE pcrule SET name = {0}, description = {1}, rule_type = {2}, pr_parameter = {3}, pr_parameter_binary = {4}, staff_id = {5}, " +
                    "interval_type = {6}, run_interval = {7}, run_time = {8}, next_run = {9}, auto_run_type = {10}, only_days = {11}, computer = {12} WHERE id = {13}",
                    CommandFlags.Parameters, values);
        }

        public void Delete()
        {
            // pr_id is left as it was, so a Save after this runs an UPDATE that matches no row.
            SQL.Execute("DELETE FROM pcrule WHERE id = {0}", CommandFlags.Parameters, pr_id);
        }
    }
}
