using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>Helpers the editors call on their menus and edits.</summary>
    public static class EditorExtensions
    {
        private static readonly ConditionalWeakTable<PopupMenu, object> s_contextRows = new ConditionalWeakTable<PopupMenu, object>();

        /// <summary>The row a grid's popup menu was opened on.</summary>
        public static object GetPopupContextRow(this PopupMenu Popup)
        {
            object row;
            return s_contextRows.TryGetValue(Popup, out row) ? row : null;
        }

        public static void SetPopupContextRow(this PopupMenu Popup, object Row)
        {
            s_contextRows.Remove(Popup);
            if (Row != null) s_contextRows.Add(Popup, Row);
        }

        public static void AddCustomItem(this PopupMenu Popup, BarItem Item) { Popup.AddItem(Item); }

        /// <summary>Hands each item of the menu to the action (which may give it a click handler).</summary>
        public static void OnDemandMenuOpening(this ContextMenuStrip Menu, object Tag, Func<ToolStripMenuItem, bool> OnItem)
        {
            foreach (ToolStripItem i in Menu.Items)
                if (i is ToolStripMenuItem mi && !OnItem(mi)) break;
        }

        public static void OnDemandMenuOpening(this ContextMenuStrip Menu, object Tag, Func<ToolStripMenuItem, object, bool> OnItem)
        {
            OnDemandMenuOpening(Menu, Tag, mi => OnItem(mi, Tag));
        }

        /// <summary>The row position given when the table has such a row; -1 when not.</summary>
        public static int SafeRowPosition(this System.Data.DataTable Table, int Position)
        {
            return Table != null && Position >= 0 && Position < Table.Rows.Count ? Position : -1;
        }

        /// <summary>The record id an edit holds in its Tag; 0 when none.</summary>
        public static long StringIDToLong(this ButtonEdit Edit)
        {
            long id;
            return Edit.Tag != null && long.TryParse(Edit.Tag.ToString(), out id) ? id : 0;
        }

        /// <summary>The link the edit shows and opens.</summary>
        public static void AssignUrl(this HyperLinkEdit Edit, string Url) { Edit.Text = Url ?? ""; }

        /// <summary>The addresses at the postcode the edit holds, in the address finder.</summary>
        public static void PerformFind(this ButtonEdit Edit)
        {
            using (var frm = new PSLoqate.frmLoqateLookup())
            {
                frm.Shown += (s, e) => frm.Lookup.Lookup(Edit.Text);
                frm.ShowDialog(Edit.FindForm());
            }
        }
    }
}
