/*
 * Wraps the leasing-act endpoints of the tax service in async methods, each with a blocking twin.
 * Every call goes through the shared TaxServiceClient: the method appends its own segment to the
 * leasing-act base path, builds the URL with CreateURLBuilder and sends a POST through
 * ExecuteAsync with a request object or model as the body. Reads can fetch the item list in a
 * second request and turn a null result into an ApiException. Draft creation validates the
 * document, marks it as coming from the API, and then creates it or, when rewriting, saves over an
 * existing draft. If the create call fails, it looks up the id through TaxDocsClient to build a
 * more specific error.
 */
namespace QuataVik.TaxService.Client
{
    using QuataVik.TaxService.Enums;
    using QuataVik.TaxService.Extensions;
    using QuataVik.TaxService.Models;
    using QuataVik.TaxService.Models.Invoices;
    using QuataVik.TaxService.Models.XML;
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary/>
    public class InvoiceLeasingClient
    {
        /// <summary>
        /// Shared client kept for this object's lifetime; all URL building and HTTP traffic in this
        /// class go through it.
        /// </summary>
        private readonly TaxServiceClient client;
        /// <summary>
        /// Base path that every method extends, e.g. "/api/leasing-act" + "/leasing-act-by-id" for
        /// the lookup by id.
        /// </summary>
        private const string apiUrl = "/api/leasing-act";

        /// <summary>
        /// Internal, so only code in this assembly can create the wrapper around an existing
        /// TaxServiceClient.
        /// </summary>
        internal InvoiceLeasingClient(TaxServiceClient client)
        {
            this.client = client;
        }

        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public async Task<Leasing> GetAsync(Guid id, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            // The id goes in the POST body, wrapped in a request object, not in the URL.
            var request = new SellerTinRequestAndGuid<Guid>(id);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-by-id");
            var doc = await this.client.ExecuteAsync<Leasing>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);

            // Items come from a separate request, made only when asked for and only when the
            // header was found, so a missing document never triggers it.
            if (loadItems && doc != null)
            {
                doc.Items = await GetProductsListAsync(id, cancellationToken);
            }

            // With throwException false a missing document comes back as null; CreateDraftAsync
            // uses this to test whether the id already exists.
            if (doc == null && throwException)
            {
                throw new ApiException(String.Format(Resources.Get(ResourceKey.DocNotExistWithId), id));
            }

            return doc;
        }

        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public Leasing Get(Guid id, bool loadItems = false, bool throwException = true)
        {
            // Blocks on the async version through AsyncHelper.RunSync and passes no cancellation
            // token, so the call cannot be cancelled.
            return AsyncHelper.RunSync(async () => await GetAsync(id, loadItems, throwException));
        }


