/*
 * Fetches tax documents from a remote service through a shared TaxServiceClient, posting anonymous
 * request objects to endpoints under /api/invoice and returning the deserialized results. Lookups
 * by id or serial number go straight to one endpoint. Each typed list query (draft, received,
 * submitted or cancelled, for invoices or AccDoc documents) fixes a direction and a status and
 * then funnels into the public GetListAsync. That method requires a complete date range, or a
 * serial number to derive one, and picks the narrowest of the created, issued and supply ranges.
 * It splits that range into six-month chunks and, for each chunk, builds a filter string with
 * GetCondition and fetches it through the private GetListAsync. The filter embeds the client's Tin
 * and Login, and most async methods have a synchronous twin that blocks through
 * AsyncHelper.RunSync without a cancellation token.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models;
using System.Net.Http.Json;

namespace QuataVik.TaxService.Client
{
    /// <summary>
    /// Keeps no state beyond the shared client, so one instance can serve any number of calls.
    /// </summary>
    public class TaxDocsClient
    {
        /// <summary>
        /// Shared transport that builds URLs and executes requests; it also supplies the Tin and
        /// Login values that GetCondition writes into list filters.
        /// </summary>
        private readonly TaxServiceClient client;
        /// <summary>
        /// Base path for every endpoint in this class; each method appends its own segment, such as
        /// /invoice-count, before asking the client for a full URL.
        /// </summary>
        private const string apiUrl = "/api/invoice";

        /// <summary>
        /// Internal, so only code in the same assembly can construct this wrapper; the given client
        /// is kept for the lifetime of the instance.
        /// </summary>
        internal TaxDocsClient(TaxServiceClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Asks the service how many documents match a filter string built by GetCondition. Only
        /// the condition is sent, with no status, paging or sorting, and the private GetListAsync
        /// uses the number to size a page that holds every match.
        /// </summary>
        public async Task<int> GetCountAsync(string condition, CancellationToken cancellationToken = default)
        {
            // The condition travels in a property named Condition; the trailing empty-string
            // argument to ExecuteAsync is the same in every request this class makes.
            var request = new { Condition = condition };
            var url_ = client.CreateURLBuilder($"{apiUrl}/invoice-count");
            return await client.ExecuteAsync<int>(HttpMethod.Post, url_.ToString(), cancellationToken, request, "");
        }

        /// <summary>
        /// Posts the id to the invoice-by-id endpoint and returns the response read as a string; it
        /// does not use the list endpoint that GetInvoiceAsync goes through.
        /// </summary>
        public async Task<string> GetDocTypeAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var request = new { Id = id };
            var url_ = client.CreateURLBuilder($"{apiUrl}/invoice-by-id");
            return await client.ExecuteAsync<string>(HttpMethod.Post, url_.ToString(), cancellationToken, request, "");
        }

        /// <summary>
        /// Blocking form of GetDocTypeAsync; it runs with the default cancellation token, so the
        /// caller cannot cancel it.
        /// </summary>
        public string GetDocType(Guid id) => AsyncHelper.RunSync(async () => await GetDocTypeAsync(id));


        /// <summary>
        /// Reuses the list-by-id endpoint with a one-element id list instead of calling a
        /// single-document endpoint.
        /// </summary>
        public async Task<TaxDoc?> GetInvoiceAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var result = await GetInvoiceListAsync(new List<Guid>() { id }, cancellationToken);
            // Returns the first element when the service sends a non-empty list; a null result and
            // an empty list both come back as null.
            if (result != null && result.Count > 0) return result[0];
            else return null;
        }

        /// <summary>
        /// Blocking form of GetInvoiceAsync with no cancellation token.
        /// </summary>
        public TaxDoc? GetInvoice(Guid id) => AsyncHelper.RunSync(async () => await GetInvoiceAsync(id));


        /// <summary>
        /// Sends all ids in one request under the Id property; the returned list is passed through
        /// as received, with no matching against the requested ids.
        /// </summary>
        public async Task<List<TaxDoc>?> GetInvoiceListAsync(List<Guid> ids, CancellationToken cancellationToken = default)
        {
            var request = new { Id = ids };
            var url_ = client.CreateURLBuilder($"{apiUrl}/invoice-list-by-id");
            return await client.ExecuteAsync<List<TaxDoc>?>(HttpMethod.Post, url_.ToString(), cancellationToken, request, "");
        }

        /// <summary>
        /// Blocking form of GetInvoiceListAsync; the parameter named id is the whole id list.
        /// </summary>
        public List<TaxDoc>? GetInvoiceList(List<Guid> id) => AsyncHelper.RunSync(async () => await GetInvoiceListAsync(id));


        /// <summary>
        /// Looks up one document by serial number; the public GetListAsync calls this to derive an
        /// issued date when the caller supplied only a serial number.
        /// </summary>
        public async Task<TaxDoc?> GetAsync(string serialNumber, CancellationToken cancellationToken = default)
        {
            var request = new { SerialNumber = serialNumber };
            var url_ = client.CreateURLBuilder($"{apiUrl}/invoice-by-serial-no");
            return await client.ExecuteAsync<TaxDoc?>(HttpMethod.Post, url_.ToString(), cancellationToken, request, "");
        }

        /// <summary>
        /// Blocking form of GetAsync with no cancellation token.
        /// </summary>
        public TaxDoc? Get(string serialNumber) => AsyncHelper.RunSync(async () => await GetAsync(serialNumber));


        /// <summary>
        /// Sends one filtered, sorted and paged query to the invoice-list endpoint. The status
        /// travels as a separate encoded field alongside the condition string. A pageLimit of zero
        /// means fetch everything: the method first asks GetCountAsync for the number of matches
        /// and sizes the page from it.
        /// </summary>
        async Task<List<TaxDoc>?> GetListAsync(Status status, string condition, int pageOffset = 0, int pageLimit = 0,
                    string sortCol = "createdAt", bool sortAsc = false, CancellationToken cancellationToken = default)
        {
            // Zero is the default in every public list method, so unless a caller sets a limit,
            // each chunk fetches all of its matches in one page at the cost of an extra count
            // request.
            if (pageLimit == 0)
            {
                var count = await GetCountAsync(condition, cancellationToken);
                // One above the count, so the page covers every matching row; a count of 37 gives
                // a limit of 38. The count request carries no status field, so it counts by the
                // condition alone.
                pageLimit = count + 1;
            }

            var request = new
            {
                Condition = condition,
                PageOffset = pageOffset,
                PageLimit = pageLimit,
                SortColumn = sortCol,
                SortAsc = sortAsc,
                Status = EncodeDecodeTypes.EncodeStatus(status)
            };

            var url_ = client.CreateURLBuilder($"{apiUrl}/invoice-list");
            return await client.ExecuteAsync<List<TaxDoc>?>(HttpMethod.Post, url_.ToString(), cancellationToken, request, "");
        }

        /// <summary>
        /// Main list query behind every typed wrapper below. It validates the date input, narrows
        /// the work to one date kind, and issues one request per six-month chunk, concatenating the
        /// results in chunk order. Paging is applied inside each chunk: pageOffset and pageLimit
        /// repeat for every chunk instead of spanning the combined list.
        /// </summary>
        public async Task<List<TaxDoc>?> GetListAsync(ReceivedOrSubmittedType type, Status status, TaxDocType taxDocType = TaxDocType.None,
                                     DateTime? createdStartDate = null, DateTime? createdEndDate = null, DateTime? issuedStartDate = null,
                                     DateTime? issuedEndDate = null, string supplierTin = "", string supplierName = "", string buyerTin = "",
                                     string buyerName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
                                     int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
                                     CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None, bool showOnlyCurrentUser = false,
                                     CancellationState cancellationState = CancellationState.None,
                                     List<short>? invoiceTypes = null, SupplierTaxRegime supplierTaxRegime = SupplierTaxRegime.None,
                                     CancellationToken cancellationToken = default)
        {
            // A pair counts only when both its start and end are set. Because && binds tighter
            // than ||, this reads as "no complete created, issued or supply pair exists", so a
            // lone start or end date does not satisfy the check.
            if (!(createdStartDate != null && createdEndDate != null
                || issuedStartDate != null && issuedEndDate != null
                || supplyStartDate != null && supplyEndDate != null))
            {
                // With no complete date pair, a serial number is the only way forward; otherwise
                // an ApiException is thrown with a text from Resources.
                if (string.IsNullOrWhiteSpace(serialNumber))
                {
                    // Draft status selects a different resource key from the other statuses; the
                    // draft wrappers take no serial number, so they always land here when their
                    // dates are incomplete.
                    if (status == Status.Draft) throw new ApiException(Resources.Get(ResourceKey.NeedToFillDateTime));
                    else throw new ApiException(Resources.Get(ResourceKey.NeedToFillDateTimeOrSerialNumber));
                }
                else
                {
                    // Fetches the document with that serial number so its issue day can serve as a
                    // one-day issued range. Since no other pair is complete in this branch, that
                    // range becomes the only candidate for GetSmallestDateInterval.
                    var doc = await GetAsync(serialNumber, cancellationToken);

                    // If the lookup returns null, or the document has no IssuedAt, both bounds
                    // become null and no complete pair exists, so GetSmallestDateInterval falls
                    // back to its default tuple.
                    issuedStartDate = doc?.IssuedAt?.Date;
                    issuedEndDate = doc?.IssuedAt?.Date;
                }
            };

            // Starts empty, so a range that yields no chunks still returns an empty list rather
            // than null.
            List<TaxDoc>? result = [];

            // Only the narrowest complete range is split into chunks. The other date bounds pass
            // to GetCondition unchanged, so every chunk still respects them.
            var smallestInterval = GetSmallestDateInterval(createdStartDate, createdEndDate, issuedStartDate, issuedEndDate, supplyStartDate, supplyEndDate);

            // Consecutive inclusive chunks of the chosen range, which GetCondition turns into
            // whole-day bounds.
            var years = GetDateRange(smallestInterval.Start, smallestInterval.End);

            foreach (var year in years)
            {
                string condition;
                // The chunk bounds replace only the start and end of the chosen date kind; the
                // named arguments select which pair receives them.
                switch (smallestInterval.Filter)
                {
                    case FilterDateType.Created:
                        condition = GetCondition(type, taxDocType, createdStartDate: year.Start, createdEndDate: year.End, issuedStartDate, issuedEndDate, supplierTin, supplierName,
                            buyerTin, buyerName, serialNumber, supplyStartDate, supplyEndDate, correctionState, approvalState, cancellationState, showOnlyCurrentUser,
                                                    invoiceTypes, supplierTaxRegime);
                        break;
                    case FilterDateType.Issued:
                        condition = GetCondition(type, taxDocType, createdStartDate, createdEndDate, issuedStartDate: year.Start, issuedEndDate: year.End, supplierTin, supplierName, buyerTin,
                                                    buyerName, serialNumber, supplyStartDate, supplyEndDate, correctionState, approvalState, cancellationState, showOnlyCurrentUser,
                                                    invoiceTypes, supplierTaxRegime);
                        break;
                    case FilterDateType.Supply:
                        condition = GetCondition(type, taxDocType, createdStartDate, createdEndDate, issuedStartDate, issuedEndDate, supplierTin, supplierName, buyerTin,
                                                    buyerName, serialNumber, supplyStartDate: year.Start, supplyEndDate: year.End, correctionState, approvalState, cancellationState, showOnlyCurrentUser,
                                                    invoiceTypes, supplierTaxRegime);
                        break;
                    // Reached only when the interval's Filter is none of the three kinds. That can
                    // happen only through the default tuple, and only if FilterDateType's zero
                    // value is not one of them.
                    default: throw new ApiException("Something went wrong");
                }

                // One request per chunk, each with the same status, sort and paging; requests are
                // awaited one after another rather than in parallel.
                var docs = await GetListAsync(status, condition, pageOffset, pageLimit, sortCol, sortAsc, cancellationToken);
                // Appends in chunk order, so the combined list is grouped by chunk, and the sort
                // column orders rows only within each chunk.
                result.AddRange(docs!);
            }

            return result;
        }

        /// <summary>
        /// Returns which of the created, issued or supply ranges spans the fewest days, together
        /// with its bounds. Pairs with a missing start or end are ignored. On a tie, OrderBy keeps
        /// list order, so Created wins over Issued and Issued wins over Supply.
        /// </summary>
        private static (FilterDateType Filter, DateTime Start, DateTime End) GetSmallestDateInterval(DateTime? createdStartDate,
                DateTime? createdEndDate, DateTime? issuedStartDate, DateTime? issuedEndDate, DateTime? supplyStartDate, DateTime? supplyEndDate)
        {
            // Days comes from TimeSpan.Days, so a range within one day counts as 0. An end before
            // its start gives a negative number, which sorts first; GetDateRange then yields no
            // chunks and the query returns an empty list.
            var rangeList = new List<(FilterDateType Filter, DateTime? StartDate, DateTime? EndDate, int? Days)>()
            {
                (FilterDateType.Created, createdStartDate, createdEndDate, createdStartDate == null || createdEndDate == null ? null : (createdEndDate.Value - createdStartDate.Value).Days),
                (FilterDateType.Issued, issuedStartDate, issuedEndDate, issuedStartDate == null || issuedEndDate == null ? null : (issuedEndDate.Value - issuedStartDate.Value).Days),
                (FilterDateType.Supply, supplyStartDate, supplyEndDate, supplyStartDate == null || supplyEndDate == null ? null : (supplyEndDate.Value - supplyStartDate.Value).Days),
            };

            // With no complete pair, FirstOrDefault returns the default tuple, with Filter at its
            // zero value and both dates at DateTime.MinValue. The ! operators cannot meet null,
            // because Days is set only when both dates are.
            return rangeList.Where(i => i.Days != null).OrderBy(i => i.Days!.Value).Select(i => (i.Filter, i.StartDate!.Value, i.EndDate!.Value)).FirstOrDefault();
        }

        /// <summary>
        /// Splits an inclusive date range into consecutive pieces of at most six calendar months,
        /// each starting the day after the previous one ends. For example, day 1 of a month through
        /// day 1 of the month twelve later gives two pieces: day 1 to day 1 six months on, then day
        /// 2 of that month to the final end. A start after the end gives an empty list, and equal
        /// start and end give one piece.
        /// </summary>
        private static List<(DateTime Start, DateTime End)> GetDateRange(DateTime startDate, DateTime endDate)
        {
            var result = new List<(DateTime, DateTime)>();

            DateTime currentStart = startDate;
            // Compares full DateTime values, so any time of day on the inputs still affects where
            // the loop stops, even though GetCondition later keeps only the date.
            while (currentStart <= endDate)
            {
                // AddMonths keeps the day of month where the target month has it and otherwise
                // clamps to that month's last day, so a start on day 31 can end on day 30 or
                // earlier.
                DateTime currentEnd = currentStart.AddMonths(6);

                // Caps the last piece at the requested end so no chunk reaches past the caller's
                // range.
                if (currentEnd > endDate) currentEnd = endDate;

                result.Add((currentStart, currentEnd));

                // The next piece begins one day later. GetCondition widens each start to 00:00:00
                // and each end to 23:59:59, so consecutive pieces cover adjacent whole days and no
                // day appears in two pieces.
                currentStart = currentEnd.AddDays(1);
            }

            return result;
        }


        /// <summary>
        /// Blocking form of GetListAsync. It passes no supplier tax regime, so that filter stays at
        /// None, and it passes no cancellation token.
        /// </summary>
        public List<TaxDoc>? GetList(ReceivedOrSubmittedType type, Status status, TaxDocType taxDocType = TaxDocType.None, DateTime? createdStartDate = null,
                        DateTime? createdEndDate = null, DateTime? issuedStartDate = null, DateTime? issuedEndDate = null, string supplierTin = "",
                        string supplierName = "", string buyerTin = "", string buyerName = "", string serialNumber = "", DateTime? supplyStartDate = null,
                        DateTime? supplyEndDate = null, int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
                        CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None, bool showOnlyCurrentUser = false,
                        CancellationState cancellationState = CancellationState.None,
                        List<short>? invoiceTypes = null) => AsyncHelper.RunSync(async () => await GetListAsync(type, status, taxDocType, createdStartDate,
                                             createdEndDate, issuedStartDate, issuedEndDate, supplierTin, supplierName, buyerTin, buyerName, serialNumber,
                                             supplyStartDate, supplyEndDate, pageOffset, pageLimit, sortCol, sortAsc, correctionState, approvalState, showOnlyCurrentUser,
                                             cancellationState, invoiceTypes));


        /// <summary>
        /// AccDoc drafts: direction and status are fixed to Draft. Only created and supply ranges
        /// are accepted, so a call without one complete pair throws, because there is no serial
        /// number to fall back on. The accDocTypes argument becomes invoiceTypes, which
        /// GetCondition casts to AccDocType.
        /// </summary>
        public async Task<List<TaxDoc>?> GetDraftAccDocsAsync(string supplierTin = "", string supplierName = "", string buyerTin = "",
            string buyerName = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, bool showOnlyCurrentUser = false,
            DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? accDocTypes = null, CancellationToken cancellationToken = default) =>
                                    await GetListAsync(ReceivedOrSubmittedType.Draft, Status.Draft, TaxDocType.AccDoc, createdStartDate, createdEndDate, supplierTin: supplierTin, supplierName: supplierName,
                                        buyerTin: buyerTin, buyerName: buyerName, supplyStartDate: supplyStartDate, supplyEndDate: supplyEndDate,
                                        showOnlyCurrentUser: showOnlyCurrentUser, invoiceTypes: accDocTypes, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetDraftAccDocsAsync; the buyerTinName argument is passed in the
        /// buyerName position.
        /// </summary>
        public List<TaxDoc>? GetDraftAccDocs(string supplierTin = "", string supplierName = "", string buyerTin = "",
                        string buyerTinName = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, bool showOnlyCurrentUser = false,
                        DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? accDocTypes = null) =>
            AsyncHelper.RunSync(async () => await GetDraftAccDocsAsync(supplierTin, supplierName, buyerTin, buyerTinName, supplyStartDate, supplyEndDate,
                                        showOnlyCurrentUser, createdStartDate, createdEndDate, accDocTypes));


        /// <summary>
        /// AccDoc documents where this client is the buyer. The request's status field is Approved,
        /// while the received clause in GetCondition allows Issued or Approved. No buyer filters
        /// are taken, since the buyer TIN comes from the client.
        /// </summary>
        public async Task<List<TaxDoc>?> GetReceivedAccDocsAsync(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
                string supplierTin = "", string supplierName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
                CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None,
                int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
                DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? accDocTypes = null,
                SupplierTaxRegime supplierTaxRegime = SupplierTaxRegime.None, CancellationToken cancellationToken = default) =>
                                await GetListAsync(ReceivedOrSubmittedType.Received, Status.Approved, TaxDocType.AccDoc, createdStartDate: createdStartDate, createdEndDate: createdEndDate,
                                    issuedStartDate: issuedStartDate, issuedEndDate: issuedEndDate, supplierTin: supplierTin, supplierName: supplierName,
                                    serialNumber: serialNumber, supplyStartDate: supplyStartDate, supplyEndDate: supplyEndDate, pageOffset: pageOffset, pageLimit: pageLimit,
                                    sortCol: sortCol, sortAsc: sortAsc, correctionState: correctionState, approvalState: approvalState,
                                    invoiceTypes: accDocTypes, supplierTaxRegime: supplierTaxRegime, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetReceivedAccDocsAsync with no cancellation token.
        /// </summary>
        public List<TaxDoc>? GetReceivedAccDocs(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
                        string supplierTin = "", string supplierName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
                        CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None,
                        int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
                        DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? accDocTypes = null,
                        SupplierTaxRegime supplierTaxRegime = SupplierTaxRegime.None) =>
                        AsyncHelper.RunSync(async () => await GetReceivedAccDocsAsync(issuedStartDate, issuedEndDate, supplierTin, supplierName, serialNumber, supplyStartDate,
                                        supplyEndDate, correctionState, approvalState, pageOffset, pageLimit, sortCol, sortAsc, createdStartDate,
                                        createdEndDate, accDocTypes, supplierTaxRegime));


        /// <summary>
        /// AccDoc documents where the client is supplier or beneficiary, sent with status Issued.
        /// The positional arguments must stay in GetListAsync's parameter order, and no supplier
        /// tax regime is passed.
        /// </summary>
        public async Task<List<TaxDoc>?> GetSubmittedAccDocsAsync(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
            string supplierTin = "", string supplierName = "", string buyerTin = "", string buyerName = "", string serialNumber = "",
            DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, CorrectionState correctionState = CorrectionState.None,
            ApprovalState approvalState = ApprovalState.None, int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
            bool showOnlyCurrentUser = false, DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? accDocTypes = null, CancellationToken cancellationToken = default) =>
                        await GetListAsync(ReceivedOrSubmittedType.Submitted, Status.Issued, TaxDocType.AccDoc, createdStartDate, createdEndDate, issuedStartDate, issuedEndDate,
                            supplierTin, supplierName, buyerTin, buyerName, serialNumber, supplyStartDate, supplyEndDate, pageOffset, pageLimit, sortCol, sortAsc,
                            correctionState, approvalState, showOnlyCurrentUser: showOnlyCurrentUser,
                                    invoiceTypes: accDocTypes, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetSubmittedAccDocsAsync with no cancellation token.
        /// </summary>
        public List<TaxDoc>? GetSubmittedAccDocs(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null, string supplierTin = "",
            string supplierName = "", string buyerTin = "", string buyerName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
            CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None,
            int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false, bool showOnlyCurrentUser = false, DateTime? createdStartDate = null,
            DateTime? createdEndDate = null, List<short>? accDocTypes = null) =>
                AsyncHelper.RunSync(async () => await GetSubmittedAccDocsAsync(issuedStartDate, issuedEndDate, supplierTin, supplierName,
                                buyerTin, buyerName, serialNumber, supplyStartDate, supplyEndDate, correctionState, approvalState,
                                pageOffset, pageLimit, sortCol, sortAsc, showOnlyCurrentUser, createdStartDate, createdEndDate, accDocTypes));


        /// <summary>
        /// Cancelled AccDoc documents in which the client appears as supplier, beneficiary or
        /// buyer, sent with status Cancelled. No supplier filters or approval state are taken,
        /// while a cancellationState narrows the result further.
        /// </summary>
        public async Task<List<TaxDoc>?> GetCancelledAccDocsAsync(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
            DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, string buyerTin = "", string buyerName = "", string serialNumber = "",
            CorrectionState correctionState = CorrectionState.None, CancellationState cancellationState = CancellationState.None, int pageOffset = 0, int pageLimit = 0,
            string sortCol = "createdAt", bool sortAsc = false, DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? accDocTypes = null, CancellationToken cancellationToken = default) =>
                        await GetListAsync(ReceivedOrSubmittedType.Cancelled, Status.Cancelled, TaxDocType.AccDoc, createdStartDate, createdEndDate, issuedStartDate, issuedEndDate,
                            buyerTin: buyerTin, buyerName: buyerName, serialNumber: serialNumber,
                            supplyStartDate: supplyStartDate, supplyEndDate: supplyEndDate, pageOffset: pageOffset, pageLimit: pageLimit,
                            sortCol: sortCol, sortAsc: sortAsc, correctionState: correctionState,
                            cancellationState: cancellationState, invoiceTypes: accDocTypes, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetCancelledAccDocsAsync with no cancellation token.
        /// </summary>
        public List<TaxDoc>? GetCancelledAccDocs(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null, DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
            string buyerTin = "", string buyerName = "", string serialNumber = "",
        CorrectionState correctionState = CorrectionState.None, CancellationState cancellationState = CancellationState.None, int pageOffset = 0, int pageLimit = 0,
            string sortCol = "createdAt", bool sortAsc = false, DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? accDocTypes = null) =>
                            AsyncHelper.RunSync(async () => await GetCancelledAccDocsAsync(issuedStartDate, issuedEndDate,
                                            supplyStartDate, supplyEndDate, buyerTin, buyerName, serialNumber, correctionState, cancellationState, pageOffset,
                                            pageLimit, sortCol, sortAsc, createdStartDate, createdEndDate, accDocTypes));


        /// <summary>
        /// Same shape as GetDraftAccDocsAsync but for invoices, so any invoiceTypes list is cast to
        /// InvoiceType in GetCondition.
        /// </summary>
        public async Task<List<TaxDoc>?> GetDraftInvoicesAsync(string supplierTin = "", string supplierName = "", string buyerTin = "",
            string buyerName = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, bool showOnlyCurrentUser = false, DateTime? createdStartDate = null,
            DateTime? createdEndDate = null, List<short>? invoiceTypes = null, CancellationToken cancellationToken = default) =>
                                await GetListAsync(ReceivedOrSubmittedType.Draft, Status.Draft, TaxDocType.Invoice, createdStartDate, createdEndDate, supplierTin: supplierTin, supplierName: supplierName,
                                    buyerTin: buyerTin, buyerName: buyerName, supplyStartDate: supplyStartDate, supplyEndDate: supplyEndDate,
                                    showOnlyCurrentUser: showOnlyCurrentUser, invoiceTypes: invoiceTypes, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetDraftInvoicesAsync; buyerTinName is passed in the buyerName
        /// position.
        /// </summary>
        public List<TaxDoc>? GetDraftInvoices(string supplierTin = "", string supplierName = "", string buyerTin = "",
                        string buyerTinName = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, bool showOnlyCurrentUser = false,
                        DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? invoiceTypes = null) =>
            AsyncHelper.RunSync(async () => await GetDraftInvoicesAsync(supplierTin, supplierName, buyerTin, buyerTinName, supplyStartDate, supplyEndDate,
                                        showOnlyCurrentUser, createdStartDate, createdEndDate, invoiceTypes));


        /// <summary>
        /// Invoices where this client is the buyer, sent with status Approved; it mirrors
        /// GetReceivedAccDocsAsync with TaxDocType.Invoice.
        /// </summary>
        public async Task<List<TaxDoc>?> GetReceivedInvoicesAsync(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
                string supplierTin = "", string supplierName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
                CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None,
                int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
                DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? invoiceTypes = null,
                SupplierTaxRegime supplierTaxRegime = SupplierTaxRegime.None, CancellationToken cancellationToken = default) =>
                                await GetListAsync(ReceivedOrSubmittedType.Received, Status.Approved, TaxDocType.Invoice, createdStartDate: createdStartDate, createdEndDate: createdEndDate,
                                    issuedStartDate: issuedStartDate, issuedEndDate: issuedEndDate, supplierTin: supplierTin, supplierName: supplierName,
                                    serialNumber: serialNumber, supplyStartDate: supplyStartDate, supplyEndDate: supplyEndDate, pageOffset: pageOffset, pageLimit: pageLimit,
                                    sortCol: sortCol, sortAsc: sortAsc, correctionState: correctionState, approvalState: approvalState,
                                        invoiceTypes: invoiceTypes, supplierTaxRegime: supplierTaxRegime, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetReceivedInvoicesAsync with no cancellation token.
        /// </summary>
        public List<TaxDoc>? GetReceivedInvoices(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
                        string supplierTin = "", string supplierName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
                        CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None,
                        int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
                        DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? invoiceTypes = null,
                        SupplierTaxRegime supplierTaxRegime = SupplierTaxRegime.None) =>
                                AsyncHelper.RunSync(async () => await GetReceivedInvoicesAsync(issuedStartDate, issuedEndDate, supplierTin, supplierName,
                                                serialNumber, supplyStartDate, supplyEndDate, correctionState, approvalState, pageOffset, pageLimit,
                                                sortCol, sortAsc, createdStartDate, createdEndDate, invoiceTypes, supplierTaxRegime));


        /// <summary>
        /// Invoices where the client is supplier or beneficiary, sent with status Issued; the
        /// positional arguments must keep GetListAsync's parameter order.
        /// </summary>
        public async Task<List<TaxDoc>?> GetSubmittedInvoicesAsync(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
            string supplierTin = "", string supplierName = "", string buyerTin = "", string buyerName = "", string serialNumber = "",
            DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, CorrectionState correctionState = CorrectionState.None,
            ApprovalState approvalState = ApprovalState.None, int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false,
            bool showOnlyCurrentUser = false, DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? invoiceTypes = null, CancellationToken cancellationToken = default) =>
                        await GetListAsync(ReceivedOrSubmittedType.Submitted, Status.Issued, TaxDocType.Invoice, createdStartDate, createdEndDate, issuedStartDate, issuedEndDate,
                            supplierTin, supplierName, buyerTin, buyerName, serialNumber, supplyStartDate, supplyEndDate, pageOffset, pageLimit, sortCol, sortAsc,
                            correctionState, approvalState, showOnlyCurrentUser: showOnlyCurrentUser,
                                    invoiceTypes: invoiceTypes, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetSubmittedInvoicesAsync with no cancellation token.
        /// </summary>
        public List<TaxDoc>? GetSubmittedInvoices(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null, string supplierTin = "",
            string supplierName = "", string buyerTin = "", string buyerName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
            CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None,
            int pageOffset = 0, int pageLimit = 0, string sortCol = "createdAt", bool sortAsc = false, bool showOnlyCurrentUser = false, DateTime? createdStartDate = null,
            DateTime? createdEndDate = null, List<short>? invoiceTypes = null) =>
                AsyncHelper.RunSync(async () => await GetSubmittedInvoicesAsync(issuedStartDate, issuedEndDate, supplierTin, supplierName,
                                buyerTin, buyerName, serialNumber, supplyStartDate, supplyEndDate, correctionState, approvalState,
                                pageOffset, pageLimit, sortCol, sortAsc, showOnlyCurrentUser, createdStartDate, createdEndDate, invoiceTypes));


        /// <summary>
        /// Cancelled invoices in which the client holds any of the three TIN roles, sent with
        /// status Cancelled; it mirrors GetCancelledAccDocsAsync.
        /// </summary>
        public async Task<List<TaxDoc>?> GetCancelledInvoicesAsync(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null,
            DateTime? supplyStartDate = null, DateTime? supplyEndDate = null, string buyerTin = "", string buyerName = "", string serialNumber = "",
            CorrectionState correctionState = CorrectionState.None, CancellationState cancellationState = CancellationState.None, int pageOffset = 0, int pageLimit = 0,
            string sortCol = "createdAt", bool sortAsc = false, DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? invoiceTypes = null, CancellationToken cancellationToken = default) =>
                        await GetListAsync(ReceivedOrSubmittedType.Cancelled, Status.Cancelled, TaxDocType.Invoice, createdStartDate, createdEndDate, issuedStartDate, issuedEndDate,
                            buyerTin: buyerTin, buyerName: buyerName, serialNumber: serialNumber,
                            supplyStartDate: supplyStartDate, supplyEndDate: supplyEndDate, pageOffset: pageOffset, pageLimit: pageLimit,
                            sortCol: sortCol, sortAsc: sortAsc, correctionState: correctionState,
                            cancellationState: cancellationState, invoiceTypes: invoiceTypes, cancellationToken: cancellationToken);

        /// <summary>
        /// Blocking form of GetCancelledInvoicesAsync with no cancellation token.
        /// </summary>
        public List<TaxDoc>? GetCancelledInvoices(DateTime? issuedStartDate = null, DateTime? issuedEndDate = null, DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
            string buyerTin = "", string buyerName = "", string serialNumber = "",
        CorrectionState correctionState = CorrectionState.None, CancellationState cancellationState = CancellationState.None, int pageOffset = 0, int pageLimit = 0,
            string sortCol = "createdAt", bool sortAsc = false, DateTime? createdStartDate = null, DateTime? createdEndDate = null, List<short>? invoiceTypes = null) =>
                            AsyncHelper.RunSync(async () => await GetCancelledInvoicesAsync(issuedStartDate, issuedEndDate,
                                            supplyStartDate, supplyEndDate, buyerTin, buyerName, serialNumber, correctionState, cancellationState, pageOffset,
                                            pageLimit, sortCol, sortAsc, createdStartDate, createdEndDate, invoiceTypes));


        /// <summary>
        /// Builds the text filter that the list endpoints receive: a parenthesized set of clauses
        /// joined by " and ", with field names prefixed by #, string values in single quotes and
        /// dates wrapped in date('...'). Clauses follow a fixed order: direction and status,
        /// correction, approval, cancellation, document type, dates, then text prefix filters. When
        /// nothing applies, it returns "()".
        /// </summary>
        private string GetCondition(ReceivedOrSubmittedType rcvSbmtype, TaxDocType taxDocType, DateTime? createdStartDate = null, DateTime? createdEndDate = null,
                        DateTime? issuedStartDate = null, DateTime? issuedEndDate = null, string supplierTin = "", string supplierName = "", string buyerTin = "",
                        string buyerName = "", string serialNumber = "", DateTime? supplyStartDate = null, DateTime? supplyEndDate = null,
                        CorrectionState correctionState = CorrectionState.None, ApprovalState approvalState = ApprovalState.None,
                        CancellationState cancellationState = CancellationState.None, bool showOnlyCurrentUser = true, List<short>? invoiceTypes = null, SupplierTaxRegime supplierTaxRegime = SupplierTaxRegime.None)
        {
            // Separator for the next clause: empty until the first clause is written, then " and
            // ", so no clause begins with a dangling "and".
            string condition = "";
            string strCondition = "(";

            // The direction branches are mutually exclusive; a value outside the four adds no
            // ownership clause at all.
            if (rcvSbmtype == ReceivedOrSubmittedType.Received)
            {
                // Received: the client's TIN as buyer and a status of Issued or Approved, so
                // drafts and cancelled documents are excluded.
                strCondition += condition
                                        + "(#buyerTin = '" + client.Tin + "' and ((#status = '"
                                            + EncodeDecodeTypes.EncodeStatus(Status.Issued) + "') or (#status = '"
                                            + EncodeDecodeTypes.EncodeStatus(Status.Approved) + "')))";
                condition = " and ";
            }
            else if (rcvSbmtype == ReceivedOrSubmittedType.Submitted)
            {
                // Submitted: the client as supplier or beneficiary, with the same
                // Issued-or-Approved status test used for received documents.
                strCondition += condition
                                        + "((#supplierTin = '" + client.Tin + "' or #beneficiaryTin = '"
                                            + client.Tin + "') and ((#status = '" + EncodeDecodeTypes.EncodeStatus(Status.Issued)
                                            + "') or (#status = '" + EncodeDecodeTypes.EncodeStatus(Status.Approved) + "')))";
                condition = " and ";

                // GetCondition's own default is true, but each call in this class passes the
                // caller's value, whose public default is false.
                if (showOnlyCurrentUser)
                {
                    // Keeps documents whose supplierUser is the client's Login or is unset, so
                    // records with no recorded user stay visible.
                    strCondition += condition + " ((#supplierUser = '"
                                        + client.Login + "') or (#supplierUser = null))";
                    condition = " and ";
                }
            }
            else if (rcvSbmtype == ReceivedOrSubmittedType.Cancelled)
            {
                // Cancelled: the client in any of the three TIN roles, and either a status of
                // WaitingInvalidationAcceptance or Cancelled, or an Approved document whose
                // cancellation state is Decline.
                strCondition += condition
                                        + "((#supplierTin = '"
                                            + client.Tin + "' or #beneficiaryTin = '" + client.Tin + "' or #buyerTin = '" + client.Tin
                                                + "') and (((#status = '" + EncodeDecodeTypes.EncodeStatus(Status.WaitingInvalidationAcceptance) + "') or (#status = '"
                                                    + EncodeDecodeTypes.EncodeStatus(Status.Cancelled) + "')) or ((#status = '" + EncodeDecodeTypes.EncodeStatus(Status.Approved)
                                                        + "') and (#cancellationState = '" + EncodeDecodeTypes.EncodeCancellationState(CancellationState.Decline) + "'))))";
                condition = " and ";
            }
            else if (rcvSbmtype == ReceivedOrSubmittedType.Draft)
            {
                // Draft: only documents where the client's TIN is the supplier and the status is
                // Draft.
                strCondition += condition
                                        + "((#supplierTin = '" + client.Tin + "') and (#status = '"
                                                + EncodeDecodeTypes.EncodeStatus(Status.Draft) + "'))";
                condition = " and ";

                if (showOnlyCurrentUser)
                {
                    // Same rule as for submitted documents, but applied to the userName field: the
                    // client's Login or no user.
                    strCondition += condition + "((#userName = '" + client.Login + "') or (#userName = null))";
                    condition = " and ";
                }
            }

            // None means no correction filter; any other value adds an exact match on its encoded
            // form.
            if (correctionState != CorrectionState.None)
            {
                strCondition += condition + "#correctionState = '"
                                    + EncodeDecodeTypes.EncodeCorrectionState(correctionState) + "'";
                condition = " and ";
            }

            // Each approval filter pairs a state with a fixed status: Approved requires status
            // Approved, Pending requires status Issued. Any other value adds nothing.
            if (approvalState == ApprovalState.Approved)
            {
                strCondition += condition + "(#status = '" + EncodeDecodeTypes.EncodeStatus(Status.Approved)
                                    + "' and #approvalState = '" + EncodeDecodeTypes.EncodeApprovalState(ApprovalState.Approved) + "')";
                condition = " and ";
            }
            else if (approvalState == ApprovalState.Pending)
            {
                strCondition += condition + "(#status = '" + EncodeDecodeTypes.EncodeStatus(Status.Issued)
                                    + "' and #approvalState = '" + EncodeDecodeTypes.EncodeApprovalState(ApprovalState.Pending) + "')";
                condition = " and ";
            }

            // Each cancellation state maps to one status test: Pending to
            // WaitingInvalidationAcceptance, Accept to Cancelled, and Decline to Approved with a
            // declined cancellation state. At most one of the three ifs fires, and None adds
            // nothing.
            if (cancellationState == CancellationState.Pending)
            {
                strCondition += condition + "(#status = '" + EncodeDecodeTypes.EncodeStatus(Status.WaitingInvalidationAcceptance) + "')";
                condition = " and ";
            }

            if (cancellationState == CancellationState.Accept)
            {
                strCondition += condition + "(#status = '" + EncodeDecodeTypes.EncodeStatus(Status.Cancelled) + "')";
                condition = " and ";
            }

            if (cancellationState == CancellationState.Decline)
            {
                strCondition += condition + "((#status = '" + EncodeDecodeTypes.EncodeStatus(Status.Approved)
                                    + "') and (#cancellationState = '" + EncodeDecodeTypes.EncodeCancellationState(CancellationState.Decline) + "'))";
                condition = " and ";
            }

            // Restricts #type to a list of encoded types; TaxDocType.None, or any value other than
            // Invoice and AccDoc, adds no type clause.
            if (taxDocType == TaxDocType.Invoice)
            {
                string strTypes;
                // With no list given, invoices default to five types: Excise, Goods, Leasing,
                // Services and VatReturn.
                if (invoiceTypes == null)
                    strTypes = $"'{EncodeDecodeTypes.EncodeInvoiceType(InvoiceType.Excise)}', '{EncodeDecodeTypes.EncodeInvoiceType(InvoiceType.Goods)}'" +
                                $", '{EncodeDecodeTypes.EncodeInvoiceType(InvoiceType.Leasing)}', '{EncodeDecodeTypes.EncodeInvoiceType(InvoiceType.Services)}', '{EncodeDecodeTypes.EncodeInvoiceType(InvoiceType.VatReturn)}'";
                else
                {
                    List<string> listStrTypes = new List<string>();
                    foreach (var type in invoiceTypes)
                    {
                        // Each short is cast directly to InvoiceType, so values must match that
                        // enum's numbers; an empty list produces "(#type in [])".
                        listStrTypes.Add("'" + EncodeDecodeTypes.EncodeInvoiceType((InvoiceType)type) + "'");
                    }
                    strTypes = string.Join(",", listStrTypes);
                }

                strCondition += condition + "(#type in [" + strTypes + "])";
                condition = " and ";
            }
            else if (taxDocType == TaxDocType.AccDoc)
            {
                string strTypes;
                // Default AccDoc set: the five AccDocType members listed, encoded through
                // EncodeAccDocType.
                if (invoiceTypes == null)
                    strTypes = $"'{EncodeDecodeTypes.EncodeAccDocType(AccDocType.AccDocGoods)}', '{EncodeDecodeTypes.EncodeAccDocType(AccDocType.AccDocServices)}'" +
                                $", '{EncodeDecodeTypes.EncodeAccDocType(AccDocType.AccDocTransportation)}', '{EncodeDecodeTypes.EncodeAccDocType(AccDocType.AccDocExportEEU)}', '{EncodeDecodeTypes.EncodeAccDocType(AccDocType.AccDocTraceableG)}'";
                else
                {
                    List<string> listStrTypes = new List<string>();
                    foreach (var type in invoiceTypes)
                    {
                        // Same cast as for invoices but to AccDocType, so the meaning of a
                        // caller's numbers depends on which enum taxDocType selects.
                        listStrTypes.Add("'" + EncodeDecodeTypes.EncodeAccDocType((AccDocType)type) + "'");
                    }
                    strTypes = string.Join(",", listStrTypes);
                }
                strCondition += condition + "(#type in [" + strTypes + "])";
                condition = " and ";
            }

            // Start bounds use 00:00:00 of the day, and .Date drops any time on the input, so a
            // start and end on the same day cover that whole day.
            if (createdStartDate != null)
            {
                strCondition += condition + "(#createdAt >= date('" + createdStartDate.Value.Date.ToString("yyyy-MM-dd") + " 00:00:00'))";
                condition = " and ";
            }

            if (createdEndDate != null)
            {
                // End bounds use 23:59:59 of the given day, which makes the end date itself part
                // of the range.
                strCondition += condition + " (#createdAt <= date('" + createdEndDate.Value.Date.ToString("yyyy-MM-dd") + " 23:59:59'))";
                condition = " and ";
            }

            if (issuedStartDate != null)
            {
                strCondition += condition + "(#issuedAt >= date('" + issuedStartDate.Value.Date.ToString("yyyy-MM-dd") + " 00:00:00'))";
                condition = " and ";
            }

            if (issuedEndDate != null)
            {
                strCondition += condition + "(#issuedAt <= date('" + issuedEndDate.Value.Date.ToString("yyyy-MM-dd") + " 23:59:59'))";
                condition = " and ";
            }

            // Supply dates filter the #deliveredAt field, using the same whole-day bounds as the
            // created and issued dates.
            if (supplyStartDate != null)
            {
                strCondition += condition + "(#deliveredAt >= date('" + supplyStartDate.Value.Date.ToString("yyyy-MM-dd") + " 00:00:00'))";
                condition = " and ";
            }

            if (supplyEndDate != null)
            {
                strCondition += condition + "(#deliveredAt <= date('" + supplyEndDate.Value.Date.ToString("yyyy-MM-dd") + " 23:59:59'))";
                condition = " and ";
            }

            // Text filters are prefix matches: the value followed by %, so "123" also matches
            // "12345". Blank or whitespace-only values are skipped.
            if (!string.IsNullOrWhiteSpace(serialNumber))
            {
                // Quotes are doubled before embedding so that a ' in the input stays inside the
                // literal; other characters, % included, are inserted unchanged.
                strCondition += condition + "(#serialNo like '" + EscapeConditionValue(serialNumber) + "%')";
                condition = " and ";
            }

            if (!string.IsNullOrWhiteSpace(buyerTin))
            {
                strCondition += condition + "(#buyerTin like '" + EscapeConditionValue(buyerTin) + "%')";
                condition = " and ";
            }

            if (!string.IsNullOrWhiteSpace(buyerName))
            {
                strCondition += condition + "(#buyerName like '" + EscapeConditionValue(buyerName) + "%')";
                condition = " and ";
            }

            if (!string.IsNullOrWhiteSpace(supplierTin))
            {
                strCondition += condition + "(#supplierTin like '" + EscapeConditionValue(supplierTin) + "%')";
                condition = " and ";
            }

            if (!string.IsNullOrWhiteSpace(supplierName))
            {
                strCondition += condition + "(#supplierName like '" + EscapeConditionValue(supplierName) + "%')";
                condition = " and ";
            }

            // Closes the parenthesis opened at the start, so the whole filter is a single group.
            strCondition += ")";

            return strCondition;
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b, the usual way to write a quote inside a
        /// single-quoted literal.
        /// </summary>
        private static string EscapeConditionValue(string value) => value.Replace("'", "''");

    }
}
