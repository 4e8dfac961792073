namespace ServiceReference1 {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.InvoiceSubmissionServicePortType")]
    internal interface InvoiceSubmissionServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="registerSignedInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.registerSignedInvoiceResponse1 registerSignedInvoice(ServiceReference1.registerSignedInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="registerSignedInvoice", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.registerSignedInvoiceResponse1> registerSignedInvoiceAsync(ServiceReference1.registerSignedInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="resignInvoiceBySupplier", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.resignInvoiceBySupplierResponse1 resignInvoiceBySupplier(ServiceReference1.resignInvoiceBySupplierRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="resignInvoiceBySupplier", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.resignInvoiceBySupplierResponse1> resignInvoiceBySupplierAsync(ServiceReference1.resignInvoiceBySupplierRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkInvalidateInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.checkInvalidateInvoiceResponse1 checkInvalidateInvoice(ServiceReference1.checkInvalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkInvalidateInvoice", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.checkInvalidateInvoiceResponse1> checkInvalidateInvoiceAsync(ServiceReference1.checkInvalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkInvoiceDeletePermition", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.checkInvoiceDeletePermitionResponse1 checkInvoiceDeletePermition(ServiceReference1.checkInvoiceDeletePermitionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkInvoiceDeletePermition", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.checkInvoiceDeletePermitionResponse1> checkInvoiceDeletePermitionAsync(ServiceReference1.checkInvoiceDeletePermitionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="invalidateInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.invalidateInvoiceResponse1 invalidateInvoice(ServiceReference1.invalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="invalidateInvoice", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.invalidateInvoiceResponse1> invalidateInvoiceAsync(ServiceReference1.invalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkOverdueInvalidateInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.checkOverdueInvalidateInvoiceResponse1 checkOverdueInvalidateInvoice(ServiceReference1.checkOverdueInvalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkOverdueInvalidateInvoice", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.checkOverdueInvalidateInvoiceResponse1> checkOverdueInvalidateInvoiceAsync(ServiceReference1.checkOverdueInvalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="overdueInvalidateInvoice", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.overdueInvalidateInvoiceResponse1 overdueInvalidateInvoice(ServiceReference1.overdueInvalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="overdueInvalidateInvoice", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.overdueInvalidateInvoiceResponse1> overdueInvalidateInvoiceAsync(ServiceReference1.overdueInvalidateInvoiceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="confirmInvoiceInvalidationRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.confirmInvoiceInvalidationRequestResponse1 confirmInvoiceInvalidationRequest(ServiceReference1.confirmInvoiceInvalidationRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="confirmInvoiceInvalidationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.confirmInvoiceInvalidationRequestResponse1> confirmInvoiceInvalidationRequestAsync(ServiceReference1.confirmInvoiceInvalidationRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="rejectInvoiceInvalidationRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.rejectInvoiceInvalidationRequestResponse1 rejectInvoiceInvalidationRequest(ServiceReference1.rejectInvoiceInvalidationRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="rejectInvoiceInvalidationRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.rejectInvoiceInvalidationRequestResponse1> rejectInvoiceInvalidationRequestAsync(ServiceReference1.rejectInvoiceInvalidationRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="deleteInvoiceRequest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.deleteInvoiceRequestResponse1 deleteInvoiceRequest(ServiceReference1.deleteInvoiceRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="deleteInvoiceRequest", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.deleteInvoiceRequestResponse1> deleteInvoiceRequestAsync(ServiceReference1.deleteInvoiceRequestRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkRevokeSignature", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.checkRevokeSignatureResponse checkRevokeSignature(ServiceReference1.checkRevokeSignatureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkRevokeSignature", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.checkRevokeSignatureResponse> checkRevokeSignatureAsync(ServiceReference1.checkRevokeSignatureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="revokeSignature", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.revokeSignatureResponse revokeSignature(ServiceReference1.revokeSignatureRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="revokeSignature", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.revokeSignatureResponse> revokeSignatureAsync(ServiceReference1.revokeSignatureRequest1 request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions", ConfigurationName="ServiceReference1.LoginServicePortType")]
    internal interface LoginServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="login", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.loginResponse1 login(ServiceReference1.loginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="login", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.loginResponse1> loginAsync(ServiceReference1.loginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="loginWeb", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.loginWebResponse1 loginWeb(ServiceReference1.loginWebRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="loginWeb", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.loginWebResponse1> loginWebAsync(ServiceReference1.loginWebRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="sendMobileLogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.sendMobileLoginResponse1 sendMobileLogin(ServiceReference1.sendMobileLoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="sendMobileLogin", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.sendMobileLoginResponse1> sendMobileLoginAsync(ServiceReference1.sendMobileLoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkMobileLogin", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.checkMobileLoginResponse1 checkMobileLogin(ServiceReference1.checkMobileLoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkMobileLogin", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.checkMobileLoginResponse1> checkMobileLoginAsync(ServiceReference1.checkMobileLoginRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="stopPending", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.stopPendingResponse1 stopPending(ServiceReference1.stopPendingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="stopPending", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.stopPendingResponse1> stopPendingAsync(ServiceReference1.stopPendingRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkLoginStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.checkLoginStatusResponse1 checkLoginStatus(ServiceReference1.checkLoginStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="checkLoginStatus", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.checkLoginStatusResponse1> checkLoginStatusAsync(ServiceReference1.checkLoginStatusRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="logout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericAuthenticatedRequest))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GenericResponse))]
        ServiceReference1.logoutResponse1 logout(ServiceReference1.logoutRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="logout", ReplyAction="*")]
        System.Threading.Tasks.Task<ServiceReference1.logoutResponse1> logoutAsync(ServiceReference1.logoutRequest1 request);
    }
}
