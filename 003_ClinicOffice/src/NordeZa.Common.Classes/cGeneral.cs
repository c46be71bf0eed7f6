using System;
using System.IO;
using System.IO.Compression;

namespace NordeZa.Common.Classes
{
	public static class cGeneral
	{
		/// <summary>
		/// x: the name is made of hex digits.
		/// </summary>
		public enum TempFilenameFormat
		{
			x
		}

		/// <summary>
		/// A new file name in the temp folder that starts with Prefix.
		/// </summary>
		public static string MakeTempFilename(string Prefix, TempFilenameFormat Format)
		{
			return Path.Combine(Path.GetTempPath(), Prefix + Guid.NewGuid().ToString("N") + ".tmp");
		}

		/// <summary>
		/// The whole time from From to To, each count on its own: Days in days, Months in full
		/// months and Years in full years (so 1 year 3 months gives Months 15).
		/// </summary>
		public static void DateDifference(DateTime From, DateTime To, out int Days, out int Months, out int Years)
		{
			Days = (int)(To.Date - From.Date).TotalDays;
			Months = (To.Year - From.Year) * 12 + To.Month - From.Month;
			if (From.Date.AddMonths(Months) > To.Date) Months--;
			Years = Months / 12;
		}

		/// <summary>
		/// Writes FileName gzip-compressed into Folder, as its name plus .gz.
		/// </summary>
		public static void BinaryCompressFile(string Folder, string FileName)
		{
			Directory.CreateDirectory(Folder);
			using (FileStream src = File.OpenRead(FileName))
			using (FileStream dst = File.Create(Path.Combine(Folder, Path.GetFileName(FileName) + ".gz")))
			using (var zip = new GZipStream(dst, CompressionMode.Compress))
				src.CopyTo(zip);
		}
	}
}
