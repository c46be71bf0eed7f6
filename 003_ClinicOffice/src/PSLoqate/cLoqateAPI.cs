using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;

namespace PSLoqate
{
    /// <summary>
    /// Loqate's address capture web service: Find lists the addresses (or the groups of them) that match a
    /// postcode, Retrieve gives one address's lines. BaseAddress and Key are the settings: tests point the
    /// address at a host on this machine.
    /// </summary>
    public static class cLoqateAPI
    {
        public static string BaseAddress = "https://api.addressy.com";
        public static string Key = "";
        public static string Countries = "GB";

        /// <summary>One line of a Find answer: an address (Type "Address") or a group to find within.</summary>
        public class cFindItem
        {
            public string Id, Type, Text, Description;
            public bool IsAddress { get { return Type == "Address"; } }
            public override string ToString() { return (Text + ", " + Description).Trim(' ', ','); }
        }

        public static List<cFindItem> Find(string Text, string Container = null)
        {
            var items = new List<cFindItem>();
            foreach (JObject o in Get("/Capture/Interactive/Find/v1.10/json3.ws", "Text=" + Uri.EscapeDataString(Text ?? "")
                + "&IsMiddleware=false&Countries=" + Uri.EscapeDataString(Countries)
                + (string.IsNullOrEmpty(Container) ? "" : "&Container=" + Uri.EscapeDataString(Container))))
                items.Add(new cFindItem { Id = (string)o["Id"], Type = (string)o["Type"], Text = (string)o["Text"], Description = (string)o["Description"] });
            return items;
        }

        public static cLoqateFindResult Retrieve(string Id)
        {
            foreach (JObject o in Get("/Capture/Interactive/Retrieve/v1.00/json3.ws", "Id=" + Uri.EscapeDataString(Id ?? "")))
                return new cLoqateFindResult
                {
                    Company = (string)o["Company"] ?? "", Address1 = (string)o["Line1"] ?? "", Address2 = (string)o["Line2"] ?? "",
                    Address3 = (string)o["Line3"] ?? "", TownCity = (string)o["City"] ?? "", County = (string)o["ProvinceName"] ?? "",
                    Postcode = (string)o["PostalCode"] ?? "", Country = (string)o["CountryName"] ?? ""
                };
            throw new cLoqateException("The address was not found.");
        }

        /// <summary>The answer's Items; an item with an Error number is the service's refusal, thrown with its description.</summary>
        private static JArray Get(string Path, string Query)
        {
            var request = (HttpWebRequest)WebRequest.Create(BaseAddress.TrimEnd('/') + Path + "?Key=" + Uri.EscapeDataString(Key ?? "") + "&" + Query);
            request.Timeout = 20000;
            string body;
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    body = reader.ReadToEnd();
            }
            catch (WebException ex)
            {
                throw new cLoqateException("The address lookup service could not be reached: " + ex.Message);
            }
            JArray items = (JArray)JObject.Parse(body)["Items"] ?? new JArray();
            foreach (JObject o in items)
                if (o["Error"] != null)
                    throw new cLoqateException((string)o["Description"] + ". " + (string)o["Resolution"]);
            return items;
        }
    }

    public class cLoqateException : Exception
    {
        public cLoqateException(string Message) : base(Message) { }
    }
}
