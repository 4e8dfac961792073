#pragma warning disable 1591

namespace ServiceReference1 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEBookListRequest : GenericAuthenticatedRequest {
        
        private EbookFilter ebookFilterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EbookFilter EbookFilter {
            get {
                return this.ebookFilterField;
            }
            set {
                this.ebookFilterField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEBookListResponse : GenericResponse {
        
        private TpBookType[] tpBookListElementField;
        
        [System.Xml.Serialization.XmlElementAttribute("TpBookListElement", Order=0)]
        public TpBookType[] TpBookListElement {
            get {
                return this.tpBookListElementField;
            }
            set {
                this.tpBookListElementField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEBookListCountRequest : GenericAuthenticatedRequest {
        
        private EbookFilter ebookFilterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public EbookFilter EbookFilter {
            get {
                return this.ebookFilterField;
            }
            set {
                this.ebookFilterField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEBookListCountResponse : GenericResponse {
        
        private long countField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEBookRequest : GenericAuthenticatedRequest {
        
        private string bookNumberField;
        
        private int startPositionField;
        
        private bool startPositionFieldSpecified;
        
        private int countField;
        
        private bool countFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BookNumber {
            get {
                return this.bookNumberField;
            }
            set {
                this.bookNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int StartPosition {
            get {
                return this.startPositionField;
            }
            set {
                this.startPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartPositionSpecified {
            get {
                return this.startPositionFieldSpecified;
            }
            set {
                this.startPositionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountSpecified {
            get {
                return this.countFieldSpecified;
            }
            set {
                this.countFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEBookResponse : GenericResponse {
        
        private TpBookType tpBookField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TpBookType TpBook {
            get {
                return this.tpBookField;
            }
            set {
                this.tpBookField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class CancelEbookRowsRequest : GenericAuthenticatedRequest {
        
        private string bookNumberField;
        
        private int[] rowNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BookNumber {
            get {
                return this.bookNumberField;
            }
            set {
                this.bookNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RowNumber", Order=1)]
        public int[] RowNumber {
            get {
                return this.rowNumberField;
            }
            set {
                this.rowNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class PostEbookRowsRequest : GenericAuthenticatedRequest {
        
        private string bookNumberField;
        
        private TpBookDetails[] bookDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BookNumber {
            get {
                return this.bookNumberField;
            }
            set {
                this.bookNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BookDetails", Order=1)]
        public TpBookDetails[] BookDetails {
            get {
                return this.bookDetailsField;
            }
            set {
                this.bookDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class PostEbookRowsResponse : GenericResponse {
        
        private string[] errorsListField;
        
        private int[] successIndexesListField;
        
        [System.Xml.Serialization.XmlElementAttribute("ErrorsList", Order=0)]
        public string[] ErrorsList {
            get {
                return this.errorsListField;
            }
            set {
                this.errorsListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SuccessIndexesList", Order=1)]
        public int[] SuccessIndexesList {
            get {
                return this.successIndexesListField;
            }
            set {
                this.successIndexesListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEbookDetailListCountRequestRequest : GenericAuthenticatedRequest {
        
        private string bookNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BookNumber {
            get {
                return this.bookNumberField;
            }
            set {
                this.bookNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class GetEbookDetailListCountRequestResponse : GenericResponse {
        
        private long countField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
}

namespace ServiceReference1 {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    internal class EBookUtilsServicePortTypeClient : System.ServiceModel.ClientBase<ServiceReference1.EBookUtilsServicePortType>, ServiceReference1.EBookUtilsServicePortType {
        
        public EBookUtilsServicePortTypeClient() : 
                base(EBookUtilsServicePortTypeClient.GetDefaultBinding(), EBookUtilsServicePortTypeClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EBookUtilsServicePortTypeClient.EndpointConfiguration.EBookUtilsServicePort.ToString();
        }
        
        public EBookUtilsServicePortTypeClient(EBookUtilsServicePortTypeClient.EndpointConfiguration endpointConfiguration) : 
                base(EBookUtilsServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), EBookUtilsServicePortTypeClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EBookUtilsServicePortTypeClient(EBookUtilsServicePortTypeClient.EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(EBookUtilsServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EBookUtilsServicePortTypeClient(EBookUtilsServicePortTypeClient.EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(EBookUtilsServicePortTypeClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public EBookUtilsServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getTpBookListResponse1 ServiceReference1.EBookUtilsServicePortType.getTpBookList(ServiceReference1.getTpBookListRequest1 request) {
            return base.Channel.getTpBookList(request);
        }
        
        public ServiceReference1.GetTpBookListResponse getTpBookList(ServiceReference1.GetTpBookListRequest GetTpBookListRequest) {
            ServiceReference1.getTpBookListRequest1 inValue = new ServiceReference1.getTpBookListRequest1();
            inValue.GetTpBookListRequest = GetTpBookListRequest;
            ServiceReference1.getTpBookListResponse1 retVal = ((ServiceReference1.EBookUtilsServicePortType)(this)).getTpBookList(inValue);
            return retVal.GetTpBookListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getTpBookListResponse1> ServiceReference1.EBookUtilsServicePortType.getTpBookListAsync(ServiceReference1.getTpBookListRequest1 request) {
            return base.Channel.getTpBookListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getTpBookListResponse1> getTpBookListAsync(ServiceReference1.GetTpBookListRequest GetTpBookListRequest) {
            ServiceReference1.getTpBookListRequest1 inValue = new ServiceReference1.getTpBookListRequest1();
            inValue.GetTpBookListRequest = GetTpBookListRequest;
            return ((ServiceReference1.EBookUtilsServicePortType)(this)).getTpBookListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getObjectByOinResponse1 ServiceReference1.EBookUtilsServicePortType.getObjectByOin(ServiceReference1.getObjectByOinRequest1 request) {
            return base.Channel.getObjectByOin(request);
        }
        
        public ServiceReference1.GetObjectByOinResponse getObjectByOin(ServiceReference1.GetObjectByOinRequest GetObjectByOinRequest) {
            ServiceReference1.getObjectByOinRequest1 inValue = new ServiceReference1.getObjectByOinRequest1();
            inValue.GetObjectByOinRequest = GetObjectByOinRequest;
            ServiceReference1.getObjectByOinResponse1 retVal = ((ServiceReference1.EBookUtilsServicePortType)(this)).getObjectByOin(inValue);
            return retVal.GetObjectByOinResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getObjectByOinResponse1> ServiceReference1.EBookUtilsServicePortType.getObjectByOinAsync(ServiceReference1.getObjectByOinRequest1 request) {
            return base.Channel.getObjectByOinAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getObjectByOinResponse1> getObjectByOinAsync(ServiceReference1.GetObjectByOinRequest GetObjectByOinRequest) {
            ServiceReference1.getObjectByOinRequest1 inValue = new ServiceReference1.getObjectByOinRequest1();
            inValue.GetObjectByOinRequest = GetObjectByOinRequest;
            return ((ServiceReference1.EBookUtilsServicePortType)(this)).getObjectByOinAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getObjectListResponse1 ServiceReference1.EBookUtilsServicePortType.getObjectList(ServiceReference1.getObjectListRequest1 request) {
            return base.Channel.getObjectList(request);
        }
        
        public ServiceReference1.GetObjectListResponse getObjectList(ServiceReference1.GetObjectListRequest GetObjectListRequest) {
            ServiceReference1.getObjectListRequest1 inValue = new ServiceReference1.getObjectListRequest1();
            inValue.GetObjectListRequest = GetObjectListRequest;
            ServiceReference1.getObjectListResponse1 retVal = ((ServiceReference1.EBookUtilsServicePortType)(this)).getObjectList(inValue);
            return retVal.GetObjectListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getObjectListResponse1> ServiceReference1.EBookUtilsServicePortType.getObjectListAsync(ServiceReference1.getObjectListRequest1 request) {
            return base.Channel.getObjectListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getObjectListResponse1> getObjectListAsync(ServiceReference1.GetObjectListRequest GetObjectListRequest) {
            ServiceReference1.getObjectListRequest1 inValue = new ServiceReference1.getObjectListRequest1();
            inValue.GetObjectListRequest = GetObjectListRequest;
            return ((ServiceReference1.EBookUtilsServicePortType)(this)).getObjectListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getActiveObjectListResponse1 ServiceReference1.EBookUtilsServicePortType.getActiveObjectList(ServiceReference1.getActiveObjectListRequest1 request) {
            return base.Channel.getActiveObjectList(request);
        }
        
        public ServiceReference1.GetActiveObjectListResponse getActiveObjectList(ServiceReference1.GetActiveObjectListRequest GetActiveObjectListRequest) {
            ServiceReference1.getActiveObjectListRequest1 inValue = new ServiceReference1.getActiveObjectListRequest1();
            inValue.GetActiveObjectListRequest = GetActiveObjectListRequest;
            ServiceReference1.getActiveObjectListResponse1 retVal = ((ServiceReference1.EBookUtilsServicePortType)(this)).getActiveObjectList(inValue);
            return retVal.GetActiveObjectListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getActiveObjectListResponse1> ServiceReference1.EBookUtilsServicePortType.getActiveObjectListAsync(ServiceReference1.getActiveObjectListRequest1 request) {
            return base.Channel.getActiveObjectListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getActiveObjectListResponse1> getActiveObjectListAsync(ServiceReference1.GetActiveObjectListRequest GetActiveObjectListRequest) {
            ServiceReference1.getActiveObjectListRequest1 inValue = new ServiceReference1.getActiveObjectListRequest1();
            inValue.GetActiveObjectListRequest = GetActiveObjectListRequest;
            return ((ServiceReference1.EBookUtilsServicePortType)(this)).getActiveObjectListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getMarzListResponse1 ServiceReference1.EBookUtilsServicePortType.getMarzList(ServiceReference1.getMarzListRequest1 request) {
            return base.Channel.getMarzList(request);
        }
        
        public ServiceReference1.GetMarzListResponse getMarzList(ServiceReference1.GetMarzListRequest GetMarzListRequest) {
            ServiceReference1.getMarzListRequest1 inValue = new ServiceReference1.getMarzListRequest1();
            inValue.GetMarzListRequest = GetMarzListRequest;
            ServiceReference1.getMarzListResponse1 retVal = ((ServiceReference1.EBookUtilsServicePortType)(this)).getMarzList(inValue);
            return retVal.GetMarzListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getMarzListResponse1> ServiceReference1.EBookUtilsServicePortType.getMarzListAsync(ServiceReference1.getMarzListRequest1 request) {
            return base.Channel.getMarzListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getMarzListResponse1> getMarzListAsync(ServiceReference1.GetMarzListRequest GetMarzListRequest) {
            ServiceReference1.getMarzListRequest1 inValue = new ServiceReference1.getMarzListRequest1();
            inValue.GetMarzListRequest = GetMarzListRequest;
            return ((ServiceReference1.EBookUtilsServicePortType)(this)).getMarzListAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getRegionListByMarzResponse1 ServiceReference1.EBookUtilsServicePortType.getRegionListByMarz(ServiceReference1.getRegionListByMarzRequest1 request) {
            return base.Channel.getRegionListByMarz(request);
        }
        
        public ServiceReference1.GetRegionListByMarzResponse getRegionListByMarz(ServiceReference1.GetRegionListByMarzRequest GetRegionListByMarzRequest) {
            ServiceReference1.getRegionListByMarzRequest1 inValue = new ServiceReference1.getRegionListByMarzRequest1();
            inValue.GetRegionListByMarzRequest = GetRegionListByMarzRequest;
            ServiceReference1.getRegionListByMarzResponse1 retVal = ((ServiceReference1.EBookUtilsServicePortType)(this)).getRegionListByMarz(inValue);
            return retVal.GetRegionListByMarzResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getRegionListByMarzResponse1> ServiceReference1.EBookUtilsServicePortType.getRegionListByMarzAsync(ServiceReference1.getRegionListByMarzRequest1 request) {
            return base.Channel.getRegionListByMarzAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getRegionListByMarzResponse1> getRegionListByMarzAsync(ServiceReference1.GetRegionListByMarzRequest GetRegionListByMarzRequest) {
            ServiceReference1.getRegionListByMarzRequest1 inValue = new ServiceReference1.getRegionListByMarzRequest1();
            inValue.GetRegionListByMarzRequest = GetRegionListByMarzRequest;
            return ((ServiceReference1.EBookUtilsServicePortType)(this)).getRegionListByMarzAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceReference1.getTownListResponse1 ServiceReference1.EBookUtilsServicePortType.getTownList(ServiceReference1.getTownListRequest1 request) {
            return base.Channel.getTownList(request);
        }
        
        public ServiceReference1.GetTownListResponse getTownList(ServiceReference1.GetTownListRequest GetTownListRequest) {
            ServiceReference1.getTownListRequest1 inValue = new ServiceReference1.getTownListRequest1();
            inValue.GetTownListRequest = GetTownListRequest;
            ServiceReference1.getTownListResponse1 retVal = ((ServiceReference1.EBookUtilsServicePortType)(this)).getTownList(inValue);
            return retVal.GetTownListResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ServiceReference1.getTownListResponse1> ServiceReference1.EBookUtilsServicePortType.getTownListAsync(ServiceReference1.getTownListRequest1 request) {
            return base.Channel.getTownListAsync(request);
        }
        
        public System.Threading.Tasks.Task<ServiceReference1.getTownListResponse1> getTownListAsync(ServiceReference1.GetTownListRequest GetTownListRequest) {
            ServiceReference1.getTownListRequest1 inValue = new ServiceReference1.getTownListRequest1();
            inValue.GetTownListRequest = GetTownListRequest;
            return ((ServiceReference1.EBookUtilsServicePortType)(this)).getTownListAsync(inValue);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EBookUtilsServicePortTypeClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EBookUtilsServicePortTypeClient.EndpointConfiguration.EBookUtilsServicePort)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = 2147483647;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EBookUtilsServicePortTypeClient.EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EBookUtilsServicePortTypeClient.EndpointConfiguration.EBookUtilsServicePort)) {
                return new System.ServiceModel.EndpointAddress("http://ews.taxservice.am/taxsystem-fe-ws/taxpayer/eBookUtilsService");
            }
            throw new System.InvalidOperationException(string.Format("Could not find endpoint with name \'{0}\'.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return EBookUtilsServicePortTypeClient.GetBindingForEndpoint(EBookUtilsServicePortTypeClient.EndpointConfiguration.EBookUtilsServicePort);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return EBookUtilsServicePortTypeClient.GetEndpointAddress(EBookUtilsServicePortTypeClient.EndpointConfiguration.EBookUtilsServicePort);
        }
        
        public enum EndpointConfiguration {
            
            EBookUtilsServicePort,
        }
    }
}
#pragma warning restore 1591
