using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    public partial class frmQuickText : global::DevExpress.XtraEditors.XtraForm
    {
        public enum eQuickTextMode
        {
            Text,
            Integer,
            Long,
            IntegerRange,
            Decimal,
            Email
        }

        public enum eOperation
        {
            Invalid,
            Equals,
            GreaterThan,
            GreaterThanOrEqualTo,
            LessThan,
            LessThanOrEqualTo,
            Between
        }

        private eQuickTextMode m_mode;

        private bool m_allowEmptyString = true;

        private delValidateQuickText m_onValidate;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lbText;

        private DevExpress.XtraEditors.TextEdit edText;

        private DevExpress.XtraEditors.SimpleButton btOK;

        private DevExpress.XtraEditors.SimpleButton btCancel;

        public eQuickTextMode Mode
        {
            get
            {
                return m_mode;
            }

            set
            {
                m_mode = value;
            }
        }

        public bool AllowEmptyString
        {
            get
            {
                return m_allowEmptyString;
            }

            set
            {
                m_allowEmptyString = value;
            }
        }

        public event delValidateQuickText OnValidateQuickText
        {
            add
            {
                m_onValidate += value;
            }
            remove
            {
                m_onValidate -= value;
            }
        }

        public frmQuickText()
        {
            InitializeComponent();
        }

        public void MakeBigger()
        {
            MemoEdit textEdit = new MemoEdit();
            textEdit.Properties.BeginInit();
            textEdit.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textEdit.Properties.AutoHeight = false;
            textEdit.Left = edText.Left;
            textEdit.Top = edText.Top;
            textEdit.Width = edText.Width;
            textEdit.Height = edText.Height;
            edText.Hide();
            base.Controls.Add(textEdit);
            textEdit.Anchor = edText.Anchor;
            textEdit.Text = edText.Text;
            edText = textEdit;
            edText.Properties.EndInit();
            edText.Select();
            edText.SelectionStart = 0;
            edText.SelectionLength = edText.Text.Length;
            Width = base.Width * 12 / 10;
            CenterToParent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            string text = edText.Text.Trim();
            switch (m_mode)
            {
                case eQuickTextMode.Text:
                    if (!AllowEmptyString && text == "")
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("Please enter a value into the box.", "Clinic AR");
                        edText.SelectAll();
                        edText.Focus();
                        DialogResult = DialogResult.None;
                    }
                    break;
                case eQuickTextMode.Integer:
                    if (!Validator.IsInteger(text) && (!AllowEmptyString || !(text.ToLower().Trim() == "")))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("The value must be an integer", "Clinic AR");
                        edText.SelectAll();
                        edText.Focus();
                        DialogResult = DialogResult.None;
                    }
                    break;
                case eQuickTextMode.Decimal:
                    if (!Validator.IsFloat(text) && (!AllowEmptyString || !(text.ToLower().Trim() == "")))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("The value must be a number", "Clinic AR");
                        edText.SelectAll();
                        edText.Focus();
                        DialogResult = DialogResult.None;
                    }
                    break;
                case eQuickTextMode.Email:
                    if (text.Trim() != "" && !ValidateEmail(text))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("The value must be a valid email address", "Clinic AR");
                        edText.SelectAll();
                        edText.Focus();
                        DialogResult = DialogResult.None;
                    }
                    break;
                case eQuickTextMode.IntegerRange:
                    {
                        eOperation eOperation;
                        int Num;
                        int Num2;
                        DecipherIntegerRange(text, out eOperation, out Num, out Num2);
                        if (eOperation == eOperation.Invalid && (!AllowEmptyString || text != ""))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("Please enter the range into the box.", "Clinic AR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            edText.SelectAll();
                            edText.Focus();
                            DialogResult = DialogResult.None;
                        }
                        break;
                    }
            }
            if (this.m_onValidate != null)
            {
                string msg = null;
                if (!this.m_onValidate(text, out msg))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show((!string.IsNullOrEmpty(msg)) ? msg : "Invalid input, please try again.", GlobalSettings.ApplicationTitle);
                    edText.SelectAll();
                    edText.Focus();
                    DialogResult = DialogResult.None;
                }
            }
        }

        public static string Execute(string Caption, string Text)
        {
            string result = null;
            if (!Execute(Caption, Text, ref result))
            {
                return null;
            }

            return result;
        }

        public static string Execute(string Caption, string Text, delValidateQuickText OnValidate)
        {
            return Execute(null, Caption, Text, null, 0, OnValidate);
        }

        public static string Execute(string Caption, string Text, string Value)
        {
            return Execute(null, Caption, Text, Value, 0, null);
        }

        public static string Execute(string Caption, string Text, string Value, delValidateQuickText OnValidate)
        {
            return Execute(null, Caption, Text, Value, 0, OnValidate);
        }

        public static string Execute(string Caption, string Text, string Value, int Width)
        {
            return Execute(null, Caption, Text, Value, Width, null);
        }

        public static string Execute(string Caption, string Text, string Value, int Width, delValidateQuickText OnValidate)
        {
            return Execute(null, Caption, Text, Value, Width, OnValidate);
        }

        public static string Execute(IWin32Window Parent, string Caption, string Text, string Value, int Width, delValidateQuickText OnValidate)
        {
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = Value;
            if (Width > 0)
            {
                frmQuickText.Width = Width;
            }

            if (OnValidate != null)
            {
                frmQuickText.OnValidateQuickText += OnValidate;
            }

            if (frmQuickText.ShowDialog(Parent) != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static bool Execute(string Caption, string Text, ref string Value)
        {
            return Execute(null, Caption, Text, ref Value, true);
        }

        public static bool Execute(string Caption, string Text, ref string Value, bool AllowEmptyString)
        {
            return Execute(null, Caption, Text, ref Value, AllowEmptyString);
        }

        public static bool Execute(IWin32Window Parent, string Caption, string Text, ref string Value, bool AllowEmptyString)
        {
            string text = Value;
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = text;
            frmQuickText.AllowEmptyString = AllowEmptyString;
            if (frmQuickText.ShowDialog(Parent) != DialogResult.OK)
            {
                return false;
            }

            string text2 = frmQuickText.edText.Text.Trim();
            Value = ((text2 != "") ? text2 : null);
            return text2 != text;
        }

        public static string ExecutePassword(string Caption, string Text)
        {
            return ExecutePassword(null, Caption, Text);
        }

        public static string ExecutePassword(IWin32Window Parent, string Caption, string Text)
        {
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Properties.PasswordChar = '*';
            if (frmQuickText.ShowDialog(Parent) != DialogResult.OK || frmQuickText.edText.Text == "")
            {
                return null;
            }

            return frmQuickText.edText.Text;
        }

        public static string ExecuteIntegerRange(string Caption, string Value)
        {
            return ExecuteIntegerRange(null, Caption, Value);
        }

        public static string ExecuteIntegerRange(IWin32Window Parent, string Caption, string Value)
        {
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Mode = eQuickTextMode.IntegerRange;
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = "Please enter your range:";
            frmQuickText.edText.Text = Value;
            if (frmQuickText.ShowDialog(Parent) != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static void DecipherIntegerRange(string Text, out eOperation Operation, out int Num1, out int Num2)
        {
            Num1 = 0;
            Num2 = 0;
            Text = Text.Trim().ToLower();
            if (Text == "")
            {
                Operation = eOperation.Invalid;
                return;
            }

            int num = Text.IndexOf(">=");
            if (num != -1)
            {
                Operation = eOperation.GreaterThanOrEqualTo;
                Num1 = strconv.StrToIntDef(Text.Substring(num + 2), 0);
                return;
            }

            num = Text.IndexOf("<=");
            if (num != -1)
            {
                Operation = eOperation.LessThanOrEqualTo;
                Num1 = strconv.StrToIntDef(Text.Substring(num + 2), 0);
                return;
            }

            num = Text.IndexOf("=");
            if (num != -1)
            {
                Operation = eOperation.Equals;
                Num1 = strconv.StrToIntDef(Text.Substring(num + 1), 0);
                return;
            }

            num = Text.IndexOf(">");
            if (num != -1)
            {
                Operation = eOperation.GreaterThan;
                Num1 = strconv.StrToIntDef(Text.Substring(num + 1), 0);
                return;
            }

            num = Text.IndexOf("<");
            if (num != -1)
            {
                Operation = eOperation.LessThan;
                Num1 = strconv.StrToIntDef(Text.Substring(num + 1), 0);
                return;
            }

            num = Text.IndexOf("between");
            int num2 = Text.IndexOf("and");
            if (num != -1 && num2 != -1)
            {
                Operation = eOperation.Between;
                Num1 = strconv.StrToIntDef(Text.Substring(num + 7, num2 - (num + 7)).Trim(), 0);
                Num2 = strconv.StrToIntDef(Text.Substring(num2 + 3).Trim(), 0);
                return;
            }

            Operation = eOperation.Invalid;
        }

        public static int? ExecuteInteger(string Caption, string Label, int Value)
        {
            return ExecuteInteger(null, Caption, Label, Value);
        }

        public static int? ExecuteInteger(IWin32Window Parent, string Caption, string Label, int Value)
        {
            string value = Value.ToString();
            value = Execute(Parent, Caption, Label, value, 0, delegate (string s, out string msg)
            {
                bool result = true;
                msg = null;
                if (!Validator.IsInteger(s))
                {
                    result = false;
                    msg = "Invalid input!" + Environment.NewLine + Environment.NewLine + "Please enter a valid integer number into the box.";
                }

                return result;
            });
            if (value == null)
            {
                return null;
            }

            return strconv.StrToIntDef(value, 0);
        }

        public static long? ExecuteLong(string Caption, string Label, long Value)
        {
            return ExecuteLong(null, Caption, Label, Value);
        }

        public static long? ExecuteLong(IWin32Window Parent, string Caption, string Label, long Value)
        {
            string value = Value.ToString();
            value = Execute(Parent, Caption, Label, value, 0, delegate (string s, out string msg)
            {
                bool result = true;
                msg = null;
                if (!Validator.IsInteger64CS(s))
                {
                    result = false;
                    msg = "Invalid input!" + Environment.NewLine + Environment.NewLine + "Please enter a valid integer number into the box.";
                }

                return result;
            });
            if (value == null)
            {
                return null;
            }

            return strconv.StrToInt64Def(value, 0L);
        }

        public static double? ExecuteDouble(string Caption, string Label, double Value)
        {
            return ExecuteDouble(null, Caption, Label, Value);
        }

        public static double? ExecuteDouble(IWin32Window Parent, string Caption, string Label, double Value)
        {
            string value = Value.ToString();
            value = Execute(Parent, Caption, Label, value, 0, delegate (string s, out string msg)
            {
                bool result = true;
                msg = null;
                if (!Validator.IsFloat(s))
                {
                    result = false;
                    msg = "Invalid input!" + Environment.NewLine + Environment.NewLine + "Please enter a valid decimal number into the box.";
                }

                return result;
            });
            if (value == null)
            {
                return null;
            }

            return StrUtil.StrToFloatDef(value, 0.0);
        }

        public static string ExecuteEmail(string Caption, string Label, string InitialEmail)
        {
            return ExecuteEmail(null, Caption, Label, InitialEmail);
        }

        public static string ExecuteEmail(IWin32Window Parent, string Caption, string Label, string InitialEmail)
        {
            string value = InitialEmail;
            value = Execute(Parent, Caption, Label, value, 0, delegate (string s, out string msg)
            {
                bool result = true;
                msg = null;
                if (!ValidateEmail(s))
                {
                    result = false;
                    msg = "Invalid input!" + Environment.NewLine + Environment.NewLine + "Please enter a valid email address into the box.";
                }

                return result;
            });
            if (value == null)
            {
                return null;
            }

            return value;
        }

        public static string ExecuteBigger(string Caption, string Text)
        {
            string Value = null;
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = Value;
            frmQuickText.MakeBigger();
            if (frmQuickText.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static string ExecuteBigger(string Caption, string Text, string Value)
        {
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = Value;
            frmQuickText.MakeBigger();
            if (frmQuickText.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static string ExecuteBigger(string Caption, string Text, int Width)
        {
            string Value = null;
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = Value;
            frmQuickText.MakeBigger();
            if (Width > 0)
            {
                frmQuickText.Width = Width;
            }

            if (frmQuickText.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static string ExecuteBigger(string Caption, string Text, string Value, int Width)
        {
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = Value;
            frmQuickText.MakeBigger();
            if (Width > 0)
            {
                frmQuickText.Width = Width;
            }

            if (frmQuickText.ShowDialog() != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static string ExecuteBigger(IWin32Window Parent, string Caption, string Text, int Width = 0)
        {
            string Value = null;
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = Value;
            frmQuickText.MakeBigger();
            if (Width > 0)
            {
                frmQuickText.Width = Width;
            }

            if (frmQuickText.ShowDialog(Parent) != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static string ExecuteBigger(IWin32Window Parent, string Caption, string Text, string Value, int Width = 0, delValidateQuickText OnValidate = null)
        {
            frmQuickText frmQuickText = new frmQuickText();
            frmQuickText.Text = Caption;
            frmQuickText.lbText.Text = Text;
            frmQuickText.edText.Text = Value;
            frmQuickText.MakeBigger();
            if (Width > 0)
            {
                frmQuickText.Width = Width;
            }

            if (OnValidate != null)
            {
                frmQuickText.m_onValidate = delegate (string s, out string msg)
                {
                    return OnValidate(s, out msg);
                };
            }

            if (frmQuickText.ShowDialog(Parent) != DialogResult.OK)
            {
                return null;
            }

            return frmQuickText.edText.Text.Trim();
        }

        public static bool ValidateEmail(string email)
        {
            return Validator.ValidateEmail(email);
        }

        public static bool ValidateTelNum(string tel)
        {
            return Validator.ValidateTelNum(tel);
        }

        public static bool ValidateNoIllegalFileNameChars(string s)
        {
            return Validator.ValidateNoIllegalFileNameChars(s);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lbText = new DevExpress.XtraEditors.LabelControl();
            edText = new DevExpress.XtraEditors.TextEdit();
            btOK = new DevExpress.XtraEditors.SimpleButton();
            btCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)edText.Properties).BeginInit();
            SuspendLayout();
            lbText.Location = new System.Drawing.Point(16, 21);
            lbText.Name = "lbText";
            lbText.Size = new System.Drawing.Size(134, 18);
            lbText.TabIndex = 0;
            lbText.Text = "Please enter the text:";
            edText.Location = new System.Drawing.Point(8, 47);
            edText.Name = "edText";
            edText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2f);
            edText.Properties.Appearance.Options.UseFont = true;
            edText.Properties.Appearance.Options.UseTextOptions = true;
            edText.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            edText.Properties.AutoHeight = false;
            edText.Size = new System.Drawing.Size(465, 22);
            edText.TabIndex = 1;
            btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btOK.ImageOptions.ImageIndex = 12;
            btOK.Location = new System.Drawing.Point(304, 85);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(86, 30);
            btOK.TabIndex = 2;
            btOK.Text = "OK";
            btOK.Click += new System.EventHandler(btOK_Click);
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.ImageOptions.ImageIndex = 25;
            btCancel.ImageOptions.ImageList = CO_DB_Resource.ilSilk16;
            btCancel.Location = new System.Drawing.Point(397, 85);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(86, 30);
            btCancel.TabIndex = 3;
            btCancel.Text = "Cancel";
            base.AcceptButton = btOK;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.CancelButton = btCancel;
            ClientSize = new System.Drawing.Size(489, 126);
            base.Controls.Add(btCancel);
            base.Controls.Add(btOK);
            base.Controls.Add(edText);
            base.Controls.Add(lbText);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            MinimizeBox = false;
            base.Name = "frmQuickText";
            base.ShowIcon = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Caption";
            ((System.ComponentModel.ISupportInitialize)edText.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
