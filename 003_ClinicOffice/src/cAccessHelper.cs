/*
 * Returns true when the own-patient restriction is off; otherwise only when the access check for
 * this PerID and the user's database passes.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using PSCommon;
using ZenleVo;
using ZenleVo.Logging;
using DraraTix;
using PatientDocs;

namespace ClinicOffice
{
    public static class cAccessHelper
    {
        public static bool Check_RestrictOwnPatient_AccessRight(long PerID)
        {
            return !VWUserPermissions.RestrictOwnPatient || cPermissions_CATPRO.HasAccessToClient(VWGlobals.Connection, PerID, VWGlobals.UserDatabaseID);
        }
    }
}
