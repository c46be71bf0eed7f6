using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>Saves a text message as a template of its kind (msg_template) under the name given.</summary>
    public class SMSTemplateEditor : XtraForm
    {
        private readonly TextEdit edName = new TextEdit { Location = new Point(100, 10), Width = 220 };
        private readonly MemoEdit edText = new MemoEdit { Location = new Point(10, 38), Size = new Size(310, 120) };

        /// <summary>
        /// Saved as its int value in msg_type_id.
        /// </summary>
        public eMsgSrcType SMSType { get; set; }
        public string Message { get { return edText.Text; } set { edText.Text = value; } }
        /// <summary>
        /// Trimmed, so a name of only spaces counts as empty.
        /// </summary>
        public string TemplateName { get { return edName.Text.Trim(); } set { edName.Text = value; } }

        public SMSTemplateEditor()
        {
            this.Text = "Save Template";
            this.ClientSize = new Size(330, 200);
            this.StartPosition = FormStartPosition.CenterParent;
            var btOK = new SimpleButton { Text = "Save", Location = new Point(164, 166), Size = new Size(75, 24) };
            var btCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(245, 166), Size = new Size(75, 24) };
            btOK.Click += btOK_Click;
            this.Controls.AddRange(new Control[] { new LabelControl { Text = "Name:", Location = new Point(10, 13) }, edName, edText, btOK, btCancel });
            this.CancelButton = btCancel;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (TemplateName == "")
            {
                MiscFunc.ShowInfo("Please give the template a name.");
                return;
            }
            // One template per name and kind: saving again under the same pair replaces the text
            // and sets is_active back to true.
            CO_DB.SQL.Execute("INSERT INTO msg_template (template_name, template_text, msg_type_id) VALUES ({0}, {1}, {2}) " +
                "ON CONFLICT (template_name, msg_type_id) DO UPDATE SET template_text = excluded.template_text, is_active = true",
                CO_DB.CommandFlags.Parameters, TemplateName, Message, (int)SMSType);
            // Setting DialogResult closes the modal form, so no Close call is needed.
            this.DialogResult = DialogResult.OK;
        }
    }
}
