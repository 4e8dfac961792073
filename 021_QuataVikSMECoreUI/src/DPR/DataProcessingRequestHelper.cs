using QuataVik.SME.Client;
using QuataVik.SME.Client.DPR;
using QuataVik.SME.Client.UIRequest;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.DPR;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;

namespace QuataVik.SME.Core.UI.DPR
{
    public class DataProcessingRequestHelper
    {
        /// <summary>
        /// Server process DataProcessingRequest ({type}{Message}DataProcessingRequest)
        /// </summary>
        /// <param name="type">DataProcessingRequestType. Server process local request "{type}{Message}DataProcessingRequest"</param>
        /// <param name="name">
        /// <para>DataProcessingRequest name. Displayed in the header of the message indicating the request/processing process.</para>
        /// <para>If hideAbortButton is false, then a question indicating aborting of the query is displayed.</para>
        /// </param>
        /// <param name="request">Request</param>
        /// <param name="retryAttempts">Retry attempts</param>
        /// <param name="retryInterval">Retry interval</param>
        /// <param name="uiResponse">
        /// <para>
        /// Declaratively defines the response to queries (C# messaging) that can be cached.
        /// </para>
        /// <para>
        /// If the declared query requires data from the user, it will be added to the uiRequests collection dictionary with the key code. The requested data can be queried with the help of the uiResponse parameter.        
        /// </para>
        /// <para>
        /// UIRequestResult can return a custom type in JsonElement field Data. In this case the feedback type must be defined in the CustomUIRequestsConfig parameter.        
        /// </para>
        /// </param>
        /// <param name="customUIRequestsConfig">To define the return type (name: return type) for a custom uiRequest data type (name).</param>
        /// <param name="processResultPhase">Implementation of the response processing phase interface.</param>
        /// <param name="title">DataProcessingRequest execution window title. The default is "Server process".</param>
        /// <param name="hideAbortButton">Hide DataProcessingRequest execution Abort button.</param>
        /// <param name="owner">Owner of the window.</param>
        /// <param name="apiClient">API client.</param>
        /// <param name="windowWidth">Window width in pixels.</param>
        public static R Execute<T, R>(DPRType type, string name, T request, int retryAttempts = 1, int retryInterval = 0, Dictionary<int, UIRequestResultBase> uiResponse = default, Dictionary<int, Func<JsonElement, JsonElement>> customUIRequestsConfig = default, IDataProcessingRequestProcessResultPhase<R> processResultPhase = default, string title = default, bool hideAbortButton = default,
            Window owner = default, ApiClient apiClient = null, double? windowWidth = null)
        { 
            // The window owns its own handler, subscribes to its progress and UI-request events,
            // and runs the job on the background worker when shown.
            var form = new DataProcessingRequestProgressWindow<T, R>(type, name, request, retryAttempts, retryInterval, uiResponse, customUIRequestsConfig, processResultPhase, title, hideAbortButton, owner, apiClient);
            if (windowWidth.HasValue)
            {
                // Sets only the inner grid width, so the window's own sizing rules still apply
                // around it.
                form.MainGrid.Width = windowWidth.Value;
            }
            // Blocks until the window closes. Response stays at its default if the job was
            // canceled or failed before assigning it.
            form.ShowDialogWithExceptionHandling();
            // For a reference type R this can be null, and callers such as
            // CreateDocumentsFromSelectedRows must handle that case.
            return form.Response;
        }

        /// <summary>
        /// Server process DataProcessingRequest ({type}{Message}DataProcessingRequest)
        /// </summary>
        /// <param name="type">DataProcessingRequestType. Server process local request "{type}{Message}DataProcessingRequest"</param>
        /// <param name="name">
        /// <para>DataProcessingRequest name. Displayed in the header of the message indicating the request/processing process.</para>
        /// <para>If hideAbortButton is false, then a question indicating aborting of the query is displayed.</para>
        /// </param>
        /// <param name="request">Request</param>
        /// <param name="retryAttempts">Retry attempts</param>
        /// <param name="retryInterval">Retry interval</param>
        /// <param name="uiResponse">
        /// <para>
        /// Declaratively defines the response to queries (C# messaging) that can be cached.
        /// </para>
        /// <para>
        /// If the declared query requires data from the user, it will be added to the uiRequests collection dictionary with the key code. The requested data can be queried with the help of the uiResponse parameter.        
        /// </para>
        /// <para>
        /// UIRequestResult can return a custom type in JsonElement field Data. In this case the feedback type must be defined in the CustomUIRequestsConfig parameter.        
        /// </para>
        /// </param>
        /// <param name="customUIRequestsConfig">To define the return type (name: return type) for a custom uiRequest data type (name).</param>
        /// <param name="title">DataProcessingRequest execution window title. The default is "Server process".</param>
        /// <param name="hideAbortButton">Hide DataProcessingRequest execution Abort button.</param>
        /// <param name="owner">Owner of the window.</param>
        /// <param name="apiClient">API client.</param>
        public static void Execute<T>(DPRType type, string name, T request, int retryAttempts = 1, int retryInterval = 0, Dictionary<int, UIRequestResultBase> uiResponse = default, Dictionary<int, Func<JsonElement, JsonElement>> customUIRequestsConfig = default, string title = default, bool hideAbortButton = default,
            Window owner = default, ApiClient apiClient = null, double? windowWidth = null)
         => DataProcessingRequestHelper.Execute<T, object>(type, name, request, retryAttempts, retryInterval, uiResponse, customUIRequestsConfig, default, title, hideAbortButton,
            owner, apiClient, windowWidth);

