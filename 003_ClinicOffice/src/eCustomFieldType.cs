/*
 * Eight custom field kinds, from Text at 0 to PerLookup at 7.
 */
using System;

namespace ClinicOffice
{
    public enum eCustomFieldType { Text, CheckBox, Number, List, Decimal, Memo, Date, PerLookup }
}
