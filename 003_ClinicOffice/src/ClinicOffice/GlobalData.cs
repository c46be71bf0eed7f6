using System.Windows.Forms;

namespace ClinicOffice
{
	/// <summary>The program-wide data the search panel reads.</summary>
	public static class GlobalData
	{
		/// <summary>
		/// True when the search index is asked through its cloud service's command line; the program has no such
		/// service, so the search panel searches the local database.
		/// </summary>
		public static bool MSCognitiveServices { get { return false; } }

		public static MainFormLink mainForm { get; } = new MainFormLink();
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

	public enum eScreenLocation { InNewPanelTab }

	/// <summary>How a frame shows a record: viewMode selects it ("viewMode,ID").</summary>
	public enum eFrameMode { viewMode }
}
