namespace PelroVo.net.textapp.www {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    /// <summary>
    /// TextAnywhere's SOAP service: the project's own web-service proxy, with the operations the code calls.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceSoap", Namespace="http://www.textapp.net/")]
    public partial class Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The service's address, given to every new Service.
        /// </summary>
        public static string DefaultUrl = "https://www.textapp.net/webservice/service.asmx";
        
        /// <summary>
        /// DefaultUrl is read only here, so changing it affects services created afterwards, not
        /// existing ones. Set Url on an instance to move just that one.
        /// </summary>
        public Service() {
            this.Url = DefaultUrl;
        }
        
        /// <summary>
        /// Document/literal, wrapped: each argument is sent as an element named after its
        /// parameter, so names and order must match the service's definition. The name given to
        /// Invoke must be this method's own, and the array must list the arguments in its parameter
        /// order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.textapp.net/TestSendSMS", RequestNamespace="http://www.textapp.net/", ResponseNamespace="http://www.textapp.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestSendSMS(bool returnCSVString, string externalLogin, string password, string clientBillingReference, string clientMessageReference, string originator, string destinations, string body, int validity, int characterSetID, int replyMethodID, string replyData, string statusNotificationUrl) {
            object[] results = this.Invoke("TestSendSMS", new object[] {
                        returnCSVString, externalLogin, password, clientBillingReference, clientMessageReference, originator, destinations, body, validity, characterSetID, replyMethodID, replyData, statusNotificationUrl});
            // The first result is the operation's return value, sent as text.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same arguments and layout as TestSendSMS, sent under the SendSMS action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.textapp.net/SendSMS", RequestNamespace="http://www.textapp.net/", ResponseNamespace="http://www.textapp.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendSMS(bool returnCSVString, string externalLogin, string password, string clientBillingReference, string clientMessageReference, string originator, string destinations, string body, int validity, int characterSetID, int replyMethodID, string replyData, string statusNotificationUrl) {
            object[] results = this.Invoke("SendSMS", new object[] {
                        returnCSVString, externalLogin, password, clientBillingReference, clientMessageReference, originator, destinations, body, validity, characterSetID, replyMethodID, replyData, statusNotificationUrl});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.textapp.net/GetCreditsLeft", RequestNamespace="http://www.textapp.net/", ResponseNamespace="http://www.textapp.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCreditsLeft(bool returnCSVString, string externalLogin, string password) {
            object[] results = this.Invoke("GetCreditsLeft", new object[] {
                        returnCSVString, externalLogin, password});
            return ((string)(results[0]));
        }
    }
}
