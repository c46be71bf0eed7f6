namespace ClinicOffice.ESignServer {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum eJobStatus {
        
        Success = 0,
        
        Complete = 1,
        
        Error = 2,
        
        InProgress = 3,
        
        Cancelled = 4,
        
        Review = 5,
        
        NotFound = 6,
        
        UpToDate = 7,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/")]
    public enum eAgreementType {
        
        Support = 0,
        
        Hosted = 1,
        
        DataProcessing = 2,
        
        None = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ESignServer.IESignServer")]
    public interface IESignServer {
        
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadDoc", ReplyAction="http://tempuri.org/IESignServer/DownloadDocResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob DownloadDoc(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadDoc", ReplyAction="http://tempuri.org/IESignServer/DownloadDocResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> DownloadDocAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/UploadDocSigned", ReplyAction="http://tempuri.org/IESignServer/UploadDocSignedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob UploadDocSigned(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/UploadDocSigned", ReplyAction="http://tempuri.org/IESignServer/UploadDocSignedResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> UploadDocSignedAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/UploadPDFDocSigned", ReplyAction="http://tempuri.org/IESignServer/UploadPDFDocSignedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob UploadPDFDocSigned(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/UploadPDFDocSigned", ReplyAction="http://tempuri.org/IESignServer/UploadPDFDocSignedResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> UploadPDFDocSignedAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/CompleteJob", ReplyAction="http://tempuri.org/IESignServer/CompleteJobResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob CompleteJob(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/CompleteJob", ReplyAction="http://tempuri.org/IESignServer/CompleteJobResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> CompleteJobAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/UploadJob", ReplyAction="http://tempuri.org/IESignServer/UploadJobResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignResult UploadJob(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/UploadJob", ReplyAction="http://tempuri.org/IESignServer/UploadJobResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignResult> UploadJobAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadSignedDoc", ReplyAction="http://tempuri.org/IESignServer/DownloadSignedDocResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob DownloadSignedDoc(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadSignedDoc", ReplyAction="http://tempuri.org/IESignServer/DownloadSignedDocResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> DownloadSignedDocAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetPendingJobs", ReplyAction="http://tempuri.org/IESignServer/GetPendingJobsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.EJobInfos GetPendingJobs(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetPendingJobs", ReplyAction="http://tempuri.org/IESignServer/GetPendingJobsResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.EJobInfos> GetPendingJobsAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DeleteJob", ReplyAction="http://tempuri.org/IESignServer/DeleteJobResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignResult DeleteJob(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DeleteJob", ReplyAction="http://tempuri.org/IESignServer/DeleteJobResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignResult> DeleteJobAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/CompleteAgreementJob", ReplyAction="http://tempuri.org/IESignServer/CompleteAgreementJobResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob CompleteAgreementJob(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/CompleteAgreementJob", ReplyAction="http://tempuri.org/IESignServer/CompleteAgreementJobResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> CompleteAgreementJobAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetAgreementDocs", ReplyAction="http://tempuri.org/IESignServer/GetAgreementDocsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob GetAgreementDocs(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetAgreementDocs", ReplyAction="http://tempuri.org/IESignServer/GetAgreementDocsResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> GetAgreementDocsAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetCompletedPDFs", ReplyAction="http://tempuri.org/IESignServer/GetCompletedPDFsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignDocPDFs GetCompletedPDFs(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetCompletedPDFs", ReplyAction="http://tempuri.org/IESignServer/GetCompletedPDFsResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignDocPDFs> GetCompletedPDFsAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadPDFDoc", ReplyAction="http://tempuri.org/IESignServer/DownloadPDFDocResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.ESignJob DownloadPDFDoc(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadPDFDoc", ReplyAction="http://tempuri.org/IESignServer/DownloadPDFDocResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.ESignJob> DownloadPDFDocAsync(ClinicOffice.ESignServer.ESignJob request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetCustAgreementDocs", ReplyAction="http://tempuri.org/IESignServer/GetCustAgreementDocsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.GetCustAgreementDocsResponse GetCustAgreementDocs(ClinicOffice.ESignServer.GetCustAgreementDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/GetCustAgreementDocs", ReplyAction="http://tempuri.org/IESignServer/GetCustAgreementDocsResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.GetCustAgreementDocsResponse> GetCustAgreementDocsAsync(ClinicOffice.ESignServer.GetCustAgreementDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadFile", ReplyAction="http://tempuri.org/IESignServer/DownloadFileResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClinicOffice.ESignServer.DownloadFileResponse DownloadFile(ClinicOffice.ESignServer.DownloadFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IESignServer/DownloadFile", ReplyAction="http://tempuri.org/IESignServer/DownloadFileResponse")]
        System.Threading.Tasks.Task<ClinicOffice.ESignServer.DownloadFileResponse> DownloadFileAsync(ClinicOffice.ESignServer.DownloadFileRequest request);
    }
}
