using System.Collections.Generic;
using System.Linq;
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

		private readonly Dictionary<int, DockManager> m_dockManagers = new Dictionary<int, DockManager>();
		private readonly List<ucDockSidebar> m_sidebars = new List<ucDockSidebar>();

		/// <summary>The hosted control's inputs: Enter in one of them presses the control's default (Search) button.</summary>
		public void SetupInputHostedControls(Control Hosted)
		{
			foreach (Control input in Hosted.Controls)
				if (input is TextBoxBase || input is ComboBox)
					input.KeyDown += (s, e) =>
					{
						if (e.KeyCode == Keys.Enter && Hosted.Controls.OfType<Button>().FirstOrDefault() is Button search)
						{
							e.SuppressKeyPress = true;
							search.PerformClick();
						}
					};
		}

		/// <summary>Puts each sidebar (those that exist) on a tab of the sidebar control, which stands in the dock host.</summary>
		public void Setup(Control DockHost, TabControl SidebarControl, List<ucDockSidebar> Sidebars)
		{
			if (SidebarControl.Parent == null) DockHost.Controls.Add(SidebarControl);
			foreach (ucDockSidebar bar in Sidebars)
			{
				if (bar == null || m_sidebars.Contains(bar)) continue;
				TabPage page = new TabPage(bar.Text);
				bar.Dock = DockStyle.Fill;
				page.Controls.Add(bar);
				SidebarControl.TabPages.Add(page);
				m_sidebars.Add(bar);
			}
		}

		/// <summary>Another dock manager of the host, by its place.</summary>
		public void AddDockManager(int Index, DockManager Manager) { m_dockManagers[Index] = Manager; }

		/// <summary>The sidebars are disposed of as the host closes.</summary>
		public void KillCtrls()
		{
			foreach (ucDockSidebar bar in m_sidebars) bar.Dispose();
			m_sidebars.Clear();
		}

		/// <summary>The host's dock manager docks its panels on the host.</summary>
		public void InitDockPanel(Form Host) { if (DockManager != null) DockManager.Form = Host; }

		/// <summary>The host's dockable commands (float, dock) are enabled with the dock manager.</summary>
		public void UpdateDockableFormCommandStates(bool Enable) { DockManager?.SetEnabled(Enable); }

		public DockPanel FindDockPanel(Control aControl)
		{
			for (Control c = aControl; c != null; c = c.Parent)
				if (c is DockPanel)
					return (DockPanel)c;
			return null;
		}
	}
}
