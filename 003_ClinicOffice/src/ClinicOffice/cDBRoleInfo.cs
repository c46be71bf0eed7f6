namespace ClinicOffice
{
    /// <summary>The special accesses a staff member's role may grant.</summary>
    public class cDBRoleInfo
    {
        public enum cSpecialAccess { kEditPatTitleName, kEditDiscountPercent, kDeletePatient }
    }

    /// <summary>What an editor is asked to do with its record.</summary>
    public enum cAppFunctIDs { kNoAction, kNewRec, kLoadRec, kMoveNext }
}
