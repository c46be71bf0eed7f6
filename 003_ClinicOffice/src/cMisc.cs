/*
 * Shared UI helpers that build ribbon and popup menus from database rows (document templates,
 * designer reports, flags, tasks and tickets), create Windows shortcut files, make a calculator
 * field display-only with currency text, turn byte counts into units and text, and swap colours
 * for one skin. The menu builders clear the target menu, add one BarButtonItem per row with either
 * the row or a row index in Tag, and attach the caller's click handler. The template builders then
 * pop the menu up at the mouse cursor. The file-size helpers share base-10 logarithm steps of
 * three, so GetFileSize and GetFileSizeNumericDesc agree on the unit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using DevExpress.Utils;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraNavBar;

using ZenleVo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Layout;
using System.Diagnostics;
using DraraTix;

using DevExpress.XtraPrinting;
using System.IO;
using AlneMex;
using System.Drawing;

namespace ClinicOffice {
    public static class cMisc {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. Null gives an empty string.
        /// </summary>
        private static string QuoteSQLString(string Value) {
            return Value == null ? "" : Value.Replace("'", "''");
        }

        /// <summary>
        /// Lists only templates for the class that also have a PrintFile entry. A null Menu gets a
        /// new Quick Print sub-item, whose links are then copied into a fresh PopupMenu shown at
        /// the cursor. A null OnClick adds nothing to ItemClick, so the items then raise no handler
        /// from here.
        /// </summary>
        public static void BuildPrintMenuForClass(RibbonControl Ribbon, BarSubItem Menu, string ClassName, ItemClickEventHandler OnClick) {
            DataTable tbl = cDBUtils.cDBSelect("doctid,doctdesc", "DocType",
                                                         "doctclassname='" + QuoteSQLString(ClassName) + "' AND doctid IN(SELECT printfile_doctid FROM PrintFile) ");
            if (tbl.Rows.Count == 0)
                MessageBox.Show("No templates found.", "Document Templates", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else {
                if (Menu == null)
                    Menu = new BarSubItem(Ribbon.Manager, "Quick &Print", new BarItem[] { });

                Menu.ClearLinks();
                foreach (DataRow R in tbl.Rows) {
                    BarButtonItem bi;
                    Menu.AddItem(bi = new BarButtonItem(Ribbon.Manager, cDataTypeUtils.ObjectToString(R["doctdesc"])));
                    bi.Tag = R;
                    bi.ItemClick += OnClick;
                }

                PopupMenu Popup = new PopupMenu(Menu.Manager);
                foreach (BarItemLink L in Menu.ItemLinks)
                    Popup.AddItem(L.Item);
                Popup.ShowPopup(System.Windows.Forms.Cursor.Position);
            }
        }

        /// <summary>
        /// Menu must not be null. OnClick is optional here, and the new items are returned to the
        /// caller.
        /// </summary>
        public static List<BarItem> BuildDesignerReportMenu(RibbonControl Ribbon, BarSubItem Menu, ItemClickEventHandler OnClick) {
            List<BarItem> L = new List<BarItem>();
            Menu.ClearLinks();
            foreach (DataRow R in cReportUtils.GetDesignerReports()) {
                BarButtonItem bi;
                Menu.AddItem(bi = new BarButtonItem(Ribbon.Manager, cDataTypeUtils.ObjectToString(R["doctdesc"])));
                L.Add(bi);
                bi.Tag = R;
                if (OnClick != null)
                    bi.ItemClick += OnClick;
            }
            return L;
        }

        /// <summary>
        /// Unlike BuildPrintMenuForClass, every template for the class is listed, with or without a
        /// print file. The caller's own PopupMenu is filled and shown at the cursor.
        /// </summary>
        public static void BuildDocTemplateMenu(RibbonControl Ribbon, PopupMenu Menu, string ClassName, ItemClickEventHandler OnClick) {
            CDBMessageManager mm = CDBMessageManager.GetInstance();
            
            DataTable tbl = cDBUtils.cDBSelect("doctid,doctdesc",
                                                                    "DocType",
                                                                          "doctclassname='" + QuoteSQLString(ClassName) + "'");
            if (tbl.Rows.Count == 0)
                MessageBox.Show(mm.GetMessageByNum(112103), mm.GetMessageTextByNum(112001), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else {
                Menu.ClearLinks();

                foreach (DataRow R in tbl.Rows) {
                    BarButtonItem bi = new BarButtonItem(Ribbon.Manager, cDataTypeUtils.ObjectToString(R["doctdesc"]));
                    bi.Tag = R;
                    bi.ItemClick += OnClick;
                    Menu.AddItem(bi);
                }

                Point pt = System.Windows.Forms.Cursor.Position;
                Menu.ShowPopup(pt);
            }
        }

        /// <summary>
        /// Flags are the records with tskdel_type 0. Returns null when there are none (after the
        /// builder shows its message), otherwise the table, which is also stored in bsiFlags.Tag.
        /// </summary>
        public static DataTable BuildFlagsPopup(cDBBaseRec Record, RibbonControl Ribbon, BarSubItem bsiFlags, ItemClickEventHandler OnClick) {
            string filter;
            DataTable tbl;
            filter = "tskdel_type=0";
            Record.BuildTableFilter(filter);
            tbl = Record.GetInteractiveTable(-1);

            BuildFlagsPopupFromTable(tbl, Ribbon, bsiFlags, OnClick);
            if (tbl.Rows.Count == 0)
                return null;

            return tbl;
        }

        public static void BuildFlagsPopupFromTable(DataTable tbl, RibbonControl Ribbon, BarSubItem bsiFlags, ItemClickEventHandler OnClick) {
            CDBMessageManager mm = CDBMessageManager.GetInstance();

            // Links are cleared before the empty check, so an empty table also leaves the menu
            // empty.
            bsiFlags.ClearLinks();

            if (tbl.Rows.Count == 0) {
                MessageBox.Show(mm.GetMessageByNum(112114), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // no flags
                return;
            }

            // The table goes in the sub-item's Tag, and each flag item carries its own DataRow in
            // its Tag.
            bsiFlags.Tag = tbl;

            foreach (DataRow R in tbl.Rows) {
                BarButtonItem bi;
                bsiFlags.AddItem(bi = new BarButtonItem(Ribbon.Manager, cDataTypeUtils.ObjectToString(R["tskdel_desc"])));
                bi.Tag = R;
                bi.ItemClick += OnClick;
            }
        }

        // returns num-tasks
        // if Record.GetInteractiveTable() is used then dataset column "col_idx" is always guarenteed
        // to return to the idx of a row selected to be displayed in the Task|Ticket Editor regardless of whether
        // the selected item is a template, task or incoming/outgoing ticket
        public static int BuildTasksPopup(cDBBaseRec Record, RibbonControl Ribbon, BarSubItem bsiTasks, ItemClickEventHandler OnClick) {
            string filter;
            DataTable tbl;
            // Tasks are the records with tskdel_type 1. The assertion below requires tskdel_id to
            // be a long column.
            filter = "tskdel_type=1";
            Record.BuildTableFilter(filter);
            tbl = Record.GetInteractiveTable(2);

            System.Diagnostics.Trace.Assert(typeof(long) == tbl.Columns["tskdel_id"].DataType);

            BuildTasksPopupFromTable(tbl, Ribbon, bsiTasks, OnClick);
            return tbl.Rows.Count;
        }

        /// <summary>
        /// Task items get an index tag rather than the row. When col_idx is missing it is added and
        /// numbered by position (three rows get 0, 1, 2), and each item's Tag is that number.
        /// </summary>
        public static void BuildTasksPopupFromTable(DataTable tbl, RibbonControl Ribbon, BarSubItem bsiTasks, ItemClickEventHandler OnClick) {
            CDBMessageManager CMM = CDBMessageManager.GetInstance();
            
            bsiTasks.ClearLinks();

            if (tbl.Rows.Count == 0) {
                MessageBox.Show(CMM.GetMessageByNum(MsgIdx.Msg_No_Record), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!tbl.Columns.Contains("col_idx")) {
                tbl.Columns.Add("col_idx", typeof(int));

                for (int i = 0; i < tbl.Rows.Count; ++i)
                    tbl.Rows[i]["col_idx"] = i;
            }

            bsiTasks.Tag = tbl;

            foreach (DataRow R in tbl.Rows) {
                BarButtonItem bi;
                bsiTasks.AddItem(bi = new BarButtonItem(Ribbon.Manager, cDataTypeUtils.ObjectToString(R["tskdel_desc"])));
                bi.Tag = R["col_idx"];
                bi.ItemClick += OnClick;
            }
        }

        /// <summary>
        /// Tickets are the records with tskdel_type above 1, built the same way as tasks.
        /// </summary>
        public static int BuildTicketsPopup(cDBBaseRec Record, RibbonControl Ribbon, BarSubItem bsiTickets, ItemClickEventHandler OnClick) {
            string filter;
            DataTable tbl;
            filter = "tskdel_type>1";
            Record.BuildTableFilter(filter);
            tbl = Record.GetInteractiveTable(2);
            BuildTicketsPopupFromTable(tbl, Ribbon, bsiTickets, OnClick);
            return tbl.Rows.Count;
        }

        /// <summary>
        /// Like the task builder: col_idx is added when missing, and each item's Tag holds the
        /// row's index.
        /// </summary>
        public static void BuildTicketsPopupFromTable(DataTable tbl, RibbonControl Ribbon, BarSubItem bsiTickets, ItemClickEventHandler OnClick) {
            CDBMessageManager CMM = CDBMessageManager.GetInstance();
            bsiTickets.ClearLinks();

            if (tbl.Rows.Count == 0) {
                MessageBox.Show(CMM.GetMessageByNum(MsgIdx.Msg_No_Record), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!tbl.Columns.Contains("col_idx")) {
                tbl.Columns.Add("col_idx", typeof(int));
                for (int i = 0; i < tbl.Rows.Count; ++i)
                    tbl.Rows[i]["col_idx"] = i;
            }

            bsiTickets.Tag = tbl;

            foreach (DataRow R in tbl.Rows) {
                BarButtonItem bi;
                bsiTickets.AddItem(bi = new BarButtonItem(Ribbon.Manager, cDataTypeUtils.ObjectToString(R["tskdel_desc"])));
                bi.Tag = R["col_idx"];
                bi.ItemClick += OnClick;
            }
        }
        
        /// <summary>
        /// Uses the Windows Script Host shell to write a shortcut at LnkFilename that points at
        /// Target, with the target's folder as working directory.
        /// </summary>
        public static void CreateShortcut(string LnkFilename, string Target) {
            IWshRuntimeLibrary.WshShellClass oShell = new IWshRuntimeLibrary.WshShellClass();
            if (oShell != null) {
                IWshRuntimeLibrary.IWshShortcut oLink = (IWshRuntimeLibrary.IWshShortcut)
                oShell.CreateShortcut(LnkFilename);
                if (oLink != null) {
                    oLink.TargetPath = Target;
                    oLink.WorkingDirectory = Path.GetDirectoryName(Target);
                    oLink.Save();
                }
            }
        }
        
        /// <summary>
        /// Late-binds the WScript.Shell COM object by ProgID and sets a description. Unlike the
        /// two-argument form, it sets no working directory.
        /// </summary>
        public static void CreateShortcut(string LnkFilename, string Target, string Description) {
            IWshRuntimeLibrary.WshShell oShell = (IWshRuntimeLibrary.WshShell)Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
            IWshRuntimeLibrary.IWshShortcut oLink = (IWshRuntimeLibrary.IWshShortcut)
    oShell.CreateShortcut(LnkFilename);
            oLink.TargetPath = Target;
            oLink.Description = Description;
            oLink.Save();
        }

        /// <summary>
        /// Turns the calculator edit into a read-only currency display. Its text is formatted at
        /// once and it leaves the tab order. Its button and any attempt to enter it pass focus on,
        /// and leaving it reformats the value. A change in the tax spin edit also runs the enter
        /// handler, which moves focus past the calculator.
        /// </summary>
        public static void SetupNETFromGrossButton(DevExpress.XtraEditors.CalcEdit ACalcEdit, DevExpress.XtraEditors.SpinEdit ATaxEdit) {
            ((Control)ACalcEdit).Text = SollaNex.FormatCurrency((decimal)ACalcEdit.Value);

            ACalcEdit.ReadOnly = true;
            ACalcEdit.TabStop = false;

            ACalcEdit.ButtonPressed += new ButtonPressedEventHandler(CalcEdit_ButtonPressed);
            ACalcEdit.Enter += new EventHandler(CalcEdit_Enter);
            ACalcEdit.Leave += new EventHandler(CalcEdit_Leave);
            ATaxEdit.ValueChanged += delegate { CalcEdit_Enter(ACalcEdit, EventArgs.Empty); };
        }

        private static void CalcEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            DevExpress.XtraEditors.CalcEdit CE = (DevExpress.XtraEditors.CalcEdit)sender;
            var parent = CE.Parent;
            // Moves focus forward to the next tab-stop control in the parent, searching nested
            // controls and wrapping at the end.
            parent.SelectNextControl(CE, true, true, true, true);
        }

        private static void CalcEdit_Leave(object sender, EventArgs e) {
            DevExpress.XtraEditors.CalcEdit CE = (DevExpress.XtraEditors.CalcEdit)sender;
            // ugly approach to defeat what appears to be a bug in DevEx where Value is not commited to CE.Text
            // when lose focus
            CE.ReadOnly = false;
            // ReadOnly is lifted so Text can be set. Tag is null while Text changes and is
            // restored after, and the field ends read-only and out of the tab order again.
            object o = CE.Tag;
            CE.Tag = null;
            CE.Text = SollaNex.FormatCurrency((decimal)CE.Value);
            CE.Tag = o;
            CE.ReadOnly = true;
            CE.TabStop = false;
        }

        private static void CalcEdit_Enter(object sender, EventArgs e) {
            DevExpress.XtraEditors.CalcEdit CE = (DevExpress.XtraEditors.CalcEdit)sender;
            var parent = CE.Parent;
            // Entering the field bounces focus on to the next control, so the calculator never
            // keeps focus.
            parent.SelectNextControl(CE, true, true, true, true);
        }

        /// <summary>
        /// Math.Log times 0.43429448 is the base-10 logarithm, and each step of 3 moves up one
        /// unit. For example, 2,500,000 gives about 6.4, so MB; 999 gives just under 3, so Bytes. 0
        /// gives negative infinity, so Bytes.
        /// </summary>
        public static eFileSize GetFileSize(long sz) {
          eFileSize ret;
          double esz;

          esz = Math.Log(sz) * 0.43429448;

          if(esz < 3)
            ret = eFileSize.Bytes;
          else if(esz < 6)
            ret = eFileSize.KB;
          else if(esz < 9)
            ret = eFileSize.MB;
          else if(esz < 12)
            ret = eFileSize.GB;
          else
            ret = eFileSize.TB;

          return ret;
        }

        /// <summary>
        /// Maps each size to its unit word; an unknown value asserts and gives an empty string.
        /// </summary>
        public static string GetFileSizeWordDesc(eFileSize sz) {
          string ret;

          switch(sz) {
            case eFileSize.Bytes:
              ret = "bytes";
              break;
            case eFileSize.KB:
              ret = "Kb";
              break;
            case eFileSize.MB:
              ret = "Mb";
              break;
            case eFileSize.GB:
              ret = "Gb";
              break;
            case eFileSize.TB:
              ret = "Tb";
              break;
            default:
              PSExc.Assert(false);
              ret = "";
              break;
          }

          return ret;
        }

        public static string GetFileSizeNumericDesc(long sz) {
          double esz, fsz;

          // Zero is handled first because the logarithm of 0 is negative infinity.
          if(sz == 0)
              return "(0 bytes)";

          // sz scaled to the unit GetFileSize picks; e.g. 2,500,000 gives 2.5 (MB).
          esz = sz / Math.Pow(1000, Math.Min(Math.Floor(Math.Log(sz) * 0.43429448 / 3), 4));      
          // The exponent is capped at 4 (TB) and the result is rounded to three decimals, so
          // 1,234,567 gives 1.235. The r format prints the shortest text that round-trips.
          fsz = Math.Round(esz, 3);

          return fsz.ToString("r");
        }

        /// <summary>
        /// Only the Lilian skin remaps colours: LightBlue and PowderBlue become fixed RGB values.
        /// Every other colour, and every colour under other skins, is returned unchanged. Colours
        /// are compared by ToArgb because Color equality also compares names.
        /// </summary>
        public static Color TranslateSkinColor(Color AColor) {
            Color NewColor = AColor;

            switch (cSecurityFuncs.GetSkinID()) {
#pragma warning disable 612, 618
                case SkinID.Lilian:
                    if (AColor.ToArgb() == Color.LightBlue.ToArgb())
                        NewColor = Color.FromArgb(217, 221, 237);
                    else if (AColor.ToArgb() == Color.PowderBlue.ToArgb())
                        NewColor = Color.FromArgb(150, 165, 190);
                    break;
#pragma warning restore 612, 618
                default:
                    break;
            }

            return NewColor;
        }
    }
}
