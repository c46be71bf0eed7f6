/*
 * Describes the messages a client exchanges with a license service through WCF: one data contract,
 * ClientObj, for account and licensing details, and wrapped message contracts for the Activate,
 * Activate2, VerifyLicense, RegisterOfflineLicense, CanUpgradeLicense and PerformUpgradeLicense
 * operations. Every request carries webcode, pcid and pcdesc strings, together with a Product
 * value or, for the upgrade calls, a ToProduct value. Each response class here starts with an
 * eResultCode at Order 0, followed by values such as license_id, client_id and licensex. ClientObj
 * keeps its values in private fields and raises PropertyChanged from its data member setters,
 * while ExtensionData keeps incoming elements it does not recognise. The types share no state and
 * need no call order; the Order numbers and wrapper names are what must stay aligned with the
 * service.
 */
namespace ClinicOffice.LicenseServer {
    /// <summary>
    /// The DataContract Name fixes the wire name at ClientObj regardless of the C# class name.
    /// Serializable lets the type also pass through formatter-based serialization, and
    /// DebuggerStepThrough makes the debugger step over these accessors. IExtensibleDataObject lets
    /// a reply from the service keep members this class does not declare, and
    /// INotifyPropertyChanged lets data-bound controls refresh when a setter runs.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ClientObj", Namespace="http://schemas.datacontract.org/2004/07/")]
    public class ClientObj : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Marked NonSerialized so formatter-based serialization skips it. The data contract
        /// serializer reaches it through the ExtensionData property instead, storing any incoming
        /// elements with no matching member there so they can be written back out unchanged.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets formatter-based deserialization accept a stream that lacks this
        /// field, leaving it at its default of 0.0. The same attribute gives the fields below the
        /// same tolerance, with false, 0, null or an empty Nullable as their fallback values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double agreement_hostedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double agreement_supportField;
        
        /// <summary>
        /// A plain int, so a missing or unset level reads as 0 and cannot be told apart from an
        /// explicit level of 0. auxuser_id just below is nullable and does not have this limit.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int auxuser_accesslevelField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string auxuser_emailField;
        
        /// <summary>
        /// Nullable, so a record can carry no auxiliary user id at all. Code reading it must check
        /// HasValue before using Value, because Value on an empty Nullable throws
        /// InvalidOperationException.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<int> auxuser_idField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string auxuser_nameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string auxuser_passwordField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool checkin_moduleField;
        
        /// <summary>
        /// Held as an int here, while every request and response type below that carries custref
        /// holds it as a string. Moving a value between them needs a conversion: 1234 becomes
        /// "1234" through ToString, and "1234" needs int.Parse or int.TryParse to come back.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int custrefField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string emailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int idField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string passwordField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string regcompanyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string regnameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double sms_creditsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool sms_disabledField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double sms_multiplierField;
        
        /// <summary>
        /// A bool here, whereas VerifyLicenseResponse reports support as an eSupportStatus value,
        /// so the two cannot be assigned to each other directly.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool supportField;
        
        /// <summary>
        /// Nullable, so a record without a support end date carries null.
        /// VerifyLicenseResponse.support_expiry is a plain DateTime that cannot express that
        /// absence.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<System.DateTime> support_expiryField;
        
