using System;

namespace FenleRel
{
    /// <summary>The online payment services a clinic takes payments through (flags: several may be chosen).</summary>
    [Flags]
    public enum PaymentMethods
    {
        None = 0,
        WORLDPAY = 1,
        DOJOECOM = 2,
        PAYPAL = 4,
        /// <summary>What is used when none is chosen.</summary>
        Default = WORLDPAY
    }
}
