using System.Collections.Generic;
using System.Text;
using ThePaymentGateway.Common;

/// <summary>
/// a parsed Ingenium result
/// </summary>
namespace FenleRel
{
   public class cIngeniumTransResult
   {
      /// <summary>
      /// overall transaction result code as described by Ingenium
      /// 0 = successful
      /// 4 = order referred
      /// 5 = order declined (look at Message for extra info about the decline)
      /// 30 = general failure
      /// </summary>
      public int StatusCode { get; set; } = -1;

      /// <summary>
      /// message passed back from Ingenium
      /// </summary>
      public string Message { get; set; } = "";

      /// <summary>list of errors given by Ingenium - useful to get an indication of why a payment failed</summary>
      public string[] ErrorDetails
      {
         get
         {
            // Returns a copy, so callers editing the array do not change the stored error list.
            return m_errorDetails.ToArray();
         }
      }

      /// <summary>
      /// set from another errordetails list
      /// </summary>
      /// <param name="lst"></param>
      public void SetErrorDetails( StringList lst )
      {
         // Replaces rather than appends, so calling this twice leaves only the second list.
         m_errorDetails.Clear();
         for( int i = 0 ; i < lst.Count ; i++ )
         {
            m_errorDetails.Add( lst[i] );
         }
      }

      /// <summary>the actual authorisation code assigned by the bank</summary>
      public string AuthCode { get; set; } = "";

      /// <summary>the amount charged to the card.  NOTE THIS WILL ALWAYS BE IN THE MASTERCURRENCY and may differ from the requested amount</summary>
      public decimal AmountReceived { get; set; }

      /// <summary>
      /// the CrossRef assigned by Ingenium
      /// </summary>
      public string CrossRef { get; set; } = "";

      /// <summary>
      /// the card's type as reported by Ingenium
      /// </summary>
      public eIngCardType CardType { get; set; }

      /// <summary>
      /// The issuing bank for the card 
      /// </summary>
      public string CardIssuer { get; set; } = "";

      /// <summary>
      /// shows whether the issue number was checked and what the status was
      /// </summary>
      public eIngCardDataStatus CardIssueNumStatus { get; set; }

      /// <summary>
      /// shows whether the start date was checked and what the status was
      /// </summary>
      public eIngCardDataStatus CardStartDateStatus { get; set; }

      /// <summary>
      /// reports whether the card number was checked against the luhn algorithm or not
      /// </summary>
      public bool CardLuhnCheckRequired { get; set; }

      /// <summary>
      /// shows the result of any CV2 (i.e. card security code) check performed as part of the transaction
      /// </summary>
      public eIngCheckResult CV2CheckResult { get; set; }

      /// <summary>
      /// shows the result of any billing postcode check performed against the card details as part of the transaction
      /// </summary>
      public eIngCheckResult PostcodeCheckResult { get; set; }

      private List<string> m_errorDetails = new List<string>();

      /// <summary>
      /// ctor
      /// </summary>
      public cIngeniumTransResult()
      {
         // Puts every field into its "no result yet" state, with StatusCode -1 so an unfilled
         // result never reads as success.
         Clear();
      }

      /// <summary>
      /// clear the internal data for this result
      /// </summary>
      public void Clear()
      {
         StatusCode = -1;
         Message = "";
         m_errorDetails.Clear();
         AuthCode = "";
         AmountReceived = 0.0M;
         CrossRef = "";
         CardType = eIngCardType.Unknown;
         CardIssuer = "";
         CardIssueNumStatus = eIngCardDataStatus.Unknown;
         CardStartDateStatus = eIngCardDataStatus.Unknown;
         CardLuhnCheckRequired = false;
         CV2CheckResult = eIngCheckResult.Unknown;
         PostcodeCheckResult = eIngCheckResult.Unknown;
      }

      /// <summary>
      /// return a short string summarising this result
      /// </summary>
      public string ToShortString()
      {
         switch( StatusCode )
         {
            case 0 :
               return "Transaction Successful";

            case 4 :
               return "Card Referred";

            case 5 :
               // Only a decline (5) is inspected further; the match ignores case, and an "AVS"
               // mention wins over "CV2" when both appear.
               if( Message.ToUpper().Contains( "AVS" ) )
               {
                  return "Declined on Address";
               }
               else
               if( Message.ToUpper().Contains( "CV2" ) )
               {
                  return "Declined on CV2";
               }
               else
               {
                  return "Transaction Failed";
               }

            // Any code other than 0, 4 or 5, including the initial -1, reports as a plain failure.
            default :
               return "Transaction Failed";
         }
      }

      /// <summary>
      ///  returns a human readable string describing the outcome of this order
      /// </summary>
      public override string ToString()
      {
         StringBuilder sb = new StringBuilder();

         // Only 0 counts as success here, so a referral (4) prints as FAILED with its code.
         sb.AppendLine( ( StatusCode != 0 ) ? ("Transaction FAILED (code " + StatusCode.ToString() + ")") : "Transaction SUCCESSFUL" );

         foreach( System.Reflection.PropertyInfo pi in GetType().GetProperties() )
         {
            // ErrorDetails is listed separately below and StatusCode is already in the header
            // line, so both are skipped to avoid printing them twice.
            if( pi.Name != "ErrorDetails" && pi.Name != "StatusCode" )
            {
               string name = pi.Name;
               object value = pi.GetValue( this, null );
               string v = ( value == null ) ? "" : value.ToString();

               // The amount is held in minor units, e.g. 1234 prints as "12.34".
               if( name == "AmountReceived" )
               {
                  v = ( AmountReceived / 100 ).ToString( "0.00", System.Globalization.CultureInfo.InvariantCulture );
               }

               sb.AppendLine( name + " : " + v );
            }
         }

         // The error heading is written only when there is at least one entry.
         if( m_errorDetails.Count > 0 )
         {
            sb.AppendLine( "Error Details :-" );
            foreach( string s in m_errorDetails )
            {
               sb.AppendLine( s );
            }
         }

         return sb.ToString();
      }
   }
}
