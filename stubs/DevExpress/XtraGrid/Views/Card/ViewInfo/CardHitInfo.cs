// Stand-in for DevExpress.XtraGrid.Views.Card.ViewInfo.CardHitInfo (DevExpress WinForms suite, not
// served here): what lies under a point of a card view: the card's row and the point itself.
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Card.ViewInfo
{
    public class CardHitInfo : GridHitInfo
    {
        public Point HitPoint { get; internal set; }
        public bool InCard { get { return InRow; } }
    }
}
