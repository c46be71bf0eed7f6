using System;
using System.Diagnostics;
using System.IO;

namespace ClinicOffice
{
	/// <summary>
	/// Process-wide names, paths and state of the program.
	/// </summary>
	public partial class cGlobals
	{
		public const string PROP_APP_PRODUCT_NAME = "clinicOffice";

		// The preferences the person editors read (AppConfig), their values, and the mark of a
		// referrer's tooltip when the referral instructions were left out.
		public const string kCfgUseTitleInMemoUI = "UseTitleInMemoUI";
		public const string kCfgPatientCodeIsNumeric = "PatientCodeIsNumeric";
		public const string kUseTitle = "1";
		public const string kDefaultPrefString = "0";
		public const string kRefByInstructionsOmited = " (instructions omitted)";

		public static bool IsUnicodeControlChar(char Letter) { return char.IsControl(Letter); }

		/// <summary>
		/// Command-line switches. The multi-instance switch is the one the older Program (Program.2.cs) checked.
		/// </summary>
		public const string EXE_COMMANDLINE_MULTIINSTANCE = " -new_db";
		public const string EXE_COMMANDLINE_SUPPRESS_SPLASH = " -nosplash";
		public const string EXE_COMMANDLINE_MAILTO = " -mailto";

		/// <summary>
		/// The splash window's title; a copy still starting up shows it. The force marker in a title
		/// marks a splash that may be replaced.
		/// </summary>
		public const string WINDOW_SPLASH = PROP_APP_PRODUCT_NAME + " starting";
		public const string WINDOW_SPLASH_FORCE = "[force]";

		public const string ERROR_RUNNING_MULT_INSTANCE = "Another copy of " + PROP_APP_PRODUCT_NAME + " is running and could not be closed.";

		public static bool BOOL_LOW_GRAPHICS = false;
		public static bool BOOL_IS_EXITING = false;

		/// <summary>
		/// The program's data folder and the folder that takes mailto requests for the running copy.
		/// </summary>
		public static string STR_PATH_DATA;
		public static string STR_PATH_MAILTO;

		public static frmMain MainForm;

		/// <summary>The colours the editors and grids mark staff, patients and companies with.</summary>
		public static System.Drawing.Color UserThemeColor = System.Drawing.Color.FromArgb(91, 155, 213);
		public static System.Drawing.Color PatientThemeColor = System.Drawing.Color.FromArgb(112, 173, 71);
		public static System.Drawing.Color CompanyThemeColor = System.Drawing.Color.FromArgb(237, 125, 49);

		/// <summary>
		/// The PostgreSQL database the program works on. Each defaults to the environment variable
		/// named beside it (the names sql/setup-db.sh reads), else to the local server's clinicoffice database.
		/// </summary>
		public static string DBHost = Environment.GetEnvironmentVariable("CO_DB_HOST") ?? "localhost";
		public static int DBPort = int.Parse(Environment.GetEnvironmentVariable("CO_DB_PORT") ?? "5432");
		public static string DBName = Environment.GetEnvironmentVariable("CO_DB_NAME") ?? "clinicoffice";
		public static string DBUser = Environment.GetEnvironmentVariable("CO_DB_USER") ?? "clinicoffice";
		public static string DBPassword = Environment.GetEnvironmentVariable("CO_DB_PASSWORD") ?? "clinicoffice";
		/// <summary>
		/// The licence server's address (the endpoint of LicenseServer.LicenseServerClient), from CO_LICENSE_SERVER;
		/// by default this machine, where stubs/LicenseServer serves.
		/// </summary>
		public static string LicenseServerAddress = Environment.GetEnvironmentVariable("CO_LICENSE_SERVER") ?? "http://localhost:8733/LicenseServer/";

		/// <summary>Development mode: the script editor registers the script methods (PasteSpecial). Off.</summary>
		public static bool ModDevel = false;

		/// <summary>The database's connection string.</summary>
		public static string DBConn { get { return PostgreSQLDB.SystemUtils.dbConnectionString; } }

		/// <summary>The rows of a query.</summary>
		public static System.Data.DataTable Execute(string Sql) { return CO_DB.SQL.Table(Sql); }

		/// <summary>The database server's time now.</summary>
		public static DateTime GetDateTimeFromDB() { return Convert.ToDateTime(CO_DB.SQL.Scalar("SELECT localtimestamp")); }

		/// <summary>The logged-on staff member's user name and user level (staff.group_level; ConstantsUserLevel).</summary>
		public static string UserName { get { return COLib.Staff.Current == null ? "" : Convert.ToString(COLib.Staff.Current["username"]); } }
		public static int CurrUserLevel { get { return COLib.Staff.Current == null ? 0 : Convert.ToInt32(CO_DB.SQL.Scalar("SELECT group_level FROM staff WHERE id = {0}", CO_DB.CommandFlags.Parameters, COLib.Staff.Current.ID)); } }

		public static void Initialize()
		{
			STR_PATH_DATA = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), PROP_APP_PRODUCT_NAME) + Path.DirectorySeparatorChar;
			STR_PATH_MAILTO = Path.Combine(STR_PATH_DATA, "MailTo") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(STR_PATH_MAILTO);
			BOOL_LOW_GRAPHICS = System.Windows.Forms.SystemInformation.TerminalServerSession;
		}

		/// <summary>
		/// Runs while the splash is up. The database is opened by the log-on frame.
		/// </summary>
		public static void InitializeDB()
		{
		}

		public static void DebugStartup(string Msg)
		{
			Debug.WriteLine("[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] " + Msg);
		}
	}
}
