namespace ClinicOffice.ESignServer {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ESignServerClient : System.ServiceModel.ClientBase<IESignServer>, IESignServer {
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ESignServerClient() {
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ESignServerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ESignServerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ESignServerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ESignServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.DownloadDoc(ESignJob request) {
            return base.Channel.DownloadDoc(request);
        }
        
        public void DownloadDoc(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).DownloadDoc(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.DownloadDocAsync(ESignJob request) {
            return base.Channel.DownloadDocAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> DownloadDocAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).DownloadDocAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.UploadDocSigned(ESignJob request) {
            return base.Channel.UploadDocSigned(request);
        }
        
        public void UploadDocSigned(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).UploadDocSigned(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.UploadDocSignedAsync(ESignJob request) {
            return base.Channel.UploadDocSignedAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> UploadDocSignedAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).UploadDocSignedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.UploadPDFDocSigned(ESignJob request) {
            return base.Channel.UploadPDFDocSigned(request);
        }
        
        public void UploadPDFDocSigned(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).UploadPDFDocSigned(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.UploadPDFDocSignedAsync(ESignJob request) {
            return base.Channel.UploadPDFDocSignedAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> UploadPDFDocSignedAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).UploadPDFDocSignedAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.CompleteJob(ESignJob request) {
            return base.Channel.CompleteJob(request);
        }
        
        public void CompleteJob(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).CompleteJob(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.CompleteJobAsync(ESignJob request) {
            return base.Channel.CompleteJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> CompleteJobAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).CompleteJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignResult ClinicOffice.ESignServer.IESignServer.UploadJob(ESignJob request) {
            return base.Channel.UploadJob(request);
        }
        
        public bool UploadJob(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, ref string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignResult retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).UploadJob(inValue);
            Msg = retVal.Msg;
            return retVal.Success;
        }
        
        public System.Threading.Tasks.Task<ESignResult> UploadJobAsync(ESignJob request) {
            return base.Channel.UploadJobAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.DownloadSignedDoc(ESignJob request) {
            return base.Channel.DownloadSignedDoc(request);
        }
        
        public void DownloadSignedDoc(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).DownloadSignedDoc(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.DownloadSignedDocAsync(ESignJob request) {
            return base.Channel.DownloadSignedDocAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> DownloadSignedDocAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).DownloadSignedDocAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EJobInfos ClinicOffice.ESignServer.IESignServer.GetPendingJobs(ESignJob request) {
            return base.Channel.GetPendingJobs(request);
        }
        
        public bool GetPendingJobs(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, ref string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, ref string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream, out EJobInfo[] JobList) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            EJobInfos retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).GetPendingJobs(inValue);
            CustRef = retVal.ESignJob.CustRef;
            Msg = retVal.ESignJob.Msg;
            JobList = retVal.JobList;
            return retVal.ESignResult.Success;
        }
        
        public System.Threading.Tasks.Task<EJobInfos> GetPendingJobsAsync(ESignJob request) {
            return base.Channel.GetPendingJobsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignResult ClinicOffice.ESignServer.IESignServer.DeleteJob(ESignJob request) {
            return base.Channel.DeleteJob(request);
        }
        
        public bool DeleteJob(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, ref string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignResult retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).DeleteJob(inValue);
            Msg = retVal.Msg;
            return retVal.Success;
        }
        
        public System.Threading.Tasks.Task<ESignResult> DeleteJobAsync(ESignJob request) {
            return base.Channel.DeleteJobAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.CompleteAgreementJob(ESignJob request) {
            return base.Channel.CompleteAgreementJob(request);
        }
        
        public void CompleteAgreementJob(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).CompleteAgreementJob(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.CompleteAgreementJobAsync(ESignJob request) {
            return base.Channel.CompleteAgreementJobAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> CompleteAgreementJobAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).CompleteAgreementJobAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.GetAgreementDocs(ESignJob request) {
            return base.Channel.GetAgreementDocs(request);
        }
        
        public void GetAgreementDocs(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).GetAgreementDocs(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.GetAgreementDocsAsync(ESignJob request) {
            return base.Channel.GetAgreementDocsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> GetAgreementDocsAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).GetAgreementDocsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignDocPDFs ClinicOffice.ESignServer.IESignServer.GetCompletedPDFs(ESignJob request) {
            return base.Channel.GetCompletedPDFs(request);
        }
        
        public ESignDocument[] GetCompletedPDFs(ref eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, ref string CustRef, string FileBlurb, ref string FileName, bool Form, ref string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignDocPDFs retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).GetCompletedPDFs(inValue);
            CustRef = retVal.ESignJobInfo.CustRef;
            FileName = retVal.ESignJobInfo.FileName;
            JobCode = retVal.ESignJobInfo.JobCode;
            return retVal.Docs;
        }
        
        public System.Threading.Tasks.Task<ESignDocPDFs> GetCompletedPDFsAsync(ESignJob request) {
            return base.Channel.GetCompletedPDFsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ESignJob ClinicOffice.ESignServer.IESignServer.DownloadPDFDoc(ESignJob request) {
            return base.Channel.DownloadPDFDoc(request);
        }
        
        public void DownloadPDFDoc(ref eAgreementType AgreementType, ref bool Completed, ref System.DateTime CreationTime, ref string CustRef, ref string FileBlurb, ref string FileName, ref bool Form, ref string JobCode, ref int JobFile, ref string Msg, ref string Name, ref bool Original, ref string PerName, ref eJobStatus Status, ref int TotalFiles, ref string WebCode, ref System.Nullable<long> per_id, ref System.Nullable<long> staff_id, ref System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            ESignJob retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).DownloadPDFDoc(inValue);
            AgreementType = retVal.AgreementType;
            Completed = retVal.Completed;
            CreationTime = retVal.CreationTime;
            CustRef = retVal.CustRef;
            FileBlurb = retVal.FileBlurb;
            FileName = retVal.FileName;
            Form = retVal.Form;
            JobCode = retVal.JobCode;
            JobFile = retVal.JobFile;
            Msg = retVal.Msg;
            Name = retVal.Name;
            Original = retVal.Original;
            PerName = retVal.PerName;
            Status = retVal.Status;
            TotalFiles = retVal.TotalFiles;
            WebCode = retVal.WebCode;
            per_id = retVal.per_id;
            staff_id = retVal.staff_id;
            FileByteStream = retVal.FileByteStream;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ESignJob> ClinicOffice.ESignServer.IESignServer.DownloadPDFDocAsync(ESignJob request) {
            return base.Channel.DownloadPDFDocAsync(request);
        }
        
        public System.Threading.Tasks.Task<ESignJob> DownloadPDFDocAsync(eAgreementType AgreementType, bool Completed, System.DateTime CreationTime, string CustRef, string FileBlurb, string FileName, bool Form, string JobCode, int JobFile, string Msg, string Name, bool Original, string PerName, eJobStatus Status, int TotalFiles, string WebCode, System.Nullable<long> per_id, System.Nullable<long> staff_id, System.IO.Stream FileByteStream) {
            ESignJob inValue = new ESignJob();
            inValue.AgreementType = AgreementType;
            inValue.Completed = Completed;
            inValue.CreationTime = CreationTime;
            inValue.CustRef = CustRef;
            inValue.FileBlurb = FileBlurb;
            inValue.FileName = FileName;
            inValue.Form = Form;
            inValue.JobCode = JobCode;
            inValue.JobFile = JobFile;
            inValue.Msg = Msg;
            inValue.Name = Name;
            inValue.Original = Original;
            inValue.PerName = PerName;
            inValue.Status = Status;
            inValue.TotalFiles = TotalFiles;
            inValue.WebCode = WebCode;
            inValue.per_id = per_id;
            inValue.staff_id = staff_id;
            inValue.FileByteStream = FileByteStream;
            return ((ClinicOffice.ESignServer.IESignServer)(this)).DownloadPDFDocAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCustAgreementDocsResponse ClinicOffice.ESignServer.IESignServer.GetCustAgreementDocs(GetCustAgreementDocsRequest request) {
            return base.Channel.GetCustAgreementDocs(request);
        }
        
        public EAgreementDocument[] GetCustAgreementDocs(string WebCode, string CustRef, out string ErrorMsg) {
            GetCustAgreementDocsRequest inValue = new GetCustAgreementDocsRequest();
            inValue.WebCode = WebCode;
            inValue.CustRef = CustRef;
            GetCustAgreementDocsResponse retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).GetCustAgreementDocs(inValue);
            ErrorMsg = retVal.ErrorMsg;
            return retVal.Docs;
        }
        
        public System.Threading.Tasks.Task<GetCustAgreementDocsResponse> GetCustAgreementDocsAsync(GetCustAgreementDocsRequest request) {
            return base.Channel.GetCustAgreementDocsAsync(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadFileResponse ClinicOffice.ESignServer.IESignServer.DownloadFile(DownloadFileRequest request) {
            return base.Channel.DownloadFile(request);
        }
        
        public byte[] DownloadFile(string WebCode, string FileName, out string ErrorMsg) {
            DownloadFileRequest inValue = new DownloadFileRequest();
            inValue.WebCode = WebCode;
            inValue.FileName = FileName;
            DownloadFileResponse retVal = ((ClinicOffice.ESignServer.IESignServer)(this)).DownloadFile(inValue);
            ErrorMsg = retVal.ErrorMsg;
            return retVal.FileBytes;
        }
        
        public System.Threading.Tasks.Task<DownloadFileResponse> DownloadFileAsync(DownloadFileRequest request) {
            return base.Channel.DownloadFileAsync(request);
        }
    }
}
