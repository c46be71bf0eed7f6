/*
 * Shows a modal membership dialog in which the teams are the groups and all staff are listed as
 * members or not, and backs it with the team and team_member tables. Every handler is attached
 * before ShowDialog, which blocks until the dialog closes. Loading a team's list runs one query
 * that flags each staff row through an EXISTS test on team_member. Saving compares the stored and
 * shown member ids and writes nothing when they match.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Admin › Teams (frmMain's bbiViewTeamMembership): frmMembership with the teams (table
    /// team) as its groups and the staff as members or not (team_member). A group's lists are stored
    /// as the form leaves it; new, renamed and deleted teams are stored at once.
    /// </summary>
    public static class cTeamMembership
    {
        public static void ShowForm(IWin32Window Parent)
        {
            using (frmMembership frm = new frmMembership())
            {
                frm.Text = "Teams";
                frm.Title = "Team Membership";
                frm.GroupName = "Teams:";
                frm.MembersName = "Current Members";
                frm.NonMembersName = "Other Staff";
                foreach (DataRow r in SQL.Table("SELECT id, name FROM team ORDER BY name").Rows)
                    frm.AddGroup(Convert.ToInt64(r["id"]), Convert.ToString(r["name"]));
                // ReadOnly is always false, so every team's list is editable; each staff member
                // appears once, marked as a member when a team_member row links them to GroupID.
                frm.OnLoadGroupMembership += (long GroupID, out bool ReadOnly) =>
                {
                    ReadOnly = false;
                    foreach (DataRow r in SQL.Table("SELECT s.id, s.name, EXISTS (SELECT 1 FROM team_member m WHERE m.team_id = {0} AND m.staff_id = s.id) AS member " +
                        "FROM staff s ORDER BY s.name", CommandFlags.Parameters, GroupID).Rows)
                        frm.AddItem(Convert.ToInt64(r["id"]), Convert.ToString(r["name"]), ZenleVo.cImageManager.ImageIndex.Staff, (bool)r["member"]);
                };
                frm.OnSaveGroupMembership += GroupID => SaveMembers(GroupID, frm);
                frm.OnNewGroup += (string Name, out long GroupID) =>
                {
                    GroupID = Convert.ToInt64(SQL.Scalar("INSERT INTO team (name) VALUES ({0}) RETURNING id", CommandFlags.Parameters, Name));
                    return true;
                };
                // Reports success only when exactly one team row was updated.
                frm.OnRenameGroup += (ID, Name) => SQL.Execute("UPDATE team SET name = {0} WHERE id = {1}", CommandFlags.Parameters, Name, ID) == 1;
                frm.OnDeleteGroup += ID =>
                {
                    // Member rows go first so that no team_member row is left referring to the
                    // removed team.
                    SQL.Execute("DELETE FROM team_member WHERE team_id = {0}", CommandFlags.Parameters, ID);
                    return SQL.Execute("DELETE FROM team WHERE id = {0}", CommandFlags.Parameters, ID) == 1;
                };
                frm.ShowDialog(Parent);
            }
        }

        /// <summary>Stores the form's member list as the team's; true when it differs from what was stored.</summary>
        private static bool SaveMembers(long TeamID, frmMembership Form)
        {
            // An id of zero or less can have no stored rows, so nothing is written.
            if (TeamID <= 0)
                return false;
            var before = new System.Collections.Generic.SortedSet<long>();
            foreach (DataRow r in SQL.Table("SELECT staff_id FROM team_member WHERE team_id = {0}", CommandFlags.Parameters, TeamID).Rows)
                before.Add(Convert.ToInt64(r["staff_id"]));
            var after = new System.Collections.Generic.SortedSet<long>(Form.MemberIDs);
            // Set comparison ignores order and duplicates: stored {3,7} and shown {7,3} are equal,
            // so the method returns false without writing.
            if (before.SetEquals(after))
                return false;
            // The team's rows are replaced whole: stored {3,7} with shown {7,9} deletes both rows,
            // then inserts 7 and 9 in ascending order.
            SQL.Execute("DELETE FROM team_member WHERE team_id = {0}", CommandFlags.Parameters, TeamID);
            foreach (long staff in after)
                SQL.Execute("INSERT INTO team_member (team_id, staff_id) VALUES ({0}, {1})", CommandFlags.Parameters, TeamID, staff);
            return true;
        }
    }
}
