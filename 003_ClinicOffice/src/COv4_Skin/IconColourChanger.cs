using System;
using System.Drawing;
using System.Windows.Forms;

namespace COv4_Skin
{
    /// <summary>
    /// Double-clicking the colour changer picture lets the user pick the colour its parent is painted with.
    /// </summary>
    public static class IconColourChanger
    {
        public static void imgChanger_DoubleClick(object sender, EventArgs e)
        {
            Control parent = ((Control)sender).Parent;
            using (var dlg = new ColorDialog { Color = parent.BackColor })
            {
                if (dlg.ShowDialog(parent) == DialogResult.OK)
                    parent.BackColor = dlg.Color;
            }
        }
    }
}
