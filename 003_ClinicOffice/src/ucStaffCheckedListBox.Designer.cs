using DevExpress.XtraBars;
namespace ClinicOffice
{
  public partial class ucStaffCheckedListBox
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private DevExpress.XtraEditors.CheckedListBoxControl clbStaff;
    private System.Windows.Forms.LinkLabel lbSelectAll;
    private System.Windows.Forms.LinkLabel lbSelectNone;
    private System.Windows.Forms.LinkLabel lbLoggedOn;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private DevExpress.XtraEditors.CheckEdit cbAllClinics;
    private System.Windows.Forms.Panel panel1;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.clbStaff = new DevExpress.XtraEditors.CheckedListBoxControl();
      this.panel1 = new System.Windows.Forms.Panel();
      this.cbAllClinics = new DevExpress.XtraEditors.CheckEdit();
      this.lbSelectAll = new System.Windows.Forms.LinkLabel();
      this.lbSelectNone = new System.Windows.Forms.LinkLabel();
      this.lbLoggedOn = new System.Windows.Forms.LinkLabel();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.clbStaff)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbAllClinics.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // clbStaff
      // 
      this.clbStaff.Dock = System.Windows.Forms.DockStyle.Fill;
      this.clbStaff.Location = new System.Drawing.Point(0, 23);
      this.clbStaff.Name = "clbStaff";
      this.clbStaff.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this.clbStaff.Size = new System.Drawing.Size(181, 184);
      this.clbStaff.TabIndex = 0;
      this.clbStaff.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.clbStaff_DrawItem);
      this.clbStaff.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbStaff_ItemCheck);
      this.clbStaff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.clbStaff_KeyDown);
      this.clbStaff.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.clbStaff_KeyPress);
      this.clbStaff.MouseUp += new System.Windows.Forms.MouseEventHandler(this.clbStaff_MouseUp);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.cbAllClinics);
      this.panel1.Controls.Add(this.lbSelectAll);
      this.panel1.Controls.Add(this.lbSelectNone);
      this.panel1.Controls.Add(this.lbLoggedOn);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(181, 23);
      this.panel1.TabIndex = 1;
      // 
      // cbAllClinics
      // 
      this.cbAllClinics.Location = new System.Drawing.Point(106, 2);
      this.cbAllClinics.Name = "cbAllClinics";
      this.cbAllClinics.Properties.Caption = "All Clinics";
      this.cbAllClinics.Size = new System.Drawing.Size(77, 19);
      this.cbAllClinics.TabIndex = 13;
      this.cbAllClinics.CheckedChanged += new System.EventHandler(this.cbAllClinics_CheckedChanged);
      // 
      // lbSelectAll
      // 
      this.lbSelectAll.AutoSize = true;
      this.lbSelectAll.Location = new System.Drawing.Point(3, 15);
      this.lbSelectAll.Name = "lbSelectAll";
      this.lbSelectAll.Size = new System.Drawing.Size(18, 13);
      this.lbSelectAll.TabIndex = 1;
      this.lbSelectAll.TabStop = true;
      this.lbSelectAll.Text = "All";
      this.lbSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.miSelectAll_Click);
      // 
      // lbSelectNone
      // 
      this.lbSelectNone.AutoSize = true;
      this.lbSelectNone.Location = new System.Drawing.Point(3, 2);
      this.lbSelectNone.Name = "lbSelectNone";
      this.lbSelectNone.Size = new System.Drawing.Size(33, 13);
      this.lbSelectNone.TabIndex = 2;
      this.lbSelectNone.TabStop = true;
      this.lbSelectNone.Text = "None";
      this.lbSelectNone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.miSelectNone_Click);
      // 
      // lbLoggedOn
      // 
      this.lbLoggedOn.AutoSize = true;
      this.lbLoggedOn.Location = new System.Drawing.Point(56, 15);
      this.lbLoggedOn.Name = "lbLoggedOn";
      this.lbLoggedOn.Size = new System.Drawing.Size(60, 13);
      this.lbLoggedOn.TabIndex = 4;
      this.lbLoggedOn.TabStop = true;
      this.lbLoggedOn.Text = "Logged On";
      this.lbLoggedOn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.miSelectLoggedOn_Click);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(46, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(6, 13);
      this.label1.TabIndex = 5;
      this.label1.Text = "/";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(46, 15);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(6, 13);
      this.label2.TabIndex = 6;
      this.label2.Text = "/";
      // 
      // ucStaffCheckedListBox
      // 
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Controls.Add(this.clbStaff);
      this.Controls.Add(this.panel1);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ucStaffCheckedListBox";
      this.Size = new System.Drawing.Size(181, 207);
      ((System.ComponentModel.ISupportInitialize)(this.clbStaff)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbAllClinics.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
