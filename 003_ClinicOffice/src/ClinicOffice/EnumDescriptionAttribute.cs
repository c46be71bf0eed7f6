using System;
using System.Linq;

namespace ClinicOffice
{
    /// <summary>The words shown for an enum value.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        public EnumDescriptionAttribute(string Description)
        {
            this.Description = Description;
        }

        public string Description { get; }
    }

    public static class EnumAttributeExtensions
    {
        /// <summary>The value's attribute of type T, or null.</summary>
        public static T GetAttribute<T>(this Enum Value) where T : Attribute
        {
            return Value.GetType().GetField(Value.ToString())?.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();
        }
    }
}
