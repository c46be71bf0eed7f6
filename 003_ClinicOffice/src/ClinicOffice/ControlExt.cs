using System;
using System.Linq;
using System.Windows.Forms;

namespace ClinicOffice
{
    public static class ControlExt
    {
        /// <summary>
        /// Moves into Target the controls under Source (at any depth, Target's own left out) that are
        /// of type Include and not of type Exclude.
        /// </summary>
        public static void CopyControlsOfType(Type Include, Type Exclude, Control Source, Panel Target)
        {
            foreach (Control c in Source.Controls.Cast<Control>().ToList())
            {
                if (c == Target) continue;
                if (Include.IsInstanceOfType(c) && !Exclude.IsInstanceOfType(c))
                    Target.Controls.Add(c);
                else
                    CopyControlsOfType(Include, Exclude, c, Target);
            }
        }
    }
}
