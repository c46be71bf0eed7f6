namespace ClinicOffice
{
	/// <summary>
	/// A ribbon form of its own for a screen that leaves the main window, with dockable panels.
	/// </summary>
	public class frmDockableRibbonHost : DevExpress.XtraBars.Ribbon.RibbonForm, IDockableHost
	{
		private cDockHostHelper m_dockHostHelper;

		public frmDockableRibbonHost()
		{
			m_dockHostHelper = new cDockHostHelper(this);
		}

		public cDockHostHelper DockHostHelper => m_dockHostHelper;
	}
}
