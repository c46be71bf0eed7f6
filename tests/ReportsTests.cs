/*
 * Drives the clinic program's windows as a user would and checks the results against the database.
 * Each test seeds rows through Sql, logs on, and navigates by ribbon item. It then clicks menu
 * items and buttons fetched from private fields with Field. Modal windows are answered through
 * WithWindows, and the test asserts on grid rows, message texts, written files or stored values.
 * Tests share the database tables, several of which are emptied wholesale in the finally blocks,
 * and static window registries such as frmGridReport.GridReportForms and
 * frmClinicalSummary.CSForm. A test that leaves either behind would affect the next one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClinicOffice;
using DevExpress.XtraGrid;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Reports, tasks and messages as the program joins them: frmMain logged on as ADM, then the
    /// ribbon. Modal windows (previews, file dialogs, message boxes) are worked by a timer.
    /// </summary>
    public class ReportsTests
    {
        /// <summary>
        /// Reads any instance field, public or private, by name, so tests can reach controls and
        /// menu items the forms keep private.
        /// </summary>
        internal static object Field(object o, string Name)
        {
            // Walks up the inheritance chain because a private field declared on a base type is
            // not returned by GetField on the derived type, even with NonPublic.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                // The first declaring type found wins, so a field hidden by a same-named field
                // lower in the chain is never reached.
                if (f != null) return f.GetValue(o);
            }
            // Reached only when no type up to object declares the name; the exception names the
            // runtime type, which helps when a cast picked the wrong control.
            throw new MissingFieldException(o.GetType().Name, Name);
        }

        internal static object Sql(string Text, params object[] Values)
        {
            // Values go in as parameters, and the calls write {0} where each one goes. The result
            // is what tests compare with, for example count(*) arriving as the long 1L.
            return CO_DB.SQL.Scalar(Text, CO_DB.CommandFlags.Parameters, Values);
        }

        internal static frmMain LogOn() => AdminToolsTests.LogOn();

        /// <summary>
        /// Runs Action while a timer hands each modal window that opens to Work, in order; a window
        /// left open after its step is closed. Gives back the texts of the message boxes met.
        /// </summary>
        internal static List<string> WithWindows(Action Action, params Action<Form>[] Work)
        {
            // Message texts are collected in the order their windows are handed on, which is the
            // order the assertions list them.
            var boxes = new List<string>();
            // One step is used per window, message boxes included. In the import below, the first
            // window (the file dialog) takes FileName and the second (the overwrite box) takes the
            // answer. Windows beyond the steps are still closed.
            var steps = new Queue<Action<Form>>(Work);
            // The timer ticks every 100 ms, so without this set a window still open while its
            // BeginInvoke waits would be handed on again on the next tick.
            var seen = new HashSet<Form>();
            // Holds the exception thrown by a step, or the timeout. Exceptions inside the invoked
            // delegate are caught there, so this is the only way they reach the test.
            Exception fault = null;
            DateTime deadline = DateTime.Now.AddSeconds(60);
            // This is the Windows Forms timer, so ticks run on the test's thread through whatever
            // message loop is pumping. A modal ShowDialog inside Action keeps pumping, so ticks
            // still arrive while Action is blocked. Disposing the timer stops ticks once Action
            // returns.
            using (var timer = new Timer { Interval = 100 })
            {
                // The tick only hands the window on (BeginInvoke): a step that opens another modal box
                // must not block the tick, or the timer would never answer that box.
                timer.Tick += (s, e) =>
                {
                    // After 60 seconds every visible modal window is cancelled so each blocked
                    // ShowDialog returns and Action can finish. An earlier step exception is kept
                    // rather than replaced by the timeout.
                    if (DateTime.Now > deadline)
                    {
                        fault = fault ?? new TimeoutException("a window was left open");
                        // ToList takes a copy first, since setting DialogResult closes forms and
                        // changes OpenForms while it is being walked.
                        foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                            open.DialogResult = DialogResult.Cancel;
                        return;
                    }
                    // LastOrDefault takes the most recently opened unseen modal. When a step opens
                    // a file dialog from inside a preview, that dialog is the one picked on the
                    // next tick.
                    Form frm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                    if (frm == null) return;
                    seen.Add(frm);
                    frm.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            // Message boxes are recognised by type name only. Their text is read
                            // before the step answers, so it is recorded even when the step
                            // changes nothing.
                            if (frm.GetType().Name == "MessageBoxForm")
                                boxes.Add((string)Field(frm, "msgbox_text"));
                            // With the queue empty, the window gets no step and is only dismissed
                            // below.
                            if (steps.Count > 0) steps.Dequeue()(frm);
                        }
                        catch (Exception ex) { fault = ex; }
                        // A window the step already answered (DialogResult set, for example No) is
                        // left alone. Otherwise a message box is answered Yes and any other window
                        // is closed.
                        if (!frm.IsDisposed && frm.Visible && frm.DialogResult == DialogResult.None)
                        {
                            if (frm.GetType().Name == "MessageBoxForm") frm.DialogResult = DialogResult.Yes;
                            else frm.Close();
                        }
                    }));
                };
                timer.Start();
                Action();
            }
            // Checked after the timer is disposed, so no further tick can change fault after the
            // check.
            Assert.Null(fault);
            return boxes;
        }

        /// <summary>Fills a file dialog's name and presses its Save / Open button.</summary>
        internal static Action<Form> FileName(string Path)
        {
            return frm =>
            {
                // The window's owner field holds the dialog object, which keeps the name box and
                // the Save/Open button. Clicking that button both accepts the path and ends the
                // dialog.
                var dlg = Field(frm, "owner");
                ((ComboBox)Field(dlg, "fileNameComboBox")).Text = Path;
                ((Button)Field(dlg, "openSaveButton")).PerformClick();
            };
        }

        private static void Select(GridControl grid, string ReportName)
        {
            // Clearing first leaves only the named row selected, so an action on the selection
            // touches that report alone.
            grid.ClearSelection();
            // First throws when no row carries the name, which stops the test before any click.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["report_name"].Value == ReportName);
            // Both the current cell and the row selection are set to the same row.
            grid.CurrentCell = row.Cells["report_name"];
            row.Selected = true;
        }

        [Fact]
        public void ReportsFrameRunsAReportIntoThePreviewExportsItAndImportsItBack()
        {
            // A fresh directory named by a new Guid keeps the exported files apart from other
            // runs; finally deletes it with its contents.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The report is seeded with output_format 'Layout', which is what sends Run to a modal
            // preview here rather than to a grid window.
            Sql("INSERT INTO tblReports (report_name, report_sql, category, output_format) VALUES ('Staff list', 'SELECT username, name FROM staff', 'Staff', 'Layout')");
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiNavReports").PerformClick();
                    var frame = Assert.IsType<ucReports>(main.CurrentFrame);
                    var grid = (GridControl)Field(frame, "gridControl");
                    Select(grid, "Staff list");

                    // Run: the preview shows the report's rows from the database.
                    DataTable shown = null;
                    // The preview's grid source is read while the preview is open. Once the step
                    // returns, WithWindows closes the preview.
                    WithWindows(((ToolStripMenuItem)Field(frame, "miRunReport")).PerformClick,
                        preview => shown = (DataTable)preview.Controls.OfType<DataGridView>().Single().DataSource);
                    Assert.Equal(new[] { "username", "name" }, shown.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                    // Expects ADM to be the first row the report's query returns.
                    Assert.Equal("ADM", shown.Rows[0]["username"]);

                    // Export To: the rows to PDF, the report itself to a report file.
                    string pdf = Path.Combine(dir, "staff.pdf"), rep = Path.Combine(dir, "staff.rep");
                    // The extension chosen in the dialog decides what is written: the .pdf gets
                    // the rows as a PDF document.
                    WithWindows(((ToolStripMenuItem)Field(frame, "miExportTo")).PerformClick, FileName(pdf));
                    Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                    // The .rep file is not inspected here; the import below shows what it holds by
                    // restoring the report's SQL from it.
                    WithWindows(((ToolStripMenuItem)Field(frame, "miExportTo")).PerformClick, FileName(rep));

                    // Import of a report whose name is taken asks first; No leaves the one stored.
                    Sql("UPDATE tblReports SET report_sql = 'SELECT 1' WHERE report_name = 'Staff list'");
                    // Two windows in order: the file dialog picks the .rep file, then the
                    // overwrite question is answered No.
                    var boxes = WithWindows(((Button)Field(frame, "btImport")).PerformClick, FileName(rep), box => box.DialogResult = DialogResult.No);
                    Assert.Equal(new[] { "There is already a report named: 'Staff list'\nDo you wish to overwrite this existing report?" }, boxes);
                    Assert.Equal("SELECT 1", Sql("SELECT report_sql FROM tblReports WHERE report_name = 'Staff list'"));
                    // Answering Yes writes the file's report over the stored one, so report_sql
                    // returns to the exported SELECT.
                    WithWindows(((Button)Field(frame, "btImport")).PerformClick, FileName(rep), box => box.DialogResult = DialogResult.Yes);
                    Assert.Equal("SELECT username, name FROM staff", Sql("SELECT report_sql FROM tblReports WHERE report_name = 'Staff list'"));
                    // The overwrite replaces the row in place; the grid must not show a second
                    // 'Staff list'.
                    Assert.Single(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["report_name"].Value == "Staff list");
                }
            }
            finally
            {
                // Every report row is deleted, not just the seeded one, so later tests start from
                // an empty table.
                Sql("DELETE FROM tblReports");
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void RunningAGridReportOpensItsWindowWhoseSearchFiltersTheRows()
        {
            // This report has a search_fld and no output_format. Unlike the Layout report above,
            // running it opens a non-modal frmGridReport, so the click needs no WithWindows.
            Sql("INSERT INTO tblReports (report_name, report_sql, search_fld, category) VALUES ('Staff grid', 'SELECT username, name FROM staff', 'username', 'Staff')");
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiNavReports").PerformClick();
                    var frame = Assert.IsType<ucReports>(main.CurrentFrame);
                    Select((GridControl)Field(frame, "gridControl"), "Staff grid");
                    ((ToolStripMenuItem)Field(frame, "miRunReport")).PerformClick();
                    // GridReportForms is a static list of open grid report windows; exactly one
                    // must exist after the first run.
                    frmGridReport window = Assert.Single(frmGridReport.GridReportForms);
                    try
                    {
                        // Only the report name and the opening bracket are checked; the rest of
                        // the title is not.
                        Assert.StartsWith("Staff grid (", window.Text);
                        var rows = (GridControl)Field(window.GridFrame, "gridControl1");
                        Assert.Contains(rows.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["username"].Value == "ADM");

                        // A value no username starts with leaves the grid empty; "AD" finds ADM.
                        var search = window.GridFrame.ucSearchCriteria1;
                        // The search field list offers the report's columns in the order the query
                        // selects them.
                        Assert.Equal(new object[] { "username", "name" }, search.cbSearchField.Items.Cast<object>());
                        search.cbSearchField.Text = "username";
                        search.txtSearchValue.Text = "ZZ";
                        ((Button)Field(search, "btSearch")).PerformClick();
                        // IsNewRow rows are skipped because the grid may show an empty row for new
                        // entries, which is not a search result.
                        Assert.Empty(rows.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow));
                        search.txtSearchValue.Text = "AD";
                        ((Button)Field(search, "btSearch")).PerformClick();
                        // "AD" matches the start of ADM, so ADM alone remains.
                        Assert.Equal(new[] { "ADM" }, rows.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => (string)r.Cells["username"].Value));

                        // Print Preview (cPrintPreview) shows the rows found under the report's name; Export writes them.
                        string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
                        DataTable shown = null;
                        // The step clicks btExport inside the preview, opening a file dialog while
                        // the step is still running. The tick is not blocked because it only
                        // called BeginInvoke, so the dialog becomes the second window and gets
                        // FileName(csv).
                        WithWindows(((DevExpress.XtraBars.BarButtonItem)Field(window, "bbiPrintPreview")).PerformClick, preview =>
                        {
                            Assert.Equal("Staff grid", preview.Text);
                            var control = Assert.IsType<frmPrintPreview>(preview).printControl1;
                            shown = (DataTable)control.Controls.OfType<DataGridView>().Single().DataSource;
                            ((Button)preview.Controls.OfType<FlowLayoutPanel>().Single().Controls["btExport"]).PerformClick();
                        }, FileName(csv));
                        // The preview holds only the rows left by the "AD" search, not all staff.
                        Assert.Equal(new[] { "ADM" }, shown.Rows.Cast<DataRow>().Select(r => (string)r["username"]));
                        // The CSV quotes its text values, so ADM appears as "ADM".
                        Assert.Contains("\"ADM\"", File.ReadAllText(csv));
                        File.Delete(csv);

                        // Run again brings the same window to the front.
                        ((ToolStripMenuItem)Field(frame, "miRunReport")).PerformClick();
                        // The second run reuses the open window, so the list still holds one.
                        Assert.Single(frmGridReport.GridReportForms);
                    }
                    finally
                    {
                        // Closed in finally so the window is not left open when an assertion above
                        // fails.
                        window.Close();
                    }
                }
            }
            finally
            {
                Sql("DELETE FROM tblReports");
            }
        }

        [Fact]
        public void QuotesMenuOpensTheClinicalSummaryOfTheQuotesPatientOnceAndClosingItForgetsIt()
        {
            // RETURNING id gives the new person's id; Convert is used because the scalar's boxed
            // type is not fixed here.
            long per = Convert.ToInt64(Sql("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Iris', 'Summaryton') RETURNING id"));
            try
            {
                // One quote, appointment, clinical note and invoice are seeded and no charges,
                // which is why the summary expects counts of (1) and Charges (0).
                Sql("INSERT INTO quote (per_id) VALUES ({0})", per);
                Sql("INSERT INTO appointment (clinic_id, per_id, start, finish, description) VALUES (1, {0}, '2026-03-02 10:00', '2026-03-02 10:30', 'Knee review')", per);
                Sql("INSERT INTO cn_case (per_id, notes) VALUES ({0}, 'Swelling down')", per);
                Sql("INSERT INTO invoice (per_id, clinic_id, number, total) VALUES ({0}, 1, 'INV-77', 45)", per);
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiNavQuotes").PerformClick();
                    var grid = Assert.IsType<ucGridQuotes>(main.CurrentFrame);
                    // The quote row is found by its id, looked up through the person it belongs
                    // to.
                    grid.SelectRow(Convert.ToInt64(Sql("SELECT id FROM quote WHERE per_id = {0}", per)));
                    // Single on the menu text fails the test if "Forms and Files" is absent or
                    // appears twice.
                    var files = ((ContextMenuStrip)Field(grid, "m_popupMenu")).Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Forms and Files");
                    var summary = files.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Clinical Summary");
                    summary.PerformClick();
                    // The summary opens without blocking and is kept in the static CSForm.
                    frmClinicalSummary window = frmClinicalSummary.CSForm;
                    Assert.True(window != null && window.Visible);
                    summary.PerformClick();
                    // A second click must bring back the same window, not build another.
                    Assert.Same(window, frmClinicalSummary.CSForm);
                    string text = ((RichTextBox)Field(window, "rtb")).Text;
                    foreach (string shown in new[] { "Firstname: Iris", "Appointments (1)", "Knee review", "Clinical Notes (1)", "Swelling down", "Charges (0)", "Invoices (1)", "INV-77" })
                        Assert.Contains(shown, text);
                    var tree = (DevExpress.XtraTreeList.TreeList)Field(window, "treeList1");
                    // The tree's top-level nodes give the section headings in order, Details
                    // first, with the same counts as the text.
                    Assert.Equal(new[] { "Details", "Appointments (1)", "Clinical Notes (1)", "Charges (0)", "Invoices (1)" }, tree.Nodes.Select(n => (string)n.GetValue("text")));
                    // Print shows the summary's tree in the print preview (cPrintPreview), as a picture.
                    int pictures = 0;
                    // Print opens a modal preview; the step counts the images in its document, and
                    // WithWindows then closes it.
                    WithWindows(((Button)Field(window, "btPrint")).PerformClick, preview =>
                        pictures = Assert.IsType<frmPrintPreview>(preview).printControl1.PrintingSystem.Document.Images.Count);
                    Assert.Equal(1, pictures);
                    window.Close();
                    // Closing the window clears the static reference, so the next Clinical Summary
                    // builds a new window.
                    Assert.False(frmClinicalSummary.CSFormExists);
                    // Open Clinical Notes shows the quote's patient's notes, that patient made active.
                    files.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Open Clinical Notes").PerformClick();
                    // Opening the notes makes the quote's person the active patient before the
                    // notes frame is shown.
                    Assert.Equal(per, main.ActivePatientID);
                    Assert.Contains("Swelling down", Assert.IsType<ucClinicalPatient>(main.CurrentFrame).HTML.Html);
                }
            }
            finally
            {
                // The dependent rows are deleted first and the person last, after every row that
                // names it.
                Sql("DELETE FROM quote WHERE per_id = {0}", per);
                Sql("DELETE FROM appointment WHERE per_id = {0}", per);
                Sql("DELETE FROM cn_case WHERE per_id = {0}", per);
                Sql("DELETE FROM invoice WHERE per_id = {0}", per);
                Sql("DELETE FROM per WHERE id = {0}", per);
            }
        }

        /// <summary>
        /// A report's options are stored with it (written back when the options are disposed, read
        /// again unchanged however often) and set the properties of the report they name.
        /// </summary>
        [Fact]
        public void ReportOptionsAreStoredWithTheReportAndSetTheReportsProperties()
        {
            try
            {
                // The report is not saved yet; its options are set first and stored along with it
                // by Save.
                var report = new cReport { ReportName = "Options", ReportSQL = "SELECT 1" };
                using (var options = new ObvaNex.cReportOptions(report))
                {
                    // SetOptionValue returns true only when the value changes, so setting the same
                    // value again gives false.
                    Assert.True(options.SetOptionValue("Landscape", "True"));
                    Assert.False(options.SetOptionValue("Landscape", "True"));
                    // Setting an option and then setting it to null removes it, as
                    // HasOption("Gone") shows below.
                    options.SetOptionValue("Gone", "x");
                    options.SetOptionValue("Gone", null);
                }
                // Save returns the new report_id, used below to load the report again.
                long id = report.Save();
                // Two passes: the second pass reads what the first pass's dispose wrote back.
                for (int i = 0; i < 2; i++)
                    using (var options = new ObvaNex.cReportOptions(new cReport(id, "")))
                    {
                        Assert.Equal("True", options.GetOptionValue("Landscape"));
                        Assert.False(options.HasOption("Gone"));
                        var xr = new DevExpress.XtraReports.UI.XtraReport();
                        // Landscape is stored as the text "True" and becomes the bool property on
                        // the layout report.
                        options.ApplyToXRReport(xr);
                        Assert.True(xr.Landscape);
                    }
                // The stored text joins its parts with \r: a rptoptions marker, an empty part,
                // then each option's name and value. Gone leaves no trace.
                Assert.Equal("rptoptions\r\rLandscape\rTrue", Sql("SELECT report_options FROM tblReports WHERE report_id = {0}", id));
            }
            finally
            {
                Sql("DELETE FROM tblReports");
            }
        }

        [Fact]
        public void ReportWhoseSqlFailsAndARenameToATakenNameGetTheirMessages()
        {
            // Two Layout reports: one whose SQL names a table that does not exist, and 'Other',
            // whose name serves as the taken name in the rename.
            Sql("INSERT INTO tblReports (report_name, report_sql, output_format) VALUES ('Broken', 'SELECT nothing FROM nowhere', 'Layout'), ('Other', 'SELECT 1', 'Layout')");
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiNavReports").PerformClick();
                    var frame = (ucReports)main.CurrentFrame;
                    var grid = (GridControl)Field(frame, "gridControl");
                    Select(grid, "Broken");
                    // No steps are given, so the error box is only read and then answered Yes by
                    // WithWindows.
                    var boxes = WithWindows(((ToolStripMenuItem)Field(frame, "miRunReport")).PerformClick);
                    Assert.Single(boxes);
                    Assert.StartsWith("The report 'Broken' could not be run:", boxes[0]);

                    // Copy stores "Broken (2)" and starts its rename; a taken name is refused.
                    ((ToolStripMenuItem)Field(frame, "miCopyReport")).PerformClick();
                    Assert.Equal(1L, Sql("SELECT count(*) FROM tblReports WHERE report_name = 'Broken (2)'"));
                    boxes = WithWindows(() =>
                    {
                        // CurrentCell is the copy's name cell in edit; EndEdit commits the new
                        // name, and DoEvents lets any posted handling run while the timer can
                        // still answer the box.
                        grid.CurrentCell.Value = "Other";
                        grid.EndEdit();
                        Application.DoEvents();
                    });
                    // Unlike the import, the rename only states the clash and asks nothing.
                    Assert.Equal(new[] { "There is already a report named: 'Other'" }, boxes);
                    // The copy still has its own name, so the rename was refused.
                    Assert.Equal(1L, Sql("SELECT count(*) FROM tblReports WHERE report_name = 'Broken (2)'"));
                }
            }
            finally
            {
                Sql("DELETE FROM tblReports");
            }
        }

        private static string[] Points(ucChart Chart)
        {
            // Turns every point of every series into "series argument value", so whole charts
            // compare as string arrays. A series named amount with argument 2026-01 and value 15
            // gives "amount 2026-01 15".
            var chart = (DevExpress.XtraCharts.ChartControl)Field(Chart, "chartControl1");
            return chart.Series.SelectMany(s => s.Points.Select(p => s.Name + " " + p.Argument + " " + p.Value)).ToArray();
        }

        [Fact]
        public void ChartDesignerSumsTheValuesByMonthAndTheSavedChartLoadsBack()
        {
            // Three rows: two in the first month with amounts 10 and 5, one in the next month with
            // 7. The text is cast to timestamp so the chart can group by date.
            const string data = "SELECT d::timestamp AS day, amount FROM (VALUES ('2026-01-05', 10), ('2026-01-20', 5), ('2026-02-03', 7)) v(d, amount)";
            try
            {
                // The chart is hosted on a form that is shown before data is loaded.
                using (var form = new Form())
                {
                    var chart = new ucChart { Title = "Takings" };
                    form.Controls.Add(chart);
                    form.Show();
                    chart.CreateDataTable(data);
                    // By default: the number of rows a day.
                    Assert.Equal(3, Points(chart).Length);

                    // In the designer, value field index 1 is amount, as the series name below
                    // shows. Sum per month with a Line chart is chosen, then Close is pressed.
                    WithWindows(chart.ShowDesigner, frm =>
                    {
                        ((ComboBox)Field(frm, "cbValueFields")).SelectedIndex = 1;
                        ((ComboBox)Field(frm, "cbValueFieldOperation")).SelectedItem = "Sum";
                        ((ComboBox)Field(frm, "cbDateGrouping")).SelectedItem = "Month";
                        ((ListView)Field(frm, "lvChartTypes")).Items.Cast<ListViewItem>().First(i => i.Text == "Line").Selected = true;
                        ((Button)Field(frm, "btClose")).PerformClick();
                    });
                    // BuildData recomputes the points from the new settings: 10 + 5 = 15 for the
                    // first month and 7 for the second.
                    chart.BuildData();
                    Assert.Equal(new[] { "amount 2026-01 15", "amount 2026-02 7" }, Points(chart));
                    // The designer changes are not yet stored, so IsSaved stays false until
                    // SaveInDB.
                    Assert.False(chart.IsSaved);

                    // SaveInDB gives the chart its id, which the loads below use.
                    chart.SaveInDB();
                    Assert.Equal("Takings", Sql("SELECT title FROM chart WHERE id = {0}", chart.id));

                    var again = new ucChart();
                    form.Controls.Add(again);
                    // The settings come from the stored row while the data comes from running the
                    // same query again; equal points show that grouping, sum and value field were
                    // all kept.
                    again.LoadFromDB(chart.id);
                    again.CreateDataTable(data);
                    Assert.Equal(Points(chart), Points(again));
                    // The stored chart type is restored as Line, read back through the designer's
                    // helper.
                    Assert.Equal(DevExpress.XtraCharts.ViewType.Line, frmChartDesigner.GetViewType((DevExpress.XtraCharts.ChartControl)Field(again, "chartControl1")));
                }
            }
            finally
            {
                // Every chart row is deleted, not only the one saved here.
                Sql("DELETE FROM chart");
            }
        }

        /// <summary>
        /// The patient editor's journal lists the person's appointments, clinical notes and invoices, newest
        /// first, and its search box keeps the entries that hold its text.
        /// </summary>
        [Fact]
        public void PatientEditorsJournalListsThePersonsHistoryAndSearchesIt()
        {
            // A random suffix keeps the surname unique across runs.
            string surname = "Journal" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long per = Convert.ToInt64(Sql("INSERT INTO per (kind, clinic_id, firstname, lastname) VALUES ('P', 1, 'Jo', {0}) RETURNING id", surname));
            try
            {
                // The invoice is dated earliest, then the appointment, then the note, so newest
                // first gives note, appointment, invoice.
                Sql("INSERT INTO appointment (clinic_id, per_id, start, finish, description) VALUES (1, {0}, '2026-03-02 10:00', '2026-03-02 10:30', 'Knee review')", per);
                Sql("INSERT INTO cn_case (per_id, start_date, notes) VALUES ({0}, '2026-03-05 09:00', 'Swelling down')", per);
                Sql("INSERT INTO invoice (per_id, clinic_id, number, date, total) VALUES ({0}, 1, 'INV-78', '2026-03-01', 45)", per);
                using (frmMain main = LogOn())
                {
                    frmEditorPatient ed = ClinicalTests.OpenPatient(main, per, surname);
                    var journal = (ucJournalSidebar)Field(ed, "m_journalSidebar");
                    Assert.True(journal.Visible && journal.FindForm() == ed);
                    var grid = (GridControl)Field(journal, "gridControl1");
                    // Each journal row is shown as "type: notes", matching the expected strings.
                    Func<string[]> shown = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["actlogtype"].Value + ": " + r.Cells["notes"].Value).ToArray();
                    // The invoice's notes text is built from its number and total, shown with two
                    // decimals.
                    Assert.Equal(new[] { "Clinical note: Swelling down", "Appointment: Knee review", "Invoice: Invoice INV-78 45.00" }, shown());
                    var search = (DevExpress.XtraEditors.ButtonEdit)Field(journal, "edSearch");
                    // Lower-case "knee" still finds "Knee review", so the search ignores case.
                    search.Text = "knee";
                    // the last key typed
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(search, new object[] { new KeyEventArgs(Keys.E) });
                    Assert.Equal(new[] { "Appointment: Knee review" }, shown());
                    ed.Close();
                }
            }
            finally
            {
                // Closes any patient editor still open when an assertion failed before ed.Close,
                // before the person's rows are deleted.
                foreach (frmEditorPatient open in Application.OpenForms.OfType<frmEditorPatient>().ToList())
                    open.Close();
                Sql("DELETE FROM appointment WHERE per_id = {0}", per);
                Sql("DELETE FROM cn_case WHERE per_id = {0}", per);
                Sql("DELETE FROM invoice WHERE per_id = {0}", per);
                Sql("DELETE FROM per WHERE id = {0}", per);
            }
        }

        /// <summary>
        /// A grid frame's Charts button: New Chart draws the grid's rows (the designer opens first), Save Chart
        /// keeps it for that grid, the menu lists it, and Delete Chart asks before it deletes.
        /// </summary>
        [Fact]
        public void GridFramesChartsButtonChartsTheRowsSavesAndDeletesTheChart()
        {
            // Starts from an empty chart table so the counts of 1 and 0 below refer only to the
            // chart made here.
            Sql("DELETE FROM chart");
            try
            {
                using (frmMain main = LogOn())
                {
                    main.FindRibbonItem("bbiNavStaff").PerformClick();
                    var grid = Assert.IsType<ucGridStaff>(main.CurrentFrame);
                    var menu = (DevExpress.XtraBars.PopupMenu)Field(grid, "m_chartPopup");
                    // Clicking btChart fills and shows the popup, and it is hidden again at once.
                    // Single fails the test if the caption is absent or doubled.
                    Func<string, DevExpress.XtraBars.BarItem> item = Caption =>
                    {
                        ((Button)Field(grid, "btChart")).PerformClick();
                        menu.HidePopup();
                        return menu.ItemLinks.Select(l => l.Item).Single(i => i.Caption == Caption);
                    };
                    bool designer = false;
                    // New Chart opens the designer modally; the step only records its type, and
                    // WithWindows closes it.
                    WithWindows(item("New Chart").PerformClick, frm => designer = frm is frmChartDesigner);
                    Assert.True(designer);
                    // m_charts holds the charts the frame shows; New Chart must add exactly one.
                    ucChart chart = ((List<ucChart>)Field(grid, "m_charts")).Single();
                    Assert.True(chart.Visible);
                    // By default one point a value of the first column (the staff id), counting the rows.
                    Assert.Equal(grid.GridTable.Rows.Count, Points(chart).Length);

                    ((ToolStripMenuItem)Field(chart, "miSaveChart")).PerformClick();
                    // The saved chart records the grid's type name, which ties it to that grid.
                    Assert.Equal("ucGridStaff", Sql("SELECT grid_name FROM chart WHERE id = {0}", chart.id));
                    // The saved chart is listed under the grid's caption. Choosing it while it is
                    // already shown leaves a single chart in m_charts.
                    item(grid.BaseCaption).PerformClick();
                    Assert.Single((List<ucChart>)Field(grid, "m_charts"));

                    var delete = (ToolStripMenuItem)Field(chart, "miDeleteChart");
                    // Answering No leaves the stored row in place.
                    Assert.Equal(new[] { "Are you sure you want to delete this chart?" }, ClinicOfficeDbTests.AnswerBoxes(delete.PerformClick, DialogResult.No));
                    Assert.Equal(1L, Sql("SELECT count(*) FROM chart"));
                    // Answering Yes removes the stored row and the chart from the frame's list.
                    ClinicOfficeDbTests.AnswerBoxes(delete.PerformClick, DialogResult.Yes);
                    Assert.Equal(0L, Sql("SELECT count(*) FROM chart"));
                    Assert.Empty((List<ucChart>)Field(grid, "m_charts"));
                }
            }
            finally
            {
                Sql("DELETE FROM chart");
            }
        }

        [Fact]
        public void TheHomePagesNewDashboardWidgetShowsTheDefaultDashboardOrSaysThereIsNone()
        {
            // With no dashboard rows, the first open must report that no default exists.
            Sql("DELETE FROM dashbrd");
            // the widget loads its tables with awaits, which come back through the thread's context: in the program the
            // message loop's, which an earlier test may have replaced on this thread
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (var main = LogOn())
                {
                    var newWidget = (DevExpress.XtraBars.BarItem)Field(main.CurrentFrame, "bbNewDashboardWidget");
                    string error = null;
                    DiaryTests.WithDialog<FormCustomizeDashboard>(() => newWidget.PerformClick(), frm =>
                    {
                        var panel = (DraraTix.InfoPanel)Field(Field(frm, "m_dashboard"), "pnlError");
                        // The error text is taken only when its panel is shown, so a hidden panel
                        // leaves error null.
                        error = panel.Visible ? panel.InfoText : null;
                        frm.Close();
                    });
                    Assert.Equal("Cannot find default dashboard", error);

                    // The Owed item's A/R data source is expected to read this slash-named view,
                    // as the wait message below says.
                    Sql("CREATE VIEW dbo.\"va/r\" AS SELECT id, name FROM staff");
                    // The XML text is passed as a parameter. Its Title holds [[Clinic]], and the
                    // other texts hold escaped cc tags around Patients and Room.
                    Sql("INSERT INTO dashbrd (name, is_default, xml) VALUES ('Clinic', true, {0})",
                        "<Dashboard><DataSources><DataSource Name=\"Provider\"/><DataSource Name=\"A/R\"/></DataSources><Items><Item Name=\"Title\" Type=\"Text\" Text=\"[[Clinic]] staff\"/>" +
                        "<Item Name=\"Seen\" Type=\"Text\" Text=\"&lt;cc&gt;Patients&lt;/cc&gt; seen today\"/><Item Name=\"Free\" Type=\"Text\" Text=\"Free &lt;cc&gt;Room&lt;/cc&gt; today\"/>" +
                        "<Item Name=\"Staff\" Type=\"Grid\" DataSource=\"Provider\"/><Item Name=\"Owed\" Type=\"Grid\" DataSource=\"A/R\"/></Items></Dashboard>");
                    // Caption options rename Patients to Clients and Room to Surgery, and the
                    // dashboard texts must use these captions.
                    Sql("INSERT INTO options (name, value) VALUES ('Caption_Patients', 'Clients'), ('Caption_Room', 'Surgery')");
                    string title = null, seen = null, free = null;
                    List<string> staff = null;
                    DiaryTests.WithDialog<FormCustomizeDashboard>(() => newWidget.PerformClick(), frm =>
                    {
                        var viewer = ((ucDashboard)Field(frm, "m_dashboard")).DashboardViewer;
                        var grid = (DataGridView)viewer.Layout.FindItemFromName("Staff").Control;
                        // Grid rows are loaded asynchronously, so the test waits for them rather
                        // than reading at once.
                        RecordsTests.WaitFor(() => grid.Rows.Count > 0, "the staff in the dashboard's grid");
                        var owed = (DataGridView)viewer.Layout.FindItemFromName("Owed").Control;
                        RecordsTests.WaitFor(() => owed.Rows.Count > 0, "the rows of the view named with a slash");
                        staff = grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["name"].Value)).ToList();
                        title = viewer.Layout.FindItemFromName("Title").Control.Text;
                        seen = viewer.Layout.FindItemFromName("Seen").Control.Text;
                        free = viewer.Layout.FindItemFromName("Free").Control.Text;
                        // Right-clicked twice, the menu still shows the date ranges it added the first time.
                        var menu = (DevExpress.XtraBars.PopupMenu)Field(viewer, "m_menu");
                        // The menu is raised and hidden twice, so the second opening meets the
                        // date range items the first one added.
                        for (int i = 0; i < 2; i++) { DraraTixTests.Raise((Control)Field(viewer, "m_items"), "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0)); menu.HidePopup(); }
                        var ranges = (DevExpress.XtraBars.BarButtonGroup)menu.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Single(l => l.Item.Caption == "Date Range").Item;
                        Assert.All(ranges.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>(), l => Assert.NotEqual(DevExpress.XtraBars.BarItemVisibility.Never, l.Item.Visibility));
                        frm.Close();
                    });
                    Assert.Contains(Convert.ToString(Sql("SELECT name FROM staff WHERE username = 'ADM'")), staff);
                    // [[Clinic]] becomes the current clinic's name.
                    Assert.Equal(Sql("SELECT name FROM clinic WHERE id = {0}", COLib.CO.ClinicID) + " staff", title);
                    Assert.Equal("Clients seen today", seen);
                    Assert.Equal("Free Surgery today", free);
                }
            }
            finally
            {
                // Removes the dashboards, the view and the two caption options this test added,
                // whichever step failed.
                Sql("DELETE FROM dashbrd");
                Sql("DROP VIEW IF EXISTS dbo.\"va/r\"");
                Sql("DELETE FROM options WHERE name IN ('Caption_Patients', 'Caption_Room')");
            }
        }
    }
}
