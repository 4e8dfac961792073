#pragma warning disable 1591

namespace ServiceReference1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.EBookServicePortType")]
    internal interface EBookServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbookList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getEbookListResponse1 getEbookList(getEbookListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbookList", ReplyAction="*")]
        System.Threading.Tasks.Task<getEbookListResponse1> getEbookListAsync(getEbookListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbookListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getEbookListCountResponse1 getEbookListCount(getEbookListCountRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbookListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<getEbookListCountResponse1> getEbookListCountAsync(getEbookListCountRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbook", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getEbookResponse1 getEbook(getEbookRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbook", ReplyAction="*")]
        System.Threading.Tasks.Task<getEbookResponse1> getEbookAsync(getEbookRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="cancelEbookRows", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        cancelEbookRowsResponse1 cancelEbookRows(cancelEbookRowsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="cancelEbookRows", ReplyAction="*")]
        System.Threading.Tasks.Task<cancelEbookRowsResponse1> cancelEbookRowsAsync(cancelEbookRowsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="postEbookRows", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        postEbookRowsResponse1 postEbookRows(postEbookRowsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="postEbookRows", ReplyAction="*")]
        System.Threading.Tasks.Task<postEbookRowsResponse1> postEbookRowsAsync(postEbookRowsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbookDetailListCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getEbookDetailListCountResponse getEbookDetailListCount(getEbookDetailListCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getEbookDetailListCount", ReplyAction="*")]
        System.Threading.Tasks.Task<getEbookDetailListCountResponse> getEbookDetailListCountAsync(getEbookDetailListCountRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.EBookUtilsServicePortType")]
    internal interface EBookUtilsServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="getTpBookList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getTpBookListResponse1 getTpBookList(getTpBookListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getTpBookList", ReplyAction="*")]
        System.Threading.Tasks.Task<getTpBookListResponse1> getTpBookListAsync(getTpBookListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getObjectByOin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getObjectByOinResponse1 getObjectByOin(getObjectByOinRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getObjectByOin", ReplyAction="*")]
        System.Threading.Tasks.Task<getObjectByOinResponse1> getObjectByOinAsync(getObjectByOinRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getObjectList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getObjectListResponse1 getObjectList(getObjectListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getObjectList", ReplyAction="*")]
        System.Threading.Tasks.Task<getObjectListResponse1> getObjectListAsync(getObjectListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getActiveObjectList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getActiveObjectListResponse1 getActiveObjectList(getActiveObjectListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getActiveObjectList", ReplyAction="*")]
        System.Threading.Tasks.Task<getActiveObjectListResponse1> getActiveObjectListAsync(getActiveObjectListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getMarzList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getMarzListResponse1 getMarzList(getMarzListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getMarzList", ReplyAction="*")]
        System.Threading.Tasks.Task<getMarzListResponse1> getMarzListAsync(getMarzListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getRegionListByMarz", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getRegionListByMarzResponse1 getRegionListByMarz(getRegionListByMarzRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getRegionListByMarz", ReplyAction="*")]
        System.Threading.Tasks.Task<getRegionListByMarzResponse1> getRegionListByMarzAsync(getRegionListByMarzRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getTownList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        getTownListResponse1 getTownList(getTownListRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="getTownList", ReplyAction="*")]
        System.Threading.Tasks.Task<getTownListResponse1> getTownListAsync(getTownListRequest1 request);
    }
}

#pragma warning restore 1591
