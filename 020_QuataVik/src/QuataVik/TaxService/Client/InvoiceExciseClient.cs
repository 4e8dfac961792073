/*
 * Wraps the tax service's excise invoice endpoints. Each call builds a URL under apiUrl through
 * the shared TaxServiceClient and sends a POST, with either an anonymous object or the model
 * itself as the body. Each synchronous method blocks on its async twin through AsyncHelper.RunSync
 * and passes no cancellation token. The most involved path is CreateDraftAsync. It validates the
 * document, can copy rows from the document being corrected, and maps classifier names to ids. It
 * then edits an existing draft or creates a new one, and explains a failed create by looking up
 * whatever document already holds that id.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.Invoices;
using QuataVik.TaxService.Models.XML;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ItemRemainders = QuataVik.TaxService.Models.ItemRemainder;

namespace QuataVik.TaxService.Client;
public class InvoiceExciseClient
{
    /// <summary>
    /// Shared service client; it builds URLs, executes requests, and holds the Classifiers
    /// dictionary that maps classifier names to Guid ids.
    /// </summary>
    private readonly TaxServiceClient client;
    private const string apiUrl = "/api/excise";

    /// <summary>
    /// Internal, so instances come only from code inside this assembly, which passes in the owning
    /// TaxServiceClient.
    /// </summary>
    internal InvoiceExciseClient(TaxServiceClient client)
    {
        this.client = client;
    }

    public async Task<Excise> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
    {
        var reqData = new { id };

        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-by-id");

        // Items are requested in a second call, only when loadItems is set and a document came
        // back. With throwException false, a missing document returns null instead of throwing.
        var doc = await client.ExecuteAsync<Excise>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
        if (loadItems && doc is not null)
            doc.Items = await GetProductsListAsync(id, cancellationToken);

        if (doc is null && throwException)
            throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));

        return doc;
    }

    public Excise Get(Guid id, bool loadItems = false, bool throwException = true)
    {
        // Synchronous twin of GetAsync; the same RunSync pattern is used by every non-async method
        // below.
        return AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));
    }

    public async Task<List<Excise.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
    {
        var reqData = new { invoiceId };

        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-product-by-invoice-id");

        var list = await client.ExecuteAsync<List<Excise.Item>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
        // Reverse lookup from id to name: Classifiers is keyed by name with Guid values, so the
        // code searches values. If no entry matches, FirstOrDefault yields a default pair and
        // Classifier becomes null. Items without a ClassifierId are left as they are.
        foreach (var item in list.Where(p => p.ClassifierId.HasValue))
        {
            item.Classifier = client.Classifiers.FirstOrDefault(p => p.Value == item.ClassifierId).Key;
        }
        return list;
    }

    public List<Excise.Item> GetProductsList(Guid invoiceId)
    {
        return AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));
    }

    // Returns count of lines by invoice id
    public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
    {
        var reqData = new { invoiceId };

        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-product-count-by-invoice-id");

        // The response is deserialized as a plain object, so callers get whatever shape the
        // service returns for the count.
        return client.ExecuteAsync<object>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
    }

    public object GetProductCount(Guid invoiceId)
    {
        return AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));
    }


    // Բերում է տվյալ սերիական համարն ունեցող ակցիզի հաշիվ-ապրանքագիրը
    public async Task<Excise> GetAsync(string serialNumber, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
    {
        // The service expects the serial number under the field name serialNo.
        var reqData = new { serialNo = serialNumber };

        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-by-serial-no");

        var doc = await client.ExecuteAsync<Excise>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
        if (loadItems && doc is not null)
            doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);

        if (doc is null && throwException)
            throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));

        return doc;
    }

    public Excise Get(string serialNumber, bool loadItems = false, bool throwException = true)
    {
        return AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems, throwException));
    }

    // Ստեղծում է ակցիզի հաշիվ-ապրանքագրի սևագրություն 
    public async Task CreateDraftAsync(Excise doc, bool rewrite = false, bool fillDataFromBase = false, CancellationToken cancellationToken = default)
    {
        // Validation runs before any field is changed or any request is sent.
        ModelFieldValidator.Validate(doc);

        // This changes the caller's object, so the Source stays set even if a later step throws.
        doc.Source = Source.API;

        // For a corrector, this fetches the corrected document by CorrectorNo together with its
        // items, and throws if it does not exist. The document's date and BehalfOf are taken from
        // it.
        if (fillDataFromBase && doc.IsCorrector)
        {
            var correctiveDoc = Get(doc.CorrectorNo, loadItems: true, throwException: true);
            doc.CorrectorWrittenOfAt = correctiveDoc.IssuedAt;
            doc.BehalfOf = correctiveDoc.BehalfOf;

            foreach (var item in doc.Items)
            {
                Excise.Item prod;
                if (item.ParentId.HasValue)
                {
                    // A row with ParentId must match a base row by Id, or the item's name is
                    // reported in an exception.
                    prod = correctiveDoc.Items.FirstOrDefault(p => p.Id == item.ParentId) ?? throw new ApiException(string.Format(Resources.Get(ResourceKey.ProductParentIdAbsentInEInvoicing), item.Name));
                }
                else
                {
                    // Without a ParentId, a row matches on trimmed name and unit and a unit price
                    // within 0.1. For example, a price of 100.05 matches a base price of 100.00,
                    // but 100.20 does not.
                    var rows = correctiveDoc.Items.Where(p => p.Name.Trim() == item.Name.Trim() && p.Unit.Trim() == item.Unit.Trim() && Math.Abs(p.UnitPrice - item.UnitPrice) <= 0.1M);
                    // Two or more candidates make the match ambiguous, so the call throws instead
                    // of guessing.
                    if (rows.Count() > 1)
                    {
                        throw new ApiException(Resources.Get(ResourceKey.RepeatedRowsInListNeedToDoFromEInvoicing));
                    }

                    prod = rows.FirstOrDefault() ?? throw new ApiException(string.Format(Resources.Get(ResourceKey.ProductAbsentInEInvoicing), item.Name, item.Unit, item.UnitPrice));
                }

                // Descriptive fields are overwritten from the base row. ParentId is set to that
                // row's Id, so a later call with the same items takes the ParentId branch.
                item.ClassifierId = prod.ClassifierId;
                item.ParentId = prod.Id;
                item.Name = prod.Name;
                item.Unit = prod.Unit;
                item.UnitPrice = prod.UnitPrice;
                item.Discount = prod.Discount;
                item.VatRate = prod.VatRate;
                item.DealType = prod.DealType;
                // The item's own value is replaced only when the base value is null or zero; a
                // non-zero base value leaves the item's value untouched. The next three checks
                // follow the same rule.
                if (!prod.ContainerValue.HasValue || prod.ContainerValue.Value == 0)
                    item.ContainerValue = prod.ContainerValue;
                if (!prod.VolumeLiters.HasValue || prod.VolumeLiters.Value == 0)
                    item.VolumeLiters = prod.VolumeLiters;
                // VatAmount is copied from the base row unless the base row's rate is Vat20.
                if (prod.VatRate != VatRate.Vat20)
                    item.VatAmount = prod.VatAmount;
                if (!prod.IncEnvTax.HasValue || prod.IncEnvTax.Value == 0)
                    item.IncEnvTax = prod.IncEnvTax;
            }

            // Document totals follow the same null-or-zero rule as the item fields above.
            if (!correctiveDoc.TotalVatAmount.HasValue || correctiveDoc.TotalVatAmount.Value == 0)
                doc.TotalVatAmount = correctiveDoc.TotalVatAmount;
            if (!correctiveDoc.TotalIncEnvTax.HasValue || correctiveDoc.TotalIncEnvTax.Value == 0)
                doc.TotalIncEnvTax = correctiveDoc.TotalIncEnvTax;
            if (!correctiveDoc.TotalContainerValue.HasValue || correctiveDoc.TotalContainerValue.Value == 0)
                doc.TotalContainerValue = correctiveDoc.TotalContainerValue;
        }

        // Classifier names are resolved everywhere except in correctors filled from the base,
        // whose ClassifierId values already came from the base rows. Items with a blank Classifier
        // keep whatever ClassifierId they carry.
        if (!doc.IsCorrector || !fillDataFromBase)
        {
            var itemsHasClassifier = doc.Items.Where(p => !string.IsNullOrWhiteSpace(p.Classifier)).ToList();
            if (itemsHasClassifier.Count > 0)
            {
                foreach (var item in itemsHasClassifier)
                {
                    // An unknown classifier name stops the whole call with an exception that names
                    // the item and the classifier.
                    if (client.Classifiers.TryGetValue(item.Classifier, out Guid val))
                        item.ClassifierId = val;
                    else
                        throw new ApiException(string.Format(Resources.Get(ResourceKey.WrongClassifier), item.Name, item.Classifier));
                }
            }
        }

        // With rewrite, the existing document is looked up by Id without throwing. A draft is
        // edited, any other status throws with its caption, and no document leads to a create.
        // Without rewrite, a create is always attempted.
        if (rewrite)
        {
            var currentDoc = await GetAsync(doc.Id, false, false, cancellationToken);
            if (currentDoc is not null)
            {
                if (currentDoc.Status == Status.Draft)
                {
                    await EditDraftAsync(doc, cancellationToken);
                }
                else
                {
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), currentDoc.Status.GetStatusCaption()));
                }
            }
            else
            {
                await ExciseCreateDraftAsync(doc, cancellationToken);
            }
        }
        else
        {
            await ExciseCreateDraftAsync(doc, cancellationToken);
        }
    }

    /// <summary>
    /// Sends the create request. On any failure it checks whether the Id is already taken, so the
    /// caller gets a clearer message.
    /// </summary>
    private async Task ExciseCreateDraftAsync(Excise doc, CancellationToken cancellationToken)
    {
        try
        {
            // Build the URL, including query string parameters.
            var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-create-draft");
            // Any exception from this request is handled by the catch block below.
            await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc, false);
        }
        catch (Exception)
        {
            // This local shadows the field; the TaxDocsClient is built from the same service
            // client to look up invoices of any type.
            var client = new TaxDocsClient(this.client);
            var existDoc = await client.GetInvoiceAsync(doc.Id, cancellationToken);
            // If no document has this Id, the original exception is rethrown unchanged.
            if (existDoc is null) throw;

            // For an existing excise invoice, the message uses the new document's delivery date
            // and buyer together with the Id.
            if (existDoc.InvoiceType == InvoiceType.Excise)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer), doc.DeliveredAt.FormatDDMMYY(), doc.BuyerName, doc.Id));

            // When InvoiceType is None, the caption comes from the accounting document type
            // instead of the invoice type.
            var doctype = existDoc.InvoiceType == InvoiceType.None ? existDoc.AccDocType.GetAccDocCaption() : existDoc.InvoiceType.GetInvoiceCaption();

            // This message uses the existing document's delivery date, not the new one's.
            throw new ApiException(string.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), existDoc.DeliveredAt.Value.FormatDDMMYY(), doctype, doc.Id));
        }
    }

    public void CreateDraft(Excise doc, bool rewrite = false, bool fillDataFromBase = false)
    {
        AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite, fillDataFromBase));
    }

    // Խմբագրում է ակցիզի հաշիվ-ապրանքագրի սևագրությունը 
    public async Task EditDraftAsync(Excise doc, CancellationToken cancellationToken = default)
    {
        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-save-draft");
        // Saves the draft as sent: no validation or classifier mapping is done here, unlike in
        // CreateDraftAsync, and the returned document is discarded.
        await client.ExecuteAsync<Excise>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
    }

    public void EditDraft(Excise doc)
    {
        AsyncHelper.RunSync(async () => await EditDraftAsync(doc));
    }

    // Փակում է ակցիզի հաշիվ-ապրանքագրի սևագրությունը 
    public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
    {
        var reqData = new { id };

        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-remove-draft");

        // Only the Id is sent; the response is read as an Excise but not returned to the caller.
        return client.ExecuteAsync<Excise>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
    }

    public void RemoveDraft(Guid id)
    {
        AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));
    }


    public Task CreateProductAsync(Excise.Item item, CancellationToken cancellationToken = default)
    {
        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-product-create");

        // The item is posted as it is, so ClassifierId must already be set; Classifier names are
        // not resolved here.
        return client.ExecuteAsync<Excise.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
    }

    public void CreateProduct(Excise.Item item)
    {
        AsyncHelper.RunSync(async () => await CreateProductAsync(item));
    }

    public Task EditProductAsync(Excise.Item item, CancellationToken cancellationToken = default)
    {
        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-product-save");

        // Same as CreateProductAsync but sent to the save endpoint, so the item is expected to
        // exist already.
        return client.ExecuteAsync<Excise.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
    }

    public void EditProduct(Excise.Item item)
    {
        AsyncHelper.RunSync(async () => await EditProductAsync(item));
    }

    public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
    {
        var reqData = new { id };

        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-product-remove");

        // Removes a single product row by its own Id, not by invoice id.
        return client.ExecuteAsync<Excise.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
    }

    public void RemoveProduct(Guid id)
    {
        AsyncHelper.RunSync(async () => await RemoveProductAsync(id));
    }

    // Ստեղծում է հաշիվ-ապրանքագրի XML ֆայլը
    public void CreateXMLFile(Excise doc, string fileFullName, bool append = false)
    {
        // Converts the document to the XML invoice model and writes it to the given path; append
        // is passed through to the exporter.
        XMLExport.CreateInvoiceXMLFile(doc.ConvertExciseToXMLInvoice(), fileFullName, append);
    }

    // Ստեղծում է հաշիվ-ապրանքագրի XML ֆայլը
    public void CreateXMLFile(List<Excise> docs, string fileFullName, bool append = false)
    {
        // Same as above for several documents, all converted together and written to one file.
        XMLExport.CreateInvoiceXMLFile(docs.ConvertExciseToXMLInvoice(), fileFullName, append);
    }

    // Խմբագրում է տվյալ սերիական համարն ունեցող ակցիզի հաշիվ-ապրանքագրի վերջնականությունը
    public Task UpdateFinalUseAsync(string serialNumber, bool finalUse, CancellationToken cancellationToken = default)
    {
        // Body field names serialNo and isFinalUse are the names the endpoint expects.
        var reqData = new { serialNo = serialNumber, isFinalUse = finalUse };

        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-update-final-use");

        return client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
    }

    public void UpdateFinalUse(string serialNumber, bool finalUse)
    {
        AsyncHelper.RunSync(async () => await UpdateFinalUseAsync(serialNumber, finalUse));
    }

    // Բերում է տվյալ սերիական համարն ունեցող ակցիզի արտադրանքային շարքերի մնացորդները
    public async Task<List<ItemRemainders>> GetItemsRemaindersAsync(string serialNumber, CancellationToken cancellationToken = default)
    {
        var reqData = new { serialNo = serialNumber };

        // Build the URL, including query string parameters.
        var urlBuilder_ = client.CreateURLBuilder($"{apiUrl}/excise-remainder");

        // Returns the service's list of remainders for the product rows of the excise invoice with
        // this serial number.
        return await client.ExecuteAsync<List<ItemRemainders>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, reqData);
    }

    public List<ItemRemainders> GetItemsRemainders(string serialNumber)
    {
        return AsyncHelper.RunSync(async () => await GetItemsRemaindersAsync(serialNumber));
    }
}
