using System;
using System.Collections.Generic;
using COLib;

namespace ClinicOffice
{
    /// <summary>
    /// The clinic and staff member the editors work for, with the display options they read.
    /// </summary>
    public partial class cClinic
    {
        public static readonly cClinic Current = new cClinic();

        /// <summary>The logged-on staff member's user name ("" before log-on).</summary>
        public string CurrentUser { get { return Staff.Current == null ? "" : Convert.ToString(Staff.Current["username"]); } }
        public cClinicOptions Options { get; } = new cClinicOptions();
        public cVisibleOption RibbonTabs { get; } = new cVisibleOption { Visible = true };
        public cQAToolbarOption RibbonQAToolbar { get; } = new cQAToolbarOption { AllowCustomization = true };
        /// <summary>Flags do not flash when set.</summary>
        public bool OptFlashOff { get; set; }
        public cFlashState FlashState { get; } = new cFlashState();
        /// <summary>The view and time each record type was last read at, to see another user's later save.</summary>
        public Dictionary<eRecordType, cSaveView> SaveViews { get; } = new Dictionary<eRecordType, cSaveView>
        {
            { eRecordType.Appointment, new cSaveView() }, { eRecordType.Flag, new cSaveView() }, { eRecordType.Msg, new cSaveView() },
            { eRecordType.Patient, new cSaveView() }, { eRecordType.Task, new cSaveView() }
        };
    }

    public class cClinicOptions { }
    public class cVisibleOption { public bool Visible; }
    public class cQAToolbarOption { public bool AllowCustomization; }
    public class cFlashState { public cFlashItem PatientFlags { get; } = new cFlashItem(); }
    public class cFlashItem { public bool CurState; }
    public class cSaveView { public string View = ""; public DateTime Date = DateTime.Now; }

    /// <summary>How the editor of a table closes: its default button's caption from the clinic's options.</summary>
    public class cRecordEditorItem
    {
        private readonly CO_DB.cCodeTable m_table;
        public cRecordEditorItem(CO_DB.cCodeTable Table) { m_table = Table; }
        public string GetDefaultButtonCaption(cClinicOptions Options) { return "Close"; }
    }
}
