/*
 * Backs the patient password dialog, whose controls are two masked password boxes, a
 * protection-level combo, and OK, Cancel and password buttons. It keeps a patient id and a
 * cPerpasswd in fields, SetupFor and SetPerID take the patient id, and the designer wires the
 * click and combo handlers.
 */
using System;
using CO_DB;
using CO_Plugin;
using DraraTix;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace ClinicOffice
{
    public partial class frmPatientPassword : XtraForm
    {
        private long m_per_id;
        private cPerpasswd m_perpasswd;

        public frmPatientPassword()
        {
            InitializeComponent();
        }

        public void SetPerID(long per_id)
        {
        }

        public void SetupFor(long per_id, string PatientName)
        {
        }

        private void cbRestrictionType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btRemovePasswd_Click(object sender, EventArgs e)
        {
        }

        private void btOK_Click(object sender, EventArgs e)
        {
        }
    }
}
