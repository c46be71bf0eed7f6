using DevExpress.XtraEditors;

namespace DraraTix.LinkLabelControl
{
    /// <summary>
    /// A label that is one link with an id: a click raises OnLinkClicked with the id (IDLink).
    /// </summary>
    public class LinkLabelControl : LabelControl
    {
        public delegate void del_OnLinkClicked(object sender, int IDLink);

        public event del_OnLinkClicked OnLinkClicked;

        public int IDLink { get; set; }

        public LinkLabelControl()
        {
            Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Underline);
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            OnLinkClicked?.Invoke(this, IDLink);
        }
    }
}
