using System;
using System.Windows.Forms;

namespace PSLoqate
{
    public delegate void LoqateAddressEventHandler(object sender, cLoqateFindResult Result);
    public delegate void LoqateErrorEventHandler(object sender, string ErrorMsg);

    /// <summary>
    /// The postcode lookup of the address editors: Lookup lists the addresses Loqate finds for a postcode;
    /// choosing one raises OnSelectedAddress, a double click or Enter OnConfirmedAddress, and a refusal of the
    /// service OnLoqateAPIError (also shown in the control). The Setup link raises OnSetupClicked.
    /// </summary>
    public class ucPostcodeLookup : UserControl
    {
        public event EventHandler OnSetupClicked;
        public event LoqateAddressEventHandler OnSelectedAddress;
        public event LoqateAddressEventHandler OnConfirmedAddress;
        public event LoqateErrorEventHandler OnLoqateAPIError;

        public readonly ListBox lbAddresses = new ListBox { Name = "lbAddresses", Dock = DockStyle.Fill, IntegralHeight = false };
        public readonly Label lblStatus = new Label { Name = "lblStatus", Dock = DockStyle.Top, Height = 20 };
        private readonly LinkLabel lnkSetup = new LinkLabel { Name = "lnkSetup", Text = "Setup...", Dock = DockStyle.Bottom, Height = 18 };

        public ucPostcodeLookup()
        {
            Controls.Add(lbAddresses);
            Controls.Add(lblStatus);
            Controls.Add(lnkSetup);
            lbAddresses.SelectedIndexChanged += (s, e) => Choose(OnSelectedAddress);
            lbAddresses.DoubleClick += (s, e) => Choose(OnConfirmedAddress);
            lbAddresses.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Choose(OnConfirmedAddress); };
            lnkSetup.LinkClicked += (s, e) => OnSetupClicked?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Lists the addresses of the postcode; a group (a street, a building) is opened to its addresses.</summary>
        public void Lookup(string Postcode)
        {
            lbAddresses.Items.Clear();
            if (string.IsNullOrWhiteSpace(Postcode))
            {
                lblStatus.Text = "Enter a postcode to look up.";
                return;
            }
            try
            {
                foreach (cLoqateAPI.cFindItem item in cLoqateAPI.Find(Postcode.Trim()))
                    if (item.IsAddress)
                        lbAddresses.Items.Add(item);
                    else
                        foreach (cLoqateAPI.cFindItem inner in cLoqateAPI.Find(Postcode.Trim(), item.Id))
                            if (inner.IsAddress) lbAddresses.Items.Add(inner);
                lblStatus.Text = lbAddresses.Items.Count == 0 ? "No addresses found for " + Postcode.Trim() + "." : lbAddresses.Items.Count + " addresses found.";
            }
            catch (cLoqateException ex)
            {
                lblStatus.Text = ex.Message;
                OnLoqateAPIError?.Invoke(this, ex.Message);
            }
        }

        private void Choose(LoqateAddressEventHandler Handler)
        {
            var item = lbAddresses.SelectedItem as cLoqateAPI.cFindItem;
            if (item == null) return;
            try
            {
                Handler?.Invoke(this, cLoqateAPI.Retrieve(item.Id));
            }
            catch (cLoqateException ex)
            {
                lblStatus.Text = ex.Message;
                OnLoqateAPIError?.Invoke(this, ex.Message);
            }
        }
    }

    /// <summary>An address the lookup found.</summary>
    public class cLoqateFindResult
    {
        public string Company, Address1, Address2, Address3, TownCity, County, Postcode, Country;
    }
}
