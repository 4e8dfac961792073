namespace ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class AccDocSubmissionServicePortTypeClient : System.ServiceModel.ClientBase<AccDocSubmissionServicePortType>, AccDocSubmissionServicePortType {

        public AccDocSubmissionServicePortTypeClient() : 
                base(AccDocSubmissionServicePortTypeClient.GetDefaultBinding(), AccDocSubmissionServicePortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.AccDocSubmissionServicePort.ToString();
        }

        public AccDocSubmissionServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(AccDocSubmissionServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), AccDocSubmissionServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public AccDocSubmissionServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(AccDocSubmissionServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public AccDocSubmissionServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(AccDocSubmissionServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public AccDocSubmissionServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        registerSignedAccDocResponse1 AccDocSubmissionServicePortType.registerSignedAccDoc(registerSignedAccDocRequest1 request) {
            return base.Channel.registerSignedAccDoc(request);
        }

        public RegisterSignedAccDocResponse registerSignedAccDoc(RegisterSignedAccDocRequest RegisterSignedAccDocRequest) {
            registerSignedAccDocRequest1 inValue = new registerSignedAccDocRequest1();
            inValue.RegisterSignedAccDocRequest = RegisterSignedAccDocRequest;
            registerSignedAccDocResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).registerSignedAccDoc(inValue);
            return retVal.RegisterSignedAccDocResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<registerSignedAccDocResponse1> AccDocSubmissionServicePortType.registerSignedAccDocAsync(registerSignedAccDocRequest1 request) {
            return base.Channel.registerSignedAccDocAsync(request);
        }

        public System.Threading.Tasks.Task<registerSignedAccDocResponse1> registerSignedAccDocAsync(RegisterSignedAccDocRequest RegisterSignedAccDocRequest) {
            registerSignedAccDocRequest1 inValue = new registerSignedAccDocRequest1();
            inValue.RegisterSignedAccDocRequest = RegisterSignedAccDocRequest;
            return ((AccDocSubmissionServicePortType)(this)).registerSignedAccDocAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        resignAccDocBySupplierResponse1 AccDocSubmissionServicePortType.resignAccDocBySupplier(resignAccDocBySupplierRequest1 request) {
            return base.Channel.resignAccDocBySupplier(request);
        }

        public ResignAccDocBySupplierResponse resignAccDocBySupplier(ResignAccDocBySupplierRequest ResignAccDocBySupplierRequest) {
            resignAccDocBySupplierRequest1 inValue = new resignAccDocBySupplierRequest1();
            inValue.ResignAccDocBySupplierRequest = ResignAccDocBySupplierRequest;
            resignAccDocBySupplierResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).resignAccDocBySupplier(inValue);
            return retVal.ResignAccDocBySupplierResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<resignAccDocBySupplierResponse1> AccDocSubmissionServicePortType.resignAccDocBySupplierAsync(resignAccDocBySupplierRequest1 request) {
            return base.Channel.resignAccDocBySupplierAsync(request);
        }

        public System.Threading.Tasks.Task<resignAccDocBySupplierResponse1> resignAccDocBySupplierAsync(ResignAccDocBySupplierRequest ResignAccDocBySupplierRequest) {
            resignAccDocBySupplierRequest1 inValue = new resignAccDocBySupplierRequest1();
            inValue.ResignAccDocBySupplierRequest = ResignAccDocBySupplierRequest;
            return ((AccDocSubmissionServicePortType)(this)).resignAccDocBySupplierAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkInvalidateAccDocResponse1 AccDocSubmissionServicePortType.checkInvalidateAccDoc(checkInvalidateAccDocRequest1 request) {
            return base.Channel.checkInvalidateAccDoc(request);
        }

        public CheckInvalidateAccDocResponse checkInvalidateAccDoc(CheckInvalidateAccDocRequest CheckInvalidateAccDocRequest) {
            checkInvalidateAccDocRequest1 inValue = new checkInvalidateAccDocRequest1();
            inValue.CheckInvalidateAccDocRequest = CheckInvalidateAccDocRequest;
            checkInvalidateAccDocResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).checkInvalidateAccDoc(inValue);
            return retVal.CheckInvalidateAccDocResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkInvalidateAccDocResponse1> AccDocSubmissionServicePortType.checkInvalidateAccDocAsync(checkInvalidateAccDocRequest1 request) {
            return base.Channel.checkInvalidateAccDocAsync(request);
        }

        public System.Threading.Tasks.Task<checkInvalidateAccDocResponse1> checkInvalidateAccDocAsync(CheckInvalidateAccDocRequest CheckInvalidateAccDocRequest) {
            checkInvalidateAccDocRequest1 inValue = new checkInvalidateAccDocRequest1();
            inValue.CheckInvalidateAccDocRequest = CheckInvalidateAccDocRequest;
            return ((AccDocSubmissionServicePortType)(this)).checkInvalidateAccDocAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkAccDocDeletePermitionResponse1 AccDocSubmissionServicePortType.checkAccDocDeletePermition(checkAccDocDeletePermitionRequest1 request) {
            return base.Channel.checkAccDocDeletePermition(request);
        }

        public CheckAccDocDeletePermitionResponse checkAccDocDeletePermition(CheckAccDocDeletePermitionRequest CheckAccDocDeletePermitionRequest) {
            checkAccDocDeletePermitionRequest1 inValue = new checkAccDocDeletePermitionRequest1();
            inValue.CheckAccDocDeletePermitionRequest = CheckAccDocDeletePermitionRequest;
            checkAccDocDeletePermitionResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).checkAccDocDeletePermition(inValue);
            return retVal.CheckAccDocDeletePermitionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkAccDocDeletePermitionResponse1> AccDocSubmissionServicePortType.checkAccDocDeletePermitionAsync(checkAccDocDeletePermitionRequest1 request) {
            return base.Channel.checkAccDocDeletePermitionAsync(request);
        }

        public System.Threading.Tasks.Task<checkAccDocDeletePermitionResponse1> checkAccDocDeletePermitionAsync(CheckAccDocDeletePermitionRequest CheckAccDocDeletePermitionRequest) {
            checkAccDocDeletePermitionRequest1 inValue = new checkAccDocDeletePermitionRequest1();
            inValue.CheckAccDocDeletePermitionRequest = CheckAccDocDeletePermitionRequest;
            return ((AccDocSubmissionServicePortType)(this)).checkAccDocDeletePermitionAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        invalidateAccDocResponse1 AccDocSubmissionServicePortType.invalidateAccDoc(invalidateAccDocRequest1 request) {
            return base.Channel.invalidateAccDoc(request);
        }

        public InvalidateAccDocResponse invalidateAccDoc(InvalidateAccDocRequest InvalidateAccDocRequest) {
            invalidateAccDocRequest1 inValue = new invalidateAccDocRequest1();
            inValue.InvalidateAccDocRequest = InvalidateAccDocRequest;
            invalidateAccDocResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).invalidateAccDoc(inValue);
            return retVal.InvalidateAccDocResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<invalidateAccDocResponse1> AccDocSubmissionServicePortType.invalidateAccDocAsync(invalidateAccDocRequest1 request) {
            return base.Channel.invalidateAccDocAsync(request);
        }

        public System.Threading.Tasks.Task<invalidateAccDocResponse1> invalidateAccDocAsync(InvalidateAccDocRequest InvalidateAccDocRequest) {
            invalidateAccDocRequest1 inValue = new invalidateAccDocRequest1();
            inValue.InvalidateAccDocRequest = InvalidateAccDocRequest;
            return ((AccDocSubmissionServicePortType)(this)).invalidateAccDocAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        confirmAccDocInvalidationRequestResponse1 AccDocSubmissionServicePortType.confirmAccDocInvalidationRequest(confirmAccDocInvalidationRequestRequest1 request) {
            return base.Channel.confirmAccDocInvalidationRequest(request);
        }

        public ConfirmAccDocInvalidationRequestResponse confirmAccDocInvalidationRequest(ConfirmAccDocInvalidationRequestRequest ConfirmAccDocInvalidationRequestRequest) {
            confirmAccDocInvalidationRequestRequest1 inValue = new confirmAccDocInvalidationRequestRequest1();
            inValue.ConfirmAccDocInvalidationRequestRequest = ConfirmAccDocInvalidationRequestRequest;
            confirmAccDocInvalidationRequestResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).confirmAccDocInvalidationRequest(inValue);
            return retVal.ConfirmAccDocInvalidationRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<confirmAccDocInvalidationRequestResponse1> AccDocSubmissionServicePortType.confirmAccDocInvalidationRequestAsync(confirmAccDocInvalidationRequestRequest1 request) {
            return base.Channel.confirmAccDocInvalidationRequestAsync(request);
        }

        public System.Threading.Tasks.Task<confirmAccDocInvalidationRequestResponse1> confirmAccDocInvalidationRequestAsync(ConfirmAccDocInvalidationRequestRequest ConfirmAccDocInvalidationRequestRequest) {
            confirmAccDocInvalidationRequestRequest1 inValue = new confirmAccDocInvalidationRequestRequest1();
            inValue.ConfirmAccDocInvalidationRequestRequest = ConfirmAccDocInvalidationRequestRequest;
            return ((AccDocSubmissionServicePortType)(this)).confirmAccDocInvalidationRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        rejectAccDocInvalidationRequestResponse1 AccDocSubmissionServicePortType.rejectAccDocInvalidationRequest(rejectAccDocInvalidationRequestRequest1 request) {
            return base.Channel.rejectAccDocInvalidationRequest(request);
        }

        public RejectAccDocInvalidationRequestResponse rejectAccDocInvalidationRequest(RejectAccDocInvalidationRequestRequest RejectAccDocInvalidationRequestRequest) {
            rejectAccDocInvalidationRequestRequest1 inValue = new rejectAccDocInvalidationRequestRequest1();
            inValue.RejectAccDocInvalidationRequestRequest = RejectAccDocInvalidationRequestRequest;
            rejectAccDocInvalidationRequestResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).rejectAccDocInvalidationRequest(inValue);
            return retVal.RejectAccDocInvalidationRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<rejectAccDocInvalidationRequestResponse1> AccDocSubmissionServicePortType.rejectAccDocInvalidationRequestAsync(rejectAccDocInvalidationRequestRequest1 request) {
            return base.Channel.rejectAccDocInvalidationRequestAsync(request);
        }

        public System.Threading.Tasks.Task<rejectAccDocInvalidationRequestResponse1> rejectAccDocInvalidationRequestAsync(RejectAccDocInvalidationRequestRequest RejectAccDocInvalidationRequestRequest) {
            rejectAccDocInvalidationRequestRequest1 inValue = new rejectAccDocInvalidationRequestRequest1();
            inValue.RejectAccDocInvalidationRequestRequest = RejectAccDocInvalidationRequestRequest;
            return ((AccDocSubmissionServicePortType)(this)).rejectAccDocInvalidationRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        deleteAccDocRequestResponse1 AccDocSubmissionServicePortType.deleteAccDocRequest(deleteAccDocRequestRequest1 request) {
            return base.Channel.deleteAccDocRequest(request);
        }

        public DeleteAccDocRequestResponse deleteAccDocRequest(DeleteAccDocRequestRequest DeleteAccDocRequestRequest) {
            deleteAccDocRequestRequest1 inValue = new deleteAccDocRequestRequest1();
            inValue.DeleteAccDocRequestRequest = DeleteAccDocRequestRequest;
            deleteAccDocRequestResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).deleteAccDocRequest(inValue);
            return retVal.DeleteAccDocRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<deleteAccDocRequestResponse1> AccDocSubmissionServicePortType.deleteAccDocRequestAsync(deleteAccDocRequestRequest1 request) {
            return base.Channel.deleteAccDocRequestAsync(request);
        }

        public System.Threading.Tasks.Task<deleteAccDocRequestResponse1> deleteAccDocRequestAsync(DeleteAccDocRequestRequest DeleteAccDocRequestRequest) {
            deleteAccDocRequestRequest1 inValue = new deleteAccDocRequestRequest1();
            inValue.DeleteAccDocRequestRequest = DeleteAccDocRequestRequest;
            return ((AccDocSubmissionServicePortType)(this)).deleteAccDocRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkOverdueInvalidateAccDocResponse1 AccDocSubmissionServicePortType.checkOverdueInvalidateAccDoc(checkOverdueInvalidateAccDocRequest1 request) {
            return base.Channel.checkOverdueInvalidateAccDoc(request);
        }

        public CheckOverdueInvalidateAccDocResponse checkOverdueInvalidateAccDoc(CheckOverdueInvalidateAccDocRequest CheckOverdueInvalidateAccDocRequest) {
            checkOverdueInvalidateAccDocRequest1 inValue = new checkOverdueInvalidateAccDocRequest1();
            inValue.CheckOverdueInvalidateAccDocRequest = CheckOverdueInvalidateAccDocRequest;
            checkOverdueInvalidateAccDocResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).checkOverdueInvalidateAccDoc(inValue);
            return retVal.CheckOverdueInvalidateAccDocResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkOverdueInvalidateAccDocResponse1> AccDocSubmissionServicePortType.checkOverdueInvalidateAccDocAsync(checkOverdueInvalidateAccDocRequest1 request) {
            return base.Channel.checkOverdueInvalidateAccDocAsync(request);
        }

        public System.Threading.Tasks.Task<checkOverdueInvalidateAccDocResponse1> checkOverdueInvalidateAccDocAsync(CheckOverdueInvalidateAccDocRequest CheckOverdueInvalidateAccDocRequest) {
            checkOverdueInvalidateAccDocRequest1 inValue = new checkOverdueInvalidateAccDocRequest1();
            inValue.CheckOverdueInvalidateAccDocRequest = CheckOverdueInvalidateAccDocRequest;
            return ((AccDocSubmissionServicePortType)(this)).checkOverdueInvalidateAccDocAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        overdueInvalidateAccDocResponse1 AccDocSubmissionServicePortType.overdueInvalidateAccDoc(overdueInvalidateAccDocRequest1 request) {
            return base.Channel.overdueInvalidateAccDoc(request);
        }

        public OverdueInvalidateAccDocResponse overdueInvalidateAccDoc(OverdueInvalidateAccDocRequest OverdueInvalidateAccDocRequest) {
            overdueInvalidateAccDocRequest1 inValue = new overdueInvalidateAccDocRequest1();
            inValue.OverdueInvalidateAccDocRequest = OverdueInvalidateAccDocRequest;
            overdueInvalidateAccDocResponse1 retVal = ((AccDocSubmissionServicePortType)(this)).overdueInvalidateAccDoc(inValue);
            return retVal.OverdueInvalidateAccDocResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<overdueInvalidateAccDocResponse1> AccDocSubmissionServicePortType.overdueInvalidateAccDocAsync(overdueInvalidateAccDocRequest1 request) {
            return base.Channel.overdueInvalidateAccDocAsync(request);
        }

        public System.Threading.Tasks.Task<overdueInvalidateAccDocResponse1> overdueInvalidateAccDocAsync(OverdueInvalidateAccDocRequest OverdueInvalidateAccDocRequest) {
            overdueInvalidateAccDocRequest1 inValue = new overdueInvalidateAccDocRequest1();
            inValue.OverdueInvalidateAccDocRequest = OverdueInvalidateAccDocRequest;
            return ((AccDocSubmissionServicePortType)(this)).overdueInvalidateAccDocAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkRevokeAccDocSignatureResponse AccDocSubmissionServicePortType.checkRevokeAccDocSignature(checkRevokeAccDocSignatureRequest1 request) {
            return base.Channel.checkRevokeAccDocSignature(request);
        }

        public CheckAccDocRevokeSingatureResponse checkRevokeAccDocSignature(CheckRevokeAccDocSignatureRequest CheckRevokeAccDocSignatureRequest) {
            checkRevokeAccDocSignatureRequest1 inValue = new checkRevokeAccDocSignatureRequest1();
            inValue.CheckRevokeAccDocSignatureRequest = CheckRevokeAccDocSignatureRequest;
            checkRevokeAccDocSignatureResponse retVal = ((AccDocSubmissionServicePortType)(this)).checkRevokeAccDocSignature(inValue);
            return retVal.CheckAccDocRevokeSingatureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkRevokeAccDocSignatureResponse> AccDocSubmissionServicePortType.checkRevokeAccDocSignatureAsync(checkRevokeAccDocSignatureRequest1 request) {
            return base.Channel.checkRevokeAccDocSignatureAsync(request);
        }

        public System.Threading.Tasks.Task<checkRevokeAccDocSignatureResponse> checkRevokeAccDocSignatureAsync(CheckRevokeAccDocSignatureRequest CheckRevokeAccDocSignatureRequest) {
            checkRevokeAccDocSignatureRequest1 inValue = new checkRevokeAccDocSignatureRequest1();
            inValue.CheckRevokeAccDocSignatureRequest = CheckRevokeAccDocSignatureRequest;
            return ((AccDocSubmissionServicePortType)(this)).checkRevokeAccDocSignatureAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        revokeAccDocSignatureResponse AccDocSubmissionServicePortType.revokeAccDocSignature(revokeAccDocSignatureRequest1 request) {
            return base.Channel.revokeAccDocSignature(request);
        }

        public RevokeAccDocSingatureResponse revokeAccDocSignature(RevokeAccDocSignatureRequest RevokeAccDocSignatureRequest) {
            revokeAccDocSignatureRequest1 inValue = new revokeAccDocSignatureRequest1();
            inValue.RevokeAccDocSignatureRequest = RevokeAccDocSignatureRequest;
            revokeAccDocSignatureResponse retVal = ((AccDocSubmissionServicePortType)(this)).revokeAccDocSignature(inValue);
            return retVal.RevokeAccDocSingatureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<revokeAccDocSignatureResponse> AccDocSubmissionServicePortType.revokeAccDocSignatureAsync(revokeAccDocSignatureRequest1 request) {
            return base.Channel.revokeAccDocSignatureAsync(request);
        }

        public System.Threading.Tasks.Task<revokeAccDocSignatureResponse> revokeAccDocSignatureAsync(RevokeAccDocSignatureRequest RevokeAccDocSignatureRequest) {
            revokeAccDocSignatureRequest1 inValue = new revokeAccDocSignatureRequest1();
            inValue.RevokeAccDocSignatureRequest = RevokeAccDocSignatureRequest;
            return ((AccDocSubmissionServicePortType)(this)).revokeAccDocSignatureAsync(inValue);
        }

        /// <summary>
        /// Asynchronously opens the client.
        /// </summary>
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.AccDocSubmissionServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.AccDocSubmissionServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ews.taxservice.am/taxsystem-fe-ws/taxpayer/accDocSubmissionService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return AccDocSubmissionServicePortTypeClient.GetBindingForEndpoint(EndpointConfiguration.AccDocSubmissionServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return AccDocSubmissionServicePortTypeClient.GetEndpointAddress(EndpointConfiguration.AccDocSubmissionServicePort);
        }
        
        public enum EndpointConfiguration {
            
            AccDocSubmissionServicePort,
        }
    }
}
