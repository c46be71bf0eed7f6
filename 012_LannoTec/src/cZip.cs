/*
 * Wraps SharpZipLib to build and extract zip archives on disk, and to gzip bytes, text or files
 * into byte-array columns of a DataRow and back. The archive helpers use FastZip for folder and
 * filter work, and ZipFile for adding a list of files to a new or existing archive. The field
 * helpers stream through GZip streams in 4096-byte chunks into MemoryStreams. Text is encoded as
 * UTF-8 both ways, so CompressTextToField and DecompressFieldtoText round-trip. No state is shared
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ZenleVo;

namespace LannoTec {
	public static class cZip {
		public static void Zip(string ZipFile, string FileToZip, string Password = "") {
			FastZip fZip = new FastZip();
			fZip.Password = Password;
			// The filter is a regular expression on the full path, so the name is escaped and anchored.
			fZip.CreateZip(ZipFile, Path.GetDirectoryName(FileToZip), false, @"[\\/]" + Regex.Escape(Path.GetFileName(FileToZip)) + "$");
		}

		/// <summary>
		/// Filter is a FastZip regular expression, not a wildcard, so "*.*" becomes an empty filter
		/// and a single leading '*' is trimmed, turning "*.txt" into ".txt".
		/// </summary>
		public static void Zip(string ZipFile, string SrcDir, bool Recurse, string Filter, string Password = "") {
			FastZip fZip = new FastZip();
			fZip.Password = Password;
			if( Filter == "*.*" ) {
				Filter = "";
			}
			if( Filter.StartsWith("*.") ) {
				Filter = Filter.Remove(0,1);
			}
			fZip.CreateZip(ZipFile, SrcDir, Recurse, Filter);
		}

		/// <summary>
		/// Opens the archive if it exists, otherwise creates it. Each file is stored flat under its
		/// file name only, dropping its folders, and all additions are committed as one update.
		/// </summary>
		public static void Zip(string ZipFile, string[] FilesToZip, string Password = "") {
			ICSharpCode.SharpZipLib.Zip.ZipFile zipFile = null;
			if( !File.Exists(ZipFile) ) {
				zipFile = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(ZipFile);
			} else {
				zipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(ZipFile);
			}
			zipFile.Password = Password;

			zipFile.BeginUpdate();

			foreach(string fTemp in FilesToZip) {
				zipFile.Add(fTemp, Path.GetFileName(fTemp));
			}
			zipFile.CommitUpdate();
			zipFile.Close();
		}

		public static void Unzip(string ZipFile, string DestDir, string Password = "", bool Overwrite = true) {
			FastZip fz = new FastZip();
			fz.Password = Password;
			// The nulls and empty strings give no confirm callback and no file or folder filters.
			// The final true asks FastZip to restore entry timestamps. With Overwrite false,
			// existing files are left as they are.
			fz.ExtractZip(ZipFile, DestDir, Overwrite ? FastZip.Overwrite.Always : FastZip.Overwrite.Never, null, "", "", true);
		}

		public enum eFileConflict {
			Rename,
			Overwrite,
			Prompt,
			Fail
		}

		/// <summary>
		/// Gunzips a byte-array field into FileName after resolving any name conflict, and returns
		/// the name actually written. Returns "" if the user declines to overwrite. Overwrite does
		/// no check, because File.Create truncates an existing file.
		/// </summary>
		public static string DecompressFieldToFile(DataRow Row, string FieldName, string FileName, eFileConflict ConflictAction) {
			MemoryStream cStream = new MemoryStream((byte[])Row[FieldName]);
			cStream.Position = 0;
			GZipInputStream gzi = new GZipInputStream(cStream);

			switch(ConflictAction) {
				case eFileConflict.Rename:
					// Loops until a free name is found, since each generated name may itself
					// already exist.
					while( File.Exists(FileName) ) {
						FileName = cMisc.GetUnusedFileName(FileName);
					}
					break;
				case eFileConflict.Fail:
					if( File.Exists(FileName) ) {
						throw new IOException("Destination file already exists");
					}
					break;
				case eFileConflict.Prompt:
					if( File.Exists(FileName) && MessageBox.Show("'" + FileName + "' already exists." + Environment.NewLine + Environment.NewLine + "Do you want to overwrite it?", "Overwrite File?", MessageBoxButtons.YesNo) == DialogResult.No ) {
						return "";
					}
					break;
			}

			// Set when the field turns out not to be gzip data; the raw bytes are then written
			// instead.
			bool BadData = false;

			FileStream ofStream = System.IO.File.Create(FileName);
			try {
				byte[] data = new byte[4096];
				StreamUtils.Copy(gzi, ofStream, data);
			} catch( Exception p) {
				// A "magic byte" error from the gzip reader means the stored bytes have no gzip
				// header. Any other error is rethrown after finally closes the file.
				if( p.Message.Contains("magic byte")) {
					BadData = true;
				} else {
					throw;
				}
			} finally {
				ofStream.Close();
				ofStream.Dispose();
			}
			if( BadData ) {
				if( File.Exists(FileName) ) {
					File.Delete(FileName);
				}
				// The partial output is replaced. WriteTo writes the whole field buffer whatever
				// the stream position is.
				ofStream = File.Create(FileName);
				cStream.WriteTo(ofStream);
				ofStream.Close();
			}
			return FileName;
		}

		public static MemoryStream DecompressFieldToMemStream(DataRow Row, string FieldName) {
			MemoryStream cStream = new MemoryStream((byte[])Row[FieldName]);
			cStream.Position = 0;
			GZipInputStream gzi = new GZipInputStream(cStream);

			MemoryStream ms = new MemoryStream();

			byte[] data = new byte[4096];
			StreamUtils.Copy(gzi, ms, data);

			// Rewound so the caller reads from the first decompressed byte.
			ms.Position = 0;
			return ms;
		}

		public static string DecompressFieldtoText( DataRow Row, string FieldName) {
			MemoryStream ms = DecompressFieldToMemStream(Row, FieldName);

			return Encoding.UTF8.GetString(ms.ToArray());
		}

		public static long CompressFileToField(DataRow Row, string FieldName, string FileName) {
			return CompressFileToField(Row, FieldName, FileName, "", "");
		}

		/// <summary>
		/// FNSize and FNSizeC are optional column names for the original and compressed sizes; an
		/// empty string skips that column. Returns the compressed length.
		/// </summary>
		public static long CompressFileToField(DataRow Row, string FieldName, string FileName, string FNSize, string FNSizeC) {
			using( FileStream fsIn = File.OpenRead(FileName) ) {
				MemoryStream memStreamOut = new System.IO.MemoryStream();
				GZipOutputStream gzOut = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(memStreamOut);

				byte[] data = new byte[4096];
				StreamUtils.Copy(fsIn, gzOut, data);

				// Finish writes the gzip trailer but leaves memStreamOut open, so its length and
				// contents can still be read.
				gzOut.Finish();
				if( fsIn.Length == 0 ) {
					throw new Exception("The file length reads as zero bytes! The file may be in use by another process.");
				}else if(memStreamOut.Length == 0 ) {
					throw new Exception("Compression resulted in zero length file! The file may be in use by another process.");
				}

				// Rewinding is required because writing left the position at the end, and Read
				// would otherwise copy nothing.
				memStreamOut.Position = 0;
				byte[] buffer2 = new byte[memStreamOut.Length];
				memStreamOut.Read(buffer2, 0, System.Convert.ToInt32(memStreamOut.Length));

				Row[FieldName] = buffer2;
				if(FNSize != "" ) {
					Row[FNSize] = fsIn.Length;
				}
				if( FNSizeC != "" ) {
					Row[FNSizeC] = memStreamOut.Length;
				}

				return memStreamOut.Length;
			}
		}

		/// <summary>
		/// Same gzip path as CompressBytesToField, but it returns the compressed bytes instead of
		/// storing them. Empty input throws.
		/// </summary>
		public static byte[] GetCompressedBytes(byte[] Data) {
			using( MemoryStream fsIn = new MemoryStream(Data) ) {
				MemoryStream memStreamOut = new System.IO.MemoryStream();
				GZipOutputStream gzOut = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(memStreamOut);

				byte[] sBuffer = new byte[4096];
				StreamUtils.Copy(fsIn, gzOut, sBuffer);

				gzOut.Finish();
				if( fsIn.Length == 0 ) {
					throw new Exception("The source text reads as zero bytes!");
				} else if( memStreamOut.Length == 0 ) {
					throw new Exception("Compression resulted in zero length stream!");
				}

				memStreamOut.Position = 0;
				byte[] buffer2 = new byte[memStreamOut.Length];
				memStreamOut.Read(buffer2, 0, System.Convert.ToInt32(memStreamOut.Length));

				return buffer2;
			}
		}

		public static long CompressBytesToField(DataRow Row, string FieldName, byte[] Data) {
			using( MemoryStream fsIn = new MemoryStream(Data) ) {
				MemoryStream memStreamOut = new System.IO.MemoryStream();
				GZipOutputStream gzOut = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(memStreamOut);

				byte[] sBuffer = new byte[4096];
				StreamUtils.Copy(fsIn, gzOut, sBuffer);

				gzOut.Finish();
				if( fsIn.Length == 0 ) {
					throw new Exception("The source text reads as zero bytes!");
				} else if( memStreamOut.Length == 0 ) {
					throw new Exception("Compression resulted in zero length stream!");
				}

				memStreamOut.Position = 0;
				byte[] buffer2 = new byte[memStreamOut.Length];
				memStreamOut.Read(buffer2, 0, System.Convert.ToInt32(memStreamOut.Length));

				Row[FieldName] = buffer2;

				return memStreamOut.Length;
			}
		}

		/// <summary>
		/// Encodes the text as UTF-8, matching DecompressFieldtoText. An empty string therefore
		/// throws inside CompressBytesToField.
		/// </summary>
		public static void CompressTextToField(DataRow Row, string FieldName, string TextToCompress) {
			byte[] data = Encoding.UTF8.GetBytes(TextToCompress);

			CompressBytesToField(Row, FieldName, data);
		}
	}
}
