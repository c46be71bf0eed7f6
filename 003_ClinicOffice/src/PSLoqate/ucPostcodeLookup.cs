using System.Windows.Forms;

namespace PSLoqate
{
    /// <summary>
    /// The in-place postcode lookup of the address editors. The lookup service (Loqate) is a remote
    /// service that the program has no account with here, so the control offers no addresses.
    /// </summary>
    public class ucPostcodeLookup : UserControl
    {
    }

    /// <summary>An address the lookup found.</summary>
    public class cLoqateFindResult
    {
        public string Company, Address1, Address2, Address3, TownCity, County, Postcode, Country;
    }

    /// <summary>The window the lookup's addresses are listed in.</summary>
    public class frmLoqateLookup : Form
    {
    }
}
