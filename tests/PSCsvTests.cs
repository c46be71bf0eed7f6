using System.IO;
using PSCsv;
using Xunit;

namespace Tests
{
    public class PSCsvTests
    {
        [Fact]
        public void ReadsHeadersAndQuotedField()
        {
            // The '#' line is skipped, and doubled quotes inside the quoted field read back as
            // single quotes.
            string csv = "Name,Note\n# comment line\nSmith,\"Says \"\"hi\"\", then leaves\"\nJones,plain\n";
            cCsvReader r = new cCsvReader(new StringReader(csv), true);
            Assert.True(r.ReadNextRecord());
            Assert.Equal("Smith", r["Name"]);
            Assert.Equal("Says \"hi\", then leaves", r["Note"]);
            Assert.True(r.ReadNextRecord());
            Assert.Equal("plain", r[1]);
            Assert.False(r.ReadNextRecord());
        }

        [Fact]
        public void QuotedFieldAfterSpaceIsOneField()
        {
            // A space before the opening quote still starts a quoted field, so its comma stays in.
            cCsvReader r = new cCsvReader(new StringReader("P-200, \"Lopez, Ana\"\n"), false);
            Assert.True(r.ReadNextRecord());
            Assert.Equal("P-200", r[0]);
            Assert.Equal("Lopez, Ana", r[1]);
        }
    }
}
