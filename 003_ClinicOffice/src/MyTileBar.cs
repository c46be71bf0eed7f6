using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using PSPen;

namespace ClinicOffice {
    // This is basically a duplicate of DevEx's TileBar class, put here so we can
    // override on a project-by-project basis.
    public class MyTileBar : TileBar {
        public MyTileBar() : base() { }
        /// <summary>
        /// Swapping in this painter is the only change from TileBar.
        /// </summary>
        protected override TileControlPainter CreatePainter() {
            return new MyTileBarPainter();
        }
    }
    // This one's here so that we can override the drawing of the groups and their captions.
    internal class MyTileBarPainter : TileBarPainter {
        internal MyTileBarPainter() : base() { }

        /// <summary>
        /// Both overrides call straight through to the base painter; group and caption drawing can
        /// be changed here.
        /// </summary>
        protected override void DrawGroups(TileControlInfoArgs e) {
            base.DrawGroups(e);
        }

        protected override void DrawGroupCaption(TileControlInfoArgs e, TileGroupViewInfo groupInfo) {
            base.DrawGroupCaption(e, groupInfo);
        }
    }
}
