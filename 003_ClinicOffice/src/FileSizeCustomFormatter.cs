/*
 * Implements the .NET custom formatter interfaces, but both members ignore their arguments and
 * return null.
 */
namespace ClinicOffice
{
    using CO_DB;
    using DevExpress.XtraEditors;
    using System;
    using System.Runtime.CompilerServices;

    internal class FileSizeCustomFormatter : IFormatProvider, ICustomFormatter
    {
        public string Format(string format, object arg, IFormatProvider formatProvider) => null;

        /// <summary>
        /// Because this returns null, String.Format falls back to default formatting.
        /// </summary>
        public object GetFormat(Type formatType) => null;
    }
}
