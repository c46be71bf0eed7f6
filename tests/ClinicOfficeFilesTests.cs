using ClinicOffice;
using Xunit;

namespace Tests
{
    public class ClinicOfficeFilesTests
    {
        // An e-mail account's extra data (the Gmail token store among it) is saved as XML and read back.
        [Fact]
        public void EmailAccountExtDataRoundTrips()
        {
            var ext = new cEmailaccExtData { IsGmail = true, Gmail_email = "a@example.org",
                Gmail_datastore = new ZenleVo.SerializableDictionary<string, string> { { "token", "{\"x\":1}" }, { "user", "a" } } };
            cEmailaccExtData back = cEmailaccExtData.FromString(ext.ToXMLString());
            Assert.True(back.IsGmail);
            Assert.Equal("a@example.org", back.Gmail_email);
            Assert.Equal(2, back.Gmail_datastore.Count);
            Assert.Equal("{\"x\":1}", back.Gmail_datastore["token"]);
        }
    }
}
