namespace ClinicOffice
{
	/// <summary>
	/// The program's instance as the lists name it, and its main window.
	/// </summary>
	public static class Get
	{
		/// <summary>The name the program's entries start with.</summary>
		public static string InstanceNamePrefix
		{
			get { return GlobalSettings.ApplicationTitle; }
		}

		public static cMdiParent MdiParentForm { get; } = new cMdiParent();

		public class cMdiParent
		{
			/// <summary>Whether the user may change the area's entries. The program keeps no menu rights, so every
			/// area is open to every user.</summary>
			public bool MenuRequires(ReadOnly Area)
			{
				return true;
			}
		}
	}

	/// <summary>The areas whose entries a user may be kept from changing.</summary>
	public enum ReadOnly
	{
		Medical
	}

	/// <summary>The searches of a list.</summary>
	public static class Search
	{
		/// <summary>The periods a list's dates can be limited to: UserRange, the days the user chose.</summary>
		public enum DateRange
		{
			UserRange
		}
	}
}
