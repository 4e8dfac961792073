using QuataVik.SME.Client.DPR;
using QuataVik.SME.Client.DPR.EventArgs;
using QuataVik.SME.Client.UIRequest;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Common.Models.UIRequests;
using QuataVik.SME.Core.UI.Progress;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.Json;
using System.Threading;
using System.Windows;
using ApiClient = QuataVik.SME.Client.ApiClient;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.DPR
{
    /// <summary>
    /// Modal progress window for one job. The server call and the optional result phase both run on
    /// the background worker, while questions from the server are shown to the user through the
    /// base window.
    /// </summary>
    internal class DataProcessingRequestProgressWindow<T, R> : MultilineProgressWindow
    {
        private readonly T _request;
        private readonly string _name;
        private readonly DPRType _type;
        private readonly int _retryAttempts;
        private readonly int _retryInterval;
        private readonly Dictionary<int, UIRequestResultBase> _uiResponse;
        private readonly Dictionary<int, Func<JsonElement, JsonElement>> _customUIRequestsConfig;
        public R Response { get; private set; }
        private DataProcessingRequestHandler DataProcessingRequestHandler { get; set; }

        private IDataProcessingRequestProcessResultPhase<R> ProcessResultPhase { get; }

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
        public DataProcessingRequestProgressWindow(DPRType type, string name, T request, int retryAttempts, int retryInterval, Dictionary<int, UIRequestResultBase> uiResponse = default, Dictionary<int, Func<JsonElement, JsonElement>> customUIRequestsConfig = default, IDataProcessingRequestProcessResultPhase<R> processResultPhase = default, string title = default, bool hideAbortButton = default, Window owner = default, ApiClient apiClient = null)
        {
            // Each window gets its own client and handler. The event subscriptions below are
            // therefore tied to this window only.
            apiClient ??= Settings.CreateApiClient();

            DataProcessingRequestHandler = new DataProcessingRequestHandler(apiClient);
            // A null or whitespace title leaves the base window's default title in place.
            if (!string.IsNullOrWhiteSpace(title))
            {
                Title = title;
            }
            if (hideAbortButton)
            {
                AbortButton.Visibility = Visibility.Collapsed;
            }
            _type = type;
            _name = name;
            _request = request;
            _retryAttempts = retryAttempts;
            _retryInterval = retryInterval;
            _uiResponse = uiResponse;
            _customUIRequestsConfig = customUIRequestsConfig;
            ProcessResultPhase = processResultPhase;
            // The subscriptions must exist before the worker starts. Otherwise progress updates
            // and questions from the server would not reach this window.
            DataProcessingRequestHandler.ProgressEventHandler += new ProgressEventHandler(ProgressEventHandler);
            DataProcessingRequestHandler.UIRequestEventHandler += new UIRequestEventHandler(UIRequestEventHandler);
            // Falls back to the hosting environment so the dialog is always owned and centered
            // over the application.
            Owner = owner ?? Settings.HostingEnvironment;
            // The work is attached to the worker event, so it runs only once the base window
            // starts the worker.
            BackgroundWorkerDoWork += BackgroundWorker_DoWork;
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the response is kept, and the tuple's first item is dropped. handleEvents is
            // true so that progress and UI requests are raised as events to this window.
            Response = DataProcessingRequestHandler.Execute<T, R>(_type, _name, _request, enableUIRequest: true,
                retryAttempts: _retryAttempts, retryInterval: _retryInterval, handleEvents: true, uiResponse: _uiResponse).Item2;

            // Optional client-side phase that runs after the server has returned a response, shown
            // as one more progress line.
            if (ProcessResultPhase != null)
            {
                // Total and Row start at -1 until the phase reports its own counts through the
                // callback.
                var progress = new DPRProgressPhase
                {
                    Name = ProcessResultPhase.Caption,
                    StartDate = DateTime.Now,
                    Total = -1,
                    Row = -1,
                    DisableCancel = ProcessResultPhase.DisableCancel
                };

                // The callback copies the phase's counters into the progress line and returns the
                // cancel flag, so the phase can stop itself when the user aborts. The Dispatcher
                // is passed so the phase can reach the UI thread.
                ProcessResultPhase.Process(Response, () =>
                {
                    progress.Total = ProcessResultPhase.Total;
                    progress.Row = ProcessResultPhase.Row;
                    ProcessPhase(progress);
                    return Canceled;
                }, Dispatcher);

                // Short pauses around the final update give the window time to show the finished
                // phase before the worker completes.
                Thread.Sleep(100);
                progress.EndDate = DateTime.Now;
                ProcessPhase(progress);
                Thread.Sleep(100);
            }
        }

        public void ProgressEventHandler(object sender, DataProcessingRequestProgressEventArgs e)
        {
            // Called on the worker thread for every progress event. The cancel check follows the
            // update so the last state is still shown.
            this.Process(e.Progress);
            if (this.Canceled)
            {
                // Cancellation is first signalled to the handler. An exception is thrown only when
                // the event carries no details, which ends the worker with the abort message.
                e.Cancel();
                if (e.Progress?.Details == null)
                {
                    throw new ASException(CommonResources.AbortQuery);
                }
            }
        }

        public void UIRequestEventHandler(object sender, UIRequestEventArgs e)
        {
            // Blocks the event until the user answers. Custom result types are mapped through
            // _customUIRequestsConfig.
            e.UIRequestResult = ShowUIRequestAndGetResult(e.UIRequestData, e.Guid, _customUIRequestsConfig);
        }
    }
}
