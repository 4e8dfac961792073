#pragma warning disable 1591

namespace ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class AccountingDocumentServicePortTypeClient : System.ServiceModel.ClientBase<AccountingDocumentServicePortType>, AccountingDocumentServicePortType {
        
        public AccountingDocumentServicePortTypeClient() : 
                base(AccountingDocumentServicePortTypeClient.GetDefaultBinding(), AccountingDocumentServicePortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.AccountingDocumentServicePort.ToString();
        }
        
        public AccountingDocumentServicePortTypeClient(EndpointConfiguration endpointConfiguration) : 
                base(AccountingDocumentServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), AccountingDocumentServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AccountingDocumentServicePortTypeClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(AccountingDocumentServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AccountingDocumentServicePortTypeClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(AccountingDocumentServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public AccountingDocumentServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocTaxpayerInfoResponse1 ServiceReference1.AccountingDocumentServicePortType.getAccDocTaxpayerInfo(ServiceReference1.getAccDocTaxpayerInfoRequest1 request) {
            return base.Channel.getAccDocTaxpayerInfo(request);
        }
        
        public GetAccDocTaxpayerInfoResponse getAccDocTaxpayerInfo(GetAccDocTaxpayerInfoRequest GetAccDocTaxpayerInfoRequest) {
            ServiceReference1.getAccDocTaxpayerInfoRequest1 inValue = new ServiceReference1.getAccDocTaxpayerInfoRequest1();
            inValue.GetAccDocTaxpayerInfoRequest = GetAccDocTaxpayerInfoRequest;
            ServiceReference1.getAccDocTaxpayerInfoResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocTaxpayerInfo(inValue);
            return retVal.GetAccDocTaxpayerInfoResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocTaxpayerInfoResponse1> ServiceReference1.AccountingDocumentServicePortType.getAccDocTaxpayerInfoAsync(ServiceReference1.getAccDocTaxpayerInfoRequest1 request) {
            return base.Channel.getAccDocTaxpayerInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocTaxpayerInfoResponse1> getAccDocTaxpayerInfoAsync(GetAccDocTaxpayerInfoRequest GetAccDocTaxpayerInfoRequest) {
            ServiceReference1.getAccDocTaxpayerInfoRequest1 inValue = new ServiceReference1.getAccDocTaxpayerInfoRequest1();
            inValue.GetAccDocTaxpayerInfoRequest = GetAccDocTaxpayerInfoRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocTaxpayerInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.resignAccDocByBuyerResponse1 ServiceReference1.AccountingDocumentServicePortType.resignAccDocByBuyer(ServiceReference1.resignAccDocByBuyerRequest1 request) {
            return base.Channel.resignAccDocByBuyer(request);
        }
        
        public ResignAccDocByBuyerResponse resignAccDocByBuyer(ResignAccDocByBuyerRequest ResignAccDocByBuyerRequest) {
            ServiceReference1.resignAccDocByBuyerRequest1 inValue = new ServiceReference1.resignAccDocByBuyerRequest1();
            inValue.ResignAccDocByBuyerRequest = ResignAccDocByBuyerRequest;
            ServiceReference1.resignAccDocByBuyerResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).resignAccDocByBuyer(inValue);
            return retVal.ResignAccDocByBuyerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.resignAccDocByBuyerResponse1> ServiceReference1.AccountingDocumentServicePortType.resignAccDocByBuyerAsync(ServiceReference1.resignAccDocByBuyerRequest1 request) {
            return base.Channel.resignAccDocByBuyerAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.resignAccDocByBuyerResponse1> resignAccDocByBuyerAsync(ResignAccDocByBuyerRequest ResignAccDocByBuyerRequest) {
            ServiceReference1.resignAccDocByBuyerRequest1 inValue = new ServiceReference1.resignAccDocByBuyerRequest1();
            inValue.ResignAccDocByBuyerRequest = ResignAccDocByBuyerRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).resignAccDocByBuyerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getInvoiceNumberResponse1 ServiceReference1.AccountingDocumentServicePortType.getInvoiceNumber(ServiceReference1.getInvoiceNumberRequest1 request) {
            return base.Channel.getInvoiceNumber(request);
        }
        
        public GetInvoiceNumberResponse getInvoiceNumber(GetInvoiceNumberRequest GetInvoiceNumberRequest) {
            ServiceReference1.getInvoiceNumberRequest1 inValue = new ServiceReference1.getInvoiceNumberRequest1();
            inValue.GetInvoiceNumberRequest = GetInvoiceNumberRequest;
            ServiceReference1.getInvoiceNumberResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getInvoiceNumber(inValue);
            return retVal.GetInvoiceNumberResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberResponse1> ServiceReference1.AccountingDocumentServicePortType.getInvoiceNumberAsync(ServiceReference1.getInvoiceNumberRequest1 request) {
            return base.Channel.getInvoiceNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getInvoiceNumberResponse1> getInvoiceNumberAsync(GetInvoiceNumberRequest GetInvoiceNumberRequest) {
            ServiceReference1.getInvoiceNumberRequest1 inValue = new ServiceReference1.getInvoiceNumberRequest1();
            inValue.GetInvoiceNumberRequest = GetInvoiceNumberRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getInvoiceNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocSubmittedListResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocSubmittedList(ServiceReference1.getAccDocSubmittedListRequest request) {
            return base.Channel.getAccDocSubmittedList(request);
        }
        
        public GetAccDocsResponse getAccDocSubmittedList(GetAccDocsRequest GetAccDocSubmittedListRequest) {
            ServiceReference1.getAccDocSubmittedListRequest inValue = new ServiceReference1.getAccDocSubmittedListRequest();
            inValue.GetAccDocSubmittedListRequest = GetAccDocSubmittedListRequest;
            ServiceReference1.getAccDocSubmittedListResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocSubmittedList(inValue);
            return retVal.GetAccDocSubmittedListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocSubmittedListResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocSubmittedListAsync(ServiceReference1.getAccDocSubmittedListRequest request) {
            return base.Channel.getAccDocSubmittedListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocSubmittedListResponse> getAccDocSubmittedListAsync(GetAccDocsRequest GetAccDocSubmittedListRequest) {
            ServiceReference1.getAccDocSubmittedListRequest inValue = new ServiceReference1.getAccDocSubmittedListRequest();
            inValue.GetAccDocSubmittedListRequest = GetAccDocSubmittedListRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocSubmittedListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocSubmittedListCountResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocSubmittedListCount(ServiceReference1.getAccDocSubmittedListCountRequest request) {
            return base.Channel.getAccDocSubmittedListCount(request);
        }
        
        public GetAccDocListCountResponse getAccDocSubmittedListCount(GetAccDocsRequest GetAccDocSubmittedListCountRequest) {
            ServiceReference1.getAccDocSubmittedListCountRequest inValue = new ServiceReference1.getAccDocSubmittedListCountRequest();
            inValue.GetAccDocSubmittedListCountRequest = GetAccDocSubmittedListCountRequest;
            ServiceReference1.getAccDocSubmittedListCountResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocSubmittedListCount(inValue);
            return retVal.GetAccDocSubmittedListCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocSubmittedListCountResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocSubmittedListCountAsync(ServiceReference1.getAccDocSubmittedListCountRequest request) {
            return base.Channel.getAccDocSubmittedListCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocSubmittedListCountResponse> getAccDocSubmittedListCountAsync(GetAccDocsRequest GetAccDocSubmittedListCountRequest) {
            ServiceReference1.getAccDocSubmittedListCountRequest inValue = new ServiceReference1.getAccDocSubmittedListCountRequest();
            inValue.GetAccDocSubmittedListCountRequest = GetAccDocSubmittedListCountRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocSubmittedListCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocInvalidListResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocInvalidList(ServiceReference1.getAccDocInvalidListRequest request) {
            return base.Channel.getAccDocInvalidList(request);
        }
        
        public GetAccDocsResponse getAccDocInvalidList(GetAccDocsRequest GetAccDocInvalidListRequest) {
            ServiceReference1.getAccDocInvalidListRequest inValue = new ServiceReference1.getAccDocInvalidListRequest();
            inValue.GetAccDocInvalidListRequest = GetAccDocInvalidListRequest;
            ServiceReference1.getAccDocInvalidListResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocInvalidList(inValue);
            return retVal.GetAccDocInvalidListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidListResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocInvalidListAsync(ServiceReference1.getAccDocInvalidListRequest request) {
            return base.Channel.getAccDocInvalidListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidListResponse> getAccDocInvalidListAsync(GetAccDocsRequest GetAccDocInvalidListRequest) {
            ServiceReference1.getAccDocInvalidListRequest inValue = new ServiceReference1.getAccDocInvalidListRequest();
            inValue.GetAccDocInvalidListRequest = GetAccDocInvalidListRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocInvalidListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocInvalidListCountResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocInvalidListCount(ServiceReference1.getAccDocInvalidListCountRequest request) {
            return base.Channel.getAccDocInvalidListCount(request);
        }
        
        public GetAccDocListCountResponse getAccDocInvalidListCount(GetAccDocsRequest GetAccDocInvalidListCountRequest) {
            ServiceReference1.getAccDocInvalidListCountRequest inValue = new ServiceReference1.getAccDocInvalidListCountRequest();
            inValue.GetAccDocInvalidListCountRequest = GetAccDocInvalidListCountRequest;
            ServiceReference1.getAccDocInvalidListCountResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocInvalidListCount(inValue);
            return retVal.GetAccDocInvalidListCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidListCountResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocInvalidListCountAsync(ServiceReference1.getAccDocInvalidListCountRequest request) {
            return base.Channel.getAccDocInvalidListCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidListCountResponse> getAccDocInvalidListCountAsync(GetAccDocsRequest GetAccDocInvalidListCountRequest) {
            ServiceReference1.getAccDocInvalidListCountRequest inValue = new ServiceReference1.getAccDocInvalidListCountRequest();
            inValue.GetAccDocInvalidListCountRequest = GetAccDocInvalidListCountRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocInvalidListCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocOverdueInvalidListResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocOverdueInvalidList(ServiceReference1.getAccDocOverdueInvalidListRequest request) {
            return base.Channel.getAccDocOverdueInvalidList(request);
        }
        
        public GetAccDocsResponse getAccDocOverdueInvalidList(GetAccDocsRequest GetAccDocOverdueInvalidListRequest) {
            ServiceReference1.getAccDocOverdueInvalidListRequest inValue = new ServiceReference1.getAccDocOverdueInvalidListRequest();
            inValue.GetAccDocOverdueInvalidListRequest = GetAccDocOverdueInvalidListRequest;
            ServiceReference1.getAccDocOverdueInvalidListResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocOverdueInvalidList(inValue);
            return retVal.GetAccDocOverdueInvalidListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocOverdueInvalidListResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocOverdueInvalidListAsync(ServiceReference1.getAccDocOverdueInvalidListRequest request) {
            return base.Channel.getAccDocOverdueInvalidListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocOverdueInvalidListResponse> getAccDocOverdueInvalidListAsync(GetAccDocsRequest GetAccDocOverdueInvalidListRequest) {
            ServiceReference1.getAccDocOverdueInvalidListRequest inValue = new ServiceReference1.getAccDocOverdueInvalidListRequest();
            inValue.GetAccDocOverdueInvalidListRequest = GetAccDocOverdueInvalidListRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocOverdueInvalidListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocOverdueInvalidListCountResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocOverdueInvalidListCount(ServiceReference1.getAccDocOverdueInvalidListCountRequest request) {
            return base.Channel.getAccDocOverdueInvalidListCount(request);
        }
        
        public GetAccDocListCountResponse getAccDocOverdueInvalidListCount(GetAccDocsRequest GetAccDocOverdueInvalidListCountRequest) {
            ServiceReference1.getAccDocOverdueInvalidListCountRequest inValue = new ServiceReference1.getAccDocOverdueInvalidListCountRequest();
            inValue.GetAccDocOverdueInvalidListCountRequest = GetAccDocOverdueInvalidListCountRequest;
            ServiceReference1.getAccDocOverdueInvalidListCountResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocOverdueInvalidListCount(inValue);
            return retVal.GetAccDocOverdueInvalidListCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocOverdueInvalidListCountResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocOverdueInvalidListCountAsync(ServiceReference1.getAccDocOverdueInvalidListCountRequest request) {
            return base.Channel.getAccDocOverdueInvalidListCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocOverdueInvalidListCountResponse> getAccDocOverdueInvalidListCountAsync(GetAccDocsRequest GetAccDocOverdueInvalidListCountRequest) {
            ServiceReference1.getAccDocOverdueInvalidListCountRequest inValue = new ServiceReference1.getAccDocOverdueInvalidListCountRequest();
            inValue.GetAccDocOverdueInvalidListCountRequest = GetAccDocOverdueInvalidListCountRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocOverdueInvalidListCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocReceivedListResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocReceivedList(ServiceReference1.getAccDocReceivedListRequest request) {
            return base.Channel.getAccDocReceivedList(request);
        }
        
        public GetAccDocsResponse getAccDocReceivedList(GetAccDocsRequest GetAccDocReceivedListRequest) {
            ServiceReference1.getAccDocReceivedListRequest inValue = new ServiceReference1.getAccDocReceivedListRequest();
            inValue.GetAccDocReceivedListRequest = GetAccDocReceivedListRequest;
            ServiceReference1.getAccDocReceivedListResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocReceivedList(inValue);
            return retVal.GetAccDocReceivedListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocReceivedListResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocReceivedListAsync(ServiceReference1.getAccDocReceivedListRequest request) {
            return base.Channel.getAccDocReceivedListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocReceivedListResponse> getAccDocReceivedListAsync(GetAccDocsRequest GetAccDocReceivedListRequest) {
            ServiceReference1.getAccDocReceivedListRequest inValue = new ServiceReference1.getAccDocReceivedListRequest();
            inValue.GetAccDocReceivedListRequest = GetAccDocReceivedListRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocReceivedListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocReceivedListCountResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocReceivedListCount(ServiceReference1.getAccDocReceivedListCountRequest request) {
            return base.Channel.getAccDocReceivedListCount(request);
        }
        
        public GetAccDocListCountResponse getAccDocReceivedListCount(GetAccDocsRequest GetAccDocReceivedListCountRequest) {
            ServiceReference1.getAccDocReceivedListCountRequest inValue = new ServiceReference1.getAccDocReceivedListCountRequest();
            inValue.GetAccDocReceivedListCountRequest = GetAccDocReceivedListCountRequest;
            ServiceReference1.getAccDocReceivedListCountResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocReceivedListCount(inValue);
            return retVal.GetAccDocReceivedListCountResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocReceivedListCountResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocReceivedListCountAsync(ServiceReference1.getAccDocReceivedListCountRequest request) {
            return base.Channel.getAccDocReceivedListCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocReceivedListCountResponse> getAccDocReceivedListCountAsync(GetAccDocsRequest GetAccDocReceivedListCountRequest) {
            ServiceReference1.getAccDocReceivedListCountRequest inValue = new ServiceReference1.getAccDocReceivedListCountRequest();
            inValue.GetAccDocReceivedListCountRequest = GetAccDocReceivedListCountRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocReceivedListCountAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getDocByInvoiceNumberResponse1 ServiceReference1.AccountingDocumentServicePortType.getDocByInvoiceNumber(ServiceReference1.getDocByInvoiceNumberRequest1 request) {
            return base.Channel.getDocByInvoiceNumber(request);
        }
        
        public GetDocByInvoiceNumberResponse getDocByInvoiceNumber(GetDocByInvoiceNumberRequest GetDocByInvoiceNumberRequest) {
            ServiceReference1.getDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getDocByInvoiceNumberRequest1();
            inValue.GetDocByInvoiceNumberRequest = GetDocByInvoiceNumberRequest;
            ServiceReference1.getDocByInvoiceNumberResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getDocByInvoiceNumber(inValue);
            return retVal.GetDocByInvoiceNumberResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getDocByInvoiceNumberResponse1> ServiceReference1.AccountingDocumentServicePortType.getDocByInvoiceNumberAsync(ServiceReference1.getDocByInvoiceNumberRequest1 request) {
            return base.Channel.getDocByInvoiceNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getDocByInvoiceNumberResponse1> getDocByInvoiceNumberAsync(GetDocByInvoiceNumberRequest GetDocByInvoiceNumberRequest) {
            ServiceReference1.getDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getDocByInvoiceNumberRequest1();
            inValue.GetDocByInvoiceNumberRequest = GetDocByInvoiceNumberRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getDocByInvoiceNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getParentDocByInvoiceNumberResponse1 ServiceReference1.AccountingDocumentServicePortType.getParentDocByInvoiceNumber(ServiceReference1.getParentDocByInvoiceNumberRequest1 request) {
            return base.Channel.getParentDocByInvoiceNumber(request);
        }
        
        public GetParentDocByInvoiceNumberResponse getParentDocByInvoiceNumber(GetParentDocByInvoiceNumberRequest GetParentDocByInvoiceNumberRequest) {
            ServiceReference1.getParentDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getParentDocByInvoiceNumberRequest1();
            inValue.GetParentDocByInvoiceNumberRequest = GetParentDocByInvoiceNumberRequest;
            ServiceReference1.getParentDocByInvoiceNumberResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getParentDocByInvoiceNumber(inValue);
            return retVal.GetParentDocByInvoiceNumberResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getParentDocByInvoiceNumberResponse1> ServiceReference1.AccountingDocumentServicePortType.getParentDocByInvoiceNumberAsync(ServiceReference1.getParentDocByInvoiceNumberRequest1 request) {
            return base.Channel.getParentDocByInvoiceNumberAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getParentDocByInvoiceNumberResponse1> getParentDocByInvoiceNumberAsync(GetParentDocByInvoiceNumberRequest GetParentDocByInvoiceNumberRequest) {
            ServiceReference1.getParentDocByInvoiceNumberRequest1 inValue = new ServiceReference1.getParentDocByInvoiceNumberRequest1();
            inValue.GetParentDocByInvoiceNumberRequest = GetParentDocByInvoiceNumberRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getParentDocByInvoiceNumberAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.signAccDocByBuyerResponse1 ServiceReference1.AccountingDocumentServicePortType.signAccDocByBuyer(ServiceReference1.signAccDocByBuyerRequest1 request) {
            return base.Channel.signAccDocByBuyer(request);
        }
        
        public SignAccDocByBuyerResponse signAccDocByBuyer(SignAccDocByBuyerRequest SignAccDocByBuyerRequest) {
            ServiceReference1.signAccDocByBuyerRequest1 inValue = new ServiceReference1.signAccDocByBuyerRequest1();
            inValue.SignAccDocByBuyerRequest = SignAccDocByBuyerRequest;
            ServiceReference1.signAccDocByBuyerResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).signAccDocByBuyer(inValue);
            return retVal.SignAccDocByBuyerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.signAccDocByBuyerResponse1> ServiceReference1.AccountingDocumentServicePortType.signAccDocByBuyerAsync(ServiceReference1.signAccDocByBuyerRequest1 request) {
            return base.Channel.signAccDocByBuyerAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.signAccDocByBuyerResponse1> signAccDocByBuyerAsync(SignAccDocByBuyerRequest SignAccDocByBuyerRequest) {
            ServiceReference1.signAccDocByBuyerRequest1 inValue = new ServiceReference1.signAccDocByBuyerRequest1();
            inValue.SignAccDocByBuyerRequest = SignAccDocByBuyerRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).signAccDocByBuyerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocReceiptResponse1 ServiceReference1.AccountingDocumentServicePortType.getAccDocReceipt(ServiceReference1.getAccDocReceiptRequest1 request) {
            return base.Channel.getAccDocReceipt(request);
        }
        
        public GetAccDocReceiptResponse getAccDocReceipt(GetAccDocReceiptRequest GetAccDocReceiptRequest) {
            ServiceReference1.getAccDocReceiptRequest1 inValue = new ServiceReference1.getAccDocReceiptRequest1();
            inValue.GetAccDocReceiptRequest = GetAccDocReceiptRequest;
            ServiceReference1.getAccDocReceiptResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocReceipt(inValue);
            return retVal.GetAccDocReceiptResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocReceiptResponse1> ServiceReference1.AccountingDocumentServicePortType.getAccDocReceiptAsync(ServiceReference1.getAccDocReceiptRequest1 request) {
            return base.Channel.getAccDocReceiptAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocReceiptResponse1> getAccDocReceiptAsync(GetAccDocReceiptRequest GetAccDocReceiptRequest) {
            ServiceReference1.getAccDocReceiptRequest1 inValue = new ServiceReference1.getAccDocReceiptRequest1();
            inValue.GetAccDocReceiptRequest = GetAccDocReceiptRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocReceiptAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocInvalidationRequestResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocInvalidationRequest(ServiceReference1.getAccDocInvalidationRequestRequest request) {
            return base.Channel.getAccDocInvalidationRequest(request);
        }
        
        public GetInvalidationRequestResponse getAccDocInvalidationRequest(GetInvalidationRequestRequest GetInvalidationRequestRequest) {
            ServiceReference1.getAccDocInvalidationRequestRequest inValue = new ServiceReference1.getAccDocInvalidationRequestRequest();
            inValue.GetInvalidationRequestRequest = GetInvalidationRequestRequest;
            ServiceReference1.getAccDocInvalidationRequestResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocInvalidationRequest(inValue);
            return retVal.GetInvalidationRequestResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidationRequestResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocInvalidationRequestAsync(ServiceReference1.getAccDocInvalidationRequestRequest request) {
            return base.Channel.getAccDocInvalidationRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocInvalidationRequestResponse> getAccDocInvalidationRequestAsync(GetInvalidationRequestRequest GetInvalidationRequestRequest) {
            ServiceReference1.getAccDocInvalidationRequestRequest inValue = new ServiceReference1.getAccDocInvalidationRequestRequest();
            inValue.GetInvalidationRequestRequest = GetInvalidationRequestRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocInvalidationRequestAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getAccDocSignatureRevokationRequestResponse ServiceReference1.AccountingDocumentServicePortType.getAccDocSignatureRevokationRequest(ServiceReference1.getAccDocSignatureRevokationRequestRequest request) {
            return base.Channel.getAccDocSignatureRevokationRequest(request);
        }
        
        public GetSignatureRevokationRequestResponse getAccDocSignatureRevokationRequest(GetSignatureRevokationRequestRequest GetSignatureRevokationRequestRequest) {
            ServiceReference1.getAccDocSignatureRevokationRequestRequest inValue = new ServiceReference1.getAccDocSignatureRevokationRequestRequest();
            inValue.GetSignatureRevokationRequestRequest = GetSignatureRevokationRequestRequest;
            ServiceReference1.getAccDocSignatureRevokationRequestResponse retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocSignatureRevokationRequest(inValue);
            return retVal.GetSignatureRevokationRequestResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getAccDocSignatureRevokationRequestResponse> ServiceReference1.AccountingDocumentServicePortType.getAccDocSignatureRevokationRequestAsync(ServiceReference1.getAccDocSignatureRevokationRequestRequest request) {
            return base.Channel.getAccDocSignatureRevokationRequestAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getAccDocSignatureRevokationRequestResponse> getAccDocSignatureRevokationRequestAsync(GetSignatureRevokationRequestRequest GetSignatureRevokationRequestRequest) {
            ServiceReference1.getAccDocSignatureRevokationRequestRequest inValue = new ServiceReference1.getAccDocSignatureRevokationRequestRequest();
            inValue.GetSignatureRevokationRequestRequest = GetSignatureRevokationRequestRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).getAccDocSignatureRevokationRequestAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existWaitingInvalidationApprovementAccDocsResponse1 ServiceReference1.AccountingDocumentServicePortType.existWaitingInvalidationApprovementAccDocs(ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1 request) {
            return base.Channel.existWaitingInvalidationApprovementAccDocs(request);
        }
        
        public ExistWaitingInvalidationApprovementAccDocsResponse existWaitingInvalidationApprovementAccDocs(ExistWaitingInvalidationApprovementAccDocsRequest ExistWaitingInvalidationApprovementAccDocsRequest) {
            ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1 inValue = new ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1();
            inValue.ExistWaitingInvalidationApprovementAccDocsRequest = ExistWaitingInvalidationApprovementAccDocsRequest;
            ServiceReference1.existWaitingInvalidationApprovementAccDocsResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).existWaitingInvalidationApprovementAccDocs(inValue);
            return retVal.ExistWaitingInvalidationApprovementAccDocsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existWaitingInvalidationApprovementAccDocsResponse1> ServiceReference1.AccountingDocumentServicePortType.existWaitingInvalidationApprovementAccDocsAsync(ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1 request) {
            return base.Channel.existWaitingInvalidationApprovementAccDocsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.existWaitingInvalidationApprovementAccDocsResponse1> existWaitingInvalidationApprovementAccDocsAsync(ExistWaitingInvalidationApprovementAccDocsRequest ExistWaitingInvalidationApprovementAccDocsRequest) {
            ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1 inValue = new ServiceReference1.existWaitingInvalidationApprovementAccDocsRequest1();
            inValue.ExistWaitingInvalidationApprovementAccDocsRequest = ExistWaitingInvalidationApprovementAccDocsRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).existWaitingInvalidationApprovementAccDocsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidationApprovedAccDocsResponse1 ServiceReference1.AccountingDocumentServicePortType.existInvalidationApprovedAccDocs(ServiceReference1.existInvalidationApprovedAccDocsRequest1 request) {
            return base.Channel.existInvalidationApprovedAccDocs(request);
        }
        
        public ExistInvalidationApprovedAccDocsResponse existInvalidationApprovedAccDocs(ExistInvalidationApprovedAccDocsRequest ExistInvalidationApprovedAccDocsRequest) {
            ServiceReference1.existInvalidationApprovedAccDocsRequest1 inValue = new ServiceReference1.existInvalidationApprovedAccDocsRequest1();
            inValue.ExistInvalidationApprovedAccDocsRequest = ExistInvalidationApprovedAccDocsRequest;
            ServiceReference1.existInvalidationApprovedAccDocsResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidationApprovedAccDocs(inValue);
            return retVal.ExistInvalidationApprovedAccDocsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedAccDocsResponse1> ServiceReference1.AccountingDocumentServicePortType.existInvalidationApprovedAccDocsAsync(ServiceReference1.existInvalidationApprovedAccDocsRequest1 request) {
            return base.Channel.existInvalidationApprovedAccDocsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedAccDocsResponse1> existInvalidationApprovedAccDocsAsync(ExistInvalidationApprovedAccDocsRequest ExistInvalidationApprovedAccDocsRequest) {
            ServiceReference1.existInvalidationApprovedAccDocsRequest1 inValue = new ServiceReference1.existInvalidationApprovedAccDocsRequest1();
            inValue.ExistInvalidationApprovedAccDocsRequest = ExistInvalidationApprovedAccDocsRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidationApprovedAccDocsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidationApprovedAccDocsForBuyerResponse1 ServiceReference1.AccountingDocumentServicePortType.existInvalidationApprovedAccDocsForBuyer(ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1 request) {
            return base.Channel.existInvalidationApprovedAccDocsForBuyer(request);
        }
        
        public ExistInvalidationApprovedAccDocsForBuyerResponse existInvalidationApprovedAccDocsForBuyer(ExistInvalidationApprovedAccDocsForBuyerRequest ExistInvalidationApprovedAccDocsForBuyerRequest) {
            ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1 inValue = new ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1();
            inValue.ExistInvalidationApprovedAccDocsForBuyerRequest = ExistInvalidationApprovedAccDocsForBuyerRequest;
            ServiceReference1.existInvalidationApprovedAccDocsForBuyerResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidationApprovedAccDocsForBuyer(inValue);
            return retVal.ExistInvalidationApprovedAccDocsForBuyerResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedAccDocsForBuyerResponse1> ServiceReference1.AccountingDocumentServicePortType.existInvalidationApprovedAccDocsForBuyerAsync(ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1 request) {
            return base.Channel.existInvalidationApprovedAccDocsForBuyerAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.existInvalidationApprovedAccDocsForBuyerResponse1> existInvalidationApprovedAccDocsForBuyerAsync(ExistInvalidationApprovedAccDocsForBuyerRequest ExistInvalidationApprovedAccDocsForBuyerRequest) {
            ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1 inValue = new ServiceReference1.existInvalidationApprovedAccDocsForBuyerRequest1();
            inValue.ExistInvalidationApprovedAccDocsForBuyerRequest = ExistInvalidationApprovedAccDocsForBuyerRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidationApprovedAccDocsForBuyerAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidationCanceledAccDocsResponse1 ServiceReference1.AccountingDocumentServicePortType.existInvalidationCanceledAccDocs(ServiceReference1.existInvalidationCanceledAccDocsRequest1 request) {
            return base.Channel.existInvalidationCanceledAccDocs(request);
        }
        
        public ExistInvalidationCanceledAccDocsResponse existInvalidationCanceledAccDocs(ExistInvalidationCanceledAccDocsRequest ExistInvalidationCanceledAccDocsRequest) {
            ServiceReference1.existInvalidationCanceledAccDocsRequest1 inValue = new ServiceReference1.existInvalidationCanceledAccDocsRequest1();
            inValue.ExistInvalidationCanceledAccDocsRequest = ExistInvalidationCanceledAccDocsRequest;
            ServiceReference1.existInvalidationCanceledAccDocsResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidationCanceledAccDocs(inValue);
            return retVal.ExistInvalidationCanceledAccDocsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidationCanceledAccDocsResponse1> ServiceReference1.AccountingDocumentServicePortType.existInvalidationCanceledAccDocsAsync(ServiceReference1.existInvalidationCanceledAccDocsRequest1 request) {
            return base.Channel.existInvalidationCanceledAccDocsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.existInvalidationCanceledAccDocsResponse1> existInvalidationCanceledAccDocsAsync(ExistInvalidationCanceledAccDocsRequest ExistInvalidationCanceledAccDocsRequest) {
            ServiceReference1.existInvalidationCanceledAccDocsRequest1 inValue = new ServiceReference1.existInvalidationCanceledAccDocsRequest1();
            inValue.ExistInvalidationCanceledAccDocsRequest = ExistInvalidationCanceledAccDocsRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidationCanceledAccDocsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existDeletedAccDocsResponse1 ServiceReference1.AccountingDocumentServicePortType.existDeletedAccDocs(ServiceReference1.existDeletedAccDocsRequest1 request) {
            return base.Channel.existDeletedAccDocs(request);
        }
        
        public ExistDeletedAccDocsResponse existDeletedAccDocs(ExistDeletedAccDocsRequest ExistDeletedAccDocsRequest) {
            ServiceReference1.existDeletedAccDocsRequest1 inValue = new ServiceReference1.existDeletedAccDocsRequest1();
            inValue.ExistDeletedAccDocsRequest = ExistDeletedAccDocsRequest;
            ServiceReference1.existDeletedAccDocsResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).existDeletedAccDocs(inValue);
            return retVal.ExistDeletedAccDocsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existDeletedAccDocsResponse1> ServiceReference1.AccountingDocumentServicePortType.existDeletedAccDocsAsync(ServiceReference1.existDeletedAccDocsRequest1 request) {
            return base.Channel.existDeletedAccDocsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.existDeletedAccDocsResponse1> existDeletedAccDocsAsync(ExistDeletedAccDocsRequest ExistDeletedAccDocsRequest) {
            ServiceReference1.existDeletedAccDocsRequest1 inValue = new ServiceReference1.existDeletedAccDocsRequest1();
            inValue.ExistDeletedAccDocsRequest = ExistDeletedAccDocsRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).existDeletedAccDocsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existOnBehalfOfSupplierAccDocsResponse1 ServiceReference1.AccountingDocumentServicePortType.existOnBehalfOfSupplierAccDocs(ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1 request) {
            return base.Channel.existOnBehalfOfSupplierAccDocs(request);
        }
        
        public ExistOnBehalfOfSupplierAccDocsResponse existOnBehalfOfSupplierAccDocs(ExistOnBehalfOfSupplierAccDocsRequest ExistOnBehalfOfSupplierAccDocsRequest) {
            ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1 inValue = new ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1();
            inValue.ExistOnBehalfOfSupplierAccDocsRequest = ExistOnBehalfOfSupplierAccDocsRequest;
            ServiceReference1.existOnBehalfOfSupplierAccDocsResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).existOnBehalfOfSupplierAccDocs(inValue);
            return retVal.ExistOnBehalfOfSupplierAccDocsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existOnBehalfOfSupplierAccDocsResponse1> ServiceReference1.AccountingDocumentServicePortType.existOnBehalfOfSupplierAccDocsAsync(ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1 request) {
            return base.Channel.existOnBehalfOfSupplierAccDocsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.existOnBehalfOfSupplierAccDocsResponse1> existOnBehalfOfSupplierAccDocsAsync(ExistOnBehalfOfSupplierAccDocsRequest ExistOnBehalfOfSupplierAccDocsRequest) {
            ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1 inValue = new ServiceReference1.existOnBehalfOfSupplierAccDocsRequest1();
            inValue.ExistOnBehalfOfSupplierAccDocsRequest = ExistOnBehalfOfSupplierAccDocsRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).existOnBehalfOfSupplierAccDocsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsResponse1 ServiceReference1.AccountingDocumentServicePortType.existInvalidatedOnBehalfOfSupplierAccDocs(ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1 request) {
            return base.Channel.existInvalidatedOnBehalfOfSupplierAccDocs(request);
        }
        
        public ExistInvalidatedOnBehalfOfSupplierAccDocsResponse existInvalidatedOnBehalfOfSupplierAccDocs(ExistInvalidatedOnBehalfOfSupplierAccDocsRequest ExistInvalidatedOnBehalfOfSupplierAccDocsRequest) {
            ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1 inValue = new ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1();
            inValue.ExistInvalidatedOnBehalfOfSupplierAccDocsRequest = ExistInvalidatedOnBehalfOfSupplierAccDocsRequest;
            ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsResponse1 retVal = ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidatedOnBehalfOfSupplierAccDocs(inValue);
            return retVal.ExistInvalidatedOnBehalfOfSupplierAccDocsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsResponse1> ServiceReference1.AccountingDocumentServicePortType.existInvalidatedOnBehalfOfSupplierAccDocsAsync(ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1 request) {
            return base.Channel.existInvalidatedOnBehalfOfSupplierAccDocsAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsResponse1> existInvalidatedOnBehalfOfSupplierAccDocsAsync(ExistInvalidatedOnBehalfOfSupplierAccDocsRequest ExistInvalidatedOnBehalfOfSupplierAccDocsRequest) {
            ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1 inValue = new ServiceReference1.existInvalidatedOnBehalfOfSupplierAccDocsRequest1();
            inValue.ExistInvalidatedOnBehalfOfSupplierAccDocsRequest = ExistInvalidatedOnBehalfOfSupplierAccDocsRequest;
            return ((ServiceReference1.AccountingDocumentServicePortType)(this)).existInvalidatedOnBehalfOfSupplierAccDocsAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.AccountingDocumentServicePort)) {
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
            if ((endpointConfiguration == EndpointConfiguration.AccountingDocumentServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ews.taxservice.am/taxsystem-fe-ws/taxpayer/accDocService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return AccountingDocumentServicePortTypeClient.GetBindingForEndpoint(EndpointConfiguration.AccountingDocumentServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return AccountingDocumentServicePortTypeClient.GetEndpointAddress(EndpointConfiguration.AccountingDocumentServicePort);
        }
        
        public enum EndpointConfiguration : int {
            
            AccountingDocumentServicePort = 0,
        }
    }
}
#pragma warning restore 1591
