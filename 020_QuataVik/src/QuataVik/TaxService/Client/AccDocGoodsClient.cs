/*
 * Wraps the server's goods accounting document endpoints: fetching by id or serial number,
 * creating, editing and removing drafts and product rows, setting the final-use flag, reading item
 * remainders, and exporting to XML. Every request goes through the shared TaxServiceClient, which
 * builds the URL and posts a body, and nearly every async method has a blocking twin that runs it
 * through AsyncHelper.RunSync without a cancellation token. CreateDraftAsync is the main path: it
 * validates, can copy data from the corrected document, turns classifier names into ids through
 * client.Classifiers, then edits an existing draft or creates a new one. Creation failures become
 * messages naming the document that already holds the id.
 */
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.AccDocs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace QuataVik.TaxService.Client
{
    public class AccDocGoodsClient
    {
        /// <summary>
        /// Shared connection that builds URLs, executes requests and holds the Classifiers map from
        /// classifier name (key) to its Guid (value).
        /// </summary>
        private readonly TaxServiceClient client;
        private const string apiUrl = "/api/acc-doc-goods";

        internal AccDocGoodsClient(TaxServiceClient client) => this.client = client;

        /// <summary>
        /// Posts the id to the by-id endpoint. When loadItems is set and a document came back, its
        /// rows are fetched by a second request. A missing document throws only when throwException
        /// is true, otherwise null is returned.
        /// </summary>
        public async Task<AccDocGoods> GetAsync(Guid id, bool loadItems = false,
            bool throwException = true, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { id };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-by-id");
            AccDocGoods doc = await client.ExecuteAsync<AccDocGoods>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
            if (loadItems && doc != null)
                doc.Items = await GetProductsListAsync(id, cancellationToken);

            if (doc == null && throwException)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));

            return doc;
        }

        public AccDocGoods Get(Guid id, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));
        }

        /// <summary>
        /// Loads the rows of a document and fills each row's Classifier name by a reverse lookup in
        /// client.Classifiers. Rows without a ClassifierId keep their Classifier as returned.
        /// </summary>
        public async Task<List<AccDocGoods.Item>> GetProductsListAsync(Guid invoiceId, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { invoiceId };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-product-by-invoice-id");
            var products = await client.ExecuteAsync<List<AccDocGoods.Item>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
            foreach (var item in products.Where(p => p.ClassifierId.HasValue))
                item.Classifier = client.Classifiers.FirstOrDefault(p => p.Value == item.ClassifierId.Value).Key;
            return products;
        }

        public List<AccDocGoods.Item> GetProductsList(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));
        }

        /// <summary>
        /// The count comes back as an untyped object deserialized from the response, with no
        /// conversion here.
        /// </summary>
        public Task<object> GetProductCountAsync(Guid invoiceId, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { invoiceId };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-product-count-by-invoice-id");
            return client.ExecuteAsync<object>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        public object GetProductCount(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));
        }

        /// <summary>
        /// Same flow as the id overload, but rows are loaded with the Id from the response, because
        /// the serial number is not the document id.
        /// </summary>
        public async Task<AccDocGoods> GetAsync(string serialNumber, bool loadItems = false,
            bool throwException = true, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { serialNumber };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-by-serial-no");
            AccDocGoods doc = await client.ExecuteAsync<AccDocGoods>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
            if (loadItems && doc != null)
                doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);

            if (doc == null && throwException)
                throw new ApiException(string.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));

            return doc;
        }

        public AccDocGoods Get(string serialNumber, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems, throwException));
        }

        /// <summary>
        /// Validates the model, marks it as coming from the API, and for a corrector with
        /// fillDataFromBase set, rebuilds its rows from the corrected document. It then resolves
        /// classifier names and saves, either creating a draft or, when rewrite is set, overwriting
        /// a draft that already exists.
        /// </summary>
        public async Task CreateDraftAsync(AccDocGoods doc, bool rewrite = false, bool fillDataFromBase = false, System.Threading.CancellationToken cancellationToken = default)
        {
            ModelFieldValidator.Validate(doc);
            doc.Source = Source.API;
            if (fillDataFromBase && doc.IsCorrector)
            {
                // Loads the corrected document by CorrectorNo with its rows through the blocking
                // Get, throwing if it does not exist. Its issue date and BehalfOf are copied onto
                // the corrector.
                var oldDoc = Get(doc.CorrectorNo, true, true);
                doc.CorrectorWrittenOfAt = oldDoc.IssuedAt;
                doc.BehalfOf = oldDoc.BehalfOf;
                foreach (var item in doc.Items)
                {
                    AccDocGoods.Item itemBase;
                    // A row that carries ParentId must match a row of the corrected document by
                    // Id, otherwise creation stops with an error naming the row.
                    if (item.ParentId.HasValue)
                    {
                        itemBase = oldDoc.Items.FirstOrDefault(p => p.Id == item.ParentId);
                        if (itemBase == null)
                            throw new ApiException(string.Format(Resources.Get(ResourceKey.ProductParentIdAbsentInEInvoicing), item.Name));
                    }
                    else
                    {
                        // Without ParentId, a base row matches on trimmed name, trimmed unit and a
                        // unit price within 0.1. For example, 10.05 against a base of 10.00
                        // differs by 0.05 and matches, while 10.20 differs by 0.2 and does not.
                        // More than one match is ambiguous and throws; no match also throws.
                        var parents = oldDoc.Items.Where(p => p.Name.Trim() == item.Name.Trim() && p.Unit.Trim() == item.Unit.Trim() && Math.Abs(p.UnitPrice - item.UnitPrice) <= 0.1M);
                        if (parents.Count() > 1)
                            throw new ApiException(Resources.Get(ResourceKey.RepeatedRowsInListNeedToDoFromEInvoicing));
                        itemBase = parents.FirstOrDefault();
                        if (itemBase == null)
                            throw new ApiException(string.Format(Resources.Get(ResourceKey.ProductAbsentInEInvoicing), item.Name, item.Unit, item.UnitPrice));
                    }
                    // The matched base row overwrites the classifier, parent link, name, unit,
                    // price, discount and deal type, so the caller's values for these are replaced
                    // and ParentId is now always set.
                    item.ClassifierId = itemBase.ClassifierId;
                    item.ParentId = itemBase.Id;
                    item.Name = itemBase.Name;
                    item.Unit = itemBase.Unit;
                    item.UnitPrice = itemBase.UnitPrice;
                    item.Discount = itemBase.Discount;
                    item.DealType = itemBase.DealType;
                    // These three optional amounts are copied only when the base value is null or
                    // zero; when the base holds a non-zero value, the row keeps its own value.
                    if (!itemBase.ContainerValue.HasValue || itemBase.ContainerValue.Value == 0)
                        item.ContainerValue = itemBase.ContainerValue;
                    if (!itemBase.ExcTaxAmount.HasValue || itemBase.ExcTaxAmount.Value == 0)
                        item.ExcTaxAmount = itemBase.ExcTaxAmount;
                    if (!itemBase.IncEnvTax.HasValue || itemBase.IncEnvTax.Value == 0)
                        item.IncEnvTax = itemBase.IncEnvTax;
                }
                // Document totals follow the same rule as the row amounts: copied only when the
                // corrected document's total is null or zero.
                if (!oldDoc.TotalExcTaxAmount.HasValue || oldDoc.TotalExcTaxAmount.Value == 0)
                    doc.TotalExcTaxAmount = oldDoc.TotalExcTaxAmount;

                if (!oldDoc.TotalIncEnvTax.HasValue || oldDoc.TotalIncEnvTax.Value == 0)
                    doc.TotalIncEnvTax = oldDoc.TotalIncEnvTax;

                if (!oldDoc.TotalContainerValue.HasValue || oldDoc.TotalContainerValue.Value == 0)
                    doc.TotalContainerValue = oldDoc.TotalContainerValue;
            }

            // Classifier names are resolved only when the corrector fill did not run, because that
            // fill already set ClassifierId from the base rows. Rows with a blank Classifier are
            // skipped, and an unknown name throws WrongClassifier with the row name.
            if (!doc.IsCorrector || !fillDataFromBase)
            {
                var products = doc.Items.Where(p => !String.IsNullOrWhiteSpace(p.Classifier)).ToList();
                if (products.Count > 0)
                {
                    foreach (var product in products)
                        if (client.Classifiers.TryGetValue(product.Classifier, out Guid classifierId))
                            product.ClassifierId = classifierId;
                        else
                            throw new ApiException(string.Format(Resources.Get(ResourceKey.WrongClassifier), product.Name, product.Classifier));
                }
            }

            // With rewrite, the current document is looked up without throwing. A draft is
            // overwritten through EditDraftAsync, any other status throws with its status caption,
            // and an absent document is created. Without rewrite, creation is attempted directly.
            if (rewrite)
            {
                var currentDoc = await GetAsync(doc.Id, false, false, cancellationToken);
                if (currentDoc != null)
                {
                    if (currentDoc.Status == Status.Draft)
                        await EditDraftAsync(doc, cancellationToken);
                    else
                        throw new ApiException(string.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), EncodeDecodeTypes.GetStatusCaption(currentDoc.Status)));
                }
                else
                {
                    await AccDocGoodsCreateDraftAsync(doc, cancellationToken);
                }
            }
            else
            {
                await AccDocGoodsCreateDraftAsync(doc, cancellationToken);
            }

        }

        /// <summary>
        /// Posts the document to the create-draft endpoint. On any failure, it checks whether a tax
        /// document with the same id already exists so it can explain the failure.
        /// </summary>
        private async Task AccDocGoodsCreateDraftAsync(AccDocGoods doc, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-create-draft");
                await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
            }
            catch (Exception)
            {
                TaxDocsClient taxDocsClient = new TaxDocsClient(client);
                var taxDoc = await taxDocsClient.GetInvoiceAsync(doc.Id, cancellationToken);
                // No document with this id exists, so the original exception is rethrown
                // unchanged, keeping its stack trace.
                if (taxDoc == null)
                    throw;

                // An existing goods document with this id gets a message with this document's
                // delivery date, buyer name and id.
                if (taxDoc.AccDocType == AccDocType.AccDocGoods)
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer), doc.DeliveredAt.FormatDDMMYY(), doc.BuyerName, doc.Id));
                else
                {
                    // For other document types, the caption comes from the invoice type when
                    // AccDocType is None, otherwise from the accounting document type, and the
                    // date shown is the existing document's delivery date.
                    var docType = taxDoc.AccDocType == AccDocType.None ? EncodeDecodeTypes.GetInvoiceCaption(taxDoc.InvoiceType) : EncodeDecodeTypes.GetAccDocCaption(taxDoc.AccDocType);
                    throw new ApiException(string.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), taxDoc.DeliveredAt.Value.FormatDDMMYY(), docType, doc.Id));
                }
            }
        }

        public void CreateDraft(AccDocGoods doc, bool rewrite = false, bool fillDataFromBase = false)
        {
            AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite, fillDataFromBase));
        }

        /// <summary>
        /// Posts the whole document to the save-draft endpoint and discards the returned document.
        /// It does no validation or classifier resolution itself, so direct calls send the document
        /// as given.
        /// </summary>
        public async Task EditDraftAsync(AccDocGoods doc, System.Threading.CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-save-draft");
            await client.ExecuteAsync<AccDocGoods>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
        }

        public void EditDraft(AccDocGoods doc)
        {
            AsyncHelper.RunSync(async () => await EditDraftAsync(doc));
        }

        /// <summary>
        /// Posts only the id; the typed result is returned as a plain Task, so callers cannot read
        /// it.
        /// </summary>
        public Task RemoveDraftAsync(Guid id, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { id };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-remove-draft");
            return client.ExecuteAsync<AccDocGoods>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        public void RemoveDraft(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));
        }

        /// <summary>
        /// Adds one product row by posting the item as the body; the returned item is not exposed.
        /// </summary>
        public Task CreateProductAsync(AccDocGoods.Item item, System.Threading.CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-product-create");
            return client.ExecuteAsync<AccDocGoods.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        public void CreateProduct(AccDocGoods.Item item)
        {
            AsyncHelper.RunSync(async () => await CreateProductAsync(item));
        }

        /// <summary>
        /// Saves changes to one product row, posting the full item.
        /// </summary>
        public Task EditProductAsync(AccDocGoods.Item item, System.Threading.CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-product-save");
            return client.ExecuteAsync<AccDocGoods.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        public void EditProduct(AccDocGoods.Item item)
        {
            AsyncHelper.RunSync(async () => await EditProductAsync(item));
        }

        /// <summary>
        /// Removes one product row by its id.
        /// </summary>
        public Task RemoveProductAsync(Guid id, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { id };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-product-remove");
            return client.ExecuteAsync<AccDocGoods.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        public void RemoveProduct(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveProductAsync(id));
        }

        /// <summary>
        /// Converts the document to the XML model and writes it to the given file with no server
        /// request; append is passed through to the writer.
        /// </summary>
        public void CreateXMLFile(AccDocGoods doc, string fileFullName, bool append = false)
        {
            XMLExport.CreateAccDocXMLFile(Models.XML.Converter.ConvertGoodToXMLAccDoc(doc), fileFullName, append);
        }

        /// <summary>
        /// List overload that converts all documents together and writes them to one file.
        /// </summary>
        public void CreateXMLFile(List<AccDocGoods> docs, string fileFullName, bool append = false)
        {
            XMLExport.CreateAccDocXMLFile(Models.XML.Converter.ConvertGoodToXMLAccDoc(docs), fileFullName, append);
        }

        /// <summary>
        /// Sets the final-use flag of the document with this serial number on the server.
        /// </summary>
        public Task UpdateFinalUseAsync(string serialNumber, bool finalUse, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { serialNumber, finalUse };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-update-final-use");
            return client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        public void UpdateFinalUse(string serialNumber, bool finalUse)
        {
            AsyncHelper.RunSync(async () => await UpdateFinalUseAsync(serialNumber, finalUse));
        }

        /// <summary>
        /// Fetches the per-row remainders of the document with this serial number.
        /// </summary>
        public async Task<List<ItemRemainder>> GetItemsRemaindersAsync(string serialNumber, System.Threading.CancellationToken cancellationToken = default)
        {
            var request = new { serialNumber };
            var urlBuilder_ = client.CreateURLBuilder("/api/acc-doc-goods/acc-doc-goods-remainder");
            return await client.ExecuteAsync<List<ItemRemainder>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        public List<ItemRemainder> GetItemsRemainders(string serialNumber)
        {
            return AsyncHelper.RunSync(async () => await GetItemsRemaindersAsync(serialNumber));
        }

    }
}
