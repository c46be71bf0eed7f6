/*
 * Subclasses the DevExpress token-edit view info so that CalcItemSizeCore returns an empty Size
 * for every token, giving tokens no measured width or height in layout.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace ClinicOffice {
	public class MyTokenEditViewInfo : TokenEditViewInfo {

		public MyTokenEditViewInfo(RepositoryItem item) : base(item) {
		}
		
		protected override Size CalcItemSizeCore(TokenEditToken token) {
			return default(Size);
		}
	}
}
