/*
 * Static holder for the program's spelling checkers: a global SpellChecker, a shared dictionary
 * store and a private list of checkers. The methods for setting these up, handling checker events
 * and saving or showing options have empty bodies, so GlobalSpellChecker and SharedDictionaries
 * stay null unless code elsewhere assigns them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;
using ZenleVo;

namespace ClinicOffice
{
    public static class cSpellCheckController
    {
        public static SpellChecker GlobalSpellChecker;
        public static SharedDictionaryStorage SharedDictionaries;
        private static List<SpellChecker> m_spellCheckers = new List<SpellChecker>();

        public static void InitSpellCheckController()
        {
        }

        public static void InitSharedDictionaries()
        {
        }

        private static void InitSpellCheckerCulture(SpellChecker aChecker)
        {
        }

        /// <summary>
        /// Returns null for every culture name, so callers get no dictionary.
        /// </summary>
        private static HunspellDictionary FindDictionaryFromCultureName(string CultureName)
        {
            return null;
        }

        public static void InitSpellChecker(SpellChecker aChecker)
        {
        }

        private static void Checker_BeforeCheck(object sender, BeforeCheckEventArgs e)
        {
        }

        private static void Checker_Disposed(object sender, EventArgs e)
        {
        }

        private static void Checker_OptionsFormShowing(object sender, FormShowingEventArgs e)
        {
        }

        private static void OptionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        public static void SaveSpellCheckerSettings()
        {
        }

        public static void ShowSpellCheckerOptions(Form ParentForm = null)
        {
        }
    }
}
