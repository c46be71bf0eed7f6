using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenleVo;
using ZenleVo.Paths;
using ZenleVo.Paths.Info;
using DraraTix;
using ClinicOffice.Forms;
using ZenleVo.MasterDetail;
using ClinicOffice.PluginData;
using ClinicOffice.Helpers.Logic;
using static ZenleVo.PSCore;
using ClinicOffice.Logic;
using System.Dynamic;
using PSMail;
using ClinicOffice.Forms.Configure;
using DevExpress.XtraEditors.Controls;

namespace ClinicOffice
  {
  /// <summary>
  /// Dialog showing the licence activation details of the registered user, with links for
  /// contacting support, remote support and the user's licences.
  /// </summary>
  public class frmActivateOnlineCode : DevExpress.XtraEditors.XtraForm
    {
    /// <summary>
    /// Starts false, so the dialog opens in its normal mode unless switched to information-only.
    /// </summary>
    bool m_infoOnly = false;

    public frmActivateOnlineCode()
      {
      InitializeComponent();
      }

    private void frmActivateOnlineCode_Load(object sender, EventArgs e)
      {
      }

    /// <summary>
    /// Puts the dialog into information-only mode, for showing existing details rather than
    /// completing an activation.
    /// </summary>
    public void SetupAsInfoOnly()
      {
      }

    #region Properties
    public string Custref
    {
      get { return null; }
    }

    public string Regname
    {
      get { return null; }
    }

    public string Regcompany
    {
      get { return null; }
    }
    #endregion

    #region Command Button Ops
    private void btOK_Click(object sender, EventArgs e)
      {
      }

    private void lbContact_Click(object sender, EventArgs e)
      {
      }

    private void lbRemoteSupport_Click(object sender, EventArgs e)
      {
      }

    private void lbMyLicenses_Click(object sender, EventArgs e)
      {
      }
    #endregion

    private void InitializeComponent()
      {
      }

    protected override void Dispose(bool disposing)
      {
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
    /// Protected rather than private, so forms derived from this one can reach the header caption.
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
