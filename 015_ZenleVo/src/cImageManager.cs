namespace ZenleVo
{
    /// <summary>
    /// The program's shared image lists: ImageIndex numbers the images that the ribbons and menus
    /// show by index.
    /// </summary>
    public class cImageManager
    {
        public enum ImageIndex
        {
            EMPTY = -1,
            Blank = 0,
            Patient, Contact, Staff, User, Company, Vehicle, Associate, Attach, Dollar, Edit_document,
            Email, Images, Notice, PatientRecall, Prescription, RemoteAccess, Stock,
            Flag32, GrayFlag32, LowPriorityFlag32,
            CalAppt, CalApptArrived, CalApptBooked, CalApptConfirmed, CalApptNextUp, CalApptOnHold,
            CalApptReady, CalApptTentative, CalApptUnder, CalApptWaiting,
            billAll, billCash, billCredit, billInvoice, billPurchase, billRefund
        }
    }
}
