namespace PSImages
{
	/// <summary>
	/// The program's image sets; UseOldImages picks the older set.
	/// </summary>
	public class cImageManager
	{
		public static cImageManager Instance { get; } = new cImageManager();

		public static cImageManager GetInstance() { return Instance; }

		public bool UseOldImages { get; set; }

		/// <summary>The image for the index: none (the program's image sets are not in the repository).</summary>
		public System.Drawing.Image GetImage(ImageIndex Index)
		{
			return null;
		}

		/// <summary>
		/// The title image for the index. The program's image sets are not in the repository, so there is none.
		/// </summary>
		public static System.Drawing.Image GetTitleImage(ZenleVo.cImageManager.ImageIndex Index)
		{
			return null;
		}

		public enum ImageIndex
		{
		}
	}
}
