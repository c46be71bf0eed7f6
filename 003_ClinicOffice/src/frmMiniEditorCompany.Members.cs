using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DraraTix.Validation;

namespace ClinicOffice
{
    /// <summary>
    /// What the company mini editor calls and its file does not hold: the id of its record, its
    /// validation helpers, its fields' captions and places, and the shown hook of the mini editors.
    /// </summary>
    public partial class frmEditorCompany
    {
        /// <summary>The company's id (0 until a new one is saved).</summary>
        private long m_RecId;

        private readonly List<DoubleClickCalendarHandler> m_ValidationHelper = new List<DoubleClickCalendarHandler>();

        public override eRecordType RecordType { get { return eRecordType.Company; } }

        /// <summary>A new company: an empty record, as LoadRecord gives for no id.</summary>
        public override void NewRecord()
        {
            LoadRecord(0);
        }

        /// <summary>The mini editors' shown hook: OK and Delete show (or the lock panel), then OnFormShown.</summary>
        private void FormActivatedOrShown()
        {
            ShowLockStatus();
            OnFormShown();
        }

        /// <summary>The company's name may not be left empty.</summary>
        private class NotBlankRule : ValidationRule
        {
            public override bool Validate(Control control, object value)
            {
                return control.Text.Trim() != "";
            }
        }

        /// <summary>The fields' captions, and each caption with its box in a row down the page; the employees below.</summary>
        private void LayOutFields()
        {
            string[] captions = { "Company", "Contact name", "Telephone", "Mobile", "Fax", "E-mail", "Notes", "Work tel.", "Occupation", "" };
            for (int i = 0; i < panel1.Controls.Count / 2; i++)
            {
                Control label = panel1.Controls[2 * i], edit = panel1.Controls[2 * i + 1];
                label.Text = captions[i];
                label.SetBounds(8, 12 + 28 * i, 100, 20);
                edit.SetBounds(112, 10 + 28 * i, 380, edit == edNotes ? 24 : edit.Height);
            }
            panel2.Height = 140;
            ClientSize = new System.Drawing.Size(509, 560);
        }
    }
}
