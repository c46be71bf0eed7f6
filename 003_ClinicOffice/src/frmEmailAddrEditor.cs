/*
 * Lets the user view, reorder and remove entries in a comma-separated list of up to three email
 * addresses, shown one per text box. Callers use the static ShowEmailEditor overloads. These build
 * the form, load the list through the EmailString setter, run the form modally and return the
 * rebuilt list only when the dialog ends with OK. The setter splits the incoming string into the
 * three boxes and decides which boxes, arrow buttons and the OK button are visible. The getter
 * joins the boxes back, skipping blank boxes and the grey placeholder address. Each arrow button
 * shifts the box texts, then feeds the joined text back through the setter so the layout is worked
 * out again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using Helper;
using WordWrap;


namespace ClinicOffice
{

    // ========================== CLASS frmEmailAddrEditor ==================================== 
    public partial class frmEmailAddrEditor : XtraForm
    {
        /// <summary>
        /// Character handed in by ShowEmailEditor(string, char); it is '\0' when the form is opened
        /// through the one-argument overload.
        /// </summary>
        private char iInitialChar;
        /// <summary>
        /// Text handed in by the ShowEmailEditor overloads that take pasted text.
        /// </summary>
        private string iPastedText;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.LabelControl label3;
        private DevExpress.XtraEditors.TextEdit edEmail1;
        private DevExpress.XtraEditors.TextEdit edEmail2;
        private DevExpress.XtraEditors.TextEdit edEmail3;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton bt1Down;
        private DevExpress.XtraEditors.SimpleButton bt2Up;
        private DevExpress.XtraEditors.SimpleButton bt3Up;
        private DevExpress.XtraEditors.SimpleButton bt2Down;
        private char InitialChar
        {
            get
            {
                return iInitialChar;
            }
            set
            {
                iInitialChar = value;
            }
        }
        private string PastedText
        {
            get
            {
                return iPastedText;
            }
            set
            {
                iPastedText = value;
            }
        }

        /// <summary>
        /// Opens with '\0' as the initial character, meaning no character is supplied.
        /// </summary>
        public static string ShowEmailEditor(string EmailString)
        {
            return ShowEmailEditor("Maintain Email Addresses", EmailString, '\0');
        }

        public static string ShowEmailEditor(string EmailString, char InitialChar)
        {
            return ShowEmailEditor("Type / Correct Email Address", EmailString, InitialChar);
        }

        /// <summary>
        /// The list is loaded before ShowDialog, so the setter has already laid out the boxes when
        /// the dialog appears. On any result other than OK the caller's own string comes back
        /// unchanged; on OK the caller gets the list re-joined by the getter.
        /// </summary>
        public static string ShowEmailEditor(string Title, string EmailString, char InitialChar)
        {
            frmEmailAddrEditor frm = new frmEmailAddrEditor();
            frm.EmailString = EmailString;
            frm.InitialChar = InitialChar;
            bool result = (frm.ShowDialog() == DialogResult.OK);
            frm.Close();
            if (result)
                return frm.EmailString;
            else
                return EmailString;
        }

        public static string ShowEmailEditor(string EmailString, string PastedText)
        {
            return ShowEmailEditor("Maintain Email Addresses", EmailString, PastedText);
        }

        /// <summary>
        /// Follows the same flow as the character overload, but stores the pasted text instead of
        /// an initial character.
        /// </summary>
        public static string ShowEmailEditor(string Title, string EmailString, string PastedText)
        {
            frmEmailAddrEditor frm = new frmEmailAddrEditor();
            frm.EmailString = EmailString;
            frm.PastedText = PastedText;
            bool result = (frm.ShowDialog() == DialogResult.OK);
            frm.Close();
            if (result)
                return frm.EmailString;
            else
                return EmailString;
        }

        public frmEmailAddrEditor()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Right-aligns each arrow button with the right edge of a text box; bt2Up is aligned
            // to box 1, not box 2. This runs after InitializeComponent so that the controls exist.
            bt1Down.Left = edEmail1.Right - bt1Down.Width;
            bt2Up.Left = edEmail1.Right - bt2Up.Width;
            bt2Down.Left = edEmail2.Right - bt2Down.Width;
            bt3Up.Left = edEmail3.Right - bt3Up.Width;
            Helper.Settings.Instance.ApplyWindowLayout(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Control Methods and Events

        /// <summary>
        /// Always reports the form as valid; no field is checked.
        /// </summary>
        public bool ValidateForm()
        {
            return true;
        }

        //***********************************************************
        // String associated with this Window.
        //***********************************************************

        public string EmailString
        {
            get
            {
                // Each box is trimmed here, so leading spaces left by the setter's parsing do not
                // reach the caller.
                string email1 = edEmail1.Text.Trim();
                string email2 = edEmail2.Text.Trim();
                string email3 = edEmail3.Text.Trim();
                string _Str = "";
                if (email1.Length > 0 && string.Compare(email1, "New.Email@Your.ISP", true) != 0)
                    _Str += email1;
                if (email2.Length > 0 && string.Compare(email2, "New.Email@Your.ISP", true) != 0)
                {
                    if (_Str.Length > 0)
                        _Str += ", ";
                    _Str += email2;
                }
                if (email3.Length > 0 && string.Compare(email3, "New.Email@Your.ISP", true) != 0)
                {
                    if (_Str.Length > 0)
                        _Str += ", ";
                    _Str += email3;
                }

                return _Str;
            }
            set
            {
                bt1Down.Text = CustomStrings.SingleRightArrow;
                bt2Up.Text = CustomStrings.SingleLeftArrow;
                bt2Down.Text = CustomStrings.SingleRightArrow;
                bt3Up.Text = CustomStrings.SingleLeftArrow;
                Brush textBrush = Brushes.Red;
                edEmail1.Text = "";
                edEmail2.Text = "";
                edEmail3.Text = "";
                // A value shorter than seven characters, including an empty one, leaves all boxes
                // blank. It returns before the visibility and OK-button logic below, so those keep
                // their previous state.
                if (value.Length < 7)
                {
                    edEmail1.Text = "";
                    return;
                }
                else
                {
                    int ChrCsr;
                    // Look for first comma.
                    int GapPos = value.IndexOf(",");
                    if (GapPos == -1)
                    {
                        // No commas - put complete line into Email1
                        edEmail1.Text = value;
                    }
                    else
                    {
                        // More that one email returned = get them all
                        // then close gap.
                        edEmail1.Text = value.Substring(0, GapPos);
                        // Remove comma from email1
                        int len1 = edEmail1.Text.Length;
                        if (len1 > 0 && edEmail1.Text.Substring(len1 - 1, 1) == ",")
                            edEmail1.Text = edEmail1.Text.Substring(0, len1 - 1);
                        ChrCsr = GapPos + 1;
                        value = value.Substring(ChrCsr, value.Length - ChrCsr).TrimStart();
                        GapPos = value.IndexOf(",");
                        if (GapPos == -1)
                        {
                            // No commas - put complete line into Email2
                            edEmail2.Text = value;
                        }
                        else
                        {
                            // More that one email returned = get them all
                            // then close gap.
                            edEmail2.Text = value.Substring(0, GapPos);
                            // Remove comma from email2
                            int len2 = edEmail2.Text.Length;
                            if (len2 > 0 && edEmail2.Text.Substring(len2 - 1, 1) == ",")
                                edEmail2.Text = edEmail2.Text.Substring(0, len2 - 1);
                            ChrCsr = GapPos + 1;
                            value = value.Substring(ChrCsr, value.Length - ChrCsr).TrimStart();
                            GapPos = value.IndexOf(",");
                            // The third box takes at most the text up to another comma; anything
                            // after a third comma is discarded.
                            if (GapPos == -1)
                            {
                                // No commas - put complete line into Email3
                                edEmail3.Text = value;
                            }
                            else
                            {
                                // More that one email returned = get them all
                                edEmail3.Text = value.Substring(0, GapPos);
                            }
                        }

                    }
                }
                // These three blocks run in order and each later one overwrites the settings of
                // the earlier ones, so the last non-empty box decides which button shows the
                // up-down glyph. textBrush serves only as a flag that at least one box received
                // text.
                if (edEmail1.Text.Length > 0)
                {
                    textBrush = Brushes.Black;
                    bt1Down.Text = CustomStrings.SingleUpDownArrow;
                    bt2Up.Text = CustomStrings.SingleLeftArrow;
                    bt2Down.Text = CustomStrings.SingleRightArrow;
                    bt3Up.Text = CustomStrings.SingleLeftArrow;
                    edEmail1.Visible = true;
                    bt1Down.Visible = true;
                    bt2Up.Visible = true;
                    bt3Up.Visible = false;
                    edEmail2.Visible = false;
                    bt2Down.Visible = false;
                    edEmail3.Visible = false;
                }
                if (edEmail2.Text.Length > 0)
                {
                    textBrush = Brushes.Black;
                    bt1Down.Text = CustomStrings.SingleRightArrow;
                    bt2Up.Text = CustomStrings.SingleUpDownArrow;
                    bt2Down.Text = CustomStrings.SingleDownArrow;
                    bt3Up.Text = CustomStrings.SingleLeftArrow;
                    edEmail1.Visible = true;
                    bt1Down.Visible = true;
                    bt2Up.Visible = true;
                    bt3Up.Visible = true;
                    edEmail2.Visible = true;
                    bt2Down.Visible = true;
                    edEmail3.Visible = true;
                }
                if (edEmail3.Text.Length > 0)
                {
                    textBrush = Brushes.Black;
                    bt1Down.Text = CustomStrings.SingleRightArrow;
                    bt2Up.Text = CustomStrings.SingleLeftArrow;
                    bt2Down.Text = CustomStrings.SingleRightArrow;
                    bt3Up.Text = CustomStrings.SingleUpDownArrow;
                    edEmail1.Visible = true;
                    bt1Down.Visible = true;
                    bt2Up.Visible = true;
                    bt3Up.Visible = true;
                    edEmail2.Visible = true;
                    bt2Down.Visible = true;
                    edEmail3.Visible = true;
                }
                // When box 2 is empty after parsing, it shows the placeholder address in grey,
                // lower-case. The getter skips that placeholder. Box 3 gets the same colour and
                // casing here even though its text is left alone.
                if (edEmail2.Text.Length == 0)
                {
                    edEmail2.Visible = true;
                    edEmail2.Text = "New.Email@Your.ISP";
                    edEmail2.ForeColor = Color.LightSlateGray;
                    edEmail2.Properties.CharacterCasing = CharacterCasing.Lower;
                    edEmail3.ForeColor = Color.LightSlateGray;
                    edEmail3.Properties.CharacterCasing = CharacterCasing.Lower;
                }
                // OK is shown only when at least one box received text from the parsed value.
                if (textBrush == Brushes.Black)
                    btOK.Visible = true;
                else
                    btOK.Visible = false;
            }
        }
        #endregion

        #region Event Handlers

        private void btOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Once the form is on screen, every box gets grey text, and CharacterCasing.Lower folds
        /// any letters typed afterwards to lower case.
        /// </summary>
        private void frmEmailAddrEditor_Shown(object sender, EventArgs e)
        {
            edEmail1.ForeColor = Color.LightSlateGray;
            edEmail1.Properties.CharacterCasing = CharacterCasing.Lower;
            edEmail2.ForeColor = Color.LightSlateGray;
            edEmail2.Properties.CharacterCasing = CharacterCasing.Lower;
            edEmail3.ForeColor = Color.LightSlateGray;
            edEmail3.Properties.CharacterCasing = CharacterCasing.Lower;
        }

        private void frmEmailAddrEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion
        #region private code

        /// <summary>
        /// Drops the first address and moves the later ones up one box. For example, boxes "a",
        /// "b", "c" become "b", "c", "" before the rebuild below.
        /// </summary>
        private void bt1Down_Click(object sender, EventArgs e)
        {
            // Remove this email and move others up vertically.
            if (edEmail2.Text.Length == 0)
            {
                edEmail1.Text = "";
            }
            else if (edEmail3.Text.Length == 0)
            {
                edEmail1.Text = edEmail2.Text;
                edEmail2.Text = "";
                edEmail3.Text = "";
            }
            else
            {
                edEmail1.Text = edEmail2.Text;
                edEmail2.Text = edEmail3.Text;
                edEmail3.Text = "";
            }
            // The joined string keeps empty segments between the commas. The setter's left-trim
            // after each comma turns them back into empty boxes, so positions survive: ", b, "
            // gives box 1 "", box 2 "b" and box 3 "". Re-parsing also resets visibility, arrow
            // glyphs and the OK button.
            EmailString = edEmail1.Text + ", " + edEmail2.Text + ", " + edEmail3.Text;
        }

        /// <summary>
        /// Moves the first address down. With box 3 empty, box 1's text replaces box 2's; otherwise
        /// boxes 2 and 1 move into boxes 3 and 2. Box 1 is cleared either way, so "a", "b", ""
        /// becomes "", "a", "" before the rebuild.
        /// </summary>
        private void bt2Up_Click(object sender, EventArgs e)
        {
            // Move email down vertically
            if (edEmail3.Text.Length == 0)
            {
                edEmail2.Text = edEmail1.Text;
                edEmail1.Text = "";
            }
            else
            {
                edEmail3.Text = edEmail2.Text;
                edEmail2.Text = edEmail1.Text;
                edEmail1.Text = "";
            }
            EmailString = edEmail1.Text + ", " + edEmail2.Text + ", " + edEmail3.Text;
        }

        /// <summary>
        /// Moves box 2 into box 1, replacing box 1's previous text. When box 3 has text, it moves
        /// into box 2 and box 3 is cleared; then the result is re-parsed through the setter.
        /// </summary>
        private void bt2Down_Click(object sender, EventArgs e)
        {
            // Move email up vertically
            if (edEmail3.Text.Length == 0)
            {
                edEmail1.Text = edEmail2.Text;
                edEmail2.Text = "";
            }
            else
            {
                edEmail1.Text = edEmail2.Text;
                edEmail2.Text = edEmail3.Text;
                edEmail3.Text = "";
            }
            EmailString = edEmail1.Text + ", " + edEmail2.Text + ", " + edEmail3.Text;
        }

        /// <summary>
        /// Shifts boxes 1 and 2 down into boxes 2 and 3, replacing box 3's previous text, and
        /// clears box 1; "a", "b", "c" become "", "a", "b" before re-parsing.
        /// </summary>
        private void bt3Up_Click(object sender, EventArgs e)
        {
            // Move email down 2 slots vertically
            edEmail3.Text = edEmail2.Text;
            edEmail2.Text = edEmail1.Text;
            edEmail1.Text = "";
            EmailString = edEmail1.Text + ", " + edEmail2.Text + ", " + edEmail3.Text;
        }

        #endregion

    }
}
