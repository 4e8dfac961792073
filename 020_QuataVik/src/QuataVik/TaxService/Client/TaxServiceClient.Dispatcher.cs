using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using QuataVik.TaxService.Models.XML;
using Good = QuataVik.TaxService.Models.Invoices.Good;
using QuataVik.TaxService.Models.XML.AccDoc;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.Dispatcher;
using QuataVik.TaxService.Enums;

namespace QuataVik.TaxService.Client
{
    /// <summary>
    /// Contains methods for sending request to the Dispatcher actions.
    /// </summary>
    public class DispatcherClient    
    {
        private readonly TaxServiceClient client;

        private const string apiUrl = "/api/dispatcher";

        internal DispatcherClient(TaxServiceClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Creates a sign task request with template name - issued and Invoice.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        /// <param name="cancellationToken">The cancellation token. </param>       
        public async Task<SignTaskResponse> CreateSubmittedSignTaskRequestAsync(List<Guid> invoiceIds, CancellationToken cancellationToken = default)
        {
            // The request id is generated here rather than by the server. It is sent as
            // SignTaskId, and every later state, fail-message and item query for this task uses
            // it.
            SignTaskResponse signTaskResponse = new SignTaskResponse() { RequestId = Guid.NewGuid() };

            var model = new
            {
                InvoiceIds = invoiceIds,
                SignTaskId = signTaskResponse.RequestId            
            };
           
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/request-issue");

            await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
            // The order matters. GetSignTaskStateAsync blocks until the task leaves
            // HashCalculating, so the fail message and failed items read next reflect the finished
            // validation rather than a half-done one.
            signTaskResponse.State = Enums.EncodeDecodeTypes.DecodeSignState(await GetSignTaskStateAsync(signTaskResponse.RequestId));
            // GetSignFailedMessageAsync dereferences the task's FailMessage, so the server must
            // return a non-null string here, even when nothing failed.
            signTaskResponse.FailMessage = await GetSignFailedMessageAsync(signTaskResponse.RequestId);
            // An empty list means no invoice produced an error or a warning. The AndSign methods
            // rely on that to decide whether to sign.
            signTaskResponse.FailedSignTaskItems = await GetFailedListAsync(signTaskResponse.RequestId);

            return signTaskResponse;
        }

        /// <summary>
        /// Creates a sign task request with template name - issued and Invoice, and sign it.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        /// <param name="alsoSign">If is true then also sign the new submitted invoice with additional inputs else don't sing the invoice</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task<SignTaskResponse> CreateSubmittedSignTaskRequestAndSignAsync(List<Guid> invoiceIds, bool alsoSign, PhoneType? phoneType = null, string phone = "", CancellationToken cancellationToken = default)
        {
            SignTaskResponse signTaskResponse = await CreateSubmittedSignTaskRequestAsync(invoiceIds, cancellationToken);

            // Signing only runs when every item passed validation. A single error or warning on
            // any invoice skips signing, and the caller gets back the unsigned response.
            if (alsoSign && signTaskResponse.FailedSignTaskItems.Count == 0)
                await SignSubmittedTaskAsync(signTaskResponse, phone, phoneType, cancellationToken);

            return signTaskResponse;
        }

        /// <summary>
        /// Creates a sign task request with template name - issued and Invoice.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        [ObsoleteAttribute("This method is obsolete. Use CreateSubmittedSignTaskRequestAsync instead.", false)]
        public SignTaskResponse CreateSubmittedSignTaskRequest(List<Guid> invoiceIds)
        {
            // The synchronous wrappers pass no cancellation token, so the call cannot be
            // cancelled. They hold the calling thread until the whole async chain completes.
            return AsyncHelper.RunSync(async () => await CreateSubmittedSignTaskRequestAsync(invoiceIds));
        }

        /// <summary>
        /// Creates a sign task request with template name - issued and Invoice, and sign it.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        /// <param name="alsoSign">If is true then also sign the new submitted invoice with additional inputs else don't sing the invoice</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        [ObsoleteAttribute("This method is obsolete. Use CreateSubmittedSignTaskRequestAndSignAsync instead.", false)]
        public SignTaskResponse CreateSubmittedSignTaskRequestAndSign(List<Guid> invoiceIds, bool alsoSign, PhoneType? phoneType = null, string phone = "", CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(async () => await CreateSubmittedSignTaskRequestAndSignAsync(invoiceIds, alsoSign, phoneType, phone, cancellationToken));
        }

        /// <summary>
        /// Creates a sign task request with template name - received and Invoice.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task<SignTaskResponse> CreateReceivedSignTaskRequestAsync(List<Guid> invoiceIds, CancellationToken cancellationToken = default)
        {
            // As with issued tasks, the id is created on the client and reused for all follow-up
            // queries of this approve task.
            SignTaskResponse signTaskResponse = new SignTaskResponse { RequestId = Guid.NewGuid() };

            var model = new
            {
                InvoiceIds = invoiceIds,
                SignTaskId = signTaskResponse.RequestId
            };

            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/request-approve");

            await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
            // State is read first so the fail data below belongs to a task that has finished
            // HashCalculating.
            signTaskResponse.State = Enums.EncodeDecodeTypes.DecodeSignState(await GetSignTaskStateAsync(signTaskResponse.RequestId));
            signTaskResponse.FailMessage = await GetSignFailedMessageAsync(signTaskResponse.RequestId);
            signTaskResponse.FailedSignTaskItems = await GetFailedListAsync(signTaskResponse.RequestId);

            return signTaskResponse;
        }

        /// <summary>
        /// Creates a sign task request with template name - received and Invoice, and sign it.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        /// <param name="alsoSign">If is true then also sign the new received invoice with additional inputs else don't sing the invoice</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task<SignTaskResponse> CreateReceivedSignTaskRequestAndSignAsync(List<Guid> invoiceIds, bool alsoSign, PhoneType? phoneType = null, string phone = "", CancellationToken cancellationToken = default)
        {
            SignTaskResponse signTaskResponse = await CreateReceivedSignTaskRequestAsync(invoiceIds, cancellationToken);

            // Approval signing is skipped whenever any item carries an error or a warning.
            if (alsoSign && signTaskResponse.FailedSignTaskItems.Count == 0)
                await SignReceivedTaskAsync(signTaskResponse, phone, phoneType, cancellationToken);

            return signTaskResponse;
        }

        /// <summary>
        /// Creates a sign task request with template name - received and Invoice.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        [ObsoleteAttribute("This method is obsolete. Use CreateReceivedSignTaskRequestAsync instead.", false)]
        public SignTaskResponse CreateReceivedSignTaskRequest(List<Guid> invoiceIds)
        {
            return AsyncHelper.RunSync(async () => await CreateReceivedSignTaskRequestAsync(invoiceIds));
        }

        /// <summary>
        /// Creates a sign task request with template name - received and Invoice, and sign it.
        /// </summary>
        /// <param name="invoiceIds">List of invoice ids</param>
        /// <param name="alsoSign">If is true then also sign the new received invoice with additional inputs else don't sing the invoice</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        [ObsoleteAttribute("This method is obsolete. Use CreateReceivedSignTaskRequestAndSignAsync instead.", false)]
        public SignTaskResponse CreateReceivedSignTaskRequestAndSign(List<Guid> invoiceIds, bool alsoSign, PhoneType? phoneType = null, string phone = "", CancellationToken cancellationToken = default)
        {
            return AsyncHelper.RunSync(async () => await CreateReceivedSignTaskRequestAndSignAsync(invoiceIds, alsoSign, phoneType, phone, cancellationToken));
        }

        /// <summary>
        /// Gets sign task state By the RequestId.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="isForSignValidation">If is true then process state is HashCalculating else SignProcessing</param>
        /// <returns>Sign process state</returns>
        public async Task<string> GetSignTaskStateAsync(Guid requestId, bool isForSignValidation = true)
        {
            // The first read happens before the loop. If the task is already past the watched
            // state, no waiting occurs.
            SignTask signTask = await GetSignTaskAsync(requestId);
            string processState;

            // Only one state is waited on per call. True waits out HashCalculating after a task is
            // created. False waits out SignProcessing after a sign request. Any other state
            // returns at once.
            if (isForSignValidation)
                processState = Enums.EncodeDecodeTypes.EncodeSignState(Enums.SignState.HashCalculating);
            else
                processState = Enums.EncodeDecodeTypes.EncodeSignState(Enums.SignState.SignProcessing);

            // The deadline is measured from entry into this method with local wall-clock time.
            // That gives at most about 180 polls at one per second before TimeoutException.
            DateTime maxWaitTime = DateTime.Now.AddMinutes(3);
            while (signTask.State == processState)
            {
                if (DateTime.Now > maxWaitTime)
                    throw new TimeoutException(Resources.Get(ResourceKey.WaitTimeoutExpired));

                // The second between polls is a blocking sleep, not an awaited delay, so the
                // thread stays occupied for the whole wait.
                System.Threading.Thread.Sleep(1000);

                signTask = await GetSignTaskAsync(requestId);
            }

            // The raw encoded state string is returned. Callers run it through DecodeSignState.
            return signTask.State;
        }

        /// <summary>
        /// Gets sign task state By the RequestId.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="isForSignValidation">If is true then process state is HashCalculating else SignProcessing</param>
        /// <returns>Sign process state</returns>
        [ObsoleteAttribute("This method is obsolete. Use GetSignTaskStateAsync instead.", false)]
        public string GetSignTaskState(Guid requestId, bool isForSignValidation = true)
        {
            return AsyncHelper.RunSync(async () => await GetSignTaskStateAsync(requestId, isForSignValidation));
        }

        /// <summary>
        /// Gets fail list By the RequestId.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <returns></returns>
        public async Task<List<FailedSignTaskItems>> GetFailedListAsync(Guid requestId)
        {
            // Only items with a fail message or a warning end up in the result. Clean items are
            // dropped, so an empty result means success for every item.
            List<SignTaskItemById> SignTaskItemById = await GetSignTaskItemByIdAsync(requestId);

            List<FailedSignTaskItems> failedList = new List<FailedSignTaskItems>();
            string[] keyValue;
            foreach (SignTaskItemById item in SignTaskItemById)
                if (!string.IsNullOrWhiteSpace(item.FailMessage) || !string.IsNullOrWhiteSpace(item.Warnings))
                {
                    FailedSignTaskItems failedItem = new FailedSignTaskItems
                    {
                        Id = item.Id,
                        InvoiceId = item.InvoiceId,
                        SignTaskId = item.SignTaskId,
                        InvoiceType = item.InvoiceType,
                        Status = item.Status,
                        SerialNo = item.SerialNo,
                        Errors = new Dictionary<string, string>(),
                        Warnings = new List<string>()
                    };
                    if (!string.IsNullOrWhiteSpace(item.FailMessage))
                    {
                        // The fail message is treated as pretty-printed JSON, one property per
                        // line. Braces, the code lines for validation and permission faults, and
                        // the "message": "errors" line are skipped. Every line that is left must
                        // be a quoted key : quoted value pair.
                        foreach (string error in item.FailMessage.Split('\n'))
                            if (!string.IsNullOrWhiteSpace(error) &&
                                error != "{" &&
                                error != "}" &&
                                error != "  \"code\" : \"fault/client/validation\"," &&
                                error != "  \"message\" : \"errors\"," &&
                                error != "  \"code\" : \"fault/client/permissions\",")
                            {
                                // Splitting on the exact separator `" : "` gives two parts. For
                                // the line `  "buyerTin" : "required",` they are `  "buyerTin` and
                                // `required",`.
                                keyValue = error.Split(new string[] { "\" : \"" }, StringSplitOptions.None);
                                // The key is the text after the first quote of the left part,
                                // giving buyerTin. The value is cut at the last quote of the right
                                // part, giving required. A line without the separator leaves
                                // keyValue with one element and indexing [1] throws. A key that
                                // repeats within one item makes Dictionary.Add throw.
                                failedItem.Errors.Add(keyValue[0].Remove(0, keyValue[0].IndexOf('\"') + 1), keyValue[1].Remove(keyValue[1].LastIndexOf('\"')));
                            }
                    }

                    if (!string.IsNullOrWhiteSpace(item.Warnings))
                    {
                        // Every warning line is taken as-is, with no filtering of braces or blank
                        // lines.
                        foreach (string warning in item.Warnings.Split('\n'))
                        {
                            // The text up to and including the first quote is removed. If the line
                            // has no quote, IndexOf gives -1 and the +1 turns it into 0, so
                            // nothing is removed.
                            string newWarning = warning.Remove(0, warning.IndexOf('\"') + 1);
                            // The text from the last quote onward is removed, so the line `"stock
                            // low",` becomes stock low. A line with no quote makes LastIndexOf
                            // return -1, and Remove(-1) throws.
                            newWarning = newWarning.Remove(newWarning.LastIndexOf('\"'));
                            failedItem.Warnings.Add(newWarning);
                        }
                    }

                    failedList.Add(failedItem);
                }
            return failedList;
        }

        /// <summary>
        /// Gets fail list By the RequestId.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <returns></returns>
        [ObsoleteAttribute("This method is obsolete. Use GetFailedListAsync instead.", false)]
        public List<FailedSignTaskItems> GetFailedList(Guid requestId)
        {
            return AsyncHelper.RunSync(async () => await GetFailedListAsync(requestId));
        }
        /// <summary>
        /// Gets sign fail message By the RequestId.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <returns>Fail message of the sign task</returns>
        public async Task<string> GetSignFailedMessageAsync(Guid requestId)
        {
            // A null FailMessage throws here. A missing message must come back as a string, not as
            // null.
            string[] fails = (await GetSignTaskAsync(requestId)).FailMessage.Split('\n');

            // A single-line message is not JSON-shaped, so it is returned unchanged. An empty
            // message therefore yields an empty string, not null.
            if (fails.Length == 1)
                return fails[0];

            string[] warning;
            // Only the first meaningful line is used. Braces, any server fault code line and the
            // "message": "errors" line are skipped, and the value part of the next line is
            // returned.
            foreach (string warn in fails)
                if (warn != "{" &&
                    warn != "}" &&
                    !warn.Contains("\"code\" : \"fault/server/") &&
                    warn != "  \"message\" : \"errors\",")
                {
                    // The line must contain the `" : "` separator, or indexing [1] throws. For `
                    // "reason" : "timeout",` the result is timeout.
                    warning = warn.Split(new string[] { "\" : \"" }, StringSplitOptions.None);
                    return warning[1].Remove(warning[1].LastIndexOf('\"'));
                }

            // Null is returned only for a multi-line message in which every line was one of the
            // skipped forms.
            return null;
        }

        /// <summary>
        /// Gets sign fail message By the RequestId.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <returns>Fail message of the sign task</returns>
        [ObsoleteAttribute("This method is obsolete. Use GetSignFailedMessageAsync instead.", false)]
        public string GetSignFailedMessage(Guid requestId)
        {
            return AsyncHelper.RunSync(async () => await GetSignFailedMessageAsync(requestId));
        }

        /// <summary>
        /// Gets SignTask By the Id.
        /// </summary>
        /// <param name="id">The Id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns>SignTask object.</returns>
        public Task<SignTask> GetSignTaskAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Id = id
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/sign-task-by-id");

            // The task is returned directly instead of awaited, so exceptions from ExecuteAsync
            // surface when the caller awaits.
            return client.ExecuteAsync<SignTask>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets SignTask By the Id.
        /// </summary>
        /// <param name="id">The Id</param>
        /// <returns>SignTask object.</returns>
        [ObsoleteAttribute("This method is obsolete. GetSignTaskAsync instead.", false)]
        public SignTask GetSignTask(Guid id)
        {
            return AsyncHelper.RunSync(async () => await GetSignTaskAsync(id));
        }

        /// <summary>
        /// Gets SignTaskItemById By the invoice Id.
        /// </summary>
        /// <param name="invoiceId">invoice Id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<List<SignTaskItemById>> GetSignTaskItemByInvoiceIdAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Id = invoiceId
            };

            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/sign-task-item-by-invoice-id");
            return await client.ExecuteAsync<List<SignTaskItemById>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets SignTaskItemById By the invoice Id.
        /// </summary>
        /// <param name="invoiceId">invoice Id</param>
        /// <returns></returns>
        [ObsoleteAttribute("This method is obsolete. Use GetSignTaskItemByInvoiceIdAsync instead.", false)]
        public List<SignTaskItemById> GetSignTaskItemByInvoiceId(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetSignTaskItemByInvoiceIdAsync(invoiceId));

        }

