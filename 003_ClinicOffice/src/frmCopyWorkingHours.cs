/*
 * Dialog that collects options for copying working hours: simple or advanced mode, which kind of
 * hours to copy, which defined hours (current and future, all, or a date range) and which
 * weekdays. UpdateControls works out panel and editor visibility from the mode and the two radio
 * groups, and every selection handler leads into it. The caller restores earlier choices with
 * LoadFromString, shows the form, and reads the typed properties once btOK_Click has validated
 * them and set DialogResult.OK. SaveToString writes the choices as tab-and-newline text that
 * LoadFromString reads back.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraraTix;
using ZenleVo;

namespace ClinicOffice
{
    public partial class frmCopyWorkingHours : DevExpress.XtraEditors.XtraForm
    { 
        /// <summary>
        /// Recomputes visibility from the current selections. It is called from every selection
        /// handler and from the DefinedCopyType setter, so any new selection control must call it
        /// too.
        /// </summary>
        private void UpdateControls()
        {
            pnlAdvanced.Visible = rbAdvanced.Checked;

            // The defined-hours choice shows in simple mode, and in advanced mode only when the
            // copy type includes defined hours. For example, advanced mode with "Defaults only"
            // hides it, and the date editors with it.
            rgDefinedCopy.Visible = !rbAdvanced.Checked || (CopyType == eCopyType.DefinedOnly) || (CopyType == eCopyType.Both);

            edBetween1.Visible = rgDefinedCopy.Visible && (DefinedCopyType == eDefinedCopyType.Range);
            edBetween2.Visible = edBetween1.Visible;
            rgCopyType.Visible = rbAdvanced.Checked;
            // Advanced mode stacks the three options in one column; simple mode lays them out in
            // three.
            if (rbAdvanced.Checked)
                rgDefinedCopy.Properties.Columns = 1;
            else
                rgDefinedCopy.Properties.Columns = 3;
        }


        private void rgCopyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }


        #region bits & bobs

        public frmCopyWorkingHours()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Member order must match the item order of rgCopyType and rgDefinedCopy, because the
        /// properties below cast directly between enum value and SelectedIndex.
        /// </summary>
        public enum eCopyType { Both = 0, DefaultOnly, DefinedOnly };
        public enum eDefinedCopyType { CurrentAndFuture, All, Range };

        public string CopyTo { set; get; }
        public string CopyFrom { set; get; }

        public eCopyType CopyType
        {
            // A SelectedIndex of -1 (no item selected) casts to a value that matches none of the
            // named members, so every CopyType comparison in this class is then false.
            get { return (eCopyType)(rgCopyType.SelectedIndex); }
            // This setter does not call UpdateControls itself. Visibility follows through
            // rgCopyType_SelectedIndexChanged, which fires only when the index actually changes.
            set { rgCopyType.SelectedIndex = (int)(value); }
        }
        
        public eDefinedCopyType DefinedCopyType
        {
            get { return (eDefinedCopyType)(rgDefinedCopy.SelectedIndex); }
            // Calls UpdateControls explicitly so visibility is right even when the index is
            // unchanged and no SelectedIndexChanged event fires.
            set { rgDefinedCopy.SelectedIndex = (int)(value); UpdateControls(); }
        }


        /// <summary>
        /// Read straight from the editors whether or not they are visible, so they only mean
        /// something when DefinedCopyType is Range.
        /// </summary>
        public DateTime BetweenStart { get { return edBetween1.DateTime; } }
        public DateTime BetweenFinish { get { return edBetween2.DateTime; } }

        public cDateTime.eDaysOfWeek SelectedDays
        {
            get
            {
                // Adds each checked day's flag, which equals a bitwise OR because the setter
                // treats every day as a separate bit tested with &. Each EditValue is unboxed to
                // bool, so every box must hold a boolean.
                int flags = 0;
                if ((bool)cbMonday.EditValue) flags += (int)(cDateTime.eDaysOfWeek.Monday);
                if ((bool)cbTuesday.EditValue) flags += (int)(cDateTime.eDaysOfWeek.Tuesday);
                if ((bool)cbWednesday.EditValue) flags += (int)(cDateTime.eDaysOfWeek.Wednesday);
                if ((bool)cbThursday.EditValue) flags += (int)(cDateTime.eDaysOfWeek.Thursday);
                if ((bool)cbFriday.EditValue) flags += (int)(cDateTime.eDaysOfWeek.Friday);
                if ((bool)cbSaturday.EditValue) flags += (int)(cDateTime.eDaysOfWeek.Saturday);
                if ((bool)cbSunday.EditValue) flags += (int)(cDateTime.eDaysOfWeek.Sunday);
                return (cDateTime.eDaysOfWeek)flags;
            }
            set
            {
                cbMonday.EditValue = ((value & cDateTime.eDaysOfWeek.Monday) != 0);
                cbTuesday.EditValue = ((value & cDateTime.eDaysOfWeek.Tuesday) != 0);
                cbWednesday.EditValue = ((value & cDateTime.eDaysOfWeek.Wednesday) != 0);
                cbThursday.EditValue = ((value & cDateTime.eDaysOfWeek.Thursday) != 0);
                cbFriday.EditValue = ((value & cDateTime.eDaysOfWeek.Friday) != 0);
                cbSaturday.EditValue = ((value & cDateTime.eDaysOfWeek.Saturday) != 0);
                cbSunday.EditValue = ((value & cDateTime.eDaysOfWeek.Sunday) != 0);
            }
        }


        private void rgDefinedCopy_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Checking one radio unchecks the other and both raise CheckedChanged. Each handler reacts
        /// only when its own radio becomes checked, so a switch runs UpdateControls once.
        /// </summary>
        private void rbSimpleCopy_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSimpleCopy.Checked)
            {
                UpdateControls();
            }
        }

        private void rbAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAdvanced.Checked)
            {
                UpdateControls();
            }
        }

        public string SaveToString()
        {
            // StringDictionary stores keys in lower case and enumerates them in hash order, so the
            // output holds lines such as "copytype\tBoth" in no fixed order. LoadFromString still
            // finds them because its lookups are case-insensitive.
            StringDictionary stringDictionary = new StringDictionary();
            stringDictionary.Add("CopyType", CopyType.ToString());
            stringDictionary.Add("DefinedCopyType", DefinedCopyType.ToString());
            stringDictionary.Add("SimpleCopy", rbSimpleCopy.Checked.ToString());
            // Short-date text uses the current culture, and LoadFromString parses with the current
            // culture, so saved dates read back reliably only under the same culture.
            stringDictionary.Add("BetweenStart", BetweenStart.ToShortDateString());
            stringDictionary.Add("BetweenFinish", BetweenFinish.ToShortDateString());
            stringDictionary.Add("SelectedDays", SelectedDays.ToString());
            stringDictionary.Add("CopyTo", CopyTo);
            stringDictionary.Add("CopyFrom", CopyFrom);

            StringBuilder s = new StringBuilder();
            foreach (DictionaryEntry entry in stringDictionary)
            {
                // An entry whose key or value contains a tab is left out, since the tab separates
                // key from value. On load that setting keeps the control's current value.
                if (entry.Key.ToString().Contains("\t") || entry.Value.ToString().Contains("\t"))
                    continue;

                s.Append(entry.Key + "\t" + entry.Value + "\n");
            }

            return s.ToString();
        }


        public void LoadFromString(string s)
        {
            // Null or empty input resets everything to defaults: both copy types, current and
            // future, simple mode, the full cDateTime date range and all days. CopyFrom and CopyTo
            // both become "?", so btOK_Click rejects the dialog until the caller gives them
            // different values.
            if (string.IsNullOrEmpty(s))
            {
                // Defaults
                CopyType = eCopyType.Both;
                DefinedCopyType = eDefinedCopyType.CurrentAndFuture;
                CopyFrom = "?";
                CopyTo = "?";
                rbSimpleCopy.Checked = true;
                edBetween1.DateTime = cDateTime.DT_FIRST_DATE;
                edBetween2.DateTime = cDateTime.DT_LAST_DATE;
                SelectedDays = cDateTime.eDaysOfWeek.All;
                return;
            }

            StringDictionary stringDictionary = new StringDictionary();
            // Each non-empty line is split at its first tab only, so values may contain further
            // tabs. Every line must contain a tab, because data[1] is read unconditionally, and a
            // repeated key makes StringDictionary.Add throw.
            string[] lines = s.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string[] data = line.Split(new char[] { '\t' }, 2);
                stringDictionary.Add(data[0], data[1]);
            }


            // CopyType is restored before DefinedCopyType because the DefinedCopyType setter runs
            // UpdateControls, which reads CopyType. Every key is optional; a missing key leaves
            // the control's current value.
            if (stringDictionary.ContainsKey("CopyType"))
                CopyType = (eCopyType)Enum.Parse(typeof(eCopyType), stringDictionary["CopyType"]);

            if (stringDictionary.ContainsKey("DefinedCopyType"))
                DefinedCopyType = (eDefinedCopyType)Enum.Parse(typeof(eDefinedCopyType), stringDictionary["DefinedCopyType"]);

            if (stringDictionary.ContainsKey("SimpleCopy"))
            {
                // Both radios are set so the loaded mode wins whichever one was checked before,
                // and the resulting CheckedChanged refreshes visibility.
                bool simpleCopy = (bool)cPolorg.BoolFromScreen(stringDictionary["SimpleCopy"]);
                rbSimpleCopy.Checked = simpleCopy;
                rbAdvanced.Checked = !simpleCopy;
            }

            if (stringDictionary.ContainsKey("CopyFrom"))
                CopyFrom = cCommon.CK_STR(stringDictionary["CopyFrom"]);

            if (stringDictionary.ContainsKey("CopyTo"))
                CopyTo = cCommon.CK_STR(stringDictionary["CopyTo"]);


            if (stringDictionary.ContainsKey("BetweenStart"))
                edBetween1.DateTime = DateTime.Parse(stringDictionary["BetweenStart"]);

            if (stringDictionary.ContainsKey("BetweenFinish"))
                edBetween2.DateTime = DateTime.Parse(stringDictionary["BetweenFinish"]);

            // Enum.Parse accepts the text the enum's ToString produced in SaveToString.
            if (stringDictionary.ContainsKey("SelectedDays"))
                SelectedDays = (cDateTime.eDaysOfWeek)Enum.Parse(typeof(cDateTime.eDaysOfWeek), stringDictionary["SelectedDays"]);
        }

        /// <summary>
        /// Maps a System.DayOfWeek to its checkbox. Any value outside the seven named days returns
        /// false.
        /// </summary>
        public bool IsDOWSelected(DayOfWeek DOW)
        {
            switch (DOW)
            { 
                case DayOfWeek.Sunday: return (bool)(cbSunday.EditValue);
                case DayOfWeek.Monday: return (bool)(cbMonday.EditValue);
                case DayOfWeek.Tuesday: return (bool)(cbTuesday.EditValue);
                case DayOfWeek.Wednesday: return (bool)(cbWednesday.EditValue);
                case DayOfWeek.Thursday: return (bool)(cbThursday.EditValue);
                case DayOfWeek.Friday: return (bool)(cbFriday.EditValue);
                case DayOfWeek.Saturday: return (bool)(cbSaturday.EditValue);
            }
            return false;
        }


        #endregion


        private void btOK_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure, leaving the dialog open. With
            // Both, the first CopyTo/CopyFrom test already catches equal values, so the "onto
            // itself" message appears only for DefinedOnly.
            if (SelectedDays == cDateTime.eDaysOfWeek.None)
            {
                MessageBox.Show("Please select at least one day to copy to.");
                return;
            }
 

            #region Validity checks

            if (CopyType == eCopyType.DefaultOnly || CopyType == eCopyType.Both)
            {
                // object.Equals treats two nulls as equal and compares strings by ordinal,
                // case-sensitive content.
                if (object.Equals(CopyTo, CopyFrom))
                {
                    MessageBox.Show("Both defaults can't be the same.");
                    return;
                }
            }

            if (CopyType == eCopyType.DefinedOnly || CopyType == eCopyType.Both)
            {
                if (object.Equals(CopyTo, CopyFrom))
                {
                    MessageBox.Show("Can't copy a day onto itself.");
                    return;
                }

                if (DefinedCopyType == eDefinedCopyType.Range)
                {
                    // Compares dates only, so a one-day range whose start and finish are equal is
                    // accepted.
                    if (BetweenStart.Date > BetweenFinish.Date)
                    {
                        MessageBox.Show("Invalid range.");
                        return;
                    }
                }
            }

            #endregion Validity checks

            // Setting DialogResult closes a modally shown form. Cancel is handled by btCancel's
            // own DialogResult.
            DialogResult = DialogResult.OK;
        }
    }
}
