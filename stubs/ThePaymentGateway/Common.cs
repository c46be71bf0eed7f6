// Stand-in for ThePaymentGateway.Common (the Cardsave / Paymentsense gateway SDK, not served here):
// nullable values, string lists, the ISO country and currency lists and the gateway's enums.
using System.Collections.Generic;

namespace ThePaymentGateway.Common
{
    public class NullableInt
    {
        public NullableInt(int value) { Value = value; HasValue = true; }
        public bool HasValue { get; }
        public int Value { get; }
    }

    public class NullableBool
    {
        public NullableBool(bool value) { Value = value; HasValue = true; }
        public bool HasValue { get; }
        public bool Value { get; }
    }

    public class StringList : List<string> { }

    public class ISOCountry
    {
        public int ISOCode { get; set; }
        public string CountryName { get; set; }
        public string CountryNameShort { get; set; }
        public int ListPriority { get; set; }
    }

    /// <summary>Kept in the order the entries are added.</summary>
    public class ISOCountryList : List<ISOCountry>
    {
        public void Add(int ISOCode, string CountryName, string CountryNameShort, int ListPriority)
        {
            Add(new ISOCountry { ISOCode = ISOCode, CountryName = CountryName, CountryNameShort = CountryNameShort, ListPriority = ListPriority });
        }
    }

    public class ISOCurrency
    {
        public int ISOCode { get; set; }
        public string Currency { get; set; }
        public string CurrencyShort { get; set; }
        public string Country { get; set; }
        public int ExponentDigits { get; set; }
        public bool ShowInLists { get; set; }
    }

    public class ISOCurrencyList : List<ISOCurrency>
    {
        public void Add(int ISOCode, string Currency, string CurrencyShort, string Country, int ExponentDigits, bool ShowInLists)
        {
            Add(new ISOCurrency { ISOCode = ISOCode, Currency = Currency, CurrencyShort = CurrencyShort, Country = Country, ExponentDigits = ExponentDigits, ShowInLists = ShowInLists });
        }
    }

    public enum TRANSACTION_TYPE { Unknown, Sale, Refund, PreAuth, Collection, Void, Store }

    public enum CARD_TYPE { Unknown, Visa, MasterCard, Maestro, AmericanExpress, DinersClub, JCB }

    public enum CARD_DATA_STATUS { Unknown, Submitted, Ignored, NotSubmitted }

    public enum CHECK_RESULT { Unknown, Passed, Failed, Partial, NotChecked, NotSubmitted }
}
