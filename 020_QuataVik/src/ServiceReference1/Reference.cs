namespace ServiceReference1 {
    using QuataVik.TaxService.Models.Authentication;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class CheckLoginStatusResponse {
        
        private bool valueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal partial class LoginServicePortTypeClient : System.ServiceModel.ClientBase<LoginServicePortType>, LoginServicePortType {
        
        /// <summary>
        /// Implement this partial method to configure the service endpoint.
        /// </summary>
        /// <param name="serviceEndpoint">The endpoint to configure</param>
        /// <param name="clientCredentials">The client credentials</param>
        static partial void ConfigureEndpoint(System.ServiceModel.Description.ServiceEndpoint serviceEndpoint, System.ServiceModel.Description.ClientCredentials clientCredentials);
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginServicePortTypeClient"/> class.
        /// </summary>
        public LoginServicePortTypeClient() : 
                base(LoginServicePortTypeClient.GetDefaultBinding(), LoginServicePortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.LoginServicePort.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginServicePortTypeClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration</param>
        public LoginServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(LoginServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), LoginServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginServicePortTypeClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration</param>
        /// <param name="remoteAddress">The remote address</param>
        public LoginServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(LoginServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginServicePortTypeClient"/> class.
        /// </summary>
        /// <param name="endpointConfiguration">The endpoint configuration</param>
        /// <param name="remoteAddress">The remote address</param>
        public LoginServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(LoginServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
            ConfigureEndpoint(this.Endpoint, this.ClientCredentials);
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginServicePortTypeClient"/> class.
        /// </summary>
        /// <param name="binding">The binding to be used</param>
        /// <param name="remoteAddress">The remote address</param>
        public LoginServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginResponse1 LoginServicePortType.login(loginRequest1 request) {
            return base.Channel.login(request);
        }
        
        public LoginResponse login(LoginRequest LoginRequest) {
            loginRequest1 inValue = new loginRequest1();
            inValue.LoginRequest = LoginRequest;
            loginResponse1 retVal = ((LoginServicePortType)(this)).login(inValue);
            return retVal.LoginResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<loginResponse1> LoginServicePortType.loginAsync(loginRequest1 request) {
            return base.Channel.loginAsync(request);
        }
        
        public System.Threading.Tasks.Task<loginResponse1> loginAsync(LoginRequest LoginRequest) {
            loginRequest1 inValue = new loginRequest1();
            inValue.LoginRequest = LoginRequest;
            return ((LoginServicePortType)(this)).loginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        loginWebResponse1 LoginServicePortType.loginWeb(loginWebRequest1 request) {
            return base.Channel.loginWeb(request);
        }
        
        public LoginWebResponse loginWeb(LoginWebRequest LoginWebRequest) {
            loginWebRequest1 inValue = new loginWebRequest1();
            inValue.LoginWebRequest = LoginWebRequest;
            loginWebResponse1 retVal = ((LoginServicePortType)(this)).loginWeb(inValue);
            return retVal.LoginWebResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<loginWebResponse1> LoginServicePortType.loginWebAsync(loginWebRequest1 request) {
            return base.Channel.loginWebAsync(request);
        }
        
        public System.Threading.Tasks.Task<loginWebResponse1> loginWebAsync(LoginWebRequest LoginWebRequest) {
            loginWebRequest1 inValue = new loginWebRequest1();
            inValue.LoginWebRequest = LoginWebRequest;
            return ((LoginServicePortType)(this)).loginWebAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        sendMobileLoginResponse1 LoginServicePortType.sendMobileLogin(sendMobileLoginRequest1 request) {
            return base.Channel.sendMobileLogin(request);
        }
        
        public SendMobileLoginResponse sendMobileLogin(SendMobileLoginRequest SendMobileLoginRequest) {
            sendMobileLoginRequest1 inValue = new sendMobileLoginRequest1();
            inValue.SendMobileLoginRequest = SendMobileLoginRequest;
            sendMobileLoginResponse1 retVal = ((LoginServicePortType)(this)).sendMobileLogin(inValue);
            return retVal.SendMobileLoginResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<sendMobileLoginResponse1> LoginServicePortType.sendMobileLoginAsync(sendMobileLoginRequest1 request) {
            return base.Channel.sendMobileLoginAsync(request);
        }
        
        public System.Threading.Tasks.Task<sendMobileLoginResponse1> sendMobileLoginAsync(SendMobileLoginRequest SendMobileLoginRequest) {
            sendMobileLoginRequest1 inValue = new sendMobileLoginRequest1();
            inValue.SendMobileLoginRequest = SendMobileLoginRequest;
            return ((LoginServicePortType)(this)).sendMobileLoginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkMobileLoginResponse1 LoginServicePortType.checkMobileLogin(checkMobileLoginRequest1 request) {
            return base.Channel.checkMobileLogin(request);
        }
        
        public CheckMobileLoginResponse checkMobileLogin(CheckMobileLoginRequest CheckMobileLoginRequest) {
            checkMobileLoginRequest1 inValue = new checkMobileLoginRequest1();
            inValue.CheckMobileLoginRequest = CheckMobileLoginRequest;
            checkMobileLoginResponse1 retVal = ((LoginServicePortType)(this)).checkMobileLogin(inValue);
            return retVal.CheckMobileLoginResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkMobileLoginResponse1> LoginServicePortType.checkMobileLoginAsync(checkMobileLoginRequest1 request) {
            return base.Channel.checkMobileLoginAsync(request);
        }
        
        public System.Threading.Tasks.Task<checkMobileLoginResponse1> checkMobileLoginAsync(CheckMobileLoginRequest CheckMobileLoginRequest) {
            checkMobileLoginRequest1 inValue = new checkMobileLoginRequest1();
            inValue.CheckMobileLoginRequest = CheckMobileLoginRequest;
            return ((LoginServicePortType)(this)).checkMobileLoginAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        stopPendingResponse1 LoginServicePortType.stopPending(stopPendingRequest1 request) {
            return base.Channel.stopPending(request);
        }
        
        public StopPendingResponse stopPending(StopPendingRequest StopPendingRequest) {
            stopPendingRequest1 inValue = new stopPendingRequest1();
            inValue.StopPendingRequest = StopPendingRequest;
            stopPendingResponse1 retVal = ((LoginServicePortType)(this)).stopPending(inValue);
            return retVal.StopPendingResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<stopPendingResponse1> LoginServicePortType.stopPendingAsync(stopPendingRequest1 request) {
            return base.Channel.stopPendingAsync(request);
        }
        
        public System.Threading.Tasks.Task<stopPendingResponse1> stopPendingAsync(StopPendingRequest StopPendingRequest) {
            stopPendingRequest1 inValue = new stopPendingRequest1();
            inValue.StopPendingRequest = StopPendingRequest;
            return ((LoginServicePortType)(this)).stopPendingAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkLoginStatusResponse1 LoginServicePortType.checkLoginStatus(checkLoginStatusRequest1 request) {
            return base.Channel.checkLoginStatus(request);
        }
        
        public CheckLoginStatusResponse checkLoginStatus(CheckLoginStatusRequest CheckLoginStatusRequest) {
            checkLoginStatusRequest1 inValue = new checkLoginStatusRequest1();
            inValue.CheckLoginStatusRequest = CheckLoginStatusRequest;
            checkLoginStatusResponse1 retVal = ((LoginServicePortType)(this)).checkLoginStatus(inValue);
            return retVal.CheckLoginStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkLoginStatusResponse1> LoginServicePortType.checkLoginStatusAsync(checkLoginStatusRequest1 request) {
            return base.Channel.checkLoginStatusAsync(request);
        }
        
        public System.Threading.Tasks.Task<checkLoginStatusResponse1> checkLoginStatusAsync(CheckLoginStatusRequest CheckLoginStatusRequest) {
            checkLoginStatusRequest1 inValue = new checkLoginStatusRequest1();
            inValue.CheckLoginStatusRequest = CheckLoginStatusRequest;
            return ((LoginServicePortType)(this)).checkLoginStatusAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        logoutResponse1 LoginServicePortType.logout(logoutRequest1 request) {
            return base.Channel.logout(request);
        }
        
        public LogoutResponse logout(LogoutRequest LogoutRequest) {
            logoutRequest1 inValue = new logoutRequest1();
            inValue.LogoutRequest = LogoutRequest;
            logoutResponse1 retVal = ((LoginServicePortType)(this)).logout(inValue);
            return retVal.LogoutResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<logoutResponse1> LoginServicePortType.logoutAsync(logoutRequest1 request) {
            return base.Channel.logoutAsync(request);
        }
        
        public System.Threading.Tasks.Task<logoutResponse1> logoutAsync(LogoutRequest LogoutRequest) {
            logoutRequest1 inValue = new logoutRequest1();
            inValue.LogoutRequest = LogoutRequest;
            return ((LoginServicePortType)(this)).logoutAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.LoginServicePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.LoginServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ews.taxservice.am/taxsystem-fe-ws/taxpayer/loginService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return LoginServicePortTypeClient.GetBindingForEndpoint(EndpointConfiguration.LoginServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return LoginServicePortTypeClient.GetEndpointAddress(EndpointConfiguration.LoginServicePort);
        }
        
        public enum EndpointConfiguration {
            
            LoginServicePort,
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class CheckVatPayerStatusRequest : GenericAuthenticatedRequest {
        
        private string tINField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TIN {
            get {
                return this.tINField;
            }
            set {
                this.tINField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class CheckVatPayerStatusResponse : GenericResponse {
        
        private bool vatPayerField;
        
        private bool hasSubmittedInvoicesField;
        
        private bool hasSubmittedInvoicesFieldSpecified;
        
        private System.DateTime firstInvoiceDateField;
        
        private bool firstInvoiceDateFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool VatPayer {
            get {
                return this.vatPayerField;
            }
            set {
                this.vatPayerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool HasSubmittedInvoices {
            get {
                return this.hasSubmittedInvoicesField;
            }
            set {
                this.hasSubmittedInvoicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasSubmittedInvoicesSpecified {
            get {
                return this.hasSubmittedInvoicesFieldSpecified;
            }
            set {
                this.hasSubmittedInvoicesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime FirstInvoiceDate {
            get {
                return this.firstInvoiceDateField;
            }
            set {
                this.firstInvoiceDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirstInvoiceDateSpecified {
            get {
                return this.firstInvoiceDateFieldSpecified;
            }
            set {
                this.firstInvoiceDateFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class ExistWaitingInvalidationApprovementInvoicesRequest : GenericAuthenticatedRequest {
        
        private string tINField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TIN {
            get {
                return this.tINField;
            }
            set {
                this.tINField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class ExistWaitingInvalidationApprovementInvoicesResponse : GenericResponse {
        
        private bool hasWaitingInvalidationApprovalInvoicesField;
        
        private bool hasWaitingInvalidationApprovalInvoicesFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool HasWaitingInvalidationApprovalInvoices {
            get {
                return this.hasWaitingInvalidationApprovalInvoicesField;
            }
            set {
                this.hasWaitingInvalidationApprovalInvoicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasWaitingInvalidationApprovalInvoicesSpecified {
            get {
                return this.hasWaitingInvalidationApprovalInvoicesFieldSpecified;
            }
            set {
                this.hasWaitingInvalidationApprovalInvoicesFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class ExistInvalidationApprovedInvoicesRequest : GenericAuthenticatedRequest {
        
        private string tINField;
        
        private string usernameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TIN {
            get {
                return this.tINField;
            }
            set {
                this.tINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public partial class ExistInvalidationApprovedInvoicesResponse : GenericResponse {
        
        private bool hasInvalidationApprovedInvoicesField;
        
        private bool hasInvalidationApprovedInvoicesFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool HasInvalidationApprovedInvoices {
            get {
                return this.hasInvalidationApprovedInvoicesField;
            }
            set {
                this.hasInvalidationApprovedInvoicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasInvalidationApprovedInvoicesSpecified {
            get {
                return this.hasInvalidationApprovedInvoicesFieldSpecified;
            }
            set {
                this.hasInvalidationApprovedInvoicesFieldSpecified = value;
            }
        }
    }
}
