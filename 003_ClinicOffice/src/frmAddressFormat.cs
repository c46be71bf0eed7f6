/*
 * Lets the user build an address template in a memo from bracketed tokens such as [Name] and
 * [Postcode], and turns such a template into a finished address. Each field button inserts a token
 * made from its own caption, and every change to the memo recolours the buttons whose tokens are
 * present. OK checks that the required tokens are there and can keep the dialog open, while the
 * reset link loads the static DefaultAddressFormat. The static GetPerAddress puts field values in
 * place of the tokens, tidies leftover separators and turns ';' into line breaks;
 * GetCompanyAddress calls it with an empty name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;
using PSTaskDialog;

namespace ClinicOffice
{
public class frmAddressFormat : XtraForm
{
	// area for code

	public static string DefaultAddressFormat;

	public frmAddressFormat()
	{
		InitializeComponent();
	}

	#region Windows Form Designer generated code

	// Control declarations

	private System.ComponentModel.IContainer components;
    /// <summary>
    /// Each field button's Text is the token name it inserts, because bt_Click wraps it in
    /// brackets; UpdateButtons, btOK_Click and GetPerAddress match the same bracketed strings, so a
    /// caption change has to be made in all of them.
    /// </summary>
    private DevExpress.XtraEditors.SimpleButton btName;
    private DevExpress.XtraEditors.SimpleButton btCompany;
    private DevExpress.XtraEditors.SimpleButton btAddress1;
    private DevExpress.XtraEditors.SimpleButton btAddress2;
    private DevExpress.XtraEditors.SimpleButton btAddress3;
    private DevExpress.XtraEditors.SimpleButton btTownCity;
    private DevExpress.XtraEditors.SimpleButton btCounty;
    private DevExpress.XtraEditors.SimpleButton btPostcode;
    private DevExpress.XtraEditors.SimpleButton btCountry;
    private DevExpress.XtraEditors.MemoEdit memoEdit1;
    private System.Windows.Forms.Panel panel1;
    private DevExpress.XtraEditors.SimpleButton btOK;
    private DevExpress.XtraEditors.SimpleButton btCancel;
    private LinkLabel lbResetDefault;
    // end of control declarations

    // disposal

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	// the initialisation procedure
	private void InitializeComponent()
	{
		this.lbResetDefault = new System.Windows.Forms.LinkLabel();
		this.btOK = new DevExpress.XtraEditors.SimpleButton();
		this.btCancel = new DevExpress.XtraEditors.SimpleButton();
		this.panel1 = new System.Windows.Forms.Panel();
		this.btCountry = new DevExpress.XtraEditors.SimpleButton();
		this.btPostcode = new DevExpress.XtraEditors.SimpleButton();
		this.btCounty = new DevExpress.XtraEditors.SimpleButton();
		this.btTownCity = new DevExpress.XtraEditors.SimpleButton();
		this.btAddress3 = new DevExpress.XtraEditors.SimpleButton();
		this.btAddress2 = new DevExpress.XtraEditors.SimpleButton();
		this.btAddress1 = new DevExpress.XtraEditors.SimpleButton();
		this.btCompany = new DevExpress.XtraEditors.SimpleButton();
		this.btName = new DevExpress.XtraEditors.SimpleButton();
		this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
		this.SuspendLayout();
		// 
		// lbResetDefault
		// 
		this.lbResetDefault.AutoSize = true;
		this.lbResetDefault.Location = new System.Drawing.Point(12, 374);
		this.lbResetDefault.Name = "lbResetDefault";
		this.lbResetDefault.Size = new System.Drawing.Size(85, 13);
		this.lbResetDefault.TabIndex = 4;
		this.lbResetDefault.TabStop = true;
		this.lbResetDefault.Text = "Reset to Default";
		this.lbResetDefault.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbResetDefault_LinkClicked);
		// 
		// btOK
		// 
		this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.btOK.Location = new System.Drawing.Point(241, 365);
		this.btOK.Name = "btOK";
		this.btOK.Size = new System.Drawing.Size(75, 22);
		this.btOK.TabIndex = 3;
		this.btOK.Text = "OK";
		this.btOK.Click += new System.EventHandler(this.btOK_Click);
		// 
		// btCancel
		// 
        this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.btCancel.Location = new System.Drawing.Point(322, 365);
		this.btCancel.Name = "btCancel";
		this.btCancel.Size = new System.Drawing.Size(75, 22);
		this.btCancel.TabIndex = 4;
		this.btCancel.Text = "Cancel";
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.btCountry);
		this.panel1.Controls.Add(this.btPostcode);
		this.panel1.Controls.Add(this.btCounty);
		this.panel1.Controls.Add(this.btTownCity);
		this.panel1.Controls.Add(this.btAddress3);
		this.panel1.Controls.Add(this.btAddress2);
		this.panel1.Controls.Add(this.btAddress1);
		this.panel1.Controls.Add(this.btCompany);
		this.panel1.Controls.Add(this.btName);
		this.panel1.Location = new System.Drawing.Point(5, 9);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(386, 156);
		this.panel1.TabIndex = 2;
		// 
		// btCountry
		// 
		this.btCountry.Location = new System.Drawing.Point(3, 105);
		this.btCountry.Name = "btCountry";
		this.btCountry.Size = new System.Drawing.Size(131, 23);
		this.btCountry.TabIndex = 8;
		this.btCountry.Text = "Country";
		this.btCountry.Click += new System.EventHandler(this.bt_Click);
		// 
		// btPostcode
		// 
		this.btPostcode.Location = new System.Drawing.Point(3, 74);
		this.btPostcode.Name = "btPostcode";
		this.btPostcode.Size = new System.Drawing.Size(131, 23);
		this.btPostcode.TabIndex = 7;
		this.btPostcode.Text = "Postcode";
		this.btPostcode.Click += new System.EventHandler(this.bt_Click);
		// 
		// btCounty
		// 
		this.btCounty.Location = new System.Drawing.Point(3, 43);
		this.btCounty.Name = "btCounty";
		this.btCounty.Size = new System.Drawing.Size(131, 23);
		this.btCounty.TabIndex = 6;
		this.btCounty.Text = "County";
		this.btCounty.Click += new System.EventHandler(this.bt_Click);
		// 
		// btTownCity
		// 
		this.btTownCity.Location = new System.Drawing.Point(3, 12);
		this.btTownCity.Name = "btTownCity";
		this.btTownCity.Size = new System.Drawing.Size(131, 23);
		this.btTownCity.TabIndex = 5;
		this.btTownCity.Text = "Town/City";
		this.btTownCity.Click += new System.EventHandler(this.bt_Click);
		// 
		// btAddress3
		// 
		this.btAddress3.Location = new System.Drawing.Point(269, 87);
		this.btAddress3.Name = "btAddress3";
		this.btAddress3.Size = new System.Drawing.Size(117, 23);
		this.btAddress3.TabIndex = 4;
		this.btAddress3.Text = "Address 3";
		this.btAddress3.Click += new System.EventHandler(this.bt_Click);
		// 
		// btAddress2
		// 
		this.btAddress2.Location = new System.Drawing.Point(269, 56);
		this.btAddress2.Name = "btAddress2";
		this.btAddress2.Size = new System.Drawing.Size(114, 23);
		this.btAddress2.TabIndex = 3;
		this.btAddress2.Text = "Address 2";
		this.btAddress2.Click += new System.EventHandler(this.bt_Click);
		// 
		// btAddress1
		// 
		this.btAddress1.Location = new System.Drawing.Point(269, 25);
		this.btAddress1.Name = "btAddress1";
		this.btAddress1.Size = new System.Drawing.Size(114, 23);
		this.btAddress1.TabIndex = 2;
		this.btAddress1.Text = "Address 1";
		this.btAddress1.Click += new System.EventHandler(this.bt_Click);
		// 
		// btCompany
		// 
		this.btCompany.Location = new System.Drawing.Point(269, 133);
		this.btCompany.Name = "btCompany";
		this.btCompany.Size = new System.Drawing.Size(117, 21);
		this.btCompany.TabIndex = 1;
		this.btCompany.Text = "Company";
		this.btCompany.Click += new System.EventHandler(this.bt_Click);
		// 
		// btName
		// 
		this.btName.Location = new System.Drawing.Point(269, 3);
		this.btName.Name = "btName";
		this.btName.Size = new System.Drawing.Size(114, 23);
		this.btName.TabIndex = 0;
		this.btName.Text = "Name";
		this.btName.Click += new System.EventHandler(this.bt_Click);
		// 
		// memoEdit1
		// 
		this.memoEdit1.Location = new System.Drawing.Point(5, 169);
		this.memoEdit1.Name = "memoEdit1";
		this.memoEdit1.Size = new System.Drawing.Size(392, 190);
		this.memoEdit1.TabIndex = 1;
		this.memoEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.memoEdit1_KeyDown);
		this.memoEdit1.EditValueChanged += new System.EventHandler(this.memoEdit1_EditValueChanged);
		// 
		// frmAddressFormat
		// 
		this.AcceptButton = this.btOK;
		this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
		this.CancelButton = this.btCancel;
		this.ClientSize = new System.Drawing.Size(403, 402);
		this.Controls.Add(this.lbResetDefault);
		this.Controls.Add(this.btOK);
		this.Controls.Add(this.btCancel);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.memoEdit1);
		this.Font = new System.Drawing.Font("Tahoma", 8.25F);
		this.Name = "frmAddressFormat";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Edit Address Format";
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
		this.ResumeLayout(false);
	}
	#endregion

	// specific implementation code

	public string AddressFormat
	{
        // Reads and writes the memo text directly, so after OK the caller gets whatever the user
        // left, even with required tokens missing when Save was chosen.
        get
        {
            return memoEdit1.Text;
        }
        set
        {
            memoEdit1.Text = value;
        }
	}

    /// <summary>
    /// Builds '[' + caption + ']' for the clicked button and chooses where it goes from the
    /// brackets around the caret, then writes the whole text back to the memo.
    /// </summary>
    private void bt_Click(object sender, EventArgs e)
    {
        DevExpress.XtraEditors.SimpleButton bt = (DevExpress.XtraEditors.SimpleButton)sender;
        string tx = memoEdit1.Text;

        // The caret is just after a '[' that the next character does not close, so the token is
        // spliced in at the caret. E.g. text "ab[cd" with caret 3 gives s = "cd" and the result
        // "ab[[Name]cd".
        if (InToken())
        {
            if (AtStartOfToken())
            {
                string s = GetPrevToken();
                if (s == "")
                {
                    tx = tx + "[" + bt.Text + "]";
                }
                else
                {
                    tx = tx.Substring(0, tx.Length - s.Length) + "[" + bt.Text + "]" + s; 
                }

            }
            else
            {
                string s = GetNextToken();
                // An empty tail means the caret is at the end of the text, so appending is the
                // same as inserting there.
                if (s == "")
                {
                    tx = tx + "[" + bt.Text + "]";
                }
                else
                {
                    tx = tx.Substring(0, tx.Length - s.Length) + "[" + bt.Text + "]" + s;
                }
            }
        }
        else
        {
            // Outside a token the new token goes to the end of the text, not to the caret:
            // directly after a ']' with no space, after a space when there is other text, or
            // followed by a space when the memo is empty.
            if (AtEndOfToken())
            {
                tx = tx + "[" + bt.Text + "]";
            }
            else
            {
                if (tx.Length > 0)
                {
                    tx = tx + " [" + bt.Text + "]";
                }
                else
                {
                    tx = tx + "[" + bt.Text + "] "; // the space makes it easier to add another strings on the end
                }
            }
        }

        memoEdit1.Text = tx;
    }

    /// <summary>
    /// True when the character before the caret is '[' and the caret is either at the end or not
    /// followed by ']'. E.g. "[" with caret 1 counts as inside a token, and "[]" with caret 1 does
    /// not.
    /// </summary>
    private bool InToken()
    {
        // are we in the middle of a string
        if (memoEdit1.SelectionStart > 0)
        {
            return ((char)memoEdit1.Text.ToCharArray().GetValue(memoEdit1.SelectionStart - 1) == '[')
                && (memoEdit1.SelectionStart >= memoEdit1.Text.Length
                    || (char)memoEdit1.Text.ToCharArray().GetValue(memoEdit1.SelectionStart) != ']');
        }
        return false;
    }

    private bool AtStartOfToken()
    {
        // are we at the start of a string, i.e next in text is '['
        if (memoEdit1.SelectionStart < memoEdit1.Text.Length)
        {
            return (char)memoEdit1.Text.ToCharArray().GetValue(memoEdit1.SelectionStart) == '[';
        }
        return false;
    }

    private bool AtEndOfToken()
    {
        // are we at the end of the string, i.e previous in text is ']'
        if (memoEdit1.SelectionStart > 0)
        {
            return (char)memoEdit1.Text.ToCharArray().GetValue(memoEdit1.SelectionStart - 1) == ']';
        }
        return false;
    }

    /// <summary>
    /// Returns the text from the caret to the end, as GetNextToken does, and "" when the caret is
    /// at position 0.
    /// </summary>
    private string GetPrevToken()
    {
        string tx = memoEdit1.Text;
        if (memoEdit1.SelectionStart > 0)
        {
            return tx.Substring(memoEdit1.SelectionStart);
        }
        else
        {
            return "";
        }
    }

    private string GetNextToken()
    {
        string tx = memoEdit1.Text;
        if (memoEdit1.SelectionStart < tx.Length)
        {
            return tx.Substring(memoEdit1.SelectionStart);
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Colours a button light green when its bracketed token appears anywhere in the memo and
    /// resets it to Color.Empty otherwise. Contains is case-sensitive, so "[name]" does not light
    /// the Name button.
    /// </summary>
    private void UpdateButtons()
    {
        string tx = memoEdit1.Text;

        btName.Appearance.BackColor = tx.Contains("[Name]") ? Color.LightGreen : Color.Empty;
        btName.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btCompany.Appearance.BackColor = tx.Contains("[Company]") ? Color.LightGreen : Color.Empty;
        btCompany.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btAddress1.Appearance.BackColor = tx.Contains("[Address 1]") ? Color.LightGreen : Color.Empty;
        btAddress1.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btAddress2.Appearance.BackColor = tx.Contains("[Address 2]") ? Color.LightGreen : Color.Empty;
        btAddress2.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btAddress3.Appearance.BackColor = tx.Contains("[Address 3]") ? Color.LightGreen : Color.Empty;
        btAddress3.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btTownCity.Appearance.BackColor = tx.Contains("[Town/City]") ? Color.LightGreen : Color.Empty;
        btTownCity.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btCounty.Appearance.BackColor = tx.Contains("[County]") ? Color.LightGreen : Color.Empty;
        btCounty.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btPostcode.Appearance.BackColor = tx.Contains("[Postcode]") ? Color.LightGreen : Color.Empty;
        btPostcode.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
        btCountry.Appearance.BackColor = tx.Contains("[Country]") ? Color.LightGreen : Color.Empty;
        btCountry.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
    }

    void memoEdit1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
    }

    /// <summary>
    /// Runs on each change of the memo's value, which keeps the button colours in step with the
    /// text.
    /// </summary>
    void memoEdit1_EditValueChanged(object sender, EventArgs e)
    {
        UpdateButtons();
    }

    /// <summary>
    /// btOK carries DialogResult.OK, so the form closes after this handler unless the handler sets
    /// DialogResult to None. Name or Company, Address 1, Town/City, County and Postcode are
    /// required; Address 2, Address 3 and Country are not.
    /// </summary>
    private void btOK_Click(object sender, EventArgs e)
    {
        // check the required items are there

        string tx = memoEdit1.Text;
        string missing="";
        // do we have a name or company
        if (!tx.Contains("[Name]") && !tx.Contains("[Company]"))
        {
            missing = "Either Name or Company" + System.Environment.NewLine;
        }
        if (!tx.Contains("[Address 1]"))
        {
            missing = missing + "Address 1" + System.Environment.NewLine;
        }
        if (!tx.Contains("[Town/City]"))
        {
            missing = missing + "Town/City" + System.Environment.NewLine;
        }
        if (!tx.Contains("[County]"))
        {
            missing = missing + "County" + System.Environment.NewLine;
        }
        if (!tx.Contains("[Postcode]"))
        {
            missing = missing + "Postcode" + System.Environment.NewLine;
        }
        // E.g. a template holding only [Name] and [Address 1] lists Town/City, County and
        // Postcode, one per line, under "Missing fields", followed by "Save anyway?".
        if (missing != "")
        {
            string msg = "Missing fields" + System.Environment.NewLine;
            msg = msg + missing + "Save anyway?";
            PSTaskDialog.cTaskDialog dlgResult = new cTaskDialog();
            dlgResult.AllowDialogDefaultButtonChange = false;
            dlgResult.ApplicationPath = null;
            dlgResult.CausesRestart = false;
            dlgResult.DefaultCommandResId = -1;
            dlgResult.DefaultControlResId = -1;
            dlgResult.DefaultLinkHRef = null;
            dlgResult.EnableCommandLink = false;
            dlgResult.EnableHyperlinks = false;
            dlgResult.EnableRadio = false;
            dlgResult.InformationalText = null;
            dlgResult.Instruction = null;

            dlgResult.MainIcon = dlgResult.ToIcon( Properties.Resources.nhs_small);
            dlgResult.SetMainIconFromSymbol(PSTaskDialog.CommonDialogIconShape.CommonDialogQuestion);
            dlgResult.SetMainInstructionTextFromSymbol( PSTaskDialog.CommonDialogMessageSymbol.CommonDialogMessageEmptyTaskDialog);


            dlgResult.PositionRelativeToMainApplication = true;
            dlgResult.PositionRelativeToMainWindow = false;
            dlgResult.ShowExpandedInformation = false;
            dlgResult.ShowRelatedLinks = false;
            dlgResult.Symbol = "";
            dlgResult.Title = "Clinic Office";
            dlgResult.UseApplicationIcon = false;
            dlgResult.UseCommandLinkChevrons = false;
            dlgResult.VerificationFlagChecked = false;

            // The Yes result belongs to the command labelled Edits, and the No result to the one
            // labelled Save.
            dlgResult.AddCommandControlSymbol(PSTaskDialog.CommonDialogResultSymbol.CommonDialogResultYes, false, false, "", "Edits");
            dlgResult.AddCommandControlSymbol(PSTaskDialog.CommonDialogResultSymbol.CommonDialogResultNo, false, false, "", "Save");

            PSTaskDialog.CommonDialogResultSymbol res = dlgResult.DisplayMessage(null, 
                msg,
                PSTaskDialog.CommonDialogMessageSymbol.CommonDialogMessageNone, 
                PSTaskDialog.CommonDialogResultsButtonConfiguration.CommonDialogButtonRows,
                PSTaskDialog.CommonDialogResultSymbolAdvUse.CommonDialogResultUndefined,
                1,
                true);
            // Only Edits keeps the dialog open. Save or any other result leaves DialogResult at
            // OK, and the form closes with the incomplete template.
            if (res == PSTaskDialog.CommonDialogResultSymbol.CommonDialogResultYes)
            {
                // don't want to close
                this.DialogResult = DialogResult.None;
            }
        }
    }

    /// <summary>
    /// Replaces the whole memo text with the static DefaultAddressFormat, which this form only
    /// reads, so the reset shows whatever the caller assigned to it.
    /// </summary>
    private void lbResetDefault_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        AddressFormat = DefaultAddressFormat;
    }

    // static procedures

    public static string GetPerAddress(string AddressFormat, string FormattedName, string company, string address1, string address2, string address3, string towncity, string county, string postcode, string country)
    {
        // Returns "" when the template is empty or when both the name and the company are empty;
        // otherwise it fills the template with the given values. Each token goes to ReplaceMatch
        // even when its value is empty, which is why stray separators can remain for the cleanup
        // below.
        string addrf = AddressFormat;
	    string rp = ""; // return predicate

	    // some sanity checks to start with, ie must have name or company
	    // and addr1, towncity and county, validated prior to calling this procedure

	    if (addrf != "" & (FormattedName != "" || company!= ""))
	    {
		    // winning, start to put the address format together

		    string s = "";

		    // s keeps the untouched template, so the result can be compared with it afterwards to
		    // see whether any token was found.
		    s = addrf;

		    // company

		    rp = company;
		    // Each field uses three patterns in turn: the bare token, the token followed by a
		    // comma, and the token followed by a space, each with the same value as its
		    // replacement.
		    addrf = StringOperations.ReplaceMatch(addrf, "[Company]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Company],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Company] ", rp, true);

		    // name formatted

		    rp = FormattedName;
		    addrf = StringOperations.ReplaceMatch(addrf, "[Name]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Name],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Name] ", rp, true);

		    // address1

		    rp = address1;
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 1]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 1],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 1] ", rp, true);

		    // address2

		    rp = address2;
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 2]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 2],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 2] ", rp, true);

		    // address3

		    rp = address3;
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 3]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 3],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Address 3] ", rp, true);

		    // towncity

		    rp = towncity;
		    addrf = StringOperations.ReplaceMatch(addrf, "[Town/City]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Town/City],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Town/City] ", rp, true);

		    // county

		    rp = county;
		    addrf = StringOperations.ReplaceMatch(addrf, "[County]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[County],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[County] ", rp, true);

		    // postcode

		    rp = postcode;
		    addrf = StringOperations.ReplaceMatch(addrf, "[Postcode]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Postcode],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Postcode] ", rp, true);

		    // country

		    rp = country;
		    addrf = StringOperations.ReplaceMatch(addrf, "[Country]", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Country],", rp, true);
		    addrf = StringOperations.ReplaceMatch(addrf, "[Country] ", rp, true);

		    // No difference means no token was found, e.g. a template of plain text only. A fixed
		    // comma-separated token list is then used instead, with [Company] included only when a
		    // company was given.
		    if (s == addrf)
		    {
			    // address format not recognised, revert to default, but preserve city, county etc

			    addrf = "[Name], ";
			    if (company != "")
			    {
				    addrf = addrf + "[Company], ";
			    }
			    addrf = addrf + "[Address 1], "
						    + "[Address 2], "
						    + "[Address 3], "
						    + "[Town/City], "
						    + "[County], "
						    + "[Postcode], "
						    + "[Country]";
		    }

		    // finished, but may still have problems

		    // example
		    // [Name], [Company] [Address 1], [Address 2], [Address 3], [Town/City], [County], [Country]

		    // might end up with one or more empty tokens, need to check for two cases
		    // 1. ', ,', ' ,' and ', ' too, remove first, remove second, remove last
		    // 2. ', [', '] ,', '] [', '[]' and '], ' too

		    s = addrf;

		    // From here the text is only tidied. The calls run in this order and each one sees the
		    // output of the one before, so reordering or removing one changes which separators
		    // survive.
		    s = StringOperations.ReplaceMatch(s, ", , ", ", ", true);
		    s = StringOperations.ReplaceMatch(s, " , ", ", ", true);
		    s = StringOperations.ReplaceMatch(s, ", ,", ", ", true);
		    s = StringOperations.ReplaceMatch(s, ", ,", ", ", true);
		    s = StringOperations.ReplaceMatch(s, ", ", "", true);
		    s = StringOperations.ReplaceMatch(s, ", [", "", true);
		    s = StringOperations.ReplaceMatch(s, "] , ", "", true);
		    s = StringOperations.ReplaceMatch(s, "] ", "", true);
		    s = StringOperations.ReplaceMatch(s, "[]", "", true);
		    s = StringOperations.ReplaceMatch(s, "], ", "", true);

		    // convert ;'d to real cr's (can't type in memo2_edit directly for some reason

		    s = StringOperations.ReplaceMatch(s, ";", ((char)13).ToString() + ((char)10).ToString(), false);

		    addrf = s;
	    }
	    else
	    {
		    addrf = "";
	    }

	    return addrf;
    }

    /// <summary>
    /// Passes an empty name, so the result is "" unless a company is given, and [Name] tokens in
    /// the template receive the empty value.
    /// </summary>
    public static string GetCompanyAddress(string AddressFormat, string company, string address1, string address2, string address3, string towncity, string county, string postcode, string country)
    {
        return frmAddressFormat.GetPerAddress(AddressFormat, "", company, address1, address2, address3, towncity, county, postcode, country);
    }
		    
}
}
