/*
 * A notification toast fills its title and two text labels from constructor arguments and then
 * starts a ten-second close timer. The second constructor also paints both text labels with a
 * given colour and hides the close button.
 */
namespace ClinicOffice;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraraTix;

public class frmToastSystemMsg : frmToastBase
{
    protected override void Dispose(bool disposing)
    {
        // Frees the container made in InitializeComponent before the base form disposes its own
        // resources.
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
    }

    public frmToastSystemMsg(string Title, string Text1, string Text2)
    {
        InitializeComponent();
        LabelProgTitle.Text = Title;
        LabelText1.Text = Text1;
        LabelText2.Text = Text2;
        // Repaints so the new label texts show before the close countdown starts.
        Refresh();
        CloseTimerSeconds(10);
    }

    public frmToastSystemMsg(string Title, string Text1, string Text2, Color BackColor)
    {
        InitializeComponent();
        LabelProgTitle.Text = Title;
        LabelText1.Text = Text1;
        LabelText2.Text = Text2;
        LabelText1.BackColor = BackColor;
        LabelText2.BackColor = BackColor;
        Refresh();
        // This variant has no close button, so it closes through the CloseTimerSeconds call below.
        ButtonClose.Visible = false;
        CloseTimerSeconds(10);
    }
}