        /// <summary>
        /// Check for submittinf the invoice {invoiceId}
        /// </summary>
        /// <param name="invoiceId">invoice Id</param>
        /// <returns></returns>
        public async Task<bool> CanInvoiceBeSignedAsync(Guid invoiceId)
        {
            // A null result from the server is treated the same as "no sign task items".
            List<SignTaskItemById> signTaskItemsById = await GetSignTaskItemByInvoiceIdAsync(invoiceId);

            // When the server knows no sign task item for the invoice, the invoice counts as
            // signable.
            if (signTaskItemsById == null)
                return true;

            // The invoice is blocked only by an item for this same invoice whose status is exactly
            // "OK". The comparison is case-sensitive. Failed or pending items do not block it.
            return !signTaskItemsById.Exists(p => { return p.InvoiceId == invoiceId && p.Status == "OK"; });
        }

        /// <summary>
        /// Check for submittinf the invoice {invoiceId}
        /// </summary>
        /// <param name="invoiceId">invoice Id</param>
        /// <returns></returns>
        [ObsoleteAttribute("This method is obsolete. Use CanInvoiceBeSignedAsync instead.", false)]
        public bool CanInvoiceBeSigned(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await CanInvoiceBeSignedAsync(invoiceId));
        }

        /// <summary>
        /// Gets sign task list by the Tin.
        /// </summary>
        /// <param name="pageOffset">Offset of the page.</param>
        /// <param name="pageLimit">Limit of document at a time.</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns>Sign task list.</returns>
        public async Task<List<SignTask>> GetSignTaskListAsync(int pageOffset = 0, int pageLimit = 0, CancellationToken cancellationToken = default)
        {
            // A limit of zero means "everything". It costs one extra count request before the list
            // request.
            if (pageLimit == 0)
            {
                int count = await GetSignTaskCountAsync(cancellationToken);
                // The limit is set one above the count, so 42 tasks give PageLimit 43. Tasks added
                // between the two requests can still fall outside it.
                pageLimit = count + 1;
            }
            var model = new
            {
                Tin = client.Tin,
                PageOffset = pageOffset,
                PageLimit = pageLimit
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/sign-task-list");

            return await client.ExecuteAsync<List<SignTask>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets sign task list by the Tin.
        /// </summary>
        /// <param name="pageOffset">Offset of the page.</param>
        /// <param name="pageLimit">Limit of document at a time.</param>
        /// <returns>Sign task list.</returns>
        public List<SignTask> GetSignTaskList(int pageOffset = 0, int pageLimit = 0)
        {
            return AsyncHelper.RunSync(async () => await GetSignTaskListAsync(pageOffset, pageLimit));
        }

        /// <summary>
        /// Gets sign task count by the Tin.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Count of sign task.</returns>
        public async Task<int> GetSignTaskCountAsync(CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Tin = client.Tin
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/sign-task-count");
            
            // The count is scoped to the client's Tin, matching the list request.
            return await client.ExecuteAsync<int>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Removes sign task by the Id.
        /// </summary>
        /// <param name="id">The Id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task RemoveSignTaskAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Id = id,
                Tin = client.Tin
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/sign-task-remove");

            // The response is deserialized as a task list, but the result is not used.
            await client.ExecuteAsync<List<SignTask>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Removes sign task by the Id.
        /// </summary>
        /// <param name="id">The Id</param>
        [ObsoleteAttribute("This method is obsolete. Use RemoveSignTaskAsync instead.", false)]
        public void RemoveSignTask(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveSignTaskAsync(id));
        }

        /// <summary>
        /// Gets signTaskItemById By the task request id.
        /// </summary>
        /// <param name="requestId">The sign task request id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<List<SignTaskItemById>> GetSignTaskItemByIdAsync(Guid requestId, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Id = requestId
            };

            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/sign-task-item-list-by-sign-id");
            return await client.ExecuteAsync<List<SignTaskItemById>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets signTaskItemById By the task request id.
        /// </summary>
        /// <param name="requestId">The sign task request id</param>
        /// <returns></returns>
        [ObsoleteAttribute("This method is obsolete. Use GetSignTaskItemByIdAsync instead.", false)]
        public List<SignTaskItemById> GetSignTaskItemById(Guid requestId)
        {
            return AsyncHelper.RunSync(async () => await GetSignTaskItemByIdAsync(requestId));
        }

        /// <summary>
        /// Gets signTaskId By the invoice Id.
        /// </summary>
        /// <param name="invoiceId">The invoice Id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<Guid> GetSignTaskRequestIdAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                InvoiceId = invoiceId
            };

            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/sign-task-item-check-lock");
            // Only SignTaskId is taken from the lock status. A null response body throws here.
            return (await client.ExecuteAsync<InvoiceLockStatus>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model)).SignTaskId;
        }

        /// <summary>
        /// Gets signTaskId By the invoice Id.
        /// </summary>
        /// <param name="invoiceId">The invoice Id</param>
        /// <returns></returns>
        [ObsoleteAttribute("This method is obsolete. Use GetSignTaskRequestIdAsync instead.", false)]
        public Guid GetSignTaskRequestId(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetSignTaskRequestIdAsync(invoiceId));
        }

        /// <summary>
        /// Submits the invoice issuing.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for submit.</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task SignSubmittedTaskByMTSAsync(Guid requestId, string phone, CancellationToken cancellationToken = default)
        {
            try
            {
                var model = new
                {
                    Id = requestId,
                    Phone = phone
                };

                var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/issue-mts");

                // The false argument is shared by all action posts in this class that return no
                // body.
                await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
            }
            catch (ApiException apiEx) when (apiEx.Code == "EntityNotFound")
            {
                // The replacement exception carries only the localized message, not the original
                // code.
                throw new ApiException(Resources.Get(ResourceKey.SignStatusChanged));
            }
        }

        /// <summary>
        /// Submits the invoice issuing.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for submit.</param>
        [ObsoleteAttribute("This method is obsolete. Use SignSubmittedTaskByMTSAsync instead.", false)]
        public void SignSubmittedTaskByMTS(Guid requestId, string phone)
        {
            AsyncHelper.RunSync(async () => await SignSubmittedTaskByMTSAsync(requestId, phone));
        }

        /// <summary>
        /// Submits the invoice issuing.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for submit.</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task SignSubmittedTaskByNikitaAsync(Guid requestId, string phone, CancellationToken cancellationToken = default)
        {
            try
            {
                var model = new
                {
                    Id = requestId,
                    Phone = phone
                };

                var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/issue-nikita");

                await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
            }
            catch (ApiException apiEx) when (apiEx.Code == "EntityNotFound")
            {
                throw new ApiException(Resources.Get(ResourceKey.SignStatusChanged));
            }
        }

        /// <summary>
        /// Submits the invoice issuing.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for submit.</param>
        [ObsoleteAttribute("This method is obsolete. Use SignSubmittedTaskByNikitaAsync instead.", false)]
        public void SignSubmittedTaskByNikita(Guid requestId, string phone)
        {
            AsyncHelper.RunSync(async () => await SignSubmittedTaskByNikitaAsync(requestId, phone));
        }

        /// <summary>
        /// Sign a submitted invoice
        /// </summary>
        /// <param name="signTaskResponse">The SignTaskResponse</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task SignSubmittedTaskAsync(SignTaskResponse signTaskResponse, string phone = "", PhoneType? phoneType = null, CancellationToken cancellationToken = default)
        {
            // The operator is checked before the number, so passing neither reports the missing
            // operator.
            if (phoneType == null)
                throw new ApiException(Resources.Get(ResourceKey.PhoneOperatorCannotBeEmpty));
            else if (string.IsNullOrWhiteSpace(phone))
                throw new ApiException(Resources.Get(ResourceKey.PhoneNumberCannotBeEmpty));

            // Every PhoneType other than Nikita goes to the MTS endpoint.
            if (phoneType == PhoneType.Nikita)
                await SignSubmittedTaskByNikitaAsync(signTaskResponse.RequestId, phone, cancellationToken);
            else
                await SignSubmittedTaskByMTSAsync(signTaskResponse.RequestId, phone, cancellationToken);

            // The wait is for SignProcessing, the state after a sign request, and not for
            // HashCalculating.
            signTaskResponse.State = Enums.EncodeDecodeTypes.DecodeSignState(await GetSignTaskStateAsync(signTaskResponse.RequestId, false));
            // Only State and FailMessage are refreshed. FailedSignTaskItems keeps the values from
            // task creation.
            signTaskResponse.FailMessage = await GetSignFailedMessageAsync(signTaskResponse.RequestId);
        }

        /// <summary>
        /// Sign a submitted invoice
        /// </summary>
        /// <param name="signTaskResponse">The SignTaskResponse</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        [ObsoleteAttribute("This method is obsolete. Use SignSubmittedTaskAsync instead.", false)]
        public void SignSubmittedTask(SignTaskResponse signTaskResponse, string phone, PhoneType phoneType)
        {
            AsyncHelper.RunSync(async () => await SignSubmittedTaskAsync(signTaskResponse, phone, phoneType));
        }

        /// <summary>
        /// Signs the received invoice.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for sign.</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task SignReceivedTaskByMTSAsync(Guid requestId, string phone, CancellationToken cancellationToken = default)
        {
            try
            {
                var model = new
                {
                    Id = requestId,
                    Phone = phone
                };

                var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/approve-mts");

                await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
            }
            catch (ApiException apiEx) when (apiEx.Code == "EntityNotFound")
            {
                throw new ApiException(Resources.Get(ResourceKey.SignStatusChanged));
            }
        }

        /// <summary>
        /// Signs the received invoice.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for sign.</param>
        [ObsoleteAttribute("This method is obsolete. Use SignReceivedTaskByMTSAsync instead.", false)]
        public void SignReceivedTaskByMTS(Guid requestId, string phone)
        {
            AsyncHelper.RunSync(async () => await SignReceivedTaskByMTSAsync(requestId, phone));
        }

        /// <summary>
        /// Signs the received invoice.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for sign.</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task SignReceivedTaskByNikitaAsync(Guid requestId, string phone, CancellationToken cancellationToken = default)
        {
            try
            {
                var model = new
                {
                    Id = requestId,
                    Phone = phone
                };

                var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/approve-nikita");

                await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
            }
            catch (ApiException apiEx) when (apiEx.Code == "EntityNotFound")
            {
                throw new ApiException(Resources.Get(ResourceKey.SignStatusChanged));
            }
        }

        /// <summary>
        /// Signs the received invoice.
        /// </summary>
        /// <param name="requestId">The RequestId</param>
        /// <param name="phone">phone number for additional confirmation by operator for sign.</param>
        [ObsoleteAttribute("This method is obsolete. Use SignReceivedTaskByNikitaAsync instead.", false)]
        public void SignReceivedTaskByNikita(Guid requestId, string phone)
        {
            AsyncHelper.RunSync(async () => await SignReceivedTaskByNikitaAsync(requestId, phone));
        }

        /// <summary>
        /// Sign a received invoice
        /// </summary>
        /// <param name="signTaskResponse">The SignTaskResponse</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task SignReceivedTaskAsync(SignTaskResponse signTaskResponse, string phone = "", PhoneType? phoneType = null, CancellationToken cancellationToken = default)
        {
            // Same check order as for issued tasks: operator first, then phone.
            if (phoneType == null)
                throw new ApiException(Resources.Get(ResourceKey.PhoneOperatorCannotBeEmpty));
            else if (string.IsNullOrWhiteSpace(phone))
                throw new ApiException(Resources.Get(ResourceKey.PhoneNumberCannotBeEmpty));

            // Any operator other than Nikita is routed to the MTS approve endpoint.
            if (phoneType == PhoneType.Nikita)
                await SignReceivedTaskByNikitaAsync(signTaskResponse.RequestId, phone, cancellationToken);
            else
                await SignReceivedTaskByMTSAsync(signTaskResponse.RequestId, phone, cancellationToken);

            // The call waits for SignProcessing to end and then refreshes state and fail message.
            // The failed item list is not refreshed.
            signTaskResponse.State = Enums.EncodeDecodeTypes.DecodeSignState(await GetSignTaskStateAsync(signTaskResponse.RequestId, false));
            signTaskResponse.FailMessage = await GetSignFailedMessageAsync(signTaskResponse.RequestId);
        }

        /// <summary>
        /// Sign a received invoice
        /// </summary>
        /// <param name="signTaskResponse">The SignTaskResponse</param>
        /// <param name="phone">Phone for additional confirmation</param>
        /// <param name="phoneType">Operator for confirmation</param>
        [ObsoleteAttribute("This method is obsolete. Use SignReceivedTaskAsync instead.", false)]
        public void SignReceivedTask(SignTaskResponse signTaskResponse, string phone, PhoneType phoneType)
        {
            AsyncHelper.RunSync(async () => await SignReceivedTaskAsync(signTaskResponse, phone, phoneType));
        }

        /// <summary>
        /// Gets pdf file by the serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="includeDependents">Include dependents in pdf</param>
        /// <returns></returns>
        [ObsoleteAttribute("This method is obsolete. Use GetPdfFileAsync instead.", false)]
        public byte[] GetPdfFile(string serialNumber, bool includeDependents = false)
        {
            return AsyncHelper.RunSync(async () => await GetPdfFileAsync(serialNumber, includeDependents));
        }

        /// <summary>
        /// Gets pdf file by the serial number.
        /// </summary>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="includeDependents">Include dependents in pdf</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<byte[]> GetPdfFileAsync(string serialNumber, bool includeDependents = false, CancellationToken cancellationToken = default)
        {
            // The lookup by serial number adds one request before the export.
            var invoice = await client.Invoice.GetAsync(serialNumber, cancellationToken);
            // An unknown serial number still triggers an export request, made with Guid.Empty as
            // the id.
            var id = invoice?.Id ?? Guid.Empty;

            return await GetPdfFileAsync(id, includeDependents, cancellationToken);
        }

        /// <summary>
        /// Gets pdf files by the ids.
        /// </summary>
        /// <param name="ids">The ids</param>
        /// <param name="includeDependents">Include dependents in pdf</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<byte[]> GetPdfFileAsync(List<Guid> ids, bool includeDependents = false, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Ids = ids,
                IncludeDependents = includeDependents
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/pdf-export");

            // The response is read as a raw byte stream. When several ids are given, all documents
            // come back in this single file.
            return await client.ExecuteStreamAsync<byte[]>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets pdf file by the id.
        /// </summary>
        /// <param name="id">The id</param>
        /// <param name="includeDependents">Include dependents in pdf</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<byte[]> GetPdfFileAsync(Guid id, bool includeDependents = false, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Ids = new List<Guid> { id },
                IncludeDependents = includeDependents
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/pdf-export");

            return await client.ExecuteStreamAsync<byte[]>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets pdf files by the ids.
        /// </summary>
        /// <param name="ids">The ids</param>
        /// <param name="includeDependents">Include dependents in pdf</param>
        [ObsoleteAttribute("This method is obsolete. Use GetPdfFileAsync instead.", false)]
        public byte[] GetPdfFile(List<Guid> ids, bool includeDependents = false)
        {
            return AsyncHelper.RunSync(async () => await GetPdfFileAsync(ids, includeDependents));
        }

        /// <summary>
        /// Gets pdf file by the id.
        /// </summary>
        /// <param name="id">The id</param>
        /// <param name="includeDependents">Include dependents in pdf</param>
        [ObsoleteAttribute("This method is obsolete. Use GetPdfFileAsync instead.", false)]
        public byte[] GetPdfFile(Guid id, bool includeDependents = false)
        {
            return AsyncHelper.RunSync(async () => await GetPdfFileAsync(id, includeDependents));
        }

        /// <summary>
        /// Gets xml export file by the ids.
        /// </summary>
        /// <param name="ids">The invoice ids</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<byte[]> GetXmlFileAsync(List<Guid> ids, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Ids = ids
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/xml-export");

            return await client.ExecuteStreamAsync<byte[]>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets xml export filee by the id.
        /// </summary>
        /// <param name="id">The id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        /// <returns></returns>
        public async Task<byte[]> GetXmlFileAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                Ids = new List<Guid> { id }
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/xml-export");

            return await client.ExecuteStreamAsync<byte[]>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Gets xml export invoice file by the ids.
        /// </summary>
        /// <param name="ids">The ids</param>
        [ObsoleteAttribute("This method is obsolete. Use GetXmlFileAsync instead.", false)]
        public byte[] GetXmlFile(List<Guid> ids)
        {
            return AsyncHelper.RunSync(async () => await GetXmlFileAsync(ids));
        }

        /// <summary>
        /// Gets xml export invoice file by the id.
        /// </summary>
        /// <param name="id">The id</param>
        [ObsoleteAttribute("This method is obsolete. Use GetXmlFileAsync instead.", false)]
        public byte[] GetXmlFile(Guid id)
        {
            return AsyncHelper.RunSync(async () => await GetXmlFileAsync(id));
        }

        /// <summary>
        /// Gets invoices What you export to the xml file.
        /// </summary>
        /// <param name="fileFullName">xml file path with file name</param>
        public List<InvoiceBase> GetInvoicesFromXML(string fileFullName)
        {
            List<InvoiceBase> invoiceBases = new List<InvoiceBase>();
            ExportedData xml = XMLExport.GetInvoiceFromXMLFile(fileFullName);
            // Only signed invoice entries are converted. Other item kinds and unknown invoice
            // types are skipped without error, so the result can be shorter than the file.
            foreach (object item in xml.Items)
                if (item is SignedData data && data.Data.SignableData is Invoice inv)
                {
                    if (inv.Type == (int)Enums.XMLInvoiceDocType.Goods)
                        invoiceBases.Add(Converter.ConvertXMLInvoiceToGood(data));

                    else if (inv.Type == (int)Enums.XMLInvoiceDocType.Excise)
                        invoiceBases.Add(Converter.ConvertXMLInvoiceToExcise(data));

                    else if (inv.Type == (int)Enums.XMLInvoiceDocType.Services)
                        invoiceBases.Add(Converter.ConvertXMLInvoiceToService(data));

                    else if (inv.Type == (int)Enums.XMLInvoiceDocType.Leasing)
                        invoiceBases.Add(Converter.ConvertXMLInvoiceToLeasing(data));
                }

            return invoiceBases;
        }

        /// <summary>
        /// Imports invoices from the xml file.
        /// </summary>
        /// <param name="fileFullName">xml file path with file name</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public Task ImportXmlAsync(string fileFullName, CancellationToken cancellationToken = default)
        {
            // The server receives the path string, not the file content. The path must therefore
            // be readable by the server side.
            var model = new
            {
                FileFullName = fileFullName,
                AuthenticatedSubjectTin = client.Tin,
            };

            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/xml-import");

            return client.ExecuteAsync<object>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// Imports invoices from the xml file.
        /// </summary>
        /// <param name="fileFullName">xml file path with file name</param>
        [ObsoleteAttribute("This method is obsolete. Use ImportXmlAsync instead.", false)]
        public void ImportXml(string fileFullName)
        {
            AsyncHelper.RunSync(async () => await ImportXmlAsync(fileFullName));
        }

        /// <summary>
        /// Creates the invoices xml file for imports.
        /// </summary>
        /// <param name="fileFullName">xml file path with file name</param>
        /// <param name="goodDocs">Good invoice list</param>
        /// <param name="exciseDocs">Excise invoice list</param>
        /// <param name="serviceDocs">Service invoice list</param>
        public void CreateInvoicesXMLFile(string fileFullName, List<Good> goodDocs = null, List<Excise> exciseDocs = null, List<QuataVik.TaxService.Models.Invoices.Service> serviceDocs = null)
        {
            List<Models.XML.Invoice> invoices = new List<Models.XML.Invoice>();
            if (goodDocs != null)
                invoices.AddRange(Converter.ConvertGoodToXMLInvoice(goodDocs));
            if (exciseDocs != null)
                invoices.AddRange(Converter.ConvertExciseToXMLInvoice(exciseDocs));
            if (serviceDocs != null)
                invoices.AddRange(Converter.ConvertServiceToXMLInvoice(serviceDocs));
            // When every list is null or empty, no file is written, and any existing file at the
            // path is left untouched.
            if (invoices.Count > 0)
                XMLExport.CreateInvoiceXMLFile(invoices, fileFullName);
        }

        /// <summary>
        /// Creates the accounting documents xml file for imports.
        /// </summary>
        /// <param name="fileFullName">xml file path with file name</param>
        /// <param name="accGoodDocs">Accounting documents for goods list</param>
        /// <param name="accServiceDocs">Accounting documents for services list</param>
        /// <param name="accTransportationDocs">Accounting documents for transportation list</param>
        public void CreateAccDocsXMLFile(string fileFullName, List<AccDocGoods> accGoodDocs = null, List<AccDocServices> accServiceDocs = null, List<AccDocTransportation> accTransportationDocs = null)
        {
            List<AccountingDocument> accs = new List<AccountingDocument>();
            if (accGoodDocs != null)
                accs.AddRange(Converter.ConvertGoodToXMLAccDoc(accGoodDocs));
            if (accServiceDocs != null)
                accs.AddRange(Converter.ConvertServiceToXMLAccDoc(accServiceDocs));
            if (accTransportationDocs != null)
                accs.AddRange(Converter.ConvertTransportationToXMLAccDoc(accTransportationDocs));
            // No file is written when there are no documents.
            if (accs.Count > 0)
                XMLExport.CreateAccDocXMLFile(accs, fileFullName);
        }

        /// <summary>
        /// Gets accounting documents What you export to the xml file.
        /// </summary>
        /// <param name="fileFullName">xml file path with file name</param>
        public List<AccDocBase> GetAccDocsFromXML(string fileFullName)
        {
            List<AccDocBase> accDocBase = new List<AccDocBase>();
            ExportedAccDocData xmlFile = XMLExport.GetAccDocFromXMLFile(fileFullName);
            // Only signed accounting document entries of the three known types are converted.
            // Everything else is skipped.
            foreach (object xmlItem in xmlFile.Items)
                if (xmlItem is SignedAccDocData data && data.Data.SignableData is AccountingDocument acc)
                {
                    if (acc.Type == (int)Enums.XMLAccDocType.AccDocGoods)
                        accDocBase.Add(Converter.ConvertXMLAccDocToAccDocGood(data));
                    else if (acc.Type == (int)Enums.XMLAccDocType.AccDocServices)
                        accDocBase.Add(Converter.ConvertXMLAccDocToAccDocService(data));
                    else if (acc.Type == (int)Enums.XMLAccDocType.AccDocTransportation)
                        accDocBase.Add(Converter.ConvertXMLAccDocToAccDocTransportation(data));
                }

            return accDocBase;
        }

        /// <summary>
        /// Gets the XML file type
        /// </summary>
        /// <param name="fileFullName">xml file path with file name</param>
        public Enums.TaxDocType GetXMLTaxType(string fileFullName)
        {
            return XMLExport.GetXMLTaxType(fileFullName);
        }

        /// <summary>
        /// Validates and reflects declaration marking codes
        /// </summary>
        /// <param name="invoiceId">The invoice id</param>
        /// <param name="markings">List of declaration marking codes</param>
        /// <param name="tempFileFullName">Can specify custom filepath to save temp .csv file</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        private async Task<FailureResponse> ValidateAndAssignMarkingsAsync(Guid invoiceId, List<string> markings, string tempFileFullName = "", CancellationToken cancellationToken = default)
        {
            // With no custom path, the temp file is named after the invoice, for example
            // <temp>/<invoiceId>.csv. Two concurrent imports for the same invoice write the same
            // file.
            string filePath = string.IsNullOrWhiteSpace(tempFileFullName) 
                ? Path.Combine(Path.GetTempPath(), invoiceId.ToString() + ".csv")
                : tempFileFullName;

            // The codes go through a file because the import endpoint takes a CSV upload rather
            // than a JSON list.
            ExportMarkings(markings, filePath);

            // This calls the overload that takes a file path, not a recursive call, because the
            // third argument is a string path.
            FailureResponse failureResponse = await ValidateAndAssignMarkingsAsync(invoiceId, filePath, cancellationToken);

            // Removal only runs when validation returns. If it throws, the temp file stays on
            // disk. Removal itself throws if the file is already gone.
            RemoveMarkingsFile(filePath);

            return failureResponse;
        }

        /// <summary>
        /// Validates and reflects declaration marking codes from file
        /// </summary>
        /// <param name="invoiceId">The invoice id</param>
        /// <param name="fileFullName">The filepath</param>        
        /// <param name="cancellationToken">The cancellation token. </param>
        private async Task<FailureResponse> ValidateAndAssignMarkingsAsync(Guid invoiceId, string fileFullName, CancellationToken cancellationToken = default)
        {
            FailureResponse failureResponse = null;

            try
            {
                // The invoice id travels in the query string, and the CSV file is sent as the
                // body.
                var urlBuilder_ = client.CreateURLBuilder("/api/import/csv", new UrlQuery { { "invoiceId", invoiceId } });
                await client.ExecuteAsync<FailureResponse>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, null, fileFullName);
            }
            catch (ApiException ex) when (ex.Code == "fault/client/codes")
            {
                // Only the codes fault is turned into a result with the list of failed codes. Any
                // other API error propagates. On success the result is null.
                failureResponse = new FailureResponse() { Code = ex.Code, Message = ex.Message, Codes = ex.FailedCodes };
            }

            return failureResponse;
        }

        /// <summary>
        /// Concatenates declaration marking codes of a given invoice, validates and reflects them
        /// </summary>
        /// <param name="invoiceId">The invoice id</param>
        /// <param name="markings">List of declaration marking codes</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        private async Task AssignMarkingsAsync(Guid invoiceId, List<string> markings, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                InvoiceId = invoiceId,
                Codes = markings
            };

            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/assign-codes");

            await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
        }

        /// <summary>
        /// Concatenates declaration marking codes of a given saved invoice, validates and reflects them
        /// </summary>
        /// <param name="serialNumber">The serial number</param>
        /// <param name="markings">List of declaration marking codes</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        private async Task IssuedAssignMarkingsAsync(string serialNumber, List<string> markings, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                SerialNumber = serialNumber,
                Codes = markings
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/issued-assign-codes");

            // This call passes true where the draft assign call passes false.
            await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, true);
        }

        /// <summary>
		/// System returns the declaration marking codes that were reflected on the invoice as a file with CSV type
        /// </summary>
        /// <param name="invoiceId">The invoice id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task<byte[]> ExportMarkingsAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                InvoiceId = invoiceId
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/csv-export");

            return await client.ExecuteStreamAsync<byte[]>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model);
        }

        /// <summary>
        /// System returns the declaration marking codes that were reflected on the invoice as a file with CSV type
        /// </summary>
        /// <param name="invoiceId">The invoice id</param>
        [ObsoleteAttribute("This method is obsolete. Use ExportMarkingsAsync instead.", false)]
        public byte[] ExportMarkings(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await ExportMarkingsAsync(invoiceId));
        }

        /// <summary>
        /// Exports declaration marking codes into CSV file
        /// </summary>
        /// <param name="markings">List of declaration marking codes</param>
        /// <param name="fileFullName">The filepath</param>        
        public void ExportMarkings(List<string> markings, string fileFullName)
        {
            // Each marking is written on its own line. The file is overwritten.
            WriteLinesAsCsv(fileFullName, markings);
        }

        /// <summary>
        /// Handles character escaping for .CSV files
        /// </summary>
        /// <param name="field">String to be analysed</param>        
        public static string EscapeField(string field)
        {
            // A null marking becomes an empty line instead of throwing.
            if (field == null)
            {
                return "";
            }

            // Quoting is decided on the original text, before quotes are doubled.
            bool needsQuoting = field.Contains(",") || field.Contains("\"") || field.Contains("\n") || field.Contains("\r");
            string escapedField = field.Replace("\"", "\"\"");

            // For a"b,c the result is "a""b,c". A plain code like ABC123 is written without
            // quotes.
            return !needsQuoting ? escapedField : "\"" + escapedField + "\"";
        }

        /// <summary>
        /// Exports CSV file with specified name
        /// </summary>
        /// <param name="fileFullName">The filepath</param>
        /// <param name="lines">Lines that will be inserted in the file</param>
        public static void WriteLinesAsCsv(string fileFullName, IEnumerable<string> lines)
        {
            // FileMode.Create truncates an existing file, so earlier contents are lost.
            using var fs = XMLExport.CreateFileStream(fileFullName, FileMode.Create, FileAccess.Write);
            // The writer is disposed before the stream because using declarations release in
            // reverse order, so the buffered lines are flushed before the file closes.
            using var sw = new StreamWriter(fs);

            foreach (string line in lines)
            {
                sw.WriteLine(EscapeField(line));
            }
        }

        /// <summary>
        /// Removes CSV file from specified path
        /// </summary>
        /// <param name="fileFullName">The filepath</param>
        public void RemoveMarkingsFile(string fileFullName)
        {
            try
            {
                // A missing file is an error here, not a silent no-op.
                if(File.Exists(fileFullName))
                    File.Delete(fileFullName);
                else
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.FileDoesNotExist), fileFullName));
            }
            catch (UnauthorizedAccessException)
            {
                // Permission, IO, bad-path and unsupported-path failures are all reported as an
                // incorrect directory path.
                throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
            }
            catch (IOException)
            {
                throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
            }
            catch (ArgumentException)
            {
                throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
            }
            catch (NotSupportedException)
            {
                throw new ApiException(string.Format(Resources.Get(ResourceKey.IncorrectDirectoryPath), fileFullName));
            }
        }

        /// <summary>
        /// Imports declaration marking codes from list of strings or from CSV file
        /// </summary>
        /// <param name="id">The invoice id</param>
        /// <param name="markings">List of declaration marking codes</param>
        /// <param name="rewrite">If false then will not allow to rewrite overwrite already appended marking codes to an invoice</param>
        /// <param name="ignoreWarnings">If true, the markings warnings will be ignored and the markings will be assigned</param>
        /// <param name="fileFullName">Can specify the filepath to import from filepath as a CSV file</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task<FailureResponse> ImportMarkingsAsync(Guid id, List<string> markings, bool rewrite, bool ignoreWarnings = false, string fileFullName = "", CancellationToken cancellationToken = default)
        {
            FailureResponse failureResponse = null;

            // The invoice is loaded first because the branch taken depends on whether it has been
            // issued.
            var taxDoc = await client.Invoice.GetInvoiceAsync(id, cancellationToken);
            if (taxDoc == null)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));

            //save
            if (taxDoc.IssuedAt is not null)
            {
                // Once the invoice is approved, markings can no longer be changed.
                if (taxDoc.ApprovedAt is not null)
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.ImpossibleReflectMarkings), taxDoc.SerialNo ));

                await client.Dispatcher.IssuedAssignMarkingsAsync(taxDoc.SerialNo, markings, cancellationToken);
            }

            // draft
            else
            {
                // A draft that already has codes needs rewrite set to true. Otherwise the import
                // is refused before anything is sent.
                if (taxDoc.HasCodes)
                {
                    if (rewrite)
                    {
                        try
                        {
                            // Errors from clearing old codes are swallowed, and the import
                            // continues.
                            await client.Dispatcher.RemoveDraftInvoiceMarkingsAsync(id, cancellationToken);
                        }
                        catch (Exception)
                        { }
                    }
                    else
                        throw new ApiException(Resources.Get(ResourceKey.MarkingsAreAlreadyReflected));
                }

                try
                {
                    // When fileFullName is given it is used as the temp CSV path and is rewritten
                    // from markings. It is not read as an existing file.
                    failureResponse = await client.Dispatcher.ValidateAndAssignMarkingsAsync(id, markings, fileFullName, cancellationToken);
                }
                catch (ApiException ex) when (ex.Code != "fault/client/codes")
                {
                    throw;
                }

                // When validation reported failed codes and the caller asked to ignore warnings,
                // the same list is sent again through the plain assign endpoint.
                if (ignoreWarnings && failureResponse != null)
                    await client.Dispatcher.AssignMarkingsAsync(id, markings, cancellationToken);
            }


            return failureResponse;
        }

        /// <summary>
        /// Imports declaration marking codes from list of strings or from CSV file
        /// </summary>
        /// <param name="id">The invoice id</param>
        /// <param name="markings">List of declaration marking codes</param>
        /// <param name="rewrite">If false then will not allow to rewrite overwrite already appended marking codes to an invoice</param>
        /// <param name="ignoreWarnings">If true, the markings warnings will be ignored and the markings will be assigned</param>
        /// <param name="fileFullName">Can specify the filepath to import from filepath as a CSV file</param>
        [ObsoleteAttribute("This method is obsolete. Use ImportMarkingsAsync instead.", false)]
        public FailureResponse ImportMarkings(Guid id, List<string> markings, bool rewrite, bool ignoreWarnings = false, string fileFullName = "")
        {
            return AsyncHelper.RunSync(async () => await ImportMarkingsAsync(id, markings, rewrite, ignoreWarnings, fileFullName));
        }

        /// <summary>
        /// Resets all entered marking codes for the appended invoice.
        /// </summary>
        /// <param name="invoiceId">The invoice id</param>
        /// <param name="cancellationToken">The cancellation token. </param>
        public async Task RemoveDraftInvoiceMarkingsAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var model = new
            {
                InvoiceId = invoiceId
            };
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/remove-emark-codes");

            await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model, false);
        }

        /// <summary>
        /// Resets all entered marking codes for the appended invoice.
        /// </summary>
        /// <param name="invoiceId">The invoice id</param>
        [ObsoleteAttribute("This method is obsolete. Use RemoveDraftInvoiceMarkingsAsync instead.", false)]
        public void RemoveDraftInvoiceMarkings(Guid invoiceId)
        {
            AsyncHelper.RunSync(async () => await RemoveDraftInvoiceMarkingsAsync(invoiceId));
        }

        /// <summary>
        /// Removes a draft accounting document
        /// </summary>
        /// <param name="accDocType">The accounting document type</param>
        /// <param name="id">The id</param>
        public async Task RemoveDraftAsync(Enums.AccDocType accDocType, Guid id)
        {
            // An AccDocType with no matching branch does nothing and raises no error.
            if(accDocType == Enums.AccDocType.AccDocGoods)
                await client.AccDocGoods.RemoveDraftAsync(id);

            else if (accDocType == Enums.AccDocType.AccDocTransportation)
                await client.AccDocTransportation.RemoveDraftAsync(id);

            else if (accDocType == Enums.AccDocType.AccDocServices)
                await client.AccDocServices.RemoveDraftAsync(id);

            else if (accDocType == Enums.AccDocType.AccDocExportEEU)
                await client.AccDocExportEEU.RemoveDraftAsync(id);

            else if (accDocType == Enums.AccDocType.AccDocTraceableG)
                await client.AccDocTraceableG.RemoveDraftAsync(id);
        }

        /// <summary>
        /// Remove a draft Accounting Document
        /// </summary>
        /// <param name="accDocType">The accounting document type</param>
        /// <param name="id">The id</param>
        [ObsoleteAttribute("This method is obsolete. Use RemoveDraftAsync instead.", false)]
        public void RemoveDraft(Enums.AccDocType accDocType, Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveDraftAsync(accDocType, id));
        }

        /// <summary>
        /// Remove a draft invoice
        /// </summary>
        /// <param name="invoiceType">The invoice type</param>
        /// <param name="id">The id</param>
        public async Task RemoveDraftAsync(Enums.InvoiceType invoiceType, Guid id)
        {
            // An InvoiceType with no matching branch returns without removing anything. VatReturn
            // is routed to the VatRefund client.
            if (invoiceType == Enums.InvoiceType.Excise)
                await client.Excise.RemoveDraftAsync(id);

            else if (invoiceType == Enums.InvoiceType.Goods)
                await client.Goods.RemoveDraftAsync(id);

            else if (invoiceType == Enums.InvoiceType.Services)
                await client.Services.RemoveDraftAsync(id);

            else if (invoiceType == Enums.InvoiceType.VatReturn)
                await client.VatRefund.RemoveDraftAsync(id);

            else if (invoiceType == Enums.InvoiceType.Leasing)
                await client.Leasing.RemoveDraftAsync(id);
        }

        /// <summary>
        /// Remove a draft invoice
        /// </summary>
        /// <param name="invoiceType">The invoice type</param>
        /// <param name="id">The id</param>
        [ObsoleteAttribute("This method is obsolete. Use RemoveDraftAsync instead.", false)]
        public void RemoveDraft(Enums.InvoiceType invoiceType, Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveDraftAsync(invoiceType, id));
        }
    }
}
