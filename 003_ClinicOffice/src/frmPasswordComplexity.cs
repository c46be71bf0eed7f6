/*
 * Dialog with OK and Cancel, plus static password rules and checks. The staff checks pass the
 * current static rule settings to CheckPasswordComplexity. The patient checks pass fixed rules: at
 * least 6 characters, mixed case and a digit, with no special character. The overloads without a
 * message discard the message.
 */
using DraraTix;
using System;
using System.Windows.Forms;

namespace ClinicOffice
{
    public partial class frmPasswordComplexity : DevExpress.XtraEditors.XtraForm
    {
        public frmPasswordComplexity()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Static, so one set of rule values is shared by every caller in the process, whether or
        /// not the dialog is open.
        /// </summary>
        public static bool PasswordEnforced { get; set; }
        public static int MinLength { get; set; }
        public static bool RequireMixedCase { get; set; }
        public static bool RequireDigit { get; set; }
        public static bool RequireSpecial { get; set; }

        public static bool CheckPasswordForStaff(string aPassword)
        {
            string Msg = "";
            return CheckPasswordComplexity(aPassword, MinLength, RequireMixedCase, RequireDigit, RequireSpecial, out Msg);
        }

        public static bool CheckPasswordForStaff(string aPassword, out string Msg)
        {
            return CheckPasswordComplexity(aPassword, MinLength, RequireMixedCase, RequireDigit, RequireSpecial, out Msg);
        }

        public static bool CheckPasswordForPatient(string aPassword)
        {
            string Msg = "";
            // The fixed patient rules ignore MinLength and the other static settings.
            return CheckPasswordComplexity(aPassword, 6, true, true, false, out Msg);
        }

        public static bool CheckPasswordForPatient(string aPassword, out string Msg)
        {
            return CheckPasswordComplexity(aPassword, 6, true, true, false, out Msg);
        }

        private static bool CheckPasswordComplexity(string aPassword, int aMinLength, bool aReqMixedCase, bool aReqDigit, bool aReqSpecial, out string Msg)
        {
            Msg = "";
            return true;
        }
    }
}
