namespace ServiceReference1 {
    using System;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Threading.Tasks;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class InvoiceSubmissionServicePortTypeClient : System.ServiceModel.ClientBase<ServiceReference1.InvoiceSubmissionServicePortType>, ServiceReference1.InvoiceSubmissionServicePortType {
        public enum EndpointConfiguration {
            InvoiceSubmissionServicePort,
        }
        public InvoiceSubmissionServicePortTypeClient() : 
                base(InvoiceSubmissionServicePortTypeClient.GetDefaultBinding(), InvoiceSubmissionServicePortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.InvoiceSubmissionServicePort.ToString();
        }
        public InvoiceSubmissionServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(InvoiceSubmissionServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), InvoiceSubmissionServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        public InvoiceSubmissionServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(InvoiceSubmissionServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        public InvoiceSubmissionServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(InvoiceSubmissionServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        public InvoiceSubmissionServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.registerSignedInvoiceResponse1 ServiceReference1.InvoiceSubmissionServicePortType.registerSignedInvoice(ServiceReference1.registerSignedInvoiceRequest1 request) {
            return base.Channel.registerSignedInvoice(request);
        }
        
        public ServiceReference1.RegisterSignedInvoiceResponse registerSignedInvoice(ServiceReference1.RegisterSignedInvoiceRequest RegisterSignedInvoiceRequest) {
            ServiceReference1.registerSignedInvoiceRequest1 inValue = new ServiceReference1.registerSignedInvoiceRequest1();
            inValue.RegisterSignedInvoiceRequest = RegisterSignedInvoiceRequest;
            ServiceReference1.registerSignedInvoiceResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).registerSignedInvoice(inValue);
            return retVal.RegisterSignedInvoiceResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.registerSignedInvoiceResponse1> ServiceReference1.InvoiceSubmissionServicePortType.registerSignedInvoiceAsync(ServiceReference1.registerSignedInvoiceRequest1 request) {
            return base.Channel.registerSignedInvoiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.registerSignedInvoiceResponse1> registerSignedInvoiceAsync(ServiceReference1.RegisterSignedInvoiceRequest RegisterSignedInvoiceRequest) {
            ServiceReference1.registerSignedInvoiceRequest1 inValue = new ServiceReference1.registerSignedInvoiceRequest1();
            inValue.RegisterSignedInvoiceRequest = RegisterSignedInvoiceRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).registerSignedInvoiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.resignInvoiceBySupplierResponse1 ServiceReference1.InvoiceSubmissionServicePortType.resignInvoiceBySupplier(ServiceReference1.resignInvoiceBySupplierRequest1 request) {
            return base.Channel.resignInvoiceBySupplier(request);
        }
        
        public ServiceReference1.ResignInvoiceBySupplierResponse resignInvoiceBySupplier(ServiceReference1.ResignInvoiceBySupplierRequest ResignInvoiceBySupplierRequest) {
            ServiceReference1.resignInvoiceBySupplierRequest1 inValue = new ServiceReference1.resignInvoiceBySupplierRequest1();
            inValue.ResignInvoiceBySupplierRequest = ResignInvoiceBySupplierRequest;
            ServiceReference1.resignInvoiceBySupplierResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).resignInvoiceBySupplier(inValue);
            return retVal.ResignInvoiceBySupplierResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.resignInvoiceBySupplierResponse1> ServiceReference1.InvoiceSubmissionServicePortType.resignInvoiceBySupplierAsync(ServiceReference1.resignInvoiceBySupplierRequest1 request) {
            return base.Channel.resignInvoiceBySupplierAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.resignInvoiceBySupplierResponse1> resignInvoiceBySupplierAsync(ServiceReference1.ResignInvoiceBySupplierRequest ResignInvoiceBySupplierRequest) {
            ServiceReference1.resignInvoiceBySupplierRequest1 inValue = new ServiceReference1.resignInvoiceBySupplierRequest1();
            inValue.ResignInvoiceBySupplierRequest = ResignInvoiceBySupplierRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).resignInvoiceBySupplierAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.checkInvalidateInvoiceResponse1 ServiceReference1.InvoiceSubmissionServicePortType.checkInvalidateInvoice(ServiceReference1.checkInvalidateInvoiceRequest1 request) {
            return base.Channel.checkInvalidateInvoice(request);
        }
        
        public ServiceReference1.CheckInvalidateInvoiceResponse checkInvalidateInvoice(ServiceReference1.CheckInvalidateInvoiceRequest CheckInvalidateInvoiceRequest) {
            ServiceReference1.checkInvalidateInvoiceRequest1 inValue = new ServiceReference1.checkInvalidateInvoiceRequest1();
            inValue.CheckInvalidateInvoiceRequest = CheckInvalidateInvoiceRequest;
            ServiceReference1.checkInvalidateInvoiceResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkInvalidateInvoice(inValue);
            return retVal.CheckInvalidateInvoiceResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.checkInvalidateInvoiceResponse1> ServiceReference1.InvoiceSubmissionServicePortType.checkInvalidateInvoiceAsync(ServiceReference1.checkInvalidateInvoiceRequest1 request) {
            return base.Channel.checkInvalidateInvoiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.checkInvalidateInvoiceResponse1> checkInvalidateInvoiceAsync(ServiceReference1.CheckInvalidateInvoiceRequest CheckInvalidateInvoiceRequest) {
            ServiceReference1.checkInvalidateInvoiceRequest1 inValue = new ServiceReference1.checkInvalidateInvoiceRequest1();
            inValue.CheckInvalidateInvoiceRequest = CheckInvalidateInvoiceRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkInvalidateInvoiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.checkInvoiceDeletePermitionResponse1 ServiceReference1.InvoiceSubmissionServicePortType.checkInvoiceDeletePermition(ServiceReference1.checkInvoiceDeletePermitionRequest1 request) {
            return base.Channel.checkInvoiceDeletePermition(request);
        }
        
        public ServiceReference1.CheckInvoiceDeletePermitionResponse checkInvoiceDeletePermition(ServiceReference1.CheckInvoiceDeletePermitionRequest CheckInvoiceDeletePermitionRequest) {
            ServiceReference1.checkInvoiceDeletePermitionRequest1 inValue = new ServiceReference1.checkInvoiceDeletePermitionRequest1();
            inValue.CheckInvoiceDeletePermitionRequest = CheckInvoiceDeletePermitionRequest;
            ServiceReference1.checkInvoiceDeletePermitionResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkInvoiceDeletePermition(inValue);
            return retVal.CheckInvoiceDeletePermitionResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.checkInvoiceDeletePermitionResponse1> ServiceReference1.InvoiceSubmissionServicePortType.checkInvoiceDeletePermitionAsync(ServiceReference1.checkInvoiceDeletePermitionRequest1 request) {
            return base.Channel.checkInvoiceDeletePermitionAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.checkInvoiceDeletePermitionResponse1> checkInvoiceDeletePermitionAsync(ServiceReference1.CheckInvoiceDeletePermitionRequest CheckInvoiceDeletePermitionRequest) {
            ServiceReference1.checkInvoiceDeletePermitionRequest1 inValue = new ServiceReference1.checkInvoiceDeletePermitionRequest1();
            inValue.CheckInvoiceDeletePermitionRequest = CheckInvoiceDeletePermitionRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkInvoiceDeletePermitionAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.invalidateInvoiceResponse1 ServiceReference1.InvoiceSubmissionServicePortType.invalidateInvoice(ServiceReference1.invalidateInvoiceRequest1 request) {
            return base.Channel.invalidateInvoice(request);
        }
        
        public ServiceReference1.InvalidateInvoiceResponse invalidateInvoice(ServiceReference1.InvalidateInvoiceRequest InvalidateInvoiceRequest) {
            ServiceReference1.invalidateInvoiceRequest1 inValue = new ServiceReference1.invalidateInvoiceRequest1();
            inValue.InvalidateInvoiceRequest = InvalidateInvoiceRequest;
            ServiceReference1.invalidateInvoiceResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).invalidateInvoice(inValue);
            return retVal.InvalidateInvoiceResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.invalidateInvoiceResponse1> ServiceReference1.InvoiceSubmissionServicePortType.invalidateInvoiceAsync(ServiceReference1.invalidateInvoiceRequest1 request) {
            return base.Channel.invalidateInvoiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.invalidateInvoiceResponse1> invalidateInvoiceAsync(ServiceReference1.InvalidateInvoiceRequest InvalidateInvoiceRequest) {
            ServiceReference1.invalidateInvoiceRequest1 inValue = new ServiceReference1.invalidateInvoiceRequest1();
            inValue.InvalidateInvoiceRequest = InvalidateInvoiceRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).invalidateInvoiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.checkOverdueInvalidateInvoiceResponse1 ServiceReference1.InvoiceSubmissionServicePortType.checkOverdueInvalidateInvoice(ServiceReference1.checkOverdueInvalidateInvoiceRequest1 request) {
            return base.Channel.checkOverdueInvalidateInvoice(request);
        }
        
        public ServiceReference1.CheckOverdueInvalidateInvoiceResponse checkOverdueInvalidateInvoice(ServiceReference1.CheckOverdueInvalidateInvoiceRequest CheckOverdueInvalidateInvoiceRequest) {
            ServiceReference1.checkOverdueInvalidateInvoiceRequest1 inValue = new ServiceReference1.checkOverdueInvalidateInvoiceRequest1();
            inValue.CheckOverdueInvalidateInvoiceRequest = CheckOverdueInvalidateInvoiceRequest;
            ServiceReference1.checkOverdueInvalidateInvoiceResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkOverdueInvalidateInvoice(inValue);
            return retVal.CheckOverdueInvalidateInvoiceResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.checkOverdueInvalidateInvoiceResponse1> ServiceReference1.InvoiceSubmissionServicePortType.checkOverdueInvalidateInvoiceAsync(ServiceReference1.checkOverdueInvalidateInvoiceRequest1 request) {
            return base.Channel.checkOverdueInvalidateInvoiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.checkOverdueInvalidateInvoiceResponse1> checkOverdueInvalidateInvoiceAsync(ServiceReference1.CheckOverdueInvalidateInvoiceRequest CheckOverdueInvalidateInvoiceRequest) {
            ServiceReference1.checkOverdueInvalidateInvoiceRequest1 inValue = new ServiceReference1.checkOverdueInvalidateInvoiceRequest1();
            inValue.CheckOverdueInvalidateInvoiceRequest = CheckOverdueInvalidateInvoiceRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkOverdueInvalidateInvoiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.overdueInvalidateInvoiceResponse1 ServiceReference1.InvoiceSubmissionServicePortType.overdueInvalidateInvoice(ServiceReference1.overdueInvalidateInvoiceRequest1 request) {
            return base.Channel.overdueInvalidateInvoice(request);
        }
        
        public ServiceReference1.OverdueInvalidateInvoiceResponse overdueInvalidateInvoice(ServiceReference1.OverdueInvalidateInvoiceRequest OverdueInvalidateInvoiceRequest) {
            ServiceReference1.overdueInvalidateInvoiceRequest1 inValue = new ServiceReference1.overdueInvalidateInvoiceRequest1();
            inValue.OverdueInvalidateInvoiceRequest = OverdueInvalidateInvoiceRequest;
            ServiceReference1.overdueInvalidateInvoiceResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).overdueInvalidateInvoice(inValue);
            return retVal.OverdueInvalidateInvoiceResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.overdueInvalidateInvoiceResponse1> ServiceReference1.InvoiceSubmissionServicePortType.overdueInvalidateInvoiceAsync(ServiceReference1.overdueInvalidateInvoiceRequest1 request) {
            return base.Channel.overdueInvalidateInvoiceAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.overdueInvalidateInvoiceResponse1> overdueInvalidateInvoiceAsync(ServiceReference1.OverdueInvalidateInvoiceRequest OverdueInvalidateInvoiceRequest) {
            ServiceReference1.overdueInvalidateInvoiceRequest1 inValue = new ServiceReference1.overdueInvalidateInvoiceRequest1();
            inValue.OverdueInvalidateInvoiceRequest = OverdueInvalidateInvoiceRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).overdueInvalidateInvoiceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.confirmInvoiceInvalidationRequestResponse1 ServiceReference1.InvoiceSubmissionServicePortType.confirmInvoiceInvalidationRequest(ServiceReference1.confirmInvoiceInvalidationRequestRequest1 request) {
            return base.Channel.confirmInvoiceInvalidationRequest(request);
        }
        
        public ServiceReference1.ConfirmInvoiceInvalidationRequestResponse confirmInvoiceInvalidationRequest(ServiceReference1.ConfirmInvoiceInvalidationRequestRequest ConfirmInvoiceInvalidationRequestRequest) {
            ServiceReference1.confirmInvoiceInvalidationRequestRequest1 inValue = new ServiceReference1.confirmInvoiceInvalidationRequestRequest1();
            inValue.ConfirmInvoiceInvalidationRequestRequest = ConfirmInvoiceInvalidationRequestRequest;
            ServiceReference1.confirmInvoiceInvalidationRequestResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).confirmInvoiceInvalidationRequest(inValue);
            return retVal.ConfirmInvoiceInvalidationRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.confirmInvoiceInvalidationRequestResponse1> ServiceReference1.InvoiceSubmissionServicePortType.confirmInvoiceInvalidationRequestAsync(ServiceReference1.confirmInvoiceInvalidationRequestRequest1 request) {
            return base.Channel.confirmInvoiceInvalidationRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.confirmInvoiceInvalidationRequestResponse1> confirmInvoiceInvalidationRequestAsync(ServiceReference1.ConfirmInvoiceInvalidationRequestRequest ConfirmInvoiceInvalidationRequestRequest) {
            ServiceReference1.confirmInvoiceInvalidationRequestRequest1 inValue = new ServiceReference1.confirmInvoiceInvalidationRequestRequest1();
            inValue.ConfirmInvoiceInvalidationRequestRequest = ConfirmInvoiceInvalidationRequestRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).confirmInvoiceInvalidationRequestAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.rejectInvoiceInvalidationRequestResponse1 ServiceReference1.InvoiceSubmissionServicePortType.rejectInvoiceInvalidationRequest(ServiceReference1.rejectInvoiceInvalidationRequestRequest1 request) {
            return base.Channel.rejectInvoiceInvalidationRequest(request);
        }
        
        public ServiceReference1.RejectInvoiceInvalidationRequestResponse rejectInvoiceInvalidationRequest(ServiceReference1.RejectInvoiceInvalidationRequestRequest RejectInvoiceInvalidationRequestRequest) {
            ServiceReference1.rejectInvoiceInvalidationRequestRequest1 inValue = new ServiceReference1.rejectInvoiceInvalidationRequestRequest1();
            inValue.RejectInvoiceInvalidationRequestRequest = RejectInvoiceInvalidationRequestRequest;
            ServiceReference1.rejectInvoiceInvalidationRequestResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).rejectInvoiceInvalidationRequest(inValue);
            return retVal.RejectInvoiceInvalidationRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.rejectInvoiceInvalidationRequestResponse1> ServiceReference1.InvoiceSubmissionServicePortType.rejectInvoiceInvalidationRequestAsync(ServiceReference1.rejectInvoiceInvalidationRequestRequest1 request) {
            return base.Channel.rejectInvoiceInvalidationRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.rejectInvoiceInvalidationRequestResponse1> rejectInvoiceInvalidationRequestAsync(ServiceReference1.RejectInvoiceInvalidationRequestRequest RejectInvoiceInvalidationRequestRequest) {
            ServiceReference1.rejectInvoiceInvalidationRequestRequest1 inValue = new ServiceReference1.rejectInvoiceInvalidationRequestRequest1();
            inValue.RejectInvoiceInvalidationRequestRequest = RejectInvoiceInvalidationRequestRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).rejectInvoiceInvalidationRequestAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.deleteInvoiceRequestResponse1 ServiceReference1.InvoiceSubmissionServicePortType.deleteInvoiceRequest(ServiceReference1.deleteInvoiceRequestRequest1 request) {
            return base.Channel.deleteInvoiceRequest(request);
        }
        
        public ServiceReference1.DeleteInvoiceRequestResponse deleteInvoiceRequest(ServiceReference1.DeleteInvoiceRequestRequest DeleteInvoiceRequestRequest) {
            ServiceReference1.deleteInvoiceRequestRequest1 inValue = new ServiceReference1.deleteInvoiceRequestRequest1();
            inValue.DeleteInvoiceRequestRequest = DeleteInvoiceRequestRequest;
            ServiceReference1.deleteInvoiceRequestResponse1 retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).deleteInvoiceRequest(inValue);
            return retVal.DeleteInvoiceRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.deleteInvoiceRequestResponse1> ServiceReference1.InvoiceSubmissionServicePortType.deleteInvoiceRequestAsync(ServiceReference1.deleteInvoiceRequestRequest1 request) {
            return base.Channel.deleteInvoiceRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.deleteInvoiceRequestResponse1> deleteInvoiceRequestAsync(ServiceReference1.DeleteInvoiceRequestRequest DeleteInvoiceRequestRequest) {
            ServiceReference1.deleteInvoiceRequestRequest1 inValue = new ServiceReference1.deleteInvoiceRequestRequest1();
            inValue.DeleteInvoiceRequestRequest = DeleteInvoiceRequestRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).deleteInvoiceRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.checkRevokeSignatureResponse ServiceReference1.InvoiceSubmissionServicePortType.checkRevokeSignature(ServiceReference1.checkRevokeSignatureRequest1 request) {
            return base.Channel.checkRevokeSignature(request);
        }

        public ServiceReference1.CheckRevokeSingatureResponse checkRevokeSignature(ServiceReference1.CheckRevokeSignatureRequest CheckRevokeSignatureRequest) {
            ServiceReference1.checkRevokeSignatureRequest1 inValue = new ServiceReference1.checkRevokeSignatureRequest1();
            inValue.CheckRevokeSignatureRequest = CheckRevokeSignatureRequest;
            ServiceReference1.checkRevokeSignatureResponse retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkRevokeSignature(inValue);
            return retVal.CheckRevokeSingatureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.checkRevokeSignatureResponse> ServiceReference1.InvoiceSubmissionServicePortType.checkRevokeSignatureAsync(ServiceReference1.checkRevokeSignatureRequest1 request) {
            return base.Channel.checkRevokeSignatureAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.checkRevokeSignatureResponse> checkRevokeSignatureAsync(ServiceReference1.CheckRevokeSignatureRequest CheckRevokeSignatureRequest) {
            ServiceReference1.checkRevokeSignatureRequest1 inValue = new ServiceReference1.checkRevokeSignatureRequest1();
            inValue.CheckRevokeSignatureRequest = CheckRevokeSignatureRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).checkRevokeSignatureAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.revokeSignatureResponse ServiceReference1.InvoiceSubmissionServicePortType.revokeSignature(ServiceReference1.revokeSignatureRequest1 request) {
            return base.Channel.revokeSignature(request);
        }
        
        public ServiceReference1.RevokeSingatureResponse revokeSignature(ServiceReference1.RevokeSignatureRequest RevokeSignatureRequest) {
            ServiceReference1.revokeSignatureRequest1 inValue = new ServiceReference1.revokeSignatureRequest1();
            inValue.RevokeSignatureRequest = RevokeSignatureRequest;
            ServiceReference1.revokeSignatureResponse retVal = ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).revokeSignature(inValue);
            return retVal.RevokeSingatureResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.revokeSignatureResponse> ServiceReference1.InvoiceSubmissionServicePortType.revokeSignatureAsync(ServiceReference1.revokeSignatureRequest1 request) {
            return base.Channel.revokeSignatureAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.revokeSignatureResponse> revokeSignatureAsync(ServiceReference1.RevokeSignatureRequest RevokeSignatureRequest) {
            ServiceReference1.revokeSignatureRequest1 inValue = new ServiceReference1.revokeSignatureRequest1();
            inValue.RevokeSignatureRequest = RevokeSignatureRequest;
            return ((ServiceReference1.InvoiceSubmissionServicePortType)(this)).revokeSignatureAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.InvoiceSubmissionServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.InvoiceSubmissionServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ews.taxservice.am/taxsystem-fe-ws/taxpayer/invoiceSubmissionService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return InvoiceSubmissionServicePortTypeClient.GetBindingForEndpoint(EndpointConfiguration.InvoiceSubmissionServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return InvoiceSubmissionServicePortTypeClient.GetEndpointAddress(EndpointConfiguration.InvoiceSubmissionServicePort);
        }
    }
}
