namespace ServiceReference1 {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class getEbookDetailListCountResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", Order=0)]
        public GetEbookDetailListCountRequestResponse GetEbookDetailListCountRequestResponse;
        
        public getEbookDetailListCountResponse() {
        }
        
        public getEbookDetailListCountResponse(GetEbookDetailListCountRequestResponse GetEbookDetailListCountRequestResponse) {
            this.GetEbookDetailListCountRequestResponse = GetEbookDetailListCountRequestResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class EBookServicePortTypeClient : System.ServiceModel.ClientBase<EBookServicePortType>, EBookServicePortType {
        public enum EndpointConfiguration
        {
            EBookServicePort,
        }
        
        public EBookServicePortTypeClient() : 
                base(GetDefaultBinding(), GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EBookServicePortTypeClient.EndpointConfiguration.EBookServicePort.ToString();
        }
        
        public EBookServicePortTypeClient(EBookServicePortTypeClient.EndpointConfiguration endpointConfiguration) : 
                base(GetBindingForEndpoint(endpointConfiguration), GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EBookServicePortTypeClient(EBookServicePortTypeClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EBookServicePortTypeClient(EBookServicePortTypeClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EBookServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEbookListResponse1 EBookServicePortType.getEbookList(getEbookListRequest1 request) {
            return base.Channel.getEbookList(request);
        }

        public GetEBookListResponse getEbookList(GetEBookListRequest GetEBookListRequest) {
            getEbookListRequest1 inValue = new getEbookListRequest1();
            inValue.GetEBookListRequest = GetEBookListRequest;
            getEbookListResponse1 retVal = ((EBookServicePortType)(this)).getEbookList(inValue);
            return retVal.GetEBookListResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getEbookListResponse1> EBookServicePortType.getEbookListAsync(getEbookListRequest1 request) {
            return base.Channel.getEbookListAsync(request);
        }

        public System.Threading.Tasks.Task<getEbookListResponse1> getEbookListAsync(GetEBookListRequest GetEBookListRequest) {
            getEbookListRequest1 inValue = new getEbookListRequest1();
            inValue.GetEBookListRequest = GetEBookListRequest;
            return ((EBookServicePortType)(this)).getEbookListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEbookListCountResponse1 EBookServicePortType.getEbookListCount(getEbookListCountRequest1 request) {
            return base.Channel.getEbookListCount(request);
        }

        public GetEBookListCountResponse getEbookListCount(GetEBookListCountRequest GetEBookListCountRequest) {
            getEbookListCountRequest1 inValue = new getEbookListCountRequest1();
            inValue.GetEBookListCountRequest = GetEBookListCountRequest;
            getEbookListCountResponse1 retVal = ((EBookServicePortType)(this)).getEbookListCount(inValue);
            return retVal.GetEBookListCountResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getEbookListCountResponse1> EBookServicePortType.getEbookListCountAsync(getEbookListCountRequest1 request) {
            return base.Channel.getEbookListCountAsync(request);
        }

        public System.Threading.Tasks.Task<getEbookListCountResponse1> getEbookListCountAsync(GetEBookListCountRequest GetEBookListCountRequest) {
            getEbookListCountRequest1 inValue = new getEbookListCountRequest1();
            inValue.GetEBookListCountRequest = GetEBookListCountRequest;
            return ((EBookServicePortType)(this)).getEbookListCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEbookResponse1 EBookServicePortType.getEbook(getEbookRequest1 request) {
            return base.Channel.getEbook(request);
        }

        public GetEBookResponse getEbook(GetEBookRequest GetEBookRequest) {
            getEbookRequest1 inValue = new getEbookRequest1();
            inValue.GetEBookRequest = GetEBookRequest;
            getEbookResponse1 retVal = ((EBookServicePortType)(this)).getEbook(inValue);
            return retVal.GetEBookResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getEbookResponse1> EBookServicePortType.getEbookAsync(getEbookRequest1 request) {
            return base.Channel.getEbookAsync(request);
        }

        public System.Threading.Tasks.Task<getEbookResponse1> getEbookAsync(GetEBookRequest GetEBookRequest) {
            getEbookRequest1 inValue = new getEbookRequest1();
            inValue.GetEBookRequest = GetEBookRequest;
            return ((EBookServicePortType)(this)).getEbookAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        cancelEbookRowsResponse1 EBookServicePortType.cancelEbookRows(cancelEbookRowsRequest1 request) {
            return base.Channel.cancelEbookRows(request);
        }

        public CancelEbookRowsResponse cancelEbookRows(CancelEbookRowsRequest CancelEbookRowsRequest) {
            cancelEbookRowsRequest1 inValue = new cancelEbookRowsRequest1();
            inValue.CancelEbookRowsRequest = CancelEbookRowsRequest;
            cancelEbookRowsResponse1 retVal = ((EBookServicePortType)(this)).cancelEbookRows(inValue);
            return retVal.CancelEbookRowsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<cancelEbookRowsResponse1> EBookServicePortType.cancelEbookRowsAsync(cancelEbookRowsRequest1 request) {
            return base.Channel.cancelEbookRowsAsync(request);
        }

        public System.Threading.Tasks.Task<cancelEbookRowsResponse1> cancelEbookRowsAsync(CancelEbookRowsRequest CancelEbookRowsRequest) {
            cancelEbookRowsRequest1 inValue = new cancelEbookRowsRequest1();
            inValue.CancelEbookRowsRequest = CancelEbookRowsRequest;
            return ((EBookServicePortType)(this)).cancelEbookRowsAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        postEbookRowsResponse1 EBookServicePortType.postEbookRows(postEbookRowsRequest1 request) {
            return base.Channel.postEbookRows(request);
        }
        
        public PostEbookRowsResponse postEbookRows(PostEbookRowsRequest PostEbookRowsRequest) {
            postEbookRowsRequest1 inValue = new postEbookRowsRequest1();
            inValue.PostEbookRowsRequest = PostEbookRowsRequest;
            postEbookRowsResponse1 retVal = ((EBookServicePortType)(this)).postEbookRows(inValue);
            return retVal.PostEbookRowsResponse;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<postEbookRowsResponse1> EBookServicePortType.postEbookRowsAsync(postEbookRowsRequest1 request) {
            return base.Channel.postEbookRowsAsync(request);
        }
        
        public System.Threading.Tasks.Task<postEbookRowsResponse1> postEbookRowsAsync(PostEbookRowsRequest PostEbookRowsRequest) {
            postEbookRowsRequest1 inValue = new postEbookRowsRequest1();
            inValue.PostEbookRowsRequest = PostEbookRowsRequest;
            return ((EBookServicePortType)(this)).postEbookRowsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getEbookDetailListCountResponse EBookServicePortType.getEbookDetailListCount(getEbookDetailListCountRequest request) {
            return base.Channel.getEbookDetailListCount(request);
        }
        
        public GetEbookDetailListCountRequestResponse getEbookDetailListCount(GetEbookDetailListCountRequestRequest GetEbookDetailListCountRequestRequest) {
            getEbookDetailListCountRequest inValue = new getEbookDetailListCountRequest();
            inValue.GetEbookDetailListCountRequestRequest = GetEbookDetailListCountRequestRequest;
            getEbookDetailListCountResponse retVal = ((EBookServicePortType)(this)).getEbookDetailListCount(inValue);
            return retVal.GetEbookDetailListCountRequestResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<getEbookDetailListCountResponse> EBookServicePortType.getEbookDetailListCountAsync(getEbookDetailListCountRequest request) {
            return base.Channel.getEbookDetailListCountAsync(request);
        }
        
        public System.Threading.Tasks.Task<getEbookDetailListCountResponse> getEbookDetailListCountAsync(GetEbookDetailListCountRequestRequest GetEbookDetailListCountRequestRequest) {
            getEbookDetailListCountRequest inValue = new getEbookDetailListCountRequest();
            inValue.GetEbookDetailListCountRequestRequest = GetEbookDetailListCountRequestRequest;
            return ((EBookServicePortType)(this)).getEbookDetailListCountAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EBookServicePortTypeClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EBookServicePortTypeClient.EndpointConfiguration.EBookServicePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EBookServicePortTypeClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EBookServicePortTypeClient.EndpointConfiguration.EBookServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ews.taxservice.am/taxsystem-fe-ws/taxpayer/eBookService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }

        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return GetBindingForEndpoint(EBookServicePortTypeClient.EndpointConfiguration.EBookServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return GetEndpointAddress(EBookServicePortTypeClient.EndpointConfiguration.EBookServicePort);
        }
    }
}
