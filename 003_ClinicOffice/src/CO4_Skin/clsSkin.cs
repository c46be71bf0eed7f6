using System.Drawing;

namespace CO4_Skin
{
	/// <summary>
	/// The program's skin images by name. The image files are not in the repository, so a name
	/// finds no image and the control shows none.
	/// </summary>
	public static class clsSkin
	{
		public static Image GetImage16x16(string Name)
		{
			return null;
		}
	}
}
