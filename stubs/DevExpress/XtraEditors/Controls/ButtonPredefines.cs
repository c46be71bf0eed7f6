// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines (DevExpress WinForms suite, not served here):
// the kind of glyph an editor button shows.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Combo, Ellipsis, Close, OK, Plus, Minus, Delete, Search, Clear, Up, Down, Redo, Globe, Forward }
}
