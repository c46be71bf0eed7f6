/*
 * Sizes each token in a DevExpress token editor from its measured text width plus 24, clamped to
 * the range 42 to 150, with a height 4 less than the editor's TokenHeight.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace ClinicOffice
{
	public class MyTokenEditViewInfo : TokenEditViewInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Size CalcItemSizeCore(TokenEditToken token)
		{
			int width = TextUtils.GetTextSize(TextUtils.GetTextSizeInfo(token.Content, token.PaintAppearance, 1000)).Width + 24;
			// Text measuring 10 wide gives 34, which is raised to 42; text measuring 200 wide
			// gives 224, which is cut to 150.
			if (width < 42)
			{
				width = 42;
			}
			if (width > 150)
			{
				width = 150;
			}
			return new Size(width, this.OwnerEdit.Properties.TokenHeight - 4);
		}
	}
}
