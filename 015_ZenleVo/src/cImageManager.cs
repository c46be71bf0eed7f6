namespace ZenleVo
{
    /// <summary>
    /// The program's shared image lists: ImageIndex numbers the images that the ribbons and menus
    /// show by index.
    /// </summary>
    public class cImageManager
    {
        /// <summary>The standard image set.</summary>
        public static cImageManager AzStandard { get; } = new cImageManager();

        /// <summary>The image of the index at the size. The program's image sets are not in the repository, so there is none.</summary>
        public System.Threading.Tasks.Task<System.Drawing.Image> GetImage(ImageIndex Index, ImgRes Size)
        {
            return System.Threading.Tasks.Task.FromResult<System.Drawing.Image>(null);
        }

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

    /// <summary>The sizes of an image set.</summary>
    public enum ImgRes { _16px, _22px, _32px }
}
