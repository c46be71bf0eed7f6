namespace PSImages
{
	/// <summary>
	/// The program's image sets; UseOldImages picks the older set.
	/// </summary>
	public class cImageManager
	{
		public static cImageManager Instance { get; } = new cImageManager();

		public bool UseOldImages { get; set; }

		public enum ImageIndex
		{
		}
	}
}
