using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace ClinicOffice.ESignServer {
    [MessageContract(IsWrapped = true, WrapperName = "ESignJob", WrapperNamespace = "http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class ESignJob {
        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public ClinicOffice.ESignServer.eAgreementType AgreementType;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool Completed;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public System.DateTime CreationTime;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string CustRef;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string FileBlurb;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string FileName;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool Form;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string JobCode;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public int JobFile;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Msg;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Name;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public bool Original;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string PerName;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public ClinicOffice.ESignServer.eJobStatus Status;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public int TotalFiles;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string WebCode;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> per_id;

        [MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<long> staff_id;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        public System.IO.Stream FileByteStream;

        public ESignJob() {
        }

        public ESignJob(
            ClinicOffice.ESignServer.eAgreementType AgreementType,
            bool Completed,
            System.DateTime CreationTime,
            string CustRef,
            string FileBlurb,
            string FileName,
            bool Form,
            string JobCode,
            int JobFile,
            string Msg,
            string Name,
            bool Original,
            string PerName,
            ClinicOffice.ESignServer.eJobStatus Status,
            int TotalFiles,
            string WebCode,
            System.Nullable<long> per_id,
            System.Nullable<long> staff_id,
            System.IO.Stream FileByteStream) {
            this.AgreementType = AgreementType;
            this.Completed = Completed;
            this.CreationTime = CreationTime;
            this.CustRef = CustRef;
            this.FileBlurb = FileBlurb;
            this.FileName = FileName;
            this.Form = Form;
            this.JobCode = JobCode;
            this.JobFile = JobFile;
            this.Msg = Msg;
            this.Name = Name;
            this.Original = Original;
            this.PerName = PerName;
            this.Status = Status;
            this.TotalFiles = TotalFiles;
            this.WebCode = WebCode;
            this.per_id = per_id;
            this.staff_id = staff_id;
            this.FileByteStream = FileByteStream;
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped = true, WrapperName = "ESignResult", WrapperNamespace = "http://tempuri.org/")]
    public class ESignResult {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Msg;

        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)]
        public bool Success;

        public ESignResult() {
        }

        public ESignResult(string Msg, bool Success) {
            this.Msg = Msg;
            this.Success = Success;
        }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.Diagnostics.DebuggerStepThrough]
    public class EJobInfo : INotifyPropertyChanged {
        private ClinicOffice.ESignServer.eAgreementType agreementTypeField;
        private bool agreementTypeFieldSpecified;
        private System.DateTime creationTimeField;
        private bool creationTimeFieldSpecified;
        private string jobCodeField;
        private string nameField;
        private string perNameField;
        private System.DateTime serverCreationTimeField;
        private bool serverCreationTimeFieldSpecified;
        private ClinicOffice.ESignServer.eJobStatus statusField;
        private bool statusFieldSpecified;
        private System.Nullable<long> per_idField;
        private bool per_idFieldSpecified;
        private System.Nullable<long> staff_idField;
        private bool staff_idFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public ClinicOffice.ESignServer.eAgreementType AgreementType {
            get {
                return this.agreementTypeField;
            }
            set {
                this.agreementTypeField = value;
                this.RaisePropertyChanged("AgreementType");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool AgreementTypeSpecified {
            get {
                return this.agreementTypeFieldSpecified;
            }
            set {
                this.agreementTypeFieldSpecified = value;
                this.RaisePropertyChanged("AgreementTypeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public System.DateTime CreationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
                this.RaisePropertyChanged("CreationTime");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool CreationTimeSpecified {
            get {
                return this.creationTimeFieldSpecified;
            }
            set {
                this.creationTimeFieldSpecified = value;
                this.RaisePropertyChanged("CreationTimeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 2)]
        public string JobCode {
            get {
                return this.jobCodeField;
            }
            set {
                this.jobCodeField = value;
                this.RaisePropertyChanged("JobCode");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 3)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 4)]
        public string PerName {
            get {
                return this.perNameField;
            }
            set {
                this.perNameField = value;
                this.RaisePropertyChanged("PerName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public System.DateTime ServerCreationTime {
            get {
                return this.serverCreationTimeField;
            }
            set {
                this.serverCreationTimeField = value;
                this.RaisePropertyChanged("ServerCreationTime");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool ServerCreationTimeSpecified {
            get {
                return this.serverCreationTimeFieldSpecified;
            }
            set {
                this.serverCreationTimeFieldSpecified = value;
                this.RaisePropertyChanged("ServerCreationTimeSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public ClinicOffice.ESignServer.eJobStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
                this.RaisePropertyChanged("StatusSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 7)]
        public System.Nullable<long> per_id {
            get {
                return this.per_idField;
            }
            set {
                this.per_idField = value;
                this.RaisePropertyChanged("per_id");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool per_idSpecified {
            get {
                return this.per_idFieldSpecified;
            }
            set {
                this.per_idFieldSpecified = value;
                this.RaisePropertyChanged("per_idSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true, Order = 8)]
        public System.Nullable<long> staff_id {
            get {
                return this.staff_idField;
            }
            set {
                this.staff_idField = value;
                this.RaisePropertyChanged("staff_id");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute]
        public bool staff_idSpecified {
            get {
                return this.staff_idFieldSpecified;
            }
            set {
                this.staff_idFieldSpecified = value;
                this.RaisePropertyChanged("staff_idSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
