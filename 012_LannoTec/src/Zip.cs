using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace LannoTec {
	/// <summary>Binary values as the editors store them: an image as PNG bytes, and comparing two values.</summary>
	public static class Zip {
		public static class Binary {
			public static bool Equals(byte[] A, byte[] B) {
				return A == null ? B == null : B != null && A.SequenceEqual(B);
			}

			public static byte[] ToByteArray(Image Img) {
				using (MemoryStream ms = new MemoryStream()) {
					Img.Save(ms, ImageFormat.Png);
					return ms.ToArray();
				}
			}
		}
	}
}
