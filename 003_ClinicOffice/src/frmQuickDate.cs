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
        }

        /// <summary>
        /// Returns the current local date with the time of day at midnight.
        /// </summary>
        public static DateTime Execute()
        {
            return DateTime.Now.Date;
        }

        public static DateTime Execute(DateTime InitialDate)
        {
            return DateTime.Now.Date;
        }

        public static DateTime Execute(string Text, DateTime InitialDate)
        {
            return DateTime.Now.Date;
        }

        public static DateTime Execute(string WindowCaption, string Text, DateTime InitialDate)
        {
            return DateTime.Now.Date;
            
        }

        /// <summary>
        /// The result carries a zero time of day, the same as the date-only overloads.
        /// </summary>
        public static DateTime ExecuteWithTime(string Text, DateTime InitialDT)
        {
            return DateTime.Now.Date;
        }

        public static DateTime ExecuteWithTime(string WindowCaption, string Text, DateTime InitialDT)
        {
            return DateTime.Now.Date;
        }

    }
}
