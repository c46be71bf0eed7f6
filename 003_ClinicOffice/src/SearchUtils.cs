/*
 * Builds a search dialog on a vertical grid. AddFields turns each column of a DataTable into an
 * editor row, chosen by the column's type, under one of two category rows, and the values the user
 * enters are read back as SQL conditions and as a readable sentence. WhereSQL and FriendlyDesc are
 * rebuilt on every read by walking the editor rows with GetAllEditorRows. The category rows exist
 * only after AddFields runs, and AddField, the Shown handler, the Favourites getter and the mouse
 * handler all dereference them, so AddFields must run first, and again after ClearFields.
 * Reference rows open selector dialogs, and the clinic filter is kept in the kwc row as bracketed
 * ids.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using CO_DB;

using ZenleVo;

namespace   ClinicOffice
    {
    public partial class frmSearch : XtraForm
        {
        public enum eRowType
            {
            String,
            Integer,
            Float,
            DateTime,
            Boolean,
            Reference
            }
        /// <summary>
        /// Parent rows for the two groups of search fields. AddFields creates them, ClearFields and
        /// MyDispose remove them from the grid and set them to null, and the favourites menu items
        /// move editor rows between them.
        /// </summary>
        private CategoryRow rowFavourites,
                            rowOthers;
        // All
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ri0;
        // Integer
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ri1;
        // Floating
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ri2;
        // Text & Reference
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri3;
        // Boolean
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ri4;
        // DateTime
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri5;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton btOK;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miFavsAdd;
        private System.Windows.Forms.ToolStripMenuItem miFavsRemove;
        private DraraTix.CaptionBar captionBar1;

        private string m_originalSQL;
        /// <summary>
        /// Built on each read from the editor rows then in the grid. After MyDispose has removed
        /// the category rows there are no editor rows left to read.
        /// </summary>
        public string WhereSQL       { get { return GenerateWhereSQL(); } }
        public string FriendlyDesc   { get { return GenerateFriendlyDesc(); } }
        private string m_baseTableName;
        public string OriginalSQL
            {
            get { return m_originalSQL; }
            // Setting this also retitles the form from BaseTableName, so set BaseTableName first
            // if the title should name the table. While it is still empty the title is just
            // "Search ".
            set { m_originalSQL = value;
                  this.Text = "Search " + BaseTableName ;
                }
            }
        public string BaseTableName
            {
            get { return m_baseTableName; }
            set { m_baseTableName = value; }
            }
        public frmSearch()
        {
            // Both strings start empty rather than null, so the getters return text even before a
            // caller sets them.
            m_baseTableName = "";
            m_originalSQL = "";
            InitializeComponent();

            // Set the row property editors
            ri0 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            // One repository item per editor kind is shared by every row AddField gives that kind,
            // so a setting or handler added to one of them applies to all those rows at once.
            ri1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ri2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ri3 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ri4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ri5 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();

            simpleButton1.Visible=false;
            }
         
        /// <summary>
        /// Runs on FormClosed and detaches both category rows and the data table from the grid.
        /// Each step checks or resets its own state, so a second run finds nothing to remove.
        /// </summary>
        private void MyDispose()
            {
            if (rowFavourites!=null) this.vGridControl1.Rows.Remove(rowFavourites);
            if (rowOthers!=null) this.vGridControl1.Rows.Remove(rowOthers);
            vGridControl1.DataSource=null;
            rowFavourites=null;
            rowOthers=null;
            }
        
        // Editor Key Press handers
                    
        private void IntegerEditKeyPress(object sender, KeyPressEventArgs e)
            {
            // Allow only digits, and min sign - in the first char pos
            TextEdit te;

            // The sender must be a TextEdit, or the cast throws. Handled is set to the opposite of
            // the helper's answer, so a key the helper rejects for the current text and caret
            // position is swallowed and never reaches the editor.
            te=(TextEdit)sender;

            ZenleVo.cStringUtils Utils=new ZenleVo.cStringUtils();
            e.Handled=! Utils.IsValidIntegerKeyPress(te.Text,te.SelectionStart,e.KeyChar);
            Utils=null;
            }
        private void FloatEditKeyPress(object sender, KeyPressEventArgs e)
            {
            // Allow valid floating point number
            TextEdit te;

            te=(TextEdit)sender;

            ZenleVo.cStringUtils   Utils=new ZenleVo.cStringUtils();
            // Same scheme as IntegerEditKeyPress, using the float check: a rejected key is marked
            // handled and never reaches the editor.
            e.Handled=! Utils.IsValidFloatKeyPress(te.Text,te.SelectionStart,e.KeyChar);
            Utils=null;
            }
        /// <summary>
        /// Sets the focused row to the start of a period, chosen by the editor button index: 0 is
        /// yesterday, 1 the Monday of last week, 2 the first of last month, and 3 the first of
        /// January this year. The focused row must be an EditorRow or the cast below throws. An
        /// index above 3 leaves the value unchanged, and GetRowSQL later turns the date into a
        /// field &gt;= condition.
        /// </summary>
        private void DateEditButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
            {
            EditorRow           row;
            RepositoryItemTextEdit ri;
            TextEdit   te;
            DateTime   dtValue;
            DateTime   today=DateTime.Now;
            int        iYear;
            int        iDays;
            int        iWeeks;
            string     sDate;
            string     sDay;
            string     sMonth;

            ri=((TextEdit)sender).Properties;
            te=(TextEdit)vGridControl1.ActiveEditor;
            row=(EditorRow)vGridControl1.FocusedRow;


            int        result=0;
            ZenleVo.cStringUtils   Utils=new ZenleVo.cStringUtils();

            iYear=today.Year;

            if (e.Button.Index==0) {
                // Yesterday
                iDays=1;
                dtValue=today.AddDays(-iDays);
                // Rebuilding the value from year, month and day drops the time of day, so the
                // stored value is midnight and the friendly text shows only the date.
                dtValue=new DateTime(dtValue.Year,dtValue.Month,dtValue.Day);
                row.Properties.Value=dtValue;
                }
            if (e.Button.Index==1) {
                // Last Week
                iWeeks=1;
                dtValue=today.AddDays(-iWeeks*7);
                // DayOfWeek counts Sunday as 0 and Monday as 1. A Thursday a week back gives diff
                // 3 and moves back to that week's Monday; a Sunday gives diff 6, its week's Monday.
                int diff = ((int)dtValue.DayOfWeek + 6) % 7;
                dtValue=dtValue.AddDays(-diff);
                dtValue=new DateTime(dtValue.Year,dtValue.Month,dtValue.Day);
                row.Properties.Value=dtValue;
                }
            if (e.Button.Index==2) {
                // Last Month
                dtValue=today.AddMonths(-1);
                // Day 1 of the month before. In January, AddMonths(-1) lands in December, so the
                // year rolls back as well.
                dtValue=new DateTime(dtValue.Year,dtValue.Month,1);
                row.Properties.Value=dtValue;
                }
            if (e.Button.Index==3) {
                // This year till today
                dtValue=new DateTime(iYear,1,1);
                row.Properties.Value=dtValue;
                }
            }
        private void RefEditButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
            {
            RepositoryItemTextEdit ri;
            TextEdit te;
            ri=((TextEdit)sender).Properties;
            te=(TextEdit)vGridControl1.ActiveEditor;
            ShowLookupSelector(vGridControl1.FocusedRow);   
            }
        /// <summary>
        /// Enter (char 13) opens the list selector and returns; any other key opens ShowPerSelector
        /// seeded with that key. The key is not marked handled, so it also reaches the editor.
        /// </summary>
        private void RefEditKeyPress(object sender, KeyPressEventArgs e)
            {
            if (e.KeyChar==(char)13)
                {
                // Dropdown the window
                    ShowLookupSelector(vGridControl1.FocusedRow);   

                    return;
                }
            ShowPerSelector(vGridControl1.FocusedRow,e.KeyChar);              
            }
        /// <summary>
        /// Builds the choices for the focused row and shows _SelectorForm at a starting index.
        /// Field names beginning "reflib" must have the form reflib-N with a number after the dash,
        /// or Split or int.Parse throws. per-gender uses cGlobals.Gender, and any other field opens
        /// the selector with null data at index 0.
        /// </summary>
        private void ShowLookupSelector(BaseRow row)
            {
            string[] SourceData;
            ReflibCacheRow rfr;
            ReflibCache rfCache;
            ReflibCacheRowColumn rfrC=null;
            int index;

            if (! (row is EditorRow)) return;

            // Get the value from the current record
                    

            if ((row.Properties.FieldName).StartsWith("reflib"))
            {
            rfCache=new ReflibCache();
            rfr=new ReflibCacheRow();
            String[] Gens=row.Properties.FieldName.Split('-');
            int      g=int.Parse(Gens[1]);

                index=0;
                // Scans the cache for the entry whose code is this year times 100 plus N, so
                // reflib-7 looks for year*100+7. index counts the entries passed before the match.
                // With no match, index ends at the cache count and rfr stays on the last entry
                // seen, or on the fresh row made above if the cache is empty.
                foreach (var reflibCacheRow in rfCache) {
                    rfr = (ReflibCacheRow)reflibCacheRow;
                    if (rfr.reflib_generic_code.Value==(DateTime.Now.Year*100)+g) break;
                    index++;
                }
            rfrC=new ReflibCacheRowColumn();

            SourceData=new String[rfr.Length];

            int i=0;
            // Copies each column's reflib value of the chosen entry into the choice list in
            // enumeration order. After the loop, rfrC holds the last column visited.
            foreach(var rowCol in rfr){
                rfrC = (ReflibCacheRowColumn) rowCol;
                SourceData[i]= (string) (rfrC.reflib.Value);
                i++;
                }

            }
            else
            {
            switch (row.Properties.FieldName)
                {
                // Patient Gender , Doctor Gender & Theatre Type
                case   "per-gender"       : SourceData=cGlobals.Gender;
                                        // A value that is not a boxed int starts the selector at
                                        // the first entry.
                                        index=(row.Properties.Value is int) ? (int)row.Properties.Value : 0;
                                        break;

                default: SourceData=null;
                        index=0;
                        break;
                }
            }
            _SelectorForm        SelForm=new _SelectorForm(SourceData,index);

            if (SelForm.ShowDialog()==DialogResult.OK)
                {
                // On OK, per-gender stores the selected index as the value, so a gender row set to
                // entry 1 later gives per-gender = '1'. Other rows store the selected description.
                // For reflib rows the selected text is also written to rfrC, the column left over
                // from the fill loop; for every other row rfrC is still null.
                switch (row.Properties.FieldName)
                    {
                    // Patient Gender & Doctor Gender
                    case   "per-gender":
                                        row.Properties.Value=SelForm.SelectedIndex;
                                        break;

                    default: if (rfrC!=null) rfrC.reflib.Value=SelForm.SelectedText;
                            row.Properties.Value=SelForm.SelectedDesc;
                            break;
                    }
                }
            // The selection has already been read by this point, so disposing the dialog here
            // loses nothing, whatever the result was.
            SelForm.Dispose();            
            }
        private void ShowPerSelector(BaseRow row, char InitialKey)
            {
            // Get the value from the current record
            // if ANY presentaion is associated to the field,
            //  that will be loaded and shown...
            if (! (row is EditorRow)) return;

            // The tag is read as text, so a tag that is not a string makes the cast below throw.
            EditorRow rw=(EditorRow)row;
            String  TagCode;
            int     LUp_Type;

            TagCode=(string)rw.Tag;
            int     Parseint=0;
            // A 2-character tag is read as the lookup type, and becomes 0 if it is not numeric. A
            // 5-character tag uses characters 3 to 5, so "ab012" gives 12, and shows nothing if
            // they are not numeric. Any other length shows nothing, including the 11-character tag AddField gives
            // caption-only rows. A null tag throws.
            switch (TagCode.Length)
                {
                case   2 : if (Int32.TryParse(TagCode, out Parseint)) {
                                LUp_Type=Parseint;
                            }
                            else
                            {
                            LUp_Type=0;
                            }
                           break;

                case 5 :   if (!Int32.TryParse(TagCode.Substring(2,3), out LUp_Type)) return;
                           break;
                default:  return;
                }
            // The selector gets the typed key and the lookup type. On OK its ResultID replaces the
            // row value; on cancel the value stays as it was.
            var selectorForm=new _SelectorForm(InitialKey,LUp_Type);
            if (selectorForm.ShowDialog()==DialogResult.OK)
                {
                rw.Properties.Value=selectorForm.ResultID;
                }
            selectorForm.Dispose();
            }

        /// <summary>
        /// Shows the given name in the caption bar and uses it to start the grid heading, so
        /// "Patient" reads "Patient records where".
        /// </summary>
        public void SetCaption(string Value)
            {
            Label        label;
            SimpleButton sb;

            captionBar1.SubCaptionText = Value;

            label1.Text = Value + " records where"; 
            }

        private void frmSearch_FormClosed(object sender, FormClosedEventArgs e)
            {
            MyDispose();
            }

        /// <summary>
        /// Focuses the All active fields group and enables OK only when that group holds at least
        /// one row. rowOthers must exist here, so AddFields has to run before the form is shown.
        /// The context menu handler is attached on each Shown event.
        /// </summary>
        private void frmSearch_Shown(object sender, EventArgs e)
            {
            vGridControl1.Focus();
            vGridControl1.FocusedRow=rowOthers;
            btOK.Enabled=(rowOthers.ChildRows.Count>0);
            contextMenuStrip1.Opened+=contextMenuStrip1_Opened;
            }

        /// <summary>
        /// Removes the data table, both category rows and the stored SQL and table name, leaving
        /// the grid empty. AddField and showing the form both need AddFields to run again after
        /// this.
        /// </summary>
        public void ClearFields()
            {
            vGridControl1.DataSource=null;
            m_originalSQL="";
            m_baseTableName="";

            if (rowFavourites!=null) {
                vGridControl1.Rows.Remove(rowFavourites);
                rowFavourites=null;
                }
            if (rowOthers!=null) {
                vGridControl1.Rows.Remove(rowOthers);
                rowOthers=null;
                }
            }

        /// <summary>
        /// Nulls the value of every editor row in both groups, so GetRowSQL and
        /// GenerateFriendlyDesc skip them all. Only rowFavourites is checked because AddFields
        /// always creates both groups together.
        /// </summary>
        public void ClearFieldValues()
            {
            List<EditorRow>  editorRows;

            if (rowFavourites!=null) {
                GetAllEditorRows getRows=new GetAllEditorRows();
                vGridControl1.RowsIterator.DoOperation(getRows);
                editorRows=getRows.Rows;
                foreach (EditorRow er1 in editorRows) {
                     er1.Properties.Value=null;
                    }
                }
            }

        /// <summary>
        /// A name that matches no row is ignored.
        /// </summary>
        public void SetFieldValue(string FieldName, object Value)
            {
            EditorRow row=FindRow(FieldName);

            if (row!=null) row.Properties.Value = Value;
            }

        /// <summary>
        /// Walks the whole grid on each call and returns the first editor row whose field name
        /// matches, ignoring case by upper-casing both sides, so "kwc" matches a row named "KWC". A
        /// null FieldName throws.
        /// </summary>
        public EditorRow FindRow(string FieldName)
            {
            List<EditorRow>  editorRows;

            GetAllEditorRows getRows=new GetAllEditorRows();
            vGridControl1.RowsIterator.DoOperation(getRows);
            editorRows=getRows.Rows;
            foreach (EditorRow er1 in editorRows) {
                string sField=er1.Properties.FieldName.ToUpper();

                if (sField.Equals(FieldName.ToUpper())) return er1;
                }
            return null;
            }

        public void SetFieldVisible(string FieldName, bool Visible)
            {
            EditorRow row=FindRow(FieldName);
            if (row!=null) row.Visible=Visible;
            }

        /// <summary>
        /// Adds a row without a field name: the caption doubles as the field name, and the row gets
        /// the end-of-list tag.
        /// </summary>
        public EditorRow AddField(string Caption, Type DataType, bool Favourite)
            {
            return AddField(Caption,null,DataType,Favourite);
            }
        
        /// <summary>
        /// Picks the shared editor by type code. Boolean gets the check edit, the eight integer
        /// types get ri1, Single and Double get ri2, DateTime gets the date button edit, and Object
        /// gets the reference button edit. Anything else, such as String, Decimal or Char, gets the
        /// plain text edit ri0, and a null type counts as String. The new row joins Favourites or
        /// the other group, which must already exist.
        /// </summary>
        public EditorRow AddField(string Caption, string FieldName, Type DataType, bool Favourite)
            {
            EditorRow row;
            RepositoryItem ri;

            if (DataType==null) DataType=typeof(String);
            
            switch (Type.GetTypeCode(DataType))
            {
            case TypeCode.Boolean  :  row=new EditorRow();
                                      ri=ri4;
                                      break;
            case TypeCode.SByte    :
            case TypeCode.Int16    :
            case TypeCode.Int32    :
            case TypeCode.Int64    :
            case TypeCode.Byte     :
            case TypeCode.UInt16   :
            case TypeCode.UInt32   :
            case TypeCode.UInt64   :  row=new EditorRow();
                                      ri=ri1;
                                      break;
            case TypeCode.Single   :
            case TypeCode.Double   :  row=new EditorRow();
                                      ri=ri2;
                                      break;
            case TypeCode.DateTime :  row=new EditorRow();
                                      ri=ri5;
                                      break;
            case TypeCode.Object   :  row=new EditorRow();
                                      ri=ri3;
                                      break;
            default                :  row=new EditorRow();
                                      ri=ri0;
                                      break;
            }

            if (FieldName==null || FieldName.Equals(""))
            {
            row.Properties.FieldName=Caption;
            row.Properties.Caption=Caption;
            row.Properties.ToolTip="Search on field " + Caption;
            row.Tag = "ZZZZZZZZZZZ"; // this makes the row appear at the end after sort
            }
            else
            {
            row.Properties.FieldName = FieldName;
            row.Properties.Caption=Caption;
            row.Properties.ToolTip="Search on field " + row.Properties.FieldName;
            // The caption becomes the tag that ShowPerSelector measures, so a caption of 2 or 5
            // characters is read there as a lookup code; for example, "ab" is read as type 0.
            row.Tag = Caption;
            }
            row.Properties.RowEdit=ri;
            row.Visible=true;

            if (Favourite) {
                rowFavourites.ChildRows.Add(row);
                }
            else {
                rowOthers.ChildRows.Add(row);
                }
            return row;
            }
        /// <summary>
        /// Every column passes, so AddFields makes a row for each column of the table.
        /// </summary>
        private bool CanShowField(DataColumn col)
            {
            return true;
            }
                
        
        public void AddFields(DataTable tbl, string Favourites)
            {
            AddFields(tbl, Favourites, null);
            }

        /// <summary>
        /// Rebuilds the grid from scratch for the table: it makes new category rows and one row per
        /// column, then adds the groups. Favourites and HiddenFields are lists of upper-case column
        /// names, each wrapped in double quotes, in the same form the Favourites getter returns. A
        /// column named Age is a favourite when Favourites contains AGE in quotes. Favourites must
        /// not be null, but HiddenFields may be.
        /// </summary>
        public void AddFields(DataTable tbl, string Favourites, string HiddenFields)
            {
            EditorRow    row;
            cStringUtils Utils=new cStringUtils();

            vGridControl1.Rows.Clear();
            vGridControl1.DataSource=null;
            

            rowFavourites=new CategoryRow("Favourites");
            rowOthers=new CategoryRow("All active fields");
            // These tags place Favourites before the other group, and both before any row tagged
            // ZZZZZZZZZZZ, when rows are compared with CompareRows.
            rowFavourites.Properties.FieldName = "-1" ;
            rowOthers.Properties.FieldName     = "-2" ;
            rowFavourites.Tag = "AAAAAAA";
            rowOthers.Tag     = "BBBBBBB";

            if (HiddenFields==null) HiddenFields="";

            vGridControl1.LayoutChanged();
            vGridControl1.DataSource=tbl;

            // These handlers are attached on every call to AddFields; ri1 and ri5 get no handler
            // here.
            ri0.EditValueChanged+=vGridControl1_HiddenEditor;
            ri2.EditValueChanged+=vGridControl1_HiddenEditor;
            ri3.EditValueChanged+=vGridControl1_HiddenEditor;
            ri4.EditValueChanged+=vGridControl1_HiddenEditor;

            foreach (DataColumn col in tbl.Columns) {
                if (CanShowField(col)) {
                    row=AddField(col.Caption,col.ColumnName,col.DataType,(Favourites.IndexOf("\"" + col.ColumnName.ToUpper() + "\"")>=0));
                    if (HiddenFields.IndexOf("\"" + col.ColumnName.ToUpper() + "\"")>=0) row.Visible=false;
                    }
                }
            vGridControl1.Rows.Add(rowFavourites);

            vGridControl1.Rows.Add(rowOthers);
            vGridControl1.LayoutChanged();
            SortFields();
            }
        
        /// <summary>
        /// Orders rows by their tags, ignoring case. The tags are strings, as set by AddField and
        /// AddFields.
        /// </summary>
        private int CompareRows(BaseRow r1, BaseRow r2)
            {
            int result;
            result=StringComparer.OrdinalIgnoreCase.Compare(r1.Tag,r2.Tag);
            return result;
            }

        private void SortFields(){}

        /// <summary>
        /// Lists each favourite's field name upper-cased in double quotes, one per line, so rows
        /// Age and City give "AGE" and "CITY", each followed by a newline. That text can be passed
        /// back to AddFields. Before AddFields runs, rowFavourites is null and this getter throws.
        /// </summary>
        public string Favourites
            {
            get {
                string st;

                EditorRow[] editors=new EditorRow[rowFavourites.ChildRows.Count];
                rowFavourites.ChildRows.CopyTo(editors,0);
                st="";
                foreach (EditorRow row in editors)
                    st+="\"" + row.Properties.FieldName.ToUpper() + "\"" + "\n";

                return st;
                }
            }
        /// <summary>
        /// Joins the condition of every filled editor row with AND, in the order the grid iterator
        /// visits them, without a WHERE keyword. Two filled rows give A = 'x' AND B &gt;= 'date',
        /// and no filled rows give an empty string.
        /// </summary>
        private string GenerateWhereSQL()
            {
            string   Where1;
            List<EditorRow>  editorRows;

            Where1="";
            GetAllEditorRows getRows=new GetAllEditorRows();
            vGridControl1.RowsIterator.DoOperation(getRows);
            editorRows=getRows.Rows;
            foreach (EditorRow er1 in editorRows) {
                string sRow=GetRowSQL(er1);
                if (sRow.Equals("")) continue;
                if (!Where1.Equals("")) Where1+=" AND ";
                Where1+=sRow;
                }

            return Where1;
            }

        /// <summary>
        /// FindRow returns null for an unknown name, which fails the is test, so the result is an
        /// empty string.
        /// </summary>
        public string GetWhereSQLForField(string FieldName)
            {
            EditorRow row;

            row=FindRow(FieldName);

            if ((row is EditorRow))
                return GetRowSQL(row);

            return "";
            }

        /// <summary>
        /// Reads the kwc row's value as bracketed ids: "[3][17]" splits on the brackets into 3 and
        /// 17. Parts that are not numbers are skipped, and a missing row or a null value gives an
        /// empty list.
        /// </summary>
        public List<long> GetSelClinics()
            {
            List<long> tmp=new List<long>();
            EditorRow  er;
            er=FindRow("kwc");
            if (er!=null) {
                String tst=Convert.ToString(er.Properties.Value);
                foreach (string part in tst.Split(new char[] {'[',']'}, StringSplitOptions.RemoveEmptyEntries))
                    {
                    long id;
                    if (Int64.TryParse(part, out id))
                        tmp.Add(id);
                    }
                }
            return tmp;
            }
        public void SetSelClinics(long id)
            {
                List<long> tmp=new List<long>();
                tmp.Add(id);
                SetSelClinics(tmp);
            }
        /// <summary>
        /// Writes the ids in the bracket form that GetSelClinics reads. An empty list stores an
        /// empty string, which GetRowSQL skips, and when there is no kwc row nothing is stored.
        /// </summary>
        public void SetSelClinics(List<long> ids)
            {
            EditorRow  er;
            String     val="";
            er=FindRow("kwc");
            if (er!=null) {
                foreach (long id in ids)
                    {
                    val=val + "[" + id + "]";
                    }
                er.Properties.Value=val;
                }
            }
        
        private string GetRowSQL(EditorRow row)
            {
            object value=row.Properties.Value;

            // Null, DBNull and values that print as empty add no condition, which is how cleared
            // rows drop out of WhereSQL.
            if (value==null || value==DBNull.Value || value.ToString().Equals("")) return "";

            // A date, as the period buttons set it, is the start of a period: field >= '2026-01-01'.
            if (value is DateTime) return row.Properties.FieldName + " >= '" + ((DateTime)value).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture) + "'";

            // Every other value is compared as quoted text with single quotes doubled, so O'Neil
            // becomes field = 'O''Neil'.
            return row.Properties.FieldName + " = '" + value.ToString().Replace("'","''") + "'";
            }

        /// <summary>
        /// Puts "where " before the first described row and joins later ones with " and ", giving
        /// text such as where Age = "40" and Name = "Smith". Rows that are null or print as empty
        /// are skipped, and if none are filled the result is an empty string.
        /// </summary>
        private string GenerateFriendlyDesc()
            {
            string sRes;
            List<EditorRow>  editorRows;

            sRes="";

            GetAllEditorRows getRows=new GetAllEditorRows();
            vGridControl1.RowsIterator.DoOperation(getRows);
            editorRows=getRows.Rows;
            foreach (EditorRow er1 in editorRows) {
                if (er1.Properties.Value!=null && !er1.Properties.Value.ToString().Equals("")) {
                    if (!sRes.Equals("")) {
                        sRes+=" and ";
                        }
                    else
                    sRes="where ";
                    sRes+=GetFriendlyRowDesc(er1);
                    }
                }
            
            return sRes;
            }

        private string GetFriendlyRowDesc(EditorRow row)
            {
            string sRes="";
            string sVal="";
            string Caption="";

            Caption=row.Properties.Caption;
            sVal=row.Properties.Value.ToString();

            // A check-edit row whose value prints as "1" reads "is Caption", a date row
            // Caption from "date". Other rows read Caption = "value".
            if (sVal.Equals("1") && (row.Properties.RowEdit is RepositoryItemCheckEdit))
                sRes="is " + Caption;
            else if (row.Properties.Value is DateTime)
                sRes=Caption + " from \"" + ((DateTime)row.Properties.Value).ToShortDateString() + "\"";
            else
                sRes=Caption + " = " + "\"" + sVal + "\"";

            return sRes;
            }

        private void vGridControl1_Layout(object sender, LayoutEventArgs e)
        {
            
        }

        private void vGridControl1_HiddenEditor(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DialogResult is set first so the caller of ShowDialog sees OK after Close.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
            {
            DialogResult=DialogResult.OK;
            Close();
            }

        /// <summary>
        /// Before AddFields there are no groups and this does nothing. Otherwise it empties every
        /// value and collapses the Favourites group.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
            {
            if (rowFavourites!=null)
                {
                ClearFieldValues();
                rowFavourites.Expanded=false;
                }
            }

        /// <summary>
        /// Enter anywhere in the grid acts as the OK button.
        /// </summary>
        private void vGridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode==Keys.Enter)
                btOK.PerformClick();
        }

        /// <summary>
        /// Moves the focused editor row from All active fields to Favourites. A category row, or a
        /// row that is already a favourite, stays where it is.
        /// </summary>
        private void miFavsAdd_Click(object sender, EventArgs e)
            {
            BaseRow row=vGridControl1.FocusedRow;

            if (rowFavourites!=null && row is EditorRow && row.ParentRow==rowOthers)
                {
                rowOthers.ChildRows.Remove(row);
                rowFavourites.ChildRows.Add(row);
                }
            }

        /// <summary>
        /// The reverse move: only a row currently under Favourites goes back to the other group.
        /// </summary>
        private void miFavsRemove_Click(object sender, EventArgs e)
            {
            BaseRow row=vGridControl1.FocusedRow;

            if (rowOthers!=null && row is EditorRow && row.ParentRow==rowFavourites)
                {
                rowFavourites.ChildRows.Remove(row);
                rowOthers.ChildRows.Add(row);
                }
            }

        /// <summary>
        /// Both items start disabled, so on a category row neither applies. On an editor row
        /// exactly one is enabled: the move away from its current group.
        /// </summary>
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
            {
            miFavsAdd.Enabled=false;
            miFavsRemove.Enabled=false;

            BaseRow row=vGridControl1.FocusedRow;
            if (row is EditorRow) {
                miFavsAdd.Enabled=(row.ParentRow==rowOthers);
                miFavsRemove.Enabled=(row.ParentRow==rowFavourites);
                }
            }

        /// <summary>
        /// When no editor is open, a mouse press focuses record 1. Either way, OK is re-enabled
        /// only while All active fields holds rows, and rowOthers must exist.
        /// </summary>
        private void vGridControl1_MouseDown(object sender, MouseEventArgs e)
        {
            if (vGridControl1.ActiveEditor!=null) {
                }
            else
                {
                vGridControl1.FocusedRecord=1;
                }
            btOK.Enabled=(rowOthers.ChildRows.Count>0);
        }

        private void vGridControl1_InvalidValueException(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
        }
        }

    /// <summary>
    /// Row operation that gathers editor rows as the grid iterator visits them, skipping category
    /// rows. Each walk uses a new instance because the list only grows.
    /// </summary>
    public class GetAllEditorRows : DevExpress.XtraVerticalGrid.Rows.RowOperation
    {
        private List<EditorRow> m_rows;
        public List<EditorRow> Rows
            {
            get { return m_rows;}
            set { m_rows=value;}
            }
        public GetAllEditorRows()
            {
            m_rows = new List<EditorRow>();
            }
        public override void Execute(BaseRow row)
            {
            if (!(row is CategoryRow))
                if (row is EditorRow) {
                    m_rows.Add((EditorRow)row);
                    }
            }
    }
}
