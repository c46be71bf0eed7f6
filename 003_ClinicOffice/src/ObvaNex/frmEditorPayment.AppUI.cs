using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClinicOffice;
using COLib;

namespace ObvaNex
{
    // What the payment editor asks of the program around it: the payment editors open on
    // the screen, the editor opened, and the editors whose allocation changes are waiting to be stored.
    public partial class frmEditorPayment
    {
        /// <summary>The sub-folder of the data folder that holds the report files.</summary>
        private const string ALL_FILES = "";

        /// <summary>
        /// The base reads the record into the controls under this name; the payment's own code does it
        /// in UpdateControls (and stores the controls in the record in WriteCtrlsToRec). A new payment's
        /// controls keep the defaults OnAfterNewRecord gave them.
        /// </summary>
        protected override void ReadCtrlsFromRec()
        {
            if (m_Pay.IsLoaded) UpdateControls();
        }

        private cPaymentAppUI m_AppUI { get { return new cPaymentAppUI(this); } }

        private class cPaymentAppUI
        {
            public static readonly cDataAppManager DataAppManager = new cDataAppManager();
            public cPaymentAppUI(frmEditorPayment Editor) { OpenEditor = Editor; }

            public frmEditorPayment OpenEditor;
            public cDataAppManager m_dataAppManager { get { return DataAppManager; } }

            /// <summary>The editors open on the screen for records of the table.</summary>
            public IEnumerable<frmEditorBase> GetOpenedRecordForms(string Table)
            {
                return Table == cPayment.TABLE_NAME ? Application.OpenForms.OfType<frmEditorPayment>().ToList() : new List<frmEditorPayment>();
            }
        }

        /// <summary>The editors with allocation changes waiting, and how many each has.</summary>
        private class cDataAppManager
        {
            private readonly Dictionary<frmEditorPayment, int> m_pending = new Dictionary<frmEditorPayment, int>();
            public void AddEditorChangesToLists(frmEditorPayment Editor, int Count) { m_pending[Editor] = (m_pending.ContainsKey(Editor) ? m_pending[Editor] : 0) + Count; }
            public void ClearEditorChangesFromLists(frmEditorPayment Editor) { m_pending.Remove(Editor); }
        }
    }

    /// <summary>Makes the program's editors.</summary>
    public static class ce_AppUI
    {
        /// <summary>A new payment editor with a new payment.</summary>
        public static readonly Func<frmEditorBase> m_EdFactoryPayment = () => { frmEditorPayment ed = new frmEditorPayment(); ed.NewRecord(); return ed; };

        public static frmEditorBase CreateEditor(Func<frmEditorBase> Factory) { return Factory(); }

        /// <summary>The program's database.</summary>
        public static CO_DB.cDBConnection g_appDB { get { return CO_DB.cDBConnection.Default; } }
    }

    /// <summary>The program's folders.</summary>
    public static partial class CO_AppDir
    {
        /// <summary>The file's path in the sub-folder of the data folder.</summary>
        public static string GetSpecialApplicationDirectory(string SubFolder, string FileName)
        {
            return Path.Combine(cGlobals.STR_PATH_DATA ?? "", SubFolder, FileName);
        }
    }
}