        /// <summary/>
        /// <returns>Returns invoice subject list.</returns>
        public Task<List<Leasing.Item>> GetProductsListAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var request = new SellerTinRequestAndInvoiceId<Guid>(invoiceId);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-subject-by-invoice-id");
            // Returns the ExecuteAsync task without awaiting it, so request errors reach the
            // caller only when it awaits the task.
            return this.client.ExecuteAsync<List<Leasing.Item>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary/>
        /// <returns>Returns invoice subject list.</returns>
        public List<Leasing.Item> GetProductsList(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetProductsListAsync(invoiceId));
        }

        /// <summary>
        /// Returns count of products.
        /// </summary>
        public Task<object> GetProductCountAsync(Guid invoiceId, CancellationToken cancellationToken = default)
        {
            var request = new SellerTinRequestAndInvoiceId<Guid>(invoiceId);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-subject-count-by-invoice-id");
            // Typed as object: the count comes back in whatever form ExecuteAsync deserializes,
            // and callers must convert it themselves.
            return this.client.ExecuteAsync<object>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary>
        /// Returns count of products.
        /// </summary>
        public object GetProductCount(Guid invoiceId)
        {
            return AsyncHelper.RunSync(async () => await GetProductCountAsync(invoiceId));
        }





        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public async Task<Leasing> GetAsync(string serialNumber, bool loadItems = false, bool throwException = true, CancellationToken cancellationToken = default)
        {
            var request = new SerialNumberRequest<string>(serialNumber);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-by-serial-no");
            var doc = await this.client.ExecuteAsync<Leasing>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);

            if (loadItems && doc != null)
            {
                // Only the serial number is known here, so the items are loaded by the id from the
                // returned document.
                doc.Items = await GetProductsListAsync(doc.Id, cancellationToken);
            }

            if (doc == null && throwException)
            {
                // The error names the serial number that was searched, not an id.
                throw new ApiException(String.Format(Resources.Get(ResourceKey.DocNotExistWithSerialNumber), serialNumber));
            }

            return doc;
        }

        /// <summary/>
        /// <param name="loadItems">true to load also items.</param>
        /// <param name="throwException">true if want to throw exception if doc is null.</param>
        public Leasing Get(string serialNumber, bool loadItems = false, bool throwException = true)
        {
            return AsyncHelper.RunSync(async () => await GetAsync(serialNumber, loadItems, throwException));
        }




        /// <summary/>
        public async Task CreateDraftAsync(Leasing doc, bool rewrite = false, CancellationToken cancellationToken = default)
        {
            // Validation runs first, so an invalid document fails before any request is sent.
            ModelFieldValidator.Validate(doc);

            // Sets Source on the caller's own object, so the change stays visible after the call.
            doc.Source = Source.API;

            if (rewrite)
            {
                // Looks up without throwing: null means the server has no document with this id.
                var dbDoc = await GetAsync(doc.Id, loadItems: false, throwException: false, cancellationToken: cancellationToken);
                if (dbDoc != null)
                {
                    // Only a draft may be overwritten; any other status raises an ApiException
                    // that names the stored status caption.
                    if (dbDoc.Status == Status.Draft)
                    {
                        await EditDraftAsync(doc, cancellationToken);
                    }
                    else
                    {
                        throw new ApiException(String.Format(Resources.Get(ResourceKey.InvoiceIsNotEditable), EncodeDecodeTypes.GetStatusCaption(dbDoc.Status)));
                    }
                }
                else
                {
                    // No stored document, so rewrite true acts as create-or-update and falls
                    // through to a plain create.
                    await CreateDraftAsync(doc, cancellationToken);
                }
            }
            else
            {
                await CreateDraftAsync(doc, cancellationToken);
            }
        }

        /// <summary/>
        private async Task CreateDraftAsync(Leasing doc, CancellationToken cancellationToken)
        {
            // This private overload has no rewrite flag; the public method's call with (doc,
            // cancellationToken) resolves here because a token cannot bind to the bool parameter.
            try
            {
                var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-create-draft");
                await this.client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
            }
            catch (Exception)
            {
                // Any failure of the create call leads to a lookup of the id among all tax
                // documents, to explain the failure.
                var taxDocsClient = new TaxDocsClient(client);
                var taxDoc = await taxDocsClient.GetInvoiceAsync(doc.Id, cancellationToken);
                if (taxDoc == null)
                {
                    // Nothing exists with this id, so the failure had some other cause; the
                    // original exception is rethrown with its stack.
                    throw;
                }
                else if (taxDoc.InvoiceType == InvoiceType.Leasing)
                {
                    // A leasing document already holds this id; the message uses the delivery
                    // date, lessee name and id from the submitted document.
                    throw new ApiException(String.Format(
                        Resources.Get(ResourceKey.DocAlreadyExistWithDeliveryDateBuyer),
                        doc.DeliveredAt.FormatDDMMYY(),
                        doc.LesseeName,
                        doc.Id));
                }
                else
                {
                    // When the stored type is None, the caption comes from the accounting document
                    // type instead of the invoice type.
                    string docTypeCaption = taxDoc.InvoiceType == InvoiceType.None ? EncodeDecodeTypes.GetAccDocCaption(taxDoc.AccDocType) : EncodeDecodeTypes.GetInvoiceCaption(taxDoc.InvoiceType);
                    // The date here comes from the stored document, not from the one being
                    // submitted.
                    throw new ApiException(String.Format(Resources.Get(ResourceKey.OtherTypeDocAlreadyExist), taxDoc.DeliveredAt.Value.FormatDDMMYY(), docTypeCaption, doc.Id));
                }
            }
        }

        /// <summary/>
        public void CreateDraft(Leasing doc, bool rewrite = false)
        {
            // Blocking wrapper; the rewrite flag is passed through but no cancellation token is.
            AsyncHelper.RunSync(async () => await CreateDraftAsync(doc, rewrite));
        }




        /// <summary/>
        public async Task EditDraftAsync(Leasing doc, CancellationToken cancellationToken = default)
        {
            // Posts the whole document to the save-draft endpoint and ignores the response.
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-save-draft");
            await this.client.ExecuteAsync<Excise>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, doc);
        }

        /// <summary/>
        public void EditDraft(Leasing doc)
        {
            AsyncHelper.RunSync(async () => await EditDraftAsync(doc));
        }



        /// <summary/>
        public Task RemoveDraftAsync(Guid id, CancellationToken cancellationToken = default)
        {
            // Removal sends only the id, wrapped the same way as in the lookup by id.
            var request = new SellerTinRequestAndGuid<Guid>(id);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-remove-draft");
            return this.client.ExecuteAsync<Leasing>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary/>
        public void RemoveDraft(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveDraftAsync(id));
        }


        /// <summary/>
        public Task CreateProductAsync(Leasing.Item item, CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-subject-create");
            // The item is posted as-is; the task is returned without awaiting it.
            return this.client.ExecuteAsync<Leasing.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        /// <summary/>
        public void CreateProduct(Leasing.Item item)
        {
            AsyncHelper.RunSync(async () => await CreateProductAsync(item));
        }

        /// <summary/>
        public Task EditProductAsync(Leasing.Item item, CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-subject-save");
            return this.client.ExecuteAsync<Leasing.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, item);
        }

        /// <summary/>
        public void EditProduct(Leasing.Item item)
        {
            AsyncHelper.RunSync(async () => await EditProductAsync(item));
        }


        /// <summary/>
        public Task RemoveProductAsync(Guid id, CancellationToken cancellationToken = default)
        {
            var request = new SellerTinRequestAndGuid<Guid>(id);
            var urlBuilder_ = this.client.CreateURLBuilder(apiUrl + "/leasing-act-subject-remove");
            return this.client.ExecuteAsync<Excise.Item>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, request);
        }

        /// <summary/>
        public void RemoveProduct(Guid id)
        {
            AsyncHelper.RunSync(async () => await RemoveProductAsync(id));
        }




        /// <summary/>
        public void CreateXMLFile(Leasing doc, string url, bool append = false)
        {
            // Converts the document to the XML invoice model and passes it, the target path and
            // the append flag to XMLExport.
            XMLExport.CreateInvoiceXMLFile(Converter.ConvertLeasingToXMLInvoice(doc), url, append);
        }

        /// <summary/>
        public void CreateXMLFile(List<Leasing> docs, string url, bool append = false)
        {
            // The list overload converts every document in one call and writes them together.
            XMLExport.CreateInvoiceXMLFile(Converter.ConvertLeasingToXMLInvoice(docs), url, append);
        }
    }
}
