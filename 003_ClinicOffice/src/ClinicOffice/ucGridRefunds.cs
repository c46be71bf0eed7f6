namespace ClinicOffice
{
    /// <summary>
    /// The refunds list (Home › Finances › Refunds, the frame of eFrameType.Refunds): the rows of table
    /// refund. New and Open use the refund editor (frmEditorRefund); a refund is deleted in its editor,
    /// which allows it only while it is neither allocated nor printed.
    /// </summary>
    public class ucGridRefunds : ucGrid2Base
    {
        public ucGridRefunds()
        {
            Name = "ucGridRefunds";
            BaseCaption = "Refunds";
            BaseRecordTableName = cRefund.TABLE;
            RecordType = eRecordType.Refund;
            RecordDesc = "refund";
            SuppressOpenRecord = SuppressNewRecord = false;
        }
    }
}
