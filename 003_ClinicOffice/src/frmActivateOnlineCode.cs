/*
 * A fixed dialog that either collects licence details for activation or, after SetupAsInfoOnly,
 * shows this computer's licence as reported by a licence server. Each server call makes a fresh
 * client through NewLicenseServerClient, disposes it when done, and writes its outcome into
 * lbHeader2, which serves as the status line. Only communication errors and timeouts are caught
 * and shown; other exceptions leave the handler. Callers read the trimmed Custref, Regname and
 * Regcompany after an OK result.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;
using DraraTix;
using System.Dynamic;
using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
  {
  public class frmActivateOnlineCode : DevExpress.XtraEditors.XtraForm
    {
    /// <summary>
    /// Read by the Load handler, so SetupAsInfoOnly must be called before the form is shown to take
    /// effect.
    /// </summary>
    bool m_infoOnly = false;

    public frmActivateOnlineCode()
      {
      InitializeComponent();
      }

    /// <summary>
    /// In information-only mode the licence server is asked for this computer's licence, and its answer
    /// (or its refusal) is shown.
    /// </summary>
    private void frmActivateOnlineCode_Load(object sender, EventArgs e)
      {
      edPCDesc.Text = Environment.MachineName;
      // Activation mode stops here with only the computer name filled in; the user types the other
      // details.
      if (!m_infoOnly)
        return;
      try
        {
        using (var client = NewLicenseServerClient())
          {
          string licensex, custref, regname, regcompany;
          LicenseServer.eSupportStatus support;
          DateTime support_expiry;
          int client_id;
          // The machine name goes in both as the computer name and, through edPCDesc.Text set just
          // above, as its description.
          LicenseServer.eResultCode rc = client.VerifyLicense(MiteNor.cCOv4PieChart.eProduct.ClinicOffice, "", Environment.MachineName, edPCDesc.Text, 0, "", "",
            out licensex, out support, out support_expiry, out client_id, out custref, out regname, out regcompany);
          if (rc == LicenseServer.eResultCode.success)
            {
            edCustref.Text = custref;
            edRegname.Text = regname;
            edRegcompany.Text = regcompany;
            // A status other than NoSupport reads "Support: <status> until <short date>", while
            // NoSupport leaves the date off.
            lbHeader2.Text = "Support: " + support + (support == LicenseServer.eSupportStatus.NoSupport ? "" : " until " + support_expiry.ToShortDateString());
            }
          else
            lbHeader2.Text = "The licence server did not verify this licence: " + rc + ".";
          }
        }
      catch (Exception ex) when (ex is System.ServiceModel.CommunicationException || ex is TimeoutException)
        {
        lbHeader2.Text = "The licence server refused: " + ex.Message;
        }
      }

    public void SetupAsInfoOnly()
      {
      m_infoOnly = true;
      Text = "Licence Information";
      lbHeader.Text = "Your licence details";
      // With Cancel hidden, OK, the form's AcceptButton, is the only button left; in this mode it
      // closes without checking the fields.
      edCustref.ReadOnly = edRegname.ReadOnly = edRegcompany.ReadOnly = edPCDesc.ReadOnly = true;
      btCancel.Visible = false;
      }

    #region Properties
    public string Custref
    {
      get { return edCustref.Text.Trim(); }
    }

    public string Regname
    {
      get { return edRegname.Text.Trim(); }
    }

    public string Regcompany
    {
      get { return edRegcompany.Text.Trim(); }
    }
    #endregion

    #region Command Button Ops
    /// <summary>
    /// Activation needs the customer reference and the registered name; information only just closes.
    /// </summary>
    private void btOK_Click(object sender, EventArgs e)
      {
      // Because the properties trim, a reference of only spaces counts as empty and blocks
      // activation.
      if (!m_infoOnly && (Custref.Length == 0 || Regname.Length == 0))
        {
        XtraMessageBox.Show("Please enter your customer reference and registered name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        return;
        }
      DialogResult = DialogResult.OK;
      Close();
      }

    private void lbContact_Click(object sender, EventArgs e)
      {
      System.Diagnostics.Process.Start("http://www.clinic-vendor.example/contactus.asp");
      }

    private void lbRemoteSupport_Click(object sender, EventArgs e)
      {
      cGlobals.MainForm.LaunchRemoteSupport();
      }

    /// <summary>
    /// Asks the licence server for the licences registered to these details.
    /// </summary>
    private void lbMyLicenses_Click(object sender, EventArgs e)
      {
      try
        {
        using (var client = NewLicenseServerClient())
          lbHeader2.Text = client.GetClientLicenses("", Custref, Regname, Regcompany, false).Rows.Count + " licence(s) are registered to you.";
        }
      catch (Exception ex) when (ex is System.ServiceModel.CommunicationException || ex is TimeoutException)
        {
        lbHeader2.Text = "The licence server refused: " + ex.Message;
        }
      }
    #endregion

/// <summary>
/// Builds a client over a plain BasicHttpBinding at cGlobals.LicenseServerAddress; callers own the
/// returned client and dispose it with using.
/// </summary>
internal static LicenseServer.LicenseServerClient NewLicenseServerClient()
      {
      return new LicenseServer.LicenseServerClient(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress(cGlobals.LicenseServerAddress));
      }

    /// <summary>
    /// Builds the layout in code. The top-docked panels are added in bottom-to-top order because
    /// docking lays out the last-added control first, so from the top they run title, details,
    /// computer, tip and links, with 4-pixel spacer panels between them and pnlBottom docked below.
    /// The details rows start at y 28 and step by 28, so after three rows y is 112 and pnlDetails
    /// is 116 high; each label sits 3 pixels lower than its editor.
    /// </summary>
    private void InitializeComponent()
      {
      this.components = new System.ComponentModel.Container();
      this.pnlTitle = new System.Windows.Forms.Panel();
      this.imgHeader = new System.Windows.Forms.PictureBox();
      this.lbHeader = new CaptionLabel();
      this.lbHeader2 = new LabelControl();
      this.panel1 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.pnlDetails = new System.Windows.Forms.Panel();
      this.pnlComputerDesc = new System.Windows.Forms.Panel();
      this.pnlDYK = new System.Windows.Forms.Panel();
      this.pnlContactUs = new System.Windows.Forms.Panel();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.imgInfo = new System.Windows.Forms.PictureBox();
      this.label1 = new LabelControl();
      this.label2 = new LabelControl();
      this.label3 = new LabelControl();
      this.label4 = new LabelControl();
      this.label5 = new LabelControl();
      this.label6 = new LabelControl();
      this.label7 = new LabelControl();
      this.label8 = new LabelControl();
      this.label9 = new LabelControl();
      this.label10 = new LabelControl();
      this.edCustref = new TextEdit();
      this.edRegname = new TextEdit();
      this.edRegcompany = new TextEdit();
      this.edPCDesc = new TextEdit();
      this.lbContact = new HyperlinkLabel();
      this.lbRemoteSupport = new HyperlinkLabel();
      this.lbMyLicenses = new HyperlinkLabel();
      this.btOK = new SimpleButton();
      this.btCancel = new SimpleButton();
      this.SuspendLayout();
      // pnlTitle: the header and the server's answer, the (empty) header picture on the right
      this.imgHeader.Location = new System.Drawing.Point(436, 8);
      this.imgHeader.Size = new System.Drawing.Size(32, 32);
      this.imgInfo.Location = new System.Drawing.Point(436, 4);
      this.imgInfo.Size = new System.Drawing.Size(32, 32);
      this.lbHeader.Location = new System.Drawing.Point(12, 8);
      this.lbHeader.Size = new System.Drawing.Size(420, 24);
      this.lbHeader.Name = "lbHeader";
      this.lbHeader.Text = "Activate your licence";
      this.lbHeader2.Location = new System.Drawing.Point(12, 36);
      this.lbHeader2.Size = new System.Drawing.Size(420, 32);
      this.lbHeader2.Name = "lbHeader2";
      this.lbHeader2.Text = "Enter the details of your licence as registered.";
      this.pnlTitle.Controls.AddRange(new System.Windows.Forms.Control[] { this.imgHeader, this.lbHeader, this.lbHeader2 });
      this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTitle.Height = 76;
      // pnlDetails: customer reference, registered name and company
      this.label1.Text = "Please check these details:";
      this.label1.Location = new System.Drawing.Point(12, 4);
      this.label2.Text = "Customer reference:";
      this.label4.Text = "Registered name:";
      this.label5.Text = "Registered company:";
      int y = 28;
      foreach (var row in new System.Tuple<LabelControl, TextEdit>[] { System.Tuple.Create(label2, edCustref), System.Tuple.Create(label4, edRegname), System.Tuple.Create(label5, edRegcompany) })
        {
        row.Item1.Location = new System.Drawing.Point(12, y + 3);
        row.Item2.Location = new System.Drawing.Point(150, y);
        row.Item2.Size = new System.Drawing.Size(280, 20);
        this.pnlDetails.Controls.Add(row.Item1);
        this.pnlDetails.Controls.Add(row.Item2);
        y += 28;
        }
      this.edCustref.Name = "edCustref";
      this.edRegname.Name = "edRegname";
      this.edRegcompany.Name = "edRegcompany";
      this.pnlDetails.Controls.Add(this.label1);
      this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlDetails.Height = y + 4;
      // pnlComputerDesc: this computer
      this.label7.Text = "This computer:";
      this.label7.Location = new System.Drawing.Point(12, 7);
      this.edPCDesc.Location = new System.Drawing.Point(150, 4);
      this.edPCDesc.Size = new System.Drawing.Size(280, 20);
      this.edPCDesc.Name = "edPCDesc";
      this.label3.Text = "";
      this.label6.Text = "";
      this.pnlComputerDesc.Controls.AddRange(new System.Windows.Forms.Control[] { this.label7, this.edPCDesc, this.label3, this.label6 });
      this.pnlComputerDesc.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlComputerDesc.Height = 32;
      // pnlDYK
      this.label9.Text = "Did you know?";
      this.label9.Location = new System.Drawing.Point(12, 4);
      this.label10.Text = "Your licence can be moved to another computer by deactivating it here first.";
      this.label10.Location = new System.Drawing.Point(12, 22);
      this.pnlDYK.Controls.AddRange(new System.Windows.Forms.Control[] { this.imgInfo, this.label9, this.label10 });
      this.pnlDYK.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlDYK.Height = 44;
      // pnlContactUs: the links
      this.label8.Text = "Need help?";
      this.label8.Location = new System.Drawing.Point(12, 6);
      this.lbContact.Text = "Contact us";
      this.lbContact.Location = new System.Drawing.Point(100, 6);
      this.lbContact.Click += new System.EventHandler(this.lbContact_Click);
      this.lbRemoteSupport.Text = "Remote support";
      this.lbRemoteSupport.Location = new System.Drawing.Point(190, 6);
      this.lbRemoteSupport.Click += new System.EventHandler(this.lbRemoteSupport_Click);
      this.lbMyLicenses.Text = "My licences";
      this.lbMyLicenses.Location = new System.Drawing.Point(310, 6);
      this.lbMyLicenses.Name = "lbMyLicenses";
      this.lbMyLicenses.Click += new System.EventHandler(this.lbMyLicenses_Click);
      this.pnlContactUs.Controls.AddRange(new System.Windows.Forms.Control[] { this.label8, this.lbContact, this.lbRemoteSupport, this.lbMyLicenses });
      this.pnlContactUs.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlContactUs.Height = 30;
      // pnlBottom: OK and Cancel
      this.btOK.Text = "OK";
      this.btOK.Location = new System.Drawing.Point(306, 8);
      this.btOK.Size = new System.Drawing.Size(75, 24);
      this.btOK.Click += new System.EventHandler(this.btOK_Click);
      this.btCancel.Text = "Cancel";
      this.btCancel.DialogResult = DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(392, 8);
      this.btCancel.Size = new System.Drawing.Size(75, 24);
      this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] { this.btOK, this.btCancel });
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Height = 40;
      // the panels stack from the top
      this.panel1.Dock = this.panel2.Dock = this.panel3.Dock = this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Height = this.panel2.Height = this.panel3.Height = this.panel4.Height = 4;
      this.Controls.AddRange(new System.Windows.Forms.Control[] { this.pnlContactUs, this.panel4, this.pnlDYK, this.panel3, this.pnlComputerDesc, this.panel2, this.pnlDetails, this.panel1, this.pnlTitle, this.pnlBottom });
      // frmActivateOnlineCode
      this.AcceptButton = this.btOK;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(480, 360);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmActivateOnlineCode";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Licence Activation";
      this.Load += new System.EventHandler(this.frmActivateOnlineCode_Load);
      this.ResumeLayout(false);
      }

    protected override void Dispose(bool disposing)
      {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
      }

    private System.ComponentModel.IContainer components;
    private SimpleButton btOK;
    private SimpleButton btCancel;
    private LabelControl label1;
    private System.Windows.Forms.Panel panel1;
    private TextEdit edRegname;
    private TextEdit edRegcompany;
    private LabelControl label4;
    private LabelControl label5;
    private TextEdit edCustref;
    private LabelControl label2;
    private LabelControl label3;
    private LabelControl label6;
    private LabelControl label7;
    private TextEdit edPCDesc;
    private HyperlinkLabel lbContact;
    private System.Windows.Forms.Panel pnlTitle;
    private System.Windows.Forms.PictureBox imgHeader;
    /// <summary>
    /// Protected so a derived form can change the header text.
    /// </summary>
    protected CaptionLabel lbHeader;
    private LabelControl lbHeader2;
    private System.Windows.Forms.PictureBox imgInfo;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.Panel panel2;
    private HyperlinkLabel lbRemoteSupport;
    private LabelControl label8;
    private System.Windows.Forms.Panel pnlDetails;
    private System.Windows.Forms.Panel pnlComputerDesc;
    private System.Windows.Forms.Panel pnlDYK;
    private LabelControl label9;
    private HyperlinkLabel lbMyLicenses;
    private LabelControl label10;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Panel pnlContactUs;
    private System.Windows.Forms.Panel panel4;
    }
  }
