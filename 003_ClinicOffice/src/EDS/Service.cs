namespace ClinicOffice
{
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System;
	using System.ServiceModel;
	using System.Threading.Tasks;
	public static partial class EDS {
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/EDS")]
	public class ResultResponse : object, System.ComponentModel.INotifyPropertyChanged {
		
		private string errorMsgField;
		
		private bool successField;
		
		private bool successFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
		public string ErrorMsg {
			get {
				return this.errorMsgField;
			}
			set {
				this.errorMsgField = value;
				this.RaisePropertyChanged("ErrorMsg");
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public bool Success {
			get {
				return this.successField;
			}
			set {
				this.successField = value;
				this.RaisePropertyChanged("Success");
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SuccessSpecified {
			get {
				return this.successFieldSpecified;
			}
			set {
				this.successFieldSpecified = value;
				this.RaisePropertyChanged("SuccessSpecified");
			}
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/EDS")]
	public class GetAllJobInfosResponse : object, System.ComponentModel.INotifyPropertyChanged {
		
		private string errorMsgField;
		
		private JobInfo[] jobsField;
		
		private bool successField;

		private bool successFieldSpecified;

		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
		public string ErrorMsg {
			get {
				return this.errorMsgField;
			}
			set {
				this.errorMsgField = value;
				this.RaisePropertyChanged("ErrorMsg");
			}
		}
		
		[System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=1)]
		public JobInfo[] Jobs {
			get {
				return this.jobsField;
			}
			set {
				this.jobsField = value;
				this.RaisePropertyChanged("Jobs");
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public bool Success {
			get {
				return this.successField;
			}
			set {
				this.successField = value;
				this.RaisePropertyChanged("Success");
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool SuccessSpecified {
			get {
				return this.successFieldSpecified;
			}
			set {
				this.successFieldSpecified = value;
				this.RaisePropertyChanged("SuccessSpecified");
			}
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/EDS")]
	public class JobInfo : object, System.ComponentModel.INotifyPropertyChanged {
		
		private string dBRecordXMLField;
		
		private int jobCodeField;
		
		private bool jobCodeFieldSpecified;
		
		private string jobMetaXMLField;
		
		private eJobStatus jobStatusField;
		
		private bool jobStatusFieldSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
		public string DBRecordXML {
			get {
				return this.dBRecordXMLField;
			}
			set {
				this.dBRecordXMLField = value;
				this.RaisePropertyChanged("DBRecordXML");
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=1)]
		public int JobCode {
			get {
				return this.jobCodeField;
			}
			set {
				this.jobCodeField = value;
				this.RaisePropertyChanged("JobCode");
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool JobCodeSpecified {
			get {
				return this.jobCodeFieldSpecified;
			}
			set {
				this.jobCodeFieldSpecified = value;
				this.RaisePropertyChanged("JobCodeSpecified");
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
		public string JobMetaXML {
			get {
				return this.jobMetaXMLField;
			}
			set {
				this.jobMetaXMLField = value;
				this.RaisePropertyChanged("JobMetaXML");
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(Order=3)]
		public eJobStatus JobStatus {
			get {
				return this.jobStatusField;
			}
			set {
				this.jobStatusField = value;
				this.RaisePropertyChanged("JobStatus");
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool JobStatusSpecified {
			get {
				return this.jobStatusFieldSpecified;
			}
			set {
				this.jobStatusFieldSpecified = value;
				this.RaisePropertyChanged("JobStatusSpecified");
			}
		}
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected void RaisePropertyChanged(string propertyName) {
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if ((propertyChanged != null)) {
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ServiceModel.MessageContractAttribute(WrapperName="ResultResponseMsg", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class ResultResponseMsg {
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public bool Success;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public string ErrorMsg;
		
		public ResultResponseMsg() {
		}
		
		public ResultResponseMsg(bool Success, string ErrorMsg) {
			this.Success = Success;
			this.ErrorMsg = ErrorMsg;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadJobRequestMsg", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class DownloadJobRequestMsg {
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public string Webcode;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string CustRef;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public int JobCode;
		
		public DownloadJobRequestMsg() {
		}
		
		public DownloadJobRequestMsg(string Webcode, string CustRef, int JobCode) {
			this.Webcode = Webcode;
			this.CustRef = CustRef;
			this.JobCode = JobCode;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="DownloadJobResponseMsg", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class DownloadJobResponseMsg {
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
		public string DBRecordXML;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
		public string ErrorMsg;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
		public string JobMetaXML;
		
		[System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
		public eJobStatus JobStatus;
		
		[System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
		public bool Success;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public System.IO.Stream TheStream;
		
		public DownloadJobResponseMsg() {
		}
		
		public DownloadJobResponseMsg(string DBRecordXML, string ErrorMsg, string JobMetaXML, eJobStatus JobStatus, bool Success, System.IO.Stream TheStream) {
			this.DBRecordXML = DBRecordXML;
			this.ErrorMsg = ErrorMsg;
			this.JobMetaXML = JobMetaXML;
			this.JobStatus = JobStatus;
			this.Success = Success;
			this.TheStream = TheStream;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetAllJobInfos", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetAllJobInfosRequest {
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public string Webcode;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string CustRef;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public string DatabaseName;
		
		public GetAllJobInfosRequest() {
		}
		
		public GetAllJobInfosRequest(string Webcode, string CustRef, string DatabaseName) {
			this.Webcode = Webcode;
			this.CustRef = CustRef;
			this.DatabaseName = DatabaseName;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="GetAllJobInfosResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class GetAllJobInfosResponse1 {
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public ClinicOffice.EDS.GetAllJobInfosResponse GetAllJobInfosResult;
		
		public GetAllJobInfosResponse1() {
		}
		
		public GetAllJobInfosResponse1(ClinicOffice.EDS.GetAllJobInfosResponse GetAllJobInfosResult) {
			this.GetAllJobInfosResult = GetAllJobInfosResult;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteJob", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class DeleteJobRequest {
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public string Webcode;
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string CustRef;
		
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
		public int JobCode;
		
		public DeleteJobRequest() {
		}
		
		public DeleteJobRequest(string Webcode, string CustRef, int JobCode) {
			this.Webcode = Webcode;
			this.CustRef = CustRef;
			this.JobCode = JobCode;
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	[System.ServiceModel.MessageContractAttribute(WrapperName="DeleteJobResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
	public class DeleteJobResponse {
		
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public ClinicOffice.EDS.ResultResponse DeleteJobResult;
		
		public DeleteJobResponse() {
		}
		
		public DeleteJobResponse(ClinicOffice.EDS.ResultResponse DeleteJobResult) {
			this.DeleteJobResult = DeleteJobResult;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class EDocsServerClient : System.ServiceModel.ClientBase<IEDocsServer>, IEDocsServer {
		
		public EDocsServerClient() {
		}
		
		public EDocsServerClient(string endpointConfigurationName) : 
				base(endpointConfigurationName) {
		}
		
		public EDocsServerClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		public EDocsServerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}
		
		public EDocsServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress) {
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		ResultResponseMsg IEDocsServer.UploadJob(UploadJobRequestMsg request) {
			return base.Channel.UploadJob(request);
		}
		
		public bool UploadJob(string CustRef, int JobCode, string Webcode, System.IO.Stream TheStream, out string ErrorMsg) {
			UploadJobRequestMsg inValue = new UploadJobRequestMsg();
			inValue.CustRef = CustRef;
			inValue.JobCode = JobCode;
			inValue.Webcode = Webcode;
			inValue.TheStream = TheStream;
			ResultResponseMsg retVal = ((IEDocsServer)(this)).UploadJob(inValue);
			ErrorMsg = retVal.ErrorMsg;
			return retVal.Success;
		}
		
		public System.Threading.Tasks.Task<ResultResponseMsg> UploadJobAsync(UploadJobRequestMsg request) {
			return base.Channel.UploadJobAsync(request);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		DownloadJobResponseMsg IEDocsServer.DownloadJob(DownloadJobRequestMsg request) {
			return base.Channel.DownloadJob(request);
		}
		
		public string DownloadJob(string Webcode, string CustRef, int JobCode, out string ErrorMsg, out string JobMetaXML, out eJobStatus JobStatus, out bool Success, out System.IO.Stream TheStream) {
			DownloadJobRequestMsg inValue = new DownloadJobRequestMsg();
			inValue.Webcode = Webcode;
			inValue.CustRef = CustRef;
			inValue.JobCode = JobCode;
			DownloadJobResponseMsg retVal = ((IEDocsServer)(this)).DownloadJob(inValue);
			ErrorMsg = retVal.ErrorMsg;
			JobMetaXML = retVal.JobMetaXML;
			JobStatus = retVal.JobStatus;
			Success = retVal.Success;
			TheStream = retVal.TheStream;
			return retVal.DBRecordXML;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<DownloadJobResponseMsg> IEDocsServer.DownloadJobAsync(DownloadJobRequestMsg request) {
			return base.Channel.DownloadJobAsync(request);
		}
		
		public System.Threading.Tasks.Task<DownloadJobResponseMsg> DownloadJobAsync(string Webcode, string CustRef, int JobCode) {
			DownloadJobRequestMsg inValue = new DownloadJobRequestMsg();
			inValue.Webcode = Webcode;
			inValue.CustRef = CustRef;
			inValue.JobCode = JobCode;
			return ((IEDocsServer)(this)).DownloadJobAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		GetAllJobInfosResponse1 IEDocsServer.GetAllJobInfos(GetAllJobInfosRequest request) {
			return base.Channel.GetAllJobInfos(request);
		}
		
		public GetAllJobInfosResponse GetAllJobInfos(string Webcode, string CustRef, string DatabaseName) {
			GetAllJobInfosRequest inValue = new GetAllJobInfosRequest();
			inValue.Webcode = Webcode;
			inValue.CustRef = CustRef;
			inValue.DatabaseName = DatabaseName;
			GetAllJobInfosResponse1 retVal = ((IEDocsServer)(this)).GetAllJobInfos(inValue);
			return retVal.GetAllJobInfosResult;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<GetAllJobInfosResponse1> IEDocsServer.GetAllJobInfosAsync(GetAllJobInfosRequest request) {
			return base.Channel.GetAllJobInfosAsync(request);
		}
		
		public System.Threading.Tasks.Task<GetAllJobInfosResponse1> GetAllJobInfosAsync(string Webcode, string CustRef, string DatabaseName) {
			GetAllJobInfosRequest inValue = new GetAllJobInfosRequest();
			inValue.Webcode = Webcode;
			inValue.CustRef = CustRef;
			inValue.DatabaseName = DatabaseName;
			return ((IEDocsServer)(this)).GetAllJobInfosAsync(inValue);
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		DeleteJobResponse IEDocsServer.DeleteJob(DeleteJobRequest request) {
			return base.Channel.DeleteJob(request);
		}
		
		public ResultResponse DeleteJob(string Webcode, string CustRef, int JobCode) {
			DeleteJobRequest inValue = new DeleteJobRequest();
			inValue.Webcode = Webcode;
			inValue.CustRef = CustRef;
			inValue.JobCode = JobCode;
			DeleteJobResponse retVal = ((IEDocsServer)(this)).DeleteJob(inValue);
			return retVal.DeleteJobResult;
		}
		
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		System.Threading.Tasks.Task<DeleteJobResponse> IEDocsServer.DeleteJobAsync(DeleteJobRequest request) {
			return base.Channel.DeleteJobAsync(request);
		}
		
		public System.Threading.Tasks.Task<DeleteJobResponse> DeleteJobAsync(string Webcode, string CustRef, int JobCode) {
			DeleteJobRequest inValue = new DeleteJobRequest();
			inValue.Webcode = Webcode;
			inValue.CustRef = CustRef;
			inValue.JobCode = JobCode;
			return ((IEDocsServer)(this)).DeleteJobAsync(inValue);
		}
	}
}}
