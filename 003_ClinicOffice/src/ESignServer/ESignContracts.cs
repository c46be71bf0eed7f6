namespace ClinicOffice.ESignServer {
    using System.ServiceModel;

    // The e-sign server's messages and data contracts that the generated client (ESignServerClient) names and
    // esign_server.cs's IESignServer carries, written from the client's calls: only the members it reads and sets.

    [MessageContract(IsWrapped = true, WrapperName = "EJobInfos", WrapperNamespace = "http://tempuri.org/")]
    public class EJobInfos {
        /// <summary>
        /// IsWrapped puts the body members inside one element with the wrapper's name and
        /// namespace. Order fixes the sequence of child elements, which must match what the server
        /// sends.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public ESignJob ESignJob;

        /// <summary>
        /// An empty JobList and a null one are written differently, so callers may see either.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public EJobInfo[] JobList;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)]
        public ESignResult ESignResult;
    }

    [MessageContract(IsWrapped = true, WrapperName = "ESignDocPDFs", WrapperNamespace = "http://tempuri.org/")]
    public class ESignDocPDFs {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public ESignJob ESignJobInfo;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public ESignDocument[] Docs;
    }

    /// <summary>A signed document's PDF as the server lists it.</summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/")]
    public class ESignDocument {
    }

    /// <summary>One of the practice's agreement documents on the server.</summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/")]
    public class EAgreementDocument {
    }

    /// <summary>
    /// Asks for one customer's agreement documents, keyed by WebCode and CustRef, in that element
    /// order.
    /// </summary>
    [MessageContract(WrapperName = "GetCustAgreementDocs", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetCustAgreementDocsRequest {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string WebCode;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string CustRef;
    }

    [MessageContract(WrapperName = "GetCustAgreementDocsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetCustAgreementDocsResponse {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public EAgreementDocument[] Docs;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string ErrorMsg;
    }

    [MessageContract(WrapperName = "DownloadFile", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class DownloadFileRequest {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public string WebCode;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string FileName;
    }

    /// <summary>
    /// FileBytes travels base64-encoded inside the XML body, so a file grows by about a third on
    /// the wire.
    /// </summary>
    [MessageContract(WrapperName = "DownloadFileResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class DownloadFileResponse {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public byte[] FileBytes;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public string ErrorMsg;
    }
}
