/*
 * Label control carrying an optional date of birth; assigning DOB stores it and then calls
 * UpdateLabel, which the constructor also calls once.
 */
using DevExpress.XtraEditors;
using ZenleVo;
using System;
using ZenleVo.Utility;
using ZenleVo.Text;
using System.ComponentModel;
using System.Windows.Forms;

namespace ClinicOffice
{
    public class MyLabelDOB : DevExpress.XtraEditors.LabelControl
    {
        /// <summary>
        /// Null means no date; it is still null when the constructor calls UpdateLabel.
        /// </summary>
        private DateTime? m_dob;
        private System.ComponentModel.IContainer components;

        public DateTime? DOB
        {
            get { return m_dob; }
            set
            {
                m_dob = value;
                UpdateLabel();
            }
        }

        public MyLabelDOB()
            : base()
        {
            // Initial label display
            UpdateLabel();
        }

        public void UpdateLabel()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and when present; base disposal
            // always follows.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
