/*
 * Exposes the Tree controller for creating, loading, copying, storing and deleting tree nodes.
 * Nodes cross the wire as JSON text inside request or response models. This class converts that
 * text to and from TreeNode with its own serializer options, which add an ObjectConverter. Each
 * async method builds a path from the fixed controller name, calls ApiClient, and maps the server
 * model to the client-side one. Each synchronous method blocks on its async twin through
 * AsyncHelper.RunSync.
 */
#pragma warning disable  // Code is generated

namespace QuataVik.SME.Client.Routes
{
    using System = global::System;
    using System.Text.Json;
    using QuataVik.SME.Common;
    using QuataVik.SME.Common.Models;
    using QuataVik.SME.Common.Models.TreeNodes;
    using QuataVik.SME.Common.Models.Directories;
    using QuataVik.SME.Client.Models.TreeNodes;
    using TreeNodeDeleteRequestModel = QuataVik.SME.Client.Models.TreeNodes.TreeNodeDeleteRequestModel;
    using TreeNodeDeleteResponseModel = QuataVik.SME.Client.Models.TreeNodes.TreeNodeDeleteResponseModel;

    public class TreeRoutes
    {
        private readonly ApiClient _client;

        /// <summary>
        /// Built once in the constructor and reused for every node conversion in this class.
        /// </summary>
        private readonly JsonSerializerOptions _options;
        private static string ControllerName { get { return "Tree"; } }

        public TreeRoutes(ApiClient client)
        {
            _client = client;
            // Starts from options returned by JsonSerializerFactory.CloneJsonOptions and then adds
            // a converter and a resolver. System.Text.Json rejects changes to options after their
            // first use, so all setup has to stay here.
            _options = JsonSerializerFactory.CloneJsonOptions();
            _options.Converters.Add(new ObjectConverter());
            // Swaps whatever resolver the copied options carried for the reflection-based default,
            // so TreeNode and its contents are resolved by reflection.
            _options.TypeInfoResolver = new System.Text.Json.Serialization.Metadata.DefaultJsonTypeInfoResolver();
        }

        /// <summary>
        /// Method: TreeController_Create
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<TreeNode> CreateAsync(string treeId, System.Threading.CancellationToken cancellationToken = default)
        {
            // The Create reply body is the new node as JSON text. It is first read as a string and
            // then parsed with _options.
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Create/{treeId}");

            var serializeResult = await _client.ExecuteAsync<string>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
            // A JSON null literal yields a null TreeNode; a null or malformed string makes
            // Deserialize throw.
            return JsonSerializer.Deserialize<TreeNode>(serializeResult, _options);
        }
         
        public TreeNode Create(string treeId)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await CreateAsync(treeId);
            });
        }

        /// <summary>
        /// Method: TreeController_Load
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<TreeNode> LoadAsync(string treeId, string code, System.Threading.CancellationToken cancellationToken = default)
        {
            // For example, treeId "T1" and code "A" request /api/Tree/Load/T1/A.
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Load/{treeId}/{code}");

            // The node arrives as JSONDocument text inside TreeNodeLoadResponseModel, not as a
            // typed object. A null response model throws at the next line.
            var serializeResult = await _client.ExecuteAsync<TreeNodeLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
            return JsonSerializer.Deserialize<TreeNode>(serializeResult.JSONDocument, _options);
        }
         
        public TreeNode Load(string treeId, string code)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await LoadAsync(treeId, code);
            });
        }

        /// <summary>
        /// Method: TreeController_CreateCopy
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<TreeNode> CreateCopyAsync(string treeId, string code, System.Threading.CancellationToken cancellationToken = default)
        {
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/CreateCopy/{treeId}/{code}");

            // The copy reply is read as DirectoryLoadResponseModel, and only its JSONDocument is
            // used.
            var serializeResult = await _client.ExecuteAsync<DirectoryLoadResponseModel>(System.Net.Http.HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
            return JsonSerializer.Deserialize<TreeNode>(serializeResult.JSONDocument, _options);
        }
         
        public TreeNode CreateCopy(string treeId, string code)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await CreateCopyAsync(treeId, code);
            });
        }

        /// <summary>
        /// Method: TreeController_Store
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<TreeNodeStoreResponseModelBase> StoreAsync(TreeNodeStoreRequestModelBase requestModel, System.Threading.CancellationToken cancellationToken = default)
        {
            // The node is serialized to text with the same _options that parse nodes on the way
            // back.
            var model = new QuataVik.SME.Client.Models.TreeNodes.TreeNodeStoreRequestModel
            {
                StoreRequest = requestModel.StoreRequest,
                JSONDocument = JsonSerializer.Serialize(requestModel.TreeNode, _options),
            };
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Store");
            // The reply type is the Common TreeNodeStoreResponseModel, not the client class of the
            // same name in Models.TreeNodes.
            var response = await _client.ExecuteAsync<QuataVik.SME.Common.Models.TreeNodes.TreeNodeStoreResponseModel>(System.Net.Http.HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, model: model);
            // Only Exceptions is copied over, so TreeId stays null in the returned model.
            var res = new TreeNodeStoreResponseModelBase
            {
                Exceptions = response.Exceptions
            };
            // A missing JSONDocument leaves TreeNode null instead of throwing.
            if (response.JSONDocument != null)
                res.TreeNode = JsonSerializer.Deserialize<TreeNode>(response.JSONDocument, _options);
            return res;
        }
         
        public TreeNodeStoreResponseModelBase Store(TreeNodeStoreRequestModelBase requestModel)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await StoreAsync(requestModel);
            });
        }

        /// <summary>
        /// Method: TreeController_Delete
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        public async System.Threading.Tasks.Task<TreeNodeDeleteResponseModel> DeleteAsync(string treeId, TreeNodeDeleteRequestModel requestModel, System.Threading.CancellationToken cancellationToken = default)
        {
            // Rebuilds the request so that only WithoutValidation and Code are sent; a null
            // requestModel throws here.
            var model = new TreeNodeDeleteRequestModel
            {
                WithoutValidation = requestModel.WithoutValidation,
                Code = requestModel.Code
            };
            var urlBuilder_ = _client.CreateURLBuilder($"/api/{ControllerName}/Delete/{treeId}");
            // The server reply is read as DirectoryDeleteResponseModel, and only its Exception is
            // kept.
            var response = await _client.ExecuteAsync<DirectoryDeleteResponseModel>(System.Net.Http.HttpMethod.Delete, urlBuilder_.ToString(), cancellationToken, model: model);

            // Code is echoed from the request so callers can match each result to the node they
            // asked to delete.
            return new TreeNodeDeleteResponseModel()
            {
                Code = requestModel.Code,
                Exception = response.Exception,
            };
        }
         
        public TreeNodeDeleteResponseModel Delete(string treeId, TreeNodeDeleteRequestModel requestModel)
        {
            return AsyncHelper.RunSync(async () =>
            {
                return await DeleteAsync(treeId, requestModel);
            });
        }
    }

}

#pragma warning restore  // Code is generated
