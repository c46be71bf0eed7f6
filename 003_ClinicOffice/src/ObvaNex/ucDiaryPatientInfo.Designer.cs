using System.Drawing;
using System.Windows.Forms;

namespace ObvaNex
{
    /// <summary>
    /// The layout of the diary's patient panel: a strip on the left, the header, and the page below
    /// it (the fields are declared in ucDiaryPatientInfo.cs, which names no InitializeComponent).
    /// </summary>
    partial class ucDiaryPatientInfo
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pictureBox1 = new PictureBox { Dock = DockStyle.Left, Width = 49, TabStop = false };
            miEditRule = new ToolStripMenuItem("&Edit rule...");
            miRunRule = new ToolStripMenuItem("&Run");
            toolStripMenuItem2 = new ToolStripSeparator();
            miCopyRule = new ToolStripMenuItem("&Copy to clipboard");
            miDelete = new ToolStripMenuItem("Delete");
            toolStripMenuItem1 = new ToolStripSeparator();
            miLargeIcons = new ToolStripMenuItem("Large &Icons");
            miTiles = new ToolStripMenuItem("&Tiles");
            miSmallIcons = new ToolStripMenuItem("&Small Icons");
            miListView = new ToolStripMenuItem("&List");
            miDetails = new ToolStripMenuItem("D&etails");
            miView = new ToolStripMenuItem("Change View to...", null, miLargeIcons, miTiles, miSmallIcons, miListView, miDetails);
            miPreviewRule = new ToolStripMenuItem();
            cmsListView = new ContextMenuStrip(components);
            cmsListView.Items.AddRange(new ToolStripItem[] { miEditRule, miRunRule, toolStripMenuItem2, miCopyRule, miDelete, toolStripMenuItem1, miView });
            lbHeader = new Label { Name = "lbHeader", Location = new Point(55, 5), AutoSize = true, Text = "Header" };
            webBrowser1 = new WebBrowser { Name = "webBrowser1", Location = new Point(55, 24), AllowWebBrowserDrop = false,
                                           IsWebBrowserContextMenuEnabled = false, ScriptErrorsSuppressed = true };
            webBrowser1.Navigating += webBrowser1_Navigating;
            imgInfo = new PictureBox { Location = new Point(55, 24), TabStop = false, Visible = false };

            SuspendLayout();
            BackColor = Color.White;
            Padding = new Padding(0, 25, 0, 5);
            Controls.Add(imgInfo);
            Controls.Add(webBrowser1);
            Controls.Add(lbHeader);
            Controls.Add(pictureBox1);
            Name = "ucDiaryPatientInfo";
            Size = new Size(400, HEIGHT);
            Resize += ucDiaryPatientInfo_Resize;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