        /// <summary>
        /// Implement the server process DataProcessingRequest ({type}{Message}DataProcessingRequest) interface.
        /// </summary>
        /// <param name="type">DataProcessingRequestType. Server process local request "{type}{Message}DataProcessingRequest"</param>
        /// <param name="name">
        /// <para>DataProcessingRequest name. Displayed in the header of the message indicating the request/processing process.</para>
        /// <para>To customize the request, you can use Attribute [DataProcessingRequestName("DataProcessingRequest name")].</para>
        /// </param>
        /// <param name="request">Request</param>
        /// <param name="enableUIRequest">
        /// Allows you to wait for the provision of the UIRequest value in a synchronous execute call. Local UIRequest calls to the server, which are data from the user's interface/UI, can be triggered by calling the local v1/UIRequest method.
        /// </param>
        /// <param name="retryAttempts">Retry attempts</param>
        /// <param name="retryInterval">Retry interval</param>
        /// <param name="handleEvents">Handle ProgressEvent</param>
        /// <param name="uiResponse">
        /// <para>
        /// Declaratively defines the response to queries (C# messaging) that can be cached.
        /// </para>
        /// <para>
        /// If the declared query requires data from the user, it will be added to the uiRequests collection dictionary with the key code. The requested data can be queried with the help of the uiResponse parameter.        
        /// </para>
        /// <para>
        /// UIRequestResult can return a custom type in JsonElement field Data. In this case the feedback type must be defined in the CustomUIRequestsConfig parameter.        
        /// </para>
        /// </param>
        /// <param name="apiClient">API client.</param>
        public static (bool FirstPart, R SecondPart) ExecuteThroughHandler<T, R>(DPRType type, string name, T request,
            bool enableUIRequest = true, int retryAttempts = 1, int retryInterval = 0, bool handleEvents = false,
            Dictionary<int, UIRequestResultBase> uiResponse = null, ApiClient apiClient = null)
        {
            // A fresh client is created per call when none is given, so nothing is shared between
            // calls unless the caller passes one in.
            apiClient ??= Settings.CreateApiClient();

            // No window is involved here, so no handler is attached to the progress or UI-request
            // events. Any questions must be answered from uiResponse or handled by the handler
            // itself.
            var handler = new DataProcessingRequestHandler(apiClient);
            // The tuple's first item is passed through unchanged from the handler. Its meaning is
            // defined by the handler, not here.
            return handler.Execute<T, R>(type, name, request, enableUIRequest, retryAttempts, retryInterval, handleEvents, uiResponse);
        }

        /// <summary>
        /// Runs the CreateDocumentFromSelectedRows job in the modal window and converts the server
        /// response through the given routes.
        /// </summary>
        public static QuataVik.SME.Client.Models.CreateDocumentResponseModel CreateDocumentsFromSelectedRows<T, P>(
            DocumentRoutes routes,
            QuataVik.SME.Common.Models.DPR.CreateDocumentFromSelectedRowsRequest<T, P> request, string dprName, Window owner = null)
        {
            // No retry settings, cached answers or result phase are passed, so the defaults apply:
            // one attempt and no interval.
            var response = DataProcessingRequestHelper.Execute<CreateDocumentFromSelectedRowsRequest<T, P>, CreateDocumentFromSelectedRowsResponse>(DPRType.Other, dprName, request, owner: owner);
            // A null response yields an empty model with empty collections rather than null, so
            // callers can iterate the result without a null check.
            return response != null
                ? routes.BuildCreateDocumentResponse(response)
                : new Client.Models.CreateDocumentResponseModel { Documents = [], Exceptions = [], CreatedDocsCountByType = [] };
        }
    }
}
