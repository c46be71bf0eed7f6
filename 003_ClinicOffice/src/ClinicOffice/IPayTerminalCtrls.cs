using DevExpress.XtraEditors;

namespace ClinicOffice
{
    /// <summary>
    /// The card editors and dates of a card terminal screen, as the card validation rules
    /// (ValidationRule_CreditCardNum, _StartDate, _ExpiryDate, _CVCCode) are handed them.
    /// </summary>
    public interface IPayTerminalCtrls
    {
        int? StartMonth_Value { get; }
        int? StartYear_Value { get; }
        int ExpiryMonth_Value { get; }
        int ExpiryYear_Value { get; }
        TextEdit StartDate_Editor { get; }
        TextEdit ExpiryDate_Editor { get; }
        TextEdit CardNum_Editor { get; }
        TextEdit CVC_Editor { get; }
    }
}
