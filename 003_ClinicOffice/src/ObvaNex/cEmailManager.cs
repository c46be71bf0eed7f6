using System.Collections.Generic;

namespace ObvaNex
{
    public static class cEmailManager
    {
        /// <summary>The merge values of a message: Process puts each value in place of its "@name@" field.</summary>
        public class TextList
        {
            private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

            public void SetDefaultValue(string Name, string Value)
            {
                m_values[Name] = Value ?? "";
            }

            public string Process(string Text)
            {
                if (Text == null)
                    return "";
                foreach (KeyValuePair<string, string> v in m_values)
                    Text = Text.Replace("@" + v.Key + "@", v.Value);
                return Text;
            }
        }
    }
}
