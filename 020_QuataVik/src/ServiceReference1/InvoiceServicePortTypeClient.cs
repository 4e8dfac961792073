namespace ServiceReference1 {

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class InvoiceServicePortTypeClient :
        System.ServiceModel.ClientBase<ServiceReference1.InvoiceServicePortType>,
        ServiceReference1.InvoiceServicePortType {

        public InvoiceServicePortTypeClient() :
                base(InvoiceServicePortTypeClient.GetDefaultBinding(), InvoiceServicePortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.InvoiceServicePort.ToString();
        }

        public InvoiceServicePortTypeClient(EndpointConfiguration endpointConfiguration) :
                base(InvoiceServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), InvoiceServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public InvoiceServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) :
                base(InvoiceServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public InvoiceServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) :
                base(InvoiceServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }

        public InvoiceServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.checkVatPayerStatusResponse1 ServiceReference1.InvoiceServicePortType.checkVatPayerStatus(ServiceReference1.checkVatPayerStatusRequest1 request) {
            return base.Channel.checkVatPayerStatus(request);
        }

        public ServiceReference1.CheckVatPayerStatusResponse checkVatPayerStatus(ServiceReference1.CheckVatPayerStatusRequest CheckVatPayerStatusRequest) {
            ServiceReference1.checkVatPayerStatusRequest1 inValue = new ServiceReference1.checkVatPayerStatusRequest1();
            inValue.CheckVatPayerStatusRequest = CheckVatPayerStatusRequest;
            ServiceReference1.checkVatPayerStatusResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).checkVatPayerStatus(inValue);
            return retVal.CheckVatPayerStatusResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.checkVatPayerStatusResponse1> ServiceReference1.InvoiceServicePortType.checkVatPayerStatusAsync(ServiceReference1.checkVatPayerStatusRequest1 request) {
            return base.Channel.checkVatPayerStatusAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.checkVatPayerStatusResponse1> checkVatPayerStatusAsync(ServiceReference1.CheckVatPayerStatusRequest CheckVatPayerStatusRequest) {
            ServiceReference1.checkVatPayerStatusRequest1 inValue = new ServiceReference1.checkVatPayerStatusRequest1();
            inValue.CheckVatPayerStatusRequest = CheckVatPayerStatusRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).checkVatPayerStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existWaitingInvalidationApprovementInvoicesResponse1 ServiceReference1.InvoiceServicePortType.existWaitingInvalidationApprovementInvoices(ServiceReference1.existWaitingInvalidationApprovementInvoicesRequest1 request) {
            return base.Channel.existWaitingInvalidationApprovementInvoices(request);
        }

        public ServiceReference1.ExistWaitingInvalidationApprovementInvoicesResponse existWaitingInvalidationApprovementInvoices(ServiceReference1.ExistWaitingInvalidationApprovementInvoicesRequest ExistWaitingInvalidationApprovementInvoicesRequest) {
            ServiceReference1.existWaitingInvalidationApprovementInvoicesRequest1 inValue = new ServiceReference1.existWaitingInvalidationApprovementInvoicesRequest1();
            inValue.ExistWaitingInvalidationApprovementInvoicesRequest = ExistWaitingInvalidationApprovementInvoicesRequest;
            ServiceReference1.existWaitingInvalidationApprovementInvoicesResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).existWaitingInvalidationApprovementInvoices(inValue);
            return retVal.ExistWaitingInvalidationApprovementInvoicesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existWaitingInvalidationApprovementInvoicesResponse1> ServiceReference1.InvoiceServicePortType.existWaitingInvalidationApprovementInvoicesAsync(ServiceReference1.existWaitingInvalidationApprovementInvoicesRequest1 request) {
            return base.Channel.existWaitingInvalidationApprovementInvoicesAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.existWaitingInvalidationApprovementInvoicesResponse1> existWaitingInvalidationApprovementInvoicesAsync(ServiceReference1.ExistWaitingInvalidationApprovementInvoicesRequest ExistWaitingInvalidationApprovementInvoicesRequest) {
            ServiceReference1.existWaitingInvalidationApprovementInvoicesRequest1 inValue = new ServiceReference1.existWaitingInvalidationApprovementInvoicesRequest1();
            inValue.ExistWaitingInvalidationApprovementInvoicesRequest = ExistWaitingInvalidationApprovementInvoicesRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).existWaitingInvalidationApprovementInvoicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidationApprovedInvoicesResponse1 ServiceReference1.InvoiceServicePortType.existInvalidationApprovedInvoices(ServiceReference1.existInvalidationApprovedInvoicesRequest1 request) {
            return base.Channel.existInvalidationApprovedInvoices(request);
        }

        public ServiceReference1.ExistInvalidationApprovedInvoicesResponse existInvalidationApprovedInvoices(ServiceReference1.ExistInvalidationApprovedInvoicesRequest ExistInvalidationApprovedInvoicesRequest) {
            ServiceReference1.existInvalidationApprovedInvoicesRequest1 inValue = new ServiceReference1.existInvalidationApprovedInvoicesRequest1();
            inValue.ExistInvalidationApprovedInvoicesRequest = ExistInvalidationApprovedInvoicesRequest;
            ServiceReference1.existInvalidationApprovedInvoicesResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidationApprovedInvoices(inValue);
            return retVal.ExistInvalidationApprovedInvoicesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedInvoicesResponse1> ServiceReference1.InvoiceServicePortType.existInvalidationApprovedInvoicesAsync(ServiceReference1.existInvalidationApprovedInvoicesRequest1 request) {
            return base.Channel.existInvalidationApprovedInvoicesAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedInvoicesResponse1> existInvalidationApprovedInvoicesAsync(ServiceReference1.ExistInvalidationApprovedInvoicesRequest ExistInvalidationApprovedInvoicesRequest) {
            ServiceReference1.existInvalidationApprovedInvoicesRequest1 inValue = new ServiceReference1.existInvalidationApprovedInvoicesRequest1();
            inValue.ExistInvalidationApprovedInvoicesRequest = ExistInvalidationApprovedInvoicesRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidationApprovedInvoicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidationApprovedInvoicesForBuyerResponse1 ServiceReference1.InvoiceServicePortType.existInvalidationApprovedInvoicesForBuyer(ServiceReference1.existInvalidationApprovedInvoicesForBuyerRequest1 request) {
            return base.Channel.existInvalidationApprovedInvoicesForBuyer(request);
        }

        public ServiceReference1.ExistInvalidationApprovedInvoicesForBuyerResponse existInvalidationApprovedInvoicesForBuyer(ServiceReference1.ExistInvalidationApprovedInvoicesForBuyerRequest ExistInvalidationApprovedInvoicesForBuyerRequest) {
            ServiceReference1.existInvalidationApprovedInvoicesForBuyerRequest1 inValue = new ServiceReference1.existInvalidationApprovedInvoicesForBuyerRequest1();
            inValue.ExistInvalidationApprovedInvoicesForBuyerRequest = ExistInvalidationApprovedInvoicesForBuyerRequest;
            ServiceReference1.existInvalidationApprovedInvoicesForBuyerResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidationApprovedInvoicesForBuyer(inValue);
            return retVal.ExistInvalidationApprovedInvoicesForBuyerResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedInvoicesForBuyerResponse1> ServiceReference1.InvoiceServicePortType.existInvalidationApprovedInvoicesForBuyerAsync(ServiceReference1.existInvalidationApprovedInvoicesForBuyerRequest1 request) {
            return base.Channel.existInvalidationApprovedInvoicesForBuyerAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedInvoicesForBuyerResponse1> existInvalidationApprovedInvoicesForBuyerAsync(ServiceReference1.ExistInvalidationApprovedInvoicesForBuyerRequest ExistInvalidationApprovedInvoicesForBuyerRequest) {
            ServiceReference1.existInvalidationApprovedInvoicesForBuyerRequest1 inValue = new ServiceReference1.existInvalidationApprovedInvoicesForBuyerRequest1();
            inValue.ExistInvalidationApprovedInvoicesForBuyerRequest = ExistInvalidationApprovedInvoicesForBuyerRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidationApprovedInvoicesForBuyerAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidationCanceledInvoicesResponse1 ServiceReference1.InvoiceServicePortType.existInvalidationCanceledInvoices(ServiceReference1.existInvalidationCanceledInvoicesRequest1 request) {
            return base.Channel.existInvalidationCanceledInvoices(request);
        }

        public ServiceReference1.ExistInvalidationCanceledInvoicesResponse existInvalidationCanceledInvoices(ServiceReference1.ExistInvalidationCanceledInvoicesRequest ExistInvalidationCanceledInvoicesRequest) {
            ServiceReference1.existInvalidationCanceledInvoicesRequest1 inValue = new ServiceReference1.existInvalidationCanceledInvoicesRequest1();
            inValue.ExistInvalidationCanceledInvoicesRequest = ExistInvalidationCanceledInvoicesRequest;
            ServiceReference1.existInvalidationCanceledInvoicesResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidationCanceledInvoices(inValue);
            return retVal.ExistInvalidationCanceledInvoicesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationCanceledInvoicesResponse1> ServiceReference1.InvoiceServicePortType.existInvalidationCanceledInvoicesAsync(ServiceReference1.existInvalidationCanceledInvoicesRequest1 request) {
            return base.Channel.existInvalidationCanceledInvoicesAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.existInvalidationCanceledInvoicesResponse1> existInvalidationCanceledInvoicesAsync(ServiceReference1.ExistInvalidationCanceledInvoicesRequest ExistInvalidationCanceledInvoicesRequest) {
            ServiceReference1.existInvalidationCanceledInvoicesRequest1 inValue = new ServiceReference1.existInvalidationCanceledInvoicesRequest1();
            inValue.ExistInvalidationCanceledInvoicesRequest = ExistInvalidationCanceledInvoicesRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidationCanceledInvoicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existDeletedInvoicesResponse1 ServiceReference1.InvoiceServicePortType.existDeletedInvoices(ServiceReference1.existDeletedInvoicesRequest1 request) {
            return base.Channel.existDeletedInvoices(request);
        }

        public ServiceReference1.ExistDeletedInvoicesResponse existDeletedInvoices(ServiceReference1.ExistDeletedInvoicesRequest ExistDeletedInvoicesRequest) {
            ServiceReference1.existDeletedInvoicesRequest1 inValue = new ServiceReference1.existDeletedInvoicesRequest1();
            inValue.ExistDeletedInvoicesRequest = ExistDeletedInvoicesRequest;
            ServiceReference1.existDeletedInvoicesResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).existDeletedInvoices(inValue);
            return retVal.ExistDeletedInvoicesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existDeletedInvoicesResponse1> ServiceReference1.InvoiceServicePortType.existDeletedInvoicesAsync(ServiceReference1.existDeletedInvoicesRequest1 request) {
            return base.Channel.existDeletedInvoicesAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.existDeletedInvoicesResponse1> existDeletedInvoicesAsync(ServiceReference1.ExistDeletedInvoicesRequest ExistDeletedInvoicesRequest) {
            ServiceReference1.existDeletedInvoicesRequest1 inValue = new ServiceReference1.existDeletedInvoicesRequest1();
            inValue.ExistDeletedInvoicesRequest = ExistDeletedInvoicesRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).existDeletedInvoicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existOnBehalfOfSupplierInvoicesResponse1 ServiceReference1.InvoiceServicePortType.existOnBehalfOfSupplierInvoices(ServiceReference1.existOnBehalfOfSupplierInvoicesRequest1 request) {
            return base.Channel.existOnBehalfOfSupplierInvoices(request);
        }

        public ServiceReference1.ExistOnBehalfOfSupplierInvoicesResponse existOnBehalfOfSupplierInvoices(ServiceReference1.ExistOnBehalfOfSupplierInvoicesRequest ExistOnBehalfOfSupplierInvoicesRequest) {
            ServiceReference1.existOnBehalfOfSupplierInvoicesRequest1 inValue = new ServiceReference1.existOnBehalfOfSupplierInvoicesRequest1();
            inValue.ExistOnBehalfOfSupplierInvoicesRequest = ExistOnBehalfOfSupplierInvoicesRequest;
            ServiceReference1.existOnBehalfOfSupplierInvoicesResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).existOnBehalfOfSupplierInvoices(inValue);
            return retVal.ExistOnBehalfOfSupplierInvoicesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existOnBehalfOfSupplierInvoicesResponse1> ServiceReference1.InvoiceServicePortType.existOnBehalfOfSupplierInvoicesAsync(ServiceReference1.existOnBehalfOfSupplierInvoicesRequest1 request) {
            return base.Channel.existOnBehalfOfSupplierInvoicesAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.existOnBehalfOfSupplierInvoicesResponse1> existOnBehalfOfSupplierInvoicesAsync(ServiceReference1.ExistOnBehalfOfSupplierInvoicesRequest ExistOnBehalfOfSupplierInvoicesRequest) {
            ServiceReference1.existOnBehalfOfSupplierInvoicesRequest1 inValue = new ServiceReference1.existOnBehalfOfSupplierInvoicesRequest1();
            inValue.ExistOnBehalfOfSupplierInvoicesRequest = ExistOnBehalfOfSupplierInvoicesRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).existOnBehalfOfSupplierInvoicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesResponse1 ServiceReference1.InvoiceServicePortType.existInvalidatedOnBehalfOfSupplierInvoices(ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesRequest1 request) {
            return base.Channel.existInvalidatedOnBehalfOfSupplierInvoices(request);
        }

        public ServiceReference1.ExistInvalidatedOnBehalfOfSupplierInvoicesResponse existInvalidatedOnBehalfOfSupplierInvoices(ServiceReference1.ExistInvalidatedOnBehalfOfSupplierInvoicesRequest ExistInvalidatedOnBehalfOfSupplierInvoicesRequest) {
            ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesRequest1 inValue = new ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesRequest1();
            inValue.ExistInvalidatedOnBehalfOfSupplierInvoicesRequest = ExistInvalidatedOnBehalfOfSupplierInvoicesRequest;
            ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidatedOnBehalfOfSupplierInvoices(inValue);
            return retVal.ExistInvalidatedOnBehalfOfSupplierInvoicesResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesResponse1> ServiceReference1.InvoiceServicePortType.existInvalidatedOnBehalfOfSupplierInvoicesAsync(ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesRequest1 request) {
            return base.Channel.existInvalidatedOnBehalfOfSupplierInvoicesAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesResponse1> existInvalidatedOnBehalfOfSupplierInvoicesAsync(ServiceReference1.ExistInvalidatedOnBehalfOfSupplierInvoicesRequest ExistInvalidatedOnBehalfOfSupplierInvoicesRequest) {
            ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesRequest1 inValue = new ServiceReference1.existInvalidatedOnBehalfOfSupplierInvoicesRequest1();
            inValue.ExistInvalidatedOnBehalfOfSupplierInvoicesRequest = ExistInvalidatedOnBehalfOfSupplierInvoicesRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).existInvalidatedOnBehalfOfSupplierInvoicesAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.resignInvoiceByBuyerResponse1 ServiceReference1.InvoiceServicePortType.resignInvoiceByBuyer(ServiceReference1.resignInvoiceByBuyerRequest1 request) {
            return base.Channel.resignInvoiceByBuyer(request);
        }

        public ServiceReference1.ResignInvoiceByBuyerResponse resignInvoiceByBuyer(ServiceReference1.ResignInvoiceByBuyerRequest ResignInvoiceByBuyerRequest) {
            ServiceReference1.resignInvoiceByBuyerRequest1 inValue = new ServiceReference1.resignInvoiceByBuyerRequest1();
            inValue.ResignInvoiceByBuyerRequest = ResignInvoiceByBuyerRequest;
            ServiceReference1.resignInvoiceByBuyerResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).resignInvoiceByBuyer(inValue);
            return retVal.ResignInvoiceByBuyerResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.resignInvoiceByBuyerResponse1> ServiceReference1.InvoiceServicePortType.resignInvoiceByBuyerAsync(ServiceReference1.resignInvoiceByBuyerRequest1 request) {
            return base.Channel.resignInvoiceByBuyerAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.resignInvoiceByBuyerResponse1> resignInvoiceByBuyerAsync(ServiceReference1.ResignInvoiceByBuyerRequest ResignInvoiceByBuyerRequest) {
            ServiceReference1.resignInvoiceByBuyerRequest1 inValue = new ServiceReference1.resignInvoiceByBuyerRequest1();
            inValue.ResignInvoiceByBuyerRequest = ResignInvoiceByBuyerRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).resignInvoiceByBuyerAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.checkInvoicePrintStatusResponse1 ServiceReference1.InvoiceServicePortType.checkInvoicePrintStatus(ServiceReference1.checkInvoicePrintStatusRequest1 request) {
            return base.Channel.checkInvoicePrintStatus(request);
        }

        public ServiceReference1.CheckInvoicePrintStatusResponse checkInvoicePrintStatus(ServiceReference1.CheckInvoicePrintStatusRequest CheckInvoicePrintStatusRequest) {
            ServiceReference1.checkInvoicePrintStatusRequest1 inValue = new ServiceReference1.checkInvoicePrintStatusRequest1();
            inValue.CheckInvoicePrintStatusRequest = CheckInvoicePrintStatusRequest;
            ServiceReference1.checkInvoicePrintStatusResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).checkInvoicePrintStatus(inValue);
            return retVal.CheckInvoicePrintStatusResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.checkInvoicePrintStatusResponse1> ServiceReference1.InvoiceServicePortType.checkInvoicePrintStatusAsync(ServiceReference1.checkInvoicePrintStatusRequest1 request) {
            return base.Channel.checkInvoicePrintStatusAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.checkInvoicePrintStatusResponse1> checkInvoicePrintStatusAsync(ServiceReference1.CheckInvoicePrintStatusRequest CheckInvoicePrintStatusRequest) {
            ServiceReference1.checkInvoicePrintStatusRequest1 inValue = new ServiceReference1.checkInvoicePrintStatusRequest1();
            inValue.CheckInvoicePrintStatusRequest = CheckInvoicePrintStatusRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).checkInvoicePrintStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getTaxpayerInfoResponse1 ServiceReference1.InvoiceServicePortType.getTaxpayerInfo(ServiceReference1.getTaxpayerInfoRequest1 request) {
            return base.Channel.getTaxpayerInfo(request);
        }

        public ServiceReference1.GetTaxpayerInfoResponse getTaxpayerInfo(ServiceReference1.GetTaxpayerInfoRequest GetTaxpayerInfoRequest) {
            ServiceReference1.getTaxpayerInfoRequest1 inValue = new ServiceReference1.getTaxpayerInfoRequest1();
            inValue.GetTaxpayerInfoRequest = GetTaxpayerInfoRequest;
            ServiceReference1.getTaxpayerInfoResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getTaxpayerInfo(inValue);
            return retVal.GetTaxpayerInfoResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getTaxpayerInfoResponse1> ServiceReference1.InvoiceServicePortType.getTaxpayerInfoAsync(ServiceReference1.getTaxpayerInfoRequest1 request) {
            return base.Channel.getTaxpayerInfoAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getTaxpayerInfoResponse1> getTaxpayerInfoAsync(ServiceReference1.GetTaxpayerInfoRequest GetTaxpayerInfoRequest) {
            ServiceReference1.getTaxpayerInfoRequest1 inValue = new ServiceReference1.getTaxpayerInfoRequest1();
            inValue.GetTaxpayerInfoRequest = GetTaxpayerInfoRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getTaxpayerInfoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getTaxpayerInfoExtendedResponse ServiceReference1.InvoiceServicePortType.getTaxpayerInfoExtended(ServiceReference1.getTaxpayerInfoExtendedRequest request) {
            return base.Channel.getTaxpayerInfoExtended(request);
        }

        public ServiceReference1.GetTaxpayerInfoResponseExtended getTaxpayerInfoExtended(ServiceReference1.GetTaxpayerInfoRequestExtended GetTaxpayerInfoRequestExtended) {
            ServiceReference1.getTaxpayerInfoExtendedRequest inValue = new ServiceReference1.getTaxpayerInfoExtendedRequest();
            inValue.GetTaxpayerInfoRequestExtended = GetTaxpayerInfoRequestExtended;
            ServiceReference1.getTaxpayerInfoExtendedResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getTaxpayerInfoExtended(inValue);
            return retVal.GetTaxpayerInfoResponseExtended;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getTaxpayerInfoExtendedResponse> ServiceReference1.InvoiceServicePortType.getTaxpayerInfoExtendedAsync(ServiceReference1.getTaxpayerInfoExtendedRequest request) {
            return base.Channel.getTaxpayerInfoExtendedAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getTaxpayerInfoExtendedResponse> getTaxpayerInfoExtendedAsync(ServiceReference1.GetTaxpayerInfoRequestExtended GetTaxpayerInfoRequestExtended) {
            ServiceReference1.getTaxpayerInfoExtendedRequest inValue = new ServiceReference1.getTaxpayerInfoExtendedRequest();
            inValue.GetTaxpayerInfoRequestExtended = GetTaxpayerInfoRequestExtended;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getTaxpayerInfoExtendedAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getInvoiceNumberResponse1 ServiceReference1.InvoiceServicePortType.getInvoiceNumber(ServiceReference1.getInvoiceNumberRequest1 request) {
            return base.Channel.getInvoiceNumber(request);
        }

        public ServiceReference1.GetInvoiceNumberResponse getInvoiceNumber(ServiceReference1.GetInvoiceNumberRequest GetInvoiceNumberRequest) {
            ServiceReference1.getInvoiceNumberRequest1 inValue = new ServiceReference1.getInvoiceNumberRequest1();
            inValue.GetInvoiceNumberRequest = GetInvoiceNumberRequest;
            ServiceReference1.getInvoiceNumberResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getInvoiceNumber(inValue);
            return retVal.GetInvoiceNumberResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberResponse1> ServiceReference1.InvoiceServicePortType.getInvoiceNumberAsync(ServiceReference1.getInvoiceNumberRequest1 request) {
            return base.Channel.getInvoiceNumberAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberResponse1> getInvoiceNumberAsync(ServiceReference1.GetInvoiceNumberRequest GetInvoiceNumberRequest) {
            ServiceReference1.getInvoiceNumberRequest1 inValue = new ServiceReference1.getInvoiceNumberRequest1();
            inValue.GetInvoiceNumberRequest = GetInvoiceNumberRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getInvoiceNumberAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getCertificateStatusResponse1 ServiceReference1.InvoiceServicePortType.getCertificateStatus(ServiceReference1.getCertificateStatusRequest1 request) {
            return base.Channel.getCertificateStatus(request);
        }

        public ServiceReference1.GetCertificateStatusResponse getCertificateStatus(ServiceReference1.GetCertificateStatusRequest GetCertificateStatusRequest) {
            ServiceReference1.getCertificateStatusRequest1 inValue = new ServiceReference1.getCertificateStatusRequest1();
            inValue.GetCertificateStatusRequest = GetCertificateStatusRequest;
            ServiceReference1.getCertificateStatusResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getCertificateStatus(inValue);
            return retVal.GetCertificateStatusResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getCertificateStatusResponse1> ServiceReference1.InvoiceServicePortType.getCertificateStatusAsync(ServiceReference1.getCertificateStatusRequest1 request) {
            return base.Channel.getCertificateStatusAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getCertificateStatusResponse1> getCertificateStatusAsync(ServiceReference1.GetCertificateStatusRequest GetCertificateStatusRequest) {
            ServiceReference1.getCertificateStatusRequest1 inValue = new ServiceReference1.getCertificateStatusRequest1();
            inValue.GetCertificateStatusRequest = GetCertificateStatusRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getCertificateStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getSubmittedListResponse ServiceReference1.InvoiceServicePortType.getSubmittedList(ServiceReference1.getSubmittedListRequest request) {
            return base.Channel.getSubmittedList(request);
        }

        public ServiceReference1.GetInvoicesResponse getSubmittedList(ServiceReference1.GetInvoicesRequest GetSubmittedListRequest) {
            ServiceReference1.getSubmittedListRequest inValue = new ServiceReference1.getSubmittedListRequest();
            inValue.GetSubmittedListRequest = GetSubmittedListRequest;
            ServiceReference1.getSubmittedListResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getSubmittedList(inValue);
            return retVal.GetSubmittedListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getSubmittedListResponse> ServiceReference1.InvoiceServicePortType.getSubmittedListAsync(ServiceReference1.getSubmittedListRequest request) {
            return base.Channel.getSubmittedListAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getSubmittedListResponse> getSubmittedListAsync(ServiceReference1.GetInvoicesRequest GetSubmittedListRequest) {
            ServiceReference1.getSubmittedListRequest inValue = new ServiceReference1.getSubmittedListRequest();
            inValue.GetSubmittedListRequest = GetSubmittedListRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getSubmittedListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getSubmittedListCountResponse ServiceReference1.InvoiceServicePortType.getSubmittedListCount(ServiceReference1.getSubmittedListCountRequest request) {
            return base.Channel.getSubmittedListCount(request);
        }

        public ServiceReference1.GetListCountResponse getSubmittedListCount(ServiceReference1.GetInvoicesRequest GetSubmittedListCountRequest) {
            ServiceReference1.getSubmittedListCountRequest inValue = new ServiceReference1.getSubmittedListCountRequest();
            inValue.GetSubmittedListCountRequest = GetSubmittedListCountRequest;
            ServiceReference1.getSubmittedListCountResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getSubmittedListCount(inValue);
            return retVal.GetSubmittedListCountResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getSubmittedListCountResponse> ServiceReference1.InvoiceServicePortType.getSubmittedListCountAsync(ServiceReference1.getSubmittedListCountRequest request) {
            return base.Channel.getSubmittedListCountAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getSubmittedListCountResponse> getSubmittedListCountAsync(ServiceReference1.GetInvoicesRequest GetSubmittedListCountRequest) {
            ServiceReference1.getSubmittedListCountRequest inValue = new ServiceReference1.getSubmittedListCountRequest();
            inValue.GetSubmittedListCountRequest = GetSubmittedListCountRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getSubmittedListCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getInvalidListResponse ServiceReference1.InvoiceServicePortType.getInvalidList(ServiceReference1.getInvalidListRequest request) {
            return base.Channel.getInvalidList(request);
        }

        public ServiceReference1.GetInvoicesResponse getInvalidList(ServiceReference1.GetInvoicesRequest GetInvalidListRequest) {
            ServiceReference1.getInvalidListRequest inValue = new ServiceReference1.getInvalidListRequest();
            inValue.GetInvalidListRequest = GetInvalidListRequest;
            ServiceReference1.getInvalidListResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getInvalidList(inValue);
            return retVal.GetInvalidListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getInvalidListResponse> ServiceReference1.InvoiceServicePortType.getInvalidListAsync(ServiceReference1.getInvalidListRequest request) {
            return base.Channel.getInvalidListAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getInvalidListResponse> getInvalidListAsync(ServiceReference1.GetInvoicesRequest GetInvalidListRequest) {
            ServiceReference1.getInvalidListRequest inValue = new ServiceReference1.getInvalidListRequest();
            inValue.GetInvalidListRequest = GetInvalidListRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getInvalidListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getInvalidListCountResponse ServiceReference1.InvoiceServicePortType.getInvalidListCount(ServiceReference1.getInvalidListCountRequest request) {
            return base.Channel.getInvalidListCount(request);
        }

        public ServiceReference1.GetListCountResponse getInvalidListCount(ServiceReference1.GetInvoicesRequest GetInvalidListCountRequest) {
            ServiceReference1.getInvalidListCountRequest inValue = new ServiceReference1.getInvalidListCountRequest();
            inValue.GetInvalidListCountRequest = GetInvalidListCountRequest;
            ServiceReference1.getInvalidListCountResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getInvalidListCount(inValue);
            return retVal.GetInvalidListCountResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getInvalidListCountResponse> ServiceReference1.InvoiceServicePortType.getInvalidListCountAsync(ServiceReference1.getInvalidListCountRequest request) {
            return base.Channel.getInvalidListCountAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getInvalidListCountResponse> getInvalidListCountAsync(ServiceReference1.GetInvoicesRequest GetInvalidListCountRequest) {
            ServiceReference1.getInvalidListCountRequest inValue = new ServiceReference1.getInvalidListCountRequest();
            inValue.GetInvalidListCountRequest = GetInvalidListCountRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getInvalidListCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getOverdueInvalidListResponse ServiceReference1.InvoiceServicePortType.getOverdueInvalidList(ServiceReference1.getOverdueInvalidListRequest request) {
            return base.Channel.getOverdueInvalidList(request);
        }

        public ServiceReference1.GetInvoicesResponse getOverdueInvalidList(ServiceReference1.GetInvoicesRequest GetOverdueInvalidListRequest) {
            ServiceReference1.getOverdueInvalidListRequest inValue = new ServiceReference1.getOverdueInvalidListRequest();
            inValue.GetOverdueInvalidListRequest = GetOverdueInvalidListRequest;
            ServiceReference1.getOverdueInvalidListResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getOverdueInvalidList(inValue);
            return retVal.GetOverdueInvalidListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getOverdueInvalidListResponse> ServiceReference1.InvoiceServicePortType.getOverdueInvalidListAsync(ServiceReference1.getOverdueInvalidListRequest request) {
            return base.Channel.getOverdueInvalidListAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getOverdueInvalidListResponse> getOverdueInvalidListAsync(ServiceReference1.GetInvoicesRequest GetOverdueInvalidListRequest) {
            ServiceReference1.getOverdueInvalidListRequest inValue = new ServiceReference1.getOverdueInvalidListRequest();
            inValue.GetOverdueInvalidListRequest = GetOverdueInvalidListRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getOverdueInvalidListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getOverdueInvalidListCountResponse ServiceReference1.InvoiceServicePortType.getOverdueInvalidListCount(ServiceReference1.getOverdueInvalidListCountRequest request) {
            return base.Channel.getOverdueInvalidListCount(request);
        }

        public ServiceReference1.GetListCountResponse getOverdueInvalidListCount(ServiceReference1.GetInvoicesRequest GetOverdueInvalidListCountRequest) {
            ServiceReference1.getOverdueInvalidListCountRequest inValue = new ServiceReference1.getOverdueInvalidListCountRequest();
            inValue.GetOverdueInvalidListCountRequest = GetOverdueInvalidListCountRequest;
            ServiceReference1.getOverdueInvalidListCountResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getOverdueInvalidListCount(inValue);
            return retVal.GetOverdueInvalidListCountResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getOverdueInvalidListCountResponse> ServiceReference1.InvoiceServicePortType.getOverdueInvalidListCountAsync(ServiceReference1.getOverdueInvalidListCountRequest request) {
            return base.Channel.getOverdueInvalidListCountAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getOverdueInvalidListCountResponse> getOverdueInvalidListCountAsync(ServiceReference1.GetInvoicesRequest GetOverdueInvalidListCountRequest) {
            ServiceReference1.getOverdueInvalidListCountRequest inValue = new ServiceReference1.getOverdueInvalidListCountRequest();
            inValue.GetOverdueInvalidListCountRequest = GetOverdueInvalidListCountRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getOverdueInvalidListCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getReceivedListResponse ServiceReference1.InvoiceServicePortType.getReceivedList(ServiceReference1.getReceivedListRequest request) {
            return base.Channel.getReceivedList(request);
        }

        public ServiceReference1.GetInvoicesResponse getReceivedList(ServiceReference1.GetInvoicesRequest GetReceivedListRequest) {
            ServiceReference1.getReceivedListRequest inValue = new ServiceReference1.getReceivedListRequest();
            inValue.GetReceivedListRequest = GetReceivedListRequest;
            ServiceReference1.getReceivedListResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getReceivedList(inValue);
            return retVal.GetReceivedListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getReceivedListResponse> ServiceReference1.InvoiceServicePortType.getReceivedListAsync(ServiceReference1.getReceivedListRequest request) {
            return base.Channel.getReceivedListAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getReceivedListResponse> getReceivedListAsync(ServiceReference1.GetInvoicesRequest GetReceivedListRequest) {
            ServiceReference1.getReceivedListRequest inValue = new ServiceReference1.getReceivedListRequest();
            inValue.GetReceivedListRequest = GetReceivedListRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getReceivedListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getReceivedListCountResponse ServiceReference1.InvoiceServicePortType.getReceivedListCount(ServiceReference1.getReceivedListCountRequest request) {
            return base.Channel.getReceivedListCount(request);
        }

        public ServiceReference1.GetListCountResponse getReceivedListCount(ServiceReference1.GetInvoicesRequest GetReceivedListCountRequest) {
            ServiceReference1.getReceivedListCountRequest inValue = new ServiceReference1.getReceivedListCountRequest();
            inValue.GetReceivedListCountRequest = GetReceivedListCountRequest;
            ServiceReference1.getReceivedListCountResponse retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getReceivedListCount(inValue);
            return retVal.GetReceivedListCountResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getReceivedListCountResponse> ServiceReference1.InvoiceServicePortType.getReceivedListCountAsync(ServiceReference1.getReceivedListCountRequest request) {
            return base.Channel.getReceivedListCountAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getReceivedListCountResponse> getReceivedListCountAsync(ServiceReference1.GetInvoicesRequest GetReceivedListCountRequest) {
            ServiceReference1.getReceivedListCountRequest inValue = new ServiceReference1.getReceivedListCountRequest();
            inValue.GetReceivedListCountRequest = GetReceivedListCountRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getReceivedListCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getDocByInvoiceNumberResponse1 ServiceReference1.InvoiceServicePortType.getDocByInvoiceNumber(ServiceReference1.getDocByInvoiceNumberRequest1 request) {
            return base.Channel.getDocByInvoiceNumber(request);
        }

        public ServiceReference1.GetDocByInvoiceNumberResponse getDocByInvoiceNumber(ServiceReference1.GetDocByInvoiceNumberRequest GetDocByInvoiceNumberRequest) {
            ServiceReference1.getDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getDocByInvoiceNumberRequest1();
            inValue.GetDocByInvoiceNumberRequest = GetDocByInvoiceNumberRequest;
            ServiceReference1.getDocByInvoiceNumberResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getDocByInvoiceNumber(inValue);
            return retVal.GetDocByInvoiceNumberResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getDocByInvoiceNumberResponse1> ServiceReference1.InvoiceServicePortType.getDocByInvoiceNumberAsync(ServiceReference1.getDocByInvoiceNumberRequest1 request) {
            return base.Channel.getDocByInvoiceNumberAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getDocByInvoiceNumberResponse1> getDocByInvoiceNumberAsync(ServiceReference1.GetDocByInvoiceNumberRequest GetDocByInvoiceNumberRequest) {
            ServiceReference1.getDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getDocByInvoiceNumberRequest1();
            inValue.GetDocByInvoiceNumberRequest = GetDocByInvoiceNumberRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getDocByInvoiceNumberAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getParentDocByInvoiceNumberResponse1 ServiceReference1.InvoiceServicePortType.getParentDocByInvoiceNumber(ServiceReference1.getParentDocByInvoiceNumberRequest1 request) {
            return base.Channel.getParentDocByInvoiceNumber(request);
        }

        public ServiceReference1.GetParentDocByInvoiceNumberResponse getParentDocByInvoiceNumber(ServiceReference1.GetParentDocByInvoiceNumberRequest GetParentDocByInvoiceNumberRequest) {
            ServiceReference1.getParentDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getParentDocByInvoiceNumberRequest1();
            inValue.GetParentDocByInvoiceNumberRequest = GetParentDocByInvoiceNumberRequest;
            ServiceReference1.getParentDocByInvoiceNumberResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getParentDocByInvoiceNumber(inValue);
            return retVal.GetParentDocByInvoiceNumberResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getParentDocByInvoiceNumberResponse1> ServiceReference1.InvoiceServicePortType.getParentDocByInvoiceNumberAsync(ServiceReference1.getParentDocByInvoiceNumberRequest1 request) {
            return base.Channel.getParentDocByInvoiceNumberAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getParentDocByInvoiceNumberResponse1> getParentDocByInvoiceNumberAsync(ServiceReference1.GetParentDocByInvoiceNumberRequest GetParentDocByInvoiceNumberRequest) {
            ServiceReference1.getParentDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getParentDocByInvoiceNumberRequest1();
            inValue.GetParentDocByInvoiceNumberRequest = GetParentDocByInvoiceNumberRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getParentDocByInvoiceNumberAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.signInvoiceByBuyerResponse1 ServiceReference1.InvoiceServicePortType.signInvoiceByBuyer(ServiceReference1.signInvoiceByBuyerRequest1 request) {
            return base.Channel.signInvoiceByBuyer(request);
        }

        public ServiceReference1.SignInvoiceByBuyerResponse signInvoiceByBuyer(ServiceReference1.SignInvoiceByBuyerRequest SignInvoiceByBuyerRequest) {
            ServiceReference1.signInvoiceByBuyerRequest1 inValue = new ServiceReference1.signInvoiceByBuyerRequest1();
            inValue.SignInvoiceByBuyerRequest = SignInvoiceByBuyerRequest;
            ServiceReference1.signInvoiceByBuyerResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).signInvoiceByBuyer(inValue);
            return retVal.SignInvoiceByBuyerResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.signInvoiceByBuyerResponse1> ServiceReference1.InvoiceServicePortType.signInvoiceByBuyerAsync(ServiceReference1.signInvoiceByBuyerRequest1 request) {
            return base.Channel.signInvoiceByBuyerAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.signInvoiceByBuyerResponse1> signInvoiceByBuyerAsync(ServiceReference1.SignInvoiceByBuyerRequest SignInvoiceByBuyerRequest) {
            ServiceReference1.signInvoiceByBuyerRequest1 inValue = new ServiceReference1.signInvoiceByBuyerRequest1();
            inValue.SignInvoiceByBuyerRequest = SignInvoiceByBuyerRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).signInvoiceByBuyerAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getReceiptResponse1 ServiceReference1.InvoiceServicePortType.getReceipt(ServiceReference1.getReceiptRequest1 request) {
            return base.Channel.getReceipt(request);
        }

        public ServiceReference1.GetReceiptResponse getReceipt(ServiceReference1.GetReceiptRequest GetReceiptRequest) {
            ServiceReference1.getReceiptRequest1 inValue = new ServiceReference1.getReceiptRequest1();
            inValue.GetReceiptRequest = GetReceiptRequest;
            ServiceReference1.getReceiptResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getReceipt(inValue);
            return retVal.GetReceiptResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getReceiptResponse1> ServiceReference1.InvoiceServicePortType.getReceiptAsync(ServiceReference1.getReceiptRequest1 request) {
            return base.Channel.getReceiptAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getReceiptResponse1> getReceiptAsync(ServiceReference1.GetReceiptRequest GetReceiptRequest) {
            ServiceReference1.getReceiptRequest1 inValue = new ServiceReference1.getReceiptRequest1();
            inValue.GetReceiptRequest = GetReceiptRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getReceiptAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getInvalidationRequestResponse1 ServiceReference1.InvoiceServicePortType.getInvalidationRequest(ServiceReference1.getInvalidationRequestRequest1 request) {
            return base.Channel.getInvalidationRequest(request);
        }

        public ServiceReference1.GetInvalidationRequestResponse getInvalidationRequest(ServiceReference1.GetInvalidationRequestRequest GetInvalidationRequestRequest) {
            ServiceReference1.getInvalidationRequestRequest1 inValue = new ServiceReference1.getInvalidationRequestRequest1();
            inValue.GetInvalidationRequestRequest = GetInvalidationRequestRequest;
            ServiceReference1.getInvalidationRequestResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getInvalidationRequest(inValue);
            return retVal.GetInvalidationRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getInvalidationRequestResponse1> ServiceReference1.InvoiceServicePortType.getInvalidationRequestAsync(ServiceReference1.getInvalidationRequestRequest1 request) {
            return base.Channel.getInvalidationRequestAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getInvalidationRequestResponse1> getInvalidationRequestAsync(ServiceReference1.GetInvalidationRequestRequest GetInvalidationRequestRequest) {
            ServiceReference1.getInvalidationRequestRequest1 inValue = new ServiceReference1.getInvalidationRequestRequest1();
            inValue.GetInvalidationRequestRequest = GetInvalidationRequestRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getInvalidationRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getSignatureRevokationRequestResponse1 ServiceReference1.InvoiceServicePortType.getSignatureRevokationRequest(ServiceReference1.getSignatureRevokationRequestRequest1 request) {
            return base.Channel.getSignatureRevokationRequest(request);
        }

        public ServiceReference1.GetSignatureRevokationRequestResponse getSignatureRevokationRequest(ServiceReference1.GetSignatureRevokationRequestRequest GetSignatureRevokationRequestRequest) {
            ServiceReference1.getSignatureRevokationRequestRequest1 inValue = new ServiceReference1.getSignatureRevokationRequestRequest1();
            inValue.GetSignatureRevokationRequestRequest = GetSignatureRevokationRequestRequest;
            ServiceReference1.getSignatureRevokationRequestResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getSignatureRevokationRequest(inValue);
            return retVal.GetSignatureRevokationRequestResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getSignatureRevokationRequestResponse1> ServiceReference1.InvoiceServicePortType.getSignatureRevokationRequestAsync(ServiceReference1.getSignatureRevokationRequestRequest1 request) {
            return base.Channel.getSignatureRevokationRequestAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getSignatureRevokationRequestResponse1> getSignatureRevokationRequestAsync(ServiceReference1.GetSignatureRevokationRequestRequest GetSignatureRevokationRequestRequest) {
            ServiceReference1.getSignatureRevokationRequestRequest1 inValue = new ServiceReference1.getSignatureRevokationRequestRequest1();
            inValue.GetSignatureRevokationRequestRequest = GetSignatureRevokationRequestRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getSignatureRevokationRequestAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getInvoiceNumberStatusResponse1 ServiceReference1.InvoiceServicePortType.getInvoiceNumberStatus(ServiceReference1.getInvoiceNumberStatusRequest1 request) {
            return base.Channel.getInvoiceNumberStatus(request);
        }

        public ServiceReference1.GetInvoiceNumberStatusResponse getInvoiceNumberStatus(ServiceReference1.GetInvoiceNumberStatusRequest GetInvoiceNumberStatusRequest) {
            ServiceReference1.getInvoiceNumberStatusRequest1 inValue = new ServiceReference1.getInvoiceNumberStatusRequest1();
            inValue.GetInvoiceNumberStatusRequest = GetInvoiceNumberStatusRequest;
            ServiceReference1.getInvoiceNumberStatusResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getInvoiceNumberStatus(inValue);
            return retVal.GetInvoiceNumberStatusResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberStatusResponse1> ServiceReference1.InvoiceServicePortType.getInvoiceNumberStatusAsync(ServiceReference1.getInvoiceNumberStatusRequest1 request) {
            return base.Channel.getInvoiceNumberStatusAsync(request);
        }

        public System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberStatusResponse1> getInvoiceNumberStatusAsync(ServiceReference1.GetInvoiceNumberStatusRequest GetInvoiceNumberStatusRequest) {
            ServiceReference1.getInvoiceNumberStatusRequest1 inValue = new ServiceReference1.getInvoiceNumberStatusRequest1();
            inValue.GetInvoiceNumberStatusRequest = GetInvoiceNumberStatusRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getInvoiceNumberStatusAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTaxFreeGoodsListResponse1 ServiceReference1.InvoiceServicePortType.getTaxFreeGoodsList(getTaxFreeGoodsListRequest1 request) {
            return base.Channel.getTaxFreeGoodsList(request);
        }

        public ServiceReference1.GetTaxFreeGoodsListResponse getTaxFreeGoodsList(ServiceReference1.GetTaxFreeGoodsListRequest GetTaxFreeGoodsListRequest) {
            getTaxFreeGoodsListRequest1 inValue = new getTaxFreeGoodsListRequest1();
            inValue.GetTaxFreeGoodsListRequest = GetTaxFreeGoodsListRequest;
            getTaxFreeGoodsListResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getTaxFreeGoodsList(inValue);
            return retVal.GetTaxFreeGoodsListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getTaxFreeGoodsListResponse1> ServiceReference1.InvoiceServicePortType.getTaxFreeGoodsListAsync(getTaxFreeGoodsListRequest1 request) {
            return base.Channel.getTaxFreeGoodsListAsync(request);
        }

        public System.Threading.Tasks.Task<getTaxFreeGoodsListResponse1> getTaxFreeGoodsListAsync(ServiceReference1.GetTaxFreeGoodsListRequest GetTaxFreeGoodsListRequest) {
            getTaxFreeGoodsListRequest1 inValue = new getTaxFreeGoodsListRequest1();
            inValue.GetTaxFreeGoodsListRequest = GetTaxFreeGoodsListRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getTaxFreeGoodsListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getTaxFreeCountryListResponse1 ServiceReference1.InvoiceServicePortType.getTaxFreeCountryList(getTaxFreeCountryListRequest1 request) {
            return base.Channel.getTaxFreeCountryList(request);
        }

        public ServiceReference1.GetTaxFreeCountryListResponse getTaxFreeCountryList(ServiceReference1.GetTaxFreeCountryListRequest GetTaxFreeCountryListRequest) {
            getTaxFreeCountryListRequest1 inValue = new getTaxFreeCountryListRequest1();
            inValue.GetTaxFreeCountryListRequest = GetTaxFreeCountryListRequest;
            getTaxFreeCountryListResponse1 retVal = ((ServiceReference1.InvoiceServicePortType)(this)).getTaxFreeCountryList(inValue);
            return retVal.GetTaxFreeCountryListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getTaxFreeCountryListResponse1> ServiceReference1.InvoiceServicePortType.getTaxFreeCountryListAsync(getTaxFreeCountryListRequest1 request) {
            return base.Channel.getTaxFreeCountryListAsync(request);
        }

        public System.Threading.Tasks.Task<getTaxFreeCountryListResponse1> getTaxFreeCountryListAsync(ServiceReference1.GetTaxFreeCountryListRequest GetTaxFreeCountryListRequest) {
            getTaxFreeCountryListRequest1 inValue = new getTaxFreeCountryListRequest1();
            inValue.GetTaxFreeCountryListRequest = GetTaxFreeCountryListRequest;
            return ((ServiceReference1.InvoiceServicePortType)(this)).getTaxFreeCountryListAsync(inValue);
        }

        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }

        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.InvoiceServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.InvoiceServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ews.taxservice.am/taxsystem-fe-ws/taxpayer/invoiceService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return InvoiceServicePortTypeClient.GetBindingForEndpoint(EndpointConfiguration.InvoiceServicePort);
        }

        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return InvoiceServicePortTypeClient.GetEndpointAddress(EndpointConfiguration.InvoiceServicePort);
        }

        public enum EndpointConfiguration {
            
            InvoiceServicePort,
        }
    }
}
