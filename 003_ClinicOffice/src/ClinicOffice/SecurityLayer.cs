using System;

namespace ClinicOffice
{
    /// <summary>The licensed modules the program asks its licence layer about.</summary>
    public enum eLicFeature { eLicFeature_PatientApptNotification }

    public enum eTriState { eTriState_No, eTriState_Yes }

    /// <summary>
    /// The program's licence layer (PSApp.TheApp.GetSecurityLayer()): a module is licensed and activated
    /// only when the licence server verifies this computer's licence, as Help › Licence asks it. The
    /// server refuses every call (its stand-in), so no module is licensed; no answer is a No too.
    /// </summary>
    public class cSecurityLayer
    {
        public eTriState IsModuleLicensedAndActivated(eLicFeature Feature)
        {
            try
            {
                using (var client = frmActivateOnlineCode.NewLicenseServerClient())
                {
                    string licensex, custref, regname, regcompany;
                    LicenseServer.eSupportStatus support;
                    DateTime support_expiry;
                    int client_id;
                    return client.VerifyLicense(MiteNor.cCOv4PieChart.eProduct.ClinicOffice, "", Environment.MachineName, Environment.MachineName, 0, "", "",
                        out licensex, out support, out support_expiry, out client_id, out custref, out regname, out regcompany) == LicenseServer.eResultCode.success
                        ? eTriState.eTriState_Yes : eTriState.eTriState_No;
                }
            }
            catch (Exception ex) when (ex is System.ServiceModel.CommunicationException || ex is TimeoutException)
            {
                return eTriState.eTriState_No;
            }
        }
    }
}
