using System;
using System.Data;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using LannoTec;
using Xunit;

namespace Tests
{
    public class LannoTecTests : IDisposable
    {
        /// <summary>
        /// A random folder per test: xUnit makes a new instance for each test, so tests share no
        /// files, and Dispose deletes the folder with its contents.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public LannoTecTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "src"));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string[] Entries(string zip)
        {
            using (ZipFile z = new ZipFile(zip)) return z.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void ZipsAndUnzipsFolderWithWildcardFilter()
        {
            string src = Path.Combine(_dir, "src"), zip = Path.Combine(_dir, "out.zip"), dest = Path.Combine(_dir, "dest");
            File.WriteAllText(Path.Combine(src, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(src, "b.txt"), "beta");
            File.WriteAllText(Path.Combine(src, "c.dat"), "gamma");
            // The *.txt filter must leave c.dat out of the archive.
            cZip.Zip(zip, src, false, "*.txt");
            cZip.Unzip(zip, dest);
            Assert.Equal(new[] { "a.txt", "b.txt" }, Directory.GetFiles(dest).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dest, "b.txt")));
        }

        [Fact]
        public void ZipsOnlyTheNamedFile()
        {
            string src = Path.Combine(_dir, "src"), zip = Path.Combine(_dir, "one.zip");
            // Names a loose match on "a.txt" would also catch: a longer name, a prefix, and
            // "aXtxt" for a dot read as any character. Only the exact file may be zipped.
            foreach (string n in new[] { "a.txt", "a.txt.bak", "ba.txt", "aXtxt" }) File.WriteAllText(Path.Combine(src, n), n);
            cZip.Zip(zip, Path.Combine(src, "a.txt"));
            Assert.Equal(new[] { "a.txt" }, Entries(zip));
        }

        [Fact]
        public void TextRoundTripsThroughCompressedField()
        {
            DataTable t = new DataTable();
            t.Columns.Add("Body", typeof(byte[]));
            DataRow row = t.NewRow();
            // The non-ASCII letters check the text survives encoding. The 500 repeated characters
            // make it compress below 200 bytes.
            string text = "Dear Mr Smith, your appointment is on 3 May. Grüße " + new string('x', 500);
            cZip.CompressTextToField(row, "Body", text);
            Assert.True(((byte[])row["Body"]).Length < 200);
            Assert.Equal(text, cZip.DecompressFieldtoText(row, "Body"));
        }
    }
}
