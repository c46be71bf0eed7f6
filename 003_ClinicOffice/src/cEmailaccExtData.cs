/*
 * Holds an email account's extra settings (account-type flags and sign-in data) and converts them
 * to and from XML with XmlSerializer. ToXMLString writes the whole object as a string, and
 * FromString reads that string back, falling back to a default instance.
 */
using System;
using System.Text;
using System.IO;
using System.ServiceModel;
using System.Xml.Serialization;
using ZenleVo;

namespace ClinicOffice
{
    [Serializable]
    public class cEmailaccExtData
    {
        //normal smtp or imap email
        public bool imap_suppress_upload_to_sent { get; set; }

        //office365-specific properties
        public bool IsOffice365 { get; set; }
        public string Office365_email { get; set; }
        public string Office365_token { get; set; }
        public byte[] Office365_tokencache { get; set; }

        //gmail-specific properties
        public bool IsGmail { get; set; }
        public string Gmail_email { get; set; }
        public SerializableDictionary<string, string> Gmail_datastore { get; set; }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object while
        /// deserializing.
        /// </summary>
        public cEmailaccExtData()
        {
        }

        public static cEmailaccExtData FromString(string Source)
        {
            cEmailaccExtData cls = null;
            try
            {
                if (Source != null && Source.Trim() != "")
                {
                    XmlSerializer xmls = new XmlSerializer(typeof(cEmailaccExtData));
                    // The text is encoded as UTF-16, which matches the utf-16 declaration that
                    // ToXMLString's StringWriter writes.
                    MemoryStream ms = new MemoryStream(Encoding.Unicode.GetBytes(Source));
                    cls = (cEmailaccExtData)xmls.Deserialize(ms);
                }
            }
            catch
            {
            }
            // Null, blank or whitespace-only input, and any deserialization error swallowed above,
            // all produce a new default instance, so callers never get null.
            return cls != null ? cls : new cEmailaccExtData();
        }

        public string ToXMLString()
        {
            string Result = "";
            XmlSerializer xmls = new XmlSerializer(typeof(cEmailaccExtData));
            StringWriter sw = new StringWriter();
            xmls.Serialize(sw, this);
            Result = sw.ToString();
            return Result;
        }

        public override string ToString()
        {
            return ToXMLString();
        }

    }
}
