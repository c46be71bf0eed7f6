using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using PSPen;

namespace ClinicOffice {
    // This is basically a duplicate of DevEx's TileControl class, put here so we can
    // override on a project-by-project basis.
    public class MyTileControl : TileControl {
        public MyTileControlViewInfo MyViewInfo {
            // The cast relies on CreateViewInfo below returning a MyTileControlViewInfo.
            get { return (MyTileControlViewInfo)ViewInfo; }
        }
        protected override TileControlViewInfo CreateViewInfo() {
            return new MyTileControlViewInfo(this);
        }
        public MyTileControl() : base() { }
    }
}