        /// <summary>
        /// Backing delegate for PropertyChanged. It is private, so subscribers can only add or
        /// remove handlers through the event accessors, and only RaisePropertyChanged invokes it.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        /// <summary>
        /// Browsable(false) hides the extension data from property grids and designers. Its setter
        /// only stores the object and raises no PropertyChanged, unlike the data member setters
        /// below.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember with no Name uses the property name itself as the element name, so renaming
        /// agreement_hosted or any sibling property changes the wire contract. With no Order set,
        /// the data contract serializer writes members alphabetically, which matches the field
        /// order running from agreement_hosted to support_expiry.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double agreement_hosted {
            get {
                return this.agreement_hostedField;
            }
            set {
                // The setter stores first and notifies second, so a handler that reads
                // agreement_hosted sees the new value. There is no equality check, so assigning
                // the same value still raises the event. Every other data member setter below
                // follows this store-then-notify pattern with its own property name.
                this.agreement_hostedField = value;
                // The string must match the property name exactly, because bound controls look the
                // property up by this name. A mismatch leaves bindings stale without raising any
                // error.
                this.RaisePropertyChanged("agreement_hosted");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double agreement_support {
            get {
                return this.agreement_supportField;
            }
            set {
                this.agreement_supportField = value;
                this.RaisePropertyChanged("agreement_support");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int auxuser_accesslevel {
            get {
                return this.auxuser_accesslevelField;
            }
            set {
                this.auxuser_accesslevelField = value;
                this.RaisePropertyChanged("auxuser_accesslevel");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string auxuser_email {
            get {
                return this.auxuser_emailField;
            }
            set {
                this.auxuser_emailField = value;
                this.RaisePropertyChanged("auxuser_email");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> auxuser_id {
            get {
                return this.auxuser_idField;
            }
            set {
                this.auxuser_idField = value;
                this.RaisePropertyChanged("auxuser_id");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string auxuser_name {
            get {
                return this.auxuser_nameField;
            }
            set {
                this.auxuser_nameField = value;
                this.RaisePropertyChanged("auxuser_name");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string auxuser_password {
            get {
                return this.auxuser_passwordField;
            }
            set {
                this.auxuser_passwordField = value;
                this.RaisePropertyChanged("auxuser_password");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool checkin_module {
            get {
                return this.checkin_moduleField;
            }
            set {
                this.checkin_moduleField = value;
                this.RaisePropertyChanged("checkin_module");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int custref {
            get {
                return this.custrefField;
            }
            set {
                this.custrefField = value;
                this.RaisePropertyChanged("custref");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("password");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string regcompany {
            get {
                return this.regcompanyField;
            }
            set {
                this.regcompanyField = value;
                this.RaisePropertyChanged("regcompany");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string regname {
            get {
                return this.regnameField;
            }
            set {
                this.regnameField = value;
                this.RaisePropertyChanged("regname");
            }
        }
        
        /// <summary>
        /// sms_credits and sms_multiplier are doubles, so fractional values such as 12.5 credits or
        /// a multiplier of 1.5 pass through without rounding.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double sms_credits {
            get {
                return this.sms_creditsField;
            }
            set {
                this.sms_creditsField = value;
                this.RaisePropertyChanged("sms_credits");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool sms_disabled {
            get {
                return this.sms_disabledField;
            }
            set {
                this.sms_disabledField = value;
                this.RaisePropertyChanged("sms_disabled");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double sms_multiplier {
            get {
                return this.sms_multiplierField;
            }
            set {
                this.sms_multiplierField = value;
                this.RaisePropertyChanged("sms_multiplier");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool support {
            get {
                return this.supportField;
            }
            set {
                this.supportField = value;
                this.RaisePropertyChanged("support");
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<System.DateTime> support_expiry {
            get {
                return this.support_expiryField;
            }
            set {
                this.support_expiryField = value;
                this.RaisePropertyChanged("support_expiry");
            }
        }
        
        /// <summary>
        /// Explicit add and remove accessors route subscriptions to propertyChangedHandler. The +=
        /// operator builds a new combined delegate, and -= removes the last matching occurrence of
        /// a handler, doing nothing if that handler was never added.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                this.propertyChangedHandler += value;
            }
            remove {
                this.propertyChangedHandler -= value;
            }
        }
        
        /// <summary>
        /// Protected, so a derived class can raise notifications for its own properties through the
        /// same mechanism.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied into a local before the null check. A handler removed on
            // another thread between the check and the call therefore cannot turn the invocation
            // into a NullReferenceException.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            // With no subscribers the delegate is null and the method returns without doing
            // anything, so setters cost little when nothing is bound.
            if ((propertyChanged != null)) {
                // The sender is this instance, and the event args carry only the property name.
                // Handlers run synchronously on the caller's thread in subscription order, before
                // the setter returns.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// IsWrapped=true places the body members inside one Activate wrapper element, where they are
    /// read by element name and Order. The public fields are what the message serializer reads and
    /// writes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="Activate", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ActivateRequest {
        
        /// <summary>
        /// Order values fix the sequence of members inside the wrapper, here from Product at 0
        /// through isserver at 8. Changing an Order, or inserting a member between existing ones,
        /// changes the element sequence the service receives.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public global::MiteNor.cCOv4PieChart.eProduct Product;
        
        /// <summary>
        /// webcode, custref, regname, regcompany, pcid, pcdesc and extinfo all travel as plain
        /// strings. The contract itself checks no content, length or null, so each value is sent
        /// exactly as set.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string webcode;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string custref;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string regname;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string regcompany;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string pcid;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string pcdesc;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string extinfo;
        
        /// <summary>
        /// isserver is the last member, at Order 8. As a bool it stays false when a caller builds
        /// the request with the parameterless constructor and never sets it.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public bool isserver;

        /// <summary>
        /// Lets a caller create an empty request and fill the public fields one by one. Unset
        /// strings stay null and Product stays at its enum default.
        /// </summary>
        public ActivateRequest() {
        }
        
        /// <summary>
        /// Copies each argument into the field of the same name. The parameters come in the same
        /// order as the Order values, so a positional call lines up with the wire sequence.
        /// </summary>
        public ActivateRequest(global::MiteNor.cCOv4PieChart.eProduct Product, string webcode, string custref, string regname, string regcompany, string pcid, string pcdesc, string extinfo, bool isserver) {
            this.Product = Product;
            this.webcode = webcode;
            this.custref = custref;
            this.regname = regname;
            this.regcompany = regcompany;
            this.pcid = pcid;
            this.pcdesc = pcdesc;
            this.extinfo = extinfo;
            this.isserver = isserver;
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="ActivateResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class ActivateResponse {
        
        /// <summary>
        /// The operation's return value comes back as ActivateResult at Order 0, and license_id,
        /// client_id and licensex follow in the same wrapper. A caller therefore gets the result
        /// code and the ids from a single reply.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode ActivateResult;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int license_id;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int client_id;
        
        /// <summary>
        /// licensex is returned as an opaque string that nothing in these types parses.
        /// RegisterOfflineLicenseRequest sends a member of the same name back to the service.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string licensex;

        /// <summary>
        /// An empty response starts with ActivateResult at its enum default, both ids at 0 and
        /// licensex null. Members missing from a reply keep those values.
        /// </summary>
        public ActivateResponse() {
        }
        
        public ActivateResponse(eResultCode ActivateResult, int license_id, int client_id, string licensex) {
            this.ActivateResult = ActivateResult;
            this.license_id = license_id;
            this.client_id = client_id;
            this.licensex = licensex;
        }
    }

    /// <summary>
    /// Sends the same nine members as ActivateRequest at the same Order positions and appends
    /// license_id at Order 9, so the first nine elements match ActivateRequest one for one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="Activate2", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class Activate2Request {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public global::MiteNor.cCOv4PieChart.eProduct Product;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string webcode;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string custref;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string regname;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string regcompany;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string pcid;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string pcdesc;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string extinfo;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=8)]
        public bool isserver;
        
        /// <summary>
        /// license_id travels in this request. Activate2Response carries only client_id and
        /// licensex after the result code, so client_id moves to Order 1 and licensex to Order 2
        /// compared with ActivateResponse.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=9)]
        public int license_id;

        public Activate2Request() {
        }
        
        public Activate2Request(global::MiteNor.cCOv4PieChart.eProduct Product, string webcode, string custref, string regname, string regcompany, string pcid, string pcdesc, string extinfo, bool isserver, int license_id) {
            this.Product = Product;
            this.webcode = webcode;
            this.custref = custref;
            this.regname = regname;
            this.regcompany = regcompany;
            this.pcid = pcid;
            this.pcdesc = pcdesc;
            this.extinfo = extinfo;
            this.isserver = isserver;
            this.license_id = license_id;
        }
    }

    /// <summary>
    /// The reply wrapper is named Activate2Response, and the return value sits in Activate2Result
    /// at Order 0, following the operation name plus Result.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="Activate2Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class Activate2Response {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode Activate2Result;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public int client_id;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string licensex;

        public Activate2Response() {
        }
        
        public Activate2Response(eResultCode Activate2Result, int client_id, string licensex) {
            this.Activate2Result = Activate2Result;
            this.client_id = client_id;
            this.licensex = licensex;
        }
    }

    /// <summary>
    /// VerifyLicense sends no custref, regname or regcompany and adds acctinfo. The Order numbers
    /// differ from ActivateRequest: pcid sits at Order 2 here but at Order 5 there. Member lists
    /// must therefore not be copied between these classes by position.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="VerifyLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VerifyLicenseRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public global::MiteNor.cCOv4PieChart.eProduct Product;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string webcode;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string pcid;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string pcdesc;
        
        /// <summary>
        /// license_id sits at Order 4, between pcdesc and acctinfo. As an int it is 0 if never set.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int license_id;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string acctinfo;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string extinfo;

        public VerifyLicenseRequest() {
        }
        
        public VerifyLicenseRequest(global::MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, int license_id, string acctinfo, string extinfo) {
            this.Product = Product;
            this.webcode = webcode;
            this.pcid = pcid;
            this.pcdesc = pcdesc;
            this.license_id = license_id;
            this.acctinfo = acctinfo;
            this.extinfo = extinfo;
        }
    }

    /// <summary>
    /// Returns more than the activation replies do. After the result code and licensex it reports
    /// support status and expiry, the client id, and custref, regname and regcompany. These mirror
    /// fields on ClientObj, except that custref is a string here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="VerifyLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class VerifyLicenseResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode VerifyLicenseResult;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string licensex;
        
        /// <summary>
        /// support is an eSupportStatus value here rather than the bool used by ClientObj.support.
        /// Mapping between the two needs an explicit choice of which statuses count as true.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public eSupportStatus support;
        
        /// <summary>
        /// A plain DateTime rather than Nullable, so an unset value shows as default(DateTime),
        /// which is DateTime.MinValue. ClientObj.support_expiry is nullable, so copying from here
        /// to there keeps MinValue unless the caller maps it to null.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public System.DateTime support_expiry;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int client_id;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string custref;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=6)]
        public string regname;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string regcompany;

        public VerifyLicenseResponse() {
        }
        
        public VerifyLicenseResponse(eResultCode VerifyLicenseResult, string licensex, eSupportStatus support, System.DateTime support_expiry, int client_id, string custref, string regname, string regcompany) {
            this.VerifyLicenseResult = VerifyLicenseResult;
            this.licensex = licensex;
            this.support = support;
            this.support_expiry = support_expiry;
            this.client_id = client_id;
            this.custref = custref;
            this.regname = regname;
            this.regcompany = regcompany;
        }
    }

    /// <summary>
    /// Carries a licensex from the client to the service, together with the product and machine
    /// details. This is the reverse direction from the Activate calls, which return licensex in
    /// their responses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RegisterOfflineLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RegisterOfflineLicenseRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public global::MiteNor.cCOv4PieChart.eProduct Product;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string webcode;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string pcid;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string pcdesc;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public string extinfo;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public string licensex;

        public RegisterOfflineLicenseRequest() {
        }
        
        public RegisterOfflineLicenseRequest(global::MiteNor.cCOv4PieChart.eProduct Product, string webcode, string pcid, string pcdesc, string extinfo, string licensex) {
            this.Product = Product;
            this.webcode = webcode;
            this.pcid = pcid;
            this.pcdesc = pcdesc;
            this.extinfo = extinfo;
            this.licensex = licensex;
        }
    }

    /// <summary>
    /// Returns custref, regname and regcompany first, then license_id at Order 4 and client_id at
    /// Order 5. The ids come last here, rather than straight after the result code as in
    /// ActivateResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="RegisterOfflineLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class RegisterOfflineLicenseResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode RegisterOfflineLicenseResult;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string custref;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string regname;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public string regcompany;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public int license_id;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=5)]
        public int client_id;

        public RegisterOfflineLicenseResponse() {
        }
        
        public RegisterOfflineLicenseResponse(eResultCode RegisterOfflineLicenseResult, string custref, string regname, string regcompany, int license_id, int client_id) {
            this.RegisterOfflineLicenseResult = RegisterOfflineLicenseResult;
            this.custref = custref;
            this.regname = regname;
            this.regcompany = regcompany;
            this.license_id = license_id;
            this.client_id = client_id;
        }
    }

    /// <summary>
    /// Carries no Product member. The target product travels as ToProduct in the last position,
    /// Order 4, after license_id.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="CanUpgradeLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CanUpgradeLicenseRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string pcid;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string pcdesc;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int license_id;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public global::MiteNor.cCOv4PieChart.eProduct ToProduct;

        public CanUpgradeLicenseRequest() {
        }
        
        public CanUpgradeLicenseRequest(string webcode, string pcid, string pcdesc, int license_id, global::MiteNor.cCOv4PieChart.eProduct ToProduct) {
            this.webcode = webcode;
            this.pcid = pcid;
            this.pcdesc = pcdesc;
            this.license_id = license_id;
            this.ToProduct = ToProduct;
        }
    }

    /// <summary>
    /// The eResultCode at Order 0 and the CanUpgrade flag at Order 1 are separate members, so a
    /// reply can carry any combination of the two. An empty response has CanUpgrade set to false.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="CanUpgradeLicenseResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CanUpgradeLicenseResponse {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public eResultCode CanUpgradeLicenseResult;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool CanUpgrade;

        public CanUpgradeLicenseResponse() {
        }
        
        public CanUpgradeLicenseResponse(eResultCode CanUpgradeLicenseResult, bool CanUpgrade) {
            this.CanUpgradeLicenseResult = CanUpgradeLicenseResult;
            this.CanUpgrade = CanUpgrade;
        }
    }

    /// <summary>
    /// Has the same members, types and Order values as CanUpgradeLicenseRequest. Only the wrapper
    /// element name differs, so the two bodies are identical apart from that outer element.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System."+
        "ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="PerformUpgradeLicense", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class PerformUpgradeLicenseRequest {
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string webcode;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string pcid;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string pcdesc;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int license_id;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        public global::MiteNor.cCOv4PieChart.eProduct ToProduct;

        /// <summary>
        /// An empty upgrade request has null strings, license_id 0 and ToProduct at its enum
        /// default.
        /// </summary>
        public PerformUpgradeLicenseRequest() {
        }
        
        /// <summary>
        /// Parameters follow the Order sequence, from webcode first to ToProduct last. This is the
        /// same order as the CanUpgradeLicenseRequest constructor, so one argument list can build
        /// either request.
        /// </summary>
        public PerformUpgradeLicenseRequest(string webcode, string pcid, string pcdesc, int license_id, global::MiteNor.cCOv4PieChart.eProduct ToProduct) {
            this.webcode = webcode;
            this.pcid = pcid;
            this.pcdesc = pcdesc;
            this.license_id = license_id;
            this.ToProduct = ToProduct;
        }
    }
}
