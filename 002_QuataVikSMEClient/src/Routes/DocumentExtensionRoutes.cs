/*
 * Wraps the DocumentExtension HTTP endpoints of ApiClient for document extensions, their
 * descriptions, scripts and validator expressions. Each async method builds a path with
 * ApiClient.CreateURLBuilder. It then hands the verb, URL, cancellation token and body model to
 * ApiClient.ExecuteAsync. Each blocking twin runs its async method through AsyncHelper.RunSync and
 * passes no token, so blocking calls cannot be cancelled. Reads are sent as POST with the request
 * in the body, and writes go as PUT to the same paths. The class holds nothing but the client, so
 * calls need no order.
 */
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.MetaData;

#pragma warning disable

namespace QuataVik.SME.Client.Routes
{
    public class DocumentExtensionRoutes
    {
        /// <summary>
        /// Set once by the constructor; every request in this class goes through it.
        /// </summary>
        private readonly ApiClient _client;

        /// <summary>
        /// Internal, so instances are created inside the client library rather than by callers.
        /// </summary>
        internal DocumentExtensionRoutes(ApiClient client)
        {
            _client = client;
        }

        /// <summary>
        /// POSTs the request to /api/DocumentExtension, and ExecuteAsync deserializes the reply as
        /// DocumentExtensionModel.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentExtensionModel> LoadAsync(DocumentExtensionRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension");
            return _client.ExecuteAsync<DocumentExtensionModel>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model: request);
        }


        /// <summary>
        /// Blocks the calling thread until LoadAsync completes.
        /// </summary>
        public DocumentExtensionModel Load(DocumentExtensionRequest request)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await LoadAsync(request);
            });
        }

        /// <summary>
        /// Uses the same path as LoadAsync; only the verb (PUT rather than POST) separates storing
        /// the full model from reading it.
        /// </summary>
        public System.Threading.Tasks.Task StoreAsync(DocumentExtensionModel documentDefinition, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension");
            return _client.ExecuteAsync(System.Net.Http.HttpMethod.Put, urlBuilder_.ToString(), cancellationToken, model: documentDefinition);
        }


        public void Store(DocumentExtensionModel documentDefinition)
        {
            AsyncHelper.RunSync(async () =>
            {
                await StoreAsync(documentDefinition);
            });
        }

        /// <summary>
        /// Targets the /Extension sub-path and returns DocumentExtensionModelBase rather than the
        /// full DocumentExtensionModel.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentExtensionModelBase> LoadExtensionDescriptionAsync(DocumentExtensionRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension/Extension");
            return _client.ExecuteAsync<DocumentExtensionModelBase>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model: request);
        }


        public DocumentExtensionModelBase LoadExtensionDescription(DocumentExtensionRequest request)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await LoadExtensionDescriptionAsync(request);
            });
        }

        /// <summary>
        /// Counterpart of LoadExtensionDescriptionAsync: it PUTs the base model to the /Extension
        /// path.
        /// </summary>
        public System.Threading.Tasks.Task StoreExtensionDescriptionAsync(DocumentExtensionModelBase documentExtensionModel, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension/Extension");
            return _client.ExecuteAsync(System.Net.Http.HttpMethod.Put, urlBuilder_.ToString(), cancellationToken, model: documentExtensionModel);
        }


        public void StoreExtensionDescription(DocumentExtensionModelBase documentExtensionModel)
        {
            AsyncHelper.RunSync(async () =>
            {
                await StoreExtensionDescriptionAsync(documentExtensionModel);
            });
        }

        /// <summary>
        /// Scripts have only a store route in this class; no load method for them appears here.
        /// </summary>
        public System.Threading.Tasks.Task StoreScriptAsync(DocumentScriptModel documentScript, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension/Script");
            return _client.ExecuteAsync(System.Net.Http.HttpMethod.Put, urlBuilder_.ToString(), cancellationToken, model: documentScript);
        }


        public void StoreScript(DocumentScriptModel documentScript)
        {
            AsyncHelper.RunSync(async () =>
            {
                await StoreScriptAsync(documentScript);
            });
        }

        /// <summary>
        /// Reads a validator expression with POST on the /Validator path, in the same way as the
        /// other loads.
        /// </summary>
        public System.Threading.Tasks.Task<DocumentValidatorExpression> GetValidatorExpressionAsync(DocumentExtensionRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension/Validator");
            return _client.ExecuteAsync<DocumentValidatorExpression>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model: request);
        }


        public DocumentValidatorExpression GetValidatorExpression(DocumentExtensionRequest request)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await GetValidatorExpressionAsync(request);
            });
        }

        /// <summary>
        /// The isNew=true query value is the only thing that tells this request apart from
        /// StoreValidatorExpressionAsync. Both use PUT on the same path with the same body type.
        /// </summary>
        public System.Threading.Tasks.Task CreateValidatorExpressionAsync(DocumentValidatorExpression validator, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var query_ = new UrlQuery();
            query_.Add("isNew", true);
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension/Validator", query_);
            return _client.ExecuteAsync(System.Net.Http.HttpMethod.Put, urlBuilder_.ToString(), cancellationToken, model: validator);
        }


        public void CreateValidatorExpression(DocumentValidatorExpression validator)
        {
            AsyncHelper.RunSync(async () =>
            {
                await CreateValidatorExpressionAsync(validator);
            });
        }

        /// <summary>
        /// The same PUT as CreateValidatorExpressionAsync, but without the isNew query value.
        /// </summary>
        public System.Threading.Tasks.Task StoreValidatorExpressionAsync(DocumentValidatorExpression validator, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension/Validator");
            return _client.ExecuteAsync(System.Net.Http.HttpMethod.Put, urlBuilder_.ToString(), cancellationToken, model: validator);
        }


        public void StoreValidatorExpression(DocumentValidatorExpression validator)
        {
            AsyncHelper.RunSync(async () =>
            {
                await StoreValidatorExpressionAsync(validator);
            });
        }

        /// <summary>
        /// Sends DELETE with a body; the request model, not the URL, identifies what to remove.
        /// </summary>
        public System.Threading.Tasks.Task DeleteAsync(DocumentExtensionRequest request, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/DocumentExtension");
            return _client.ExecuteAsync(System.Net.Http.HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, model: request);
        }


        public void Delete(DocumentExtensionRequest request)
        {
            AsyncHelper.RunSync(async () =>
            {
                await DeleteAsync(request);
            });
        }
    }
}
