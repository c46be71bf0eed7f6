using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CO_DB;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace ClinicOffice
{
    /// <summary>
    /// What the form designer (frmFormDesign) asks of its layout helper: design and preview mode, the
    /// fields it adds, closing with or without saving, and the layout's backups. A layout is kept as XML
    /// in table layout under the helper's section name: each item's name, caption and whether it shows,
    /// in order, with the field type of each field the designer added (and the file of each static image).
    /// </summary>
    public partial class cLayoutHelper
    {
        /// <summary>Set when the form is closed through CloseForm (the designer's Close), which saves.</summary>
        public bool UserClosingForm { get; private set; }

        public void SetFormTableName(string TableName)
        {
            m_customTableName = TableName;
        }

        public bool DesignMode
        {
            get { return IsCustomizing; }
            set { if (value) BeginCustomizing(); else FinishCustomizing(); }
        }

        public void CloseForm()
        {
            UserClosingForm = true;
            m_parent.FindForm().Close();
        }

        /// <summary>
        /// A close that is not the designer's own: a changed layout is saved (Yes), dropped (No), or the
        /// close is stopped (Cancel: returns true).
        /// </summary>
        public bool SendCloseMessages()
        {
            if (!m_layoutChanged) return false;
            switch (MessageBox.Show("The layout has changed. Save the changes?", SectionName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes: SaveLayout(); return false;
                case DialogResult.No: RestoreLayoutInMem(); m_layoutChanged = false; return false;
                default: return true;
            }
        }

        /// <summary>Every item shows its caption in the layout's own font.</summary>
        public void FormatLayoutItems()
        {
            foreach (LayoutControlItem item in AllItems(m_layoutControl.Root))
            {
                item.TextVisible = true;
                item.AppearanceItemCaption.FontSizeDelta = 0;
                item.AppearanceItemCaption.FontStyleDelta = System.Drawing.FontStyle.Regular;
            }
            m_layoutChanged = true;
            m_layoutControl.PerformLayout();
        }

        public void BackupLayout(bool ShowMessage)
        {
            BackupCurrentLayoutRecord(false);
            if (ShowMessage) MessageBox.Show("The layout is backed up.", SectionName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Puts back the latest backup of the layout, when the user agrees.</summary>
        public void RestoreLayout()
        {
            KeyValuePair<string, long> latest = GetLayoutBackups().FirstOrDefault();
            if (latest.Key == null)
                MessageBox.Show("There is no backup of this layout.", SectionName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (MessageBox.Show("Restore the layout backed up on " + latest.Key + "?", SectionName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                LayoutFromXml(SQL.Str("SELECT layout FROM layout WHERE id = {0}", CommandFlags.Parameters, latest.Value));
                m_layoutChanged = true;
            }
        }

        /// <summary>Adds a field of the type at the end of the layout, named after its type and number.</summary>
        private void AddField(eCustomFieldType FieldType)
        {
            int n = 1;
            while (m_layoutControl.Controls.ContainsKey("Custom" + FieldType + n)) n++;
            // The field is named in the field-naming dialog; a field name left empty keeps the numbered one.
            string FieldName = "", DisplayName = FieldType + " " + n;
            short Options = 0;
            long FormList_ID = 0;
            if (!frmCustomFieldEditor.Execute(ref FieldName, ref DisplayName, FieldType, ref Options, ref FormList_ID))
                return;
            // An editor's field (its helper has the editor's table) is a column of that table.
            CreateLayoutItem(FieldName == "" ? "Custom" + FieldType + n : FieldName, DisplayName, FieldType, Options, FormList_ID == 0 ? (long?)null : FormList_ID, !string.IsNullOrEmpty(m_aliasTableName));
        }

        private Control NewFieldControl(eCustomFieldType FieldType, long? formlist_id)
        {
            switch (FieldType)
            {
                case eCustomFieldType.CheckBox: return new CheckEdit();
                case eCustomFieldType.Number: return new SpinEdit();
                case eCustomFieldType.Decimal: return new SpinEdit { Properties = { IsFloatValue = true } };
                case eCustomFieldType.Memo: return new MemoEdit();
                case eCustomFieldType.Date: return new DateEdit();
                case eCustomFieldType.PerLookup: return new MyPerLookupEdit();
                case eCustomFieldType.List:
                    var combo = new ComboBoxEdit();
                    foreach (System.Data.DataRow row in SQL.Table("SELECT optiontext FROM list_choice WHERE formlist_id = {0} ORDER BY ida", CommandFlags.Parameters, formlist_id ?? 0).Rows)
                        combo.Properties.Items.Add(row[0]);
                    return combo;
                default: return new TextEdit();
            }
        }

        private static IEnumerable<LayoutControlItem> AllItems(LayoutGroup Group)
        {
            foreach (BaseLayoutItem item in Group.Items)
                if (item is LayoutControlItem lci) yield return lci;
                else if (item is LayoutGroup g) foreach (LayoutControlItem i in AllItems(g)) yield return i;
        }

        private static IEnumerable<BaseLayoutItem> AllBaseItems(LayoutGroup Group)
        {
            foreach (BaseLayoutItem item in Group.Items)
            {
                yield return item;
                if (item is LayoutGroup g) foreach (BaseLayoutItem i in AllBaseItems(g)) yield return i;
            }
        }

        private string LayoutToXml()
        {
            return new XElement("Layout", AllBaseItems(m_layoutControl.Root).Where(i => !string.IsNullOrEmpty(i.Name)).Select(i =>
                new XElement("Item", new XAttribute("Name", i.Name), new XAttribute("Text", i.Text ?? ""), new XAttribute("Visible", i.Visible),
                    (i as LayoutControlItem)?.Control?.Tag is eCustomFieldType type ? new XAttribute("Type", type) : null,
                    (i as LayoutControlItem)?.Control?.Tag is System.IO.FileInfo image ? new XAttribute("Image", image.FullName) : null))).ToString();
        }

        /// <summary>
        /// Puts the layout of the XML on the control: the fields it names that the designer added are
        /// made again, those it does not name go, and the top-level items take its order.
        /// </summary>
        private void LayoutFromXml(string Xml)
        {
            List<XElement> items = XElement.Parse(Xml).Elements("Item").ToList();
            List<string> names = items.Select(x => (string)x.Attribute("Name")).ToList();
            foreach (LayoutControlItem added in AllItems(m_layoutControl.Root).Where(i => (i.Control?.Tag is eCustomFieldType || i.Control?.Tag is System.IO.FileInfo) && !names.Contains(i.Name)).ToList())
            {
                m_layoutControl.Root.Items.Remove(added);
                added.Control.Dispose();
            }
            foreach (XElement x in items)
            {
                BaseLayoutItem item = AllBaseItems(m_layoutControl.Root).FirstOrDefault(i => i.Name == (string)x.Attribute("Name"));
                if (item == null && x.Attribute("Type") != null)
                    item = CreateLayoutItem((string)x.Attribute("Name"), (string)x.Attribute("Text"), (eCustomFieldType)Enum.Parse(typeof(eCustomFieldType), (string)x.Attribute("Type")), false);
                if (item == null && x.Attribute("Image") != null && System.IO.File.Exists((string)x.Attribute("Image")))
                    item = CreateStaticImage((string)x.Attribute("Image"));
                if (item == null) continue;
                item.Text = (string)x.Attribute("Text");
                item.Visible = (bool)x.Attribute("Visible");
            }
            List<BaseLayoutItem> ordered = m_layoutControl.Root.Items.OrderBy(i => names.IndexOf(i.Name) < 0 ? int.MaxValue : names.IndexOf(i.Name)).ToList();
            m_layoutControl.Root.Items.Clear();
            m_layoutControl.Root.Items.AddRange(ordered);
            m_layoutControl.PerformLayout();
        }
    }
}
