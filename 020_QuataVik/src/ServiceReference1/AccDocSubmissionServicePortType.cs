namespace ServiceReference1
{
    using System.ServiceModel;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.AccDocSubmissionServicePortType")]
    internal interface AccDocSubmissionServicePortType
    {
        
        // CODEGEN: Generating message contract since the operation registerSignedAccDoc is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="registerSignedAccDoc", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        registerSignedAccDocResponse1 registerSignedAccDoc(registerSignedAccDocRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="registerSignedAccDoc", ReplyAction="*")]
        System.Threading.Tasks.Task<registerSignedAccDocResponse1> registerSignedAccDocAsync(registerSignedAccDocRequest1 request);
        
        // CODEGEN: Generating message contract since the operation resignAccDocBySupplier is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="resignAccDocBySupplier", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        resignAccDocBySupplierResponse1 resignAccDocBySupplier(resignAccDocBySupplierRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="resignAccDocBySupplier", ReplyAction="*")]
        System.Threading.Tasks.Task<resignAccDocBySupplierResponse1> resignAccDocBySupplierAsync(resignAccDocBySupplierRequest1 request);
        
        // CODEGEN: Generating message contract since the operation checkInvalidateAccDoc is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="checkInvalidateAccDoc", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        checkInvalidateAccDocResponse1 checkInvalidateAccDoc(checkInvalidateAccDocRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkInvalidateAccDoc", ReplyAction="*")]
        System.Threading.Tasks.Task<checkInvalidateAccDocResponse1> checkInvalidateAccDocAsync(checkInvalidateAccDocRequest1 request);
        
        // CODEGEN: Generating message contract since the operation checkAccDocDeletePermition is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="checkAccDocDeletePermition", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        checkAccDocDeletePermitionResponse1 checkAccDocDeletePermition(checkAccDocDeletePermitionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkAccDocDeletePermition", ReplyAction="*")]
        System.Threading.Tasks.Task<checkAccDocDeletePermitionResponse1> checkAccDocDeletePermitionAsync(checkAccDocDeletePermitionRequest1 request);
        
        // CODEGEN: Generating message contract since the operation invalidateAccDoc is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="invalidateAccDoc", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        invalidateAccDocResponse1 invalidateAccDoc(invalidateAccDocRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="invalidateAccDoc", ReplyAction="*")]
        System.Threading.Tasks.Task<invalidateAccDocResponse1> invalidateAccDocAsync(invalidateAccDocRequest1 request);
        
        // CODEGEN: Generating message contract since the operation confirmAccDocInvalidationRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="confirmAccDocInvalidationRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        confirmAccDocInvalidationRequestResponse1 confirmAccDocInvalidationRequest(confirmAccDocInvalidationRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="confirmAccDocInvalidationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<confirmAccDocInvalidationRequestResponse1> confirmAccDocInvalidationRequestAsync(confirmAccDocInvalidationRequestRequest1 request);
        
        // CODEGEN: Generating message contract since the operation rejectAccDocInvalidationRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="rejectAccDocInvalidationRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        rejectAccDocInvalidationRequestResponse1 rejectAccDocInvalidationRequest(rejectAccDocInvalidationRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="rejectAccDocInvalidationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<rejectAccDocInvalidationRequestResponse1> rejectAccDocInvalidationRequestAsync(rejectAccDocInvalidationRequestRequest1 request);
        
        // CODEGEN: Generating message contract since the operation deleteAccDocRequest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="deleteAccDocRequest", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        deleteAccDocRequestResponse1 deleteAccDocRequest(deleteAccDocRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="deleteAccDocRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<deleteAccDocRequestResponse1> deleteAccDocRequestAsync(deleteAccDocRequestRequest1 request);
        
        // CODEGEN: Generating message contract since the operation checkOverdueInvalidateAccDoc is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="checkOverdueInvalidateAccDoc", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        checkOverdueInvalidateAccDocResponse1 checkOverdueInvalidateAccDoc(checkOverdueInvalidateAccDocRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkOverdueInvalidateAccDoc", ReplyAction="*")]
        System.Threading.Tasks.Task<checkOverdueInvalidateAccDocResponse1> checkOverdueInvalidateAccDocAsync(checkOverdueInvalidateAccDocRequest1 request);
        
        // CODEGEN: Generating message contract since the operation overdueInvalidateAccDoc is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="overdueInvalidateAccDoc", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        overdueInvalidateAccDocResponse1 overdueInvalidateAccDoc(overdueInvalidateAccDocRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="overdueInvalidateAccDoc", ReplyAction="*")]
        System.Threading.Tasks.Task<overdueInvalidateAccDocResponse1> overdueInvalidateAccDocAsync(overdueInvalidateAccDocRequest1 request);
        
        // CODEGEN: Generating message contract since the operation checkRevokeAccDocSignature is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="checkRevokeAccDocSignature", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        checkRevokeAccDocSignatureResponse checkRevokeAccDocSignature(checkRevokeAccDocSignatureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkRevokeAccDocSignature", ReplyAction="*")]
        System.Threading.Tasks.Task<checkRevokeAccDocSignatureResponse> checkRevokeAccDocSignatureAsync(checkRevokeAccDocSignatureRequest1 request);
        
        // CODEGEN: Generating message contract since the operation revokeAccDocSignature is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="revokeAccDocSignature", ReplyAction="*")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        revokeAccDocSignatureResponse revokeAccDocSignature(revokeAccDocSignatureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="revokeAccDocSignature", ReplyAction="*")]
        System.Threading.Tasks.Task<revokeAccDocSignatureResponse> revokeAccDocSignatureAsync(revokeAccDocSignatureRequest1 request);
    }
}
