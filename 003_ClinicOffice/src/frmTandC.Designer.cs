using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClinicOffice
{
    // The form's layout (frmTandC.cs declares the controls and handles their events): the caption,
    // the agreement's title and review button, the contact link, Later, and Exit / Finish.
    public partial class frmTandC
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            captionBar1 = new DraraTix.CaptionBar { Dock = DockStyle.Top, Height = 48, Caption = "Licence Agreement" };
            panel3 = new Panel { Dock = DockStyle.Top, Height = 366 };
            panel1d = new Panel { Dock = DockStyle.Top, Height = 2, BorderStyle = BorderStyle.Fixed3D };
            panel2d = new Panel { Dock = DockStyle.Bottom, Height = 2, BorderStyle = BorderStyle.Fixed3D };
            lbTitle = new DevExpress.XtraEditors.LabelControl { Location = new Point(16, 12), Size = new Size(440, 40), AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None };
            lbReview = new DevExpress.XtraEditors.LabelControl { Location = new Point(16, 64), Size = new Size(330, 32), AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None,
                Text = "Review the terms of the agreement in the help." };
            btReview = new DevExpress.XtraEditors.SimpleButton { Location = new Point(356, 66), Size = new Size(100, 25), Text = "Review" };
            imgHelp = new PictureBox { Location = new Point(16, 110), Size = new Size(16, 16) };
            label9 = new DevExpress.XtraEditors.LabelControl { Location = new Point(40, 110), Text = "Questions about the agreement?" };
            lbContact = new DraraTix.HyperlinkLabel { Location = new Point(40, 130), Text = "Contact us" };
            lbLater = new DevExpress.XtraEditors.LabelControl { Location = new Point(16, 170), Size = new Size(330, 32), AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None,
                Text = "Decide later: you are asked again next time." };
            btLater = new DevExpress.XtraEditors.SimpleButton { Location = new Point(356, 172), Size = new Size(100, 25), Text = "Later" };
            labelControl1 = new DevExpress.XtraEditors.LabelControl { Location = new Point(16, 220), Text = "Do you agree to the terms?" };
            btExit = new DevExpress.XtraEditors.SimpleButton { Size = new Size(100, 25), Text = "Exit", DialogResult = DialogResult.No };
            btFinish = new DevExpress.XtraEditors.SimpleButton { Size = new Size(100, 25), Text = "Finish", DialogResult = DialogResult.Yes };
            panel3.Controls.AddRange(new Control[] { lbTitle, lbReview, btReview, imgHelp, label9, lbContact, lbLater, btLater, labelControl1 });
            ClientSize = new Size(472, 460);
            btExit.Location = new Point(ClientSize.Width - 216, ClientSize.Height - 36);
            btFinish.Location = new Point(ClientSize.Width - 110, ClientSize.Height - 36);
            Controls.AddRange(new Control[] { btExit, btFinish, panel2d, panel3, panel1d, captionBar1 });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            btReview.Click += btReview_Click;
            btLater.Click += btLater_Click;
            btFinish.Click += btFinish_Click;
            lbContact.HyperlinkClick += lbContact_HyperlinkClick;
            FormClosing += frmTandC_FormClosing;
        }
    }
}
