using System;

namespace ClinicOffice
{
    /// <summary>The sender of the editor's messages, and the text of a template's value.</summary>
    public partial class ucEmailEditor
    {
        /// <summary>The address the messages are sent from (SetFrom).</summary>
        public string From { get; private set; } = "";

        /// <summary>The messages go from the clinic's e-mail address.</summary>
        public void SetFrom()
        {
            From = COLib.CO.GetClinicEmail(false);
        }

        private static class MsgBox
        {
            public static void Error(string Text)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(Text, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private static string Let(object Value)
        {
            return Value == null || Value is DBNull ? "" : Value.ToString();
        }
    }
}
