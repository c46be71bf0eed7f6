using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using CO_DB;
using PSTaskDialog;

namespace ClinicOffice
{
    public partial class frmQuickDate : XtraForm
    {
        public frmQuickDate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks for a date, starting at today; returns it with the time of day at midnight (today on Cancel).
        /// </summary>
        public static DateTime Execute()
        {
            return Execute(DateTime.Now.Date);
        }

        public static DateTime Execute(DateTime InitialDate)
        {
            return Execute("", InitialDate);
        }

        public static DateTime Execute(string Text, DateTime InitialDate)
        {
            return Execute("Date", Text, InitialDate);
        }

        /// <summary>
        /// Shows the caption and text over a date box set to InitialDate; OK returns the date picked at midnight,
        /// Cancel returns InitialDate as it was given.
        /// </summary>
        public static DateTime Execute(string WindowCaption, string Text, DateTime InitialDate)
        {
            return Ask(WindowCaption, Text, InitialDate);
        }

        /// <summary>
        /// The result carries a zero time of day, the same as the date-only overloads.
        /// </summary>
        public static DateTime ExecuteWithTime(string Text, DateTime InitialDT)
        {
            return ExecuteWithTime("Date", Text, InitialDT);
        }

        public static DateTime ExecuteWithTime(string WindowCaption, string Text, DateTime InitialDT)
        {
            return Ask(WindowCaption, Text, InitialDT);
        }

        private static DateTime Ask(string WindowCaption, string Text, DateTime Initial)
        {
            using (frmQuickDate frm = new frmQuickDate())
            {
                frm.Text = WindowCaption;
                frm.lbText.Text = Text;
                frm.dateEdit1.DateTime = Initial;
                if (frm.ShowDialog() != DialogResult.OK)
                    return Initial;
                return frm.dateEdit1.DateTime.Date;
            }
        }
    }
}
