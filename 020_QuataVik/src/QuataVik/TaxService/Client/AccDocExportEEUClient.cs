/*
 * Wraps the tax service's export-to-EEU accounting document endpoints in typed calls: reading a
 * document by id or serial number, reading its product lines and line count, and creating, editing
 * and removing drafts and their lines. Every method builds a URL under one base path through the
 * shared TaxServiceClient and sends a POST with an anonymous request object or the model itself.
 * Each async method has a blocking twin that runs it through AsyncHelper.RunSync. Creating a draft
 * may first read the existing document and, on failure, asks TaxDocsClient which document already
 * holds the id so it can raise a readable error.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models.AccDocs;

namespace QuataVik.TaxService.Client;
public class AccDocExportEEUClient
{
    /// <summary>
    /// Shared client that builds every URL and sends every request; it is passed in and never
    /// replaced.
    /// </summary>
    private readonly TaxServiceClient client;
    /// <summary>
    /// Base path that each endpoint name is appended to.
    /// </summary>
    private const string apiUrl = "/api/acc-doc-export-eeu";
    /// <summary>
    /// Internal, so code outside this assembly cannot construct the client.
    /// </summary>
    internal AccDocExportEEUClient(TaxServiceClient client)
    {
        this.client = client;
    }


    /// <summary>
    /// With throwException false, a missing document returns null instead of throwing, which is how
    /// CreateDraftAsync tests whether an id already exists.
    /// </summary>
    public async Task<AccDocExportEEU?> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
    {
        var request = new { id };
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-by-id");

        var doc = await client.ExecuteAsync<AccDocExportEEU?>(HttpMethod.Post, url.ToString(), cancellationToken, request, "");

        // Product lines are fetched in a second request only when asked for and only when the
        // document was found.
        if (loadItems && doc != null)
            doc.Items = await GetProductsListAsync(id, cancellationToken);

        if (doc == null && throwException) throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));

        return doc;
    }

    /// <summary>
    /// The blocking wrappers in this class pass no cancellation token, so they cannot be cancelled.
    /// </summary>
    public AccDocExportEEU? Get(Guid id, bool loadItems = false, bool throwException = true) => AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));

    public Task<List<AccDocExportEEU.Item>?> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
    {
        var request = new { invoiceId };
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-product-by-invoice-id");

        return client.ExecuteAsync<List<AccDocExportEEU.Item>?>(HttpMethod.Post, url.ToString(), cancellationToken, request, "");
    }

    public List<AccDocExportEEU.Item> GetProductsList(Guid invoiceId) => AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));

    /// <summary>
    /// The count comes back untyped because the response is deserialized as object.
    /// </summary>
    public Task<object?> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
    {
        var request = new { invoiceId };
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-product-count-by-invoice-id");

        return client.ExecuteAsync<object?>(HttpMethod.Post, url.ToString(), cancellationToken, request, "");
    }

    public object? GetProductCount(Guid invoiceId) => AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));


    /// <summary>
    /// Unlike the id overload, this one always throws when nothing matches, so it never returns
    /// null despite the nullable type.
    /// </summary>
    public async Task<AccDocExportEEU?> GetAsync(string serialNumber, bool loadItems = false, CancellationToken cancellationToken = default)
    {
        var request = new { serialNumber };
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-by-serial-no");

        var doc = await client.ExecuteAsync<AccDocExportEEU?>(HttpMethod.Post, url.ToString(), cancellationToken, request, "");

        if (loadItems && doc != null)
            doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);

        if (doc == null) throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));

        return doc;
    }

    public AccDocExportEEU? Get(string serialNumber, bool loadItems = false) => AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems));


    /// <summary>
    /// Նախագծի ստեղծում 
    /// </summary>
    public async Task CreateDraftAsync(AccDocExportEEU doc, bool rewrite = false, CancellationToken cancellationToken = default)
    {
        // Sets Source on the caller's object before any request, so the change stays on it even if
        // the call fails.
        doc.Source = Source.API;

        // With rewrite, an existing draft with the same id is saved over; any other status stops
        // the call. Without rewrite, creation is tried directly and a clash surfaces from the
        // create call.
        if (rewrite)
        {
            var oldDoc = await GetAsync(doc.Id, false, false, cancellationToken);

            if (oldDoc != null)
            {
                // Only drafts may be overwritten; for example a non-draft document raises
                // InvoiceIsNotEditable naming its status caption.
                if (oldDoc.Status == Status.Draft)
                    await EditDraftAsync(doc, cancellationToken);
                else
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), EncodeDecodeTypes.GetStatusCaption(oldDoc.Status)));
            }
            else
                await AccDocExportEEUCreateDraftAsync(doc, cancellationToken);
        }
        else
            await AccDocExportEEUCreateDraftAsync(doc, cancellationToken);
    }

    /// <summary>
    /// Sends the create request; any failure is turned into a more specific error when another
    /// document already uses the same id.
    /// </summary>
    private async Task AccDocExportEEUCreateDraftAsync(AccDocExportEEU doc, CancellationToken cancellationToken = default)
    {
        try
        {
            var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-create-draft");

            await client.ExecuteAsync(HttpMethod.Post, url.ToString(), cancellationToken, doc, false);
        }
        catch (Exception)
        {
            // Looks the id up among all tax documents, not only this type, to learn what already
            // holds it.
            TaxDocsClient taxDocsClient = new(client);
            var existDoc = await taxDocsClient.GetInvoiceAsync(doc.Id, cancellationToken);
            // If nothing holds the id, the original exception is rethrown unchanged, with its
            // stack trace.
            if (existDoc == null)
                throw;

            // The same document type already exists: the message uses the new document's delivery
            // date and buyer name.
            if (existDoc.AccDocType == AccDocType.AccDocExportEEU)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer),
                        doc.DeliveredAt.FormatDDMMYY(), doc.BuyerName, doc.Id));

            // A document whose AccDocType is None is named by its invoice type, otherwise by its
            // accounting document type.
            string accDocType = existDoc.AccDocType == AccDocType.None ? EncodeDecodeTypes.GetInvoiceCaption(existDoc.InvoiceType) : EncodeDecodeTypes.GetAccDocCaption(existDoc.AccDocType);

            throw new ApiException(string.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), existDoc.DeliveredAt.Value.FormatDDMMYY(), accDocType, doc.Id));
        }
    }

    /// <summary>
    /// Նախագծի ստեղծում 
    /// </summary>
    public void CreateDraft(AccDocExportEEU doc, bool rewrite = false) => AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite));

    /// <summary>
    /// Նախագծի փոփոխում 
    /// </summary>
    public async Task EditDraftAsync(AccDocExportEEU doc, CancellationToken cancellationToken = default)
    {
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-save-draft");

        // The response is deserialized but discarded; the caller gets no updated document back.
        await client.ExecuteAsync<AccDocExportEEU?>(HttpMethod.Post, url.ToString(), cancellationToken, doc, "");
    }

    /// <summary>
    /// Նախագծի փոփոխում 
    /// </summary>
    public void EditDraft(AccDocExportEEU doc) => AsyncHelper.RunSync(async () => await EditDraftAsync(doc));

    /// <summary>
    /// Նախագծի հեռացում 
    /// </summary>
    public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
    {
        var request = new { id };
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-remove-draft");

        // Removal sends only the id; any returned document is ignored by callers of the Task.
        return client.ExecuteAsync<AccDocExportEEU?>(HttpMethod.Post, url.ToString(), cancellationToken, request, "");
    }

    /// <summary>
    /// Նախագծի հեռացում 
    /// </summary>
    public void RemoveDraft(Guid id) => AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));

    /// <summary>
    /// Նախագծի տողի ստեղծում 
    /// </summary>
    public Task CreateProductAsync(AccDocExportEEU.Item item, CancellationToken cancellationToken = default)
    {

        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-product-create");

        // The line is posted as a whole and must carry whatever links it to its draft.
        return client.ExecuteAsync<AccDocExportEEU.Item>(HttpMethod.Post, url.ToString(), cancellationToken, item, "");
    }

    /// <summary>
    /// Նախագծի տողի ստեղծում 
    /// </summary>
    public void CreateProduct(AccDocExportEEU.Item item) => AsyncHelper.RunSync(async () => await CreateProductAsync(item));

    /// <summary>
    /// Նախագծի տողի փոփոխում 
    /// </summary>
    public Task EditProductAsync(AccDocExportEEU.Item item, CancellationToken cancellationToken = default)
    {
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-product-save");

        // Saves a changed line by posting the whole item; the response is not returned to the
        // caller.
        return client.ExecuteAsync<AccDocExportEEU.Item>(HttpMethod.Post, url.ToString(), cancellationToken, item, "");
    }

    /// <summary>
    /// Նախագծի տողի փոփոխում 
    /// </summary>
    public void EditProduct(AccDocExportEEU.Item item) => AsyncHelper.RunSync(async () => await EditProductAsync(item));

    /// <summary>
    /// Նախագծի տողի հեռացում 
    /// </summary>
    public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
    {
        var request = new { id };
        var url = client.CreateURLBuilder($"{apiUrl}/acc-doc-export-eeu-product-remove");

        // Removes a single line by its own id, not by the document's id.
        return client.ExecuteAsync<AccDocExportEEU.Item?>(HttpMethod.Post, url.ToString(), cancellationToken, request, "");
    }

    /// <summary>
    /// Նախագծի տողի հեռացում 
    /// </summary>
    public void RemoveProduct(Guid id) => AsyncHelper.RunSync(async () => await RemoveProductAsync(id));
}
