/*
 * Modal dialog for editing up to three email addresses kept as one semicolon-separated string. The
 * static ShowEmailEditor overloads load the string, plus an optional initial character and title,
 * show the dialog, and return the edited string on OK or the original string otherwise. The
 * EmailString setter splits the text across the three boxes and the getter joins the trimmed
 * values back. btOK_Click checks each address, strictly or loosely as Config chooses, and keeps
 * the dialog open when a check fails.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace ClinicOffice
{
    /// <summary>
    /// The main box plus two alternate boxes set the three-address limit.
    /// </summary>
    public class frmEmailAddrEditor : DevExpress.XtraEditors.XtraForm
    {
        #region Fields

        private IContainer components = null;

        private Label label1;

        private Label label2;
        private Label label3;
        private DevExpress.XtraEditors.TextEdit edEmail1;
        private DevExpress.XtraEditors.TextEdit edEmail2;
        private DevExpress.XtraEditors.TextEdit edEmail3;
        private Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        /// <summary>
        /// '\0' means no initial character; any other value makes the Shown handler replace the
        /// main box's text.
        /// </summary>
        private char m_initialChar;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Releases designer components before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (frmEmailAddrEditor));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.edEmail1 = new DevExpress.XtraEditors.TextEdit();
            this.edEmail2 = new DevExpress.XtraEditors.TextEdit();
            this.edEmail3 = new DevExpress.XtraEditors.TextEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btOK = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.edEmail1.Properties.BeginInit();
            this.edEmail2.Properties.BeginInit();
            this.edEmail3.Properties.BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Main";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Alt 1";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(27, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Alt 2";
            //
            // edEmail1
            //
            this.edEmail1.Location = new System.Drawing.Point(69, 6);
            this.edEmail1.Name = "edEmail1";
            this.edEmail1.Size = new System.Drawing.Size(282, 20);
            this.edEmail1.TabIndex = 1;
            //
            // edEmail2
            //
            this.edEmail2.Location = new System.Drawing.Point(69, 45);
            this.edEmail2.Name = "edEmail2";
            this.edEmail2.Size = new System.Drawing.Size(282, 20);
            this.edEmail2.TabIndex = 3;
            //
            // edEmail3
            //
            this.edEmail3.Location = new System.Drawing.Point(69, 84);
            this.edEmail3.Name = "edEmail3";
            this.edEmail3.Size = new System.Drawing.Size(282, 20);
            this.edEmail3.TabIndex = 5;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Location = new System.Drawing.Point(0, 106);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(363, 32);
            this.panel1.TabIndex = 6;
            //
            // btOK
            //
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(182, 4);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            //
            // btCancel
            //
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(276, 4);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            //
            // frmEmailAddrEditor
            //
            this.AcceptButton = this.btOK;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(363, 136);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.edEmail3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.edEmail2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edEmail1);
            this.Controls.Add(this.label1);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEmailAddrEditor";
            this.Text = "Email addresses";
            this.FormClosed +=
                new System.Windows.Forms.FormClosedEventHandler(this.frmEmailAddrEditor_FormClosed);
            this.Shown += new System.EventHandler(this.frmEmailAddrEditor_Shown);
            this.edEmail1.Properties.EndInit();
            this.edEmail2.Properties.EndInit();
            this.edEmail3.Properties.EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Any result other than OK returns the caller's string unchanged.
        /// </summary>
        public static string ShowEmailEditor(string EmailString)
        {
            string Result;


            using (frmEmailAddrEditor frm = new frmEmailAddrEditor())
            {
                frm.EmailString = EmailString;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Result = frm.EmailString;
                }
                else
                {
                    Result = EmailString;
                }


                return Result;
            }
        }

        public static string ShowEmailEditor(string EmailString, char InitialChar)
        {
            string Result;


            using (frmEmailAddrEditor frm = new frmEmailAddrEditor())
            {
                frm.EmailString = EmailString;
                // Set after EmailString, so the character is applied later by the Shown handler,
                // which replaces any main address loaded here.
                frm.InitialChar = InitialChar;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Result = frm.EmailString;
                }
                else
                {
                    Result = EmailString;
                }

                return Result;
            }
        }

        public static string ShowEmailEditor(string Title, string EmailString, char InitialChar)
        {
            string Result;


            using (frmEmailAddrEditor frm = new frmEmailAddrEditor())
            {
                frm.EmailString = EmailString;
                frm.InitialChar = InitialChar;
                // The caller's title replaces the default "Email addresses".
                frm.Text = Title;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Result = frm.EmailString;
                }
                else
                {
                    Result = EmailString;
                }

                return Result;
            }
        }

        public frmEmailAddrEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Private, so only the static ShowEmailEditor overloads can set it.
        /// </summary>
        private char InitialChar
        {
            get
            {
                return m_initialChar;
            }

            set
            {
                m_initialChar = value;
            }
        }

        /// <summary>
        /// Validates Fields, and returns false if any Validation checks fail
        /// </summary>
        public bool ValidateForm()
        {
            // No checks are made here; address checks run in btOK_Click.
            return true;
        }

        #endregion Methods

        #region Properties

        public string EmailString
        {
            get
            {
                string Result = edEmail1.Text.Trim();
                if (!String.IsNullOrEmpty(edEmail2.Text.Trim()))
                {
                    Result += ";" + edEmail2.Text.Trim();
                }

                if (!String.IsNullOrEmpty(edEmail3.Text.Trim()))
                {
                    Result += ";" + edEmail3.Text.Trim();
                }


                return Result;
            }

            set
            {
                // Empty entries are dropped, so "a;;b" puts a in Main and b in Alt 1; entries past
                // the third are ignored, entries are not trimmed, and a null value throws.
                string[] EmailArray = value.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);


                if (EmailArray.Length > 0)
                {
                    edEmail1.Text = EmailArray[0];
                    // The main box is focused only when an initial character is set.
                    if (m_initialChar != '\0')
                    {
                        edEmail1.Select();
                    }
                }

                if (EmailArray.Length > 1)
                {
                    edEmail2.Text = EmailArray[1];
                }

                if (EmailArray.Length > 2)
                {
                    edEmail3.Text = EmailArray[2];
                }
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// The main address is always checked, even when empty; alternates are checked only when
        /// non-empty, and &amp;&amp; skips later checks after the first failure.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            bool bIsValid = true;

            if (Config.strict_email_validation)
            {
                bIsValid = bIsValid && Validator.ValidateEmail(edEmail1.Text.Trim());
                if (!String.IsNullOrEmpty(edEmail2.Text.Trim()))
                {
                    bIsValid = bIsValid && Validator.ValidateEmail(edEmail2.Text.Trim());
                }

                if (!String.IsNullOrEmpty(edEmail3.Text.Trim()))
                {
                    bIsValid = bIsValid && Validator.ValidateEmail(edEmail3.Text.Trim());
                }
            }
            else
            {
                bIsValid = bIsValid && Validator.IsPossibleValidEmail(edEmail1.Text.Trim());
                if (!String.IsNullOrEmpty(edEmail2.Text.Trim()))
                {
                    bIsValid = bIsValid && Validator.IsPossibleValidEmail(edEmail2.Text.Trim());
                }

                if (!String.IsNullOrEmpty(edEmail3.Text.Trim()))
                {
                    bIsValid = bIsValid && Validator.IsPossibleValidEmail(edEmail3.Text.Trim());
                }
            }

            if (bIsValid)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Setting the result to None stops the OK button from closing the modal dialog, so
                // the user can correct the addresses.
                this.DialogResult = DialogResult.None;
                MessageBox.Show("One or more email addresses are not in valid format", cGlobals.PROP_APP_PRODUCT_NAME,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// With InitialChar 'j', the main box ends up containing just "j", with the caret placed
        /// after it.
        /// </summary>
        private void frmEmailAddrEditor_Shown(object sender, EventArgs e)
        {
            if (m_initialChar != '\0')
            {
                edEmail1.Select();
                edEmail1.Text = m_initialChar.ToString();
                edEmail1.SelectionStart = 1;
                edEmail1.SelectionLength = 0;
            }
        }

        private void frmEmailAddrEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion Events
    }
}
