using Newtonsoft.Json;

namespace FenleRel
{
    /// <summary>
    /// The Paydoo payment request. The gateway's JSON names are hyphenated (the replies are read after
    /// turning '-' into '_'); members left unset are not sent.
    /// </summary>
    internal class _paydooRequest
    {
        /// <summary>
        /// Always set, so every request body carries a payment object.
        /// </summary>
        public _payment payment { get; set; } = new _payment();

        /// <summary>
        /// Members left null are left out of the JSON. The sections below start as empty objects,
        /// so each one is sent as {} until it is set to null.
        /// </summary>
        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        internal class _payment
        {
            [JsonProperty("merchant-account-id")] public _value merchant_account_id { get; set; } = new _value();
            [JsonProperty("request-id")] public string request_id { get; set; }
            [JsonProperty("transaction-type")] public string transaction_type { get; set; }
            [JsonProperty("requested-amount")] public _amount requested_amount { get; set; } = new _amount();
            [JsonProperty("parent-transaction-id")] public string parent_transaction_id { get; set; }
            [JsonProperty("account-holder")] public _accountHolder account_holder { get; set; } = new _accountHolder();
            public _card card { get; set; } = new _card();
            [JsonProperty("card-token")] public _cardToken card_token { get; set; } = new _cardToken();
            public _periodic periodic { get; set; } = new _periodic();
        }

        /// <summary>
        /// No null handling is set on this class, so an unset value is written as "value": null
        /// rather than left out.
        /// </summary>
        internal class _value
        {
            public string value { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        internal class _amount
        {
            /// <summary>
            /// Nullable so that an amount never set is left out instead of being sent as 0.
            /// </summary>
            public decimal? value { get; set; }
            public string currency { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        internal class _accountHolder
        {
            [JsonProperty("first-name")] public string first_name { get; set; }
            [JsonProperty("last-name")] public string last_name { get; set; }
            public _address address { get; set; } = new _address();
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        internal class _address
        {
            public string street1 { get; set; }
            public string street2 { get; set; }
            public string city { get; set; }
            public string state { get; set; }
            [JsonProperty("postal-code")] public string postal_code { get; set; }
            public string country { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        internal class _card
        {
            [JsonProperty("account-number")] public string account_number { get; set; }
            [JsonProperty("card-type")] public string card_type { get; set; }
            [JsonProperty("card-security-code")] public string card_security_code { get; set; }
            /// <summary>
            /// Nullable, like the year and the flag below, so that unset ones are left out rather
            /// than sent as 0 or false.
            /// </summary>
            [JsonProperty("expiration-month")] public int? expiration_month { get; set; }
            [JsonProperty("expiration-year")] public int? expiration_year { get; set; }
            [JsonProperty("merchant-tokenization-flag")] public bool? merchant_tokenization_flag { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        internal class _cardToken
        {
            [JsonProperty("token-id")] public string token_id { get; set; }
        }

        [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
        internal class _periodic
        {
            [JsonProperty("periodic-type")] public string periodic_type { get; set; }
            [JsonProperty("sequence-type")] public string sequence_type { get; set; }
        }
    }
}
