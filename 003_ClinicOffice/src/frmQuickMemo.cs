/*
 * A small modal dialog that asks for text under a caption and label chosen by the caller. Execute
 * seeds the memo with Value and returns the edited text on OK, or null on Cancel or close. The OK
 * button is enabled only while the memo holds some text.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    public class frmQuickMemo : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private SimpleButton btOK;
        private SimpleButton btCancel;
        private Label lbLabel;
        private MemoEdit memoEdit1;

        public frmQuickMemo()
        {
            InitializeComponent();

            language.localizeform(this);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Sets OK explicitly because btOK, unlike btCancel, has no DialogResult of its own.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void memoEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text disables OK, so an empty string is never returned through OK.
            this.btOK.Enabled = this.memoEdit1.Text != "";
        }

        public static string Execute(string Caption, string Label, string Value)
        {
            string NoteObject = null;

            using (frmQuickMemo dlg = new frmQuickMemo())
            {

                dlg.Text = Caption;
                dlg.lbLabel.Text = Label;
                dlg.memoEdit1.EditValue = Value;

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // as string yields null when EditValue holds something other than a string.
                    NoteObject = dlg.memoEdit1.EditValue as string;
                }
            }
        
            return NoteObject;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbLabel = new Label();
            this.memoEdit1 = new MemoEdit();
            this.btOK = new SimpleButton();
            this.btCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // lbLabel
            // 
            this.lbLabel.Location = new System.Drawing.Point(12, 12);
            this.lbLabel.Name = "lbLabel";
            this.lbLabel.Size = new System.Drawing.Size(360, 16);
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.memoEdit1.Location = new System.Drawing.Point(12, 32);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(360, 120);
            this.memoEdit1.EditValueChanged += new EventHandler(this.memoEdit1_EditValueChanged);
            // 
            // btOK
            // 
            this.btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOK.Enabled = false;
            this.btOK.Location = new System.Drawing.Point(216, 162);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(297, 162);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.Text = "Cancel";
            // 
            // frmQuickMemo
            // 
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(384, 197);
            this.Controls.Add(this.lbLabel);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQuickMemo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
