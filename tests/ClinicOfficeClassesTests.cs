using ClinicOffice;
using Xunit;
using ZenleVo;

namespace Tests
{
    /// <summary>Helper classes of 003 brought into the build.</summary>
    public class ClinicOfficeClassesTests
    {
        /// <summary>
        /// An email account's extra data (here a Gmail token store) is kept as XML and read back;
        /// unreadable text gives an empty record rather than null.
        /// </summary>
        [Fact]
        public void EmailAccountExtraDataRoundTripsThroughXml()
        {
            var data = new cEmailaccExtData { IsGmail = true, Gmail_email = "a@example.test" };
            data.Gmail_datastore = new SerializableDictionary<string, string> { { "token", "t<1>&2" }, { "user", "" } };

            var back = cEmailaccExtData.FromString(data.ToXMLString());

            Assert.True(back.IsGmail);
            Assert.Equal("a@example.test", back.Gmail_email);
            Assert.Equal(2, back.Gmail_datastore.Count);
            Assert.Equal("t<1>&2", back.Gmail_datastore["token"]);
            Assert.Equal("", back.Gmail_datastore["user"]);

            var empty = cEmailaccExtData.FromString("not xml");
            Assert.False(empty.IsGmail);
            Assert.Null(empty.Gmail_datastore);
        }
    }
}
