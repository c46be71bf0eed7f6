using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CO_DB;

namespace ClinicOffice
{
    /// <summary>
    /// Puts the clinic's own words (table words, as CO.LookupWord reads it) into a form's texts.
    /// </summary>
    public static class language
    {
        /// <summary>Forms whose caption is left as the code set it (AppGlobal.PS_LockWindowTitle).</summary>
        internal static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Form, object> LockedTitles = new System.Runtime.CompilerServices.ConditionalWeakTable<Form, object>();

        /// <summary>The form's caption and each control's text that has a word of its own is replaced by it.</summary>
        public static void localizeform(Form Frm)
        {
            var words = new Dictionary<string, string>();
            foreach (DataRow r in SQL.Table("SELECT word, text FROM words").Rows)
                words[r["word"].ToString()] = r["text"].ToString();
            if (words.Count > 0)
                Localize(Frm, words);
        }

        /// <summary>The clinic's word for the text (table words); the text itself when it has none.</summary>
        public static string GetText(string Text)
        {
            string word = SQL.Str("SELECT text FROM words WHERE word = {0}", CommandFlags.Parameters, Text);
            return word == "" ? Text : word;
        }

        /// <summary>Lists the enum's values, in order, as the items to choose from.</summary>
        public static void FillEnumToItems<T>(System.Collections.IList Items) where T : struct
        {
            foreach (T value in System.Enum.GetValues(typeof(T)))
                Items.Add(value);
        }

        private static void Localize(Control Ctl, Dictionary<string, string> Words)
        {
            string text;
            if (!string.IsNullOrEmpty(Ctl.Text) && !(Ctl is Form && LockedTitles.TryGetValue((Form)Ctl, out _)) && Words.TryGetValue(Ctl.Text, out text))
                Ctl.Text = text;
            foreach (Control child in Ctl.Controls)
                Localize(child, Words);
        }
    }
}
