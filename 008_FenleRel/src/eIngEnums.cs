// The gateway SDK hands these back and takes them as they are (TranslateCardDataStatus returns the
// SDK's value unchanged, TransactionDetails takes eIngTransType), so they name the SDK's own enums.
global using eIngTransType = ThePaymentGateway.Common.TRANSACTION_TYPE;
global using eIngCardType = ThePaymentGateway.Common.CARD_TYPE;
global using eIngCardDataStatus = ThePaymentGateway.Common.CARD_DATA_STATUS;

namespace FenleRel
{
    /// <summary>Same members and order as the gateway's CHECK_RESULT, which is cast to it.</summary>
    public enum eIngCheckResult
    {
        Unknown,
        Passed,
        Failed,
        Partial,
        NotChecked,
        NotSubmitted
    }

    /// <summary>When the address check fails a transaction; sent as the first letter of the AVS override.</summary>
    public enum eIngAVSCheck
    {
        FailOnEither,
        FailOnBoth,
        FailOnAddressNumeric,
        FailOnPostcodeNumeric,
        NeverFail
    }
}
