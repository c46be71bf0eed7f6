using System.Windows.Forms;
using DevExpress.XtraBars.Docking;

namespace ClinicOffice
{
	/// <summary>
	/// Serves a form that hosts dockable panels (IDockableHost): its dock manager, and the panel a
	/// hosted control sits in.
	/// </summary>
	public class cDockHostHelper
	{
		public Form Host { get; }
		public DockManager DockManager { get; }

		public cDockHostHelper(Form Host, DockManager DockManager = null)
		{
			this.Host = Host;
			this.DockManager = DockManager;
		}

		public DockPanel FindDockPanel(Control aControl)
		{
			for (Control c = aControl; c != null; c = c.Parent)
				if (c is DockPanel)
					return (DockPanel)c;
			return null;
		}
	}
}
