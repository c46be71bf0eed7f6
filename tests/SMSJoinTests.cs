using System.Data;
using ClinicOffice;
using Xunit;

namespace Tests
{
    public class SMSJoinTests
    {
        // cSMSController fills a review request's merge fields from the patient row and the practice's details.
        [Fact]
        public void ReviewMessageIsMerged()
        {
            var tbl = new DataTable();
            tbl.Columns.Add("first_name"); tbl.Columns.Add("last_name"); tbl.Columns.Add("per_id", typeof(long));
            DataRow row = tbl.Rows.Add("Ann", "Lee", 7L);
            CO_Plugin.AppSession.CompName = "Elm Clinic";
            CO_Plugin.AppSession.CompReviewUrl = "http://127.0.0.1/r";
            string msg = new cSMSController().BuildMsgFromDataRow(
                "Hi {PatientFullName}, rate {ClinicName}: {ClinicReviewUrl} {TreatmentDate}", row, eMsgSrcType.patReview);
            // {TreatmentDate} is left as written: a review request built from this row fills only
            // the patient and practice fields.
            Assert.Equal("Hi Ann Lee, rate Elm Clinic: http://127.0.0.1/r {TreatmentDate}", msg);
        }
    }
}
