using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

// What ucPCRuleEditorVGrid calls and no file held: the per-claim rule a claim carries (its criteria and
// action fields, marked with ColumnAttribute), the claim that carries it, the enums of its fields, and the
// confirmation box and item look-up the grid opens.
namespace ClinicOffice
{
    /// <summary>
    /// Marks a field of the per-claim rule: the claim message's name for it (MCSName; a field without one
    /// shows only with ShowAllProps), its place in the grid (HTMLAttrIndex) and whether it is an action.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ColumnAttribute : Attribute
    {
        public string MCSName;
        public long HTMLAttrIndex;
        public bool Action;
    }

    /// <summary>Shows an enum member in a choice list under the text it stands for in a claim.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HashedEnumStringAttribute : Attribute
    {
        public string Hash;
        public HashedEnumStringAttribute(string Hash) { this.Hash = Hash; }
    }

    public enum SpecMedStatus { None, Requested, Received }
    public enum SpecOutcome { None, Normal, Abnormal }
    public enum Enum_SpecMedStatus { [HashedEnumString("")] None, [HashedEnumString("Requested")] Requested, [HashedEnumString("Received")] Received }
    public enum Enum_SpecOutcome { [HashedEnumString("")] None, [HashedEnumString("Normal")] Normal, [HashedEnumString("Abnormal")] Abnormal }

    public static class cPerRuleField
    {
        /// <summary>The members of an enum, in their order.</summary>
        public static FieldInfo[] GetEnumValues(Type EnumType)
        {
            return EnumType.GetFields(BindingFlags.Public | BindingFlags.Static);
        }
    }

    /// <summary>
    /// The rule a claim carries: what the claim must show (criteria) and what the claim then gets (actions).
    /// It acts on one claim at a time, so it processes no rows of its own.
    /// </summary>
    public class cPCRule_PerClaim : cPCRuleBase
    {
        [Column(MCSName = "TreatInpatient", HTMLAttrIndex = 1)] public bool TreatInpatient;
        [Column(MCSName = "Referral", HTMLAttrIndex = 2)] public bool Referral;
        [Column(MCSName = "MedCode", HTMLAttrIndex = 3)] public string MedCode = "";
        [Column(MCSName = "InitialTreatmentDate", HTMLAttrIndex = 4)] public DateTime InitialTreatmentDate;
        [Column(MCSName = "LastSeenDate", HTMLAttrIndex = 5)] public DateTime LastSeenDate;
        [Column(MCSName = "ReferringPractitioner", HTMLAttrIndex = 6)] public string ReferringPractitioner = "";
        [Column(MCSName = "MedicalRecord", HTMLAttrIndex = 1, Action = true)] public bool MedicalRecord;
        [Column(MCSName = "PatientSignature", HTMLAttrIndex = 2, Action = true)] public bool PatientSignature;
        [Column(MCSName = "PatientConsent", HTMLAttrIndex = 3, Action = true)] public bool PatientConsent;
        [Column(MCSName = "SpecialistReport", HTMLAttrIndex = 4, Action = true)] public bool SpecialistReport;
        [Column(MCSName = "ReferToSpecialist", HTMLAttrIndex = 5, Action = true)] public bool ReferToSpecialist;
        [Column(MCSName = "SpecialistName", HTMLAttrIndex = 6, Action = true)] public string SpecialistName = "";
        [Column(MCSName = "SpecMedStatus", HTMLAttrIndex = 7, Action = true)] public SpecMedStatus SpecMedStatus;
        [Column(MCSName = "SpecOutcome", HTMLAttrIndex = 8, Action = true)] public SpecOutcome SpecOutcome;
        [Column(MCSName = "SpecDateReceived", HTMLAttrIndex = 9, Action = true)] public DateTime SpecDateReceived;
        [Column(MCSName = "DateUploaded", HTMLAttrIndex = 10, Action = true)] public DateTime DateUploaded;
        [Column(MCSName = "DateResulted", HTMLAttrIndex = 11, Action = true)] public DateTime DateResulted;

        public override void ProcessRow(frmPCRuleProcess frm, DataRow row) { }
    }

    /// <summary>The claim message (ZalvaDor's) with the per-claim rule that drives it.</summary>
    public class cSubmitClaimPayloadXML : ZalvaDor.cSubmitClaimPayloadXML
    {
        public cPCRuleBase PerClaimRule { get; set; }
    }

    public static class cJohnTheBaptist
    {
        /// <summary>The window the program's dialogs open over.</summary>
        public static Form m_MainForm;

        public static bool ShowOKCancelMessage(string Text, string Caption)
        {
            return MessageBox.Show(m_MainForm, Text, Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }
    }

    /// <summary>Picks an item (a code) from the list of items.</summary>
    public class frmLookupItem : Form
    {
        public bool IncludeManuallyAdded { get; set; }
        public bool IncludeManuallyAddedChecked { get; set; }
        public bool Screen { get; set; }
        public bool ShowSearch { get; set; }
        public bool ShowStyle { get; set; }
        public DevExpress.XtraGrid.Views.Grid.GridView gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
    }
}
