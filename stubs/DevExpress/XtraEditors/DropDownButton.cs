// Stand-in for DevExpress.XtraEditors.DropDownButton (DevExpress WinForms suite, not served here):
// a button that shows its DropDownControl menu below itself when clicked. ActAsDropDown: the owner shows its own menu on a click.
using System;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors
{
    public class DropDownButton : SimpleButton
    {
        public PopupMenu DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            DropDownControl?.ShowPopup(PointToScreen(new System.Drawing.Point(0, Height)));
        }
    }
}
