/*
 * A Label that shows a date of birth together with an age counted up to today's date, and rebuilds
 * that text every time DOB is set. UpdatePanel adds a deceased marker after the same text.
 */
using System;
using System.Drawing;
using COCommon.Methods;
using NordeZa.Common.Classes;
using NordeZa.Common.Methods;
using System.Windows.Forms;
using ClinicOffice;
using NordeZa.Common.Browsing;

namespace ClinicOffice
{
    public class MyLabelDOB : System.Windows.Forms.Label
    {
        private System.ComponentModel.IContainer components;

        private System.Nullable<DateTime> m_dob;
        /// <summary>
        /// Setting the value, even to the same date, rewrites the text at once.
        /// </summary>
        public System.Nullable<DateTime> DOB
        {
            get { return m_dob; }
            set
            {
                m_dob = value;
                UpdateLabel();
            }
        }

        public MyLabelDOB()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null date shows "DOB: ?". Otherwise the age parts from cGeneral.DateDifference choose
        /// the wording, which gets coarser as the age grows: from 8 years, years only; from 2
        /// years, years and months; at 1 year, the month count taken modulo 12; below that, months
        /// plus days, or days alone. Dates print as dd-MMM-yyyy with the current culture's month
        /// names.
        /// </summary>
        public void UpdateLabel()
        {
            if (m_dob == null)
            {
                Text = "DOB: ?";
            }
            else
            {
                // Only a birth date equal to today matches here, not an anniversary. It is shown
                // in red, and the other dated branches reset the colour to ControlText.
                if (((DateTime)m_dob).Date == DateTime.Today.Date)
                {
                    Text = "DOB: Today";
                    ForeColor = Color.Red;
                }
                else
                {
                    int Years, Months, Days;
                    cGeneral.DateDifference((DateTime)m_dob, DateTime.Today.Date, out Days, out Months, out Years);
                    ForeColor = SystemColors.ControlText;
                    // Below one year, the day part is today minus the birth date moved on by the
                    // whole months. With a birth on 10 January, a Months of 2 and today 25 March,
                    // 10 March is subtracted and 15 days are shown.
                    if (Years >= 8)
                        Text = "DOB: " + ((DateTime)m_dob).ToString("dd-MMM-yyyy") + " (" + Years.ToString() + " yrs. old)";
                    else
                        if (Years >= 2)
                            Text = "DOB: " + ((DateTime)m_dob).ToString("dd-MMM-yyyy") + " (" + Years.ToString() + " yrs " + Months.ToString() + " mos. old)";
                        else
                            if (Years == 1)
                                Text = "DOB: " + ((DateTime)m_dob).ToString("dd-MMM-yyyy") + " (1 year and " + (Months % 12).ToString() + " months old)";
                            else
                                if (Months >= 2)
                                    Text = "DOB: " + ((DateTime)m_dob).ToString("dd-MMM-yyyy") + " (" + Months.ToString() + " months and " + (DateTime.Today.Date.Subtract(((DateTime)m_dob).AddMonths(Months))).TotalDays.ToString("0") + " days old)";
                                else
                                    if (Months == 1)
                                        Text = "DOB: " + ((DateTime)m_dob).ToString("dd-MMM-yyyy") + " (1 month and " + (DateTime.Today.Date.Subtract(((DateTime)m_dob).AddMonths(1))).TotalDays.ToString("0") + " days old)";
                                    else
                                        Text = "DOB: " + ((DateTime)m_dob).ToString("dd-MMM-yyyy") + " (" + Days.ToString() + " days old)";
                }
            }
        }

        /// <summary>Shows the date of birth set (DOB) and the age it gives; one deceased is marked so.</summary>
        public void UpdatePanel(int AgeInMonths, int DeathAgeInMonths, bool IsDeceased)
        {
            // The text is rebuilt from DOB first, so repeated calls do not stack the suffix.
            UpdateLabel();
            if (IsDeceased) Text += " (deceased)";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
