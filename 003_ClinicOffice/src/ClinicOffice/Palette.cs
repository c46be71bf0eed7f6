using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ClinicOffice
{
    /// <summary>
    /// The layout of the home page's top panel as xml: one entry a widget group, with its row and
    /// the type names of its widgets.
    /// </summary>
    public class Palette
    {
        public class Group
        {
            public int RowIndex;
            public List<string> Widgets = new List<string>();
        }

        public List<Group> Groups = new List<Group>();

        public static Palette DeserializeAllTypes(TextReader Reader)
        {
            return (Palette)new XmlSerializer(typeof(Palette)).Deserialize(Reader);
        }

        public void SavePalLayout(HR_Panel Panel, TextWriter Writer)
        {
            // Replaces Groups; assembly-qualified names let Type.GetType find widget types outside
            // this assembly.
            Groups = Panel.Controls.OfType<HR_Control>().Select(c => new Group
            {
                RowIndex = c.RowIndex,
                Widgets = c.Controls.Cast<Control>().Select(w => w.GetType().AssemblyQualifiedName).ToList()
            }).ToList();
            new XmlSerializer(typeof(Palette)).Serialize(Writer, this);
        }

        public void LoadPalette(HR_Panel Panel)
        {
            // Appends to the panel without clearing it, in saved group order.
            foreach (Group g in Groups)
            {
                HR_Control ctl = new HR_Control { RowIndex = g.RowIndex };
                foreach (string w in g.Widgets)
                    ctl.Controls.Add((Control)Activator.CreateInstance(Type.GetType(w)));
                Panel.Controls.Add(ctl);
            }
        }
    }
}
