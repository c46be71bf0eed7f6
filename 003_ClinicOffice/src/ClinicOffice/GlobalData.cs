using System.Windows.Forms;

namespace ClinicOffice
{
	/// <summary>The program-wide data the search panel and the SMS editor read.</summary>
	public static class GlobalData
	{
		/// <summary>
		/// True when the search index is asked through its cloud service's command line; the program has no such
		/// service, so the search panel searches the local database.
		/// </summary>
		public static bool MSCognitiveServices { get { return false; } }

		public static MainFormLink mainForm { get; } = new MainFormLink();

		/// <summary>The program's settings as the SMS editor reads them: each an option of the database.</summary>
		public class cConfig
		{
			/// <summary>The option's value; "" when it is not set.</summary>
			public string GetString(string Name)
			{
				return CO_DB.SQL.Str("select coalesce((select value from options where name = {0}), '')", CO_DB.CommandFlags.Parameters, Name);
			}

			public void SetString(string Name, string Value)
			{
				CO_DB.SQL.Execute("delete from options where name = {0}", CO_DB.CommandFlags.Parameters, Name);
				CO_DB.SQL.Execute("insert into options (name, value) values ({0}, {1})", CO_DB.CommandFlags.Parameters, Name, Value ?? "");
			}
		}

		public static readonly cConfig Config = new cConfig();

		/// <summary>The number messages are sent from.</summary>
		public static string SMSMobile { get { return Config.GetString(ConfigSettings.SMSMobile); } }

		/// <summary>The country code numbers are dialled with.</summary>
		public static string SMSCountry { get { return Config.GetString(ConfigSettings.SMSCountry); } }
	}

	/// <summary>The main form as the search panel uses it.</summary>
	public class MainFormLink
	{
		/// <summary>The search panel's expand and collapse items; frmMain's ribbon has none, so these show nowhere.</summary>
		public readonly DevExpress.XtraBars.BarButtonItem bbiSearchPanelCollapse = new DevExpress.XtraBars.BarButtonItem(),
			bbiSearchPanelExpand = new DevExpress.XtraBars.BarButtonItem();

		/// <summary>Mounts the frame in frmMain (which has one place for frames, whatever the location) with the command.</summary>
		public void ShowFrame(Control Sender, eFrameType FrameType, eScreenLocation Location, string CommandStr)
		{
			cGlobals.MainForm?.MountFrame(FrameType, CommandStr);
		}
	}

	/// <summary>The SMS account's settings, by the names of the options that cSMSController reads.</summary>
	public static class ConfigSettings
	{
		public const string SMSAccountUsername = "SMSUsername";
		public const string SMSAccountPassword = "SMSPassword";
		public const string SMSLandline = "SMSLandline";
		public const string SMSMobile = "SMSOriginator";
		public const string SMSCountry = "SMSCountryCode";
	}

	public enum eScreenLocation { InNewPanelTab }

	/// <summary>How a frame shows a record: viewMode selects it ("viewMode,ID").</summary>
	public enum eFrameMode { viewMode }
}
