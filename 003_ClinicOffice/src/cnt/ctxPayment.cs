using System;
using ClinicOffice;
using CO_DB;
using COLib;

namespace cnt
{
    /// <summary>The words the program shows for a payment.</summary>
    public static class ctxPayment
    {
        public const string SingularTitle = "Payment";
    }

    /// <summary>The allocation line of the payment editor.</summary>
    public static class ctxFmtAlloc
    {
        /// <summary>"Allocated 90.00 of 100.00" and, when there are refunds, "(refunded 20.00)".</summary>
        public static string Format(decimal Allocated, decimal Amount, decimal Refunded)
        {
            return "Allocated " + CAmount.FormatCurrency(Allocated) + " of " + CAmount.FormatCurrency(Amount)
                + (Refunded != 0m ? " (refunded " + CAmount.FormatCurrency(-Refunded) + ")" : "");
        }
    }

    /// <summary>What the user's screens are told and shown: changed records, and a record to open.</summary>
    public static class ctxEndUser
    {
        /// <summary>Tells the open screens that a record of the table ("id:N") has been added, changed or deleted.</summary>
        public static void NotifyDataChange(string Table, string Info, string Change)
        {
            long id = new cRecordCollection(Info).Items.Count > 0 ? long.Parse("0" + new cRecordCollection(Info).Items[0].getFieldValueAsString("id")) : 0;
            cChangeInfo info = new cChangeInfo(Table, id) { Change = (cChangeInfo.ChangeType)Enum.Parse(typeof(cChangeInfo.ChangeType), Change) };
            cDBase.Default.ReportChangedInfo(new[] { info }, typeof(ctxEndUser).FullName);
        }

        /// <summary>Opens the record that the values string names ("type=invoice\0id=5", "type=patient\0value=7").</summary>
        public static void ViewRecord(string Values)
        {
            cStringDB str = new cStringDB(Values);
            string type = str.getFirstAsString("type");
            long id = str.getFirstAsLng(type == cInvoice.TABLE_NAME ? "id" : "value");
            frmEditorBaseRec.OpenRecord?.Invoke(type == cInvoice.TABLE_NAME ? eRecordType.Invoice : eRecordType.Patient, id);
        }
    }
}
