// Stand-in for DevExpress.XtraEditors.ViewInfo.TokenEditViewInfo (DevExpress WinForms suite, not served here):
// the layout of a token edit's tokens; a subclass gives each token's size.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class TokenEditViewInfo
    {
        public TokenEditViewInfo(RepositoryItem item) { Item = item; }

        public RepositoryItem Item { get; }

        /// <summary>The size the token takes: its text's.</summary>
        protected virtual Size CalcItemSizeCore(TokenEditToken token)
        {
            return TextRenderer.MeasureText(token.Description ?? "", SystemFonts.DefaultFont);
        }
    }
}
