using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CO_DB;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Devart.Data.PostgreSql;
using PostgreSQLDB;

// The helpers the dashboard widget (ucDashboard) calls: its tables and grids, menu items, and texts.
namespace ClinicOffice
{
    public partial class cGlobals
    {
        /// <summary>The connection string of the program's database.</summary>
        public static string GetConnSQL() { return SystemUtils.dbConnectionString; }
        /// <summary>The logged-on staff member; null before log-on.</summary>
        public static object UserSession { get { return COLib.CO.LoggedOn ? COLib.Staff.Current : null; } }
        public static void DebugException(Exception E) { Program.DebugException(E); }
    }

    public static class FillDataTable
    {
        /// <summary>The rows of the SQL on the database of the connection string; none when the query fails (its error goes to the debug output).</summary>
        public static Task<DataTable> CreateDataSetNew(string ConnectionString, string Sql)
        {
            return Task.Run(() =>
            {
                var tbl = new DataTable();
                try
                {
                    using (var conn = new PgSqlConnection(ConnectionString))
                        new PgSqlDataAdapter(Sql, conn).Fill(tbl);
                }
                catch (System.Data.Common.DbException ex)
                {
                    Program.DebugMsg(Sql + ": " + ex.Message);
                }
                return tbl;
            });
        }
    }

    public static class func
    {
        /// <summary>The dashboard's XML file can be written (the designer edits a copy beside it).</summary>
        public static bool EditXMLFile()
        {
            try
            {
                string probe = cDashbrd.DASHBOARDXMLFILE + ".probe";
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }

        public static Task<DataTable> Execute_DataTable(string ConnectionString, string Sql) { return FillDataTable.CreateDataSetNew(ConnectionString, Sql); }

        /// <summary>The grid's view, made its main view when it has none.</summary>
        public static GridView GetActiveView(DevExpress.XtraGrid.GridControl Grid)
        {
            if (!(Grid.MainView is GridView))
                Grid.MainView = new GridView { GridControl = Grid };
            return (GridView)Grid.MainView;
        }

        /// <summary>Reads the grid's stored layout (m_dashbrd_gridoptions.layout: the columns to show, by name, comma-separated).</summary>
        public static void LoadGridViewLayout(GridView View, long LayoutID, bool ViewOnly)
        {
            s_layouts.Remove(View);
            s_layouts.Add(View, SQL.Str("SELECT layout FROM m_dashbrd_gridoptions WHERE id = {0}", CommandFlags.Parameters, LayoutID));
        }

        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GridView, string> s_layouts = new System.Runtime.CompilerServices.ConditionalWeakTable<GridView, string>();

        /// <summary>Shows only the columns the loaded layout lists (all when it lists none).</summary>
        public static void FixVisualGridControl(GridView View)
        {
            string layout;
            s_layouts.TryGetValue(View, out layout);
            string[] shown = (layout ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).ToArray();
            if (shown.Length > 0)
                foreach (DevExpress.XtraGrid.Columns.GridColumn c in View.Columns)
                    c.Visible = shown.Contains(c.FieldName, StringComparer.OrdinalIgnoreCase);
        }
    }

    public static class PSControlFactory
    {
        public static BarButtonItem GetBarButtonItem(string Caption, int ImageIndex, string Description, Image Glyph, ItemClickEventHandler OnClick, object Tag)
        {
            var item = new BarButtonItem { Caption = Caption, Description = Description, Glyph = Glyph, Tag = Tag };
            item.ItemClick += OnClick;
            return item;
        }

        /// <summary>Links the item into the menu once: at Index (at the end when -1), starting a group when BeginGroup.</summary>
        public static void AddBarItem(PopupMenu Menu, BarItem Item, int Index, int ImageIndex, bool BeginGroup, bool Visible)
        {
            if (Menu.ItemLinks.Any(l => l.Item == Item))
                return;
            if (Index < 0 || Index >= Menu.ItemLinks.Count)
                Menu.ItemLinks.Add(Item).BeginGroup = BeginGroup;
            else
                Menu.ItemLinks.Insert(Index, Item).BeginGroup = BeginGroup;
            Item.Visibility = Visible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
    }

    public static class cErrorReporting
    {
        /// <summary>Opens a support e-mail about the error in the user's mail program.</summary>
        public static void EmailSupportTicket(string Area, string Text, string Category, int BuildYear)
        {
            System.Diagnostics.Process.Start("mailto:?subject=" + Uri.EscapeDataString(Area + " (" + Category + ", " + BuildYear + ")") + "&body=" + Uri.EscapeDataString(Text));
        }
    }

    public static class cSchedule
    {
        /// <summary>The year of the program's build.</summary>
        public static int BLD_YEAR { get { return File.GetLastWriteTime(typeof(cSchedule).Assembly.Location).Year; } }
    }

    /// <summary>A name the clinic calls otherwise: the option Caption_[name], else the name.</summary>
    public static class ReplaceNames
    {
        public static string TranslateString(string Text)
        {
            return SQL.Scalar("SELECT value FROM options WHERE name = {0}", CommandFlags.Parameters, "Caption_" + Text) as string ?? Text;
        }
    }

    /// <summary>A dashboard text's tag: [[Clinic]], [[User]], [[Date]]; another stays as it is.</summary>
    public static class ReplaceTagNames
    {
        public static string TranslateString(string Tag)
        {
            switch (Tag)
            {
                case "Clinic": return SQL.Str("SELECT name FROM clinic WHERE id = {0}", CommandFlags.Parameters, COLib.CO.ClinicID);
                case "User": return COLib.Staff.Current == null ? "" : COLib.Staff.Current.Str("name");
                case "Date": return DateTime.Today.ToLongDateString();
                default: return Tag;
            }
        }
    }

    public static class DictionaryExtensions
    {
        public static void SetValue<K, V>(this Dictionary<K, V> Values, K Key, V Value) { Values[Key] = Value; }
        /// <summary>The key's value; 0 when there is none.</summary>
        public static long GetValueL<K>(this Dictionary<K, long> Values, K Key) { long v; return Values.TryGetValue(Key, out v) ? v : 0; }
    }
}

namespace PSImages
{
    /// <summary>The logo images, 32 pixels: none (the program's image sets are not in the repository).</summary>
    public static class Logo_Images
    {
        public static Image ImgList32(int Index) { return null; }
    }
}

namespace InImages
{
    /// <summary>A stored picture (table image) by its id.</summary>
    public class cInImages
    {
        public byte[] PhotoData { get; private set; }
        public bool IsValid { get { return PhotoData != null && PhotoData.Length > 0; } }
        public void GetPhoto_ByID(long ID)
        {
            PhotoData = SQL.Scalar("SELECT data FROM image WHERE id = {0}", CommandFlags.Parameters, ID) as byte[];
        }
    }
}
