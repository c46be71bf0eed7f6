using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.ViewInfo;

namespace ClinicOffice
{
    public partial class frmSearch : global::DevExpress.XtraEditors.XtraForm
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

        private CategoryRow rowFavourites;

        private CategoryRow rowOthers;

        private string m_whereText;

        private string m_descText;

        private RepositoryItemTextEdit ri0;

        private RepositoryItemTextEdit ri1;

        private RepositoryItemTextEdit ri2;

        private RepositoryItemButtonEdit ri3;

        private RepositoryItemCheckEdit ri4;

        private RepositoryItemButtonEdit ri5;

        private bool m_isDisposing;

        private System.ComponentModel.IContainer components = null;

        private VGridControl vGridControl1;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Panel panel2;

        private LabelControl label1;

        private SimpleButton btOK;

        private SimpleButton btCancel;

        private SimpleButton simpleButton1;

        private ContextMenuStrip contextMenuStrip1;

        private ToolStripMenuItem miFavsAdd;

        private ToolStripMenuItem miFavsRemove;

        private DraraTix.CaptionBar captionBar1;

        public string WhereSQL
        {
            get
            {
                string result = null;
                try
                {
                    return GenerateWhereSQL();
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to generate Where SQL because of the following error:" + Environment.NewLine + Environment.NewLine + ex.Message, GlobalSettings.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return result;
                }
            }
        }

        public string FriendlyDesc
        {
            get
            {
                string result = null;
                try
                {
                    return GenerateFriendlyDesc();
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Unable to generate friendly description because of the following error:" + Environment.NewLine + Environment.NewLine + ex.Message, GlobalSettings.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return result;
                }
            }
        }

        public string OriginalSQL
        {
            get;

            set;
        }

        public string BaseTableName
        {
            get;

            set;
        }

        public frmSearch()
        {
            InitializeComponent();
            ri0 = new RepositoryItemTextEdit();
            ri1 = new RepositoryItemTextEdit();
            ri1.KeyPress += IntegerEditKeyPress;
            ri2 = new RepositoryItemTextEdit();
            ri2.KeyPress += FloatEditKeyPress;
            ri3 = new RepositoryItemButtonEdit();
            ri3.Buttons[0].Kind = ButtonPredefines.Delete;
            ri3.Buttons[0].Tag = "CLEAR";
            ri3.ButtonClick += DateEditButtonClick;
            ri4 = new RepositoryItemCheckEdit();
            ri5 = new RepositoryItemButtonEdit();
            ri5.Buttons.Insert(0, new EditorButton(ButtonPredefines.Delete));
            ri5.Buttons[0].Tag = "CLEAR";
            ri5.ButtonClick += RefEditButtonClick;
            ri5.KeyPress += RefEditKeyPress;
            vGridControl1.RepositoryItems.AddRange(new RepositoryItem[] { ri0, ri1, ri2, ri3, ri4, ri5 });
        }

        private void MyDispose()
        {
            if (!m_isDisposing)
            {
                m_isDisposing = true;
                foreach (string favourite in Favourites.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    AuditGlobal.AuditSearchValue(BaseTableName, favourite);
                }

                vGridControl1.Dispose();
            }
        }

