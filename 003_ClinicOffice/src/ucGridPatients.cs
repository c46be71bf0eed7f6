/*
 * A patient grid control lists patients sorted by surname and runs a word-by-word quick search
 * over a combined name, ID and address text. Its static merge routine asks for confirmation and
 * finds every table with a PATIENT_ID column. It drops and re-adds the foreign keys to patients,
 * moves the slave patient's rows to the master and marks the slave record as old. At the end it
 * adds the recorded constraints again. The grid's merge handler takes the two selected rows and
 * calls that routine, then refreshes the grid.
 */
namespace ClinicOffice;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using CO_DB;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using PSC_CO_Plugin;
using DraraTix;
using ZenleVo;

public class ucGridPatients : ucGrid2Base
{
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        BaseCaption = "Patients";
        BaseRecordTableName = PSC_CO_Plugin.Patients.Table.TableName;
        RecordType = eRecordType.Patient;
        RecordDesc = "patient";
        SuppressOpenRecord = SuppressNewRecord = SuppressDelRecord = false;
        Name = "ucGridPatients";
        Size = new Size(837, 466);
        ResumeLayout(false);
    }

    public ucGridPatients()
    {
        InitializeComponent();
    }

    protected override void OnMount()
    {
        base.OnMount();
        UseViewType(ViewType.Grid);
        SetSorting(PSC_CO_Plugin.Patients.SURNAME, SortType.Ascending);
        gridView1.OptionsView.ShowIndicator = true;
        BuildGridPopupMenu();

        // The sort is set to surname ascending above, before AllowSorting is switched off.
        AllowSorting = false;
    }

    public override void QuickSearch(string SearchStr)
    {
        SearchStr = SearchStr.Trim();
        // The base query returns only patients whose OLD_RECORD_INDICATOR is 'N', and adds one
        // uppercased text built from names, title, ID, city and address lines. COALESCE keeps
        // nullable parts from emptying the whole text.
        var SelectStr = string.Format("SELECT \"PATIENTS\".*, upper(\"SURNAME\")||' "
                                      + "'||upper(\"FORENAME\")||' "
                                      + "'||COALESCE(\"TITLE\",'')||' "
                                      + "'||COALESCE(\"PATIENT_ID\"::VARCHAR(20),'')||' "
                                      + "'||COALESCE(upper(\"CITY\"),'')||' "
                                      + "'||COALESCE(upper(\"ADDRESS_LINE_3\"),'')||' "
                                      + "'||COALESCE(upper(\"ADDRESS_LINE_2\"),'')||' "
                                      + "'||COALESCE(upper(\"ADDRESS_LINE_1\"),'')||' "
                                      + "'||COALESCE(upper(\"PREVIOUS_SURNAME\"),'') FROM \"PATIENTS\" "
                                      + "WHERE \"OLD_RECORD_INDICATOR\"='N'");
        if (!string.IsNullOrWhiteSpace(SearchStr))
        {
            // Each space-separated word adds its own ILIKE condition, so every word must appear
            // somewhere in the combined text. For example, "smith jo" adds '%SMITH%' and '%JO%'.
            // Single quotes in a word are doubled before the word is placed in the SQL.
            var SearchParts = SearchStr.Split(' ');
            foreach (var SearchPart in SearchParts)
                SelectStr += string.Format(" AND  upper(\"SURNAME\")||' "
                                           + "'||upper(\"FORENAME\")||' "
                                           + "'||COALESCE(\"TITLE\",'')||' "
                                           + "'||COALESCE(\"PATIENT_ID\"::VARCHAR(20),'')||' "
                                           + "'||COALESCE(upper(\"CITY\"),'')||' "
                                           + "'||COALESCE(upper(\"ADDRESS_LINE_3\"),'')||' "
                                           + "'||COALESCE(upper(\"ADDRESS_LINE_2\"),'')||' "
                                           + "'||COALESCE(upper(\"ADDRESS_LINE_1\"),'')||' "
                                           + "'||COALESCE(upper(\"PREVIOUS_SURNAME\"),'') ILIKE '%"
                                           + "{0}" + "%'", SearchPart.ToUpper().Replace("'", "''"));
        }
        // The result is capped at 100 rows whatever the search matched.
        SelectStr += " LIMIT 100 ";
        // The quick search replaces an earlier search (the search form's), which a refresh would otherwise apply again.
        SearchType = eSearchType.None;
        LoadGridData(SelectStr);
    }

    protected override void BuildGridPopupMenu()
    {
        base.BuildGridPopupMenu();
    }

    public static void MergePerRecords(long MasterID, long SlaveID)
    {
        var TargetTableRead = string.Empty;
        #region Question
        var Mess = new StringBuilder(Msg.HCUS003);
        // Any answer other than Yes leaves the method before the wait form is shown or anything is
        // changed.
        if (PSForm.frmPrompt(TASK_PROMPT.QUESTION, "Merge Contacts", Mess.ToString(),
                new[] { "##YES##", "Do not start the " + "&Merge" }, 50) != DialogResult.Yes)
            return;
        #endregion
        PSForm.ShowWaitForm();

        #region Merge All tables with PATIENT_ID CODE

        var DT = DB.General_GetTablesByCol("PATIENT_ID");
        var TableFK = new Dictionary<string, string>();
        var TablePK = new Dictionary<string, string>();
        // The loop walks a copy because DT is reused for ExecSQL inside it, which replaces its
        // rows. TablePK maps each table to the column that DT reported for it.
        foreach (DataRow? Row in DT.Copy().Rows)
        {
            BBPStatus.Caption = "Searching " + (string)(Row["TABLE_NAME"] ?? "") + " table for a foreign key to the Patients table";
            TablePK[(string)(Row["TABLE_NAME"] ?? "")] = (string)(Row["COLUMN_NAME"] ?? "");
            // Builds one ALTER TABLE ... DROP CONSTRAINT statement from pg_constraint for the
            // table's constraints to patients, and runs it only when text came back.
            DT.ExecSQL(
                "SELECT 'ALTER TABLE \"" + Row["TABLE_NAME"] + "\" ' || string_agg(CONCAT ('DROP CONSTRAINT ', \"conname\"), ', ') AS cmd "
                + "FROM pg_constraint "
                + "WHERE confrelid " + "=" + "(SELECT pg_constraint.conrelid FROM pg_constraint  INNER JOIN  pg_class ON \"conrelid\"=\"pg_class\".\"oid\" "
                + "WHERE conrelid::regclass::text ILIKE '" + Row["TABLE_NAME"] + "' "
                + "AND \"confrelid\"=pg_class.oid "
                + "AND confrelid::regclass::text ILIKE'patients'"
                + ")");
            var FK = (string)(DT.Read(0, "cmd"));
            if (FK.HasValue()) SQL.Execute(FK);
            // Builds the matching ADD CONSTRAINT text and the list of local key columns taken from
            // pg_get_constraintdef. The statement goes into DB.RestoreFKData and is executed. The
            // column list is kept in TableFK under "TABLE/COLUMN" for the restore loop at the end.
            DT.ExecSQL(
                "SELECT 'ALTER TABLE \"" + Row["TABLE_NAME"] + "\" ' || string_agg(CONCAT ('ADD CONSTRAINT ', \"conname\", ' FOREIGN KEY(', REGEXP_REPLACE(pg_get_constraintdef(\"oid\"), '^FOREIGN KEY \\((.*?)\\) REFERENCES (.*?)$', '\\1'), ') ', ' REFERENCES patients(' || \"column_name\" || ') ON DELETE CASCADE MATCH SIMPLE DEFERRABLE INITIALLY DEFERRED'), ', ') AS cmd, "
                + "string_agg(REGEXP_REPLACE(pg_get_constraintdef(\"oid\"), '^FOREIGN KEY \\((.*?)\\) REFERENCES (.*?)$', '\\1'), ', ') AS TablePKName "
                + "FROM pg_constraint "
                + "WHERE confrelid " + "=" + "(SELECT pg_constraint.conrelid FROM pg_constraint  INNER JOIN  pg_class ON \"conrelid\"=\"pg_class\".\"oid\" "
                + "WHERE conrelid::regclass::text ILIKE '" + Row["TABLE_NAME"] + "' "
                + "AND \"confrelid\"=pg_class.oid "
                + "AND confrelid::regclass::text ILIKE'patients'"
                + ")");
            var FK2 = (string)(DT.Read(0, "cmd"));
            TableFK[Row["TABLE_NAME"] + "/" + Row["COLUMN_NAME"]] = (string)(DT.Read(0, "TablePKName"));
            DB.RestoreFKData.Add(FK2);
            SQL.Execute(FK2);
        }

        var PATIENT_ID_ColumnName = PSC_CO_Plugin.Patients.Column.PATIENT_ID;
        foreach (var TableName in TablePK.Keys)
        {
            var ColumnName = TablePK[TableName];
            BBPStatus.Caption = "Updating " + TableName + " table";
            Application.DoEvents();
            // For PATIENT_RECORDS, the update is skipped when the slave's value there converts to
            // an empty string.
            if (TableName == "PATIENT_RECORDS" && ColumnName == "PATIENT_ID")
            {
                TargetTableRead = Convert.ToString(SQL.Scalar("SELECT \"" + ColumnName + "\" FROM \"" + TableName + "\" WHERE \"" + PATIENT_ID_ColumnName + "\" = {0}", CommandFlags.Parameters, SlaveID));
                if (TargetTableRead == "") continue;
            }

            // With MasterID 12, SlaveID 34 and column PATIENT_ID, this runs UPDATE "T" SET
            // "PATIENT_ID"=12 WHERE "PATIENT_ID"=34.
            SQL.Execute(string.Format("UPDATE \"{0}\" SET \"{2}\"={1} WHERE \"{2}\"={3}", TableName, MasterID, ColumnName, SlaveID));
        }

        // The slave row is kept, flagged old and linked to the master through MASTER_ID.
        SQL.Execute(string.Format("UPDATE \"PATIENTS\" SET \"OLD_RECORD_INDICATOR\"='Y' WHERE \"PATIENT_ID\"={0}", SlaveID));
        SQL.Execute(string.Format("UPDATE \"PATIENTS\" SET \"MASTER_ID\"={0} WHERE \"PATIENT_ID\"={1}", MasterID, SlaveID));
        // Every TICKLER_FILE row of type 'M' is set to PATIENT_ID 0, whichever patient it belonged
        // to.
        SQL.Execute("UPDATE \"TICKLER_FILE\" SET \"PATIENT_ID\"=0 WHERE \"TICKLER_TYPE\"='M'");

        #endregion
        DB.FillMissingPracticeReferenceDates();
        Application.DoEvents();
        foreach (var Key in TableFK.Keys)
        {
            // The key splits into table and column, and the table name is also used as the
            // constraint name. For example, "APPOINTMENTS/PATIENT_ID" adds constraint APPOINTMENTS
            // on "APPOINTMENTS"("PATIENT_ID"), referencing the column list recorded in TableFK.
            var aKeys = Key.Split('/');
            BBPStatus.Caption = "Restoring " + aKeys[0] + " table";
            SQL.Execute(string.Format(
                "ALTER TABLE \"{1}\" ADD CONSTRAINT {0} FOREIGN KEY (\"{2}\") REFERENCES patients (\"{3}\") ON DELETE CASCADE MATCH SIMPLE DEFERRABLE INITIALLY DEFERRED",
                aKeys[0], aKeys[0], aKeys[1], TableFK[Key]));
            Application.DoEvents();
        }

        // The wait form opened before the table scan is closed only here, after the restore loop.
        PSForm.CloseWaitForm();
    }

    void OnPatientMergeClick(object? Sender, System.EventArgs e)
    {
        // A second ID exists only when exactly two rows are selected, and it is the selected row
        // that is not the focused SelectedID. The focused ID counts only when it is above zero.
        var HistIndex = SelectedIDs.Length == 2 ? SelectedIDs.First(id => id != SelectedID) : (object?)null;
        var PerIndex = SelectedID > 0 ? SelectedID : (object?)null;
        if (HistIndex == null || PerIndex == null)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("Error Selecting Records\n\nPlease select two Contacts from the Grid!", "Patient Merge",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        // The non-focused record is passed as MasterID and the focused record as SlaveID, so the
        // focused record is the one marked old.
        MergePerRecords(Convert.ToInt64(HistIndex), Convert.ToInt64(PerIndex));
        RefreshGridData();
    }
}
