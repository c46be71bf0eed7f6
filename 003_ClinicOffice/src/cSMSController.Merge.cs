using System;

namespace ClinicOffice
{
    public partial class cSMSController
    {
        /// <summary>
        /// The token of a merge field as the SMS editor inserts it, e.g. "{PatientFirstName}".
        /// </summary>
        private static string FullMergePattern(string FieldName)
        {
            return "{" + FieldName + "}";
        }

        private static string GetPatientFullName(object FirstName, object LastName, int? per_id)
        {
            return (Convert.ToString(FirstName) + " " + Convert.ToString(LastName)).Trim();
        }
    }
}
