/*
 * Wraps the transportation accounting-document endpoints of the tax service behind typed async
 * methods, each with a blocking twin that runs it through AsyncHelper.RunSync without a
 * cancellation token. Every call builds its URL from the shared TaxServiceClient and sends a POST
 * through its ExecuteAsync, with an anonymous query object or the model itself as the body. The
 * client's Classifiers map, from classifier name to Guid, links the two sides: reads fill each
 * item's Classifier name from its ClassifierId, and draft creation turns names back into ids.
 * Draft creation also validates the document and can fall back to editing an existing draft. It
 * explains a failed create by looking the id up through TaxDocsClient.
 */
using QuataVik.TaxService.Extensions;
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.XML;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QuataVik.TaxService.Client
{
    public class AccDocTransportationClient
    {
        /// <summary>
        /// Base path that every endpoint of this client extends.
        /// </summary>
        private const string apiUrl = "/api/acc-doc-transportation";
        /// <summary>
        /// Shared parent client that supplies URL building, the HTTP call and the classifier map.
        /// </summary>
        private readonly TaxServiceClient client;

        /// <summary>
        /// Internal, so instances are built only inside this assembly, around an existing
        /// TaxServiceClient.
        /// </summary>
        internal AccDocTransportationClient(TaxServiceClient client)
        {
            this.client = client;
        }

        public async Task<AccDocTransportation> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var queryObj = new { Id = id };

            var url_ = apiUrl + "/acc-doc-transportation-by-id";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            var doc = await client.ExecuteAsync<AccDocTransportation>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);

            // Items are fetched only for a found document; the id passed in is used, since it is
            // the one just looked up.
            if (loadItems && doc != null)
                doc.Items = await GetProductsListAsync(id, cancellationToken);

            // With throwException false, a missing document comes back as null instead.
            if (doc == null && throwException)
                throw new ApiException(String.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));

            return doc;
        }

        public AccDocTransportation Get(Guid id, bool loadItems = false, bool throwException = true) =>
            AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));

        public async Task<List<AccDocTransportation.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var queryObj = new { InvoiceId = invoiceId };

            var url_ = apiUrl + "/acc-doc-transportation-product-by-invoice-id";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            var list = await client.ExecuteAsync<List<AccDocTransportation.Item>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);
            // Reverse lookup by value: an id with no matching entry yields the default pair, so
            // Classifier is set to null.
            foreach (var item in list.Where(p => p.ClassifierId.HasValue))
                item.Classifier = client.Classifiers.FirstOrDefault(p => p.Value == item.ClassifierId.Value).Key;

            return list;
        }

        public List<AccDocTransportation.Item> GetProductsList(Guid invoiceId) =>
            AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));

        /// <summary>
        /// The response is deserialized as a plain object and returned without conversion.
        /// </summary>
        public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var queryObj = new { InvoiceId = invoiceId };

            var url_ = apiUrl + "/acc-doc-transportation-product-count-by-invoice-id";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<object>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);
        }

        public object GetProductCount(Guid invoiceId) =>
            AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));

        public async Task<AccDocTransportation> GetAsync(string serialNumber, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var queryObj = new { SerialNumber = serialNumber };

            var url_ = apiUrl + "/acc-doc-transportation-by-serial-no";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            var doc = await client.ExecuteAsync<AccDocTransportation>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);

            // The serial-number lookup has no id in hand, so the items are fetched by the id of
            // the returned document.
            if (loadItems && doc != null)
                doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);

            if (doc == null && throwException)
                throw new ApiException(String.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));

            return doc;
        }

        public AccDocTransportation Get(string serialNumber, bool loadItems = false, bool throwException = true) =>
            AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems, throwException));

        public async Task CreateDraftAsync(AccDocTransportation doc, bool rewrite = false, CancellationToken cancellationToken = default)
        {
            // Validation runs before anything is changed or sent; Source is then set on the
            // caller's own instance, so it stays set after the call.
            ModelFieldValidator.Validate(doc);
            doc.Source = Enums.Source.API;

            // Only items with a non-blank classifier name are resolved; other items keep their
            // ClassifierId as is.
            var withClassifier = doc.Items.Where(p => !String.IsNullOrWhiteSpace(p.Classifier)).ToList();
            if (withClassifier.Count > 0)
            {
                foreach (var item in withClassifier)
                {
                    if (client.Classifiers.TryGetValue(item.Classifier, out Guid classifierId))
                        item.ClassifierId = classifierId;
                    else
                        throw new ApiException(String.Format(Resources.Get(ResourceKey.WrongClassifier), item.Name, item.Classifier));
                }
            }

            if (rewrite)
            {
                // The lookup skips items and does not throw, so a null result just means no
                // document with this id exists yet.
                var resIn = await GetAsync(doc.Id, false, false, cancellationToken);
                if (resIn != null)
                {
                    // Only a document still in Draft status may be overwritten; any other status
                    // is rejected with its caption in the message.
                    if (resIn.Status == Enums.Status.Draft)
                        await EditDraftAsync(doc, cancellationToken);
                    else
                        throw new ApiException(String.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), Enums.EncodeDecodeTypes.GetStatusCaption(resIn.Status)));
                }
                else
                    await AccDocTransportationCreateDraftAsync(doc, cancellationToken);
            }
            else
                await AccDocTransportationCreateDraftAsync(doc, cancellationToken);
        }

        /// <summary>
        /// Sends the create request; any failure is then explained by checking whether the id is
        /// already taken.
        /// </summary>
        private async Task AccDocTransportationCreateDraftAsync(AccDocTransportation doc, CancellationToken cancellationToken = default)
        {
            try
            {
                var url_ = apiUrl + "/acc-doc-transportation-create-draft";
                StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

                await client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
            }
            catch (Exception)
            {
                TaxDocsClient taxClient = new TaxDocsClient(client);
                // If this lookup itself throws, that exception propagates in place of the original
                // one.
                TaxDoc res = await taxClient.GetInvoiceAsync(doc.Id, cancellationToken);
                if (res == null)
                    throw;

                // Same document type under the same id: reported as an existing transportation
                // document.
                if (res.AccDocType == Enums.AccDocType.AccDocTransportation)
                    throw new ApiException(String.Format(Resources.Get(ResourceKey.DocAlreadyExistWithId), doc.Id));
                else
                {
                    // An AccDocType of None picks the invoice-type caption; any other value uses
                    // the accounting-document caption.
                    string err = res.AccDocType == Enums.AccDocType.None ? Enums.EncodeDecodeTypes.GetInvoiceCaption(res.InvoiceType) : Enums.EncodeDecodeTypes.GetAccDocCaption(res.AccDocType);
                    throw new ApiException(String.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), res.DeliveredAt.Value.FormatDDMMYY(), err, doc.Id));
                }
            }
        }

        public void CreateDraft(AccDocTransportation doc, bool rewrite = false) =>
            AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite));

        /// <summary>
        /// The saved document returned by the server is discarded, since the result is typed as a
        /// plain Task.
        /// </summary>
        public Task EditDraftAsync(AccDocTransportation doc, CancellationToken cancellationToken = default)
        {
            var url_ = apiUrl + "/acc-doc-transportation-save-draft";
            var urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<AccDocTransportation>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
        }

        public void EditDraft(AccDocTransportation doc) =>
            AsyncHelper.RunSync(async () => await EditDraftAsync(doc));

        public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
        {
            // Removal sends only the document id.
            var queryObj = new { Id = id };

            var url_ = apiUrl + "/acc-doc-transportation-remove-draft";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<AccDocTransportation>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);
        }

        public void RemoveDraft(Guid id) =>
            AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));

        /// <summary>
        /// Sends a single item on its own, separately from the draft upload.
        /// </summary>
        public Task CreateProductAsync(AccDocTransportation.Item item, CancellationToken cancellationToken = default)
        {
            var url_ = apiUrl + "/acc-doc-transportation-product-create";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<AccDocTransportation.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        public void CreateProduct(AccDocTransportation.Item item) =>
            AsyncHelper.RunSync(async () => await CreateProductAsync(item));

        public Task EditProductAsync(AccDocTransportation.Item item, CancellationToken cancellationToken = default)
        {
            var url_ = apiUrl + "/acc-doc-transportation-product-save";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<AccDocTransportation.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        public void EditProduct(AccDocTransportation.Item item) =>
            AsyncHelper.RunSync(async () => await EditProductAsync(item));

        public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var queryObj = new { Id = id };

            var url_ = apiUrl + "/acc-doc-transportation-product-remove";
            StringBuilder urlBuilder_ = client.CreateURLBuilder(url_);

            return client.ExecuteAsync<AccDocTransportation.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, queryObj);
        }

        public void RemoveProduct(Guid id) =>
            AsyncHelper.RunSync(async () => await RemoveProductAsync(id));

        /// <summary>
        /// Converts one document to the XML model and writes it; append is passed to the writer as
        /// given.
        /// </summary>
        public void CreateXMLFile(AccDocTransportation doc, string fileFullName, bool append = false)
        {
            var xmlDoc = Converter.ConvertTransportationToXMLAccDoc(doc);
            XMLExport.CreateAccDocXMLFile(xmlDoc, fileFullName, append);
        }

        /// <summary>
        /// List overload: all documents are converted together into one XML model and written by a
        /// single call.
        /// </summary>
        public void CreateXMLFile(List<AccDocTransportation> docs, string fileFullName, bool append = false)
        {
            var xmlDoc = Converter.ConvertTransportationToXMLAccDoc(docs);
            XMLExport.CreateAccDocXMLFile(xmlDoc, fileFullName, append);
        }
    }
}