        private void IntegerEditKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void FloatEditKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        private void DateEditButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Tag is string)
            {
                string text = (string)e.Button.Tag;
                if (text == "CLEAR")
                {
                    vGridControl1.FocusedRow.Properties.Value = null;
                    vGridControl1.HideEditor();
                }
            }
        }

        private void RefEditButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonEdit buttonEdit = sender as ButtonEdit;
            if (buttonEdit != null)
            {
                string text = e.Button.Tag as string;
                if (text == "CLEAR")
                {
                    vGridControl1.FocusedRow.Properties.Value = null;
                    vGridControl1.HideEditor();
                }
                else
                {
                    ShowLookupSelector(vGridControl1.FocusedRow);
                }
            }
        }

        private void RefEditKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter drops the list down; any other key opens the person selector started with that key.
            if (e.KeyChar != (char)13)
            {
                ShowPerSelector(vGridControl1.FocusedRow, e.KeyChar);
                return;
            }
            ShowLookupSelector(vGridControl1.FocusedRow);
        }

        private void ShowLookupSelector(BaseRow row)
        {
            try
            {
                if (row is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)row;
                    if (editorRow.Properties.RowEdit != null && editorRow.Properties.RowEdit is RepositoryItemButtonEdit)
                    {
                        RepositoryItemButtonEdit repositoryItemButtonEdit = (RepositoryItemButtonEdit)editorRow.Properties.RowEdit;
                        if (repositoryItemButtonEdit.Buttons[repositoryItemButtonEdit.Buttons.Count - 1].Tag is DataFilters)
                        {
                            DataFilters df = (DataFilters)repositoryItemButtonEdit.Buttons[repositoryItemButtonEdit.Buttons.Count - 1].Tag;
                            vGridControl1.ShowEditor();
                            long? num = LookupServicesOld.DataFilterSelectId(df, (long?)editorRow.Properties.Value, AllowButtons: true);
                            if (num != (long?)editorRow.Properties.Value)
                            {
                                editorRow.Properties.Value = num;
                            }

                            vGridControl1.HideEditor();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Unabled to show field selector." + Environment.NewLine + Environment.NewLine + ex.Message, GlobalSettings.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void ShowPerSelector(BaseRow row, char InitialKey)
        {
            try
            {
                if (row is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)row;
                    DataFilters df = null;
                    long? PersonIdInit = null;
                    if (editorRow.Properties.RowEdit != null && editorRow.Properties.RowEdit is RepositoryItemButtonEdit)
                    {
                        RepositoryItemButtonEdit repositoryItemButtonEdit = (RepositoryItemButtonEdit)editorRow.Properties.RowEdit;
                        if (repositoryItemButtonEdit.Buttons[repositoryItemButtonEdit.Buttons.Count - 1].Tag is DataFilters)
                        {
                            df = (DataFilters)repositoryItemButtonEdit.Buttons[repositoryItemButtonEdit.Buttons.Count - 1].Tag;
                        }

                        if (editorRow.Properties.Value is long)
                        {
                            PersonIdInit = (long)editorRow.Properties.Value;
                        }

                        vGridControl1.ShowEditor();
                        PersonIdInit = LookupServicesOld.PersonFilterSelectIdWith(InitialKey, df, PersonIdInit, AllowButtons: true);
                        if (PersonIdInit != (long?)editorRow.Properties.Value)
                        {
                            editorRow.Properties.Value = PersonIdInit;
                        }

                        vGridControl1.HideEditor();
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Unabled to show field selector." + Environment.NewLine + Environment.NewLine + ex.Message, GlobalSettings.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void SetCaption(string Value)
        {
            captionBar1.Caption = Value;
            Text = PSFuncs.DerivedExecutableName + " - " + Value;
        }

        private void frmSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            MyDispose();
        }

        private void frmSearch_Shown(object sender, EventArgs e)
        {
            vGridControl1.Select();
        }

        public void ClearFields()
        {
            rowFavourites.ChildRows.Clear();
            rowOthers.ChildRows.Clear();
        }

        public void ClearFieldValues()
        {
            vGridControl1.HideEditor();
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    ((EditorRow)childRow).Properties.Value = null;
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    ((EditorRow)childRow2).Properties.Value = null;
                }
            }
        }

        public void SetFieldValue(string FieldName, object Value)
        {
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    if (editorRow.Properties.FieldName == FieldName)
                    {
                        editorRow.Properties.Value = Value;
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    if (editorRow2.Properties.FieldName == FieldName)
                    {
                        editorRow2.Properties.Value = Value;
                    }
                }
            }
        }

        public EditorRow FindRow(string FieldName)
        {
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    if (editorRow.Properties.FieldName == FieldName)
                    {
                        return editorRow;
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    if (editorRow2.Properties.FieldName == FieldName)
                    {
                        return editorRow2;
                    }
                }
            }

            return null;
        }

        public void SetFieldVisible(string FieldName, bool Visible)
        {
            EditorRow editorRow = FindRow(FieldName);
            if (editorRow != null)
            {
                editorRow.Visible = Visible;
            }
        }

        public EditorRow AddField(string Caption, Type DataType, bool Favourite)
        {
            return AddField(Caption, Caption, DataType, Favourite);
        }

        public EditorRow AddField(string Caption, string FieldName, Type DataType, bool Favourite)
        {
            EditorRow editorRow = new EditorRow();
            editorRow.Appearance.Options.UseTextOptions = true;
            editorRow.Properties.Caption = Caption;
            editorRow.Properties.FieldName = FieldName;
            editorRow.Properties.RowEdit = ri0;
            if (DataType == typeof(string))
            {
                editorRow.Properties.RowEdit = ri0;
            }
            else if (DataType == typeof(int) || DataType == typeof(uint) || DataType == typeof(short) || DataType == typeof(ushort) || DataType == typeof(long) || DataType == typeof(ulong) || DataType == typeof(byte))
            {
                editorRow.Properties.RowEdit = ri1;
            }
            else if (DataType == typeof(float) || DataType == typeof(double) || DataType == typeof(decimal))
            {
                editorRow.Properties.RowEdit = ri2;
            }
            else if (DataType == typeof(DateTime))
            {
                editorRow.Properties.RowEdit = ri3;
            }
            else if (DataType == typeof(bool))
            {
                editorRow.Properties.RowEdit = ri4;
            }
            else
            {
                if (DataType != typeof(eRowType))
                {
                    return null;
                }

                editorRow.Properties.RowEdit = ri5;
            }

            if (Favourite)
            {
                rowFavourites.ChildRows.Add(editorRow);
            }
            else
            {
                rowOthers.ChildRows.Add(editorRow);
            }

            return editorRow;
        }

        private bool CanShowField(DataColumn col)
        {
            bool result = !((string)col.ExtendedProperties["ShowInEnquiry"] == "n");
            bool isEnumeration = (bool)col.ExtendedProperties["IsEnumeration"];
            bool hideEnumeration = false;
            if (isEnumeration)
            {
                hideEnumeration = true;
                object obj = col.ExtendedProperties["Prefix"];
                if (obj != null && obj is string && ((string)obj).ToLower() == "do")
                {
                    hideEnumeration = false;
                }
            }

            bool hideReference = (bool)col.ExtendedProperties["IsReference"] && ((bool)col.ExtendedProperties["OnlyShowPersonColumnsInSearch"])
                    && result;
            if (!(hideEnumeration || hideReference || !result || col.DataType == typeof(byte[])))
            {
                return col.DataType != typeof(byte[]);
            }

            return false;
        }

        public void AddFields(DataTable tbl, string Favourites)
        {
            AddFields(tbl, Favourites, "");
        }

        public void AddFields(DataTable tbl, string Favourites, string HiddenFields)
        {
            Favourites = Favourites.Trim().ToLower();
            HiddenFields = HiddenFields.Trim().ToLower();
            string[] array = Favourites.Split(',');
            string[] array2 = HiddenFields.Split(',');
            foreach (DataColumn column in tbl.Columns)
            {
                if (!CanShowField(column))
                {
                    continue;
                }

                bool flag = false;
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i] == column.ColumnName.ToLower())
                    {
                        flag = true;
                        break;
                    }
                }

                EditorRow editorRow = AddField((string)column.ExtendedProperties["Caption"], (string)column.ExtendedProperties["Caption"], column.DataType, flag);
                if (editorRow == null)
                {
                    continue;
                }

                editorRow.Properties.FieldName = column.ColumnName;
                editorRow.Appearance.Options.UseTextOptions = true;
                editorRow.Properties.Caption = (string)column.ExtendedProperties["Caption"];
                editorRow.Tag = column;
                if (PSFuncs.MatchTextUniformString((string)column.ExtendedProperties["AllowUserToEdit"], "n"))
                {
                    editorRow.Properties.ReadOnly = true;
                }

                for (int j = 0; j < array2.Length; j++)
                {
                    if (array2[j] == column.ColumnName.ToLower())
                    {
                        editorRow.Visible = false;
                        break;
                    }
                }
            }

            SortFields();
        }

        private int CompareRows(BaseRow r1, BaseRow r2)
        {
            return r1.Properties.Caption.CompareTo(r2.Properties.Caption);
        }

        private void SortFields()
        {
            rowFavourites.ChildRows.Sort(CompareRows);
            rowOthers.ChildRows.Sort(CompareRows);
        }

        public string Favourites
        {
            get
            {
                string text = "";
                foreach (BaseRow childRow in rowFavourites.ChildRows)
                {
                    if (childRow is EditorRow)
                    {
                        EditorRow editorRow = (EditorRow)childRow;
                        string fieldName = editorRow.Properties.FieldName;
                        if (text != "")
                        {
                            text += ",";
                        }

                        text += fieldName;
                    }
                }

                return text;
            }
        }

        private string GenerateWhereSQL()
        {
            string text = "";
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    string rowSQL = GetRowSQL(editorRow);
                    if (!(rowSQL == ""))
                    {
                        if (text != "")
                        {
                            text += " and ";
                        }

                        text = text + "(" + rowSQL + ")";
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    string rowSQL2 = GetRowSQL(editorRow2);
                    if (!(rowSQL2 == ""))
                    {
                        if (text != "")
                        {
                            text += " and ";
                        }

                        text = text + "(" + rowSQL2 + ")";
                    }
                }
            }

            return text;
        }

        public string GetWhereSQLForField(string FieldName)
        {
            string result = "";
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    if (editorRow.Properties.FieldName == FieldName)
                    {
                        return GetRowSQL(editorRow);
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    if (editorRow2.Properties.FieldName == FieldName)
                    {
                        return GetRowSQL(editorRow2);
                    }
                }
            }

            return result;
        }

        public List<long> GetSelClinics()
        {
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    if (editorRow.Properties.FieldName == "F_CLINIC")
                    {
                        if (editorRow.Properties.Value is List<long>)
                        {
                            return (List<long>)editorRow.Properties.Value;
                        }

                        if (editorRow.Properties.Value is long)
                        {
                            return new List<long>() { (long)editorRow.Properties.Value };
                        }

                        return new List<long>();
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    if (editorRow2.Properties.FieldName == "F_CLINIC")
                    {
                        if (editorRow2.Properties.Value is List<long>)
                        {
                            return (List<long>)editorRow2.Properties.Value;
                        }

                        if (editorRow2.Properties.Value is long)
                        {
                            return new List<long>() { (long)editorRow2.Properties.Value };
                        }

                        return new List<long>();
                    }
                }
            }

            return new List<long>();
        }

        public void SetSelClinics(long id)
        {
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    if (editorRow.Properties.FieldName == "F_CLINIC")
                    {
                        editorRow.Properties.Value = id;
                        return;
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    if (editorRow2.Properties.FieldName == "F_CLINIC")
                    {
                        editorRow2.Properties.Value = id;
                        break;
                    }
                }
            }
        }

        public void SetSelClinics(List<long> ids)
        {
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    if (editorRow.Properties.FieldName == "F_CLINIC")
                    {
                        editorRow.Properties.Value = ids;
                        return;
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    if (editorRow2.Properties.FieldName == "F_CLINIC")
                    {
                        editorRow2.Properties.Value = ids;
                        break;
                    }
                }
            }
        }

        private string GetRowSQL(EditorRow row)
        {
            string text = row.Properties.FieldName.Trim();
            object value = row.Properties.Value;
            if (value != null)
            {
                string empty = string.Empty;
                string text2 = null;
                if (row.Properties.RowEdit == ri0)
                {
                    empty = value.ToString().Trim();
                    text2 = Enquiry.MakeSQLTextBasedForWhere(text, empty);
                }
                else if (row.Properties.RowEdit == ri1)
                {
                    if (value is long)
                    {
                        empty = value.ToString();
                        if (text.ToUpper() == "F_CLINIC")
                        {
                            text2 = Enquiry.MakeSQLLookupBasedForWhere(text, empty, OnlyEquals: true);
                        }
                        else
                        {
                            text2 = Enquiry.MakeSQLNumericBasedForWhere(text, "=", empty);
                            if (text2 != null && text2 != "")
                            {
                                text2 = text2 + " or " + text + " is null";
                            }
                        }
                    }
                }
                else if (row.Properties.RowEdit == ri2)
                {
                    empty = value.ToString().Trim();
                    text2 = Enquiry.MakeSQLNumericBasedForWhere(text, empty);
                }
                else if (row.Properties.RowEdit == ri3)
                {
                    if (value is DevDate)
                    {
                        empty = "" + ((DevDate)value).YMD;
                        text2 = Enquiry.MakeSQLNumericBasedForWhere(text, "=", empty);
                        if (text2 != null && text2 != "")
                        {
                            text2 = text2 + " or " + text + " is null";
                        }
                    }
                }
                else if (row.Properties.RowEdit == ri4)
                {
                    if (value is bool)
                    {
                        empty = ((!(bool)value) ? "N" : "Y");
                        text2 = Enquiry.MakeSQLEqualNotEqualForWhere(text, empty);
                        if (text2 != null && text2 != "")
                        {
                            text2 = text2 + " or " + text + " is null";
                        }
                    }
                }
                else
                {
                    if (row.Properties.RowEdit != ri5)
                    {
                        throw new Exception("Consistency Error F673. Invalid type of search column.");
                    }

                    if (value is eRowType)
                    {
                        switch ((eRowType)value)
                        {
                            case eRowType.Float:
                                text2 = "(" + text + " between " + Enquiry.MakeSQLValueForWhere(1) + " and " + Enquiry.MakeSQLValueForWhere(time.MAX_YEAR) + ")";
                                break;
                            case eRowType.String:
                                text2 = "(" + text + " >= " + Enquiry.MakeSQLValueForWhere(1) + ")";
                                break;
                            case eRowType.DateTime:
                                text2 = "(" + text + " is not null)";
                                break;
                            case eRowType.Integer:
                                text2 = "(" + text + " >= 1)";
                                break;
                            case eRowType.Boolean:
                                text2 = "(" + text + " = 'Y')";
                                break;
                            case eRowType.Reference:
                                text2 = "((" + text + " is not null) and (" + text + " <> " + Enquiry.MakeSQLValueForWhere(-1) + ") and (" + text + " <> " + Enquiry.MakeSQLValueForWhere(0) + "))";
                                break;
                            default:
                                throw new Exception("Internal error: unknown number " + ((eRowType)value).ToString() + " encountered in frmSearch.GetRowSQL.");
                        }
                    }
                }

                return text2 ?? "";
            }

            return "";
        }

        private string GenerateFriendlyDesc()
        {
            string text = "";
            foreach (BaseRow childRow in rowFavourites.ChildRows)
            {
                if (childRow is EditorRow)
                {
                    EditorRow editorRow = (EditorRow)childRow;
                    string friendlyRowDesc = GetFriendlyRowDesc(editorRow);
                    if (!(friendlyRowDesc == ""))
                    {
                        if (text != "")
                        {
                            text += " - ";
                        }

                        text = text + "(" + friendlyRowDesc + ")";
                    }
                }
            }

            foreach (BaseRow childRow2 in rowOthers.ChildRows)
            {
                if (childRow2 is EditorRow)
                {
                    EditorRow editorRow2 = (EditorRow)childRow2;
                    string friendlyRowDesc2 = GetFriendlyRowDesc(editorRow2);
                    if (!(friendlyRowDesc2 == ""))
                    {
                        if (text != "")
                        {
                            text += " - ";
                        }

                        text = text + "(" + friendlyRowDesc2 + ")";
                    }
                }
            }

            return text;
        }

        private string GetFriendlyRowDesc(EditorRow row)
        {
            object value = row.Properties.Value;
            if (value == null)
            {
                return "";
            }

            string empty = row.Properties.Caption;
            if (row.Properties.RowEdit == ri1)
            {
                if (value is long)
                {
                    long num = (long)value;
                    if (num == -11)
                    {
                        empty = empty + " is an invalid reference";
                    }
                    else if (num == 0L)
                    {
                        empty = empty + " is not known";
                    }
                    else if (num == -1)
                    {
                        empty = empty + " is empty";
                    }
                    else
                    {
                        empty = ((num > 0) ? (empty + " is = ") : (empty + " is unknown.")) + " " + num;
                    }
                }
                else
                {
                    empty = empty + " is information not available";
                }
            }
            else if (row.Properties.RowEdit == ri4)
            {
                empty = empty + ((value is bool && (bool)value) ? " is Yes" : " is No");
            }
            else if (row.Properties.RowEdit == ri5)
            {
                if (!(value is eRowType))
                {
                    empty = empty + " is invalid information type";
                }
                else if ((eRowType)value == eRowType.Float)
                {
                    empty = empty + " is a number between " + 1 + " and " + time.MAX_YEAR;
                }
                else if ((eRowType)value == eRowType.String)
                {
                    empty = empty + " is a string greater than or equal to 1";
                }
                else if ((eRowType)value == eRowType.DateTime)
                {
                    empty = empty + " is a date / time";
                }
                else if ((eRowType)value == eRowType.Integer)
                {
                    empty = empty + " is a number greater than or equal to 1";
                }
                else if ((eRowType)value == eRowType.Boolean)
                {
                    empty = empty + " is True";
                }
                else if ((eRowType)value == eRowType.Reference)
                {
                    empty = empty + " is an invalid reference";
                }
                else
                {
                    empty = "";
                }
            }
            else
            {
                empty = empty + " = " + value.ToString().Trim();
            }

            return empty;
        }

        private void vGridControl1_Layout(object sender, LayoutEventArgs e)
        {
        }

        private void vGridControl1_HiddenEditor(object sender, EventArgs e)
        {
            vGridControl1.Focus();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (WhereSQL == "")
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("No search criteria have been selected. Select some criteria and then click OK."
                              + Environment.NewLine + Environment.NewLine + "To select criteria for searching, click in the box labelled “Value” and enter searching criteria " +
                              "such as a word to search for or an amount etc." + Environment.NewLine + Environment.NewLine + "Alternatively, click " + "Cancel" + " to exit without " +
                              "searching.", GlobalSettings.ApplicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    vGridControl1.Focus();
                }

                DialogResult = DialogResult.None;
            }
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            ClearFieldValues();
        }

        private void vGridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && vGridControl1.FocusedRow != null && vGridControl1.FocusedRow.Properties.FieldName == "F_CLINICAL_NOTES")
            {
                btOK_Click(this, new EventArgs());
            }
        }

        private void miFavsAdd_Click(object sender, EventArgs e)
        {
            int num = 0;
            while (true)
            {
                if (num < rowOthers.ChildRows.Count)
                {
                    EditorRow editorRow = (EditorRow)rowOthers.ChildRows[num];
                    if (editorRow.Properties.Caption == (string)contextMenuStrip1.Tag)
                    {
                        break;
                    }

                    num++;
                    continue;
                }

                return;
            }

            EditorRow editorRow2 = (EditorRow)rowOthers.ChildRows[num];
            rowFavourites.ChildRows.Add(editorRow2);
            rowOthers.ChildRows.RemoveAt(num);
            SortFields();
            vGridControl1.Focus();
        }

        private void miFavsRemove_Click(object sender, EventArgs e)
        {
            int num = 0;
            while (true)
            {
                if (num < rowFavourites.ChildRows.Count)
                {
                    EditorRow editorRow = (EditorRow)rowFavourites.ChildRows[num];
                    if (editorRow.Properties.Caption == (string)contextMenuStrip1.Tag)
                    {
                        break;
                    }

                    num++;
                    continue;
                }

                return;
            }

            EditorRow editorRow2 = (EditorRow)rowFavourites.ChildRows[num];
            rowOthers.ChildRows.Add(editorRow2);
            rowFavourites.ChildRows.RemoveAt(num);
            SortFields();
            vGridControl1.Focus();
        }

        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
        }

        private void vGridControl1_MouseDown(object sender, MouseEventArgs e)
        {
            DXMouseEventArgs mouseArgs = DXMouseEventArgs.GetMouseArgs(e);
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    var hitInfo = vGridControl1.CalcHitInfo(e.Location);
                    vGridControl1.FocusedRow = hitInfo.Row;
                    if (hitInfo.HitInfoType == HitInfoTypeEnum.HeaderCell && hitInfo.Row is EditorRow)
                    {
                        contextMenuStrip1.Tag = ((EditorRow)hitInfo.Row).Properties.Caption;
                        if (vGridControl1.FocusedRow.ParentRow == rowFavourites)
                        {
                            contextMenuStrip1.Items.AddRange(new ToolStripItem[1]
                            {
                            miFavsRemove
                            });
                        }

                        if (vGridControl1.FocusedRow.ParentRow == rowOthers)
                        {
                            contextMenuStrip1.Items.AddRange(new ToolStripItem[1]
                            {
                            miFavsAdd
                            });
                        }
                    }

                    vGridControl1.RepositoryItems.Remove(ri4);
                    if (!(vGridControl1.FocusedRow is EditorRow))
                    {
                        mouseArgs.Handled = false;
                        return;
                    }

                    EditorRow editorRow = (EditorRow)vGridControl1.FocusedRow;
                    if (editorRow.Tag is DataColumn)
                    {
                        DataColumn dataColumn = (DataColumn)editorRow.Tag;
                        if (dataColumn.DataType == typeof(bool))
                        {
                            vGridControl1.RepositoryItems.Add(ri4);
                        }
                    }

                    contextMenuStrip1.Show(vGridControl1, new Point(e.X, e.Y));
                    mouseArgs.Handled = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(string.Format("Problem showing menu: {0}", ex.Message), GlobalSettings.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            mouseArgs.Handled = false;
        }

        private void vGridControl1_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject = new DevExpress.Utils.SerializableAppearanceObject();
            vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
            panel1 = new System.Windows.Forms.Panel();
            captionBar1 = new DraraTix.CaptionBar();
            panel2 = new System.Windows.Forms.Panel();
            btOK = new DevExpress.XtraEditors.SimpleButton();
            btCancel = new DevExpress.XtraEditors.SimpleButton();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            label1 = new DevExpress.XtraEditors.LabelControl();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            miFavsAdd = new System.Windows.Forms.ToolStripMenuItem();
            miFavsRemove = new System.Windows.Forms.ToolStripMenuItem();
            rowFavourites = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            rowOthers = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            ((System.ComponentModel.ISupportInitialize)vGridControl1).BeginInit();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            //
            // vGridControl1
            //
            vGridControl1.Appearance.Category.BackColor = System.Drawing.SystemColors.Highlight;
            vGridControl1.Appearance.Category.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            vGridControl1.Appearance.Category.ForeColor = System.Drawing.SystemColors.HighlightText;
            vGridControl1.Appearance.Category.Options.UseBackColor = true;
            vGridControl1.Appearance.Category.Options.UseFont = true;
            vGridControl1.Appearance.Category.Options.UseForeColor = true;
            vGridControl1.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            vGridControl1.Appearance.FocusedCell.Options.UseFont = true;
            vGridControl1.Appearance.FocusedRecord.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            vGridControl1.Appearance.FocusedRecord.Options.UseFont = true;
            vGridControl1.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            vGridControl1.Appearance.FocusedRow.Options.UseFont = true;
            vGridControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            vGridControl1.ContextMenuStrip = contextMenuStrip1;
            vGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            vGridControl1.Location = new System.Drawing.Point(0, 22);
            vGridControl1.LookAndFeel.SkinName = "Blue";
            vGridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            vGridControl1.Name = "vGridControl1";
            vGridControl1.OptionsView.FixedLineWidth = 0;
            vGridControl1.RowHeaderWidth = 250;
            rowFavourites.Name = "rowFavourites";
            rowFavourites.Properties.Caption = "Favourites";
            rowOthers.Name = "rowOthers";
            rowOthers.Properties.Caption = "Others";
            vGridControl1.Rows.Add(rowFavourites);
            vGridControl1.Rows.Add(rowOthers);
            vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
            vGridControl1.Size = new System.Drawing.Size(592, 301);
            vGridControl1.TabIndex = 0;
            vGridControl1.InvalidValueException += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(vGridControl1_InvalidValueException);
            vGridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(vGridControl1_KeyDown);
            vGridControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(vGridControl1_MouseDown);
            vGridControl1.Layout += new System.Windows.Forms.LayoutEventHandler(vGridControl1_Layout);
            vGridControl1.HiddenEditor += new System.EventHandler(vGridControl1_HiddenEditor);
            //
            // panel1
            //
            panel1.Controls.Add(vGridControl1);
            panel1.Controls.Add(captionBar1);
            panel1.Controls.Add(panel2);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(592, 370);
            panel1.TabIndex = 0;
            //
            // captionBar1
            //
            captionBar1.Caption = "Enquiry";
            serializableAppearanceObject.BackColor = System.Drawing.Color.FromArgb(223, 236, 255);
            serializableAppearanceObject.BackColor2 = System.Drawing.Color.FromArgb(164, 189, 227);
            serializableAppearanceObject.ForeColor = System.Drawing.Color.Black;
            serializableAppearanceObject.Options.UseBackColor = true;
            serializableAppearanceObject.Options.UseBorderColor = true;
            serializableAppearanceObject.Options.UseForeColor = true;
            captionBar1.CaptionBarAppearance = serializableAppearanceObject;
            captionBar1.Dock = System.Windows.Forms.DockStyle.Top;
            captionBar1.Location = new System.Drawing.Point(0, 0);
            captionBar1.Name = "captionBar1";
            captionBar1.Size = new System.Drawing.Size(592, 22);
            captionBar1.TabIndex = 8;
            //
            // panel2
            //
            panel2.Controls.Add(btOK);
            panel2.Controls.Add(btCancel);
            panel2.Controls.Add(simpleButton1);
            panel2.Controls.Add(label1);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 323);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(592, 47);
            panel2.TabIndex = 5;
            //
            // btOK
            //
            btOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btOK.ImageOptions.ImageIndex = 32;
            btOK.Location = new System.Drawing.Point(406, 13);
            btOK.Name = "btOK";
            btOK.Size = new System.Drawing.Size(86, 30);
            btOK.TabIndex = 2;
            btOK.Text = "OK";
            btOK.Click += new System.EventHandler(btOK_Click);
            //
            // btCancel
            //
            btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btCancel.ImageOptions.ImageIndex = 25;
            btCancel.ImageOptions.ImageList = CO_DB_Resource.ilSilk16;
            btCancel.Location = new System.Drawing.Point(498, 13);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(86, 30);
            btCancel.TabIndex = 3;
            btCancel.Text = "Cancel";
            //
            // simpleButton1
            //
            simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            simpleButton1.ImageOptions.ImageIndex = 10;
            simpleButton1.Location = new System.Drawing.Point(8, 13);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(110, 29);
            simpleButton1.TabIndex = 4;
            simpleButton1.Text = "Clear Values";
            simpleButton1.Click += new System.EventHandler(btClear_Click);
            //
            // label1
            //
            label1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            label1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75f);
            label1.Appearance.Options.UseFont = true;
            label1.Appearance.Options.UseTextOptions = true;
            label1.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            label1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            label1.AutoEllipsis = true;
            label1.Location = new System.Drawing.Point(2, 1);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(588, 47);
            label1.TabIndex = 3;
            //
            // contextMenuStrip1
            //
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[2]
            {
            miFavsAdd,
            miFavsRemove
            });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(377, 70);
            contextMenuStrip1.Opened += new System.EventHandler(contextMenuStrip1_Opened);
            //
            // miFavsAdd
            //
            miFavsAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            miFavsAdd.Name = "miFavsAdd";
            miFavsAdd.Size = new System.Drawing.Size(376, 34);
            miFavsAdd.Text = "Make this search field a favourite";
            miFavsAdd.Click += new System.EventHandler(miFavsAdd_Click);
            //
            // miFavsRemove
            //
            miFavsRemove.Name = "miFavsRemove";
            miFavsRemove.Size = new System.Drawing.Size(376, 34);
            miFavsRemove.Text = "Remove this search field from favourites";
            miFavsRemove.Click += new System.EventHandler(miFavsRemove_Click);
            //
            // frmSearch
            //
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(592, 370);
            Controls.Add(panel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            KeyPreview = true;
            Name = "frmSearch";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Title";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(frmSearch_FormClosed);
            Shown += new System.EventHandler(frmSearch_Shown);
            ((System.ComponentModel.ISupportInitialize)vGridControl1).EndInit();
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
