using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// Moves values between a screen's edits and a record: an edit named by its prefix and the record's property
    /// (cbMonitorStock and MonitorStock, edInStock and InStock) shows and takes that property's value.
    /// </summary>
    public static class ctrlchangevaluers
    {
        public static void WriteCtrls(Control Parent, object Rec)
        {
            foreach (Control c in Parent.Controls)
            {
                PropertyInfo p = PropertyOf(c, Rec);
                if (p == null) { WriteCtrls(c, Rec); continue; }
                object value = p.GetValue(Rec);
                if (c is CheckEdit) ((CheckEdit)c).Checked = Convert.ToBoolean(value);
                else if (c is SpinEdit) ((SpinEdit)c).EditValue = value;
                else c.Text = Convert.ToString(value);
            }
        }

        public static void ReadCtrls(Control Parent, object Rec)
        {
            foreach (Control c in Parent.Controls)
            {
                PropertyInfo p = PropertyOf(c, Rec);
                if (p == null) { ReadCtrls(c, Rec); continue; }
                object value = c is CheckEdit ? ((CheckEdit)c).Checked : c is SpinEdit ? ((SpinEdit)c).EditValue : (object)c.Text;
                p.SetValue(Rec, Convert.ChangeType(value, p.PropertyType));
            }
        }

        /// <summary>The record's writable property named as the control less its lower-case prefix.</summary>
        private static PropertyInfo PropertyOf(Control Ctl, object Rec)
        {
            string name = Ctl.Name.TrimStart("abcdefghijklmnopqrstuvwxyz".ToCharArray());
            PropertyInfo p = name == "" ? null : Rec.GetType().GetProperty(name);
            return p != null && p.CanWrite ? p : null;
        }
    }
}
