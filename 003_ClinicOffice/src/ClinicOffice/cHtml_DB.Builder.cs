using System.Collections.Generic;
using System.Text;

namespace ClinicOffice
{
    /// <summary>
    /// A page written section by section (the diary's patient panel): its headings are given their
    /// tags first (WrapFormat_Multiple, WrapFormat with a prefix), then written in order with the
    /// text under each (WrapFormat, Format); Finish gives the whole page.
    /// </summary>
    public partial class cHtml_DB
    {
        private readonly StringBuilder m_page = new StringBuilder();
        private readonly Dictionary<string, string> m_headingOpen = new Dictionary<string, string>();
        private readonly Dictionary<string, string> m_headingClose = new Dictionary<string, string>();

        /// <summary>The page's name.</summary>
        public string Name { get; }

        public cHtml_DB(string Name)
        {
            this.Name = Name;
        }

        /// <summary>Begins the page anew; the headings keep no tags from the last one.</summary>
        public void Start()
        {
            m_page.Clear();
            m_headingOpen.Clear();
            m_headingClose.Clear();
        }

        /// <summary>Each of the headings, when written, is put between Open and Close.</summary>
        public void WrapFormat_Multiple(string Open, string Close, string[] Headings)
        {
            foreach (string heading in Headings)
            {
                m_headingOpen[heading] = Open + Get(m_headingOpen, heading);
                m_headingClose[heading] = Get(m_headingClose, heading) + Close;
            }
        }

        /// <summary>Each of the headings, when written, has Prefix before it.</summary>
        public void WrapFormat(string Prefix, string[] Headings)
        {
            foreach (string heading in Headings)
                m_headingOpen[heading] = Prefix + Get(m_headingOpen, heading);
        }

        /// <summary>Writes the heading, between Open and Close and within the tags given it before.</summary>
        public void WrapFormat(string Open, string Close, string Heading)
        {
            m_page.Append(Get(m_headingOpen, Heading)).Append(Open).Append(System.Net.WebUtility.HtmlEncode(Heading))
                  .Append(Close).Append(Get(m_headingClose, Heading)).Append("<br>");
        }

        /// <summary>Writes the text (HTML) on the page.</summary>
        public void Format(string Text)
        {
            m_page.Append(Text);
        }

        /// <summary>The whole page.</summary>
        public string Finish()
        {
            return "<html><body>" + m_page + "</body></html>";
        }

        private static string Get(Dictionary<string, string> Tags, string Heading)
        {
            string tags;
            return Tags.TryGetValue(Heading, out tags) ? tags : "";
        }
    }
}
