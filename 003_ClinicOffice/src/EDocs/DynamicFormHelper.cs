/*
 * Builds a DynamicForm from a DevExpress layout by walking its items in order and turning each
 * named card control into a Field. CreateDynamicForm resets the per-run state, then
 * ProcessLayoutItems recurses through groups, calling AddFormSection around each group and
 * ProcessControl for each control item. ProcessControl always appends to the form's last section,
 * so the order of sections and fields follows the layout tree. Required, editable fields are also
 * recorded in RequiredFields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraTab;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraLayout;
using ZalviLin;
using CO_DB;
using DevExpress.XtraEditors.DXErrorProvider;
using ClinicOffice;
using DevExpress.XtraEditors;
using System.Linq;


namespace EDocs
{
    //---------------------------------------------------------------
    // Process .NET Cards to create EDOC dynamic Form
    //---------------------------------------------------------------
   
    public class DynamicFormHelper
    {
        //---------------------------------------------------------------
        // Form Creational Functions
        //---------------------------------------------------------------
     
        public List<string> RequiredFields { get; set; }
        private List<Field> m_fields;
        private List<string> m_cardNames;
        private bool m_includeCtrlVals;

        /// <summary>
        /// Resets all per-run lists, so a helper reused for a second layout starts clean; the
        /// caller supplies the form, which is filled in place and returned.
        /// </summary>
        public DynamicForm CreateDynamicForm(LayoutControl layout, DynamicForm frm, bool IncludeCtrlVals = true)
        {
            m_fields = new List<Field>();
            m_cardNames = new List<string>();
            m_includeCtrlVals = IncludeCtrlVals;
            RequiredFields = new List<string>();
            // Only items directly under the root are hidden here; control items inside nested
            // groups keep their visibility and are still processed.
            if (!m_includeCtrlVals)
            {
                foreach (var item in layout.Root.Items.OfType<LayoutControlItem>().ToList())
                {
                    item.Visibility = LayoutVisibility.Never;
                }
            }

            ProcessLayoutItems(layout.Root, frm);

            return frm;
        }

        /// <summary>
        /// Visits items in layout order; a nested group is wrapped by an opening and a closing
        /// section, so a closing section also collects any controls that follow the group at the
        /// same level.
        /// </summary>
        private void ProcessLayoutItems(LayoutGroup rootGroup, DynamicForm frm)
        {
            // get the layout items
            foreach (var x in rootGroup.Items.OfType<BaseLayoutItem>())
            {
                if (x is LayoutControlItem control)
                {
                    ProcessControl(control, frm);
                }
                else if (x is LayoutGroup grp)
                {
                    AddFormSection(frm, false);
                    ProcessLayoutItems(grp, frm);
                    AddFormSection(frm, true);
                }
            }
        }

        /// <summary>
        /// Both section kinds use nest 1; only the title tells an opening section ("Edoc-0") from a
        /// closing one (empty title).
        /// </summary>
        private void AddFormSection(DynamicForm frm, bool endgroup)
        {
            if (endgroup)
            {
                frm.AddSection("", 1);
            }
            else
            {
                frm.AddSection("Edoc-0", 1);
            }
        }
        /// <summary>
        /// Example: root [A, group G [B], C] gives A in the form's existing last section, then
        /// section "Edoc-0" holding B, then section "" holding C. A control met before any group
        /// needs the form to already hold a section, or the last-section lookup fails.
        /// </summary>
        private void ProcessControl(LayoutControlItem item, DynamicForm frm)
        {
            // check if this is identified
            if (string.IsNullOrWhiteSpace(item.Name))
                return;
            // Gather The Properties

            // process the item
            // prepare the control
            cCardProps cProps = ((cCtl)item.Control).GetProps();
            // The value is read before the hidden check, so it is fetched even for controls that
            // end up skipped.
            var ctrlVal = cProps.getCtrlValue();

            // Controls with no EDoc field name or marked Hidden are hidden in the layout and add
            // no field.
            if (cProps.EDocField == string.Empty || cProps.EDocControlType == eControlType.Hidden)
            { 
                item.Visibility = LayoutVisibility.Never;
                return;
            }

            // Data Gather
            Field f = new Field();
            f.Name = cProps.EDocField;
            f.DisplayNameTip = cProps.HelpMessage;
            f.DisplayName = cProps.LayoutText;
            switch (cProps.EDocControlType)
            {
                case eControlType.Date:
                    f.ControlType = eControlType.Date;
                    break;
                case eControlType.DateTime:
                    f.ControlType = eControlType.DateTime;
                    break;
                case eControlType.Decimal:
                    f.ControlType = eControlType.Decimal;
                    f.Min = cProps.Min;
                    f.Max = cProps.Max;
                    f.Step = cProps.Step;
                    f.Decimals = cProps.Decimals;
                    break;
                case eControlType.Integer:
                    f.ControlType = eControlType.Integer;
                    f.Min = cProps.Min;
                    f.Max = cProps.Max;
                    f.Step = cProps.Step;
                    break;
                case eControlType.String:
                    f.ControlType = eControlType.String;
                    break;
                case eControlType.List:
                    f.ControlType = eControlType.List;
                    f.ListItems = cProps.ListItems;
                    break;
                // Other control types leave ControlType at its default and carry no limits or list
                // items.
                default:
                    break;
            }
            f.Value = ctrlVal;
            f.HideLabel = !item.TextVisible;
            f.ReadOnly = !item.Control.Enabled;
            // A disabled control is never required, even when its card says so.
            if (!f.ReadOnly && cProps.IsRequired)
            {
                //required
                f.Validation = eValidation.Required;
                // Entries take the form "field|control", keeping both the EDoc field name and the
                // card's control name.
                RequiredFields.Add($"{cProps.EDocField}|{cProps.CtlName}");
            }
            else
            {
                f.Validation = eValidation.None; // not required
            }

            // now add
            Section sec = frm.Sections[frm.Sections.Count - 1];
            sec.AddField(f);

            m_fields.Add(f);

            // don't process this next time
            m_cardNames.Add(f.Name);
        }
    }
}
