/*
 * Wraps the goods-invoice endpoints of a tax service around a shared TaxServiceClient. Each
 * network operation builds a URL under "/api/goods", sends a POST whose body is either an
 * anonymous argument object or the model itself, and returns the deserialized reply. Each async
 * method has a blocking twin that runs it through AsyncHelper.RunSync without a cancellation
 * token. Reads can chain a second request that loads a document's items, and classifier IDs on
 * those items are mapped back to names through the client's Classifiers map. CreateDraftAsync runs
 * the longest path: validation, optional copying from a source document for correctors, resolving
 * classifier names to IDs, then either editing an existing draft or creating one.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.Invoices;
using QuataVik.TaxService.Models.XML;
using Good = QuataVik.TaxService.Models.Invoices.Good;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.TaxService.Client;
public class InvoiceGoodsClient
{
    /// <summary>
    /// Shared client that supplies URL building, request execution and the Classifiers name-to-ID
    /// map used when loading and creating items.
    /// </summary>
    private readonly TaxServiceClient client;
    /// <summary>
    /// Base path; each method appends its own endpoint suffix, e.g. "/api/goods" + "/goods-by-id".
    /// </summary>
    private const string apiUrl = "/api/goods";

    /// <summary>
    /// Internal, so only code in this assembly can construct the wrapper around a given client.
    /// </summary>
    internal InvoiceGoodsClient(TaxServiceClient client)
    {
        this.client = client;
    }

    #region GET Methods

    /// <summary>
    /// Հարցատոմսի տվյալների ստացում նույնականացուցիչի միջոցով
    /// </summary>
    /// <param name="id">Նույնականացուցիչ</param>
    /// <param name="loadItems">Բեռնել դասակարգչային ապրանքները</param>
    /// <param name="throwException">Նշված տեսակի փաստաթուղթը գոյություն չունի</param>
    public async Task<Good> GetAsync(Guid id,
        bool loadItems = false,
        bool throwException = true, 
        CancellationToken cancellationToken = default)
    {
        // The anonymous object's property name is the argument name sent to the endpoint, so
        // renaming it changes the request.
        var args = new
        {
            id = id
        };
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-by-id");
        // A null result means the document was not found; the checks below rely on that.
        var doc = await client.ExecuteAsync<Good>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, "");
        // Items need a second request and are fetched only when the document exists; the requested
        // id is reused because it identifies the same document.
        if (loadItems && doc is not null)
        {
            doc.Items = await GetProductsListAsync(id, cancellationToken);
        }
        // With throwException false the caller gets null instead of an exception; CreateDraftAsync
        // uses this to test whether a document already exists.
        if (doc is null && throwException)
        {
            throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));
        }
        return doc;
    }

    /// <summary>
    /// Հարցատոմսի տվյալների ստացում նույնականացուցիչի միջոցով
    /// </summary>
    /// <param name="id">Նույնականացուցիչ</param>
    /// <param name="loadItems">Բեռնել դասակարգչային ապրանքները</param>
    /// <param name="throwException">Նշված տեսակի փաստաթուղթը գոյություն չունի</param>
    public Good Get(Guid id,
        bool loadItems = false,
        bool throwException = true)
    {
        // Blocks the calling thread until the async version finishes; no cancellation token
        // reaches the request.
        return AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));
    }

    /// <summary>
    /// Հարցատոմսի տվյալների ստացում գույքագրման համարի միջոցով
    /// </summary>
    /// <param name="serialNumber">Գույքագրման համար</param>
    /// <param name="loadItems">Բեռնել դասակարգչային ապրանքները</param>
    /// <param name="throwException">Նշված տեսակի փաստաթուղթը գոյություն չունի</param>
    public async Task<Good> GetAsync(string serialNumber,
        bool loadItems = false,
        bool throwException = true,
        CancellationToken cancellationToken = default)
    {
        var args = new
        {
            serialNumber = serialNumber
        };

        // Same flow as the id lookup, but the document is found by its serial number.
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-by-serial-no");
        var doc = await client.ExecuteAsync<Good>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, "");

        if (loadItems && doc is not null)
        {
            // Only the serial number was known, so the items request uses the Id returned in the
            // loaded document.
            doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);
        }
        if (doc is null && throwException)
        {
            throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));
        }
        return doc;
    }

    /// <summary>
    /// Հարցատոմսի տվյալների ստացում գույքագրման համարի միջոցով
    /// </summary>
    /// <param name="serialNumber">Գույքագրման համար</param>
    /// <param name="loadItems">Բեռնել դասակարգչային ապրանքները</param>
    /// <param name="throwException">Նշված տեսակի փաստաթուղթը գոյություն չունի</param>
    public Good Get(string serialNumber,
        bool loadItems = false,
        bool throwException = true)
    {
        // Blocking twin of the serial-number lookup.
        return AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems, throwException));
    }

    /// <summary>
    /// Հարցատոմսի դասակարգչային ապրանքների ստացում նույնականացուցիչի միջոցով
    /// </summary>
    /// <param name="invoiceId">Նույնականացուցիչ</param>
    /// <returns>Ապրանքների տվյալների ցուցակ</returns>
    public async Task<List<Good.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
    {
        var args = new
        {
            invoiceId = invoiceId
        };
        // Returns the classifier items that belong to the given invoice.
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-product-by-invoice-id");
        var doc = await client.ExecuteAsync<List<Good.Item>>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, "");

        // Only items that carry a ClassifierId get a name. The lookup scans the map's values, so
        // it is linear in the map size, and if no entry has that ID the default pair's Key, null,
        // is assigned.
        foreach (var item in doc.Where(p => p.ClassifierId.HasValue))
        {
            item.Classifier = client.Classifiers.FirstOrDefault(p => p.Value == item.ClassifierId.Value).Key;
        }
        return doc;
    }

    /// <summary>
    /// Հարցատոմսի դասակարգչային ապրանքների ստացում նույնականացուցիչի միջոցով
    /// </summary>
    /// <param name="invoiceId">Նույնականացուցիչ</param>
    /// <returns>Ապրանքների տվյալների ցուցակ</returns>
    public List<Good.Item> GetProductsList(Guid invoiceId)
    {
        return AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));
    }

    /// <summary>
    /// Հարցատոմսի դասակարգչային ապրանքների գումարային տվյալների ստացում նույնականացուցիչի միջոցով
    /// </summary>
    /// <param name="invoiceId">Նույնականացուցիչ</param>
    /// <returns>Ապրանքների տվյալների</returns>
    public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
    {
        var args = new
        {
            invoiceId = invoiceId
        };
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-product-count-by-invoice-id");
        // The task is returned without awaiting, and the reply is left as an untyped object for
        // the caller to interpret.
        return client.ExecuteAsync<object>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, "");
    }

    /// <summary>
    /// Հարցատոմսի դասակարգչային ապրանքների գումարային տվյալների ստացում նույնականացուցիչի միջոցով
    /// </summary>
    /// <param name="invoiceId">Նույնականացուցիչ</param>
    /// <returns>Ապրանքների տվյալների</returns>
    public object GetProductCount(Guid invoiceId)
    {
        return AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));
    }

    #endregion

    #region POST Methods

    /// <summary>
    /// Ստանալ նախագծի ստեղծման համար անհրաժեշտ տվյալները
    /// </summary>
    /// <param name="doc">Հարցատոմս</param>
    /// <param name="rewrite">Փաստաթուղթը կարող է վերագրանցվել</param>
    /// <param name="fillDataFromBase">Կլորացված գումարների լրացում դասակարգչից</param>
    public async Task CreateDraftAsync(Good doc,
        bool rewrite = false,
        bool fillDataFromBase = false,
        CancellationToken cancellationToken = default)
    {
        // Validation runs before any field is changed, so an invalid model is rejected untouched;
        // Source is then stamped as API.
        ModelFieldValidator.Validate(doc);
        doc.Source = Source.API;

        // For a corrector with fillDataFromBase, the source document is loaded by CorrectorNo with
        // items and with throwing on, so a missing source ends the call with an ApiException
        // before anything is sent.
        if(fillDataFromBase && doc.IsCorrector)
        {
            var sourceDoc = Get(doc.CorrectorNo, true, true);
            doc.CorrectorWrittenOfAt = sourceDoc.IssuedAt;
            doc.BehalfOf = sourceDoc.BehalfOf;

            foreach (var item in doc.Items)
            {
                Good.Item classItem;
                // An explicit ParentId must match the Id of an item in the source document,
                // otherwise the call fails naming the item.
                if (item.ParentId.HasValue)//case by case compare with ParentId class ID
                {
                    classItem = sourceDoc.Items.FirstOrDefault(p => p.Id == item.ParentId);
                    if (classItem == null)
                    {
                        throw new ApiException(string.Format(Resources.Get(ResourceKey.ProductParentIdAbsentInEInvoicing), item.Name));
                    }
                }
                else//compare with item name & unit price
                {
                    // Without a ParentId, an item matches a source item with the same trimmed name
                    // and unit and a unit price within 0.1. For example, 100.05 against 100.00
                    // (difference 0.05) matches, but 100.20 (difference 0.20) does not. More than
                    // one match is ambiguous and throws.
                    var classItems = sourceDoc.Items.Where(p => p.Name.Trim() == item.Name.Trim() && p.Unit.Trim() == item.Unit.Trim() && Math.Abs(p.UnitPrice - item.UnitPrice) <= 0.1m);
                    if (classItems.Count() > 1)
                    {
                        throw new ApiException(Resources.Get(ResourceKey.RepeatedRowsInListNeedToDoFromEInvoicing));
                    }
                    // Here exactly one match remains or none; none throws with the item's name,
                    // unit and price.
                    classItem = classItems.FirstOrDefault();
                    if (classItem == null)
                    {
                        throw new ApiException(string.Format(Resources.Get(ResourceKey.ProductAbsentInEInvoicing), item.Name, item.Unit, item.UnitPrice));
                    }
                }

                // The matched source item overwrites the item's classifier, name, unit, price,
                // discount, VAT rate and deal type. ParentId is set to the source item's Id, so a
                // later run matches by id instead of by name.
                item.ClassifierId = classItem.ClassifierId;
                item.ParentId = classItem.Id;
                item.Name = classItem.Name;
                item.Unit = classItem.Unit;
                item.UnitPrice = classItem.UnitPrice;
                item.Discount = classItem.Discount;
                item.VatRate = classItem.VatRate;
                item.DealType = classItem.DealType;
                // ContainerValue is taken from the source only when the source's value is null or
                // zero; a nonzero source value leaves the item's own value in place.
                if (!classItem.ContainerValue.HasValue || classItem.ContainerValue.Value == 0)
                    item.ContainerValue = classItem.ContainerValue;
                // VatAmount is copied unless the source item uses Vat20; in that case the item
                // keeps its own amount.
                if (classItem.VatRate != VatRate.Vat20)
                    item.VatAmount = classItem.VatAmount;
                // IncEnvTax follows the same rule as ContainerValue: copied only when the source
                // value is null or zero.
                if (!classItem.IncEnvTax.HasValue || classItem.IncEnvTax.Value == 0)
                    item.IncEnvTax = classItem.IncEnvTax;
            }

            // The document totals use the same null-or-zero rule against the source document's
            // totals.
            if (!sourceDoc.TotalIncEnvTax.HasValue || sourceDoc.TotalIncEnvTax.Value == 0)
                doc.TotalIncEnvTax = sourceDoc.TotalIncEnvTax;
            if (!sourceDoc.TotalContainerValue.HasValue || sourceDoc.TotalContainerValue.Value == 0)
                doc.TotalContainerValue = sourceDoc.TotalContainerValue;
        }

        // Classifier names are resolved on every path except the filled corrector, where
        // ClassifierId was already copied from the source items.
        if (!doc.IsCorrector || !fillDataFromBase)
        {
            var classifierItems = doc.Items.Where(p => !string.IsNullOrWhiteSpace(p.Classifier)).ToList();
            if (classifierItems.Count > 0)
            {
                foreach (var item in classifierItems)
                {
                    // An unknown classifier name stops the whole call with an error naming the
                    // item and the classifier, before any request is sent.
                    if (client.Classifiers.TryGetValue(item.Classifier, out Guid classifierId))
                    {
                        item.ClassifierId = classifierId;
                    }
                    else
                    {
                        throw new ApiException(string.Format(Resources.Get(ResourceKey.WrongClassifier), item.Name, item.Classifier));
                    }
                }
            }
        }

        // With rewrite, an existing document is looked up by Id without throwing. None found means
        // create, a Draft is overwritten through EditDraftAsync, and any other status throws with
        // the status caption.
        if (rewrite)
        {
            var checkDoc = await GetAsync(doc.Id, false, false, cancellationToken);
            if (checkDoc is not null)
            {
                if (checkDoc.Status == Status.Draft)
                {
                    await EditDraftAsync(doc, cancellationToken);
                }
                else
                {
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), EncodeDecodeTypes.GetStatusCaption(checkDoc.Status)));
                }
            }
            else
            {
                await GoodsCreateDraftAsync(doc, cancellationToken);
            }
        }
        else
        {
            await GoodsCreateDraftAsync(doc, cancellationToken);
        }
    }

    /// <summary>
    /// Sends the create request. If it fails for any reason, the document is looked up by Id
    /// through TaxDocsClient to explain the failure.
    /// </summary>
    private async Task GoodsCreateDraftAsync(Good doc, CancellationToken cancellationToken = default)
    {
        try
        {
            StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-create-draft");
            await client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, doc, false);
        }
        catch (Exception)
        {
            // An exception from this lookup replaces the original create error.
            var findDoc = await new TaxDocsClient(client).GetInvoiceAsync(doc.Id, cancellationToken);
            if (findDoc is not null)
            {
                // An existing goods invoice gives an error with this document's delivery date,
                // buyer name and Id. A document of another type is described by its
                // accounting-document caption when InvoiceType is None, otherwise by its invoice
                // caption.
                if (findDoc.InvoiceType == InvoiceType.Goods)
                {
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer), doc.DeliveredAt.FormatDDMMYY(), doc.BuyerName, doc.Id.ToString()));
                }
                else
                {
                    var findDocDesc = findDoc.InvoiceType == InvoiceType.None
                        ? EncodeDecodeTypes.GetAccDocCaption(findDoc.AccDocType)
                        : EncodeDecodeTypes.GetInvoiceCaption(findDoc.InvoiceType);
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), findDoc.DeliveredAt.Value.FormatDDMMYY(), findDocDesc, doc.Id.ToString()));
                }
            }
            else
            {
                // No document was found, so the original exception is rethrown with its stack
                // trace.
                throw;
            }
        }
    }

    /// <summary>
    /// Ստանալ նախագծի ստեղծման համար անհրաժեշտ տվյալները
    /// </summary>
    /// <param name="doc">Հարցատոմս</param>
    /// <param name="rewrite">Փաստաթուղթը կարող է վերագրանցվել</param>
    /// <param name="fillDataFromBase">Կլորացված գումարների լրացում դասակարգչից</param>
    public void CreateDraft(Good doc,
        bool rewrite = false,
        bool fillDataFromBase = false)
    {
        // Blocking twin of CreateDraftAsync, including the rewrite and fill steps.
        AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite, fillDataFromBase));
    }

    /// <summary>
    /// Հարցատոմսի տվյալների խմբագրում նախագծի փուլում գտնվող փաստաթղթի մեջ
    /// </summary>
    /// <param name="doc">Հարցատոմս</param>
    public async Task EditDraftAsync(Good doc, CancellationToken cancellationToken = default)
    {
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-save-draft");
        // The reply is deserialized as a Good, but it is discarded.
        await client.ExecuteAsync<Good>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, doc, "");
    }

    /// <summary>
    /// Հարցատոմսի տվյալների խմբագրում նախագծի փուլում գտնվող փաստաթղթի մեջ
    /// </summary>
    /// <param name="doc">Հարցատոմս</param>
    public void EditDraft(Good doc)
    {
        AsyncHelper.RunSync(async () => await EditDraftAsync(doc));
    }

    /// <summary>
    /// Հարցատոմսի տվյալների մաքրում նախագծի փուլում գտնվող փաստաթղթի մեջ
    /// </summary>
    /// <param name="id">Նույնականացուցիչ</param>
    public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
    {
        var args = new
        {
            id = id
        };

        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-remove-draft");
        // The typed task is returned as a plain Task, so the reply is not available to callers.
        return client.ExecuteAsync<Good>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, "");
    }

    /// <summary>
    /// Հարցատոմսի տվյալների մաքրում նախագծի փուլում գտնվող փաստաթղթի մեջ
    /// </summary>
    /// <param name="id">Նույնականացուցիչ</param>
    public void RemoveDraft(Guid id)
    {
        AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));
    }

    /// <summary>
    /// Արտադրանքի տվյալների ավելացում
    /// </summary>
    public Task CreateProductAsync(Good.Item item, CancellationToken cancellationToken = default)
    {
        // The product endpoints send the item model itself as the body rather than an argument
        // object.
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-product-create");
        return client.ExecuteAsync<Good.Item>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, item, "");
    }

    /// <summary>
    /// Արտադրանքի տվյալների ավելացում
    /// </summary>
    public void CreateProduct(Good.Item item)
    {
        AsyncHelper.RunSync(async () => await CreateProductAsync(item));
    }

    /// <summary>
    /// Արտադրանքի տվյալների խմբագրում
    /// </summary>
    public Task EditProductAsync(Good.Item item, CancellationToken cancellationToken = default)
    {
        // Saves changes to an existing item by sending the whole item model.
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-product-save");
        return client.ExecuteAsync<Good.Item>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, item, "");
    }

    /// <summary>
    /// Արտադրանքի տվյալների խմբագրում
    /// </summary>
    public void EditProduct(Good.Item item)
    {
        AsyncHelper.RunSync(async () => await EditProductAsync(item));
    }

    /// <summary>
    /// Արտադրանքի տվյալների մաքրում
    /// </summary>
    public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
    {
        // Removes one item by its own id, not by the invoice id.
        var args = new
        {
            id = id
        };
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-product-remove");
        return client.ExecuteAsync<Good.Item>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, "");
    }

    /// <summary>
    /// Արտադրանքի տվյալների մաքրում
    /// </summary>
    public void RemoveProduct(Guid id)
    {
        AsyncHelper.RunSync(async () => await RemoveProductAsync(id));
    }

    /// <summary>
    /// Թողարկել XML ֆայլ
    /// </summary>
    /// <param name="doc">Փաստաթղթի տվյալներ</param>
    /// <param name="fileFullName">Ֆայլի լրիվ անվանումը</param>
    /// <param name="append">Ֆայլի բովանդակության վերագրում/էջակցում</param>
    public void CreateXMLFile(Good doc, string fileFullName, bool append = false)
    {
        // No request is made: the model is converted to the XML invoice form and then written to
        // the given path.
        var invoice = Converter.ConvertGoodToXMLInvoice(doc);

        XMLExport.CreateInvoiceXMLFile(invoice, fileFullName, append);
    }
    /// <summary>
    /// Թողարկել XML ֆայլ
    /// </summary>
    /// <param name="docs">Փաստաթղթի տվյալներ</param>
    /// <param name="fileFullName">Ֆայլի լրիվ անվանումը</param>
    /// <param name="append">Ֆայլի բովանդակության վերագրում/էջակցում</param>
    public void CreateXMLFile(List<Good> docs, string fileFullName, bool append = false)
    {
        // The list overload converts all documents into one XML invoice object, so they are
        // written in a single call.
        var invoice = Converter.ConvertGoodToXMLInvoice(docs);

        XMLExport.CreateInvoiceXMLFile(invoice, fileFullName, append);
    }

    /// <summary>
    /// Արտադրանքի օժանդակ գործողությունների կատարում
    /// </summary>
    /// <param name="serialNumber">Գույքագրման համար</param>
    /// <param name="finalUse">Վերջնական օգտագործում</param>
    public Task UpdateFinalUseAsync(string serialNumber, bool finalUse, CancellationToken cancellationToken = default)
    {
        // Both the serial number and the flag are sent in the same argument object.
        var args = new
        {
            serialNumber = serialNumber,
            finalUse = finalUse
        };

        // Sent with the same trailing flag as the draft creation request.
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-update-final-use");
        return client.ExecuteAsync(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, false);
    }

    /// <summary>
    /// Արտադրանքի օժանդակ գործողությունների կատարում
    /// </summary>
    /// <param name="serialNumber">Գույքագրման համար</param>
    /// <param name="finalUse">Վերջնական օգտագործում</param>
    public void UpdateFinalUse(string serialNumber, bool finalUse)
    {
        AsyncHelper.RunSync(async () => await UpdateFinalUseAsync(serialNumber, finalUse));
    }

    /// <summary>
    /// Գույքագրման տվյալների ստացում
    /// </summary>
    /// <param name="serialNumber">Գույքագրման համար</param>
    public async Task<List<ItemRemainder>> GetItemsRemaindersAsync(string serialNumber, CancellationToken cancellationToken = default)
    {
        var args = new
        {
            serialNumber = serialNumber
        };

        // Returns the remaining item records for the given serial number.
        StringBuilder urlBuilder = client.CreateURLBuilder(apiUrl + "/goods-remainder");
        // The deserialized list is returned as is, with no classifier mapping and no null check.
        var res = await client.ExecuteAsync<List<ItemRemainder>>(System.Net.Http.HttpMethod.Post, urlBuilder.ToString(), cancellationToken, args, "");
        return res;
    }

    /// <summary>
    /// Գույքագրման տվյալների ստացում
    /// </summary>
    /// <param name="serialNumber">Գույքագրման համար</param>
    public List<ItemRemainder> GetItemsRemainders(string serialNumber)
    {
        // Blocking twin of the remainders query.
        return AsyncHelper.RunSync(async () => await GetItemsRemaindersAsync(serialNumber));
    }
    #endregion
}
