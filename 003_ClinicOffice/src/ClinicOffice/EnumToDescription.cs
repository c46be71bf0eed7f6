using System;
using System.Text.RegularExpressions;

namespace ClinicOffice
{
    public static class EnumToDescription
    {
        /// <summary>The value's EnumDescription, else its name in words ("patientAppt" gives "Patient Appt").</summary>
        public static string ToDescription(this Enum Value)
        {
            string name = Value.ToString();
            return Value.GetAttribute<EnumDescriptionAttribute>()?.Description
                ?? Regex.Replace(char.ToUpper(name[0]) + name.Substring(1), "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
