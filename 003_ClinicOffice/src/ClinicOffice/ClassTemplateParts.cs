using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    // Written for the class-template editor frmClassTemplateEditor (the first commit names these
    // and has no file): the template layer over tables clmembership (a template, groupdesc its name) and
    // permembership (its people, perid, with their default item), the people wizard and the helpers it calls.

    /// <summary>Every template change the editor makes goes through here.</summary>
    public class cClassTemplatePlugin
    {
        public static cClassTemplatePlugin Instance { get; } = new cClassTemplatePlugin();

        private static cClasst Template(DataRow r) { return new cClasst(r) { name = Convert.ToString(r["groupdesc"]) }; }

        /// <summary>The templates by name; true when no new one may be made (never here).</summary>
        public bool OnInitForm(out List<cClasst> Templates, object Arg1, object Arg2)
        {
            Templates = SQL.Table("SELECT id, groupdesc FROM clmembership ORDER BY groupdesc").Rows.Cast<DataRow>().Select(Template).ToList();
            return false;
        }

        public long OnNewTemplate(string Name)
        {
            return Convert.ToInt64(SQL.Scalar("INSERT INTO clmembership (groupdesc) VALUES ({0}) RETURNING id", CommandFlags.Parameters, Name));
        }

        public void OnDeleteTemplate(cClasst Template)
        {
            SQL.Execute("DELETE FROM clmembership WHERE id = {0}", CommandFlags.Parameters, Template.ID);
        }

        public void OnUpdateTemplate(cClasst Template, string NewName)
        {
            SQL.Execute("UPDATE clmembership SET groupdesc = {0} WHERE id = {1}", CommandFlags.Parameters, NewName, Template.ID);
        }

        /// <summary>The name a copy of the template is offered.</summary>
        public string OnInitNewTemplateName(string Name, out bool IsSuggested)
        {
            IsSuggested = true;
            return "Copy of " + Name;
        }

        /// <summary>A new template of the name with the people of template SourceID.</summary>
        public void OnCopyGroup(string Name, List<cClasst> Templates, long SourceID, out long NewID)
        {
            NewID = OnNewTemplate(Name);
            SQL.Execute("INSERT INTO permembership (groupid, perid, itemid) SELECT {0}, perid, itemid FROM permembership WHERE groupid = {1}",
                CommandFlags.Parameters, NewID, SourceID);
        }

        /// <summary>The template's people in the editor (PerID, Name, PatIsYouth under 18, DefaultItemID); the wizard starts from them.</summary>
        public void OnLoadGroupMembership(frmClassTemplateEditor Form, long TemplateID)
        {
            Form.Participants = SQL.Table("SELECT m.perid AS \"PerID\", trim(p.lastname || ', ' || p.firstname) AS \"Name\", " +
                "(p.dob IS NOT NULL AND p.dob > current_date - interval '18 years') AS \"PatIsYouth\", m.itemid AS \"DefaultItemID\" " +
                "FROM permembership m JOIN per p ON p.id = m.perid WHERE m.groupid = {0} ORDER BY p.lastname, p.firstname", CommandFlags.Parameters, TemplateID);
            Form.Participants.AcceptChanges();
            cPerMembership_Global.ParticipantList.ItemIDs = Form.Participants.Rows.Cast<DataRow>().Select(r => (long)r["PerID"]).ToList();
        }

        /// <summary>Stores the template's people as the editor holds them.</summary>
        public void OnEditTemplate(frmClassTemplateEditor Form, long TemplateID, string TemplateName)
        {
            DataTable tbl = Form.Participants;
            if (tbl == null || TemplateID < 0) return;
            SQL.Execute("DELETE FROM permembership WHERE groupid = {0}", CommandFlags.Parameters, TemplateID);
            foreach (DataRow r in tbl.Rows)
                if (r.RowState != DataRowState.Deleted && (long)r["PerID"] > 0)
                    SQL.Execute("INSERT INTO permembership (groupid, perid, itemid) VALUES ({0}, {1}, {2})", CommandFlags.Parameters,
                        TemplateID, r["PerID"], r["DefaultItemID"]);
        }
    }

    /// <summary>The people the participant wizard last chose.</summary>
    public static class cPerMembership_Global
    {
        public static class ParticipantList
        {
            public static List<long> ItemIDs { get; set; } = new List<long>();
        }
    }

    /// <summary>The participant wizard: people of table per, ticked as ParticipantList holds them; Finish keeps those ticked there.</summary>
    public class FormWizardCreateProcess : DevExpress.XtraEditors.XtraForm
    {
        private readonly frmPerSel m_people = new frmPerSel { TopLevel = false, FormBorderStyle = FormBorderStyle.None, Dock = DockStyle.Fill, Visible = true };
        public bool DataChanged { get; private set; }

        public FormWizardCreateProcess()
        {
            m_people.ShowSelectedItems(cPerMembership_Global.ParticipantList.ItemIDs.ToArray());
            m_people.AddSelectedPatients_Enabled = m_people.AddSelectedNonPatients_Enabled = true;
            m_people.FormClosing += (s, e) =>
            {
                if (m_people.DialogResult == DialogResult.OK)
                {
                    cPerMembership_Global.ParticipantList.ItemIDs = m_people.GetTickedPerIDs();
                    DataChanged = true;
                }
                DialogResult = m_people.DialogResult;
            };
            Controls.Add(m_people);
            Text = "Participants";
            Size = new System.Drawing.Size(320, 500);
            StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>Asks for a text in a box.</summary>
    public static class Interaction
    {
        public static DialogResult InputBoxAlt(string Prompt, string Title, ref string Value, int X, int Y)
        {
            using (var box = new ReInputString { TextLabel = Prompt, Title = Title, GroupDesc = Value })
            {
                DialogResult res = box.ShowDialog();
                if (res == DialogResult.OK) Value = box.ResultString;
                return res;
            }
        }
    }

    /// <summary>A message box over its owner.</summary>
    public static class MessageBoxCentered
    {
        public static DialogResult Show(IWin32Window Owner, string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton DefaultButton)
        {
            return MessageBox.Show(Owner, Text, Caption, Buttons, Icon, DefaultButton);
        }
    }

    public partial class frmClassTemplateEditor
    {
        /// <summary>The template's people as the grid shows them.</summary>
        internal DataTable Participants { get { return m_tblParticipants; } set { m_tblParticipants = value; } }
    }
}
