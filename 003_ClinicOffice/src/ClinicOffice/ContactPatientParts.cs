using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    /// <summary>The options (table options) frmContactPatient reads through a cGlobals.</summary>
    public partial class cGlobals
    {
        /// <summary>The option's value as a number; Default when it is unset or not a number.</summary>
        public long GetNumber(string Name, long Default)
        {
            long Value;
            return long.TryParse(GlobalData.Config.GetString(Name), out Value) ? Value : Default;
        }

        /// <summary>The option's value; Default when it is unset.</summary>
        public string GetString(string Name, string Default)
        {
            string Value = GlobalData.Config.GetString(Name);
            return Value == "" ? Default : Value;
        }
    }

    /// <summary>
    /// The text of the SMS editor under the name frmContactPatient uses, and the template text the
    /// dialog keeps beside it.
    /// </summary>
    public partial class ucSMSEditor
    {
        public string TextMsg { get { return Message; } set { Message = value; } }
        public string TextTemplate { get; set; } = "";
    }

    /// <summary>
    /// The text of the e-mail editor under the name frmContactPatient uses, and the template text and
    /// subject the dialog keeps beside it.
    /// </summary>
    public partial class ucEmailEditor
    {
        public string TextMsg { get { return Body; } set { Body = value; } }
        public string TextTemplate { get; set; } = "";
        public string SubjTemplate { get; set; } = "";
    }

    /// <summary>The SMS account that frmContactPatient's "set up" link opens: the program's SMS account settings.</summary>
    public class frmSetupTextAnywhereAccount : ShowSMSSetting
    {
    }

    /// <summary>The contact systems (the e-mail server and sender) that frmContactPatient's link opens: the system options.</summary>
    public class frmSetupContactSystems : DevExpress.XtraEditors.XtraForm
    {
        public frmSetupContactSystems()
        {
            Form Options = cController.CreateSystemOptions();
            Text = Options.Text;
            ClientSize = Options.ClientSize;
            while (Options.Controls.Count > 0)
                Controls.Add(Options.Controls[0]);
            Shown += (s, e) => { foreach (ucAdminFormAdapter a in Controls.OfType<ucAdminFormAdapter>()) a.RefreshData(); };
            Options.Dispose();
        }
    }
}
