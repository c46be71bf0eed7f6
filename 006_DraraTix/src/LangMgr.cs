using System.Collections.Generic;
using System.Globalization;

namespace DraraTix.LookAndFeel
{
    /// <summary>
    /// The program's texts by number (the invariant texts the forms name). The program ships English only,
    /// so each text is its English wording; texts 321-329 are the block copy's answers, worded from the
    /// checks that give them.
    /// </summary>
    public static class InvText
    {
        private static readonly Dictionary<int, string> s_texts = new Dictionary<int, string>
        {
            { 128, "Copy in Advance" },
            { 321, "Please enter how many times the appointment is to be copied." },
            { 322, "Please enter after how many days the appointment repeats." },
            { 323, "Please enter after how many weeks the appointment repeats." },
            { 324, "Please enter after how many months the appointment repeats." },
            { 325, "Please enter the day of the month." },
            { 326, "Please enter the day of the month of the year's copy." },
            { 327, "Please enter the date to copy until." },
            { 328, "Copy in Advance" },
            { 329, "Copying the appointment..." },
            { 779, "Copy to Other Days" },
            { 780, "Select dates to copy your appointments to." },
        };

        public static string GetInvText(int ID)
        {
            string text;
            return s_texts.TryGetValue(ID, out text) ? text : "";
        }
    }

    /// <summary>The language the program's screens are shown in: English, the one it ships.</summary>
    public class LangMgr
    {
        /// <summary>The sections of the program's texts.</summary>
        public static class B3
        {
            public const string WizardCopyAppt = "WizardCopyAppt";
        }

        public static readonly LangMgr DefaultLanguage = new LangMgr();

        public string GetInvText(int ID) { return InvText.GetInvText(ID); }

        /// <summary>A section's text: the English text given.</summary>
        public static string GetText(string Section, string Text) { return Text; }

        /// <summary>A caption of a list: DaysOfWeek 1-7 are the abbreviated day names from Sunday; else the default.</summary>
        public static string GetCaption(string List, int Index, string Default)
        {
            string[] days = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
            return List == "DaysOfWeek" && Index >= 1 && Index <= days.Length ? days[Index - 1] : Default;
        }
    }
}
