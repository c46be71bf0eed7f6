using System;
using DevExpress.XtraEditors;
using ClinicOffice;

namespace DraraTix.Validation
{
    /// <summary>
    /// The double-click of an e-mail box as the calendar's e-mail fields have it: on an empty box it offers
    /// the contact list (CalendarUtils.CallContactForm) and puts the chosen person's address in.
    /// </summary>
    public class DoubleClickCalendarHandler
    {
        private readonly TextEdit m_edit;

        public DoubleClickCalendarHandler(TextEdit Edit)
        {
            m_edit = Edit;
            m_edit.DoubleClick += Edit_DoubleClick;
        }

        private void Edit_DoubleClick(object sender, EventArgs e)
        {
            if (m_edit.Text.Trim() == "" && CalendarUtils.CallContactForm(m_edit) == System.Windows.Forms.DialogResult.OK)
                m_edit.Text = CalendarUtils.CalendarCtrlSelectedEmailAddress;
        }
    }
}
