// The project's generated web-service proxy (a Visual Studio "Web Reference" to the Healthcode
// services), written again with only the three operations the code calls. Its URL is the
// application setting ZalvaDor_uk_co_healthcode_HCWebServices (Properties/Settings.cs).
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ZalvaDor.uk.co.healthcode
{
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "HCWebServicesSoap", Namespace = HCWebServices.Ns)]
    public partial class HCWebServices : SoapHttpClientProtocol
    {
        /// <summary>
        /// The trailing slash matters: each SOAP action is this string followed directly by the
        /// operation name.
        /// </summary>
        public const string Ns = "http://www.healthcode.co.uk/";

        public HCWebServices()
        {
            // Read each time a proxy is built, so the endpoint follows the application setting
            // without changing this class.
            this.Url = global::ZalvaDor.Properties.Settings.Default.ZalvaDor_uk_co_healthcode_HCWebServices;
        }

        [SoapDocumentMethod(Ns + "submitBill", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string submitBill(string XML)
        {
            // The name passed to Invoke must match this method's name; the single reply value
            // comes back as the first element.
            object[] results = this.Invoke("submitBill", new object[] { XML });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod(Ns + "listInsurers", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string listInsurers(string XML)
        {
            object[] results = this.Invoke("listInsurers", new object[] { XML });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod(Ns + "billStatus", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string billStatus(string XML)
        {
            object[] results = this.Invoke("billStatus", new object[] { XML });
            return ((string)(results[0]));
        }
    }
}
