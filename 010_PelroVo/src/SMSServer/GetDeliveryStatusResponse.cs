namespace PelroVo.SMSServer {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeliveryStatusResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDeliveryStatusResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eSMSResult GetDeliveryStatusResult;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string Status;
        
        public GetDeliveryStatusResponse() {
        }
        
        public GetDeliveryStatusResponse(eSMSResult GetDeliveryStatusResult, string Status) {
            this.GetDeliveryStatusResult = GetDeliveryStatusResult;
            this.Status = Status;
        }
    }
}
