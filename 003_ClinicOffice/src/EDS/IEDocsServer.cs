namespace ClinicOffice
{
    using System.ServiceModel;
    using System.Threading.Tasks;

    public static partial class EDS
    {
        /// <summary>
        /// The e-doc server's service contract, as its generated client (EDocsServerClient, Service.cs) calls it:
        /// upload and download a job, list a database's jobs, delete one.
        /// </summary>
        [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "EDS.IEDocsServer")]
        public interface IEDocsServer
        {
            /// <summary>
            /// Each operation is declared twice, plain and Task-based, with the same Action and
            /// ReplyAction, so both are one operation on the wire. XmlSerializerFormat makes the
            /// messages and their faults use XmlSerializer. Action names and ConfigurationName must
            /// match the server and the endpoint configuration exactly.
            /// </summary>
            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/UploadJob", ReplyAction = "http://tempuri.org/IEDocsServer/UploadJobResponse")]
            ResultResponseMsg UploadJob(UploadJobRequestMsg request);

            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/UploadJob", ReplyAction = "http://tempuri.org/IEDocsServer/UploadJobResponse")]
            Task<ResultResponseMsg> UploadJobAsync(UploadJobRequestMsg request);

            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/DownloadJob", ReplyAction = "http://tempuri.org/IEDocsServer/DownloadJobResponse")]
            DownloadJobResponseMsg DownloadJob(DownloadJobRequestMsg request);

            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/DownloadJob", ReplyAction = "http://tempuri.org/IEDocsServer/DownloadJobResponse")]
            Task<DownloadJobResponseMsg> DownloadJobAsync(DownloadJobRequestMsg request);

            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/GetAllJobInfos", ReplyAction = "http://tempuri.org/IEDocsServer/GetAllJobInfosResponse")]
            GetAllJobInfosResponse1 GetAllJobInfos(GetAllJobInfosRequest request);

            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/GetAllJobInfos", ReplyAction = "http://tempuri.org/IEDocsServer/GetAllJobInfosResponse")]
            Task<GetAllJobInfosResponse1> GetAllJobInfosAsync(GetAllJobInfosRequest request);

            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/DeleteJob", ReplyAction = "http://tempuri.org/IEDocsServer/DeleteJobResponse")]
            DeleteJobResponse DeleteJob(DeleteJobRequest request);

            [XmlSerializerFormat(SupportFaults = true)]
            [OperationContract(Action = "http://tempuri.org/IEDocsServer/DeleteJob", ReplyAction = "http://tempuri.org/IEDocsServer/DeleteJobResponse")]
            Task<DeleteJobResponse> DeleteJobAsync(DeleteJobRequest request);
        }

        /// <summary>Where a job stands on the e-doc server.</summary>
        [System.Xml.Serialization.XmlType(Namespace = "http://schemas.datacontract.org/2004/07/EDS")]
        public enum eJobStatus
        {
            /// <summary>
            /// XmlSerializer writes these members by name, so names must match the server's. Their
            /// order and numeric values don't go on the wire.
            /// </summary>
            PendingAwaitingEDocs,
            PendingApproval,
            PendingCampusPass,
            Verifying,
            AwaitingEscalation,
            ClientFinished,
            Completed,
            CompletedRedirect,
            ManualImportNeeded,
            WithErrors,
            Errored
        }
    }
}
